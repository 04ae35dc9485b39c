/*
 * Acquisition step that always requests the system ID and maps the boolean send result to CSTA_OK
 * or CSTA_NG, so the queue stops chaining at it.
 */
using System;
using CA.Login.AcqStruc;
using CA.Main;
using LoggerIF;

namespace CA.Login.AcqStruc
{
    public class GetSystemID : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetSystemID");
            CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetSystemID called.");
            CAcqInfoFrmPBX.AcqAPIReqCase iRtnCase;
            bool bRtn = ClientEngine.Controller.CClientEngineClientIF.GetSystemID();
            // A false result gives CSTA_NG, which CallNextAcqRequest passes straight back to its
            // caller.
            iRtnCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(bRtn);

            return iRtnCase;
        }

        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
