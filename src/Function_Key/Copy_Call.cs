using System;
using System.Windows.Forms;

using CA;
using CA.Main;
using CA.Utility;
using CA.CallControl;
using CA.Description;
using CA.LANGUAGE;
using LoggerIF;
using CA_AUDIODEVIF;
using CA.RingTone;
using CA.Features;
using CA.Template;
using CA.CallGuide;
using CA.Note;
using CA.SoftBufferDevice;
using CA.StructureDef;
using CA.FollowMe;
using CA.Dialog;
using CA.GUIAPPGroupChat;
using CA.GUICamera;
using CA.Auth_MGR;
using CA.Setting;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using CA.CRMStructure;
using CA.ChildRmvPg;

namespace CA.Function_Key
{
    /// <summary>
    /// Constructing this object immediately attempts a call from the clipboard text.
    /// </summary>
    class Copy_Call
    {
        public Copy_Call()
        {
            MakeCall();
        }

        private void MakeCall()
        {
            if (Clipboard.ContainsText())
            {
                string callID = Clipboard.GetText();
                //If there are characters that can not make a call
                callID = CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(callID, string.Empty, false);

                // An unchanged string after modification is treated as invalid for dialing and
                // raises a warning; the call attempt below still runs regardless.
                if (callID == Clipboard.GetText())
                {
                    Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_Copy_Call,
                        Components.CDialog.CMessageBox.buttontype.none,
                        "Error Copy And Call",
                        Components.CDialog.CMessageBox.iconType.Warning);
                }

                // A call is placed only while the current call state is Idle or Hold.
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
