/*
 * Handles replies and pushed events from the client engine for the main form. Many replies also
 * report a step of the PBX information acquisition while boAcquisitionPBXInfo is set; in that case
 * a false return from the progress handler runs CAProgressingBar_acquiredFail. The other handlers
 * keep shared CDataBuffer state in step with the PBX and server, including speed dial lists,
 * parked calls, device service status and the connection state. They also drive UI pieces held on
 * myCA, myConsole and the call-back windows in htCallBack. Device call status events are not
 * handled when they arrive; they are queued on m_CallEventQueue, and OnEvent_DeviceCallStatusEvent
 * does the actual work on a result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data.SQLite;

using GlobalData.DataStructure;
using CA.CallControl;
using GlobalData;
using CA.CAConsole;
using CA.DataBase;
using CA.Login;

namespace CA.Main
{
    public partial class CMain : Components.CForm.CABaseForm
    {
        #region Client Engine 

        #region CantenantSpeedDial
        /// <summary>
        /// Adds a page of tenant system speed dial entries to the combined buffer list. During
        /// acquisition it also files each entry under its tenant's own list and reports the step as
        /// done.
        /// </summary>
        public void Response_GetAllTenantSystemSpeedDial(List<ClientEngine.DataStructure.CDataStructGetListMember.SystemSpeedDial> result)
        {
            if (result != null)
            {
                // If the combined list has not been created, nothing is added to it, but the
                // per-tenant split below still runs.
                if (CDataBuffer.g_lstAllTenantSpeedDial != null)
                {
                    CDataBuffer.g_lstAllTenantSpeedDial.AddRange(result);
                }

                // Per-tenant lists are filled only during acquisition; outside it only the
                // combined list grows.
                if (boAcquisitionPBXInfo)
                {
                    foreach (var speedDialItem in result)
                    {
                        this.AssignTenantNumber(speedDialItem);
                    }
                }
            }

            // The step is always reported as Success, even when result was null, so an empty reply
            // still moves the acquisition on. Only a false return from AcquisitionResultHandle
            // counts as failure.
            if (boAcquisitionPBXInfo)
            {
                bool BoError = false;
                BoError = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetAllTenantSystemSpeedDial,
                                                    ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.Success, null);
                if (BoError == false)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
        }

        #endregion

        #region SystemInformation
        /// <summary>
        /// On a successful reply, records this extension's SXDP master extension in the
        /// call-control mapping. A null or unsuccessful reply is ignored without any report.
        /// </summary>
        public void Response_GetSystemDataInfoSxdpMaster(ClientEngine.DataStructure.CDataStrucPBXControl.GetSystemDataInfoSxdpMaster result)
        {
            if (result != null && result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.Success)
            {
                CA.CallControl.CClsCallControl.UpdateMasterExtToSlaveExt(result.SxdpMasterExtNumber, result.ExtNumber);
            }
        }

        /// <summary>
        /// Applies each master/extension pair in the list to the call-control mapping. During
        /// acquisition it then reports the reply's own result as the system information step. A
        /// null result does nothing at all, not even a progress report.
        /// </summary>
        public void Response_GetAllSxdpMasterExtension(ClientEngine.DataStructure.CDataStructGetListMember.GetAllSxdpMaster result)
        {
            if (result != null)
            {
                if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.Success )
                {
                    foreach (ClientEngine.DataStructure.CDataStructGetListMember.GetSxdpMaster entity in result.listSxdpMaster)
                    {
                        CA.CallControl.CClsCallControl.UpdateMasterExtToSlaveExt(entity.sxdpMasterExtension ,entity.extensionNumber);
                    }
                }
                
                // Progress is reported even when reqResult is not Success; the real result is
                // passed so that AcquisitionResultHandle decides whether the acquisition fails.
                if (boAcquisitionPBXInfo)
                {
                    bool BoError;
                    BoError = false;
                    BoError = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult, null);
                    if (BoError == false)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
        }
        #endregion

        #region ServerKeywordList
        /// <summary>
        /// Uses the keyword list reply in two independent ways. During acquisition it goes to the
        /// server acquisition callback together with its result. Whether or not acquisition is
        /// running, a successful reply also rebuilds the MS Exchange keyword function list.
        /// </summary>
        public void Response_GetExchangeScheduleKeywordList(ClientEngine.DataStructure.CDataStrucServerInfor.GetExchangeScheduleKeywordList result)
        {
            if (boAcquisitionPBXInfo && result != null)
            {
                bool BoError = false;
                BoError = CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetExchangeScheduleKeywordList, result.reqResult, result);
                if (BoError == false)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
            // Any result other than Success leaves the existing keyword function list unchanged.
            if (result != null && result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.Success)
            {
                Common.MsExchangeKeywordFunctionList.GetInstance().SetupMsExchangeKeywordFunctionList(result);
            }
        }

        /// <summary>
        /// Reacts to the outcome of saving the keyword list. Fail calls rollBackDataTable and
        /// Success_Back calls updateBackUpList. Any other result, plain Success included, changes
        /// nothing here.
        /// </summary>
        public void Response_SetExchangeScheduleKeywordList(ClientEngine.DataStructure.CDataStrucServerInfor.SetExchangeScheduleKeywordResult result)
        {
            if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.Fail)
            {
                Common.MsExchangeKeywordFunctionList.GetInstance().rollBackDataTable();
            }
            else if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.Success_Back)
            {
                Common.MsExchangeKeywordFunctionList.GetInstance().updateBackUpList();
            }
        }

        #endregion

        #region MultiTenant Speeddial Revision
        /// <summary>
        /// Acts only during acquisition. Unless the result is Fail, it keeps the server's revision
        /// string in latestRevSpeedDial and its comma-split form in TempSpeedDialRevision. It then
        /// loads the locally stored revisions into CDataBuffer.SpeedDialRevision. The progress step
        /// is reported for every result, Fail included.
        /// </summary>
        public void Response_GetAllTenantSpeedDialRevision(ClientEngine.DataStructure.CDataStrucPBXControl.GetAllTenantSpeedDialRevisionResult result)
        {
            if (boAcquisitionPBXInfo)
            {

                if (result.reqResult != ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.Fail)
                {
                    latestRevSpeedDial = AcqInfoFrmPBX.GetRevisionsStr(result.revision);
                    CAcqInfoFrmPBX.TempSpeedDialRevision = AcqInfoFrmPBX.GetRevisionsStr(result.revision).Split(',');
                    // Get reads SpeedDialRevision only after Find with key 1 on the app info table
                    // succeeds. When no such record exists, CDataBuffer.SpeedDialRevision keeps
                    // whatever value it had before.
                    if (CWrapManager.Find((int)1, CEnum.DBTBL_INTEGER.db_appInfo))
                    {
                        string speedDial = CWrapManager.Get("SpeedDialRevision").ToString();
                        // An empty stored value gives null rather than an array holding one empty
                        // string. For example, "3,5,7" becomes the three elements "3", "5" and
                        // "7".
                        if ((speedDial != null) && (!"".Equals(speedDial)))
                        {
                            CDataBuffer.SpeedDialRevision = new string[70] ;
                            CDataBuffer.SpeedDialRevision = speedDial.Split(',');
                        }
                        else
                        {
                            CDataBuffer.SpeedDialRevision = null;
                        }
                    }
                }

                bool BoError = false;
                BoError = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetAlltenantSpeedDialRevision, result.reqResult, null);
                if (BoError == false)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
        }
        #endregion

        #region SpeedDial

        /// <summary>
        /// Forwards contact availability changes to myCA. The event is dropped if myCA has not been
        /// created yet.
        /// </summary>
        public void Event_CAServerContactAvailabilityEvent(ClientEngine.DataStructure.CDataStrucServerInfor.CAServerContactAvailabilityEvent result)
        {
            if (myCA != null)
            {
                myCA.UpdateComContactAvailability(result);
            }
        }

        /// <summary>
        /// Files a speed dial entry under one of eight per-tenant lists in CDataBuffer by its
        /// tenantNo, creating that list on first use. A tenant number outside 1 to 8 matches no
        /// case, so the entry is dropped. An entry seen twice is added twice, since Add does no
        /// duplicate check.
        /// </summary>
        private void AssignTenantNumber(ClientEngine.DataStructure.CDataStructGetListMember.SystemSpeedDial speedDial)
        {
            var tenantNo = speedDial.tenantNo;
            switch (tenantNo)
            {
                case 1:
                    {
                        if (CDataBuffer.lstSpeedDialTenant1 == null)
                        {
                            CDataBuffer.lstSpeedDialTenant1 = new List<ClientEngine.DataStructure.CDataStructGetListMember.SystemSpeedDial>();
                        }
                        CDataBuffer.lstSpeedDialTenant1.Add(speedDial);
                    }
                    break;
                case 2:
                    {
                        if (CDataBuffer.lstSpeedDialTenant2 == null)
                        {
                            CDataBuffer.lstSpeedDialTenant2 = new List<ClientEngine.DataStructure.CDataStructGetListMember.SystemSpeedDial>();
                        }
                        CDataBuffer.lstSpeedDialTenant2.Add(speedDial);
                    }
                    break;
                case 3:
                    {
                        if (CDataBuffer.lstSpeedDialTenant3 == null)
                        {
                            CDataBuffer.lstSpeedDialTenant3 = new List<ClientEngine.DataStructure.CDataStructGetListMember.SystemSpeedDial>();
                        }
                        CDataBuffer.lstSpeedDialTenant3.Add(speedDial);
                    }
                    break;
                case 4:
                    {
                        if (CDataBuffer.lstSpeedDialTenant4 == null)
                        {
                            CDataBuffer.lstSpeedDialTenant4 = new List<ClientEngine.DataStructure.CDataStructGetListMember.SystemSpeedDial>();
                        }
                        CDataBuffer.lstSpeedDialTenant4.Add(speedDial);
                    }
                    break;
                case 5:
                    {
                        if (CDataBuffer.lstSpeedDialTenant5 == null)
                        {
                            CDataBuffer.lstSpeedDialTenant5 = new List<ClientEngine.DataStructure.CDataStructGetListMember.SystemSpeedDial>();
                        }
                        CDataBuffer.lstSpeedDialTenant5.Add(speedDial);
                    }
                    break;
                case 6:
                    {
                        if (CDataBuffer.lstSpeedDialTenant6 == null)
                        {
                            CDataBuffer.lstSpeedDialTenant6 = new List<ClientEngine.DataStructure.CDataStructGetListMember.SystemSpeedDial>();
                        }
                        CDataBuffer.lstSpeedDialTenant6.Add(speedDial);
                    }
                    break;
                case 7:
                    {
                        if (CDataBuffer.lstSpeedDialTenant7 == null)
                        {
                            CDataBuffer.lstSpeedDialTenant7 = new List<ClientEngine.DataStructure.CDataStructGetListMember.SystemSpeedDial>();
                        }
                        CDataBuffer.lstSpeedDialTenant7.Add(speedDial);
                    }
                    break;
                case 8:
                    {
                        if (CDataBuffer.lstSpeedDialTenant8 == null)
                        {
                            CDataBuffer.lstSpeedDialTenant8 = new List<ClientEngine.DataStructure.CDataStructGetListMember.SystemSpeedDial>();
                        }
                        CDataBuffer.lstSpeedDialTenant8.Add(speedDial);
                    }
                    break;
            }
        }

        #endregion

        #region Call Back

        /// <summary>
        /// Shows or updates the call-back window kept in htCallBack under result.ID. When prompted,
        /// any existing window for that ID is closed, disposed and its balloon closed, and then a
        /// fresh window replaces it. When not prompted, an existing window is switched to its
        /// timeout mode and shown again; an ID with no window is ignored.
        /// </summary>
        public void Event_CallBackNotificationEvent(ClientEngine.DataStructure.CDataStrucServerInfor.CallBackNotificationEvent result)
        {
            Point initialPoint = new Point();

            if (result.prompted)
            {
                // Removing the old entry first means the later htCallBack.Add never meets a key
                // that is already present.
                if (htCallBack.ContainsKey(result.ID))
                {
                    CCallControl_CallBack call_back = (CCallControl_CallBack)htCallBack[result.ID];
                    if (call_back != null)
                    {
                        call_back.Close();
                        call_back.Dispose();
                    }
                    htCallBack.Remove(result.ID);
                    CWindowsMediaPlayer.GetPlayerInstance().CloseBalloon(result.ID.ToString());
                }

                CCallControl_CallBack frmCallBack_ = new CCallControl_CallBack(myCA.m_FunctionKey);
                frmCallBack_.ID = result.ID;

                // PHONE is an extension call-back, with the name and image looked up from the
                // contacts. CO and DeviceIDType.None both use CO call-back mode with line
                // information for deviceNumber. Any other type is only logged; its window is still
                // registered and shown in the form's default mode.
                if (result.deviceIDType == (int)CEnum.CallbackID.PHONE)
                {
                    frmCallBack_.StrCallBackNumber = result.dialingNumber;
                    string objType_ = "Phone";
                    frmCallBack_.StrCallBackName = CClsCallControl.GetCallerName(result.dialingNumber, objType_, null);
                    DataRow row_ = CClsCallControl.GetContactRow(result.dialingNumber, objType_);
                    if (row_ != null)
                    {
                        frmCallBack_.StrImagepath = row_["Image_URL"].ToString();
                        // CancelEdit leaves the shared contact row with no pending edit after the
                        // image path has been read.
                        row_.CancelEdit();
                    }
                    frmCallBack_.CurrentUIMode = CEnum.CallbackUIMode.EXT_Callback;
                }
                else if (result.deviceIDType == (int)CEnum.CallbackID.CO)
                {
                    frmCallBack_.StrCallBackNumber = result.dialingNumber;
                    frmCallBack_.StrCOInfo = CClsCallControl.GetCOLineInfo(result.deviceNumber.ToString(), true);
                    frmCallBack_.CurrentUIMode = CEnum.CallbackUIMode.CO_Callback;
                }
                else if (result.deviceIDType == (int)ClientEngine.DataStructure.CDataStrucMain.DeviceIDType.None )
                {
                    frmCallBack_.StrCallBackNumber = result.dialingNumber;
                    frmCallBack_.StrCOInfo = CClsCallControl.GetCOLineInfo(result.deviceNumber.ToString(), true);
                    frmCallBack_.CurrentUIMode = CEnum.CallbackUIMode.CO_Callback;
                }
                else
                {
                    LoggerIF.CErrorLog.writeError("[CMAIN-CALLBACK] Unknown device call back.");
                }

                htCallBack.Add(result.ID, frmCallBack_);

                // The start point comes from GetWindowPosition(false). When a function key panel
                // exists, the point is adjusted using the form's width but a fixed height of 668
                // instead of the form's current height.
                initialPoint = GetWindowPosition(false);
                if (myCA.m_FunctionKey != null)
                {
                    Size callbackSize = frmCallBack_.Size;
                    callbackSize.Height = 668;
                    myCA.m_FunctionKey.AdjustPositionForFunctionKey(ref initialPoint, callbackSize);
                }
                frmCallBack_.Location = initialPoint;

                // When Call_PopUp in the first option row is 0, the window appears through the
                // media player balloon. Any other value shows and activates the window directly
                // and records the ID as strLastCallID; the balloon path leaves strLastCallID
                // unchanged.
                if (((int)CDataBuffer.dtblOption.Rows[(int)0]["Call_PopUp"]) == 0)
                {
                    CWindowsMediaPlayer.GetPlayerInstance().PopUpBalloon(frmCallBack_);
                }
                else
                {
                    CDataBuffer.strLastCallID = result.ID.ToString();
                    frmCallBack_.Show();
                    frmCallBack_.Activate();
                }
            }
            else
            {
                // A non-prompted notification only updates a window that already exists; no new
                // window is created for it.
                if (htCallBack.ContainsKey(result.ID))
                {
                    // The timeout mode follows the same device mapping as above: PHONE gives
                    // EXT_Timeout, while CO and None give CO_TimeOut. For an unknown type the mode
                    // is left as it was, but the window is still displayed again below.
                    if (result.deviceIDType == (int)CEnum.CallbackID.PHONE)
                    {
                        ((CCallControl_CallBack)htCallBack[result.ID]).CurrentUIMode = CEnum.CallbackUIMode.EXT_Timeout;
                    }
                    else if (result.deviceIDType == (int)CEnum.CallbackID.CO)
                    {
                        ((CCallControl_CallBack)htCallBack[result.ID]).CurrentUIMode = CEnum.CallbackUIMode.CO_TimeOut;
                    }
                    else if (result.deviceIDType == (int)ClientEngine.DataStructure.CDataStrucMain.DeviceIDType.None)
                    {
                        ((CCallControl_CallBack)htCallBack[result.ID]).CurrentUIMode = CEnum.CallbackUIMode.CO_TimeOut;
                    }
                    else
                    {
                        LoggerIF.CErrorLog.writeError("[CMAIN-CALLBACK] Unknown device call back.");
                    }

                    // Uses the same Call_PopUp choice as the prompted path; here too only the
                    // direct-show path sets strLastCallID.
                    if (((int)CDataBuffer.dtblOption.Rows[(int)0]["Call_PopUp"]) == 0)
                    {
                        CWindowsMediaPlayer.GetPlayerInstance().PopUpBalloon((CCallControl_CallBack)htCallBack[result.ID]);
                    }
                    else
                    {
                        ((CCallControl_CallBack)htCallBack[result.ID]).Show();
                        ((CCallControl_CallBack)htCallBack[result.ID]).Activate();
                        CDataBuffer.strLastCallID = result.ID.ToString();
                    }
                }
            }
        }

        #endregion

        #region Function Keys
        /// <summary>
        /// When the server reports changed data for this user's own extension, the matching data is
        /// requested again. ExtensionFunction re-requests the function list and ExtensionData
        /// re-requests the user profile. Changes for other extensions or other data types are
        /// ignored.
        /// </summary>
        public void Event_CAServerDataChangedEvent(ClientEngine.DataStructure.CDataStrucServerInfor.CAServerDataChangedEvent result)
        {
            if (result.userDataType == ClientEngine.DataStructure.CDataStrucServerInfor.CAServerDataChanged_UserDataType.ExtensionFunction)
            {
                if (result.diallingNumber == CDataBuffer.strExt)
                {
                    ClientEngine.Controller.CClientEngineClientIF.GetCAServerFunctionList(CDataBuffer.strExt);
                }
            }
            else if (result.userDataType == ClientEngine.DataStructure.CDataStrucServerInfor.CAServerDataChanged_UserDataType.ExtensionData)
            {
                if (result.diallingNumber == CDataBuffer.strExt)
                {
                   ClientEngine.Controller.CClientEngineClientIF.GetCAServerUserProfile(CDataBuffer.strExt);
                }
            }
        }
        #endregion

        #region PBX

#region Feature
        
        /// <summary>
        /// Shows the feature-not-available error only when the failure concerns this user's own
        /// extension.
        /// </summary>
        public void Event_ServiceCompletionFailureEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.ServiceCompletionFailureEvent result)
        {
            if (result.connectionDialingNumber == CDataBuffer.strExt)
            { 
                Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_FEATURENOTAVAILABLE,
                                                                         Components.CDialog.CMessageBox.buttontype.OKButton,
                                                                         CConstant.GetInstance.CA_APPNAME,
                                                                         Components.CDialog.CMessageBox.iconType.ERROR);
            }
        }
        /// <summary>
        /// Does no processing here; it wraps the result as a DeviceCallStatusEvent CallEvent and
        /// pushes it onto m_CallEventQueue.
        /// </summary>
        public void Event_DeviceCallStatusEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.DeviceCallStatusEventResult result)
        {
            m_CallEventQueue.Push(new  CallEvent(CallEvent.CSTAType.DeviceCallStatusEvent ,null , result));
        }

        /// <summary>
        /// Makes two passes over the same status list. The first runs in every mode and deletes
        /// parked-call rows for released retrieves. The second runs only when a console exists in
        /// console or consoletrial mode, and updates that console's park areas for holds and
        /// releases.
        /// </summary>
        public void OnEvent_DeviceCallStatusEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.DeviceCallStatusEventResult result)
        {
            //Update Park Call
            foreach (ClientEngine.DataStructure.CDataStrucPBXEvent.DeviceCallStatusEvent deviceCallStatus in result.ListDeviceCallStatusEvent )
            {
                //DeviceCallStatus = RetrieveAfter
                if (deviceCallStatus.statusType == ClientEngine.DataStructure.CDataStrucMain.DeviceCallStatusType.RetrieveAfter)
                {
                    //Release
                    if (deviceCallStatus.action == ClientEngine.DataStructure.CDataStrucMain.DeviceCallStatusAction.Release)
                    {
                        // Column 1 of each parked-call row is compared with the device number as
                        // text. The RowState check skips rows already marked deleted, because
                        // reading a deleted row's current values throws
                        // DeletedRowInaccessibleException.
                        if (CDataBuffer.dtblParkedCall != null && CDataBuffer.dtblParkedCall.Rows.Count > 0)
                        {
                            for (int i = 0; i < CDataBuffer.dtblParkedCall.Rows.Count; i++)
                            {
                                if (CDataBuffer.dtblParkedCall.Rows[i].RowState != DataRowState.Deleted &&
                                    CDataBuffer.dtblParkedCall.Rows[i][1].ToString() == deviceCallStatus.deviceNumber.ToString ())
                                {
                                    CDataBuffer.dtblParkedCall.Rows[i].Delete();
                                }
                            }
                        }
                    }
                }
            }

            // Without a console there is no park display to update, so only the buffer cleanup
            // above takes effect.
            if (myConsole == null)
                return;

            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
            {
                foreach (ClientEngine.DataStructure.CDataStrucPBXEvent.DeviceCallStatusEvent deviceCallStatus in result.ListDeviceCallStatusEvent)
                {
                    if (deviceCallStatus.statusType == ClientEngine.DataStructure.CDataStrucMain.DeviceCallStatusType.RetrieveAfter)
                    {
                        if (deviceCallStatus.action == ClientEngine.DataStructure.CDataStrucMain.DeviceCallStatusAction.Hold)
                        {
                            string name_ = string.Empty; string number_ = string.Empty;
                            if (deviceCallStatus.deviceIDType == ClientEngine.DataStructure.CDataStrucMain.DeviceIDType.Extension)
                            {
                                number_ = deviceCallStatus.dialingNumber;
                                name_ = CA.CallControl.CClsCallControl.GetCallerName(number_, "Phone", null);
                            }

                            // parkArea is one-based while the console slots start at zero, so area
                            // 1 goes to slot 0. Name and number are filled only when an extension
                            // parked the call; other parkers are passed as empty strings.
                            myConsole.AddParkCall(deviceCallStatus.parkArea - 1, name_, number_, deviceCallStatus.parkCallID);
                        }
                        else if (deviceCallStatus.action == ClientEngine.DataStructure.CDataStrucMain.DeviceCallStatusAction.Release)
                        {
                            myConsole.RemoveParkCall(deviceCallStatus.parkArea - 1);
                        }
                    }
                }
            }
        }

#endregion 

        #region Button Presss Events
        /// <summary>
        /// Reacts only to presses on this user's own extension. Button 38 sets the call mode to
        /// initial conference. Button 43 sets transfer mode only while the conference list holds
        /// fewer than 3 entries; other buttons are ignored.
        /// </summary>
        public void Event_ButtonPressEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.ButtonPressEvent result)
        {
            // The conference count is read once, before the extension check, and used only for
            // button 43.
            int milititor = CClsCallControl.GetCallControlInstance().listConferenceList.Count;
            if (result.extensionNo.Equals(CDataBuffer.strExt))
            {
                switch (result.button)
                {
                    case 38:
                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_INTIALCONFERENCE;
                        break;
                    case 43:
                        if (milititor < 3)
                            CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_TRANSFER;
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region Schedule Events

        /// <summary>
        /// Receives the schedule list event and takes no action.
        /// </summary>
        public void Event_GetScheduleListEvent()
        {
        }

        #endregion

        #region API Error Events
        /// <summary>
        /// Logs the error and fails the PBX acquisition if one is running. It also fails the
        /// network acquisition when boIsNetworkAcq is set; one error can end both.
        /// </summary>
        public void Event_APIErrorEvent()
        {
            LoggerIF.CErrorLog.writeError("[CMain - Event_APIErrorEvent] API Fail");

            if (boAcquisitionPBXInfo)
            {
                CAProgressingBar_acquiredFail();
            }


            if (CDataBuffer.boIsNetworkAcq == true)
            {
                LoggerIF.CErrorLog.writeError("[CMain - Event_APIErrorEvent]  Network API Fail");
                CAcqInfoFrmNetwork.GetInstance.AcquisitionFail();
            }
        }
        #endregion

        #region Out Of Service Event
        /// <summary>
        /// An outside line going out of service updates that line's status on myCA. If the event
        /// concerns this user's own extension, device data is refreshed: during acquisition this is
        /// only flagged through bUpdateDevInfo, otherwise GetExtDevData is requested at once.
        /// </summary>
        public void Event_OutOfServiceEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.OutOfServiceEvent result)
        {
            if (result.deviceIDType.Equals(ClientEngine.DataStructure.CDataStrucMain.DeviceIDType.OutsideLine))
            {
                myCA.OutsideLineOutServiceStatus(result.deviceNumber);
            }

            if (result.dialingNumber == CDataBuffer.strExt)
            {
                if (boAcquisitionPBXInfo)
                {
                    CDataBuffer.bUpdateDevInfo = true;
                }
                else
                {
                    ClientEngine.Controller.CClientEngineClientIF.GetExtDevData(CDataBuffer.strExt);
                }
            }
        }
        #endregion

        #region DeviceServiceStatus Event
        /// <summary>
        /// For outside lines, OutServiceTypeA marks the line out of service and InService marks it
        /// back in service; any other status leaves it alone. The own-extension refresh follows the
        /// same defer-or-request rule as the out-of-service handler.
        /// </summary>
        public void Event_DeviceServiceStatusEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.DeviceServiceStatusEvent result)
        {
            if (result.deviceIDType.Equals(ClientEngine.DataStructure.CDataStrucMain.DeviceIDType.OutsideLine))
            {
                   if (result.status.Equals(ClientEngine.DataStructure.CDataStrucMain.DeviceServiceStatus.OutServiceTypeA))
                {
                    myCA.OutsideLineOutServiceStatus(result.deviceNumber);
                }
                else if (result.status.Equals(ClientEngine.DataStructure.CDataStrucMain.DeviceServiceStatus.InService))
                {
                    myCA.OutsideLineInServiceStatus(result.deviceNumber);
                }
            }
            if (result.dialingNumber == CDataBuffer.strExt)
            {
                if (boAcquisitionPBXInfo)
                {
                    CDataBuffer.bUpdateDevInfo = true;
                }
                else
                {
                    ClientEngine.Controller.CClientEngineClientIF.GetExtDevData(CDataBuffer.strExt);
                }
            }
        }
        #endregion

        #region BackInService Event
        /// <summary>
        /// Returns an outside line to in-service, then applies the same own-extension refresh rule
        /// as the other service status handlers.
        /// </summary>
        public void Event_BackInServiceEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.BackInServiceEvent result)
        {
            if (result.deviceIDType.Equals(ClientEngine.DataStructure.CDataStrucMain.DeviceIDType.OutsideLine))
            {
                myCA.OutsideLineInServiceStatus(result.deviceNumber);
            }

            if (result.dialingNumber == CDataBuffer.strExt)
            {
                if (boAcquisitionPBXInfo)
                {
                    CDataBuffer.bUpdateDevInfo = true;
                }
                else
                {
                    ClientEngine.Controller.CClientEngineClientIF.GetExtDevData(CDataBuffer.strExt);
                }
            }
        }
        #endregion

        #region SpeedDial Change Event
        /// <summary>
        /// During acquisition the reload goes to the acquisition helper, if one exists. Otherwise
        /// m_speedDialCounter is reset to -1, the system speed dial list is cleared, and loading
        /// starts again with GetSystemSpeedDial(0, 50). Clearing first keeps old entries from
        /// mixing with the reloaded ones.
        /// </summary>
        public void Event_SpeedDialChangeEvent()
        {
            if (boAcquisitionPBXInfo)
            {
                if (AcqInfoFrmPBX.m_AcqHelper != null)
                {
                    AcqInfoFrmPBX.m_AcqHelper.ReInitialiseSpeedDial();
                }
            }
            else
            {
                m_speedDialCounter = -1;
                CDataBuffer.lstSystemSpeedDial.Clear();
                ClientEngine.Controller.CClientEngineClientIF.GetSystemSpeedDial(0, 50);
            }
        }

        #endregion

        #region Server Restart Event

        /// <summary>
        /// Always records a server restart and clears the network acquisition flag. A restart of
        /// another server is handled as that server's LAN disconnection and returns early. Only a
        /// restart of this user's own server sets bRecoverFromSuspend.
        /// </summary>
        public void Event_CAServerRestartEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.CAServerRestartEvent result)
        {
            bIsCAServerRestart = true;
            LoggerIF.CDebugLog.writeInfo("[Main] Event_CAServerRestartEvent");
            CDataBuffer.boIsNetworkAcq = false;

            if (result.ascId != CDataBuffer.OwnServerAscId)
            {
                myCA.NetworkServer_LanDisconnectedEvent(result.ascId, true);
                return;
            }
            bRecoverFromSuspend = true;
        }
        #endregion

        #region PBX Disonnection Event
        /// <summary>
        /// Ignored while acquisition is running. For another server, it logs out of that server and
        /// handles it as a LAN disconnection. For the own server, it marks the session
        /// disconnected, stops monitoring and shows the disconnected state. It then disconnects the
        /// network servers and updates the display, logging any exception from those last steps
        /// instead of passing it on.
        /// </summary>
        public void Event_PBXDisconnectedEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.CAServerPBXConnectEvent result)
        {
            if (!boAcquisitionPBXInfo)
            {
                if (result.ascId != CDataBuffer.OwnServerAscId)
                {
                    ClientEngine.Controller.CClientEngineClientIF.CALogout(result.ascId, false);
                    myCA.NetworkServer_LanDisconnectedEvent(result.ascId, true);
                    return;
                }
                CData.bIsDisconnected = true;
                ClientEngine.Controller.CClientEngineClientIF.StopMonitor();
                myCA.ShowDisconnected(true);
                try
                {
                    bIsload = false;
                    DisconnectNetworkServer(false);
                    DisconnectedDisplay(true);
                }
                catch (Exception ex)
                {
                    LoggerIF.CErrorLog.writeInfo("[CMain - Event_PBXDisconnectedEvent" + ex.ToString());
                }
            }
        }
        #endregion

        #region PBX Connection Event
        /// <summary>
        /// Acts only for the own server and only outside acquisition. It closes the extension
        /// setting progress bar and screens and the outside line group screen, and tells the user
        /// the PBX is connected again. It then runs login validation once more, and any exception
        /// is logged.
        /// </summary>
        public void Event_PBXConnectedEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.CAServerPBXConnectEvent result)
        {
            try
            {
                LoggerIF.CDebugLog.writeInfo("[CMain][Event_PBXConnectedEvent]" + result.ascId.ToString());
            
                if (!boAcquisitionPBXInfo)
                {
                    if (result.ascId == ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer)
                    {
                        CData.bIsDisconnected = false;
                        if (myCA.m_ExtensionSettingIF != null)
                        {
                            myCA.m_ExtensionSettingIF.CloseProgressBar();
                            if (myCA.m_ExtensionSettingIF.m_ExtSettingScreen != null && !myCA.m_ExtensionSettingIF.m_ExtSettingScreen.IsDisposed)
                                ((Form)myCA.m_ExtensionSettingIF.m_ExtSettingScreen).Close();
                        }

                        if (myCA.m_OutsideLineIF != null && myCA.m_OutsideLineIF.m_OutsideLineGroupScreen != null && !myCA.m_OutsideLineIF.m_OutsideLineGroupScreen.IsDisposed)
                        {
                            ((Form)myCA.m_OutsideLineIF.m_OutsideLineGroupScreen).Close();
                        }

                        Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_PBXCONNECTED, Components.CDialog.CMessageBox.buttontype.OKButton,
                                                                    "Communication Assistant", Components.CDialog.CMessageBox.iconType.INFORMATION);

                        LoggerIF.CDebugLog.writeInfo("[CMain][Event_PBXConnectedEvent] Call LoginValidation Back to login screen");
                        // The connection status and bIsload are set before LoginValidation, which
                        // receives a successful own-server login result built here rather than one
                        // received from the server.
                        CALogin.setConnectionStatus(true);
                        bIsload = false;
                        ClientEngine.DataStructure.CDataStrucPBXControl.CALogin login = new ClientEngine.DataStructure.CDataStrucPBXControl.CALogin();
                        login.ascId = ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer;
                        login.enumLoginResult = ClientEngine.DataStructure.CDataStrucMain.CALoginError.SUCCESS_PASSWORD_CORRECT;
                        CALogin.LoginValidation(login);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain][Event_PBXConnectedEvent]" + ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// The call-back invoke response needs no action here and is ignored.
        /// </summary>
        public void Response_CallBackInvoke(ClientEngine.DataStructure.CDataStructCallControl.CallBackInvoke result)
        {

        }

        /// <summary>
        /// The button press response is ignored; button presses are handled through
        /// Event_ButtonPressEvent.
        /// </summary>
        public void Response_ButtonPress(ClientEngine.DataStructure.CDataStructCallControl.ButtonPress result)
        {

        }

        /// <summary>
        /// Call-back message events are received and ignored.
        /// </summary>
        public void Event_CallBackMessageEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.CallBackMessageEvent result)
        {

        }


        #region Absent Message Event
        /// <summary>
        /// myCA displays the message after FilterPercentage has run on it, but the extension
        /// settings store the unfiltered message. The settings update and chat call-back filter run
        /// only for the own server, while the function key refresh runs for every server.
        /// </summary>
        public void Event_AbsentMessageEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.AbsentMessageEvent result)
        {
            string incoming_msg = CA.Functionlist.AbsentMessageIcon.GetInstance.FilterPercentage(result.AbsentMessage);
            myCA.AbsentMessage(result.ExtensionNumber, incoming_msg, result.ascId, result.UMPresenceNo);

            if (result.ascId == CDataBuffer.OwnServerAscId)
            {
                myCA.ExtSettingUpdateAbsentMessageInfor(result.ExtensionNumber, result.AbsentMessage, result.UMPresenceNo);
                myCA.ChatCallBackFilter(result.ExtensionNumber);
            }

            if (myCA.m_FunctionKey != null)
            {
                myCA.m_FunctionKey.UpdateExtensionDataInfo(result.ExtensionNumber);
            }
        }
        #endregion

        #region Wake Up Events
        
        /// <summary>
        /// Acts only in console or consoletrial mode, checked through CLogin.CAUserMode. A
        /// successful own-server reply updates the wake-up status; a Fail reports the extension
        /// setting acquisition as failed. Replies from other servers, or with other results, are
        /// ignored.
        /// </summary>
        public void Response_GetAllWakeUpList(ClientEngine.DataStructure.CDataStructGetListMember.GetAllWakeUpListResult result)
        {
            if (CLogin.CAUserMode == CEnum.CAMode.console || CLogin.CAUserMode == CEnum.CAMode.consoletrial)
            {
                if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.Success)
                {
                    if (result.ascId == ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer)
                    {
                        myCA.ExtSettingUpdateWakeUpStatus(result.WakeUpList);
                    }
                }
                else if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.Fail)
                {
                    myCA.AcquisitionFailForExtSetting();
                }
            }
        }
           
        #endregion

        #region Call Lock Events
        
        /// <summary>
        /// Uses the same mode, result and server checks as the wake-up reply, updating the display
        /// lock status from the call log lock list.
        /// </summary>
        public void Response_GetAllCallLockLog(ClientEngine.DataStructure.CDataStructGetListMember.GetAllCallLockLogResult result)
        {

            if (CLogin.CAUserMode == CEnum.CAMode.console || CLogin.CAUserMode == CEnum.CAMode.consoletrial)
            {
                if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.Success)
                {
                    if (result.ascId == ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer)
                    {
                        myCA.ExtSettingUpdateDisplayLock(result.CallLogLockList);
                    }
                }
                else if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.Fail)
                {
                    myCA.AcquisitionFailForExtSetting();
                }
            }
        }
        
        #endregion        

        #region Remote Lock Events

        /// <summary>
        /// Uses the same mode, result and server checks as the wake-up reply, updating the dial
        /// lock status from the remote lock list.
        /// </summary>
        public void Response_GetAllRemoteLock(ClientEngine.DataStructure.CDataStructGetListMember.GetAllRemoteLockResult result)
        {

            if (CLogin.CAUserMode == CEnum.CAMode.console || CLogin.CAUserMode == CEnum.CAMode.consoletrial)
            {
                if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.Success)
                {
                    if (result.ascId == ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer)
                    {
                        myCA.ExtSettingUpdateDialLock(result.RemoteLockList);
                    }
                }
                else if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.Fail)
                {
                    myCA.AcquisitionFailForExtSetting();
                }
            }

        }

        #endregion

        #region Call Information
        /// <summary>
        /// Only featureNumber 7 is handled. The incoming call row is found by its connection call
        /// ID, and the row and any open incoming call window are updated to show the originator.
        /// </summary>
        public void Event_CallInformationEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.CallInformationEvent result)
        {
            if (result.featureNumber == 7)
            {
                DataRow row = CClsCallControl.dtblIncomingCall.Rows.Find(result.connectionCallID);
                if (row != null)
                {
                    // The call-for text is worked out from the old dcCallExtension, so it must
                    // come before that column is overwritten with the originator's number.
                    string callfor_ = CClsCallControl.GetCallForInfo(row["dcCallExtension"].ToString(), result.connectionCallID, "IN");
                    // When the old extension is this user's own, call-for is left blank instead.
                    row["dcCallfor"] = row["dcCallExtension"].ToString().Equals(CDataBuffer.strExt) ? string.Empty : callfor_;
                    row["dcOutsideCallerName"] = result.originatorCallingName;
                    row["dcCallExtension"] = result.originatorCallingNumber;
                    // An open incoming call window is refreshed from the updated row and told that
                    // its call status changed.
                    if (htIncomingCalls.ContainsKey(result.connectionCallID))
                    {
                        ((CCallControl_IncomingCall)htIncomingCalls[result.connectionCallID]).UpdateIncomingCallInfo();
                        ((CCallControl_IncomingCall)htIncomingCalls[result.connectionCallID]).InvokeCallStatusChangedEvent(false);
                    }
                    UpdateCallControlInfo(result.connectionCallID, string.Empty);
                    CMain_IncomingCallNotificationEvent(null, new Components.CCustomItems.EventArgs<string>(result.originatorCallingNumber));
                    // AcceptChanges commits the edits, so the row no longer shows as Modified.
                    row.AcceptChanges();
                }
            }
        }
        #endregion

        #endregion

        #endregion
    }
}
