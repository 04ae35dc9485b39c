/*
 * A Windows Forms user control that shows one conference slot in one of three stacked views: an
 * empty slot, a pending join request with accept and reject buttons, or a connected member with
 * status icon, name, extension, network details and a hold/mute toolstrip. Callers assign Member
 * and then call UpdateUI or the individual Update methods. Each of those methods first writes its
 * value into m_User and then brings the labels, tooltips and layout into line with it. The
 * extension and flow status methods choose the status icon and decide which buttons are enabled.
 * Clicks are not acted on here; they are raised as events carrying the slot index and user, or the
 * call ID and control type. ReleaseAllResources frees the tooltip and images separately from
 * Dispose.
 */
using System;
using System.Windows.Forms;

namespace CA.Conference
{
    /// <summary>
    /// Defines the ConferenceMemberPanel class.
    /// </summary>
    public class ConferenceMemberPanel : UserControl
    {
        /// <summary>
        /// Defines the event fire when Close Button is clicked.
        /// </summary>
        public event EventHandler<Components.CCustomItems.EventArgs<int, CA.DataStructure.clsConferenceUser>> OnCloseButtonClicked;
        /// <summary>
        /// Defines the event fire when Allow New Member to Join Conference is clicked.
        /// </summary>
        public event EventHandler<Components.CCustomItems.EventArgs<int, CA.DataStructure.clsConferenceUser>> OnAllowMemberJoinButtonClicked;
        /// <summary>
        /// Defines the event fire when a Member Control toolstrip button is clicked.
        /// </summary>
        public event EventHandler<Components.CCustomItems.EventArgs<string, MEMBERCONTROLTYPE>> OnToolstripButtonClicked;

        /// <summary>
        /// Defines the current panel in the ConferenceMemberPanel.
        /// </summary>
        private PANEL m_CurrentPanel;
        /// <summary>
        /// Defines the panel index in the ConferenceMemberPanel.
        /// </summary>
        private int m_Index = -1;
        /// <summary>
        /// Defines the member user of the ConferenceMemberPanel window.
        /// </summary>
        private CA.DataStructure.clsConferenceUser m_User = new CA.DataStructure.clsConferenceUser();

        /// <summary>
        /// Single tooltip shared by every label and button in the panel. It is created in the
        /// constructor before InitLanguage, because InitLanguage and every Update method call
        /// SetToolTip on it. ReleaseAllResources sets it back to null, so that call must come only
        /// after the panel stops being updated.
        /// </summary>
        private System.Windows.Forms.ToolTip m_ToolTip;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The three views are pnlEmptySlot, pnlNewMember and pnlMember. The constructor docks all
        /// three to Fill so they overlap the whole control, and visibility alone decides which one
        /// is seen.
        /// </summary>
        private System.Windows.Forms.Panel pnlEmptySlot;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Panel pnlNewMember;
        private System.Windows.Forms.Panel pblNewMemberBtn;
        /// <summary>
        /// Public so the owner can reach it. Its Click is wired to btnClose_Click, so rejecting a
        /// join request raises OnCloseButtonClicked, the same event as disconnecting a member.
        /// </summary>
        public System.Windows.Forms.Button btnNotAllowNewMember;
        /// <summary>
        /// Its Click is wired to btnAllowNewMember_Click, which raises
        /// OnAllowMemberJoinButtonClicked with this slot's index and user.
        /// </summary>
        public System.Windows.Forms.Button btnAllowNewMember;
        private System.Windows.Forms.Panel pnlMember;
        private System.Windows.Forms.TableLayoutPanel tblMemberSlot;
        private System.Windows.Forms.TableLayoutPanel tblCallControl;
        private System.Windows.Forms.Panel pnlCallControl;
        public System.Windows.Forms.Button btnClose;
        /// <summary>
        /// Status icon of the member view. UpdateExtensionStatus and UpdateFlowStatus dispose its
        /// current Image before assigning a new one, and RefreshExtensionStatus compares against it
        /// to decide whether to act.
        /// </summary>
        public System.Windows.Forms.PictureBox picBPhoneStatus;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblNewMemberExt;
        private System.Windows.Forms.Label lblNewMemberName;
        private System.Windows.Forms.Label lblJoinMsg;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Status icon of the join-request view. It is set once to the idle image in the
        /// constructor and is not changed by any status method.
        /// </summary>
        public System.Windows.Forms.PictureBox picBPhoneStatus2;
        private System.Windows.Forms.Label lblEmptySlotMsg;
        /// <summary>
        /// Network info labels come in caption and value pairs in tblLayoutNetworkInfo. Row 0 holds
        /// Direct In, row 1 holds Outside Line and row 2 holds Call For; the Update methods index
        /// RowStyles by exactly these numbers.
        /// </summary>
        private System.Windows.Forms.Label lblDisplayDirectIn;
        private System.Windows.Forms.Panel pnlNetworkInfo;
        private System.Windows.Forms.TableLayoutPanel tblLayoutNetworkInfo;
        private System.Windows.Forms.Label lblDisplayOutsideLine;
        private System.Windows.Forms.Label lblDisplayCallFor;
        private System.Windows.Forms.Label lblDirectIn;
        private System.Windows.Forms.Label lblOutsideLine;
        private System.Windows.Forms.Label lblCallFor;
        /// <summary>
        /// Holds the Normal, Hold and Mute buttons. Its Visible flag is decided once in the
        /// constructor, while its Enabled flag follows the extension status.
        /// </summary>
        private System.Windows.Forms.ToolStrip tsMemberControl;
        private System.Windows.Forms.ToolStripButton tsbNormal;
        private System.Windows.Forms.ToolStripButton tsbHold;
        private System.Windows.Forms.ToolStripButton tsbMute;
        /// <summary>
        /// Second row of the member view, directly under lblName. UpdateRequestStatus fills it from
        /// the user's selected extension.
        /// </summary>
        private System.Windows.Forms.Label lblExtension;
        private System.Windows.Forms.Panel pnlMemberControl;

        /// <summary>
        /// Initializes new instance of the ConferenceMemberPanel class.
        /// </summary>
        public ConferenceMemberPanel(int Index)
        {
            // Must run first, because every statement below touches controls it creates.
            InitializeComponent();

            // The field has no initializer, so this branch always runs here. The tooltip has to
            // exist before InitLanguage, which calls SetToolTip on it.
            if (m_ToolTip == null)
            {
                m_ToolTip = new ToolTip();
            }

            InitLanguage();

            // Docking all three views to Fill makes them share the same area; the visibility flags
            // below pick one.
            pnlEmptySlot.Dock = DockStyle.Fill;
            pnlMember.Dock = DockStyle.Fill;
            pnlNewMember.Dock = DockStyle.Fill;

            // A new panel starts as an empty slot. This matches m_CurrentPanel, whose default enum
            // value 0 is EMPTYSLOT.
            pnlEmptySlot.Visible = true;
            pnlMember.Visible = false;
            pnlNewMember.Visible = false;

            // The index is fixed at construction. The Index property is read-only, and the index
            // is sent with both button events so the owner can tell slots apart.
            m_Index = Index;

            // The designer leaves these Tags as empty strings. ToolStripButton_Click unboxes Tag
            // to MEMBERCONTROLTYPE, so that cast only works once these enum values are in place.
            tsbNormal.Tag = MEMBERCONTROLTYPE.NORMAL;
            tsbHold.Tag = MEMBERCONTROLTYPE.HOLD;
            tsbMute.Tag = MEMBERCONTROLTYPE.MUTE;

            if (CA.Main.CDataBuffer.IsNewMPR4_1)
            {
                // Only MaxiPro Recorder v4.1 or newer are support Conference Member Control.
                tsMemberControl.Visible = true;
            }
            else
            {
                tsMemberControl.Visible = false;
            }

            // Any existing image is disposed before replacement. The designer assigns no image to
            // this box, so normally there is nothing to dispose.
            if (picBPhoneStatus2.Image != null)
            {
                picBPhoneStatus2.Image.Dispose();
                picBPhoneStatus2.Image = null;
            }
            picBPhoneStatus2.Image = CA.Properties.Resources.img_StatusIdle;
        }


        /// <summary>
        /// Copies localized strings from the CConstant singleton into captions, tooltips and
        /// toolstrip text. It only overwrites text, so calling it again refreshes the wording
        /// without touching state. It requires m_ToolTip to be non-null.
        /// </summary>
        public void InitLanguage()
        {
            this.lblJoinMsg.Text = CA.Main.CConstant.GetInstance.CONF_CMP_JOINMSG;
            this.lblEmptySlotMsg.Text = CA.Main.CConstant.GetInstance.CONF_CMP_EMPTYSLOT;

            m_ToolTip.SetToolTip(this.lblEmptySlotMsg, Main.CConstant.GetInstance.CONF_CMP_EMPTYSLOT);

            m_ToolTip.SetToolTip(this.btnClose, Main.CConstant.GetInstance.CONF_CRP_DISCONNECT);
            m_ToolTip.SetToolTip(this.btnAllowNewMember, CA.Main.CConstant.GetInstance.CONF_CMP_YES);
            m_ToolTip.SetToolTip(this.btnNotAllowNewMember, CA.Main.CConstant.GetInstance.CONF_CMP_NO);
            m_ToolTip.SetToolTip(this.picBPhoneStatus2, CA.Main.CConstant.GetInstance.iconlbl_Idle);

            // The chained assignment gives Text and ToolTipText the same string. The designer sets
            // the buttons to Image display style, so only the tooltip shows the text.
            tsbNormal.Text = tsbNormal.ToolTipText = Main.CConstant.GetInstance.CONF_MEMBERCONTROL_NORMAL;
            tsbHold.Text = tsbHold.ToolTipText = Main.CConstant.GetInstance.DG_KEYHOLD;
            tsbMute.Text = tsbMute.ToolTipText = Main.CConstant.GetInstance.CONF_MEMBERCONTROL_MUTE;

            // Only the caption labels are set here; the value labels beside them are filled by
            // UpdateDirectIn, UpdateOutsideLine and UpdateCallFor.
            lblDisplayOutsideLine.Text = Main.CConstant.GetInstance.LB_OUTSIDELINE;
            lblDisplayDirectIn.Text = CA.Main.CConstant.GetInstance.LB_DIRECTIN;
            lblDisplayCallFor.Text = CA.Main.CConstant.GetInstance.LB_CALLFOR;
        }

        /// <summary>
        /// Gets the ConferenceMemberPanel index.
        /// </summary>
        public int Index
        {
            get { return m_Index; }
        }

        /// <summary>
        /// Gets or sets the Conference user.
        /// </summary>
        public CA.DataStructure.clsConferenceUser Member
        {
            get
            {
                return m_User;
            }
            // Assigning a user does not change the UI; call UpdateUI(true) afterwards to show it.
            set
            {
                m_User = value;
            }
        }

        /// <summary>
        /// Gets the current panel of the ConferenceMember panel.
        /// </summary>
        public PANEL CurrentPanel
        {
            // Records the view last chosen by UpdateUI or UpdateRequestStatus. The constructor
            // does not set it, so it reads EMPTYSLOT until one of those runs.
            get { return m_CurrentPanel; }
        }

        /// <summary>
        /// Updates the ConferenceMemberPanel UI.
        /// </summary>
        /// <param name="IsExist"></param>
        public void UpdateUI(bool IsExist)
        {

            // With IsExist false the slot returns to the empty view. With IsExist true every
            // displayed field is rebuilt from m_User. Exceptions are logged and not rethrown, so a
            // failure in one step silently skips the steps after it.
            try
            {
                if (!IsExist)
                {
                    // Each flag is set only when it differs, avoiding redundant property changes
                    // and repaints.
                    if (m_CurrentPanel != PANEL.EMPTYSLOT)
                    {
                        m_CurrentPanel = PANEL.EMPTYSLOT;
                    }
                    if (!pnlEmptySlot.Visible)
                    {
                        pnlEmptySlot.Visible = true;
                    }
                    if (pnlMember.Visible)
                    {
                        pnlMember.Visible = false;
                    }
                    if (pnlNewMember.Visible)
                    {
                        pnlNewMember.Visible = false;
                    }
                }
                else
                {
                    // Order matters. UpdateRequestStatus picks the view first, and
                    // UpdateDisplayName then uses the same request fields to choose which name
                    // label to fill. The extension status comes last so the icon and button state
                    // reflect the final flow status. Each call writes its argument back into
                    // m_User, trimmed.
                    UpdateRequestStatus(m_User.RequestType, m_User.RequestOperation);
                    UpdateDisplayName(m_User.DisplayName);
                    UpdateDirectIn(m_User.DirectIn);
                    UpdateCallFor(m_User.CallFor);
                    UpdateOutsideLine(m_User.OutsideLine);
                    UpdateExtensionStatus(m_User.ExtensionStatus);
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[ConferenceMemberPanel][UpdateUI] - " + ex.Message);
            }
        }

        /// <summary>
        /// Updates the displayname on the UI.
        /// </summary>
        /// <param name="DisplayName">Display name to update.</param>
        public void UpdateDisplayName(string DisplayName)
        {
            // The argument must not be null, because Trim runs outside the try. For example, "
            // Alice " is stored as "Alice".
            m_User.DisplayName = DisplayName.Trim();
            try
            {
                // While a join request is pending, the name goes to the join view's label;
                // otherwise it goes to the member view's label. A label and its tooltip change
                // only when the trimmed text differs, and an empty name sets no tooltip.
                if (m_User.RequestType == CA.DataStructure.clsConferenceUser.REQUESTTYPE.JOIN
                        && m_User.RequestOperation == CA.DataStructure.clsConferenceUser.REQUEST_OPER.REQUESTING)
                {
                    if (!lblNewMemberName.Text.Trim().Equals(m_User.DisplayName))
                    {
                        lblNewMemberName.Text = m_User.DisplayName.Trim();
                        if (m_User.DisplayName.Trim().Length > 0)
                        {
                            m_ToolTip.SetToolTip(lblNewMemberName, lblNewMemberName.Text.Trim());
                        }
                    }
                }
                else
                {
                    if (!lblName.Text.Trim().Equals(m_User.DisplayName))
                    {
                        lblName.Text = m_User.DisplayName.Trim();
                        if (m_User.DisplayName.Trim().Length > 0)
                        {
                            m_ToolTip.SetToolTip(lblName, lblName.Text.Trim());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[ConferenceMemberPanel][UpdateDisplayName] - " + ex.Message);
            }
        }

        /// <summary>
        /// Gets or sets the displayname.
        /// </summary>
        public string DisplayName
        {
            // Reads and writes lblName directly. It neither reads nor updates m_User and ignores
            // the join view's name label, so the next UpdateDisplayName can overwrite a value set
            // here.
            get
            {
                if (lblName == null)
                {
                    return string.Empty;
                }
                return lblName.Text;
            }
            set
            {
                if (lblName != null)
                {
                    lblName.Text = value;
                }
            }
        }

        /// <summary>
        /// Updates the extension status.
        /// </summary>
        /// <param name="Status">Status to update.</param>
        public void UpdateExtensionStatus(ClientEngine.DataStructure.CDataStrucMain.LineStatus Status)
        {
            // Stores the status and disposes the current icon, then the switch sets a new icon,
            // the close button and the toolstrip. A status outside the four cases leaves
            // picBPhoneStatus with no image, which in turn makes RefreshExtensionStatus do nothing
            // until UpdateExtensionStatus runs again.
            m_User.ExtensionStatus = Status;
            try
            {
                if (picBPhoneStatus.Image != null)
                {
                    picBPhoneStatus.Image.Dispose();
                    picBPhoneStatus.Image = null;
                }
                switch (m_User.ExtensionStatus)
                {
                    // Idle: nothing can be disconnected or controlled, so Close and every member
                    // button are disabled.
                    case ClientEngine.DataStructure.CDataStrucMain.LineStatus.IDLE:
                        picBPhoneStatus.Image = Properties.Resources.img_StatusIdle;
                        if (tsMemberControl.Enabled)
                        {
                            tsMemberControl.Enabled = false;
                        }
                        m_ToolTip.SetToolTip(picBPhoneStatus, CA.Main.CConstant.GetInstance.iconlbl_Idle);
                        btnClose.Enabled = false;
                        DisableAllMemberControlButtons();
                        break;
                    // Ringing: the call can be dropped with Close, but hold and mute stay
                    // unavailable until the member is speaking.
                    case ClientEngine.DataStructure.CDataStrucMain.LineStatus.RINGING:
                        picBPhoneStatus.Image = Properties.Resources.img_StatusRinging;
                        m_ToolTip.SetToolTip(picBPhoneStatus, CA.Main.CConstant.GetInstance.iconlbl_Ringing);
                        if (tsMemberControl.Enabled)
                        {
                            tsMemberControl.Enabled = false;
                        }
                        btnClose.Enabled = true;
                        break;
                    case ClientEngine.DataStructure.CDataStrucMain.LineStatus.SPEAKING:
                        // UpdateFlowStatus disposes and assigns the icon itself and sets the three
                        // buttons for the current flow mode.
                        UpdateFlowStatus(m_User.FlowStatus);
                        if (!tsMemberControl.Enabled)
                        {
                            tsMemberControl.Enabled = true;
                        }
                        btnClose.Enabled = true;
                        break;
                    case ClientEngine.DataStructure.CDataStrucMain.LineStatus.NOT_VALID:
                        picBPhoneStatus.Image = Properties.Resources.img_StatusNotValid;
                        // Besides the UI, this clears the member's call ID in the shared
                        // conference room data by passing an empty string. It happens every time
                        // NOT_VALID is applied.
                        CA.Main.CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallID(m_User, string.Empty);
                        m_ToolTip.SetToolTip(picBPhoneStatus, CA.Main.CConstant.GetInstance.iconlbl_Fail);
                        if (tsMemberControl.Enabled)
                        {
                            tsMemberControl.Enabled = false;
                        }
                        btnClose.Enabled = false;
                        DisableAllMemberControlButtons();
                        break;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[ConferenceMemberPanel][UpdateExtensionStatus] - " + ex.Message);
            }
        }

        /// <summary>
        /// Refreshs the extension status.
        /// </summary>
        public void RefreshExtensionStatus()
        {
            // Uses the same status-to-UI mapping as UpdateExtensionStatus but does not change
            // m_User. Each case acts only when picBPhoneStatus already has an image and that image
            // is not the same object the resource property returns. A null image therefore means
            // no change at all.
            try
            {
                switch (m_User.ExtensionStatus)
                {
                    case ClientEngine.DataStructure.CDataStrucMain.LineStatus.IDLE:
                        if (picBPhoneStatus.Image != null && picBPhoneStatus.Image != Properties.Resources.img_StatusIdle)
                        {
                            picBPhoneStatus.Image.Dispose();
                            picBPhoneStatus.Image = null;
                            picBPhoneStatus.Image = Properties.Resources.img_StatusIdle;
                            if (tsMemberControl.Enabled)
                            {
                                tsMemberControl.Enabled = false;
                            }
                            m_ToolTip.SetToolTip(picBPhoneStatus, CA.Main.CConstant.GetInstance.iconlbl_Idle);
                            btnClose.Enabled = false;
                            DisableAllMemberControlButtons();
                        }
                        break;
                    case ClientEngine.DataStructure.CDataStrucMain.LineStatus.RINGING:
                        if (picBPhoneStatus.Image != null && picBPhoneStatus.Image != Properties.Resources.img_StatusRinging)
                        {
                            picBPhoneStatus.Image.Dispose();
                            picBPhoneStatus.Image = null;
                            picBPhoneStatus.Image = Properties.Resources.img_StatusRinging;
                            m_ToolTip.SetToolTip(picBPhoneStatus, CA.Main.CConstant.GetInstance.iconlbl_Ringing);
                            if (tsMemberControl.Enabled)
                            {
                                tsMemberControl.Enabled = false;
                            }
                            btnClose.Enabled = true;
                        }
                        break;

                    case ClientEngine.DataStructure.CDataStrucMain.LineStatus.SPEAKING:

                        // Close and the toolstrip are enabled only when RefreshFlowStatus reports
                        // that it actually reapplied the flow status.
                        if (RefreshFlowStatus())
                        {
                            if (!tsMemberControl.Enabled)
                            {
                                tsMemberControl.Enabled = true;
                            }
                            btnClose.Enabled = true;
                        }

                        break;

                    case ClientEngine.DataStructure.CDataStrucMain.LineStatus.NOT_VALID:
                        // When this branch runs, it repeats the side effect on the shared
                        // conference data, not only the icon change.
                        if (picBPhoneStatus.Image != null && picBPhoneStatus.Image != CA.Properties.Resources.img_StatusNotValid)
                        {
                            picBPhoneStatus.Image.Dispose();
                            picBPhoneStatus.Image = null;
                            picBPhoneStatus.Image = Properties.Resources.img_StatusNotValid;
                            CA.Main.CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallID(m_User, string.Empty);
                            m_ToolTip.SetToolTip(picBPhoneStatus, CA.Main.CConstant.GetInstance.iconlbl_Fail);
                            if (tsMemberControl.Enabled)
                            {
                                tsMemberControl.Enabled = false;
                            }
                            btnClose.Enabled = false;
                            DisableAllMemberControlButtons();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[ConferenceMemberPanel][RefreshExtensionStatus] - " + ex.Message);
            }
        }

        /// <summary>
        /// Returns true only when it called UpdateFlowStatus. It returns false when the icon is
        /// null, is already the same object as the target resource, or when an exception is logged.
        /// </summary>
        private Boolean RefreshFlowStatus()
        {
            try
            {
                switch (m_User.FlowStatus)
                {
                    case ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus.NORMAL:
                        if (picBPhoneStatus.Image != null && picBPhoneStatus.Image != Properties.Resources.MakeConference)
                        {
                            UpdateFlowStatus(m_User.FlowStatus);
                            return true;
                        }

                        break;
                    case ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus.HOLD:
                        if (picBPhoneStatus.Image != null && picBPhoneStatus.Image != Properties.Resources.ico_onHold)
                        {
                            UpdateFlowStatus(m_User.FlowStatus);
                            return true;
                        }

                        break;
                    case ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus.MUTE:
                        if (picBPhoneStatus.Image != null && picBPhoneStatus.Image != Properties.Resources.mic2)
                        {
                            UpdateFlowStatus(m_User.FlowStatus);
                            return true;
                        }
                        break;

                    // Any flow value other than the three known ones is applied as NORMAL.
                    // UpdateFlowStatus's own default branch, which disables every button, is
                    // therefore not reached from here.
                    default:
                        if (picBPhoneStatus.Image != null && picBPhoneStatus.Image != Properties.Resources.MakeConference)
                        {
                            UpdateFlowStatus(ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus.NORMAL);
                            return true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[ConferenceMemberPanel][RefreshFlowStatus] - " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Updates the flowstatus.
        /// </summary>
        /// <param name="FlowStatus">Flowstatus to update.</param>
        private void UpdateFlowStatus(ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus FlowStatus)
        {
            // Stores the flow mode, swaps the icon and sets the button states. The active mode's
            // button is checked and disabled, and the other two are unchecked and enabled. An
            // unknown mode shows the normal icon but disables every button.
            m_User.FlowStatus = FlowStatus;
            try
            {
                if (picBPhoneStatus.Image != null)
                {
                    picBPhoneStatus.Image.Dispose();
                    picBPhoneStatus.Image = null;
                }
                switch (m_User.FlowStatus)
                {
                    case ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus.NORMAL:
                        picBPhoneStatus.Image = Properties.Resources.MakeConference;
                        m_ToolTip.SetToolTip(picBPhoneStatus, CA.Main.CConstant.GetInstance.CONF_MEMBERCONTROL_NORMAL);
                        EnableDisableNormalStateMemberButtonOnClicked();
                        break;
                    case ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus.HOLD:
                        picBPhoneStatus.Image = Properties.Resources.ico_onHold;
                        m_ToolTip.SetToolTip(picBPhoneStatus, CA.Main.CConstant.GetInstance.DG_KEYHOLD);
                        EnableDisableHoldStateMemberButtonOnClicked();
                        break;
                    case ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus.MUTE:
                        picBPhoneStatus.Image = Properties.Resources.mic2;
                        m_ToolTip.SetToolTip(picBPhoneStatus, CA.Main.CConstant.GetInstance.CONF_MEMBERCONTROL_MUTE);
                        EnableDisableMuteStateMemberButtonOnClicked();
                        break;
                    default:
                        picBPhoneStatus.Image = Properties.Resources.MakeConference;
                        m_ToolTip.SetToolTip(picBPhoneStatus, CA.Main.CConstant.GetInstance.CONF_MEMBERCONTROL_NORMAL);
                        DisableAllMemberControlButtons();
                        break;
                }

                // Applied last so it overrides the enabled Normal button set by the hold and mute
                // cases. For example, with MUTE and IsDisableUnmute true, only Hold remains
                // clickable.
                if (m_User.IsDisableUnmute)
                {
                    tsbNormal.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[ConferenceMemberPanel][UpdateFlowStatus] - " + ex.Message);
            }
        }

        /// <summary>
        /// Unchecks and disables all member control buttons.
        /// </summary>
        private void DisableAllMemberControlButtons()
        {
            // Leaves all three buttons unchecked, without CheckOnClick, and disabled. Each
            // property is written only when it differs from the target.
            if (tsbNormal.Checked)
            {
                tsbNormal.Checked = false;
            }
            if (tsbNormal.CheckOnClick)
            {
                tsbNormal.CheckOnClick = false;
            }
            if (tsbNormal.Enabled)
            {
                tsbNormal.Enabled = false;
            }

            if (tsbHold.Checked)
            {
                tsbHold.Checked = false;
            }
            if (tsbHold.CheckOnClick)
            {
                tsbHold.CheckOnClick = false;
            }
            if (tsbHold.Enabled)
            {
                tsbHold.Enabled = false;
            }

            if (tsbMute.Checked)
            {
                tsbMute.Checked = false;
            }
            if (tsbMute.CheckOnClick)
            {
                tsbMute.CheckOnClick = false;
            }
            if (tsbMute.Enabled)
            {
                tsbMute.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the member control buttons for the normal state.
        /// </summary>
        private void EnableDisableNormalStateMemberButtonOnClicked()
        {
            // The current mode's button is checked, has CheckOnClick and is disabled so it cannot
            // be pressed again. The other two stay clickable, and because CheckOnClick is false on
            // them a click does not toggle their check mark. The mark moves only when a new flow
            // status arrives through UpdateFlowStatus.
            tsbNormal.Checked = true;
            tsbNormal.CheckOnClick = true;
            tsbNormal.Enabled = false;

            tsbHold.Checked = false;
            tsbHold.CheckOnClick = false;
            tsbHold.Enabled = true;

            tsbMute.Checked = false;
            tsbMute.CheckOnClick = false;
            tsbMute.Enabled = true;
        }

        /// <summary>
        /// Sets the member control buttons for the hold state.
        /// </summary>
        private void EnableDisableHoldStateMemberButtonOnClicked()
        {
            // Hold is the active mode: Hold is checked and locked, while Normal and Mute stay
            // clickable.
            tsbNormal.Checked = false;
            tsbNormal.CheckOnClick = false;
            tsbNormal.Enabled = true;

            tsbHold.Checked = true;
            tsbHold.CheckOnClick = true;
            tsbHold.Enabled = false;

            tsbMute.Checked = false;
            tsbMute.CheckOnClick = false;
            tsbMute.Enabled = true;
        }

        /// <summary>
        /// Sets the member control buttons for the mute state.
        /// </summary>
        private void EnableDisableMuteStateMemberButtonOnClicked()
        {
            // Mute is the active mode: Mute is checked and locked, while Normal and Hold stay
            // clickable. UpdateFlowStatus may then also disable Normal.
            tsbNormal.Checked = false;
            tsbNormal.CheckOnClick = false;
            tsbNormal.Enabled = true;

            tsbHold.Checked = false;
            tsbHold.CheckOnClick = false;
            tsbHold.Enabled = true;

            tsbMute.Checked = true;
            tsbMute.CheckOnClick = true;
            tsbMute.Enabled = false;
        }

        /// <summary>
        /// Updates the direct in.
        /// </summary>
        /// <param name="DirectIn">Direct in to update.</param>
        ///<remarks>
        ///This function will update the direct in label of member panel, this DirectIn 
        ///info should include the extension number and phone/circuit type informaion as below, eg. 
        ///(404)N2 or (801)DTM1. For N (BCD format phone), O (UPT of OPB or OPB phone) or 
        ///D (digital phone), this should indicated the shelf and slot id. For -S, -D and -T 
        ///(circuit number), M (analog phone) or A (analog phone), this should indicated the 
        ///shelf and circuit number. 
        ///</remarks>
        public void UpdateDirectIn(string DirectIn)
        {
            // The argument must not be null, because Trim runs before the try. An empty value
            // hides both labels of row 0, and the row is set to AutoSize, which collapses it. A
            // non-empty value shows the row at a fixed 16 pixels.
            m_User.DirectIn = DirectIn.Trim();
            try
            {
                if (string.IsNullOrEmpty(m_User.DirectIn.Trim()))
                {
                    lblDisplayDirectIn.Visible = lblDirectIn.Visible = false;
                    tblLayoutNetworkInfo.RowStyles[0].SizeType = SizeType.AutoSize;
                }
                else
                {
                    lblDisplayDirectIn.Visible = lblDirectIn.Visible = true;
                    tblLayoutNetworkInfo.RowStyles[0].SizeType = SizeType.Absolute;
                    tblLayoutNetworkInfo.RowStyles[0].Height = 16;
                }
                // Text and tooltip change only when the trimmed value differs. Unlike the name
                // labels, the tooltip is set even when the value is empty.
                if (!lblDirectIn.Text.Trim().Equals(m_User.DirectIn.Trim()))
                {
                    lblDirectIn.Text = m_User.DirectIn.Trim();
                    m_ToolTip.SetToolTip(lblDirectIn, lblDirectIn.Text.Trim());
                }

                // Recomputes the whole network block from all three stored fields, so the final
                // layout does not depend on the order of the three Update calls.
                UpdateTableLayoutNetworkInfo();
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[ConferenceMemberPanel][UpdateDirectIn] - " + ex.Message);
            }
        }

        /// <summary>
        /// Updates the callfor.
        /// </summary>
        /// <param name="CallFor">Callfor to update.</param>
        ///<remarks>
        /// This function will update the Call for label of member panel, this Call For info should include
        /// the extension number in brackets followed by the telephone number. If it is a system extension, 
        /// eg 096 for call guide extension, there will be no extension number, only the telephone number to be displayed.
        ///</remarks>
        public void UpdateCallFor(string CallFor)
        {
            // Same pattern as UpdateDirectIn, applied to row 2. An empty value collapses the row,
            // and a value such as "(404)0312345678" shows it at 16 pixels.
            m_User.CallFor = CallFor.Trim();
            try
            {
                if (string.IsNullOrEmpty(m_User.CallFor.Trim()))
                {
                    lblDisplayCallFor.Visible = lblCallFor.Visible = false;
                    tblLayoutNetworkInfo.RowStyles[2].SizeType = SizeType.AutoSize;
                }
                else
                {
                    lblDisplayCallFor.Visible = lblCallFor.Visible = true;
                    tblLayoutNetworkInfo.RowStyles[2].SizeType = SizeType.Absolute;
                    tblLayoutNetworkInfo.RowStyles[2].Height = 16;
                }
                if (!lblCallFor.Text.Trim().Equals(m_User.CallFor.Trim()))
                {
                    lblCallFor.Text = m_User.CallFor.Trim();
                    m_ToolTip.SetToolTip(lblCallFor, lblCallFor.Text.Trim());
                }

                // A call-for value alone is enough to keep the network block visible.
                UpdateTableLayoutNetworkInfo();
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[ConferenceMemberPanel][UpdateCallFor] - " + ex.Message);
            }
        }

        /// <summary>
        /// Updates the outside line.
        /// </summary>
        /// <param name="OutsideLine">Outside line to update.</param>
        ///<remarks>
        /// This function will update the Outside Line label of member panel, this outside line info 
        /// displayed the in which TIE line a outside call comes and which number is it. 
        /// First part is the TIE line id, second part is number of the Call ID in the call group.
        /// Eg : NTT(2), this mean this call have find the extension and been send out to outside the exchange but 
        /// is ringing, to identify which call is, the two users need to call each other and check which call is ringing in their PC.
        ///</remarks>
        public void UpdateOutsideLine(string OutsideLine)
        {
            // Same pattern as UpdateDirectIn, applied to row 1. The argument must not be null.
            m_User.OutsideLine = OutsideLine.Trim();
            try
            {
                if (string.IsNullOrEmpty(m_User.OutsideLine.Trim()))
                {
                    lblDisplayOutsideLine.Visible = lblOutsideLine.Visible = false;
                    tblLayoutNetworkInfo.RowStyles[1].SizeType = SizeType.AutoSize;
                }
                else
                {
                    lblDisplayOutsideLine.Visible = lblOutsideLine.Visible = true;
                    tblLayoutNetworkInfo.RowStyles[1].SizeType = SizeType.Absolute;
                    tblLayoutNetworkInfo.RowStyles[1].Height = 16;
                }
                if (!lblOutsideLine.Text.Trim().Equals(m_User.OutsideLine.Trim()))
                {
                    lblOutsideLine.Text = m_User.OutsideLine.Trim();
                    m_ToolTip.SetToolTip(lblOutsideLine, lblOutsideLine.Text.Trim());
                }

                // The block's visibility and the name column's width are recalculated each time.
                UpdateTableLayoutNetworkInfo();
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[ConferenceMemberPanel][UpdateOutsideLine] - " + ex.Message);
            }
        }

        /// <summary>
        /// Updates the request status.
        /// </summary>
        /// <param name="RequestType"></param>
        /// <param name="RequestOperation"></param>
        public void UpdateRequestStatus(CA.DataStructure.clsConferenceUser.REQUESTTYPE RequestType, CA.DataStructure.clsConferenceUser.REQUEST_OPER RequestOperation)
        {
            // The view is chosen from the request fields already stored in m_User. A pending join
            // shows the join view; every other combination shows the member view. This method has
            // no try/catch, so an exception reaches the caller, which is caught and logged when
            // called from UpdateUI.
            if (m_User.RequestType == CA.DataStructure.clsConferenceUser.REQUESTTYPE.JOIN &&
                    m_User.RequestOperation == CA.DataStructure.clsConferenceUser.REQUEST_OPER.REQUESTING)
            {
                if (m_CurrentPanel != PANEL.NEWMEMBERSLOT)
                {
                    m_CurrentPanel = PANEL.NEWMEMBERSLOT;
                }
                if (pnlEmptySlot.Visible)
                {
                    pnlEmptySlot.Visible = false;
                }
                if (pnlMember.Visible)
                {
                    pnlMember.Visible = false;
                }
                if (!pnlNewMember.Visible)
                {
                    pnlNewMember.Visible = true;
                }
                // The join view's extension label and its tooltip change only when the text
                // differs, and an empty extension sets no tooltip.
                if (!lblNewMemberExt.Text.Trim().Equals(m_User.GetSelectedExt(false)))
                {
                    lblNewMemberExt.Text = m_User.GetSelectedExt(false);
                    if (lblNewMemberExt.Text.Trim().Length > 0)
                    {
                        m_ToolTip.SetToolTip(lblNewMemberExt, lblNewMemberExt.Text.Trim());
                    }
                }
            }
            else
            {
                if (m_CurrentPanel != PANEL.MEMBERSLOT)
                {
                    m_CurrentPanel = PANEL.MEMBERSLOT;
                }
                if (pnlEmptySlot.Visible)
                {
                    pnlEmptySlot.Visible = false;
                }
                if (!pnlMember.Visible)
                {
                    pnlMember.Visible = true;
                }
                if (pnlNewMember.Visible)
                {
                    pnlNewMember.Visible = false;
                }
                // In the member view the extension text is reassigned on every call, with no
                // difference check.
                lblExtension.Text = m_User.GetSelectedExt(false);
                if (lblExtension.Text.Trim().Length > 0)
                {
                    m_ToolTip.SetToolTip(lblExtension, lblExtension.Text.Trim());
                }
            }
        }

        /// <summary>
        ///                         lblName
        ///Normal  ---------  -------------------------------- 
        ///label        label  IN  =  DIRECTIN, (ExtensionNo) 
        ///                    CF  =  CALLFOR,  EXT, CALLFOR 
        ///                    OUT =  OUTSIDELINE, EXT, OUTSIDELINE
        /// </summary>
        private void UpdateTableLayoutNetworkInfo()
        {
            // All three stored strings must be non-null, since each is trimmed here. If any is
            // non-empty, the network block is shown, the name column gets 40 percent, and lblName
            // spans one column. If all are empty, the block is hidden, the name column is fixed at
            // 200 pixels, and lblName spans two columns, taking the network column's place.
            if ((!string.IsNullOrEmpty(m_User.DirectIn.Trim())) || (!string.IsNullOrEmpty(m_User.OutsideLine.Trim())) ||
                 (!string.IsNullOrEmpty(m_User.CallFor.Trim())))
            {
                if (!tblLayoutNetworkInfo.Visible)
                {
                    tblLayoutNetworkInfo.Visible = true;
                }

                if (!pnlNetworkInfo.Visible)
                {
                    pnlNetworkInfo.Visible = true;
                }

                // Suspending layout batches the two column-style writes. ResumeLayout(false) does
                // not force an immediate layout; the SetColumnSpan call that follows lets the
                // table lay itself out again.
                tblMemberSlot.SuspendLayout();
                tblMemberSlot.ColumnStyles[1].SizeType = SizeType.Percent;
                tblMemberSlot.ColumnStyles[1].Width = 40;
                tblMemberSlot.ResumeLayout(false);
                tblMemberSlot.SetColumnSpan(lblName, 1);
            }
            else
            {
                if (tblLayoutNetworkInfo.Visible)
                {
                    tblLayoutNetworkInfo.Visible = false;
                }

                if (pnlNetworkInfo.Visible)
                {
                    pnlNetworkInfo.Visible = false;
                }

                tblMemberSlot.SuspendLayout();
                tblMemberSlot.ColumnStyles[1].SizeType = SizeType.Absolute;
                tblMemberSlot.ColumnStyles[1].Width = 200;
                tblMemberSlot.ResumeLayout(false);
                tblMemberSlot.SetColumnSpan(lblName, 2);
            }
        }

        /// <summary>
        /// Disposes the tooltip, the images of both status boxes, the three toolstrip buttons and
        /// the three buttons, and the background image. Each reference is then set to null, so a
        /// second call skips work that is already done. Update and Refresh calls after this would
        /// reach the null tooltip.
        /// </summary>
        public void ReleaseAllResources()
        {
            //Release tooltip
            if (m_ToolTip != null)
            {
                m_ToolTip.RemoveAll();
                m_ToolTip.Dispose();
                m_ToolTip = null;
            }

            if (picBPhoneStatus != null && picBPhoneStatus.Image != null)
            {
                picBPhoneStatus.Image.Dispose();
                picBPhoneStatus.Image = null;
            }

            if (picBPhoneStatus2 != null && picBPhoneStatus2.Image != null)
            {
                picBPhoneStatus2.Image.Dispose();
                picBPhoneStatus2.Image = null;
            }

            if (tsbNormal != null && tsbNormal.Image != null)
            {
                tsbNormal.Image.Dispose();
                tsbNormal.Image = null;
            }

            if (tsbHold != null && tsbHold.Image != null)
            {
                tsbHold.Image.Dispose();
                tsbHold.Image = null;
            }

            if (tsbMute != null && tsbMute.Image != null)
            {
                tsbMute.Image.Dispose();
                tsbMute.Image = null;
            }

            if (btnClose != null && btnClose.Image != null)
            {
                btnClose.Image.Dispose();
                btnClose.Image = null;
            }

            if (btnAllowNewMember != null && btnAllowNewMember.Image != null)
            {
                btnAllowNewMember.Image.Dispose();
                btnAllowNewMember.Image = null;
            }

            if (btnNotAllowNewMember != null && btnNotAllowNewMember.Image != null)
            {
                btnNotAllowNewMember.Image.Dispose();
                btnNotAllowNewMember.Image = null;
            }

            if (this.BackgroundImage != null)
            {
                this.BackgroundImage.Dispose();
                this.BackgroundImage = null;
            }
        }

        #region Controls Event

        /// <summary>
        /// Raised by both btnClose and btnNotAllowNewMember. The sender passed on is the panel, not
        /// the button, so handlers receive identical arguments for a disconnect and a rejected
        /// join. The arguments carry this slot's index and m_User.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (OnCloseButtonClicked != null)
            {
                OnCloseButtonClicked(this, new Components.CCustomItems.EventArgs<int, CA.DataStructure.clsConferenceUser>(m_Index, m_User));
            }
        }

        /// <summary>
        /// Raised only when someone subscribes; the arguments are the slot index and m_User.
        /// </summary>
        private void btnAllowNewMember_Click(object sender, EventArgs e)
        {
            if (OnAllowMemberJoinButtonClicked != null)
            {
                OnAllowMemberJoinButtonClicked(this, new Components.CCustomItems.EventArgs<int, CA.DataStructure.clsConferenceUser>(m_Index, m_User));
            }
        }

        /// <summary>
        /// Defines the Toolstrip button event when clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripButton_Click(object sender, EventArgs e)
        {
            // The requested mode comes from the clicked button's Tag, set in the constructor. The
            // call ID is read from m_User.CallInfo. No button state changes here; the UI follows
            // only when the owner later applies a new flow status.
            ToolStripButton tsb = sender as ToolStripButton;
            if (OnToolstripButtonClicked != null)
            {
                OnToolstripButtonClicked(this, new Components.CCustomItems.EventArgs<string, MEMBERCONTROLTYPE>(m_User.CallInfo.CallID, (MEMBERCONTROLTYPE)tsb.Tag));
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here before the base call, and base.Dispose
            // disposes the child controls. Images and the tooltip are freed by
            // ReleaseAllResources, not by this method.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlEmptySlot = new System.Windows.Forms.Panel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblEmptySlotMsg = new System.Windows.Forms.Label();
            this.pnlNewMember = new System.Windows.Forms.Panel();
            this.lblNewMemberExt = new System.Windows.Forms.Label();
            this.lblNewMemberName = new System.Windows.Forms.Label();
            this.lblJoinMsg = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.picBPhoneStatus2 = new System.Windows.Forms.PictureBox();
            this.pblNewMemberBtn = new System.Windows.Forms.Panel();
            this.btnNotAllowNewMember = new System.Windows.Forms.Button();
            this.btnAllowNewMember = new System.Windows.Forms.Button();
            this.pnlMember = new System.Windows.Forms.Panel();
            this.tblMemberSlot = new System.Windows.Forms.TableLayoutPanel();
            this.tblCallControl = new System.Windows.Forms.TableLayoutPanel();
            this.pnlCallControl = new System.Windows.Forms.Panel();
            this.pnlMemberControl = new System.Windows.Forms.Panel();
            this.tsMemberControl = new System.Windows.Forms.ToolStrip();
            this.tsbNormal = new System.Windows.Forms.ToolStripButton();
            this.tsbHold = new System.Windows.Forms.ToolStripButton();
            this.tsbMute = new System.Windows.Forms.ToolStripButton();
            this.btnClose = new System.Windows.Forms.Button();
            this.picBPhoneStatus = new System.Windows.Forms.PictureBox();
            this.lblName = new System.Windows.Forms.Label();
            this.pnlNetworkInfo = new System.Windows.Forms.Panel();
            this.tblLayoutNetworkInfo = new System.Windows.Forms.TableLayoutPanel();
            this.lblDisplayCallFor = new System.Windows.Forms.Label();
            this.lblCallFor = new System.Windows.Forms.Label();
            this.lblOutsideLine = new System.Windows.Forms.Label();
            this.lblDisplayOutsideLine = new System.Windows.Forms.Label();
            this.lblDirectIn = new System.Windows.Forms.Label();
            this.lblDisplayDirectIn = new System.Windows.Forms.Label();
            this.lblExtension = new System.Windows.Forms.Label();
            this.pnlEmptySlot.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.pnlNewMember.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBPhoneStatus2)).BeginInit();
            this.pblNewMemberBtn.SuspendLayout();
            this.pnlMember.SuspendLayout();
            this.tblMemberSlot.SuspendLayout();
            this.tblCallControl.SuspendLayout();
            this.pnlCallControl.SuspendLayout();
            this.pnlMemberControl.SuspendLayout();
            this.tsMemberControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBPhoneStatus)).BeginInit();
            this.pnlNetworkInfo.SuspendLayout();
            this.tblLayoutNetworkInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlEmptySlot
            // 
            this.pnlEmptySlot.AllowDrop = true;
            this.pnlEmptySlot.AutoSize = true;
            this.pnlEmptySlot.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlEmptySlot.BackColor = System.Drawing.Color.Transparent;
            this.pnlEmptySlot.Controls.Add(this.tableLayoutPanel);
            this.pnlEmptySlot.Location = new System.Drawing.Point(19, 68);
            this.pnlEmptySlot.Margin = new System.Windows.Forms.Padding(1);
            this.pnlEmptySlot.Name = "pnlEmptySlot";
            this.pnlEmptySlot.Size = new System.Drawing.Size(0, 0);
            this.pnlEmptySlot.TabIndex = 1;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AllowDrop = true;
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.14286F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35.71429F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.14286F));
            this.tableLayoutPanel.Controls.Add(this.lblEmptySlotMsg, 1, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(0, 0);
            this.tableLayoutPanel.TabIndex = 1;
            // 
            // lblEmptySlotMsg
            // 
            this.lblEmptySlotMsg.AllowDrop = true;
            this.lblEmptySlotMsg.AutoSize = true;
            this.lblEmptySlotMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEmptySlotMsg.ForeColor = System.Drawing.Color.Blue;
            this.lblEmptySlotMsg.Location = new System.Drawing.Point(3, 0);
            this.lblEmptySlotMsg.Name = "lblEmptySlotMsg";
            this.lblEmptySlotMsg.Size = new System.Drawing.Size(1, 1);
            this.lblEmptySlotMsg.TabIndex = 0;
            this.lblEmptySlotMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlNewMember
            // 
            this.pnlNewMember.AutoSize = true;
            this.pnlNewMember.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlNewMember.BackColor = System.Drawing.Color.Transparent;
            this.pnlNewMember.Controls.Add(this.lblNewMemberExt);
            this.pnlNewMember.Controls.Add(this.lblNewMemberName);
            this.pnlNewMember.Controls.Add(this.lblJoinMsg);
            this.pnlNewMember.Controls.Add(this.panel2);
            this.pnlNewMember.Controls.Add(this.pblNewMemberBtn);
            this.pnlNewMember.Location = new System.Drawing.Point(85, 67);
            this.pnlNewMember.Margin = new System.Windows.Forms.Padding(1);
            this.pnlNewMember.Name = "pnlNewMember";
            this.pnlNewMember.Size = new System.Drawing.Size(102, 39);
            this.pnlNewMember.TabIndex = 2;
            // 
            // lblNewMemberExt
            // 
            this.lblNewMemberExt.AutoSize = true;
            this.lblNewMemberExt.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNewMemberExt.Location = new System.Drawing.Point(35, 26);
            this.lblNewMemberExt.Name = "lblNewMemberExt";
            this.lblNewMemberExt.Size = new System.Drawing.Size(35, 13);
            this.lblNewMemberExt.TabIndex = 9;
            this.lblNewMemberExt.Text = "label1";
            this.lblNewMemberExt.UseMnemonic = false;
            // 
            // lblNewMemberName
            // 
            this.lblNewMemberName.AutoSize = true;
            this.lblNewMemberName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNewMemberName.Location = new System.Drawing.Point(35, 13);
            this.lblNewMemberName.Name = "lblNewMemberName";
            this.lblNewMemberName.Size = new System.Drawing.Size(35, 13);
            this.lblNewMemberName.TabIndex = 8;
            this.lblNewMemberName.Text = "label1";
            this.lblNewMemberName.UseMnemonic = false;
            // 
            // lblJoinMsg
            // 
            this.lblJoinMsg.AutoSize = true;
            this.lblJoinMsg.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblJoinMsg.Location = new System.Drawing.Point(35, 0);
            this.lblJoinMsg.Name = "lblJoinMsg";
            this.lblJoinMsg.Size = new System.Drawing.Size(35, 13);
            this.lblJoinMsg.TabIndex = 7;
            this.lblJoinMsg.Text = "label1";
            this.lblJoinMsg.UseMnemonic = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.picBPhoneStatus2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(35, 39);
            this.panel2.TabIndex = 6;
            // 
            // picBPhoneStatus2
            // 
            this.picBPhoneStatus2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picBPhoneStatus2.Location = new System.Drawing.Point(0, 0);
            this.picBPhoneStatus2.Margin = new System.Windows.Forms.Padding(0);
            this.picBPhoneStatus2.Name = "picBPhoneStatus2";
            this.picBPhoneStatus2.Size = new System.Drawing.Size(35, 39);
            this.picBPhoneStatus2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBPhoneStatus2.TabIndex = 2;
            this.picBPhoneStatus2.TabStop = false;
            // 
            // pblNewMemberBtn
            // 
            this.pblNewMemberBtn.Controls.Add(this.btnNotAllowNewMember);
            this.pblNewMemberBtn.Controls.Add(this.btnAllowNewMember);
            this.pblNewMemberBtn.Dock = System.Windows.Forms.DockStyle.Right;
            this.pblNewMemberBtn.Location = new System.Drawing.Point(35, 0);
            this.pblNewMemberBtn.Name = "pblNewMemberBtn";
            this.pblNewMemberBtn.Size = new System.Drawing.Size(67, 39);
            this.pblNewMemberBtn.TabIndex = 0;
            // 
            // btnNotAllowNewMember
            // 
            this.btnNotAllowNewMember.Image = CA.Properties.Resources.close2_nobground;
            this.btnNotAllowNewMember.Location = new System.Drawing.Point(36, 0);
            this.btnNotAllowNewMember.Name = "btnNotAllowNewMember";
            this.btnNotAllowNewMember.Size = new System.Drawing.Size(30, 30);
            this.btnNotAllowNewMember.TabIndex = 1;
            this.btnNotAllowNewMember.UseVisualStyleBackColor = true;
            this.btnNotAllowNewMember.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnAllowNewMember
            // 
            this.btnAllowNewMember.Image = CA.Properties.Resources.yes_nobground;
            this.btnAllowNewMember.Location = new System.Drawing.Point(0, 0);
            this.btnAllowNewMember.Name = "btnAllowNewMember";
            this.btnAllowNewMember.Size = new System.Drawing.Size(30, 30);
            this.btnAllowNewMember.TabIndex = 0;
            this.btnAllowNewMember.UseVisualStyleBackColor = true;
            this.btnAllowNewMember.Click += new System.EventHandler(this.btnAllowNewMember_Click);
            // 
            // pnlMember
            // 
            this.pnlMember.AutoSize = true;
            this.pnlMember.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlMember.BackColor = System.Drawing.Color.Transparent;
            this.pnlMember.Controls.Add(this.tblMemberSlot);
            this.pnlMember.Location = new System.Drawing.Point(0, 3);
            this.pnlMember.Margin = new System.Windows.Forms.Padding(1);
            this.pnlMember.Name = "pnlMember";
            this.pnlMember.Size = new System.Drawing.Size(422, 60);
            this.pnlMember.TabIndex = 3;
            // 
            // tblMemberSlot
            // 
            this.tblMemberSlot.AutoSize = true;
            this.tblMemberSlot.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblMemberSlot.ColumnCount = 4;
            this.tblMemberSlot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tblMemberSlot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tblMemberSlot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tblMemberSlot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblMemberSlot.Controls.Add(this.tblCallControl, 3, 0);
            this.tblMemberSlot.Controls.Add(this.picBPhoneStatus, 0, 0);
            this.tblMemberSlot.Controls.Add(this.lblName, 1, 0);
            this.tblMemberSlot.Controls.Add(this.pnlNetworkInfo, 2, 0);
            this.tblMemberSlot.Controls.Add(this.lblExtension, 1, 1);
            this.tblMemberSlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMemberSlot.Location = new System.Drawing.Point(0, 0);
            this.tblMemberSlot.Margin = new System.Windows.Forms.Padding(0);
            this.tblMemberSlot.Name = "tblMemberSlot";
            this.tblMemberSlot.RowCount = 3;
            this.tblMemberSlot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblMemberSlot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblMemberSlot.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMemberSlot.Size = new System.Drawing.Size(422, 60);
            this.tblMemberSlot.TabIndex = 0;
            // 
            // tblCallControl
            // 
            this.tblCallControl.AutoSize = true;
            this.tblCallControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblCallControl.ColumnCount = 1;
            this.tblCallControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblCallControl.Controls.Add(this.pnlCallControl, 0, 0);
            this.tblCallControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.tblCallControl.Location = new System.Drawing.Point(317, 0);
            this.tblCallControl.Margin = new System.Windows.Forms.Padding(0);
            this.tblCallControl.Name = "tblCallControl";
            this.tblCallControl.RowCount = 1;
            this.tblMemberSlot.SetRowSpan(this.tblCallControl, 3);
            this.tblCallControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblCallControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tblCallControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tblCallControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tblCallControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tblCallControl.Size = new System.Drawing.Size(105, 60);
            this.tblCallControl.TabIndex = 11;
            // 
            // pnlCallControl
            // 
            this.pnlCallControl.Controls.Add(this.pnlMemberControl);
            this.pnlCallControl.Controls.Add(this.btnClose);
            this.pnlCallControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlCallControl.Location = new System.Drawing.Point(0, 1);
            this.pnlCallControl.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.pnlCallControl.Name = "pnlCallControl";
            this.pnlCallControl.Size = new System.Drawing.Size(105, 59);
            this.pnlCallControl.TabIndex = 0;
            // 
            // pnlMemberControl
            // 
            this.pnlMemberControl.Controls.Add(this.tsMemberControl);
            this.pnlMemberControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMemberControl.Location = new System.Drawing.Point(0, 35);
            this.pnlMemberControl.Name = "pnlMemberControl";
            this.pnlMemberControl.Size = new System.Drawing.Size(105, 24);
            this.pnlMemberControl.TabIndex = 2;
            // 
            // tsMemberControl
            // 
            this.tsMemberControl.BackColor = System.Drawing.Color.Transparent;
            this.tsMemberControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.tsMemberControl.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMemberControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNormal,
            this.tsbHold,
            this.tsbMute});
            this.tsMemberControl.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsMemberControl.Location = new System.Drawing.Point(2, 0);
            this.tsMemberControl.Name = "tsMemberControl";
            // Mono's system renderer leaves the strip black.
            this.tsMemberControl.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsMemberControl.Size = new System.Drawing.Size(103, 24);
            this.tsMemberControl.TabIndex = 1;
            this.tsMemberControl.Visible = false;
            // 
            // tsbNormal
            // 
            this.tsbNormal.BackColor = System.Drawing.Color.Transparent;
            this.tsbNormal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNormal.Image = CA.Properties.Resources.CC_MakeConference;
            this.tsbNormal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNormal.Name = "tsbNormal";
            this.tsbNormal.Size = new System.Drawing.Size(23, 21);
            this.tsbNormal.Tag = "";
            this.tsbNormal.Text = "Normal";
            this.tsbNormal.Click += new System.EventHandler(this.ToolStripButton_Click);
            // 
            // tsbHold
            // 
            this.tsbHold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHold.Image = CA.Properties.Resources.CC_HoldCall;
            this.tsbHold.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHold.Name = "tsbHold";
            this.tsbHold.Size = new System.Drawing.Size(23, 21);
            this.tsbHold.Tag = "";
            this.tsbHold.Text = "Hold";
            this.tsbHold.Click += new System.EventHandler(this.ToolStripButton_Click);
            // 
            // tsbMute
            // 
            this.tsbMute.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMute.Image = CA.Properties.Resources.mic2;
            this.tsbMute.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMute.Name = "tsbMute";
            this.tsbMute.Size = new System.Drawing.Size(23, 21);
            this.tsbMute.Tag = "";
            this.tsbMute.Text = "Mute";
            this.tsbMute.Click += new System.EventHandler(this.ToolStripButton_Click);
            // 
            // btnClose
            // 
            this.btnClose.Image = CA.Properties.Resources.close2_nobground;
            this.btnClose.Location = new System.Drawing.Point(75, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(30, 30);
            this.btnClose.TabIndex = 0;
            this.btnClose.Tag = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // picBPhoneStatus
            // 
            this.picBPhoneStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picBPhoneStatus.Location = new System.Drawing.Point(0, 0);
            this.picBPhoneStatus.Margin = new System.Windows.Forms.Padding(0);
            this.picBPhoneStatus.Name = "picBPhoneStatus";
            this.tblMemberSlot.SetRowSpan(this.picBPhoneStatus, 3);
            this.picBPhoneStatus.Size = new System.Drawing.Size(35, 60);
            this.picBPhoneStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBPhoneStatus.TabIndex = 1;
            this.picBPhoneStatus.TabStop = false;
            // 
            // lblName
            // 
            this.lblName.AutoEllipsis = true;
            this.lblName.AutoSize = true;
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Location = new System.Drawing.Point(38, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(106, 20);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Name";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblName.UseMnemonic = false;
            // 
            // pnlNetworkInfo
            // 
            this.pnlNetworkInfo.Controls.Add(this.tblLayoutNetworkInfo);
            this.pnlNetworkInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNetworkInfo.Location = new System.Drawing.Point(150, 3);
            this.pnlNetworkInfo.Name = "pnlNetworkInfo";
            this.tblMemberSlot.SetRowSpan(this.pnlNetworkInfo, 3);
            this.pnlNetworkInfo.Size = new System.Drawing.Size(163, 54);
            this.pnlNetworkInfo.TabIndex = 13;
            // 
            // tblLayoutNetworkInfo
            // 
            this.tblLayoutNetworkInfo.AutoSize = true;
            this.tblLayoutNetworkInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblLayoutNetworkInfo.ColumnCount = 2;
            this.tblLayoutNetworkInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblLayoutNetworkInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutNetworkInfo.Controls.Add(this.lblDisplayCallFor, 0, 2);
            this.tblLayoutNetworkInfo.Controls.Add(this.lblCallFor, 1, 2);
            this.tblLayoutNetworkInfo.Controls.Add(this.lblOutsideLine, 1, 1);
            this.tblLayoutNetworkInfo.Controls.Add(this.lblDisplayOutsideLine, 0, 1);
            this.tblLayoutNetworkInfo.Controls.Add(this.lblDirectIn, 1, 0);
            this.tblLayoutNetworkInfo.Controls.Add(this.lblDisplayDirectIn, 0, 0);
            this.tblLayoutNetworkInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayoutNetworkInfo.Location = new System.Drawing.Point(0, 0);
            this.tblLayoutNetworkInfo.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayoutNetworkInfo.Name = "tblLayoutNetworkInfo";
            this.tblLayoutNetworkInfo.RowCount = 3;
            this.tblLayoutNetworkInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutNetworkInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutNetworkInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutNetworkInfo.Size = new System.Drawing.Size(163, 54);
            this.tblLayoutNetworkInfo.TabIndex = 13;
            this.tblLayoutNetworkInfo.Visible = false;
            // 
            // lblDisplayCallFor
            // 
            this.lblDisplayCallFor.AutoEllipsis = true;
            this.lblDisplayCallFor.AutoSize = true;
            this.lblDisplayCallFor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDisplayCallFor.Location = new System.Drawing.Point(3, 26);
            this.lblDisplayCallFor.Name = "lblDisplayCallFor";
            this.lblDisplayCallFor.Size = new System.Drawing.Size(69, 28);
            this.lblDisplayCallFor.TabIndex = 14;
            this.lblDisplayCallFor.Text = "Call For:";
            this.lblDisplayCallFor.Visible = false;
            // 
            // lblCallFor
            // 
            this.lblCallFor.AutoEllipsis = true;
            this.lblCallFor.AutoSize = true;
            this.lblCallFor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCallFor.Location = new System.Drawing.Point(78, 26);
            this.lblCallFor.Name = "lblCallFor";
            this.lblCallFor.Size = new System.Drawing.Size(82, 28);
            this.lblCallFor.TabIndex = 15;
            this.lblCallFor.Text = "CDC";
            this.lblCallFor.UseMnemonic = false;
            this.lblCallFor.Visible = false;
            // 
            // lblOutsideLine
            // 
            this.lblOutsideLine.AutoEllipsis = true;
            this.lblOutsideLine.AutoSize = true;
            this.lblOutsideLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOutsideLine.Location = new System.Drawing.Point(78, 13);
            this.lblOutsideLine.Name = "lblOutsideLine";
            this.lblOutsideLine.Size = new System.Drawing.Size(82, 13);
            this.lblOutsideLine.TabIndex = 14;
            this.lblOutsideLine.Text = "NTT(2)";
            this.lblOutsideLine.UseMnemonic = false;
            this.lblOutsideLine.Visible = false;
            // 
            // lblDisplayOutsideLine
            // 
            this.lblDisplayOutsideLine.AutoEllipsis = true;
            this.lblDisplayOutsideLine.AutoSize = true;
            this.lblDisplayOutsideLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDisplayOutsideLine.Location = new System.Drawing.Point(3, 13);
            this.lblDisplayOutsideLine.Name = "lblDisplayOutsideLine";
            this.lblDisplayOutsideLine.Size = new System.Drawing.Size(69, 13);
            this.lblDisplayOutsideLine.TabIndex = 13;
            this.lblDisplayOutsideLine.Text = "Outside Line:";
            this.lblDisplayOutsideLine.Visible = false;
            // 
            // lblDirectIn
            // 
            this.lblDirectIn.AutoEllipsis = true;
            this.lblDirectIn.AutoSize = true;
            this.lblDirectIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDirectIn.Location = new System.Drawing.Point(78, 0);
            this.lblDirectIn.Name = "lblDirectIn";
            this.lblDirectIn.Size = new System.Drawing.Size(82, 13);
            this.lblDirectIn.TabIndex = 13;
            this.lblDirectIn.Text = "PRDCM";
            this.lblDirectIn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDirectIn.UseMnemonic = false;
            this.lblDirectIn.Visible = false;
            // 
            // lblDisplayDirectIn
            // 
            this.lblDisplayDirectIn.AutoEllipsis = true;
            this.lblDisplayDirectIn.AutoSize = true;
            this.lblDisplayDirectIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDisplayDirectIn.Location = new System.Drawing.Point(3, 0);
            this.lblDisplayDirectIn.Name = "lblDisplayDirectIn";
            this.lblDisplayDirectIn.Size = new System.Drawing.Size(69, 13);
            this.lblDisplayDirectIn.TabIndex = 12;
            this.lblDisplayDirectIn.Text = "Direct In:";
            this.lblDisplayDirectIn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDisplayDirectIn.Visible = false;
            // 
            // lblExtension
            // 
            this.lblExtension.AutoEllipsis = true;
            this.lblExtension.AutoSize = true;
            this.lblExtension.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExtension.Location = new System.Drawing.Point(38, 20);
            this.lblExtension.Name = "lblExtension";
            this.lblExtension.Size = new System.Drawing.Size(106, 20);
            this.lblExtension.TabIndex = 14;
            this.lblExtension.Text = "Phone";
            this.lblExtension.UseMnemonic = false;
            // 
            // ConferenceMemberPanel
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = CA.Properties.Resources.img_392x100;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.pnlEmptySlot);
            this.Controls.Add(this.pnlMember);
            this.Controls.Add(this.pnlNewMember);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "ConferenceMemberPanel";
            this.Size = new System.Drawing.Size(400, 90);
            this.Tag = "MemberSlot";
            this.pnlEmptySlot.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.pnlNewMember.ResumeLayout(false);
            this.pnlNewMember.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBPhoneStatus2)).EndInit();
            this.pblNewMemberBtn.ResumeLayout(false);
            this.pnlMember.ResumeLayout(false);
            this.pnlMember.PerformLayout();
            this.tblMemberSlot.ResumeLayout(false);
            this.tblMemberSlot.PerformLayout();
            this.tblCallControl.ResumeLayout(false);
            this.pnlCallControl.ResumeLayout(false);
            this.pnlMemberControl.ResumeLayout(false);
            this.pnlMemberControl.PerformLayout();
            this.tsMemberControl.ResumeLayout(false);
            this.tsMemberControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBPhoneStatus)).EndInit();
            this.pnlNetworkInfo.ResumeLayout(false);
            this.pnlNetworkInfo.PerformLayout();
            this.tblLayoutNetworkInfo.ResumeLayout(false);
            this.tblLayoutNetworkInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Controls Event Hanlde
        /// <summary>
        /// Defines the MEMBERCONTROLTYPE enum.
        /// </summary>
        public enum MEMBERCONTROLTYPE
        {
            /// <summary>
            /// Normal.
            /// </summary>
            NORMAL = 0,
            /// <summary>
            /// Hold.
            /// </summary>
            HOLD = 1,
            /// <summary>
            /// Mute.
            /// </summary>
            MUTE = 2,
        }
        #endregion

        /// <summary>
        /// Defines the PANEL enum.
        /// </summary>
        public enum PANEL
        {
            /// <summary>
            /// Empty Slot.
            /// </summary>
            EMPTYSLOT = 0,
            /// <summary>
            /// Member Slot.
            /// </summary>
            MEMBERSLOT = 1,
            /// <summary>
            /// New Member Slot.
            /// </summary>
            NEWMEMBERSLOT = 2,
        }
    }
}
