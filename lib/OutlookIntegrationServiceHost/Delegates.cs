/*
 * Declares the handler signatures of OIAPI's events, grouped by connection, call, contact,
 * presence and setting. OIAPI.Raise reads a request's arguments by the parameter types of the
 * matching delegate's Invoke, in order, so each signature here is also the layout of that add-in
 * message: changing a parameter's type or order changes how the incoming XML strings are read.
 */
using System.Collections.Generic;
using Lorvolin.CA.OutlookIntegrationDataContracts;

namespace Lorvolin.CA.OutlookIntegrationServiceHost
{
    // Connection
    public delegate void ConnectedEventHandler();
    /// <summary>
    /// Connected and Disconnected are raised by OIAPI itself, with no arguments, when an add-in's
    /// connection opens and closes; the add-in does not send them.
    /// </summary>
    public delegate void DisconnectedEventHandler();
    public delegate void LoginEventHandler();

    // Call
    public delegate void MakeCallEventHandler(int asscId, PhoneType phoneType, string destinationNumber, string name);
    public delegate void AnswerCallEventHandler(string callId);
    public delegate void HangUpCallEventHandler(string callId);
    public delegate void RedirectCallEventHandler(string callId);
    public delegate void TransferCallEventHandler(string callId, string destinationNumber);
    public delegate void HoldCallEventHandler(string callId);
    public delegate void ParkCallEventHandler(string callId);
    public delegate void ParkRetrieveEventHandler();
    public delegate void RecordToVMEventHandler(string callId);
    public delegate void TransferToVMEventHandler(string callId);
    public delegate void WriteMemoEventHandler(string callId);
    public delegate void RetrieveCallEventHandler(string callId);
    public delegate void ShowCallHistoryWindowEventHandler();

    // Contact
    public delegate void StartChatEventHandler(int asscId, ChatType chatType, string callerNumber);
    /// <summary>
    /// The add-in's answers to OIAPI.GetOutlookContactName and GetOutlookContactNameList; they
    /// arrive as requests like any other and are routed by name.
    /// </summary>
    public delegate void GetOutlookContactNameResponseEventHandler(string callerNumber, string callerName);
    public delegate void GetOutlookContactNameListResponseEventHandler(Dictionary<string, string> contactDictionary);
    public delegate void GetContactsDataEventHandler();
    public delegate void GetContactMenuPropertyEventHandler(Contact contact);

    // Presence
    public delegate void GetPresenceStatusListEventHandler();
    public delegate void GetPresenceStatusEventHandler(string extensionNumber);
    public delegate void SetPresenceStatusEventHandler(PresenceStatus presence);

    // Setting
    public delegate void GetCallControlDisplaySettingEventHandler();
    public delegate void GetLanguageTypeEventHandler();
    public delegate void GetPresencePanelWidthEventHandler();
    public delegate void GetUmaSettingEventHandler();
    public delegate void GetWebMCUrlEventHandler();
}
