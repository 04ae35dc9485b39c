/*
 * Acquisition step that asks the client engine for the own server's system speed-dial revision.
 * AcqAPIReqCaseConverter maps the boolean send result to CSTA_OK or CSTA_NG. The step never
 * returns NextAPI, so CallNextAcqRequest does not chain past it.
 */
using System;
using CA.Login.AcqStruc;
using CA.Main;
using GlobalData;
using CA.DataBase;
using LoggerIF;

namespace CA.Login.AcqStruc
{
    public class GetAlltenantSpeedDialRevision : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetAlltenantSpeedDialRevision");
            CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetAlltenantSpeedDialRevision called." );
            CAcqInfoFrmPBX.AcqAPIReqCase iRtnCase;
            // The server type selects the own server, and the send result alone decides the
            // returned case.
            bool bRtn = ClientEngine.Controller.CClientEngineClientIF.GetSystemSpeedDialRevision(ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer);
            iRtnCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(bRtn);
            return iRtnCase;
        }

        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
