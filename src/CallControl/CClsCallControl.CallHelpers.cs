/*
 * Helpers for the call-control class, built around static DataTables that every instance shares
 * and that the methods scan by column name (id, dcCallState, dcExtraInfo, dcUTHoldType,
 * dcConfGroupNo). Dialing runs through PreDialDigits, which can first run AppendAccountCode and
 * then hands DialDigits at most 32 characters per call. CheckCAStatusList finds the call id for an
 * extension and pushes the start-chat state to either the console shadow or the call window. The
 * UT hold-type helpers return fixed values unless the port type is UT_8TRHD or UT_24TRHD. The SXDP
 * helpers read and write master extensions in CAcqInfo.ExtensionGroupMemberDictionary.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.Timers;
using System.Web.UI;

using ClientEngine;
using CA.Main;
using GlobalData;
using LoggerIF;
using Microsoft.Win32;
using ClientEngine.DataStructure;
using CA.Common;
using CA.NetworkDataStorage;

namespace CA.CallControl
{
    internal partial class CClsCallControl
    {
        #region VARIABLE DECLARATION

        /// <summary>
        /// Static tables shared by all instances; the lookups below read columns by name, so a
        /// missing column raises an exception, which some methods catch and log and others do not.
        /// </summary>
        public static DataTable dtblConferenceCall = new DataTable();
        public static DataTable dtblBroadCast = new DataTable();
        /// <summary>
        /// GetUTHoldType uses Rows.Find on this table, which only works when the table has a
        /// primary key; without one the call throws and that method logs the error and returns
        /// Unknown.
        /// </summary>
        public static DataTable dtblActiveCall = new DataTable();
        public static DataTable dtblIncomingCall = new DataTable();
        public static string strMCallFor = "";
        public static string strMCallExt = "";
        public static string strMCallID = "";

        private static string bICDIncomingCall = null;

		public static Hashtable htWeb = new Hashtable();
		public static Hashtable htWebFirst = new Hashtable();
        /// <summary>
        /// State for the Outlook check: SetOutlookChecking writes both fields and
        /// OutlookCheckNeeded reads the flag. It starts as true, and no code here ever sets it to
        /// false.
        /// </summary>
        private static string _outlookCheckExt = string.Empty;
        private static bool _outlookCheckNeeded = true;


        #endregion

        #region CALLCONTROL
        /// <summary>
        /// return a list : list[0] = calling number, list[1] = MemberName
        /// </summary>
        /// <param name="strCallingNum"></param>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public List<string> GetNetworkSVMName(string strCallingNum, int ascId)
        {
            // return a list : list[0] = calling number, list[1] = MemberName
            List<string> svmList = new List<string>();
            // Both slots are filled up front, so the caller always gets two entries; when no entry
            // matches, the name stays empty and the number is echoed back.
            svmList.Add(strCallingNum);
            svmList.Add(string.Empty);

            List<ClientEngine.DataStructure.CDataStructGetListMember.SVMList> SVMList = (List<ClientEngine.DataStructure.CDataStructGetListMember.SVMList>)CBaseNetworkDataInfo.m_Singleton.Get(ascId, CstaAPICallType.SVMList);
            // A null list from the network store skips the search and leaves the name empty.
            if (SVMList != null)
            {

                // There is no break, so if several entries share the dialing number, the last
                // one's member name wins.
                foreach (ClientEngine.DataStructure.CDataStructGetListMember.SVMList item in SVMList)
                {
                    if (item.dialingNumber == strCallingNum)
                    {
                        svmList[1] = item.memberName;
                    }
                }
            }
            SVMList = null;

            return svmList;
        }
		
       
        public void CheckCAStatusList(string strExtNumber, int ascId)
        {
            try
            {
                CA.Common.NetworkStatus aStatus = CA.Common.clsContactListOperation.m_singleton.GetAllContactStatus(ascId, strExtNumber);
                if (aStatus != null)
                {
                    bool bIsMultiDocking = false;
                    bool isOutgoingCall = false;

                    // The outgoing lookup is tried first. isOutgoingCall is set to true only when
                    // the id came from the "IN" lookup, and in that case the id is then resolved
                    // in htIncomingCalls, not htActiveCalls.
                    string callId = FindSpecificCallID(strExtNumber, "OUT", ascId);
                    if (string.IsNullOrEmpty(callId))
                    {
                        callId = FindSpecificCallID(strExtNumber, "IN", ascId);
                        isOutgoingCall = true;
                    }

                    // When neither lookup finds an id, nothing is updated.
                    if (!string.IsNullOrEmpty(callId))
                    {
                        if (!isOutgoingCall)
                        {
                            // The && short-circuits, so the window is only queried when the login
                            // status is not None. If the id has no entry in htActiveCalls, the
                            // cast yields null, the call throws NullReferenceException, and the
                            // outer catch logs it.
                            if ((aStatus.CALoginStatus != CDataStrucMain.ExtensionStatus.None) && ((CCallControl)CMain.htActiveCalls[callId]).CheckStartChatAvailability())
                            {
                                bIsMultiDocking = true;
                            }
                            else
                            {
                                CDebugLog.writeInfo("[CClsCallControl - CheckCAStatusList] CAStatus = " + aStatus.CALoginStatus);
                            }
                        }
                        else
                        {
                            if ((aStatus.CALoginStatus != CDataStrucMain.ExtensionStatus.None) && ((CCallControl_IncomingCall)CMain.htIncomingCalls[callId]).CheckStartChatAvailability())
                            {
                                bIsMultiDocking = true;
                            }
                            else
                            {
                                CDebugLog.writeInfo("[CClsCallControl - CheckCAStatusList] CAStatus = " + aStatus.CALoginStatus);
                            }
                        }

                        // The console shadow, when present, takes the update. Otherwise the
                        // active-call window is tried first and then the incoming-call window.
                        if (CMain.myConsoleShadow != null)
                        {
                            CMain.myConsoleShadow.UpdateStartChat(callId, bIsMultiDocking);
                        }
                        else
                        {
                            CCallControl callControl = (CCallControl)CMain.htActiveCalls[callId];
                            if (callControl != null)
                            {
                                callControl.UpdateStartChatButton(bIsMultiDocking);
                            }
                            else
                            {
                                CCallControl_IncomingCall incomingCallControl = (CCallControl_IncomingCall)CMain.htIncomingCalls[callId];
                                if (incomingCallControl != null)
                                {
                                    incomingCallControl.UpdateStartChatButton(bIsMultiDocking);
                                }
                                else
                                {
                                    CDebugLog.writeInfo("[CClsCallControl - CheckCAStatusList]- Not Valid.");
                                }
                            }
                        }
                    }
                }
                aStatus = null;
            }
            catch (Exception c_error)
            {
                CDebugLog.writeError("[CClsCallControl - CheckCAStatusList]" + c_error);
            }
        }

        /// <summary>
        /// Returns the id of the first active-call row whose dcExtraInfo holds the name of
        /// HoldType.Consultation. It returns an empty string when there is no such row or when
        /// reading the table fails.
        /// </summary>
        public static string FindConsultationCallID()
        {
            string strRetID = string.Empty;
            try
            {
                foreach (DataRow drow in dtblActiveCall.Rows)
                {
                    if (drow["dcExtraInfo"].ToString() == CEnum.HoldType.Consultation.ToString())
                    {
                        strRetID = drow["id"].ToString();
                        break;
                    }
                }
            }
            catch (Exception IsExistHoldPending)
            {
                CErrorLog.writeError("[CClsCallControl - isExistHoldPending] - " + IsExistHoldPending.Message);
            }
            return strRetID;
        }

        /// <summary>
        /// Checks the outgoing call number against the account code setting before making the call
        /// </summary>
        /// <param name="strDialNum">dial number</param>
        /// <returns>output dial number</returns>
        public string AppendAccountCode(string strDialNum)
        {
            // If CDataBuffer.strAccountCode is empty, return.
            if (string.IsNullOrEmpty(CDataBuffer.strAccountCode) || string.IsNullOrEmpty(strDialNum))
            {
                // With no pending account code or no number, the input comes back unchanged,
                // including null.
                return strDialNum;
            }

            bool flgAppend = false;
            // Feature numbers 2, 3, 6 and 12 of the dial modifier. A dial string that starts with
            // any non-empty one of them always gets the account code, whatever its length.
            string[] numAsArr = {
                                CDialModifier.GetInstance().GetFeatureNum(2),
                                CDialModifier.GetInstance().GetFeatureNum(3),
                                CDialModifier.GetInstance().GetFeatureNum(6),
                                CDialModifier.GetInstance().GetFeatureNum(12),
                            };


            foreach (string featureNum in numAsArr)
            {
                if (!string.IsNullOrEmpty(featureNum) && strDialNum.StartsWith(featureNum))
                {
                    flgAppend = true;
                    break;
                }
            }

            numAsArr = null;
            if (!flgAppend)
            {
                // Otherwise length decides. In server mode the threshold is minimumDigits of the
                // server dial-modification settings, and if those settings are null the code is
                // not added. Outside server mode the threshold is DM_Min_Digit from the first
                // options row.
                if (CData.boIsServerMode)
                {
                    if(CData.LstServerDialModification != null && strDialNum.Length >= CData.LstServerDialModification.minimumDigits)
                    {
                        flgAppend = true;
                    }
                }
                else if (strDialNum.Length >= (int)CDataBuffer.dtblOption.Rows[0]["DM_Min_Digit"])
                {
                    flgAppend = true;
                }
            }

            if (flgAppend)
            {
                // Result format: feature number 22, then the account code, '#', then the number.
                // With feature 22 as F, account code 123 and dial 0456, the result is F123#0456.
                // The code is then cleared, so it applies to one call only.
                strDialNum = string.Format("{0}{1}#{2}", CDialModifier.GetInstance().GetFeatureNum(22), CDataBuffer.strAccountCode, strDialNum);
                CDataBuffer.strAccountCode = string.Empty;
            }

            return strDialNum;
        }

        public void PreDialDigits(string strInitID, string strDialNum, bool bIsAppendAccountCode)
        {
            // The account code is applied before the length check, so the prefix counts toward the
            // 32-character limit.
            if (bIsAppendAccountCode)
            {
                strDialNum = AppendAccountCode(strDialNum);
            }

            // Dial To Callback Handling
            if (strDialNum.Length > 32)
            {
                // Only one split is made. For 40 characters, DialDigits gets 32 and then 8; for 70
                // characters it gets 32 and then 38. A null number throws at the Length check when
                // no account code is appended.
                CDataBuffer.strDialRemain = strDialNum.Remove(0, 32);
                strDialNum = strDialNum.Substring(0, 32);

                DialDigits(strInitID, strDialNum);
                DialDigits(strInitID, CDataBuffer.strDialRemain);

                // strDialRemain holds the tail only while the two DialDigits calls run, and it is
                // cleared afterwards.
                CDataBuffer.strDialRemain = String.Empty;
            }
            else
            {
                DialDigits(strInitID, strDialNum);
            }
        }

        /// <summary>
        /// Returns true if any active call belongs to a conference group.
        /// </summary>
        public bool IsOnGoingConference()
        {
            bool isOnGoingConference = false;

            if (dtblActiveCall != null && dtblActiveCall.Rows.Count > 0)
            {
                foreach (DataRow item in dtblActiveCall.Rows)
                {
                    // An empty group number and "0" both mean no conference. A DBNull value also
                    // converts to an empty string, so it counts as no conference too.
                    if (!(String.IsNullOrEmpty(item["dcConfGroupNo"].ToString())) && !(item["dcConfGroupNo"].ToString().Equals("0")))
                    {
                        isOnGoingConference = true;
                        break;
                    }
                }
            }

            return isOnGoingConference;
        }

        // v3.0.5.0 - Transfer To Phone
        /// <summary>
        /// Allow to transfer ONLY when there is only one call in current session and the state is Talking
        /// </summary>
        /// <returns></returns>
        public bool IsAllowTransferToPhone()
        {
            bool allowTransferToPhone = false;
            // The row count is checked first, so an empty table returns false before Rows[0] is
            // touched.
            if (dtblActiveCall.Rows.Count == 1 && dtblActiveCall.Rows[0]["dcCallState"].ToString() == "Talking")
            {
                allowTransferToPhone = true;
            }

            return allowTransferToPhone;
        }

        /// <summary>
        /// Returns the dialing number of the selected voicemail group
        /// </summary>
        /// <returns>string vmsubgroup</returns>
        public string GetVMGroup()
        {
            string vmGroup = string.Empty;
            try
            {
                // A new controller is created on every call. The VoiceMailGroup created here is
                // replaced by the out argument.
                VoiceMailController vmController = new VoiceMailController();
                VoiceMailGroup vmGroupObj = new VoiceMailGroup();

                if (vmController.TryGetSelectedVmOption(out vmGroupObj))
                {
                    // Stays empty when nothing is selected or when the lookup throws.
                    vmGroup = vmGroupObj.DialingNumber;
                }
            }
            catch (Exception e)
            {
                CErrorLog.writeError("[CCallControl_IncomingCall - GetVMGroup]" + e.Message);
            }

            return vmGroup;
        }
        #endregion

        #region CDR
        /// <summary>
        /// Calculate the ring time from the start and end time
        /// </summary>
        /// <param name="strStartTime"></param>
        /// <param name="strEndTime"></param>
        /// <returns></returns>
        public string GetRingTime(string strStartTime, string strEndTime)
        {
            // The start and end strings are passed to DateTimeMinus in that order, and its result
            // is returned as text.
            return DateTimeMinus(strStartTime, strEndTime).ToString();
        }
        #endregion

        public void ResetCallControlBuffer()
        {
            // Only lstQSIGCT is cleared here; the static call tables are left as they are.
            lstQSIGCT.Clear();
        }

        #region APP_CURRENT_USAGE

        /// <summary>
        /// Reads the Version value under HKLM\SOFTWARE\Microsoft\Internet Explorer and keeps the
        /// part before the first dot, so "11.0.9600" gives 11.
        /// </summary>
        private static int RetrieveIEVersionNumber()
        {
            int ieVersionNumber = 0; // Default version number
            try
            {
                //Using RegistryKey to get setting from registry
                string subKey = @"SOFTWARE\Microsoft\Internet Explorer";

                //Open subkey in registry editor
                RegistryKey ieRegistryKey = Registry.LocalMachine.OpenSubKey(subKey);
                // If the key is absent, OpenSubKey returns null, this line throws, the error is
                // logged and 0 is returned. A missing Version value falls back to "0".
                string ieVersion = ieRegistryKey.GetValue("Version", "0").ToString();
                string[] ieVersionSplit = ieVersion.Split(new char[] { '.' });

                // If parsing fails, the result is 0.
                int.TryParse(ieVersionSplit[0], out ieVersionNumber);
            }
            catch (Exception caughtError)
            {
                CErrorLog.writeError("[CClsCallControl - RetrieveIEVersionNumber]" + caughtError.Message);
            }
            return ieVersionNumber;
        }

        #endregion

        #region CALLBACK
        /// <summary>
        /// A null or empty id returns false without scanning the table.
        /// </summary>
        private static bool ExistInDtblIncomingCall(string pstrCallID)
        {
            bool blnExist = false;
            if (!string.IsNullOrEmpty(pstrCallID))
            {
                foreach (DataRow drow in dtblIncomingCall.Rows)
                {
                    // Rows marked Deleted are skipped before their fields are read, because
                    // reading a deleted row's values throws DeletedRowInaccessibleException.
                    if (drow.RowState != DataRowState.Deleted && pstrCallID.Equals(drow["id"].ToString()))
                    {
                        blnExist = true;
                        break;
                    }
                }
            }
            return blnExist;
        }

        /// <summary>        
        /// Return Sxdp Master Extension if valid.
        /// Otherwise return the original extension number.
        /// </summary>
        public static string GetSxdpMasterExtension(string OriExtensionNo)
        {
            // Returns the entry's SxdpMaster when the extension is a key in the dictionary and the
            // master is non-empty. Otherwise the input comes back as is, including null.
            string strExtensionNo = OriExtensionNo;

            if (strExtensionNo != null && GlobalData.CAcqInfo.ExtensionGroupMemberDictionary != null)
            {
                CDataStructGetListMember.ExtensionGroupMember extGrpMbr;
                if (GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.TryGetValue(strExtensionNo, out extGrpMbr) &&
                    !String.IsNullOrEmpty(extGrpMbr.SxdpMaster))
                {
                    strExtensionNo = extGrpMbr.SxdpMaster;
                }
            }

            return strExtensionNo;

        }

        /// <summary>        
        ///  strSxdpMasterExt = master extension number 
        ///  strExtNo         = slave extension number  
        /// </summary>
        public static void UpdateMasterExtToSlaveExt(string strSxdpMasterExt, string strExtNo)
        {
            CDataStructGetListMember.ExtensionGroupMember extGrpMbr;

            // Does nothing if either argument is null, the dictionary is absent, or the slave
            // extension is not a key. The master value itself is not checked for emptiness.
            if (strSxdpMasterExt != null && strExtNo != null && GlobalData.CAcqInfo.ExtensionGroupMemberDictionary != null &&
                 GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.TryGetValue(strExtNo, out extGrpMbr))
            {
                extGrpMbr.SxdpMaster = strSxdpMasterExt;
                CDebugLog.writeInfo(string.Format("[UpdateMasterExtToSlaveExt] Extension - {0} SxdpMasterExtension - {1}", strExtNo, extGrpMbr.SxdpMaster));
            }
        }
        #endregion

		#region USERTRACKING
        /// <summary>
        /// Scans the rows in the same way as FindConsultationCallID and reports the dcUTHoldType of
        /// the first Consultation row.
        /// </summary>
        public bool isExistHoldPending(out CEnum.UTHoldType UTHoldType)
        {
            try
            {
                foreach (DataRow drow in dtblActiveCall.Rows)
                {
                    if (drow["dcExtraInfo"].ToString() == CEnum.HoldType.Consultation.ToString())
                    {
                        // This unboxing cast needs the column to hold the enum or its underlying
                        // integer type. Any other type throws, and the method then falls through
                        // to Unknown and false.
                        UTHoldType = (CEnum.UTHoldType)drow["dcUTHoldType"];
                        return true;
                    }
                }
            }
            catch (Exception IsExistHoldPending)
            {
                CErrorLog.writeError(string.Format("[CClsCallControl-isExistHoldPending]{0}", IsExistHoldPending.Message));
            }
            // Reached when there is no match or after an exception; the out value is always
            // assigned before the method returns.
            UTHoldType = CEnum.UTHoldType.Unknown;
            return false;           
        }

        public CEnum.UTHoldType GetUTHoldType(string CallID)
        {
            DataRow drow = null;
            CEnum.UTHoldType uthType = CEnum.UTHoldType.Unknown;
            // Only UT_8TRHD and UT_24TRHD ports track hold types; every other port gets Unknown
            // right away.
            if(CDataBuffer.Port_Type != CDataStrucMain.PortType.UT_8TRHD && CDataBuffer.Port_Type != CDataStrucMain.PortType.UT_24TRHD )
                return uthType;
            try
            {
               // An id that is not found leaves the result as Unknown.
               drow = dtblActiveCall.Rows.Find(CallID);
               if (drow != null)
               {
                   // A row in the Conferenced state always reports ConferenceHoldByCA, whatever
                   // its stored dcUTHoldType holds.
                   if (drow["dcCallState"].ToString().Equals("Conferenced"))
                   {
                       uthType = CEnum.UTHoldType.ConferenceHoldByCA;
                   }
                   else
                   {
                       uthType = (CEnum.UTHoldType)drow["dcUTHoldType"];                    
                   }
                   drow = null;
               }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[CClsCallControl-GetUTHoldType]{0}", ex.Message));                
            }
                   
            return uthType;            
        }

        /// <summary>
        /// Returns true when any row is in the Hold state with the given hold type. On non-UT
        /// ports, with no match, or when a read fails, it returns false.
        /// </summary>
        public bool CheckUTHoldType(CEnum.UTHoldType UTHoldType)
        {
            if (CDataBuffer.Port_Type != CDataStrucMain.PortType.UT_8TRHD && CDataBuffer.Port_Type != CDataStrucMain.PortType.UT_24TRHD)
                return false;

            try
            {
                foreach (DataRow drow in dtblActiveCall.Rows)
                {
                    if (drow["dcCallState"].ToString().Equals("Hold") && (CEnum.UTHoldType)drow["dcUTHoldType"] == UTHoldType)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[CClsCallControl-CheckUTHoldType]{0}", ex.Message));
            }
            
            return false;
        }

        /// <summary>
        /// Returns the given flag unchanged on non-UT ports and false on UT_8TRHD or UT_24TRHD
        /// ports. For example, true becomes false on a UT_24TRHD port.
        /// </summary>
        public static bool CheckUTSupport(bool isSupported)
        {
            if (CDataBuffer.Port_Type != CDataStrucMain.PortType.UT_8TRHD && CDataBuffer.Port_Type != CDataStrucMain.PortType.UT_24TRHD)
                return isSupported;
            return false;
        }

        public UTPhoneDelayHandler UTPhoneDelayHandler
        {
            get { return this._utPhoneDelayHandler; }
        }

        public static void SetOutlookChecking(string checkingExt)
        {
            // A null or empty extension is ignored, leaving both the stored extension and the flag
            // as they were.
            if (string.IsNullOrEmpty(checkingExt))
                return;

            _outlookCheckExt = checkingExt;
            // The flag is raised on every non-empty call, even when the extension is the same as
            // the one already stored.
            _outlookCheckNeeded = true;
        }

        public static bool OutlookCheckNeeded
        {
            get { return _outlookCheckNeeded; }
        }

        #endregion
    }
}
