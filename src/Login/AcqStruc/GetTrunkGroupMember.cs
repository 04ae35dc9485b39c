/*
 * Acquisition step for trunk group members, whose buffer the following GetIncomingGroupList step
 * registers for monitoring. It requests all members when the member or list revision has changed
 * or either table is empty. Otherwise it loads CDataBuffer.lstGetTrunkGroupMember from a copy of
 * the member table and returns NextAPI, with a request as the fallback when that load gives null.
 */
using System;
using System.Collections.Generic;
using CA.Login.AcqStruc;
using CA.Main;
using CA.DataBase;
using ClientEngine.DataStructure;
using LoggerIF;


namespace CA.Login.AcqStruc
{
    public class GetTrunkGroupMember : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetTrunkGroupMember");
            CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetTrunkGroupMember called.");
            CAcqInfoFrmPBX.AcqAPIReqCase iRtnCase;
            // A change or an empty table for either the members or the group list forces a full
            // request.
            if (CAcqInfoFrmPBX.IsAcqInforRequire(CConstant.GetInstance.TRUNK_GROUP_MEMBER) ||
                CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Rows.Count <= 0 ||
                CAcqInfoFrmPBX.IsAcqInforRequire(CConstant.GetInstance.TRUNK_GROUP_LIST) ||
                CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Rows.Count <= 0)
            {
                // The member buffer is replaced with a new empty list before requesting, so
                // GetIncomingGroupList finds a non-null list and runs its registration instead of
                // skipping it.
                CDataBuffer.lstGetTrunkGroupMember = new List<CDataStructGetListMember.TrunkGroupMember>();
                bool bRtn = ClientEngine.Controller.CClientEngineClientIF.GetTrunkGroupMember(-1);
                iRtnCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(bRtn);
            }
            else
            {
                CDataBuffer.lstGetTrunkGroupMember =
                    AcqInfoFrmPBX.CopyToCDataBuffer<CDataStructGetListMember.TrunkGroupMember>(
                    CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Copy(), CDataBuffer.lstGetTrunkGroupMember);

                // in the circumstance where DB Table already has data but Revision has been reset to Null
                iRtnCase = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
                if (CDataBuffer.lstGetTrunkGroupMember == null)
                {
                    // Same reset on the fallback path, because the failed load left the buffer
                    // null.
                    CDataBuffer.lstGetTrunkGroupMember = new List<CDataStructGetListMember.TrunkGroupMember>();
                    bool bRtn = ClientEngine.Controller.CClientEngineClientIF.GetTrunkGroupMember(-1);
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
