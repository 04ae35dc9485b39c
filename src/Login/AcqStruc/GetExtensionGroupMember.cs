/*
 * Acquisition step for extension group members. It requests all members from the PBX unless three
 * things hold: the extension group member, VM group member and extension group list revisions are
 * all current, and their three tables all hold rows. When they do, it rebuilds
 * CAcqInfo.ExtensionGroupMemberDictionary from a copy of the member table and returns NextAPI. A
 * null dictionary from that conversion falls back to the request. The GetFeatureList step later
 * registers that dictionary for device monitoring.
 */
using System;
using CA.Login.AcqStruc;
using CA.Main;
using CA.DataBase;
using GlobalData;
using System.Collections;
using LoggerIF;

namespace CA.Login.AcqStruc
{
    public class GetExtensionGroupMember : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetExtensionGroupMember");
            CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetExtensionGroupMember called." );
            CAcqInfoFrmPBX.AcqAPIReqCase iRtnCase;
            // Any one of six conditions forces a request: a changed revision or an empty table for
            // group members, VM group members or the group list.
            if (CAcqInfoFrmPBX.IsAcqInforRequire(CConstant.GetInstance.EXTENSION_GROUP_MEMBER) ||
                    CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Rows.Count <= 0 ||
                CAcqInfoFrmPBX.IsAcqInforRequire(CConstant.GetInstance.VM_GROUP_MEMBER) ||
                    CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Rows.Count <= 0 ||
                CAcqInfoFrmPBX.IsAcqInforRequire(CConstant.GetInstance.EXTENSION_GROUP) ||
                    CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Rows.Count <= 0)
            {
                // The same -1 argument is passed here and on the fallback path below.
                bool bRtn = ClientEngine.Controller.CClientEngineClientIF.GetExtensionGroupMember(-1);
                iRtnCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(bRtn);
            }
            else
            {
                ArrayList arrGroupIndex = new ArrayList();
                CAcqInfo.ExtensionGroupMemberDictionary =
                    CDataBuffer.ConvertExtensionGroupMemberDataTableToDictionary(CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Copy(), ref arrGroupIndex);

                // in the circumstance where DB Table already has data but Revision has been reset to Null
                iRtnCase = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
                if (CAcqInfo.ExtensionGroupMemberDictionary == null)
                {
                    bool bRtn = ClientEngine.Controller.CClientEngineClientIF.GetExtensionGroupMember(-1);
                    // Because the request result overrides NextAPI, CallNextAcqRequest returns
                    // here instead of running the next step.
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
