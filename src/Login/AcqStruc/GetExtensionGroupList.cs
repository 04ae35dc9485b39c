/*
 * Acquisition step for the extension group list. It requests the list from the PBX unless the
 * stored revision is current and the local table has rows. In that case it fills
 * CDataBuffer.lstGetExtensionGroupList from a copy of the table and returns NextAPI, so
 * CallNextAcqRequest moves straight on. If that copy gives null, it falls back to the request.
 */
using System;
using CA.Login.AcqStruc;
using CA.Main;
using CA.DataBase;
using GlobalData;
using LoggerIF;

namespace CA.Login.AcqStruc
{
    public class GetExtensionGroupList : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetExtensionGroupList");
            CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetExtensionGroupList called.");
            CAcqInfoFrmPBX.AcqAPIReqCase iRtnCase;
            // Either a changed revision or an empty table forces a request, so the cache is used
            // only when it is both current and populated.
            if (CAcqInfoFrmPBX.IsAcqInforRequire(CConstant.GetInstance.EXTENSION_GROUP) ||
                CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Rows.Count <= 0)
            {
                bool bRtn = ClientEngine.Controller.CClientEngineClientIF.GetExtensionGropList();
                iRtnCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(bRtn);
            }
            else
            {
                // DataTable.Copy hands the converter a separate copy of the schema and rows, so
                // the live settings table is not read while the buffer is built.
                CDataBuffer.lstGetExtensionGroupList =
                    AcqInfoFrmPBX.CopyToCDataBuffer<ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupList>(
                    CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Copy(), CDataBuffer.lstGetExtensionGroupList);

                // in the circumstance where DB Table already has data but Revision has been reset to Null
                iRtnCase = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
                if (CDataBuffer.lstGetExtensionGroupList == null)
                {
                    bool bRtn = ClientEngine.Controller.CClientEngineClientIF.GetExtensionGropList();
                    // The request result replaces NextAPI, so the queue stops at this step instead
                    // of chaining on.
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
