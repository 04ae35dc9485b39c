/*
 * Handles the client engine's replies to PBX list and status requests made while PBX information
 * is acquired. Most handlers follow one path: on a SUCCESS result they store the returned list in
 * shared buffers (CDataBuffer or GlobalData.CAcqInfo), then, while boAcquisitionPBXInfo is set,
 * pass the result code to CAProgressingBar.AcquisitionResultHandle and call
 * CAProgressingBar_acquiredFail when it returns false or an exception is caught. The group member
 * handlers share callBackCount and boCallBackFail to tally non-success replies. The speed dial
 * handler pages through results itself using m_speedDialCounter. Door phone, external sensor and
 * SVM replies from a network server go to CAcqInfoFrmNetwork, and the time service and ICD group
 * replies start the next acquisition step themselves.
 */
namespace CA.Main
{
    using CA.Login;
    using ClientEngine.Controller;
    using ClientEngine.DataStructure;
    using Components;
    using Components.CForm;
    using LoggerIF;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class CMain : CABaseForm
    {
        #region Response_StartMonitor
        /// <summary>
        /// Reports the StartMonitor step to the progress bar only while PBX acquisition is running;
        /// outside acquisition the result is ignored. It stores nothing.
        /// </summary>
        public void Response_StartMonitor(CDataStrucPBXControl.StartMonitor result)
        {
            try
            {
                //-- Set Pocessing Bar Visible while Updating Information

                if (boAcquisitionPBXInfo)
                {
                    bool boResult = false;

                    CDataStrucMain.RequestCommonResult callBackResult = result.reqResult;

                    // A NONE reply is promoted before reporting, so AcquisitionResultHandle sees
                    // the step as successful instead of as a pending or failed step.
                    if (callBackResult == CDataStrucMain.RequestCommonResult.NONE)
                    {
                        callBackResult = CDataStrucMain.RequestCommonResult.SUCCESS; // then result.strResult of the callback is set to Success. So overwritten.
                    }
                    
                    boResult = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.StartMonitor, callBackResult);

                    if (!boResult)
                    {
                        // A false result from the progress handler ends the acquisition through
                        // the shared failure path.
                        CAProgressingBar_acquiredFail();
                    }
                }


            }
            catch (Exception ex)
            {
                // Any exception here is logged with its message and treated as a failed
                // acquisition, the same handling most handlers in this class use.
                CErrorLog.writeError("[CMain : StartMonitor - crash]" + ex.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }
        #endregion StartMonitor

        #region Response_StopMonitor
        /// <summary>
        /// Stop monitor replies need no buffer or progress update, so the result is dropped.
        /// </summary>
        public void Response_StopMonitor(CDataStrucPBXControl.StopMonitor result)
        {
            return;
        }
        #endregion StopMonitor

        #region Response_GetIncomingGroupList
        /// <summary>
        /// Merges incoming group entries into GlobalData.CAcqInfo.IncomingGroupDictionary, keyed by
        /// extNumber, then reports progress under the GetSystemInformation step with the raw result
        /// code, so a failed reply still reaches the progress handler.
        /// </summary>
        public void Response_GetIncomingGroupList(CDataStructGetListMember.GetIncomingGroupList result)
        {
            try
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
                {
                    if (result.listIncomingGroupList != null)
                    {
                        // The dictionary is created on the first successful reply and reused
                        // afterwards, so entries from earlier replies stay in place.
                        if (GlobalData.CAcqInfo.IncomingGroupDictionary == null)
                        {
                            GlobalData.CAcqInfo.IncomingGroupDictionary = new Dictionary<string, CDataStructGetListMember.IncomingGroupList>();
                        }
                        foreach (CDataStructGetListMember.IncomingGroupList incomingGroupList in result.listIncomingGroupList)
                        {
                            // The indexer replaces an existing key instead of throwing as Add
                            // would; two entries with extNumber "101" leave only the later one
                            // stored.
                            GlobalData.CAcqInfo.IncomingGroupDictionary[incomingGroupList.extNumber] = incomingGroupList;
                        }
                    }
                }

                //-- Set Pocessing Bar Visible while Updating Information
                {
                    if (boAcquisitionPBXInfo)
                    {
                        bool boResult = false;
                        // This handler has no dedicated step id and reports under
                        // GetSystemInformation, as the VM group, broadcast group, park, paging,
                        // external pager, door phone, sensor and SVM list handlers also do.
                        boResult = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult);

                        if (!boResult)
                        {
                            CAProgressingBar_acquiredFail();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain-Response_GetIncomingGroupList - crash]" + ex.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }
        #endregion GetIncomingGroupList

        #region Response_GetIncomingGroupMember
        /// <summary>
        /// Groups incoming group members by extension: each reply adds its members'
        /// groupDeviceNumber values to the list stored under their extNumber in
        /// IncomingGroupMemberDictionary, while non-success replies are tallied in callBackCount
        /// and an ERROR sets boCallBackFail.
        /// </summary>
        public void Response_GetIncomingGroupMember(CDataStructGetListMember.GetIncomingGroupMember result)
        {
            try
            {

                // Only non-success replies are counted. For replies NONE, ERROR, ERROR,
                // callBackCount rises to 3 and boCallBackFail is true after the second.
                if (result.reqResult != CDataStrucMain.RequestCommonResult.SUCCESS)
                {
                    //-- [Start] Progressing Bar 保留 CallBack 回來的次數
                    callBackCount++;
                    //-- [ End ]

                    if (result.reqResult == CDataStrucMain.RequestCommonResult.ERROR)
                    {
                        boCallBackFail = true;
                        CErrorLog.writeError("[CMain : Response_GetIncomingGroupMember - API return fail");
                    }
                }


                // Members are stored only on SUCCESS with a non-null list; other replies go
                // straight to the tally check and progress report.
                if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS && result.listIncomingGroupMember != null)
                {
                    //-- [Start] Progressing Bar Update Process Bar 畫面
                    CAProgressingBar.updateLabel("Retrieving Incoming Group Member");
                    //-- [ End ]

                    if (GlobalData.CAcqInfo.IncomingGroupMemberDictionary != null)
                    {
                        // This handler never creates the member dictionary, so members are stored
                        // only if it was created before this reply.
                        foreach (CDataStructGetListMember.IncomingGroupMember incomingGroupMember in result.listIncomingGroupMember)
                        {
                            // Members for the same extension accumulate across replies: (101, 600)
                            // then (101, 601) give "101" mapped to ["600", "601"].
                            if (GlobalData.CAcqInfo.IncomingGroupMemberDictionary.ContainsKey(incomingGroupMember.extNumber))
                            {
                                GlobalData.CAcqInfo.IncomingGroupMemberDictionary[incomingGroupMember.extNumber].Add(incomingGroupMember.groupDeviceNumber);

                            }
                            else
                            {
                                // The first member seen for an extension starts its list; later
                                // members for it take the branch above.
                                List<String> incomingGroupNumbers = new List<String>();
                                incomingGroupNumbers.Add(incomingGroupMember.groupDeviceNumber);
                                GlobalData.CAcqInfo.IncomingGroupMemberDictionary.Add(incomingGroupMember.extNumber, incomingGroupNumbers);
                                // The dictionary keeps the list; clearing the local reference does
                                // not affect the stored entry.
                                incomingGroupNumbers = null;
                            }
                        }
                    }

                    //-->> Put Log
                    CDebugLog.writeInfo("GetIncomingGroupMember API called.");

                }

                // Once the number of non-success replies equals the number of extensions in the
                // member dictionary and an ERROR was among them, the tally and flag are reset for
                // the next round and the failure is logged again.
                if (callBackCount == GlobalData.CAcqInfo.IncomingGroupMemberDictionary.Count && boCallBackFail)
                {
                    callBackCount = 0;
                    boCallBackFail = false;
                    CErrorLog.writeError("[CMain : Response_GetIncomingGroupMember - API return fail");
                }

                //-- Set Pocessing Bar Visible while Updating Information
                {
                    if (boAcquisitionPBXInfo)
                    {
                        bool boResult = false;
                        // Unlike the list handlers, members are reported under their own
                        // GetIncomingGroupMember step.
                        boResult = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetIncomingGroupMember, result.reqResult);

                        if (!boResult)
                        {
                            CAProgressingBar_acquiredFail();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions here include a failed Count read at the tally check, which sends the
                // acquisition to the failure path.
                CErrorLog.writeError("[CMain : Response_GetIncomingGroupMember-crash]" + ex.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }
        #endregion GetIncomingGroupMember

        #region Response_GetVMGroupList
        /// <summary>
        /// Stores the VM group list and reports progress under GetSystemInformation.
        /// Response_GetVMGroupMember later compares its reply tally against the count of this list.
        /// </summary>
        public void Response_GetVMGroupList(CDataStructGetListMember.GetVMGroupList result)
        {
            try
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
                {
                    if (result.listVMGroupList != null)
                    {
                        // The buffer is replaced by the reply's list, not merged. A SUCCESS reply
                        // with a null list keeps the previous buffer.
                        CDataBuffer.lstVMGroupList = result.listVMGroupList;
                    }
                }

                //-- Set Pocessing Bar Visible while Updating Information
                {
                    if (boAcquisitionPBXInfo)
                    {
                        bool boResult = false;
                        boResult = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult);

                        if (!boResult)
                        {
                            CAProgressingBar_acquiredFail();
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain : Response_GetVMGroupList- crash]" + ex.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }
        #endregion GetVMGroupList

        #region Response_GetVMGroupMember
        /// <summary>
        /// Collects VM group members from each reply into CDataBuffer.lstVMGroupMember and tallies
        /// non-success replies in the shared callBackCount and boCallBackFail.
        /// </summary>
        public void Response_GetVMGroupMember(CDataStructGetListMember.GetVMGroupMember result)
        {
            try
            {
                if (result.reqResult != CDataStrucMain.RequestCommonResult.SUCCESS)
                {
                    //-- [Start] Progressing Bar 保留 CallBack 回來的次數
                    callBackCount++;
                    //-- [ End ]

                    if (result.reqResult == CDataStrucMain.RequestCommonResult.ERROR)
                    {
                        // Unlike the incoming and broadcast member handlers, an ERROR fails the
                        // acquisition right away, before the progress handler below also sees the
                        // ERROR result.
                        boCallBackFail = true;
                        CErrorLog.writeError("[CMain : Response_GetVMGroupMember - API return fail");
                        //报错界面15 退出
                        CAProgressingBar_acquiredFail();
                    }
                }


                if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS && result.listVMGroupMember != null)
                {
                    foreach (CDataStructGetListMember.VMGroupMember vmgmem in result.listVMGroupMember)
                    {
                        // Members are appended, so the buffer grows across replies and is not
                        // cleared here.
                        CDataBuffer.lstVMGroupMember.Add(vmgmem);
                    }

                    //-->> Put Log
                    CDebugLog.writeInfo("GetVMGroupMember API called.");

                }

                // The tally is compared with the number of VM groups stored by
                // Response_GetVMGroupList, so that list must already be set when member replies
                // arrive.
                if (callBackCount == CDataBuffer.lstVMGroupList.Count && boCallBackFail)
                {
                    callBackCount = 0;
                    boCallBackFail = false;
                    CErrorLog.writeError("[CMain : Response_GetVMGroupMember - API return fail");
                }
                //-- Set Pocessing Bar Visible while Updating Information
                {
                    if (boAcquisitionPBXInfo)
                    {
                        bool boResult = false;
                        // Reported under the dedicated GetVMGroupMember step.
                        boResult = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetVMGroupMember, result.reqResult);

                        if (!boResult)
                        {
                            CAProgressingBar_acquiredFail();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain : Response_GetVMGroupMember] " + ex.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }
        #endregion GetVMGroupMember

        #region Response_GetBroadcastGroupList
        /// <summary>
        /// Replaces CDataBuffer.lstBroadcastGroupList on a SUCCESS reply with a non-null list and
        /// reports progress under GetSystemInformation. Response_GetBroadcastGroupMember compares
        /// its tally against this list's count.
        /// </summary>
        public void Response_GetBroadcastGroupList(CDataStructGetListMember.GetBroadcastGroupList result)
        {
            try
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
                {
                    if (result.listBroadcastGroupList != null)
                    {
                        CDataBuffer.lstBroadcastGroupList = result.listBroadcastGroupList;
                    }
                }

                //-- Set Pocessing Bar Visible while Updating Information
                {
                    if (boAcquisitionPBXInfo)
                    {
                        bool boResult = false;
                        boResult = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult);

                        if (!boResult)
                        {
                            CAProgressingBar_acquiredFail();
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain : Response_GetBroadcastGroupList - crash]" + ex.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }
        #endregion GetBroadcastGroupList

        #region Response_GetBroadcastGroupMember
        /// <summary>
        /// Appends broadcast group members to CDataBuffer.lstBroadcastGroupMember and tallies
        /// non-success replies. An ERROR only sets the flag and logs; the failure path is left to
        /// the progress handler.
        /// </summary>
        public void Response_GetBroadcastGroupMember(CDataStructGetListMember.GetBroadcastGroupMember result)
        {
            try
            {
                // callBackCount and boCallBackFail are shared with the incoming and VM member
                // handlers, so replies from those requests add to the same tally.
                if (result.reqResult != CDataStrucMain.RequestCommonResult.SUCCESS)
                {
                    //-- [Start] Progressing Bar 保留 CallBack 回來的次數
                    callBackCount++;
                    //-- [ End ]

                    if (result.reqResult == CDataStrucMain.RequestCommonResult.ERROR)
                    {
                        boCallBackFail = true;
                        CErrorLog.writeError("[CMain : Response_GetBroadcastGroupList - user click cancel ");

                    }
                }


                if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS && result.listBroadcastGroupMember != null)
                {
                    foreach (CDataStructGetListMember.BroadcastGroupMember broadcsgmem in result.listBroadcastGroupMember)
                    {
                        // Members accumulate across replies; nothing here clears the buffer before
                        // a new acquisition.
                        CDataBuffer.lstBroadcastGroupMember.Add(broadcsgmem);
                    }

                    //-->> Put Log
                    CDebugLog.writeInfo("GetBroadcastGroupMember API called.");

                }
                // Reset and log happen once non-success replies match the number of broadcast
                // groups stored earlier and an ERROR was seen.
                if (callBackCount == CDataBuffer.lstBroadcastGroupList.Count && boCallBackFail)
                {
                    callBackCount = 0;
                    boCallBackFail = false;
                    CErrorLog.writeError("[CMain : Response_GetBroadcastGroupList - API return fail ");
                }
                //-- Set Pocessing Bar Visible while Updating Information
                {
                    if (boAcquisitionPBXInfo)
                    {
                        bool boResult = false;
                        // Reported under the dedicated GetBroadcastGroupMember step.
                        boResult = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetBroadcastGroupMember, result.reqResult);

                        if (!boResult)
                        {
                            CAProgressingBar_acquiredFail();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain : GetBroadcastGroupMember-crash]" + ex.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }
        #endregion GetBroadcastGroupMember

        #region Response_GetParkDevice
        /// <summary>
        /// Stores the park device list from a successful reply, replacing the buffer, and reports
        /// progress under GetSystemInformation whatever the result.
        /// </summary>
        public void Response_GetParkDevice(CDataStructGetListMember.GetParkDevice result)
        {
            try
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
                {
                    if (result.listParkDevice != null)
                    {
                        CDataBuffer.lstParkDevice = result.listParkDevice;
                    }
                }

                //-- Set Pocessing Bar Visible while Updating Information
                {
                    if (boAcquisitionPBXInfo)
                    {

                        bool boResult = false;
                        boResult = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult);

                        if (!boResult)
                        {
                            CAProgressingBar_acquiredFail();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain : GetParkDevice -crash]" + ex.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }
        #endregion GetParkDevice

        #region Response_GetPagingGroup
        /// <summary>
        /// Stores the paging group list from a successful reply, replacing the buffer, and reports
        /// progress under GetSystemInformation.
        /// </summary>
        public void Response_GetPagingGroup(CDataStructGetListMember.GetPagingGroup result)
        {
            try
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
                {
                    if (result.listPagingGroup != null)
                    {
                        CDataBuffer.lstPagingGroup = result.listPagingGroup;
                    }
                }

                //-- Set Pocessing Bar Visible while Updating Information
                {
                    if (boAcquisitionPBXInfo)
                    {
                        bool boResult = false;
                        boResult = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult);

                        if (!boResult)
                        {
                            CAProgressingBar_acquiredFail();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain-Response_GetPagingGroup]" + ex.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }
        #endregion GetPagingGroup

        #region Response_GetExternalPager
        /// <summary>
        /// Stores the reply's listPagingGroup as CDataBuffer.lstExternalPager and updates the
        /// progress label, both only on SUCCESS with a non-null list.
        /// </summary>
        public void Response_GetExternalPager(CDataStructGetListMember.GetExternalPager result)
        {
            try
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS && result.listPagingGroup != null)
                {
                    CDataBuffer.lstExternalPager = result.listPagingGroup;

                    //-- [Start] Progressing Bar Update Process Bar 畫面
                    CAProgressingBar.updateLabel("Retrieving External Pager");
                    //-- [ End ]
                }

                //-- Set Pocessing Bar Visible while Updating Information
                {
                    if (boAcquisitionPBXInfo)
                    {
                        bool boResult = false;
                        // Progress is reported even when nothing was stored, passing the reply's
                        // own result code.
                        boResult = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult);

                        if (!boResult)
                        {
                            CAProgressingBar_acquiredFail();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain-GetExternalPager]" + ex.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }
        #endregion GetExternalPager

        #region Response_GetDoorphoneList
        /// <summary>
        /// Handles door phone list replies from both servers. The reply's ascId decides which
        /// acquisition owns it.
        /// </summary>
        public void Response_GetDoorphoneList(CDataStructGetListMember.GetDoorphoneList result)
        {
            try
            {
                // Network Callback
                if (result.ascId == CDataStrucServerInfor.serverType.networkServer)
                {
                    // Network server replies go to the network acquisition with the whole result
                    // and return early, so the PBX buffer and progress bar are not touched.
                    CAcqInfoFrmNetwork.GetInstance.ProcessCANetworkAcquisitionCallBack(CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetDoorPhoneList, result.reqResult, result);
                    return;
                }
                // PBX Callback
                if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
                {
                    if (result.listDoorphoneList != null)
                    {
                        // The PBX door phone list replaces the buffer only on SUCCESS with a
                        // non-null list.
                        CDataBuffer.lstDoorphoneList = result.listDoorphoneList;
                    }
                }

                //-- Set Pocessing Bar Visible while Updating Information
                {
                    if (boAcquisitionPBXInfo)
                    {
                        bool boResult = false;
                        boResult = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult);

                        if (!boResult)
                        {
                            CAProgressingBar_acquiredFail();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain-GetDoorphoneList]" + ex.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }
        #endregion GetDoorphoneList

        #region Response_GetExternalSensorList
        /// <summary>
        /// Routes external sensor list replies the same way as door phone replies: network server
        /// replies go to the network acquisition, PBX replies fill
        /// CDataBuffer.lstExternalSensorList and advance the progress bar.
        /// </summary>
        public void Response_GetExternalSensorList(CDataStructGetListMember.GetExternalSensorList result)
        {
            try
            {
                // Network Callback
                if (result.ascId == CDataStrucServerInfor.serverType.networkServer)
                {
                    // The early return keeps network results out of the PBX buffer and step count.
                    CAcqInfoFrmNetwork.GetInstance.ProcessCANetworkAcquisitionCallBack(CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetExternalSensorList, result.reqResult, result);
                    return;
                }
                // PBX Callback
                if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
                {
                    if (result.listExternalSensorList != null)
                    {
                        CDataBuffer.lstExternalSensorList = result.listExternalSensorList;
                    }
                }

                //-- Set Pocessing Bar Visible while Updating Information
                {
                    if (boAcquisitionPBXInfo)
                    {
                        bool boResult = false;
                        boResult = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult);

                        if (!boResult)
                        {
                            CAProgressingBar_acquiredFail();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain-GetExternalSensorList]" + ex.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }
        #endregion GetExternalSensorList

        #region Response_GetSVMList
        /// <summary>
        /// Stores the SVM list. In server mode it hands a successful PBX reply to the server
        /// acquisition instead of reporting to the PBX progress bar.
        /// </summary>
        public void Response_GetSVMList(CDataStructGetListMember.GetSVMList result)
        {
            try
            {
                // Network Callback
                if (result.ascId == CDataStrucServerInfor.serverType.networkServer)
                {
                    // Network server replies are passed on whole and stop here, as in the door
                    // phone handler.
                    CAcqInfoFrmNetwork.GetInstance.ProcessCANetworkAcquisitionCallBack(CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetSVMList, result.reqResult, result);
                    return;
                }
                // PBX Callback
                if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
                {
                    if (result.listSVMList != null)
                    {
                        CDataBuffer.lstSVMList = result.listSVMList;
                    }

                    // The server acquisition continues only while PBX acquisition is running, has
                    // not been stopped by the user, and server mode is on. It is always told
                    // SUCCESS, with no payload.
                    if ((!AcqInfoFrmPBX.boStopAcqPBXInfo && boAcquisitionPBXInfo) && CDataBuffer.boIsServerMode) 
                    {
                        CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(CAcqInfoFrmServer.CAServerAcqInfoAPIList.FromAcqInforFrmPBX, CDataStrucMain.RequestCommonResult.SUCCESS, null);
                    }
                }

                // The progress report is skipped in server mode, so there the server acquisition
                // call above is the only follow-up.
                if (boAcquisitionPBXInfo && !CDataBuffer.boIsServerMode)
                {
                    bool boResult = false;
                    boResult = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult);

                    if (!boResult)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain-GetSVMList]" + ex.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }
        #endregion GetSVMList 

        #region Response_GetSystemSpeedDial
        /// <summary>
        /// Pages through the system speed dial list. Each SUCCESS reply bumps m_speedDialCounter,
        /// stores its entries, and requests the next 50 until 20 pages have arrived; the last page
        /// falls through to the progress report at the end.
        /// </summary>
        public void Response_GetSystemSpeedDial(CDataStructGetListMember.GetSystemSpeedDial result)
        {
            try
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
                {
                    // -1 marks that no page has been received yet, so the first reply counts as
                    // page 1.
                    if (m_speedDialCounter == -1)
                    {
                        m_speedDialCounter = 0;
                    }

                    // The counter is shared by tenant 0 and tenant replies and is not reset in
                    // this handler, so pages from all tenants add to the same count.
                    m_speedDialCounter = m_speedDialCounter + 1;

                    // Only tenant 0 entries with a non-empty list go into lstSystemSpeedDial.
                    // Entries whose serial number is already there update the stored entry instead
                    // of being added.
                    if ((result.listSystemSpeedDial != null) && (result.listSystemSpeedDial.Count != 0) && result.tenantNo == 0)
                    {
                        foreach (CDataStructGetListMember.SystemSpeedDial speeddial in result.listSystemSpeedDial)
                        {
                            if (!IsSpeedDialExist(speeddial.serialNumber, speeddial.registeredDigits, speeddial.speedDialName))
                            {
                                CDataBuffer.lstSystemSpeedDial.Add(speeddial);
                            }
                        }
                    }



                    // The gd event fires when the counter reaches 20 or 40, and only for tenant 0.
                    // Reaching 40 needs 20 more successful replies after the first 20.
                    if (m_speedDialCounter == 20 || m_speedDialCounter == 40)
                    {
                        if (gd != null && result.tenantNo == 0)
                        {
                            gd(this, new EventArgs());
                        }
                    }

                    if (result.tenantNo == 0)
                    {
                        if (m_speedDialCounter < 20)
                        {

                            // Requests the next page: after page 1 the offset is 1 * 50 = 50;
                            // after page 19 it is 950, so 20 pages cover offsets 0 through 999.
                            // Returning here means only the last page reaches the progress report.
                            CClientEngineClientIF.GetSystemSpeedDial(m_speedDialCounter * 50, 50);
                            return;

                        }
                    }
                    else
                    {
                        // Tenant pages are appended without duplicate checks to the per-tenant
                        // list, which is created on first use. Tenant numbers outside 1 to 8 are
                        // dropped.
                        switch (result.tenantNo)
                        {
                            case 1:
                                if (CDataBuffer.lstSpeedDialTenant1 == null)
                                {
                                    CDataBuffer.lstSpeedDialTenant1 = new List<CDataStructGetListMember.SystemSpeedDial>();
                                }
                                CDataBuffer.lstSpeedDialTenant1.AddRange(result.listSystemSpeedDial);

                                break;
                            case 2:
                                if (CDataBuffer.lstSpeedDialTenant2 == null)
                                {
                                    CDataBuffer.lstSpeedDialTenant2 = new List<CDataStructGetListMember.SystemSpeedDial>();
                                }
                                CDataBuffer.lstSpeedDialTenant2.AddRange(result.listSystemSpeedDial);
                                break;
                            case 3:
                                if (CDataBuffer.lstSpeedDialTenant3 == null)
                                {
                                    CDataBuffer.lstSpeedDialTenant3 = new List<CDataStructGetListMember.SystemSpeedDial>();
                                }
                                CDataBuffer.lstSpeedDialTenant3.AddRange(result.listSystemSpeedDial);
                                break;
                            case 4:
                                if (CDataBuffer.lstSpeedDialTenant4 == null)
                                {
                                    CDataBuffer.lstSpeedDialTenant4 = new List<CDataStructGetListMember.SystemSpeedDial>();
                                }
                                CDataBuffer.lstSpeedDialTenant4.AddRange(result.listSystemSpeedDial);
                                break;
                            case 5:
                                if (CDataBuffer.lstSpeedDialTenant5 == null)
                                {
                                    CDataBuffer.lstSpeedDialTenant5 = new List<CDataStructGetListMember.SystemSpeedDial>();
                                }
                                CDataBuffer.lstSpeedDialTenant5.AddRange(result.listSystemSpeedDial);
                                break;
                            case 6:
                                if (CDataBuffer.lstSpeedDialTenant6 == null)
                                {
                                    CDataBuffer.lstSpeedDialTenant6 = new List<CDataStructGetListMember.SystemSpeedDial>();
                                }
                                CDataBuffer.lstSpeedDialTenant6.AddRange(result.listSystemSpeedDial);
                                break;
                            case 7:
                                if (CDataBuffer.lstSpeedDialTenant7 == null)
                                {
                                    CDataBuffer.lstSpeedDialTenant7 = new List<CDataStructGetListMember.SystemSpeedDial>();
                                }
                                CDataBuffer.lstSpeedDialTenant7.AddRange(result.listSystemSpeedDial);
                                break;
                            case 8:
                                if (CDataBuffer.lstSpeedDialTenant8 == null)
                                {
                                    CDataBuffer.lstSpeedDialTenant8 = new List<CDataStructGetListMember.SystemSpeedDial>();
                                }
                                CDataBuffer.lstSpeedDialTenant8.AddRange(result.listSystemSpeedDial);
                                break;
                            default:
                                break;


                        }
                        if (m_speedDialCounter < 20)
                        {
                            // Requests the next tenant page with the same offset arithmetic as
                            // tenant 0, passing the tenant number on.
                            CClientEngineClientIF.GetSystemSpeedDial(m_speedDialCounter * 50, 50, result.tenantNo);
                            return;
                        }

                    }

                }
                else
                {
                    // A non-success reply during acquisition is reported with the result itself
                    // and returns, so the report at the end is not reached twice.
                    if (boAcquisitionPBXInfo)
                    {
                        bool boResult = false;
                        boResult = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemSpeedDial, result.reqResult, result);

                        if (!boResult)
                        {
                            CAProgressingBar_acquiredFail();
                        }
                        return;
                    }
                    else
                    {

                        // Outside acquisition a NONE reply is only logged. Any other non-success
                        // reply marks progress step 16 as failed and logs the error.
                        if (result.reqResult == CDataStrucMain.RequestCommonResult.NONE)
                        {
                            CDebugLog.writeInfo("GetSystemSpeedDial API called.");
                        }
                        else
                        {
                            //-- [Start] Progressing Bar Update Process Bar 畫面
                            AcqInfoFrmPBX.updateProgressBar(16, false);
                            //-- [ END ]
                            CErrorLog.writeError("[CMain : Response_GetSystemSpeedDial - API request fail ");
                        }

                    }
                }


                {
                    // Reached during acquisition only after the final successful page, when the
                    // counter is 20 or more, or after a failing tenant case. It passes the result
                    // so the progress handler can use its contents.
                    if (boAcquisitionPBXInfo)
                    {
                        bool boResult = false;
                        boResult = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemSpeedDial, result.reqResult, result);

                        if (!boResult)
                        {
                            CAProgressingBar_acquiredFail();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain-GetSystemSpeedDial]" + ex.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }

        /// <summary>
        /// Searches lstSystemSpeedDial for an entry with the same serial number. On a match it
        /// overwrites that entry's digits and name and returns true, so the caller does not add a
        /// duplicate.
        /// </summary>
        private bool IsSpeedDialExist(int intSerialNo, string strPhoneNo, string strSDName)
        {
            bool boResult = false;
            try
            {
                // An empty buffer can hold no match, so the method returns false and the caller
                // adds the entry.
                if (CDataBuffer.lstSystemSpeedDial.Count == 0)
                {
                    return boResult;
                }
                for (int i = 0; i < CDataBuffer.lstSystemSpeedDial.Count; i++)
                {
                    // Only the serial number decides the match. With serial 5 stored as "100"/"A",
                    // a new entry 5 with "200"/"B" rewrites the stored one to "200"/"B".
                    if (CDataBuffer.lstSystemSpeedDial[i].serialNumber.Equals(intSerialNo))
                    {
                        CDataBuffer.lstSystemSpeedDial[i].registeredDigits = strPhoneNo;
                        CDataBuffer.lstSystemSpeedDial[i].speedDialName = strSDName;
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {

                // After an exception the method returns false, so the caller adds the entry as
                // new.
                CErrorLog.writeError("[CMain - IsSpeedDialExist]" + ex.Message.ToString());
            }
            return boResult;
        }
        #endregion GetSystemSpeedDial

        #region Response_GetTimeService

        /// <summary>
        /// Stores the time service mode as text on SUCCESS. A NONE reply is what moves acquisition
        /// on, either to the next progress step or to the network server check.
        /// </summary>
        public void Response_GetTimeService(CDataStrucPBXControl.GetTimeService result)
        {
            try
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
                {
                    // The mode is kept as its string form; a SUCCESS reply does not advance the
                    // progress bar here.
                    CDataBuffer.TimeServiceMode = result.mode.ToString();
                }
                else
                {
                    if (result.reqResult == CDataStrucMain.RequestCommonResult.NONE)
                    {
                        // The NONE reply updates the label and log first, even when the user has
                        // already stopped the acquisition.
                        CAProgressingBar.updateLabel("Retrieving System Time service");
                        CDebugLog.writeInfo("GetTimeService API called.");

                        // A user stop takes priority and fails the acquisition, so no later step
                        // starts.
                        if (AcqInfoFrmPBX.boStopAcqPBXInfo)
                        {
                            CErrorLog.writeError("[CMain : Response_GetTimeService - user click cancel ");
                            CAProgressingBar_acquiredFail();
                        }
                        else if (boAcquisitionPBXInfo)
                        {
                            // Supervisor mode continues with progress step 21 marked successful;
                            // other modes go through IsNetworkServerRequired to decide the next
                            // acquisition.
                            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                            {
                                //supervisor mode : continue next step
                                AcqInfoFrmPBX.updateProgressBar(21, true);
                            }
                            else
                            {
                                IsNetworkServerRequired();
                            }
                        }

                    }
                    else
                    {
                        // Any result other than SUCCESS or NONE ends the acquisition.
                        CErrorLog.writeError("[CMain : Response_GetTimeService - API request fail ");
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (Exception ex)
            {
                // This handler logs the stack trace instead of the exception message.
                CErrorLog.writeError("[CMain-GetTimeService]" + ex.StackTrace);
                CAProgressingBar_acquiredFail();
            }
        }
        #endregion GetTimeService

        #region GetCAEnabledICDGroupList
        /// <summary>
        /// Stores the list of ICD groups enabled for the client when the reply is NONE and then
        /// moves on to the network server check. Any other result, SUCCESS included, takes the
        /// failure path.
        /// </summary>
        public void Response_GetCAEnabledICDGroupList(CDataStrucICDGroup.GetCAEnabledICDGroupList result)
        {
            try
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.NONE)
                {
                    CAProgressingBar.updateLabel("Retrieving CA ICD Group List");
                    CDebugLog.writeInfo("GetCAEnabledICDGroupList API called.");
                    // The buffer is replaced by the reply's list, whose Count is read next; a null
                    // list throws and reaches the catch, which fails the acquisition.
                    CDataBuffer.lstICDGroupEnabledList = result.enableICDGroupList;

                    // With no enabled ICD group the client closes through CAClose(true) and skips
                    // the network server check.
                    if (CDataBuffer.lstICDGroupEnabledList.Count == 0)
                    {
                        CDebugLog.writeInfo("[CMain - GetCAEnabledICDGroupList] - ICD Group is empty, CA will close");
                        CAClose(true);
                        return;
                    }
                    // The same next step that Response_GetTimeService takes outside supervisor
                    // mode.
                    IsNetworkServerRequired();
                }
                else
                {
                    CErrorLog.writeError("[CMain : Response_GetCAEnabledICDGroupList - API request fail ");
                    //login fail
                    CAProgressingBar_acquiredFail();
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain-GetCAEnabledICDGroupList]" + ex.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }
        #endregion GetCAEnabledICDGroupList

    }
}
