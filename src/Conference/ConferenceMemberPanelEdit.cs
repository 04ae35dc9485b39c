/*
 * Shows one conference slot as either an empty drop target or a member row with a name label, an
 * extension combo box and a close button. UpdateUI switches between the two panels and, for a
 * member, reloads the combo from the member's extension list and looks up a display name when it
 * is blank. Drops that carry an ArrayList are passed to the shared conference data buffer, and the
 * close button raises OnCloseButtonClicked with the slot index and member. A combo change is
 * checked against the member's current extension, the local extension and the other members before
 * it is written through UpdateMemberExtension.
 */
using CA.DataAccess;
using CA.DataStructure;
using Components.CCustomItems;
using System;
using System.Collections;
using System.Windows.Forms;
using ClientEngine.DataStructure;
namespace CA.Conference
{
    public partial class ConferenceMemberPanelEdit : UserControl
    {
        /// <summary>
        /// Slot position set by the constructor; it is sent with the close event and with every
        /// UpdateMemberExtension call.
        /// </summary>
        private int m_Index = -1;

        private clsConferenceUser m_User = new clsConferenceUser();

        private PANEL m_CurrentPanel;

        public event EventHandler<EventArgs<int, clsConferenceUser>> OnCloseButtonClicked;

        /// <summary>
        /// Set to false just before code writes cbExt.Text, and by two of the handler's branches;
        /// the SelectedIndexChanged handler sets it back to true on entry.
        /// </summary>
        private bool m_IsUpdateFromComboBoxChanged = true;

        /// <summary>
        /// True only while a drag carrying an ArrayList is over the slot; GiveFeedback uses it to
        /// pick the cursor, and DragLeave and DragDrop clear it.
        /// </summary>
        private bool m_InParticipantTable;

        private ToolTip m_ToolTip = null;

        /// <summary>
        /// The tooltip is created before InitLanguage because InitLanguage calls SetToolTip on it.
        /// Both panels fill the control, so whichever one is visible covers the whole slot.
        /// m_CurrentPanel keeps its default, EMPTYSLOT, the first enum member, which matches the
        /// empty panel shown here.
        /// </summary>
        public ConferenceMemberPanelEdit(int Index)
        {
            this.InitializeComponent();

            if (this.m_ToolTip == null)
            {
                this.m_ToolTip = new ToolTip();
            }

            this.InitLanguage();

            this.pnlEmptySlot.Dock = DockStyle.Fill;
            this.pnlMember.Dock = DockStyle.Fill;

            this.pnlEmptySlot.Visible = true;
            this.pnlMember.Visible = false;

            this.m_Index = Index;
        }

        public void InitLanguage()
        {
            // Items are cleared first, so repeated calls do not duplicate the extension list.
            this.cbExt.Items.Clear();
            foreach (string item in m_User.ExtensionList)
            {
                this.cbExt.Items.Add(item.Trim());
            }
            this.m_IsUpdateFromComboBoxChanged = false;
            // On a DropDownList combo, setting Text selects the item with that text and can raise
            // SelectedIndexChanged.
            this.cbExt.Text = this.m_User.GetSelectedExt(true);
            this.m_ToolTip.SetToolTip(this.btnClose, CA.Main.CConstant.GetInstance.CONF_CMP_DELETE_MEMBER);
        }

        public int Index
        {
            get
            {
                return this.m_Index;
            }
        }

        public clsConferenceUser Member
        {
            get
            {
                return this.m_User;
            }
            // Only the reference is replaced; the labels and combo keep old values until
            // UpdateUI(true) runs.
            set
            {
                this.m_User = value;
            }
        }

        public PANEL CurrentPanel
        {
            get
            {
                return this.m_CurrentPanel;
            }
        }

        /// <summary>
        /// With IsExist false only the empty panel is shown; with true the member panel is shown
        /// and refilled. Each Visible check skips a set when the value already matches. Any
        /// exception is logged and not rethrown.
        /// </summary>
        public void UpdateUI(bool IsExist)
        {
            try
            {
                if (!IsExist)
                {
                    if (this.m_CurrentPanel != PANEL.EMPTYSLOT)
                    {
                        this.m_CurrentPanel = PANEL.EMPTYSLOT;
                    }
                    if (!this.pnlEmptySlot.Visible)
                    {
                        this.pnlEmptySlot.Visible = true;
                    }
                    if (this.pnlMember.Visible)
                    {
                        this.pnlMember.Visible = false;
                    }
                }
                else
                {
                    if (this.m_CurrentPanel != PANEL.MEMBERSLOT)
                    {
                        this.m_CurrentPanel = PANEL.MEMBERSLOT;
                    }
                    if (this.pnlEmptySlot.Visible)
                    {
                        this.pnlEmptySlot.Visible = false;
                    }
                    if (!this.pnlMember.Visible)
                    {
                        this.pnlMember.Visible = true;
                    }

                    this.cbExt.Items.Clear();
                    foreach (string item in m_User.ExtensionList)
                    {
                        this.cbExt.Items.Add(item.Trim());
                    }
                    this.m_IsUpdateFromComboBoxChanged = false;
                    this.cbExt.Text = this.m_User.GetSelectedExt(true);

                    // The name lookup runs only when the display name is blank and a selected
                    // extension exists.
                    if (string.IsNullOrEmpty(m_User.DisplayName.Trim()) && !string.IsNullOrEmpty(m_User.GetSelectedExt(false).Trim()))
                    {
                        string num = string.Empty;
                        // Common and Network contacts prefer the office phone, falling back to the
                        // selected extension; every other contact type uses the selected
                        // extension.
                        switch (m_User.CAContactType)
                        {
                            case CA.Main.CEnum.CAContactType.Common:
                            case CA.Main.CEnum.CAContactType.Network:
                                {
                                    if (!string.IsNullOrEmpty(m_User.OfficePhone))
                                    {
                                        num = m_User.OfficePhone;
                                    }
                                    else
                                    {
                                        num = m_User.GetSelectedExt(false);
                                    }
                                }
                                break;
                            default:
                                num = m_User.GetSelectedExt(false);
                                break;
                        }

                        // On a network server the PBX access code is stripped: with code "9" and
                        // number "91234", the lookup uses "1234".
                        if (m_User.ServerType == CDataStrucServerInfor.serverType.networkServer && num.StartsWith(m_User.PBXAccessCode.Trim()))
                        {
                            num = num.Substring(m_User.PBXAccessCode.Trim().Length);
                        }

                        int networkid = clsNetworkOperationData.m_singleton.GetNetworkAscId(m_User.ServerID);
                        m_User.DisplayName = Main.CScreen.GetDisplayName(networkid, num, m_User.CAContactType, m_User.ContactIndex);

                        // If the lookup by contact index gives nothing, it is retried with index
                        // 0, but only when the index was positive and there is no access code.
                        if (string.IsNullOrEmpty(m_User.DisplayName) && m_User.ContactIndex > 0 && string.IsNullOrEmpty(m_User.PBXAccessCode))
                        {
                            m_User.DisplayName = Main.CScreen.GetDisplayName(networkid, num, m_User.CAContactType, 0);
                        }
                    }

                    if (!this.lblName.Text.Equals(this.m_User.DisplayName))
                    {
                        this.lblName.Text = this.m_User.DisplayName;
                        if (this.lblName.Text.Trim().Length > 0)
                        {
                            // The tooltip is set only for a non-blank name.
                            this.m_ToolTip.SetToolTip(this.lblName, this.lblName.Text);
                        }
                    }
                    if (!this.cbExt.Enabled)
                    {
                        this.cbExt.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[ConferenceMemberPanel][UpdateUI] - " + ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            if (this.OnCloseButtonClicked != null)
            {
                this.OnCloseButtonClicked(this, new EventArgs<int, clsConferenceUser>(this.m_Index, this.m_User));
            }
        }

        /// <summary>
        /// The combo text is filtered and tested in order: equal to the member's current extension,
        /// the new index is stored and persisted; equal to the local extension in
        /// CDataBuffer.strExt, the combo reverts to the member's extension; already used by another
        /// member, it reverts as well; otherwise the new index is stored and persisted.
        /// </summary>
        private void cbExt_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_IsUpdateFromComboBoxChanged)
            {
                m_IsUpdateFromComboBoxChanged = true;
            }

            if (this.m_User.GetSelectedExt(false).Equals(clsConferenceUser.FilterExt(this.cbExt.Text.Trim())))
            {
                this.m_IsUpdateFromComboBoxChanged = false;
                this.m_User.SetSelectedExt(this.cbExt.SelectedIndex);
                Main.CDataBuffer.m_ConferenceData.ConferenceSettingData.UpdateMemberExtension(this.m_Index, this.cbExt.SelectedIndex);
            }
            else if (clsConferenceUser.FilterExt(this.cbExt.Text.Trim()).Equals(Main.CDataBuffer.strExt.Trim()))
            {
                this.m_IsUpdateFromComboBoxChanged = false;
                // Writing Text raises this handler again; the restored text then matches the
                // current extension and takes the first branch.
                this.cbExt.Text = this.m_User.GetSelectedExt(true);
            }
            else if (Main.CDataBuffer.m_ConferenceData.ConferenceSettingData.IsMemberExist(clsConferenceUser.FilterExt(this.cbExt.Text.Trim())))
            {
                this.m_IsUpdateFromComboBoxChanged = false;
                this.cbExt.Text = this.m_User.GetSelectedExt(true);
            }
            else
            {
                this.m_User.SetSelectedExt(this.cbExt.SelectedIndex);
                Main.CDataBuffer.m_ConferenceData.ConferenceSettingData.UpdateMemberExtension(this.m_Index, this.cbExt.SelectedIndex);
            }
        }

        /// <summary>
        /// For a Copy drag carrying an ArrayList the default cursors are used; Copy without that
        /// flag turns default cursors off. Any other effect restores the default cursor on the
        /// control.
        /// </summary>
        private void DrapDrop_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            if (e.Effect == DragDropEffects.Copy)
            {
                if (this.m_InParticipantTable)
                {
                    e.UseDefaultCursors = true;
                }
                else
                {
                    e.UseDefaultCursors = false;
                }
            }
            else
            {
                e.UseDefaultCursors = true;
                this.Cursor = Cursors.Default;
            }
        }

        private void DrapDrop_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                // Only drags whose data holds an ArrayList are accepted, as a copy.
                e.Effect = e.Data.GetDataPresent(typeof(ArrayList)) ? DragDropEffects.Copy : DragDropEffects.None;
                if (e.Effect == DragDropEffects.Copy)
                {
                    this.m_InParticipantTable = true;
                }
                else
                {
                    this.m_InParticipantTable = false;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[ConferenceMemberPanel][DrapDrop_DragEnter] - " + ex.Message);
            }
        }

        private void DrapDrop_DragLeave(object sender, EventArgs e)
        {
            this.m_InParticipantTable = false;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The list is forwarded to TriggerOnConfRoomDragDropEvent only for a Copy effect. The drag
        /// flag and cursor are reset after the try block, so they are also reset after a logged
        /// error; a null payload returns before that reset.
        /// </summary>
        private void DrapDrop_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                ArrayList data = e.Data.GetData(typeof(ArrayList)) as ArrayList;

                if (data == null) return;

                if (e.Effect == DragDropEffects.Copy)
                {
                    Main.CDataBuffer.m_ConferenceData.TriggerOnConfRoomDragDropEvent(data);
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[ConferenceMemberPanel][DrapDrop_DragDrop] - " + ex.Message);
            }
            this.m_InParticipantTable = false;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The payload is only read here; Effect is left as DragEnter set it.
        /// </summary>
        private void DrapDrop_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                ArrayList data = e.Data.GetData(typeof(ArrayList)) as ArrayList;

                if (data == null)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[ConferenceMemberPanel][DrapDrop_DragOver] - " + ex.Message);
            }
        }
        /// <summary>
        /// release all control's resource.
        /// </summary>
        public void ReleaseAllResources()
        {
            // The tooltip and the close button image are disposed and set to null, so a second
            // call skips both blocks.
            if (this.m_ToolTip != null)
            {
                this.m_ToolTip.RemoveAll();
                this.m_ToolTip.Dispose();
                this.m_ToolTip = null;
            }

            if (btnClose != null && btnClose.Image != null)
            {
                this.btnClose.Image.Dispose();
                this.btnClose.Image = null;
            }
        }
        /// <summary>
        /// A click anywhere in the slot moves focus through the close button and then to the
        /// control itself.
        /// </summary>
        private void tableLayoutPanel_MouseClick(object sender, MouseEventArgs e)
        {
            this.btnClose.Focus();
            this.Focus();
        }
    }
}
