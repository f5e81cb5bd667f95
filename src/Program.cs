/*
 * Runs the Windows Forms application with a DiscoveryTool window and turns escaping errors into
 * message boxes. Its static fields hold shared values: a port constant, a string-keyed Receiver
 * dictionary, a run time and an options form reference.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Windows.Forms;

namespace XPing
{
	internal static class Program
	{
		public const int PORT = 55210;
		/// <summary>
		/// Static, so every form in the process reads and writes the same entries.
		/// </summary>
		public static Dictionary<string, Receiver> receiverDict = new Dictionary<string, Receiver>();
		public static int timeToRun = 10;
        public static Form optionsForm = null;

		[STAThread]
		static void Main() {
            try
            {
                // Both settings must come before any window is created;
                // SetCompatibleTextRenderingDefault throws if a window already exists.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Run blocks until the DiscoveryTool form closes.
                Application.Run(new DiscoveryTool());
            }

            catch (System.Security.SecurityException)
			{
				MessageBox.Show(
					"You do not have the appropriate permissions to run this application." + 
					"\nPlease try one of the following solutions:" +
					"\n\n1. Copy the file onto the local hard drive and run your local copy." + 
					"\n2. Install Microsoft .Net version 3.5 or above from http://www.microsoft.com/NET/" + 
					"\n\nIf you are still experiencing trouble running the application please contact your broadcaster for support.", 
					"Insufficient Permissions", 
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			catch (SocketException)
			{
				// Every SocketException that reaches this point gets this message, whatever its
				// cause.
				MessageBox.Show("Only one instance of the program can be running at a time.", 
					"Program Already Running", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning);
			}

			catch (Exception ex)
			{
				// ToString includes the exception type, message and stack trace.
				MessageBox.Show(ex.ToString(), 
					"An Exception Has Occured", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Hand);
			}
		}
	}
}
