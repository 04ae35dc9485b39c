/*
 * Acquisition step for the trunk group list. It requests from the PBX when the TRUNK_GROUP_LIST
 * revision has changed or the local table is empty. Otherwise it loads
 * CDataBuffer.lstTrunkGroupList from a copy of that table and returns NextAPI. A null result from
 * the load falls back to the request, whose send result becomes CSTA_OK or CSTA_NG.
 */
using System;
using CA.Login.AcqStruc;
using CA.Main;
using CA.DataBase;
using ClientEngine.DataStructure;
using LoggerIF;

namespace CA.Login.AcqStruc
{
    public class GetTrunkGroupList : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetTrunkGroupList");
            CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetTrunkGroupList called.");
            CAcqInfoFrmPBX.AcqAPIReqCase iRtnCase;
            // IsAcqInforRequire is false only when the stored and current revision entries match,
            // so a match plus at least one row selects the cached path.
            if (CAcqInfoFrmPBX.IsAcqInforRequire(CConstant.GetInstance.TRUNK_GROUP_LIST) ||
                CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Rows.Count <= 0)
            {
                bool bRtn = ClientEngine.Controller.CClientEngineClientIF.GetTrunkGroupList();
                iRtnCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(bRtn);
            }
            else
            {
                CDataBuffer.lstTrunkGroupList =
                    AcqInfoFrmPBX.CopyToCDataBuffer<CDataStructGetListMember.TrunkGroupList>(
                    CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Copy(),CDataBuffer.lstTrunkGroupList );

                // in the circumstance where DB Table already has data but Revision has been reset to Null
                iRtnCase = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
                // A null list after the copy means the cache could not be used, so the request is
                // sent after all.
                if (CDataBuffer.lstTrunkGroupList == null)
                {
                    bool bRtn = ClientEngine.Controller.CClientEngineClientIF.GetTrunkGroupList();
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
