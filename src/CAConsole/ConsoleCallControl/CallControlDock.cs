using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using CA.Main;
using CA.CallControl;

using Components.CCustomItems;
using ClientEngine.DataStructure;
using GlobalData;
using LoggerIF;

namespace CA.CAConsole.ConsoleCallControl
{
    /// <summary>
    /// Console Call Control Dock
    /// </summary>
    public partial class CallControlDock : UserControl
    {
        /// <summary>
        /// Number of calls shown as rows in tblpCallItem. Any further calls wait in the pending
        /// lists.
        /// </summary>
        const int MAXIMUM_CALL_ROW = 10;
        /// <summary>
        /// Index of the last visible row, which is demoted to pending when a higher ranked call
        /// arrives in a full list.
        /// </summary>
        const int OFFSET_MAX_CALL_ROW = 9;              // MAXIMUM_CALL_ROW - 1
        /// <summary>
        /// GetItemPosition encodes a pending slot as its index plus 11, so 0 to 9 mean a visible
        /// row and 11 upward a pending one. For example, pending index 2 comes back as 13. The
        /// value 10 is never returned, which keeps the two ranges apart for the "&lt;=
        /// MAXIMUM_CALL_ROW" test.
        /// </summary>
        const int OFFSET_PENDING_LIST = 11;             //offset of pending list to current list (Max+1)
        /// <summary>
        /// Event for button click
        /// </summary>
        public event EventHandler<EventArgs<string, string>> buttonClicked_Event;
        /// <summary>
        /// lstCallItem and lstCallID are parallel, and tblpCallItem.Controls keeps the same order.
        /// Every insert or RemoveAt on one of the three has to be done on the others at the same
        /// index.
        /// </summary>
        private List<CallItem> lstCallItem = new List<CallItem>();               // All display call items
        /// <summary>
        /// Pending calls in display order, with lstPendingCallID parallel to it. Index 0 is the
        /// next call promoted when a visible row frees up.
        /// </summary>
        private List<CallItem> lstpendingCallItem = new List<CallItem>();        // 11 more call items
        private List<string> lstCallID = new List<string>();                     // All call ids
        private List<string> lstPendingCallID = new List<string>();              // Pending call ids
        /// <summary>
        /// The one visible call shown expanded. It is null only when no call is visible. It is
        /// switched through newCallItem_ChangeMode and the movement handler, which also start
        /// timerExchange.
        /// </summary>
        public CallItem CurrentExpandItem;
        private string strCallState = String.Empty;

        //To trigger StartChat button enable when CC get onCallProceeding.
        bool bStartChatEnable = false;
        /// <summary>
        /// Holds the value from the most recent UpdateCallRow, whichever call that was.
        /// UpdateStartChat reads it to block chat.
        /// </summary>
        bool bDeviceNo = false;

        internal static System.Drawing.Bitmap ImgConnected = CA.Properties.Resources.img_StatusOnThePhone;
        internal static System.Drawing.Bitmap ImgAlerting = CA.Properties.Resources.img_StatusRinging;
        internal static System.Drawing.Bitmap ImgHold = CA.Properties.Resources.imgCC_HoldCall;
        internal static System.Drawing.Bitmap ImgConf = CA.Properties.Resources.imgCC_MakeConference;
        internal static System.Drawing.Bitmap ImgDND = CA.Properties.Resources.img_StatusDND;
        internal static System.Drawing.Bitmap ImgPaging = CA.Properties.Resources.img_Paging;
        internal static System.Drawing.Bitmap ImgPagingBusy = CA.Properties.Resources.img_PagingBusy;
        internal static System.Drawing.Bitmap ImgMute = CA.Properties.Resources.mic1;

        /// <summary>
        /// CallControl Dock Constructor
        /// </summary>
        public CallControlDock()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Update CallId
        /// </summary>
        /// <param name="strOldcallID"></param>
        /// <param name="strNewCallID"></param>
        internal void UpdateCallID(string strOldcallID, string strNewCallID)
        {
            // The item and the id list are renamed together so lookups through either one keep
            // matching. An id in neither list throws.
            int iIndex = 0;
            if (lstCallID.Contains(strOldcallID))
            {
                iIndex = lstCallID.IndexOf(strOldcallID);
                lstCallItem[iIndex].CallID = strNewCallID;
                lstCallID[iIndex] = strNewCallID;
            }
            else if (lstPendingCallID.Contains(strOldcallID))
            {
                iIndex = lstPendingCallID.IndexOf(strOldcallID);
                lstpendingCallItem[iIndex].CallID = strNewCallID;
                lstPendingCallID[iIndex] = strNewCallID;
            }
            else
            {
                throw new Exception("Call ID not found.");
            }
        }

        /// <summary>
        /// Update Call Row
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="strEventCause"></param>
        internal void UpdateCallRow(DataRow dr, string strEventCause)
        {
            // Both priority checks below read the old state and event cause, so they must run
            // before those fields are overwritten further down.
            bool bIsDisplayPriorityChange = false;
            string strInvalidDialExtName = LanguageController.LanguageControllerMain.GetInstance.GetText("Dial is incorrect.");

            // An id in neither list throws, so a call must first be added through AddNewCallRow.
            string callID = dr[CDataBuffer.CAcqDataPrivateUserCall.id.ToString()].ToString();
            int iIndex = 0;
            CallItem wCallItem;

            if (lstCallID.Contains(callID))
            {
                iIndex = lstCallItem.FindIndex(delegate(CallItem list) { return list.CallID == callID; });
                wCallItem = lstCallItem[iIndex];
            }
            else if (lstPendingCallID.Contains(callID))
            {
                iIndex = lstpendingCallItem.FindIndex(delegate(CallItem list) { return list.CallID == callID; });
                wCallItem = lstpendingCallItem[iIndex];
            }
            else
            {
                throw new Exception("Call ID not found.");
            }

            // Determine if Display Priority is changed
            if (wCallItem.StrCallState != dr[CDataBuffer.CAcqDataPrivateUserCall.dcCallState.ToString()].ToString())
            {
                bIsDisplayPriorityChange = true;
            }

            // While a call is ringing in, the event cause alone decides between priority 3 for a
            // recall and 5 otherwise. A changed cause therefore needs repositioning even when the
            // state is the same.
            if ((wCallItem.StrCallState == "Incoming_Ringing") && (wCallItem.StrEventCause != strEventCause))
            {
                bIsDisplayPriorityChange = true;
            }

            // Update Info
            wCallItem.StrCallType = dr[CDataBuffer.CAcqDataPrivateUserCall.dcCallType.ToString()].ToString();
            wCallItem.StrCallState = dr[CDataBuffer.CAcqDataPrivateUserCall.dcCallState.ToString()].ToString();
            wCallItem.CallExtensionNum = dr[CDataBuffer.CAcqDataPrivateUserCall.dcCallExtension.ToString()].ToString();

            wCallItem.CallFor = dr[CDataBuffer.CAcqDataPrivateUserCall.dcCallfor.ToString()].ToString();

            // The direct-in name is kept only on external trunks; any other trunk text clears it.
            if (dr[CDataBuffer.CAcqDataPrivateUserCall.dcCallTrunkUsed.ToString()].ToString().Equals(CTypeDef.TrunkType.External.ToString()))
            {
                wCallItem.DirectIn = dr[CDataBuffer.CAcqDataPrivateUserCall.dcDDIName.ToString()].ToString();
            }
            else
            {
                wCallItem.DirectIn = string.Empty;
            }
            // Passing true asks for the CO line text, such as "3 (Main)", rather than the trunk
            // group number.
            wCallItem.OutsideLine = GetCOLineInfo(dr[CDataBuffer.CAcqDataPrivateUserCall.dcAssociatedDevice.ToString()].ToString(), true);
            wCallItem.StrExtraInfo = dr[CDataBuffer.CAcqDataPrivateUserCall.dcExtraInfo.ToString()].ToString();
            wCallItem.StrStartTime = dr[CDataBuffer.CAcqDataPrivateUserCall.dcCallStartTime.ToString()].ToString();

            // This is also copied to the control-wide bDeviceNo, so the last updated call decides
            // UpdateStartChat for every call.
            wCallItem.StrDeviceNo = IsFromICDGroup(dr[CDataBuffer.CAcqDataPrivateUserCall.dcLastRedirectDev.ToString()].ToString());
            bDeviceNo = wCallItem.StrDeviceNo;

            wCallItem.BIsHeld = dr[CDataBuffer.CAcqDataPrivateUserCall.dcIsHeld.ToString()].ToString();
            wCallItem.VMCallInfo = dr[CDataBuffer.CAcqDataPrivateUserCall.dcVMCallInfo.ToString()].ToString();
            wCallItem.BIsSVM = IsFromSVM(dr[CDataBuffer.CAcqDataPrivateUserCall.dcCallExtension.ToString()].ToString());
            string strCallType = dr[CDataBuffer.CAcqDataPrivateUserCall.dcCallType.ToString()].ToString(); ;
            // Kept in a field as well as on the item. strMapCallState below may differ from it.
            strCallState = dr[CDataBuffer.CAcqDataPrivateUserCall.dcCallState.ToString()].ToString();
            wCallItem.StrEventCause = strEventCause;

            int iFeatureNumber = 0;
            // A feature number that does not parse leaves the previous FeatureNo in place.
            // timer1_Tick treats feature 5 specially for COBusy.
            if (int.TryParse(dr[CDataBuffer.CAcqDataPrivateUserCall.dcFeatureNumber.ToString()].ToString(), out iFeatureNumber))
            {
                wCallItem.FeatureNo = iFeatureNumber;
            }

            // Update Timer
            wCallItem.stopTimer(CEnum.TimerName.hold_blinking);

            // HT201 Conference Pickup  
            if ((!string.IsNullOrEmpty(dr[CDataBuffer.CAcqDataPrivateUserCall.dcConfGroupNo.ToString()].ToString())) && (!dr[CDataBuffer.CAcqDataPrivateUserCall.dcConfGroupNo.ToString()].ToString().Trim().Equals("0")))
            {
                // Any conference group number other than empty or "0" replaces the CallFor text
                // set above with the group name.
                wCallItem.CallFor = dr[CDataBuffer.CAcqDataPrivateUserCall.dcConfGroupName.ToString()].ToString();
            }

            // FWk404 Use CTI Mode
            bool bIsInvalidDial = false;
            // The switch runs on this mapped state, while the item keeps the raw one in
            // StrCallState. A Busy or COBusy call matching the failed conference id is handled as
            // NotValid.
            string strMapCallState = strCallState;
            if (IsInvalidConf(callID, strCallState))
            {
                strMapCallState = "NotValid";
                bIsInvalidDial = true;
            }

            // An unknown state reaches default and throws after the item fields above have already
            // been overwritten. States listed at the end are accepted with no display change.
            switch (strMapCallState)
            {
                case CTypeDef.CSBCallState.DND:
                    {
                        wCallItem.UpdateCallStatus(CEnum.CallImageType.DND);
                        break;
                    }
                case CTypeDef.CSBCallState.Talking:
                    {
                        wCallItem.startTimer(CEnum.TimerName.duration);
                        wCallItem.UpdateCallStatus(CEnum.CallImageType.Connected);
                        break;
                    }
                case CTypeDef.CSBCallState.Busy:
                // COBusy is matched by its literal text, which equals
                // CTypeDef.CSBCallState.COBusy.
                case "COBusy":
                    // Only a plain Busy on an Other-type call to a paging group shows as paging
                    // busy. Everything else in this case counts as connected and runs the duration
                    // timer.
                    if ((strCallState == CTypeDef.CSBCallState.Busy) && (strCallType == CTypeDef.CallType.Other) && (IsPagingGroup(wCallItem.CallExtensionNum) != string.Empty))
                    {
                        wCallItem.UpdateCallStatus(CEnum.CallImageType.PagingBusy);                        
                    }
                    else
                    {
                        wCallItem.startTimer(CEnum.TimerName.duration);
                        wCallItem.UpdateCallStatus(CEnum.CallImageType.Connected);
                    }
                    break;
                case CTypeDef.CSBCallState.Incoming_Ringing:
                    {
                        // hold_blinking was stopped above for every state, so only this branch
                        // keeps it running.
                        wCallItem.startTimer(CEnum.TimerName.hold_blinking);
                        wCallItem.startTimer(CEnum.TimerName.duration);
                        wCallItem.UpdateCallStatus(CEnum.CallImageType.Alerting);
                        break;
                    }
                // Sensor and Ringing share handling. Paging group calls show as paging and start
                // the duration timer; the rest show as alerting without it.
                case CTypeDef.CSBCallState.Sensor:
                case CTypeDef.CSBCallState.Ringing:
                    {
                        if ((strCallType == CTypeDef.CallType.Other) && (IsPagingGroup(wCallItem.CallExtensionNum) != string.Empty))    // a paging group
                        {
                            wCallItem.UpdateCallStatus(CEnum.CallImageType.Paging);
                            wCallItem.startTimer(CEnum.TimerName.duration);
                        }
                        else
                        {
                            wCallItem.UpdateCallStatus(CEnum.CallImageType.Alerting);
                        }
                        break;
                    }
                case CTypeDef.CSBCallState.Hold:
                    {
                        wCallItem.UpdateCallStatus(CEnum.CallImageType.Hold);
                        break;
                    }
                case "NotValid":
                    {
                        // UpdateCallName skips calls that IsInvalidConf matches, so the displayed
                        // name is also set directly at the end of this method.
                        UpdateCallName(callID, strInvalidDialExtName);
                        wCallItem.BIsInvalidDial = true;
                        wCallItem.UpdateCallStatus(CEnum.CallImageType.Connected, bIsInvalidDial);
                        break;
                    }
                case CTypeDef.CSBCallState.Conferenced:
                    {
                        wCallItem.startTimer(CEnum.TimerName.duration);
                        wCallItem.UpdateCallStatus(CEnum.CallImageType.Conference);
                        break;
                    }
                // default sits before the last labels only in the text. C# matches by value, so
                // those states still take the empty branch.
                default:
                    throw new Exception("Invalid call status");
                case CTypeDef.CSBCallState.OffHook:
                case CTypeDef.CSBCallState.Broadcasting:
                case CTypeDef.CSBCallState.Unconferenced:
                case CTypeDef.CSBCallState.Disconnected:
                case CTypeDef.CSBCallState.Idle:
                    {
                        break;
                    }
            }

            // Update pending items display priority
            if (bIsDisplayPriorityChange)
            {
                // Repositioning removes and reinserts the item, which can demote the last visible
                // row or promote the first pending call.
                CheckAndDisplayCallItem(wCallItem, CEnum.UpdatePositionType.Update);
            }

            // Refresh opened item
            if (CurrentExpandItem == wCallItem)
            {
                // Re-applies the expanded mode to match the new state. timer1_Tick needs
                // CurrentExpandItem set, which holds here because it equals wCallItem.
                timer1_Tick(this, new EventArgs());
            }
            // CallOption gets the mapped state. For an invalid conference it shows NotValid, while
            // StrCallState keeps Busy or COBusy.
            wCallItem.CallOption = strMapCallState;
            if (bIsInvalidDial)
            {
                // This runs after repositioning and the refresh, so these cleared fields are what
                // stays on the item.
                wCallItem.CallName = LanguageController.LanguageControllerMain.GetInstance.GetText("Dial is incorrect.");
                wCallItem.CallExtensionNum = "";
                wCallItem.DirectIn = "";
                wCallItem.CallFor = "";
                wCallItem.OutsideLine = "";
            }
        }

        /// <summary>
        /// Update TwoWayRecord Status
        /// </summary>
        /// <param name="callID"></param>
        /// <param name="bEnableRecord"></param>
        internal void UpdateTwoWayRecord(string callID, bool bEnableRecord)
        {
            int iIndex = 0;           

            if (lstCallID.Contains(callID))
            {
                // get ID
                iIndex = lstCallItem.FindIndex(delegate(CallItem list) { return list.CallID == callID; });
                // The flag is stored whether the call is visible or pending; unknown ids throw.
                lstCallItem[iIndex].bEnableVMRecord = bEnableRecord;                
            }
            // Pending Call
            else if (lstPendingCallID.Contains(callID))
            {
                // get ID
                iIndex = lstpendingCallItem.FindIndex(delegate(CallItem list) { return list.CallID == callID; });
                lstpendingCallItem[iIndex].bEnableVMRecord = bEnableRecord;                
            }
            // invalid call
            else
            {
                throw new Exception("Call ID not found.");
            }
        }        

        /// <summary>
        /// Update Conference Initiator
        /// </summary>
        /// <param name="strCallID"></param>
        /// <param name="strExtnum"></param>
        internal void UpdateConfInitiator(string strCallID, string strExtnum)
        {
            int iIndex = 0;
            if (lstCallID.Contains(strCallID))
            {
                iIndex = lstCallItem.FindIndex(delegate(CallItem list) { return list.CallID == strCallID; });
                // For visible calls the flag is set only when the initiator is this console's own
                // extension and the port is neither VPhone nor CTI. It is never cleared here.
                if (CData.strExt.Equals(strExtnum) &&
                    ((CData.Port_Type != CData.PortType.VPhone) && (CData.Port_Type != CData.PortType.CTI)))
                {
                    lstCallItem[iIndex].bEnableMakeConference = true;
                }
            }
            // Pending Call
            else if (lstPendingCallID.Contains(strCallID))
            {
                iIndex = lstpendingCallItem.FindIndex(delegate(CallItem list) { return list.CallID == strCallID; });
                // Pending calls get the flag without the extension and port checks.
                lstpendingCallItem[iIndex].bEnableMakeConference = true;
            }
            // invalid call
            else
            {
                throw new Exception("Call ID not found.");
            }
        }

        /// <summary>
        /// Update Call Name
        /// </summary>
        /// <param name="callID"></param>
        /// <param name="strExtName"></param>
        internal void UpdateCallName(string callID, string strExtName)
        {
            int iIndex = 0;
            if (lstCallID.Contains(callID))
            {
                iIndex = lstCallItem.FindIndex(delegate(CallItem list) { return list.CallID == callID; });
                // There is no rename while the call is a failed conference in Busy or COBusy. Once
                // a call is flagged as an invalid dial, its name changes only after the state has
                // left NotValid.
                if (!IsInvalidConf(callID, lstCallItem[iIndex].StrCallState))
                {
                    // FWk 232 #15 Not Update CallName yet
                    if (!lstCallItem[iIndex].BIsInvalidDial)  // No flag
                    {
                        lstCallItem[iIndex].CallName = strExtName;
                    }
                    // invalid dial flag & state have change
                    else if (lstCallItem[iIndex].BIsInvalidDial && (lstCallItem[iIndex].StrCallState != "NotValid"))
                    {
                        // update name
                        lstCallItem[iIndex].CallName = strExtName;
                    }
                }
            }
            // Pending Call
            else if (lstPendingCallID.Contains(callID))
            {
                // Same rules as for visible calls.
                iIndex = lstpendingCallItem.FindIndex(delegate(CallItem list) { return list.CallID == callID; });
                if (!IsInvalidConf(callID, lstpendingCallItem[iIndex].StrCallState))
                {
                    // FWk 232 #15 Not Update CallName yet
                    if (!lstpendingCallItem[iIndex].BIsInvalidDial) // No flag
                    {
                        lstpendingCallItem[iIndex].CallName = strExtName;
                    }
                    // invalid dial flag & state have change
                    else if (lstpendingCallItem[iIndex].BIsInvalidDial && (lstpendingCallItem[iIndex].StrCallState != "NotValid"))
                    {
                        lstpendingCallItem[iIndex].CallName = strExtName;
                    }
                }
            }
            // invalid call
            else
            {
                throw new Exception("Call ID not found.");
            }
        }

        /// <summary>
        /// Update Hold Call
        /// </summary>
        /// <param name="callID"></param>
        /// <param name="bEnableRetrieve"></param>
        internal void UpdateHoldCall(string callID, bool bEnableRetrieve)
        {
            int iIndex = 0;

            // Current Call
            if (lstCallID.Contains(callID))
            {
                // get ID
                iIndex = lstCallItem.FindIndex(delegate(CallItem list) { return list.CallID == callID; });
                // Retrieve is only stored for held calls; any other state throws.
                if (lstCallItem[iIndex].StrCallState == CTypeDef.CSBCallState.Hold)
                {
                    lstCallItem[iIndex].bEnableRetrieve = bEnableRetrieve;
                }
                else
                {
                    throw new Exception("Incorrect call state.");
                }
            }
            // Pending Call
            else if (lstPendingCallID.Contains(callID))
            {
                // get ID
                iIndex = lstpendingCallItem.FindIndex(delegate(CallItem list) { return list.CallID == callID; });
                if (lstpendingCallItem[iIndex].StrCallState == CTypeDef.CSBCallState.Hold)
                {
                    lstpendingCallItem[iIndex].bEnableRetrieve = bEnableRetrieve;
                }
                else
                {
                    throw new Exception("Incorrect call state.");
                }
            }
            // invalid call
            else
            {
                throw new Exception("Call ID not found.");
            }
        }

        /// <summary>
        /// Update Transfer Call
        /// </summary>
        /// <param name="callID"></param>
        /// <param name="bEnableTransfer"></param>
        internal void UpdateTransferCall(string callID, bool bEnableTransfer)
        {
            // FT and OneCell ports never enable transfer unless the UT hold type is
            // TransferHoldByCA.
            int iIndex = 0;
            //FWk#154 FT and One-cell use UT Hold, then not allow transfer. Use CTI to trigger, then allow.
            bEnableTransfer = ((CDataBuffer.Port_Type == CDataStrucMain.PortType.FT) || (CDataBuffer.Port_Type == CDataStrucMain.PortType.OneCell)) && !CClsCallControl.GetCallControlInstance().CheckUTHoldType(Main.CEnum.UTHoldType.TransferHoldByCA)
                          ? false : bEnableTransfer;

            // Current Call
            if (lstCallID.Contains(callID))
            {
                // get ID
                iIndex = lstCallItem.FindIndex(delegate(CallItem list) { return list.CallID == callID; });
                // Transfer is stored only for talking calls; any other state throws.
                if (lstCallItem[iIndex].StrCallState == CTypeDef.CSBCallState.Talking)
                {
                    lstCallItem[iIndex].bEnableTransferCall = bEnableTransfer;
                }
                else
                {
                    throw new Exception("Incorrect call state.");
                }
            }
            // Pending Call
            else if (lstPendingCallID.Contains(callID))
            {
                // get ID
                iIndex = lstpendingCallItem.FindIndex(delegate(CallItem list) { return list.CallID == callID; });
                if (lstpendingCallItem[iIndex].StrCallState == CTypeDef.CSBCallState.Talking)
                {
                    lstpendingCallItem[iIndex].bEnableTransferCall = bEnableTransfer;
                }
                else
                {
                    throw new Exception("Incorrect call state.");
                }
            }
            // invalid call
            else
            {
                throw new Exception("Call ID not found.");
            }
        }

        /// <summary>
        /// Update SplitCall Status
        /// </summary>
        /// <param name="callID"></param>
        /// <param name="bEnableSplit"></param>
        internal void UpdateSplitCall(string callID, bool bEnableSplit)
        {
            int iIndex = 0;
            // CheckUTSupport may turn the requested flag off. The result, not the argument, is
            // what gets stored.
            bEnableSplit = CClsCallControl.CheckUTSupport(bEnableSplit);

            // Current Call
            if (lstCallID.Contains(callID))
            {
                // get ID
                iIndex = lstCallItem.FindIndex(delegate(CallItem list) { return list.CallID == callID; });
                // Split is stored only for talking calls; any other state throws.
                if (lstCallItem[iIndex].StrCallState == CTypeDef.CSBCallState.Talking)
                {
                    lstCallItem[iIndex].bEnableSplitCall = bEnableSplit;
                }
                else
                {
                    throw new Exception("Incorrect call state.");
                }
            }
            // Pending Call
            else if (lstPendingCallID.Contains(callID))
            {
                // get ID
                iIndex = lstpendingCallItem.FindIndex(delegate(CallItem list) { return list.CallID == callID; });
                if (lstpendingCallItem[iIndex].StrCallState == CTypeDef.CSBCallState.Talking)
                {
                    lstpendingCallItem[iIndex].bEnableSplitCall = bEnableSplit;
                }
                else
                {
                    throw new Exception("Incorrect call state.");
                }
            }
            // invalid call
            else
            {
                throw new Exception("Call ID not found.");
            }
        }

        /// <summary>
        /// Update StartChat Status by CC.
        /// </summary>
        /// <param name="callID"></param>
        /// <param name="bEnableStartChat"></param>
        internal void UpdateStartChat(string callID, bool bEnableStartChat)
        {
            // A true bDeviceNo from the last UpdateCallRow forces chat off for this call.
            int iIndex = 0; 
           
            //FWk404 As At CC side, StartChat need enble after CC using onCallProceedingTime
            if (!bDeviceNo.Equals(false))
            {
                bEnableStartChat = false;
            }

            if (lstCallID.Contains(callID))
            {
                // get ID
                iIndex = lstCallItem.FindIndex(delegate(CallItem list) { return list.CallID == callID; });
                // The two chat flags are exclusive. An incoming ringing call gets the incoming
                // variant and any other state gets the normal one, and the other flag is cleared.
                if (lstCallItem[iIndex].StrCallState.Equals(CTypeDef.CSBCallState.Incoming_Ringing))
                {
                    lstCallItem[iIndex].bEnableIncomingStartChat = bEnableStartChat;
                    lstCallItem[iIndex].bEnableStartChat = false;
                }
                else
                {
                    lstCallItem[iIndex].bEnableStartChat = bEnableStartChat;
                    lstCallItem[iIndex].bEnableIncomingStartChat = false;
                }
            }
            // Pending Call
            else if (lstPendingCallID.Contains(callID))
            {
                // get ID
                iIndex = lstpendingCallItem.FindIndex(delegate(CallItem list) { return list.CallID == callID; });
                if (lstpendingCallItem[iIndex].StrCallState.Equals(CTypeDef.CSBCallState.Incoming_Ringing))
                {
                    lstpendingCallItem[iIndex].bEnableIncomingStartChat = bEnableStartChat;
                    lstpendingCallItem[iIndex].bEnableStartChat = false;
                }
                else
                {
                    lstpendingCallItem[iIndex].bEnableStartChat = bEnableStartChat;
                    lstpendingCallItem[iIndex].bEnableIncomingStartChat = false;
                }
            }
            // invalid call
            else
            {
                throw new Exception("Call ID not found.");
            }

            //FWk404 As At CC side, StartChat need enble after CC using onCallProceedingTime
            if ((bEnableStartChat) && (CurrentExpandItem.StrCallState == CTypeDef.CSBCallState.Ringing))
            {
                // Only a Ringing expanded call changes bStartChatEnable; in other states it keeps
                // its value. CurrentExpandItem must not be null here or in timer1_Tick below.
                bStartChatEnable = true;
            }
            else if ((!bEnableStartChat) && (CurrentExpandItem.StrCallState == CTypeDef.CSBCallState.Ringing))
            {
                bStartChatEnable = false;
            }
            timer1_Tick(this, new EventArgs());
        }

        /// <summary>
        /// Update CallFor Label
        /// </summary>
        /// <param name="callID"></param>
        /// <param name="strName"></param>
        internal void UpdateCallFor(string callID, string strName)
        {
            // Unlike the other updates, an id in neither list is ignored rather than throwing.
            int iIndex = 0;
            // Current Call
            if (lstCallID.Contains(callID))
            {
                // get ID
                iIndex = lstCallItem.FindIndex(delegate(CallItem list) { return list.CallID == callID; });
                // FWk 232 #15 Not Update CallName yet
                if (!lstCallItem[iIndex].BIsInvalidDial)
                {
                    // Same invalid-dial rule as UpdateCallName, but without the failed conference
                    // check.
                    lstCallItem[iIndex].CallFor = strName;
                }
                // invalid dial flag & state have change
                else if (lstCallItem[iIndex].BIsInvalidDial && (lstCallItem[iIndex].StrCallState != "NotValid"))
                {
                    lstCallItem[iIndex].CallFor = strName;
                }
            }
            // Pending Call
            else if (lstPendingCallID.Contains(callID))
            {
                // get ID
                iIndex = lstpendingCallItem.FindIndex(delegate(CallItem list) { return list.CallID == callID; });
                // FWk 232 #15 Not Update CallName yet
                if (!lstpendingCallItem[iIndex].BIsInvalidDial)
                {
                    lstpendingCallItem[iIndex].CallFor = strName;
                }
                else if (lstpendingCallItem[iIndex].BIsInvalidDial && (lstpendingCallItem[iIndex].StrCallState != "NotValid"))
                {
                    lstpendingCallItem[iIndex].CallFor = strName;
                }
            }
        }

        /// <summary>
        /// Update Conf Group
        /// </summary>
        /// <param name="callID"></param>
        /// <param name="flowStatus"></param>
        internal void UpdateConfGroupFlowStatus(string callID, CDataStrucMain.ConfFlowStatus flowStatus)
        {
            // Unknown ids are ignored. Flow statuses other than All, Mute and Hold leave the icon
            // as it is.
            int iIndex = 0;
            // Current Call
            if (lstCallID.Contains(callID))
            {
                // get ID
                iIndex = lstCallItem.FindIndex(delegate(CallItem list) { return list.CallID == callID; });
                CallItem Itemdata = lstCallItem[iIndex];
                switch (flowStatus)
                {
                    case CDataStrucMain.ConfFlowStatus.All:
                        Itemdata.UpdateCallStatus(CEnum.CallImageType.Conference);
                        break;
                    case CDataStrucMain.ConfFlowStatus.Mute:
                        Itemdata.UpdateCallStatus(CEnum.CallImageType.Mute);
                        break;
                    case CDataStrucMain.ConfFlowStatus.Hold:
                        Itemdata.UpdateCallStatus(CEnum.CallImageType.Hold);
                        break;
                    default:
                        break;
                }
            }
            // Pending Call
            else if (lstPendingCallID.Contains(callID))
            {
                // get ID
                iIndex = lstpendingCallItem.FindIndex(delegate(CallItem list) { return list.CallID == callID; });
                CallItem Itemdata = lstpendingCallItem[iIndex];
                switch (flowStatus)
                {
                    case CDataStrucMain.ConfFlowStatus.All:
                        Itemdata.UpdateCallStatus(CEnum.CallImageType.Conference);
                        break;
                    case CDataStrucMain.ConfFlowStatus.Mute:
                        Itemdata.UpdateCallStatus(CEnum.CallImageType.Mute);
                        break;
                    case CDataStrucMain.ConfFlowStatus.Hold:
                        Itemdata.UpdateCallStatus(CEnum.CallImageType.Hold);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Removes call row.
        /// </summary>
        /// <param name="callID"></param>
        internal void RemoveCallRow(string callID)
        {
            // The default removal also closes and disposes the item.
            RemoveCallRow(callID, true);
        }

        /// <summary>
        /// Remove a call.
        /// </summary>
        /// <param name="callID"></param>
        internal void RemoveCallRow(string callID, bool bIsDispose)
        {
            // Removing any call resets the chat flag that UpdateStartChat sets for a ringing call.
            bool bIsCloseExpandItem = false;
            // FWk404 Use CTI
            bStartChatEnable = false;           
            int iIndex = 0;
            int iIndexCallList = 0;

            if (lstCallID.Contains(callID))
            {
                iIndexCallList = lstCallID.IndexOf(callID);
                iIndex = lstCallItem.FindIndex(delegate(CallItem list) { return list.CallID == callID; });

                if (lstCallItem[iIndex] == CurrentExpandItem)
                {
                    bIsCloseExpandItem = true;
                }

                // The control index equals the list index because both lists and the table are
                // kept in the same order.
                tblpCallItem.Controls.RemoveAt(iIndex);

                // CheckAndDisplayCallItem passes false because it inserts the same instance again.
                if (bIsDispose)
                {
                    lstCallItem[iIndex].FormClosed();
                    lstCallItem[iIndex].Dispose();
                }
                 // Remove item
                lstCallItem.RemoveAt(iIndex);
                lstCallID.RemoveAt(iIndexCallList);
            }
            else if (lstPendingCallID.Contains(callID))
            {
                iIndexCallList = lstPendingCallID.IndexOf(callID);
                iIndex = lstpendingCallItem.FindIndex(delegate(CallItem list) { return list.CallID == callID; });
                // Pending items are disposed whatever bIsDispose says. They have no control in the
                // table to remove.
                lstpendingCallItem[iIndex].Dispose();

                lstpendingCallItem.RemoveAt(iIndex);
                lstPendingCallID.RemoveAt(iIndexCallList);
            }
            // invalid call
            else
            {
                throw new Exception("Call ID not found.");
            }

            // Update List
            if (lstCallItem.Count < MAXIMUM_CALL_ROW && lstpendingCallItem.Count > 0)
            {
                CallItem NewItem = lstpendingCallItem[0];
                lstCallItem.Add(NewItem);
                lstCallID.Add(lstPendingCallID[0]);
                tblpCallItem.Controls.Add(NewItem);
                lstpendingCallItem.RemoveAt(0);
                lstPendingCallID.RemoveAt(0);
            }

            // Update Focus
            if (lstCallItem.Count == 1 && CurrentExpandItem != lstCallItem[0])
            {
                // With a single visible call left, that call is always expanded.
                newCallItem_ChangeMode(lstCallItem[0], new EventArgs());
            }
            // If the expanded call was the one removed, expansion moves to the top row.
            if (bIsCloseExpandItem == true && lstCallItem.Count > 0 && CurrentExpandItem != lstCallItem[0])
            {
                newCallItem_ChangeMode(lstCallItem[0], new EventArgs());
            }

            if (lstCallItem.Count == 0)
            {
                // No visible calls means nothing is expanded. timer1_Tick and UpdateStartChat must
                // not run in this state.
                CurrentExpandItem = null;
            }
        }

        /// <summary>
        /// Addd a new call row
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="strEventCause"></param>
        internal void AddNewCallRow(DataRow dr, string strEventCause)
        {
            // Check if item already exist. If yes, Update instead.
            if (isCallItemExist(dr[CDataBuffer.CAcqDataPrivateUserCall.id.ToString()].ToString()))
            {
                // A duplicate id is handled as an update, so adding never creates two items for
                // one call.
                UpdateCallRow(dr, strEventCause);
                return;
            }

            // Set defaults
            CallItem newCallItem = new CallItem();

            //Subscribe to events
            newCallItem.ChangeMode += new EventHandler(newCallItem_ChangeMode);           
            // Button clicks and drags are forwarded unchanged to this control's own subscribers.
            newCallItem.buttonClicked_Event += new EventHandler<EventArgs<string, string>>(newCallItem_buttonClicked_Event);
            // FWk404 Users CTI
            newCallItem.updateSplitCallButton_Event += new EventHandler(newCallItem_updateSplitCallButton_Event);
            newCallItem.DoDragDrop_Event += new EventHandler<EventArgs<string>>(newCallItem_DoDragDrop_Event);
            //FWk218 set Callfor label focus at box console, focus,then callfor label not focus
            newCallItem.GotFocus += new EventHandler(newCallItem_GotFocus);

            CallItem newItem = newCallItem;
            newItem.CallID = dr[CDataBuffer.CAcqDataPrivateUserCall.id.ToString()].ToString();
            newItem.VMCallInfo = dr[CDataBuffer.CAcqDataPrivateUserCall.dcVMCallInfo.ToString()].ToString();
            newItem.BIsSVM = IsFromSVM(dr[CDataBuffer.CAcqDataPrivateUserCall.dcCallExtension.ToString()].ToString());
            // State and event cause are set before CheckAndDisplayCallItem because they decide the
            // display priority.
            newItem.StrCallState = dr[CDataBuffer.CAcqDataPrivateUserCall.dcCallState.ToString()].ToString();
            newItem.StrEventCause = strEventCause;

            // FWk 232 #14 Set Array of CallItem
            newCallItem.CallItem_ChangeMode += new EventHandler<EventArgs<CData.ConsoleMovement>>(newCallItem_CallItem_ChangeMode);

            // First call ,TabStop True
            if (lstCallItem.Count == 0)
            {
                // Only the first item takes a tab stop; later items are reached through the
                // movement handler.
                newItem.TabStop = true;
            }
            else
            {
                //After first call ,TabStop False
                newItem.TabStop = false;
            }
            // HT201 CP4.2 Conference Pickup
            int iConfGroupNo = 0;
            // A group number that does not parse stays 0, which timer1_Tick reads as no conference
            // group.
            int.TryParse(dr[CDataBuffer.CAcqDataPrivateUserCall.dcConfGroupNo.ToString()].ToString(), out iConfGroupNo);
            newItem.ConfGroupNo = iConfGroupNo;
            newItem.CallFor = dr[CDataBuffer.CAcqDataPrivateUserCall.dcConfGroupName.ToString()].ToString();
            CheckAndDisplayCallItem(newCallItem, CEnum.UpdatePositionType.New);
        }

        /// <summary>
        /// Check And Display Call Item
        /// </summary>
        /// <param name="newCallItem"></param>
        /// <param name="type"></param>
        private void CheckAndDisplayCallItem(CallItem newCallItem, CEnum.UpdatePositionType type)
        {
            // If type = Update, remove it from list
            if (type == CEnum.UpdatePositionType.Update)
            {
                // An update first takes the item out so it can be placed again by its new
                // priority. RemoveCallRow may pull the first pending call up into the freed row.
                if (lstCallID.Contains(newCallItem.CallID))
                {
                    // Remove item from current items
                    RemoveCallRow(newCallItem.CallID, false);

                    // Set Minimised since its removed from current items
                    newCallItem.Mode(CEnum.CallItemMode.CompactMode);
                }
                else if (lstPendingCallID.Contains(newCallItem.CallID))
                {
                    // Just remove from list
                    lstPendingCallID.Remove(newCallItem.CallID);
                    // The pending entry is dropped directly, since it has no control in the table.
                    lstpendingCallItem.Remove(newCallItem);
                }
                else
                {
                    throw new Exception("CheckAndDisplayCallItem - Invalid newCallItem");
                }
            }

            // Set Display Priority
            switch (newCallItem.StrCallState)
            {
                // Priority rank, where lower sorts higher. 1 is talking or conference; 2 is busy,
                // ringing, DND or NotValid; 3 is a recall ringing in; 4 is hold; 5 is any other
                // incoming ringing call and any unlisted state.
                case CTypeDef.CSBCallState.Talking:
                case "Conferenced":
                    newCallItem.DisplayPriority = 1;
                    break;
                case CTypeDef.CSBCallState.DND:
                case CTypeDef.CSBCallState.Busy:
                case "COBusy":
                case CTypeDef.CSBCallState.Ringing:
                case "NotValid":
                    newCallItem.DisplayPriority = 2;
                    break;
                case CTypeDef.CSBCallState.Incoming_Ringing:
                    // The exact cause text "EventCause_recall" lifts an incoming ringing call
                    // above held calls.
                    if (newCallItem.StrEventCause == "EventCause_recall")
                    {
                        newCallItem.DisplayPriority = 3;
                    }
                    else
                    {
                        newCallItem.DisplayPriority = 5;
                    }
                    break;
                case CTypeDef.CSBCallState.Hold:
                    newCallItem.DisplayPriority = 4;
                    break;
                default:
                    CDebugLog.writeInfo("CheckAndDisplayCallItem - Unrecognised callstate - CallID: " + newCallItem.CallID);
                    newCallItem.DisplayPriority = 5;
                    break;
            }
            // Get Position and insert into List
            int iPosition = GetItemPosition(newCallItem);
            bool bIsExpandItemRemoved = false;
            // Positions up to 10 go to the visible list; larger ones are pending slots carrying
            // the offset of 11.
            if (iPosition <= MAXIMUM_CALL_ROW)
            {
                // Remove last item
                if (lstCallItem.Count == MAXIMUM_CALL_ROW)
                {
                    // The displaced last row is collapsed and becomes the first pending call,
                    // ahead of calls already waiting.
                    lstCallItem[OFFSET_MAX_CALL_ROW].Mode(CEnum.CallItemMode.CompactMode);
                    
                    // Move last call to pending list
                    if (lstpendingCallItem.Count > 0)
                    {
                        lstpendingCallItem.Insert(0, lstCallItem[OFFSET_MAX_CALL_ROW]);
                        lstPendingCallID.Insert(0, lstCallID[OFFSET_MAX_CALL_ROW]);
                    }
                    else
                    {
                        lstpendingCallItem.Add(lstCallItem[OFFSET_MAX_CALL_ROW]);
                        lstPendingCallID.Add(lstCallID[OFFSET_MAX_CALL_ROW]);
                    }

                    // Remove from current list and tblp
                    tblpCallItem.Controls.RemoveAt(OFFSET_MAX_CALL_ROW);
                    // This is checked before RemoveAt, while the index still points at the
                    // displaced item.
                    if (lstCallItem[OFFSET_MAX_CALL_ROW] == CurrentExpandItem)
                    {
                        bIsExpandItemRemoved = true;
                    }
                    lstCallItem.RemoveAt(OFFSET_MAX_CALL_ROW);
                    lstCallID.RemoveAt(OFFSET_MAX_CALL_ROW);                    
                }

                // Insert item to list
                lstCallItem.Insert(iPosition, newCallItem);
                lstCallID.Insert(iPosition, newCallItem.CallID);

                // Insert item to control at iPosition
                tblpCallItem.SuspendLayout();

                // Restore Mode if type = update
                if (type == CEnum.UpdatePositionType.Update)
                {
                    // An item moved within the visible list gets back the mode it had before it
                    // was set compact above.
                    newCallItem.Mode(newCallItem.CurrentMode);
                }
                tblpCallItem.Controls.Add(newCallItem);
                // Controls.Add appends, so SetChildIndex moves the control to keep the table order
                // matching lstCallItem.
                tblpCallItem.Controls.SetChildIndex(newCallItem, iPosition);
                tblpCallItem.ResumeLayout();
            }
            else
            {
                // Subtracting the offset gives the pending index; for example, position 13 inserts
                // at pending index 2.
                lstpendingCallItem.Insert(iPosition - OFFSET_PENDING_LIST, newCallItem);
                lstPendingCallID.Insert(iPosition - OFFSET_PENDING_LIST, newCallItem.CallID);
            }

            // Passing whether the expanded call was demoted lets focus move back to a visible row.
            UpdateFocusCallItem(newCallItem, bIsExpandItemRemoved);

            // Logs the full order of both lists after every placement.
            CDebugLog.writeInfo("[*** NEW ITEM ***] CallID: " + newCallItem.CallID + " Position: " + iPosition);
            foreach (CallItem wCallItem in lstCallItem)
            {
                CDebugLog.writeInfo("[*** CURRENT CALL ITEMS ***] CallID: " + wCallItem.CallID +
                                              " Priority: " + wCallItem.DisplayPriority.ToString() +
                                              " CallState: " + wCallItem.StrCallState +
                                              " EventCause: " + wCallItem.StrEventCause +
                                              " StartTime: " + wCallItem.StrStartTime +
                                              " ChildIndex: " + tblpCallItem.Controls.GetChildIndex(wCallItem).ToString());
            }
            foreach (CallItem wpCallItem in lstpendingCallItem)
            {
                CDebugLog.writeInfo("[*** PENDING CALL ITEMS ***] CallID: " + wpCallItem.CallID +
                                              " Priority: " + wpCallItem.DisplayPriority.ToString() +
                                              " CallState: " + wpCallItem.StrCallState +
                                              " EventCause: " + wpCallItem.StrEventCause +
                                              " StartTime: " + wpCallItem.StrStartTime);
            }
        }

        /// <summary>
        /// Update FocusCal Item
        /// </summary>
        /// <param name="newCallItem"></param>
        /// <param name="bIsMoveFromCurrentList"></param>
        private void UpdateFocusCallItem(CallItem newCallItem, bool bIsMoveFromCurrentList)
        {
            // Decides which call is expanded after a placement. Each path either calls
            // newCallItem_ChangeMode or leaves the expansion as it was.
            if (lstCallItem.Count == 1)
            {
                // minimum 1 item, so focus on the first
                newCallItem_ChangeMode(newCallItem, new EventArgs());
            }
            else if (lstCallItem.Contains(newCallItem))
            {
                if ((CurrentExpandItem != null) && (newCallItem != CurrentExpandItem))
                {
                    // A lower number is a higher priority, so a more urgent new call takes the
                    // expansion.
                    if (CurrentExpandItem.DisplayPriority > newCallItem.DisplayPriority)
                    {
                        newCallItem_ChangeMode(newCallItem, new EventArgs());
                    }
                    else if ((CurrentExpandItem.DisplayPriority == newCallItem.DisplayPriority) && (newCallItem.StrCallState == CTypeDef.CSBCallState.Hold))
                    {
                        // Set focus on current "hold" call
                        foreach (CallItem wCallItem in lstCallItem)
                        {
                            // On a tie in the hold rank, the first held call in list order is
                            // expanded. Held calls are sorted by start time, so that is the
                            // earliest one.
                            if (wCallItem.StrCallState == CTypeDef.CSBCallState.Hold)
                            {
                                newCallItem_ChangeMode(wCallItem, new EventArgs());
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // With no expanded call, or when the new call is already the expanded one, the
                    // top row is expanded.
                    newCallItem_ChangeMode(lstCallItem[0], new EventArgs());
                }
            }
            else if (lstpendingCallItem.Contains(newCallItem))
            {
                // Its in pending call items, so set newCallItem compact
                newCallItem.Mode(CEnum.CallItemMode.CompactMode);

                // If this item is removed from the viewable list,
                // set a viewable call as current
                if (bIsMoveFromCurrentList)
                {
                    if (lstCallItem.Count > 0)
                    {
                        newCallItem_ChangeMode(lstCallItem[0], new EventArgs());
                    }
                    else
                    {
                        // Reached when a call was demoted to pending while no visible rows remain.
                        throw new Exception("Pending List contain items with Current list empty");
                    }
                }
            }
            else
            {
                throw new Exception("UpdateFocusCallItem - Invalid newCallItem");
            }
        }

        /// <summary>
        /// Get Position of Call
        /// </summary>
        /// <param name="newCallItem"></param>
        /// <returns></returns>
        private int GetItemPosition(CallItem newCallItem)
        {
            // Check if list has any member
            if ((lstCallItem.Count == 0) ||
                (newCallItem.DisplayPriority == 1))
            {
                // Priority 1 always goes on top, so the newest talking or conference call comes
                // first.
                return 0;
            }

            // Check current list
            foreach (CallItem wCallItem in lstCallItem)
            {
                // The first visible call with a larger number marks the insert point. Calls of
                // equal priority are passed over, placing the new call after them. The exception
                // is a held call, which goes before any held call that started later.
                if (newCallItem.DisplayPriority == wCallItem.DisplayPriority)
                {
                    if (newCallItem.StrCallState == CTypeDef.CSBCallState.Hold)
                    {
                        DateTime dNewCallItem, dCallItem;

                        // Start times are read with DateTime.Parse under the current culture; text
                        // that does not parse throws FormatException.
                        dNewCallItem = DateTime.Parse(newCallItem.StrStartTime);
                        dCallItem = DateTime.Parse(wCallItem.StrStartTime);

                        if (DateTime.Compare(dNewCallItem, dCallItem) < 0)
                        {
                            return lstCallItem.IndexOf(wCallItem);
                        }
                    }
                    continue;
                }
                else if (newCallItem.DisplayPriority < wCallItem.DisplayPriority)
                {
                    return lstCallItem.IndexOf(wCallItem);
                }
                else
                {
                    continue;
                }
            }

            // Check whether current list not exceed
            // 10 call items
            if ((lstCallItem.Count < MAXIMUM_CALL_ROW))
            {
                // When no visible call ranks lower and there is room, the call is appended as the
                // last row.
                return lstCallItem.Count;
            }

            // Check pending list
            foreach (CallItem wCallItem in lstpendingCallItem)
            {
                if (newCallItem.DisplayPriority == wCallItem.DisplayPriority)
                {
                    if (newCallItem.StrCallState == CTypeDef.CSBCallState.Hold)
                    {
                        DateTime dNewCallItem, dCallItem;
                        
                        dNewCallItem = DateTime.Parse(newCallItem.StrStartTime);
                        dCallItem = DateTime.Parse(wCallItem.StrStartTime);

                        if (DateTime.Compare(dNewCallItem, dCallItem) < 0)
                        {
                            // Pending slots are returned with the offset of 11; for example,
                            // pending index 0 comes back as 11.
                            return lstpendingCallItem.IndexOf(wCallItem) + OFFSET_PENDING_LIST;
                        }
                    }
                    continue;
                }
                else if (newCallItem.DisplayPriority < wCallItem.DisplayPriority)
                {
                    return lstpendingCallItem.IndexOf(wCallItem) + OFFSET_PENDING_LIST;
                }
                else
                {
                    continue;
                }
            }
            // The call ranks after every pending call, so this is one past the last pending index,
            // plus 11.
            return (lstpendingCallItem.Count + OFFSET_PENDING_LIST);
        }


        /// <summary>
        /// Is Exist Hold Pending
        /// </summary>
        /// <returns></returns>
        internal bool isExistHoldPending()
        {
            foreach (CallItem wCallItem in lstCallItem)
            {
                // A consultation hold in either list counts. The result drives the split button
                // and a ringing-mode branch in timer1_Tick.
                if (wCallItem.StrExtraInfo == CEnum.HoldType.Consultation.ToString())
                {
                    return true;
                }
            }
            foreach (CallItem wCallItem in lstpendingCallItem)
            {
                if (wCallItem.StrExtraInfo == CEnum.HoldType.Consultation.ToString())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks if call item exist.
        /// </summary>
        /// <param name="callID"></param>
        /// <returns></returns>
        internal bool isCallItemExist(string callID)
        {
            foreach (CallItem wCallItem in lstCallItem)
            {
                if (wCallItem.CallID == callID)
                {
                    return true;
                }
            }
            foreach (CallItem wCallItem in lstpendingCallItem)
            {
                if (wCallItem.CallID == callID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Init Language for the control
        /// </summary>
        internal void InitLanguage()
        {
            // Only visible items get the new language; pending items are not refreshed here.
            foreach (CallItem wCallItem in lstCallItem)
            {
                wCallItem.InitLanguage();
            }
        }

        /// <summary>
        /// Determine if from ICD Group
        /// </summary>
        /// <param name="strCallingNum"></param>
        /// <returns></returns>
        internal static bool IsFromICDGroup(string strCallingNum)
        {
            // A null dictionary gives false.
            if (CAcqInfo.IncomingGroupDictionary != null && CAcqInfo.IncomingGroupDictionary.ContainsKey(strCallingNum))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Get COLine Information
        /// </summary>
        /// <param name="strAssDev"></param>
        /// <param name="boCOLine"></param>
        /// <returns></returns>
        public static string GetCOLineInfo(string strAssDev, bool boCOLine)
        {
            string strCOData = null;
            string strCOLineInfo = "";
            string strCOTrunkname = "";
            string strCOTrunkGroupNo = null;
            int iDevNo = 0;

            // An empty device gives 0; any other non-numeric text makes int.Parse throw.
            if (strAssDev != "")
            {
                iDevNo = int.Parse(strAssDev);
            }
            //TrunkGroup
            int tCount = GlobalData.CData.lstTrunkGroupList.Count;

            if (GlobalData.CData.lstTrunkGroupList != null)
            {
                // The first member whose device number matches decides the result. For example,
                // coNo 3 with member name "Main" gives "3 (Main)", and a blank name gives just
                // "3".
                foreach (CDataStructGetListMember.TrunkGroupMember wdata in GlobalData.CData.lstGetTrunkGroupMember)
                {
                    if (wdata.deviceNumber.Equals(iDevNo))
                    {
                        string strTrunkName = wdata.memberName;
                        string strCoNo = wdata.coNo.ToString();
                        strCOTrunkGroupNo = wdata.trunkGroupNo.ToString();

                        if (!strTrunkName.Equals(""))
                        {
                            strCOTrunkname = " (" + strTrunkName + ")";
                        }
                        strCOLineInfo = strCoNo + strCOTrunkname;
                        break;
                    }
                }
            }

            // True returns the CO line text, or "" if no member matched. False returns the trunk
            // group number, or null if none matched.
            if (boCOLine)
            {
                strCOData = strCOLineInfo;
            }
            else
            {
                strCOData = strCOTrunkGroupNo;
            }

            return strCOData;
        }

        /// <summary>
        /// Remove all rows. Purpose: Refreshing UI for CC DataReset.
        /// </summary>
        internal void RemoveAllRow()
        {
            //Clear Data
            if (tblpCallItem != null)
            {
                // Used to rebuild the view on a data reset. Afterwards both lists and the table
                // are empty and nothing is expanded.
                tblpCallItem.Controls.Clear();
            }

            if (lstCallID != null)
            {
                lstCallID.Clear();
            }

            if (lstCallItem != null)
            {
                lstCallItem.Clear();
            }

            if (lstPendingCallID != null)
            {
                lstPendingCallID.Clear();
            }

            if (lstpendingCallItem != null)
            {
                lstpendingCallItem.Clear();
            }

            CurrentExpandItem = null;
        }

        /// <summary>
        /// Is a paging group ? If yes, return pagingGroupNo(2digit).
        /// </summary>
        /// <param name="strCallingDeviceNum"></param>
        /// <returns></returns>
        internal static string IsPagingGroup(string strCallingDeviceNum)
        {
            // Returns "" when the list is null, the number is empty or not numeric, or no group
            // matches. Callers test for "" to mean the number is not a paging group.
            string strPagingGrpNo = string.Empty;
            if ((CData.lstPagingGroup != null) && (!string.IsNullOrEmpty(strCallingDeviceNum)))
            {
                int iCallingDev = -1;
                if (!int.TryParse(strCallingDeviceNum, out iCallingDev))
                {
                    return strPagingGrpNo;
                }

                foreach (CDataStructGetListMember.PagingGroup wdata in CData.lstPagingGroup)
                {
                    if (wdata.deviceNumber.Equals(iCallingDev))
                    {
                        //Convert 10000~10099 to 0~63
                        strPagingGrpNo = String.Format("{0:x}", iCallingDev);
                        strPagingGrpNo = strPagingGrpNo.Substring(strPagingGrpNo.Length - 2, 2);
                        int iGroupNum = (int.Parse(strPagingGrpNo, System.Globalization.NumberStyles.HexNumber)) + 1;
                        strPagingGrpNo = String.Format("{0:00}", iGroupNum);
                        break;
                    }
                }
            }

            return strPagingGrpNo;
        }
        #region [fwK174 check if incoming call is from SVM group (Extra functionality for CTI toolbar)]

        /// <summary>
        /// Is From SVM?
        /// </summary>
        /// <param name="strCallingNum"></param>
        /// <returns></returns>
        internal bool IsFromSVM(string strCallingNum)
        {
            bool bReturn = false;
            if (GlobalData.CData.lstSVMList != null)
            {
                foreach (CDataStructGetListMember.SVMList wdata in GlobalData.CData.lstSVMList)
                {
                    // An exact dialing-number match against the SVM list is required; a null list
                    // gives false.
                    if (wdata.dialingNumber.Equals(strCallingNum))
                    {
                        bReturn = true;
                        break;
                    }
                }
            }

            return bReturn;
        }

        /// <summary>
        /// Is From VM?
        /// </summary>
        /// <param name="strCallingNum"></param>
        /// <returns></returns>
        internal bool IsFromVM(string strCallingNum)
        {
            if (String.IsNullOrEmpty(strCallingNum))
            {
                return false;
            }

            bool bReturn = false;
            if (GlobalData.CData.lstVMGroupList != null)
            {
                foreach (CDataStructGetListMember.VMGroupMember wdata in GlobalData.CData.lstVMGroupMember)
                {
                    // A match on either the member's own dialing number or its group's number
                    // counts.
                    if (strCallingNum.Equals(wdata.dialingNumber) || strCallingNum.Equals(wdata.grpDialingNumber))
                    {
                        return true;
                    }
                }
            }

            //check centralised vm
            if (IsFrmCentralizedVMG(strCallingNum))
            {
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// Is From Centralized VFG?
        /// </summary>
        /// <param name="strCallingNum"></param>
        /// <returns></returns>
        private bool IsFrmCentralizedVMG(string strCallingNum)
        {
            if (String.IsNullOrEmpty(strCallingNum))
            {
                return false;
            }

            // This feature number is stripped as a prefix before comparing. For example, with
            // prefix "7", the number "7123" is compared as "123".
            string strCentralizedVMNo = GlobalData.CGlobalDialModifier.GetInstance().GetFeatureNum(4);
            string strVMNo = string.Empty;
            try
            {
                if (GlobalData.CData.boIsServerMode)
                {
                    // In server mode only entries 8 and 9 are compared, because the loop bound is
                    // the call row limit of 10. The loop starts only when the list has more than 8
                    // entries.
                    if (GlobalData.CData.lstServerVMInforList.Count > 8)
                    {
                        for (int index = 8; index < MAXIMUM_CALL_ROW; index++)
                        {
                            strVMNo = GlobalData.CData.lstServerVMInforList[index].vmNumber;
                            if (!String.IsNullOrEmpty(strCentralizedVMNo) && strVMNo.StartsWith(strCentralizedVMNo))
                            {
                                strVMNo = strVMNo.Remove(0, strCentralizedVMNo.Length);
                            }

                            if (strVMNo.Equals(strCallingNum))
                            {
                                return true;
                            }
                        }
                    }
                }
                else
                {
                    foreach (CDataStructGetListMember.CentralizedVMList wdata in GlobalData.CData.lstGetCentralizedVMList)
                    {
                        strVMNo = wdata.device;
                        if (!String.IsNullOrEmpty(strCentralizedVMNo) && strVMNo.StartsWith(strCentralizedVMNo))
                        {
                            strVMNo = strVMNo.Remove(0, strCentralizedVMNo.Length);
                        }

                        if (strVMNo.Equals(strCallingNum))
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged, and the call is treated as not from a centralized VM.
                CErrorLog.writeError("[CallControlDock - IsFrmCentralizedVM] " + ex.Message);
            }

            return false;
        }
        #endregion

        // FWk 246 #108 Button can click when state is talking and extra state is Hold - blinking
        /// <summary>
        /// newCallItem_updateSplitCallButton_Event -> Utilised for One-cell and FT
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newCallItem_updateSplitCallButton_Event(object sender, EventArgs e)
        {
            CallItem wCallItem = (CallItem)sender;
            // The split button depends on whether any call in either list is in consultation hold.
            wCallItem.UpdateSplitCallButton(isExistHoldPending());
        }

        /// <summary>
        /// Button Click Event: Forward to subscribers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newCallItem_buttonClicked_Event(object sender, EventArgs<string, string> e)
        {
            if (buttonClicked_Event != null)
            {
                buttonClicked_Event(sender, e);
            }
        }

        /// <summary>
        /// ChangMode Event: Call Item expandable feature
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newCallItem_ChangeMode(object sender, System.EventArgs e)
        {
            if (CurrentExpandItem == null)
            {
                CurrentExpandItem = (CallItem)sender;
                timerExchange.Start();
            }
            else if ((CurrentExpandItem != null) && ((CallItem)sender != CurrentExpandItem))
            {
                // The old expanded call is collapsed only while it is still visible. A demoted
                // call was already set compact when it moved to pending.
                if (lstCallItem.Contains(CurrentExpandItem))
                {
                    CurrentExpandItem.Mode(CEnum.CallItemMode.CompactMode);
                }
                CurrentExpandItem = (CallItem)sender;
                timerExchange.Start();
            }
        }

        /// <summary>
        /// GotFocus Event: Focus change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newCallItem_GotFocus(object sender, System.EventArgs e)
        {
            if (CurrentExpandItem != null)
            {
                CurrentExpandItem.Focus();
            }
        }

        /// <summary>
        /// CallItem_ChangeMode Event: Used to move focus around
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newCallItem_CallItem_ChangeMode(object sender, EventArgs<CData.ConsoleMovement> e)
        {
            // FWk 232 #14 Change to array
            CData.ConsoleMovement wEnum = e.Value1;
            int iCurFocus;
            switch (wEnum)
            {
                case CData.ConsoleMovement.Down:
                    {
                        // Focus moves only when the event comes from the expanded, visible call.
                        // The bottom row has nowhere further to go.
                        if ((CurrentExpandItem != null) && ((CallItem)sender == CurrentExpandItem) && lstCallItem.Contains(CurrentExpandItem))
                        {
                            // get current curr position
                            iCurFocus = lstCallItem.IndexOf(CurrentExpandItem);

                            // need to check for bottom, also don't do anything if only 1 row
                            if ((lstCallItem.Count == (iCurFocus + 1)) || (lstCallItem.Count <= 1))
                            {
                                break;
                            }

                            // update focus
                            CurrentExpandItem.Mode(CEnum.CallItemMode.CompactMode);
                            CurrentExpandItem = lstCallItem[iCurFocus + 1];
                            timerExchange.Start();
                        }
                        break;
                    }
                case CData.ConsoleMovement.Up:
                    {
                        // Same rules as for Down; the top row has nowhere further to go.
                        if ((CurrentExpandItem != null) && ((CallItem)sender == CurrentExpandItem) && lstCallItem.Contains(CurrentExpandItem))
                        {
                            // get current curr position
                            iCurFocus = lstCallItem.IndexOf(CurrentExpandItem);

                            // need to check for top, also don't do anything if only 1 row
                            if ((iCurFocus <= 0) || (lstCallItem.Count <= 1))
                            {
                                break;
                            }

                            // update focus
                            CurrentExpandItem.Mode(CEnum.CallItemMode.CompactMode);
                            CurrentExpandItem = lstCallItem[iCurFocus - 1];
                            timerExchange.Start();
                        }
                        break;
                    }
                default:
                    {
                        // Any other movement acts like a click and expands the sender.
                        if (CurrentExpandItem == null)
                        {
                            CurrentExpandItem = (CallItem)sender;
                            timerExchange.Start();
                        }
                        else if ((CurrentExpandItem != null) && ((CallItem)sender != CurrentExpandItem))
                        {
                            if (lstCallItem.Contains(CurrentExpandItem))
                            {
                                CurrentExpandItem.Mode(CEnum.CallItemMode.CompactMode);
                            }
                            CurrentExpandItem = (CallItem)sender;
                            timerExchange.Start();
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Timer Tickevent:Focus show.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Chooses the expanded call's mode. Branches are tried in order and the first match
            // wins, so moving one changes the mode of a call that matches several. COBusy counts
            // here only when FeatureNo is not 5, and Busy only on FT and OneCell ports.
            // CurrentExpandItem must not be null.
            if (
                (CurrentExpandItem.StrCallState == CTypeDef.CSBCallState.Ringing) ||
                (CurrentExpandItem.StrCallState == CTypeDef.CSBCallState.Incoming_Ringing) ||
                (CurrentExpandItem.StrCallState == CTypeDef.CSBCallState.Hold) ||
                (CurrentExpandItem.StrCallState == CTypeDef.CSBCallState.NotValid) ||
                (CurrentExpandItem.StrCallState == CTypeDef.CSBCallState.DND) ||
                ((CurrentExpandItem.StrCallState == "COBusy") && (CurrentExpandItem.FeatureNo != 5)) ||
                ((CurrentExpandItem.StrCallState == CTypeDef.CSBCallState.Busy) && ((CDataBuffer.Port_Type == CDataStrucMain.PortType.FT) || (CDataBuffer.Port_Type == CDataStrucMain.PortType.OneCell)))
               )
            {
                // A call already in ringing mode only switches between the chat and no-chat
                // variants. From any other mode, the chat variant is used only when the state is
                // Ringing.
                if (CurrentExpandItem.CurrentMode == CEnum.CallItemMode.RingingMode)
                {
                    //FWk404 Pickup then startchat button
                    if (bStartChatEnable.Equals(true))
                    {
                        CurrentExpandItem.Mode(CEnum.CallItemMode.RingingModeWithChat);
                    }
                    else
                    {
                        CurrentExpandItem.Mode(CEnum.CallItemMode.RingingMode);
                    }
                }
                else
                {
                    //FWk404 Normal state
                    if ((bStartChatEnable.Equals(true)) && (CurrentExpandItem.StrCallState == CTypeDef.CSBCallState.Ringing))
                    {
                        CurrentExpandItem.Mode(CEnum.CallItemMode.RingingModeWithChat);
                    }
                    else
                    {
                        CurrentExpandItem.Mode(CEnum.CallItemMode.RingingMode);
                    }
                }
            }
            else if (CurrentExpandItem.StrCallState.Equals(CTypeDef.CSBCallState.Conferenced))
            {
                CurrentExpandItem.Mode(CEnum.CallItemMode.RingingModeWithChat);
            }
            else if (CurrentExpandItem.ConfGroupNo != 0)
            {
                CurrentExpandItem.Mode(CEnum.CallItemMode.RingingMode);
            }
            else if (CurrentExpandItem.CurrentMode == CEnum.CallItemMode.CompactMode)
            {
                // A compact call takes focus only when the dial box is not focused, popups are
                // enabled, iCallPopup is nonzero and the call is not talking.
                if (!GlobalData.CData.bIsDialBoxFocus && CDataBuffer.CallCtrlPopUpEnable && GlobalData.CData.iCallPopup != 0 && !CurrentExpandItem.StrCallState.Equals(CTypeDef.CSBCallState.Talking))
                {
                    CurrentExpandItem.Focus();
                }
            }
            else if (CurrentExpandItem.StrCallType == "Doorphone")
            {
                CurrentExpandItem.Mode(CEnum.CallItemMode.RingingMode);
            }
            else if ((CurrentExpandItem.BIsVM) && !isExistHoldPending())
            {
                CurrentExpandItem.Mode(CEnum.CallItemMode.RingingMode);
            }
            else if ((CurrentExpandItem.StrCallType == CTypeDef.CallType.Sensor) || CurrentExpandItem.BIsSVM)
            {
                CurrentExpandItem.Mode(CEnum.CallItemMode.RingingMode);
            }
            //400 #40
            else if ((GlobalData.CData.strTrunkUsed == CTypeDef.TrunkType.Internal) && (IsPagingGroup(CurrentExpandItem.CallExtensionNum) != string.Empty))
            {
                CurrentExpandItem.Mode(CEnum.CallItemMode.RingingMode);
            }
            else if ((CurrentExpandItem.BIsHeld == true.ToString()) ||
                     ((CurrentExpandItem.StrCallState == CTypeDef.CSBCallState.Talking) && isExistHoldPending()) ||
                     (CClsCallControl.GetCallControlInstance().CheckUTHoldType(Main.CEnum.UTHoldType.Unknown))
                    )
            {
                // FWk 246 #108 Button can click when state is talking and extra state is Hold - blinking
                if (((CDataBuffer.Port_Type == CDataStrucMain.PortType.FT) || (CDataBuffer.Port_Type == CDataStrucMain.PortType.OneCell)) && !CurrentExpandItem.bEnableStartChat)
                {
                    // On FT and OneCell ports the chat variant needs bEnableStartChat set.
                    CurrentExpandItem.Mode(CEnum.CallItemMode.RingingMode);
                }
                else
                {
                    CurrentExpandItem.Mode(CEnum.CallItemMode.RingingModeWithChat);
                }
                
            }
            else
            {
                // A call gets full mode only when no branch above matched.
                CurrentExpandItem.Mode(CEnum.CallItemMode.FullMode); // [CTI Only]
            }

            // timerExchange is stopped on every path, including direct calls from UpdateCallRow
            // and UpdateStartChat.
            timerExchange.Stop();
        }

        #region [Drag/Drop]

        public event EventHandler<EventArgs<string>> DoDragDrop_Event;

        private void newCallItem_DoDragDrop_Event(object sender, EventArgs<string> e)
        {
            if (DoDragDrop_Event != null)
            {
                DoDragDrop_Event(sender, e);
            }
        }

        #endregion

        #region [FWk404 Use CTI]
        private bool IsInvalidConf(string callID, string curState)
        {
            // Only the call whose id matches the failed conference id counts, and only while it is
            // in Busy or COBusy.
            if (callID.Equals(CDataBuffer.m_ConferenceData.IsShowConfFailedID))
            {
                if (curState.Equals(CTypeDef.CSBCallState.Busy) || curState.Equals(CTypeDef.CSBCallState.COBusy))
                {
                    return true;
                }
            }
            return false;
        }       
        #endregion
    }
}
