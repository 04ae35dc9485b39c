/*
 * Shows one call on the console as a resizable bar. The top rows hold the name and number, the
 * rows below hold call-for, direct-in, outside-line and duration labels, and a flow tool strip of
 * call actions sits underneath. Callers first push call data through the properties, setting
 * StrCallType and StrCallState early because other setters read them. They then set CallOption,
 * whose state string picks the buttons, and call Mode, which sets the height (40, 100, 115 or 150
 * px) and moves labels between compact and expanded positions. One timer refreshes the elapsed
 * time each second and another blinks the icon. Clicks, double clicks, mapped keys and left-drags
 * leave the control through its events, each carrying the call ID or a direction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using LanguageController;
using CA.Main;
using CA.CallControl;
using GlobalData;
using System.Collections.Generic;
using ClientEngine.DataStructure;
using System.Runtime.InteropServices;
namespace CA.CAConsole.ConsoleCallControl
{
    public partial class CallItem : System.Windows.Forms.UserControl
    {
        #region EventHandler

        /// <summary>
        /// Holds the subscribers of buttonClicked_Event. The sender is the clicked ToolStripItem
        /// and the first string of the arguments is the call ID. The second string is "Incoming"
        /// for Answer, incoming Start Chat and Redirect, and empty for every other button.
        /// </summary>
        private System.EventHandler<Components.CCustomItems.EventArgs<string, string>> buttonClickedHandler;
        internal event System.EventHandler<Components.CCustomItems.EventArgs<string, string>> buttonClicked_Event
        {
            // Synchronized makes each add and remove lock on this instance, so concurrent
            // subscriptions cannot lose a delegate. Raising the event reads the field without that
            // lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.buttonClickedHandler = (System.EventHandler<Components.CCustomItems.EventArgs<string, string>>)Delegate.Combine(this.buttonClickedHandler, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this.buttonClickedHandler = (System.EventHandler<Components.CCustomItems.EventArgs<string, string>>)Delegate.Remove(this.buttonClickedHandler, value); }
        }

        /// <summary>
        /// Raised by a single click on the panels, the icon or the labels wired to
        /// tableLayoutPanel1_MouseClick; the item then takes focus.
        /// </summary>
        private System.EventHandler ChangeMode_Event;
        internal event System.EventHandler ChangeMode
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.ChangeMode_Event = (System.EventHandler)Delegate.Combine(this.ChangeMode_Event, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this.ChangeMode_Event = (System.EventHandler)Delegate.Remove(this.ChangeMode_Event, value); }
        }

        /// <summary>
        /// CallOption reads tsSplitCall.Visible right after raising this event. A subscriber that
        /// calls UpdateSplitCallButton during the event therefore changes which buttons the voice
        /// mail Talking branch shows.
        /// </summary>
        private System.EventHandler updateSplitCallButtonHandler;
        internal event System.EventHandler updateSplitCallButton_Event
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.updateSplitCallButtonHandler = (System.EventHandler)Delegate.Combine(this.updateSplitCallButtonHandler, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this.updateSplitCallButtonHandler = (System.EventHandler)Delegate.Remove(this.updateSplitCallButtonHandler, value); }
        }

        /// <summary>
        /// Raised from ProcessCmdKey when a mapped key asks to move the call focus up or down; the
        /// argument carries the direction.
        /// </summary>
        private System.EventHandler<Components.CCustomItems.EventArgs<GlobalData.CData.ConsoleMovement>> callItemChangeModeHandler;
        internal event System.EventHandler<Components.CCustomItems.EventArgs<GlobalData.CData.ConsoleMovement>> CallItem_ChangeMode
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.callItemChangeModeHandler = (System.EventHandler<Components.CCustomItems.EventArgs<GlobalData.CData.ConsoleMovement>>)Delegate.Combine(this.callItemChangeModeHandler, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this.callItemChangeModeHandler = (System.EventHandler<Components.CCustomItems.EventArgs<GlobalData.CData.ConsoleMovement>>)Delegate.Remove(this.callItemChangeModeHandler, value); }
        }

        #endregion

        #region Define Variable

        private String strName = "";
        private String strExtNum = "";
        private String strCallFor = "";
        private String strDirectIn = "";
        private String strOutsideLine = "";
        /// <summary>
        /// Despite its prefix this is a bool. When it is false, an incoming ringing call also
        /// offers Redirect.
        /// </summary>
        private bool strDeviceNo = false;
        /// <summary>
        /// Identifies the call in every buttonClicked_Event and in the drag text.
        /// </summary>
        private String callID = "";
        /// <summary>
        /// Last value given to CallOption; it decides the button set.
        /// </summary>
        private String status = "";
        /// <summary>
        /// Derived from VMCallInfo: true whenever that string is non-empty.
        /// </summary>
        private bool bIsVM = false;
        private bool bIsSVM = false;
        private String strCallType = "";
        private String strExtraInfo = "";
        /// <summary>
        /// Start of the call as text. timerDuration_Tick parses it with DateTime.Parse every second
        /// and resets it to the current time once the span reaches 100 hours.
        /// </summary>
        private String strStartTime = "";
        /// <summary>
        /// State name such as Ringing, Busy, Talking, Hold or NotValid. CallFor, DirectIn,
        /// OutsideLine, InitLanguage, autoStateChange and the drag logic all read it, so it has to
        /// be set before them.
        /// </summary>
        private String strCallState = "";

        /// <summary>
        /// Heights of the control per layout. At the compact 40 px only the name and number rows
        /// (top edges at 3 and 19 px) are inside the bar. Taller layouts also reveal the Direct In
        /// and Outside Line rows at 35 and 49 px and the button strip from 63 px.
        /// </summary>
        private const int COMPACTHEIGHT = 40;
        private const int RINGINGHEIGHT = 100;
        /// <summary>
        /// Used by RingingModeWithChat; 15 px more than RINGINGHEIGHT.
        /// </summary>
        private const int RINGINGEXTRAHEIGHT = 115;
        private const int FULLHEIGHT = 150;

        /// <summary>
        /// A non-zero value marks a conference group item. The call-for captions then show the
        /// conference room text, Redirect is hidden while ringing, Talking drops most actions, and
        /// UpdateCallStatus does not reapply the Connected icon.
        /// </summary>
        private int m_ConfGroupNo = 0;
        /// <summary>
        /// CallOption treats FeatureNo 5 like an internal trunk in its Ringing, Busy and DND cases,
        /// and does not offer Take over for Busy when it is 5.
        /// </summary>
        private int m_FeatureNo = 0;
        /// <summary>
        /// The held flag is kept as text and compared with true.ToString(), which is "True". The
        /// held branches of CallOption apply only when exactly that string has been set.
        /// </summary>
        private String bIsHeld = false.ToString();
        /// <summary>
        /// Set through VMCallInfo, which also derives bIsVM from it.
        /// </summary>
        private String m_vmCallInfo = string.Empty;

        /// <summary>
        /// When this equals "EventCause_recall", Mode picks the red bar images instead of the blue
        /// or plain ones.
        /// </summary>
        private String strEventCause = "";
        private int displayPriority = 5;

        /// <summary>
        /// Layout last set by Mode, or by the CurrentMode setter, which stores it without resizing.
        /// </summary>
        private CEnum.CallItemMode currentMode;
        /// <summary>
        /// Blink phase. While false, the next blink tick shows the icon; while true, it hides it.
        /// </summary>
        private bool bIsBlinkHide = false;
        /// <summary>
        /// Mirrors the last value given to bEnableVMRecord. That setter compares it with the record
        /// button caption to toggle between record and stop.
        /// </summary>
        private bool BEnableVMRecord = false;
        //Invalid call is invalid conference group (1000+clc)
        private bool bIsInvalidDial = false;

        /// <summary>
        /// Redirect dialog opened from the Redirect button. It is kept in a field so
        /// CloseRedirectWin, FormClosed and Dispose can close it while it is shown modally.
        /// </summary>
        private CIncomingRedirect newRedirect = null;

        /// <summary>
        /// Created in the constructor. Every label setter writes the full text here, so labels cut
        /// short by AutoEllipsis stay readable on hover.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the controls, then reassigns every button image and gives each button the shared
        /// 17x151 background. tsOpenDoor is not touched and keeps what InitializeComponent set. It
        /// then enters compact mode and hides all call-for, direct-in, outside-line and duration
        /// labels with empty texts, so a new item shows only name and number until the setters fill
        /// it. InitLanguage runs last because it reads m_ConfGroupNo and strCallState, which still
        /// hold their defaults here.
        /// </summary>
        public CallItem()
        {
            InitializeComponent();
            if (this.toolTip == null)
            {
                this.toolTip = new System.Windows.Forms.ToolTip();
            }
            // Starts with the connected icon; UpdateCallStatus or CallImage replace it later.
            this.pbCallImage.Image = CallControlDock.ImgConnected;
            if (strEventCause == "EventCause_recall")
            {
                this.BackgroundImage = CA.Properties.Resources.img_bar_expand_red;
            }
            else
            {
                this.BackgroundImage = CA.Properties.Resources.img_bar_expand_blue;
            }
            this.tsRetrieveCall.Image = CA.Properties.Resources.CC_RetrieveCall;
            this.tsHangUp.Image = CA.Properties.Resources.CC_HangUp;
            this.tsSplitCall.Image = CA.Properties.Resources.CC_SplitCall;
            this.tsWriteMemo.Image = CA.Properties.Resources.CC_WriteMemo;
            this.tsTakeOver.Image = CA.Properties.Resources.CC_TakeOver;
            this.tsStartChat.Image = CA.Properties.Resources.ca_chat;
            tsIncomingStartChat.Image = CA.Properties.Resources.ca_chat;
            this.tsOverride.Image = CA.Properties.Resources.CC_CallByOverride;
            this.tsListenIn.Image = CA.Properties.Resources.CC_ListenIn;
            this.tsSendFlash.Image = CA.Properties.Resources.CC_SendFlash;
            this.tsSendDTMF.Image = CA.Properties.Resources.CC_SendDTMF;
            this.tsRecordVM.Image = CA.Properties.Resources.CC_StartRecording;
            this.tsTransferVM.Image = CA.Properties.Resources.CC_VMTransfer;
            this.tsParkCallManual.Image = CA.Properties.Resources.CC_ManualPark;
            this.tsParkCallAuto.Image = CA.Properties.Resources.CC_AutoPark;
            this.tsMakeConference.Image = CA.Properties.Resources.CC_MakeConference;
            this.tsHoldCall.Image = CA.Properties.Resources.CC_HoldCall;
            this.tsTransferCall.Image = CA.Properties.Resources.CC_TransferCall;
            this.tsCallByOverride.Image = CA.Properties.Resources.CC_CallByOverride;
            this.tsLeaveMessageWaiting.Image = CA.Properties.Resources.ca_voicemail;
            this.tsWaitSendCallWaiting.Image = CA.Properties.Resources.CC_SendWaitTone;
            this.tsSetCallBack.Image = CA.Properties.Resources.CC_SetCallBack;
            this.tsRedirect.Image = CA.Properties.Resources.CC_RedirectCall;
            this.tsAnswerCall.Image = CA.Properties.Resources.CC_AnswerCall;

            this.tsRetrieveCall.BackgroundImage = CA.Properties.Resources.btn_17x151;
            this.tsHangUp.BackgroundImage = CA.Properties.Resources.btn_17x151;
            this.tsSplitCall.BackgroundImage = CA.Properties.Resources.btn_17x151;
            this.tsWriteMemo.BackgroundImage = CA.Properties.Resources.btn_17x151;
            this.tsTakeOver.BackgroundImage = CA.Properties.Resources.btn_17x151;
            this.tsStartChat.BackgroundImage = CA.Properties.Resources.btn_17x151;
            tsIncomingStartChat.BackgroundImage = CA.Properties.Resources.btn_17x151;
            this.tsOverride.BackgroundImage = CA.Properties.Resources.btn_17x151;
            this.tsListenIn.BackgroundImage = CA.Properties.Resources.btn_17x151;
            this.tsSendFlash.BackgroundImage = CA.Properties.Resources.btn_17x151;
            this.tsSendDTMF.BackgroundImage = CA.Properties.Resources.btn_17x151;
            this.tsRecordVM.BackgroundImage = CA.Properties.Resources.btn_17x151;
            this.tsTransferVM.BackgroundImage = CA.Properties.Resources.btn_17x151;
            this.tsParkCallManual.BackgroundImage = CA.Properties.Resources.btn_17x151;
            this.tsParkCallAuto.BackgroundImage = CA.Properties.Resources.btn_17x151;
            this.tsMakeConference.BackgroundImage = CA.Properties.Resources.btn_17x151;
            this.tsHoldCall.BackgroundImage = CA.Properties.Resources.btn_17x151;
            this.tsTransferCall.BackgroundImage = CA.Properties.Resources.btn_17x151;
            this.tsCallByOverride.BackgroundImage = CA.Properties.Resources.btn_17x151;
            this.tsLeaveMessageWaiting.BackgroundImage = CA.Properties.Resources.btn_17x151;
            this.tsWaitSendCallWaiting.BackgroundImage = CA.Properties.Resources.btn_17x151;
            this.tsSetCallBack.BackgroundImage = CA.Properties.Resources.btn_17x151;
            this.tsRedirect.BackgroundImage = CA.Properties.Resources.btn_17x151;
            this.tsAnswerCall.BackgroundImage = CA.Properties.Resources.btn_17x151;

            // Mode runs before the labels are hidden. Its compact label swap therefore acts on the
            // visibility set by InitializeComponent, and the lines below then override it.
            Mode(CEnum.CallItemMode.CompactMode);
            this.lblCallFor.Visible = false;
            this.lblCallFor2.Visible = false;
            this.lblCallForText.Text = "";
            this.lblCallFor2Text.Text = "";
            this.lblDirectIn.Visible = false;
            this.lblDirectInText.Text = "";
            this.lblOutsideLine.Visible = false;
            this.lblOutsideLineText.Text = "";
            this.lblDuration.Visible = false; ;
            this.lblDuration2.Visible = false; ;
            this.lblDuration2Text.Visible = false;
            this.lblDurationText.Visible = false;
            this.lblDuration2Text.Text = "00:00:00";
            this.lblDurationText.Text = "00:00:00";
            this.DoubleBuffered = true;

            // At this point strCallState is still empty, so the paging branches in InitLanguage
            // leave lblNumber alone.
            InitLanguage();
        }

        /// <summary>
        /// Releases the tooltip, closes any open redirect dialog, and disposes the background and
        /// foreground images of the control and of every button except tsOpenDoor, nulling each
        /// reference. All steps run in a fixed order inside one try. If any image is already null,
        /// the exception is logged and every later image is left as it is. Afterwards the item
        /// shows no images, so this belongs at the end of the item's life.
        /// </summary>
        internal void FormClosed()
        {
            try
            {
                if (toolTip != null)
                {
                    toolTip.Dispose();
                    toolTip = null;
                }

                if (newRedirect != null)
                {
                    newRedirect.Close();
                    newRedirect = null;
                }

                #region Dispose picture

                this.BackgroundImage.Dispose();
                this.BackgroundImage = null;
                // All background images are disposed first and nulled in a second pass. A failure
                // part way through leaves the later buttons still pointing at their images.
                this.tsRetrieveCall.BackgroundImage.Dispose();
                this.tsHangUp.BackgroundImage.Dispose();
                this.tsSplitCall.BackgroundImage.Dispose();
                this.tsWriteMemo.BackgroundImage.Dispose();
                this.tsTakeOver.BackgroundImage.Dispose();
                this.tsStartChat.BackgroundImage.Dispose();
                tsIncomingStartChat.BackgroundImage.Dispose();
                this.tsOverride.BackgroundImage.Dispose();
                this.tsListenIn.BackgroundImage.Dispose();
                this.tsSendFlash.BackgroundImage.Dispose();
                this.tsSendDTMF.BackgroundImage.Dispose();
                this.tsRecordVM.BackgroundImage.Dispose();
                this.tsTransferVM.BackgroundImage.Dispose();
                this.tsParkCallManual.BackgroundImage.Dispose();
                this.tsParkCallAuto.BackgroundImage.Dispose();
                this.tsMakeConference.BackgroundImage.Dispose();
                this.tsHoldCall.BackgroundImage.Dispose();
                this.tsTransferCall.BackgroundImage.Dispose();
                this.tsCallByOverride.BackgroundImage.Dispose();
                this.tsLeaveMessageWaiting.BackgroundImage.Dispose();
                this.tsWaitSendCallWaiting.BackgroundImage.Dispose();
                this.tsSetCallBack.BackgroundImage.Dispose();
                this.tsRedirect.BackgroundImage.Dispose();
                this.tsAnswerCall.BackgroundImage.Dispose();
                this.tsRetrieveCall.BackgroundImage = null;
                this.tsHangUp.BackgroundImage = null;
                this.tsSplitCall.BackgroundImage = null;
                this.tsWriteMemo.BackgroundImage = null;
                this.tsTakeOver.BackgroundImage = null;
                this.tsStartChat.BackgroundImage = null;
                tsIncomingStartChat.BackgroundImage = null;
                this.tsOverride.BackgroundImage = null;
                this.tsListenIn.BackgroundImage = null;
                this.tsSendFlash.BackgroundImage = null;
                this.tsSendDTMF.BackgroundImage = null;
                this.tsRecordVM.BackgroundImage = null;
                this.tsTransferVM.BackgroundImage = null;
                this.tsParkCallManual.BackgroundImage = null;
                this.tsParkCallAuto.BackgroundImage = null;
                this.tsMakeConference.BackgroundImage = null;
                this.tsHoldCall.BackgroundImage = null;
                this.tsTransferCall.BackgroundImage = null;
                this.tsCallByOverride.BackgroundImage = null;
                this.tsLeaveMessageWaiting.BackgroundImage = null;
                this.tsWaitSendCallWaiting.BackgroundImage = null;
                this.tsSetCallBack.BackgroundImage = null;
                this.tsRedirect.BackgroundImage = null;
                this.tsAnswerCall.BackgroundImage = null;

                // Foreground images are released the same way, after all backgrounds.
                this.tsRetrieveCall.Image.Dispose();
                this.tsHangUp.Image.Dispose();
                this.tsSplitCall.Image.Dispose();
                this.tsWriteMemo.Image.Dispose();
                this.tsTakeOver.Image.Dispose();
                this.tsStartChat.Image.Dispose();
                tsIncomingStartChat.Image.Dispose();
                this.tsOverride.Image.Dispose();
                this.tsListenIn.Image.Dispose();
                this.tsSendFlash.Image.Dispose();
                this.tsSendDTMF.Image.Dispose();
                this.tsRecordVM.Image.Dispose();
                this.tsTransferVM.Image.Dispose();
                this.tsParkCallManual.Image.Dispose();
                this.tsParkCallAuto.Image.Dispose();
                this.tsMakeConference.Image.Dispose();
                this.tsHoldCall.Image.Dispose();
                this.tsTransferCall.Image.Dispose();
                this.tsCallByOverride.Image.Dispose();
                this.tsLeaveMessageWaiting.Image.Dispose();
                this.tsWaitSendCallWaiting.Image.Dispose();
                this.tsSetCallBack.Image.Dispose();
                this.tsRedirect.Image.Dispose();
                this.tsAnswerCall.Image.Dispose();
                this.tsRetrieveCall.Image = null;
                this.tsHangUp.Image = null;
                this.tsSplitCall.Image = null;
                this.tsWriteMemo.Image = null;
                this.tsTakeOver.Image = null;
                this.tsStartChat.Image = null;
                tsIncomingStartChat.Image = null;
                this.tsOverride.Image = null;
                this.tsListenIn.Image = null;
                this.tsSendFlash.Image = null;
                this.tsSendDTMF.Image = null;
                this.tsRecordVM.Image = null;
                this.tsTransferVM.Image = null;
                this.tsParkCallManual.Image = null;
                this.tsParkCallAuto.Image = null;
                this.tsMakeConference.Image = null;
                this.tsHoldCall.Image = null;
                this.tsTransferCall.Image = null;
                this.tsCallByOverride.Image = null;
                this.tsLeaveMessageWaiting.Image = null;
                this.tsWaitSendCallWaiting.Image = null;
                this.tsSetCallBack.Image = null;
                this.tsRedirect.Image = null;
                this.tsAnswerCall.Image = null;
                #endregion
            }
            catch (Exception e)
            {
                // Errors are logged with the method tag and swallowed, so the caller carries on.
                LoggerIF.CErrorLog.writeError(
                string.Format("[CallItem-FormClosed]{0}", e.Message.ToString()));
            }

        }

        /// <summary>
        /// Applies translated captions through LanguageControllerMain to every button and caption
        /// label, and can run again after a language change. The record button reads Stop recording
        /// while the global two-way recording flag is on. Conference items show the room caption
        /// instead of Call For, and ringing or busy paging group calls get their state text in
        /// lblNumber in the new language.
        /// </summary>
        internal void InitLanguage()
        {
            tsAnswerCall.Text = LanguageControllerMain.GetInstance.GetText("Answer");
            tsRedirect.Text = LanguageControllerMain.GetInstance.GetText("Redirect");
            tsCallByOverride.Text = LanguageControllerMain.GetInstance.GetText("Call by override");
            tsHangUp.Text = LanguageControllerMain.GetInstance.GetText("Hang up");
            tsHoldCall.Text = LanguageControllerMain.GetInstance.GetText("Hold");
            tsLeaveMessageWaiting.Text = LanguageControllerMain.GetInstance.GetText("Leave message waiting");
            tsListenIn.Text = LanguageControllerMain.GetInstance.GetText("Listen in");
            tsMakeConference.Text = LanguageControllerMain.GetInstance.GetText("Conference");
            tsOverride.Text = LanguageControllerMain.GetInstance.GetText("Override (Conference)");
            tsParkCallAuto.Text = LanguageControllerMain.GetInstance.GetText("Park (Auto)");
            tsParkCallManual.Text = LanguageControllerMain.GetInstance.GetText("Park (Manual)");
            // The record caption follows the global flag, not BEnableVMRecord. bEnableVMRecord
            // later compares this caption text, so both must use the same language.
            if (GlobalData.CData.b2WayRec == true)
            {
                this.tsRecordVM.Text = LanguageController.LanguageControllerMain.GetInstance.GetText("Stop recording");
            }
            else
            {
                this.tsRecordVM.Text = LanguageController.LanguageControllerMain.GetInstance.GetText("Record to VM");
            }
            tsRetrieveCall.Text = LanguageControllerMain.GetInstance.GetText("Retrieve the call");
            tsSendDTMF.Text = LanguageControllerMain.GetInstance.GetText("Send DTMF");
            tsSendFlash.Text = LanguageControllerMain.GetInstance.GetText("Send Flash (EFA)");
            tsSetCallBack.Text = LanguageControllerMain.GetInstance.GetText("Set call back");
            tsSplitCall.Text = LanguageControllerMain.GetInstance.GetText("Split");
            tsTakeOver.Text = LanguageControllerMain.GetInstance.GetText("Take over");
            tsTransferCall.Text = LanguageControllerMain.GetInstance.GetText("Transfer");
            tsTransferVM.Text = LanguageControllerMain.GetInstance.GetText("Transfer to VM");
            tsWaitSendCallWaiting.Text = LanguageControllerMain.GetInstance.GetText("Call waiting tone");
            tsWriteMemo.Text = LanguageControllerMain.GetInstance.GetText("Write memo");
            this.tsStartChat.Text = LanguageControllerMain.GetInstance.GetText("Start Chat");
            tsIncomingStartChat.Text = LanguageControllerMain.GetInstance.GetText("Start Chat");

            // Conference group items label the call-for column with the configured default room
            // name plus a colon.
            if (this.m_ConfGroupNo != 0)
            {
                this.lblCallFor.Text = CConstant.GetInstance.CONF_DEFAULT_ROOM + ":";
                this.lblCallFor2.Text = CConstant.GetInstance.CONF_DEFAULT_ROOM + ":";
            }
            else
            {
                this.lblCallFor.Text = LanguageControllerMain.GetInstance.GetText("Call For:");
                this.lblCallFor2.Text = LanguageControllerMain.GetInstance.GetText("Call For:");
            }


            this.lblDirectIn.Text = LanguageControllerMain.GetInstance.GetText("Direct In:");
            this.lblDuration.Text = LanguageControllerMain.GetInstance.GetText("Duration:");
            this.lblDuration2.Text = LanguageControllerMain.GetInstance.GetText("Duration:");
            this.lblOutsideLine.Text = LanguageControllerMain.GetInstance.GetText("Outside Line:");
            this.tsOpenDoor.Text = LanguageControllerMain.GetInstance.GetText("Open Door");

            // Only paging group calls, meaning call type Other whose number CallControlDock
            // reports as a paging group, get a state caption here. Other calls keep the number
            // that CallExtensionNum wrote.
            switch (strCallState)
            {
                case "Ringing":

                    // A ringing paging group shows Paging in progress on the label and in its
                    // tooltip.
                    if (strCallType == "Other" && CallControlDock.IsPagingGroup(strExtNum) != String.Empty)
                    {
                        lblNumber.Text = LanguageControllerMain.GetInstance.GetText("Paging in progress");
                        toolTip.SetToolTip(this.lblNumber, LanguageControllerMain.GetInstance.GetText("Paging in progress"));
                        break;
                    }
                    break;
                case "Busy":

                    // A busy paging group shows Paging busy on the label and in its tooltip.
                    if (strCallType == "Other" && CallControlDock.IsPagingGroup(strExtNum) != String.Empty)
                    {
                        lblNumber.Text = LanguageControllerMain.GetInstance.GetText("Paging busy");
                        toolTip.SetToolTip(this.lblNumber, LanguageControllerMain.GetInstance.GetText("Paging busy"));

                    }
                    break;
                default:
                    break;

            }
        }

        #endregion

        #region Define Properties

        /// <summary>
        /// Write-only toggle for the record button that acts only when the caption and the value
        /// disagree. If the caption is Record to VM and the value is false, the button becomes Stop
        /// recording with the stop image and the global b2WayRec flag is set. If the caption is
        /// Stop recording and the value is true, the button reverts and the flag is cleared. Any
        /// other combination only stores the value. The comparison uses translated text, so the
        /// caption must come from the current language.
        /// </summary>
        [Category("CallControl"), Description("")]
        public bool bEnableVMRecord
        {
            set
            {
                this.BEnableVMRecord = value;
                if (this.tsRecordVM.Text == LanguageControllerMain.GetInstance.GetText("Record to VM") && this.BEnableVMRecord == false)
                {
                    this.tsRecordVM.Text = LanguageControllerMain.GetInstance.GetText("Stop recording");
                    this.tsRecordVM.Image = CA.Properties.Resources.CC_StopRecording;
                    GlobalData.CData.b2WayRec = true;
                }
                else if (this.tsRecordVM.Text == LanguageControllerMain.GetInstance.GetText("Stop recording") && this.BEnableVMRecord == true)
                {
                    this.tsRecordVM.Text = LanguageControllerMain.GetInstance.GetText("Record to VM");
                    this.tsRecordVM.Image = CA.Properties.Resources.CC_StartRecording;
                    GlobalData.CData.b2WayRec = false;
                }
            }
        }

        /// <summary>
        /// Shows or hides Conference directly; the next CallOption run hides it again unless its
        /// state adds it.
        /// </summary>
        [Category("CallControl"), Description("")]
        public bool bEnableMakeConference
        {
            set
            {
                tsMakeConference.Visible = value;
            }
        }

        /// <summary>
        /// Changes Enabled only while Retrieve is visible. A call whose CallOption hid Retrieve
        /// ignores this, and a later Hold state shows Retrieve with the Enabled value it had
        /// before.
        /// </summary>
        [Category("CallControl"), Description("")]
        public bool bEnableRetrieve
        {
            set
            {
                if (tsRetrieveCall.Visible)
                {
                    tsRetrieveCall.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Shows or hides Split; the next CallOption run resets it to hidden.
        /// </summary>
        public bool bEnableSplitCall
        {
            set
            {
                tsSplitCall.Visible = value;
            }
        }

        public bool bEnableTransferCall
        {
            set
            {
                tsTransferCall.Visible = value;
            }
        }

        /// <summary>
        /// A global chat-disable setting forces this hidden whatever is set. CallOption's reset
        /// skips this button, so it stays as set here except where the NotValid and voice mail
        /// Talking branches hide it.
        /// </summary>
        public bool bEnableStartChat
        {
            get
            {
                return tsStartChat.Visible;
            }
            set
            {
                tsStartChat.Visible = (CDataBuffer.IsChatDisable) ? false : value;
            }
        }

        /// <summary>
        /// Incoming variant of Start Chat, also forced hidden when chat is disabled. CallOption
        /// never changes it.
        /// </summary>
        public bool bEnableIncomingStartChat
        {
            set
            {
                tsIncomingStartChat.Visible = (CDataBuffer.IsChatDisable) ? false : value;
            }
        }

        /// <summary>
        /// Stores the layout without resizing or moving labels; Mode applies a layout.
        /// </summary>
        [Category("CallControl"), Description("")]
        public CEnum.CallItemMode CurrentMode
        {
            get
            {
                return currentMode;
            }
            set
            {
                currentMode = value;
            }
        }

        [Category("CallControl"), Description("")]
        public String StrCallState
        {
            get
            {
                return strCallState;
            }
            set
            {
                strCallState = value;
            }
        }

        [Category("CallControl"), Description("")]
        public bool StrDeviceNo
        {
            get
            {
                return strDeviceNo;
            }
            set
            {
                strDeviceNo = value;
            }
        }

        [Category("CallControl"), Description("")]
        public String BIsHeld
        {
            get
            {
                return bIsHeld;
            }
            set
            {
                bIsHeld = value;
            }
        }

        [Category("CallControl"), Description("")]
        public String StrStartTime
        {
            get
            {
                return strStartTime;
            }
            set
            {
                strStartTime = value;
            }
        }

        /// <summary>
        /// The values compared in this class are Other, Doorphone and Sensor. Set this before
        /// CallExtensionNum and CallOption, which branch on it.
        /// </summary>
        [Category("CallControl"), Description("")]
        public String StrCallType
        {
            get
            {
                return strCallType;
            }
            set
            {
                strCallType = value;
            }
        }

        [Category("CallControl"), Description("")]
        public String StrExtraInfo
        {
            get
            {
                return strExtraInfo;
            }
            set
            {
                strExtraInfo = value;
            }
        }

        [Category("CallControl"), Description("")]
        public String CallID
        {
            get
            {
                return callID;
            }
            set
            {
                callID = value;
            }
        }

        /// <summary>
        /// Read-only; only the VMCallInfo setter changes it.
        /// </summary>
        [Category("CallControl"), Description("")]
        public bool BIsVM
        {
            get
            {
                return bIsVM;
            }
        }

        /// <summary>
        /// A null or empty string marks the call as not voice mail; any other text marks it as
        /// voice mail. That changes the Ringing, Talking and Busy button sets and stops the call
        /// from being dragged.
        /// </summary>
        [Category("CallControl"), Description("")]
        public String VMCallInfo
        {
            get
            {
                return m_vmCallInfo;
            }
            set
            {
                m_vmCallInfo = value;
                if (string.IsNullOrEmpty(m_vmCallInfo))
                {
                    bIsVM = false;
                }
                else
                    bIsVM = true;
            }
        }

        /// <summary>
        /// When true, Talking keeps only Hang up, and the internal Ringing buttons are skipped.
        /// </summary>
        [Category("CallControl"), Description("")]
        public bool BIsSVM
        {
            get
            {
                return bIsSVM;
            }
            set
            {
                bIsSVM = value;
            }
        }

        /// <summary>
        /// Write-only direct choice of icon. The picture is cleared first, so a value without a
        /// case here, such as Conference, Hold or Mute, leaves no icon. Unlike UpdateCallStatus,
        /// this always reassigns the picture, even when the same icon is already shown.
        /// </summary>
        [Category("CallControl"), Description("")]
        public CEnum.CallImageType CallImage
        {
            set
            {
                deleteCallImage();
                switch (value)
                {
                    case CEnum.CallImageType.Connected:
                        pbCallImage.Image = CallControlDock.ImgConnected;
                        break;
                    case CEnum.CallImageType.Alerting:
                        pbCallImage.Image = CallControlDock.ImgAlerting;
                        break;
                    case CEnum.CallImageType.DND:
                        pbCallImage.Image = CallControlDock.ImgHold;
                        break;
                    case CEnum.CallImageType.Paging:
                        pbCallImage.Image = CallControlDock.ImgPaging;
                        break;
                    case CEnum.CallImageType.PagingBusy:
                        pbCallImage.Image = CallControlDock.ImgPagingBusy;
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the name label and its tooltip. The label truncates with an ellipsis at its maximum
        /// width, which AlignGUI switches between 222 px and no limit.
        /// </summary>
        [Category("CallControl"), Description("")]
        public String CallName
        {
            get
            {
                return strName;
            }
            set
            {
                strName = value;
                this.lblName.Text = strName;
                toolTip.SetToolTip(this.lblName, strName);
            }
        }

        /// <summary>
        /// For door phone and sensor calls, the value is a device number that is mapped to the
        /// configured door phone or sensor number and shown with at least two digits. For example,
        /// device 12 listed with number "3" shows "03". The value must parse as an integer and have
        /// a matching entry, otherwise Int32.Parse throws a FormatException out of the setter.
        /// Other call types show the value unchanged. StrCallType must already be set.
        /// </summary>
        [Category("CallControl"), Description("")]
        public String CallExtensionNum
        {
            get
            {
                return strExtNum;
            }
            set
            {
                strExtNum = value;
                if (strCallType == "Doorphone")
                {
                    String strExtTmp = getDoorphoneExt(Int32.Parse(value));
                    strExtTmp = string.Format("{0:00}", Int32.Parse(strExtTmp));
                    lblNumber.Text = strExtTmp;
                    toolTip.SetToolTip(this.lblNumber, strExtTmp);
                }
                else if (strCallType == "Sensor")
                {
                    String strExtTmp = getExtSensor(Int32.Parse(value));
                    strExtTmp = string.Format("{0:00}", Int32.Parse(strExtTmp));
                    lblNumber.Text = strExtTmp;
                    toolTip.SetToolTip(this.lblNumber, strExtTmp);
                }
                else
                {
                    lblNumber.Text = strExtNum;
                    toolTip.SetToolTip(this.lblNumber, strExtNum);
                }
            }
        }

        /// <summary>
        /// An empty value or a NotValid state hides both call-for captions and clears both texts.
        /// Otherwise DisplayCallFor shows the pair that fits the current layout, and both text
        /// labels get the value, so a later Mode call can swap pairs without losing the text.
        /// AlignGUI then resizes the name to leave room for it.
        /// </summary>
        [Category("CallControl"), Description("")]
        public String CallFor
        {
            get
            {
                return strCallFor;
            }
            set
            {
                strCallFor = value;
                if (strCallFor != String.Empty && strCallState != "NotValid")
                {
                    DisplayCallFor();
                    lblCallForText.Text = strCallFor;
                    toolTip.SetToolTip(this.lblCallForText, strCallFor);
                    lblCallFor2Text.Text = strCallFor;
                    toolTip.SetToolTip(this.lblCallFor2Text, strCallFor);
                }
                else
                {
                    lblCallFor.Visible = false;
                    lblCallFor2.Visible = false;
                    lblCallForText.Text = "";
                    lblCallFor2Text.Text = "";
                }
                // Runs after the visibility logic, so conference items show the room caption
                // whichever branch ran.
                if (m_ConfGroupNo != 0)
                {
                    lblCallFor.Text = lblCallFor2.Text = CConstant.GetInstance.CONF_DEFAULT_ROOM + ":";
                }
                AlignGUI();
            }
        }

        /// <summary>
        /// This setter can only hide the Direct In row, for an empty value or a NotValid state.
        /// DisplayDirectIn shows the row when CallOption or Mode runs, so set this before them.
        /// </summary>
        [Category("CallControl"), Description("")]
        public String DirectIn
        {
            get
            {
                return strDirectIn;
            }
            set
            {
                strDirectIn = value;
                if (((strDirectIn == String.Empty) || (strCallState == "NotValid")))
                {
                    lblDirectIn.Visible = false;
                    lblDirectInText.Text = "";
                }
            }
        }

        /// <summary>
        /// Shown only for a non-empty value in a state other than NotValid, Ringing, COBusy, Busy
        /// or DND. The state is read when this is set, so a later state change has no effect until
        /// it is set again.
        /// </summary>
        [Category("CallControl"), Description("")]
        public String OutsideLine
        {
            get
            {
                return strOutsideLine;
            }
            set
            {
                strOutsideLine = value;
                if ((strOutsideLine != String.Empty) && (strCallState != "NotValid") && (strCallState != "Ringing") && (strCallState != "COBusy") && (strCallState != "Busy") && (strCallState != "DND"))
                {
                    lblOutsideLine.Visible = true;
                    lblOutsideLineText.Text = strOutsideLine;
                    toolTip.SetToolTip(this.lblOutsideLineText, strOutsideLine);
                }
                else
                {
                    lblOutsideLine.Visible = false;
                    lblOutsideLineText.Text = "";
                }
            }
        }

        /// <summary>
        /// Applies a call state to the button strip. Every action is hidden and Hang up shown; the
        /// two Start Chat buttons keep their visibility. The state string then adds buttons, and
        /// some branches call Mode, which resizes the item. Several branches choose the duration
        /// pair by currentMode: the upper pair in compact mode, the lower pair otherwise. An
        /// unknown state leaves only Hang up. DisplayDirectIn runs last to set the Direct In row
        /// for the state.
        /// </summary>
        [Category("CallControl"), Description("")]
        public String CallOption
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
                tsAnswerCall.Visible = false;
                tsRedirect.Visible = false;
                tsHangUp.Visible = true;
                tsTransferCall.Visible = false;
                tsHoldCall.Visible = false;
                tsMakeConference.Visible = false;
                tsParkCallAuto.Visible = false;
                tsParkCallManual.Visible = false;
                tsSendDTMF.Visible = false;
                tsSendFlash.Visible = false;
                tsListenIn.Visible = false;
                tsOverride.Visible = false;
                tsTakeOver.Visible = false;
                tsWriteMemo.Visible = false;
                tsSplitCall.Visible = false;
                tsSetCallBack.Visible = false;
                tsLeaveMessageWaiting.Visible = false;
                tsWaitSendCallWaiting.Visible = false;
                tsCallByOverride.Visible = false;
                tsRetrieveCall.Visible = false;
                tsSplitCall.Visible = false;
                tsOpenDoor.Visible = false;

                tsTransferVM.Visible = false;
                tsRecordVM.Visible = false;

                switch (status)
                {
                    #region Offhook
                    // An off-hook item keeps only Hang up.
                    case "OffHook":
                        break;
                    #endregion Offhook

                    #region Incoming_Ringing
                    // On an incoming call Answer replaces Hang up, and Redirect is offered when
                    // StrDeviceNo is false and the item is not a conference group.
                    case "Incoming_Ringing":
                        if (strDeviceNo.Equals(false))
                        {
                            tsRedirect.Visible = true;
                        }
                        tsAnswerCall.Visible = true;
                        tsHangUp.Visible = false;
                        if (currentMode == CEnum.CallItemMode.CompactMode)
                        {
                            lblDuration.Visible = true;
                            lblDurationText.Visible = true;
                            lblDuration2.Visible = false;
                            lblDuration2Text.Visible = false;
                        }
                        else
                        {
                            lblDuration.Visible = false;
                            lblDurationText.Visible = false;
                            lblDuration2.Visible = true;
                            lblDuration2Text.Visible = true;
                        }
                        if (m_ConfGroupNo != 0)
                        {
                            tsRedirect.Visible = false;
                        }
                        break;
                    #endregion Incoming_Ringing

                    #region Ringing
                    case "Ringing":
                        // Internal calls, or FeatureNo 5, to ordinary extensions offer Write memo
                        // and, when CheckUTSupport allows it, Leave message waiting. The item
                        // grows to RingingModeWithChat (115 px) if Start Chat is visible. The
                        // break leaves the switch early, so the duration labels keep their
                        // previous visibility.
                        if ((GlobalData.CData.strTrunkUsed == "Internal") || (this.FeatureNo == 5))
                        {
                            if (strCallType != "Other" && StrCallType != "Doorphone" && !bIsVM && !bIsSVM)
                            {
                                tsLeaveMessageWaiting.Visible = CClsCallControl.CheckUTSupport(true);
                                tsWriteMemo.Visible = true;
                                if (this.tsStartChat.Visible)
                                {
                                    Mode(CEnum.CallItemMode.RingingModeWithChat);
                                }
                                break;
                            }
                        }
                        // A ringing paging group shows Paging in progress instead of its number,
                        // with the duration pair that fits the current layout.
                        if (strCallType == "Other" && CallControlDock.IsPagingGroup(strExtNum) != String.Empty)
                        {
                            lblNumber.Text = LanguageControllerMain.GetInstance.GetText("Paging in progress");
                            toolTip.SetToolTip(this.lblNumber, LanguageControllerMain.GetInstance.GetText("Paging in progress"));
                            if (currentMode == CEnum.CallItemMode.CompactMode)
                            {
                                lblDuration.Visible = true;
                                lblDurationText.Visible = true;
                                lblDuration2.Visible = false;
                                lblDuration2Text.Visible = false;
                            }
                            else
                            {
                                lblDuration.Visible = false;
                                lblDurationText.Visible = false;
                                lblDuration2.Visible = true;
                                lblDuration2Text.Visible = true;
                            }

                            break;
                        }
                        // Every other ringing call hides both duration pairs.
                        lblDuration.Visible = false;
                        lblDurationText.Visible = false;
                        lblDuration2.Visible = false;
                        lblDuration2Text.Visible = false;
                        break;
                    #endregion Ringing

                    #region Talking
                    case "Talking":
                        // Filled by isExistHoldPending below; stays Unknown when no hold is
                        // pending.
                        CA.Main.CEnum.UTHoldType holdType = CA.Main.CEnum.UTHoldType.Unknown;

                        // A door phone call gets only Open Door next to Hang up; the hides repeat
                        // the reset above.
                        if (strCallType == "Doorphone")
                        {
                            tsTransferCall.Visible = false;
                            tsHoldCall.Visible = false;
                            tsMakeConference.Visible = false;
                            tsParkCallAuto.Visible = false;
                            tsParkCallManual.Visible = false;
                            tsTransferVM.Visible = false;
                            tsRecordVM.Visible = false;
                            tsSendDTMF.Visible = false;
                            tsSendFlash.Visible = false;
                            tsWriteMemo.Visible = false;
                            tsSplitCall.Visible = false;
                            tsOpenDoor.Visible = true;
                        }
                        else if (StrCallType == "Sensor")
                        {
                        }
                        else if (bIsSVM == true)
                        {
                        }
                        else if (bIsVM)
                        {
                            // Voice mail calls offer DTMF only while BIsHeld is not exactly
                            // "True".
                            if (BIsHeld != true.ToString())
                            {
                                tsSendDTMF.Visible = true;
                            }
                            tsWriteMemo.Visible = true;
                            // CheckSplitCallButton lets the subscriber set tsSplitCall.Visible.
                            // Here a visible Split serves only as the signal to offer Conference
                            // and grow to RingingModeWithChat. Split and Start Chat are then
                            // hidden for voice mail calls.
                            CheckSplitCallButton();
                            if (tsSplitCall.Visible)
                            {
                                tsMakeConference.Visible = true;
                                Mode(CEnum.CallItemMode.RingingModeWithChat);
                            }

                            tsSplitCall.Visible = false;
                            tsStartChat.Visible = false;
                        }
                        else
                        {
                            tsWriteMemo.Visible = true;
                            CheckSplitCallButton();

                            // With no pending hold, a held call only expands to RingingMode. An
                            // active call gets the full set of actions only when the hold type
                            // check for Unknown passes. The voice mail buttons are disabled rather
                            // than hidden when no voice mail group is configured.
                            if (!CClsCallControl.GetCallControlInstance().isExistHoldPending(out holdType))
                            {
                                if (BIsHeld == true.ToString())
                                {
                                    Mode(CEnum.CallItemMode.RingingMode);
                                }
                                else
                                {
                                    if (CClsCallControl.GetCallControlInstance().CheckUTHoldType(CA.Main.CEnum.UTHoldType.Unknown))
                                    {
                                        //this outside line
                                        tsTransferVM.Visible = CClsCallControl.CheckUTSupport(true);
                                        tsRecordVM.Visible = CClsCallControl.CheckUTSupport(true);

                                        tsHoldCall.Visible = true;
                                        tsParkCallAuto.Visible = true;
                                        tsParkCallManual.Visible = true;
                                        tsSendDTMF.Visible = true;
                                        tsSendFlash.Visible = true;
                                        tsTransferCall.Visible = true;
                                        tsMakeConference.Visible = true;

                                    }
                                    // An empty voice mail group string disables both voice mail
                                    // buttons. They stay hidden anyway if the hold type check
                                    // above did not show them.
                                    if (string.IsNullOrEmpty(CClsCallControl.GetCallControlInstance().GetVMGroup()))
                                    {
                                        tsTransferVM.Enabled = false;
                                        tsRecordVM.Enabled = false;

                                    }
                                    else
                                    {
                                        tsTransferVM.Enabled = true;
                                        tsRecordVM.Enabled = true;
                                    }
                                }
                            }
                            else
                            {
                                // When a hold is pending on an operator port (RS-232C or TCP), the
                                // hold type picks the one way to finish it. A conference hold
                                // offers Conference and a transfer hold offers Transfer. Other
                                // ports and hold types offer both.
                                if ((CDataBuffer.Port_Type == CDataStrucMain.PortType.RS_232C_OPERATOR || CDataBuffer.Port_Type == CDataStrucMain.PortType.TCP_OPERATOR) && holdType == CA.Main.CEnum.UTHoldType.ConferenceHoldByCA)
                                {
                                    tsMakeConference.Visible = true;
                                }
                                else if ((CDataBuffer.Port_Type == CDataStrucMain.PortType.RS_232C_OPERATOR || CDataBuffer.Port_Type == CDataStrucMain.PortType.TCP_OPERATOR) && holdType == CA.Main.CEnum.UTHoldType.TransferHoldByCA)
                                {
                                    tsTransferCall.Visible = true;
                                }
                                else
                                {
                                    tsTransferCall.Visible = true;
                                    tsMakeConference.Visible = true;
                                }

                            }
                        }

                        // Every Talking branch shows the duration, in the pair that fits the
                        // current layout.
                        if (currentMode == CEnum.CallItemMode.CompactMode)
                        {
                            lblDuration.Visible = true;
                            lblDurationText.Visible = true;
                            lblDuration2.Visible = false;
                            lblDuration2Text.Visible = false;
                        }
                        else
                        {
                            lblDuration.Visible = false;
                            lblDurationText.Visible = false;
                            lblDuration2.Visible = true;
                            lblDuration2Text.Visible = true;
                        }
                        // Conference group items drop the talking actions added above and are
                        // forced to the ringing height of 100 px, while currentMode stays
                        // unchanged.
                        if (m_ConfGroupNo != 0)
                        {
                            tsTransferCall.Visible = false;
                            tsHoldCall.Visible = false;
                            tsMakeConference.Visible = false;
                            tsParkCallAuto.Visible = false;
                            tsParkCallManual.Visible = false;
                            tsTransferVM.Visible = false;
                            tsRecordVM.Visible = false;
                            tsSendDTMF.Visible = false;
                            tsSendFlash.Visible = false;
                            tsWriteMemo.Visible = false;
                            tsSplitCall.Visible = false;

                            tsOpenDoor.Visible = false;

                            this.Size = new System.Drawing.Size(this.Size.Width, RINGINGHEIGHT);
                        }

                        break;
                    #endregion Talking

                    #region Busy
                    case "Busy":
                    case "COBusy":
                        // Busy or COBusy door phone and voice mail calls keep only Hang up.
                        if (strCallType == "Doorphone" || bIsVM == true)
                        {
                            break;
                        }
                        else if ((GlobalData.CData.strTrunkUsed == "Internal") || (this.FeatureNo == 5))
                        {
                            // Busy internal extensions offer Write memo plus Set call back, Call
                            // waiting tone and Leave message waiting, each shown when
                            // CheckUTSupport allows it.
                            if (strCallType != "Other")
                            {
                                tsSetCallBack.Visible = CClsCallControl.CheckUTSupport(true);
                                tsWaitSendCallWaiting.Visible = CClsCallControl.CheckUTSupport(true);
                                tsLeaveMessageWaiting.Visible = CClsCallControl.CheckUTSupport(true);
                                tsWriteMemo.Visible = true;
                                // Listen in and Override appear only on non-operator ports in CA
                                // modes A, AA or B. Take over also needs a plain Busy rather than
                                // COBusy, and a FeatureNo other than 5.
                                if (CDataBuffer.Port_Type != CDataStrucMain.PortType.RS_232C_OPERATOR &&
                                    CDataBuffer.Port_Type != CDataStrucMain.PortType.TCP_OPERATOR)
                                {
                                    if ((GlobalData.CData.CurrentCAMode == CData.CAMode.AMode) ||
                                        (GlobalData.CData.CurrentCAMode == CData.CAMode.AAMode) ||
                                        (GlobalData.CData.CurrentCAMode == CData.CAMode.BMode))
                                    {
                                        tsListenIn.Visible = true;
                                        tsOverride.Visible = true;

                                        if (status == "Busy" && FeatureNo != 5)
                                        {
                                            tsTakeOver.Visible = true;
                                        }
                                    }
                                }
                            }
                        }
                        else if (strCallType == "Other" && CallControlDock.IsPagingGroup(strExtNum) != String.Empty)
                        {
                            // Reached only for a non-internal trunk with a FeatureNo other than 5.
                            // A busy paging group then shows Paging busy and hides the duration.
                            lblNumber.Text = LanguageControllerMain.GetInstance.GetText("Paging busy");
                            toolTip.SetToolTip(this.lblNumber, LanguageControllerMain.GetInstance.GetText("Paging busy"));
                            lblDuration.Visible = false;
                            lblDurationText.Visible = false;
                            lblDuration2.Visible = false;
                            lblDuration2Text.Visible = false;
                        }

                        break;
                    #endregion Busy

                    #region DND
                    case "DND":
                        // DND extensions on internal trunks, or with FeatureNo 5, can be called by
                        // override when CheckUTSupport allows it.
                        if (GlobalData.CData.strTrunkUsed == "Internal" || this.FeatureNo == 5)
                        {
                            tsCallByOverride.Visible = CClsCallControl.CheckUTSupport(true);
                        }
                        break;
                    #endregion DND

                    #region NotValid
                    case "NotValid":
                        // An invalid entry clears the number and hides Start Chat and all duration
                        // labels, leaving Hang up.
                        lblNumber.Text = "";
                        tsStartChat.Visible = false;
                        lblDuration.Visible = false;
                        lblDurationText.Visible = false;
                        lblDuration2.Visible = false;
                        lblDuration2Text.Visible = false;

                        break;
                    #endregion NotValid

                    #region Hold
                    case "Hold":
                        // A held call swaps Hang up for Retrieve; bEnableRetrieve can later
                        // disable it.
                        tsRetrieveCall.Visible = true;
                        tsHangUp.Visible = false;
                        if (currentMode == CEnum.CallItemMode.CompactMode)
                        {
                            lblDuration.Visible = true;
                            lblDurationText.Visible = true;
                            lblDuration2.Visible = false;
                            lblDuration2Text.Visible = false;
                        }
                        else
                        {
                            lblDuration.Visible = false;
                            lblDurationText.Visible = false;
                            lblDuration2.Visible = true;
                            lblDuration2Text.Visible = true;
                        }
                        break;
                    #endregion Hold

                    #region Disconnected
                    case "Conferenced":
                    case "Disconnected":
                        // Conferenced and disconnected calls keep Write memo; the voice mail
                        // buttons stay hidden.
                        tsWriteMemo.Visible = true;
                        tsTransferVM.Visible = false;
                        tsRecordVM.Visible = false;

                        if (currentMode == CEnum.CallItemMode.CompactMode)
                        {
                            lblDuration.Visible = true;
                            lblDurationText.Visible = true;
                            lblDuration2.Visible = false;
                            lblDuration2Text.Visible = false;
                        }
                        else
                        {
                            lblDuration.Visible = false;
                            lblDurationText.Visible = false;
                            lblDuration2.Visible = true;
                            lblDuration2Text.Visible = true;
                        }

                        break;
                    #endregion Disconnected
                }
                // CTI console ports show Answer but disabled, matching tsButton_ItemClicked, which
                // ignores Answer clicks on those ports.
                if (GlobalData.CData.Port_Type == CData.PortType.CTI_CONSOLE_JTAPI || GlobalData.CData.Port_Type == CData.PortType.CTI_CONSOLE_TAPI)
                {
                    tsAnswerCall.Enabled = false;
                }
                // Direct In is decided last because it reads the duration label visibility that
                // the branches above have just set.
                DisplayDirectIn("", status);
            }
        }

        public bool BIsInvalidDial
        {
            get
            {
                return bIsInvalidDial;
            }
            set
            {
                bIsInvalidDial = value;
            }
        }

        public string StrEventCause
        {
            get { return strEventCause; }
            set { strEventCause = value; }
        }

        public int DisplayPriority
        {
            get { return displayPriority; }
            set { displayPriority = value; }
        }

        /// <summary>
        /// Besides storing the number, this swaps column widths. Column 2, holding the Direct In
        /// and Outside Line texts, becomes a fixed 95 px, and column 3, holding the call-for and
        /// duration captions, takes a percentage. The swap happens for any value, including 0, and
        /// is not reversed.
        /// </summary>
        public int ConfGroupNo
        {
            get { return m_ConfGroupNo; }
            set
            {
                m_ConfGroupNo = value;
                this.tableLayoutPanel1.SuspendLayout();
                // The columns change from auto, 95 px, 49.02 %, 95 px, 50.98 % to auto, 95 px, 95
                // px, 50 %, 50.98 %. In a 500 px item with the 38 px icon column, the two percent
                // columns share the remaining 272 px at about 135 and 137 px.
                this.tableLayoutPanel1.ColumnStyles[2].SizeType = SizeType.Absolute;
                this.tableLayoutPanel1.ColumnStyles[2].Width = 95;
                this.tableLayoutPanel1.ColumnStyles[3].SizeType = SizeType.Percent;
                this.tableLayoutPanel1.ColumnStyles[3].Width = 50;
                // ResumeLayout(false) leaves the relayout to the next layout pass instead of
                // forcing one now.
                this.tableLayoutPanel1.ResumeLayout(false);
            }
        }

        public int FeatureNo
        {
            get { return m_FeatureNo; }
            set { m_FeatureNo = value; }
        }

        #endregion

        #region Define Methods

        /// <summary>
        /// Applies a layout. It records the mode, lets DisplayDirectIn update the Direct In row,
        /// then sets the height and moves the visible call-for and duration labels. Expanded
        /// layouts move the upper pair to the lower pair, and compact moves it back; a hidden pair
        /// stays hidden. The bar image turns red for recalls, and AlignGUI runs last to resize the
        /// name.
        /// </summary>
        internal void Mode(CEnum.CallItemMode mode)
        {
            currentMode = mode;
            // Runs before the labels move and with no status, so only the layout part of
            // DisplayDirectIn applies, and it sees the old positions. Going from compact to full
            // with the upper duration visible shows Direct In; going back to compact with the
            // lower duration visible clears it.
            DisplayDirectIn("", "");
            switch (mode)
            {
                case CEnum.CallItemMode.RingingMode:

                    // Only the height changes; the width is kept.
                    this.Size = new System.Drawing.Size(this.Size.Width, RINGINGHEIGHT);
                    if (lblCallFor.Visible)
                    {
                        lblCallFor.Visible = false;
                        lblCallForText.Visible = false;
                        lblCallFor2.Visible = true;
                        lblCallFor2Text.Visible = true;
                    }
                    if (lblDuration.Visible)
                    {
                        lblDuration.Visible = false;
                        lblDurationText.Visible = false;
                        lblDuration2.Visible = true;
                        lblDuration2Text.Visible = true;
                    }
                    // Recalls use the red expanded bar; all other calls use the blue one.
                    if (strEventCause == "EventCause_recall")
                    {
                        this.BackgroundImage = CA.Properties.Resources.img_bar_expand_red;
                    }
                    else
                    {
                        this.BackgroundImage = CA.Properties.Resources.img_bar_expand_blue;
                    }
                    // Taking focus on expansion is skipped while the dial box has focus, when call
                    // pop-ups are turned off in either setting, and for calls that are Ringing,
                    // Hold or Talking.
                    if (!GlobalData.CData.bIsDialBoxFocus && CDataBuffer.CallCtrlPopUpEnable
                        && GlobalData.CData.iCallPopup != (int)CDataStrucMain.PopupConfig.Disable
                        && !this.StrCallState.Equals("Ringing") && !this.StrCallState.Equals("Hold") && !this.StrCallState.Equals("Talking"))
                    {
                        this.Focus();
                    }
                    break;

                case CEnum.CallItemMode.RingingModeWithChat:

                    // Same steps as RingingMode, at the taller RINGINGEXTRAHEIGHT.
                    this.Size = new System.Drawing.Size(this.Size.Width, RINGINGEXTRAHEIGHT);

                    if (lblCallFor.Visible)
                    {
                        lblCallFor.Visible = false;
                        lblCallForText.Visible = false;
                        lblCallFor2.Visible = true;
                        lblCallFor2Text.Visible = true;
                    }
                    if (lblDuration.Visible)
                    {
                        lblDuration.Visible = false;
                        lblDurationText.Visible = false;
                        lblDuration2.Visible = true;
                        lblDuration2Text.Visible = true;
                    }

                    if (strEventCause == "EventCause_recall")
                    {
                        this.BackgroundImage = CA.Properties.Resources.img_bar_expand_red;
                    }
                    else
                    {
                        this.BackgroundImage = CA.Properties.Resources.img_bar_expand_blue;
                    }
                    if (!GlobalData.CData.bIsDialBoxFocus && CDataBuffer.CallCtrlPopUpEnable
                        && GlobalData.CData.iCallPopup != (int)CDataStrucMain.PopupConfig.Disable
                        && !this.StrCallState.Equals("Ringing") && !this.StrCallState.Equals("Hold") && !this.StrCallState.Equals("Talking"))
                    {
                        this.Focus();
                    }
                    break;

                case CEnum.CallItemMode.FullMode:

                    this.Size = new System.Drawing.Size(this.Size.Width, FULLHEIGHT);
                    if (lblCallFor.Visible)
                    {
                        lblCallFor.Visible = false;
                        lblCallForText.Visible = false;
                        lblCallFor2.Visible = true;
                        lblCallFor2Text.Visible = true;
                    }
                    if (lblDuration.Visible)
                    {
                        lblDuration.Visible = false;
                        lblDurationText.Visible = false;
                        lblDuration2.Visible = true;
                        lblDuration2Text.Visible = true;
                    }
                    if (strEventCause == "EventCause_recall")
                    {
                        this.BackgroundImage = CA.Properties.Resources.img_bar_expand_red;
                    }
                    else
                    {
                        this.BackgroundImage = CA.Properties.Resources.img_bar_expand_blue;
                    }
                    // Full mode takes focus for Ringing and Hold calls too; only Talking calls are
                    // excluded.
                    if (!GlobalData.CData.bIsDialBoxFocus && CDataBuffer.CallCtrlPopUpEnable
                        && GlobalData.CData.iCallPopup != (int)CDataStrucMain.PopupConfig.Disable
                        && !this.StrCallState.Equals("Talking"))
                    {
                        this.Focus();
                    }
                    break;
                case CEnum.CallItemMode.CompactMode:

                    // Compact mode never takes focus and uses the narrow bar images.
                    this.Size = new System.Drawing.Size(this.Size.Width, COMPACTHEIGHT);
                    if (lblCallFor2.Visible)
                    {
                        lblCallFor.Visible = true;
                        lblCallForText.Visible = true;
                        lblCallFor2.Visible = false;
                        lblCallFor2Text.Visible = false;
                    }

                    if (lblDuration2.Visible)
                    {
                        lblDuration.Visible = true;

                        lblDurationText.Visible = true;
                        lblDuration2.Visible = false;
                        lblDuration2Text.Visible = false;
                    }
                    if (strEventCause == "EventCause_recall")
                    {
                        this.BackgroundImage = CA.Properties.Resources.img_bar_norm_red;
                    }
                    else
                    {
                        this.BackgroundImage = CA.Properties.Resources.img_bar_norm;
                    }
                    break;
            }
            AlignGUI();
        }

        /// <summary>
        /// Sizes the name label to the space the call-for column leaves. In the expanded layout, or
        /// when the upper Call For caption is hidden, the name spans four columns with no width
        /// limit; a maximum width of 0 means unlimited. Only a visible upper Call For shrinks the
        /// name to two columns and 222 px, leaving columns 3 and 4 for the caption and its text.
        /// </summary>
        private void AlignGUI()
        {
            if (lblDuration2.Visible == true && lblDuration.Visible == false)
            {
                // In the expanded layout the upper call-for text is hidden, because the lower pair
                // carries it.
                DisplayCallForAndDurationText(false);
                this.lblName.MaximumSize = new System.Drawing.Size(0, 16);
                this.lblNumber.MaximumSize = new System.Drawing.Size(0, 14);
                this.tableLayoutPanel1.SetColumnSpan(this.lblName, 4);
            }
            else
            {
                if (lblCallFor.Visible)
                {
                    DisplayCallForAndDurationText(true);
                    this.lblName.MaximumSize = new System.Drawing.Size(222, 16);
                    this.tableLayoutPanel1.SetColumnSpan(this.lblName, 2);
                }
                else
                {
                    DisplayCallForAndDurationText(false);
                    this.lblName.MaximumSize = new System.Drawing.Size(0, 16);
                    this.tableLayoutPanel1.SetColumnSpan(this.lblName, 4);
                }
                // The number label is capped at 222 px in both compact cases, while the expanded
                // branch above lifts the cap.
                this.lblNumber.MaximumSize = new System.Drawing.Size(222, 14);
            }
        }

        /// <summary>
        /// Changes only lblCallForText; Mode and CallOption handle the duration labels. The checks
        /// avoid writing Visible when it already has the wanted value.
        /// </summary>
        private void DisplayCallForAndDurationText(Boolean visible)
        {
            if (visible == true)
            {
                if (lblCallForText.Visible != true)
                {
                    lblCallForText.Visible = true;
                }
                return;
            }

            if (lblCallForText.Visible == true)
            {
                lblCallForText.Visible = false;
            }
        }

        /// <summary>
        /// Same as the two-argument form with invalidConf false.
        /// </summary>
        internal void UpdateCallStatus(CEnum.CallImageType callStatus)
        {
            UpdateCallStatus(callStatus, false);
        }

        /// <summary>
        /// Replaces the status icon only when it differs from the image CallControlDock provides
        /// for the new state, compared by reference. Connected is skipped for conference group
        /// items unless invalidConf is true, which forces it. Values without a case leave the icon
        /// as it is.
        /// </summary>
        internal void UpdateCallStatus(CEnum.CallImageType callStatus, bool invalidConf)
        {
            CEnum.CallImageType changeStatus = callStatus;

            #region "COB button"

            switch (changeStatus)
            {
                case CEnum.CallImageType.Connected:
                    // A conference group item keeps its current icon on Connected unless
                    // invalidConf overrides that.
                    if ((m_ConfGroupNo == 0 && this.pbCallImage.Image != CallControlDock.ImgConnected) || invalidConf)
                    {
                        deleteCallImage();
                        pbCallImage.Image = CallControlDock.ImgConnected;
                    }
                    break;
                case CEnum.CallImageType.Alerting:
                    if (this.pbCallImage.Image != CallControlDock.ImgAlerting)
                    {
                        deleteCallImage();
                        pbCallImage.Image = CallControlDock.ImgAlerting;
                    }
                    break;
                case CEnum.CallImageType.DND:
                    if (this.pbCallImage.Image != CallControlDock.ImgDND)
                    {
                        deleteCallImage();
                        pbCallImage.Image = CallControlDock.ImgDND;
                    }
                    break;
                case CEnum.CallImageType.Conference:
                    if (this.pbCallImage.Image != CallControlDock.ImgConf)
                    {
                        deleteCallImage();
                        pbCallImage.Image = CallControlDock.ImgConf;
                    }
                    break;
                case CEnum.CallImageType.Hold:
                    if (this.pbCallImage.Image != CallControlDock.ImgHold)
                    {
                        deleteCallImage();
                        pbCallImage.Image = CallControlDock.ImgHold;
                    }
                    break;
                case CEnum.CallImageType.Paging:
                    if (this.pbCallImage.Image != CallControlDock.ImgPaging)
                    {
                        deleteCallImage();
                        pbCallImage.Image = CallControlDock.ImgPaging;
                    }
                    break;
                case CEnum.CallImageType.PagingBusy:
                    if (this.pbCallImage.Image != CallControlDock.ImgPagingBusy)
                    {
                        deleteCallImage();
                        pbCallImage.Image = CallControlDock.ImgPagingBusy;
                    }
                    break;
                case CEnum.CallImageType.Mute:
                    if (this.pbCallImage.Image != CallControlDock.ImgMute)
                    {
                        deleteCallImage();
                        pbCallImage.Image = CallControlDock.ImgMute;
                    }
                    break;
            }
            #endregion COB button
        }

        /// <summary>
        /// Clears the picture before a new icon is set. The shared images themselves are not
        /// disposed here.
        /// </summary>
        private void deleteCallImage()
        {
            this.pbCallImage.Image = null;
        }

        /// <summary>
        /// Starts the named timer only if it is not already running, so repeated calls do not
        /// restart it.
        /// </summary>
        internal void startTimer(CEnum.TimerName name)
        {
            switch (name)
            {
                case CEnum.TimerName.duration:
                    if (!timerDuration.Enabled)
                    {
                        timerDuration.Start();
                    }
                    break;
                case CEnum.TimerName.hold_blinking:
                    if (!timerBlinking.Enabled)
                    {
                        timerBlinking.Start();
                    }
                    break;

            }

        }

        /// <summary>
        /// Stops the named timer if it is running. Stopping the blink also shows the icon, so it
        /// cannot stay hidden. The blink phase flag is kept, so a later blink resumes from it.
        /// </summary>
        internal void stopTimer(CEnum.TimerName name)
        {
            switch (name)
            {
                case CEnum.TimerName.duration:
                    if (timerDuration.Enabled)
                    {
                        timerDuration.Stop();
                    }
                    break;
                case CEnum.TimerName.hold_blinking:
                    if (timerBlinking.Enabled)
                    {
                        pbCallImage.Visible = true;
                        timerBlinking.Stop();
                    }
                    break;
            }
        }

        /// <summary>
        /// Reacts to updateSplitCallButton_Event. True shows Split only when CheckUTSupport allows
        /// it; false changes nothing, so CallOption's hidden state stands.
        /// </summary>
        internal void UpdateSplitCallButton(bool bIsEnable)
        {
            if (bIsEnable)
            {
                if (CClsCallControl.CheckUTSupport(true))
                {
                    this.tsSplitCall.Visible = true;
                }
                else
                {
                    this.tsSplitCall.Visible = false;
                }
            }
        }

        /// <summary>
        /// Shows Conference whatever the state; the next CallOption run hides it again unless the
        /// state adds it.
        /// </summary>
        internal void UpdateMakeConfButton()
        {
            this.tsMakeConference.Visible = true;
        }

        #endregion

        #region Event

        /// <summary>
        /// Handles clicks on the panels, the icon and the labels of the upper two rows. The row 2
        /// and row 3 labels are not wired to it. Focus is taken only when something listens to
        /// ChangeMode.
        /// </summary>
        private void tableLayoutPanel1_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.ChangeMode_Event != null)
            {
                this.ChangeMode_Event(this, new EventArgs());
                this.Focus();
            }
        }

        /// <summary>
        /// Turns a strip click into buttonClicked_Event. With no subscriber nothing happens, not
        /// even the Redirect dialog. Answer is dropped on CTI console ports. Answer, incoming Start
        /// Chat and a confirmed Redirect carry "Incoming"; every other button carries an empty
        /// string. autoStateChange and KeyMappingState also call this with arguments they build
        /// themselves.
        /// </summary>
        private void tsButton_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (buttonClickedHandler != null)
            {
                if (e.ClickedItem.Name == "tsAnswerCall")
                {
                    if ((this.buttonClickedHandler != null) &&
                        (GlobalData.CData.Port_Type != CData.PortType.CTI_CONSOLE_JTAPI)
                        && (GlobalData.CData.Port_Type != CData.PortType.CTI_CONSOLE_TAPI))
                    {
                        this.buttonClickedHandler(e.ClickedItem, new Components.CCustomItems.EventArgs<string, string>(this.callID, "Incoming"));
                    }
                }
                else if (e.ClickedItem.Name == "tsIncomingStartChat")
                {
                    this.buttonClickedHandler(e.ClickedItem, new Components.CCustomItems.EventArgs<string, string>(this.callID, "Incoming"));
                }
                else if (e.ClickedItem.Name == "tsRedirect")
                {

                    // The redirect dialog is modal and topmost, and any result but Cancel counts
                    // as confirmed. It is disposed afterwards because a form shown with ShowDialog
                    // is not disposed when it closes.
                    newRedirect = new CIncomingRedirect();
                    newRedirect.TopMost = true;
                    System.Windows.Forms.DialogResult dResult = newRedirect.ShowDialog();
                    if (dResult != DialogResult.Cancel)
                    {
                        if (this.buttonClickedHandler != null)
                        {
                            this.buttonClickedHandler(e.ClickedItem, new Components.CCustomItems.EventArgs<string, string>(this.callID, "Incoming"));
                        }
                    }
                    if (newRedirect != null)
                    {
                        newRedirect.Dispose();
                    }
                }
                else
                {
                    if (this.buttonClickedHandler != null)
                    {
                        this.buttonClickedHandler(e.ClickedItem, new Components.CCustomItems.EventArgs<string, string>(this.callID, ""));
                    }
                }
            }
        }

        /// <summary>
        /// Shows the time since strStartTime as hh:mm:ss, with hours counting past 24; for example,
        /// 1 day 2 h 5 min 9 s shows as 26:05:09. The current time goes through the project's date
        /// formatter and back through DateTime.Parse, so both sides of the subtraction come from
        /// text. Spans of 100 hours or more restart the count from now, which keeps the hours at
        /// two digits. A start time that fails to parse is logged, and the labels keep their last
        /// text.
        /// </summary>
        private void timerDuration_Tick(object sender, EventArgs e)
        {
            try
            {
                DateTime dtStart = DateTime.Parse(this.strStartTime);
                TimeSpan monthTS = DateTime.Parse(GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now)).Subtract(dtStart);
                if (monthTS.TotalHours >= 100)
                {
                    this.StrStartTime = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                    monthTS = new TimeSpan(0, 0, 0);
                }
                string result = "";
                int hour = monthTS.Hours;
                int minute = monthTS.Minutes;
                int second = monthTS.Seconds;
                int day = monthTS.Days;
                if (day > 0)
                {
                    hour = hour + (day * 24);
                }
                result = (hour < 10) ? "0" + hour.ToString() : hour.ToString();
                result = result + ":" + (minute < 10 ? ("0" + minute.ToString()) : minute.ToString());
                result = result + ":" + (second < 10 ? ("0" + second.ToString()) : second.ToString());
                String strResult = result.ToString();
                // Both duration labels get the text each second whichever pair is visible, so a
                // layout switch never shows an old time.
                this.tableLayoutPanel1.SuspendLayout();
                this.lblDurationText.Text = strResult;
                lblDuration2Text.Text = strResult;
                this.tableLayoutPanel1.ResumeLayout(false);
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[timerDuration_Tick]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Each 500 ms tick flips the icon. With bIsBlinkHide false the icon is shown and the flag
        /// set, and the next tick hides it, so one on-off cycle takes a second.
        /// </summary>
        private void timerBlinking_Tick(object sender, EventArgs e)
        {
            this.pbCallImage.Visible = !bIsBlinkHide;
            bIsBlinkHide = !bIsBlinkHide;
        }

        /// <summary>
        /// A double-click runs the state's main action through autoStateChange.
        /// </summary>
        private void tableLayoutPanel1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            autoStateChange();
        }

        /// <summary>
        /// Raises updateSplitCallButton_Event synchronously. With no subscriber nothing happens,
        /// and Split stays hidden.
        /// </summary>
        private void CheckSplitCallButton()
        {
            if (this.updateSplitCallButtonHandler != null)
            {
                this.updateSplitCallButtonHandler(this, new EventArgs());
            }
        }

        /// <summary>
        /// Maps the current state to its main button: Answer for Incoming_Ringing, Hold for
        /// Talking, Retrieve for Hold. It replays that button through tsButton_ItemClicked, so
        /// subscribers see it exactly like a click. Other states ignore the double-click.
        /// </summary>
        private void autoStateChange()
        {
            ToolStripItemClickedEventArgs e;
            switch (this.strCallState)
            {
                case "Incoming_Ringing":
                    e = new ToolStripItemClickedEventArgs(this.tsAnswerCall);
                    break;
                case "Talking":
                    e = new ToolStripItemClickedEventArgs(this.tsHoldCall);
                    break;
                case "Hold":
                    e = new ToolStripItemClickedEventArgs(this.tsRetrieveCall);
                    break;
                default:
                    return;
            }
            this.tsButton_ItemClicked(this, e);
        }

        #endregion

        #region Calculation

        /// <summary>
        /// Linear search of the configured door phones. Returns the first matching door phone
        /// number, or an empty string when none matches.
        /// </summary>
        private String getDoorphoneExt(int deviceNumber)
        {
            for (int i = 0; i < CData.lstDoorphoneList.Count; i++)
            {
                if (CData.lstDoorphoneList[i].deviceNumber == deviceNumber)
                {
                    return CData.lstDoorphoneList[i].doorPhoneNo;
                }
            }
            return "";
        }

        /// <summary>
        /// Linear search of the configured external sensors. Returns the first matching sensor
        /// number, or an empty string when none matches.
        /// </summary>
        private String getExtSensor(int deviceNumber)
        {
            for (int i = 0; i < CData.lstExternalSensorList.Count; i++)
            {
                if (CData.lstExternalSensorList[i].deviceNumber == deviceNumber)
                {
                    return CData.lstExternalSensorList[i].sensorNo;
                }
            }
            return "";
        }

        #endregion

        #region Auto Display

        #region Call For

        /// <summary>
        /// Shows the call-for pair that fits the layout: the lower pair in the ringing and full
        /// layouts, the upper pair in compact. A mode outside these four shows both captions.
        /// </summary>
        private void DisplayCallFor()
        {
            //Visible Call For in Ringing/Full Mode and Invisible Call For in Compact mode.
            if (currentMode == CEnum.CallItemMode.RingingMode || currentMode == CEnum.CallItemMode.RingingModeWithChat || currentMode == CEnum.CallItemMode.FullMode)
            {
                if (lblCallFor.Visible)
                {
                    lblCallFor.Visible = false;
                    lblCallForText.Visible = false;
                }
                if (!lblCallFor2.Visible)
                {
                    lblCallFor2.Visible = true;
                    lblCallFor2Text.Visible = true;
                }
            }
            else if (currentMode == CEnum.CallItemMode.CompactMode)
            {
                if (lblCallFor2.Visible)
                {
                    lblCallFor2.Visible = false;
                    lblCallFor2Text.Visible = false;
                }
                if (!lblCallFor.Visible)
                {
                    lblCallFor.Visible = true;
                    lblCallForText.Visible = true;
                }
            }
            else
            {
                lblCallFor.Visible = true;
                lblCallFor2.Visible = true;
            }
        }

        #endregion

        /// <summary>
        /// Closes the redirect dialog if one is open, which also ends the modal ShowDialog call in
        /// tsButton_ItemClicked.
        /// </summary>
        internal void CloseRedirectWin()
        {
            if (this.newRedirect != null)
            {
                this.newRedirect.Close();
            }
        }

        /// <summary>
        /// Decides the Direct In row in two passes, then sets its tooltip. The state pass shows the
        /// row outside compact mode for Incoming_Ringing, Hold, Talking, Conferenced and ringing
        /// paging calls, and clears it for busy paging calls. The layout pass shows it in
        /// RingingMode or FullMode while the upper duration label is visible, and clears it in
        /// compact mode while the lower duration label is visible.
        /// </summary>
        private void DisplayDirectIn(string strMode, String status)
        {
            // Tooltip text. Branches that hide the row empty it, so a hidden row leaves no tip
            // behind.
            string directInTxt = strDirectIn;

            switch (status)
            {
                case "Incoming_Ringing":
                    if (currentMode != CEnum.CallItemMode.CompactMode && this.strDirectIn != "")
                    {
                        this.lblDirectIn.Visible = true;
                        lblDirectInText.Text = this.strDirectIn;
                    }
                    break;
                case "Ringing":
                    if (strCallType == "Other" && CallControlDock.IsPagingGroup(strExtNum) != String.Empty)
                    {
                        if (currentMode != CEnum.CallItemMode.CompactMode && this.strDirectIn != "")
                        {
                            this.lblDirectIn.Visible = true;
                            lblDirectInText.Text = this.strDirectIn;
                        }
                    }
                    break;
                case "Busy":
                    if (strCallType == "Other" && CallControlDock.IsPagingGroup(strExtNum) != String.Empty)
                    {
                        this.lblDirectIn.Visible = false;
                        lblDirectInText.Text = "";
                        directInTxt = String.Empty;
                    }
                    break;
                case "Hold":
                    if (currentMode != CEnum.CallItemMode.CompactMode && this.strDirectIn != "")
                    {
                        this.lblDirectIn.Visible = true;
                        lblDirectInText.Text = this.strDirectIn;
                    }
                    break;
                case "Conferenced":
                case "Talking":
                    if (currentMode != CEnum.CallItemMode.CompactMode && this.strDirectIn != "")
                    {
                        this.lblDirectIn.Visible = true;
                        this.lblDirectInText.Text = this.strDirectIn;
                    }
                    break;
            }

            // RingingModeWithChat has no case here, so in that layout only the state pass applies.
            switch (currentMode)
            {
                case CEnum.CallItemMode.RingingMode:
                    if (lblDuration.Visible && this.strDirectIn != "")
                    {
                        this.lblDirectIn.Visible = true;
                        this.lblDirectInText.Text = this.strDirectIn;
                    }
                    break;
                case CEnum.CallItemMode.FullMode:
                    if (lblDuration.Visible && this.strDirectIn != "")
                    {
                        this.lblDirectIn.Visible = true;
                        this.lblDirectInText.Text = this.strDirectIn;
                    }
                    break;
                case CEnum.CallItemMode.CompactMode:
                    if (lblDuration2.Visible)
                    {
                        this.lblDirectIn.Visible = false;
                        this.lblDirectInText.Text = "";
                        directInTxt = String.Empty;
                    }
                    break;
            }
            this.toolTip.SetToolTip(this.lblDirectInText, directInTxt);
        }

        #endregion

        /// <summary>
        /// Wired to the strip's Click and to the mouse entering Answer. Pointing at Answer or
        /// clicking the strip focuses the item, and with it the key mappings in ProcessCmdKey.
        /// </summary>
        private void CallFunction_Activate(object sender, EventArgs e)
        {
            if (!this.Focused)
            {
                this.Focus();
            }
        }

        #region DoDragDrop
        /// <summary>
        /// Raised once a left-button drag leaves the drag box. The argument is the call ID followed
        /// by CALLID_DRAG_AND_DROP_DELIMITER.
        /// </summary>
        private System.EventHandler<Components.CCustomItems.EventArgs<string>> doDragDropHandler;
        internal event System.EventHandler<Components.CCustomItems.EventArgs<string>> DoDragDrop_Event
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.doDragDropHandler = (System.EventHandler<Components.CCustomItems.EventArgs<string>>)Delegate.Combine(this.doDragDropHandler, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this.doDragDropHandler = (System.EventHandler<Components.CCustomItems.EventArgs<string>>)Delegate.Remove(this.doDragDropHandler, value); }
        }

        /// <summary>
        /// Empty when no drag may start; set by a left press over a talking call.
        /// </summary>
        private System.Drawing.Rectangle dragBoxFromMouseDown = new System.Drawing.Rectangle();
        /// <summary>
        /// Appended after the call ID in the drag text.
        /// </summary>
        private const string CALLID_DRAG_AND_DROP_DELIMITER = "<Lorvolin-CallID-D-And-D>";
        /// <summary>
        /// Arms a drag only for Talking calls that show both park buttons and are neither voice
        /// mail nor sensor calls. The box is DragSize centred on the press point, in the
        /// coordinates of the control that got the press. With a 4 by 4 drag size and a press at
        /// (50, 20), the box starts at (48, 18) and contains x 48 to 51 and y 18 to 21.
        /// </summary>
        private void tableLayoutPanel1_MouseDown(object sender, MouseEventArgs e)
        {
            // Remember the point where the mouse down occurred. 
            // The DragSize indicates the size that the mouse can move 
            // before a drag event should be started.                
            if (e.Button == MouseButtons.Left)
            {
                // Cleared first, so a press in any other state cannot reuse an old box.
                dragBoxFromMouseDown = System.Drawing.Rectangle.Empty;
                switch (this.strCallState)
                {
                    case "Talking":
                        if (this.tsParkCallAuto.Visible && this.tsParkCallManual.Visible && this.bIsVM.Equals(false) && this.strCallType != "Sensor")
                        {
                            System.Drawing.Size dragSize = SystemInformation.DragSize;
                            dragBoxFromMouseDown = new System.Drawing.Rectangle(new System.Drawing.Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
                        }
                        break;
                    default:
                        break;
                }
            }

        }

        /// <summary>
        /// The box is not cleared after the event is raised. Each further move outside it while the
        /// left button is held raises the event again, until MouseUp clears the box.
        /// </summary>
        private void tableLayoutPanel1_MouseMove(object sender, MouseEventArgs e)
        {
            // If the mouse moves outside the rectangle, start the drag.
            if ((e.Button == MouseButtons.Left) && (this.doDragDropHandler != null)
                && (dragBoxFromMouseDown != Rectangle.Empty) && (dragBoxFromMouseDown.Contains(e.X, e.Y) == false))
            {
                doDragDropHandler(sender, new Components.CCustomItems.EventArgs<string>(this.callID + CALLID_DRAG_AND_DROP_DELIMITER));
            }
        }

        private void tableLayoutPanel1_MouseUp(object sender, MouseEventArgs e)
        {
            // Reset the drag rectangle when the mouse button is raised.
            if (e.Button == MouseButtons.Left)
            {
                dragBoxFromMouseDown = System.Drawing.Rectangle.Empty;
            }
        }
        #endregion

        /// <summary>
        /// In compact mode every command key is reported as handled and dropped. Otherwise the
        /// key's name is looked up in the key mapping data. The two call-focus mappings raise
        /// CallItem_ChangeMode with Move_Up or Move_Down and consume the key even with no
        /// subscriber. All other keys go to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (currentMode == CEnum.CallItemMode.CompactMode) return true;
            // Filled by GetKeyMappingByKeyID when the key is mapped.
            GlobalData.DataStructure.clsKeyMapping keymap = new GlobalData.DataStructure.clsKeyMapping();
            if (GlobalData.CData.KeyMappingData.GetKeyMappingByKeyID(keyData.ToString(), keymap))
            {
                switch (keymap.KeyName.Trim())
                {
                    case "Move Call focus(up)":
                        {
                            LoggerIF.CDebugLog.writeInfo("[CCallControl_KeyDown] Key_Move Focus Up");
                            if (callItemChangeModeHandler != null)
                            {
                                callItemChangeModeHandler(this, new Components.CCustomItems.EventArgs<GlobalData.CData.ConsoleMovement>(GlobalData.CData.ConsoleMovement.Move_Up));
                            }
                            return true;
                        }
                    case "Move Call focus(down)":
                        {
                            LoggerIF.CDebugLog.writeInfo("[CCallControl_KeyDown] Key_Move Focus Down");
                            if (callItemChangeModeHandler != null)
                            {
                                callItemChangeModeHandler(this, new Components.CCustomItems.EventArgs<GlobalData.CData.ConsoleMovement>(GlobalData.CData.ConsoleMovement.Move_Down));
                            }
                            return true;
                        }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Answers whether the action behind a mapped function name can run now, which means its
        /// button is both visible and enabled. Message also needs an internal trunk, Start Chat
        /// accepts either chat button, and unknown names return false. Redirect does more: when it
        /// is available, it opens the redirect flow at once through tsButton_ItemClicked.
        /// </summary>
        public bool KeyMappingState(string keyData)
        {
            bool retValue = false;
            switch (keyData)
            {
                case "Release":
                    retValue = (this.tsHangUp.Visible == true && this.tsHangUp.Enabled == true);
                    break;
                case "Call waiting tone":
                    retValue = (this.tsWaitSendCallWaiting.Visible == true && this.tsWaitSendCallWaiting.Enabled == true);
                    break;
                case "Auto Park":
                    retValue = (this.tsParkCallAuto.Visible == true &&
                    this.tsParkCallAuto.Enabled == true);
                    break;
                case "Conference":
                    retValue = (this.tsMakeConference.Visible == true &&
                    this.tsMakeConference.Enabled == true);
                    break;
                case "Hold":
                    retValue = (this.tsHoldCall.Visible == true &&
                    this.tsHoldCall.Enabled == true);
                    break;
                case "Listen in":
                    retValue = (this.tsListenIn.Visible == true &&
                    this.tsListenIn.Enabled == true);
                    break;
                case "Manual Park":
                    retValue = (this.tsParkCallManual.Visible == true &&
                    this.tsParkCallManual.Enabled == true);
                    break;
                case "Message":
                    retValue = (this.tsLeaveMessageWaiting.Visible == true &&
                    this.tsLeaveMessageWaiting.Enabled == true && GlobalData.CData.strTrunkUsed == "Internal");
                    break;
                case "Override(Conference)":
                    retValue = (this.tsOverride.Visible == true &&
                    this.tsOverride.Enabled == true);
                    break;
                case "Record to Voice Mail":
                    retValue = (this.tsRecordVM.Visible == true &&
                    this.tsRecordVM.Enabled == true);
                    break;
                case "Redirect":
                    if ((retValue = (this.tsRedirect.Visible == true && this.tsRedirect.Enabled == true)) == true)
                    {
                        ToolStripItemClickedEventArgs e = new ToolStripItemClickedEventArgs(this.tsRedirect);
                        tsButton_ItemClicked(this, e);
                    }
                    break;
                case "Send Tone (DTMF)":
                    retValue = (this.tsSendDTMF.Visible == true &&
                    this.tsSendDTMF.Enabled == true);
                    break;
                case "Send Flash (EFA)":
                    retValue = (this.tsSendFlash.Visible == true &&
                    this.tsSendFlash.Enabled == true);
                    break;
                case "Set Call Back":
                    retValue = (this.tsSetCallBack.Visible == true &&
                    this.tsSetCallBack.Enabled == true);
                    break;
                case "Split":
                    retValue = (this.tsSplitCall.Visible == true &&
                    this.tsSplitCall.Enabled == true);
                    break;
                case "Take Over":
                    retValue = (this.tsTakeOver.Visible == true &&
                    this.tsTakeOver.Enabled == true);
                    break;
                case "Transfer":
                    // Both transfer names set the global transferButton choice before checking,
                    // even when the result is false.
                    GlobalData.CData.transferButton = GlobalData.CData.TransferButton.TransferButtonOriginal;
                    retValue = (this.tsTransferCall.Visible == true &&
                    this.tsTransferCall.Enabled == true);
                    break;
                case "Transfer to Voice Mail":
                    retValue = (this.tsTransferVM.Visible == true &&
                    this.tsTransferVM.Enabled == true);
                    break;
                case "Write Memo":
                    retValue = (this.tsWriteMemo.Visible == true &&
                    this.tsWriteMemo.Enabled == true);
                    break;
                case "Answer":
                    retValue = (this.tsAnswerCall.Visible == true &&
                    this.tsAnswerCall.Enabled == true);
                    break;
                case "Automatic Unscreened Transfer for Operator Console":
                    GlobalData.CData.transferButton = GlobalData.CData.TransferButton.TransferButtonOPE;
                    retValue = (this.tsTransferCall.Visible == true &&
                    this.tsTransferCall.Enabled == true);
                    break;
                case "Start Chat":
                    retValue = (this.tsStartChat.Visible == true && this.tsStartChat.Enabled == true) || tsIncomingStartChat.Visible && tsIncomingStartChat.Enabled;
                    break;
                default:
                    retValue = false;
                    break;
            }
            return retValue;
        }

        #region Overrides
        /// <summary>
        /// The tooltip and any redirect dialog are released on every call, whatever disposing is.
        /// The components container, which holds the two timers created with it, is disposed only
        /// when disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.toolTip != null)
            {
                this.toolTip.Dispose();
                this.toolTip = null;
            }
            if (this.newRedirect != null)
            {
                this.newRedirect.Close();
                this.newRedirect = null;
            }
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
