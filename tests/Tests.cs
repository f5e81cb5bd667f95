/*
 * Drives DiscoveryTool over loopback, returning 0 on success or the number of the failed check.
 */
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace XPing
{
	static class Tests
	{
		static int Main() {
			var discTool = new DiscoveryTool();
			try {
				// Must fail because the first instance already holds the port.
				new DiscoveryTool();
				return 1;
			} catch (SocketException) {
			}
			// These datagrams wait on the bound socket until Discover reads them.
			foreach (var name in new[] { "RX-1", "RX-2", "RX-1" })
				new UdpClient().Send(Encoding.UTF8.GetBytes(name), name.Length, "127.0.0.1", Program.PORT);
			Program.timeToRun = 1;
			discTool.Menu.MenuItems[0].PerformClick();
			if (string.Join(",", Program.receiverDict.Keys) != "RX-1,RX-2")
				return 2;
			// Idle fires while the modal dialog runs, letting this set 5 and close it.
			Application.Idle += (sender, e) => {
				((NumericUpDown)Program.optionsForm.Controls[0]).Value = 5;
				Program.optionsForm.Close();
			};
			discTool.Menu.MenuItems[1].PerformClick();
			if (Program.timeToRun != 5)
				return 3;
			System.Console.WriteLine("3 passed, 0 failed");
			return 0;
		}
	}
}
