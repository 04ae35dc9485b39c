using Lorvolin.CA.OutlookIntegrationDataContracts;
using System;

namespace CA.Outlook
{
	//Summary
	//1.Call controller interface of CA Outlook Extension system
	/// <summary>
	/// Call controller interface of CA Outlook Extension system
	/// </summary>
	public interface ICallController
	{
		/// <summary>
		/// It is raised when makecall event of call service is activated.
		/// </summary>
		event EventHandler<MakeCallEvtArgs> MakeCall;

		/// <summary>
		/// It is raised when answercall event of call service is activated.
		/// </summary>
		event EventHandler<CallServiceEvtArgs> AnswerCall;

		/// <summary>
		/// It is raised when hangup event of call service is activated.
		/// </summary>
		event EventHandler<CallServiceEvtArgs> HangUp;

		/// <summary>
		/// It is raised when redirectcall event of call service is activated.
		/// </summary>
		event EventHandler<CallServiceEvtArgs> RedirectCall;

		/// <summary>
		/// It is raised when transfercall event of call service is activated.
		/// </summary>
		event EventHandler<CallServiceEvtArgs> TransferCall;

		/// <summary>
		/// It is raised when holdcall event of call service is activated.
		/// </summary>
		event EventHandler<CallServiceEvtArgs> HoldCall;

		/// <summary>
		/// It is raised when parkcall event of call service is activated.
		/// </summary>
		event EventHandler<CallServiceEvtArgs> ParkCall;

		/// <summary>
		/// It is raised when parkretrieve event of call service is activated.
		/// </summary>
		event EventHandler ParkRetrieve;

		/// <summary>
		/// It is raised when recordToVM event of call service is activated.
		/// </summary>
		event EventHandler<CallServiceEvtArgs> RecordToVM;

		/// <summary>
		/// It is raised when transferToVM event of call service is activated.
		/// </summary>
		event EventHandler<CallServiceEvtArgs> TransferToVM;

		/// <summary>
		/// It is raised when writeToMemo event of call service is activated.
		/// </summary>
		event EventHandler<CallServiceEvtArgs> WriteToMemo;

		/// <summary>
		/// It is raised when retrieveCall event of call service is activated.
		/// </summary>
		event EventHandler<CallServiceEvtArgs> RetrieveCall;

		/// <summary>
		/// It is raised when showCallhistory event of call service is activated.
		/// </summary>
		event EventHandler ShowCallHistory;

		/// <summary>
		/// Invoke CallStatusChanged event of ICallController.
		/// </summary>
		/// <param name="callControlInfo"></param>
		void InvokeCallStatusChangedEvent(CallControlInfo callControlInfo);
	}
}
