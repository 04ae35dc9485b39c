/*
 * Answers contact and status questions for an extension on the own PBX or on a networked PBX,
 * identified by its asc id. Local answers come from CDataBuffer's contact tables, indexers and
 * lists, and from ContactStatusCtrl. Remote answers come from the per-PBX caches in
 * NetworkDataStorage, keyed by call type. Most lookups branch first on whether the asc id equals
 * CDataBuffer.OwnServerAscId. The voicemail helpers all compare entries by the "number : name"
 * text form; FilterVM reduces such text back to the number.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

using LoggerIF;

using CA.Main;
using CA.DataAccess;

using GlobalData;
using ClientEngine.DataStructure;

namespace CA.Common
{
    internal class clsContactListOperation
    {
        #region private data
        /// <summary>
        /// Created on first access through m_singleton and then shared by all callers.
        /// </summary>
        static clsContactListOperation m_this = null;
        #endregion

        #region static public property

        /// <summary>
        /// Get the instance for procedures
        /// </summary>
        public static clsContactListOperation m_singleton
        {
            get
            {
                if (m_this == null)
                {
                    m_this = new clsContactListOperation();
                }
                return m_this;
            }
        }

        #endregion
        #region public
        /// <summary>
        /// Search a contact concerning of it's ascid and extension no
        /// </summary>
        /// <param name="pbxAscId">ascid of pbx where the extension belongs to </param>
        /// <param name="strExt">extension no</param>
        /// <returns>ArrayList of the contact rows searched out</returns>
        public ArrayList FindAllRowsContactList(int pbxAscId, string strExt)
        {
            // Rows from both sources are appended, so the same extension can produce rows from the
            // MyList index and from the own contact list together.
            ArrayList arrRows = new ArrayList();
            if ((CDataBuffer.MyListPhoneOfficeIndex != null)
                 && (CDataBuffer.MyListPhoneOfficeIndex.ContactAscKey(pbxAscId)))
            {
                arrRows.AddRange(CDataBuffer.MyListPhoneOfficeIndex.FindAllRows(pbxAscId, strExt));
            }

            // Own contact-list rows are added only when the requested PBX is the own server.
            if ((CDataBuffer.ContactListTableIndexer != null) && (pbxAscId == CDataBuffer.OwnServerAscId))
            {
                arrRows.AddRange(CDataBuffer.ContactListTableIndexer.FindAllRows(CDataBuffer.OwnServerAscId, strExt));
            }
            return arrRows;
        }
        /// <summary>
        /// Search the personal contact of an extension from the contactlist
        /// </summary>
        /// <param name="strExt">extension no</param>
        /// <returns>DataRow of the personal contact searched out, or null</returns>
        public DataRow GetPersonalContactDataRow(string strExt)
        {
            DataRow drRetPersonalContact = null;
            if (CDataBuffer.ContactListTableIndexer != null)
            {
                DataRow[] drContactList = CDataBuffer.ContactListTableIndexer.FindAllRows
                                        (CDataBuffer.OwnServerAscId, strExt);
                // Only the first row whose type is Personal is used.
                if (drContactList.Length > 0)
                {
                    foreach (DataRow tmpDRContact in drContactList)
                    {
                        if ((CEnum.CAContactType)tmpDRContact["ContactType"] == CEnum.CAContactType.Personal)
                        {
                            // The result is looked up again by primary key in dtblContactList, so
                            // the row returned belongs to that table, not to the indexer's result
                            // array. It is null if no row has that key.
                            int id = (int)tmpDRContact["contactID"];
                            drRetPersonalContact = CDataBuffer.dtblContactList.Rows.Find(id);
                            break;
                        }
                    }
                }
                drContactList = null;
            }
            return drRetPersonalContact;
        }
        /// <summary>
        /// Search the contact with the given id and type from the contactlist
        /// </summary>
        /// <param name="strExt">extension no</param>
        /// <returns>DataRow of the contact searched out, or null</returns>
        public DataRow GetPersonalContactDataGridView(int id, string strExt, CA.Main.CEnum.CAContactType contactType)
        {
            DataRow drRetPersonalContact = null;

            // Unlike GetPersonalContactDataRow, this needs ContactListTableIndexer to be set. It
            // returns the indexer's own row, matched on both id and contact type.
            DataRow[] drContactList = CDataBuffer.ContactListTableIndexer.FindAllRows
                                        (CDataBuffer.OwnServerAscId, strExt);
            if (drContactList.Length > 0)
            {
                foreach (DataRow tmpDRContact in drContactList)
                {
                    if (contactType == (CEnum.CAContactType)tmpDRContact["ContactType"]
                        && id == (int)tmpDRContact["contactID"])
                    {
                        drRetPersonalContact = tmpDRContact;
                        break;
                    }
                }
            }

            drContactList = null;
            return drRetPersonalContact;
        }

        public DataRow GetPersonalEmptyPhoneNumberDataGridView(int id)
        {
            DataRow drRetPersonalEmptyPhoneNumber = null;

            // Builds a DataTable.Select filter; for id 12 it reads "ContactID = 12 AND
            // ContactType=" followed by the Personal enum's integer value.
            string strFilter = string.Format("ContactID = {0} AND {1}={2}",
                                id, "ContactType", (int)CEnum.CAContactType.Personal);

            DataRow[] drContactList = CDataBuffer.g_dsContactListInfo.Tables["Main"].Select(strFilter);
            if (drContactList.Length > 0)
            {
                // If several rows match, the first one in Select's order is returned.
                drRetPersonalEmptyPhoneNumber = drContactList[0];
            }

            drContactList = null;
            return drRetPersonalEmptyPhoneNumber;
        }

        public void AddDataRowToDataTableIndexer(DataRow dr, string strExt, CEnum.CAContactType contacType)
        {
            if (dr == null)
            {
                return;
            }
            // Only Personal and MYList rows are indexed; a row of any other contact type is
            // ignored without notice.
            if (contacType == CEnum.CAContactType.Personal)
            {
                CDataBuffer.ContactListTableIndexer.OnTableNewRow(strExt, dr);
            }
            else if (contacType == CEnum.CAContactType.MYList)
            {
                CDataBuffer.MyListPhoneOfficeIndex.OnTableNewRow(strExt, dr);
            }
        }

        /// <summary>
        /// Returns null when the PBX is neither the own server nor a connected network server above
        /// 1, or when no cached row exists for the extension.
        /// </summary>
        public NetworkStatus GetAllContactStatus(int pbxAscId, string strExt)
        {
            NetworkStatus ns = null;
            try
            {
                if (pbxAscId == CDataBuffer.OwnServerAscId)
                {
                    ns = new NetworkStatus();

                    // For the own server, the four values are read live from ContactStatusCtrl
                    // rather than from a cache.
                    ns.Phonestatus = ContactStatusCtrl.m_singleton.GetPhoneStatus(strExt);
                    ns.CALoginStatus = ContactStatusCtrl.m_singleton.GetCALoginStatus(strExt);
                    ns.AbsentMessage = ContactStatusCtrl.m_singleton.GetAbsentMessage(strExt);
                    ns.FwdDND = ContactStatusCtrl.m_singleton.GetFwdDNDStatus(strExt);
                }
                else if (pbxAscId > 1
                    && clsNetworkOperationData.m_singleton.bIsServerConnected(pbxAscId))
                {
                    DataTable NetWorkCache = (DataTable)NetworkDataStorage.CBaseNetworkDataInfo.m_Singleton.Get
                        (pbxAscId, NetworkDataStorage.CstaAPICallType.CommonContactList);
                    if (NetWorkCache != null)
                    {
                        // The CommonContactList cache table is searched by its primary key, using
                        // the extension number.
                        DataRow dr = NetWorkCache.Rows.Find(strExt);
                        if (dr != null)
                        {
                            ns = new NetworkStatus();
                            ns.AbsentMessage = dr["AbsentMsg"].ToString();

                            // The status columns are copied only when they hold an Int32, so a
                            // DBNull value leaves the enum at its default.
                            if (dr["CAStatus"].GetType() == typeof(Int32))
                            {
                                ns.CALoginStatus = (CDataStrucMain.ExtensionStatus)dr["CAStatus"];
                            }
                            if (dr["ExtStatus"].GetType() == typeof(Int32))
                            {
                                ns.Phonestatus = (CDataStrucMain.LineStatus)dr["ExtStatus"];
                            }
                            ns.FwdDND = dr["FwdDND"].ToString();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Errors are logged rather than thrown; if one occurs after ns was created, the
                // partly filled object is still returned.
                CErrorLog.writeError(string.Format("[clsContactListOperation -GetAllContactStatus] Exception: {0} for Network server {1}",
                           err.Message, pbxAscId));
            }
            return ns;
        }
        /// <summary>
        ///  Get CA-Status by PBX id and Extension No.
        /// </summary>
        /// <param name="pbxAscId"></param>
        /// <param name="strExt"></param>
        /// <returns></returns>
        public CDataStrucMain.ExtensionStatus GetNetworkCAStatus(int pbxAscId, string strExt)
        {
            // The zero enum value is both the default answer and the answer for the own server,
            // because that path does not look anything up.
            CDataStrucMain.ExtensionStatus caStatus = (CDataStrucMain.ExtensionStatus)0;

            if (pbxAscId == CDataBuffer.OwnServerAscId)
            {
                return caStatus;
            }
            // Find it in Network search
            DataTable dtNetWork = (DataTable)NetworkDataStorage.CBaseNetworkDataInfo.m_Singleton.Get
                                (pbxAscId, NetworkDataStorage.CstaAPICallType.CommonContactList);
            if (dtNetWork != null)
            {
                DataRow dr = dtNetWork.Rows.Find(strExt);
                if (dr != null)
                {
                    // The column holds an ExtensionStatus once the login states arrive; a null
                    // value leaves the default status.
                    if (dr["CAStatus"] != DBNull.Value)
                    {
                        caStatus = (CDataStrucMain.ExtensionStatus)dr["CAStatus"];
                    }
                }
            }
            return caStatus;

        }

        /// <summary>
        ///  Get the absent message by PBX id and Extension No.
        /// </summary>
        /// <param name="pbxAscId"></param>
        /// <param name="strExt"></param>
        /// <returns></returns>
        public string GetNetworkAbsentMsg(int pbxAscId, string strExt)
        {
            // Only network PBXs are looked up; the own server always gives an empty string.
            if (pbxAscId == CDataBuffer.OwnServerAscId)
            {
                return string.Empty;
            }
            string strAbsentMessage = string.Empty;

            DataTable dtNetWork = (DataTable)NetworkDataStorage.CBaseNetworkDataInfo.m_Singleton.Get
                                    (pbxAscId, NetworkDataStorage.CstaAPICallType.CommonContactList);
            if (dtNetWork != null)
            {
                DataRow dr = dtNetWork.Rows.Find(strExt);
                if (dr != null)
                {
                    strAbsentMessage = dr["AbsentMsg"].ToString();
                }
            }

            return strAbsentMessage;
        }
        /// <summary>
        /// Get the VMNo by PBX id and Extension No
        /// </summary>
        /// <param name="pbxAscId"></param>
        /// <param name="strExt"></param>
        /// <returns></returns>
        public string GetNetworkVMNo(int pbxAscId, string strExt)
        {
            string retVM = string.Empty;

            if (pbxAscId == CDataBuffer.OwnServerAscId)
            {
                return retVM;
            }

            // The row may come from the own or the network common contact list, depending on the
            // asc id passed.
            DataRow dr = CScreen.SelectOwnOrNetworkComContact(strExt, pbxAscId);

            if (dr != null)
            {
                // The vmNo text is returned only when blvmNo is true; otherwise the result stays
                // empty.
                if ((bool)dr["blvmNo"])
                {
                    retVM = dr["vmNo"].ToString();
                }
                // Cancels any pending edit on the row that was looked up before returning.
                dr.CancelEdit();
            }
            return retVM;

        }

        /// <summary>
        /// Checks whether the PBX id and extension no are the own extension
        /// </summary>
        /// <param name="asscID"></param>
        /// <param name="extNo"></param>
        /// <returns></returns>
        public bool IsOwnExtension(string asscID, string extNo)
        {
            // Compares text, so the asc id must use int.ToString's exact form: "3" matches an own
            // id of 3, but "03" does not.
            if ((asscID == CDataBuffer.OwnServerAscId.ToString()) && (extNo == CDataBuffer.strExt))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Get the network content of feature number 
        /// </summary>
        /// <param name="asscId">The network pbxid </param>
        /// <param name="featureNo">The feature number index </param>
        /// <returns>Content of the specified feature number index
        /// or string.Empty if the network pbxid/featurenumberindex not found. </returns>
        public string GetNetworkFeatureNumber(int asscId, int featureNo)
        {
            Dictionary<int, ClientEngine.DataStructure.CDataStructGetListMember.FeatureList> retFeatureList
                = (NetworkDataStorage.CBaseNetworkDataInfo.m_Singleton.Get
                (asscId, NetworkDataStorage.CstaAPICallType.FeatureList)
                as Dictionary<int, ClientEngine.DataStructure.CDataStructGetListMember.FeatureList>);

            // Returns the feature digits only when the network PBX's FeatureList cache exists and
            // contains that index.
            if (retFeatureList != null && retFeatureList.ContainsKey(featureNo))
            {
                return retFeatureList[featureNo].featureDigits;
            }

            return string.Empty;
        }

        public ClientEngine.DataStructure.CDataStrucServerInfor.ServerVMInfo GetNetworkServerVMInfo(int asscId, int vmIndex)
        {
            if (asscId == CDataBuffer.OwnServerAscId)
            {
                // for own pbx
                if (vmIndex < CDataBuffer.lstServerVMInforList.Count)
                {
                    return CDataBuffer.lstServerVMInforList[vmIndex];
                }
            }
            else
            {
                List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerVMInfo> retList
                    = (NetworkDataStorage.CBaseNetworkDataInfo.m_Singleton.Get
                    (asscId, NetworkDataStorage.CstaAPICallType.CAServerVMList)
                    as List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerVMInfo>);

                if (retList != null && vmIndex < retList.Count)
                {
                    return retList[vmIndex];
                }
            }
            // Null means there is no cached list or the index is out of range.
            return null;
        }

        public int GetNetworkServerVMIndex(int asscId, string vm)
        {
            // Null or empty input returns -1 without any lookup.
            if (String.IsNullOrEmpty(vm))
            {
                return -1;
            }

            if (asscId == CDataBuffer.OwnServerAscId)
            {
                // for own pbx
                for (int i = 0; i < CDataBuffer.lstServerVMInforList.Count; i++)
                {
                    // Entries are matched on their display text; vmNumber "500" and vmName "Sales"
                    // match only the exact string "500 : Sales".
                    if (vm.Equals(String.Format("{0} : {1}",
                        CDataBuffer.lstServerVMInforList[i].vmNumber,
                        CDataBuffer.lstServerVMInforList[i].vmName)))
                    {
                        return i;
                    }
                }
            }
            else
            {
                List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerVMInfo> retList
                    = (NetworkDataStorage.CBaseNetworkDataInfo.m_Singleton.Get
                    (asscId, NetworkDataStorage.CstaAPICallType.CAServerVMList)
                    as List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerVMInfo>);

                if (retList != null)
                {
                    for (int i = 0; i < retList.Count; i++)
                    {
                        if (vm.Equals(String.Format("{0} : {1}", retList[i].vmNumber, retList[i].vmName)))
                        {
                            return i;
                        }
                    }
                }
            }

            return -1;
        }

        public bool IsLeadingFeatureNo(string strDial, string strLeadingNo)
        {
            // An empty leading number never matches. strDial must be non-null whenever
            // strLeadingNo has content.
            return (!String.IsNullOrEmpty(strLeadingNo) && strDial.StartsWith(strLeadingNo));
        }

        public bool IsCentralizedVM(int asscId, string vm)
        {
            bool isCentraVM = false;

            // vm must not be null, because Trim is called before the emptiness check.
            if (string.IsNullOrEmpty(vm.Trim()))
            {
                return isCentraVM;
            }

            // Looks up the leading feature number once, since both the server-mode and client-mode
            // branches use it.
            bool hasLeadingNumber = this.IsLeadingFeatureNo(vm, GlobalData.CGlobalDialModifier.GetInstance().GetFeatureNum(4));

            // find vm in network PBXs, if has leading feature number "vm access" to be contra vm
            // or index between 8 and 9, to be contra vm
            if (CDataBuffer.boIsServerMode)
            {
                int vmIndex = this.GetNetworkServerVMIndex(asscId, vm);

                // In server mode the answer is true when vm is unknown to the VM list but starts
                // with the leading number, or when its position is 8 or 9. For example, position 3
                // gives false and position 9 gives true.
                if ((vmIndex < 0 && hasLeadingNumber)
                    || (vmIndex >= 8 && vmIndex < 10))
                {
                    isCentraVM = true;
                }
            }
            else
            {
                // In client mode, vm is first matched as "device : vmName" against the centralized
                // VM list, and the leading-number test is used only when that finds nothing.
                foreach (CDataStructGetListMember.CentralizedVMList cenVmItem in CDataBuffer.lstGetCentralizedVMList)
                {
                    if (vm.Equals(String.Format("{0} : {1}", cenVmItem.device, cenVmItem.vmName)))
                    {
                        isCentraVM = true;
                        break;
                    }
                }

                if (!isCentraVM)
                {
                    if (hasLeadingNumber)
                    {
                        isCentraVM = true;
                    }
                }
            }

            return isCentraVM;
        }

        public bool IsVMFromPBX(ref string vm)
        {
            if (String.IsNullOrEmpty(vm))
            {
                return false;
            }

            // Only the part before the first colon is used to look up the group.
            string vmFiltered = this.FilterVM(vm);
            VoiceMailController controller = new VoiceMailController();
            VoiceMailGroup outVM = new VoiceMailGroup();
            if (controller.TryGetVoiceMailGroup(vmFiltered, out outVM))
            {
                // On success, the caller's string is replaced with the group's formatted text; on
                // failure it is left unchanged.
                vm = VoiceMailController.Format(outVM);
                return true;
            }

            return false;
        }

        public string GetVMFromOption()
        {
            VoiceMailController vmc = new VoiceMailController();
            VoiceMailGroup outVM = new VoiceMailGroup();

            if (vmc.TryGetSelectedVmOption(out outVM))
            {
                // A manually entered option returns only its dialing number, with no name part.
                if (outVM.Type == VoiceMailController.VoiceMailType.ManualInput)
                {
                    return outVM.DialingNumber;
                }

                if (!String.IsNullOrEmpty(outVM.MemberName))
                {
                    return VoiceMailController.Format(outVM);
                }
                else
                {
                    // With no member name, the text ends in the separator, for example "500 :", so
                    // the format matches the "number : name" strings used elsewhere.
                    return String.Format("{0} :", outVM.DialingNumber);
                }
            }
            return String.Empty;
        }

        public string FilterVM(string vm)
        {

            string result = vm.Trim();
            if (String.IsNullOrEmpty(result))
            {
                return String.Empty;
            }

            // Splits the untrimmed input, but the part kept is trimmed below, so "  500 : Sales"
            // gives "500".
            string[] vms = vm.Split(new Char[] { ':' });
            result = vms[0];

            // delete space
            result = result.Trim();

            return result;
        }
        #endregion
    }

    /// <summary>
    /// The  CA AND phone status of network.
    /// </summary>
    public class NetworkStatus
    {
        /// <summary>
        /// Plain data holder filled by GetAllContactStatus; any field not copied keeps its default
        /// enum value or an empty string.
        /// </summary>
        public CDataStrucMain.ExtensionStatus CALoginStatus;

        public CDataStrucMain.LineStatus Phonestatus;

        public string AbsentMessage = string.Empty;

        public string FwdDND = string.Empty;
    }
}
