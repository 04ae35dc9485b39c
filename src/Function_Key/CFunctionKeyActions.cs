/*
 * Maps function-key presses to phone actions. Some keys open a modeless dialog held in a static
 * field, which is reused until it is disposed, so only one dialog of each kind exists no matter
 * how many instances there are. Other keys forward to delegates, or to a button-click handler,
 * that the owner registers beforehand; a delegate-based action does nothing while its delegate is
 * null. The group page, ICD group call and TRS level dialogs are wired back to private methods
 * here, which relay to those registered delegates. Call state and port type are read from
 * Main.CDataBuffer and the call-control singleton.
 */
using System;
using System.Windows.Forms;


namespace CA.Function_Key
{
    class CFunctionKeyActions
    {

        //Variable Declarations

        //References for dialog boxes e.g. ICD Group Call, Group Page, Park Retrieve
        public static Group_Page GroupPage_Dialog;           //Reference to the Group Page Dialog
        public static Park_Retrieve ParkRetrieve_Dialog;    //Reference to the Park Retrieve Dialog
        public static Account_Code AccountCode_Dialog;      //Reference to Account Code Dialog
        private static TRS_Level TRSChange_Dialog;           //Refrence to the TRS Level Dialog
        private static Time_Service TimeService_Dialog;     //Reference to the Time Servie Dialog
        /// <summary>
        /// Reference to the ICD Group Call dialog; it is static like the other dialog references,
        /// so LANDisconnectedEvent can close it and a second GroupCall reuses the same window.
        /// </summary>
        private static ICD_Group_Call ICDGroupCall_Dialog;

        //Variable passed by reference 
        private CFunctionKey m_parentRef;

        //Initialise an object for a delegate
        public ExtCall_Event m_DelExtCall;
        /// <summary>
        /// This field is static because the static GroupPageMakeCall reads it from static Paging,
        /// so registering it on any instance replaces it for every instance.
        /// </summary>
        public static MakeCall_Event m_DelMakeCall;
        public ICD_Group_Call_Event m_DelICDGroupCall;

        //Initialise an object for a delegate
        public AnswerCall_Event m_DelAnswerCall;
        public HangUpCall_Event m_DelHangUpCall;
        public UpdateDialBox_Event m_DelUpdateDialBox;
        /// <summary>
        /// Set by Register_CallControlButtonClickEvent and raised by Hold, Transfer and Split with
        /// a synthetic ToolStripButton as the sender.
        /// </summary>
        private event EventHandler<Components.CCustomItems.EventArgs<string, string>> m_buttonClicked_Event;

        //Class Constructor - intialise all object passed 'by reference'
        public CFunctionKeyActions(CFunctionKey parent)
        {
            // A null parent is ignored and leaves m_parentRef null.
            if (parent != null)
            {
                m_parentRef = parent;
            }
        }

        //Registering the extension call delegate's fuction pointer
        public void Register_ExtCall(ExtCall_Event funcPointer)
        {
            // A null argument is ignored, so null cannot clear a registered delegate, while a
            // later non-null registration replaces the earlier one; the other Register_ methods
            // except the click-event one work the same way.
            if (funcPointer != null)
            {
                m_DelExtCall = funcPointer;
            }
        }

        public void Register_MakeCall(MakeCall_Event funcPointer)
        {
            if (funcPointer != null)
            {
                m_DelMakeCall = funcPointer;
            }
        }

        //Registering the Hang Up delegate's function pointer
        public void Register_HangUpCall(HangUpCall_Event funcPointer)
        {
            if (funcPointer != null)
            {
                m_DelHangUpCall = funcPointer;
            }
        }

        //Registrion of delegate for any update in the dial edit box
        public void Register_UpdateDialBox(UpdateDialBox_Event funcPointer)
        {
            if (funcPointer != null)
            {
                m_DelUpdateDialBox = funcPointer;
            }
        }

        public void Register_ICDGroupCall(ICD_Group_Call_Event funcPointer)
        {
            if (funcPointer != null)
            {
                m_DelICDGroupCall = funcPointer;
            }
        }


        public void Register_AnswerCall(AnswerCall_Event funcPointer)
        {
            if (funcPointer != null)
            {
                m_DelAnswerCall = funcPointer;
            }
        }

        /// <summary>
        /// Unlike the delegate registrations, this assigns without a null check, so passing null
        /// clears the handler and disables Hold, Transfer and Split.
        /// </summary>
        public void Register_CallControlButtonClickEvent(EventHandler<Components.CCustomItems.EventArgs<string, string>> buttonClicked_Event)
        {
            m_buttonClicked_Event = buttonClicked_Event;
        }

        public void ExtensionCall(string extensionNumber, int assocId)
        {
            // An empty number or a missing delegate makes this a no-op; assocId is passed through
            // untouched.
            if (!string.IsNullOrEmpty(extensionNumber) && m_DelExtCall != null)
            {
                m_DelExtCall(extensionNumber, assocId);
            }
        }

        /// <summary>
        /// Callback handed to the ICD Group Call dialog; the number the user picks there is relayed
        /// to the registered ICD group call delegate, and an empty number is dropped.
        /// </summary>
        private void ICDGroupMakeCall(string strICDGroupExtNumber)
        {
            if(!string.IsNullOrEmpty(strICDGroupExtNumber) && m_DelICDGroupCall != null)
            {
                m_DelICDGroupCall(strICDGroupExtNumber);
            }
        }

        public void GroupCall(int groupNumber)
        {
            //Display the ICD group call form to the user
            if (ICDGroupCall_Dialog == null || ICDGroupCall_Dialog.IsDisposed)
            {
                // The callback is registered before Show so the dialog can dial as soon as it
                // appears.
                ICDGroupCall_Dialog = new ICD_Group_Call();
                ICDGroupCall_Dialog.Register_ICD_Group_Call_Event(new ICD_Group_Call_Event(ICDGroupMakeCall));
                ICDGroupCall_Dialog.Show();
            }
            else
            {
                // An existing dialog is shown again and refocused; a newly created one is only
                // shown.
                ICDGroupCall_Dialog.Show();
                ICDGroupCall_Dialog.SetDefaultFocus();
            }
        }

        /// <summary>
        /// Static so that static Paging can hand it to the Group Page dialog; unlike
        /// ICDGroupMakeCall it forwards the number even when it is empty.
        /// </summary>
        private static void GroupPageMakeCall(string strGroupPageNumber)
        {
            if (m_DelMakeCall != null)
            {
                m_DelMakeCall(strGroupPageNumber);
            }
        }

        public static void Paging(int pagingNumber)
        {
            // Zero means no page number was given, so the dialog lets the user choose; any other
            // value is dialled directly without the dialog.
            if (pagingNumber == 0)
            {
                //Display the group page form to the user
                if (GroupPage_Dialog == null || GroupPage_Dialog.IsDisposed)
                {
                    GroupPage_Dialog = new Group_Page();
                    GroupPage_Dialog.Register_GroupPageCall(new Group_Page.GroupPageCall_Event(GroupPageMakeCall));
                    GroupPage_Dialog.Show();
                    GroupPage_Dialog.SetDefaultFocus();
                }
                else
                {
                    GroupPage_Dialog.Show();
                    GroupPage_Dialog.SetDefaultFocus();
                }
            }
            else if(Main.CDataBuffer.lstFeatureList.Count!=0)
            {
                foreach (ClientEngine.DataStructure.CDataStructGetListMember.FeatureList featureNo in Main.CDataBuffer.lstFeatureList)
                {
                    if (featureNo.featureNo.Equals(9))
                    {
                        // The page number is padded to at least two digits: 5 gives the feature
                        // digits followed by "05", while 123 stays "123".
                        GroupPageMakeCall(featureNo.featureDigits + string.Format("{0:D2}", pagingNumber));
                        return;
                    }
                }
            }
        }

        //Called by the Call Control
        //Informs the Park Retrieve Dialog that a result has been returned from the server'
        public static void ParkRetrieveResult(bool bParkSuccess)
        {
            // The result goes to the current dialog reference without checking whether it has
            // already been disposed.
            if (ParkRetrieve_Dialog != null)
            {
                ParkRetrieve_Dialog.ParkResult(bParkSuccess);
            }
        }


        //Park Retrieve
        public static bool ParkRetrieve()
        {
            // The return value tells the caller whether the dialog was opened; it is false when a
            // call is active and none is held.
            bool bReturn = false;
            //If there are no calls on the phone (apart from on HOLD)
            if (Main.CDataBuffer.strCallState.Equals("Idle") || CA.CallControl.CClsCallControl.FindSpecificCallType(Main.CClient.CALLTYPE_HOLD) != "")
            {
                bReturn = true;
                if (ParkRetrieve_Dialog == null || ParkRetrieve_Dialog.IsDisposed)
                {
                    ParkRetrieve_Dialog = new Park_Retrieve();
                    ParkRetrieve_Dialog.Show(); 
                }
                else
                {
                    ParkRetrieve_Dialog.Show();
                    ParkRetrieve_Dialog.SetDefaultFocus();
                }
            }
            return bReturn;
        }

 
        //Account Code
        public static void AccountCode()
        {
            // Same reuse rule as the other dialogs: create only when absent or disposed, otherwise
            // show and refocus.
            if (AccountCode_Dialog == null || AccountCode_Dialog.IsDisposed)
            {
                AccountCode_Dialog = new Account_Code();
                AccountCode_Dialog.Show();
                AccountCode_Dialog.SetDefaultFocus();
            }
            else
            {
                AccountCode_Dialog.Show();
                AccountCode_Dialog.SetDefaultFocus();
            }

        }

        //Door
        public void Door()
        {
            Door Door_Dialog = new Door();
        }

        //Copy and Call
        public void CopyAndCall()
        {
            // Only text on the clipboard counts; it is passed unchanged to the dial box delegate,
            // and nothing is dialled here.
            if (Clipboard.ContainsText())
            {
                if (m_DelUpdateDialBox != null)
                {
                    string strCopiedText = Clipboard.GetText();
                    m_DelUpdateDialBox(strCopiedText);
                }
            }
        }

        /// <summary>
        /// Callback registered with the TRS Level dialog, which relays to the registered hang-up
        /// delegate.
        /// </summary>
        private void TRSHangUpCall()
        {
            if (m_DelHangUpCall != null)
            {
                m_DelHangUpCall();
            }
        }

        public void TRSLevelChange()
        {
            // The dialog opens only when there is a call to act on: the state is "Talking", a call
            // is on hold, or call control reports an active call ID.
            if(Main.CDataBuffer.strCallState.Equals("Talking")  || 
                CA.CallControl.CClsCallControl.FindSpecificCallType(Main.CClient.CALLTYPE_HOLD) != "" ||
                !string.IsNullOrEmpty(CA.CallControl.CClsCallControl.GetCallControlInstance().GetActiveCallIDForCHold()))
            {
                //Condition not to popup TRS Level window when there is no phone device is in used
                if (Main.CDataBuffer.Port_Type != ClientEngine.DataStructure.CDataStrucMain.PortType.Ldap &&
                    Main.CDataBuffer.Port_Type != ClientEngine.DataStructure.CDataStrucMain.PortType.NGIN &&
                    Main.CDataBuffer.Port_Type != ClientEngine.DataStructure.CDataStrucMain.PortType.Teleworker &&
                    Main.CDataBuffer.Port_Type != ClientEngine.DataStructure.CDataStrucMain.PortType.CSP)
                {
                    if (TRSChange_Dialog == null || TRSChange_Dialog.IsDisposed)
                    {
                        // Here the callback is registered after Show, the reverse of the ICD group
                        // call order.
                        TRSChange_Dialog = new TRS_Level();
                        TRSChange_Dialog.Show();
                        TRSChange_Dialog.Register_TRSChange(new TRS_Level.TRSChange_Event(TRSHangUpCall));
                    }
                    else
                    {
                        TRSChange_Dialog.Show();
                        TRSChange_Dialog.SetDefaultFocus();
                    }
                }
            }
        }

        //Time Service
        public static void SetTimeService_Validation()
        {
            // A missing entry for the current extension leaves the value null, so the null check
            // below covers it as well as an entry stored as null.
            ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupMember objExtGroupMemberData;
            GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.TryGetValue(Main.CDataBuffer.strExt, out objExtGroupMemberData);
            if (objExtGroupMemberData != null)
            {
                //Loop through current ext group member data
                foreach (ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupList objExtGroupList in Main.CDataBuffer.lstGetExtensionGroupList)
                {
                    if (objExtGroupList.extGroupNo == objExtGroupMemberData.extGroupNo)
                    {
                        //Call ClientEngine's GetTimeService(tenantNo) method
                        ClientEngine.Controller.CClientEngineClientIF.GetTimeService(objExtGroupList.tenantNo);
                        return;
                    }
                }
            }            
        }
        
        /// <summary>
        /// Only opens or refocuses the Time Service dialog; the tenant request is made separately
        /// through SetTimeService_Validation.
        /// </summary>
        public void TimeService()
        {
            //Display the form to the user
            if (TimeService_Dialog == null || TimeService_Dialog.IsDisposed)
            {
                TimeService_Dialog = new Time_Service();
                TimeService_Dialog.Show();
            }
            else
            {
                TimeService_Dialog.Show();
                TimeService_Dialog.SetDefaultFocus();
            }
        }

        public void Hold()
        {
            // With no click handler registered, Hold does nothing at all.
            if (m_buttonClicked_Event != null)
            {
                //Disable HOLD if there is an active UT HOLD and UT HOLD type is either Unknown or by CA
                if (Main.CDataBuffer.Port_Type == ClientEngine.DataStructure.CDataStrucMain.PortType.Teleworker || Main.CDataBuffer.Port_Type == ClientEngine.DataStructure.CDataStrucMain.PortType.CSP)
                {
                    // For Teleworker and CSP ports, Hold is blocked when any of the three UT hold
                    // types Unknown, TransferHoldByCA or ConferenceHoldByCA is active.
                    if (CA.CallControl.CClsCallControl.GetCallControlInstance().CheckUTHoldType(Main.CEnum.UTHoldType.Unknown) ||
                        CA.CallControl.CClsCallControl.GetCallControlInstance().CheckUTHoldType(Main.CEnum.UTHoldType.TransferHoldByCA) ||
                        CA.CallControl.CClsCallControl.GetCallControlInstance().CheckUTHoldType(Main.CEnum.UTHoldType.ConferenceHoldByCA))
                    {
                        return;
                    }
                }
                
                string strCallID = CA.CallControl.CClsCallControl.GetCallControlInstance().GetActiveCallIDForCHold();
                
                if (!string.IsNullOrEmpty(strCallID))
                {
                    // The button exists only as a sender; its Name and the args carrying the call
                    // ID and "Active" are what the click handler receives.
                    ToolStripButton toolStripBtn = new ToolStripButton();
                    toolStripBtn.Name = "tsHoldCall";

                    Components.CCustomItems.EventArgs<string, string> args = new Components.CCustomItems.EventArgs<string, string>(strCallID, "Active");
                    m_buttonClicked_Event(toolStripBtn, args);
                }
            }
        }

        public void Transfer()
        {
            if (m_buttonClicked_Event != null)
            {
                //Disable Transfer if there is an active UT HOLD and UT HOLD type is either for Unknown or Conference
                if (Main.CDataBuffer.Port_Type == ClientEngine.DataStructure.CDataStrucMain.PortType.Teleworker || Main.CDataBuffer.Port_Type == ClientEngine.DataStructure.CDataStrucMain.PortType.CSP)
                {
                    // Transfer blocks only on ConferenceHoldByCA and Unknown, so a
                    // TransferHoldByCA hold still allows it, unlike Hold.
                    if (CA.CallControl.CClsCallControl.GetCallControlInstance().CheckUTHoldType(Main.CEnum.UTHoldType.ConferenceHoldByCA) ||
                        CA.CallControl.CClsCallControl.GetCallControlInstance().CheckUTHoldType(Main.CEnum.UTHoldType.Unknown))
                    {
                        return;
                    }
                }

                string strCallID = CA.CallControl.CClsCallControl.GetCallControlInstance().GetActiveCallIDForCHold();
                if (!string.IsNullOrEmpty(strCallID))
                {
                    // Same synthetic-button pattern as Hold, but under the name "tsTransferCall".
                    ToolStripButton toolStripBtn = new ToolStripButton();
                    toolStripBtn.Name = "tsTransferCall";
                    
                    Components.CCustomItems.EventArgs<string, string> args = new Components.CCustomItems.EventArgs<string, string>(strCallID, "Active");
                    m_buttonClicked_Event(toolStripBtn, args);
                }
            }
        }

        public void Split()
        {
            // Split is never offered on Teleworker or CSP ports, and it uses the talking call
            // rather than the call ID used for hold.
            if (m_buttonClicked_Event != null && Main.CDataBuffer.Port_Type != ClientEngine.DataStructure.CDataStrucMain.PortType.Teleworker && Main.CDataBuffer.Port_Type != ClientEngine.DataStructure.CDataStrucMain.PortType.CSP)
            {
                string strCallID = CA.CallControl.CClsCallControl.FindSpecificCallType(Main.CClient.CALLTYPE_TALKING);
                if (!string.IsNullOrEmpty(strCallID))
                {
                    ToolStripButton toolStripBtn = new ToolStripButton();
                    toolStripBtn.Name = "tsSplitCall";

                    Components.CCustomItems.EventArgs<string, string> args = new Components.CCustomItems.EventArgs<string, string>(strCallID, "Active");
                    m_buttonClicked_Event(toolStripBtn, args);
                }
            }
        }

        public void Answer()
        {
            //Answer( curr held call)
            if (m_DelAnswerCall != null)
            {
                // Answering goes through the registered delegate; without one, the key does
                // nothing.
                m_DelAnswerCall();
            }
        }

        
        public void Release()
        {
            // Release calls the call-control singleton directly instead of using a registered
            // delegate, so it works even if nothing was registered.
            CA.CallControl.CClsCallControl.GetCallControlInstance().HangUpOrDropCall();
        }
        /// <summary>
        /// Called when LAN is disconnected so that any FKs currently being used are closed
        /// </summary>
        public static void LANDisconnectedEvent()
        {
            // Each dialog is closed only if it exists and is still live. Closing a modeless form
            // disposes it, so the next key press creates a fresh dialog.
            if (AccountCode_Dialog != null && !AccountCode_Dialog.IsDisposed)
                AccountCode_Dialog.Close();

            if (GroupPage_Dialog != null && !GroupPage_Dialog.IsDisposed)
                GroupPage_Dialog.Close();

            if (ParkRetrieve_Dialog != null && !ParkRetrieve_Dialog.IsDisposed)
                ParkRetrieve_Dialog.Close();

            if (TimeService_Dialog != null && !TimeService_Dialog.IsDisposed)
                TimeService_Dialog.Close();

            if (TRSChange_Dialog != null && !TRSChange_Dialog.IsDisposed)
                TRSChange_Dialog.Close();

            if (ICDGroupCall_Dialog != null && !ICDGroupCall_Dialog.IsDisposed)
                ICDGroupCall_Dialog.Close();
        }
    }
}
