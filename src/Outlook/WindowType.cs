/*
 * Two string constants naming call windows: Incoming and Outgoing.
 */
namespace CA.Outlook
{
	public struct WindowType
	{
		public const string Incoming = "Incoming";
		public const string Outgoing = "Outgoing";
	}
}
