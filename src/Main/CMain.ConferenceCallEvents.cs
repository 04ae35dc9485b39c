/*
 * Handles conference and broadcast call-status events for the main form by keeping the shared
 * conference buffer (CDataBuffer.m_ConferenceData) and the conference room views in step with the
 * telephony server. ServiceInitiated records the new call ID in ConferenceCallData. Originated,
 * Delivered and Established add or update the matching member of the current conference group and
 * mark it RINGING or BUSY. Failed and ConnectionCleared mark members FAILED and may clear the
 * connection. Delivered, Established, Failed and ConnectionCleared all remove the call ID again,
 * and each handler catches and logs its own exceptions. CloseAllConferenceUI closes the conference
 * windows and resets that shared state.
 */
using System;
using System.IO.Ports;

using System.Resources;


using System.Data;
using CA;
using Components;
using ClientEngine.DataStructure;
using ClientEngine;
using System.Xml.Serialization;
using CA.Main;

using Microsoft.Win32;

namespace CA.Main
{
    /// <summary>
    /// Main Form
    /// </summary>
    public partial class CMain : Components.CForm.CABaseForm
    {
        /// <summary>
        /// Appends the collector type carried by each event to m_CollectorInfo and does nothing
        /// else with it.
        /// </summary>
        private void OnGarbageCollector(object sender, CA.DataStructure.GarbageCollectorEventArgs e)
        {
            // Locks on the list object itself, so any other code that reads or changes
            // m_CollectorInfo must lock the same object to stay serialized with these adds.
            lock (m_CollectorInfo)
            {
                m_CollectorInfo.Add(e.CollectorType);
            }
        }

        #region ( Conference event )

        /// <summary>
        /// Records the initiating call ID so that the later Delivered, Established, Failed and
        /// ConnectionCleared handlers can find and remove it; the Failed and ConnectionCleared
        /// handlers branch on whether RemoveCallID still finds it.
        /// </summary>
        private void Conference_ServiceInitiatedEvent(CDataStrucCallStatusEvent.ServiceInitiatedEvent result)
        {
            // When both group numbers are zero the call belongs to no conference or broadcast
            // group, so it is ignored. Originated, Delivered and Established use the same guard;
            // Failed and ConnectionCleared do not.
            if (result.confGroupNo == 0 && result.broadcastGroupNo == 0)
            {
                return;
            }

            try
            {
                LoggerIF.CDebugLog.writeInfo("[CMain][Conference_ServiceInitiatedEvent] - Start");

                // Call IDs are trimmed wherever they are stored or looked up in this file, so keys
                // added here match the trimmed IDs that later handlers remove.
                CDataBuffer.m_ConferenceData.ConferenceCallData.AddCallID(result.initiatedConnectCallID.Trim());
                
                LoggerIF.CDebugLog.writeInfo("[CMain][Conference_ServiceInitiatedEvent] - End");
            }
            catch (Exception e)
            {
                LoggerIF.CErrorLog.writeError("[CMain][Conference_ServiceInitiatedEvent] - " + e.Message);
            }
        }

        /// <summary>
        /// Acts only when this client initiated the event's group: marks the conference started,
        /// adds or refreshes the called party as a RINGING member, and opens the conference room if
        /// it is closed.
        /// </summary>
        private void Conference_OriginatedEvent(CDataStrucCallStatusEvent.OriginatedEvent result)
        {
            if (result.confGroupNo == 0 && result.broadcastGroupNo == 0)
            {
                return;
            }

            LoggerIF.CDebugLog.writeInfo("[CMain][Conference_OriginatedEvent] - Start");

            // The conference group number wins when set: confGroupNo 5 with broadcastGroupNo 12
            // gives 5, and confGroupNo 0 with broadcastGroupNo 12 gives 12.
            int confGroupNo = (result.confGroupNo != 0) ? result.confGroupNo : result.broadcastGroupNo;

            try
            {
                // For any group other than InitiatorGroupNo nothing changes here apart from the
                // Start and End log lines.
                if (CDataBuffer.m_ConferenceData.InitiatorGroupNo == confGroupNo)
                {
                    CDataBuffer.m_ConferenceData.ConferenceStatus = CA.DataAccess.clsConferenceData.CONFSTATUS.STARTED;

                    CA.DataStructure.clsConferenceUser ConfUser = new CA.DataStructure.clsConferenceUser();
                    ConfUser.OfficePhone = result.calledDevice.Trim();
                    ConfUser.CallInfo.CallID = result.originConCallID.Trim();

                    // The caller name is looked up once and reused by whichever branch below runs.
                    string displayName = CA.CallControl.CClsCallControl.GetCallerName(ConfUser.OfficePhone, "Phone", ConfUser.CallInfo.CallID);

                    string oldExtension = string.Empty;

                    // The existence check is by the selected extension. When the member exists and
                    // oldExtension comes back non-empty, OfficePhone is replaced with it before
                    // the updates, so they act on the stored extension rather than on the event's
                    // called device.
                    if (!CDataBuffer.m_ConferenceData.ConferenceRoomData.IsCurrentConfGroupMemberExistFromConfGroupMemberList(ConfUser.GetSelectedExt(false), ref oldExtension))
                    {
                        ConfUser.DisplayName = displayName;

                        CDataBuffer.m_ConferenceData.ConferenceRoomData.AddMemberToCurrentConfGroup(ConfUser);

                        LoggerIF.CDebugLog.writeInfo("[CMain][Conference_OriginatedEvent] - Extension: " + ConfUser.OfficePhone + " - AddMember");
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(oldExtension))
                        {
                            ConfUser.OfficePhone = oldExtension;
                        }

                        // The call ID is written first; the display-name update that follows is
                        // keyed by OPERATION.CALLID, which takes the call ID just written.
                        CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallID(ConfUser, result.originConCallID.Trim());
                        CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberDisplayName(CA.DataStructure.clsConferenceUser.OPERATION.CALLID, ConfUser, displayName);

                        LoggerIF.CDebugLog.writeInfo("[CMain][Conference_OriginatedEvent] - Extension: " + ConfUser.OfficePhone + " - UpdateMember");
                    }
                    // Both branches end with the member set to RINGING by call ID, whether it was
                    // just added or already present.
                    CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallStatus(CA.DataStructure.clsConferenceUser.OPERATION.CALLID, ConfUser, CDataStrucMain.LineStatus.RINGING);

                    // The room is opened only when IsConfRoomUIOpened is false, so a second
                    // originated event for the same group does not open it again.
                    if (CDataBuffer.m_ConferenceData.IsConfRoomUIOpened == false)
                    {
                        LoggerIF.CDebugLog.writeInfo("[CMain][Conference_OriginatedEvent] - Open conference room - Start");
                        OpenConferenceRoom(confGroupNo);
                        LoggerIF.CDebugLog.writeInfo("[CMain][Conference_OriginatedEvent] - Open conference room - End");
                    }
                }
            }
            catch (Exception e)
            {
                LoggerIF.CErrorLog.writeError("[CMain][Conference_OriginatedEvent] - " + e.Message);
            }

            LoggerIF.CDebugLog.writeInfo("[CMain][Conference_OriginatedEvent] - End");
        }

        private void Conference_DeliveredEvent(CDataStrucCallStatusEvent.DeliveredEvent result)
        {
            if (result.confGroupNo == 0 && result.broadcastGroupNo == 0)
            {
                return;
            }

            LoggerIF.CDebugLog.writeInfo("[CMain][Conference_DeliveredEvent] - Start");

            // Set before the group check and outside the try, so any delivered event with a group
            // number sets it, even when this group is not current or the handling below throws.
            CDataBuffer.m_ConferenceData.IsConfCallSucceed = true;

            int confGroupNo = (result.confGroupNo != 0) ? result.confGroupNo : result.broadcastGroupNo;

            try
            {
                // If current control is self and conference group equal to first conference
                // else add conference group into wait queue
                if (CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupNo == confGroupNo)
                {
                    CA.DataStructure.clsConferenceUser ConfUser = new CA.DataStructure.clsConferenceUser();
                    ConfUser.CallInfo.CallID = result.connectionCallID.Trim();
                    ConfUser.ExtensionStatus = CDataStrucMain.LineStatus.RINGING;

                    // The other party is whichever side is not this client. With strExt "201",
                    // alerting "201" and calling "305", OfficePhone becomes "305"; if another
                    // device is alerting, the called device is used.
                    if (result.alertingDevice.Trim().Equals(CDataBuffer.strExt.Trim()))
                    {
                        ConfUser.OfficePhone = result.callingDevice.Trim();
                    }
                    else
                    {
                        ConfUser.OfficePhone = result.calledDevice.Trim();
                    }

                    string displayName = CA.CallControl.CClsCallControl.GetCallerName(ConfUser.OfficePhone, "Phone", ConfUser.CallInfo.CallID);

                    // Three cases follow: a member already known by this call ID only has its name
                    // refreshed; an unknown extension is added, or passed to the kick path when
                    // the group is at its threshold; a known extension under a different call ID
                    // is reloaded, has any pending join settled, and takes the new call ID.
                    if (CDataBuffer.m_ConferenceData.ConferenceRoomData.IsCurrentConfGroupMemberExistByCallID(ConfUser.CallInfo.CallID))
                    {
                        ConfUser.DisplayName = displayName;

                        CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberDisplayName(CA.DataStructure.clsConferenceUser.OPERATION.CALLID, ConfUser, displayName);

                        LoggerIF.CDebugLog.writeInfo("[CMain][Conference_DeliveredEvent] - Extension: " + ConfUser.OfficePhone + " - UpdateMember");
                    }
                    else if (!CDataBuffer.m_ConferenceData.ConferenceRoomData.IsCurrentConfGroupMemberExist(ConfUser.GetSelectedExt(false)))
                    {
                        string strPattern = string.Empty;

                        #region ( check the feature access code )

                        // The first server with its feature flag set and a non-empty feature
                        // number that prefixes OfficePhone wins, and the loop breaks there, so
                        // list order decides. With CAServerFeatureNo "9" and OfficePhone "9123",
                        // the member becomes networkServer with PBXAccessCode "9".
                        if (CDataBuffer.g_lstOtherCAServersInfoList != null)
                        {
                            foreach (CDataStrucServerInfor.OtherCAServersInfo otherCAServer in CDataBuffer.g_lstOtherCAServersInfoList)
                            {
                                // find the outbound service device type only
                                if (otherCAServer.bCAServerFeatureNo && !string.IsNullOrEmpty(otherCAServer.CAServerFeatureNo))
                                {
                                    if (ConfUser.OfficePhone.StartsWith(otherCAServer.CAServerFeatureNo))
                                    {
                                        ConfUser.ServerType = CDataStrucServerInfor.serverType.networkServer;
                                        ConfUser.PBXAccessCode = otherCAServer.CAServerFeatureNo.Trim();
                                        break;
                                    }
                                }
                            }
                        }

                        #endregion
                     
                        // Any member first seen on a delivered event is recorded as INCOMING,
                        // whichever side placed the call.
                        ConfUser.CallFlowType = CA.DataStructure.clsConferenceUser.CALLFLOWTYPE.INCOMING;
                        ConfUser.DisplayName = displayName;

                        //create new member in current confgrp
                        //check max and if reach, will create request to kick inactive member
                        int iConfYesNo = (CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupMode == CDataStrucMain.GroupCallMode.CONFERENCE) ? 31 : 7;

                        // Because the test is >=, a CONFERENCE group holding 31 members sends the
                        // newcomer to KickInactiveConferenceRoomMember instead of adding it, while
                        // 30 members lets it be added directly.
                        if (CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupMemberCount >= iConfYesNo)
                        {
                            LoggerIF.CDebugLog.writeInfo("[CMain][Conference_DeliveredEvent] - KickInactiveConferenceRoomMember");
                            KickInactiveConferenceRoomMember(ConfUser);
                        }
                        else
                        {
                            CDataBuffer.m_ConferenceData.ConferenceRoomData.AddMemberToCurrentConfGroup(ConfUser);
                        }
                        LoggerIF.CDebugLog.writeInfo("[CMain][Conference_DeliveredEvent] - Extension: " + ConfUser.OfficePhone + " - AddMember");
                    }
                    else
                    {
                        // Fills ConfUser from the stored member found by extension, so RequestType
                        // and the other stored fields are known before the join check below.
                        CDataBuffer.m_ConferenceData.ConferenceRoomData.GetCurrentConfGroupMemberByExtension(ConfUser);

                        // if current request type is join (someone join when i am still ringing)
                        // will remove from join queue and cancel the other person request
                        if (ConfUser.RequestType == CA.DataStructure.clsConferenceUser.REQUESTTYPE.JOIN)
                        {
                            // Reset to NORMAL with OK before the update at the end of this branch,
                            // so the stored member no longer shows as a join request.
                            ConfUser.RequestType = CA.DataStructure.clsConferenceUser.REQUESTTYPE.NORMAL;
                            ConfUser.RequestOperation = CA.DataStructure.clsConferenceUser.REQUEST_OPER.OK;
                            RemoveConferenceRoomRingingTimer(ConfUser);
                            // The join request is cancelled by extension only after the ringing
                            // timer for this member has been removed.
                            CancelJoinRequestByInitiator(ConfUser.OfficePhone);
                        }

                        // The event's call ID and name are written after the fetch so the stored
                        // member is updated under the new connection's call ID.
                        ConfUser.CallInfo.CallID = result.connectionCallID.Trim();
                        ConfUser.DisplayName = displayName;

                        // This update is keyed by PRIORITYNO, unlike the CALLID-keyed updates
                        // elsewhere, so it still finds the member while its stored call ID differs
                        // from the event's.
                        CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMember(CA.DataStructure.clsConferenceUser.OPERATION.PRIORITYNO, ConfUser);

                        LoggerIF.CDebugLog.writeInfo("[CMain][Conference_DeliveredEvent] - Extension: " + ConfUser.OfficePhone + " - UpdateMember");
                    }

                    // The room view is refreshed only when the RINGING status update reports
                    // success.
                    if (CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallStatus(CA.DataStructure.clsConferenceUser.OPERATION.CALLID, ConfUser, CDataStrucMain.LineStatus.RINGING))
                    {
                        UpdateConferenceRoomMemberStatus(ConfUser);
                    }
                }
                else
                {
                    // Add new conf group
                    CDataBuffer.m_RequestManagerData.AddConfGroupRequest(confGroupNo);
                }
            }
            catch (Exception e)
            {
                LoggerIF.CErrorLog.writeError("[CMain][Conference_DeliveredEvent] - " + e.Message);
            }

            // Outside the try, so the call ID is removed from the pending list even when the
            // handling above threw.
            CDataBuffer.m_ConferenceData.ConferenceCallData.RemoveCallID(result.connectionCallID.Trim());

            LoggerIF.CDebugLog.writeInfo("[CMain][Conference_DeliveredEvent] - End");
        }

        /// <summary>
        /// Marks the answered party BUSY in the current group, copies network and active-call
        /// details onto it, sets its flow status from the group mode, and refreshes and focuses the
        /// room.
        /// </summary>
        private void Conference_EstablishedEvent(CDataStrucCallStatusEvent.EstablishedEvent result)
        {
            if (result.confGroupNo == 0 && result.broadcastGroupNo == 0)
            {
                return;
            }

            LoggerIF.CDebugLog.writeInfo("[CMain][Conference_EstablishedEvent] - Start");

            int confGroupNo = (result.confGroupNo != 0) ? result.confGroupNo : result.broadcastGroupNo;

            try
            {
                // If current control is self and conference group equal to first conference
                // else add conference group into wait queue
                if (CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupNo == confGroupNo)
                {
                    // IsCreatedNewMember decides whether the caller name is fetched after the BUSY
                    // update; IsCallIn decides whether the stored call flow is forced to INCOMING.
                    bool IsCreatedNewMember = false;
                    bool IsCallIn = false;

                    CA.DataStructure.clsConferenceUser ConfUser = new CA.DataStructure.clsConferenceUser();
                    ConfUser.CallInfo.CallID = result.establishConnectCallID.Trim();
                    ConfUser.ExtensionStatus = CDataStrucMain.LineStatus.BUSY;

                    // When this client answered, the other party is the calling device and the
                    // call counts as incoming; otherwise the called device is taken and the flow
                    // is left as stored.
                    if (result.answeringDevice.Trim().Equals(CDataBuffer.strExt.Trim()))
                    {
                        ConfUser.OfficePhone = result.callingDevice.Trim();
                        IsCallIn = true;
                    }
                    else
                    {
                        ConfUser.OfficePhone = result.calledDevice.Trim();
                    }

                    // Network devices are copied only when non-empty, so blank values leave the
                    // member's defaults in place.
                    if (!string.IsNullOrEmpty(result.networkCallingDevice.Trim()))
                    {
                        ConfUser.CallInfo.NetworkCallingDevice = result.networkCallingDevice.Trim();
                    }

                    if (!string.IsNullOrEmpty(result.networkCalledDevice.Trim()))
                    {
                        ConfUser.CallInfo.NetworkCalledDevice = result.networkCalledDevice.Trim();
                    }

                    // Rows.Find searches the active-call table by its primary key. Each column
                    // read below has its own try, so one failing read does not stop the others,
                    // and all of them are skipped when no row is found.
                    DataRow dr = CA.CallControl.CClsCallControl.dtblActiveCall.Rows.Find(result.establishConnectCallID.Trim());

                    if (dr != null)
                    {
                        try
                        {
                            ConfUser.DirectIn = dr["dcDDIName"].ToString();
                        }
                        catch (Exception e)
                        {
                            LoggerIF.CErrorLog.writeError("[CMain][Conference_EstablishedEvent] - " + e.Message);
                        }

                        // Zero means no associated device. When both associated devices are
                        // non-zero, the calling-device lookup runs second and its result replaces
                        // the called-device one in OutsideLine.
                        if (result.associatedCalledDevice != 0)
                        {
                            try
                            {
                                ConfUser.OutsideLine = CA.CallControl.CClsCallControl.GetCOLineInfo(result.associatedCalledDevice.ToString(), true);
                            }
                            catch (Exception e)
                            {
                                LoggerIF.CErrorLog.writeError("[CMain][Conference_EstablishedEvent] - " + e.Message);
                            }
                        }

                        if (result.associatedCallingDevice != 0)
                        {
                            try
                            {
                                ConfUser.OutsideLine = CA.CallControl.CClsCallControl.GetCOLineInfo(result.associatedCallingDevice.ToString(), true);
                            }
                            catch (Exception e)
                            {
                                LoggerIF.CErrorLog.writeError("[CMain][Conference_EstablishedEvent] - " + e.Message);
                            }
                        }

                        try
                        {
                            ConfUser.CallFor = dr["dcCallfor"].ToString();
                        }
                        catch (Exception e)
                        {
                            LoggerIF.CErrorLog.writeError("[CMain][Conference_EstablishedEvent] - " + e.Message);
                        }
                    }

                    // The same three cases as in the delivered handler: known call ID, unknown
                    // extension, or known extension under another call ID.
                    if (CDataBuffer.m_ConferenceData.ConferenceRoomData.IsCurrentConfGroupMemberExistByCallID(ConfUser.CallInfo.CallID))
                    {
                        if (IsCallIn == true)
                        {
                            ConfUser.CallFlowType = CA.DataStructure.clsConferenceUser.CALLFLOWTYPE.INCOMING;

                            CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallFlowType(CA.DataStructure.clsConferenceUser.OPERATION.CALLID, result.establishConnectCallID.Trim(), ConfUser.CallFlowType);
                        }

                        CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberNetworkInfo(CA.DataStructure.clsConferenceUser.OPERATION.CALLID, result.establishConnectCallID.Trim(), ConfUser);

                        LoggerIF.CDebugLog.writeInfo("[CMain][Conference_EstablishedEvent] - Extension: " + ConfUser.OfficePhone + " - UpdateMember 1");
                    }
                    else if (!CDataBuffer.m_ConferenceData.ConferenceRoomData.IsCurrentConfGroupMemberExist(ConfUser.GetSelectedExt(false)))
                    {
                        string strPattern = string.Empty;

                        #region ( check the feature access code )

                        if (CDataBuffer.g_lstOtherCAServersInfoList != null)
                        {
                            foreach (CDataStrucServerInfor.OtherCAServersInfo otherCAServer in CDataBuffer.g_lstOtherCAServersInfoList)
                            {
                                // find the outbound service device type only
                                if (otherCAServer.bCAServerFeatureNo && !string.IsNullOrEmpty(otherCAServer.CAServerFeatureNo))
                                {
                                    if (ConfUser.OfficePhone.StartsWith(otherCAServer.CAServerFeatureNo))
                                    {
                                        ConfUser.ServerType = CDataStrucServerInfor.serverType.networkServer;
                                        ConfUser.PBXAccessCode = otherCAServer.CAServerFeatureNo.Trim();
                                        ConfUser.OfficePhone.Substring(otherCAServer.CAServerFeatureNo.Trim().Length);
                                        break;
                                    }
                                }
                            }
                        }

                        #endregion

                        if (ConfUser.ServerType == CDataStrucServerInfor.serverType.ownServer)
                        {
                            string dstDigit = ConfUser.OfficePhone;
                        }

                        // Marked so the caller name is fetched once the BUSY update below
                        // succeeds.
                        IsCreatedNewMember = true;
                        ConfUser.CallFlowType = CA.DataStructure.clsConferenceUser.CALLFLOWTYPE.INCOMING;

                        //create new member in current confgrp
                        //check max and if reach, will create request to kick inactive member
                        int iConfYesNo = (CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupMode == CDataStrucMain.GroupCallMode.CONFERENCE) ? 31 : 7;

                        // Same threshold as in the delivered handler: at 31 members in CONFERENCE
                        // mode, or 7 otherwise, the new member goes to the kick path.
                        if (CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupMemberCount >= iConfYesNo)
                        {
                            KickInactiveConferenceRoomMember(ConfUser);
                        }
                        else
                        {
                            CDataBuffer.m_ConferenceData.ConferenceRoomData.AddMemberToCurrentConfGroup(ConfUser);
                        }
                        LoggerIF.CDebugLog.writeInfo("[CMain][Conference_EstablishedEvent] - Extension: " + ConfUser.OfficePhone + " - AddMember");
                    }
                    else
                    {
                        // A member found by its raw OfficePhone takes the event's call ID and
                        // counts as new, so its name is refreshed later; otherwise only flow type
                        // and network info are updated.
                        if (CDataBuffer.m_ConferenceData.ConferenceRoomData.IsCurrentConfGroupMemberExist(ConfUser.OfficePhone))
                        {
                            CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallID(ConfUser, result.establishConnectCallID.Trim());

                            IsCreatedNewMember = true;
                        }

                        if (IsCallIn == true)
                        {
                            ConfUser.CallFlowType = CA.DataStructure.clsConferenceUser.CALLFLOWTYPE.INCOMING;

                            CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallFlowType(CA.DataStructure.clsConferenceUser.OPERATION.CALLID, result.establishConnectCallID.Trim(), ConfUser.CallFlowType);
                        }

                        CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberNetworkInfo(CA.DataStructure.clsConferenceUser.OPERATION.CALLID, result.establishConnectCallID.Trim(), ConfUser);

                        LoggerIF.CDebugLog.writeInfo("[CMain][Conference_EstablishedEvent] - Extension: " + ConfUser.OfficePhone + " - UpdateMember 2");
                    }

                    // CONFERENCE groups get FLOW status and every other mode gets HOLD; the
                    // initial HOLD is replaced in both branches.
                    CDataStrucMain.ConfFlowStatus FlowStatus = CDataStrucMain.ConfFlowStatus.HOLD;

                    if (CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupMode == CDataStrucMain.GroupCallMode.CONFERENCE)
                    {
                        FlowStatus = CDataStrucMain.ConfFlowStatus.FLOW;
                    }
                    else
                    {
                        FlowStatus = CDataStrucMain.ConfFlowStatus.HOLD;
                    }

                    CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberFlowStatus(CA.DataStructure.clsConferenceUser.OPERATION.CALLID, result.establishConnectCallID.Trim(), FlowStatus);

                    // The ringing timer is removed and the view refreshed only when the BUSY
                    // update succeeds; only then is the caller name fetched for a new member.
                    if (CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallStatus(CA.DataStructure.clsConferenceUser.OPERATION.CALLID, ConfUser, CDataStrucMain.LineStatus.BUSY))
                    {
                        RemoveConferenceRoomRingingTimer(ConfUser);
                        UpdateConferenceRoomMemberStatus(ConfUser);

                        if (IsCreatedNewMember == true)
                        {
                            ConfUser.DisplayName = CA.CallControl.CClsCallControl.GetCallerName(ConfUser.OfficePhone, "Phone", ConfUser.CallInfo.CallID);

                            CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberDisplayName(CA.DataStructure.clsConferenceUser.OPERATION.CALLID, ConfUser, ConfUser.DisplayName);
                        }
                    }

                    // Fires the EXECUTETIMER room event with no payload after every established
                    // event for the current group, whether or not the status update succeeded.
                    CDataBuffer.m_ConferenceData.TriggerOnConfRoomEvents(CA.DataStructure.ConfRoomStruct2.EVENTTYPE.EXECUTETIMER, null);

                    // Focuses the room on the member's phone, which may have been stripped to the
                    // stored extension above.
                    FocusOnConferenceRoom(ConfUser.OfficePhone);
                }
            }
            catch (Exception e)
            {
                LoggerIF.CErrorLog.writeError("[CMain][Conference_EstablishedEvent] - " + e.Message);
            }

            // Outside the try, so the established call ID leaves the pending list even when the
            // handling threw.
            CDataBuffer.m_ConferenceData.ConferenceCallData.RemoveCallID(result.establishConnectCallID.Trim());

            LoggerIF.CDebugLog.writeInfo("[CMain][Conference_EstablishedEvent] - End");
        }

        /// <summary>
        /// Two paths: while this client is the initiator of a group (InitiatorGroupNo &gt; 0) the
        /// failed member is updated and reported; otherwise only a still-pending call ID from
        /// ServiceInitiated gets handled.
        /// </summary>
        private void Conference_FailedEvent(CDataStrucCallStatusEvent.FailedEvent result)
        {
            LoggerIF.CDebugLog.writeInfo("[CMain][Conference_FailedEvent] - Start");

            try
            {
                if (CDataBuffer.m_ConferenceData.InitiatorGroupNo > 0)
                {
                    LoggerIF.CDebugLog.writeInfo("[CMain][Conference_FailedEvent] - InitiatorGroupNo > 0");

                    string eventPhone = string.Empty;

                    CA.DataStructure.clsConferenceUser ConfUser = new CA.DataStructure.clsConferenceUser();
                    // The other party is the calling device when the called device equals this
                    // client's extension, else the called device; eventPhone keeps that value for
                    // the name lookup below.
                    eventPhone = ConfUser.OfficePhone = ((result.calledDevice.Trim().Equals(CDataBuffer.strExt)) ? result.callingDeive : result.calledDevice);

                    ConfUser.CallInfo.EventCause = result.eventCause;
                    ConfUser.CallInfo.CallID = result.failedConnectCallID.Trim();

                    // The caller name is fetched only when the member is found by call ID and has
                    // none stored.
                    if (CDataBuffer.m_ConferenceData.ConferenceRoomData.GetCurrentConfGroupMemberByCallID(ConfUser))
                    {
                        if (String.IsNullOrEmpty(ConfUser.DisplayName))
                        {
                            ConfUser.DisplayName = CA.CallControl.CClsCallControl.GetCallerName(eventPhone, "Phone", ConfUser.CallInfo.CallID);
                            CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberDisplayName(CA.DataStructure.clsConferenceUser.OPERATION.CALLID, ConfUser, ConfUser.DisplayName);
                        }
                    }

                    // The FAILED status update is attempted whether or not the member was found
                    // above.
                    CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallStatus(CA.DataStructure.clsConferenceUser.OPERATION.CALLID, ConfUser, CDataStrucMain.LineStatus.FAILED);

                    // Only these four causes, with a non-empty call ID, clear the connection from
                    // this client's extension here; the request ID is kept only when
                    // ClearConnection returns true.
                    switch (result.eventCause)
                    {
                        case CDataStrucCallStatusEvent.EventCause.BUSY:
                        case CDataStrucCallStatusEvent.EventCause.NOTREGISTER:
                        case CDataStrucCallStatusEvent.EventCause.FACILITYREJECTED:
                        case CDataStrucCallStatusEvent.EventCause.INTERNALERROR:
                            if (!string.IsNullOrEmpty(result.failedConnectCallID.Trim()))
                            {
                                int iReqID = 0;

                                if (CA.CallControl.CClsCallControl.clientEngine.ClearConnection(CDataBuffer.strExt.Trim(), 0, result.failedConnectCallID.Trim(), ref iReqID))
                                {
                                    CDataBuffer.m_ConferenceData.ConferenceCallData.AddClearConnectionReqID(iReqID);
                                }
                            }
                            break;
                    }

                    LoggerIF.CDebugLog.writeInfo("[CMain][Conference_FailedEvent] - Extension: " + ConfUser.OfficePhone + " - UpdateMember");
                    // The failure is reported to the room before the call ID is dropped from the
                    // pending list.
                    OnConferenceRoomFailedEvent(ConfUser);
                    CDataBuffer.m_ConferenceData.ConferenceCallData.RemoveCallID(result.failedConnectCallID.Trim());
                }
                // event arrives but no matched callid in conference buffer
                else if (CDataBuffer.m_ConferenceData.ConferenceCallData.RemoveCallID(result.failedConnectCallID.Trim()))
                {
                    switch (result.eventCause)
                    {
                        // is self, no feedback <event>
                        // do nothing
                        case CDataStrucCallStatusEvent.EventCause.SELFCALLNOTALLOWED:
                        case CDataStrucCallStatusEvent.EventCause.CANNOTGHOLDINGCONFERENCE:
                        case CDataStrucCallStatusEvent.EventCause.CONTROLINITIATORDROPACONFCALL:
                            break;
                        default:
                            if (!string.IsNullOrEmpty(result.failedConnectCallID.Trim()))
                            {
                                // conference cancellation --> someone terminate the call in all conference member
                                // joining --> hang up all member , leaving 1 member active
                                // if conference, it may need to tell other member left
                                if (!CDataBuffer.m_ConferenceData.IsShowConfFailed)
                                {
                                    int iReqID = 0;

                                    if (CA.CallControl.CClsCallControl.clientEngine.ClearConnection(CDataBuffer.strExt.Trim(), 0, result.failedConnectCallID.Trim(), ref iReqID))
                                    {
                                        CDataBuffer.m_ConferenceData.ConferenceCallData.AddClearConnectionReqID(iReqID);
                                    }
                                }

                                // A BUSY failure with an empty called device stores the raw call
                                // ID as HangupCallIDWithNoMemberAnswer for the call-control side.
                                if (string.IsNullOrEmpty(result.calledDevice.Trim()) && result.eventCause == CDataStrucCallStatusEvent.EventCause.BUSY)
                                {
                                    CA.CallControl.CClsCallControl.ConfCallData.HangupCallIDWithNoMemberAnswer = result.failedConnectCallID;
                                }
                            }

                            break;

                    }
                }
            }
            catch (Exception e)
            {
                LoggerIF.CErrorLog.writeError("[CMain][Conference_FailedEvent] - " + e.Message);
            }

            LoggerIF.CDebugLog.writeInfo("[CMain][Conference_FailedEvent] - End");
        }

        /// <summary>
        /// Marks the dropped member FAILED, finishes a pending shutdown step, refreshes the room
        /// for connections no longer pending, and rechecks the unmute limit.
        /// </summary>
        private void Conference_ConnectionClearedEvent(CDataStrucCallStatusEvent.ConnectionClearedEvent result)
        {
            LoggerIF.CDebugLog.writeInfo("[CMain][Conference_ConnectionClearedEvent] - Start");

            try
            {
                #region ( print message when conf member failed redial/transfer/routing/forwarding/handoffto(forwarding only) but extension busy )

                // Runs for every cleared connection, before the initiator check: a pending
                // initiator call flag is reset and the management view gets a delayed refresh.
                if (CDataBuffer.m_ConferenceData.IsInitiatorMakeConfCall)
                {
                    CDataBuffer.m_ConferenceData.ResetInitiatorMakeConfCall();
                    UpdateConferenceManagementOperation(CA.DataStructure.ConfManagementStruct3.EVENTTYPE.DELAYREFRESH, null);
                }

                #endregion

                if (CDataBuffer.m_ConferenceData.InitiatorGroupNo > 0)
                {
                    LoggerIF.CDebugLog.writeInfo("[CMain][Conference_ConnectionClearedEvent] - InitiatorGroupNo > 0");

                    // The first cleared connection seen while the shutdown sequence is STARTING
                    // moves it to DONE.
                    if (CDataBuffer.m_ConferenceData.ShutdownState == CA.DataAccess.clsConferenceData.SHUTDOWNSEQ.STARTING)
                    {
                        CDataBuffer.m_ConferenceData.ShutdownState = CA.DataAccess.clsConferenceData.SHUTDOWNSEQ.DONE;
                    }

                    CA.DataStructure.clsConferenceUser ConfUser = new CA.DataStructure.clsConferenceUser();
                    ConfUser.CallInfo.CallID = result.dropCallID.Trim();

                    // The member is looked up by the dropped call ID; when none matches, only a
                    // log line with the current member count is written before the status update.
                    if (CDataBuffer.m_ConferenceData.ConferenceRoomData.GetCurrentConfGroupMemberByCallID(ConfUser))
                    {
                        if (String.IsNullOrEmpty(ConfUser.DisplayName))
                        {
                            ConfUser.DisplayName = CA.CallControl.CClsCallControl.GetCallerName(ConfUser.OfficePhone, "Phone", ConfUser.CallInfo.CallID);
                            CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberDisplayName(CA.DataStructure.clsConferenceUser.OPERATION.CALLID, ConfUser, ConfUser.DisplayName);
                        }
                    }
                    else
                    {
                        LoggerIF.CDebugLog.writeInfo("[CMain][Conference_ConnectionClearedEvent] - Extension Not Found - " + ConfUser.CallInfo.CallID + ", Total Member - " + CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupMemberCount.ToString());
                    }

                    CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallStatus(CA.DataStructure.clsConferenceUser.OPERATION.CALLID, ConfUser, CDataStrucMain.LineStatus.FAILED);

                    // The room view is refreshed only when the call ID was not still pending; for
                    // a pending ID the removal is the only further step.
                    if (!CDataBuffer.m_ConferenceData.ConferenceCallData.RemoveCallID(result.dropCallID.Trim()))
                    {
                        UpdateConferenceRoomMemberStatus(ConfUser);
                    }

                    // Rechecked after each cleared connection, whether or not the member was
                    // found.
                    CheckIsReachMaximumUnmute();

                    LoggerIF.CDebugLog.writeInfo("[CMain][Conference_ConnectionClearedEvent] - Extension: " + ConfUser.OfficePhone + " - UpdateMember");
                }
            }
            catch (Exception e)
            {
                LoggerIF.CErrorLog.writeError("[CMain][Conference_ConnectionClearedEvent] - " + e.Message);
            }

            LoggerIF.CDebugLog.writeInfo("[CMain][Conference_ConnectionClearedEvent] - End");
        }

        #endregion

        #region ( Common function )

        /// <summary>
        /// Closes every conference window, then resets the conference counters, lists and buffers.
        /// </summary>
        private void CloseAllConferenceUI()
        {
            LoggerIF.CDebugLog.writeInfo("[CMain][CloseAllConferenceUI]");

            // All three windows are closed with true before any data is reset, so they are not
            // left showing state that is about to be cleared.
            CloseConferenceManagement(true);
            CloseConferenceRoom(true);
            CloseConferenceRoomEdit(true);

            // Reset conference data
            m_IsRequestCALoginStateFromConf = false;
            m_IsRequestCAIPAddressFromConf = false;
            m_ConfCount = 0;
            // Join and invite info and the IP list are cleared, along with the counter and request
            // flags above, so the next conference starts empty.
            m_JoinInviteInfo.Clear();
            m_ConfIPList.Clear();
            CDataBuffer.m_ConferenceData.ConferenceMonitorData.ClearMonitor();
            // Call, conference and request-manager buffers are reset through the same
            // LANDisconnected path used for a lost connection.
            CDataBuffer.m_ConferenceData.ConferenceCallData.LANDisconnected();

            CDataBuffer.m_ConferenceData.LANDisconnected();
            CDataBuffer.m_RequestManagerData.LANDisconnected();
        }

        #endregion
    }
}
