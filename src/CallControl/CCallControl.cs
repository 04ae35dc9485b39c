/*
 * Implements the control window for one active call. The constructor looks up the call's row in
 * CClsCallControl.dtblActiveCall by its call ID and stores the extension and conference group from
 * it. When the call belongs to a conference group and CDataBuffer.IsNewMPR4_1 is set, it also
 * registers conference monitoring and queues an attendee request. InitLanguage writes localized
 * text onto both toolbars and labels, and maps the call's current state to a status caption. The
 * properties expose the duration label text, the trunk in use (also copied into GlobalData), and
 * six read-only button flags that ClearConnectedButton resets together.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using CA.DataAccess;
using CA.Main;
using IniFiles;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CCustomItems;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using AxWMPLib;
using WMPLib;

namespace CA.CallControl {
    /// <summary>
    /// 类说明: 通话控制窗口
    /// </summary>
    public partial class CCallControl : CBaseCallControl {
        #region [成员变量]

        /// <summary>
        /// Built in the constructor around UpdateConfGroupFlowStatus; it is created last, after the
        /// conference-group setup.
        /// </summary>
        private Delegate_UpdateConfGroupFlowStatus m_DelUpdateConfGroupFlowStatus;

        /// <summary>
        /// 更新开始聊天按钮
        /// </summary>
        private Delegate_UpdateStartChatButton m_DelUpdateStartChatButton;
        /// <summary>
        /// Conference flow status for this window, starting at Idle.
        /// </summary>
        private CDataStrucMain.ConfFlowStatus m_FlowStatus = CDataStrucMain.ConfFlowStatus.Idle;
        /// <summary>
        /// Copied from CDataBuffer.IsNewMPR4_1 in the constructor. Only when it is true does a
        /// conference-group call start monitoring and request attendees.
        /// </summary>
        private bool m_IsSupportMPR4_1 = false;
        /// <summary>
        /// Parsed from dcConfGroupNo. It stays 0 when that column is empty or not numeric, and 0
        /// means no conference group, which also selects the plain call-for caption.
        /// </summary>
        private int m_ConfGroupID = 0;

        /// <summary>
        /// 电话状态
        /// </summary>
        private string status;

        /// <summary>
        /// Trunk使用中
        /// </summary>
        private string strTrunkUsed;

        /// <summary>
        /// incomming 进来的通话,outcomming 外出通话
        /// </summary>
        private string strCallDirect;

        /// <summary>
        /// 鼠标移动或点击
        /// </summary>
        private bool bIsMouseMove = false;

        /// <summary>
        /// 功能码编号
        /// 1-呼叫等待提示音
        /// 2-保持
        /// 3-自动泊车
        /// 4-二通话录音
        /// 5-呼叫前转
        /// 6-插入通话
        /// 9-手动泊车
        /// 11-烙印条件
        ///  12-BGM 功能
        /// </summary>
        private int featureNo;

        /// <summary>
        /// 是否是voicemail的电话
        /// </summary>
        private bool IsVMCall = false;

        /// <summary>
        /// 所属的CALLID
        /// </summary>
        public string CallID;

        /// <summary>
        /// 分机号
        /// </summary>
        public string strExtNum;

        /// <summary>
        /// 呼叫状态改变的时间
        /// </summary>
        public DateTime dtNewStateStartTime;

        /// <summary>
        /// 呼叫状态
        /// </summary>
        public string strCallType;

        /// <summary>
        /// 联系人类型
        /// </summary>
        public static string strCAContactType;


        /// <summary>
        ///  从CA联动outlook，获取联系人信息事件。
        /// </summary>
        public event EventHandler<EventArgs<string, string>> outlookNameObtain;

        /// <summary>
        /// 主叫方的分机号
        /// </summary>
        public string strCallingNum;

        /// <summary>
        /// 父窗体
        /// </summary>
        protected Form parentForm;

        /// <summary>
        /// VM 信息...
        /// </summary>
        private string VMGroupNumber;
        /// <summary>
        /// Starts empty rather than null, so string operations on it do not fail before it is
        /// filled.
        /// </summary>
        private string VMCallInfo = string.Empty;

        /// <summary>
        /// 连接按钮标志
        /// </summary>
        private bool transferToVM;
        /// <summary>
        /// These five flags and transferToVM are only readable through their get-only properties.
        /// ClearConnectedButton sets all six back to false together.
        /// </summary>
        private bool holdCall;
        private bool parkAuto;
        private bool twoWayRec;
        private bool transferCall;
        private bool writeMemo;

        /// <summary>
        /// 空格键是否按下
        /// </summary>
        private bool m_bIsSpacePress;

        /// <summary>
        /// Both display strings start empty, not null.
        /// </summary>
        public string CallStateTimeDisplay = "";
        public string CallStateDuration = "";
        #endregion

        #region [控件]

        private System.ComponentModel.IContainer components;
        private GroupBox gbCallerInfo;
        private System.Windows.Forms.Timer timerCallDuration;
        private System.Windows.Forms.Timer timerStateDuration;
        private System.Windows.Forms.Timer timerblinking;
        private Panel pnlCallerInfoContent;
        private TableLayoutPanel tableLayoutPanel2;
        private Label lblCallExtension;
        private PictureBox pbCallStatus;
        private Label lblCallStatus;
        private Label lblContactName;
        private Label lblDirectIn;
        private Label lblCallDuration;
        private Label lblCOLine;
        private Label duration;
        private Label lblCallFor;
        private Label directIn;
        private Label callFor;
        private Label outsideLine;
        private System.Windows.Forms.Timer timerGetOutlook;
        private TableLayoutPanel tableLayoutPanel3;
        private Button btnCompact;
        private Label lblCallID;
        /// <summary>
        /// Large-button toolbar. tsSmallIcon below holds a parallel tsb_ set of the same actions,
        /// and InitLanguage labels both sets.
        /// </summary>
        private ToolStripEx tsOpCallControl;
        private ToolStripButton tsSetCallBack;
        private ToolStripButton tsWaitSendCallWaiting;
        private ToolStripButton tsLeaveMessageWaiting;
        private ToolStripButton tsCallByOverride;
        private ToolStripButton tsTransferCall;
        private ToolStripButton tsHoldCall;
        private ToolStripButton tsMakeConference;
        private ToolStripButton tsParkCallAuto;
        private ToolStripButton tsParkCallManual;
        private ToolStripButton tsTransferVM;
        private ToolStripButton tsRecordVM;
        private ToolStripButton tsSendDTMF;
        private ToolStripButton tsSendFlash;
        private ToolStripButton tsListenIn;
        private ToolStripButton tsOverride;
        private ToolStripButton tsTakeOver;
        private ToolStripButton tsStartChat;
        private ToolStripButton tsWriteMemo;
        private ToolStripButton tsSplitCall;
        private ToolStripButton tsOpenDoor;
        private ToolStripButton tsHangUp;
        private ToolStripButton tsRetrieveCall;
        private ToolStripEx tsSmallIcon;
        private ToolStripButton tsb_SetCallBack;
        private ToolStripButton tsb_callwaiting;
        private ToolStripButton tsb_leaveMessageWaiting;
        private ToolStripButton tsb_callbyOverride;
        private ToolStripButton tsb_transferCall;
        private ToolStripButton tsb_holdCall;
        private ToolStripButton tsb_makeConference;
        private ToolStripButton tsb_autoParkCall;
        private ToolStripButton tsb_manualParkCall;
        private ToolStripButton tsb_transferVM;
        private ToolStripButton tsb_recordVM;
        private ToolStripButton tsb_SendDTMF;
        private ToolStripButton tsb_sendFlash;
        private ToolStripButton tsb_listenIn;
        private ToolStripButton tsb_conferenceOverride;
        private ToolStripButton tsb_takeOver;
        private ToolStripButton tsb_startChat;
        private ToolStripButton tsb_writeMemo;
        private ToolStripButton tsb_splitCall;
        private ToolStripButton tsb_openDoor;
        private ToolStripButton tsb_hangup;
        private ToolStripButton tsb_retrieveCall;
        private ToolTip toolTipCallControl;
        private ToolTip ttips_button;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel4;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Timer timerGetLdapName;

        #endregion

        #region [固定区域]

        /// <summary>
        /// 拨打电话查找联系人完成事件。
        /// </summary>
        public static event EventHandler<EventArgs<Lorvolin.CA.OutlookIntegrationDataContracts.CallControlInfo>> OutlookInfoChanged;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strCallID"></param>
        /// <param name="form"></param>
        public CCallControl(string strCallID, Form form) {
            // Stored before InitializeComponent, so the parent reference is already set while the
            // controls are built.
            parentForm = form;
            // Must run before InitLanguage, because InitLanguage writes Text on the controls
            // created here.
            InitializeComponent();

            //解决窗体闪烁的问题
            this.DoubleBuffered = true;
            // Works together with DoubleBuffered above: painting is done in WM_PAINT into an
            // off-screen buffer, which stops the window from flickering.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            // Runs before CallID and m_ConfGroupID are assigned. At this point InitLanguage's
            // conference check sees 0 and sets the call-for caption to LB_CALLFOR, and the code
            // below replaces it for conference calls.
            InitLanguage();
            CallID = strCallID;
            // The window opens at the last call-window position kept in CDataBuffer.ptCallLastPos.
            Location = CDataBuffer.ptCallLastPos;
            //取得该CallID对应的分机号，放到成员变量里

            DataRow dr = CClsCallControl.dtblActiveCall.Rows.Find(strCallID);
            // dr is used without a null check, so the call must already have a row in
            // dtblActiveCall under this ID. If Find returns null, this indexer throws
            // NullReferenceException.
            strExtNum = dr["dcCallExtension"].ToString();

            // Focus handler wired in code rather than in InitializeComponent.
            GotFocus += new System.EventHandler(this.CCallControl_GotFocus);

            // Read once here; later changes to CDataBuffer.IsNewMPR4_1 do not reach this window.
            m_IsSupportMPR4_1 = CDataBuffer.IsNewMPR4_1;
            // Delegate around UpdateStartChatButton, kept in a field so it can be invoked later.
            m_DelUpdateStartChatButton = new Delegate_UpdateStartChatButton(UpdateStartChatButton);
            //如果回话组ID不为0，则说明包含回话组
            int.TryParse(dr["dcConfGroupNo"].ToString(), out m_ConfGroupID);
            // The caption shows dcConfGroupName whether or not the group number is nonzero.
            lblCallFor.Text = dr["dcConfGroupName"].ToString();

            // For example, dcConfGroupNo "3" parses to 3 and enters this branch, while "" or "abc"
            // leave 0 and skip it.
            if (m_ConfGroupID != 0) {
                // Monitoring and attendee fetching happen only on MPR4_1. Otherwise only the
                // caption prefix below changes.
                if (m_IsSupportMPR4_1) {
                    //添加监视会议组的请求
                    //请求数据
                    if (CDataBuffer.m_ConferenceData.ConferenceMonitorData.AddMonitor(
                        clsConferenceGroupMonitorData.MonitorFrom.CallControlWindow, CallID)) {
                        //发送开始监视命令
                        CClientEngineClientIF.StartConfGroupMonitor(CDataBuffer.strExt);
                    }

                    //如果房间没有打开，则获取参会人员的信息
                    if (!CDataBuffer.m_ConferenceData.IsConfRoomUIOpened) {
                        // Attendees are requested only while the conference room UI is closed.
                        CDataBuffer.m_RequestManagerData.AddConfGroupAttendeeRequest(m_ConfGroupID);
                    }
                }

                // Replaces the LB_CALLFOR caption that InitLanguage set while m_ConfGroupID was
                // still 0.
                callFor.Text = CConstant.GetInstance.CONF_DEFAULT_ROOM + ":";
            }

            // Last step of construction, after all row-derived fields are set.
            m_DelUpdateConfGroupFlowStatus = new Delegate_UpdateConfGroupFlowStatus(UpdateConfGroupFlowStatus);
        }

        /// <summary>
        /// 多语言化
        /// </summary>
        public override void InitLanguage() {
            // Base text is applied first, so the assignments below overwrite anything the base
            // sets on these controls.
            base.InitLanguage();
            this.Text = CConstant.GetInstance.FRM_CALLCONTROL;
            tsCallByOverride.Text = CConstant.GetInstance.TS_CALLBYOVERRIDE;
            tsHangUp.Text = CConstant.GetInstance.TS_HANGUP;
            tsHoldCall.Text = CConstant.GetInstance.TS_HOLDCALL;
            tsLeaveMessageWaiting.Text = CConstant.GetInstance.TS_LEAVEMESSAGEWAITING;
            tsMakeConference.Text = CConstant.GetInstance.TS_MAKECONFERENCE;
            tsParkCallAuto.Text = CConstant.GetInstance.TS_AUTOPARK;
            tsParkCallManual.Text = CConstant.GetInstance.TS_MANUALPARK;
            // The large record button toggles between stop and start text from
            // CDataBuffer.b2WayRec. Its small-icon counterpart tsb_recordVM is given TS_RECORDVM.
            if (CDataBuffer.b2WayRec)
                tsRecordVM.Text = CConstant.GetInstance.TS_STOPRECORDVM;
            else
                tsRecordVM.Text = CConstant.GetInstance.TS_RECORDVM;
            tsRetrieveCall.Text = CConstant.GetInstance.TS_RETRIEVECALL;
            tsSendDTMF.Text = CConstant.GetInstance.TS_SENDDTMF;
            tsSendFlash.Text = CConstant.GetInstance.TS_SENDFLASH;
            tsSetCallBack.Text = CConstant.GetInstance.TS_SETCALLBACK;
            tsSplitCall.Text = CConstant.GetInstance.TS_SPLITCALL;
            tsTransferCall.Text = CConstant.GetInstance.TS_TRANSFERCALL;
            tsTransferVM.Text = CConstant.GetInstance.TS_TRANSFERVM;
            tsWaitSendCallWaiting.Text = CConstant.GetInstance.TS_WAITSENDCALLWAITINGTONE;
            tsWriteMemo.Text = CConstant.GetInstance.TS_WRITEMEMO;
            tsStartChat.Text = CConstant.GetInstance.TS_STARTCHAT;
            tsOpenDoor.Text = CConstant.GetInstance.TS_OPENDOOR;
            tsListenIn.Text = CConstant.GetInstance.TS_LISTENIN;
            tsOverride.Text = CConstant.GetInstance.TS_OVERRIDE;
            tsTakeOver.Text = CConstant.GetInstance.TS_TAKEOVER;
            tsb_SetCallBack.Text = CConstant.GetInstance.TS_SETCALLBACK;
            tsb_callbyOverride.Text = CConstant.GetInstance.TS_CALLBYOVERRIDE;
            tsb_hangup.Text = CConstant.GetInstance.TS_HANGUP;
            tsb_holdCall.Text = CConstant.GetInstance.TS_HOLDCALL;
            tsb_leaveMessageWaiting.Text = CConstant.GetInstance.TS_LEAVEMESSAGEWAITING;
            tsb_makeConference.Text = CConstant.GetInstance.TS_MAKECONFERENCE;
            tsb_autoParkCall.Text = CConstant.GetInstance.TS_AUTOPARK;
            tsb_manualParkCall.Text = CConstant.GetInstance.TS_MANUALPARK;
            tsb_recordVM.Text = CConstant.GetInstance.TS_RECORDVM;
            tsb_retrieveCall.Text = CConstant.GetInstance.TS_RETRIEVECALL;
            tsb_SendDTMF.Text = CConstant.GetInstance.TS_SENDDTMF;
            tsb_sendFlash.Text = CConstant.GetInstance.TS_SENDFLASH;
            tsb_transferCall.Text = CConstant.GetInstance.TS_SETCALLBACK;
            tsb_splitCall.Text = CConstant.GetInstance.TS_SPLITCALL;
            tsb_transferCall.Text = CConstant.GetInstance.TS_TRANSFERCALL;
            tsb_transferVM.Text = CConstant.GetInstance.TS_TRANSFERVM;
            tsb_callwaiting.Text = CConstant.GetInstance.TS_WAITSENDCALLWAITINGTONE;
            tsb_writeMemo.Text = CConstant.GetInstance.TS_WRITEMEMO;
            tsb_startChat.Text = CConstant.GetInstance.TS_STARTCHAT;
            tsb_openDoor.Text = CConstant.GetInstance.TS_OPENDOOR;
            tsb_listenIn.Text = CConstant.GetInstance.TS_LISTENIN;
            tsb_conferenceOverride.Text = CConstant.GetInstance.TS_OVERRIDE;
            tsb_takeOver.Text = CConstant.GetInstance.TS_TAKEOVER;

            directIn.Text = CConstant.GetInstance.LB_DIRECTIN;
            outsideLine.Text = CConstant.GetInstance.LB_OUTSIDELINE;
            // When InitLanguage is called again after construction, m_ConfGroupID is already
            // parsed, so conference calls keep the room prefix here.
            if (m_ConfGroupID != 0) {
                callFor.Text = CConstant.GetInstance.CONF_DEFAULT_ROOM + ":";
            }
            else {
                callFor.Text = CConstant.GetInstance.LB_CALLFOR;
            }
            duration.Text = CConstant.GetInstance.LB_DURATION;

            DataRow drw = null;
            // Looked up again by CallID. If no row is found, the status label keeps its previous
            // text.
            drw = CClsCallControl.dtblActiveCall.Rows.Find(CallID);
            if (drw != null) {
                //更改电话状态文字
                string strCallType = drw["dcCallType"].ToString();
                string strExt = drw["dcCallExtension"].ToString();
                // GetCurrentState turns the raw dcCallState value into one of the names matched
                // below. A null result skips the switch entirely.
                string strState = GetCurrentState(drw["dcCallState"].ToString());
                if (strState != null) {
                    switch (strState) {
                        case "Ringing":
                            // A ringing call of type "Other" whose extension IsPagingGroup reports
                            // as non-empty is shown as paging in progress instead of ringing.
                            if (strCallType == "Other" && CClsCallControl.GetCallControlInstance().IsPagingGroup(strExt) != "") {
                                lblCallStatus.Text = CConstant.GetInstance.LB_PAGINGINPROGRESS;
                            }
                            else {
                                lblCallStatus.Text = CConstant.GetInstance.LB_RINGING;
                            }
                            break;
                        case "DND":
                            lblCallStatus.Text = CConstant.GetInstance.LB_DONOTDISTURB;
                            break;
                        case "Busy":
                            // The same paging test for Busy: paging groups show LB_PAGINGBUSY, and
                            // every other busy call shows on-the-phone.
                            if (strCallType == "Other" && CClsCallControl.GetCallControlInstance().IsPagingGroup(strExt) != "") {
                                lblCallStatus.Text = CConstant.GetInstance.LB_PAGINGBUSY;
                            }
                            else {
                                lblCallStatus.Text = CConstant.GetInstance.LB_ONTHEPHONE;
                            }
                            break;
                        // Talking, Conferenced and COBusy all share the on-the-phone caption.
                        case "Talking":
                        case "Conferenced":
                        case "COBusy":
                            lblCallStatus.Text = CConstant.GetInstance.LB_ONTHEPHONE;
                            break;
                        case "NotValid":
                            lblCallStatus.Text = CConstant.GetInstance.LB_DIALINCORRECT;
                            break;
                        case "Hold":
                            lblCallStatus.Text = CConstant.GetInstance.LB_ONHOLD;
                            break;
                        // Disconnected, Idle, OffHook and unrecognized states leave the label as
                        // it was.
                        case "Disconnected":
                        case "Idle":
                        case "OffHook":
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// 通话时长
        /// </summary>
        public string TotalCallDuration {
            // No backing field: the duration lives only in the label, so reading returns whatever
            // text was last shown.
            get {
                return lblCallDuration.Text;
            }
            set {
                lblCallDuration.Text = value;
            }
        }

        /// <summary>
        /// Trunk使用中
        /// </summary>
        public string TrunkUsed {
            get {
                return strTrunkUsed;
            }
            set {
                // Writes both the window's own field and the shared GlobalData.CData.strTrunkUsed.
                // With several call windows, the global holds the value from whichever window set
                // it last.
                strTrunkUsed = value;
                GlobalData.CData.strTrunkUsed = value;
            }
        }

        /// <summary>
        /// to Voicemail
        /// </summary>
        public bool TransferToVM {
            // Get-only. The flag can only change inside this class, for example through
            // ClearConnectedButton.
            get {
                return transferToVM;
            }
        }

        /// <summary>
        /// 保持
        /// </summary>
        public bool HoldCall {
            get {
                return holdCall;
            }
        }

        /// <summary>
        /// 自动停车
        /// </summary>
        public bool ParkAuto {
            get {
                return parkAuto;
            }
        }

        /// <summary>
        /// 双向录音
        /// </summary>
        public bool TwoWayRec {
            get {
                return twoWayRec;
            }
        }

        /// <summary>
        /// 转接
        /// </summary>
        public bool TransferCall {
            get {
                return transferCall;
            }
        }

        /// <summary>
        /// 写备忘录
        /// </summary>
        public bool WriteMemo {
            get {
                return writeMemo;
            }
        }

        /// <summary>
        /// 清除连接按钮信息
        /// </summary>
        private void ClearConnectedButton() {
            // Clears all six connected-button flags at once, so every related property reads false
            // afterward.
            transferToVM = false;
            holdCall = false;
            parkAuto = false;
            twoWayRec = false;
            transferCall = false;
            writeMemo = false;
        }
        #endregion
    }
}
