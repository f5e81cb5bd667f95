/*
 * Holds the endpoint a discovered name first arrived from.
 */
namespace XPing
{
	internal class Receiver
	{
		public System.Net.IPEndPoint address;
	}
}
