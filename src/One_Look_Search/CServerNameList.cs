/*
 * Modal Windows Forms dialog that edits a fixed set of ten LDAP server profile slots held in
 * m_ServerProfiles. The list box shows only profiles with a non-empty name, so list index i
 * matches slot i only while used slots come before empty ones. New, Delete and the move buttons
 * keep that order. New and Edit open a CLdapServerSettings dialog and copy its fields back into a
 * profile; a name already shown under another entry is turned away, with an offer to edit that
 * entry instead. After the dialog closes, the caller reads m_ServerProfiles and m_selectedServer.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using CA.Main;
using Components.CDialog;


namespace CA.One_Look_Search
{

    public class CServerNameList : System.Windows.Forms.Form
    {
        #region Public Variables...
        /// <summary>
        /// Holds exactly ten profile slots after construction. Delete removes one slot and appends
        /// a blank one, so the count stays ten.
        /// </summary>
        public ArrayList m_ServerProfiles;
        #endregion

        #region Private Variables...
        private string m_AppName;

        private CLdapServerSettings m_LDAPServerSettings;
        /// <summary>
        /// Kept only when non-null, and passed on to each settings dialog opened by New or Edit.
        /// </summary>
        InternationalizationDelegateType m_InternationalizationDelegate;
        #endregion

        #region Public Variables...
        public int[] m_iSelectedIndex ;
        /// <summary>
        /// Set to the number of visible names at construction and decremented on each confirmed
        /// delete. New does not change it.
        /// </summary>
        public int m_iSelectedIndexSize; 
        /// <summary>
        /// Stays -1 until the form closes; it then holds the selected list index, or -1 if nothing
        /// is selected.
        /// </summary>
        public int m_selectedServer = -1;
        #endregion

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_lblServerNameList;
        private System.Windows.Forms.ListBox m_lstboxServerNames;
        private System.Windows.Forms.Button m_btnNew;
        private System.Windows.Forms.Button m_btnEdit;
        private System.Windows.Forms.Button m_btnDelete;
        private System.Windows.Forms.Button m_btnMoveUp;
        private System.Windows.Forms.Button m_btnMoveDown;
        private System.Windows.Forms.Button m_btnClose;
        #endregion 

        #region CServerNameList...
        /// <summary>
        /// The serverProfiles array must have at least ten elements, or the copy loop throws.
        /// selectedServerProfile must be -1 or a valid index into the visible names.
        /// </summary>
        public CServerNameList(global::Ldap.LdapCommunicationsHelper.StServerProfile[] serverProfiles, string appName, InternationalizationDelegateType internationalizationDelegate, int selectedServerProfile)
        {
            if (internationalizationDelegate != null)
            {
                m_InternationalizationDelegate = internationalizationDelegate;
            }

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Must run after InitializeComponent, because it sets text on controls that method
            // creates.
            InitLanguage();

            m_AppName = appName;

            m_ServerProfiles = new ArrayList(10);

            for (int i = 0; i < 10; i++)
            {
                m_ServerProfiles.Add(serverProfiles[i]);
            }

            this.OnRefreshServerNameList();

            // With at least one name shown, the requested entry is selected, or the first one when
            // -1 is passed.
            if (m_lstboxServerNames.Items.Count > 0)
            {
                if (selectedServerProfile != -1)
                {
                    m_lstboxServerNames.SelectedIndex = selectedServerProfile;
                }
                else
                {
                    m_lstboxServerNames.SelectedIndex = 0;
                }
            }
            m_iSelectedIndexSize = m_lstboxServerNames.Items.Count; 
        }
        #endregion

        #region InitLanguage()
        private void InitLanguage()
        {
            // The localized strings from CConstant replace the designer's default English
            // captions.
            Text = CConstant.GetInstance.CServerNameList_ServerNameList;

            m_lblServerNameList.Text = CConstant.GetInstance.CServerNameList_ServerNameList;
            m_btnNew.Text = CConstant.GetInstance.CServerNameList_New; 
            m_btnEdit.Text = CConstant.GetInstance.CServerNameList_Edit;
            m_btnDelete.Text = CConstant.GetInstance.CServerNameList_Delete;
            m_btnMoveUp.Text = CConstant.GetInstance.CServerNameList_MoveUp;
            m_btnMoveDown.Text = CConstant.GetInstance.CServerNameList_MoveDown;
            m_btnClose.Text = CConstant.GetInstance.CServerNameList_Close;        

        }
        #endregion

        #region OnRefreshServerNameList()
        private void OnRefreshServerNameList()
        {
            // Rebuilt from scratch after every change. Slots with an empty or null name are left
            // out, which is how blank slots stay hidden.
            m_lstboxServerNames.Items.Clear();

            for (int i=0; i<m_ServerProfiles.Count; i++)
            {
                global::Ldap.LdapCommunicationsHelper.StServerProfile tempProfile = (global::Ldap.LdapCommunicationsHelper.StServerProfile)m_ServerProfiles[i];

                if (!string.IsNullOrEmpty(tempProfile.m_ProfileName))
                {
                    m_lstboxServerNames.Items.Add(tempProfile.m_ProfileName);
                }
            }
        }
        #endregion

        #region OnNew()
        private void m_btnNew_Click(object sender, System.EventArgs e)
        {
            // Ten visible names means all slots are used.
            if (m_lstboxServerNames.Items.Count == 10)
            {
                Components.CDialog.CMessageBox.GetInstances().showMsg(CA.Main.CConstant.GetInstance.CServerNameList_CannotAddToList,CMessageBox.buttontype.OK,m_AppName,CMessageBox.iconType.Warning);
                return;
            }

            global::Ldap.LdapCommunicationsHelper.StServerProfile tempProfile = new global::Ldap.LdapCommunicationsHelper.StServerProfile();

            m_LDAPServerSettings = new CLdapServerSettings(tempProfile, m_AppName,m_InternationalizationDelegate);
            DialogResult Result = m_LDAPServerSettings.ShowDialog();

            if (Result == DialogResult.OK)
            {
                // FindStringExact ignores case, so a new name "ldap1" collides with an existing
                // "LDAP1".
                int index = this.m_lstboxServerNames.FindStringExact(m_LDAPServerSettings.m_ProfileName);

                if (index != -1)
                {
                    if (CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CServerNameList_AddExistingServerQuestion, CMessageBox.buttontype.YesNo, m_AppName, CMessageBox.iconType.Question) == DialogResult.Yes)
                    {
                        m_lstboxServerNames.SelectedIndex = index;
                        // Reuses the Edit handler to open the existing entry's settings instead of
                        // adding a duplicate.
                        this.m_btnEdit_Click(sender, e);
                    }
                    return;
                }

                tempProfile.m_ProfileName = m_LDAPServerSettings.m_ProfileName;
                tempProfile.m_ServerAddress = m_LDAPServerSettings.m_ServerAddress;
                tempProfile.m_PortNumber = m_LDAPServerSettings.m_PortNumber;
                tempProfile.m_AccountName = m_LDAPServerSettings.m_AccountName;
                tempProfile.m_Password = m_LDAPServerSettings.m_Password;
                tempProfile.m_UseSSL = m_LDAPServerSettings.m_UseSSL;

                // Used slots sit at the front, so slot Count is the first blank one. Example: with
                // three names the profile goes into slot 3, and index 3 is selected after the
                // refresh.
                m_ServerProfiles[m_lstboxServerNames.Items.Count] = tempProfile;

                this.OnRefreshServerNameList();
                m_lstboxServerNames.SelectedIndex = this.m_lstboxServerNames.Items.Count-1;
            }

            // Disposed after every use, whether the user confirmed or cancelled.
            if (m_LDAPServerSettings != null)
            {
                m_LDAPServerSettings.Dispose();
                m_LDAPServerSettings = null;
            }
        }
        #endregion

        #region OnEdit()
        private void m_btnEdit_Click(object sender, System.EventArgs e)
        {
            int ServerIndex = m_lstboxServerNames.SelectedIndex;

            if (ServerIndex == -1)
            {
                return;
            }

            global::Ldap.LdapCommunicationsHelper.StServerProfile tempProfile = (global::Ldap.LdapCommunicationsHelper.StServerProfile)m_ServerProfiles[ServerIndex];

            m_LDAPServerSettings = new CLdapServerSettings(tempProfile, m_AppName,m_InternationalizationDelegate);
            DialogResult Result = m_LDAPServerSettings.ShowDialog();

            if (Result == DialogResult.OK)
            {
                int index = this.m_lstboxServerNames.FindStringExact(m_LDAPServerSettings.m_ProfileName);

                if (index != -1)
                {
                    // A match on the entry's own name, ignoring case and surrounding spaces, is
                    // allowed. Only a match on another entry prompts and aborts.
                    if (!m_LDAPServerSettings.m_ProfileName.ToUpper().Trim().Equals(tempProfile.m_ProfileName.ToUpper().Trim()))
                    {
                        if (CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CServerNameList_AddExistingServerQuestion, CMessageBox.buttontype.YesNo, m_AppName, CMessageBox.iconType.Question) == DialogResult.Yes)
                        {
                            m_lstboxServerNames.SelectedIndex = index;
                            // Opens the other entry's settings dialog; this entry's changes are
                            // discarded.
                            this.m_btnEdit_Click(sender, e);
                        }
                        return;
                    }
                }

                tempProfile.m_ProfileName = m_LDAPServerSettings.m_ProfileName;
                tempProfile.m_ServerAddress = m_LDAPServerSettings.m_ServerAddress;
                tempProfile.m_PortNumber = m_LDAPServerSettings.m_PortNumber;
                tempProfile.m_AccountName = m_LDAPServerSettings.m_AccountName;
                tempProfile.m_Password = m_LDAPServerSettings.m_Password;
                tempProfile.m_UseSSL = m_LDAPServerSettings.m_UseSSL;

                // The edited profile is written back to the same slot, so the order is kept.
                m_ServerProfiles[ServerIndex] = tempProfile;

                this.OnRefreshServerNameList();
                m_lstboxServerNames.SelectedIndex = ServerIndex;
            }

            if (m_LDAPServerSettings != null)
            {
                m_LDAPServerSettings.Dispose();
                m_LDAPServerSettings = null;
            }
        }
        #endregion

        #region OnDelete()
        private void m_btnDelete_Click(object sender, System.EventArgs e)
        {
            int ServerIndex = m_lstboxServerNames.SelectedIndex;

            if (ServerIndex == -1)
            {
                return;
            }

            DialogResult Result = Components.CDialog.CMessageBox.GetInstances().showMsg(CA.Main.CConstant.GetInstance.CServerNameList_DeleteServerQuestion,CMessageBox.buttontype.YesNo,m_AppName,CMessageBox.iconType.Question);
            if (Result == DialogResult.Yes)
            {
                // RemoveAt shifts the later slots up by one, so used slots stay contiguous at the
                // front.
                m_ServerProfiles.RemoveAt(ServerIndex);

                this.OnRefreshServerNameList();

                
                m_iSelectedIndexSize--; 

                // Keeps the selection at the same position, or moves it up when the last entry was
                // deleted. Example: deleting index 4 of 5 selects 3. Deleting the only entry sets
                // SelectedIndex to -1.
                if (ServerIndex < m_lstboxServerNames.Items.Count)
                {
                    m_lstboxServerNames.SelectedIndex = ServerIndex;
                }
                else if ((ServerIndex - 1) < m_lstboxServerNames.Items.Count)
                {
                    m_lstboxServerNames.SelectedIndex = ServerIndex - 1;
                }

                // Restores the ten-slot size with a blank profile at the end.
                m_ServerProfiles.Add(new global::Ldap.LdapCommunicationsHelper.StServerProfile());
            }
        }
        # endregion

        #region OnMoveUp()
        private void m_btnMoveUp_Click(object sender, System.EventArgs e)
        {
            int ServerIndex = m_lstboxServerNames.SelectedIndex;

            // The first entry cannot move up, and nothing happens without a selection.
            if (ServerIndex == 0 || ServerIndex == -1)
            {
                return;
            }

            this.SwapServerListElements(ServerIndex,ServerIndex - 1);
            OnRefreshServerNameList();
            m_lstboxServerNames.SelectedIndex = ServerIndex - 1;
        }

        private void m_btnMoveDown_Click(object sender, System.EventArgs e)
        {
            int ServerIndex = m_lstboxServerNames.SelectedIndex;
            // The last visible entry cannot move down, so it is never swapped into a blank slot.
            if (ServerIndex == (m_lstboxServerNames.Items.Count-1) || ServerIndex == -1)
            {
                return;
            }

            this.SwapServerListElements(ServerIndex,ServerIndex + 1);
            OnRefreshServerNameList();
            m_lstboxServerNames.SelectedIndex = ServerIndex+1;
        }
        #endregion

        #region SwapServerListElements()
        private void SwapServerListElements(int index1, int index2)
        {
            // Indexes outside the ten slots are ignored.
            if (index1 < 0 || index1 > 9 || index2 < 0 || index2 > 9)
            {
                return;
            }

            global::Ldap.LdapCommunicationsHelper.StServerProfile TempProfile = (global::Ldap.LdapCommunicationsHelper.StServerProfile)m_ServerProfiles[index1];
            m_ServerProfiles[index1] = m_ServerProfiles[index2];
            m_ServerProfiles[index2] = TempProfile;
        }
        #endregion



        #region Dispose()
        /// <summary>
        /// Disposes the designer's component container before the base Form cleanup.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblServerNameList = new System.Windows.Forms.Label();
            this.m_lstboxServerNames = new System.Windows.Forms.ListBox();
            this.m_btnNew = new System.Windows.Forms.Button();
            this.m_btnEdit = new System.Windows.Forms.Button();
            this.m_btnDelete = new System.Windows.Forms.Button();
            this.m_btnMoveUp = new System.Windows.Forms.Button();
            this.m_btnMoveDown = new System.Windows.Forms.Button();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_lblServerNameList
            // 
            this.m_lblServerNameList.AutoSize = true;
            this.m_lblServerNameList.Location = new System.Drawing.Point(13, 13);
            this.m_lblServerNameList.Name = "m_lblServerNameList";
            this.m_lblServerNameList.Size = new System.Drawing.Size(108, 13);
            this.m_lblServerNameList.TabIndex = 0;
            this.m_lblServerNameList.Text = "LDAP Server Names:";
            // 
            // m_lstboxServerNames
            // 
            this.m_lstboxServerNames.FormattingEnabled = true;
            this.m_lstboxServerNames.Location = new System.Drawing.Point(16, 36);
            this.m_lstboxServerNames.Name = "m_lstboxServerNames";
            this.m_lstboxServerNames.Size = new System.Drawing.Size(187, 329);
            this.m_lstboxServerNames.TabIndex = 1;
            // 
            // m_btnNew
            // 
            this.m_btnNew.Location = new System.Drawing.Point(209, 39);
            this.m_btnNew.Name = "m_btnNew";
            this.m_btnNew.Size = new System.Drawing.Size(94, 53);
            this.m_btnNew.TabIndex = 2;
            this.m_btnNew.Text = "&New...";
            this.m_btnNew.UseVisualStyleBackColor = true;
            this.m_btnNew.Click += new System.EventHandler(this.m_btnNew_Click);
            // 
            // m_btnEdit
            // 
            this.m_btnEdit.Location = new System.Drawing.Point(209, 98);
            this.m_btnEdit.Name = "m_btnEdit";
            this.m_btnEdit.Size = new System.Drawing.Size(94, 53);
            this.m_btnEdit.TabIndex = 3;
            this.m_btnEdit.Text = "&Edit...";
            this.m_btnEdit.UseVisualStyleBackColor = true;
            this.m_btnEdit.Click += new System.EventHandler(this.m_btnEdit_Click);
            // 
            // m_btnDelete
            // 
            this.m_btnDelete.Location = new System.Drawing.Point(209, 157);
            this.m_btnDelete.Name = "m_btnDelete";
            this.m_btnDelete.Size = new System.Drawing.Size(94, 53);
            this.m_btnDelete.TabIndex = 4;
            this.m_btnDelete.Text = "&Delete";
            this.m_btnDelete.UseVisualStyleBackColor = true;
            this.m_btnDelete.Click += new System.EventHandler(this.m_btnDelete_Click);
            // 
            // m_btnMoveUp
            // 
            this.m_btnMoveUp.Location = new System.Drawing.Point(209, 216);
            this.m_btnMoveUp.Name = "m_btnMoveUp";
            this.m_btnMoveUp.Size = new System.Drawing.Size(94, 53);
            this.m_btnMoveUp.TabIndex = 5;
            this.m_btnMoveUp.Text = "Move &Up";
            this.m_btnMoveUp.UseVisualStyleBackColor = true;
            this.m_btnMoveUp.Click += new System.EventHandler(this.m_btnMoveUp_Click);
            // 
            // m_btnMoveDown
            // 
            this.m_btnMoveDown.Location = new System.Drawing.Point(210, 275);
            this.m_btnMoveDown.Name = "m_btnMoveDown";
            this.m_btnMoveDown.Size = new System.Drawing.Size(94, 53);
            this.m_btnMoveDown.TabIndex = 6;
            this.m_btnMoveDown.Text = "Move D&own";
            this.m_btnMoveDown.UseVisualStyleBackColor = true;
            this.m_btnMoveDown.Click += new System.EventHandler(this.m_btnMoveDown_Click);
            // 
            // m_btnClose
            // 
            this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnClose.Location = new System.Drawing.Point(209, 334);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(94, 31);
            this.m_btnClose.TabIndex = 7;
            this.m_btnClose.Text = "&Close";
            this.m_btnClose.UseVisualStyleBackColor = true;
            // 
            // CServerNameList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(315, 389);
            this.Controls.Add(this.m_btnClose);
            this.Controls.Add(this.m_btnMoveDown);
            this.Controls.Add(this.m_btnMoveUp);
            this.Controls.Add(this.m_btnDelete);
            this.Controls.Add(this.m_btnEdit);
            this.Controls.Add(this.m_btnNew);
            this.Controls.Add(this.m_lstboxServerNames);
            this.Controls.Add(this.m_lblServerNameList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CServerNameList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LDAP Server Name List";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CServerNameList_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// The selection is captured while the list box still exists, so the caller can read it
        /// after the dialog closes.
        /// </summary>
        private void CServerNameList_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_selectedServer = m_lstboxServerNames.SelectedIndex; 
        }

    }
}
