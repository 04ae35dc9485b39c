/*
 * Defines one request class for each kind of network-server data fetched during acquisition, each
 * filling the same hooks of IBasePBXAcqAPICall. UpdateLabel shows progress, GenerateReqId builds a
 * request id from an API function code and assocId, APIRequest sends the call through
 * CClientEngineClientIF, and PBXDataReply consumes the reply. Most replies are stored in
 * CBaseNetworkDataInfo.m_Singleton, keyed by assocId and a CstaAPICallType. The common contact
 * DataTable stored by CommonContactList is shared state: the department, absent-message,
 * forward/DND and login-state replies read it and either filter against it or write into the
 * columns it added, so its reply has to be handled before theirs for them to have any effect.
 * NetworkServerID and NetworkLicenseInfo instead update clsNetworkOperationData and the buffered
 * my-list table.
 */
using System;
using System.Data;
using System.Collections.Generic;
using static ClientEngine.DataStructure.CDataStructGetListMember;
using CA.Common;
using ClientEngine.DataStructure;
using static ClientEngine.DataStructure.CDataStrucMain;
using static ClientEngine.DataStructure.CDataStrucPBXControl;
using static ClientEngine.DataStructure.CDataStrucServerInfor;
using ClientEngine.Controller;
using CA.NetworkDataStorage;
using CA.Login;
using CA.Main;
using LoggerIF;
using CA.DataAccess;

namespace CA.IBaseNetworkAcqAPI
{
    public class FeatureList : IBasePBXAcqAPICall
    {
        /// <summary>
        /// assocId and the shared activeReq dictionary are handed straight to the base class, and
        /// every request class here uses this same constructor shape.
        /// </summary>
        public FeatureList(int assocId, Dictionary<int, IBasePBXAcqAPICall> activeReq) : base(assocId, activeReq) { }

        protected override void UpdateLabel()
        {
            AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving Network FeatureList");
            LoggerIF.CDebugLog.writeInfo(String.Format("[MulPBXAcq] FeatureList Called - serverType :Network Server, AssocId:{0}", assocId));
        }


        protected override Int32 GenerateReqId()
        {
            // GenerateReqID combines the API function code with assocId, and APIRequest sends the
            // call with the base-class reqId field.
            return CClientEngineClientIF.GenerateReqID(CDataStrucMain.APIFunctonList.API_Get_FeatureList, assocId);
        }

        protected override bool APIRequest()
        {
            return CClientEngineClientIF.GetFeatureList(assocId, reqId);
        }

        /// <summary>
        /// Returns CSTA_NG and stores nothing when rtnData is null or not a GetFeatureList.
        /// Otherwise it returns CSTA_OK after storing the dictionary under
        /// CstaAPICallType.FeatureList.
        /// </summary>
        public override ResultType PBXDataReply(Object rtnData)
        {
            GetFeatureList featureRetData = rtnData as GetFeatureList;
            ResultType rtnResult = ResultType.CSTA_NG;

            if (featureRetData != null)
            {  //add to the dictionary
                Dictionary<int, ClientEngine.DataStructure.CDataStructGetListMember.FeatureList> dicFeatures = new Dictionary<int, ClientEngine.DataStructure.CDataStructGetListMember.FeatureList>();
                foreach (ClientEngine.DataStructure.CDataStructGetListMember.FeatureList oneFeature in featureRetData.listFeatureList)
                {
                    // Uses indexer assignment rather than Add, so a repeated featureNo does not
                    // throw and the later entry overwrites the earlier one; for example, two
                    // entries with featureNo 7 leave only the second.
                    dicFeatures[oneFeature.featureNo] = oneFeature;
                }

                CBaseNetworkDataInfo.m_Singleton.Add(this.assocId, dicFeatures, CstaAPICallType.FeatureList);
                rtnResult = ResultType.CSTA_OK;
            }

            LoggerIF.CDebugLog.writeInfo(String.Format("[MulPBXAcq] FeatureList Return {0} - serverType ::Network Server, AssocId:{1}", rtnResult, assocId));

            return rtnResult;
        }
    }

    public class CAServerVMInfo : IBasePBXAcqAPICall
    {
        public CAServerVMInfo(int assocId, Dictionary<int, IBasePBXAcqAPICall> activeReq) : base(assocId, activeReq) { }

        protected override void UpdateLabel()
        {
            AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving Network CAServerVMInfo");
            LoggerIF.CDebugLog.writeInfo(String.Format("[MulPBXAcq] CAServerVMInfo Called - serverType :Network Server, AssocId:{0}", assocId));
        }


        protected override Int32 GenerateReqId()
        {
            return CClientEngineClientIF.GenerateReqID(CDataStrucMain.APIFunctonList.API_Get_CAServerVMInfo, assocId);
        }

        protected override bool APIRequest()
        {
            return CClientEngineClientIF.GetCAServerVMInfo(assocId, reqId);
        }

        /// <summary>
        /// Passes the reply's list directly to the store under CAServerVMList. The result is
        /// CSTA_NG, with nothing stored, when rtnData is not a GetCAServerVMInfo.
        /// </summary>
        public override ResultType PBXDataReply(Object rtnData)
        {
            GetCAServerVMInfo cAServerVMInfoDataList = rtnData as GetCAServerVMInfo;
            ResultType rtnResult = ResultType.CSTA_NG;

            if (cAServerVMInfoDataList != null)
            {
                CBaseNetworkDataInfo.m_Singleton.Add(this.assocId, cAServerVMInfoDataList.listServerVMInfo, CstaAPICallType.CAServerVMList);
                rtnResult = ResultType.CSTA_OK;
            }

            LoggerIF.CDebugLog.writeInfo(String.Format("[MulPBXAcq] CAServerVMInfo Return {0} - serverType ::Network Server, AssocId:{1}", rtnResult, assocId));
            return rtnResult;
        }

    }

    /// <summary>
    /// API list to get contact list members
    /// </summary>
    public class CommonContactList : IBasePBXAcqAPICall
    {
        public CommonContactList(int assocId, Dictionary<int, IBasePBXAcqAPICall> activeReq) : base(assocId, activeReq) { }

        protected override void UpdateLabel()
        {
            AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving Network CommonContactList");
            LoggerIF.CDebugLog.writeInfo(String.Format("[MulPBXAcq] CommonContactList Called - serverType :Network Server, AssocId:{0}", assocId));
        }

        protected override Int32 GenerateReqId()
        {
            return CClientEngineClientIF.GenerateReqID(CDataStrucMain.APIFunctonList.API_Get_CAServerComContactList, assocId);
        }

        protected override bool APIRequest()
        {
            return CClientEngineClientIF.GetCAServerComContactList(assocId, reqId);
        }

        /// <summary>
        /// Always returns CSTA_OK. The table is prepared by ParseServerComContact before it is
        /// stored, because the later department, absent-message, forward/DND and login-state
        /// replies rely on its key and added columns.
        /// </summary>
        public override ResultType PBXDataReply(Object rtnData)
        {
            LoggerIF.CDebugLog.writeInfo(String.Format("[MulPBXAcq] CommonContactList Return - serverType :Network Server, AssocId:{0}", assocId));
            GetCAServerComContactList comContactList = rtnData as GetCAServerComContactList;

            DataTable commonContactData = comContactList.dtTable;
            CBaseNetworkDataInfo.m_Singleton.Add(this.assocId, ParseServerComContact(commonContactData), CstaAPICallType.CommonContactList);
            
            commonContactData = null;

            return ResultType.CSTA_OK;
        }

        /// <summary>
        /// parse server common contact 
        /// </summary>
        /// <param name="dtbl_CommonContact"></param>
        /// <returns></returns>
        private DataTable ParseServerComContact(DataTable dtbl_CommonContact)
        {
            // Any exception is logged, and the table is returned in whatever state it had reached.
            // Examples are duplicate or null phoneOffice values rejected by the primary key, or
            // added columns that already exist because the same table is parsed twice. A null
            // table is returned as null.
            try
            {
                if (dtbl_CommonContact != null)
                {
                    // phoneOffice becomes the primary key so that Rows.Find in AbsentMessage,
                    // ForwardDND and CALoginState can look up a contact by extension number;
                    // Rows.Find throws when a table has no primary key.
                    dtbl_CommonContact.PrimaryKey = new DataColumn[] { dtbl_CommonContact.Columns["phoneOffice"] };
                    // Adds the columns that later replies fill. AbsentMsg and FwdDND are added
                    // without a type, so they take the DataColumn default of string.
                    dtbl_CommonContact.Columns.Add("Ext_Flag", typeof(Int32));
                    dtbl_CommonContact.Columns.Add("ExtStatus", typeof(LineStatus));
                    dtbl_CommonContact.Columns.Add("CAStatus", typeof(ExtensionStatus));
                    dtbl_CommonContact.Columns.Add("AbsentMsg");
                    dtbl_CommonContact.Columns.Add("FwdDND");
                    dtbl_CommonContact.Columns.Add("DisplayName", typeof(String));

                    // Each bl-prefixed column flags whether its partner field holds valid data,
                    // and a false flag blanks that field. For example, a row with only blfirstName
                    // true keeps its firstName but loses its last name, phones, email, URLs, image
                    // file name and ring file name.
                    foreach (DataRow drow in dtbl_CommonContact.Rows)
                    {
                        //expect extensionNumber and extensionName, all other data are invalid
                        if (!(bool)drow["blfirstName"])
                        {
                            drow["firstName"] = String.Empty;
                        }
                        if (!(bool)drow["bllastName"])
                        {
                            drow["lastName"] = String.Empty;
                        }
                        if (!(bool)drow["blphoneHome"])
                        {
                            drow["phoneHome"] = String.Empty;
                        }
                        if (!(bool)drow["blphoneMobile"])
                        {
                            drow["phoneMobile"] = String.Empty;
                        }
                        if (!(bool)drow["blphoneSecretary"])
                        {
                            drow["phoneSecretary"] = String.Empty;
                        }
                        if (!(bool)drow["blemailAddress"])
                        {
                            drow["emailAddress"] = String.Empty;
                        }
                        if (!(bool)drow["blurl1st"])
                        {
                            drow["url1st"] = String.Empty;
                        }
                        if (!(bool)drow["blurl2nd"])
                        {
                            drow["url2nd"] = String.Empty;
                        }
                        if (!(bool)drow["blurl3rd"])
                        {
                            drow["url3rd"] = String.Empty;
                        }
                        if (!(bool)drow["blnwkDepartmentNo"])
                        {
                            // A contact without a valid department is put in department 0, which
                            // FilterContactGroup then matches against any department whose
                            // iLocation is 0.
                            drow["nwkDepartmentNo"] = 0;
                        }
                        if (!(bool)drow["blimageFileName"])
                        {
                            drow["imageFileName"] = String.Empty;
                        }

                        if (!(bool)drow["blringFileName"])
                        {
                            drow["ringFileName"] = String.Empty;
                        }

                        // DisplayName is computed after the blanking so that it is built from the
                        // cleaned fields. AcceptChanges then leaves each row with no pending
                        // edits.
                        drow["DisplayName"] = CScreen.GetDisplayName(drow, CEnum.CAContactType.Network);
                        drow.AcceptChanges();
                    }

                    dtbl_CommonContact.PrimaryKey = new DataColumn[] { dtbl_CommonContact.Columns["phoneOffice"] };
                }
            }
            catch (Exception exc)
            {
                //write log.
                LoggerIF.CErrorLog.writeError("[CMulPBXAcquisitionCtrl-ParseServerComContact]" + exc.Message);
            }

            return dtbl_CommonContact;
        }

    }

    public class CommonContactGroupList : IBasePBXAcqAPICall
    {
        public CommonContactGroupList(int assocId, Dictionary<int, IBasePBXAcqAPICall> activeReq) : base(assocId, activeReq) { }

        protected override void UpdateLabel()
        {
            AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving Network CommonContactGroupList");
            LoggerIF.CDebugLog.writeInfo(String.Format("[MulPBXAcq] CommonContactGroupList, Called - serverType :Network Server, AssocId:{0}", assocId));
        }


        protected override Int32 GenerateReqId()
        {
            return CClientEngineClientIF.GenerateReqID(CDataStrucMain.APIFunctonList.API_Get_CAServerNetworkDepartment, assocId);
        }

        protected override bool APIRequest()
        {
            return CClientEngineClientIF.GetCAServerNetworkDepartment(assocId, reqId);
        }


        /// <summary>
        /// Stores the department list after filtering it against the common contact table already
        /// kept for this assocId. If that table has not been stored yet, FilterContactGroup returns
        /// the list unchanged and it is stored unfiltered.
        /// </summary>
        public override ResultType PBXDataReply(Object rtnData)
        {
            LoggerIF.CDebugLog.writeInfo(String.Format("[MulPBXAcq] CommonContactGroupList, Called - serverType :Network Server, AssocId:{0}", assocId));
            GetCAServerNetworkDepartment serverDepartmentResult = (GetCAServerNetworkDepartment)rtnData;

            List<ServerDepartment> lstServerDepartment = serverDepartmentResult.serverDepartmentList;
            DataTable dtComContactList = CBaseNetworkDataInfo.m_Singleton.Get(this.assocId, CstaAPICallType.CommonContactList) as DataTable;
            lstServerDepartment = FilterContactGroup(lstServerDepartment, dtComContactList);

            CBaseNetworkDataInfo.m_Singleton.Add(this.assocId, lstServerDepartment, CstaAPICallType.NetworkDepartmentList);

            lstServerDepartment = null;

            return ResultType.CSTA_OK;
        }

        /// <summary>
        /// remove the departments that have no name or no contact
        /// </summary>
        /// <param name="lstServerDepartment"></param>
        /// <param name="ComContactList"></param>
        /// <returns></returns>
        private List<ServerDepartment> FilterContactGroup(List<ServerDepartment> lstServerDepartment, DataTable ComContactList)
        {
            // The input list is returned as it is when either argument is null or when an
            // exception occurs before the removals.
            List<ServerDepartment> lstServerDepartmentTemp = lstServerDepartment;
            try
            {
                DataRow[] drows = null;
                List<ServerDepartment> ListRemoveServerDept = new List<ServerDepartment>();

                if (lstServerDepartment != null && ComContactList != null)
                {
                    string filterStr;

                    // Removals are gathered first and applied after the loop, because removing
                    // from a List while enumerating it throws.
                    foreach (ServerDepartment departmentObj in lstServerDepartment)
                    {
                        // A department is kept only if it has a name and at least one contact
                        // whose nwkDepartmentNo equals its iLocation. For example, iLocation 3
                        // gives the filter "nwkDepartmentNo = 3", and no matching rows marks that
                        // department for removal.
                        if (!String.IsNullOrEmpty(departmentObj.departmentName))
                        {
                            filterStr = String.Format("{0} = {1}", "nwkDepartmentNo", departmentObj.iLocation);
                            drows = ComContactList.Select(filterStr, null);
                        }

                        // drows can still hold the rows found for an earlier department when this
                        // department's name is empty, but the name test on this line removes such
                        // a department anyway.
                        if (drows == null || drows.Length == 0 || String.IsNullOrEmpty(departmentObj.departmentName))
                        {
                            ListRemoveServerDept.Add(departmentObj);
                        }
                    }

                    // Removes from the caller's list in place, so the returned list and the
                    // argument are the same object.
                    foreach (ServerDepartment removeDepartment in ListRemoveServerDept)
                        lstServerDepartment.Remove(removeDepartment);

                    lstServerDepartmentTemp = lstServerDepartment;

                    drows = null;
                    ListRemoveServerDept = null;
                }
            }
            catch (Exception exp)
            {
                LoggerIF.CErrorLog.writeError("[CScreen - FilterServerComContactGroup]" + exp.Message.ToString());
            }

            return lstServerDepartmentTemp;
        }

    }


    /// <summary>
    /// API list to AbsentMessage
    /// </summary>
    public class AbsentMessage : IBasePBXAcqAPICall
    {
        public AbsentMessage(int assocId, Dictionary<int, IBasePBXAcqAPICall> activeReq) : base(assocId, activeReq) { }

        protected override void UpdateLabel()
        {
            AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving Network AbsentMessage");
            LoggerIF.CDebugLog.writeInfo(String.Format("[MulPBXAcq] AbsentMessage, Called - serverType :Network Server, AssocId:{0}", assocId));
        }

        protected override Int32 GenerateReqId()
        {
            return CClientEngineClientIF.GenerateReqID(CDataStrucMain.APIFunctonList.API_Get_All_Absent_Message, assocId);
        }

        protected override bool APIRequest()
        {
            return CClientEngineClientIF.GetAllAbsentMessage(assocId, reqId);
        }

        /// <summary>
        /// Writes each absent message into the AbsentMsg column of the contact whose phoneOffice
        /// equals the extension number. Extensions with no contact row are skipped, and when one
        /// extension appears twice the later message wins. Always returns CSTA_OK, and nothing
        /// changes when the contact table has not been stored.
        /// </summary>
        public override ResultType PBXDataReply(Object rtnData)
        {
            LoggerIF.CDebugLog.writeInfo(String.Format("[MulPBXAcq] AbsentMessage, Called - serverType :Network Server, AssocId:{0}", assocId));
            DataTable commonContactList = CBaseNetworkDataInfo.m_Singleton.Get(assocId, CstaAPICallType.CommonContactList) as DataTable;

            if (commonContactList != null)
            {
                GetAllAbsentMessage absentMsgList = rtnData as GetAllAbsentMessage;
                DataRow dr;
                foreach (GetAbsentMessage absentMsg in absentMsgList.listAbsentMessage)
                {
                    dr = commonContactList.Rows.Find(absentMsg.extensionNumber);
                    if (dr != null)
                    {
                        dr["AbsentMsg"] = absentMsg.absentMessage;
                        dr.AcceptChanges();
                    }
                }
            }

            commonContactList = null;
            return ResultType.CSTA_OK;
        }
    }


    public class ForwardDND : IBasePBXAcqAPICall
    {
        public ForwardDND(int assocId, Dictionary<int, IBasePBXAcqAPICall> activeReq) : base(assocId, activeReq) { }

        protected override void UpdateLabel()
        {
            AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving Network ForwardDND");
            LoggerIF.CDebugLog.writeInfo(String.Format("[MulPBXAcq] ForwardDND, Called - serverType :Network Server, AssocId:{0}", assocId));
        }

        protected override Int32 GenerateReqId()
        {
            return CClientEngineClientIF.GenerateReqID(CDataStrucMain.APIFunctonList.API_Get_All_Fwd_Dnd, assocId);
        }

        protected override bool APIRequest()
        {
            return CClientEngineClientIF.GetAllFwdDnd(assocId, reqId);
        }

        /// <summary>
        /// Uses the same lookup by extension number as AbsentMessage. The value written to FwdDND
        /// is whatever ContactStatusCtrl.FwdDNDValidation derives from the setting for this
        /// assocId.
        /// </summary>
        public override ResultType PBXDataReply(Object rtnData)
        {
            LoggerIF.CDebugLog.writeInfo(String.Format("[MulPBXAcq] ForwardDND, Returned - serverType :Network Server, AssocId:{0}", assocId));

            DataTable commonContactList = (DataTable)CBaseNetworkDataInfo.m_Singleton.Get(assocId, CstaAPICallType.CommonContactList);

            if (commonContactList != null)
            {
                GetAllFwdDnd absendMsgList = rtnData as GetAllFwdDnd;
                DataRow dr;
                foreach (GetFwdDnd oneFwdSetting in absendMsgList.listFwdDnd)
                {
                    dr = commonContactList.Rows.Find(oneFwdSetting.extensionNumber);
                    if (dr != null)
                    {
                        dr["FwdDND"] = ContactStatusCtrl.m_singleton.FwdDNDValidation(oneFwdSetting, assocId);
                        dr.AcceptChanges();
                    }
                }
            }

            commonContactList = null;
            return ResultType.CSTA_OK;
        }
    }


    public class CALoginState : IBasePBXAcqAPICall
    {
        public CALoginState(int assocId, Dictionary<int, IBasePBXAcqAPICall> activeReq) : base(assocId, activeReq) { }


        protected override void UpdateLabel()
        {
            AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving Network CALoginState");
            LoggerIF.CDebugLog.writeInfo(String.Format("[MulPBXAcq] CALoginState, Called - serverType :Network Server, AssocId:{0}", assocId));
        }

        protected override Int32 GenerateReqId()
        {
            return CClientEngineClientIF.GenerateReqID(CDataStrucMain.APIFunctonList.API_Get_CALoginState, assocId);
        }

        protected override bool APIRequest()
        {
            return CClientEngineClientIF.GetCALoginState(String.Empty, assocId, reqId);
        }

        /// <summary>
        /// Copies each login state's solbetorCaType into the CAStatus column of the contact found
        /// by solbetorExtNumber. Unmatched extensions and a missing contact table are ignored, and
        /// the result is always CSTA_OK.
        /// </summary>
        public override ResultType PBXDataReply(Object rtnData)
        {
            LoggerIF.CDebugLog.writeInfo(String.Format("[MulPBXAcq] CALoginState, Return - serverType :Network Server, AssocId:{0}", assocId));
            DataTable commonContactList = (DataTable)CBaseNetworkDataInfo.m_Singleton.Get(assocId, CstaAPICallType.CommonContactList);

            if (commonContactList != null)
            {
                GetCALoginState CALoginStateStructs = rtnData as GetCALoginState;
                DataRow dr; 
                foreach (ClientEngine.DataStructure.CDataStrucPBXControl.CALoginState CALoginStateStruct in CALoginStateStructs.listCALoginState)
                {
                     dr = commonContactList.Rows.Find(CALoginStateStruct.solbetorExtNumber);
                    if (dr != null)
                    {
                        dr["CAStatus"] = CALoginStateStruct.solbetorCaType;
                        dr.AcceptChanges();
                    }
                }
            }

            commonContactList = null;
            return ResultType.CSTA_OK;
        }
    }

    /// <summary>
    /// API list to get all networkserver id information
    /// </summary>
    public class NetworkServerID : IBasePBXAcqAPICall
    {
        public NetworkServerID(int assocId, Dictionary<int, IBasePBXAcqAPICall> activeReq) : base(assocId, activeReq) { }


        /// <summary>
        /// Unlike the other request classes, this one only updates the label and writes no call
        /// log.
        /// </summary>
        protected override void UpdateLabel()
        {
            AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving Network Server ID");
        }

        protected override Int32 GenerateReqId()
        {
            return CClientEngineClientIF.GenerateReqID(CDataStrucMain.APIFunctonList.API_Get_Generic_Network_Server_ID, assocId);
        }

        protected override bool APIRequest()
        {
            return CClientEngineClientIF.GetGenericNetworkServerID(this.reqId, this.assocId)
;
        }

        /// <summary>
        /// Returns CSTA_Conflict only when PromptErrorMessage reports a server ID already held by
        /// another association. A null reply or an empty ID leaves everything unchanged and returns
        /// CSTA_OK.
        /// </summary>
        public override ResultType PBXDataReply(Object rtnData)
        {
            GetCAServerIDResult rlt = rtnData as GetCAServerIDResult;
            if (rlt != null)
            {
                if (!String.IsNullOrEmpty(rlt.uniqueCAServerID))
                {
                    LoggerIF.CDebugLog.writeInfo(String.Format("[IBaseNetworkAcqAPI - NetworkServerID] Server ID :{0}, AscId {1}", rlt.uniqueCAServerID, this.assocId.ToString()));
                    if (!PromptErrorMessage(rlt.uniqueCAServerID))
                    {
                        UpdateMyListContact(rlt.uniqueCAServerID);
                    }
                    else 
                    {//Error alert prompt, directly return. In CMulPBXAcquisitionCtrl, it should wait other query finished then disconnect, but refer
                        //CARC-15174 disconnect before get other query response is required , since client has alerted user. Therefore directly return statement quit loop

                        return ResultType.CSTA_Conflict;
                    }
                }
            }

            return ResultType.CSTA_OK;
        }

        /// <summary>
        /// Update myList
        /// </summary>
        void UpdateMyListContact(string serverId) 
        {
            // The null and row-count check runs before the lock on the table is taken.
            if (CDataBuffer.dtblMyList != null && CDataBuffer.dtblMyList.Rows.Count > 0)
            {
                lock (CDataBuffer.dtblMyList)
                {
                    // Single quotes in the ID are doubled so that the value stays one string
                    // literal in the Select expression; an ID of O'K becomes ServerID='O''K'.
                    string filterStr = string.Format("{0}='{1}'", "ServerID", serverId.Replace("'", "''"));
                    DataRow[] drows = CDataBuffer.dtblMyList.Select(filterStr);
                    if (drows.Length > 0)
                    {
                        foreach (DataRow row in drows)
                        {
                            // Every my-list row for this server is re-pointed to the current
                            // assocId, which changes the PBXAssocId value that
                            // MyListPhoneOfficeIndex is keyed on together with PhoneOffice.
                            row["PBXAssocId"] = this.assocId;
                            row.AcceptChanges();
                        }
                        //Refer CAOF08-226 Server id and index of my list related table changed, need re-index
                        if (CDataBuffer.MyListPhoneOfficeIndex == null)
                        {
                            // The indexer is built on the MYList table in g_dsContactListInfo the
                            // first time it is needed; after that, the same table is assigned to
                            // it again.
                            CDataBuffer.MyListPhoneOfficeIndex = new DataTableIndexer<DataRow, int, String>(
                                CDataBuffer.g_dsContactListInfo.Tables["MYList"], "PBXAssocId", "PhoneOffice");
                        }
                        else
                        {
                            CDataBuffer.MyListPhoneOfficeIndex.Table = CDataBuffer.g_dsContactListInfo.Tables["MYList"];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// import the network server file or login with another server file
        /// </summary>
        bool PromptErrorMessage(string strServerId)
        {
            // Worked example: clsNetworkOperationData already maps this server ID to assocId 2,
            // and this request is for assocId 5. The first such call sets
            // CDataBuffer.IsPromptErrorMessage and returns true. Once that flag is set, later
            // conflicts return false and go on to the my-list update. A lookup result of 0 or of
            // this assocId is not a conflict.
            bool rtnErrorPromptMsg = false;
            int associatedAscId = clsNetworkOperationData.m_singleton.GetNetworkAscId(strServerId);
            if (!CDataBuffer.IsPromptErrorMessage && (associatedAscId > 0 && associatedAscId != this.assocId))
            {
                CDataBuffer.IsPromptErrorMessage = true;
                rtnErrorPromptMsg = true;
            }
            // The existing mapping is read before this update, because updating first would make
            // the lookup return this assocId and hide the conflict. The update runs whether or not
            // a conflict was found.
            clsNetworkOperationData.m_singleton.UpdateNetworkServerID(this.assocId, strServerId);

            return rtnErrorPromptMsg;
        }
    }

    public class NetworkLicenseInfo : IBasePBXAcqAPICall
    {
        public NetworkLicenseInfo(int assocId, Dictionary<int, IBasePBXAcqAPICall> activeReq) : base(assocId, activeReq) { }


        protected override void UpdateLabel()
        {
            AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving Network License Info");
            LoggerIF.CDebugLog.writeInfo(String.Format("[MulPBXAcq] NetworkLicenseInfo called - serverType: Network Server, AssocId:{0}", assocId));
        }

        protected override Int32 GenerateReqId()
        {
            return CClientEngineClientIF.GenerateReqID(CDataStrucMain.APIFunctonList.API_Get_CAServerLicenseInfo, assocId);
        }

        protected override bool APIRequest()
        {
            return CClientEngineClientIF.GetCAServerLicenseInfo(assocId, reqId);
        }

        /// <summary>
        /// Records only enhancedFeatureAvailable for assocId. The result is CSTA_NG, with nothing
        /// recorded, when the reply is not a GetCAServerLicenseInfo.
        /// </summary>
        public override ResultType PBXDataReply(Object rtnData)
        {
            GetCAServerLicenseInfo rlt = rtnData as GetCAServerLicenseInfo;
            ResultType rtnResult = ResultType.CSTA_NG;
            
            if (rlt != null)
            {
                clsNetworkOperationData.m_singleton.UpdateNetworkLicenseInfo(assocId, rlt.enhancedFeatureAvailable);
                rtnResult = ResultType.CSTA_OK;
            }

            return rtnResult;
        }
    }

}
