/*
 * Acquisition step for the incoming group list. It first registers device monitoring for the trunk
 * group members in CDataBuffer.lstGetTrunkGroupMember. It then always requests the list from the
 * PBX, with no revision or table check, and maps the send result to CSTA_OK or CSTA_NG.
 */
using System;
using CA.Login.AcqStruc;
using CA.Main;
using LoggerIF;

namespace CA.Login.AcqStruc
{
    public class GetIncomingGroupList : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            // Register Monitor to get Extensions in Trunk Group status.
            if (CDataBuffer.lstGetTrunkGroupMember != null)
            {
                // The member list is set by the GetTrunkGroupMember step that runs just before
                // this one; when it is null, registration is skipped.
                ClientEngine.Controller.CClientEngineClientIF.RegisterDeviceExtension(CDataBuffer.lstGetTrunkGroupMember, ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer);
            }

            AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetIncomingGroupList");
            CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetIncomingGroupList called.");
            CAcqInfoFrmPBX.AcqAPIReqCase iRtnCase;
            bool bRtn = ClientEngine.Controller.CClientEngineClientIF.GetIncomingGroupList();
            iRtnCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(bRtn);

            return iRtnCase;
        }

        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
