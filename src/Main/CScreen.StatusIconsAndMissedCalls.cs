/*
 * Picks the status, absent-message and ICD icons for contact rows. It also turns missed calls held
 * by the server into history entries, resets cached presence when a network server loses its LAN
 * link, and drives the compact-window button and the ICD group menu. Friend and common contacts
 * with PBXAssocId 1 read live state from ContactStatusCtrl, while ids above 1 look up the cached
 * network common-contact table through SelectOwnOrNetworkComContact. AddMissedCallItem drains
 * CDataBuffer.g_lstCAServerMissedCallList into a history-schema table, sorts it newest first,
 * trims it to the history limit when needed, and stores it with CWrapManager.History. ICD group
 * forms are created on demand and reused while not disposed.
 */
#region Using_Directives

using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using CA.CallControl;
using CA.DataBase;
using CA.DataStructure;
using Components.CCustomItems;
using CA.DataAccess;
using CA.Properties;
using CA.Functionlist;
using Components.CCustomTabControl;
using Microsoft.VisualBasic;
using ClientEngine.DataStructure;
using System.Collections.Generic;
using System.Linq.Expressions;
using ClientEngine.Controller;
using CA.ICDGroup;
using CA.Common;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Timers;
using System.Web;
using System.Windows.Forms;
using CA.CallControl;
using CA.Functionlist;
using CA.DataBase;
using CA.DataStructure;
using CA.Common;
using CA.Network_Reconnection;
using CA.NetworkDataStorage;
using CA.DataAccess;
using ClientEngine.DataStructure;
using CA.Properties;
using Components;
using System.Collections.Generic;
using CA.ICDGroup;
using Components.CCustomItems;
using Components.CCustomTabControl;
using System.Collections.Generic;
using CA.Outlook;


#endregion

namespace CA.Main
{
    partial class CScreen : Components.CForm.CPanelForm
    {

        /// <summary>
        /// Returns an image from imgContactStatus or a resource image, or null for a null row. The
        /// ref status arguments are overwritten only for friend or common contacts whose status can
        /// be found, so otherwise the caller's values feed the icon index below.
        /// </summary>
        public Image GetPCPhoneStatus(DataRow drContactInfo, ref ClientEngine.DataStructure.CDataStrucMain.ExtensionStatus loginLogoutStatus, ref ClientEngine.DataStructure.CDataStrucMain.LineStatus lineStatus)
        {
            if (drContactInfo == null)
                return null;

            //Get Normal Contact
            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.home)
            {
                // In home mode a row with ExtFlag 0 gets image 18 straight away; rows with other
                // flags fall through to the checks below.
                if (((int)drContactInfo["ExtFlag"]).Equals(0))
                    return this.imgContactStatus.Images[18];
            }

            // ExtFlag 1 rows are chosen only by PhoneType: 1 gives image 20, 2 gives image 21, and
            // any other value a transparent image. No status lookup is done for them.
            if (((int)drContactInfo["ExtFlag"]).Equals(1))//Normal ContactType
            {
                if (((int)drContactInfo["PhoneType"]).Equals(1))//Normal Phone
                    return this.imgContactStatus.Images[20];
                else if (((int)drContactInfo["PhoneType"]).Equals(2))//UC Phone Contact
                    return this.imgContactStatus.Images[21];
                else
                {
                    return Properties.Resources.transparent;
                }
            }
            else
            {
                //get Friend or Common Contact
                string ext = drContactInfo["PhoneOffice"].ToString();
                // The (int) unboxing requires the column to hold an Int32 value.
                int AssocId = (int)drContactInfo["PBXAssocId"];
                string absentMsg = string.Empty;

                // AssocId 1 reads live status by extension from the ContactStatusCtrl singleton,
                // and ids above 1 read the cached network row. For 0 or negative ids neither
                // branch runs, so the ref statuses keep their incoming values and absentMsg stays
                // empty.
                if (AssocId == 1)
                {
                    lineStatus = Common.ContactStatusCtrl.m_singleton.GetPhoneStatus(ext);
                    loginLogoutStatus = Common.ContactStatusCtrl.m_singleton.GetCALoginStatus(ext);
                    absentMsg = Common.ContactStatusCtrl.m_singleton.GetAbsentMessage(ext);
                }
                else if (AssocId > 1)
                {
                    DataRow networkContactRow = SelectOwnOrNetworkComContact(ext, AssocId);

                    // When the extension is not in that server's table, the statuses and absentMsg
                    // are left as they were.
                    if (networkContactRow != null)
                    {
                        lineStatus = (CDataStrucMain.LineStatus)networkContactRow["ExtStatus"];
                        loginLogoutStatus = (CDataStrucMain.ExtensionStatus)networkContactRow["CAStatus"];
                        absentMsg = networkContactRow["AbsentMsg"].ToString();
                    }
                }

                // In supervisor mode an UNKNOWN line status shows the wrap-up image before any
                // index is computed.
                if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor && lineStatus.Equals(ClientEngine.DataStructure.CDataStrucMain.LineStatus.UNKNOWN))
                {
                    return Properties.Resources.imgSp_WrapUpSmall;
                }

                if (CDataBuffer.CurrentCAMode != CEnum.CAMode.home)
                {
                    // The image index is built from three parts: a line-status base (0 unknown, 6
                    // idle, 12 calling), plus 2 for any logged-in extension state outside the list
                    // below, plus 4 for the absent marker. For example, IDLE with LOGIN gives
                    // 6+2=8, and CALLING with LOGOUT and a marked message gives 12+0+4=16, so the
                    // index ranges from 0 to 18.
                    int intCurrentStatus = 0;
                    intCurrentStatus += 0;

                    switch (lineStatus)
                    {
                        case ClientEngine.DataStructure.CDataStrucMain.LineStatus.IDLE:
                            intCurrentStatus += 6;
                            break;

                        case ClientEngine.DataStructure.CDataStrucMain.LineStatus.CALLING:
                            intCurrentStatus += 12;
                            break;

                        case ClientEngine.DataStructure.CDataStrucMain.LineStatus.UNKNOWN:
                        default:
                            // This is an assignment rather than an addition, so UNKNOWN and any
                            // unlisted line state start from base 0.
                            intCurrentStatus = 0;
                            break;
                    }

                    switch (loginLogoutStatus)
                    {
                        case ClientEngine.DataStructure.CDataStrucMain.ExtensionStatus.LOGOUT:
                        case ClientEngine.DataStructure.CDataStrucMain.ExtensionStatus.UNKNOWN:
                        case ClientEngine.DataStructure.CDataStrucMain.ExtensionStatus.VALIDOUT:
                        case ClientEngine.DataStructure.CDataStrucMain.ExtensionStatus.TEMPORARY_LOGIN_NIGHT:
                        case ClientEngine.DataStructure.CDataStrucMain.ExtensionStatus.TEMPORARY_LOGIN_HOLIDAY1:
                        case ClientEngine.DataStructure.CDataStrucMain.ExtensionStatus.TEMPORARY_LOGIN_HOLIDAY2:
                        case ClientEngine.DataStructure.CDataStrucMain.ExtensionStatus.HOLIDAY:
                        case ClientEngine.DataStructure.CDataStrucMain.ExtensionStatus.NOT_REGISTERED:
                        case ClientEngine.DataStructure.CDataStrucMain.ExtensionStatus.NOT_WORKING:
                            // The listed states count as not logged in and leave the index
                            // unchanged.
                            intCurrentStatus = intCurrentStatus;
                            break;
                        default:
                            intCurrentStatus += 2;
                            break;
                    }

                    // The +4 applies only when the absent message is exactly 16 characters long,
                    // ends in "*", and the extension state is not LOGIN. A logged-in extension
                    // never gets it.
                    if (absentMsg.Length == 16 && absentMsg.EndsWith("*") && loginLogoutStatus != ClientEngine.DataStructure.CDataStrucMain.ExtensionStatus.LOGIN)
                    {
                        intCurrentStatus += 4;
                    }
                    //Find Extension Status
                    return this.imgContactStatus.Images[intCurrentStatus];
                }
                else
                {
                    // Friend and common contacts shown in home mode get a transparent image.
                    return Properties.Resources.transparent;
                }
            }
        }

        /// <summary>
        /// Expects the grid to be bound to a DataView, so that DataBoundItem is a DataRowView whose
        /// Row can be passed to the DataRow overload.
        /// </summary>
        public Image GetAbsentMsgIcon(DataGridViewRow dgvrContactInfo)
        {
            if (dgvrContactInfo == null) return null;
            DataRowView dataRowView = dgvrContactInfo.DataBoundItem as DataRowView;

            return GetAbsentMsgIcon(dataRowView.Row);
        }

        /// <summary>
        /// Get FWD Dnd icon for contact
        /// </summary>
        /// <param name="drContactInfo">contact infomation</param>
        /// <returns>Icon</returns>
        public Image GetAbsentMsgIcon(DataRow drContactInfo)
        {
            // This overload reads the AbsentMsg and FwdDND columns stored in the row itself,
            // rather than live or network-cached status, and passes them with the extension to the
            // shared icon builder.
            string strAbsentMsg, strFwdDND;
            strAbsentMsg = strFwdDND = string.Empty;
            string strExt = drContactInfo["PhoneOffice"].ToString();

            strFwdDND = drContactInfo["FwdDND"].ToString();
            strAbsentMsg = drContactInfo["AbsentMsg"].ToString();

            return AbsentMessageIcon.GetInstance.GetAbsentMsgIconContact(strExt, strAbsentMsg, strFwdDND);
        }

        /// <summary>
        /// Personal or own common contacts read the absent message and FwdDND live from
        /// ContactStatusCtrl, and network contacts (AssocId above 1) read them from the cached
        /// server table. In any other case the ref strings keep the caller's values, which then
        /// decide the icon and are also returned to the caller.
        /// </summary>
        public Image GetAbsentMsgIcon(DataRow drContactInfo, ref string strAbsentMsg, ref string strFwdDND)
        {
            if (drContactInfo == null) return null;
            string ext = drContactInfo["PhoneOffice"].ToString();

            bool isOwnOrComCont = IsPersonalOrOwnComContact(drContactInfo);
            int AssocId = (int)drContactInfo["PBXAssocId"];
            //network
            if (isOwnOrComCont)
            {
                strAbsentMsg = Common.ContactStatusCtrl.m_singleton.GetAbsentMessage(ext);
                strFwdDND = Common.ContactStatusCtrl.m_singleton.GetFwdDNDStatus(ext);
            }
            else if (AssocId > 1)
            {
                DataRow networkContactRow = SelectOwnOrNetworkComContact(ext, AssocId);
                if (networkContactRow != null)
                {
                    strAbsentMsg = networkContactRow["AbsentMsg"].ToString();
                    strFwdDND = networkContactRow["FwdDND"].ToString();

                    // CancelEdit rolls back any edit in progress on the shared cached row. The
                    // reads above do not change it.
                    networkContactRow.CancelEdit();
                    networkContactRow = null;
                }
            }

            return AbsentMessageIcon.GetInstance.GetAbsentMsgIconContact(ext, strAbsentMsg, strFwdDND);
        }

        /// <summary>
        /// The ICD column only gets an icon in supervisor mode; other modes, or a null grid row,
        /// return null.
        /// </summary>
        public Image GetICDIcon(DataGridViewRow dgvrContactInfo)
        {
            if (dgvrContactInfo == null || CDataBuffer.CurrentCAMode != CEnum.CAMode.supervisor)
                return null;
            DataRowView dataRowView = dgvrContactInfo.DataBoundItem as DataRowView;

            return GetICDIcon(dataRowView.Row);
        }

        public Image GetICDIcon(DataRow drContactInfo)
        {
            if (drContactInfo == null)
                return null;

            // LOGIN maps to the login icon and LOGOUT to the logout icon. UNKNOWN shows the logout
            // icon only while the LAN is disconnected, and every other case returns null.
            CDataStrucMain.AgentLoginStatus status = (CDataStrucMain.AgentLoginStatus)drContactInfo["ICDStatus"];

            if (status == CDataStrucMain.AgentLoginStatus.LOGIN)
            {
                return Properties.Resources.icon_login;
            }
            else if (status == CDataStrucMain.AgentLoginStatus.LOGOUT)
            {
                return Properties.Resources.icon_logout;
            }
            else if (status == CDataStrucMain.AgentLoginStatus.UNKNOWN && !bIsLANConnected)
            {
                return Properties.Resources.icon_logout;
            }
            return null;
        }

        public void LoadNetwork(Boolean bIsSuccess, Boolean bLoginPrevious)
        {
        }

        /// <summary>
        /// True only when network use is on and at least one other CA server is listed.
        /// </summary>
        public bool IsShownServerList()
        {
            if (CDataBuffer.boIsUseNetwork && CDataBuffer.g_lstOtherCAServersInfoList != null && CDataBuffer.g_lstOtherCAServersInfoList.Count > 0)
                return true;
            return false;

        }
        /// <summary>
        /// An id counts as a network server only when it is above 1 and its common-contact list is
        /// currently cached as a DataTable.
        /// </summary>
        public static bool IsNetworkServer(int PBXAssocId)
        {
            bool ret = false;
            if (PBXAssocId > 1 && CBaseNetworkDataInfo.m_Singleton.Get(PBXAssocId, CstaAPICallType.CommonContactList) is DataTable)
            {
                return true;
            }

            return ret;

        }
        /// <summary>
        /// A null or empty id yields Personal. Otherwise the number is compared with the PERSONAL
        /// and COMMON server types, and anything else is Network. Convert.ToInt32 throws
        /// FormatException on non-numeric text.
        /// </summary>
        public static CEnum.CAContactType GetContactTypeByPBXAssocId(string pbxAssocId)
        {
            CEnum.CAContactType contactType = CEnum.CAContactType.Personal;
            if (!string.IsNullOrEmpty(pbxAssocId))
            {
                if (Convert.ToInt32(pbxAssocId) == (int)ClientEngine.DataStructure.CDataStrucServerInfor.CAServerType.PERSONAL)
                {
                    contactType = CEnum.CAContactType.Personal;
                }
                else if (Convert.ToInt32(pbxAssocId) == (int)ClientEngine.DataStructure.CDataStrucServerInfor.CAServerType.COMMON)
                {
                    contactType = CEnum.CAContactType.Common;
                }
                else
                {
                    contactType = CEnum.CAContactType.Network;
                }
            }
            return contactType;
        }
        /// <summary>
        /// PERSONAL and COMMON ids search the server common-contact list, and any other id searches
        /// that server's cached network table. Rows.Find matches strExt against the table's primary
        /// key. Null is returned when the table is absent or nothing matches.
        /// </summary>
        public static DataRow SelectOwnOrNetworkComContact(string strExt, int pbxAssocId)
        {
            DataRow dr = null;
            switch (pbxAssocId)
            {

                case (int)ClientEngine.DataStructure.CDataStrucServerInfor.CAServerType.PERSONAL:
                case (int)ClientEngine.DataStructure.CDataStrucServerInfor.CAServerType.COMMON:

                    if (CDataBuffer.g_dtServerComContactList != null)
                    {
                        dr = CDataBuffer.g_dtServerComContactList.Rows.Find(strExt);
                    }

                    break;
                default:
                    DataTable dtNetworkComContactList = CBaseNetworkDataInfo.m_Singleton.Get(pbxAssocId, CstaAPICallType.CommonContactList) as DataTable;
                    if (dtNetworkComContactList != null)
                    {
                        dr = dtNetworkComContactList.Rows.Find(strExt);
                    }

                    break;
            }
            return dr;
        }
        /// <summary>
        /// On success, index is the row's position in the cached network table for pbxAssocId. It
        /// returns false when that table is not cached (index untouched) or the row is not in it
        /// (index set to -1).
        /// </summary>
        public bool GetIndexNetworkContactRow(DataRow dr, int pbxAssocId, ref int index)
        {
            DataTable dtNetworkComContactList = CBaseNetworkDataInfo.m_Singleton.Get(pbxAssocId, CstaAPICallType.CommonContactList) as DataTable;
            if (dtNetworkComContactList == null)
            {
                return false;
            }
            //find index of rows
            index = dtNetworkComContactList.Rows.IndexOf(dr);
            if (index == -1)
            {
                return false;
            }


            return true;
        }

        /// <summary>
        /// Reads the P_ICD_History flag from option record 1. A missing record or a DBNull value
        /// counts as false.
        /// </summary>
        private bool SaveICDGroupMissedCall()
        {
            if ((CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option)) && (CWrapManager.Get("P_ICD_History") != DBNull.Value))
            {
                return (Boolean)CWrapManager.Get("P_ICD_History");
            }
            return false;
        }

        /// <summary>
        /// Returns the number of history rows written. It returns 0 when the server list is null or
        /// empty, or when any step throws, since the exception is only logged.
        /// </summary>
        public int AddMissedCallItem()
        {
            try
            {
                if ((CDataBuffer.g_lstCAServerMissedCallList == null) || (CDataBuffer.g_lstCAServerMissedCallList.Count < 1))
                {
                    return 0;
                }
                
                // A fresh history-schema table is built on each call, and Clear makes sure it
                // starts with no rows.
                dtblAddHistoryForCAServer = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_history, false);
                dtblAddHistoryForCAServer.Rows.Clear();

                DataRow newMissCall = null;
                TimeSpan durationTimeSpan, ringingTimeSpan;
                String callerName, callForName, calledName;
                bool isICDGroup;

                foreach (CDataStrucServerInfor.ServerMissedCall svCall in CDataBuffer.g_lstCAServerMissedCallList)
                {
                    isICDGroup = false;
                    // Calls made for an incoming group number are skipped unless the ICD history
                    // option is on. The option is reread for each such call.
                    if (GlobalData.CAcqInfo.IncomingGroupDictionary.ContainsKey(svCall.callFor))
                        isICDGroup = true;
                    if (isICDGroup && !SaveICDGroupMissedCall())
                        continue;
                    
                    newMissCall = dtblAddHistoryForCAServer.NewRow();
                    // Each server entry is recorded with the NoAnswer direction. The server call
                    // condition is remapped by MissedCallCondition before it is stored.
                    newMissCall["Type"] = (int)CEnum.HISTORY_DIRECTION.NoAnswer;
                    newMissCall["Start_Time"] = ConnectionDateTime(svCall.connectionStart);
                    newMissCall["End_Time"] = ConnectionDateTime(svCall.connectionEnd);
                    newMissCall["Call_Con"] = MissedCallCondition(svCall.callCondition);
                    newMissCall["Memo"] = string.Empty;

                    // The bl-prefixed flags mark which optional fields the server supplied; a
                    // field without its flag leaves the column at its schema default.
                    if (svCall.blcallerNumber)
                    {
                        newMissCall["Phone_No"] = svCall.callerNumber;
                    }
                    if (svCall.blcallerName)
                    {
                        newMissCall["Name"] = svCall.callerName;
                    }
                    if (svCall.blconnectionDuration)
                    {
                        // The server gives whole seconds, so 75 becomes a TimeSpan whose text is
                        // "00:01:15".
                        durationTimeSpan = new TimeSpan(0, 0, svCall.connectionDuration);
                        newMissCall["Duration"] = durationTimeSpan.ToString();
                    }
                    if (svCall.blringingTime)
                    {
                        ringingTimeSpan = new TimeSpan(0, 0, svCall.ringingTime);
                        newMissCall["Ring"] = ringingTimeSpan.ToString();
                    }
                    if (svCall.blmemo)
                    {
                        newMissCall["NetworkCall"] = svCall.memo.additionalData.blnetworkCallFlag;
                        newMissCall["Contact_Type"] = svCall.memo.additionalData.CallType;
                        // Contact_Type is stored above, so rewriting CallType to Extension below
                        // changes only the type used for the name lookup, not the stored value.
                        if (svCall.blcallerNumber)
                        {
                            CClsCallControl.SetOutlookChecking(svCall.callerNumber);
                            callerName = String.Empty;
                            string phoneNumber = String.Empty;
                            // Forwarded, group and transferred calls look up the original caller
                            // device number, while extension and outside calls use callerNumber.
                            // Any other type leaves phoneNumber empty for the lookup.
                            switch (svCall.memo.additionalData.CallType)
                            {
                                case CDataStrucServerInfor.ContactType.Forward:
                                case CDataStrucServerInfor.ContactType.Group:
                                case CDataStrucServerInfor.ContactType.Transfer:
                                    phoneNumber = svCall.memo.additionalData.callerDeviceNumber.ToString();
                                    break;
                                case CDataStrucServerInfor.ContactType.Extension:
                                case CDataStrucServerInfor.ContactType.Outside:
                                    phoneNumber = svCall.callerNumber;
                                    svCall.memo.additionalData.CallType = CDataStrucServerInfor.ContactType.Extension;
                                    break;
                            }
                            callerName = CClsCallControl.GetCallerName(phoneNumber, svCall.memo.additionalData.CallType.ToString(), null);
                            // A looked-up name replaces the server-supplied caller name only when
                            // it is non-empty.
                            if (!string.IsNullOrEmpty(callerName))
                                newMissCall["Name"] = callerName;
                            // SearchOutlook stores CClsCallControl.OutlookCheckNeeded as it stands
                            // after the SetOutlookChecking and GetCallerName calls above.
                            newMissCall["SearchOutlook"] = CClsCallControl.OutlookCheckNeeded;
                        }

                        if (svCall.blcallFor)
                        {
                            callForName = CClsCallControl.GetCallForInfo(svCall.callFor, null, "IN");

                            if (!string.IsNullOrEmpty(callForName))
                                newMissCall["Call_for"] = callForName;
                        }


                        // The trunk group is stored only when the server flags it and its value is
                        // positive.
                        if (svCall.memo.additionalData.bltrunkGroupMember &&
                            svCall.memo.additionalData.trunkGroupMember > 0)
                        {
                            newMissCall["Trunk_Group"] = svCall.memo.additionalData.trunkGroupMember;
                        }
                    }
                    dtblAddHistoryForCAServer.Rows.Add(newMissCall);
                }

                // The delete request to the server is sent after every row has been built, and
                // before the trimmed history is stored.
                CClientEngineClientIF.DeleteMissedCallReq();
                // Sorting newest End_Time first makes the trim keep the most recent calls. With a
                // limit of 100 and 130 new rows, the 100 latest are imported and the 30 oldest
                // dropped.
                dtblAddHistoryForCAServer.DefaultView.Sort = "End_Time DESC";
                DataTable dtableNew = dtblAddHistoryForCAServer.DefaultView.ToTable();

                if (dtblAddHistoryForCAServer.DefaultView.Table.Rows.Count > CDB_SETTING.m_MaxLimitHistory)
                {
                    // Clone copies only the schema, so the loop fills an empty table with the
                    // first m_MaxLimitHistory rows of the sorted view.
                    dtableNew = dtblAddHistoryForCAServer.DefaultView.ToTable().Clone();
                    for (int i = 0; i < CDB_SETTING.m_MaxLimitHistory; i ++)
                    {
                        dtableNew.ImportRow(dtblAddHistoryForCAServer.DefaultView.ToTable().Rows[i]);
                    }
                }

                CWrapManager.History(dtableNew, -1, true);
                // Emptying and nulling the shared list makes the next call return 0 until the list
                // is filled again.
                CDataBuffer.g_lstCAServerMissedCallList.Clear();
                CDataBuffer.g_lstCAServerMissedCallList = null;

                return (dtableNew.Rows.Count);
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeInfo("[CScreen][AddMissedCallItem] " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// When the server fields form an invalid date (for example month 0), the constructor
        /// throws, the error is logged, and the current local time is returned instead.
        /// </summary>
        private DateTime ConnectionDateTime(CDataStrucMain.CATimeInfo ConnectionTime)
        {
            DateTime calltime = System.DateTime.Now;
            try
            {
                DateTime serverTime = new System.DateTime((int)ConnectionTime.year, (int)ConnectionTime.month, (int)ConnectionTime.day,
                                        (int)ConnectionTime.hour, (int)ConnectionTime.minute, (int)ConnectionTime.second);


                // The constructed value has Unspecified kind, which ToLocalTime treats as UTC, so
                // server times flagged as UTC are shifted into the local zone.
                if (Convert.ToBoolean(ConnectionTime.utc))
                {
                    calltime = serverTime.ToLocalTime();
                }
                else
                {
                    calltime = serverTime;
                }
            }
            catch (Exception e)
            {
                LoggerIF.CErrorLog.writeInfo("[CScreen][ConnectionDateTime] " + e.Message.ToString() + " " + e.StackTrace.ToString());
            }


            return calltime;
        }

        /// <summary>
        /// Only voice event kinds are looked at: NoAnswer and Abandoned conditions give NoAnswer,
        /// and Busy gives Busy. Every other kind or condition keeps the NoAnswer default.
        /// </summary>
        private int MissedCallType(CDataStrucServerInfor.ServerMissedCall missedCall)
        {
            int missedCallType = (int)CEnum.HISTORY_DIRECTION.NoAnswer;

            switch (missedCall.kind)
            {
                case (int)CEnum.CAEventKind.VOICE_PLACED:
                case (int)CEnum.CAEventKind.VOICE_RECEIVED:
                case (int)CEnum.CAEventKind.VOICE_HELD:
                case (int)CEnum.CAEventKind.VOICE_RETRIEVED:

                    switch (missedCall.callCondition)
                    {
                        case (int)CEnum.HISTORY_CALLCONDITION.NoAnswer:
                        case (int)CEnum.HISTORY_CALLCONDITION.Abandoned:
                            missedCallType = (int)CEnum.HISTORY_DIRECTION.NoAnswer;
                            break;
                        case (int)CEnum.HISTORY_CALLCONDITION.Busy:
                            missedCallType = (int)CEnum.HISTORY_DIRECTION.Busy;
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
            return missedCallType;

        }

        /// <summary>
        /// Maps the server condition onto the stored history condition: NoAnswer becomes Busy,
        /// Abandoned becomes Blank, and Unknown or any other value becomes Question.
        /// </summary>
        private int MissedCallCondition(int Condition)
        {
            int missedCallcondition = (int)CEnum.HISTORY_CALLCONDITION.Question;
            switch ((int)Condition)
            {
                case (int)CEnum.HISTORY_CALLCONDITION.NoAnswer:
                    missedCallcondition = (int)CEnum.HISTORY_CALLCONDITION.Busy;
                    break;
                case (int)CEnum.HISTORY_CALLCONDITION.Abandoned:
                    missedCallcondition = (int)CEnum.HISTORY_CALLCONDITION.Blank;
                    break;
                case (int)CEnum.HISTORY_CALLCONDITION.Unknown:
                default:
                    missedCallcondition = (int)CEnum.HISTORY_CALLCONDITION.Question;
                    break;
            }
            return missedCallcondition;

        }
        private void ContactRightMenuOnSpace_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Prevent users from editting contact list in Show Rest
            if (CDataBuffer.bIsContactNameAutoUpdate)
            {
                // With auto-update on, the four edit items are disabled and the rest of the
                // handler, including the export and import drop-down setup, is skipped.
                addNewContactToolStripMenuItem2.Enabled = false;
                addContactListFromPBXToolStripMenuItem.Enabled = false;
                copyContactListFromCSVFileToolStripMenuItem.Enabled = false;
                saveContactListToCSVFileToolStripMenuItem1.Enabled = false;

                return;
            }

            // Saving to CSV is offered only when the grid has rows; the else branch below can
            // still turn it off.
            if (dgvContactList.Rows.Count > 0)
            {
                this.saveContactListToCSVFileToolStripMenuItem1.Enabled = true;
            }
            else
            {
                this.saveContactListToCSVFileToolStripMenuItem1.Enabled = false;
            }

            // Editing is allowed only on a local tab while the LAN is up. In server mode the PBX
            // import item keeps its current state, and otherwise it follows
            // m_bAddContactListFromPBX.
            if (!bIsNetworkTab && bIsLANConnected)
            {
                if (!CDataBuffer.boIsServerMode)
                    addContactListFromPBXToolStripMenuItem.Enabled = m_bAddContactListFromPBX;

                addNewContactToolStripMenuItem2.Enabled = true;
                copyContactListFromCSVFileToolStripMenuItem.Enabled = true;
            }
            else
            {
                addNewContactToolStripMenuItem2.Visible = true;
                addNewContactToolStripMenuItem2.Enabled = false;
                addContactListFromPBXToolStripMenuItem.Enabled = false;
                copyContactListFromCSVFileToolStripMenuItem.Enabled = false;
                saveContactListToCSVFileToolStripMenuItem1.Enabled = false;
            }

            setDropDownExportImport(CEnum.ContactMenuStrip.RCMOnSpace);
        }

        private void GetResultOfAutoTransfer()
        {
            // m_bAutoTransfer is set from the P_Auto_Transfer option, with DBNull counting as
            // false. When option record 1 is missing, the field keeps its previous value.
            if ((CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option)))
            {
                if ((CWrapManager.Get("P_Auto_Transfer") != DBNull.Value) && (bool)CWrapManager.Get("P_Auto_Transfer"))
                {
                    m_bAutoTransfer = true;
                }
                else
                {
                    m_bAutoTransfer = false;
                }
            }
        }

        public void NetworkServer_LanDisconnectedEvent(int ascId, Boolean bIsEnQueue)
        {
            try
            {
                // Disables the disconnected server's tab first, then marks the server NOSTATUS
                // before its cached presence is cleared.
                tab_MyList.EnableOrDisableTab(TabCategorize.NETWORK_CAS, ascId, false);

                // Set status = NOSTATUS
                DataAccess.clsNetworkOperationData.m_singleton.UpdateNetworkStatus(ascId,
                    CDataStrucServerInfor.NetworkStatus.NOSTATUS);

                //Update contact status info
                DataTable dtListCommonContact = CBaseNetworkDataInfo.m_Singleton.Get(ascId, CstaAPICallType.CommonContactList) as DataTable;
                // Every cached common contact of that server is blanked to default statuses.
                // AcceptChanges makes the cleared values the rows' original values, so they are
                // not left marked as modified.
                if (dtListCommonContact != null)
                {
                    foreach (DataRow dr in dtListCommonContact.Rows)
                    {
                        dr["AbsentMsg"] = String.Empty;
                        dr["CAStatus"] = default(CDataStrucMain.ExtensionStatus);
                        dr["ExtStatus"] = default(CDataStrucMain.LineStatus);
                        dr["FwdDND"] = String.Empty;
                        dr.AcceptChanges();
                    }
                }
                dtListCommonContact = null;

                //Update CA status infomation for each contact is register pesence 
                ArrayList alIndex = CDataBuffer.MyListPhoneOfficeIndex.FindAllRowsByAscId(ascId);

                // Rows for this server in the contact list index. Only rows with the Friend flag
                // get their status reset, but every row is checked against the call-control status
                // list.
                if (alIndex.Count > 0)
                {
                    List<PresenceServiceEvtArgs> lsIndex = new List<PresenceServiceEvtArgs>();
                    // One NetworkStatus holding empty and default values is shared by every
                    // friend's presence arguments.
                    NetworkStatus networkStatus = new NetworkStatus();
                    networkStatus.AbsentMessage = string.Empty;
                    networkStatus.CALoginStatus = default(CDataStrucMain.ExtensionStatus);
                    networkStatus.FwdDND = string.Empty;
                    networkStatus.Phonestatus = default(CDataStrucMain.LineStatus);

                    foreach (DataRow drCurIndex in alIndex)
                    {
                        if ((int)drCurIndex["ExtFlag"] == (int)CDataBuffer.ContactFlag.Friend)
                        {
                            drCurIndex["ExtStatus"] = default(CDataStrucMain.LineStatus);
                            drCurIndex["FwdDND"] = string.Empty;

                            drCurIndex["ICDStatus"] = CDataStrucMain.AgentLoginStatus.LOGOUT;

                            drCurIndex["CAStatus"] = default(CDataStrucMain.ExtensionStatus);
                            drCurIndex["AbsentMsg"] = string.Empty;
                            drCurIndex.AcceptChanges();

                            //call in case of friend Suport CAStatus
                            if (PresenceStatusChanged != null)
                                {
                                    // Presence arguments are collected only when
                                    // PresenceStatusChanged has subscribers, and all of them are
                                    // raised in one event after the loop.
                                    PresenceServiceEvtArgs NetworkFriendState = GetContactPresenceStatus(drCurIndex["PhoneOffice"].ToString(), ascId, CEnum.PresenceStatus.All, networkStatus);
                                    lsIndex.Add(NetworkFriendState);
                                }
                            
                        }

                        //Update Button Operator Status
                        if (currentContact != null)
                        {
                            if (dgvContactList.SelectedRows != null)
                            {
                                if ((drCurIndex["PhoneOffice"].ToString() == currentContact["Phone_Office"].ToString()) && ((int)currentContact["PBXAssocId"] == ascId))
                                {
                                    UpdateOperationButton();
                                }
                            }
                        }

                        CallControl.CClsCallControl.GetCallControlInstance().CheckCAStatusList(drCurIndex["PhoneOffice"].ToString(), ascId);
                    }
                    networkStatus = null;
                    if (PresenceStatusChanged != null)
                        PresenceStatusChanged.Invoke(this, new EventArgs<List<PresenceServiceEvtArgs>>(lsIndex));
                    lsIndex = null;
                }
                dgvContactList.Refresh();
                alIndex = null;

                // With enqueueing requested, a server still marked connected is queued for
                // Reconnect and keeps its cache, while otherwise the cache is cleared and
                // FailRetry is queued. Without it, the cache is cleared and nothing is queued.
                if (bIsEnQueue)
                {
                    if (DataAccess.clsNetworkOperationData.m_singleton.bIsServerConnected(ascId))
                    {
                        NetworkReconnection.m_singleton.Enqueue(ascId, DataAccess.clsNetworkOperationData.m_singleton.GetNetworkServer(ascId), IBaseNetworkAcqAPI.Cmd.Reconnect);
                    }
                    else
                    {
                        CBaseNetworkDataInfo.m_Singleton.Clear(ascId);
                        NetworkReconnection.m_singleton.Enqueue(ascId, DataAccess.clsNetworkOperationData.m_singleton.GetNetworkServer(ascId), IBaseNetworkAcqAPI.Cmd.FailRetry);
                    }
                }
                else
                {
                    CBaseNetworkDataInfo.m_Singleton.Clear(ascId);

                }

            }
            catch (Exception ex)
            {
                // Any exception is logged and the remaining steps are skipped.
                LoggerIF.CErrorLog.writeError("[CScreen- NetworkServer_LanDisconnectedEvent]" + ex.Message.ToString());
            }
        }

        public bool m_bIsHideLeftWindow
        {
            get
            {
                return HideLeftWindow;
            }
            set
            {
                HideLeftWindow = value;
            }
        }

        /// <summary>
        /// m_GetMainWindowState is raised before the hide flag is read. Nothing is resized unless
        /// m_HideLeftWindowEvent has a subscriber.
        /// </summary>
        public void btnHideLeftWindow_Click(object sender, EventArgs e)
        {
            try
            {
                int height = 0;
                if (m_GetMainWindowState != null) m_GetMainWindowState(this, new EventArgs());
                if (m_HideLeftWindowEvent != null)
                {
                    // When hidden, the height passed on covers only tblpCScreen; when shown, it
                    // adds the info and call/search panels, and the UI is switched to normal mode
                    // if it is not there already.
                    if (m_bIsHideLeftWindow)
                    {
                        height = tblpCScreen.Height;
                        btnHideLeftWindow.Image = Resources.compact2b_expand;
                    }
                    else
                    {
                        height = tblpCScreen.Height + tblpInfoPanel.Height + tblpCallandSearch.Height;
                        btnHideLeftWindow.Image = Resources.compact2b_hide;

                        if (!bNormalMode)
                            LoadMode(CEnum.CAMainUI.normal);
                    }

                    m_HideLeftWindowEvent(this, new EventArgs<int>(height));
                }

            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(" [CScreen -btnHideLeftWindow_Click] " + ex.Message.ToString());
            }

        }

        public void ShowCompactButton()
        {
            // The compact button is shown only in console, consoletrial and supervisor modes.
            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial ||
                CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
            {
                btnHideLeftWindow.Visible = true;
            }
            else
            {
                btnHideLeftWindow.Visible = false;
            }
        }

        /// <summary>
        /// ICD Group process
        /// </summary>
        public void initICDGroupDisplay()
        {
            // With no agent login statuses the ICD link is hidden. A visible link whose form is
            // missing or disposed gets a new form that is wired up and pushes its login state,
            // then returns without calling InitializeForm. An existing form instead gets the
            // shared status list reassigned and is reinitialized.
            if (CDataBuffer.lstAgentLoginStatus == null || CDataBuffer.lstAgentLoginStatus.Count == 0)
            {
                isIcdGroupUsed(false);
            }

            if (lnkICDGroup.Visible)
            {
                if (ICDGroup == null || ICDGroup.IsDisposed)
                {
                    ICDGroup = new ICD_Group();
                    ICDGroup.Register_CallCompactMode(SetICDCompactMode); //Register the call of Compact Mode
                    ICDGroup.updateIcdDisplayStatus += updateICDGroupDisplay;
                    updateICDGroupDisplay(this, new EventArgs<CEnum.ICDGroupLoginState>(ICDGroup.getAllLoginStatus()));
                    return;
                }
            }
            if (ICDGroup != null && !ICDGroup.IsDisposed)
            {
                ICD_Group.listAgentStatus = CDataBuffer.lstAgentLoginStatus;
                ICDGroup.InitializeForm();
                updateICDGroupDisplay(this, new EventArgs<CEnum.ICDGroupLoginState>(ICDGroup.getAllLoginStatus()));
            }

        }//eof initICDGroupDisplay

        public void isIcdGroupUsed(bool useIcdGroup)
        {
                // Hides the link first, so it ends up visible only when useIcdGroup is true.
                lnkICDGroup.Visible = false;
            
                if (useIcdGroup)
                {
                    lnkICDGroup.Visible = true;
                }
        }

        private void lnkICDGroup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only left clicks open the menu, placed relative to panel3 and tblpFwdDND. With
            // panel3 200 wide and the link 80 wide, the X margin is 200 - 80/2/2 = 180. With
            // tblpFwdDND 60 high and the link 20 high, the Y margin is (60-20) - 10 = 30.
            if (e.Button == MouseButtons.Left)
            {

                int MenuStripWidthMargin = 0;
                int MenuStripHeightMargin = 0;

                MenuStripWidthMargin = panel3.Width - lnkICDGroup.Width / 2 / 2;
                MenuStripHeightMargin = (tblpFwdDND.Height - lnkICDGroup.Height) - lnkICDGroup.Height / 2;

                MenuStripICDGroup.Show(this, this.panel3.Location.X + MenuStripWidthMargin, this.tblpFwdDND.Location.Y + MenuStripHeightMargin);

            }
        }//lnkICDGroup_LinkClicked

        private void ICDGroupMenuItemSelect(object sender, ToolStripItemClickedEventArgs e)
        {

            // Makes sure an ICD group form exists before any item is handled, so LogIn and LogOut
            // can act on it. Item names other than the three below do nothing.
            if (ICDGroup == null || ICDGroup.IsDisposed)
            {
                ICDGroup = new ICD_Group();
                ICDGroup.updateIcdDisplayStatus += updateICDGroupDisplay;
                ICDGroup.Register_CallCompactMode(SetICDCompactMode); //Register the call of Compact Mode
            }

            switch (e.ClickedItem.Name)
            {
                case "LogIn":
                    ICDGroup.setAllLogin(sender, e, true);
                    break;
                case "LogOut":
                    ICDGroup.setAllLogin(sender, e, false);
                    break;
                case "More":
                    LoggerIF.CDebugLog.writeInfo("[MAIN] ICD Group");
                    bool ICDMode = false;
                    if (this.ICDGroup != null)
                    {
                        this.ICDGroup.Register_FunctionKey(m_FunctionKey);
                    }

                    // The stored ICDMode setting from the ICD_Group grid-view record chooses the
                    // compact form; a missing record or a DBNull value selects the full form.
                    if (CWrapManager.Find("ICD_Group", CEnum.DBTBL_INTEGER.db_gridviewsetting))
                    {
                        if (CWrapManager.Get("ICDMode") != DBNull.Value)
                        {
                            ICDMode = (bool)CWrapManager.Get("ICDMode");
                        }
                    }

                    if (ICDMode)
                    {
                        // A compact form is reused while not disposed: it is restored if
                        // minimized, given the function key again, shown and activated. A new
                        // compact form is shown without an explicit Activate.
                        if ((ICDGroupCompact == null) || ICDGroupCompact.IsDisposed)
                        {
                            ICDGroupCompact = new ICD_Group_Compact();
                            ICDGroupCompact.Register_FunctionKey(m_FunctionKey);
                            ICDGroupCompact.Register_CallFullScreenMode(SetICDFullScreenMode);
                            ICDGroupCompact.Show();
                        }
                        else
                        {
                            if (ICDGroupCompact.WindowState == FormWindowState.Minimized)
                            {
                                ICDGroupCompact.WindowState = FormWindowState.Normal;
                            }
                            ICDGroupCompact.Register_FunctionKey(m_FunctionKey);
                            ICDGroupCompact.Show();

                            ICDGroupCompact.Activate();
                        }
                        
                    }
                    else
                    {
                        // Same reuse rule for the full form. A new form also subscribes to display
                        // updates and registers the compact-mode switch before it is shown.
                        if ((ICDGroup == null) || ICDGroup.IsDisposed)
                        {
                            ICDGroup = new ICD_Group();
                            ICDGroup.Register_FunctionKey(m_FunctionKey);
                            ICDGroup.updateIcdDisplayStatus += updateICDGroupDisplay;
                            ICDGroup.Register_CallCompactMode(SetICDCompactMode); //Register the call of Compact Mode
                            ICDGroup.Show();
                        }
                        else
                        {
                            if (ICDGroup.WindowState == FormWindowState.Minimized)
                            {
                                ICDGroup.WindowState = FormWindowState.Normal;
                            }
                            ICDGroup.Register_FunctionKey(m_FunctionKey);
                            ICDGroup.Show();
                            ICDGroup.Activate();
                        }
                        
                    }

                    break;
            }
        }//ICDGroupMenuItemSelect

    }
}
