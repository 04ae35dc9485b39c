/*
 * Holds the string names, each prefixed "ts", that tell the call-control buttons apart.
 */
namespace CA.Outlook
{
	public struct ButtonName
	{
		public const string HangUp = "tsHangUp";
		public const string AnswerCall = "tsAnswerCall";
		public const string RedirectCall = "tsRedirectCall";
		public const string TransferCall = "tsTransferCall";
		public const string HoldCall = "tsHoldCall";
		/// <summary>
		/// The field is ParkCall but its text is tsParkCallAuto, so match on the value, not the
		/// field name.
		/// </summary>
		public const string ParkCall = "tsParkCallAuto";
		public const string RecordToVM = "tsRecordVM";
		public const string StopRecording = "tsStopRecording";
		public const string TransferToVM = "tsTransferVM";
		public const string WriteToMemo = "tsWriteMemo";
		public const string RetrieveCall = "tsRetrieveCall";
		public const string Unknown = "tsUnknown";
	}
}
