/*
 * Works out the state, type and display name of a call for the call-control class, and reacts to
 * the results of call-control requests. GetCallerName builds a caller name from several sources in
 * turn: an outlook name saved on the active-call row, door phone and sensor lists, contact rows
 * found by GetContactRow, group and voice mail group tables, and finally the consulted device
 * name. GetContactRow looks in MyList tabs, the local Common Contact list, the server's common
 * contacts and other PBXs, in that order. It and its two helper searches compare numbers the same
 * way: they strip formatting and then compare trailing digits. State comes from static buffers
 * such as CDataBuffer, CAcqInfo and the active-call, incoming-call and conference tables, and a
 * few methods write back to them. Each request-result handler shows an error box when the request
 * did not return ok.
 */
using Components.CDialog;
using ClientEngine.DataStructure;
using CA.Main;
using CA.Common;
using CA.DataAccess;
using CA.DataBase;
using CA.NetworkDataStorage;
using GlobalData;
using Microsoft.VisualBasic;
using LoggerIF;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace CA.CallControl
{
    partial class CClsCallControl
    {
        /*
         * [ECSNG-900] Basic call controls
         */

        public string FindSelectedCallState(string strCurrentCallID)
        {
            // "Idle" is what the caller gets when the call ID is in neither table or when the
            // search throws.
            string strPreState = "Idle";
            int i = 0;

            try
            {
                // The active-call table is searched first, matching on its first column, so a call
                // present in both tables reports its active state rather than "Ringing".
                for (i = 0; i < dtblActiveCall.Rows.Count; i++)
                {
                    if (dtblActiveCall.Rows[i][0].ToString() == strCurrentCallID)
                    {
                        strPreState = dtblActiveCall.Rows[i]["dcCallState"].ToString();
                        return strPreState;
                    }
                }

                // Reached only when no active row matched; any incoming row with this id is
                // reported as "Ringing" whatever its other columns hold.
                foreach (System.Data.DataRow selectedCallRow in dtblIncomingCall.Rows)
                {
                    if (selectedCallRow["id"].ToString() == strCurrentCallID)
                    {
                        return "Ringing";
                    }
                }
            }
            catch (Exception er)
            {
                // The exception is logged and swallowed, so the caller still gets the default
                // "Idle".
                CErrorLog.writeError("[CClsCallControl - FindSelectedCallState]" + er.Message);
            }
            return strPreState;
        }

        public string GetCallType(string strPhoneNum)
        {
            // "Phone" is also the answer for a null or empty number, and for a non-numeric one:
            // int.Parse throws before any check, the catch logs it, and sRet is left unchanged.
            string sRet = "Phone";
            try
            {
                if (!String.IsNullOrEmpty(strPhoneNum))
                {
                    // The checks run in a fixed order (door phone, sensor, SVM, extension) and the
                    // first that matches decides; a non-null list from IsDoorPhone or IsSensor
                    // counts as a match here.
                    if (IsDoorPhone(int.Parse(strPhoneNum)) != null)
                    {
                        sRet = "Doorphone";
                    }
                    else if (IsSensor(int.Parse(strPhoneNum)) != null)
                    {
                        sRet = "Sensor";
                    }
                    else if (IsFromSVM(strPhoneNum))
                    {
                        sRet = "SVM";
                    }
                    else if (IsFromExt(strPhoneNum))
                    {
                        sRet = "Phone";
                    }
                    else
                    {
                        // A number that no check claims becomes "Other", which makes GetCallerName
                        // try the paging group lookup.
                        sRet = "Other";
                    }
                }
            }
            catch (Exception er)
            {
                CErrorLog.writeError("[CClsCallControl - GetCallType]" + er.Message);
            }
            return sRet;
        }

        /// <summary>
        /// Finds the trunk group member whose deviceNumber equals the parsed strAssDev. Returns
        /// either its CO line text or its trunk group number as a string; for example coNo 5 with
        /// member name "Lobby" gives "5 (Lobby)".
        /// </summary>
        public static string GetCOLineInfo
            (string strAssDev, bool boCOLine = false)
        {
            // With no match, the result is null when boCOLine is false and "" when it is true. Any
            // exception also leaves it null.
            string sRet = null;
            string sCONo = "";
            string sMemberName = "";
            string sTrunkGroupNo = null;
            int iAssDev = 0;

            try
            {
                // An empty strAssDev leaves iAssDev at 0, so the search then looks for device
                // number 0; a null one reaches int.Parse, which throws, and the method returns
                // null.
                if (strAssDev != "")
                {
                    iAssDev = int.Parse(strAssDev);
                }
                int iCount = CDataBuffer.lstTrunkGroupList.Count;
                if (CDataBuffer.lstTrunkGroupList != null)
                {
                    foreach (CDataStructGetListMember.TrunkGroupMember trunkMemberList in CDataBuffer.lstGetTrunkGroupMember)
                    {
                        // The loop stops at the first member with the matching device number, so
                        // later duplicates are never read.
                        if (trunkMemberList.deviceNumber.Equals(iAssDev))
                        {
                            string strName = trunkMemberList.memberName;
                            string strNo = trunkMemberList.coNo.ToString();
                            sTrunkGroupNo = trunkMemberList.trunkGroupNo.ToString();
                            // The name is added in parentheses only when it is non-empty, so a
                            // nameless member yields just the CO number, such as "5".
                            if (!strName.Equals(""))
                            {
                                sMemberName = " (" + strName + ")";
                            }
                            sCONo = strNo + sMemberName;

                            break;
                        }
                    }
                }
                // boCOLine picks which of the two collected values is returned; the other is
                // discarded.
                if (boCOLine)
                {
                    sRet = sCONo;
                }
                else
                {
                    sRet = sTrunkGroupNo;
                }
            }
            catch (Exception er)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - GetCOLineInfo]" + er.Message);
            }
            return sRet;
        }

        private string ModifyCalledNumber(string strCalledNumber)
        {
            // Leading zero rule, traced: "0312345678" has 7 or more digits, starts with 0 and has
            // a non-zero second digit, so it becomes "312345678". "0012345" is kept because its
            // second digit is 0, and "012345" is kept because it is shorter than 7.
            LoggerIF.CDebugLog.writeInfo("[ModifyCalledNumber] Before GetContactRow: " + strCalledNumber);
            
            //[ECS-191] 03 prefixed number is for Taiwan CO line and the correct number is 3xx-xxxx
            //We should remove the leading 0 if the first digit is 0 and the second digit is not 0
            
            if (strCalledNumber.Length >= 7 && strCalledNumber[0] == '0' && strCalledNumber[1] != '0')
            {
                //Remove leading 0
                strCalledNumber = strCalledNumber.Remove(0, 1);
            }
            // The log labels mention GetContactRow because that is where this trim is applied
            // before a contact search.
            LoggerIF.CDebugLog.writeInfo("[ModifyCalledNumber] After GetContactRow: " + strCalledNumber);
            return strCalledNumber;
        }

        //strType : Phone, DISA, Doorphone, Sensor, SVM
        public static DataRow GetContactRow(string strCallingNum, string strType)
        {
            // Stays null when the number is empty, the type is not one of the listed ones, nothing
            // matches in any source, or a lookup throws.
            DataRow dtr = null;
            bool bFound = false;
            // Set to false by the default case for unknown types such as "Other"; every lookup is
            // then skipped and null is returned.
            bool bCallerType = true;
            DataRow[] foundRowsMyList;

            string sField;
            string sFormattedNumber;
            string[] searchList;
            string conditions;

            try
            {
                if (!strCallingNum.Equals(""))
                {
                    // Remove "0" from first digit for TW CO
                    strCallingNum = GetCallControlInstance().ModifyCalledNumber(strCallingNum);
                    
                    foundRowsMyList = null;
                    sField = null;
                    // Starts as the whole (trimmed) number; the Phone_Office comparison may later
                    // cut it to its last nine digits.
                    sFormattedNumber = strCallingNum;
                    // For Phone_Office searches these three columns of each contact are tried in
                    // this order.
                    searchList = new string[]{
                            "Phone_Office",
                            "Phone_Mobile",
                            "Phone_Home"
                        };
                    // Builds a DataTable filter on Contact_Type: Phone, DISA and SVM use 0 with
                    // the office phone field, Doorphone uses 1 with Door_No, and Sensor uses 2
                    // with Sensor_No.
                    conditions = "Contact_Type = ";
                    switch (strType)
                    {
                        case "Phone":
                        case "DISA":
                            conditions += "0";
                            sField = "Phone_Office";
                            break;
                        case "Doorphone":
                            conditions += "1";
                            sField = "Door_No";
                            break;
                        case "Sensor":
                            conditions += "2";
                            sField = "Sensor_No";
                            break;
                        case "SVM":
                            conditions += "0";
                            sField = "Phone_Office";
                            break;
                        default:
                            bCallerType = false;
                            break;
                    }

                    // [ECS-981] modified MyList / Common Contact extension matching.
                    bool prefixed = false;
                    // These flags record that the access code was added or removed, so the
                    // original number can be restored before the other-PBX search.
                    bool unPrefixed = false;
                    // Keeps the number after the leading-zero trim but before any access-code
                    // change.
                    string strOriCallingNum = strCallingNum;
                    // Applies only to type "Phone" with contact-list pop-up on and an access code
                    // set, and toggles the number to its other form. With access code "8", "3116"
                    // becomes "83116" and "83116" becomes "3116". DISA and SVM numbers are left as
                    // they are.
                    if (CDataBuffer.boContactListPopUp && !string.IsNullOrEmpty(CDataBuffer.pbxAccessCode) && !strCallingNum.StartsWith(CDataBuffer.pbxAccessCode) && strType.Equals("Phone"))
                    {
                        //Insert access code to number without access code
                        strCallingNum = strCallingNum.Insert(0, CDataBuffer.pbxAccessCode);
                        sFormattedNumber = strCallingNum;
                        prefixed = true;
                    }
                    else if (CDataBuffer.boContactListPopUp && !string.IsNullOrEmpty(CDataBuffer.pbxAccessCode) && strCallingNum.StartsWith(CDataBuffer.pbxAccessCode) && strType.Equals("Phone"))
                    {
                        strCallingNum = strCallingNum.Remove(0, CDataBuffer.pbxAccessCode.Length);
                        sFormattedNumber = strCallingNum;
                        unPrefixed = true;
                    }
                    
                    // Look up MyList
                    if (bCallerType)
                    {
                        // MyList is searched before any Common Contact source; a null MyList table
                        // skips straight to the local Common Contact search.
                        bool myListAvailable = CDataBuffer.dtblMyList != null;
                        if (myListAvailable)
                        {
                            string filterCondition = null;
                            if (CDataBuffer.dtblMYListTab.Rows.Count > 0)
                            {
                                // Tabs are visited in Sequence order, and the first tab that
                                // yields a matching row wins.
                                DataRow[] arrTabData = CDataBuffer.dtblMYListTab.Select(null, "Sequence");
                                foreach (DataRow drTab in arrTabData)
                                {
                                    // With conditions "Contact_Type = 0" and a tab ID of 4 the
                                    // filter reads "Contact_Type = 0 AND Tab_Group = 4".
                                    filterCondition = string.Format("{0} AND {1} = {2}", conditions, "Tab_Group", drTab["ID"].ToString());
                                    foundRowsMyList = CDataBuffer.dtblMyList.Select(filterCondition);
                                    if (foundRowsMyList != null && foundRowsMyList.Length > 0)
                                    {
                                        // GetMyListCommonContactName prefixes stored numbers with
                                        // their PBX access code, which is why the calling number
                                        // may have had the code inserted above.
                                        dtr = GetMyListCommonContactName(foundRowsMyList, strCallingNum);
                                        if (dtr != null)
                                        {
                                            // A MyList hit clears the pending outlook search
                                            // result, so the contact name takes precedence over an
                                            // outlook name.
                                            CDataBuffer.OutlookResult = false;
                                            CDataBuffer.OutlookFindName = string.Empty;
                                            CDataBuffer.OutlookFindNumber = string.Empty;
                                            // [ECS-864] prevent further outlook search if found
                                            if (!string.IsNullOrEmpty(_outlookCheckExt) && _outlookCheckExt.Equals(strCallingNum))
                                            {
                                                // The outlook check is turned off only when the
                                                // number waiting for it equals the number just
                                                // matched, compared in its access-code-adjusted
                                                // form.
                                                _outlookCheckNeeded = false;
                                            }
                                            return dtr;
                                        }
                                    }
                                }
                            }
                        }

                        // Look up local Common Contact
                        foundRowsMyList = CDataBuffer.dtblContactList.Select(conditions);
                        // The local Common Contact list is filtered only by contact type; every
                        // returned row is then compared by number below.
                        if (foundRowsMyList != null)
                        {

                            foreach (DataRow drList in foundRowsMyList)
                            {
                                // Phone-type searches compare all three phone columns with the
                                // suffix rule; door phone and sensor searches compare the single
                                // field for exact equality with the number.
                                if (sField.Equals("Phone_Office"))
                                {
                                    for (int i = 0; i < searchList.Length; i++)
                                    {
                                        // This per-column search repeats the digit cleaning and
                                        // suffix comparison used by GetCommonContactName and
                                        // GetMyListCommonContactName.
                                        string formattedNumber = drList[searchList[i]].ToString();
                                        
                                        //Pre-format the drList
                                        formattedNumber = formattedNumber.Replace("P", "");
                                        formattedNumber = formattedNumber.Replace("-", "");
                                        // After removing "P" and "-", everything except digits,
                                        // "*" and "#" is dropped; "P03-1234-5678" becomes
                                        // "0312345678".
                                        formattedNumber = Regex.Replace(formattedNumber, @"[^0-9*#]", "");                                        
                                        
                                        // Calling numbers of five or fewer characters skip
                                        // trimming and must equal the cleaned contact number
                                        // exactly.
                                        if (strCallingNum.Length > 5)
                                        {
                                            // For 11 or more characters both sides are cut to
                                            // their last nine digits. For example "886212345678"
                                            // gives "212345678", which equals the last nine of
                                            // "0212345678".
                                            if (strCallingNum.Length >= 11)
                                            {
                                                if (formattedNumber.Length >= 9)
                                                {
                                                    formattedNumber = formattedNumber.Substring(formattedNumber.Length - 9, 9);
                                                }
                                                // sFormattedNumber is overwritten here, so it holds
                                                // the trimmed calling number for this and every
                                                // later comparison.
                                                sFormattedNumber = strCallingNum.Substring(strCallingNum.Length - 9, 9);
                                            }
                                            else
                                            {
                                                // For 6 to 10 characters only the contact number is
                                                // trimmed, to the calling number's length from its
                                                // end. "1234567" thus matches "0221234567". A
                                                // contact number shorter than the calling number is
                                                // compared untrimmed.
                                                int iCallingNumLength = strCallingNum.Length;
                                                int iFormattedLength = formattedNumber.Length;
                                                if (iCallingNumLength <= iFormattedLength)
                                                    formattedNumber = formattedNumber.Substring(iFormattedLength - iCallingNumLength, iCallingNumLength);

                                            }
                                        }
                                        
                                        if (formattedNumber.Equals(sFormattedNumber))
                                        {
                                            dtr = drList;
                                            bFound = true;
                                            break;
                                        }
                                    }
                                    // bFound tells the outer loop whether to move to the next
                                    // contact or stop; the inner break only leaves the column
                                    // loop.
                                    if (!bFound)
                                    {
                                        continue;
                                    }
                                    break;
                                    
                                }
                                else if (drList[sField].ToString().Equals(strCallingNum))
                                {
                                    // Exact match on Door_No or Sensor_No; the first matching
                                    // contact ends the search.
                                    dtr = drList;
                                    break;
                                }
                            }

                            // The remaining sources are tried only when neither MyList nor the
                            // local list produced a row.
                            if (dtr == null)
                            {
                                string sModifiedNum = strCallingNum;
                                // From Other CS's server
                                if (CDataBuffer.g_dtServerComContactList != null)
                                {
                                    // The server's own common contact table is searched with the
                                    // possibly access-code-adjusted number, tagged with the
                                    // ownServer association id.
                                    dtr = GetCommonContactName(CDataBuffer.g_dtServerComContactList, strCallingNum, CDataStrucServerInfor.serverType.ownServer);
                                }
                                // The original number is restored here, whether or not the server
                                // search matched, so the other-PBX search sees the number as it
                                // came in.
                                if (prefixed || unPrefixed)
                                {
                                    strCallingNum = strOriCallingNum;
                                    sModifiedNum = strOriCallingNum;
                                    prefixed = false;
                                    unPrefixed = false;
                                }
                                //From Other PBX
                                if (dtr == null)
                                {
                                    DataTable dt = null;
                                    int assocId = -1;
                                    // sModifiedNum is reset to the restored number because the
                                    // lookup below receives it by reference.
                                    sModifiedNum = strCallingNum;

                                    // The number, table and association id are passed by
                                    // reference; when the call returns true with a table, that
                                    // table is searched with whatever number and id it left
                                    // behind.
                                    if (clsNetworkOperationData.m_singleton.GetContactDataTableByExtensionNoFilteredWithPBXCode(ref sModifiedNum, ref dt, ref assocId))
                                    {
                                        if (dt != null)
                                        {
                                            dtr = GetCommonContactName(dt, sModifiedNum, assocId);
                                        }
                                    }
                                    else if (string.IsNullOrEmpty(CDataBuffer.PbxNumber))
                                    {
                                        // Old implementation as fallback if PBX Access Codes are not available
                                        foreach (int hPBX in CBaseNetworkDataInfo.m_Singleton.Keys)
                                        {
                                            // Used only when the access-code lookup returned false
                                            // and no PBX number is set. Each known PBX's common
                                            // contact list is searched in key order until one
                                            // yields a row.
                                            dt = (DataTable)CBaseNetworkDataInfo.m_Singleton.Get(hPBX, CstaAPICallType.CommonContactList);
                                            if (dt != null)
                                            {
                                                dtr = GetCommonContactName(dt, sModifiedNum, hPBX);
                                            }

                                            if (dtr != null)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception er)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - GetContactRow] " + er.Message);
            }
            // The row returned may come from MyList, the local list, or a parsed network contact,
            // depending on which source matched.
            return dtr;
        }

        /// <summary>
        /// Searches a common contact table whose columns are phoneOffice, phoneMobile and
        /// phoneHome, using the same cleaning and suffix comparison as GetContactRow. Returns what
        /// CScreen.ParseComContact builds from the first matching row and the association id.
        /// </summary>
        private static DataRow GetCommonContactName(DataTable dtblCommonContact, string strCallingNum, int PBXAssocId)
        {
            // Remains null when no row matches or the search throws.
            DataRow drContact = null;
            string sFormattedNumber = strCallingNum;
            string[] searchList;

            try
            {
                searchList = new string[]{
                        "phoneOffice",
                        "phoneMobile",
                        "phoneHome"
                    };

                // Rows are the outer loop and columns the inner one, so an earlier row wins even
                // if a later row matches on its office phone.
                foreach (DataRow drList in dtblCommonContact.Rows)
                {
                    for (int i = 0; i < searchList.Length; i++)
                    {
                        string formattedNumber = drList[searchList[i]].ToString();

                        //Pre-format the drList
                        formattedNumber = formattedNumber.Replace("P", "");
                        formattedNumber = formattedNumber.Replace("-", "");
                        formattedNumber = Regex.Replace(formattedNumber, @"[^0-9*#]", "");

                        // Same length rules as in GetContactRow: up to five characters exact, 6 to
                        // 10 trimmed contact side, 11 or more last nine digits on both sides.
                        if (strCallingNum.Length > 5)
                        {
                            if (strCallingNum.Length >= 11)
                            {
                                if (formattedNumber.Length >= 9)
                                {
                                    formattedNumber = formattedNumber.Substring(formattedNumber.Length - 9, 9);
                                }
                                sFormattedNumber = strCallingNum.Substring(strCallingNum.Length - 9, 9);
                            }
                            else
                            {
                                int iCallingNumLength = strCallingNum.Length;
                                int iFormattedLength = formattedNumber.Length;
                                if (iCallingNumLength <= iFormattedLength)
                                    formattedNumber = formattedNumber.Substring(iFormattedLength - iCallingNumLength, iCallingNumLength);

                            }
                        }

                        if (formattedNumber.Equals(sFormattedNumber))
                        {
                            // The first match ends the search; later rows are never read.
                            drContact = CScreen.ParseComContact(drList, PBXAssocId);
                            return drContact;
                        }
                    }
                }
            }
            catch (Exception er)
            {
                CErrorLog.writeError("[CClsCallControl - GetCommonContactName]" + er.Message);
            }

            return drContact;
        }

        // [ECS-981] new method for Common Contact extension matching
        private static DataRow GetMyListCommonContactName(DataRow[] drMyListContact, string strCallingNum)
        {
            // A null array gives null before the try block is entered.
            if (drMyListContact == null)
                return null;

            string sFormattedNumber = strCallingNum;
            string[] searchList;

            try
            {
                // Unlike the Common Contact searches, door phone and sensor numbers are compared
                // here too, with the same suffix rule as phone numbers.
                searchList = new string[]{
                        "Phone_Office",
                        "Phone_Mobile",
                        "Phone_Home",
                        "Door_No",
                        "Sensor_No"
                    };
                
                foreach (DataRow drList in drMyListContact)
                {
                    for (int i = 0; i < searchList.Length; i++)
                    {
                        string formattedNumber = drList[searchList[i]].ToString();

                        // Non-empty numbers on rows with a PBX association get that PBX's access
                        // code in front. With code "8", Phone_Office "3116" becomes "83116" and
                        // matches an incoming "83116". Rows without an association are compared as
                        // stored.
                        if (!string.IsNullOrEmpty(formattedNumber) && drList["PBXAssocId"] != DBNull.Value)
                        {
                            formattedNumber = string.Format("{0}{1}", CGlobalDialModifier.GetInstance().GetPBXAccessCode((int)drList["PBXAssocId"]), formattedNumber);
                        }
                        
                        //Pre-format the drList
                        formattedNumber = formattedNumber.Replace("P", "");
                        formattedNumber = formattedNumber.Replace("-", "");
                        formattedNumber = Regex.Replace(formattedNumber, @"[^0-9*#]", "");

                        // Cleaning and length rules match those of the other two searches, applied
                        // after the access code is added.
                        if (strCallingNum.Length > 5)
                        {
                            if (strCallingNum.Length >= 11)
                            {
                                if (formattedNumber.Length >= 9)
                                {
                                    formattedNumber = formattedNumber.Substring(formattedNumber.Length - 9, 9);
                                }
                                sFormattedNumber = strCallingNum.Substring(strCallingNum.Length - 9, 9);
                            }
                            else
                            {
                                int iCallingNumLength = strCallingNum.Length;
                                int iFormattedLength = formattedNumber.Length;
                                if (iCallingNumLength <= iFormattedLength)
                                    formattedNumber = formattedNumber.Substring(iFormattedLength - iCallingNumLength, iCallingNumLength);

                            }
                        }

                        if (formattedNumber.Equals(sFormattedNumber))
                        {
                            // Returns the MyList row itself rather than a parsed copy.
                            return drList;
                        }
                    }
                }
            }
            catch (Exception er)
            {
                CErrorLog.writeError("[CClsCallControl - GetMyListCommonContactName]" + er.Message);
            }

            return null;
        }

        private string GetCallNo(string strCallingNum, string strCallType)
        {
            // Null for types other than Doorphone and Sensor, for an empty lookup list, or when
            // parsing fails.
            string strCallNo = null;
            List<string> ldtDevNo = null;
            try
            {
                if (strCallType == "Doorphone")
                {
                    ldtDevNo = GetCallControlInstance().IsDoorPhone(int.Parse(strCallingNum));
                    // Only the first list entry is used as the call number.
                    strCallNo = ((ldtDevNo.Count > 0) ? ldtDevNo[0] : null);
                }
                else if (strCallType == "Sensor")
                {
                    ldtDevNo = GetCallControlInstance().IsSensor(int.Parse(strCallingNum));
                    strCallNo = ((ldtDevNo.Count > 0) ? ldtDevNo[0] : null);
                }
            }
            catch (Exception er)
            {
                CErrorLog.writeError("[CClsCallControl - GetCallNo]" + er.Message);
            }
            return strCallNo;

        }
        public static string GetCallerName(string strCallingNum, string strCallType, string strCallID)
        {
            // An empty string is returned when every source comes up empty.
            string sCallername = string.Empty;
            string sConsultedDeviceName = string.Empty;
            List<string> ldtDevNo = null;
            List<string> ldtSensor = null;
            try
            {
                //  [ECS3.1-445] for paging group
                if (String.IsNullOrEmpty(strCallingNum))
                {
                    // An empty calling number (as on paging group calls) only reads the consulted
                    // device name, which the final fallback then uses.
                    if (!String.IsNullOrEmpty(strCallID))
                    {
                        // Rows.Find searches the active-call table by its primary key, here the
                        // call ID.
                        DataRow cirow = dtblActiveCall.Rows.Find(strCallID);
                        if (cirow != null)
                        {
                            sConsultedDeviceName = cirow["dcConsultedDeviceName"].ToString();
                        }
                        cirow = null;
                    }
                }
                else
                {

                    //#453 - Get outlook name first if existed
                    if (!String.IsNullOrEmpty(strCallID))
                    {
                        DataRow cirow = dtblActiveCall.Rows.Find(strCallID);
                        if (cirow != null)
                        {
                            string strCallDirection = cirow["dcCallDirection"].ToString();
                            string strOubLookFlag = cirow["dcOutLookFlag"].ToString();
                            string strPhoneNumber = cirow["dcCallExtension"].ToString();
                            sConsultedDeviceName = cirow["dcConsultedDeviceName"].ToString();

                            //#1341 the earlier search as the (outlook) call number is same as the last number to search
                            if (strCallDirection == "OUT" && strPhoneNumber.Equals(CDataBuffer.outlookInfo.strNumber) && !String.IsNullOrEmpty(CDataBuffer.outlookInfo.strName))
                            {
                                sCallername = CDataBuffer.outlookInfo.strName;
                                cirow["dcOutLookFlag"] = true;
                                cirow["dcOutLookName"] = sCallername;
                                cirow.AcceptChanges();
                                CDataBuffer.outlookInfo.strName = "";
                                CDataBuffer.outlookInfo.strNumber = "";
                                return sCallername;
                            }

                            // A row already flagged from an earlier outlook match returns its
                            // saved name, provided that name is not empty.
                            if (!String.IsNullOrEmpty(strOubLookFlag) && strOubLookFlag.Equals("True"))
                            {
                                sCallername = cirow["dcOutLookName"].ToString();
                                if (!string.IsNullOrEmpty(sCallername))
                                {
                                    return sCallername;
                                }
                            }
                        }
                    }


                    // Door phone and sensor numbers are swapped for the first list entry formatted
                    // as two digits, such as "3" becoming "03", before the contact search on
                    // Door_No or Sensor_No.
                    if (strCallType == "Doorphone")
                    {
                        ldtDevNo = GetCallControlInstance().IsDoorPhone(int.Parse(strCallingNum));
                        strCallingNum = String.Format("{0:00}",int.Parse( ldtDevNo[0]));
                    }
                    else if (strCallType == "Sensor")
                    {
                        ldtSensor = GetCallControlInstance().IsSensor(int.Parse(strCallingNum));
                        strCallingNum = String.Format("{0:00}",int.Parse(ldtSensor[0]));
                    }
                    else if (strCallType == "Other")
                    {
                        // "Other" numbers are first tried as a paging group, and a non-empty
                        // result is returned without any contact search.
                        sCallername = CallControl.CClsCallControl.GetCallControlInstance().IsPagingGroup(strCallingNum);
                        if (sCallername != "")
                            return sCallername;
                    }

                    // [ECS-193] CallerName [TW CO]
                    DataRow dtr = GetContactRow(strCallingNum, strCallType);
                    if (dtr != null)
                    {
                        // The name is built as a personal contact; CancelEdit then drops any
                        // pending edit on the row.
                        sCallername = CScreen.GetDisplayName(dtr, CEnum.CAContactType.Personal);
                        dtr.CancelEdit();
                    }

                    //skip my list , common contact to find CallGroup
                    if (string.IsNullOrEmpty(sCallername))
                    {
                        //If Doorphone,Get DoorPhone Name
                        if (strCallType == "Doorphone")
                            sCallername = ldtDevNo[1].ToString();
                        else if (strCallType == "Sensor")
                            sCallername = ldtSensor[1].ToString();
                        else if (strCallType == "SVM")
                            sCallername = CallControl.CClsCallControl.GetCallControlInstance().IsSVM(strCallingNum);
                        else if (strCallType == "Phone" || strCallType == "DISA")
                        {
                            // [ECS-301] Incoming Call Group Display [Start]
                            if (CAcqInfo.IncomingGroupDictionary != null && CAcqInfo.IncomingGroupDictionary.ContainsKey(strCallingNum))
                            {
                                // For Phone and DISA numbers the fallbacks run in this order:
                                // incoming group, voice mail group, voice mail group membership,
                                // extension group member, then network extension group member.
                                // Each runs only while the name is still empty.
                                sCallername = CAcqInfo.IncomingGroupDictionary[strCallingNum].incomingGroupName;
                            }
                            
                            // [ECS-741] new incoming group type support
                            if (string.IsNullOrEmpty(sCallername))
                            {
                                // The number is first tried as a voice mail group itself, and
                                // otherwise as a member of one.
                                VoiceMailController vmController = new VoiceMailController();
                                VoiceMailGroup vmGroup = new VoiceMailGroup();
                                if (vmController.TryGetVoiceMailGroup(strCallingNum, out vmGroup))
                                {
                                    sCallername = vmGroup.MemberName;
                                }
                                else
                                {
                                    VmGroupMemberController vmgController = new VmGroupMemberController();
                                    if (vmgController.TryGetVMGFromGroupMember(strCallingNum, out vmGroup))
                                    {
                                        // Membership of an incoming-group-type voice mail group
                                        // does not supply a name here.
                                        if(vmGroup.VmType != (int)Common.VoiceMailGroupType.IncomingGroup)
                                            sCallername = vmGroup.MemberName;
                                    }
                                }
                            }
                            
                            if (string.IsNullOrEmpty(sCallername))
                            {
                                if (GlobalData.CAcqInfo.ExtensionGroupMemberDictionary != null && GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(strCallingNum))
                                {
                                    sCallername = GlobalData.CAcqInfo.ExtensionGroupMemberDictionary[strCallingNum].memberName;
                                }

                                // [ECS-1154]
                                if (string.IsNullOrEmpty(sCallername) && CDataBuffer.g_lstOtherCAServersInfoList != null)
                                {
                                    // Asked only when other servers are listed; the name comes
                                    // back through the ref argument and may stay empty.
                                    clsNetworkOperationData.m_singleton.GetNetworkExtensionGroupMemberName(strCallingNum, ref sCallername);
                                }
                            }
                            // [ECS-301] Incoming Call Group Display [End]
                        }
                    }
                }
                // Last resort for every path, including an empty calling number: the consulted
                // device name is used when its number matches the caller.
                if (string.IsNullOrEmpty(sCallername) && !string.IsNullOrEmpty(sConsultedDeviceName))
                {
                    sCallername = IsConsultedDevice(sConsultedDeviceName, strCallingNum);
                }
            }
            catch (Exception er)
            {
                // Errors such as a failed parse are logged, and whatever name was set before the
                // error is returned.
                CErrorLog.writeError("[CClsCallControl - GetCallerName]" + er.Message);
            }
            return sCallername;
        }

        /// <summary>
        /// Determine if the consulted device name is same with the calling device
        /// </summary>
        /// <param name="strConsultedDeviceName"></param>
        /// <param name="strCallingDevice"></param>
        /// <returns></returns>
        public static string IsConsultedDevice(string strConsultedDeviceName, string strCallingDevice)
        {
            // Empty is returned when the name is empty, the numbers differ, or parsing fails.
            var result = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(strConsultedDeviceName))
                    return string.Empty; //empty

                // The number is the text from index 2 up to the first ">"; for "ab12345>Name" that
                // is "12345". Without ">", Substring throws and the catch returns empty.
                var tel = strConsultedDeviceName.Substring(2, strConsultedDeviceName.IndexOf(">") - 2);

                // An 11-digit number starting with "1" loses that digit, so "15551234567" is
                // compared as "5551234567".
                tel = tel.Length == 11 && tel[0] == '1' ? tel.Remove(0, 1) : tel;

                if (tel == strCallingDevice)
                {
                    // Only the text after the first ">" is returned, and only when the number
                    // matches the calling device.
                    result = strConsultedDeviceName.Substring(strConsultedDeviceName.IndexOf(">") + 1);
                }
            }
            catch (Exception er)
            {
                CErrorLog.writeError("[CClsCallControl-IsConsultedDevice]" + er.Message.ToString());
            }
            return result;
        }

        /*
         * [ECS-900] Display V Call information when visual call is sent back from V Server
         */
        public static string GetCallForInfo(string strLastRedirectDev, string strCallID, string strDirectIn)
        {
            string sCallFor = string.Empty;
            // An empty redirect device returns empty with no lookup.
            if (string.IsNullOrEmpty(strLastRedirectDev)) return sCallFor;
            try
            {
                //SVM Number Filter
                strLastRedirectDev = GetCallControlInstance().FilterVMCallerID(strLastRedirectDev);

                // Searched as type "Phone", so GetContactRow's access-code toggling and suffix
                // matching apply.
                DataRow dtr = GetContactRow(strLastRedirectDev, "Phone");
                if (dtr != null)
                {
                    sCallFor = CScreen.GetDisplayName(dtr, CEnum.CAContactType.Personal);
                }
                if (string.IsNullOrEmpty(sCallFor))
                {
                    if (GlobalData.CAcqInfo.IncomingGroupDictionary != null && GlobalData.CAcqInfo.IncomingGroupDictionary.ContainsKey(strLastRedirectDev))
                    {
                        ClientEngine.DataStructure.CDataStructGetListMember.IncomingGroupList incGrpInfo = GlobalData.CAcqInfo.IncomingGroupDictionary[strLastRedirectDev];

                        //#1330 - incoming call from group
                        if (strDirectIn.Equals("IN"))
                        {
                            // For incoming calls this records the call ID in bICDIncomingCall as a
                            // side effect of finding the group.
                            bICDIncomingCall = strCallID;
                            string incGrpName = incGrpInfo.extNumber;
                            if (!String.IsNullOrEmpty(incGrpInfo.incomingGroupName))
                            {
                                // Group "Sales" with extension "3100" yields "Sales (3100) "; a
                                // group with no name yields just "3100".
                                incGrpName = String.Format(" ({0}) ", incGrpInfo.extNumber);
                            }
                            sCallFor = incGrpInfo.incomingGroupName + incGrpName;
                        }
                    }

                    // Extension group and network member names are tried only while nothing has
                    // been found yet.
                    if (string.IsNullOrEmpty(sCallFor) && GlobalData.CAcqInfo.ExtensionGroupMemberDictionary != null && GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(strLastRedirectDev))
                    {
                        sCallFor = GlobalData.CAcqInfo.ExtensionGroupMemberDictionary[strLastRedirectDev].memberName;
                    }

                    // [ECS-1154]
                    if (string.IsNullOrEmpty(sCallFor) && CDataBuffer.g_lstOtherCAServersInfoList != null)
                    {
                        clsNetworkOperationData.m_singleton.GetNetworkExtensionGroupMemberName(strLastRedirectDev, ref sCallFor);
                    }
                }
                //if not found, should not show "(1234) extension" format: Ex. "(42551) 3116"
                if (dtr == null && string.IsNullOrEmpty(sCallFor))
                {
                    // With no contact and no group name the raw number is shown, so the text never
                    // takes the "(1234) extension" form.
                    sCallFor = strLastRedirectDev;
                }

                //#2014 - Voice Mail Group Name Display [Start]
                VoiceMailController vmController = new VoiceMailController();
                VoiceMailGroup vmGroup = new VoiceMailGroup();
                // This check runs after every earlier source and can override them. A voice mail
                // group number blanks the text, and a group member gets "Name (dialing number)",
                // or just the dialing number when there is no name.
                if (vmController.TryGetVoiceMailGroup(strLastRedirectDev, out vmGroup))
                {
                    //Get from incoming group
                    sCallFor = string.Empty;
                }
                else
                {
                    //Get from group member
                    VmGroupMemberController vmgController = new VmGroupMemberController();
                    if (vmgController.TryGetVMGFromGroupMember(strLastRedirectDev, out vmGroup))
                    {
                        if (string.IsNullOrEmpty(vmGroup.MemberName))
                        {
                            sCallFor = vmGroup.DialingNumber;
                        }
                        else
                        {
                            sCallFor = string.Format("{0} ({1})", vmGroup.MemberName, vmGroup.DialingNumber);
                        }
                    }
                }
                //#2014 - Voice Mail Group Name Display [Finish]

                if (dtr != null)
                {
                    // The contact row is left unchanged by discarding any pending edit once its
                    // name has been read.
                    dtr.CancelEdit();
                }

                //#2689 - centralized voice mail setting name
                if(string.IsNullOrEmpty(sCallFor))
                {
                    // Only an empty text reaches here, including the blank left by a voice mail
                    // group match. A centralized voice mail name gives, for example, "Main VM
                    // (3999)".
                    string strName = GetCentralizedVMSetting(strLastRedirectDev);
                    if (!string.IsNullOrEmpty(strName))
                    {
                        sCallFor = strName + " (" + strLastRedirectDev + ")";
                    }
                }
            }
            catch (Exception er)
            {
                CErrorLog.writeError("[CClsCallControl - GetCallForInfo]" + er.Message);
            }
            return sCallFor;
        }
        /// <summary>
        /// Returns the parkDevID of the first park device in the given area, or -1 when the list is
        /// empty or nothing matches.
        /// </summary>
        public static int GetParkDeviceNum(int iAreaNum)
        {
            int parkDeviceNum = -1;
            if (CDataBuffer.lstParkDevice.Count != 0)
            {
                foreach (ClientEngine.DataStructure.CDataStructGetListMember.ParkDevice parkDev in CDataBuffer.lstParkDevice)
                {
                    if (parkDev.areaNumber == iAreaNum)
                    {
                        parkDeviceNum = parkDev.parkDevID;
                        break;
                    }
                }
            }
            return parkDeviceNum;
        }
        /// <summary>
        /// The reverse of GetParkDeviceNum: returns the area of the first device with this ID, or
        /// -1.
        /// </summary>
        public static int GetParkAreaNum(int iParkDeviceNum)
        {
            int parkDeviceNum = -1;
            if (CDataBuffer.lstParkDevice.Count != 0)
            {
                foreach (ClientEngine.DataStructure.CDataStructGetListMember.ParkDevice parkDev in CDataBuffer.lstParkDevice)
                {
                    if (parkDev.parkDevID == iParkDeviceNum)
                    {
                        parkDeviceNum = parkDev.areaNumber;
                        break;
                    }
                }
            }
            return parkDeviceNum;
        }

        /*
         * [ECS_776] Prevent updating DND number in the history of group calls
         */
        public static bool IsICDGroupCall(string strCallNumber)
        {
            // True when any member collection in the incoming group dictionary contains the
            // number; false when the dictionary is null.
            return (GlobalData.CAcqInfo.IncomingGroupMemberDictionary != null && GlobalData.CAcqInfo.IncomingGroupMemberDictionary.Values.Any(v => v.Contains(strCallNumber))) ? true : false;
        }
        /// <summary>
        /// Returns the first history row whose ID matches, or null when none does or the select
        /// throws.
        /// </summary>
        public static DataRow GetLatestMemo(int strHistoryID)
        {
            DataRow dr = null;
            try
            {
                /*
                 * [ECS-900] Update specifid History Memo when the HistoryID is avaliable
                 */
                DataRow[] arrMemo;
                // The ID is quoted into the filter text; 42 gives "ID = '42'".
                string sFilter = "ID = '";
                sFilter += strHistoryID;
                sFilter += "'";

                arrMemo = CDB_SETTING.CA_DTBL.DTBL_HISTORY.Select(sFilter);
                if (arrMemo.Length > 0)
                {
                    dr = arrMemo[0];
                }
            }
            catch (Exception er)
            {
                CErrorLog.writeError("[CClsCallControl - GetLatestMemo]" + er.Message);
            }
            return dr;
        }

        public void LeaveMessageWaitingResult
            (CDataStructCallControl.LeaveMessageWaiting result)
        {
            CDataStrucMain.RequestCommonResult oRes = result.reqResult;
            // Any result other than ok shows the generic failure box and nothing else.
            if (!oRes.Equals(CDataStrucMain.RequestCommonResult.ok))
            {
                Components.CDialog.CMessageBox.GetInstances().
                        showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OK,
                            CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.err);
            }
            else
            {
                CDebugLog.writeInfo("[CClsCallControl - LeaveMessageWaiting] Write memo");
                //Open Memo screen for visualCall
                if (CCallControl.frmTextMemo == null)
                {
                    // On success the memo screen opens only when no text memo form exists. A
                    // pending message-waiting text becomes the initial memo and is cleared so it
                    // is used once.
                    string sMemo = "";
                    if (!string.IsNullOrEmpty(CDataBuffer.strMessagewaiting))
                    {
                        sMemo = CDataBuffer.strMessagewaiting;
                        CDataBuffer.strMessagewaiting = null;
                    }
                    CCallControl.CallWriteMemo(result.tergetCallNo, sMemo, true);
                }
            }
        }

        /// <summary>
        /// Only failures are handled; success needs no action here.
        /// </summary>
        public void CallBackResult
            (CDataStructCallControl.CallBack result)
        {
            CDataStrucMain.RequestCommonResult oRes = result.reqResult;
            if (!oRes.Equals(CDataStrucMain.RequestCommonResult.ok))
            {
                Components.CDialog.CMessageBox.GetInstances().
                        showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OK,
                            CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.err);
            }
        }

        /// <summary>
        /// Failure shows the generic operation-failed box; success does nothing.
        /// </summary>
        public void CallWaitingResult
            (CDataStructCallControl.CallWaiting result)
        {
            CDataStrucMain.RequestCommonResult oRes = result.reqResult;
            if (!oRes.Equals(CDataStrucMain.RequestCommonResult.ok))
            {
                Components.CDialog.CMessageBox.GetInstances().
                        showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OK,
                            CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.err);
            }
        }

        /// <summary>
        /// Failure shows the generic operation-failed box; success does nothing.
        /// </summary>
        public void DNDOverrideResult
            (CDataStructCallControl.DNDOverride result)
        {
            CDataStrucMain.RequestCommonResult oRes = result.reqResult;
            if (!oRes.Equals(CDataStrucMain.RequestCommonResult.ok))
            {
                Components.CDialog.CMessageBox.GetInstances().
                        showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OK,
                            CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.err);
            }
        }

        /// <summary>
        /// A failed make-call uses its own message instead of the generic one.
        /// </summary>
        public void MakeCallResult
            (CDataStructCallControl.MakeCall result)
        {
            CDataStrucMain.RequestCommonResult oRes = result.reqResult;
            if (!oRes.Equals(CDataStrucMain.RequestCommonResult.ok))
            {
                Components.CDialog.CMessageBox.GetInstances().
                        showMsg(CConstant.GetInstance.MBX_FAILMAKECALL, CMessageBox.buttontype.OK,
                            CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.err);
            }
        }
        /// <summary>
        /// Failure shows the generic operation-failed box; success does nothing.
        /// </summary>
        public void AnswerCallResult
            (CDataStructCallControl.AnswerCall result)
        {
            CDataStrucMain.RequestCommonResult oRes = result.reqResult;
            if (!oRes.Equals(CDataStrucMain.RequestCommonResult.ok))
            {
                Components.CDialog.CMessageBox.GetInstances().
                        showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OK,
                            CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.err);
            }
        }
        public void ClearConnectionResult
            (CDataStructCallControl.ClearConnection result)
        {
            CDataStrucMain.RequestCommonResult oRes = result.reqResult;
            if (!oRes.Equals(CDataStrucMain.RequestCommonResult.ok))
            {
                Components.CDialog.CMessageBox.GetInstances().
                        showMsg(CConstant.GetInstance.MBX_FAILHANGUPCALL, CMessageBox.buttontype.OK,
                            CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.err);
                // After a failed hang-up, unless the call is on consultation hold, its ID is
                // stored as cleared and call info for the own extension is requested again.
                if (!IsConsultationHold(result.CallID))
                {
                    CDataBuffer.ClearedCallID = result.CallID;
                    ClientEngine.Controller.CClientEngineClientIF.GetCallInfo(CDataBuffer.strExt);
                }
            }
        }
        /// <summary>
        /// Ensures that conference row 0 exists, stores the initiator info and secondary call ID on
        /// it, and switches the call mode to pre-conference. ConferenceCallResult later fills in
        /// the same row.
        /// </summary>
        public void PrepareConferenceResult
            (CDataStructCallControl.PrepareConference result)
        {
            try
            {
                if (dtblConferenceCall.Rows.Count == 0)
                {
                    // An empty row is added only when none exists, so the indexing of row 0 below
                    // cannot fail.
                    dtblConferenceCall.Rows.Add(new object[] { });
                }
                dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_INITIATOR] = result.initiatedCallInfo;//This field will save the consulatation device number
                dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_SECONDARYID] = result.CallID;
                CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_PRECONFERENCE;
            }
            catch (Exception er)
            {
                CErrorLog.writeError("[CClsCallControl -PrepareConferenceResult]" + er.Message.ToString());
            }

        }
        /// <summary>
        /// Adds the conference ID and originating call number to the row made by
        /// PrepareConferenceResult.
        /// </summary>
        public void ConferenceCallResult
            (CDataStructCallControl.ConferenceCall result)
        {
            try
            {
                // With no prepared row the result is ignored without any message.
                if (dtblConferenceCall.Rows.Count > 0)
                {
                    dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_CONFID] = result.conferenceCallID;
                    dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_CONFORIGINCALLNO] = result.orgCallNumber;
                }
            }
            catch (Exception er)
            {
                CErrorLog.writeError("[CClsCallControl -ConferenceCallResult]" + er.Message.ToString());
            }
        }
    }
}
