/*
 * Applies a saved function-list entry to the phone system and keeps the buffered tables in step
 * with it. ExecuteFunctionList runs the steps in a fixed order: it marks the row active, sends its
 * absent message, then sets forward/DND and places a call if those flags are on. The forward/DND
 * paths all work the same way. A NORMAL mode becomes NO_FORWARDING with an empty number and a
 * false status, the client engine is called, and on a positive result each non-empty number is
 * written to the external or internal forward history. All shared state lives in CDataBuffer and
 * AbsentMessageIcon statics.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CA.DataBase;
using LoggerIF;
using ClientEngine.Controller;
using CA.CallControl;
using GlobalData;
using CA.Main;
using ClientEngine.DataStructure;
using Components.CDialog;

namespace CA.Functionlist
{
    /// <summary>
    /// Holds only static members and no state of its own; every value it reads or changes belongs
    /// to CDataBuffer, AbsentMessageIcon or the client engine.
    /// </summary>
    class FunctionExecution
    {
        /// <summary>
        /// The row must hold an int in Sequence. That cast runs outside any try block, so a null
        /// Sequence throws to the caller before anything is applied.
        /// </summary>
        internal static void ExecuteFunctionList(DataRow functionlist)
        {
            // The absent message is always sent, while forwarding and the call depend on their
            // flags. A failure inside one step is logged by that step and does not stop the next
            // one.
            SetActiveFunction((int)functionlist["Sequence"]);
            SetAbsentMessage(functionlist);

            // The DBNull test comes before the cast, so a null FD_Mode counts as off instead of
            // throwing.
            if (functionlist["FD_Mode"] != DBNull.Value
                && (bool)functionlist["FD_Mode"])
            {
                SetForwardDND(functionlist);
            }
            if (functionlist["FN_Mode"] != DBNull.Value
                && (bool)functionlist["FN_Mode"])
            {
                // FN_Number is passed as text. The call only happens when FN_Mode is a non-null
                // true.
                CCallControl.AnswerOrDialCall(functionlist["FN_Number"].ToString(), true);
            }
        }

        /// <summary>
        /// Clears the Active flag on every row that has it, then sets it on the row whose Sequence
        /// matches. Each changed row is saved through CWrapManager.FunctionList by its ID. If no
        /// row has that sequence, the table ends with nothing active. Exceptions are logged and not
        /// rethrown.
        /// </summary>
        public static void SetActiveFunction(int seq)
        {
            try
            {
                CDebugLog.writeInfo("[FunctionExecution SetActiveFunction] Active function sequence = " + seq); ;
                DataTable dtblFunctions = CDataBuffer.dtblFunctionList;

                // Reset active function
                string filter = "Active = '" + true + "'";
                // Joining true into the string gives the filter Active = 'True'.
                DataRow[] listFunctions = dtblFunctions.Select(filter);
                if ((listFunctions != null)
                    && (listFunctions.Length > 0))
                {
                    // Each cleared row is saved with its own FunctionList call, one per previously
                    // active row.
                    foreach (DataRow row in listFunctions)
                    {
                        int inID = (int)row["ID"];
                        row["Active"] = false;
                        CWrapManager.FunctionList(dtblFunctions, inID);
                    }
                }

                // Set active 
                filter = "Sequence = " + seq + "";

                // The sequence is joined in without quotes, so it is compared as a number.
                DataRow[] list = dtblFunctions.Select(filter);

                if ((list != null) && (list.Length > 0))
                {
                    // Only the first match is activated; any other rows with the same sequence
                    // stay inactive.
                    int inID = (int)list[0]["ID"];
                    list[0]["Active"] = 1;
                    CWrapManager.FunctionList(dtblFunctions, inID);
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[FunctionExecution SetActiveFunction] " + ex.Message);
            }
        }

        /// <summary>
        /// Create fwd history or update fwd history base on mode
        /// </summary>
        /// <param name="functionlist"></param>
        private static void SetForwardDND(DataRow functionlist)
        {
            // External_Mode and Internal_Mode must be ints. Any value other than NORMAL is cast
            // straight to the matching enum and sent with the row's number. Unlike the parameter
            // overload, this variant checks no length and shows no message. A non-positive engine
            // result just skips the history update.
            CDebugLog.writeInfo("[FunctionExecution - SetForwardDND] Set fwd dnd");
            try
            {
                bool bExtFwdStatus = true;
                bool bIntFwdStatus = true;
                string strExtNumber = "";
                string strIntNumber = "";
                CDataStrucMain.ExtFwdDNDType extType;
                // For example, if External_Mode holds NORMAL's value, the engine gets
                // NO_FORWARDING, an empty number and false. Any other value is passed on together
                // with External_Number.
                if ((int)functionlist["External_Mode"] == (int)CDataStrucMain.ExtFwdDNDType.NORMAL)
                {
                    bExtFwdStatus = false;
                    strExtNumber = "";
                    extType = CDataStrucMain.ExtFwdDNDType.NO_FORWARDING;
                }
                else   //external function mode 
                {
                    bExtFwdStatus = true;
                    strExtNumber = functionlist["External_Number"].ToString();
                    extType = (CDataStrucMain.ExtFwdDNDType)((int)functionlist["External_Mode"]);
                }
                CDataStrucMain.IntFwdDNDType intType;
                if (((int)functionlist["Internal_Mode"]) == (int)CDataStrucMain.IntFwdDNDType.NORMAL)
                {
                    bIntFwdStatus = false;
                    strIntNumber = "";
                    intType = CDataStrucMain.IntFwdDNDType.NO_FORWARDING;
                }
                else     //internal function mode
                {
                    bIntFwdStatus = true;
                    strIntNumber = functionlist["Internal_Number"].ToString();
                    intType = (CDataStrucMain.IntFwdDNDType)(int)functionlist["Internal_Mode"];
                }
                // Only a result above zero counts as success. Zero or a negative value leaves both
                // history tables untouched.
                int iResult = CClientEngineClientIF.SetFwdDnd(CDataBuffer.strExt, intType, strIntNumber, bIntFwdStatus, extType, strExtNumber, bExtFwdStatus);
                if (iResult > 0)
                {
                    string filter = "";
                    // A side that was set to NORMAL has an empty number here, so it adds nothing
                    // to history.
                    if (strExtNumber != string.Empty)
                    {
                        DataTable dtblFwdExHis = CDataBuffer.dtblForwardExHistory;
                        filter = "Phone_No = '";
                        filter += strExtNumber;
                        filter += "'";
                        DataRow[] list = dtblFwdExHis.Select(filter);
                        // If the number is not in the history yet, a one-row table is built from
                        // the fwdexhistory schema, filled, and sent with ID -1 and no row. The
                        // temporary table is then cleared and disposed.
                        if (list.Length == 0)
                        {
                            DataTable newRow = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_fwdexhistory, false);
                            DataRow tempRow = newRow.Rows[0];
                            tempRow["Phone_No"] = strExtNumber;
                            tempRow["Date"] = DateTimeFormatConvertor.ConvertDateTimeToString(System.DateTime.Now);
                            CWrapManager.FWDExternalHistory(newRow, -1, null);
                            if (newRow != null)
                            {
                                newRow.Clear();
                                newRow.Dispose();
                                newRow = null;
                            }
                        }
                        else
                        {
                            // If the number is already there, only the first matching row is
                            // refreshed with the current time and sent with its own ID.
                            int inId = (int)list[0]["ID"];
                            list[0]["Phone_No"] = strExtNumber;
                            list[0]["Date"] = DateTimeFormatConvertor.ConvertDateTimeToString(System.DateTime.Now);
                            // AcceptChanges marks the edited row unchanged in the buffered table
                            // before it is handed to the wrapper.
                            list[0].AcceptChanges();
                            CWrapManager.FWDExternalHistory(dtblFwdExHis, inId, list[0]);
                        }
                    }
                    // The internal side repeats the external steps against the internal history
                    // table and its fwdinhistory schema.
                    if (strIntNumber != string.Empty)
                    {
                        DataTable dtblFwdInHis = CDataBuffer.dtblForwardInHistory;
                        filter = "Phone_No = '";
                        filter += strIntNumber;
                        filter += "'";
                        DataRow[] list = dtblFwdInHis.Select(filter);
                        if (list.Length == 0)
                        {
                            DataTable newRow = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_fwdinhistory, false);
                            DataRow tempRow = newRow.Rows[0];
                            tempRow["Phone_No"] = strIntNumber;
                            tempRow["Date"] = DateTimeFormatConvertor.ConvertDateTimeToString(System.DateTime.Now);
                            CWrapManager.FWDInternalHistory(newRow, -1, null);
                            if (newRow != null)
                            {
                                newRow.Clear();
                                newRow.Dispose();
                                newRow = null;
                            }
                        }
                        else
                        {
                            int inId = (int)list[0]["ID"];
                            list[0]["Phone_No"] = strIntNumber;
                            list[0]["Date"] = DateTimeFormatConvertor.ConvertDateTimeToString(System.DateTime.Now);
                            list[0].AcceptChanges();
                            CWrapManager.FWDInternalHistory(dtblFwdInHis, inId, list[0]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[FunctionExecution - SetForwardDND] " + ex.Message);
            }
        }

        /// <summary>
        /// Absent Message
        /// </summary>
        /// <param name="strExt"></param>
        /// <param name="AbsentMessage"></param>
        internal static void SetAbsentMessage(string strExt, string AbsentMessage, int umPresenceNo)
        {
            // The character type and presence number are only adjusted when the PBX is CPS_EVO;
            // other PBX types send NO_USE and the umPresenceNo argument unchanged. On CPS_EVO, a
            // null or empty message forces 0, and OFFICE mode replaces the argument with
            // CDataBuffer.UMPresenceNo. For example, with CPS_EVO, message "Meeting", OFFICE mode,
            // argument 5 and buffered value 3, the engine receives 3.
            CDebugLog.writeInfo("[FunctionExecution - SetAbsentMessage] Set Absent message");
            try
            {
                CDataStrucMain.CharacterType charType = CDataStrucMain.CharacterType.NO_USE;
                if (CDataBuffer.PBX_Type == CDataStrucMain.PBXType.CPS_EVO)
                {
                    charType = CDataStrucMain.CharacterType.ALPHANUMERIC;
                    // Clear UMPresenceNo
                    if (string.IsNullOrEmpty(AbsentMessage))
                    {
                        // Clearing the message also clears the presence number, whatever the
                        // caller passed.
                        umPresenceNo = 0;
                    }
                    else if (CDataBuffer.CurrentCAMode == CEnum.CAMode.OFFICE)
                    {
                        // Active fuction
                        umPresenceNo = CDataBuffer.UMPresenceNo;
                    }
                }

                // Exceptions from the engine call are logged here and not passed back to the
                // caller.
                CClientEngineClientIF.SetAbsentMessage(strExt, charType, AbsentMessage, umPresenceNo);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[FunctionExecution - SetAbsentMessage] " + ex.Message);
            }
        }

        /// <summary>
        /// AM_Mode must be an int and chooses the message. 0 uses the function name, 1 the stored
        /// AM_Message, 2 the message already held by AbsentMessageIcon, and 3 an empty message. Any
        /// other value also leaves the message empty.
        /// </summary>
        private static void SetAbsentMessage(DataRow functionlist)
        {
            CDebugLog.writeInfo("[FunctionExecution - SetAbsentMessage] Set absent message");
            try
            {
                bool setActicveIconNoFromFunctionId = true;
                string strMessage = "";
                switch ((int)functionlist["AM_Mode"])
                {
                    case 0:
                        strMessage = functionlist["FN_Name"].ToString();
                        break;
                    case 1:
                        strMessage = functionlist["AM_Message"].ToString();
                        break;
                    case 2:
                        strMessage = AbsentMessageIcon.currAbsentMsg;
                        // Mode 2 keeps the current message, so the current function name is left
                        // unchanged as well.
                        setActicveIconNoFromFunctionId = false;
                        break;
                    case 3:
                        strMessage = "";
                        break;
                }
                // Without a Sequence the icon lookup is given -1.
                int functionId = -1;
                if (functionlist["Sequence"] != DBNull.Value)
                {
                    functionId = (int)functionlist["Sequence"];
                }
                if (setActicveIconNoFromFunctionId == true)
                {
                    AbsentMessageIcon.currFunctName = functionlist["FN_Name"].ToString();
                }
                // The icon is looked up from the sequence in every mode, including mode 2.
                AbsentMessageIcon.currIcon = AbsentMessageIcon.GetInstance.GetAbsentMsgIconNoByFunctId(functionId);
                // Only mode 2 can reach this with null, when AbsentMessageIcon.currAbsentMsg is
                // null, since the other cases use ToString or a literal.
                if (strMessage == null)
                {
                    AbsentMessageIcon.GetInstance.UpdateActiveAbsentMsgIcon();
                }

                // Starts from the buffered presence number and replaces it only when both UM
                // columns are non-null and UM_Mode parses as true.
                int umPresenceNo = CDataBuffer.UMPresenceNo;
                if (functionlist["UM_Mode"] != DBNull.Value &&
                    functionlist["UM_Number"] != DBNull.Value)
                {
                    bool ummode = false;
                    // A Boolean column prints as "True" or "False", which bool.TryParse accepts;
                    // anything else leaves ummode false.
                    bool.TryParse(functionlist["UM_Mode"].ToString(), out ummode);
                    if (ummode == true)
                    {
                        // If UM_Number is not numeric, int.TryParse sets umPresenceNo to 0 rather
                        // than keeping the buffered value.
                        int.TryParse(functionlist["UM_Number"].ToString(), out umPresenceNo);
                    }
                }

                // The string overload may still replace this number on CPS_EVO, depending on the
                // message and the current mode.
                SetAbsentMessage(CDataBuffer.strExt, strMessage, umPresenceNo);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[FunctionExecution - SetAbsentMessage] " + ex.Message);
            }
        }

        private static bool ContainMultiByte(string strTemp)
        {
            bool result = false;
            return result;
        }

        /// <summary>
        /// Maps the modes the same way as the row variant but always uses CDataBuffer.strExt. It
        /// returns true only when the engine reports success and the history has been updated. It
        /// returns false for a rejected length, a non-positive engine result, or a logged
        /// exception.
        /// </summary>
        internal static bool SetForwardDND(CDataStrucMain.IntFwdDNDType intType, string IntNum, CDataStrucMain.ExtFwdDNDType extType, string ExtNum)
        {
            CDebugLog.writeInfo("[FunctionExecution - SetForwardDND] Set fwd dnd");
            try
            {
                bool bExtFwdStatus = true;
                bool bIntFwdStatus = true;
                string strExtNumber = "";
                string strIntNumber = "";
                CDataStrucMain.ExtFwdDNDType extType_local;
                if ((int)extType == (int)CDataStrucMain.ExtFwdDNDType.NORMAL)
                {
                    bExtFwdStatus = false;
                    strExtNumber = "";
                    extType_local = CDataStrucMain.ExtFwdDNDType.NO_FORWARDING;
                }
                else   //external function mode 
                {
                    bExtFwdStatus = true;
                    strExtNumber = ExtNum;
                    extType_local = extType;
                }
                CDataStrucMain.IntFwdDNDType intType_local;
                if (((int)intType) == (int)CDataStrucMain.IntFwdDNDType.NORMAL)
                {
                    bIntFwdStatus = false;
                    strIntNumber = "";
                    intType_local = CDataStrucMain.IntFwdDNDType.NO_FORWARDING;
                }
                else     //internal function mode
                {
                    bIntFwdStatus = true;
                    strIntNumber = IntNum;
                    intType_local = intType;
                }

                // When FWD allow max 32 digits
                string filter;
                // Length is counted in characters, and a null or empty number counts as 0. For
                // example, a 33-character number on either side is rejected before the engine is
                // called.
                int iIntLength = !string.IsNullOrEmpty(strIntNumber) ? strIntNumber.Length : 0;
                int iExtLength = !string.IsNullOrEmpty(strExtNumber) ? strExtNumber.Length : 0;
                if (iIntLength > 32 || iExtLength > 32)
                {
                    CDebugLog.writeInfo("[FunctionExecution][SetForwardDND] Extension number exceeded 32 digits");
                    // Shows a warning box with the configured text and application name, then
                    // returns without changing the PBX or the history.
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.FS_ERRFWDEXCEED
                        , CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.WARNING);
                    return false;
                }

                // Both sides go out in one request, so a change to one side also resends the other
                // side's state.
                int iResult = CClientEngineClientIF.SetFwdDnd(CDataBuffer.strExt, intType_local, strIntNumber, bIntFwdStatus, extType_local, strExtNumber, bExtFwdStatus);
                if (iResult > 0)
                {
                    filter = "";
                    if (strExtNumber != string.Empty)
                    {
                        DataTable dtblFwdExHis = CDataBuffer.dtblForwardExHistory;
                        filter = "Phone_No = '";
                        filter += strExtNumber;
                        filter += "'";
                        DataRow[] list = dtblFwdExHis.Select(filter);
                        if (list.Length == 0)
                        {
                            DataTable newRow = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_fwdexhistory, false);
                            DataRow tempRow = newRow.Rows[0];
                            tempRow["Phone_No"] = strExtNumber;
                            tempRow["Date"] = DateTimeFormatConvertor.ConvertDateTimeToString(System.DateTime.Now);
                            CWrapManager.FWDExternalHistory(newRow, -1, null);
                            if (newRow != null)
                            {
                                newRow.Clear();
                                newRow.Dispose();
                                newRow = null;
                            }
                        }
                        else
                        {
                            int inId = (int)list[0]["ID"];
                            list[0]["Phone_No"] = strExtNumber;
                            list[0]["Date"] = DateTimeFormatConvertor.ConvertDateTimeToString(System.DateTime.Now);
                            list[0].AcceptChanges();
                            CWrapManager.FWDExternalHistory(dtblFwdExHis, inId, list[0]);
                        }
                    }
                    if (strIntNumber != string.Empty)
                    {
                        DataTable dtblFwdInHis = CDataBuffer.dtblForwardInHistory;
                        filter = "Phone_No = '";
                        filter += strIntNumber;
                        filter += "'";
                        DataRow[] list = dtblFwdInHis.Select(filter);
                        if (list.Length == 0)
                        {
                            DataTable newRow = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_fwdinhistory, false);
                            DataRow tempRow = newRow.Rows[0];
                            tempRow["Phone_No"] = strIntNumber;
                            tempRow["Date"] = DateTimeFormatConvertor.ConvertDateTimeToString(System.DateTime.Now);
                            CWrapManager.FWDInternalHistory(newRow, -1, null);
                            if (newRow != null)
                            {
                                newRow.Clear();
                                newRow.Dispose();
                                newRow = null;
                            }
                        }
                        else
                        {
                            int inId = (int)list[0]["ID"];
                            list[0]["Phone_No"] = strIntNumber;
                            list[0]["Date"] = DateTimeFormatConvertor.ConvertDateTimeToString(System.DateTime.Now);
                            list[0].AcceptChanges();
                            CWrapManager.FWDInternalHistory(dtblFwdInHis, inId, list[0]);
                        }
                    }
                    // Success is reported only after both history updates have run without
                    // throwing.
                    return true;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[FunctionExecution - SetForwardDND]  " + ex.Message);
                return false;
            }
            // Reached when the engine result is zero or negative.
            return false;
        }

        /// <summary>
        /// Works for the given extension instead of the buffered one and sends
        /// RequestType.STATION_UNREGISTRATION to the engine. It has no length check and no try
        /// block, so exceptions reach the caller.
        /// </summary>
        internal static bool SetForwardDND(string strExt, CDataStrucMain.IntFwdDNDType intType, string IntNum, CDataStrucMain.ExtFwdDNDType extType, string ExtNum)
        {
            bool bExtFwdStatus = true;
            bool bIntFwdStatus = true;
            string strExtNumber = "";
            string strIntNumber = "";
            CDataStrucMain.ExtFwdDNDType extType_local;
            if ((int)extType == (int)CDataStrucMain.ExtFwdDNDType.NORMAL)
            {
                bExtFwdStatus = false;
                strExtNumber = "";
                extType_local = CDataStrucMain.ExtFwdDNDType.NO_FORWARDING;
            }
            else   //external function mode 
            {
                bExtFwdStatus = true;
                strExtNumber = ExtNum;
                extType_local = extType;
            }
            CDataStrucMain.IntFwdDNDType intType_local;
            if (((int)intType) == (int)CDataStrucMain.IntFwdDNDType.NORMAL)
            {
                bIntFwdStatus = false;
                strIntNumber = "";
                intType_local = CDataStrucMain.IntFwdDNDType.NO_FORWARDING;
            }
            else     //internal function mode
            {
                bIntFwdStatus = true;
                strIntNumber = IntNum;
                intType_local = intType;
            }
            int iResult = CClientEngineClientIF.SetFwdDnd(strExt, CDataStrucMain.RequestType.STATION_UNREGISTRATION, intType_local, strIntNumber, bIntFwdStatus, extType_local, strExtNumber, bExtFwdStatus);
            if (iResult > 0)
            {
                // On success the values sent are stored in CDataBuffer.FwdDndInfo after mapping. A
                // NORMAL side therefore appears as NO_FORWARDING with an empty number and a false
                // status.
                CDataBuffer.FwdDndInfo = new CScreen.FwdDNDInfo()
                {
                    strExt = strExt,
                    intType = intType_local,
                    intDialNumber = strIntNumber,
                    intFwdStatus = bIntFwdStatus,
                    extType = extType_local,
                    extDialNumber = strExtNumber,
                    extFwdStatus = bExtFwdStatus,
                };

                string filter = "";
                // The history update matches the other overloads: insert a new number, or refresh
                // the first row that already has it.
                if (strExtNumber != string.Empty)
                {
                    DataTable dtblFwdExHis = CDataBuffer.dtblForwardExHistory;
                    filter = "Phone_No = '";
                    filter += strExtNumber;
                    filter += "'";
                    DataRow[] list = dtblFwdExHis.Select(filter);
                    if (list.Length == 0)
                    {
                        DataTable newRow = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_fwdexhistory, false);
                        DataRow tempRow = newRow.Rows[0];
                        tempRow["Phone_No"] = strExtNumber;
                        tempRow["Date"] = DateTimeFormatConvertor.ConvertDateTimeToString(System.DateTime.Now);
                        CWrapManager.FWDExternalHistory(newRow, -1, null);
                        if (newRow != null)
                        {
                            newRow.Clear();
                            newRow.Dispose();
                            newRow = null;
                        }
                    }
                    else
                    {
                        int inId = (int)list[0]["ID"];
                        list[0]["Phone_No"] = strExtNumber;
                        list[0]["Date"] = DateTimeFormatConvertor.ConvertDateTimeToString(System.DateTime.Now);
                        list[0].AcceptChanges();
                        CWrapManager.FWDExternalHistory(dtblFwdExHis, inId, list[0]);
                    }
                }
                if (strIntNumber != string.Empty)
                {
                    DataTable dtblFwdInHis = CDataBuffer.dtblForwardInHistory;
                    filter = "Phone_No = '";
                    filter += strIntNumber;
                    filter += "'";
                    DataRow[] list = dtblFwdInHis.Select(filter);
                    if (list.Length == 0)
                    {
                        DataTable newRow = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_fwdinhistory, false);
                        DataRow tempRow = newRow.Rows[0];
                        tempRow["Phone_No"] = strIntNumber;
                        tempRow["Date"] = DateTimeFormatConvertor.ConvertDateTimeToString(System.DateTime.Now);
                        CWrapManager.FWDInternalHistory(newRow, -1, null);
                        if (newRow != null)
                        {
                            newRow.Clear();
                            newRow.Dispose();
                            newRow = null;
                        }
                    }
                    else
                    {
                        int inId = (int)list[0]["ID"];
                        list[0]["Phone_No"] = strIntNumber;
                        list[0]["Date"] = DateTimeFormatConvertor.ConvertDateTimeToString(System.DateTime.Now);
                        list[0].AcceptChanges();
                        CWrapManager.FWDInternalHistory(dtblFwdInHis, inId, list[0]);
                    }
                }
                // False is returned only for a non-positive engine result.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends the dial-lock flag for the extension to the PBX. Success is logged, and a
        /// non-positive result is not reported to the caller.
        /// </summary>
        internal static void SetDialLock(string strExt, bool DialLock)
        {
            int iResult = CClientEngineClientIF.SetSystemDataInfoRemoteLock(strExt, DialLock);
            if (iResult > 0)
            {
                CDebugLog.writeInfo("[FunctionExecution][SetDialLock] Success set dial lock to PBX");
            }
        }

        /// <summary>
        /// Passes the wake-up settings through unchanged. As with dial lock, only success is logged
        /// and no result is returned.
        /// </summary>
        internal static void SetWakeUpCall(string strExt, CDataStrucServerInfor.GetSystemDataInfoWakeUp wakeUpInfo)
        {
            int iResult = CClientEngineClientIF.SetSystemDataInfoWakeUp(strExt, wakeUpInfo);
            if (iResult > 0)
            {
                CDebugLog.writeInfo("[FunctionExecution][SetWakeUpCall] Success set wake up call to PBX");
            }
        }
    }
}
