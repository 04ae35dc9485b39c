/*
 * A WinForms editor for saved conference groups, with a small dialog for adding a typed-in number
 * as a member. The working member list lives in the shared
 * CDataBuffer.m_ConferenceData.ConferenceSettingData, not in the form. Picking a group in the
 * combo box loads its name, PIN, allow-join flag and members into that list. UpdateConferenceUI
 * then copies each member into one of 31 fixed panels, by index, and sets the buttons. Saving
 * updates the stored group with the same name or adds a new one. Closing asks for confirmation
 * when there are unsaved edits, unless ForceClose started it, and then clears the shared list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

//Custom library
using CA.Main;
using CA.DataStructure;
using LoggerIF;
using Components.CDialog;
using Components.CForm;
using Components.CImageComboBox;
using CA.Properties;
using Components.CCustomItems;
using Components.CPasswordTextBox;

namespace CA.Conference
{
    /// <summary>
    /// The editor form. Opening and closing it flip IsConfRoomEditUIOpened and raise a UICHANGED
    /// event, so other windows can react to it being open.
    /// </summary>
    public class ConferenceRoomEdit : CABaseForm
    {
        #region Member Variable

        //references to custom member
        private System.Windows.Forms.Button m_MousePointedButton = null;
        /// <summary>
        /// Held while the Add New Member dialog is open, so FormClosing can close it. After the
        /// dialog's using block ends it still points at the disposed form, which FormClosing checks
        /// through IsDisposed.
        /// </summary>
        private AddConferenceGroupMember m_AddConfGroupMember = null;
        /// <summary>
        /// The saved groups as last loaded. A combo-box name is mapped back to its ID and PIN by
        /// exact, case-sensitive Equals on Name.
        /// </summary>
        private List<clsDBConferenceGroup> m_DBGroups = new List<clsDBConferenceGroup>();

        //local members
        private FormWindowState m_PreviousState;
        /// <summary>
        /// Resize moves the current state into m_PreviousState before it records the new one.
        /// Example: going from Normal to Minimized leaves m_PreviousState = Normal, which
        /// AddMembersToConference restores.
        /// </summary>
        private FormWindowState m_CurrentState;
        private ToolTip m_ToolTip = null;
        /// <summary>
        /// False means the next cbGroup SelectedIndexChanged comes from code setting cbGroup.Text.
        /// The handler then only sets this back to true and does not load a group.
        /// </summary>
        private bool m_IsUpdateFromComboBoxChanged = true;
        /// <summary>
        /// When false, cbGroup_SelectedIndexChanged sets it back to true and returns before
        /// recording m_SelectedGroup.
        /// </summary>
        private bool m_IsNeedSetSelectedGroup = true;
        /// <summary>
        /// Set by ForceClose. FormClosing then skips the unsaved-changes prompt and never cancels
        /// the close.
        /// </summary>
        private bool m_IsLanDisconnected = false;
        /// <summary>
        /// True while FormClosing runs, so that ForceClose does not call Close a second time. It is
        /// set back to false when the close is cancelled.
        /// </summary>
        private bool m_IsClosing = false;

        /// <summary>
        /// The close-confirmation box, kept in a field so ForceClose can close it from outside
        /// while it waits for an answer.
        /// </summary>
        private CMessageBox m_MsgBox = null;

        //Panel Event Handlers' members
        private Delegate_AddMemberToConference m_DelAddMemberToConference = null;

        //selected group in the ComboBox
        private string m_SelectedGroup = string.Empty;

        /// <summary>
        /// Signature used to re-enter AddMembersToConference on the UI thread through BeginInvoke.
        /// </summary>
        private delegate void Delegate_AddMemberToConference(clsConferenceUsers Users);

        #endregion

        #region Constructor&Destructor
        /// <summary>
        /// The order matters. The open flag is raised first. Then the panels are built, and only
        /// then does InitLanguage run, because it walks those panels. The delegate is created
        /// before any other thread can call AddMembersToConference.
        /// </summary>
        public ConferenceRoomEdit()
        {
            CDataBuffer.m_ConferenceData.IsConfRoomEditUIOpened = true;
            CDataBuffer.m_ConferenceData.TriggerConfManagementWindowEvents(ConfManagementStruct2.EVENTTYPE.UICHANGED, null);

            InitializeComponent();

            if (m_ToolTip == null)
            {
                m_ToolTip = new ToolTip();
            }

            // Reading Handle makes WinForms create the window handle now. InvokeRequired and
            // BeginInvoke then work for callers on other threads even before the form is shown.
            IntPtr wHandle = this.Handle;

            // Runs while m_SelectedGroup is still empty, so the combo box starts on its blank
            // entry.
            LoadDBGroups();
            InitMembersField();

            RegisterEventHandler(true);

            InitLanguage();

            LoggerIF.CDebugLog.writeInfo("[ConferenceRoomEdit][ConferenceRoomEdit] - FormLoad");
        }
        #endregion

        /// <summary>
        /// Also run from the constructor, after InitMembersField, so every member panel gets its
        /// texts.
        /// </summary>
        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.CONF_CGS_TITLE;
            lblPIN.Text = CConstant.GetInstance.CONF_CRW_CONFPIN;
            lblConfName.Text = CConstant.GetInstance.CONF_CRW_SETTINGNAME;
            lblGroup.Text = CConstant.GetInstance.lbl_GroupSelection + ":";
            gbGroup.Text = CConstant.GetInstance.CONF_CGS_GROUP_BOX;
            m_ToolTip.SetToolTip(btnSave, CConstant.GetInstance.CONF_CGS_SAVE_GROUP);
            m_ToolTip.SetToolTip(btnAddNewMember, CConstant.GetInstance.CONF_CRW_ADDNEWMEMBER);
            m_ToolTip.SetToolTip(btnDelete, CConstant.GetInstance.CONF_CGS_DELETE_GROUP);
            cbAllowJoin.Text = CConstant.GetInstance.CONF_ALLOWJOIN;

            // InitMembersField fills the table only with ConferenceMemberPanelEdit controls, and
            // this cast relies on that.
            foreach (Control ctrl in tblLPParticipant.Controls)
            {
                (ctrl as ConferenceMemberPanelEdit).InitLanguage();
            }
        }

        #region Register Event
        /// <summary>
        /// Only bRegister = true has an effect: it creates the delegate that AddMembersToConference
        /// marshals through.
        /// </summary>
        private void RegisterEventHandler(bool bRegister)
        {
            if (bRegister == true)
            {
                m_DelAddMemberToConference = new Delegate_AddMemberToConference(AddMembersToConference);
            }
        }
        #endregion

        #region Class methods

        #region Private add members
        /// <summary>
        /// Builds 31 fixed slots, one per allowed member, each 70 px high. Panel i always shows the
        /// member at index i of the shared list. Empty slots are just panels without a member.
        /// </summary>
        private void InitMembersField()
        {
            tblLPParticipant.Controls.Clear();
            tblLPParticipant.RowStyles.Clear();
            tblLPParticipant.RowCount = 31;
            for (int i = 0; i < 31; i++)
            {
                tblLPParticipant.RowStyles.Add(new RowStyle(SizeType.Absolute, 70f));
                ConferenceMemberPanelEdit cmPanel = new ConferenceMemberPanelEdit(i);
                // The panel's close button asks to remove that slot's member; see
                // ConferenceMemberPanel_OnCloseButtonClicked.
                cmPanel.OnCloseButtonClicked += new EventHandler<EventArgs<int, clsConferenceUser>>(ConferenceMemberPanel_OnCloseButtonClicked);
                cmPanel.Dock = DockStyle.Fill;
                tblLPParticipant.Controls.Add(cmPanel, 0, i);
                // Keeps the child order equal to the slot index, so the Controls collection lines
                // up with each panel's Index.
                tblLPParticipant.Controls.SetChildIndex(cmPanel, i);
            }
        }

        /// <summary>
        /// Rebuilds the combo box. The first item is a blank entry meaning "no group". After it
        /// come the names of all saved groups whose name is not blank after trimming.
        /// </summary>
        private void LoadDBGroups()
        {
            cbGroup.Items.Clear();
            cbGroup.Items.Add(string.Empty);
            CDataBuffer.m_ConferenceData.GetAllDBConferenceGroups(m_DBGroups);
            foreach (clsDBConferenceGroup group in m_DBGroups)
            {
                if (!string.IsNullOrEmpty(group.Name.Trim()))
                {
                    cbGroup.Items.Add(group.Name);
                }
            }

            // The flag is cleared before Text is set. The change event that this raises then only
            // re-arms the flag and records the selection, instead of reloading members.
            m_IsUpdateFromComboBoxChanged = false;
            cbGroup.Text = m_SelectedGroup;
        }

        /// <summary>
        /// Adds users to the shared working list and refreshes the panels. It can be called from
        /// any thread, and also from cbGroup_SelectedIndexChanged when a saved group is loaded.
        /// </summary>
        public void AddMembersToConference(clsConferenceUsers Users)
        {
            // Calls from another thread are re-posted to the UI thread without waiting, and this
            // call returns at once.
            if (this.InvokeRequired == true)
            {
                this.BeginInvoke(m_DelAddMemberToConference, new object[] { Users });
                return;
            }

            // Brings a minimized editor back to its last non-minimized state, so the added members
            // are visible.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = m_PreviousState;
            }

            if (!this.Focused)
            {
                this.Focus();
            }

            // For each user, in order: the owner's own extension is skipped, members already
            // listed are skipped, and the loop stops at 31. Users with an empty selected extension
            // are not added.
            foreach (clsConferenceUser user in Users)
            {
                //Checking Exist: Skip Conference Owner
                if (CDataBuffer.strExt.Trim().Equals(user.GetSelectedExt(false)))
                {
                    continue;
                }

                //Checking Exist: Skip Stored User
                if (CDataBuffer.m_ConferenceData.ConferenceSettingData.IsMemberExist(user))
                {
                    continue;
                }

                //Handling over number setting: Stop
                if (CDataBuffer.m_ConferenceData.ConferenceSettingData.TotalMember() >= 31)
                {
                    break;
                }

                if (!string.IsNullOrEmpty(user.GetSelectedExt(false)))
                {
                    // Only network-server users that have no PBX access code get one here. It is
                    // the trimmed feature number of the first other server whose feature number is
                    // a proper prefix of the extension. Example: feature number "8" and extension
                    // "8123" give "8". Extension "8" alone matches nothing.
                    if (user.ServerType == ClientEngine.DataStructure.CDataStrucServerInfor.serverType.networkServer &&
                        string.IsNullOrEmpty(user.PBXAccessCode) && CDataBuffer.g_lstOtherCAServersInfoList != null)
                    {
                        foreach (ClientEngine.DataStructure.CDataStrucServerInfor.OtherCAServersInfo caServer in CDataBuffer.g_lstOtherCAServersInfoList)
                        {
                            if (caServer.bCAServerFeatureNo && !string.IsNullOrEmpty(caServer.CAServerFeatureNo) &&
                                user.GetSelectedExt(false).StartsWith(caServer.CAServerFeatureNo) &&
                                user.GetSelectedExt(false).Length > caServer.CAServerFeatureNo.Length)
                            {
                                user.PBXAccessCode = caServer.CAServerFeatureNo.Trim();
                                break;
                            }
                        }
                    }

                    CDataBuffer.m_ConferenceData.ConferenceSettingData.AddMember(user);
                }
            }

            // Refreshes the UI even when no user was added.
            UpdateConferenceUI();
        }

        /// <summary>
        /// Reports whether the form differs from the group last picked in the combo box. It is used
        /// both before switching groups and before closing.
        /// </summary>
        private bool IsCurrentGroupChanged()
        {
            clsDBConferenceGroup selectedGroup = new clsDBConferenceGroup();

            // With no group picked, any member at all counts as a change.
            if (string.IsNullOrEmpty(m_SelectedGroup.Trim()))
            {
                if (CDataBuffer.m_ConferenceData.ConferenceSettingData.TotalMember() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            // If no saved group has this exact name, selectedGroup stays a fresh, default object
            // and is compared as such.
            foreach (clsDBConferenceGroup group in m_DBGroups)
            {
                if (group.Name.Equals(m_SelectedGroup))
                {
                    selectedGroup.Copy(group);
                    break;
                }
            }

            // Loads the stored members into selectedGroup, so the count and location checks below
            // compare against the stored group.
            CDataBuffer.m_ConferenceData.GetDBConferenceGroupMember(selectedGroup);

            // The name is compared untrimmed, the PIN trimmed. A trailing space in the name field
            // therefore counts as a change.
            if (!txtName.Text.Equals(selectedGroup.Name))
            {
                return true;
            }

            if (!txtPIN.Text.Trim().Equals(selectedGroup.PIN.Trim()))
            {
                return true;
            }

            if (cbAllowJoin.Checked != selectedGroup.IsAllowJoin)
            {
                return true;
            }

            if (CDataBuffer.m_ConferenceData.ConferenceSettingData.TotalMember() != selectedGroup.Members.Count)
            {
                return true;
            }

            if (CDataBuffer.m_ConferenceData.ConferenceSettingData.IsMemberDiffLocation(selectedGroup.Members))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only applies when no group is picked. It returns true as soon as any field differs from
        /// the empty-form defaults: blank name, empty PIN, allow-join checked and no members. These
        /// are the same values that btnDelete_Click restores.
        /// </summary>
        private bool IsCloseWithoutSave()
        {
            if (!string.IsNullOrEmpty(cbGroup.Text))
            {
                return false;
            }

            if (!string.IsNullOrEmpty(txtName.Text.Trim()))
            {
                return true;
            }

            // The PIN is not trimmed here, unlike the name above.
            if (!string.IsNullOrEmpty(txtPIN.Text))
            {
                return true;
            }

            if (!cbAllowJoin.Checked)
            {
                return true;
            }

            if (CDataBuffer.m_ConferenceData.ConferenceSettingData.TotalMember() != 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Saves the form as a group. A stored group with the exactly equal, non-blank name is
        /// updated in place, keeping its ID. Any other name is added as a new group.
        /// </summary>
        private void OnSave(bool bSaveOnEndConference)
        {
            clsDBConferenceGroup tempGroup = new clsDBConferenceGroup();
            tempGroup.Name = this.txtName.Text;
            tempGroup.PIN = this.txtPIN.Text.Trim();
            // Takes a copy of the working list, so later edits in the form do not change
            // tempGroup.
            tempGroup.Members.Copy(CDataBuffer.m_ConferenceData.ConferenceSettingData.GetMembers());
            tempGroup.IsAllowJoin = this.cbAllowJoin.Checked;
            bool bIsInDB = false;

            foreach (clsDBConferenceGroup group in m_DBGroups)
            {
                if (!string.IsNullOrEmpty(group.Name.Trim()) && group.Name.Equals(tempGroup.Name))
                {
                    tempGroup.ID = group.ID;
                    bIsInDB = true;
                    break;
                }
            }

            if (bIsInDB)
            {
                CDataBuffer.m_ConferenceData.UpdateDBConferenceGroup(tempGroup);
            }
            else
            {
                // The combo box holds the blank entry plus one item per named group. A count of 11
                // therefore means 10 saved groups already exist. Example: blank + 10 names = 11,
                // so the add is refused and the form stays as it was.
                if (cbGroup.Items.Count >= 11)
                {
                    ShowMessageBox(CConstant.GetInstance.CONF_MBX_EXCEEDMAXSAVEDGRP,CMessageBox.buttontype.AllButton,CMessageBox.iconType.Information);
                    return;
                }
                CDataBuffer.m_ConferenceData.AddDBConferenceGroup(tempGroup);
            }

            // Marks the saved name as selected before the reload. LoadDBGroups then shows it in
            // the combo box without reloading its members.
            m_SelectedGroup = tempGroup.Name;
            LoadDBGroups();
            UpdateConferenceUI();
        }

        /// <summary>
        /// Builds a new modal box for each call and returns the button the user pressed. The form
        /// becomes its owner only while the form is not disposed.
        /// </summary>
        private DialogResult ShowMessageBox(string Message, CMessageBox.buttontype buttonType, CMessageBox.iconType iconType)
        {
            CMessageBox msgBox = new CMessageBox();
            if (!this.IsDisposed)
            {
                msgBox.Owner = this;
            }

            msgBox.StartPosition = FormStartPosition.CenterParent;
            return msgBox.showMsg(Message.Trim(), buttonType, "Communication Assistant", iconType);
        }

        /// <summary>
        /// Syncs the 31 panels with the working list and sets the counter and the button states. It
        /// is called after every change to the list.
        /// </summary>
        private void UpdateConferenceUI()
        {
            clsConferenceUsers users = CDataBuffer.m_ConferenceData.ConferenceSettingData.GetMembers();

            // Works on a copy of the child list while the panels are updated.
            Control[] childControls = new Control[tblLPParticipant.Controls.Count];
            tblLPParticipant.Controls.CopyTo(childControls, 0);
            foreach (Control child in childControls)
            {
                ConferenceMemberPanelEdit panel = child as ConferenceMemberPanelEdit;
                clsConferenceUser user = new clsConferenceUser();
                // GetMember fills user with the member at the panel's slot. It returns whether
                // that slot has a member. For an empty slot, user stays a blank member and the
                // panel is shown as empty.
                bool bIsPopulated = users.GetMember(panel.Index, user);

                // Panels whose member has not changed are not redrawn.
                if (!panel.Member.IsEqual(user))
                {
                    panel.Member.Copy(user);
                    panel.UpdateUI(bIsPopulated);
                }
            }

            // Example: with 4 members the label reads "4/31".
            lblShowNo.Text = users.Count.ToString() + "/" + 31.ToString();
            // Save needs at least one member and a name that is not blank. txtName_TextChanged
            // applies the same rule while typing.
            btnSave.Enabled = ((users.Count >= 1 && !string.IsNullOrEmpty(this.txtName.Text.Trim()))) ? true : false;
            // Delete is only possible while a saved group is picked.
            btnDelete.Enabled = (string.IsNullOrEmpty(cbGroup.Text.Trim()) == false) ? true : false;

            // The old bitmap is disposed before a new one is assigned, since this runs on every
            // refresh.
            if (btnDelete.Image != null)
            {
                btnDelete.Image.Dispose();
                btnDelete.Image = null;
            }

            if (btnDelete.Enabled == true)
            {
                btnDelete.Image = Resources.close2_nobground;
            }
            else
            {
                btnDelete.Image = Resources.close_disable;
            }

            // At 31 members the Add New Member button is disabled, matching the 31-member cap in
            // AddMembersToConference and in the dialog.
            btnAddNewMember.Enabled = (users.Count < 31) ? true : false;
        }
        #endregion

        #region Dispose resources
        /// <summary>
        /// Disposes the images on the three toolbar buttons. FormClosing calls it after the member
        /// panels have released theirs.
        /// </summary>
        private void ReleaseAllResources()
        {
            if (btnAddNewMember != null && btnAddNewMember.Image != null)
            {
                btnAddNewMember.Image.Dispose();
                btnAddNewMember.Image = null;
            }

            if (btnDelete != null && btnDelete.Image != null)
            {
                btnDelete.Image.Dispose();
                btnDelete.Image = null;
            }

            if (btnSave != null && btnSave.Image != null)
            {
                btnSave.Image.Dispose();
                btnSave.Image = null;
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Closes the editor without asking. It can be called from any thread and is re-posted to
        /// the UI thread.
        /// </summary>
        public void ForceClose()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new GenericEventHandler(ForceClose));
                return;
            }

            // Set first. If the close prompt is open, closing it below makes its showMsg call
            // return inside FormClosing. FormClosing then sees this flag and does not cancel.
            m_IsLanDisconnected = true;

            if (m_MsgBox != null && !m_MsgBox.IsDisposed)
            {
                m_MsgBox.Close();
                m_MsgBox.Dispose();
                m_MsgBox = null;
            }

            // If FormClosing is already running, for example while it waits on the prompt, a
            // second Close is not started. The running FormClosing finishes the close.
            if (!m_IsClosing)
            {
                this.Close();
            }
        }

        #endregion

        #endregion

        #region Event Handlers
        #region Control events
        /// <summary>
        /// Only digits and backspace (char 8) are typed into the PIN. The designer limits it to 8
        /// characters.
        /// </summary>
        private void txtPIN_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsDigit(e.KeyChar) || e.KeyChar == 8)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles a new pick in the group combo box. Picks made by the code only re-arm the flag.
        /// For a user pick, unsaved edits with members need confirmation before the stored group
        /// replaces the form. In every case except an unchanged pick, m_SelectedGroup ends up
        /// holding the combo text.
        /// </summary>
        private void cbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_IsUpdateFromComboBoxChanged == false)
            {
                //enable value changed event
                m_IsUpdateFromComboBoxChanged = true;
            }
            else
            {
                // Picking the entry that is already selected does nothing.
                if (m_SelectedGroup.Equals(cbGroup.Text))
                {
                    //selected item not changed.
                    return;
                }

                clsDBConferenceGroup selectedGroup = new clsDBConferenceGroup();

                // The blank entry leaves selectedGroup as a fresh, default group.
                if (!string.IsNullOrEmpty(cbGroup.Text.Trim()))
                {
                    foreach (clsDBConferenceGroup group in m_DBGroups)
                    {
                        if (group.Name.Equals(cbGroup.Text))
                        {
                            selectedGroup.Copy(group);
                            break;
                        }
                    }
                }

                if (IsCurrentGroupChanged() && (CDataBuffer.m_ConferenceData.ConferenceSettingData.TotalMember() > 0))
                {
                    // Yes discards the edits. The stored members are fetched, the fields are
                    // filled in, and the working list is cleared before the stored members are
                    // added through the usual checks.
                    if (ShowMessageBox(CConstant.GetInstance.CONF_MBX_REPLACENEWMEMBERS, CMessageBox.buttontype.AllButtonQ, CMessageBox.iconType.Question) == DialogResult.Yes)
                    {
                        CDataBuffer.m_ConferenceData.GetDBConferenceGroupMember(selectedGroup);
                        cbGroup.Text = txtName.Text = selectedGroup.Name;
                        txtPIN.Text = selectedGroup.PIN.Trim();
                        cbAllowJoin.Checked = selectedGroup.IsAllowJoin;
                        CDataBuffer.m_ConferenceData.ConferenceSettingData.ClearMember();
                        AddMembersToConference(selectedGroup.Members);
                    }
                    else
                    {
                        // No puts the combo box back on the previous group. The flag makes the
                        // change event this raises only re-arm itself, and m_SelectedGroup keeps
                        // the old name.
                        m_IsUpdateFromComboBoxChanged = false;
                        cbGroup.Text = m_SelectedGroup;
                    }
                }
                else
                {
                    // No edits to lose, or no members, so the picked group is loaded without
                    // asking.
                    CDataBuffer.m_ConferenceData.GetDBConferenceGroupMember(selectedGroup);
                    cbGroup.Text = txtName.Text = selectedGroup.Name;
                    txtPIN.Text = selectedGroup.PIN.Trim();
                    cbAllowJoin.Checked = selectedGroup.IsAllowJoin;
                    CDataBuffer.m_ConferenceData.ConferenceSettingData.ClearMember();
                    AddMembersToConference(selectedGroup.Members);
                }
            }

            if (m_IsNeedSetSelectedGroup == false)
            {
                m_IsNeedSetSelectedGroup = true;
                return;
            }

            m_SelectedGroup = cbGroup.Text;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            OnSave(false);
        }

        /// <summary>
        /// The dialog adds the member to the shared list itself. This form only redraws when the
        /// dialog answers OK.
        /// </summary>
        private void btnAddNewMember_Click(object sender, EventArgs e)
        {
            // The field is assigned here, so FormClosing can close the dialog if the editor closes
            // while the dialog is open.
            using (m_AddConfGroupMember = new AddConferenceGroupMember())
            {
                if (m_AddConfGroupMember.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    UpdateConferenceUI();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Asks through the shared CMessageBox instance. Nothing changes unless the answer is
            // Yes.
            if (CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CONF_MBX_DELCONFIRM, CMessageBox.buttontype.AllButtonQ, "Communication Assistant", CMessageBox.iconType.Question) == DialogResult.Yes)
            {
                // Stays 0 when no saved group has this exact name.
                int groupId = 0;
                foreach (clsDBConferenceGroup group in m_DBGroups)
                {
                    if (!string.IsNullOrEmpty(group.Name.Trim()) && group.Name.Equals(cbGroup.Text))
                    {
                        groupId = group.ID;
                        break;
                    }
                }

                // Only a successful removal resets the form. The form goes back to the empty
                // defaults that IsCloseWithoutSave checks against, and the combo box is reloaded
                // with nothing picked.
                if (CDataBuffer.m_ConferenceData.RemoveDBConferenceGroup(groupId))
                {
                    this.txtName.Text = string.Empty;
                    this.txtPIN.Text = string.Empty;
                    this.cbAllowJoin.Checked = true;
                    CDataBuffer.m_ConferenceData.ConferenceSettingData.ClearMember();
                    m_SelectedGroup = string.Empty;
                    LoadDBGroups();
                    UpdateConferenceUI();
                }
            }
        }

        /// <summary>
        /// Shows tooltips by hand for the disabled toolbar buttons. A disabled control does not get
        /// mouse messages, so the pointer is tracked on the parent table. m_MousePointedButton
        /// records which button's tooltip is showing. When all three buttons are enabled this
        /// handler does nothing.
        /// </summary>
        private void tblControlCentre_MouseMove(object sender, MouseEventArgs e)
        {
            // Null when the pointer is over an empty part of the table. Any tooltip that is
            // showing is then hidden.
            Control ctrl = tblControlCentre.GetChildAtPoint(e.Location);
            if (ctrl == null || ctrl.IsDisposed == true)
            {
                if (m_MousePointedButton != null)
                {
                    m_ToolTip.Hide(m_MousePointedButton);
                    m_MousePointedButton = null;
                }
                return;
            }

            if (!(btnSave.Enabled == true && btnDelete.Enabled == true && btnAddNewMember.Enabled == true))
            {
                if (ctrl != null && ctrl.IsDisposed == false)
                {
                    if (ctrl != btnSave && ctrl != btnDelete && ctrl != btnAddNewMember)
                    {
                        if (m_MousePointedButton != null)
                        {
                            m_ToolTip.Hide(m_MousePointedButton);
                            m_MousePointedButton = null;
                            return;
                        }
                        m_ToolTip.Hide(ctrl);
                        return;
                    }
                    else
                    {
                        if (ctrl.Enabled == false)
                        {
                            bool bIsChange = false;
                            Button buttonPointedNow = ctrl as Button;
                            if (m_MousePointedButton == null)
                            {
                                //Initial state
                                m_MousePointedButton = buttonPointedNow;
                                bIsChange = true;
                            }
                            else if (!m_MousePointedButton.Tag.ToString().Trim().Equals(buttonPointedNow.Tag.ToString().Trim()))
                            {
                                //Switch state
                                m_ToolTip.Hide(m_MousePointedButton);
                                m_MousePointedButton = buttonPointedNow;
                                bIsChange = true;
                            }

                            // The tooltip is shown only when the pointed button changes, not on
                            // every mouse move. It appears at the button's centre for 3000 ms.
                            if (bIsChange)
                            {
                                string strTooltip = m_ToolTip.GetToolTip(m_MousePointedButton);
                                m_ToolTip.Show(strTooltip, m_MousePointedButton, (int)(m_MousePointedButton.Width / 2), (int)(m_MousePointedButton.Height / 2), 3000);
                            }
                        }
                        else
                        {
                            if (m_MousePointedButton != null)
                            {
                                m_ToolTip.Hide(m_MousePointedButton);
                                m_MousePointedButton = null;
                                return;
                            }
                            m_ToolTip.Hide(ctrl);
                        }
                    }
                }
            }
        }
        #endregion

        #region Form events
        /// <summary>
        /// Closes the Add New Member dialog, then asks about unsaved edits. If the answer is No,
        /// the close is cancelled. Otherwise the panels are unhooked and their resources released,
        /// and the shared working list is cleared.
        /// </summary>
        private void ConferenceRoom_FormClosing(object sender, FormClosingEventArgs e)
        {
            CDebugLog.writeInfo("[ConferenceRoomEdit][ConferenceRoom_FormClosing] - Start");
            m_IsClosing = true;

            //Close the Add Conf Member Form first if it is still opened.
            using (m_AddConfGroupMember)
            {
                if (m_AddConfGroupMember != null && m_AddConfGroupMember.IsDisposed == false)
                {
                    m_AddConfGroupMember.Close();
                }
            }

            // After ForceClose there is no prompt: the form closes and edits are dropped.
            if (m_IsLanDisconnected == false)
            {
                // Asks when the form differs from the picked group, or when nothing is picked but
                // some field was filled in.
                if (IsCurrentGroupChanged() || IsCloseWithoutSave())
                {
                    if (m_MsgBox == null)
                    {
                        m_MsgBox = new CMessageBox();
                    }
                    if (!this.IsDisposed)
                    {
                        m_MsgBox.Owner = this;
                    }

                    m_MsgBox.StartPosition = FormStartPosition.CenterParent;
                    DialogResult result = m_MsgBox.showMsg(CConstant.GetInstance.CONF_MBX_CONFIRMCLOSEWITHOUTSAVE, CMessageBox.buttontype.AllButtonQ, "Communication Assistant", CMessageBox.iconType.Question);

                    // The box is disposed right after use. ForceClose may already have disposed it
                    // and set the field to null, which is why both are checked here.
                    if (m_MsgBox != null && !m_MsgBox.IsDisposed)
                    {
                        m_MsgBox.Dispose();
                        m_MsgBox = null;
                    }

                    // m_IsLanDisconnected is checked again because ForceClose may have run while
                    // the box was showing. In that case the close goes on whatever showMsg
                    // returned.
                    if ((result != DialogResult.Yes) && (m_IsLanDisconnected == false))
                    {
                        e.Cancel = true;
                        m_IsClosing = false;
                        return;
                    }
                }
            }

            // Unhooks each panel from this form's handler and releases its resources before the
            // form goes away.
            foreach (Control ctrl in tblLPParticipant.Controls)
            {
                ConferenceMemberPanelEdit cmPanel = ctrl as ConferenceMemberPanelEdit;
                cmPanel.OnCloseButtonClicked -= new EventHandler<EventArgs<int, clsConferenceUser>>(ConferenceMemberPanel_OnCloseButtonClicked);
                cmPanel.ReleaseAllResources();
            }

            this.ReleaseAllResources();
            // Empties the shared working list, so the next editor opens with no members.
            CDataBuffer.m_ConferenceData.ConferenceSettingData.ClearMember();
            CDebugLog.writeInfo("[ConferenceRoomEdit][ConferenceRoom_FormClosing] - End");
        }

        /// <summary>
        /// Runs after FormClosing has let the close go ahead. It drops the open flag, tells
        /// listeners about the change, and raises a garbage-collection event for the
        /// conference-setting data.
        /// </summary>
        private void ConferenceRoom_FormClosed(object sender, FormClosedEventArgs e)
        {
            CDataBuffer.m_ConferenceData.IsConfRoomEditUIOpened = false;
            CDataBuffer.m_ConferenceData.TriggerConfManagementWindowEvents(ConfManagementStruct2.EVENTTYPE.UICHANGED, null);
            
            RegisterEventHandler(false);

            CDataBuffer.m_CommonData.TriggerOnGarbageCollector(GarbageCollectorEventArgs.CollectType.ConferenceSetting);
            LoggerIF.CDebugLog.writeInfo("[ConferenceRoomEdit][ConferenceRoom_FormClosed]");
        }

        /// <summary>
        /// Runs on every resize, not only on state changes. The previous state is only moved on
        /// when this runs.
        /// </summary>
        private void ConferenceRoom_Resize(object sender, EventArgs e)
        {
            m_PreviousState = m_CurrentState;
            m_CurrentState = this.WindowState;
        }

        /// <summary>
        /// e.Value2 is the slot's member. It is copied before the prompt, and removed only on Yes.
        /// The UI is refreshed either way.
        /// </summary>
        private void ConferenceMemberPanel_OnCloseButtonClicked(object sender, EventArgs<int, clsConferenceUser> e)
        {
            clsConferenceUser newUser = new clsConferenceUser(e.Value2);

            if (ShowMessageBox(CConstant.GetInstance.CONF_MBX_CONFIRMREMOVEMEMBER, CMessageBox.buttontype.AllButtonQ, CMessageBox.iconType.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                CDataBuffer.m_ConferenceData.ConferenceSettingData.RemoveMember(newUser);
            }
            UpdateConferenceUI();
        }

        /// <summary>
        /// Same rule as in UpdateConferenceUI: a name that is not blank and at least one member.
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            if ((txtName.Text.Trim().Length != 0) && (CDataBuffer.m_ConferenceData.ConferenceSettingData.TotalMember() != 0))
            {
                btnSave.Enabled = true;
                return;
            }

            btnSave.Enabled = false;
        }

        /// <summary>
        /// The PIN can only be edited while joining is allowed. Unchecking does not clear a PIN
        /// that was already typed.
        /// </summary>
        private void cbAllowJoin_CheckedChanged(object sender, EventArgs e)
        {
            this.txtPIN.Enabled = cbAllowJoin.Checked;
        }
        #endregion
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.TableLayoutPanel tblLPParticipant;
        private System.Windows.Forms.Label lblShowNo;
        private System.Windows.Forms.TableLayoutPanel tblControlCentre;
        private System.Windows.Forms.Button btnAddNewMember;
        private System.Windows.Forms.Label lblGroup;
        /// <summary>
        /// A DropDownList style, so its text can only be one of the loaded items; the blank entry
        /// is one of them.
        /// </summary>
        private CDividerCombox cbGroup;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.GroupBox gbGroup;
        private System.Windows.Forms.TableLayoutPanel tblGroup;
        private System.Windows.Forms.Label lblConfName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblPIN;
        private CPasswordTextBox txtPIN;
        private System.Windows.Forms.CheckBox cbAllowJoin;
        private System.Windows.Forms.TableLayoutPanel tblMainLayout;

        /// <summary>
        /// Disposes the designer's component container, which holds txtPIN, and then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The single 440 px row given to tblLPParticipant here is replaced by
        /// the 31 rows built in InitMembersField.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConferenceRoomEdit));
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.lblShowNo = new System.Windows.Forms.Label();
            this.tblLPParticipant = new System.Windows.Forms.TableLayoutPanel();
            this.tblControlCentre = new System.Windows.Forms.TableLayoutPanel();
            this.gbGroup = new System.Windows.Forms.GroupBox();
            this.tblGroup = new System.Windows.Forms.TableLayoutPanel();
            this.lblConfName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblPIN = new System.Windows.Forms.Label();
            this.txtPIN = new CPasswordTextBox(this.components);
            this.cbAllowJoin = new System.Windows.Forms.CheckBox();
            this.lblGroup = new System.Windows.Forms.Label();
            this.cbGroup = new CDividerCombox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAddNewMember = new System.Windows.Forms.Button();
            this.tblMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.pnlBottom.SuspendLayout();
            this.tblControlCentre.SuspendLayout();
            this.gbGroup.SuspendLayout();
            this.tblGroup.SuspendLayout();
            this.tblMainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.AutoSize = true;
            this.pnlBottom.Controls.Add(this.lblShowNo);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(5, 561);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(467, 14);
            this.pnlBottom.TabIndex = 1;
            // 
            // lblShowNo
            // 
            this.lblShowNo.AutoSize = true;
            this.lblShowNo.Location = new System.Drawing.Point(0, 0);
            this.lblShowNo.Name = "lblShowNo";
            this.lblShowNo.Size = new System.Drawing.Size(30, 13);
            this.lblShowNo.TabIndex = 2;
            this.lblShowNo.Text = "0/31";
            // 
            // tblLPParticipant
            // 
            this.tblLPParticipant.AutoScroll = true;
            this.tblLPParticipant.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblLPParticipant.BackColor = System.Drawing.Color.Transparent;
            this.tblLPParticipant.ColumnCount = 1;
            this.tblLPParticipant.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLPParticipant.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLPParticipant.Location = new System.Drawing.Point(2, 119);
            this.tblLPParticipant.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.tblLPParticipant.Name = "tblLPParticipant";
            this.tblLPParticipant.RowCount = 1;
            this.tblLPParticipant.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 440F));
            this.tblLPParticipant.Size = new System.Drawing.Size(473, 434);
            this.tblLPParticipant.TabIndex = 0;
            // 
            // tblControlCentre
            // 
            this.tblControlCentre.AutoSize = true;
            this.tblControlCentre.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblControlCentre.ColumnCount = 7;
            this.tblControlCentre.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblControlCentre.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblControlCentre.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblControlCentre.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblControlCentre.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblControlCentre.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblControlCentre.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.tblControlCentre.Controls.Add(this.gbGroup, 0, 2);
            this.tblControlCentre.Controls.Add(this.lblGroup, 0, 0);
            this.tblControlCentre.Controls.Add(this.cbGroup, 1, 0);
            this.tblControlCentre.Controls.Add(this.btnSave, 3, 0);
            this.tblControlCentre.Controls.Add(this.btnDelete, 4, 0);
            this.tblControlCentre.Controls.Add(this.btnAddNewMember, 5, 2);
            this.tblControlCentre.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblControlCentre.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tblControlCentre.Location = new System.Drawing.Point(5, 5);
            this.tblControlCentre.Name = "tblControlCentre";
            this.tblControlCentre.RowCount = 4;
            this.tblControlCentre.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblControlCentre.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblControlCentre.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblControlCentre.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tblControlCentre.Size = new System.Drawing.Size(467, 109);
            this.tblControlCentre.TabIndex = 0;
            this.tblControlCentre.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tblControlCentre_MouseMove);
            // 
            // gbGroup
            // 
            this.gbGroup.AutoSize = true;
            this.tblControlCentre.SetColumnSpan(this.gbGroup, 5);
            this.gbGroup.Controls.Add(this.tblGroup);
            this.gbGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbGroup.Location = new System.Drawing.Point(3, 34);
            this.gbGroup.Name = "gbGroup";
            this.gbGroup.Size = new System.Drawing.Size(384, 72);
            this.gbGroup.TabIndex = 10;
            this.gbGroup.TabStop = false;
            this.gbGroup.Text = "Conference Group Setting";
            // 
            // tblGroup
            // 
            this.tblGroup.AutoSize = true;
            this.tblGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblGroup.BackColor = System.Drawing.Color.Transparent;
            this.tblGroup.ColumnCount = 3;
            this.tblGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblGroup.Controls.Add(this.lblConfName, 0, 0);
            this.tblGroup.Controls.Add(this.txtName, 1, 0);
            this.tblGroup.Controls.Add(this.lblPIN, 0, 1);
            this.tblGroup.Controls.Add(this.txtPIN, 1, 1);
            this.tblGroup.Controls.Add(this.cbAllowJoin, 2, 1);
            this.tblGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.tblGroup.Location = new System.Drawing.Point(3, 16);
            this.tblGroup.Name = "tblGroup";
            this.tblGroup.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.tblGroup.RowCount = 2;
            this.tblGroup.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblGroup.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblGroup.Size = new System.Drawing.Size(378, 53);
            this.tblGroup.TabIndex = 0;
            // 
            // lblConfName
            // 
            this.lblConfName.AutoSize = true;
            this.lblConfName.Location = new System.Drawing.Point(1, 7);
            this.lblConfName.Margin = new System.Windows.Forms.Padding(1, 7, 3, 3);
            this.lblConfName.Name = "lblConfName";
            this.lblConfName.Size = new System.Drawing.Size(38, 13);
            this.lblConfName.TabIndex = 0;
            this.lblConfName.Text = "Name:";
            // 
            // txtName
            // 
            this.tblGroup.SetColumnSpan(this.txtName, 2);
            this.txtName.Location = new System.Drawing.Point(43, 5);
            this.txtName.Margin = new System.Windows.Forms.Padding(1, 5, 3, 3);
            this.txtName.MaxLength = 32;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(277, 20);
            this.txtName.TabIndex = 0;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // lblPIN
            // 
            this.lblPIN.AutoSize = true;
            this.lblPIN.Location = new System.Drawing.Point(1, 31);
            this.lblPIN.Margin = new System.Windows.Forms.Padding(1, 3, 0, 0);
            this.lblPIN.Name = "lblPIN";
            this.lblPIN.Size = new System.Drawing.Size(28, 13);
            this.lblPIN.TabIndex = 4;
            this.lblPIN.Text = "PIN:";
            // 
            // txtPIN
            // 
            this.txtPIN.Location = new System.Drawing.Point(43, 29);
            this.txtPIN.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.txtPIN.MaxLength = 8;
            this.txtPIN.Name = "txtPIN";
            this.txtPIN.PasswordChar = '*';
            this.txtPIN.Size = new System.Drawing.Size(89, 20);
            this.txtPIN.TabIndex = 1;
            this.txtPIN.UseSystemPasswordChar = true;
            this.txtPIN.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPIN_KeyPress);
            // 
            // cbAllowJoin
            // 
            this.cbAllowJoin.AutoSize = true;
            this.cbAllowJoin.Checked = true;
            this.cbAllowJoin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAllowJoin.Location = new System.Drawing.Point(135, 31);
            this.cbAllowJoin.Name = "cbAllowJoin";
            this.cbAllowJoin.Size = new System.Drawing.Size(73, 17);
            this.cbAllowJoin.TabIndex = 2;
            this.cbAllowJoin.Text = "Allow Join";
            this.cbAllowJoin.UseVisualStyleBackColor = true;
            this.cbAllowJoin.CheckedChanged += new System.EventHandler(this.cbAllowJoin_CheckedChanged);
            // 
            // lblGroup
            // 
            this.lblGroup.AutoSize = true;
            this.lblGroup.Location = new System.Drawing.Point(1, 7);
            this.lblGroup.Margin = new System.Windows.Forms.Padding(1, 7, 3, 3);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(39, 13);
            this.lblGroup.TabIndex = 0;
            this.lblGroup.Text = "Group:";
            // 
            // cbGroup
            // 
            this.cbGroup.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGroup.FormattingEnabled = true;
            this.cbGroup.LineWidth = 1;
            this.cbGroup.Location = new System.Drawing.Point(44, 5);
            this.cbGroup.Margin = new System.Windows.Forms.Padding(1, 5, 3, 3);
            this.cbGroup.MaxDropDownItems = 10;
            this.cbGroup.MaxLength = 20;
            this.cbGroup.Name = "cbGroup";
            this.cbGroup.Size = new System.Drawing.Size(257, 21);
            this.cbGroup.TabIndex = 0;
            this.cbGroup.SelectedIndexChanged += new System.EventHandler(this.cbGroup_SelectedIndexChanged);
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Image = Resources.save;
            this.btnSave.Location = new System.Drawing.Point(324, 0);
            this.btnSave.Margin = new System.Windows.Forms.Padding(0, 0, 3, 1);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(30, 30);
            this.btnSave.TabIndex = 3;
            this.btnSave.Tag = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackgroundImage = Resources.close_disable;
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new System.Drawing.Point(357, 0);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(0, 0, 3, 1);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(30, 30);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Tag = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAddNewMember
            // 
            this.btnAddNewMember.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddNewMember.Image = Resources.ca_newSetting;
            this.btnAddNewMember.Location = new System.Drawing.Point(422, 76);
            this.btnAddNewMember.Margin = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.btnAddNewMember.Name = "btnAddNewMember";
            this.btnAddNewMember.Size = new System.Drawing.Size(30, 30);
            this.btnAddNewMember.TabIndex = 5;
            this.btnAddNewMember.Tag = "AddNewMember";
            this.btnAddNewMember.UseVisualStyleBackColor = true;
            this.btnAddNewMember.Click += new System.EventHandler(this.btnAddNewMember_Click);
            // 
            // tblMainLayout
            // 
            this.tblMainLayout.AutoSize = true;
            this.tblMainLayout.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.tblMainLayout.ColumnCount = 1;
            this.tblMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMainLayout.Controls.Add(this.pnlBottom, 0, 2);
            this.tblMainLayout.Controls.Add(this.tblControlCentre, 0, 0);
            this.tblMainLayout.Controls.Add(this.tblLPParticipant, 0, 1);
            this.tblMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMainLayout.Location = new System.Drawing.Point(0, 0);
            this.tblMainLayout.Name = "tblMainLayout";
            this.tblMainLayout.RowCount = 2;
            this.tblMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblMainLayout.Size = new System.Drawing.Size(477, 580);
            this.tblMainLayout.TabIndex = 1;
            // 
            // ConferenceRoomEdit
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(477, 580);
            this.Controls.Add(this.tblMainLayout);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(485, 614);
            this.Name = "ConferenceRoomEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Conference Setting";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConferenceRoom_FormClosed);
            this.Resize += new System.EventHandler(this.ConferenceRoom_Resize);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConferenceRoom_FormClosing);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.tblControlCentre.ResumeLayout(false);
            this.tblControlCentre.PerformLayout();
            this.gbGroup.ResumeLayout(false);
            this.gbGroup.PerformLayout();
            this.tblGroup.ResumeLayout(false);
            this.tblGroup.PerformLayout();
            this.tblMainLayout.ResumeLayout(false);
            this.tblMainLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

    /// <summary>
    /// Add New Member dialog of the conference setting: a number that is not in the contacts is
    /// typed in with a name and added to the member list being edited. OK is answered only when
    /// the member was added.
    /// </summary>
    public class AddConferenceGroupMember : CABaseForm
    {
        #region Constructor
        /// <summary>
        /// UpdateOKButton runs at the end so that OK starts disabled while the number field is
        /// empty.
        /// </summary>
        public AddConferenceGroupMember()
        {
            InitializeComponent();
            InitLanguage();
            UpdateOKButton();
        }
        #endregion

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.CONF_CRW_ADDNEWMEMBER;
            lblName.Text = CConstant.GetInstance.CONF_CRW_SETTINGNAME;
            lblNumber.Text = CConstant.GetInstance.CONF_CRW_SETTINGNUM;
            btnOK.Text = CConstant.GetInstance.BT_OK;
            btnCancel.Text = CConstant.GetInstance.BT_CANCEL;
        }

        #region Class methods
        /// <summary>
        /// OK is enabled only when the number is not blank after trimming. Example: "  " leaves it
        /// disabled.
        /// </summary>
        private void UpdateOKButton()
        {
            btnOK.Enabled = !string.IsNullOrEmpty(txtNumber.Text.Trim());
        }

        /// <summary>
        /// Shows a warning box with only an OK button. It is used for each refusal in AddMember.
        /// </summary>
        private void ShowMessageBox(string Message)
        {
            CMessageBox msgBox = new CMessageBox();
            msgBox.Owner = this;
            msgBox.StartPosition = FormStartPosition.CenterParent;
            msgBox.showMsg(Message.Trim(), CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Exclamation);
        }

        /// <summary>
        /// The same checks as a member dropped from the contacts: not the own extension, not a
        /// number already listed, at most 31 members. The number is kept as the member's external
        /// phone, under the name typed in.
        /// </summary>
        private bool AddMember()
        {
            // All checks and the stored value use the trimmed number.
            string number = txtNumber.Text.Trim();

            if (CDataBuffer.strExt.Trim().Equals(number))
            {
                ShowMessageBox(CConstant.GetInstance.CONF_MBX_OWNEXTISNOTALLOW);
                return false;
            }

            // This check is by number only, so the same number under a different name is still
            // refused.
            if (CDataBuffer.m_ConferenceData.ConferenceSettingData.IsMemberExist(number))
            {
                ShowMessageBox(CConstant.GetInstance.CONF_CRW_NUMBEREXIST);
                return false;
            }

            if (CDataBuffer.m_ConferenceData.ConferenceSettingData.TotalMember() >= 31)
            {
                ShowMessageBox(CConstant.GetInstance.CONF_CMW_EXCEEDMEMBER);
                return false;
            }

            // The member is marked as an OTHER extension and gets this client's server IP. The
            // number goes into ExternalPhone, not into an extension field.
            clsConferenceUser user = new clsConferenceUser();
            user.DisplayName = txtName.Text.Trim();
            user.ExternalPhone = number;
            user.ExtensionFlag = clsUser.EXTFLAG.OTHER;
            user.ServerIP = CDataBuffer.strIP;
            CDataBuffer.m_ConferenceData.ConferenceSettingData.AddMember(user);

            return true;
        }
        #endregion

        #region Control events
        private void txtNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only what can be dialled (digits, '*', '#') and backspace (char 8) are typed in.
            e.Handled = !(Char.IsDigit(e.KeyChar) || e.KeyChar == '*' || e.KeyChar == '#' || e.KeyChar == 8);
        }

        /// <summary>
        /// Re-evaluates OK on each change, including changes that do not come from a key press.
        /// </summary>
        private void txtNumber_TextChanged(object sender, EventArgs e)
        {
            UpdateOKButton();
        }

        /// <summary>
        /// When AddMember refuses, it has already shown why, and the dialog stays open so the
        /// number can be corrected.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (AddMember())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Answers Cancel, so the editor does not redraw. Nothing was added to the list.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

        #region Windows Form Designer generated code

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblNumber;
        private System.Windows.Forms.TextBox txtNumber;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// AcceptButton and CancelButton make Enter run btnOK_Click and Esc run btnCancel_Click.
        /// The number is limited to 32 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblNumber = new System.Windows.Forms.Label();
            this.txtNumber = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 15);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 4;
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(70, 12);
            this.txtName.MaxLength = 32;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(190, 20);
            this.txtName.TabIndex = 0;
            // 
            // lblNumber
            // 
            this.lblNumber.AutoSize = true;
            this.lblNumber.Location = new System.Drawing.Point(12, 41);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(47, 13);
            this.lblNumber.TabIndex = 5;
            this.lblNumber.Text = "Number:";
            // 
            // txtNumber
            // 
            this.txtNumber.Location = new System.Drawing.Point(70, 38);
            this.txtNumber.MaxLength = 32;
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(190, 20);
            this.txtNumber.TabIndex = 1;
            this.txtNumber.TextChanged += new System.EventHandler(this.txtNumber_TextChanged);
            this.txtNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(104, 70);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(185, 70);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AddConferenceGroupMember
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(274, 105);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblNumber);
            this.Controls.Add(this.txtNumber);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddConferenceGroupMember";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add New Member";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
