/*
 * Handles the main form's responses and events from the PBX and CA server in two strands.
 * System-data responses (COS, COS settings, centralized VM list, PBX number, license, server ID,
 * device location and network interface devices) store values in CDataBuffer or form fields. While
 * boAcquisitionPBXInfo is set, they also report each step to the acquisition tracker and call
 * CAProgressingBar_acquiredFail on a false result or an exception. Conference-group list, member
 * and attendee responses advance their request queues in m_RequestManagerData, then update
 * conference management data, room data and the call DataTables. Role identification links the
 * group-list and member-list responses through two wait handles that must be set to release the
 * waiting code.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Threading;

using System.Data;



using Ldap.LdapCommunicationsHelper;
using CA.DataStructure;
using GlobalData.DataStructure;

namespace CA.Main
{
    using PBXEventArgs = ClientEngine.DataStructure.PBXEventArgs;
    using CommonReturn = ClientEngine.DataStructure.CDataStrucMain.CommonReturn;
    using LineStatus = ClientEngine.DataStructure.CDataStrucMain.LineStatus;
    using RequestCommonResult = ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult;
    public partial class CMain : Components.CForm.CABaseForm
    {
        #region CSTA Event Handler
        #region Response
        /// <summary>
        /// Stores the own extension's COS number only on success.
        /// Response_GetSystemDataInfoCOSSetting matches against whatever OwnExtCOSNo holds when it
        /// runs, so that response depends on this one being handled first.
        /// </summary>
        public void Response_GetSystemDataInfoCOS(ClientEngine.DataStructure.CDataStrucPBXControl.GetSystemDataInfoCOSResult result)
        {
            try
            {
                if (result.reqResult == RequestCommonResult.Success)
                {
                    // Set Own COS NO. in CDataBuffer
                    CDataBuffer.OwnExtCOSNo = result.iCOSLevel;
                }

                // The acquisition step is reported for every result code, failures included.
                // AcquisitionResultHandle decides whether acquisition can go on, and a false
                // return aborts it through CAProgressingBar_acquiredFail.
                if (boAcquisitionPBXInfo)
                {
                    bool bResult = false;

                    bResult = CAProgressingBar.AcquisitionResultHandle(Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetCOSNo, result.reqResult, null);

                    if (!bResult)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch(System.Exception Err)
            {
                // Any exception ends the acquisition as failed, even when boAcquisitionPBXInfo is
                // false.
                LoggerIF.CErrorLog.writeError("[CMain-Response_GetSystemDataInfoCOS]" + Err.Message);
                //----Acquisition Fail Process------//
                CAProgressingBar_acquiredFail();
            }
            
        }

        public void Response_GetCAServerCOSManagerSetting(ClientEngine.DataStructure.CDataStrucServerInfor.CAServerCOSManagerSetting result)
        {
            try
            {
                // Only console and trial-console modes take the COS manager flag, and only from a
                // Continue result, not from Success. IsExtSettingFeatureExist is also written by
                // Response_GetSystemDataInfoCOSSetting, so whichever of the two responses is
                // handled last decides its value.
                if (Login.CLogin.CAUserMode == CEnum.CAMode.console ||
                    Login.CLogin.CAUserMode == CEnum.CAMode.consoletrial)
                {
                    if (result.reqResult == RequestCommonResult.Continue)
                    {
                        CDataBuffer.IsExtSettingFeatureExist = result.cosEnabled;
                    }
                }

                if (boAcquisitionPBXInfo)
                {
                    bool bResult = false;

                    // Server-side steps are reported to CAcqInfoFrmServer with the whole result
                    // passed along. PBX-side steps go to CAProgressingBar with null instead.
                    bResult = Login.CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(Login.CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerCOSManagerSetting, result.reqResult, result);

                    if (!bResult)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch(System.Exception Err)
            {
                LoggerIF.CErrorLog.writeError("[CMain-Response_GetCAServerCOSManagerSetting]" + Err.Message);
                //----Acquisition Fail Process------//
                CAProgressingBar_acquiredFail();
            } 
        }
        #endregion

        /// <summary>
        /// A group status event stores the new status and queues a group request for that group;
        /// Response_GetConfGroupList handles the answer.
        /// </summary>
        public void ConfGroupStatusEvent_Event(ClientEngine.DataStructure.CDataStrucPBXEvent.ConfGroupStatusEvent result)
        {
            CDataBuffer.m_ConferenceData.ConferenceManagementData.UpdateGroupStatusByID(result.GroupNo, result.Status);
            CDataBuffer.m_RequestManagerData.AddConfGroupRequest(result.GroupNo);

            // When the group stops, m_ConfAckController cancels the member requests for that group
            // that are still waiting for a reply.
            if (result.Status == ClientEngine.DataStructure.CDataStrucMain.ConfGroupStatus.Stop)
            {
                m_ConfAckController.CancelMemberRequestWithoutReply(result.GroupNo);
            }
        }

        /// <summary>
        /// Failure clears the monitor state. Any other result code, NoData included, marks the PBX
        /// as monitoring and, if conference management is monitoring, queues a group request with
        /// group number -1.
        /// </summary>
        public void Response_StartConfGroupMonitor(PBXEventArgs result)
        {
            if (result.reqResult == RequestCommonResult.Failure)
            {
                CDataBuffer.m_ConferenceData.ConferenceMonitorData.ClearMonitor();
            }
            else
            {
                CDataBuffer.m_ConferenceData.ConferenceMonitorData.IsPBXMonitoring = true;

                if (CDataBuffer.m_ConferenceData.ConferenceMonitorData.IsConfereneManagementMonitoring())
                {
                    CDataBuffer.m_RequestManagerData.AddConfGroupRequest(-1);
                }
            }
        }

        public void Response_StopConfGroupMonitor(PBXEventArgs result)
        {

        }

        public void Response_GetConfGroupCallMode(ClientEngine.DataStructure.CDataStrucPBXControl.GetConfGroupCallModeResult result)
        {
            if (result.reqResult == RequestCommonResult.Failure)
            {

            }
        }

        public void Response_GetConfGroupList(ClientEngine.DataStructure.CDataStructGetListMember.GetConfGroupListResult result)
        {
            // Only a non-Continue result removes the current group request and dispatches the
            // next. Doing this before any processing means the early returns below never stall the
            // queue.
            if (result.reqResult != RequestCommonResult.Continue)
            {
                CDataBuffer.m_RequestManagerData.RemoveConfGroupRequest();
                CDataBuffer.m_RequestManagerData.ProcessNextConfGroupRequest();
            }

            if (result.reqResult == RequestCommonResult.Success)
            {
                if (result.ConfGroupList != null)
                {
                    // The management window gets the result before verification, so it sees the
                    // list even when verification stops processing.
                    OnConfManagementWindowConfGroupResult(result);

                    // During role identification this call may block waiting for the member-list
                    // response, and it may re-queue the request. A false return skips populating
                    // the list.
                    if(!CheckConfGroupListVerification(result))
                    {
                        return;
                    }

                    PopulateConfGroupList(result);

                    // Conference management opens only for a list of two or more groups while
                    // management monitoring is active. A single-group result, the shape role
                    // identification expects, does not open it.
                    if (result.ConfGroupList.Count > 1 && CDataBuffer.m_ConferenceData.ConferenceMonitorData.IsConfereneManagementMonitoring())
                    {
                        OpenConferenceManagement();
                    }
                }

            }

            if (result.reqResult == RequestCommonResult.Failure || result.reqResult == RequestCommonResult.NoData)
            {
                // On Failure or NoData with the main server LAN disconnected, role identification
                // ends and m_AutoResetConfIdentification is set. Otherwise, if identification is
                // running and the monitor has not started, the group in IsCheckingConfRoleGroupNo
                // is queued again and identification stays pending.
                if(bIsMainServerLanDisconnected && CDataBuffer.m_ConferenceData.IsCheckingConfRole)
                {
                    ResetWaitHandleForConfIdentification();
                    return;
                }

                if (CDataBuffer.m_ConferenceData.IsCheckingConfRole && !CDataBuffer.m_ConferenceData.ConferenceMonitorData.IsMonitorStarted)
                {
                    CDataBuffer.m_RequestManagerData.AddConfGroupRequest(CDataBuffer.m_ConferenceData.IsCheckingConfRoleGroupNo);
                }
            }
        }

        /// <summary>
        /// IsCheckingConfRole is cleared before the handle is set. The code released by
        /// m_AutoResetConfIdentification, and any later group-list response, therefore already see
        /// identification as finished.
        /// </summary>
        private void ResetWaitHandleForConfIdentification()
        {
            LoggerIF.CDebugLog.writeInfo("[CMain][ResetWaitHandleForConfIdentification] AutoResetConfIdentification Set - Start");

            CDataBuffer.m_ConferenceData.IsCheckingConfRole = false;
            m_AutoResetConfIdentification.Set();
            
            LoggerIF.CDebugLog.writeInfo("[CMain][ResetWaitHandleForConfIdentification] AutoResetConfIdentification Set - Done");
        }

        /// <summary>
        /// Uses the same order for member-position checking: IsCheckingConfMemberPosition is
        /// cleared first. Setting m_AutoResetConfPosIdentification then releases the wait in
        /// CheckConfGroupListVerification.
        /// </summary>
        private void ResetWaitHandleForConfPosIdentification()
        {
            LoggerIF.CDebugLog.writeInfo("[CMain][ResetWaitHandleForConfPosIdentification] AutoResetConfPosIdentification Set - Start");

            CDataBuffer.m_ConferenceData.IsCheckingConfMemberPosition = false;
            m_AutoResetConfPosIdentification.Set();
            
            LoggerIF.CDebugLog.writeInfo("[CMain][ResetWaitHandleForConfPosIdentification] AutoResetConfPosIdentification Set - Done");
        }
 
        /// <summary>
        /// Returns true when the caller should go on to populate the list and false when it should
        /// stop; outside role identification it returns true at once. A result that is not exactly
        /// one group, or whose group differs from IsCheckingConfRoleGroupNo, also returns true. On
        /// those paths the role handle is not set, so identification stays pending.
        /// </summary>
        private bool CheckConfGroupListVerification(ClientEngine.DataStructure.CDataStructGetListMember.GetConfGroupListResult result)
        {
            if (CDataBuffer.m_ConferenceData.IsCheckingConfRole)
            {
                if(result.ConfGroupList.Count != 1)
                {
                    return true;
                }

                if (result.ConfGroupList[0].GroupNo != CDataBuffer.m_ConferenceData.IsCheckingConfRoleGroupNo)
                {
                    return true;
                }

                // A stopped group is re-requested after a one-second sleep of the calling thread,
                // up to five times. Trace: the first five Stop results raise m_ConfCount from 1 to
                // 5, and each returns false. The sixth raises it to 6, skips the retry and falls
                // through, so processing continues with the stopped group.
                if (result.ConfGroupList[0].Status == ClientEngine.DataStructure.CDataStrucMain.ConfGroupStatus.Stop)
                {
                    m_ConfCount++;
                    if(m_ConfCount <= 5)
                    {
                        System.Threading.Thread.Sleep(1000);
                        CDataBuffer.m_RequestManagerData.AddConfGroupRequest(result.ConfGroupList[0].GroupNo);
                        return false;   
                    }
                }

                // The counter is reset on every pass that gets here, so the five-retry budget
                // starts over for the next identification.
                m_ConfCount = 0;

                // The dialing number and strExt are both trimmed before comparing. On a match the
                // group becomes InitiatorGroupNo, its mode is stored and member-position checking
                // starts.
                string DialingNumber = result.ConfGroupList[0].DialingNumber.Trim();

                if (DialingNumber.Trim().Equals(CDataBuffer.strExt.Trim()))
                {
                    CDataBuffer.m_ConferenceData.InitiatorGroupNo = result.ConfGroupList[0].GroupNo;
                    CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupMode = result.ConfGroupList[0].GroupMode;

                    CDataBuffer.m_ConferenceData.IsCheckingConfMemberPosition = true;
                    // The member request is queued before the wait. Its answer reaches
                    // Response_GetConfGroupMemberList, which rebuilds the room members and sets
                    // m_AutoResetConfPosIdentification. Because WaitOne blocks this thread, that
                    // response must be handled on another thread or the wait never ends.
                    CDataBuffer.m_RequestManagerData.AddConfGroupMemberRequest(result.ConfGroupList[0].GroupNo);

                    LoggerIF.CDebugLog.writeInfo("[CMain][OnCallEventThread] AutoResetConfPosIdentification WaitOne - Start");
                    m_AutoResetConfPosIdentification.WaitOne();
                    LoggerIF.CDebugLog.writeInfo("[CMain][OnCallEventThread] AutoResetConfPosIdentification WaitOne - Done");

                    // If the main server LAN dropped during the wait, the role handle is released
                    // and false stops population. Both this path and the normal one set
                    // m_AutoResetConfIdentification.
                    if (bIsMainServerLanDisconnected)
                    {
                        ResetWaitHandleForConfIdentification();
                        return false;
                    }
                }

                ResetWaitHandleForConfIdentification();
            }

            return true;
        }
        /// <summary>
        /// Processes each group in order. It refreshes room data for the initiator group, adds or
        /// updates the group in management data, renames matching call rows and then fires
        /// TriggerConfGroupStatusChanged for it.
        /// </summary>
        private void PopulateConfGroupList(ClientEngine.DataStructure.CDataStructGetListMember.GetConfGroupListResult result)
        {
            string groupName;
            foreach (ClientEngine.DataStructure.CDataStructGetListMember.ConfGroup item in result.ConfGroupList)
            {
                groupName = string.Empty;

                // A blank or whitespace name falls back to CONF_DEFAULT_GROUP, a space and the
                // group number; group 3 gives that constant followed by " 3". Non-blank names stay
                // untrimmed here and are trimmed only when written to call rows.
                if(string.IsNullOrEmpty(item.GroupName.Trim()))
                {
                    groupName = CA.Main.CConstant.GetInstance.CONF_DEFAULT_GROUP + " " + item.GroupNo.ToString();
                }
                else
                {
                    groupName = item.GroupName;
                }

                // Room data is touched only when a non-zero InitiatorGroupNo has been recorded and
                // this item is that group.
                if (CDataBuffer.m_ConferenceData.InitiatorGroupNo != 0)
                {
                    LoggerIF.CDebugLog.writeInfo("[CMain][PopulateConfGroupList] - InitiatorGroupNo != 0, GroupNo: " + item.GroupNo.ToString());

                    if (CDataBuffer.m_ConferenceData.InitiatorGroupNo == item.GroupNo)
                    {
                        LoggerIF.CDebugLog.writeInfo("[CMain][PopulateConfGroupList] - IsInitiatorGroupNo");

                        // With the room UI closed, a new group object replaces the current one.
                        // With it open, the existing current group is changed in place and
                        // GETCONFGROUP is raised to room listeners. In both cases the Initiator is
                        // set only for an originator item.
                        if (!CDataBuffer.m_ConferenceData.IsConfRoomUIOpened)
                        {
                            LoggerIF.CDebugLog.writeInfo("[CMain][PopulateConfGroupList] - !IsConfRoomUIOpened");
                            clsConferenceGroup pConfRoomConfGroup = new clsConferenceGroup();
                            pConfRoomConfGroup.ID = item.GroupNo;
                            pConfRoomConfGroup.Name = groupName;
                            pConfRoomConfGroup.Status = item.Status;
                            pConfRoomConfGroup.GroupMode = item.GroupMode;

                            if (item.Originator)
                            {
                                pConfRoomConfGroup.Initiator.OfficePhone = item.DialingNumber.Trim();
                                pConfRoomConfGroup.Initiator.CallFlowType = clsConferenceUser.CALLFLOWTYPE.OUTGOING;
                            }

                            CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupInfo(pConfRoomConfGroup);
                        }
                        else
                        {
                            LoggerIF.CDebugLog.writeInfo("[CMain][PopulateConfGroupList] - IsConfRoomUIOpened");
                            clsConferenceGroup pConfRoomConfGroup = CDataBuffer.m_ConferenceData.ConferenceRoomData.GetCurrentConfGroup();
                            pConfRoomConfGroup.ID = item.GroupNo;
                            pConfRoomConfGroup.Name = groupName;
                            pConfRoomConfGroup.Status = item.Status;
                            pConfRoomConfGroup.GroupMode = item.GroupMode;

                            if (item.Originator)
                            {
                                pConfRoomConfGroup.Initiator.OfficePhone = item.DialingNumber.Trim();
                                pConfRoomConfGroup.Initiator.CallFlowType = clsConferenceUser.CALLFLOWTYPE.OUTGOING;
                            }

                            CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupInfo(pConfRoomConfGroup);
                            CDataBuffer.m_ConferenceData.TriggerOnConfRoomEvents(ConfRoomStruct2.EVENTTYPE.GETCONFGROUP, null);
                        }
                    }
                    else
                    {
                        LoggerIF.CDebugLog.writeInfo("[CMain][PopulateConfGroupList] - !IsInitiatorGroupNo");
                    }
                }


                // A fresh object is passed to GetGroupByID. When that returns true, the object's
                // Name, Status and GroupMode are overwritten and stored back with UpdateGroupByID.
                // Otherwise the ID is set as well and the object is added as a new group.
                clsConferenceGroup pConfMgmtConfGroup = new clsConferenceGroup();

                if (CDataBuffer.m_ConferenceData.ConferenceManagementData.GetGroupByID(item.GroupNo, pConfMgmtConfGroup))
                {
                    pConfMgmtConfGroup.Name = groupName;
                    pConfMgmtConfGroup.Status = item.Status;
                    pConfMgmtConfGroup.GroupMode = item.GroupMode;

                    if (item.Originator)
                    {
                        pConfMgmtConfGroup.Initiator.OfficePhone = item.DialingNumber.Trim();
                        pConfMgmtConfGroup.Initiator.CallFlowType = clsConferenceUser.CALLFLOWTYPE.OUTGOING;
                    }

                    CDataBuffer.m_ConferenceData.ConferenceManagementData.UpdateGroupByID(item.GroupNo, pConfMgmtConfGroup);
                }
                else
                {
                    pConfMgmtConfGroup.ID = item.GroupNo;
                    pConfMgmtConfGroup.Name = groupName;
                    pConfMgmtConfGroup.Status = item.Status;
                    pConfMgmtConfGroup.GroupMode = item.GroupMode;
                    if (item.Originator)
                    {
                        pConfMgmtConfGroup.Initiator.OfficePhone = item.DialingNumber.Trim();
                        pConfMgmtConfGroup.Initiator.CallFlowType = clsConferenceUser.CALLFLOWTYPE.OUTGOING;
                    }

                    CDataBuffer.m_ConferenceData.ConferenceManagementData.AddGroup(pConfMgmtConfGroup);
                }

                // Call rows match when their trimmed dcConfGroupNo text equals the group number as
                // text; for group 12, a row holding " 12 " matches. Every matching row gets the
                // new name, and AcceptChanges marks the row unchanged. The call control and the
                // console, when present, then refresh through UpdateCallFor.
                if (CA.CallControl.CClsCallControl.dtblActiveCall != null)
                {
                    foreach (DataRow dr in CA.CallControl.CClsCallControl.dtblActiveCall.Rows)
                    {
                        if (dr["dcConfGroupNo"].ToString().Trim().Equals(item.GroupNo.ToString()))
                        {
                            dr["dcConfGroupName"] = groupName.Trim();
                            dr.AcceptChanges();
                            string callid = dr["id"].ToString();
                            if (htActiveCalls.ContainsKey(callid))
                            {
                                (htActiveCalls[callid] as CA.CallControl.CCallControl).UpdateCallFor();
                            }
                            if (myConsole != null)
                            {
                                myConsole.UpdateCallFor(callid, groupName.Trim());
                            }
                        }
                    }
                }

                // Incoming calls get the same renaming through htIncomingCalls and
                // CCallControl_IncomingCall.
                if (CA.CallControl.CClsCallControl.dtblIncomingCall != null)
                {
                    foreach (DataRow dr in CA.CallControl.CClsCallControl.dtblIncomingCall.Rows)
                    {
                        if (dr["dcConfGroupNo"].ToString().Trim().Equals(item.GroupNo.ToString()))
                        {
                            dr["dcConfGroupName"] = groupName.Trim();
                            dr.AcceptChanges();
                            string callid = dr["id"].ToString();
                            if (htIncomingCalls.ContainsKey(callid))
                            {
                                (htIncomingCalls[callid] as CA.CallControl.CCallControl_IncomingCall).UpdateCallFor();
                            }
                            if (myConsole != null)
                            {
                                myConsole.UpdateCallFor(callid, groupName.Trim());
                            }
                        }
                    }
                }

                //Trigger Name Change
                CDataBuffer.m_ConferenceData.TriggerConfGroupStatusChanged(item.GroupNo);
            }
        }


        public void Response_GetConfGroupMemberList(ClientEngine.DataStructure.CDataStructGetListMember.GetConfGroupMemberListResult result)
        {
            // Follows the same queue rule as the group list: only a non-Continue result removes
            // the current member request and sends the next.
            if (result.reqResult != RequestCommonResult.Continue)
            {
                CDataBuffer.m_RequestManagerData.RemoveConfGroupMemberRequest();
                CDataBuffer.m_RequestManagerData.ProcessNextConfGroupMemberRequest();
            }

            if (result.reqResult == RequestCommonResult.Success)
            {
                if (result.ConfGroupMemberList != null)
                {
                    // Member data is used only while member-position checking runs. The room
                    // member list is cleared and rebuilt from every member except one whose
                    // trimmed dialing number equals strExt. Duplicates, judged by
                    // GetSelectedExt(false), are added once, and then the position wait is
                    // released.
                    if (CDataBuffer.m_ConferenceData.IsCheckingConfMemberPosition)
                    {
                        clsConferenceUser pConfGroupMember;
                        CDataBuffer.m_ConferenceData.ConferenceRoomData.ClearCurrentConfGroupMember();

                        foreach (ClientEngine.DataStructure.CDataStructGetListMember.ConfGroupMemberList item in result.ConfGroupMemberList)
                        {
                            if (!item.DialingNumber.Trim().Equals(CDataBuffer.strExt))
                            {
                                pConfGroupMember = new clsConferenceUser();              
                                pConfGroupMember.OfficePhone = item.DialingNumber;
                                pConfGroupMember.ExtensionStatus = ClientEngine.DataStructure.CDataStrucMain.LineStatus.LineUnknown;

                                if (!CDataBuffer.m_ConferenceData.ConferenceRoomData.IsCurrentConfGroupMemberExist(pConfGroupMember.GetSelectedExt(false)))
                                {
                                    CDataBuffer.m_ConferenceData.ConferenceRoomData.AddMemberToCurrentConfGroup(pConfGroupMember);
                                }
                            }

                        }

                        ResetWaitHandleForConfPosIdentification();
                    }

                    LoggerIF.CDebugLog.writeInfo("[CMain][Response_GetConfGroupMemberList] - IsCheckingConfMemberPosition Done");
                }
            }

            // Failure, NoData and a Success without a list also release the position wait, so a
            // pending identification ends without member data.
            if (result.reqResult == RequestCommonResult.Failure || result.reqResult == RequestCommonResult.NoData ||
                (result.reqResult == RequestCommonResult.Success && result.ConfGroupMemberList == null))
            {
                if (CDataBuffer.m_ConferenceData.IsCheckingConfMemberPosition)
                {
                    ResetWaitHandleForConfPosIdentification();
                }
            }
        }



        /// <summary>
        /// Every result other than Failure, including NoData, is reported to the management window
        /// as success.
        /// </summary>
        public void Response_SetConfGroupFunctionList(PBXEventArgs result)
        {
            if (result.reqResult == RequestCommonResult.Failure)
            {
                OnConfManagementWindowGroupFunctionListResult(false);
            }
            else
            {
                OnConfManagementWindowGroupFunctionListResult(true);
            }
        }

        /// <summary>
        /// On success, finds the first entry whose cosNo equals OwnExtCOSNo and copies its feature
        /// flags; IsChatDisable is true unless chatEnabled is true. When no entry matches, the
        /// flags keep their earlier values, but the whole list is still saved.
        /// </summary>
        public void Response_GetSystemDataInfoCOSSetting(ClientEngine.DataStructure.CDataStructGetListMember.GetCOSSettingListResult result)
        {
            try
            {
                if (result.reqResult == RequestCommonResult.Success)
                {
                    foreach (ClientEngine.DataStructure.CDataStructGetListMember.COSSettingList item in result.cosSettingList)
                    {
                        // Check COS exist
                        if (item.cosNo == CDataBuffer.OwnExtCOSNo)
                        {
                            CDataBuffer.IsExtSettingFeatureExist = item.managerEnabled;
                            CDataBuffer.IsICDGroupFeatureExist = item.CAICDGroupLogOutEnabled;
                            CDataBuffer.IsConfGroupCOSSettingEnabled = item.broadCastingOperationEnabled;
                            CDataBuffer.IsChatDisable = item.chatEnabled != true;
                            break;
                        }
                    }

                    // Save list
                    CDataBuffer.lstGetCOSSettingList = result.cosSettingList;
                }

                if (boAcquisitionPBXInfo)
                {
                    bool bResult = false;

                    bResult = CAProgressingBar.AcquisitionResultHandle(Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetCOSSettingList, result.reqResult, null);

                    if (!bResult)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch(System.Exception Err)
            {
                LoggerIF.CErrorLog.writeError("[CMain-Response_GetSystemDataInfoCOSSetting]" + Err.Message);
                CAProgressingBar_acquiredFail();
            }  
        }

        /// <summary>
        /// Stores the centralized VM list only on success; the acquisition step is reported for
        /// every result code.
        /// </summary>
        public void Response_GetSystemDataInfoCentralizedVM(ClientEngine.DataStructure.CDataStructGetListMember.GetCentralizedVMListResult result)
        {
            try
            {
                if (result.reqResult == RequestCommonResult.Success)
                {
                    // Store retrieve centralized vm list
                    CDataBuffer.lstGetCentralizedVMList = result.centralizedVMList;
                }

                if (boAcquisitionPBXInfo)
                {
                    bool bResult = false;

                    bResult = CAProgressingBar.AcquisitionResultHandle(Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetCentralizedVMList, result.reqResult, null);

                    if (!bResult)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (System.Exception Err)
            {
                LoggerIF.CErrorLog.writeError("[CMain-Response_GetSystemDataInfoCentralizedVM]" + Err.Message);
                CAProgressingBar_acquiredFail();
            } 
        }

        /// <summary>
        /// Stores the PBX number on success, then reports the acquisition step the same way as the
        /// other system-data responses.
        /// </summary>
        public void Response_GetSystemDataInfoPbxNumber(ClientEngine.DataStructure.CDataStructGetListMember.GetPbxNumberResult result)
        {
            try
            {
                if (result.reqResult == RequestCommonResult.Success)
                {
                    // Set PBX Number
                    CDataBuffer.PbxNumber = result.pbxNumber;
                }

                if (boAcquisitionPBXInfo)
                {
                    bool bResult = false;

                    bResult = CAProgressingBar.AcquisitionResultHandle(Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetPbxNumber, result.reqResult, null);

                    if (!bResult)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (System.Exception Err)
            {
                LoggerIF.CErrorLog.writeError("[CMain-Response_GetSystemDataInfoPbxNumber]" + Err.Message);
                CAProgressingBar_acquiredFail();
            }
        }

        /// <summary>
        /// Enhanced-feature availability is stored only on success, and the server acquisition
        /// callback receives the whole result.
        /// </summary>
        public void Response_GetCAServerLicenseInfo(ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerLicenseInfo result)
        {
            try
            {
                if (result.reqResult == RequestCommonResult.Success)
                {
                    // Set Own Enhanced Feature
                    CDataBuffer.IsEnhancedFeatureAvailable = result.enhancedFeatureAvailable;
                }

                if (boAcquisitionPBXInfo)
                {
                    bool bResult = false;

                    bResult = Login.CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(Login.CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerLicenseInfo, result.reqResult, result);

                    if (!bResult)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch(System.Exception Err)
            {
                LoggerIF.CErrorLog.writeError("[CMain-Response_GetCAServerLicenseInfo]" + Err.Message);
                //----Acquisition Fail Process------//
                CAProgressingBar_acquiredFail();
            }
        }

        public void Response_SetConfGroupFlowStatus(PBXEventArgs result)
        {
        }

        #region Event
        /// <summary>
        /// The event is not applied here. It is pushed onto m_CallEventQueue as a
        /// ConfGroupFlowEvent with a null second argument.
        /// </summary>
        public void ConfGroupFlowStatusEvent_Event(ClientEngine.DataStructure.CDataStrucPBXEvent.ConfGroupFlowStatusEvent result)
        {
            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.ConfGroupFlowEvent, null, result));
        }

        /// <summary>
        /// Applies one flow-status change. In each call table, only the first row whose group
        /// number and call id both match is updated. Incoming rows update only the console, while
        /// active rows also update their call control. Room and management data are updated
        /// afterwards whether or not a row matched, and exceptions are only logged.
        /// </summary>
        public void OnConfGroupFlowStatusEvent_Event(ClientEngine.DataStructure.CDataStrucPBXEvent.ConfGroupFlowStatusEvent result)
        {
            try
            {
                if (CA.CallControl.CClsCallControl.dtblIncomingCall != null)
                {
                    foreach (DataRow dr in CA.CallControl.CClsCallControl.dtblIncomingCall.Rows)
                    {
                        if (dr["dcConfGroupNo"].ToString().Trim().Equals(result.groupNo.ToString()) &&
                            dr["id"].ToString().Equals(result.callID.Trim()))
                        {
                            if (myConsole != null)
                            {
                                myConsole.UpdateConfGroupFlowStatus(result.callID, result.flowStatus);
                            }

                            break;
                        }
                    }
                }

                if (CA.CallControl.CClsCallControl.dtblActiveCall != null)
                {
                    foreach (DataRow dr in CA.CallControl.CClsCallControl.dtblActiveCall.Rows)
                    {
                        if (dr["dcConfGroupNo"].ToString().Trim().Equals(result.groupNo.ToString()) &&
                            dr["id"].ToString().Equals(result.callID.Trim()))
                        {
                            if (htActiveCalls.ContainsKey(result.callID))
                            {
                                (htActiveCalls[result.callID] as CA.CallControl.CCallControl).UpdateConfGroupFlowStatus(result.flowStatus);
                            }

                            if (myConsole != null)
                            {
                                myConsole.UpdateConfGroupFlowStatus(result.callID, result.flowStatus);
                            }

                            break;
                        }
                    }
                }

                UpdateConferenceRoomConfGroupFlowStatus(result);
                UpdateConfManagementConfGroupFlowStatus(result);
            }
            catch (System.Exception Err)
            {
                LoggerIF.CErrorLog.writeError("[CMain][ConfGroupFlowStatusEvent_Event] - " + Err.Message);
            }
        }

        public void Response_GetConfGroupAttendeeList(ClientEngine.DataStructure.CDataStructGetListMember.GetConfGroupAttendeeListResult result)
        {
            // After the same queue step as the other list responses, attendees whose CallID is not
            // "0000" are matched to active call rows by group number and call id. Each match gets
            // its flow status pushed to its call control and the console.
            if (result.reqResult != RequestCommonResult.Continue)
            {
                CDataBuffer.m_RequestManagerData.RemoveConfGroupAttendeeRequest();
                CDataBuffer.m_RequestManagerData.ProcessNextConfGroupAttendeeRequest();
            }

            if (result.reqResult == RequestCommonResult.Success)
            {
                if (result.ConfGroupAttendeeList != null)
                {
                    if (result.ConfGroupAttendeeList.Count != 0)
                    {
                        if (CA.CallControl.CClsCallControl.dtblActiveCall != null)
                        {
                            foreach (ClientEngine.DataStructure.CDataStructGetListMember.ConfGroupAttendee item in result.ConfGroupAttendeeList)
                            {
                                if (!item.CallID.Trim().Equals("0000"))
                                {
                                    foreach (DataRow dr in CA.CallControl.CClsCallControl.dtblActiveCall.Rows)
                                    {
                                        if (dr["dcConfGroupNo"].ToString().Trim().Equals(item.GroupNo.ToString()) &&
                                            dr["id"].ToString().Equals(item.CallID.Trim()))
                                        {
                                            if (htActiveCalls.ContainsKey(item.CallID))
                                            {
                                                (htActiveCalls[item.CallID] as CA.CallControl.CCallControl).UpdateConfGroupFlowStatus(item.confFlowStatus);
                                            }

                                            if (myConsole != null)
                                            {
                                                myConsole.UpdateConfGroupFlowStatus(item.CallID, item.confFlowStatus);
                                            }

                                            break;
                                        }
                                    }
                                }
                            }
                        }
                      
                        // Room and management data receive the whole result only when the list is
                        // non-empty, even when the active call table is null.
                        UpdateConferenceRoomConfGroupFlowStatus(result);
                        UpdateConfManagementConfGroupFlowStatus(result);
                    }
                }
            }
        }

        /// <summary>
        /// Only reports the server ID step to the server acquisition, storing nothing here; outside
        /// acquisition the call does nothing.
        /// </summary>
        public void Response_GetGenericNetworkServerID(ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerIDResult result)
        {
            if (boAcquisitionPBXInfo)
            {
                bool bResult = false;

                bResult = Login.CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(Login.CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerID, result.reqResult, result);

                if (!bResult)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
        }

        /// <summary>
        /// A null result is ignored entirely, so no acquisition step is reported for it. On success
        /// the own extension's location is kept in ownExtLocationID.
        /// </summary>
        public void Response_GetDeviceLocation(ClientEngine.DataStructure.CDataStrucPBXControl.GetDeviceLocation result)
        {
            if (result != null)
            {
                try
                {
                    if (result.reqResult == RequestCommonResult.Success)
                    {
                        ownExtLocationID = result.locationID;
                    }

                    if (boAcquisitionPBXInfo)
                    {
                        bool bResult = false;

                        bResult = CAProgressingBar.AcquisitionResultHandle(Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetDeviceLocation, result.reqResult, null);

                        if (!bResult)
                        {
                            CAProgressingBar_acquiredFail();
                        }
                    }
                 }
                 catch (System.Exception Err)
                 {
                    LoggerIF.CErrorLog.writeError(string.Format("[CMain:Response_GetDeviceLocation - ] {0}",
                            Err.Message));
                    CAProgressingBar_acquiredFail();
                }
            }
        }

        public void Response_GetNetworkInterfaceDeviceList(ClientEngine.DataStructure.CDataStructGetListMember.GetNetworkInterfaceDeviceList result)
        {
            // A null result is ignored the same way, and the acquisition step is reported for
            // every other result code.
            if (result != null)
            {
                try
                {
                    if (result.reqResult == RequestCommonResult.Success)
                    {
                        if (result.listNetworkInterfaceDevice != null)
                        {
                            // On success with a list, outsideLineLocationDic is rebuilt from
                            // scratch, grouping device numbers by location with duplicates kept.
                            // For example, devices (location 1, device 10), (1, 11) and (2, 20)
                            // give {1: [10, 11], 2: [20]}.
                            outsideLineLocationDic = new Dictionary<int, List<int>>();

                            List<ClientEngine.DataStructure.CDataStrucPBXEvent.LineStatusEventMember> statuses = new 
                                List<ClientEngine.DataStructure.CDataStrucPBXEvent.LineStatusEventMember>();
                            
                            int locationID;
                            ClientEngine.DataStructure.CDataStrucPBXEvent.LineStatusEventMember lineStatusEventMember;
                            foreach (ClientEngine.DataStructure.CDataStructGetListMember.NetworkInterfaceDevice device in result.listNetworkInterfaceDevice)
                            {
                                locationID = device.locationID;

                                if (!outsideLineLocationDic.ContainsKey(locationID))
                                {
                                    outsideLineLocationDic.Add(locationID, new List<int>());
                                }

                                outsideLineLocationDic[locationID].Add(device.deviceNumber);

                                lineStatusEventMember = new ClientEngine.DataStructure.CDataStrucPBXEvent.LineStatusEventMember();

                                lineStatusEventMember.deviceID = device.deviceNumber;
                                lineStatusEventMember.extNumber = device.coNo;
                                // A true status maps to LineNormal and false to LineOutOfService,
                                // and coNo is carried as extNumber.
                                lineStatusEventMember.lineStatusInfo = device.status ? LineStatus.LineNormal : LineStatus.LineOutOfService;

                                statuses.Add(lineStatusEventMember);
                            }

                            // All statuses go to myCA in a single OutsideLineStatus call, with
                            // true as the second argument.
                            myCA.OutsideLineStatus(statuses, true);
                        }
                    }

                    if (boAcquisitionPBXInfo)
                    {
                        bool bResult = false;

                        bResult = CAProgressingBar.AcquisitionResultHandle(Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetNetworkInterfaceDeviceList, result.reqResult, null);

                        if (!bResult)
                        {
                            CAProgressingBar_acquiredFail();
                        }
                    }
                }
                catch(System.Exception Err)
                {
                    LoggerIF.CErrorLog.writeError(string.Format("[CMain : Response_GetNetworkInterfaceDeviceList - ] {0}",
                        Err.Message));
                    CAProgressingBar_acquiredFail();
                }
            }
        }
        #endregion
        #endregion
    }
}
