/*
 * Acquisition step for the feature list. It first registers device monitoring for the extensions
 * in CAcqInfo.ExtensionGroupMemberDictionary, so it relies on the group member step having run
 * earlier in the queue. It then requests the feature list from the PBX, unless the FEATURE_LIST
 * revision is current and the table has rows. In that case it loads CDataBuffer.lstFeatureList
 * from a copy of the table and returns NextAPI, falling back to the request if the load yields
 * null.
 */
using System;
using CA.Login.AcqStruc;
using CA.Main;
using CA.DataBase;
using GlobalData;
using LoggerIF;

namespace CA.Login.AcqStruc
{
    public class GetFeatureList : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            // Register device monitor to get Extension status via acquired extension group member.
            if (CAcqInfo.ExtensionGroupMemberDictionary != null)
            {
                // Registration runs on every call, whether the feature list is then requested or
                // read from the cache. A null dictionary skips it.
                ClientEngine.Controller.CClientEngineClientIF.RegisterDeviceExtension(CAcqInfo.ExtensionGroupMemberDictionary, ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer);
            }

            AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetFeatureList");
            CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetFeatureList called.");
            CAcqInfoFrmPBX.AcqAPIReqCase iRtnCase;
            // The revision check or an empty table sends a request; only a current revision with
            // at least one row takes the cached path.
            if (CAcqInfoFrmPBX.IsAcqInforRequire(CConstant.GetInstance.FEATURE_LIST) || (CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Rows.Count <= 0))
            {
                bool bRtn = ClientEngine.Controller.CClientEngineClientIF.GetFeatureList();
                iRtnCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(bRtn);
            }
            else
            {
                CDataBuffer.lstFeatureList =
                    AcqInfoFrmPBX.CopyToCDataBuffer<ClientEngine.DataStructure.CDataStructGetListMember.FeatureList>(
                    CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Copy(), CDataBuffer.lstFeatureList);

                // in the circumstance where DB Table already has data but Revision has been reset to Null
                iRtnCase = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
                if (CDataBuffer.lstFeatureList == null)
                {
                    bool bRtn = ClientEngine.Controller.CClientEngineClientIF.GetFeatureList();
                    // The request result replaces NextAPI, so the chain stops here.
                    iRtnCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(bRtn);
                }
            }
            return iRtnCase;
        }

        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
