using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using CA.Common;
using CA.DataAccess;
using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using GlobalData;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using CCustomItems = Components.CCustomItems;
using static CA.Main.CEnum;

namespace CA.CallControl
{
    /// <summary>
    /// The window of a call that rings at this extension (one row of
    /// CClsCallControl.dtblIncomingCall, kept in CMain.htIncomingCalls under its call ID). It
    /// shows the caller and offers answer, redirect and chat. The main window opens, moves, shows
    /// and closes it as the call's events arrive.
    /// </summary>
    public partial class CCallControl_IncomingCall : CBaseCallControl
    {
        public delegate void SetDoorButton_Event(string strCallID);
        private delegate void Delegate_UpdateStartChatButton(bool bvalue);

        /// <summary>
        /// Tells the e-mail add-in about the ringing call, and that it is gone.
        /// </summary>
        internal static event EventHandler<CCustomItems.EventArgs<CallControlInfo>> CallStatusChanged;

        /// <summary>
        /// A caller name found in Outlook: call ID and name.
        /// </summary>
        public event EventHandler<CCustomItems.EventArgs<string, string>> outlookNameObtain;

        public string CallID;
        public string strCallingNum = string.Empty;
        public string strCallType = string.Empty;
        public string strCallerName = string.Empty;
        /// <summary>
        /// Conference group of the call, 0 for none.
        /// </summary>
        public int m_ConfGroupID = 0;

        private string strTrunkUsed = string.Empty;
        private string strCallDetail = string.Empty;
        private bool bShown = false;
        private bool bShowInactive = false;
        private SetDoorButton_Event m_SetDoorButton;
        private Delegate_UpdateStartChatButton m_DelUpdateStartChatButton;

        public CCallControl_IncomingCall(string strConnectionCallID, string strEventCause, CA.Function_Key.CFunctionKey m_FunctionKey)
        {
            InitializeComponent();
            CallID = strConnectionCallID;
            m_DelUpdateStartChatButton = new Delegate_UpdateStartChatButton(UpdateStartChatButton);
            Location = CDataBuffer.ptCallLastPos;
            UpdateIncomingCallInfo();
            SetupCallControlView();
            InitLanguage();
            GetOutlookName();
            InvokeCallStatusChangedEvent(false);
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = GetIncomingCallType(strCallDetail);
            lblCallStatus.Text = CConstant.GetInstance.LB_RINGING;
            directIn.Text = CConstant.GetInstance.LB_DIRECTIN;
            outsideLine.Text = CConstant.GetInstance.LB_OUTSIDELINE;
            callFor.Text = m_ConfGroupID != 0 ? CConstant.GetInstance.CONF_DEFAULT_ROOM + ":" : CConstant.GetInstance.LB_CALLFOR;
            tsAnswerCall.Text = CConstant.GetInstance.TS_ANSWERCALL;
            tsRedirectCall.Text = CConstant.GetInstance.TS_REDIRECTCALL;
            tsIncomingStartChat.Text = CConstant.GetInstance.TS_STARTCHAT;
            tsb_AnswerCall.Text = CConstant.GetInstance.TS_ANSWERCALL;
            tsb_RedirectCall.Text = CConstant.GetInstance.TS_REDIRECTCALL;
            tsb_StartChat.Text = CConstant.GetInstance.TS_STARTCHAT;
        }

        /// <summary>
        /// True once the window has been on screen; the main window shows again only those.
        /// </summary>
        public bool BShown
        {
            get { return bShown; }
        }

        /// <summary>
        /// The title of the alert for a call: a recall or an incoming call.
        /// </summary>
        public static string GetIncomingCallType(string strCallDetail)
        {
            if (strCallDetail == "Recall")
            {
                return CConstant.GetInstance.FRM_RECALL;
            }
            return CConstant.GetInstance.FRM_INCOMINGCALL;
        }

        /// <summary>
        /// True when the number is a voice mail: a voice mail port, a voice mail group or a
        /// system voice mail.
        /// </summary>
        public static bool IsVMExist(string strNumber)
        {
            if (string.IsNullOrEmpty(strNumber))
            {
                return false;
            }
            CClsCallControl clsCallControl = CClsCallControl.GetCallControlInstance();
            return clsCallControl.IsFromVM(strNumber) || clsCallControl.IsFromVMG(strNumber) || clsCallControl.IsFromSVM(strNumber);
        }

        /// <summary>
        /// Rings the PC with the sound file chosen in the options for the kind of call: doorphone,
        /// sensor, outside or intercom. A kind whose sound is switched off, or a missing file,
        /// plays nothing.
        /// </summary>
        public static void PlaySoundFile(string strCallID)
        {
            try
            {
                DataRow drCall = CClsCallControl.dtblIncomingCall.Rows.Find(strCallID);
                if (drCall == null || CDataBuffer.dtblOption == null || CDataBuffer.dtblOption.Rows.Count == 0)
                {
                    return;
                }

                string strCheck;
                string strFile;
                string strType = drCall["dcCallType"].ToString();
                if (strType == "Doorphone")
                {
                    strCheck = DB_COL.OP_DOORPHONE_CHKBOX;
                    strFile = DB_COL.OP_DOORPHONE;
                }
                else if (strType == "Sensor")
                {
                    strCheck = DB_COL.OP_SENSOR_CHKBOX;
                    strFile = DB_COL.OP_SENSOR;
                }
                else if (drCall["dcCallTrunkUsed"].ToString() == "External")
                {
                    strCheck = DB_COL.OP_OUTSIDE_CHKBOX;
                    strFile = DB_COL.OP_OUTSIDE;
                }
                else
                {
                    strCheck = DB_COL.OP_INTERCOM_CHKBOX;
                    strFile = DB_COL.OP_INTERCOM;
                }

                DataRow drOption = CDataBuffer.dtblOption.Rows[0];
                if (drOption[strCheck] != DBNull.Value && (bool)drOption[strCheck])
                {
                    string strSoundFile = drOption[strFile].ToString();
                    if (System.IO.File.Exists(strSoundFile))
                    {
                        CWindowsMediaPlayer.GetPlayerInstance().PlayMedia(strSoundFile, strCallID);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CCallControl_IncomingCall - PlaySoundFile] " + ex.Message);
            }
        }

        /// <summary>
        /// Fills the window from the call's row: caller, direct in, outside line and call for.
        /// </summary>
        public void UpdateIncomingCallInfo()
        {
            try
            {
                DataRow drCall = CClsCallControl.dtblIncomingCall.Rows.Find(CallID);
                if (drCall == null)
                {
                    return;
                }

                strCallingNum = drCall["dcCallExtension"].ToString();
                strCallType = drCall["dcCallType"].ToString();
                strTrunkUsed = drCall["dcCallTrunkUsed"].ToString();
                strCallDetail = drCall["dcCallDetail"].ToString();
                int.TryParse(drCall["dcConfGroupNo"].ToString(), out m_ConfGroupID);

                strCallerName = CClsCallControl.GetCallerName(strCallingNum, strCallType, CallID);
                // An outside caller with no name in the lookups shows the name the line gave.
                if (strTrunkUsed == "External" && string.IsNullOrEmpty(strCallerName))
                {
                    strCallerName = drCall["dcOutsideCallerName"].ToString();
                }
                if (drCall["dcOutLookFlag"].ToString() == bool.TrueString && !string.IsNullOrEmpty(drCall["dcOutLookName"].ToString()))
                {
                    strCallerName = drCall["dcOutLookName"].ToString();
                }
                lblContactName.Text = strCallerName;

                // Doorphone and sensor numbers are shown with at least two digits; paging groups
                // show no number.
                string strDisplayNum = strCallingNum;
                int iDevice;
                if ((strCallType == "Doorphone" || strCallType == "Sensor") && int.TryParse(strCallingNum, out iDevice))
                {
                    List<string> device = strCallType == "Doorphone"
                        ? CClsCallControl.GetCallControlInstance().IsDoorPhone(iDevice)
                        : CClsCallControl.GetCallControlInstance().IsSensor(iDevice);
                    if (device != null && device.Count > 0 && int.TryParse(device[0], out iDevice))
                    {
                        strDisplayNum = string.Format("{0:00}", iDevice);
                    }
                }
                else if (strCallType == "Other" && CClsCallControl.GetCallControlInstance().IsPagingGroup(strCallingNum) != "")
                {
                    strDisplayNum = string.Empty;
                }
                lblCallExtension.Text = strDisplayNum;

                lblDirectIn.Text = strTrunkUsed == "External" ? drCall["dcDDIName"].ToString() : string.Empty;
                lblCOLine.Text = strTrunkUsed == "External" ? drCall["dcTrunkGroupNo"].ToString() : string.Empty;
                lblCallFor.Text = m_ConfGroupID != 0 ? drCall["dcConfGroupName"].ToString() : drCall["dcCallfor"].ToString();
                this.Text = GetIncomingCallType(strCallDetail);
                FilterDisplay();
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CCallControl_IncomingCall - UpdateIncomingCallInfo] " + ex.Message);
            }
        }

        /// <summary>
        /// A caption is shown only when its value is not empty.
        /// </summary>
        private void FilterDisplay()
        {
            lblContactName.Visible = lblContactName.Text.Length > 0;
            lblCallExtension.Visible = lblCallExtension.Text.Length > 0;
            directIn.Visible = lblDirectIn.Visible = lblDirectIn.Text.Length > 0;
            outsideLine.Visible = lblCOLine.Visible = lblCOLine.Text.Length > 0;
            callFor.Visible = lblCallFor.Visible = lblCallFor.Text.Length > 0;
        }

        /// <summary>
        /// Shows the conference room name of a conference group call. Can be called from any
        /// thread.
        /// </summary>
        public void UpdateCallFor()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(UpdateCallFor));
                return;
            }

            if (m_ConfGroupID != 0)
            {
                DataRow drCall = CClsCallControl.dtblIncomingCall.Rows.Find(CallID);
                if (drCall != null)
                {
                    lblCallFor.Text = drCall["dcConfGroupName"].ToString();
                }
                callFor.Text = CConstant.GetInstance.CONF_DEFAULT_ROOM + ":";
                FilterDisplay();
            }
        }

        /// <summary>
        /// Shows the large buttons in the list view and the small icons in the icon view (option
        /// CC_DiplayMode).
        /// </summary>
        public void SetupCallControlView()
        {
            int iDisplayMode = 0;
            DataRow dr = CDataBuffer.dtblOption.Rows[0];
            if (dr["CC_DiplayMode"] != DBNull.Value)
            {
                iDisplayMode = (int)dr["CC_DiplayMode"];
            }

            bool bIconView = (CAContactLstDisp)iDisplayMode == CAContactLstDisp.OP_ICON_VIEW;
            CClsCallControl.GetCallControlInstance().CallControlDisplay = bIconView ? CAContactLstDisp.OP_ICON_VIEW : CAContactLstDisp.OP_LIST_VIEW;
            tsIncomingCall.Visible = !bIconView;
            tsSmallIcon.Visible = bIconView;
        }

        /// <summary>
        /// Shows the window on top without taking the focus from the program in use.
        /// </summary>
        public void ShowInactiveTopmost()
        {
            bShowInactive = true;
            this.TopMost = true;
            this.Show();
            bShowInactive = false;
        }

        protected override bool ShowWithoutActivation
        {
            get { return bShowInactive; }
        }

        public void Register_SetDoorButtonDelegate(SetDoorButton_Event setDoorButton)
        {
            m_SetDoorButton = setDoorButton;
        }

        /// <summary>
        /// A ringing doorphone lets the door button of the main window open that door.
        /// </summary>
        public void EnableDoorPhone()
        {
            if (strCallType == "Doorphone" && m_SetDoorButton != null)
            {
                m_SetDoorButton(CallID);
            }
        }

        #region Start Chat
        /// <summary>
        /// Asks for the CA status of the caller when chat with the caller is possible; the answer
        /// shows the chat button (CClsCallControl.CheckCAStatusList).
        /// </summary>
        public void StartChatCondition()
        {
            if (CheckStartChatAvailability())
            {
                if (strTrunkUsed == "Internal" && strCallType != "Other")
                {
                    CClsCallControl.GetCallControlInstance().CheckCAStatusList(strCallingNum, CDataStrucServerInfor.serverType.ownServer);
                }
                else if (strTrunkUsed == "External" && strCallType != "Other")
                {
                    string strExt = string.Empty;
                    int serverAscId = CDataBuffer.OwnServerAscId;
                    if (clsNetworkOperationData.m_singleton.GetContactExtensionByPBXCode(strCallingNum, ref strExt, ref serverAscId))
                    {
                        CClsCallControl.GetCallControlInstance().CheckCAStatusList(strExt, serverAscId);
                    }
                }
            }
            else if (CMain.myConsoleShadow != null)
            {
                CMain.myConsoleShadow.UpdateStartChat(CallID, false);
            }
            else
            {
                UpdateStartChatButton(false);
            }
        }

        /// <summary>
        /// Whether the caller can be chatted with: a server contact (server mode), a personal
        /// contact, an extension of this PBX, or a network contact that allows chat.
        /// </summary>
        public bool CheckStartChatAvailability()
        {
            try
            {
                if (strTrunkUsed == "Internal")
                {
                    if (CDataBuffer.boIsServerMode && CDataBuffer.CurrentCAMode != CAMode.Unknown && CDataBuffer.g_dtServerComContactList != null)
                    {
                        DataRow drServer = CScreen.SelectOwnOrNetworkComContact(strCallingNum, 1);
                        if (drServer != null)
                        {
                            return bool.Parse(drServer["blChatAvailable"].ToString());
                        }
                    }
                    if (CDataBuffer.dtblContactList != null && clsContactListOperation.m_singleton.GetPersonalContactDataRow(strCallingNum) != null)
                    {
                        return true;
                    }
                    if (CAcqInfo.ExtensionGroupMemberDictionary != null && CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(strCallingNum))
                    {
                        return true;
                    }
                }

                DataRow drNetwork = null;
                int serverAscId = CDataBuffer.OwnServerAscId;
                if (clsNetworkOperationData.m_singleton.GetContactDataRowByExtensionNoFilteredWithPBXCode(strCallingNum, ref drNetwork, ref serverAscId))
                {
                    return bool.Parse(drNetwork["blChatAvailable"].ToString());
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CCallControl_IncomingCall - CheckStartChatAvailability] " + ex.Message);
            }
            return false;
        }

        public void UpdateStartChatButton(bool bLogin)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(m_DelUpdateStartChatButton, new object[] { bLogin });
                return;
            }

            bool bVisible = bLogin && !CDataBuffer.IsChatDisable;
            tsIncomingStartChat.Visible = bVisible;
            tsb_StartChat.Visible = bVisible;
        }
        #endregion

        /// <summary>
        /// The window's own buttons, and the console, function keys and e-mail add-in through the
        /// button name: answer, redirect (choosing the target first, or to the target the console
        /// chose: tsRedirect) and start chat.
        /// </summary>
        public void tsArrCallFunction_Click(object sender, EventArgs e)
        {
            try
            {
                switch (((ToolStripItem)sender).Name)
                {
                    case "tsAnswerCall":
                    case "tsb_AnswerCall":
                        LoggerIF.CDebugLog.writeInfo("[CCallControl_IncomingCall] Answer the call " + CallID);
                        AnswerCall();
                        break;
                    case "tsRedirectCall":
                    case "tsb_RedirectCall":
                        LoggerIF.CDebugLog.writeInfo("[CCallControl_IncomingCall] Redirect the call " + CallID);
                        using (CA.CAConsole.ConsoleCallControl.CIncomingRedirect redirect = new CA.CAConsole.ConsoleCallControl.CIncomingRedirect())
                        {
                            redirect.TopMost = true;
                            redirect.CallId = CallID;
                            if (redirect.ShowDialog() != DialogResult.Cancel)
                            {
                                CClsCallControl.RedirectCall(CallID, CData.strRedirectNumber);
                            }
                        }
                        break;
                    case "tsRedirect":
                        CClsCallControl.RedirectCall(CallID, CData.strRedirectNumber);
                        break;
                    case "tsIncomingStartChat":
                    case "tsb_StartChat":
                        CClsCallControl.GetCallControlInstance().startchat(strCallingNum);
                        break;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CCallControl_IncomingCall - tsArrCallFunction_Click] " + ex.Message);
            }
        }

        /// <summary>
        /// Answers this call. As with answering from the main window, a talking call is held
        /// first when none is on hold, and the call is answered once the hold is done
        /// (CDataBuffer.strAnswerCallID).
        /// </summary>
        private void AnswerCall()
        {
            if ((CDataBuffer.Port_Type != CDataStrucMain.PortType.CACTICS) &&
                (CDataBuffer.Port_Type != CDataStrucMain.PortType.ECHO))
            {
                string strTalking = CClsCallControl.FindSpecificCallType(CClient.CALLTYPE_TALKING);
                string strOnHold = CClsCallControl.FindSpecificCallType(CClient.CALLTYPE_HOLD);
                if (!string.IsNullOrEmpty(strTalking) && string.IsNullOrEmpty(strOnHold))
                {
                    CClientEngineClientIF.HoldCall(CDataBuffer.strExt, strTalking, ref CCallControl.iGenericReqID);
                    CDataBuffer.strAnswerCallID = CallID;
                    return;
                }
            }
            CCallControl.AnswerCall(CDataBuffer.strExt, CallID);
        }

        /// <summary>
        /// Tells the e-mail add-in that the call rings, or with bIdle that it is gone.
        /// </summary>
        public void InvokeCallStatusChangedEvent(bool bIdle)
        {
            try
            {
                CallControlInfo callControlInfo = new CallControlInfo();
                callControlInfo.CallId = CallID;
                callControlInfo.CallerNumber = strCallingNum;
                callControlInfo.CallStatus = bIdle ? "Idle" : "IncomingRinging";
                callControlInfo.CallControlButton = new Dictionary<CallControlButtonType, ItemProperty>();
                if (CallStatusChanged != null)
                {
                    CallStatusChanged(this, new CCustomItems.EventArgs<CallControlInfo>(callControlInfo));
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CCallControl_IncomingCall - InvokeCallStatusChangedEvent] " + ex.Message);
            }
        }

        /// <summary>
        /// Takes the caller name that the Outlook lookup found for this caller, and polls until
        /// the lookup has answered.
        /// </summary>
        private void GetOutlookName()
        {
            if (!CDataBuffer.OutlookResult)
            {
                timerGetOutlook.Start();
                return;
            }
            timerGetOutlook.Stop();

            DataRow drCall = CClsCallControl.dtblIncomingCall.Rows.Find(CallID);
            if (drCall != null && !string.IsNullOrEmpty(CDataBuffer.OutlookFindName)
                && CClsCallControl.GetSxdpMasterExtension(strCallingNum) == CDataBuffer.OutlookFindNumber)
            {
                strCallerName = CDataBuffer.OutlookFindName;
                lblContactName.Text = strCallerName;
                drCall["dcOutLookFlag"] = true;
                drCall["dcOutLookName"] = strCallerName;
                drCall.AcceptChanges();
                FilterDisplay();
                if (outlookNameObtain != null)
                {
                    outlookNameObtain(this, new CCustomItems.EventArgs<string, string>(CallID, strCallerName));
                }
            }
        }

        private void timerGetOutlook_Tick(object sender, EventArgs e)
        {
            GetOutlookName();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                string strKeyData = keyData == Keys.Return ? "Enter" : keyData.ToString();
                GlobalData.DataStructure.clsKeyMapping oKeyMapping = new GlobalData.DataStructure.clsKeyMapping();
                if (CData.KeyMappingData.GetKeyMappingByKeyID(strKeyData, oKeyMapping))
                {
                    ToolStripItem item = null;
                    switch (oKeyMapping.KeyName.Trim())
                    {
                        case "Answer":
                            item = tsAnswerCall;
                            break;
                        case "Redirect":
                            item = tsRedirectCall;
                            break;
                        case "Start Chat":
                            item = tsIncomingStartChat.Visible || tsb_StartChat.Visible ? tsIncomingStartChat : null;
                            break;
                    }
                    if (item != null)
                    {
                        tsArrCallFunction_Click(item, EventArgs.Empty);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CCallControl_IncomingCall - ProcessCmdKey] " + ex.Message);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void CCallControl_IncomingCall_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                bShown = true;
            }
        }

        private void CCallControl_IncomingCall_LocationChanged(object sender, EventArgs e)
        {
            // Only the window of the most recent call keeps its position for the next one.
            if (CDataBuffer.strLastCallID == CallID)
            {
                CDataBuffer.ptCallLastPos = this.Location;
            }
        }

        private void CCallControl_IncomingCall_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerGetOutlook.Stop();
            CMain.SaveLastLocation(this.Location.X, this.Location.Y, WindowType.Call);
        }
    }
}
