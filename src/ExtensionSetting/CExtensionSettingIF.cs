/*
 * Loads and refreshes the extension setting window from server replies. Opening the window clears
 * the buffers and requests the extension group list. That reply requests the group's members. The
 * member reply either merges names into the shown grid (the window is already loaded) or stores
 * the members and starts a chain of list requests: each reply is stored in the
 * CExtensionSettingDataManager singleton and counted by ContAPICallReturn, which sends the next
 * request and finally shows the window. Any request that cannot be sent goes to
 * FailLoadingExtSettingScreen, which reports once and rolls back. After loading,
 * SetExtensionDataResult advances the queued write requests of the screen as results arrive.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Components.CDialog;
using ClientEngine.Controller;
using CA.Main;

namespace CA.ExtensionSetting
{
    /// <summary>
    /// Shares one progress dialog (ShowProgressBar) and one lock object between the load chain and
    /// the per-extension update handlers.
    /// </summary>
    class CExtensionSettingIF
    {
        #region Public Members
        /// <summary>
        /// Extension Setting Screen
        /// </summary>
        public CExtensionSetting m_ExtSettingScreen = null;
        /// <summary>
        /// Update Progress Bar
        /// </summary>
        public UpdateProgress ShowProgressBar = null;
        /// <summary>
        /// Total count data
        /// </summary>
        public int m_TotalContAPICall = 0;
        /// <summary>
        /// Total Get Api Return
        /// </summary>
        public int m_TotalAPIReturn = 0;
        #endregion
        #region Private Members
        /// <summary>
        ///  Is udpate data
        /// </summary>
        private Boolean m_bUpdateData = false;
        /// <summary>
        /// Is Success Get Data or not
        /// </summary>
        private Boolean m_bSuccessGetData = false;
        /// <summary>
        /// Has data set received extension group list, if yes don't load current group data if fail
        /// given task C-2664 should not load again if already done automatically
        /// </summary>
        private Boolean m_bSucessGetExtList = false;
        /// <summary>
        /// Is getting data fail or not
        /// </summary>
        private Boolean m_bFailGetData = false;
        /// <summary>
        /// To handle data request locker
        /// </summary>
        private Object locker = new Object();
        //13.5
        private Function_Key.CFunctionKey m_FunctionKey = null;
        #endregion

        /// <summary>
        /// Contructor
        /// </summary>
        public CExtensionSettingIF()
        {
        }

        /// <summary>
        /// Flag for update the data
        /// </summary>
        public Boolean UpdateData
        {
            // True once OpenExtensionSettingScreen has shown the window, so replies are live
            // updates; false while a load is running, so list replies count towards
            // ContAPICallReturn. Each change is copied to the data manager's m_UpdateData.
            set
            {
                m_bUpdateData = value;
            }
            get
            {
                return m_bUpdateData;
            }
        }

        /// <summary>
        /// Flag set/ get success get the data
        /// </summary>
        public Boolean SuccessGetData
        {
            // Set only when the window has been shown; it lets SetExtensionDataResult process
            // results and stops FailLoadingExtSettingScreen from rolling back loaded data.
            set
            {
                m_bSuccessGetData = value;
            }
            get
            {
                return m_bSuccessGetData;
            }
        }

        #region Manin Button Event Processing
        /// <summary>
        /// Open Extension Setting window
        /// </summary>
        public void OpenExtensionSetting()
        {
            // Creates the window only on the first open, but clears the data buffers on every
            // open.
            NewExtensionSettingScreen();
            // Re-arms FailLoadingExtSettingScreen so a failure in this load can show its message
            // again.
            m_bFailGetData = false ;
            CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData = true;

            // Starts the chain: group list, then members, then the five list requests.
            GetCurrentGroupDetail();
        }

        //13.5
        /// <summary>
        /// FunctionKey
        /// </summary>
        /// <param name="m_FunctionKey"></param>
        public void FunctionKey(CA.Function_Key.CFunctionKey m_FunctionKey)
        {
            // The window receives this value only when it is first constructed, so a key set after
            // that does not reach it.
            this.m_FunctionKey = m_FunctionKey;
        }

        /// <summary>
        /// Get Extension Group List Response
        /// </summary>
        /// <param name="m_Response"></param>
        public void GetExtensionGroupListResponse(List<ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupList> extGroupList)
        {
            try
            {
                CExtensionSettingDataManager.GetInstance.ExtensionGroupList = extGroupList;

                // From here on, a failed load keeps the group list and shows the window instead of
                // clearing everything.
                m_bSucessGetExtList = true;

                if (ShowProgressBar != null)
                {
                    ShowProgressBar.UpdateProgressBarStep();
                }

                // A false return means the member request was not sent, so the load is abandoned
                // here; otherwise its reply arrives in GetExtensionGroupMemberResponse.
                if (!CClientEngineClientIF.GetExtensionGroupMember(-1))
                {
                    FailLoadingExtSettingScreen();
                }
            }
            catch (Exception Err)
            {
                //Error handling
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][GetExtensionGroupListResponse] " + Err.Message);
            }
        }

        /// <summary>
        /// Get Extension Member list Response
        /// </summary>
        /// <param name="m_Response"></param>
        public void GetExtensionGroupMemberResponse(List<ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupMember> extGroupMember)
        {
            try
            {
                // After a load, a member reply only renames rows in the displayed data and does
                // not restart the chain.
                if (UpdateData == true)
                {
                    // Same lock as the single-extension update handlers, so grid rebuilds do not
                    // interleave.
                    lock (locker)
                    {
                        if (m_ExtSettingScreen != null)
                        {
                            // Remember the current selected row in datagridview
                            m_ExtSettingScreen.RememberCurrentSelectedRows(UpdateData, "Name");

                            //update the extension name information to backup data from Displayed table
                            foreach (ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupMember ext in extGroupMember)
                            {
                                // Rows are matched by group number (as a string) and device
                                // number; only the name is replaced.
                                CExtensionSettingDataManager.GetInstance.UpdateExtNameInfor(ext.extGroupNo.ToString(),ext.deviceNumber ,ext.memberName);
                            }

                            //refresh user screen
                            m_ExtSettingScreen.ShowPreviousSelectedRows(UpdateData);
                        }
                    }
                }
                else
                {
                    //Set data
                    CExtensionSettingDataManager.GetInstance.ExtensionGroupMember = extGroupMember;

                    // UpdateData is already false on this branch; the assignment mainly keeps the
                    // data manager's copy in step.
                    UpdateData = false;
                    CExtensionSettingDataManager.GetInstance.m_UpdateData = UpdateData;

                    // Five list replies follow the member list: fwd/dnd, absent message, wake-up,
                    // remote lock and call lock log. ContAPICallReturn compares against this
                    // count, so it must change together with the branches there. The chain counts
                    // from zero: a reply counted outside a load (device data after the download)
                    // would skip a step.
                    m_TotalContAPICall = 5;
                    // Starting from zero makes the first list reply count as 1, which selects the
                    // first branch in ContAPICallReturn.
                    m_TotalAPIReturn = 0;

                    // A group with no members needs no further lists, so the window opens at once.
                    if (extGroupMember.Count > 0)
                    {
                        if (ShowProgressBar != null)
                        {
                            ShowProgressBar.UpdateProgressBarStep();
                        }

                        // Its reply arrives at the list form of UpdateExtFwdDNDInfor, which calls
                        // ContAPICallReturn.
                        if (!CClientEngineClientIF.GetAllFwdDnd(ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer))
                        {
                            FailLoadingExtSettingScreen();
                        }
                    }
                    else
                    {
                        OpenExtensionSettingScreen();
                    }
                }

            }
            catch (Exception Err)
            {
                //Error handling
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][GetExtensionGroupMemberResponse] " + Err.Message);
            }
        }

        /// <summary>
        /// Update extension information
        /// </summary>
        /// <param name="extNumber"></param>
        /// <param name="fwdDndList"></param>
        /// <param name="absentMessage"></param>
        public void UpdateExtInfor(string extNumber, ClientEngine.DataStructure.CDataStructGetListMember.GetFwdDnd fwdDnd, string absentMessage, List<ClientEngine.DataStructure.CDataStructGetListMember.MessageWaiting> msgWaiting)
        {
            // message waiting: for screen "App_Launch" and "In_Formation" buttons.
            Boolean messageWaitingOnFlg = false;
            
            try
            {
                /*Check response result*/
                if ((msgWaiting != null) && (msgWaiting.Count > 0))
                {
                    foreach (ClientEngine.DataStructure.CDataStructGetListMember.MessageWaiting message in msgWaiting)
                    {
                        // Compares with CDataBuffer.strExt, not with extNumber; for example,
                        // entries "201" and "305" with strExt "305" set the flag to true. Further
                        // matches leave it true.
                        if (message.diallingNumber == CDataBuffer.strExt)
                        {
                            messageWaitingOnFlg = true;
                        }
                    }
                }

                // The flag is false when msgWaiting is null or empty.
                CExtensionSettingDataManager.GetInstance.UpdateExtInfor(extNumber, fwdDnd, absentMessage, messageWaitingOnFlg);
                // During a load this reply counts as one step of the chain; after loading it only
                // updates the data.
                if (UpdateData == false)
                {
                    ContAPICallReturn();
                }
            }
            catch (Exception Err)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateExtInfor] " + Err.Message);
            }
        }

        /// <summary>
        /// Update extension absent message information
        /// </summary>
        /// <param name="extNumber"></param>
        /// <param name="absentMessage"></param>
        public void UpdateExtAbsentMessageInfor(string extNumber, string absentMessage, int umPresenceNo)
        {
            try
            {
                lock (locker)
                {
                    // Updates arriving before the window exists are dropped, not buffered.
                    if (m_ExtSettingScreen != null)
                    {
                        // Remember the current selected row in datagridview
                        m_ExtSettingScreen.RememberCurrentSelectedRows(UpdateData, "AbsentMessage");

                        CExtensionSettingDataManager.GetInstance.UpdateExtAbsentMessageInfor(extNumber, absentMessage, umPresenceNo);

                        //refresh user screen
                        m_ExtSettingScreen.ShowPreviousSelectedRows(UpdateData);
                    }
                }
            }
            catch (Exception Err)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateExtAbsentMessageInfor] " + Err.Message);
            }
        }

        /// <summary>
        /// Update extension ForwardDND
        /// </summary>
        /// <param name="extNumber"></param>
        /// <param name="fwdDndList"></param>
        public void UpdateExtFwdDNDInfor(string extNumber, ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType intType, Boolean intFwdStatus, string intFwdDiallingNo, ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType extType, Boolean extFwdStatus, string extFwdDiallingNo)
        {
            try
            {
                lock (locker)
                {
                    if (m_ExtSettingScreen != null)
                    {
                        // Remember the current selected row in datagridview
                        m_ExtSettingScreen.RememberCurrentSelectedRows(UpdateData, "IntFwd");

                        CExtensionSettingDataManager.GetInstance.UpdateExtFwdDNDInfor(extNumber, intType, intFwdStatus, intFwdDiallingNo, extType, extFwdStatus, extFwdDiallingNo);

                        //refresh user screen
                        m_ExtSettingScreen.ShowPreviousSelectedRows(UpdateData);
                    }
                }
            }
            catch (Exception Err)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateExtFwdDNDInfor] " + Err.Message);
            }
        }

        /// <summary>
        /// Updates the extension message waiting information
        /// For the screen "App_Launch" and "In_Formation" buttons.
        /// </summary>
        /// <param name="extNumber"></param>
        /// <param name="msgWaiting"></param>
        public void UpdateExtMessageWaitingInfor(string extNumber, List<ClientEngine.DataStructure.CDataStructGetListMember.MessageWaiting> msgWaiting)
        {
            try
            {
                Boolean messageWaitingOnFlg = false;

                /*Check response result*/
                if ((msgWaiting != null) && (msgWaiting.Count > 0))
                {
                    foreach (ClientEngine.DataStructure.CDataStructGetListMember.MessageWaiting message in msgWaiting)
                    {
                        if (message.diallingNumber == CDataBuffer.strExt)
                        {
                            messageWaitingOnFlg = true;
                        }
                    }
                }

                CExtensionSettingDataManager.GetInstance.UpdateExtMessageWaitingInfor(extNumber, messageWaitingOnFlg);
                // The grid text is re-translated only after loading, so the new message-waiting
                // state shows at once.
                if (UpdateData == true)
                {
                    m_ExtSettingScreen.TranslateDataGridViewLanguage();
                }
            }
            catch (Exception Err)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateExtMessageWaitingInfor] " + Err.Message);
            }
        }

        /// <summary>
        /// Updates the extension message waiting information
        /// For Post event
        /// </summary>
        /// <param name="extNumber"></param>
        /// <param name="msgWaiting"></param>
        public void UpdateExtMessageWaitingInfor(string extNumber, Boolean messageWaitingOnFlg)
        {
            try
            {
                CExtensionSettingDataManager.GetInstance.UpdateExtMessageWaitingInfor(extNumber, messageWaitingOnFlg);
                // Same as the list overload, but for a flag already worked out by the caller.
                if (UpdateData == true)
                {
                    m_ExtSettingScreen.TranslateDataGridViewLanguage();
                }
            }
            catch (Exception Err)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateExtMessageWaitingInfor] " + Err.Message);
            }
        }

        /// <summary>
        /// Update extension DisplayLock information
        /// </summary>
        /// <param name="extNumber"></param>
        /// <param name="absentMessage"></param>
        public void UpdateDisplayLock(string extNumber, Boolean bLock)
        {
            try
            {
                lock (locker)
                {
                    if (m_ExtSettingScreen != null)
                    {
                        // Remember the current selected row in datagridview
                        m_ExtSettingScreen.RememberCurrentSelectedRows(UpdateData, "DisplayLock");

                        CExtensionSettingDataManager.GetInstance.UpdateDisplayLock(extNumber, bLock);

                        //refresh user screen
                        m_ExtSettingScreen.ShowPreviousSelectedRows(UpdateData);
                    }
                }

            }
            catch (Exception Err)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateDisplayLock] " + Err.Message);
            }
        }

        /// <summary>
        /// Update extension DialLock information
        /// </summary>
        /// <param name="extNumber"></param>
        /// <param name="absentMessage"></param>
        public void UpdateDialLock(string extNumber, Boolean bLock)
        {
            try
            {
                lock (locker)
                {
                    if (m_ExtSettingScreen != null)
                    {
                        // Remember the current selected row in datagridview
                        m_ExtSettingScreen.RememberCurrentSelectedRows(UpdateData, "DialLock");

                        CExtensionSettingDataManager.GetInstance.UpdateDialLock(extNumber, bLock);

                        //refresh user screen
                        m_ExtSettingScreen.ShowPreviousSelectedRows(UpdateData);
                    }

                    // Checked apart from the null test above, so the lock button is refreshed
                    // whenever the window is loaded.
                    if (UpdateData == true)
                    {
                        m_ExtSettingScreen.UpdateExtensionLockButton();
                    }
                }

            }
            catch (Exception Err)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateDialLock] " + Err.Message);
            }
        }

        /// <summary>
        /// Live wake-up change for one extension, applied under the shared lock with the selection
        /// kept.
        /// </summary>
        public void UpdateWakeUpStatus(string extNumber, Boolean bTime, String hour, String minute, int schedule)
        {
            try
            {
                lock (locker)
                {
                    if (m_ExtSettingScreen != null)
                    {
                        // Remember the current selected row in datagridview
                        m_ExtSettingScreen.RememberCurrentSelectedRows(UpdateData, "WakeUp");

                        CExtensionSettingDataManager.GetInstance.UpdateWakeUpStatus(extNumber, bTime, hour, minute, schedule);

                        //refresh user screen
                        m_ExtSettingScreen.ShowPreviousSelectedRows(UpdateData);
                    }
                }
            }
            catch (Exception Err)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateWakeUpStatus] " + Err.Message);
            }
        }

        /// <summary>
        /// Update extension ForwardDND
        /// </summary>
        /// <param name="extNumber"></param>
        /// <param name="fwdDndList"></param>
        public void UpdateExtFwdDNDInfor(List<ClientEngine.DataStructure.CDataStructGetListMember.GetFwdDnd> list)
        {
            try
            {
                // The progress bar moves one step per entry, plus one more inside
                // ContAPICallReturn for the reply as a whole.
                foreach (ClientEngine.DataStructure.CDataStructGetListMember.GetFwdDnd data in list)
                {
                    CExtensionSettingDataManager.GetInstance.UpdateExtFwdDNDInfor(
                        data.extensionNumber,
                        data.intType,
                        data.intFwdStatus,
                        data.intFwdDiallingNo,
                        data.extType,
                        data.extFwdStatus,
                        data.extFwdDiallingNo);

                    if (ShowProgressBar != null)
                    {
                        ShowProgressBar.UpdateProgressBarStep();
                    }
                }

                // First reply of the load chain.
                if (UpdateData == false)
                {
                    ContAPICallReturn();
                }
            }
            catch (Exception Err)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateExtFwdDNDInfor] " + Err.Message);
            }
        }
        /// <summary>
        /// Update extension absent message information
        /// </summary>
        /// <param name="extNumber"></param>
        /// <param name="absentMessage"></param>
        public void UpdateExtAbsentMessageInfor(List<ClientEngine.DataStructure.CDataStructGetListMember.GetAbsentMessage> list)
        {
            try
            {
                // Second reply of the load chain.
                foreach (ClientEngine.DataStructure.CDataStructGetListMember.GetAbsentMessage data in list)
                {
                    CExtensionSettingDataManager.GetInstance.UpdateExtAbsentMessageInfor(
                        data.extensionNumber,
                        data.absentMessage,
                        data.umPresenceNo
                        );

                    if (ShowProgressBar != null)
                    {
                        ShowProgressBar.UpdateProgressBarStep();
                    }
                }

                if (UpdateData == false)
                {
                    ContAPICallReturn();
                }
            }
            catch (Exception Err)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateExtAbsentMessageInfor] " + Err.Message);
            }
        }

        /// <summary>
        /// Update extension DisplayLock information
        /// </summary>
        /// <param name="extNumber"></param>
        /// <param name="bLock"></param>
        public void UpdateDisplayLock(List<ClientEngine.DataStructure.CDataStrucServerInfor.GetSystemDataInfoCallLockLog> displayLock)
        {
            try
            {
                // Call lock log entries feed the display lock column; this is the fifth and last
                // reply of the chain.
                foreach (ClientEngine.DataStructure.CDataStrucServerInfor.GetSystemDataInfoCallLockLog data in displayLock)
                {
                    CExtensionSettingDataManager.GetInstance.UpdateDisplayLock(
                        data.extNumber,
                        data.bLock);

                    if (ShowProgressBar != null)
                    {
                        ShowProgressBar.UpdateProgressBarStep();
                    }
                }


                if (UpdateData == false)
                {
                    ContAPICallReturn();
                }
            }
            catch (Exception Err)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateDisplayLock] " + Err.Message);
            }
        }

        /// <summary>
        /// Update extension DialLock information
        /// </summary>
        /// <param name="extNumber"></param>
        /// <param name="bLock"></param>
        public void UpdateDialLock(List<ClientEngine.DataStructure.CDataStrucServerInfor.GetSystemDataInfoRemoteLock> dialLock)
        {
            try
            {
                // Remote lock entries feed the dial lock column; this is the fourth reply of the
                // chain.
                foreach (ClientEngine.DataStructure.CDataStrucServerInfor.GetSystemDataInfoRemoteLock data in dialLock)
                {
                    CExtensionSettingDataManager.GetInstance.UpdateDialLock(
                        data.extNumber,
                        data.bLock);

                    if (ShowProgressBar != null)
                    {
                        ShowProgressBar.UpdateProgressBarStep();
                    }
                }

                if (UpdateData == false)
                {
                    ContAPICallReturn();
                }
            }
            catch (Exception Err)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateDialLock] " + Err.Message);
            }
        }

        /// <summary>
        /// Update WakeUp Status
        /// </summary>
        /// <param name="extNumber"></param>
        /// <param name="bTime"></param>
        /// <param name="hour"></param>
        /// <param name="minute"></param>
        /// <param name="schedule"></param>
        public void UpdateWakeUpStatus(List<ClientEngine.DataStructure.CDataStrucServerInfor.GetSystemDataInfoWakeUp> wakeUpCall)
        {
            try
            {
                // Third reply of the load chain.
                foreach (ClientEngine.DataStructure.CDataStrucServerInfor.GetSystemDataInfoWakeUp data in wakeUpCall)
                {
                    CExtensionSettingDataManager.GetInstance.UpdateWakeUpStatus(
                        data.extNumber,
                        data.bltime,
                        data.hour,
                        data.minute,
                        data.schedule);

                    if (ShowProgressBar != null)
                    {
                        ShowProgressBar.UpdateProgressBarStep();
                    }
                }

                if (UpdateData == false)
                {
                    ContAPICallReturn();
                }
            }
            catch (Exception Err)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateWakeUpStatus] " + Err.Message);
            }
        }

        /// <summary>
        /// After call all APi, will call to this function 
        /// </summary>
        private void ContAPICallReturn()
        {
            // Also reached from the single-extension UpdateExtInfor while UpdateData is false.
            m_TotalAPIReturn = m_TotalAPIReturn + 1;
            if (ShowProgressBar != null)
            {
                ShowProgressBar.UpdateProgressBarStep();
            }
            // The branch is picked by offset from the total: with m_TotalContAPICall 5, return 1
            // requests absent messages, 2 requests wake-up, 3 requests remote lock, 4 requests the
            // call lock log, and 5 opens the window. A count above the total matches no branch.
            if (m_TotalAPIReturn == m_TotalContAPICall - 4)
            {
                if (!CClientEngineClientIF.GetAllAbsentMessage(ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer))
                {
                    FailLoadingExtSettingScreen();
                }
            }
            else if (m_TotalAPIReturn == m_TotalContAPICall - 3)
            {
                if (!CClientEngineClientIF.GetAllWakeup(ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer))
                {
                    FailLoadingExtSettingScreen();
                }
            }
            else if (m_TotalAPIReturn == m_TotalContAPICall - 2)
            {
                if (!CClientEngineClientIF.GetAllRemoteLock(ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer))
                {
                    FailLoadingExtSettingScreen();
                }
            }
            else if (m_TotalAPIReturn == m_TotalContAPICall - 1)
            {
                if (!CClientEngineClientIF.GetAllCallLockLog(ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer))
                {
                    FailLoadingExtSettingScreen();
                }
            }
            else if (m_TotalAPIReturn == m_TotalContAPICall)
            {
                // Zeroed before opening the window, so a later count starts fresh.
                m_TotalAPIReturn = 0;
                m_TotalContAPICall = 0;
                OpenExtensionSettingScreen();
            }
        }

        /// <summary>
        /// Get Extension COS Group
        /// </summary>
        public void GetExtensionCOSGroup()
        {
            // Get Extension COS data
            if (!CClientEngineClientIF.GetSystemDataInfoCOS(CDataBuffer.strExt))
            {
                // if fail to send request to server.
                FailLoadingExtSettingScreen();
                // No progress dialog opens when the request was not sent.
                return;
            }

            // Open Wait Screen
            if (ShowProgressBar == null || ShowProgressBar.IsDisposed == true)
            {
                // A new dialog is created when none exists or the old one is disposed; otherwise
                // the live one is reset and reused.
                ShowProgressBar = new UpdateProgress(false);
            }
            else
            {
                ShowProgressBar.InitFm(false);
            }
            ShowProgressBar.ShowDialog();
        }

        #endregion
        #region Extension Setting window
        /// <summary>
        /// Create Extension Setting screen
        /// </summary>
        private void NewExtensionSettingScreen()
        {
            // Only one window instance exists, so the combo box handler is subscribed exactly
            // once.
            if (m_ExtSettingScreen == null)
            {
                // Open ExtensionSetting screen
                m_ExtSettingScreen = new CExtensionSetting(m_FunctionKey);
                m_ExtSettingScreen.LoadFormSizeAndLocation();
                m_ExtSettingScreen.m_EHComboBoxValueChange += new EventHandler(ComboBoxSelectedIndexChanged_Event);
            }

            // Clear data buffer
            CExtensionSettingDataManager.GetInstance.ClearAllDataBuffer();
        }

        /// <summary>
        /// Open Extension Member list screen
        /// </summary>
        /// <param name="groupName"></param>
        private void ComboBoxSelectedIndexChanged_Event(Object sender, EventArgs e)
        {
            // Choosing another group resets the load flags and runs the full non-update path for
            // the newly selected group.
            SuccessGetData = false;
            m_bFailGetData = false;
            UpdateData = false;
            CExtensionSettingDataManager.GetInstance.m_UpdateData = UpdateData;
            OpenExtGroupMember();
        }

        /// <summary>
        /// Open Extension Member list screen
        /// </summary>
        /// <param name="groupName"></param>
        private void OpenExtGroupMember()
        {
            // With UpdateData false, the member reply stores the list and runs the five-request
            // chain again.
            if (CClientEngineClientIF.GetExtensionGroupMember(CExtensionSettingDataManager.GetInstance.LastSelectedGroup))
            {

                // Open Wait Screen when state is idle
                if (ShowProgressBar == null || ShowProgressBar.IsDisposed == true)
                {
                    ShowProgressBar = new UpdateProgress(false);
                }
                else
                {
                    ShowProgressBar.InitFm(false);
                }
                // The dialog is shown only after the request has been sent.
                ShowProgressBar.ShowDialog();
            }
        }

        /// <summary>
        /// Open Extension Setting screen
        /// </summary>
        private void OpenExtensionSettingScreen()
        {
            // close the progress
            CloseProgressBar();

            // With no window nothing is shown, and the flags stay as they were.
            if (m_ExtSettingScreen != null)
            {
                //Update ComboBox Values.
                m_ExtSettingScreen.UpdateComboBoxValue();

                //Update the data in the datagridview
                m_ExtSettingScreen.UpdateDataGridView();

                // Show the extension setting window
                m_ExtSettingScreen.Show();
                m_ExtSettingScreen.Activate();

                // From here, replies are handled as live updates and write results are accepted.
                SuccessGetData = true;
                UpdateData = true;
                CExtensionSettingDataManager.GetInstance.m_UpdateData = UpdateData;
            }
        }

        /// <summary>
        /// Fail to loading Extension Setting Window
        /// </summary>
        public void FailLoadingExtSettingScreen()
        {
            try
            {
                // Only the first failure of a load shows a message; later failures are ignored
                // until the flag is re-armed by OpenExtensionSetting or a group change.
                if (m_bFailGetData == false)
                {
                    m_bFailGetData = true;
                    CloseProgressBar();

                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SD_ILLEGALREQ,
                        Components.CDialog.CMessageBox.buttontype.OK,
                        CConstant.GetInstance.ErrMsg_APiFailureTitle,
                        Components.CDialog.CMessageBox.iconType.ERROR);

                    //does not exist api to stop get info
                    if (!SuccessGetData)
                    {
                        //clear all of pending API
                        CClientEngineClientIF.ClearAllPendingAPIRequest();

                        // With the group list received, the window is shown with partial data
                        // instead of staying closed.
                        if (m_bSucessGetExtList)
                        {
                            CExtensionSettingDataManager.GetInstance.ClearSomeDataBuffer();
                            //update datagridview
                            m_ExtSettingScreen.UpdateDataGridView();
                            m_ExtSettingScreen.LoadFormSizeAndLocation();

                            // Show the extension setting window
                            m_ExtSettingScreen.Show();
                            m_ExtSettingScreen.Activate();

                            // Drops the table named by the last selected group number from
                            // DtSetExtGroup.
                            CExtensionSettingDataManager.GetInstance.DtSetExtGroup.Tables.Remove(CExtensionSettingDataManager.GetInstance.LastSelectedGroup.ToString());
                            // 13.5
                            m_ExtSettingScreen.Focus();
                        }
                        else
                        {
                            // Nothing usable arrived, so every buffer is cleared and the window is
                            // not shown.
                            CExtensionSettingDataManager.GetInstance.ClearAllDataBuffer();
                        }

                        // Resets the chain counters so a later load starts from zero.
                        m_TotalAPIReturn = 0;
                        m_TotalContAPICall = 0;
                        UpdateData = false;
                        CExtensionSettingDataManager.GetInstance.m_UpdateData = UpdateData;
                    }
                }
            }
            catch (Exception Err)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][FailLoadingExtSettingScreen] " + Err.Message);
            }
        }

        /// <summary>
        /// Get Extension Setting Data Result
        /// </summary>
        /// <param name="m_Response"></param>
        public void SetExtensionDataResult(ClientEngine.DataStructure.CDataStrucMain.CommonReturn result, bool IsLANConnected)
        {
            // Results are ignored until the window has loaded and owns a request queue.
            if (SuccessGetData && m_ExtSettingScreen != null && m_ExtSettingScreen.SetExtensionSettingData != null)
            {
                switch (m_ExtSettingScreen.SetExtensionSettingData.GetCurrentState)
                {
                    // Idle means nothing is queued, so the result is ignored.
                    case State.Idle:
                        break;

                    case State.Start:
                        // Start means requests are queued but none sent; this sends the first one,
                        // and the progress bar moves only if sending did not fail.
                        if (m_ExtSettingScreen.SetExtensionSettingData.StartExecuteRequest() != State.Fail)
                        {
                            m_ExtSettingScreen.UpdateProgressBarStep();
                        }
                        break;
                    default:
                        // The result is matched against the request in flight by association and
                        // invoke id; on a match with OK the next request is sent.
                        switch (m_ExtSettingScreen.SetExtensionSettingData.ProceedNextRequest(
                            result.ascId,
                            result.reqId,
                            result.reqResult))
                        {
                            case State.Fail:
                                m_ExtSettingScreen.EndProgressBar();
                                // Without a LAN connection, only the progress bar is closed and no
                                // message appears.
                                if (IsLANConnected == true)
                                {
                                    switch (result.FailureType)
                                    {
                                        case ClientEngine.DataStructure.CDataStrucMain.UniversalFailureType.ILLEGAL_REQUEST:
                                            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SD_ILLEGALREQ,
                                                Components.CDialog.CMessageBox.buttontype.OK,
                                                CConstant.GetInstance.ErrMsg_APiFailureTitle,
                                                Components.CDialog.CMessageBox.iconType.ERROR);
                                            break;

                                        case ClientEngine.DataStructure.CDataStrucMain.UniversalFailureType.ERROR:
                                            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ES_ERROR_MSG,
                                                Components.CDialog.CMessageBox.buttontype.OK,
                                                CConstant.GetInstance.ErrMsg_APiFailureTitle,
                                                Components.CDialog.CMessageBox.iconType.ERROR);
                                            break;

                                        default:
                                            break;
                                    }
                                }
                                break;
                            // ProceedNextRequest returns InProgress only when the dequeued entry
                            // was null and nothing new was sent.
                            case State.InProgress:
                                m_ExtSettingScreen.UpdateProgressBarStep();
                                m_ExtSettingScreen.StartMismatchTimer();
                                break;
                            // Reached when the next request has been sent or the result did not
                            // match; either way a reply is still awaited, so the timer restarts.
                            case State.WaitingResponse:
                                m_ExtSettingScreen.StartMismatchTimer();
                                break;

                            // End (queue drained) and the other states close the progress bar.
                            default:
                                m_ExtSettingScreen.EndProgressBar();
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Get current group detail information (Member, Forward DND, AbsentMessage)
        /// </summary>
        public void GetCurrentGroupDetail()
        {
            // Cleared first, so a failure before the list arrives clears all buffers.
            m_bSucessGetExtList = false;
            // If sending fails, no dialog opens and no failure message is shown.
            if (CClientEngineClientIF.GetExtensionGropList())
            {

                // Open Wait Screen when state is idle
                if (ShowProgressBar == null || ShowProgressBar.IsDisposed == true)
                {
                    ShowProgressBar = new UpdateProgress(false);
                }
                else
                {
                    ShowProgressBar.InitFm(false);
                }
                ShowProgressBar.ShowDialog();
            }
        }

        /// <summary>
        /// Close Progress Bar
        /// </summary>
        public void CloseProgressBar()
        {
            if (ShowProgressBar != null)
            {
                // Setting the field to null makes the next wait screen create a new dialog.
                ShowProgressBar.Close();
                ShowProgressBar = null;
            }
        }

        #endregion
    }


}
