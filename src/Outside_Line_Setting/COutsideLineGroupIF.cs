using System;
using System.Windows.Forms;
using System.Collections.Generic;

using ClientEngine.Controller;
using ClientEngine.DataStructure;

using Components.CDialog;
using CA.Main;

using System.Reflection;
using LoggerIF;


namespace CA.Outside_Line_Setting
{
    class COutsideLineGroupIF
    {
        public COutsideLineGroup m_OutsideLineGroupScreen;
        private bool m_bSuccessGetData;
        private bool m_bSuccessGetOutsideLineData;
        /// <summary>
        /// Makes sure the failure message is shown only once per load attempt.
        /// </summary>
        private bool m_bFailGetData = false;
        private CA.Function_Key.CFunctionKey m_FunctionKey;
        public bool SuccessGetData
        {
            get { return m_bSuccessGetData; }
            set { m_bSuccessGetData = value; }
        }

        // Api for outside line group
        public void OpenOutsideLineGroup()
        {
            NewOutsideLineGroupScreen();
            // The data manager is a shared instance, so this flag stays set after the screen
            // closes.
            COutsideLineGroupDataManager.GetInstance.IsOutsideLineAcqData = true;
            m_bFailGetData = false;

            GetCurrentGroupDetail();

        }

        public void FunctionKey(CA.Function_Key.CFunctionKey m_FunctionKey)
        {
            this.m_FunctionKey = m_FunctionKey;
        }

        #region SYNCHRONOUS : API RESPONSE HANDLER
        /// <summary>
        /// Handler for PBX Service GetTrunkGroupListResult
        /// if API success, this will initially call GetTrunkGroupMenber callback
        /// </summary>
        public void GetOutsideLineGroupListResponse(List<CDataStructGetListMember.TrunkGroupList> outsideLineGroupList)
        {
            COutsideLineGroupDataManager.GetInstance.OutsideLineGroupList = outsideLineGroupList;
            m_bSuccessGetOutsideLineData = true;

            // An empty group list sends no member request, so the screen is opened directly on this path.
            if (outsideLineGroupList.Count > 0)
            {
                // The user may change the selection before loading finishes, so request data for LastSelectedGroup
                CClientEngineClientIF.GetTrunkGroupMember(COutsideLineGroupDataManager.GetInstance.LastSelectedGroup);
            }
            else
            {
                OpenOutsideLineScreen();
            }
        }

        /// <summary>
        /// Handler for PBX Service GetTrunkGroupMemberResult
        /// if all API success, this will open the screen for OutsideLine
        /// </summary>
        public void GetOutsideLineGroupMemberResponse(List<CDataStructGetListMember.TrunkGroupMember> outsideLineGroupMember)
        {
            try
            {
                // Setting this builds the member table; the service states must be applied before
                // the call states so OUS is kept.
                COutsideLineGroupDataManager.GetInstance.OutsideLineGroupMember = outsideLineGroupMember;
                COutsideLineGroupDataManager.GetInstance.UpdateServiceStatusForOutsideLine();
                COutsideLineGroupDataManager.GetInstance.UpdateCallStatusForOutsideLine();
                OpenOutsideLineScreen();
            }
            catch (System.Exception ex)
            {
                CErrorLog.writeError("[" + this.GetType().Name + "][" + MethodInfo.GetCurrentMethod().Name + "]] " + ex.Message);
            }
        }
        /// <summary>
        /// Handler for PBX Event GetOutsideLineStatusEvt
        /// if API success, this will update the screen for OutsideLine
        /// </summary>
        public void GetOutsideLineStatusResponse(List<CDataStrucPBXEvent.LineStatusEventMember> member, bool bIsInit)
        {
            // The first event, or a reset, replaces the whole status list; later events are merged
            // by device ID.
            if (bIsInit || COutsideLineGroupDataManager.GetInstance.OutsideLineGroupMemberStatus == null)
            {
                COutsideLineGroupDataManager.GetInstance.OutsideLineGroupMemberStatus = member;
            }
            else
            {
                //Clone but only update must be not INS
                foreach (CDataStrucPBXEvent.LineStatusEventMember line in member)
                {
                    switch (line.lineStatusInfo)
                    {
                        case CDataStrucMain.LineStatus.INV:
                        case CDataStrucMain.LineStatus.BSY:
                        case CDataStrucMain.LineStatus.Idle:
                            // Only devices already in the list are updated; status for unknown
                            // devices is dropped from the saved list.
                            int foundIndex = COutsideLineGroupDataManager.GetInstance.OutsideLineGroupMemberStatus.FindIndex(result => result.deviceID == line.deviceID);
                            if (foundIndex != -1)
                            {
                                COutsideLineGroupDataManager.GetInstance.OutsideLineGroupMemberStatus[foundIndex].lineStatusInfo = line.lineStatusInfo;
                            }
                            break;
                        // This marker is not a line state and must not replace the saved status.
                        case CDataStrucMain.LineStatus.GetLineStatus_Initialize:
                            break;
                        default:
                            break;
                    }
                }
            }

            // The table is updated only while the screen exists; otherwise the event is only kept
            // in the status list.
            if (this.m_OutsideLineGroupScreen != null && COutsideLineGroupDataManager.GetInstance.DtOutsideLineGroupMember != null)
            {
                // Update Data Table
                COutsideLineGroupDataManager.GetInstance.UpdateCallStatusForOutsideLine(member);

                // Update DataGridView with Data Table   
                m_OutsideLineGroupScreen.UpdateDataGridView();
            }
        }

        /// <summary>
        /// Handler for Notify Event Trackers InService Event
        /// </summary>
        public void GetOutsideLineInServiceStatusResponse(int member)
        {
            // Saved first, so the state is applied again when a group table is built later.
            COutsideLineGroupDataManager.GetInstance.OutsideLineGroupMemberInService = member;

            if (this.m_OutsideLineGroupScreen != null && COutsideLineGroupDataManager.GetInstance.DtOutsideLineGroupMember != null)
            {
                // Update Datatable
                COutsideLineGroupDataManager.GetInstance.UpdateInServiceStatusForOutsideLine(member);

                //Update DataGridView with Data Table
                m_OutsideLineGroupScreen.UpdateDataGridView();
            }
        }

        /// <summary>
        /// Handler for Notify Event Trackers OutService Event
        /// </summary>
        public void GetOutsideLineOutServiceStatusResponse(int member)
        {
            // Saved first, so the state also reaches group tables that are loaded later.
            COutsideLineGroupDataManager.GetInstance.OutsideLineGroupMemberOutService = member;

            if (this.m_OutsideLineGroupScreen != null && COutsideLineGroupDataManager.GetInstance.DtOutsideLineGroupMember != null)
            {
                // Update Datatable
                COutsideLineGroupDataManager.GetInstance.UpdateOutServiceStatusForOutsideLine(member);

                //Update DataGridView with Data Table
                m_OutsideLineGroupScreen.UpdateDataGridView();
            }
        }

        #endregion


        /// <summary>
        /// This function is to request the OutsideLine Group list.
        /// The group members are then requested for the last selected group, stored in Manager.
        /// </summary>
        private void GetCurrentGroupDetail()
        {
            // Cleared before the request so a failure handler can tell whether the group list has
            // arrived.
            m_bSuccessGetOutsideLineData = false;
            CClientEngineClientIF.GetTrunkGroupList();
        }

        /// <summary>
        /// This function is to create the OutsideLine dialog.
        /// </summary>
        private void NewOutsideLineGroupScreen()
        {
            // The form is created once and reused; the combo handler is attached only here, so it
            // is never added twice.
            if (m_OutsideLineGroupScreen == null)
            {
                m_OutsideLineGroupScreen = new COutsideLineGroup(m_FunctionKey);
                m_OutsideLineGroupScreen.LoadFormSizeAndLocation();

                m_OutsideLineGroupScreen.m_OutsideLineComboBoxValueChange += ComboBoxSelectedIndexChanged_Event;
                
            }

            // Each open starts from an empty group list and member list.
            COutsideLineGroupDataManager.GetInstance.ClearAllDataBuffer();
            
        }

        /// <summary>
        /// This function is called when the combobox index changed.
        /// </summary>
        private void ComboBoxSelectedIndexChanged_Event(object sender, Components.CCustomItems.EventArgs<int> e)
        {
            // Clear member datatable and call API to get outside line member datatable
            // The user may request again before the result of the last request arrives, so reset the state first
            this.SuccessGetData = false;
            // Cleared so a failure for the new request can show its message again.
            m_bFailGetData = false;
            COutsideLineGroupDataManager.GetInstance.ClearOutsideLineGroupMember();
            CClientEngineClientIF.GetTrunkGroupMember(COutsideLineGroupDataManager.GetInstance.LastSelectedGroup);
        }

        /// <summary>
        /// This function is to update OutsideLine dialog when OutsideLine Group Member 
        /// data has arrived from Client Engine.
        /// </summary>
        private void OpenOutsideLineScreen()
        {
            if (m_OutsideLineGroupScreen != null)
            {   
                m_OutsideLineGroupScreen.UpdateComboBoxValue();
                m_OutsideLineGroupScreen.UpdateDataGridView();
                m_OutsideLineGroupScreen.Show();
                m_OutsideLineGroupScreen.Activate();
                // Marks a complete load so a later failure does not clear the data already shown.
                SuccessGetData = true;
                m_OutsideLineGroupScreen.bCanProceed = true;
            }
        }

        /// <summary>
        /// This function is to notify that it failed to get OutsideLine data from the server
        /// </summary>
        public void FailLoadingOutsideLineScreen()
        {
            // Several pending requests can fail for one load; only the first failure is handled.
            if (!m_bFailGetData)
            {
                m_bFailGetData = true;
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SD_ILLEGALREQ, CMessageBox.buttontype.OK, CConstant.GetInstance.ErrMsg_APiFailureTitle, CMessageBox.iconType.Error);
                if (!this.SuccessGetData)
                {
                    CClientEngineClientIF.ClearAllPendingAPIRequest();
                    // The group list arrived but the member list did not, so the screen is shown
                    // without members.
                    if(m_bSuccessGetOutsideLineData)
                    {
                        COutsideLineGroupDataManager.GetInstance.ClearSomeDataBuffer();
                        m_OutsideLineGroupScreen.UpdateDataGridView();
                        m_OutsideLineGroupScreen.LoadFormSizeAndLocation();
                        m_OutsideLineGroupScreen.Show();
                        m_OutsideLineGroupScreen.Activate();
                        // Removed so the next load of this group can add its table under the same
                        // name again.
                        if (COutsideLineGroupDataManager.GetInstance.DtSetOutsideLineGroup.Tables.Contains(COutsideLineGroupDataManager.GetInstance.LastSelectedGroup.ToString()))
                        {
                            COutsideLineGroupDataManager.GetInstance.DtSetOutsideLineGroup.Tables.Remove(COutsideLineGroupDataManager.GetInstance.LastSelectedGroup.ToString());
                        }
                    }
                    else
                    {
                        COutsideLineGroupDataManager.GetInstance.ClearAllDataBuffer();
                    }
                }
                // Dereferenced without a null check, so this must only run after
                // OpenOutsideLineGroup has created the form.
                m_OutsideLineGroupScreen.bCanProceed = true;
            }
        }
    }
}
