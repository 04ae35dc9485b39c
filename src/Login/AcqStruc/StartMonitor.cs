/*
 * First step in the acquisition queue. It starts monitoring the extension held in
 * CDataBuffer.strExt and maps the send result to CSTA_OK or CSTA_NG. PBXDataReply then converts
 * the reply into NextAPI on Success, letting acquisition continue, and CSTA_NG otherwise.
 */
using CA.Login.AcqStruc;
using CA.Main;
using CA.DataBase;
using ClientEngine.DataStructure;
using GlobalData;
using System.Timers;
using LoggerIF;

/// <summary>
/// If type = 14 Delete GetSystemInformation add next function will be GetSystemID
/// </summary>
namespace CA.Login.AcqStruc
{
    public class StartMonitor : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving StartMonitor");
            CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]StartMonitor called.");
            CAcqInfoFrmPBX.AcqAPIReqCase iRtnCase;
            // CDataBuffer.strExt is read as it is when the queue reaches this step, so it has to
            // be set before acquisition begins.
            bool bRtn = ClientEngine.Controller.CClientEngineClientIF.StartMonitor(CDataBuffer.strExt);
            iRtnCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(bRtn);

            return iRtnCase;
        }

        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
        {
            CAcqInfoFrmPBX.AcqAPIReqCase iRtnCase;
            // Only Success continues; every other result ends with CSTA_NG.
            if (rtnResult == CDataStrucMain.RequestCommonResult.Success)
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
