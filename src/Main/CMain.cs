/*
 * Declares the state of the main form, which is a partial class built on CABaseForm, and holds no
 * behavior of its own beyond two small properties and one event. The form's state is made of
 * window-placement constants, Win32 interop declarations, public delegate fields for each request
 * and event type, references to the login, console, supervisor and conference windows, and the
 * designer controls for the top menu and the tray menu. Two members keep state shared beyond one
 * instance: IsRestart reads and writes a static flag, and the display-mode setter copies each new
 * value into CDataBuffer. UpdateSpeedDial is a static event whose add and remove accessors run
 * under a lock, so handlers can subscribe from any thread.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using AxWMPLib;
using WMPLib;

using Components.CForm;

namespace CA.Main
{
    public partial class CMain : CABaseForm
    {
        #region PrivateConstants

        // ユーザを識別するための[$FLGIN$]ファイル名
        private const string INI_FILE_NAME = "$FLGIN$";

        /// <summary>
        /// Matches the Win32 SW_SHOWNOACTIVATE value for ShowWindow: the window is shown at its
        /// most recent size and position, and the active window keeps the focus.
        /// </summary>
        private const int SW_SHOWNOACTIVATE = 4;
        /// <summary>
        /// Given as hWndInsertAfter to SetWindowPos, this places the window above all non-topmost
        /// windows, and it stays there even when it is deactivated.
        /// </summary>
        private const int HWND_TOPMOST = -1; // 常に最前面に表示
        /// <summary>
        /// Given as hWndInsertAfter, this moves the window back behind all topmost windows, undoing
        /// HWND_TOPMOST. These values are ints rather than handles because the SetWindowPos
        /// declaration below takes int for that parameter.
        /// </summary>
        private const int HWND_NOTOPMOST = -2;
        /// <summary>
        /// Flag for SetWindowPos that changes the position or z-order without activating the
        /// window. Because SWP_NOMOVE and SWP_NOSIZE are not declared here, a call that passes only
        /// this flag also applies its X, Y, cx and cy arguments.
        /// </summary>
        private const uint SWP_NOACTIVATE = 0x0010;

        /// <summary>
        /// GetAncestor flag: returns the direct parent window only, without following owner links.
        /// </summary>
        private const uint GA_PARENT = 1;
        /// <summary>
        /// GetAncestor flag: follows the parent chain up to the top-level window. For a control
        /// inside a dialog, this returns the dialog itself.
        /// </summary>
        private const uint GA_ROOT = 2;
        /// <summary>
        /// GetAncestor flag: follows parents and then owners, so a dialog owned by another window
        /// resolves to that owner's root.
        /// </summary>
        private const uint GA_ROOTOWNER = 3;

        // WindowのClass名
        private const string COMMOMDLG_CLSNAME = "#32770";

        // サポートしないサーバーのバージョン
        private const int NonSupportServerVersion = 3;

        #endregion PrivateConstants

        #region Constants

        // Timerの開始順を制御するためのインターバル
        private const int m_StartSequenceTimerInterval = 3000;

        // Tabの番号を表す定数
        private const int OUS_STATUS = 1;

        /// <summary>
        /// Only this width is non-zero among the default sizes. The m_No and m_ConSup values below
        /// are 0, so any layout that adds them contributes nothing.
        /// </summary>
        private const int m_ProDefaultWidth = 315; //画面全体におめるConsoleのデフォルトの幅
        /// <summary>
        /// Zero default width. It is declared separately from the Pro width, so callers pick a size
        /// per mode instead of branching on a literal.
        /// </summary>
        private const int m_NoDefaultWidth = 0; //画面全体におめるConsoleのデフォルトの幅
        /// <summary>
        /// Zero default height that pairs with m_NoDefaultWidth. Together they give an empty size.
        /// </summary>
        private const int m_NoDefaultHeight = 0; //画面全体におめるConsoleのデフォルトの高さ
        /// <summary>
        /// Zero, like m_NoDefaultWidth. The comment below this constant belongs to it, not to
        /// m_HeightOfWindow.
        /// </summary>
        private const int m_ConSupDefaultWidth = 0;
        //画面全体におめるConsoleのデフォルトの幅

        private const int m_HeightOfWindow = 768; //画面全体におめるWindowの高さ

        #endregion Constants

        #region EventHandler

        // AnswerCall要求
        public Delegate_AnswerCall m_DelAnswerCall;

        // CALogin要求
        public Delegate_CALogin m_DelCALogin;

        // ClearConnection要求
        public Delegate_ClearConnection m_DelClearConnection;

        // DialDigit要求
        public Delegate_DialDigit m_DelDialDigit;

        // GetCALoginState要求
        public Delegate_GetCALoginState m_DelGetCALoginState;

        // GetSystemID要求
        public Delegate_GetSystemID m_DelGetSystemID;

        // GetSystemInformation要求
        public Delegate_GetSystemInformation m_DelGetSystemInformation;

        // GetTimeService要求
        public Delegate_GetTimeService m_DelGetTimeService;

        // MakeCall要求
        public Delegate_MakeCall m_DelMakeCall;

        // StartCAMonitor要求
        public Delegate_StartCAMonitor m_DelStartCAMonitor;

        // StartMonitor要求
        public Delegate_StartMonitor m_DelStartMonitor;

        // StopMonitor要求
        public Delegate_StopMonitor m_DelStopMonitor;

        // CALogout要求
        public Delegate_CALogout m_DelCALogout;

        // CallWaiting要求
        public Delegate_CallWaiting m_DelCallWaiting;

        // DNDOverride要求
        public Delegate_DNDOverride m_DelDNDOverride;

        // CallBack要求
        public Delegate_CallBack m_DelCallBack;

        // GetFeatureList要求
        public Delegate_GetFeatureList m_DelGetFeatureList;

        // GetTrunkGroupList要求
        public Delegate_GetTrunkGroupList m_DelGetTrunkGroupList;

        // GetTrunkGroupMember要求
        public Delegate_GetTrunkGroupMember m_DelGetTrunkGroupMember;

        // GetExtensionGroupList要求
        public Delegate_GetExtensionGroupList m_DelGetExtensionGroupList;

        // GetExtensionGroupMember要求
        public Delegate_GetExtensionGroupMember m_DelGetExtensionGroupMember;

        // GetIncomingGroupList要求
        public Delegate_GetIncomingGroupList m_DelGetIncomingGroupList;

        // GetIncomingGroupMember要求
        public Delegate_GetIncomingGroupMember m_DelGetIncomingGroupMember;

        // GetVMGroupList要求
        public Delegate_GetVMGroupList m_DelGetVMGroupList;

        // GetVMGroupMember要求
        public Delegate_GetVMGroupMember m_DelGetVMGroupMember;

        // GetDoorphoneList要求
        public Delegate_GetDoorphoneList m_DelGetDoorphoneList;

        // GetExternalSensorList要求
        public Delegate_GetExternalSensorList m_DelGetExternalSensorList;

        // GetSVMList要求
        public Delegate_GetSVMList m_DelGetSVMList;

        // GetAbsentMessage要求
        public Delegate_GetAbsentMessage m_DelGetAbsentMessage;

        // GetAllAbsentMessage要求
        public Delegate_GetAllAbsentMessage m_DelGetAllAbsentMessage;

        // GetFwdDnd要求
        public Delegate_GetFwdDnd m_DelGetFwdDnd;

        // GetAllFwd要求
        public Delegate_GetAllFwdDnd m_DelGetAllFwdDnd;

        // GetSystemSpeedDial要求
        public Delegate_GetSystemSpeedDial m_DelGetSystemSpeedDial;

        // SetCAIPAddress要求
        public Delegate_SetCAIPAddress m_DelSetCAIPAddress;

        // GetBroadcastGroupList要求
        public Delegate_GetBroadcastGroupList m_DelGetBroadcastGroupList;

        // GetBroadcastGroupMember要求
        public Delegate_GetBroadcastGroupMember m_DelGetBroadcastGroupMember;

        // GetMessageWaiting要求
        public Delegate_GetMessageWaiting m_DelGetMessageWaiting;

        // GetICDGroupLoginLogoutState要求
        public Delegate_GetICDGroupLoginLogoutState m_DelGetICDGroupLoginLogoutState;

        // GetSupervisorReport要求
        public Delegate_GetSupervisorReport m_DelGetSupervisorReport;

        // GetExtDevData要求
        public Delegate_GetExtDevData m_DelGetExtDevData;

        // GetParkDevice要求
        public Delegate_GetParkDevice m_DelGetParkDevice;

        // LeaveMessageWaiting要求
        public Delegate_LeaveMessageWaiting m_DelLeaveMessageWaiting;

        // ChangeLoginPassword要求
        public Delegate_ChangeLoginPassword m_DelChangeLoginPassword;

        // SetAbsentMessage要求
        public Delegate_SetAbsentMessage m_DelSetAbsentMessage;

        // SetFwdDnd要求
        public Delegate_SetFwdDnd m_DelSetFwdDnd;

        // SetSystemSpeedDial要求
        public Delegate_SetSystemSpeedDial m_DelSetSystemSpeedDial;

        // CallPickup要求
        public Delegate_CallPickup m_DelCallPickup;

        // GetCallInfo要求
        public Delegate_GetCallInfo m_DelGetCallInfo;

        // PrepareTransfer要求
        public Delegate_PrepareTransfer m_DelPrepareTransfer;

        // TransferCall要求
        public Delegate_TransferCall m_DelTransferCall;

        // HoldCall要求
        public Delegate_HoldCall m_DelHoldCall;

        // PrepareConference要求
        public Delegate_PrepareConference m_DelPrepareConference;

        // ConferenceCall要求
        public Delegate_ConferenceCall m_DelConferenceCall;

        // ParkCall要求
        public Delegate_ParkCall m_DelParkCall;

        // TransferToVM要求
        public Delegate_TransferToVM m_DelTransferToVM;

        // TwoWayRec要求
        public Delegate_TwoWayRec m_DelTwoWayRec;

        // SendDTMF要求
        public Delegate_SendDTMF m_DelSendDTMF;

        // SendFlash要求
        public Delegate_SendFlash m_DelSendFlash;

        // SplitCall要求
        public Delegate_SplitCall m_DelSplitCall;

        // RetrieveCall要求
        public Delegate_RetrieveCall m_DelRetrieveCall;

        // ParkRetrieve要求
        public Delegate_ParkRetrieve m_DelParkRetrieve;

        // DoorOpen要求
        public Delegate_DoorOpen m_DelDoorOpen;

        // TollChange要求
        public Delegate_TollChange m_DelTollChange;

        // SetTimeService要求
        public Delegate_SetTimeService m_DelSetTimeService;

        // GetCAIPAddress要求
        public Delegate_GetCAIPAddress m_DelGetCAIPAddress;

        // DeleteMessageWaiting要求
        public Delegate_DeleteMessageWaiting m_DelDeleteMessageWaiting;

        // RedirectCall要求
        public Delegate_RedirectCall m_DelRedirectCall;

        // ListenIn要求
        public Delegate_ListenIn m_DelListenIn;

        // BusyOverride要求
        public Delegate_BusyOverride m_DelBusyOverride;

        // TakeOver要求
        public Delegate_TakeOver m_DelTakeOver;

        // GetAgentLoginStatus要求
        public Delegate_GetAgentLoginStatus m_DelGetAgentLoginStatus;

        // ICDGroupLogin要求
        public Delegate_ICDGroupLogin m_DelICDGroupLogin;

        // ICDGroupLogout要求
        public Delegate_ICDGroupLogout m_DelICDGroupLogout;

        // GetCAEnabledICDGroupList要求
        public Delegate_GetCAEnabledICDGroupList m_DelGetCAEnabledICDGroupList;

        // StartMonitorICDGroup要求
        public Delegate_StartMonitorICDGroup m_DelStartMonitorICDGroup;

        // StopMonitorICDGroup要求
        public Delegate_StopMonitorICDGroup m_DelStopMonitorICDGroup;

        // ResetReportICDGroup要求
        public Delegate_ResetReportICDGroup m_DelResetReportICDGroup;

        // GetExternalPager要求
        public Delegate_GetExternalPager m_DelGetExternalPager;

        // GetPagingGroup要求
        public Delegate_GetPagingGroup m_DelGetPagingGroup;

        //SetWrapUp要求
        public Delegate_SetWrapUp m_DelSetWrapUp;

        //CancelWrapUp要求
        public Delegate_CancelWrapUp m_DelCancelWrapUp;

        // StartConfGroupMonior要求
        public ClientEngine.DataStructure.PBXEventHandler m_DelStartConfGroupMonitor;

        // StopConfGroupMonitor要求
        public ClientEngine.DataStructure.PBXEventHandler m_DelStopConfGroupMonitor;

        // GetConfGroupCallMode 要求
        public Delegate_GetConfGroupCallMode m_DelGetConfGroupCallMode;

        // GetConfGroupList 要求
        public Delegate_GetConfGroupList m_DelGetConfGroupList;

        // GetConfGroupMemberList 要求
        public Delegate_GetConfGroupMemberList m_DelGetConfGroupMemberList;

        // SetConfGroupFunctionList要求
        public ClientEngine.DataStructure.PBXEventHandler m_DelSetConfGroupFunctionList;

        // ConfGroupFlowStatus要求
        public ClientEngine.DataStructure.PBXEventHandler m_DelSetConfGroupFlowStatus;

        // GetConfGroupAttendeeList要求
        public Delegate_GetConfGroupAttendeeList m_DelGetConfGroupAttendeeList;

        // GetCOSSettingList要求
        public Delegate_GetCOSSettingList m_DelGetCOSSettingList;

        // GetCentralizedVMList要求
        public Delegate_GetCentralizedVMList m_DelGetCentralizedVMList;

        // GetPbxNumber要求
        public Delegate_GetPbxNumber m_DelGetPbxNumber;

        // GetCAServerLicenseInfo要求
        public Delegate_GetCAServerLicenseInfo m_DelGetCAServerLicenseInfo;

        // GetGenericNetworkServerID要求
        public Delegate_GetGenericNetworkServerID m_DelGetGenericNetworkServerID;

        // GetSystemDataInfoSxdpMaster要求
        public Delegate_GetSystemDataInfoSxdpMaster m_DelGetSystemDataInfoSxdpMaster;

        // GetAllSxdpMasterExtension要求
        public Delegate_GetAllSxdpMasterExtension m_DelGetAllSxdpMasterExtension;

        // GetGenericServerVersion要求
        public Delegate_GetGenericServerVersion m_DelGenericServerVersion;

        // GetDeviceLocation要求
        public Delegate_GetDeviceLocation m_DelGetDeviceLocation;

        // GetNetworkInterfaceDeviceList要求
        public Delegate_GetNetworkInterfaceDeviceList m_DelGetNetworkInterfaceDeviceList;

        // LocationStatusEvent要求
        public Delegate_LocationStatusEvent m_DelLocationStatusEvent;

        //拡張コール時間送信要求
        public Delegate_SetExchangeScheduleKeyword m_DelSetExchangeScheduleKeywordList;

        //拡張コール時間取得要求
        public Delegate_GetExchangeScheduleKeyword m_DelGetExchangeScheduleKeywordList;

        //SetCAServerComContactList要求
        public Delegate_SetCAServerComContactList m_DelSetCAServerComContactList;

        //GetCAServerComContactList要求
        public Delegate_GetCAServerComContactList m_DelGetCAServerComContactList;

        //SetCAServerFunctionList要求
        public Delegate_SetCAServerFunctionList m_DelSetCAServerFunctionList;

        //GetCAServerFunctionList要求
        public Delegate_GetCAServerFunctionList m_DelGetCAServerFunctionList;

        //GetCAServerDataRevision要求
        public Delegate_GetCAServerDataRevision m_DelGetCAServerDataRevision;

        //GetCAServerSystemAlarm要求
        public Delegate_GetCAServerSystemAlarm m_DelGetCAServerSystemAlarm;

        //GetCAServerVMInfo要求
        public Delegate_GetCAServerVMInfo m_DelGetCAServerVMInfo;

        // GetCAServerDialModification要求
        public Delegate_GetCAServerDialModification m_DelGetCAServerDialModification;

        // SetCAServerWebLogonSecurity要求
        public Delegate_SetCAServerWebLogonSecurity m_DelSetCAServerWebLogonSecurity;

        // GetCAServerWebLogonSecurity(GenericServerChangeLoginPasswordEx)要求
        public Delegate_CAServerVerifyLogin m_DelCAServerVerifyLogin;

        // SetCAServerUserProfile要求
        public Delegate_SetCAServerUserProfile m_DelSetCAServerUserProfile;

        // GetCAServerUserProfile要求
        public Delegate_GetCAServerUserProfile m_DelGetCAServerUserProfile;

        //GetCAServerNetworkDepartment要求
        public Delegate_GetCAServerNetworkDepartment m_DelGetCAServerNetworkDepartment;

        //GetCAServerScheduleList要求
        public Delegate_GetCAServerScheduleList m_DelGetCAServerScheduleList;

        //SetCASErverScheduleList要求
        public Delegate_SetCAServerScheduleList m_DelSetCAServerScheduleList;

        //GetSystemDataInfoWakeUp要求
        public Delegate_GetSystemDataInfoWakeUp m_DelGetSystemDataInfoWakeUp;

        //GetSystemDataInfoCallLockLog要求
        public Delegate_GetSystemDataInfoCallLockLog m_DelGetSystemDataInfoCallLockLog;

        //GetSystemDataInfoRemoteLock要求
        public Delegate_GetSystemDataInfoRemoteLock m_DelGetSystemDataInfoRemoteLock;

        //SetSystemDataInfoWakeUp要求
        public Delegate_SetSystemDataInfoWakeUp m_DelSetSystemDataInfoWakeUp;

        //SetSystemDataInfoRemoteLock要求
        public Delegate_SetSystemDataInfoRemoteLock m_DelSetSystemDataInfoRemoteLock;

        //SetSystemDataInfoPassswordClear要求
        public Delegate_SetSystemDataPasswordClear m_DelSetSystemDataPasswordClear;

        //GetCAServerMissedCall要求
        public Delegate_GetCAServerMissedCall m_DelGetCAServerMissedCall;

        //GetCAServerOtherCAServersInfo要求
        public Delegate_GetCAServerOtherCAServersInfo m_DelGetCAServerOtherCAServersInfo;

        //CAServerContactAvailabilityEvent要求
        public Delegate_CAServerContactAvailabilityEvent m_DelCAServerContactAvailabilityEvent;

        //CAServerDataChangedEvent要求
        public Delegate_CAServerDataChangedEvent m_DelCAServerDataChangedEvent;

        //CallBackNotificationEvent要求
        public Delegate_CallBackNotificationEvent m_DelCallBackNotificationEvent;

        //SetCAServerFunctionName要求
        public Delegate_SetCAServerFunctionName m_DelSetCAServerFunctionName;

        //GetCAServerFunctionName要求
        public Delegate_GetCAServerFunctionName m_DelGetCAServerFunctionName;

        //CallBackInvoke要求
        public Delegate_CallBackInvoke m_DelCallBackInvoke;

        //ButtonPress要求
        public Delegate_ButtonPress m_DelButtonPress;

        //DeviceCallStatusEvent要求
        public Delegate_DeviceCallStatusEvent m_DelDeviceCallStatusEvent;

        //ServiceCompletionFailure要求
        public Delegate_ServiceCompletionFailure m_DelServiceCompletionFailureEvent;

        //ButtonPressEvent要求
        public Delegate_ButtonPressEvent m_DelButtonPressEvent;

        //GetScheduleListEvent要求
        public Delegate_GetScheduleListEvent m_DelGetScheduleListEvent;

        //APIErrorEvent要求
        public Delegate_APIErrorEvent m_DelAPIErrorEvent;

        //BackInServiceEvent要求
        public Delegate_BackInServiceEvent m_DelBackInServiceEvent;

        //OutOfServiceEvent要求
        public Delegate_OutOfServiceEvent m_DelOutOfServiceEvent;

        // DeviceServiceStatusEvent要求
        public Delegate_DeviceServiceStatusEvent m_DelDeviceServiceStatusEvent;

        // SpeedDialChangeEvent要求
        public Delegate_SpeedDialChangeEvent m_DelSpeedDialChangeEvent;

        // CAServerRestartEvent要求
        public Delegate_CAServerRestartEvent m_DelCAServerRestartEvent;

        // PBXConnectedEvent要求
        public Delegate_PBXConnectedEvent m_DelPBXConnectedEvent;

        // PBXDisconnectedEvent要求
        public Delegate_PBXDisconnectedEvent m_DelPBXDisconnectedEvent;

        // CallBackMessageEvent要求
        public Delegate_CallBackMessageEvent m_DelCallBackMessageEvent;
        
        // CallInformationEvent要求
        public Delegate_CallInformationEvent m_DelCallInformationEvent;

        //  GetCAServerLdapInfoList結果受信要求
        public Delegate_GetCAServerLdapInfoListResult m_DelGetCAServerLdapInfo;

        //  SetCAServerLdapInfoList結果受信要求
        public Delegate_SetCAServerLdapInfoList m_DelSetCAServerLdapInfoList;

        // GetAllTenantSystemSpeedDial結果受信
        public Delegate_GetAllTenantSystemSpeedDial m_DelGetAllTenantSystemSpeedDial;

        // GetAllWakeUpList結果受信
        public Delegate_GetAllWakeUpList m_DelGetAllWakeUpList;

        // GetAllCallLockLog結果受信
        public Delegate_GetAllCallLockLog m_DelGetAllCallLockLog;

        // GetAllRemoteLock結果受信
        public Delegate_GetAllRemoteLock m_DelGetAllRemoteLock;

        // GetAllTenantspeedDialRevision結果受信
        public Delegate_GetAllTenantSpeedDialRevision m_DelGetAllTenantSpeedDialRevision;

        // GetSystemDataInfoCOS結果受信
        public Delegate_GetSystemDataInfoCOS m_DelGetSystemDataInfoCOS;

        // GetCAServerCOSManager結果受信
        public Delegate_GetCAServerCOSManagerSetting m_DelGetCAServerCOSManagerSetting;

        // Conferenced通話状態
        public Delegate_ConferencedEvent m_DelCallSatusConferencedEvent;

        // ConnectionCleared通話状態
        public Delegate_ConnectionClearedEvent m_DelCallSatusConnectionClearedEvent;

        // Delivered通話状態
        public Delegate_DeliveredEvent m_DelCallSatusDeliveredEvent;

        // Diverted通話状態
        public Delegate_DivertedEvent m_DelCallSatusDivertedEvent;

        // Established通話状態
        public Delegate_EstablishedEvent m_DelCallSatusEstablishedEvent;

        // Failed通話状態
        public Delegate_FailedEvent m_DelCallSatusFailedEvent;

        // Held通話状態
        public Delegate_HeldEvent m_DelCallSatusHeldEvent;

        // Originated通話状態
        public Delegate_OriginatedEvent m_DelCallSatusOriginatedEvent;

        // Retrieved通話状態
        public Delegate_RetrievedEvent m_DelCallSatusRetrievedEvent;

        // ServiceInitiated通話状態
        public Delegate_ServiceInitiatedEvent m_DelCallSatusServiceInitiatedEvent;

        // Transferred通話状態
        public Delegate_TransferredEvent m_DelCallSatusTransferredEvent;

        // Unconferenced通話状態
        public Delegate_UnconferencedEvent m_DelCallSatusUnconferencedEvent;

        // GetUMGroupList要求
        public Delegate_GetUMGroupList m_DelGetUMGroupList;

        // GetUMGroupMember要求
        public Delegate_GetUMGroupMember m_DelGetUMGroupMember;

        //CALogoutEvent要求
        public Delegate_CALougoutEvent m_DelCALogoutEvent;

        //SystemDataChangedEvent要求
        public Delegate_SystemDataChangedEvent m_DelSystemDataChangedEvent;

        //DeviceLineStatusEvent要求
        public Delegate_DeviceLineStatusEvent m_DelDeviceLineStatusEvent;

        //MessageWaitingEvent要求
        public Delegate_MessageWaitingEvent m_DelMessageWaitingEvent;

        //LocalAlarmEvent要求
        public Delegate_LocalAlarmEvent m_DelLocalAlarmEvent;

        //RingStatusEvent要求
        public Delegate_RingStatusEvent m_DelRingStatusEvent;

        //AgentLoginStatusEvent要求
        public Delegate_AgentLoginStatusEvent m_DelAgentLoginStatusEvent;

        //ICDGroupMonitorEvent要求	
        public Delegate_ICDGroupMonitorEvent m_DelICDGroupMonitorEvent;

        //ICDGroupReportEvent要求	
        public Delegate_ICDGroupReportEvent m_DelICDGroupReportEvent;

        //AllAgentLoginStatusEvent要求
        public Delegate_AllAgentLoginStatusEvent m_DelAllAgentLoginStatusEvent;

        //LANDisconnectedEvent要求
        public Delegate_LANDisconnectedEvent m_DelLANDisconnectedEvent;

        //CALoginStateEvent要求
        public Delegate_CALoginStateEvent m_DelCALoginStateEvent;

        //AbsentMessageEvent要求　
        public Delegate_AbsentMessageEvent m_DelAbsentMessageEvent;

        //ConfGroupStatusEvent要求
        public Delegate_ConfGroupStatusEvent m_DelConfGroupStatusEvent;

        // ConfGroupFlowStatusEvent要求
        public Delegate_ConfGroupFlowStatusEvent m_DelConfGroupFlowStatusEvent;

        /// <summary>
        /// CATSPから受信したMakeCall
        /// </summary>
        public Delegate_CATSPMakeCall m_DelCATSPMakeCallEvent;

        /// <summary>
        /// サードパーティCRMから受信したMakeCall
        /// </summary>
        public Delegate_ThirdPartyCRM_MakeCall m_DelThirdPartyCRM_MakeCall;

        /// <summary>
        /// サードパーティCRMから受信したDispose
        /// </summary>
        public Delegate_ThirdPartyCRM_Dispose m_DelThirdPartyCRM_Dispose;

        #endregion EventHandler

        #region Conference

        // 会議管理画面
        private CA.Conference.ConferenceManagement m_ConfManagement;

        // 会議室画面
        private CA.Conference.ConferenceRoom m_ConfRoom;

        // 会議室編集画面
        private CA.Conference.ConferenceRoomEdit m_ConfRoomEdit;

        // 会議の応答を制御するオブジェクト
        private CA.Conference.clsConferenceAckController m_ConfAckController;

        // 会議画面からCALoginStateを要求したかどうか
        private bool m_IsRequestCALoginStateFromConf;

        // 会議画面からCAIPAddressを要求したかどうか
        private bool m_IsRequestCAIPAddressFromConf;

        // ConferenceRoomフォームを閉じるためのデリゲート
        private Delegate_CloseConferenceRoom m_DelCloseConferenceRoom;

        // ConferenceRoomEditフォームを閉じるためのデリゲート
        private Delegate_CloseConferenceRoomEdit m_DelCloseConferenceRoomEdit;

        // ConferenceManagementフォームを閉じるためのデリゲート
        private Delegate_CloseConferenceManagement m_DelCloseConferenceManagement;

        // ConferenceRoomフォームを開くためのデリゲート
        private Delegate_OpenConferenceRoom m_DelOpenConferenceRoom;

        // 会議数
        private int m_ConfCount;

        // 会議管理画面へのコールイベント結果通知用ワーカー
        private System.ComponentModel.BackgroundWorker m_ConfManagementWindowConfCallEventResultWorker;

        #endregion Conference

        #region Private Dialogue

        // コールイベント(FU CallBack)をUIに通知するためのスレッド
        private System.Threading.Thread m_CallEventThread;

        // コールイベントをUIに通知するためのデリゲート
        private Delegate_NotifyCallEventToUI m_DelNotifyCallEventToUI;

        // ガベージコレクション用タイマー
        private System.Timers.Timer m_GarbageCollectorTimer;

        // ガベージコレクションの対象情報
        private List<CA.DataStructure.GarbageCollectorEventArgs.CollectType> m_CollectorInfo;

        // Addin⇔CA間のウィンドウメッセージ
        private int WM_Addin2CA;
        /// <summary>
        /// Both message IDs are plain ints and start at 0. RegisterWindowMessage only returns
        /// registered IDs in the 0xC000 to 0xFFFF range, or 0 on failure, so 0 here means no
        /// message has been registered yet.
        /// </summary>
        private int WM_CA2Addin;

        // メインConsole画面
        private CScreen myCA;

        // ログイン画面
        private CA.Login.CLogin CALogin;

        // Supervisor画面
        private CSupervisor.CSPMain mySupervisor;

        // コンソール画面
        private CAConsole.CConsoleMain myConsole;

        /// <summary>
        /// Static and internal, so any code in the assembly can reach this console instance without
        /// a CMain reference. It is shared by every CMain instance, which means one form's
        /// assignment replaces another's.
        /// </summary>
        internal static CAConsole.CConsoleMain myConsoleShadow;

        /// <summary>
        /// 圏最初の起動時、ログインフォーム表示前に
        /// 設定を見直してもらうために表示する設定フォーム
        /// </summary>
        private Login.CLoginSetting CAFirstSetting;

        /// <summary>
        /// 圏最初の起動時、ログインフォーム表示前にプログレスダイアログを表示する
        /// </summary>
        private Login.AcqInfoFrmPBX CAProgressingBar;

        // タスクトレイアイコン再描画用タイマー
        private System.Windows.Forms.Timer timerRedrawNotIcon;

        // コンソールを１秒表示するかどうか
        public bool bTimerHold1s;

        // テキストメモ機能
        private TextMemo.CTextMemoReminder txtMemoReminder;

        // テキストメモ用内線番号
        public string strMemoExt;

        // タスクトレイのアイコン(SysTrayMenuが持っている)
        private System.Windows.Forms.NotifyIcon newNotifyIcon;

        /// <summary>
        /// Defaults to false until it is set. Being an instance field, it is independent of any
        /// stored user setting unless code copies that setting into it.
        /// </summary>
        private bool bMinimizetoSysTray;

        /// <summary>
        /// Defaults to false. It is a separate flag from bMinimizetoSysTray, so the two can be
        /// combined in any of their four states.
        /// </summary>
        private bool bAutoMinimize;

        /// <summary>
        /// Static, so one value is kept per process across all CMain instances. It is null until it
        /// is first assigned, so readers must allow for null.
        /// </summary>
        private static string latestRevStr;

        /// <summary>
        /// Static like latestRevStr and also null until assigned. The two revision strings are
        /// stored independently, and updating one leaves the other as it was.
        /// </summary>
        private static string latestRevSpeedDial;

        /// <summary>
        /// Instance flag that defaults to false.
        /// </summary>
        private bool bDisable;

        /// <summary>
        /// Reference to the Outlook.Addin object. It stays null until it is assigned.
        /// </summary>
        private Outlook.Addin outlookAddin;

        /// <summary>
        /// Communications APIを扱うオブジェクト
        /// </summary>
        private CRM.CCATspCRM m_CATspCRM;

        /// <summary>
        /// サードパーティ製CRMを扱うオブジェクト
        /// </summary>
        private CRM.CThirdPartyCRM thirdPartyCRM;

        // FU CallBack / Changed for receive event
        private bool boAcquisitionPBXInfo;

        // FU CallBack / Changed for receive event
        private bool boCallBackFail;

        #endregion Private Dialogue

        /// <summary>
        /// Plain private flag that defaults to false. It is kept apart from bIsCAClosed, so
        /// "closed" and "closed by force" are tracked as two separate states.
        /// </summary>
        private bool bCloseByForce;
        /// <summary>
        /// Counter that starts at 0 for each form instance.
        /// </summary>
        private int callBackCount;
        /// <summary>
        /// Holds a password string in memory as plain text for the lifetime of the form. It stays
        /// null until assigned.
        /// </summary>
        private string newPassword;

        /// <summary>
        /// Instance string that stays null until assigned.
        /// </summary>
        private string strShow;

        /// <summary>
        /// Has no access modifier, so it is private like the other fields in the class. It starts
        /// at 0, and the same holds for iClientWidth.
        /// </summary>
        int iClientHeight;
        /// <summary>
        /// Pairs with iClientHeight as a stored client size. Both start at 0, so a 0 by 0 size
        /// means neither has been assigned.
        /// </summary>
        int iClientWidth;

        /// <summary>
        /// Private int that starts at 0. An int counter wraps to int.MinValue after int.MaxValue
        /// unless the code that increments it is checked.
        /// </summary>
        int iReqID;
        /// <summary>
        /// Backing store for the static IsRestart property. Because it is static, one value covers
        /// the whole process rather than one per form.
        /// </summary>
        private static bool bRestart;

        // ロケーション機能のために新規追加（凡例 ロケーション.ローカル回線の集合オブジェクト）
        #region Private Member
        /// <summary>
        /// 自内線端末のロケーション番号
        /// </summary>
        private int ownExtLocationID;

        /// <summary>
        /// 監視するロケーション番号を格納するリスト
        /// </summary>
        private List<int> checkLocationID;

        /// <summary>
        /// キー : ロケーション番号, 値 : 外線回線番号のListを格納
        /// </summary>
        private Dictionary<int, List<int>> outsideLineLocationDic;

        /// <summary>
        /// 最大化する前のウインドウステータス
        /// </summary>
        private FormWindowState m_PreWindowState;
        #endregion

        // メインWindowの存在チェック等
        #region TaskBar restore question.

        [DllImport("IdleTracker.dll")]
        public static extern bool UninstallHook();

        /// <summary>
        /// Returns the same message ID for the same string in every process of the session. That is
        /// what lets two separate programs agree on a custom message without hard-coding its
        /// number.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int RegisterWindowMessage(string lpString);

        /// <summary>
        /// Queues the message to the target window's thread and returns at once without waiting for
        /// it to be handled. This differs from SendMessage, which blocks until the receiver
        /// processes the message. nint is the native-sized integer, the same type as IntPtr.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern long PostMessage(nint hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        #endregion TaskBar restore question.


        /// <summary>
        /// Returns whether the window was visible before the call, not whether the call succeeded.
        /// A false result therefore does not mean failure.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool ShowWindow(nint hWnd, int nCmdShow);

        /// <summary>
        /// With HWND_TOPMOST or HWND_NOTOPMOST as hWndInsertAfter and SWP_NOACTIVATE in uFlags, the
        /// call changes the z-order and placement without stealing focus. Because the X, Y, cx and
        /// cy values are applied here, passing 0 for cx and cy would shrink the window to nothing.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(
            int hWnd,
            int hWndInsertAfter,
            int X,
            int Y,
            int cx,
            int cy,
            uint uFlags);

        /// <summary>
        /// ExactSpelling is allowed because GetAncestor has no A or W variants. The gaFlags
        /// argument takes one of the GA_PARENT, GA_ROOT or GA_ROOTOWNER constants declared above.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true)]
        private static extern IntPtr GetAncestor(
            nint hwnd,
            uint gaFlags);

        /// <summary>
        /// For a child window this returns its parent, and for a top-level window it returns the
        /// owner. It returns IntPtr.Zero when there is neither, so a loop that walks up with it
        /// stops on zero.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern IntPtr GetParent(IntPtr hWnd);

        /// <summary>
        /// Copies up to nMaxCount characters into buf, including the terminating null, and returns
        /// the number copied, or 0 on failure. The buffer therefore needs capacity of at least
        /// nMaxCount. Comparing against COMMOMDLG_CLSNAME, "#32770" (6 characters), needs nMaxCount
        /// of at least 7, or the name comes back truncated.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int GetClassName(IntPtr hWnd, System.Text.StringBuilder buf, int nMaxCount);

        #region IComponent Members

        /// <summary>
        /// Designer container for components such as the timers and the tray icon. The
        /// commented-out initializer means the field starts as null anyway, because reference
        /// fields default to null.
        /// </summary>
        private System.ComponentModel.IContainer components; // = null;

        /// <summary>
        /// Top panel of the main form, created by the designer.
        /// </summary>
        private System.Windows.Forms.Panel pnl_top;

        // コンテキストメニュー(タスクトレイ)
        private System.Windows.Forms.ContextMenuStrip SysTrayMenu;

        /// <summary>
        /// Tray context-menu entry that sits in SysTrayMenu beside exitToolStripMenuItem.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem restoreToolStripMenuItem;
        /// <summary>
        /// Tray context-menu entry, kept in a separate field from the restore item so each item can
        /// get its own click handler.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;

        /// <summary>
        /// Designer panels that hold the ICD area and the menu area. They are laid out inside
        /// tblpMain with the other regions of the form.
        /// </summary>
        private System.Windows.Forms.Panel pnl_ICD;
        private System.Windows.Forms.Panel panelMenu;
        /// <summary>
        /// Top menu strip of the main form. The ToolStripMenuItem fields below are its menu entries
        /// and sub-entries.
        /// </summary>
        private System.Windows.Forms.MenuStrip TopMenu;
        /// <summary>
        /// Dial menu and its speed-dial and copy-dial entries.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem dialToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem speedDialToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyDialToolStripMenuItem;
        /// <summary>
        /// History menu. The five entries after it split call history by direction and by whether
        /// the call was answered, received or missed.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem historyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allCallsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem incomingMissedCallsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem incomingReceivedCallsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem outgoingAnsweredCallsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem outgoingUnansweredCallsToolStripMenuItem;
        /// <summary>
        /// Entries for navigation, options, function keys, extension settings, outside lines, LDAP
        /// link and conference. Their click behavior is wired to these fields.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem goToToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmOptions;
        private System.Windows.Forms.ToolStripMenuItem functionKeysToolStripMenuItem;
        /// <summary>
        /// Table layout that positions the form's main regions, so resizing the form redistributes
        /// those panels instead of leaving them at fixed positions.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tblpMain;
        private System.Windows.Forms.ToolStripMenuItem extensionSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem outsideLineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lDAPLinkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem conferenceToolStripMenuItem;

        /// <summary>
        /// Instance flag that defaults to false and is separate from bCloseByForce.
        /// </summary>
        private bool bIsCAClosed;

        #endregion IComponent Members

        #region ウィンドウ表示設定

        // 表示モードを表す
        private bool bIsChangeMode;

        /// <summary>
        /// Stored window state, separate from m_PreWindowState. Keeping both lets the form record
        /// the current state and the state before maximizing independently.
        /// </summary>
        private FormWindowState m_windowState;

        #endregion ウィンドウ表示設定

        #region Statics

        /// <summary>
        /// CAを再起動するか否かを取得；設定する
        /// </summary>
        public static bool IsRestart
        {
            // Static getter, so it reads a single process-wide value that any code can check
            // without a form instance.
            get
            {
                // Returns the static field directly, with no lock or volatile read.
                return bRestart;
            }

            // Setting this from any instance changes it for all instances, because the backing
            // field is static.
            set
            {
                // Plain assignment with no validation or change notification, so setting the same
                // value again has no effect.
                bRestart = value;
            }
        }

        #endregion Statics

        #region Privates

        //ＮＷ接続監視タスクの状態を表す
        private bool bIsLANReconnectionStarted;
        /// <summary>
        /// Instance flag that defaults to false. It is kept apart from bIsLANReconnectionStarted,
        /// so each condition is tracked on its own.
        /// </summary>
        private bool bRecoverFromSuspend;

        /// <summary>
        /// Private property that keeps two copies of the display mode in step: the instance field
        /// and CDataBuffer's copy. Code that assigns the backing field directly skips that
        /// synchronization.
        /// </summary>
        private CEnum.CAMainUI m_CACurrDisplayMode
        {
            // Reads only the instance field, never CDataBuffer. If another writer changes
            // CDataBuffer.m_CACurrDisplayMode directly, this getter can return a different value
            // from that copy.
            get { return m_CAcurrdisplaymode; }

            // Each assignment goes through the two writes below in order, so once the setter
            // returns, both copies hold the new mode.
            set
            {
                // Updates the form's own copy first.
                m_CAcurrdisplaymode = value;
                // Publishes the same value into CDataBuffer, so code that reads the display mode
                // from there, without a reference to this form, sees the mode just set.
                CDataBuffer.m_CACurrDisplayMode = value;
            }
        }

        // Window移動用フラグ設定
        private bool m_bMoveWindow;

        // Window移動用設定  Y 0の場合は未計算
        private int m_windowTopLoc;

        // Window移動用設定 X 0の場合は未計算
        private int m_windowLeftLoc;

        // CALogout Eventが発生したかどうか
        private bool BIsWaitCALogoutNonDispose;

        #endregion Privates

        #region Events

        // DatasChanged
        internal static event EventHandler UpdateSpeedDial
        {
            // Synchronized on a static accessor locks on the CMain type object. Subscriptions made
            // at the same time from different threads therefore run one at a time, and no added
            // handler is lost.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { gd += value; }
            // Remove takes the same lock as add, so an unsubscribe cannot interleave with a
            // subscribe. Removing a handler that was never added leaves the delegate unchanged.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { gd -= value; }
        }

        #endregion Events
    }
}
