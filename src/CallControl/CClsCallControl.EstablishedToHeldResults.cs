/*
 * Handles established, failed, connection-cleared, diverted and held call-status events from the
 * client engine. For each event it works out the remote party, the call type and the related
 * devices, records them in the dtblIncomingCall and dtblActiveCall tables keyed by call ID, and
 * reports them through UpdateCallList. CallStatusEstablishedResult decides whether an established
 * event counts as incoming or outgoing and hands it to CallStatusEstablishedResult_DoWork. For an
 * incoming call, that method copies the ringing row's details onto the active row and then deletes
 * the ringing row. The other handlers stamp end times, call conditions or hold state on the row
 * found by call ID. Shared state is the two tables, lstQSIGCT and fields of Main.CDataBuffer such
 * as strExt, the callback number and the VM-transfer marker.
 */
using System;
using System.Data;
using System.Web.UI;
using Components.CCustomItems;
namespace CA.CallControl
{
    internal partial class CClsCallControl
    {
        /// <summary>
        /// Builds the call-list entry for one established event in the given direction. Returns
        /// true only when the "IN" branch runs to its end. The "OUT" branch always returns false,
        /// and any other callDirection does nothing and returns false. Stripped numbers are written
        /// back into result's fields, so later reads of result in this method see the shortened
        /// values. Any exception is logged by the catch at the end and leaves retValue false.
        /// </summary>
        public bool CallStatusEstablishedResult_DoWork(ClientEngine.DataStructure.CDataStrucCallStatusEvent.EstablishedEvent result, string callDirection)
        {
            int i;
            string strVMGName = string.Empty;
            bool retValue = false;
            string strUserName = string.Empty;
            bool isFind = false;
            string callStatus = result.callStatus.ToString();
            string iContact = result.callingDevice;
            string oContact = result.calledDevice;
            // The "IN" branch overwrites this with "IN"; the "OUT" branch passes on whatever
            // GetCallDirectionSpecialHandle returned.
            string iloac = GetCallDirectionSpecialHandle(result);
            string call_id = result.establishConnectCallID;
            // associate_device starts from the called side and bridge_device from the calling
            // side. The "IN" branch may replace bridge_device with the called side later.
            string associate_device = result.associatedCalledDevice.ToString();
            string bridge_device = result.associatedCallingDevice.ToString();
            string callfor = GetCallForInfo(result.lastRedirectionDevice.ToString(), call_id, iloac);
            string calltype = "Phone";
            // Picks the conference group number when it is non-zero, else the broadcast group
            // number. For example, confGroupNo 3 gives 3; confGroupNo 0 with broadcastGroupNo 7
            // gives 7; both 0 gives 0, which later means the call is in no group.
            int intLongDuration = result.confGroupNo != 0 ? result.confGroupNo : result.broadcastGroupNo;
            string vmGroupCalled = string.Empty;

            try
            {
                switch (callDirection)
                {
                    case "IN":
                        // Only the first of the three numbers that IsLongDistanceCall accepts
                        // loses its first character; once callingDevice qualifies, calledDevice is
                        // not tested. Remove(0, 1) throws on an empty string, which the outer
                        // catch would log.
                        if (IsLongDistanceCall(result.callingDevice, result.establishConnectCallID))
                        {
                            iContact = result.callingDevice = result.callingDevice.Remove(0, 1);
                        }
                        else if (IsLongDistanceCall(result.networkCallingNumber, result.establishConnectCallID))
                        {
                            // Only the event field is shortened here; iContact keeps the calling
                            // device.
                            result.networkCallingNumber = result.networkCallingNumber.Remove(0, 1);
                        }
                        else if (IsLongDistanceCall(result.calledDevice, result.establishConnectCallID))
                        {
                            oContact = result.calledDevice = result.calledDevice.Remove(0, 1);
                        }

                        // Taken when this user's extension, or the redirecting device, is the
                        // called side and a calling number is present, or on system reorder tone.
                        // Its sub-cases choose which side of the call to show as the contact.
                        if (((oContact == Main.CDataBuffer.strExt || oContact == result.lastRedirectionDevice) && result.callingDeviceNumber.ToString() != "0") || (result.eventCause == ClientEngine.DataStructure.CDataStrucCallStatusEvent.EventCause.EC_SystemReorderTone))
                        {
                            // Without redirection, a door phone or sensor number replaces the
                            // contact and sets the call type. Otherwise iContact keeps the calling
                            // device.
                            if (result.lastRedirectionDevice == string.Empty && result.eventCause != ClientEngine.DataStructure.CDataStrucCallStatusEvent.EventCause.EC_SystemReorderTone)
                            {
                                if (IsDoorPhone(result.callingDeviceNumber) != null)
                                {
                                    iContact = result.callingDeviceNumber.ToString();
                                    calltype = "Doorphone";
                                }
                                else if (IsSensor(result.callingDeviceNumber) != null)
                                {
                                    iContact = result.callingDeviceNumber.ToString();
                                    calltype = "Sensor";
                                }
                            }
                            else if (result.lastRedirectionDevice == result.callingDevice)
                            {
                                // The caller redirected the call, so the called side is shown.
                                iContact = result.calledDevice;
                            }
                            else if (result.lastRedirectionDevice == result.calledDevice)
                            {
                                // The called side redirected, so the caller is shown. If
                                // callingDevice is empty or "0", the calling number is used
                                // instead when non-zero, and the call type is worked out from the
                                // value chosen.
                                iContact = result.callingDevice;
                                if (iContact == "" || iContact == "0")
                                {
                                    if (result.callingDeviceNumber != 0)
                                        iContact = result.callingDeviceNumber.ToString();
                                    calltype = GetCallType(iContact);
                                }
                            }
                            else if (result.callingDeviceNumber.ToString() != "" && result.callingDeviceNumber.ToString() != "0")
                            {
                                // A third device redirected the call: the calling number is
                                // preferred, and the calling device is the fallback.
                                iContact = result.callingDeviceNumber.ToString();
                                calltype = GetCallType(iContact);
                            }
                            else if (result.callingDevice != "" && result.callingDevice != "0")
                            {
                                iContact = result.callingDevice;
                            }
                        }
                        else if (iContact == Main.CDataBuffer.strExt
                            || (result.callingDeviceNumber != 0 && result.calledDevice != Main.CDataBuffer.strExt))
                        {
                            // This user placed the call, or the call arrived for another device:
                            // the called side becomes the contact.
                            iContact = result.calledDevice;
                        }

                        // IsSVM returns a non-empty string on a match; "SVM" then overrides any
                        // type chosen above, including Doorphone or Sensor.
                        if (IsSVM(iContact) != "")
                        {
                            calltype = "SVM";
                        }

                        // Falls back to the extension stored on the ringing row when no contact
                        // was found, unless featureNumber is 5. Rows.Find searches by the table's
                        // primary key, which here is the call ID.
                        if (string.IsNullOrEmpty(iContact) && result.featureNumber != 5)
                        {
                            DataRow drTempIn = dtblIncomingCall.Rows.Find(result.establishConnectCallID);
                            if (drTempIn != null)
                            {
                                iContact = drTempIn["dcCallExtension"].ToString();
                            }
                        }

                        iloac = "IN";
                        // A contact equal to the redirecting device is replaced by the called
                        // side, so the redirecting device is never shown as the contact.
                        if (!string.IsNullOrEmpty(result.lastRedirectionDevice) && iContact == result.lastRedirectionDevice)
                        {
                            iContact = result.calledDevice;
                        }
                        // A non-empty, non-"0" associated called device replaces the bridge device
                        // taken from the calling side.
                        if (!string.IsNullOrEmpty(result.associatedCalledDevice.ToString()) && result.associatedCalledDevice.ToString() != "0")
                        {
                            bridge_device = result.associatedCalledDevice.ToString();
                        }
                        if (IsFromVM(iContact) && !bridge_device.Equals("") && !bridge_device.Equals("0"))
                        {
                            // Remove Invalid Bridge DN if the call if from VM
                            bridge_device = string.Empty;
                        }

                        // Only when the bridge device's trunk is "External" is the network called
                        // name passed on as the user name.
                        if (GetTrunkUsed(bridge_device) == "External")
                        {
                            strUserName = result.networkCalledName;
                        }

                        // Logging is switched off for a call in the conference group currently
                        // held in the conference room data. For example, group 4 with
                        // CurrentConfGroupNo 4 gives CLog false. Group 0 always logs.
                        bool CLog = true;
                        if (intLongDuration != 0 && Main.CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupNo == intLongDuration)
                        {
                            CLog = false;
                        }

                        // ST-CS-ICOW-00006 : Additional message count not displaying properly
                        if (IsFromVM(iContact) || IsFromVMG(iContact))
                        {
                            vmGroupCalled = iContact;
                        }

                        // The copy loop below runs after this call and expects a row for call_id
                        // in dtblActiveCall. If Find returns null there, the first assignment
                        // throws and the outer catch leaves retValue false.
                        UpdateCallList(call_id, callStatus, iContact, iloac, bridge_device, strUserName, "", calltype, callfor, CLog, false, "", "", intLongDuration, string.Empty, result.featureNumber, vmGroupCalled);

                        // Raised only when a handler is attached, with the resolved contact as its
                        // argument.
                        if (ConnectedCallNotificationEvent != null)
                        {
                            ConnectedCallNotificationEvent(
                                              this,
                                              new EventArgs<string>(iContact));
                        }

                        //find and remove the data from incoming call date table
                        for (i = 0; i < dtblIncomingCall.Rows.Count; i++)
                        {
                            // Column 0 of the ringing table holds the call ID, compared as a
                            // string.
                            if (dtblIncomingCall.Rows[i][0].ToString() == call_id)
                            {
                                DataRow newActiveRow = dtblActiveCall.Rows.Find(call_id);
                                // The ring end time stored below is DateTimeMinus of this start
                                // time and the current time, formatted by ConvertDateTimeToString.
                                string strStartTime = dtblIncomingCall.Rows[i]["dcCallStartTime"].ToString();
                                // The extension is copied from the ringing row only when IsDISA
                                // returns "15500" for the calling number. Otherwise the active row
                                // keeps the extension it already has. The same test decides the
                                // caller name and the call type below.
                                if (GetCallControlInstance().IsDISA(result.callingDeviceNumber) == "15500")
                                {
                                    newActiveRow["dcCallExtension"] = dtblIncomingCall.Rows[i]["dcCallExtension"].ToString();
                                }
                                newActiveRow["dcCallTrunkUsed"] = dtblIncomingCall.Rows[i]["dcCallTrunkUsed"].ToString();

                                newActiveRow["dcRingEndTime"] = DateTimeMinus(strStartTime, GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now)).ToString();
                                newActiveRow["dcCallfor"] = dtblIncomingCall.Rows[i]["dcCallfor"].ToString();
                                //If DISA is used, no longer display the Caller ID. Use the Outcoming Phone Number instead. - 230906 Speed Dial Enhancement
                                if (GetCallControlInstance().IsDISA(result.callingDeviceNumber) != "15500")
                                {
                                    // The ringing row's caller name is kept only while the contact
                                    // still equals the ringing extension; otherwise the event's
                                    // network calling name is used.
                                    newActiveRow["dcOutsideCallerName"] = iContact.Equals(dtblIncomingCall.Rows[i]["dcCallExtension"].ToString()) ? dtblIncomingCall.Rows[i]["dcOutsideCallerName"].ToString() : result.networkCallingName;
                                }
                                else
                                {
                                    // In the "15500" case a non-empty dcOutLookName from the
                                    // ringing row takes priority over both caller-name sources.
                                    if (dtblIncomingCall.Rows[i]["dcOutLookName"].ToString() != null && dtblIncomingCall.Rows[i]["dcOutLookName"].ToString() != "")
                                    {
                                        newActiveRow["dcOutsideCallerName"] = dtblIncomingCall.Rows[i]["dcOutLookName"].ToString();
                                    }
                                    else
                                    {
                                        newActiveRow["dcOutsideCallerName"] = iContact.Equals(dtblIncomingCall.Rows[i]["dcCallExtension"].ToString()) ? dtblIncomingCall.Rows[i]["dcOutsideCallerName"].ToString() : result.networkCallingName;
                                    }
                                }
                                newActiveRow["dcDDIName"] = dtblIncomingCall.Rows[i]["dcDDIName"].ToString();
                                newActiveRow["dcDDINumber"] = dtblIncomingCall.Rows[i]["dcDDINumber"].ToString();
                                newActiveRow["dcTrunkGroupNo"] = dtblIncomingCall.Rows[i]["dcTrunkGroupNo"].ToString();

                                if (GetCallControlInstance().IsDISA(result.callingDeviceNumber) == "15500")
                                {
                                    newActiveRow["dcCallType"] = "DISA";
                                }
                                else
                                {
                                    newActiveRow["dcCallType"] = dtblIncomingCall.Rows[i]["dcCallType"].ToString();
                                }

                                newActiveRow["dcHistoryStartTime"] = strStartTime;
                                newActiveRow["dcIsVMTransfer"] = dtblIncomingCall.Rows[i]["dcIsVMTransfer"];
                                string strSxdpMasterExtension = GetSxdpMasterExtension(iContact);
                                //OutLook - SxdpMasterExtension Combined iContact for twinning
                                if (!iContact.Equals(dtblIncomingCall.Rows[i]["dcCallExtension"].ToString()) && strSxdpMasterExtension != dtblIncomingCall.Rows[i]["dcCallExtension"].ToString())
                                {
                                    newActiveRow["dcOutLookFlag"] = false;
                                    newActiveRow["dcOutLookName"] = string.Empty;
                                }
                                else
                                {
                                    newActiveRow["dcOutLookFlag"] = dtblIncomingCall.Rows[i]["dcOutLookFlag"];
                                    newActiveRow["dcOutLookName"] = dtblIncomingCall.Rows[i]["dcOutLookName"];
                                }

                                newActiveRow["dcAssociatedDevice"] = dtblIncomingCall.Rows[i]["dcAssociatedDevice"];
                                newActiveRow["dcConsultedDeviceName"] = dtblIncomingCall.Rows[i]["dcConsultedDeviceName"];
                                newActiveRow["dcTransferDDIInfo"] = dtblIncomingCall.Rows[i]["dcTransferDDIInfo"].ToString();
                                newActiveRow["dcConfCallDirection"] = "IN";
                                newActiveRow["dcConfGroupNo"] = dtblIncomingCall.Rows[i]["dcConfGroupNo"];
                                newActiveRow["dcConfGroupName"] = dtblIncomingCall.Rows[i]["dcConfGroupName"];
                                // While the conference room window is open, a row whose conference
                                // group equals InitiatorGroupNo is hidden. Convert.ToInt32 throws
                                // if the stored group is not numeric.
                                if (Main.CDataBuffer.m_ConferenceData.IsConfRoomUIOpened &&
                                    !string.IsNullOrEmpty(newActiveRow["dcConfGroupNo"].ToString()) &&
                                    !newActiveRow["dcConfGroupNo"].ToString().Equals("0"))
                                {
                                    if (Main.CDataBuffer.m_ConferenceData.InitiatorGroupNo == Convert.ToInt32(newActiveRow["dcConfGroupNo"].ToString()))
                                        newActiveRow["dcIsShow"] = false;
                                }
                                // Commits the copied values so the active row holds them as its
                                // current, unchanged state.
                                newActiveRow.AcceptChanges();

                                // Delete followed by AcceptChanges removes the row from Rows, so
                                // Rows.Count shrinks while the loop is running.
                                dtblIncomingCall.Rows[i].Delete();
                                dtblIncomingCall.AcceptChanges();
                                isFind = true;
                            }
                        }
                        // No ringing row existed for this call, so only the caller name is set on
                        // the active row.
                        if (!isFind)
                        {
                            DataRow newActiveRow = dtblActiveCall.Rows.Find(call_id);
                            // The name is blank when a network called device is given and the
                            // active row has no extension; otherwise networkCallingName is used.
                            newActiveRow["dcOutsideCallerName"] = !string.IsNullOrEmpty(result.networkCalledDevice) && string.IsNullOrEmpty(newActiveRow["dcCallExtension"].ToString()) ? string.Empty : result.networkCallingName; // ST-CS-ICOW-00038; Should not take Caller ID during Extension to Extension
                            newActiveRow.AcceptChanges();
                        }
                        retValue = true;
                        break;
                    case "OUT":
                        DataRow tempRow = null;
                        // The outgoing contact starts from the called device, whatever the
                        // incoming-style handling above did.
                        oContact = result.calledDevice;
                        bool isVMTransferDest = false;
                        // A non-zero called number replaces the called device. If this user placed
                        // the call with no calling number, and the called number differs from the
                        // connected device number, the answering device is used instead.
                        if (result.calledDeviceNumber != 0)
                        {
                            oContact = result.calledDeviceNumber.ToString();
                            if (result.callingDeviceNumber == 0 && result.callingDevice == Main.CDataBuffer.strExt
                                && result.calledDeviceNumber != result.establishConnectDeviceNo)
                            {
                                //08122006 Handle 2 user to use ACD, user 1 call using ACD and direct transfer to user 2, user 2 will see the outgoing call with calling device == 1.0.0.1.5500
                                oContact = result.answeringDevice;
                            }
                            calltype = GetCallType(oContact);
                        }

                        else if (oContact == Main.CDataBuffer.strExt)
                        {
                            // This user's extension is the called side, so the answering device is
                            // shown.
                            oContact = result.answeringDevice;
                            // An empty or "0" associated called device is replaced by the
                            // associated calling device, and the active row's extension and caller
                            // name are updated to the answering party.
                            if ((associate_device.Equals(string.Empty) || associate_device.Equals("0"))
                                && (!result.associatedCallingDevice.ToString().Equals(string.Empty) || !result.associatedCallingDevice.ToString().Equals("0")))
                            {
                                associate_device = result.associatedCallingDevice.ToString();
                                //16052008 BOC ST-CS-ACA-00050
                                tempRow = dtblActiveCall.Rows.Find(result.establishConnectCallID);
                                if (tempRow != null)
                                {
                                    //Handling for Twinning
                                    string strSxdpMasterExtension = GetSxdpMasterExtension(oContact);
                                    // Outlook data is cleared unless the new contact, or its
                                    // master extension, matches the extension already stored on
                                    // the row.
                                    if (!tempRow["dcCallExtension"].ToString().Equals(oContact) && strSxdpMasterExtension != tempRow["dcCallExtension"].ToString())
                                    {
                                        tempRow["dcOutLookFlag"] = false;
                                        tempRow["dcOutLookName"] = string.Empty;
                                    }
                                    tempRow["dcCallExtension"] = oContact;
                                    tempRow["dcOutsideCallerName"] = result.networkCallingName;
                                    tempRow.AcceptChanges();
                                    //16052008 EOC ST-CS-ACA-00050
                                }
                            }

                        }
                        else if (result.callingDevice == Main.CDataBuffer.strExt)
                        {
                            // Blind VM Transfer (From user to VM Group)

                            oContact = FilterVMCallerID(result.answeringDevice);
                            if (IsFromVM(oContact) || IsFromVMG(oContact))
                            {
                                // Add VMGName in the Call List
                                vmGroupCalled = oContact;
                            }

                            // Transfer for Hot-Keying
                            if (!(string.IsNullOrEmpty(result.networkCalledNumber)) && result.featureNumber == 5)
                            {
                                // Hot-key transfer with featureNumber 5: the network called number
                                // becomes the contact and the active row is updated.
                                // isVMTransferDest is set, which the callback handling below uses.
                                oContact = result.networkCalledNumber;
                                tempRow = dtblActiveCall.Rows.Find(result.establishConnectCallID);
                                if (tempRow != null)
                                {
                                    tempRow["dcCallExtension"] = oContact;
                                    tempRow["dcOutsideCallerName"] = result.networkCalledName;
                                }
                                isVMTransferDest = true;
                            }

                            // Transfer for VM to VM
                            if (IsFromVM(FilterVMCallerID(oContact)) && !string.IsNullOrEmpty(result.lastRedirectionDevice.ToString()) && IsFromVMG(result.lastRedirectionDevice.ToString()))
                            {
                                // The redirecting device's name is passed to UpdateCallList as
                                // strVMGName when a VM contact was reached by redirection from a
                                // VMG number.
                                strVMGName = result.lastRedirectionDevice.ToString();
                            }
                        }
                        else if (result.eventCause == ClientEngine.DataStructure.CDataStrucCallStatusEvent.EventCause.EC_InvalidNumberFormat)
                        {
                            // An invalid number format clears the active row's VM group number.
                            tempRow = dtblActiveCall.Rows.Find(result.establishConnectCallID);
                            if (tempRow != null)
                            {
                                tempRow["dcVMGroupNo"] = string.Empty;
                                tempRow.AcceptChanges();
                            }
                        }

                        if (GetCallControlInstance().IsSVM(oContact) != "")
                        {
                            calltype = "SVM";
                        }


                        // ST-CS-ICOW-00006 : Additional message count not displaying properly
                        if (string.IsNullOrEmpty(vmGroupCalled))
                        {
                            // vmGroupCalled is filled here only if the blind-transfer branch has
                            // not already set it.
                            if (IsFromVM(oContact) || IsFromVMG(oContact))
                            {
                                vmGroupCalled = oContact;
                            }
                        }

                        // The two calls differ only in the logging flag: false for a call in a
                        // conference or broadcast group, true otherwise. For example,
                        // intLongDuration 0 passes true.
                        if (intLongDuration != 0)
                        {
                            UpdateCallList(call_id, callStatus, oContact, iloac, associate_device, "", "", calltype, "", false, false, strVMGName, "", intLongDuration, string.Empty, result.featureNumber, vmGroupCalled);
                        }
                        else
                        {
                            UpdateCallList(call_id, callStatus, oContact, iloac, associate_device, "", "", calltype, "", true, false, strVMGName, "", intLongDuration, string.Empty, result.featureNumber, vmGroupCalled);
                        }

                        DataRow activeRow = dtblActiveCall.Rows.Find(call_id); // Caller ID dissapear after transfer
                        // The ring end time is filled only once, and only for calls outside any
                        // group, from dcHistoryStartTime. If no active row exists, this line
                        // throws and the outer catch logs it.
                        if (activeRow["dcRingEndTime"].ToString() == "" || activeRow["dcRingEndTime"].ToString() == null)
                        {
                            if (result.confGroupNo == 0 && result.broadcastGroupNo == 0)
                            {
                                string strStartTime = activeRow["dcHistoryStartTime"].ToString();
                                activeRow["dcRingEndTime"] = DateTimeMinus(strStartTime, GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now)).ToString();
                                activeRow.AcceptChanges();
                            }
                        }

                        if (Main.CDataBuffer.bIsCallBack)
                        {
                            // A callback number matches either the contact itself or the contact
                            // prefixed with feature number 4. For example, if GetFeatureNum(4)
                            // returns "X" and oContact is "201", both "201" and "X201" match.
                            string featFwdNumber = CDialModifier.GetInstance().GetFeatureNum(4);
                            bool isMessageDeleted = false;
                            if (Main.CDataBuffer.strCallBackNumber == oContact || Main.CDataBuffer.strCallBackNumber.Equals(string.Format("{0}{1}", featFwdNumber, oContact)))
                            {
                                // 28052009 Fix: CallBack + Ringback stops working after CallFWD
                                if (!IsFromSVM(oContact))
                                {
                                    ClientEngine.Controller.CClientEngineClientIF.DeleteMessageWaiting(Main.CDataBuffer.strCallBackNumber, Main.CDataBuffer.strExt);
                                    isMessageDeleted = true;
                                }
                            }
                            // Second chance: the redirecting device is matched the same way,
                            // skipping SVM callback numbers.
                            if (!isMessageDeleted && !string.IsNullOrEmpty(result.lastRedirectionDevice.ToString()))
                            {
                                if (result.lastRedirectionDevice.Equals(Main.CDataBuffer.strCallBackNumber) || Main.CDataBuffer.strCallBackNumber.Equals(string.Format("{0}{1}", featFwdNumber, result.lastRedirectionDevice)))
                                {
                                    // 28052009 Fix: CallBack + Ringback stops working after CallFWD
                                    if (!IsFromSVM(Main.CDataBuffer.strCallBackNumber))
                                    {
                                        ClientEngine.Controller.CClientEngineClientIF.DeleteMessageWaiting(Main.CDataBuffer.strCallBackNumber, Main.CDataBuffer.strExt);
                                        isMessageDeleted = true;
                                    }
                                }
                            }
                            // Last chance, for a hot-key transfer destination matched by answering
                            // device. When callback is on and nothing matched, and the contact is
                            // not SVM, an error line is logged instead.
                            if (!isMessageDeleted && !IsFromSVM(oContact))
                            {
                                if (isVMTransferDest && !string.IsNullOrEmpty(result.answeringDevice)
                                    && (Main.CDataBuffer.strCallBackNumber == result.answeringDevice || Main.CDataBuffer.strCallBackNumber.Equals(string.Format("{0}{1}", featFwdNumber, result.answeringDevice))))
                                {
                                    // Ticket #ST-CS-ICOW-00036 - Voicemail Callback failed respond from CallBack Number
                                    ClientEngine.Controller.CClientEngineClientIF.DeleteMessageWaiting(Main.CDataBuffer.strCallBackNumber, Main.CDataBuffer.strExt);
                                }
                                else
                                {
                                    LoggerIF.CErrorLog.writeError("[CClsCallControl] Error in DeleteMessageWaiting");
                                }
                            }
                        }

                        retValue = false;
                        // tempRow is non-null only when one of the branches above found an active
                        // row; CancelEdit is then called on that row.
                        if (tempRow != null)
                        {
                            tempRow.CancelEdit();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - CallStatusEstablishedResult_DoWork] - " + ex.Message);
            }
            return retValue;
        }
        /// <summary>
        /// Chooses "IN" or "OUT" for CallStatusEstablishedResult_DoWork and returns its result.
        /// When the answering, called and calling devices are all this user's extension, a redirect
        /// counts as incoming, and otherwise the call is incoming only if a ringing row exists.
        /// When only the answering device is this user's, the call is incoming; any other case is
        /// outgoing. For example, answering "201" equal to strExt with caller "305" gives "IN".
        /// </summary>
        public bool CallStatusEstablishedResult(ClientEngine.DataStructure.CDataStrucCallStatusEvent.EstablishedEvent result)
        {
            bool retValue = false;

            if (result.answeringDevice == Main.CDataBuffer.strExt && result.calledDevice == result.callingDevice && result.callingDevice == result.answeringDevice)
            {
                if (result.eventCause == ClientEngine.DataStructure.CDataStrucCallStatusEvent.EventCause.EC_Redirected)
                {
                    retValue = CallStatusEstablishedResult_DoWork(result, "IN");
                }
                else
                {
                    DataRow tmpRow = null;

                    // Find is skipped on an empty ringing table, leaving tmpRow null, so the call
                    // is treated as outgoing.
                    if (dtblIncomingCall.Rows.Count > 0)
                    {
                        tmpRow = dtblIncomingCall.Rows.Find(result.establishConnectCallID);
                    }

                    if (tmpRow != null)
                    {
                        retValue = CallStatusEstablishedResult_DoWork(result, "IN");
                    }
                    else
                    {
                        retValue = CallStatusEstablishedResult_DoWork(result, "OUT");
                    }
                }
            }
            else if (result.answeringDevice == Main.CDataBuffer.strExt)
            {
                retValue = CallStatusEstablishedResult_DoWork(result, "IN");
            }
            else
            {
                retValue = CallStatusEstablishedResult_DoWork(result, "OUT");
            }

            return retValue;
        }

        public void CallStatusFailedResult(ClientEngine.DataStructure.CDataStrucCallStatusEvent.FailedEvent result)
        {
            string call_id = result.failedConnectCallID;
            string call_status = result.callStatus.ToString();

            // The party shown is the other side: the calling device when this user was called,
            // otherwise the called device.
            string extNo = result.calledDevice.Equals(Main.CDataBuffer.strExt) ? result.callingDeive : result.calledDevice;
            string iloac = "OUT";
            string iContact = result.callingDeive;

            // A busy failure reported by a device other than this user's gets no associated
            // device.
            string associate_device = result.faillingDevice != Main.CDataBuffer.strExt && result.callStatus == ClientEngine.DataStructure.CDataStrucCallStatusEvent.CallStatus.COBusy ? string.Empty : result.associatedCalledDevice.ToString();
            // A called number of 0 gives "Phone"; any other number is typed by GetCallType.
            string calltype = result.calledDeviceNumber == 0 ? "Phone" : GetCallType(result.calledDeviceNumber.ToString());
            string strVMGroup = string.Empty;

            // On a SIP port, any status other than COBusy or Busy is recorded with no contact and
            // no direction. The method then returns, so the VM group below is never computed.
            if (Main.CDataBuffer.Port_Type == ClientEngine.DataStructure.CDataStrucMain.PortType.SIP
                && call_status != CA.Main.CEnum.Call_Status.COBusy.ToString()
                && call_status != CA.Main.CEnum.Call_Status.Busy.ToString())
            {
                // ST-CS-ICOW-00045 : Add New Call condition in Call History when Caller Hangs during Caller Transferring
                UpdateCallList(call_id, call_status, "", "", associate_device, "", "", calltype, "", true, false, "", "", 0, string.Empty, result.featureNumber, strVMGroup);
                return;
            }

            // ST-CS-ICOW-00006 : Additional message count not displaying properly
            if (IsFromVMG(extNo) || IsFromVM(extNo))
            {
                strVMGroup = extNo;
            }

            UpdateCallList(call_id, call_status, extNo, iloac, associate_device, "", "", calltype, "", true, false, "", "", 0, string.Empty, result.featureNumber, strVMGroup);
        }
        /// <summary>
        /// Stamps the end time on the row for the dropped call and reports the cleared status.
        /// Returns false when the row was active or not found at all, and true only when it was
        /// still a ringing row. UpdateCallList runs in every case that does not throw.
        /// </summary>
        public bool CallStatusConnectionClearedResult(ClientEngine.DataStructure.CDataStrucCallStatusEvent.ConnectionClearedEvent result)
        {
            bool retValue = false;

            try
            {
                string callStatus = result.callStatus.ToString();

                string call_id = result.dropCallID;
                string cid = result.dropDeviceNumber;
                string dropDevNo = result.dropDeviceNo.ToString();

                DataRow rowActiveCall = null;
                DataRow rowIncomingCall = null;

                if ((rowActiveCall = dtblActiveCall.Rows.Find(call_id)) != null)
                {
                    rowActiveCall["dcCallEndTime"] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                    rowActiveCall.AcceptChanges();

                    retValue = false;
                }
                else if ((rowIncomingCall = dtblIncomingCall.Rows.Find(call_id)) != null)
                {
                    // QSIG CT handling

                    if (!string.IsNullOrEmpty(result.solbetorAdditionalPrivateDataCallId))
                    {
                        rowIncomingCall["dcConfMark"] = "NotValid".ToString();
                        Pair rowChange = null;
                        rowChange = lstQSIGCT.Find(p => p.First.ToString() == result.solbetorAdditionalPrivateDataCallId);
                        if (rowChange != null)
                        {
                            rowChange.Second = rowIncomingCall["dcCallExtension"].ToString();
                            rowChange = null;
                        }
                        else
                        {
                            rowChange = new Pair(result.solbetorAdditionalPrivateDataCallId, rowIncomingCall["dcCallExtension"].ToString());
                            lstQSIGCT.Add(rowChange);
                            rowChange = null;
                        }
                    }

                    rowIncomingCall["dcCallEndTime"] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                    rowIncomingCall.AcceptChanges();

                    retValue = true;
                }

                // For Transfer Tone - 17/07/2008
                if (!string.IsNullOrEmpty(Main.CDataBuffer.strVMTransfer) && Main.CDataBuffer.strVMTransfer == result.dropCallID)
                {
                    Main.CDataBuffer.strVMTransfer = string.Empty;
                    Main.CDataBuffer.bIsVMTranfer = false;
                }

                UpdateCallList(result.dropCallID.ToString(), callStatus, "", "", "", "", "", "", "", true, false, "", "", 0, string.Empty, 0, string.Empty);
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - CallStatusConnectionClearedResult] " + ex.Message.ToString());
            }

            return retValue;
        }
        /// <summary>
        /// Applies a diverted event to the call's rows and reports it. A non-zero parked device
        /// number with Idle status marks the active row as parked. Otherwise, when this user's
        /// extension diverted the call and it is not a park area, ICD group or VM, the rows are
        /// handled as a forward on no answer or as a pickup or redirect. Exceptions are logged, not
        /// thrown.
        /// </summary>
        public void CallStatusDivertedResult(ClientEngine.DataStructure.CDataStrucCallStatusEvent.DivertedEvent result)
        {

            try
            {
                string call_id = result.connectCallID;
                string callStatus = result.callStatus.ToString();

                DataRow drTemp = dtblActiveCall.Rows.Find(call_id);
                string vmNum = string.Empty;
                string originalCalled = string.Empty;
                string calltype = "Phone";
                string strVMGroup = string.Empty;
                //15-May-2007 : R6.4.1 - LHG Advanced Feature BOC
                if (result.parkedDevNo.ToString() != "0" && callStatus == CA.Main.CEnum.Call_Status.Idle.ToString())
                {
                    // 03/27/2007 - ticket 375
                    if (drTemp != null)
                    {
                        drTemp["dcCallDetail"] = CA.Main.CEnum.Call_Condition.Park;
                        drTemp.AcceptChanges();
                    }
                }
                else if (result.parkedDevNo.ToString() == "0" && GetParkAreaNum(result.connectDeviceNo) == -1 && !IsICDGroupCall(result.divertingDevice) && !IsFromVM(result.divertingDevice) && CA.Main.CDataBuffer.strExt == result.divertingDevice)
                {
                    //15-May-2007 : R6.4.1 - LHG Advanced Feature EOC
                    DataRow newDrTemp = null;
                    // A talking active row with a new destination is closed as NoAnswer.
                    if ((newDrTemp = dtblActiveCall.Rows.Find(call_id)) != null && callStatus == CA.Main.CEnum.Call_Status.Talking.ToString() && !string.IsNullOrEmpty(result.newDestination))
                    {
                        LoggerIF.CDebugLog.writeInfo("DivertedEvent - Fwd N/A");

                        newDrTemp["dcCallEndTime"] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                        newDrTemp["dcCallDetail"] = CA.Main.CEnum.Call_Condition.NoAnswer;
                        newDrTemp.AcceptChanges();

                        // A history entry is written only for a row not in Idle, NotValid or
                        // OffHook state and not marked NotValid. The row then restarts its history
                        // time with an empty detail, so the forwarded leg is logged separately.
                        if (!newDrTemp["dcCallState"].Equals(Main.CEnum.Call_Status.Idle.ToString())
                            && !newDrTemp["dcCallState"].Equals(Main.CEnum.Call_Status.NotValid.ToString())
                            && !newDrTemp["dcCallState"].Equals(Main.CEnum.Call_Status.OffHook.ToString())
                            && !newDrTemp["dcConfMark"].Equals(Main.CEnum.Call_Status.NotValid.ToString()))
                        {
                            SetupHistory(dtblActiveCall, call_id, null);
                            newDrTemp["dcHistoryStartTime"] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                            newDrTemp["dcCallDetail"] = string.Empty;
                            newDrTemp.AcceptChanges();
                        }
                    }
                    else if ((newDrTemp = dtblIncomingCall.Rows.Find(call_id)) != null && callStatus == CA.Main.CEnum.Call_Status.Idle.ToString())
                    {
                        LoggerIF.CDebugLog.writeInfo("DivertedEvent - Call pickup/redirect");
                        newDrTemp["dcCallEndTime"] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);

                        if (result.eventCause == ClientEngine.DataStructure.CDataStrucCallStatusEvent.EventCause.EC_SystemReorderTone)
                        {
                            newDrTemp["dcCallDetail"] = CA.Main.CEnum.Call_Condition.Pickup;
                        }

                        newDrTemp.AcceptChanges();
                    }
                }


                if (drTemp == null)
                {
                    // With no active row, a talking parked call records the diverting side when it
                    // was the caller, and otherwise the called device.
                    if (result.parkedDevNo.ToString() != "0" && callStatus == CA.Main.CEnum.Call_Status.Talking.ToString())
                    {
                        if (result.divertingDevice.Equals(result.callingDevice))
                        {
                            originalCalled = result.callingDevice;
                        }
                        else
                        {
                            originalCalled = result.calledDevice;
                        }
                    }
                }
                else
                {
                    vmNum = drTemp["dcVMGroupNo"].ToString();
                    // Every "Z" is removed from a VM group number that starts with one; for
                    // example, "Z12" becomes "12".
                    vmNum = vmNum.StartsWith("Z") ? vmNum.Replace("Z", "") : vmNum;
                }

                // ST-CS-ICOW-00006 : Additional message count not displaying properly
                if (IsFromVM(originalCalled) || IsFromVMG(originalCalled))
                {
                    strVMGroup = originalCalled;
                }

                if (CACallLog != null)
                {
                    if (result.eventCause == ClientEngine.DataStructure.CDataStrucCallStatusEvent.EventCause.EC_SystemReorderTone
                        || result.eventCause == ClientEngine.DataStructure.CDataStrucCallStatusEvent.EventCause.EC_CallPickup)
                    {
                        // On reorder tone or pickup the call ID is removed from the call log, and
                        // the log is refreshed only if RemoveCallID reports a removal.
                        if (CACallLog.RemoveCallID(call_id))
                        {
                            CACallLog.updateCallLog();
                        }
                    }
                }

                // Blind VM Transfer (From user to VM Group)
                UpdateCallList(call_id, callStatus, originalCalled, "", "", "", "", calltype, "", true, false, vmNum, "", 0, string.Empty, 0, strVMGroup);
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - CallStatusDivertedResult] " + ex.Message);
            }
        }

        public void CallStatusHeldResult(ClientEngine.DataStructure.CDataStrucCallStatusEvent.HeldEvent result)
        {
            string call_id = result.heldConnectionCallID;
            string call_status = "Hold";
            string holdType = result.enumHoldType.ToString();

            // Held calls are reported with status "Hold" and the hold type in the seventh
            // argument; every other value is empty or zero.
            UpdateCallList(call_id, call_status, "", "", "", "", holdType, "", "", true, false, "", "", 0, string.Empty, 0, string.Empty);
        }
    }
}
