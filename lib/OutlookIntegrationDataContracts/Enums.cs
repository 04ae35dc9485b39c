namespace Lorvolin.CA.OutlookIntegrationDataContracts
{
    /// <summary>
    /// Whether the add-in is connected to the service.
    /// </summary>
    public enum ConnectionState
    {
        /// <summary>
        /// The service is not running.
        /// </summary>
        Invalid = 0,
        /// <summary>
        /// The service runs; no add-in has connected yet.
        /// </summary>
        NOT_CONNECTED,
        CONNECTED,
        /// <summary>
        /// The add-in was connected and has gone.
        /// </summary>
        DISCONNECTED,
        Disconnected = DISCONNECTED,
    }

    /// <summary>
    /// The values are those of the contact tables' ContactType column (the program's
    /// CAContactType), which callers cast straight to this type; several callers name the same
    /// kind differently.
    /// </summary>
    public enum ContactType
    {
        /// <summary>
        /// A personal contact of this client (CAContactType.Personal).
        /// </summary>
        LocalContact = 0,
        Contact = LocalContact,
        Personal = LocalContact,
        /// <summary>
        /// A common contact of the CA server (CAContactType.Common).
        /// </summary>
        Server = 1,
        Common = Server,
        /// <summary>
        /// A My List contact (CAContactType.MYList), also when a supervisor imports it.
        /// </summary>
        MyList = 5,
        MYList = MyList,
        Custom = MyList,
        SupervisorMyContact = MyList,
        /// <summary>
        /// A group entry rather than one person.
        /// </summary>
        Group = 6,
    }

    /// <summary>
    /// Office to Other are the contact tables' phone types (Contact_Type, PhoneType), which callers
    /// cast straight to this type; SoftPhone marks an Office extension on a softphone.
    /// WorkPhone, HomePhone and OtherPhone are the numbers of an Outlook contact that the add-in
    /// asks to call.
    /// </summary>
    public enum PhoneType
    {
        Office = 0,
        DeskAndMobile = Office,
        Doorphone = 1,
        Sensor = 2,
        SVM = 3,
        Other = 4,
        SoftPhone = 5,
        WorkPhone = 6,
        HomePhone = 7,
        OtherPhone = 8,
    }

    /// <summary>
    /// A contact's CA login state.
    /// </summary>
    public enum PCStatus
    {
        Offline = 0,
        NotLoggedIn = Offline,
        Online,
        DoNotDisturb,
        /// <summary>
        /// The contact's PBX is not one this client sees presence of.
        /// </summary>
        NotAvailable,
    }

    public enum PhoneStatus
    {
        Idle = 0,
        Ringing,
        Talking,
        OffHook = Talking,
    }

    public enum ChatType
    {
        ChatSession,
        ChatCallback,
    }

    public enum ContactGroupType
    {
        Primary,
        MyListPrimary,
    }

    public enum ContactListGroupType
    {
        Primary,
        Group,
        Department,
        MyListSecondary,
    }

    /// <summary>
    /// The items of the add-in's contact menu; the call and chat items carry two names.
    /// </summary>
    public enum ContextMenuPropertyType
    {
        Transfer,
        AutoTransfer,
        CallTo = AutoTransfer,
        ChatSession,
        StartChat = ChatSession,
        ChatCallback,
        ChatCallBack = ChatCallback,
    }

    public enum CallControlButtonType
    {
        HangUp,
        Hold,
        Park,
        RecordVM,
        StopRecording,
        Retrieve,
        Transfer,
        TransferVM,
        WriteMemo,
    }

    /// <summary>
    /// Where an incoming call is shown; the values are those of the option Outlook_PopUp.
    /// </summary>
    public enum CallControlDisplayType
    {
        /// <summary>
        /// The program's own call window.
        /// </summary>
        MCScreen = 0,
        /// <summary>
        /// Outlook shows the caller's contact (the program looks the caller up in Outlook).
        /// </summary>
        Outlook = 1,
    }

    public enum LoginMode
    {
        STANDALONE,
        SERVER,
    }
}
