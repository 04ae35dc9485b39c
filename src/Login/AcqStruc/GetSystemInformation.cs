/*
 * Acquisition step for system information. In SXD server port mode it skips the request by
 * returning NextAPI, so the queue moves straight on. Otherwise it sends the request and maps the
 * send result. PBXDataReply turns the later reply result into NextAPI on Success and CSTA_NG on
 * anything else.
 */
using CA.Login.AcqStruc;
using CA.Main;
using CA.DataBase;
using LoggerIF;
namespace CA.Login.AcqStruc
{
    public class GetSystemInformation : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetSystemInformation" );
            CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetSystemInformation called.");
            CAcqInfoFrmPBX.AcqAPIReqCase iRtnCase;
            // Only SXD_Server_Mode skips the request; every other port type sends it.
            if (CDataBuffer.Port_Type != ClientEngine.DataStructure.CDataStrucMain.PortType.SXD_Server_Mode)
            {
                bool bRtn = ClientEngine.Controller.CClientEngineClientIF.GetSystemInformation();
                iRtnCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(bRtn);
            }
            else
            {
                iRtnCase = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
            }
            return iRtnCase;
        }

        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
        {
            CAcqInfoFrmPBX.AcqAPIReqCase iRtnCase;
            // Any result other than Success is treated as a failure and yields CSTA_NG.
            if (rtnResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.Success)
            {
                iRtnCase = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
            }
            else
            {
                iRtnCase = CAcqInfoFrmPBX.AcqAPIReqCase.CSTA_NG;
            }
            return iRtnCase;
        }
    }
}
