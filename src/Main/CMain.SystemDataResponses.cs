/*
 * Handles the server's answers to the system-data requests made while the client signs in to the
 * PBX, and while its settings screens refresh later. Each Response_ method checks reqResult and,
 * on SUCCESS, stores the returned data in CDataBuffer or GlobalData. While boAcquisitionPBXInfo is
 * true, it then reports the result to CAProgressingBar.AcquisitionResultHandle and calls
 * CAProgressingBar_acquiredFail when that returns false or when an exception is caught. When the
 * flag is false, several handlers pass the data to myCA's extension-setting or outside-line
 * screens and return. Handlers share boAcquisitionPBXInfo, boCallBackFail and callBackCount, and
 * CallGetContactListStatus fills an empty contact list before it asks for extension device data.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
using AxWMPLib;
using CA.Contact;
using CA.DataBase;
using CA.DataStructure;
using CA.Login;
using CA.Outside_Line_Setting;
using ClientEngine.Controller;
using ClientEngine.DataStructure;



using Components.CForm;
using Components.CDialog;



using System.Collections.Generic;
using System.Linq;
using System.Web.UI.HtmlControls;
using System.Diagnostics.Eventing.Reader;

using LoggerIF;

namespace CA.Main
{
    public partial class CMain : CABaseForm
    {
        #region EXTERNAL SERVER METHODS
        /// <summary>
        /// On SUCCESS, stores the PBX revision list and system fields and shows them on the
        /// progress label. It then reports any reqResult to the progress handler while acquisition
        /// is running, so FAIL and CANCEL also reach the handler.
        /// </summary>
        public void Response_GetSystemInformation(CDataStrucPBXControl.GetSystemInformation result)
        {
            try
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
                {
                    // GetRevisionsStr yields a comma-separated string, and each Split returns its
                    // own array. For example, "3,1,4" gives {"3","1","4"} in both strTemp and
                    // tempCurrRevision.
                    latestRevStr = AcqInfoFrmPBX.GetRevisionsStr(result.revision);
                    AcqInfoFrmPBX.strTemp = latestRevStr.Split(',');
                    CAcqInfoFrmPBX.tempCurrRevision = latestRevStr.Split(',');
                    // The previous revisions come from the stored app-info record. If Find returns
                    // false, CDataBuffer.Revision keeps whatever it held before this response.
                    if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo) == true)
                    {
                        string tempRev = CWrapManager.Get("Revision").ToString();
                        // A stored value that is empty sets Revision to null, so the "previous"
                        // log line below prints no values.
                        if (tempRev != null && tempRev != "")
                        {
                            CDataBuffer.Revision = new string[70];
                            CDataBuffer.Revision = tempRev.Split(',');
                        }
                        else
                        {
                            CDataBuffer.Revision = null;
                        }
                    }
                    // The latest revisions are logged before the previous ones, so the two sets
                    // appear next to each other in the debug log for comparison.
                    Console.WriteLine("[LATEST REVISION NUMBER]");
                    CDebugLog.writeInfo("[LATEST REVISION NUMBER]");
                    LogRevisionNumber(AcqInfoFrmPBX.strTemp);
                    Console.WriteLine("[PREVIOUS REVISION NUMBER]");
                    CDebugLog.writeInfo("[PREVIOUS REVISION NUMBER]");
                    LogRevisionNumber(CDataBuffer.Revision);
                    CDataBuffer.PBX_Type = result.pbxType;
                    CAProgressingBar.updateLabel("PBX Type: " + result.pbxType);

                    CDataBuffer.CTI_Version = result.ctiVersion;
                    CAProgressingBar.updateLabel("CTI Version: " + result.ctiVersion);

                    CDataBuffer.Region_Code = result.regionCode;
                    CAProgressingBar.updateLabel("PBX Region Code: " + result.regionCode);

                    CDataBuffer.Software_Version = result.softwareVersion;
                    CAProgressingBar.updateLabel("Software Version:" + result.softwareVersion);

                    // Timer_Info is only buffered; unlike the fields above it is neither shown on
                    // the progress label nor written to the version log.
                    CDataBuffer.Timer_Info = result.timeInfor;

                    CVersionLog.writeInfo("PBX Type: " + result.pbxType);
                    CVersionLog.writeInfo("PBX CTI Version: " + result.ctiVersion);
                    CVersionLog.writeInfo("PBX Region Code: " + result.regionCode);

                    // When IsNewMPR4_1 is false, a successful response still ends in
                    // CAProgressingBar_acquiredFail. The reporting block below then runs as well
                    // if acquisition is active.
                    if (CDataBuffer.IsNewMPR4_1 == false)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
                // The result is reported whatever reqResult holds, so AcquisitionResultHandle
                // decides how a FAIL or CANCEL affects progress. A false return is treated as an
                // acquisition failure.
                if (boAcquisitionPBXInfo == true)
                {
                    Boolean result1 = false;

                    result1 = CAProgressingBar.AcquisitionResultHandle(CA.Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation,
                                                                        result.reqResult, null);
                    if (result1 == false)
                    {
                        CAProgressingBar_acquiredFail();
                    }

                }
            }
            catch (Exception ex)
            {
                // An exception, such as one from splitting or reading the stored revision, takes
                // the same failure path as a rejected result.
                LoggerIF.CErrorLog.writeError("[CMain-Response_GetSystemInformation - crash] " + ex.Message + "\n");
                CAProgressingBar_acquiredFail();
            }
        }
        /// <summary>
        /// Builds one debug line that labels each revision value with its table name. Index i is
        /// compared with the integer value of each CEnum.TableType member listed, so the array
        /// order must follow that enum. A null or empty array logs nothing at all.
        /// </summary>
        public void LogRevisionNumber(string[] acqInfo)
        {
            string logMsg = "";
            if (acqInfo != null)
            {
                if (acqInfo.Length > 0)
                {
                    for (int i = 0; i < acqInfo.Length; i++)
                    {
                        // An index that matches none of the listed enum values adds no label or
                        // value, only the separator below.
                        switch (i)
                        {
                            case (int)CEnum.TableType.FEATURE_LIST:
                                logMsg += "[FEATURE_LIST] - " + acqInfo[i];
                                break;
                            case (int)CEnum.TableType.TRUNK_GROUP:
                                logMsg += "[TRUNK_GROUP_LIST] - " + acqInfo[i];
                                break;
                            case (int)CEnum.TableType.EXTENSION_GROUP:
                                logMsg += "[EXTENSION_GROUP] - " + acqInfo[i];
                                break;
                            case (int)CEnum.TableType.INCOMING_GROUP:
                                logMsg += "[INCOMING_GROUP] - " + acqInfo[i];
                                break;
                            case (int)CEnum.TableType.VM_GROUP:
                                logMsg += "[VM_GROUP] - " + acqInfo[i];
                                break;
                            case (int)CEnum.TableType.TRUNK_GROUP_MEMBER:
                                logMsg += "[TRUNK_GROUP_MEMBER] - " + acqInfo[i];
                                break;
                            case (int)CEnum.TableType.EXTENSION_GROUP_MEMBER:
                                logMsg += "[EXTENSION_GROUP_MEMBER] - " + acqInfo[i];
                                break;
                            case (int)CEnum.TableType.INCOMING_GROUP_MEMBER:
                                logMsg += "[INCOMING_GROUP_MEMBER] - " + acqInfo[i];
                                break;
                            case (int)CEnum.TableType.VM_GROUP_MEMBER:
                                logMsg += "[VM_GROUP_MEMBER] - " + acqInfo[i];
                                break;
                            case (int)CEnum.TableType.SYSTEM_SPEED_DIAL:
                                logMsg += "[SYSTEM_SPEED_DIAL] - " + acqInfo[i];
                                break;
                            case (int)CEnum.TableType.BROADCAST_GR:
                                logMsg += "[BROADCAST_GROUP_LIST] - " + acqInfo[i];
                                break;
                            case (int)CEnum.TableType.BROADCAST_GR_MEMBER:
                                logMsg += "[BROADCAST_GROUP_MEMBER] - " + acqInfo[i];
                                break;
                        }
                        // The space is added after every element, including unlabelled ones and
                        // the last, so the logged line ends with a space.
                        logMsg += " ";
                    }
                    Console.WriteLine(logMsg);
                    CDebugLog.writeInfo(logMsg);
                }
            }
        }

        /// <summary>
        /// Works in three modes. With boUpdateAbsent set, it tracks the absent-message update.
        /// Outside acquisition, it refreshes the extension-setting screen. During acquisition, it
        /// checks the logged-in phone's port type and applies forwarding, absent message and
        /// message-waiting data.
        /// </summary>
        public void Response_GetExtDevData(CDataStructGetListMember.GetExtDevData result)
        {
            LoggerIF.CDebugLog.writeInfo("Response_GetExtDevData - Start :" + result.extensionNumber);
            try
            {
                if (CDataBuffer.boUpdateAbsent == false)
                {
                    #region DUPLICATE API
                    // Outside acquisition, every response for any extension updates the settings
                    // screen. For the user's own extension it also updates message waiting, the
                    // icon, the port type and the conference view. A CANCEL result does nothing
                    // here except return.
                    if (boAcquisitionPBXInfo == false)
                    {
                        if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
                        {
                            myCA.ExtSettingUpdateExtInfor(result.extensionNumber, result.FwdDnd, result.AbsentMessage, result.listMessageWaiting);

                            if (result.extensionNumber == CDataBuffer.strExt)
                            {
                                CDataBuffer.lstMessageWaiting = result.listMessageWaiting;
                                myCA.UpdateMSWIcon();
                                CDataBuffer.Port_Type = result.PhoneProperty.portType;
                                UpdateConferenceManagementOperation(CA.DataStructure.ConfManagementStruct3.EVENTTYPE.REFRESH, null);
                            }
                        } 
                        else if (result.reqResult == CDataStrucMain.RequestCommonResult.FAIL)
                        {
                            myCA.AcquisitionFailForExtSetting();
                        }
                        return;
                    }
                    #endregion
                    // During acquisition, a CANCEL fails the progress only if the user asked to
                    // stop (boStopAcqPBXInfo). Any other non-success result always marks the step
                    // failed and fails the acquisition.
                    if (result.reqResult != CDataStrucMain.RequestCommonResult.SUCCESS)
                    {
                        if (result.reqResult == CDataStrucMain.RequestCommonResult.CANCEL)
                        {
                            if (AcqInfoFrmPBX.boStopAcqPBXInfo == true)
                            {
                                AcqInfoFrmPBX.updateProgressBar(19, false);
                                LoggerIF.CErrorLog.writeError("[CMain:Response_GetExtDevData - user click cancel button] ");
                                CAProgressingBar_acquiredFail();
                            }
                        }
                        else
                        {
                            AcqInfoFrmPBX.updateProgressBar(19, false);
                            LoggerIF.CErrorLog.writeError("[CMain:Response_GetExtDevData - API request Fail] ");
                            CAProgressingBar_acquiredFail();
                        }    
                        return;
                    }


                    // These are the port types the client accepts for the user's own extension. An
                    // OPX port is also rejected when its phone code equals OPX_PHONE_CODE.
                    bool isMagnusIphoneZero = false;
                    List<CDataStrucMain.PortType> listAllowPhoneTypes = new List<CDataStrucMain.PortType>();
                    listAllowPhoneTypes.Add(CDataStrucMain.PortType.CALL_SERVER_SELECT_CDT);
                    listAllowPhoneTypes.Add(CDataStrucMain.PortType.OPERATION_SERVER_SELECT_CDT);
                    listAllowPhoneTypes.Add(CDataStrucMain.PortType.SPECIAL_CDT);
                    listAllowPhoneTypes.Add(CDataStrucMain.PortType.SPECIAL_CORDLESS);
                    listAllowPhoneTypes.Add(CDataStrucMain.PortType.SPECIAL_VOICE_SIP);
                    listAllowPhoneTypes.Add(CDataStrucMain.PortType.ICD_SIP);
                    listAllowPhoneTypes.Add(CDataStrucMain.PortType.OPX);
                    listAllowPhoneTypes.Add(CDataStrucMain.PortType.WS);
                    listAllowPhoneTypes.Add(CDataStrucMain.PortType.VIRTUAL_IP);
                    listAllowPhoneTypes.Add(CDataStrucMain.PortType.OPERATION);
                    listAllowPhoneTypes.Add(CDataStrucMain.PortType.UnifiedTel_MLT3B_P);
                    listAllowPhoneTypes.Add(CDataStrucMain.PortType.UnifiedTel_MLT5B_P);

                    // The port check runs only when the response is for the logged-in extension
                    // (strExt). Responses for other extensions skip both the check and
                    // ProceedAfterGetExtDevData.
                    if (result.extensionNumber == CDataBuffer.strExt)
                    {
                        CDataBuffer.Port_Type = result.PhoneProperty.portType;
                        if (result.PhoneProperty.portType == CDataStrucMain.PortType.OPX)
                        {
                            int PhoneCode = result.PhoneProperty.phoneCode;
                            
                            if (OPX_PHONE_CODE == PhoneCode)
                            {
                                isMagnusIphoneZero = true;
                            }
                        }
                        
                        // On rejection, the acquisition flag is cleared first. The password dialog
                        // is hidden if it still exists, and Auto_Login is written back as 0 in the
                        // stored app-info table when it was 1. The error is then shown, the user
                        // is logged out and the form closes. The return stops every later step in
                        // this method.
                        if (!(listAllowPhoneTypes.Contains(result.PhoneProperty.portType)) || isMagnusIphoneZero)
                        {
                            boAcquisitionPBXInfo = false;
                            if (CALogin.PasswordEntryDialog != null &&
                                !CALogin.PasswordEntryDialog.IsDisposed)
                            {
                                CALogin.PasswordEntryDialog.Hide();
                            }
                            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo) &&
                                (int)CWrapManager.Get("Auto_Login") == 1)
                            {
                                CWrapManager.Set("Auto_Login", 0);
                                CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_appInfo);
                            }
                            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_InvalidPhoneType,
                                                        CMessageBox.buttontype.OK, CLogin.GetCAErrorTitle(),
                                                        CMessageBox.iconType.Error);
                            LoggerIF.CErrorLog.writeError("[CMain:Response_GetExtDevData - Device type Not support] " + result.PhoneProperty.portType);
                            CA.Logout.CLogout.CALogout();
                            CAClose(true);
                            return;
                        }
                        else
                        {
                            ProceedAfterGetExtDevData();
                        }
                    }
                    // A stop request takes precedence over applying data. Otherwise, while
                    // acquisition is still active, the step is marked successful and the
                    // forwarding, absent message and message-waiting list from this response are
                    // applied. This happens for any extension's response that reaches this point.
                    if (AcqInfoFrmPBX.boStopAcqPBXInfo == true)
                    {
                        AcqInfoFrmPBX.updateProgressBar(19, false);
                        LoggerIF.CErrorLog.writeError("[CMain:Response_GetExtDevData - user click cancel button] ");
                        CAProgressingBar_acquiredFail();
                    }
                    else
                        if (boAcquisitionPBXInfo == true)
                        {
                            AcqInfoFrmPBX.updateProgressBar(19, true);
                            myCA.ForwardSetting(result.FwdDnd, result.ascId);
                            myCA.AbsentMessage(result.extensionNumber, result.AbsentMessage, result.ascId, -1);
                            CDataBuffer.lstMessageWaiting = result.listMessageWaiting;
                            myCA.UpdateMSWIcon();
                        }
                }
                else if (CDataBuffer.boUpdateAbsent == true)
                {
                    if (result.reqResult == CDataStrucMain.RequestCommonResult.CANCEL)
                    {
                        if (CDataBuffer.CounterAbsent != -123)
                        {
                            CDataBuffer.CounterAbsent--;
                            myCA.UpdateProgressBar(true);
                        }
                    }
                    else
                        if (result.reqResult == CDataStrucMain.RequestCommonResult.FAIL)
                        {
                            myCA.UpdateProgressBar(false);
                        }
                        else if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
                        {
                            myCA.ForwardSetting(result.FwdDnd, result.ascId);
                            myCA.AbsentMessage(result.extensionNumber, result.AbsentMessage, result.ascId, -1);
                        }
                }

            }
            catch (Exception ex)
            {
                // The end-of-method debug line below sits outside try/catch, so it is written
                // after a crash as well as after a normal return. It is skipped by the early
                // returns inside the try block.
                LoggerIF.CErrorLog.writeError("[CMain :GetExtDevData -crash] " + ex.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
            LoggerIF.CDebugLog.writeInfo("CMain :Response_GetExtDevData - End :" + result.extensionNumber);
        }
        /// <summary>
        /// Stores the system ID only on SUCCESS, then reports the result to the progress handler
        /// during acquisition, like the other handlers.
        /// </summary>
        public void Response_GetSystemID(CDataStrucPBXControl.GetSystemID result)
        {
            try
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
                {
                    CDataBuffer.SystemID = result.systemID;
                }
                if (boAcquisitionPBXInfo == true)
                {
                    Boolean blReturn = false;

                    blReturn = CAProgressingBar.AcquisitionResultHandle(CA.Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation,
                                                                        result.reqResult, null);
                    if (blReturn == false)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain:Response_GetSystemID - crash ]" + ex.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }
        /// <summary>
        /// Responses tagged with the network server's ascId go to CAcqInfoFrmNetwork with the whole
        /// result before any other check. Outside acquisition, SUCCESS goes to the
        /// extension-setting screen, FAIL to its failure handler, and CANCEL is ignored.
        /// </summary>
        public void Response_GetExtensionGroupList(CDataStructGetListMember.GetExtensionGroupList result)
        {
            try
            {
                if (result.ascId == CDataStrucServerInfor.serverType.networkServer)
                {
                    CAcqInfoFrmNetwork.GetInstance.ProcessCANetworkAcquisitionCallBack(CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetExtensionGroupList,
                                                                               result.reqResult, result);
                    return;
                }
                if (boAcquisitionPBXInfo == false)
                {
                    if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
                    {
                        myCA.ExtSettingGetExtensionGroupListResponse(result.listExtensionGroupList);
                    }
                    else
                    {
                        if (result.reqResult == CDataStrucMain.RequestCommonResult.FAIL)
                        {
                            myCA.AcquisitionFailForExtSetting();
                        }
                    }
                    return;
                }

                // A successful, non-null list replaces lstGetExtensionGroupList. That list's Count
                // is the target callBackCount is compared with in
                // Response_GetExtensionGroupMember.
                if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
                {
                    if (result.listExtensionGroupList != null)
                    {
                        CDataBuffer.lstGetExtensionGroupList = result.listExtensionGroupList;
                    }
                }
                if (boAcquisitionPBXInfo == true)
                {
                    Boolean result1 = false;

                    result1 = CAProgressingBar.AcquisitionResultHandle(CA.Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation,
                                                                        result.reqResult, null);

                    if (result1 == false)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }

            }
            catch (Exception ex)
            {
              LoggerIF.CErrorLog.writeError("[CMain: GetExtensionGroupList- crash]" + ex.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }

        /// <summary>
        /// Routes network-server responses the same way as the group list handler. Outside
        /// acquisition, it refreshes the extension-setting screen and, when
        /// bIsAutoUpdateRetreiveContactName is set, also refreshes contact names from the member
        /// list.
        /// </summary>
        public void Response_GetExtensionGroupMember(CDataStructGetListMember.GetExtensionGroupMember result)
        {
            try
            {
                if (result.ascId == CDataStrucServerInfor.serverType.networkServer)
                {
                    CAcqInfoFrmNetwork.GetInstance.ProcessCANetworkAcquisitionCallBack(CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetExtensionGroupMember,
                                                                                result.reqResult, result);
                    return;
                }
                if (boAcquisitionPBXInfo == false)
                {
                    if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
                    {
                        myCA.ExtSettingGetExtensionGroupMemberResponse(result.listExtensionGroupMemberList);

                        // Members are indexed by deviceNumber, so a later member with the same
                        // number replaces an earlier one. The flag is cleared before
                        // UpdateContactNameFromPBXList runs, so one request triggers one name
                        // update.
                        if (CDataBuffer.bIsAutoUpdateRetreiveContactName == true)
                        {
                            if (GlobalData.CAcqInfo.ExtensionGroupMemberDictionary == null)
                            {
                                GlobalData.CAcqInfo.ExtensionGroupMemberDictionary = new Dictionary<string, CDataStructGetListMember.ExtensionGroupMember>();
                            }
                            foreach (CDataStructGetListMember.ExtensionGroupMember member in result.listExtensionGroupMemberList)
                            {
                                GlobalData.CAcqInfo.ExtensionGroupMemberDictionary[member.deviceNumber] = member;
                            }

                            CDataBuffer.bIsAutoUpdateRetreiveContactName = false;
                            UpdateContactNameFromPBXList();
                        }
                    }
                    else
                    {
                        if (result.reqResult == CDataStrucMain.RequestCommonResult.FAIL)
                        {
                            myCA.AcquisitionFailForExtSetting();
                        }
                    }
                    return;
                }

                // A FAIL sets boCallBackFail, which stays set across later member callbacks until
                // the count check below clears it. CANCEL sets nothing.
                if (result.reqResult != CDataStrucMain.RequestCommonResult.SUCCESS)
                {
                    if (result.reqResult == CDataStrucMain.RequestCommonResult.FAIL)
                    {
                        boCallBackFail = true;
                    }
                }

                if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
                {
                    if (result.listExtensionGroupMemberList != null)
                    {

                        if (GlobalData.CAcqInfo.ExtensionGroupMemberDictionary == null)
                        {
                            GlobalData.CAcqInfo.ExtensionGroupMemberDictionary = new Dictionary<string, CDataStructGetListMember.ExtensionGroupMember>();
                        }
                        // Each member is indexed by device number in the shared dictionary. Every
                        // member with a non-empty psNo also triggers one
                        // GetSystemDataInfoSxdpMaster request for its device number.
                        foreach (CDataStructGetListMember.ExtensionGroupMember eachExtGroupMember in result.listExtensionGroupMemberList)
                        {
                            GlobalData.CAcqInfo.ExtensionGroupMemberDictionary[eachExtGroupMember.deviceNumber] = eachExtGroupMember;
                            if (!String.IsNullOrEmpty(eachExtGroupMember.psNo))
                            {
                                CClientEngineClientIF.GetSystemDataInfoSxdpMaster(eachExtGroupMember.deviceNumber);
                            }
                        }
                    }
                }


                // The flag is cleared and an error logged once, when callBackCount equals the
                // number of groups and some member request failed. For example, with 3 groups,
                // callBackCount at 3 and one earlier FAIL, both values reset and one error line is
                // written. callBackCount is not incremented in this method.
                if ((callBackCount == CDataBuffer.lstGetExtensionGroupList.Count) &&
                    boCallBackFail == true)
                {
                    callBackCount = 0;
                    boCallBackFail = false;
                    LoggerIF.CErrorLog.writeError("[CMain : Response_GetExtensionGroupMember - RequestFail");
                }

                if (boAcquisitionPBXInfo == true)
                {
                    Boolean result1 = false;

                    result1 = CAProgressingBar.AcquisitionResultHandle(CA.Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation,
                                                                         result.reqResult, null);
                    if (result1 == false)
                    {
                        CAProgressingBar_acquiredFail();
                    }

                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain-Response_GetExtensionGroupMember-crash]" + ex.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }
        /// <summary>
        /// Scans the contact rows for an exact string match on Door_No (type 1) or Sensor_No (type
        /// 2) and stops at the first match. Any other type returns false. The numbers are compared
        /// as text, so "5" does not match a stored "05".
        /// </summary>
        private static bool IsExistDoorphoneAndSensor(string strNo, int iContactType)
        {
            bool boExisted = false;
            foreach (DataRow row in CDataBuffer.dtblContactList.Rows)
            {
                switch (iContactType)
                {
                    case 1: //Doorphone
                        {
                            if (row["Door_No"].ToString().Equals(strNo))
                            {
                                boExisted = true;
                            }
                            break;
                        }
                    case 2: //Sensor
                        {
                            if (row["Sensor_No"].ToString().Equals(strNo))
                            {
                                boExisted = true;
                            }
                            break;
                        }
                    default:
                        {
                            boExisted = false;
                            break;
                        }
                }
                if (boExisted)
                {
                    break;
                }
            }
            return boExisted;
        }
        /// <summary>
        /// Builds a new table with the contact-list schema, holding one row per buffered doorphone
        /// and external sensor. The rows are passed to CWrapManager.ContactList only if at least
        /// one was added, and nothing happens when dtblContactList is null.
        /// </summary>
        private static void CallGetDoorphoneAndSensorList()
        {
            if (CDataBuffer.dtblContactList != null)
            {
                DataTable dtblContactList = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_contactlist, false);
                if (CDataBuffer.lstDoorphoneList != null)
                {
                    String strDoorphoneNo;
                    String strDoorphoneName;
                    foreach (var doorphone in CDataBuffer.lstDoorphoneList)
                    {
                        // The number is parsed as an integer and padded to at least two digits:
                        // "5" becomes "05", while "12" and "123" stay as they are. Text that is
                        // not numeric makes Int32.Parse throw.
                        strDoorphoneNo = String.Format("{0:00}", Int32.Parse(doorphone.doorPhoneNo));
                        strDoorphoneName = doorphone.memberName;
                        DataRow drows = dtblContactList.NewRow();
                        // A doorphone with an empty member name is named from its padded number,
                        // for example "Door 05".
                        if (strDoorphoneName.Equals(""))
                        {
                            drows["Contact_Name"] = "Door " + strDoorphoneNo;
                        }
                        else
                        {
                            drows["Contact_Name"] = strDoorphoneName;
                        }

                        drows["Door_No"] = strDoorphoneNo;
                        drows["Contact_Type"] = 1;
                        // New rows join the first contact group's ID. If there are no contact
                        // groups, they get -1.
                        if (CDataBuffer.dtblContactGroupList.Rows.Count > 0)
                        {
                            drows["Contact_Group"] = CDataBuffer.dtblContactGroupList.Rows[0]["ID"];
                        }
                        else
                        {
                            drows["Contact_Group"] = -1;
                        }
                        drows["Ext_Flag"] = 1;
                        dtblContactList.Rows.Add(drows);
                    }
                }
                

                if (CDataBuffer.lstExternalSensorList != null)
                {
                    String strSensorNo;
                    String strSensorName;
                    foreach (var sensor in CDataBuffer.lstExternalSensorList)
                    {
                        // Sensors use the same two-digit padding and parse rule as doorphones, and
                        // an empty name becomes, for example, "Sensor 07".
                        strSensorNo = String.Format("{0:00}", Int32.Parse(sensor.sensorNo));
                        strSensorName = sensor.memberName;
                        DataRow drows = dtblContactList.NewRow();
                        if (strSensorName.Equals(""))
                        {
                            drows["Contact_Name"] = "Sensor " + strSensorNo;
                        }
                        else
                        {
                            drows["Contact_Name"] = strSensorName;
                        }

                        drows["Sensor_No"] = strSensorNo;
                        drows["Contact_Type"] = 2;
                        if (CDataBuffer.dtblContactGroupList.Rows.Count > 0)
                        {
                            drows["Contact_Group"] = CDataBuffer.dtblContactGroupList.Rows[0]["ID"];
                        }
                        else
                        {
                            drows["Contact_Group"] = -1;
                        }
                        drows["Ext_Flag"] = 1;
                        dtblContactList.Rows.Add(drows);
                    }
                }

                if (dtblContactList.Rows.Count != 0)
                {
                    CWrapManager.ContactList(dtblContactList, -1, false, true);
                }
            }
        }
        /// <summary>
        /// Fills the contact list only when it exists and has no rows. In client mode the PBX list
        /// is copied first, and a failed copy logs an error and returns before the extension device
        /// data request. In server mode, outside operator mode, only doorphone and sensor rows are
        /// added.
        /// </summary>
        public static void CallGetContactListStatus()
        {
            if (CDataBuffer.dtblContactList != null &&
                CDataBuffer.dtblContactList.Rows.Count == 0 &&
                !CDataBuffer.boIsServerMode)
            {
                if (!CCpyPBXList.GetInstance().CpyPBXList(true))
                {
                    LoggerIF.CErrorLog.writeError("Setup contact list fail");
                    return;
                }
                // m_CopyPBX is cleared only after a successful copy, before the doorphone and
                // sensor rows are appended.
                CCpyPBXList.GetInstance().m_CopyPBX = false;
                CallGetDoorphoneAndSensorList();
            }
            else if (CDataBuffer.dtblContactList != null &&
                CDataBuffer.dtblContactList.Rows.Count == 0 &&
                CDataBuffer.CurrentCAMode != CEnum.CAMode.OPERATOR_MODE &&
                CDataBuffer.boIsServerMode)
            {
                CallGetDoorphoneAndSensorList();
            }

            AcqInfoFrmPBX.updateExtFlag();

            // DataTable is a reference type, so the buffer and the contact list now name the same
            // table; a change through either name shows in both.
            CDataBuffer.dtblContactListBuffer = CDataBuffer.dtblContactList;

            // Extension device data is requested only outside operator mode and only while the
            // user has not stopped the acquisition.
            if (CDataBuffer.CurrentCAMode != CEnum.CAMode.OPERATOR_MODE)
            {
                if ((AcqInfoFrmPBX.boStopAcqPBXInfo))
                {
                    return;
                }
                AcqInfoFrmPBX.callGetExtDevData(null);
            }
        }

        /// <summary>
        /// The feature list is stored on SUCCESS whether or not acquisition is running. Progress is
        /// reported only during acquisition.
        /// </summary>
        public void Response_GetFeatureList(CDataStructGetListMember.GetFeatureList result)
        {
            try
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
                {
                    CDataBuffer.lstFeatureList = result.listFeatureList;
                }
                if (boAcquisitionPBXInfo == true)
                {
                    Boolean result1 = false;
                    result1 = CAProgressingBar.AcquisitionResultHandle(CA.Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation,
                                                                         result.reqResult, null);
                    if (result1 == false)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (Exception ex)
            {
              LoggerIF.CErrorLog.writeError("[CMain : Response_GetFeatureList -crash]" + ex.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }

        /// <summary>
        /// Outside acquisition, the trunk group list goes to the outside-line screen on SUCCESS,
        /// and FAIL goes to its failure handler. During acquisition, a successful, non-null list
        /// replaces lstTrunkGroupList. Unlike the extension group handlers, there is no
        /// network-server routing.
        /// </summary>
        public void Response_GetTrunkGroupList(CDataStructGetListMember.GetTrunkGroupList result)
        {
            try
            {
                if (boAcquisitionPBXInfo == false)
                {
                    if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
                    {
                        myCA.OutsideLineGetOutsideLineGroupListResponse(result.listTrunkGroupList);
                    }
                    else
                        if (result.reqResult == CDataStrucMain.RequestCommonResult.FAIL)
                        {
                            myCA.AcquisitionFailForOutsideLine();
                        }
                    return;
                }

                if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
                {
                    if (result.listTrunkGroupList != null)
                    {
                        CDataBuffer.lstTrunkGroupList = result.listTrunkGroupList;
                    }
                }
                if (boAcquisitionPBXInfo == true)
                {
                    Boolean result1 = false;

                    result1 = CAProgressingBar.AcquisitionResultHandle(CA.Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation,
                                                                        result.reqResult, null);
                    if (result1 == false)
                    {
                        CAProgressingBar_acquiredFail();
                    }

                }
            }
            catch (Exception ex)
            {
              LoggerIF.CErrorLog.writeError("[CMain : GetTrunkGroupList -crash]" + ex.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }

        /// <summary>
        /// Outside acquisition, it registers OutsideLineGroupCall with the outside-line group
        /// screen, when that screen exists, before forwarding the members. During acquisition,
        /// members are appended to lstGetTrunkGroupMember, which must already exist.
        /// </summary>
        public void Response_GetTrunkGroupMember(CDataStructGetListMember.GetTrunkGroupMember result)
        {
            try
            {
                if (boAcquisitionPBXInfo == false)
                {
                    if (myCA.m_OutsideLineIF != null && myCA.m_OutsideLineIF.m_OutsideLineGroupScreen != null)
                    {
                        myCA.m_OutsideLineIF.m_OutsideLineGroupScreen.Register_SetOutSideLineGroupNoDelegate(new
                               COutsideLineGroup.SetOutSideLineGroupNo_Event(OutsideLineGroupCall));
                    }

                    if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
                    {
                        myCA.OutsideLineGetOutsideLineGroupMemberResponse(result.listTrunkGroupMember);
                    }
                    else
                        if (result.reqResult == CDataStrucMain.RequestCommonResult.FAIL)
                        {
                            myCA.AcquisitionFailForOutsideLine();
                        }
                    return;
                }

                if (result.reqResult != CDataStrucMain.RequestCommonResult.SUCCESS)
                {
                    if (result.reqResult == CDataStrucMain.RequestCommonResult.FAIL)
                    {
                        boCallBackFail = true;
                    }
                }

                if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
                {
                    if (result.listTrunkGroupMember != null)
                    {
                        // Add appends rather than replaces, so members accumulate across
                        // responses. Two groups returning 4 and 3 members leave 7 entries.
                        foreach (CDataStructGetListMember.TrunkGroupMember trunkGrMem in result.listTrunkGroupMember)
                        {
                            CDataBuffer.lstGetTrunkGroupMember.Add(trunkGrMem);
                        }

                        LoggerIF.CDebugLog.writeInfo("GetTrunkGroupMember API called.");
                    }
                }

                // Unlike the extension group member handler, the failure flag is cleared and
                // logged on the same response that set it, with no count check.
                if (boCallBackFail == true)
                {
                    boCallBackFail = false;
                    LoggerIF.CErrorLog.writeError("[CMain : Response_GetTrunkGroupMember - API Request fail");
                }

                if (boAcquisitionPBXInfo == true)
                {
                    Boolean result1 = false;

                    result1 = CAProgressingBar.AcquisitionResultHandle(CA.Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation,
                                                                        result.reqResult, null);
                    if (result1 == false)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain : GetTrunkGroupMember - crash]" + ex.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }
        /// <summary>
        /// Acts only during acquisition and only for the own server's ascId; responses from other
        /// servers are ignored. A CANCEL is reported as SUCCESS, so a cancelled monitor start does
        /// not fail the acquisition.
        /// </summary>
        public void Response_StartCAMonitor(CDataStrucPBXControl.StartCAMonitor result)
        {
            try
            {
                if (boAcquisitionPBXInfo == true)
                {
                    if (result.ascId == CDataBuffer.OwnServerAscId)
                    {
                        Boolean result1 = false;

                        CDataStrucMain.RequestCommonResult resultCode = result.reqResult;

                        if (resultCode == CDataStrucMain.RequestCommonResult.CANCEL)
                        {
                            resultCode = CDataStrucMain.RequestCommonResult.SUCCESS;
                        }

                        result1 = CAProgressingBar.AcquisitionResultHandle(CA.Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation,
                                                                            resultCode, null);
                        if (result1 == false)
                        {
                            CAProgressingBar_acquiredFail();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain : StartCAMonitor -crash]" + ex.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }
        #endregion
    }
}
