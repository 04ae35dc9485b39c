/*
 * Hosts the call-control dock and the park dock laid out by the designer part, and acts as a
 * single front for both. Outside code pushes call rows, button states and park entries through the
 * public methods here; each one forwards to the matching dock method, writes a debug line after
 * the call returns, and catches any exception into the error log instead of letting it propagate.
 * Events from the docks (button clicks, drag-drop, park drop) are re-raised as this form's own
 * events, so owners subscribe only to the form. Three update methods re-post themselves to the UI
 * thread; the rest run the dock call on the calling thread. Tab and Shift+Tab at the edges of the
 * form are reported through OnFocusEvent.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Components.CForm;
using CA.CAConsole.ConsoleCallControl;
using Components.CCustomItems;
using System.Runtime.CompilerServices;
using LoggerIF;
using CA.Main;
using GlobalData;
using ClientEngine.DataStructure;

namespace CA.CAConsole
{
    public partial class CConsoleMain : CABaseForm
    {
        #region Variable
        /// <summary>
        /// The three delegate types match the signatures of UpdateCallFor,
        /// UpdateConfGroupFlowStatus and UpdateStartChat, so each method can pass itself to
        /// BeginInvoke.
        /// </summary>
        private delegate void Delegate_UpdateCallFor(string callID, string strName);
        private delegate void Delegate_UpdateConfGroupFlowStatus(string callID, CDataStrucMain.ConfFlowStatus flowStatus);
        private delegate void Delegate_UpdateStartChat(string callID, bool bEnableStartChat);
        /// <summary>
        /// Built once in the constructor and reused for every cross-thread re-post rather than
        /// created per call.
        /// </summary>
        private Delegate_UpdateCallFor m_DelUpdateCallFor;
        private Delegate_UpdateConfGroupFlowStatus m_DelUpdateConfGroupFlowStatus;
        private Delegate_UpdateStartChat m_DelUpdateStartChat;

        /// <summary>
        /// Raised by AddNewCallRow when a pop-up is due, the form is not visible and
        /// m_bIsHideLeftWindow is false.
        /// </summary>
        public EventHandler m_HideLeftWindowEvent;
        /// <summary>
        /// Raised by AddNewCallRow in every other pop-up case, provided a handler is attached.
        /// </summary>
        public EventHandler m_BringMainWindowToFront;
        /// <summary>
        /// Only read here (in AddNewCallRow); it is public and nothing in this class writes it.
        /// </summary>
        public bool m_bIsHideLeftWindow = false;
        #endregion

        #region Construtor
        /// <summary>
        /// InitializeComponent must run first, because the dock fields are null until it creates
        /// them and the subscriptions below would then throw.
        /// </summary>
        public CConsoleMain()
        {
            InitializeComponent();
            // The handlers attached here only re-raise the dock events as this form's public
            // events.
            ConsoleCallControlDock.buttonClicked_Event += new EventHandler<EventArgs<string, string>>(ConsoleCallControlDock_buttonClicked_Event);
            ConsoleCallControlDock.DoDragDrop_Event += new EventHandler<EventArgs<string>>(ConsoleCallControlDock_DoDragDrop_Event);
            cParkDock1.DropParkEvent += new EventHandler<EventArgs<string, int>>(CParkDock_DropPark_Event);

            m_DelUpdateCallFor = new Delegate_UpdateCallFor(UpdateCallFor);
            m_DelUpdateConfGroupFlowStatus = new Delegate_UpdateConfGroupFlowStatus(UpdateConfGroupFlowStatus);
            m_DelUpdateStartChat = new Delegate_UpdateStartChat(UpdateStartChat);
        }

        /// <summary>
        /// Runs the base language setup, then refreshes both child docks.
        /// </summary>
        public override void InitLanguage()
        {
            base.InitLanguage();
            this.ConsoleCallControlDock.InitLanguage();
            this.cParkDock1.InitLanguage();
        }
        #endregion

        #region LAN Disconnect/Connect
        /// <summary>
        /// Clears call rows first, then park entries; each call catches its own exceptions, so a
        /// failure while clearing rows does not stop the parks from being cleared.
        /// </summary>
        public void LANDisconnected()
        {
            RemoveAllRow();
            RemoveAllParkCall();
        }
        #endregion

        #region Update Function
        /// <summary>
        /// Same as the two-argument overload with an empty event cause.
        /// </summary>
        public void UpdateCallRow(DataRow dr)
        {
            UpdateCallRow(dr, string.Empty);
        }

        /// <summary>
        /// The log line reads dr["id"] after the dock update, so an exception from that read is
        /// caught and logged here even though the update has already been applied.
        /// </summary>
        public void UpdateCallRow(DataRow dr, string strEventCause)
        {
            try
            {
                ConsoleCallControlDock.UpdateCallRow(dr, strEventCause);
                CDebugLog.writeInfo("[CConsoleMain-UpdateCallRow] Row Updated. CallID: " + dr["id"].ToString());
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CConsoleMain-UpdateCallRow] " + ex.Message);
            }
        }

        /// <summary>
        /// Both IDs go to the dock unchanged; the log line records the new ID before the old one.
        /// </summary>
        public void UpdateCallID(string strOldcallID, string strNewCallID)
        {
            try
            {
                ConsoleCallControlDock.UpdateCallID(strOldcallID, strNewCallID);
                CDebugLog.writeInfo("[CConsoleMain-UpdateCallID] Row CallID Updated. New CallID: " + strNewCallID + " Old CallID: " + strOldcallID);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CConsoleMain-UpdateCallID] " + ex.Message);
            }
        }

        public void UpdateCallName(string callID, String strExtName)
        {
            try
            {
                ConsoleCallControlDock.UpdateCallName(callID, strExtName);
                CDebugLog.writeInfo("[CConsoleMain-UpdateCallName] Row Name Updated. CallID: " + callID + " Name: " + strExtName);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CConsoleMain-UpdateCallName] " + ex.Message);
            }
        }

        /// <summary>
        /// Same forward, log and catch pattern as the other update methods; bEnableRetrieve is only
        /// passed through, and the dock decides what it changes.
        /// </summary>
        public void UpdateHoldCall(string callID, bool bEnableRetrieve)
        {
            try
            {
                ConsoleCallControlDock.UpdateHoldCall(callID, bEnableRetrieve);
                CDebugLog.writeInfo("[CConsoleMain-UpdateHoldCall] Retrieve Button Updated. CallID: " + callID + " Enabled: " + bEnableRetrieve.ToString());
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CConsoleMain-UpdateHoldCall] " + ex.Message);
            }
        }

        /// <summary>
        /// bEnableSplit is passed through to the dock unchanged.
        /// </summary>
        public void UpdateSplitCall(string callID, bool bEnableSplit)
        {
            try
            {
                ConsoleCallControlDock.UpdateSplitCall(callID, bEnableSplit);
                CDebugLog.writeInfo("[CConsoleMain-UpdateSplitCall] Split call Button Updated. CallID: " + callID + " Enabled: " + bEnableSplit.ToString());
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CConsoleMain-UpdateSplitCall] " + ex.Message);
            }
        }

        /// <summary>
        /// bEnableTransfer is passed through to the dock unchanged.
        /// </summary>
        public void UpdateTransferCall(string callID, bool bEnableTransfer)
        {
            
            try
            {
                ConsoleCallControlDock.UpdateTransferCall(callID, bEnableTransfer);
                CDebugLog.writeInfo("[CConsoleMain-UpdateTransferCall] Transfer call Button Updated. CallID: " + callID + " Enabled: " + bEnableTransfer.ToString());
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CConsoleMain-UpdateTransferCall] " + ex.Message);
            }
        }

        /// <summary>
        /// Off the UI thread, BeginInvoke queues this same method with the same arguments and
        /// returns at once; the queued call runs where InvokeRequired is false and falls through to
        /// the dock update, so the caller sees neither its completion nor its exceptions.
        /// </summary>
        public void UpdateStartChat(string callID, bool bEnableStartChat)
        {

            if (InvokeRequired)
            {
                this.BeginInvoke(m_DelUpdateStartChat, new object[] { callID, bEnableStartChat });
                return;
            }

            try
            {
                ConsoleCallControlDock.UpdateStartChat(callID, bEnableStartChat);
                CDebugLog.writeInfo("[CConsoleMain-UpdateStartChat] Start chat Button Updated. CallID: " + callID + " Enabled: " + bEnableStartChat.ToString());
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CConsoleMain-UpdateStartChat] " + ex.Message);
            }
        }

        /// <summary>
        /// bEnableRecord is passed through; the log line calls the button the VM Record button.
        /// </summary>
        public void UpdateTwoWayRecord(string callID, bool bEnableRecord)
        {
            try
            {
                ConsoleCallControlDock.UpdateTwoWayRecord(callID, bEnableRecord);
                CDebugLog.writeInfo("[CConsoleMain-UpdateTwoWayRecord] VM Record Button Updated. CallID: " + callID + " Enabled: " + bEnableRecord.ToString());
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CConsoleMain-UpdateTwoWayRecord] " + ex.Message);
            }
        }

        /// <summary>
        /// Unlike the other update methods, the log line records neither the call ID nor the
        /// extension.
        /// </summary>
        public void UpdateConfInitiator(string strCallID, string strExtnum)
        {
            try
            {
                this.ConsoleCallControlDock.UpdateConfInitiator(strCallID, strExtnum);
                CDebugLog.writeInfo("[CConsoleMain-UpdateConfIni] MakeConference Button Updated");
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CConsoleMain-UpdateConfIni] " + ex.Message);
            }
        }

        /// <summary>
        /// Re-posts itself to the UI thread like UpdateStartChat, so calls from worker threads
        /// return before the row changes.
        /// </summary>
        public void UpdateCallFor(string callID, string strName)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(m_DelUpdateCallFor, new object[] { callID, strName });
                return;
            }

            try
            {
                ConsoleCallControlDock.UpdateCallFor(callID, strName);
                CDebugLog.writeInfo("[CConsoleMain-UpdateCallFor] Row CallFor Updated. CallID: " + callID + " CallFor: " + strName);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CConsoleMain-UpdateCallFor] " + ex.Message);
            }
        }

        /// <summary>
        /// Also re-posted to the UI thread when needed; flowStatus is logged through its ToString
        /// value.
        /// </summary>
        public void UpdateConfGroupFlowStatus(string callID, CDataStrucMain.ConfFlowStatus flowStatus)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(m_DelUpdateConfGroupFlowStatus, new object[] { callID, flowStatus });
                return;
            }

            try
            {
                ConsoleCallControlDock.UpdateConfGroupFlowStatus(callID, flowStatus);
                CDebugLog.writeInfo("[CConsoleMain-UpdateConfGroupFlowStatus] Row CallFor Updated. CallID: " + callID + " flowStatus: " + flowStatus.ToString());
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CConsoleMain-UpdateConfGroupFlowStatus] " + ex.Message);
            }
        }
        #endregion

        #region Remove Function
        /// <summary>
        /// Handler signature for RemoveCallRowEvent: receives only the call ID that was removed.
        /// </summary>
        public delegate void RemoveRowCallEventType(string callId);
        public event RemoveRowCallEventType RemoveCallRowEvent;

        /// <summary>
        /// The event fires only after the dock removal returns without throwing; if the dock
        /// throws, subscribers are not told. Exceptions thrown by subscribers are caught and logged
        /// here too.
        /// </summary>
        public void RemoveCallRow(string callID)
        {
            try
            {
                ConsoleCallControlDock.RemoveCallRow(callID);

                if (RemoveCallRowEvent != null)
                    RemoveCallRowEvent(callID);

                CDebugLog.writeInfo("[CConsoleMain-RemoveCallRow] Row Deleted. CallID: " + callID);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CConsoleMain-RemoveCallRow] " + ex.Message);
            }
        }

        /// <summary>
        /// Unlike RemoveCallRow, this raises no RemoveCallRowEvent for the rows it clears.
        /// </summary>
        public void RemoveAllRow()
        {
            try
            {
                ConsoleCallControlDock.RemoveAllRow();

                CDebugLog.writeInfo("[CConsoleMain-RemoveAllRow] Row Deleted.");
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CConsoleMain-RemoveAllRow] " + ex.Message);
            }
        }
        #endregion

        #region AddNewCallRecord
        /// <summary>
        /// Same as the two-argument overload with an empty event cause.
        /// </summary>
        public void AddNewCallRow(DataRow dr)
        {
            AddNewCallRow(dr,string.Empty);
        }

        /// <summary>
        /// The row is always added first; window action needs CallCtrlPopUpEnable and then either a
        /// non-zero iCallPopup or a state other than "Incoming_Ringing". Example: pop-ups enabled,
        /// iCallPopup 0, state "Incoming_Ringing" gives no window action; the same call in state
        /// "Connected" gives one.
        /// </summary>
        public void AddNewCallRow(DataRow dr, string strEventCause)
        {
            try
            {
                ConsoleCallControlDock.AddNewCallRow(dr, strEventCause);
                if (CDataBuffer.CallCtrlPopUpEnable && (CData.iCallPopup != 0 || dr["dcCallState"].ToString() != "Incoming_Ringing"))
                {
                    // With the form hidden, the left window not hidden, but no hide handler
                    // attached, control falls to the else branch and raises the bring-to-front
                    // event instead.
                    if (!m_bIsHideLeftWindow && !Visible && m_HideLeftWindowEvent != null)
                        m_HideLeftWindowEvent(this, new EventArgs());
                    else
                        if (m_BringMainWindowToFront != null)
                            m_BringMainWindowToFront(this, new EventArgs());

                    // Written only when the pop-up branch is taken, so added rows that cause no
                    // window action leave no debug line.
                    CDebugLog.writeInfo("[CConsoleMain-AddNewCallRow] New Row Added. CallID: " + dr["id"].ToString());
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CConsoleMain-AddNewCallRow] " + ex.Message);
            }
        }

        /// <summary>
        /// Re-raised with the dock's own sender and arguments, so subscribers see the dock as the
        /// sender.
        /// </summary>
        public event EventHandler<EventArgs<string, string>> buttonClicked_Event;
        private void ConsoleCallControlDock_buttonClicked_Event(object sender, EventArgs<string, string> e)
        {
            if (buttonClicked_Event != null)
                buttonClicked_Event(sender, e);
        }
        #endregion

        #region Park Call
        /// <summary>
        /// All four values go to the park dock unchanged; iIndex is logged as the park location.
        /// </summary>
        public void AddParkCall(int iIndex, string strName, string strNumber, string callID)
        {
            try
            {
                this.cParkDock1.AddParkCall(iIndex, strName, strNumber, callID);
                CDebugLog.writeInfo("[CConsoleMain] Park Added. CallID: " + callID + " Location: " + iIndex.ToString() + " Name: " + strName + " Number: " + strNumber);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CConsoleMain-AddParkCall] " + ex.Message);
            }
        }

        /// <summary>
        /// Removes a park entry by call ID; the overload below removes it by location.
        /// </summary>
        public void RemoveParkCall(string callID)
        {
            try
            {
                this.cParkDock1.RemoveParkCall(callID);
                CDebugLog.writeInfo("[CConsoleMain-RemoveParkCall] Park Removed. CallID: " + callID);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CConsoleMain-RemoveParkCall] " + ex.Message);
            }
        }

        /// <summary>
        /// Removes the park entry at location iIndex.
        /// </summary>
        public void RemoveParkCall(int iIndex)
        {
            try
            {
                this.cParkDock1.RemoveParkCall(iIndex);
                CDebugLog.writeInfo("[CConsoleMain-RemoveParkCall] Park Removed. Location: " + iIndex.ToString());
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CConsoleMain-RemoveParkCall] " + ex.Message);
            }
        }

        public void RemoveAllParkCall()
        {
            try
            {
                this.cParkDock1.RemoveAllParkCall();
                CDebugLog.writeInfo("[CConsoleMain-RemoveAllParkCall] All park Removed.");
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CConsoleMain-RemoveAllParkCall] " + ex.Message);
            }
        }
        #endregion

        #region Call Park Mode
        /// <summary>
        /// Only the exact string "0" turns the park dock mode off; any other value, including an
        /// empty string, turns it on. Example: "1" gives true, "" gives true.
        /// </summary>
        public void CallParkWindowMode(string mode)
        {
            this.CallParkMode = mode;
            if (this.CallParkMode == "0")
                cParkDock1.CallParkMode = false;
            else
            {
                cParkDock1.CallParkMode = true;
            }
        }
        /// <summary>
        /// Holds the last string passed to CallParkWindowMode; setting the property directly does
        /// not change the dock.
        /// </summary>
        string callParkMode = string.Empty;
        public string CallParkMode
        {
            get { return callParkMode; }
            set { callParkMode = value; }
        }

        /// <summary>
        /// Reads the dock's flag, not the stored CallParkMode string, and maps true to 1 and false
        /// to 0.
        /// </summary>
        public int SaveCallParkMode()
        {
            if (this.cParkDock1.CallParkMode)
                return 1;

            return 0;
        }

        #endregion

        #region CParkDock
        /// <summary>
        /// Re-raises the park dock's drop event with its original sender and arguments.
        /// </summary>
        public event EventHandler<EventArgs<string, int>> CParkDock_DropParkEvent;
        void CParkDock_DropPark_Event(object sender, EventArgs<string, int> e)
        {
            if (CParkDock_DropParkEvent != null)
                CParkDock_DropParkEvent(sender, e);
        }
        #endregion

        #region ConsoleCallControlDock
        /// <summary>
        /// Re-raises the call-control dock's drag-drop event with its original sender and
        /// arguments.
        /// </summary>
        public event EventHandler<EventArgs<string>> DoDragDropEvent;
        void ConsoleCallControlDock_DoDragDrop_Event(object sender, EventArgs<string> e)
        {
            if (DoDragDropEvent != null)
                DoDragDropEvent(sender, e);
        }
        #endregion

        #region OnFocusEvent
        /// <summary>
        /// Raised from ProcessCmdKey with a null sender and "{TAB}" for Tab or "+{TAB}" for
        /// Shift+Tab.
        /// </summary>
        public event EventHandler<EventArgs<string>> OnFocusEvent;
        #endregion

        #region Process Command Key
        /// <summary>
        /// Tab from the park grid or expand button, and Shift+Tab from the call-control dock or its
        /// expanded item, are consumed (return true) and passed to OnFocusEvent subscribers instead
        /// of moving focus inside the form; every other key goes to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Tab:
                    if (cParkDock1.dgvParkCall.Focused || cParkDock1.btnExpand.Focused)
                    {
                        OnFocusEvent(null, new EventArgs<string>("{TAB}"));
                        return true;
                    }
                    break;
                case Keys.Tab | Keys.Shift:
                    // && binds tighter than ||, so the null check guards only the read of the
                    // expanded item's Focused flag.
                    if (ConsoleCallControlDock.Focused
                        || ConsoleCallControlDock.CurrentExpandItem != null && ConsoleCallControlDock.CurrentExpandItem.Focused)
                    {
                        OnFocusEvent(null, new EventArgs<string>("+{TAB}"));
                        return true;
                    }
                    break;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Null when no item is expanded; otherwise that item's call ID.
        /// </summary>
        public string CurrentExpandCallID
        {
            get
            {
                if (this.ConsoleCallControlDock.CurrentExpandItem != null) return ConsoleCallControlDock.CurrentExpandItem.CallID;
                return null;
            }
        }

        /// <summary>
        /// False when nothing is expanded; otherwise the expanded item's KeyMappingState result for
        /// keyData.
        /// </summary>
        public bool CurrentExpandItemState(string keyData)
        {
            if (this.ConsoleCallControlDock.CurrentExpandItem != null) return this.ConsoleCallControlDock.CurrentExpandItem.KeyMappingState(keyData);
            return false;
        }

        /// <summary>
        /// False when nothing is expanded, so callers need no null check of their own.
        /// </summary>
        public bool CurrentExpandItemFocused()
        {
            if (this.ConsoleCallControlDock.CurrentExpandItem != null) return this.ConsoleCallControlDock.CurrentExpandItem.Focused;
            return false;
        }
        #endregion

        /// <summary>
        /// Shown fires on the first display, so the park grid starts with no row selected.
        /// </summary>
        private void CConsoleMain_Shown(object sender, EventArgs e)
        {
            cParkDock1.dgvParkCall.ClearSelection();
        }
    }
}
