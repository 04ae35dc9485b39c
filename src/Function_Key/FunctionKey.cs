/*
 * A fixed-size dialog of function buttons whose Click events all go to OperationBtn_Click, which
 * picks an action by the clicked button's Name. Most actions open a modeless dialog held in a
 * static field, reusing it while it is alive and creating a new one once it has been disposed.
 * Because those fields are static, ShowParkRetrieve, ParkRetrieveResult and LANDisconnectedEvent
 * work without a FunctionKey instance. Copy and Call, group page calls and TRS hang-ups reach the
 * owner only through delegates set by the Register_ methods. The Door and TRS Change buttons are
 * enabled or disabled from CDataBuffer state when the form is built.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Components.CForm;
using CA.Main;
using CA.CallControl;
using ClientEngine.Controller;
using ClientEngine.DataStructure;

namespace CA.Function_Key
{
    public partial class FunctionKey : CABaseForm
    {
        public FunctionKey()
        {
            InitializeComponent();

            this.ShowInTaskbar = false;
            this.Text = CConstant.GetInstance.FunctionKey;

            // InitializeLocation reads this.Width and this.Height, so it must run after
            // InitializeComponent has sized the form.
            InitializeLocation();
            InitLanguage();
            // A new form starts with the button table disabled whatever the follow-me setting is;
            // SetFunctionKeyTableEnable(true) is needed before any button responds.
            if (CDataBuffer.IsEnableOfFollowMeBehavior())
            {
                this.SetFunctionKeyTableEnable(false);
            }
            else
            {
                SetFunctionKeyTableEnable(false);
            }
        }

        /// <summary>
        /// Set tablelayout panel enable or disable
        /// </summary>
        /// <param name="flag"></param>
        public void SetFunctionKeyTableEnable(bool flag)
        {
            // Disabling the panel disables every button inside it without changing each button's
            // own Enabled value, so Door and TRS Change keep their individual state for when the
            // panel is enabled again.
            this.tableLayoutPanel1.Enabled = flag;
        }

        /// <summary>
        /// Replaces the designer texts with CConstant strings; calling it again after a language
        /// change relabels the buttons and the title.
        /// </summary>
        public override void InitLanguage()
        {
            base.InitLanguage();
            this.TimeServiceButton.Text = CConstant.GetInstance.Btn_TimeService;
            this.TRSChangeButton.Text = CConstant.GetInstance.Btn_TRSChange;
            this.Copy_CallButton.Text = CConstant.GetInstance.Btn_CallClipBoard;
            this.DoorButton.Text = CConstant.GetInstance.Btn_Door;
            this.AccountButton.Text = CConstant.GetInstance.Btn_Account;
            this.ParkRetrieveButton.Text = CConstant.GetInstance.Btn_ParkRetrieve;
            this.GroupPageButton.Text = CConstant.GetInstance.Btn_GroupPage;
            this.Text = CConstant.GetInstance.FunctionKey;
        }

        public void SetDoorphoneButton()
        {
            DoorButton.Enabled = true;
        }

        public void UnsetDoorphoneButton()
        {
            // Clearing strDoorphoneCallID also makes the next FunctionKey built start with the
            // Door button disabled, since InitializeLocation checks that value.
            DoorButton.Enabled = false;
            CDataBuffer.strDoorphoneCallID = "";
        }

        #region define UpdateDialBox_Event

        public delegate void UpdateDialBox_Event(string strCallID);
        public UpdateDialBox_Event m_DelUpdateDialBox;

        /// <summary>
        /// Assignment replaces any earlier handler, so only the last registration is kept. The Copy
        /// and Call case invokes this delegate without a null check, so registration must come
        /// first.
        /// </summary>
        public void Register_UpdateDialBox(UpdateDialBox_Event funcPointer)
        {
            m_DelUpdateDialBox = funcPointer;
        }

        #endregion

        #region define MakeCall_Event

        public delegate void MakeCall_Event(string strCallID);
        public MakeCall_Event m_DelMakeCall;

        /// <summary>
        /// Same single-handler rule; GroupPageMakeCall forwards each group page number here.
        /// </summary>
        public void Register_MakeCall(MakeCall_Event funcPointer)
        {
            m_DelMakeCall = funcPointer;
        }

        #endregion

        #region define HangUpCall_Event

        public delegate void HangUpCall_Event();
        public HangUpCall_Event m_DelHangUpCall;

        /// <summary>
        /// Same single-handler rule; invoked through TRSHangUpCall, the callback handed to the
        /// TRS_Level dialog.
        /// </summary>
        public void Register_HangUpCall(HangUpCall_Event funcPointer)
        {
            m_DelHangUpCall = funcPointer;
        }

        #endregion

        /// <summary>
        /// Centres the form on the primary screen with integer division. With a 1920x1080 screen
        /// and a 264x472 form, x = (1920 - 264) / 2 = 828 and y = (1080 - 472) / 2 = 304.
        /// </summary>
        private void InitializeLocation()
        {
            //Computing the screen location
            int screenWidth, screenHeight, x, y;
            Rectangle screen = Screen.PrimaryScreen.Bounds;
            screenWidth = screen.Width;
            screenHeight = Screen.PrimaryScreen.Bounds.Height;
            x = screenWidth - this.Width;
            y = screenHeight - this.Height;

            //Setting the location
            this.Location = new Point(x / 2, y / 2);

            this.MaximizeBox = false;

            // The Door button is usable only when a doorphone call ID is recorded in CDataBuffer;
            // SetDoorphoneButton and UnsetDoorphoneButton change this later.
            if (CDataBuffer.strDoorphoneCallID == "")
            {
                DoorButton.Enabled = false;
            }
            else
            {
                DoorButton.Enabled = true;
            }

            // TRS Change is disabled for these two port types; any other port type keeps the
            // designer default of enabled.
            if (CDataBuffer.Port_Type == CDataStrucMain.PortType.Physical_Interfaced ||
                CDataBuffer.Port_Type == CDataStrucMain.PortType.SoftAH_BIP
               )
            {
                TRSChangeButton.Enabled = false;
            }

        }
        /// <summary>
        /// One dialog per kind, shared by all FunctionKey instances. A field stays set after its
        /// dialog closes, so each use also checks IsDisposed.
        /// </summary>
        private static Group_Page GroupPage_Dialog;
        private static Park_Retrieve ParkRetrieve_Dialog;
        private static Account_Code AccountCode_Dialog;
        private static TRS_Level TRSChange_Dialog;
        private static Time_Service TimeService_Dialog;

        /// <summary>
        /// Dispatch is by Name, so renaming a button in the designer stops its case from matching
        /// and the click then does nothing.
        /// </summary>
        private void OperationBtn_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;

            switch (button.Name)
            {
                case "GroupPageButton":
                    // Group page is ignored while the current call state is Talking.
                    if (CDataBuffer.strCallState.Equals(CCallStateID.Talking))
                    {
                        return;
                    }
                    // This check and the ones for AccountCode and TRSChange also test
                    // IsDisposed, so a closed and disposed dialog is created again.
                    if (GroupPage_Dialog == null || GroupPage_Dialog.IsDisposed == true)
                    {
                        GroupPage_Dialog = new Group_Page();
                        // The callback is registered only when the dialog is created, so a reused
                        // dialog stays bound to the FunctionKey instance that created it.
                        GroupPage_Dialog.Register_GroupPageCall(GroupPageMakeCall);
                        GroupPage_Dialog.Show();
                        GroupPage_Dialog.SetDefaultFocus();
                    }
                    else
                    {
                        GroupPage_Dialog.Show();
                        // A reused dialog refreshes its displayed page number before focus is set.
                        GroupPage_Dialog.SetGroupDisplayPageNumber();
                        GroupPage_Dialog.SetDefaultFocus();
                    }
                    break;
                case "ParkRetrieveButton":
                    ShowParkRetrieve();
                    
                    break;
                case "AccountButton":
                    if (AccountCode_Dialog == null || AccountCode_Dialog.IsDisposed == true)
                    {
                        AccountCode_Dialog = new Account_Code();
                        AccountCode_Dialog.Show();
                    }
                    else
                    {
                        AccountCode_Dialog.Show();
                        AccountCode_Dialog.SetDefaultFocus();
                    }
                    break;
                case "DoorButton":
                    if (DoorButton.Enabled == true)
                    {
                        // Re-reads the state of the stored doorphone call and sends DoorOpen only
                        // while it is Talking; otherwise the click does nothing.
                        string Door_ID = CDataBuffer.strDoorphoneCallID;
                        string DoorphoneState = CClsCallControl.GetCallControlInstance().FindSelectedCallState(Door_ID);

                        if (DoorphoneState == "Talking")
                        {
                            ClientEngine.Controller.CClientEngineClientIF.DoorOpen(CDataBuffer.strExt,
                                                                                   Door_ID);
                        }
                    }
                    break;
                case "Copy_CallButton":
                    if (Clipboard.ContainsText())
                    {
                        // Clipboard text goes to the dial box unchanged; this path does not use
                        // Copy_Call or CDialModifier.
                        string callID = Clipboard.GetText();
                        m_DelUpdateDialBox(callID);                        
                    }
                    break;
                case "TRSChangeButton":
                    // TRS Change opens only while talking or while FindSpecificCallType returns a
                    // non-empty string for a held call.
                    if (CDataBuffer.strCallState.Equals(CCallStateID.Talking) ||
                    CClsCallControl.FindSpecificCallType(CCallStateID.Hold) != "")
                    {
                        if (TRSChange_Dialog == null || TRSChange_Dialog.IsDisposed == true)
                        {
                            TRSChange_Dialog = new TRS_Level();
                            TRSChange_Dialog.Show();
                            // The hang-up callback is attached after Show, and only when the
                            // dialog is created.
                            TRSChange_Dialog.Register_TRSChange(TRSHangUpCall);
                        }
                        else
                        {
                            TRSChange_Dialog.Show();
                            TRSChange_Dialog.SetDefaultFocus();
                        }
                    }
                    break;
                case "TimeServiceButton":
                    if (TimeService_Dialog == null || TimeService_Dialog.IsDisposed == true)
                    {
                        // The time service request is sent before the dialog is created, and only
                        // for a new dialog; reopening a live dialog sends nothing.
                        SetTimeService_Validation();
                        TimeService_Dialog = new Time_Service();
                        TimeService_Dialog.Show();
                    }
                    else
                    {
                        TimeService_Dialog.Show();
                        TimeService_Dialog.SetDefaultFocus();
                    }
                    break;
            }
        }

        /// <summary>
        /// Each live dialog is closed. A form shown with Show is disposed on Close, so the next
        /// button click creates a fresh dialog.
        /// </summary>
        public static void LANDisconnectedEvent()
        {
            if (AccountCode_Dialog != null && AccountCode_Dialog.IsDisposed != true)
            {
                AccountCode_Dialog.Close();

            }
            if (GroupPage_Dialog != null && GroupPage_Dialog.IsDisposed != true)
            {
                GroupPage_Dialog.Close();

            }
            if (ParkRetrieve_Dialog != null && ParkRetrieve_Dialog.IsDisposed != true)
            {
                ParkRetrieve_Dialog.Close();
            }
            if (TimeService_Dialog != null && TimeService_Dialog.IsDisposed != true)
            {
                TimeService_Dialog.Close();

            }
            if (TRSChange_Dialog != null && TRSChange_Dialog.IsDisposed != true)
            {
                TRSChange_Dialog.Close();
            }
        }

        /// <summary>
        /// An extension with no entry requests nothing; otherwise the first group list item
        /// matching the extension's group decides which tenant's time service is requested.
        /// </summary>
        private static void SetTimeService_Validation()
        {
            CDataStructGetListMember.ExtensionGroupMember extGrpMember;
            GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.TryGetValue(CDataBuffer.strExt, out extGrpMember);
            if (extGrpMember != null)
            {
                foreach (CDataStructGetListMember.ExtensionGroupList data in CDataBuffer.lstGetExtensionGroupList)
                {
                    if (data.extGroupNo == extGrpMember.extGroupNo)
                    {
                        ClientEngine.Controller.CClientEngineClientIF.GetTimeService(data.tenantNo);

                        return;
                    }
                }
            }
        }

        private void GroupPageMakeCall(string strGroupPageNumber)
        {
            // Requires Register_MakeCall to have been called before the group page dialog places a
            // call.
            m_DelMakeCall(strGroupPageNumber);
        }

        private void TRSHangUpCall()
        {
            m_DelHangUpCall();
        }

        protected override void WndProc(ref Message m)
        {
            // Adds nothing to the base handling; every message is passed straight through.
            base.WndProc(ref m);
        }

        private const int WM_SYSCOMMAND = 0x0112;
        private const int WM_CLOSE = 0x0010;

        /// <summary>
        /// Opens the park/retrieve dialog only when the call state is Idle or some call is on hold;
        /// otherwise it does nothing.
        /// </summary>
        public static void ShowParkRetrieve()
        {
            if (CDataBuffer.strCallState.Equals(CCallStateID.Idle) ||
            CClsCallControl.FindSpecificCallType(CCallStateID.Hold) != "")
            {
                if (ParkRetrieve_Dialog == null || ParkRetrieve_Dialog.IsDisposed == true)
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
        }

        public static void ParkRetrieveResult(bool bParkSuccess)
        {
            // Passes a park outcome to the dialog if one has been created; without one, the result
            // is dropped.
            if (ParkRetrieve_Dialog != null)
            {
                ParkRetrieve_Dialog.ParkResult(bParkSuccess);
            }
        }
    }
}
