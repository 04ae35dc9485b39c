/*
 * Reads a number from the clipboard as soon as an instance is constructed. It normalizes the
 * number with CDialModifier and places a follow-me call when the current call state is Idle or
 * Hold.
 */
using System;
using System.Windows.Forms;

using CA;
using CA.Main;
using CA.CallControl;
using LoggerIF;
using ClientEngine.Controller;
using ClientEngine.DataStructure;

namespace CA.Function_Key
{
    class Copy_Call
    {
        /// <summary>
        /// Construction does all the work; the object holds no state afterwards.
        /// </summary>
        public Copy_Call()
        {
            MakeCall();
        }

        private void MakeCall()
        {
            // With no text on the clipboard, nothing happens.
            if (Clipboard.ContainsText())
            {
                string callID = Clipboard.GetText();
                //If there are characters that can not make a call
                callID = CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(callID, string.Empty, false);

                // The warning appears when ModifyPhoneNumber returns the clipboard text unchanged;
                // the comparison reads the clipboard a second time.
                if (callID == Clipboard.GetText())
                {
                    Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_Copy_Call,
                        Components.CDialog.CMessageBox.buttontype.none,
                        "Error Copy And Call",
                        Components.CDialog.CMessageBox.iconType.Warning);
                }

                if (CDataBuffer.strCallState.Equals(CCallStateID.Idle) ||
                    CDataBuffer.strCallState.Equals(CCallStateID.Hold))
                {
                    CClsCallControl.GetCallControlInstance().
                    CClsCallControl_MakeCallWithFollowMe(callID);
                }
            }
        }
    }
}
