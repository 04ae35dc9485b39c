/*
 * Declares nested types and static state for the call-control class: a parameter struct for
 * requests tied to a listen-in, a struct relating call identifiers, two private delegate
 * signatures, and fields shared by every instance.
 */
using System.Web;
using System.Web.UI;
using System.Windows.Forms;
using ClientEngine;
using ClientEngine.DataStructure;
using LoggerIF;

namespace CA.CallControl
{
    public partial class CCallControl : CBaseCallControl
    {
        public struct StCallControlReqAfterListenInParam
        {
            public int iCallRequest;
            public string strCallId;
            public string strCallerId;
            public string strVMTransferDest;
            public int iParkDevice;
        }

        public struct CallIDConnection
        {
            public string newCallId;
            public string primaryCallId;
            public string secondaryCallId;
            public string callStatus;
        }


        private delegate void Delegate_UpdateConfGroupFlowStatus(CDataStrucMain.ConfFlowStatus flowStatus);
        private delegate void Delegate_UpdateStartChatButton(bool bvalue);

        public static string CallDuration = "";
        public static CA.TextMemo.CTextMemo frmTextMemo = null;
        /// <summary>
        /// Static, so one value is shared by every instance rather than kept per object.
        /// </summary>
        public static int iGenericReqID = 0;
        /// <summary>
        /// Starts as the integer 0 paired with a default struct whose fields are zero or null.
        /// </summary>
        public static Pair pClearListenIn = new Pair(0, new StCallControlReqAfterListenInParam());
    }
}
