/*
 * Shows a window that listens on a UDP port for a set number of seconds and lists each distinct
 * name received with its sender's endpoint. Discover clears the shared results, polls the bound
 * socket until the deadline, and records the first endpoint seen per name. Options edits the
 * duration in a modal dialog.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace XPing
{
	internal class DiscoveryTool : Form
	{
		UdpClient udpClient = new UdpClient();
		ListBox listBox = new ListBox { Dock = DockStyle.Fill };

		public DiscoveryTool() {
			// Set before Bind, so a second instance binding the same port throws SocketException.
			udpClient.ExclusiveAddressUse = true;
			udpClient.Client.Bind(new IPEndPoint(IPAddress.Any, Program.PORT));
			Text = "XPing";
			Controls.Add(listBox);
			Menu = new MainMenu(new[] { new MenuItem("Discover", Discover), new MenuItem("Options", Options) });
		}

		void Discover(object sender, EventArgs e) {
			Program.receiverDict.Clear();
			listBox.Items.Clear();
			var end = DateTime.Now.AddSeconds(Program.timeToRun);
			while (DateTime.Now < end) {
				// Waits at most 0.1 s, so the deadline is rechecked and Receive never blocks.
				if (udpClient.Client.Poll(100000, SelectMode.SelectRead)) {
					IPEndPoint from = null;
					var name = Encoding.UTF8.GetString(udpClient.Receive(ref from));
					// Repeated names are ignored: sending RX-1, RX-2, RX-1 lists two entries.
					if (!Program.receiverDict.ContainsKey(name)) {
						Program.receiverDict[name] = new Receiver { address = from };
						listBox.Items.Add(name + " " + from);
					}
				}
				// Keeps the window repainting during this busy loop.
				Application.DoEvents();
			}
		}

		void Options(object sender, EventArgs e) {
			var upDown = new NumericUpDown { Minimum = 1, Value = Program.timeToRun };
			Program.optionsForm = new Form { Text = "Seconds to run", Controls = { upDown } };
			Program.optionsForm.ShowDialog();
			// Read after the dialog closes; Minimum keeps it at least one second.
			Program.timeToRun = (int)upDown.Value;
		}
	}
}
