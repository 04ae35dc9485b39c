using ClientEngine.DataStructure;

namespace CA.Login.AcqStruc
{
    /// <summary>
    /// One step of the login acquisition from the phone system. CAcqInfoFrmPBX keeps the steps in
    /// a queue and runs the one at its head.
    /// </summary>
    public interface IBaseAcqAPICall
    {
        /// <summary>
        /// Sends the step's request, or takes its data from the cached table and answers NextAPI
        /// when no request is needed.
        /// </summary>
        CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall();

        /// <summary>
        /// Judges a reply to the step's request.
        /// </summary>
        CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(CDataStrucMain.RequestCommonResult rtnResult, object rtnData);
    }
}
