using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CA.Common;
using CA.Contact_List;
using CA.DataBase;
using CA.Main;
using Components.CCustomItems;
using Components.CDialog;
using Components.CForm;
using GlobalData.DataStructure;
using LoggerIF;

namespace CA.Options
{
    /// <summary>
    /// The Options dialog: the user's own contact on the CA server (server mode), the key
    /// assignments, the centralized voice mail and the MS Exchange keyword mapping (server mode).
    /// Nothing is saved before OK, except the centralized voice mail, which its own dialog saves.
    /// </summary>
    public partial class COption : CABaseForm
    {
        /// <summary>
        /// Name of the key assignment that CScreen registers as the system-wide hot key.
        /// </summary>
        private const string GLOBAL_KEYNAME = "Copy & Call <Global Key>";

        /// <summary>
        /// Raised after the options changed the program's language. This dialog has no language
        /// page, so it does not raise it.
        /// </summary>
        public static event EventHandler LanguageUpdated;

        /// <summary>
        /// Raised with true while the key box of the key assign dialog has focus, and with false
        /// when it loses it, so the owner can free the hot key meanwhile.
        /// </summary>
        public event EventHandler<EventArgs<bool>> keyAssign_AssignKeyFocusEvent;

        /// <summary>
        /// Raised after OK saved a new key for the global key, so the owner registers it again.
        /// </summary>
        public event EventHandler saveGlobalKey;

        /// <summary>
        /// True while a close by the user asks whether to save the changes first. The owner sets
        /// it false before closing the dialog itself; the changes are then dropped.
        /// </summary>
        public bool bClose = true;

        /// <summary>
        /// The local settings the dialog leaves in force. This dialog edits none of them, so they
        /// are the current ones (search or dial box first).
        /// </summary>
        public CEnum.CALocalSetting v_localSetting;

        private CContactList myContact;
        private CKeyAssign keyAssign;
        private CCentralizedVMSetting centralizedVMSetting;

        /// <summary>
        /// Copies of the key assignments, edited by the key assign dialog and written back on OK.
        /// </summary>
        private List<clsKeyMapping> m_lstKeyMapping = new List<clsKeyMapping>();

        private bool m_bIsLANConnected = true;
        private bool m_bIsShown = false;
        private string m_strImageErrorMsg = string.Empty;

        public COption()
        {
            InitializeComponent();
            InitLanguage();

            v_localSetting.iSearchFormat = CDataBuffer.iSearchDial;

            InitMyContact();
            InitKeyMapping();
            InitCentralizedVM();
            InitKeywordMapping();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.FRM_OPTIONS;
            tp_MyContact.Text = CConstant.GetInstance.OP_MYCONTACT;
            tp_KeyMapping.Text = CConstant.GetInstance.OP_KEYMAPPINGS;
            tp_VoiceMail.Text = CConstant.GetInstance.OP_VOICEMAIL;
            tp_MSExchange.Text = CConstant.GetInstance.OP_MSEXCHANGE;
            col_KeyName.HeaderText = CConstant.GetInstance.DG_KEYNAME;
            col_AssignKey.HeaderText = CConstant.GetInstance.DG_ASSIGNKEY;
            btn_KeyEdit.Text = CConstant.GetInstance.FLD_EDIT;
            gb_CentralizedVM.Text = CConstant.GetInstance.VM_CENTRALIZEDVMSETTING;
            col_PBXCode.HeaderText = CConstant.GetInstance.VM_PBXCODE;
            col_ExtensionNo.HeaderText = CConstant.GetInstance.VM_EXTENSIONNUMBER;
            col_VMName.HeaderText = CConstant.GetInstance.VM_NAME;
            col_IPAddress.HeaderText = CConstant.GetInstance.VM_IPADDRESS;
            btn_VMEdit.Text = CConstant.GetInstance.VM_EDIT;
            btn_KeywordNew.Text = CConstant.GetInstance.LBL_NEW;
            btn_KeywordEdit.Text = CConstant.GetInstance.FLD_EDIT;
            btn_KeywordDelete.Text = CConstant.GetInstance.MBX_DELETE;
            btn_KeywordMoveUp.Text = CConstant.GetInstance.FLD_MOVEUP;
            btn_KeywordMoveDown.Text = CConstant.GetInstance.LBL_MOVEDOWN;
            btn_OK.Text = CConstant.GetInstance.BT_OK;
            btn_Cancel.Text = CConstant.GetInstance.BT_CANCEL;
        }

        #region Called by the owner

        /// <summary>
        /// The network is down: the pages that talk to the CA server can no longer be changed.
        /// </summary>
        public void LANDisconnectedEvent()
        {
            m_bIsLANConnected = false;
            if (myContact != null)
            {
                myContact.greyOutMyContact();
            }
            flp_KeywordButtons.Enabled = false;
        }

        /// <summary>
        /// Closes the dialogs opened from the options pages, before the owner closes this one.
        /// </summary>
        public void CloseSubOptions()
        {
            List<Form> lstSubOptions = new List<Form>();
            foreach (Form form in Application.OpenForms)
            {
                if (form is CKeyAssign || form is CCentralizedVMSetting || form is CKeywordMappingSetting)
                {
                    lstSubOptions.Add(form);
                }
            }
            foreach (Form form in lstSubOptions)
            {
                form.Close();
            }
        }

        public void Response_ChangePasswordResult(ClientEngine.DataStructure.CDataStrucPBXControl.ChangeLoginPassword result)
        {
            if (result != null && result.reqResult != ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.Fail)
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_PASSWORDCHANGED, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
            }
            else
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_PASSWORDFAILED, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Warning);
            }
        }

        #endregion

        #region My Contact

        /// <summary>
        /// The user's own contact is the CA server's profile, so the page exists only in server
        /// mode once the profile came back. The contact editor's tabs are shown on the page; the
        /// editor itself is never shown.
        /// </summary>
        private void InitMyContact()
        {
            if (!CDataBuffer.boIsServerMode || CDataBuffer.g_CaServerUserProfile == null)
            {
                tc_Option.TabPages.Remove(tp_MyContact);
                return;
            }

            myContact = new CContactList(0, ContactListMode.OptionContact);
            myContact.IsOpenFromParentPage = true;
            myContact.GetIsParentPageShown = delegate() { return m_bIsShown; };
            myContact.ShowInvalidImageErrorOnFormShown = delegate(string errorMsg) { m_strImageErrorMsg = errorMsg; };
            myContact.ResponseSetUserProfileEventReturn(CDataBuffer.g_CaServerUserProfile);

            TabControl tcMyContact = myContact.contactList;
            tcMyContact.Dock = DockStyle.Fill;
            tp_MyContact.Controls.Add(tcMyContact);
        }

        /// <summary>
        /// Checks the edited contact and sends it to the CA server. False when a field is not
        /// valid; the page then shows that field.
        /// </summary>
        private bool SaveMyContact()
        {
            if (myContact == null || !m_bIsLANConnected || !myContact.IsFeildChange())
            {
                return true;
            }

            myContact.blMyContactCheckingOk = true;
            myContact.InitValidateFieldTextColor();
            if (!myContact.IsAllInputFieldByteValid())
            {
                tc_Option.SelectedTab = tp_MyContact;
                myContact.SetInvalidFieldFocus();
                return false;
            }
            if (!(myContact.isContactNameValid() && myContact.isEmailValid() && myContact.isImageFileValid() && myContact.isRingFileValid()))
            {
                tc_Option.SelectedTab = tp_MyContact;
                return false;
            }
            myContact.updateDatabase();
            return true;
        }

        #endregion

        #region Key Mappings

        private void InitKeyMapping()
        {
            m_lstKeyMapping.Clear();
            dgv_KeyMapping.Rows.Clear();
            AddKeyMappings(CDataBuffer.KeyMappingData.GetKeyMappingV1());
            AddKeyMappings(CDataBuffer.KeyMappingData.GetKeyMappingV2());
        }

        private void AddKeyMappings(clsKeyMappings keyMappings)
        {
            foreach (clsKeyMapping keyMapping in keyMappings)
            {
                clsKeyMapping copy = new clsKeyMapping();
                copy.ID = keyMapping.ID;
                copy.KeyName = keyMapping.KeyName.Trim();
                copy.AssignKey = keyMapping.AssignKey.Trim();
                copy.KeyID = keyMapping.KeyID.Trim();
                m_lstKeyMapping.Add(copy);

                int index = dgv_KeyMapping.Rows.Add(copy.ID, copy.KeyName, copy.AssignKey, copy.KeyID);
                dgv_KeyMapping.Rows[index].Tag = copy;
            }
        }

        private void dgv_KeyMapping_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                OpenKeyAssign();
            }
        }

        private void btn_KeyEdit_Click(object sender, EventArgs e)
        {
            OpenKeyAssign();
        }

        /// <summary>
        /// Opens the key assign dialog on the selected assignment. It reports OK and Delete by
        /// events and is closed here once the change is taken.
        /// </summary>
        private void OpenKeyAssign()
        {
            if (dgv_KeyMapping.SelectedRows.Count == 0)
            {
                return;
            }

            keyAssign = new CKeyAssign(dgv_KeyMapping.SelectedRows);
            keyAssign.AssignKeyFocus += keyAssign_AssignKeyFocus;
            keyAssign.setOkParam += keyAssign_setOkParam;
            keyAssign.setDeleteParam += keyAssign_setDeleteParam;
            keyAssign.ShowDialog(this);
            keyAssign.Dispose();
            keyAssign = null;
        }

        private void keyAssign_AssignKeyFocus(object sender, EventArgs<bool> e)
        {
            if (keyAssign_AssignKeyFocusEvent != null)
            {
                keyAssign_AssignKeyFocusEvent(this, e);
            }
        }

        /// <summary>
        /// A key that another assignment already has is refused with that assignment's name.
        /// </summary>
        private void keyAssign_setOkParam(object sender, EventArgs e)
        {
            DataGridViewRow row = dgv_KeyMapping.SelectedRows[0];
            clsKeyMapping edited = (clsKeyMapping)row.Tag;
            string strKeyID = keyAssign.strKeyID.Trim();

            foreach (clsKeyMapping other in m_lstKeyMapping)
            {
                if (other != edited && other.KeyID.Length > 0 && other.KeyID == strKeyID)
                {
                    keyAssign.CheckSameKeyMap(other.KeyName);
                    return;
                }
            }

            SetKeyMapping(row, keyAssign.strKeyMap.Trim(), strKeyID);
            keyAssign.Close();
        }

        private void keyAssign_setDeleteParam(object sender, EventArgs e)
        {
            SetKeyMapping(dgv_KeyMapping.SelectedRows[0], string.Empty, string.Empty);
            keyAssign.Close();
        }

        private void SetKeyMapping(DataGridViewRow row, string strAssignKey, string strKeyID)
        {
            clsKeyMapping edited = (clsKeyMapping)row.Tag;
            edited.AssignKey = strAssignKey;
            edited.KeyID = strKeyID;
            edited.IsChanged = true;
            row.Cells[col_AssignKey.Index].Value = strAssignKey;
            row.Cells[col_KeyID.Index].Value = strKeyID;
        }

        private bool IsKeyMappingChanged()
        {
            return m_lstKeyMapping.Exists(m => m.IsChanged);
        }

        /// <summary>
        /// Writes the changed assignments into the program's key mappings and the user database.
        /// </summary>
        private void SaveKeyMapping()
        {
            if (!IsKeyMappingChanged())
            {
                return;
            }

            bool bGlobalKeyChanged = false;
            foreach (clsKeyMapping edited in m_lstKeyMapping)
            {
                if (!edited.IsChanged)
                {
                    continue;
                }
                clsKeyMapping original = CDataBuffer.KeyMappingData.GetKeyMappingV1().Find(m => m.KeyName.Trim() == edited.KeyName) ??
                                         CDataBuffer.KeyMappingData.GetKeyMappingV2().Find(m => m.KeyName.Trim() == edited.KeyName);
                if (original != null)
                {
                    original.AssignKey = edited.AssignKey;
                    original.KeyID = edited.KeyID;
                    original.IsChanged = true;
                }
                if (edited.KeyName == GLOBAL_KEYNAME)
                {
                    bGlobalKeyChanged = true;
                }
                edited.IsChanged = false;
            }

            if (!CWrapManager.UpdateKeyMapping())
            {
                CErrorLog.writeError("[COption - SaveKeyMapping] The key mappings were not saved.");
            }

            if (bGlobalKeyChanged && saveGlobalKey != null)
            {
                saveGlobalKey(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Centralized VM

        private void InitCentralizedVM()
        {
            dgv_CentralizedVM.DataSource = CDataBuffer.dtblCentralizedVM;
        }

        /// <summary>
        /// The setting dialog saves by itself; the page shows what it left.
        /// </summary>
        private void btn_VMEdit_Click(object sender, EventArgs e)
        {
            centralizedVMSetting = new CCentralizedVMSetting();
            centralizedVMSetting.ShowDialog(this);
            centralizedVMSetting.Dispose();
            centralizedVMSetting = null;
            InitCentralizedVM();
        }

        #endregion

        #region MS Exchange keyword mapping

        /// <summary>
        /// The keyword mapping is kept on the CA server, so the page exists only in server mode,
        /// and not in basic mode, where the download skips the keyword list.
        /// </summary>
        private void InitKeywordMapping()
        {
            if (!CDataBuffer.boIsServerMode || CDataBuffer.CurrentCAMode == CEnum.CAMode.basic)
            {
                tc_Option.TabPages.Remove(tp_MSExchange);
                return;
            }
            BindKeywordMapping();
        }

        /// <summary>
        /// The grid makes its columns from the table again when the window is shown, so only the
        /// keyword and the function name are made visible each time a binding completes.
        /// </summary>
        private void BindKeywordMapping()
        {
            dgv_Keyword.DataBindingComplete += delegate
            {
                foreach (DataGridViewColumn column in dgv_Keyword.Columns)
                {
                    column.Visible = (column.Name == "Schedule Keyword" || column.Name == "Function Name");
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                if (dgv_Keyword.Columns.Contains("Schedule Keyword"))
                {
                    dgv_Keyword.Columns["Schedule Keyword"].HeaderText = CConstant.GetInstance.OP_SCHEDULEKEYWORD;
                    dgv_Keyword.Columns["Function Name"].HeaderText = CConstant.GetInstance.OP_FUNCTIONLISTNAME;
                }
            };
            dgv_Keyword.DataSource = MsExchangeKeywordFunctionList.dtblExchangeScheduleList;
        }

        private void btn_Keyword_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dgv_Keyword.CurrentRow;
            int index = (row == null) ? -1 : row.Index;
            int count = dgv_Keyword.Rows.Count;

            if (sender == btn_KeywordNew)
            {
                if (count < MsExchangeKeywordFunctionList.MAXKEYWORDMAPPING)
                {
                    MsExchangeKeywordFunctionList.GetInstance().Operation_Click(CEnum.ButtonClickType.New, null);
                    index = dgv_Keyword.Rows.Count - 1;
                }
            }
            else if (row == null)
            {
                return;
            }
            else if (sender == btn_KeywordEdit)
            {
                MsExchangeKeywordFunctionList.GetInstance().Operation_Click(CEnum.ButtonClickType.Edit, row);
            }
            else if (sender == btn_KeywordDelete)
            {
                MsExchangeKeywordFunctionList.GetInstance().Operation_Click(CEnum.ButtonClickType.Delete, row);
                index = Math.Min(index, dgv_Keyword.Rows.Count - 1);
            }
            else if (sender == btn_KeywordMoveUp && index > 0)
            {
                if (MsExchangeKeywordFunctionList.GetInstance().Operation_Click(CEnum.ButtonClickType.MoveUp, row))
                {
                    index--;
                }
            }
            else if (sender == btn_KeywordMoveDown && index < count - 1)
            {
                if (MsExchangeKeywordFunctionList.GetInstance().Operation_Click(CEnum.ButtonClickType.MoveDown, row))
                {
                    index++;
                }
            }

            if (index >= 0 && index < dgv_Keyword.Rows.Count)
            {
                dgv_Keyword.CurrentCell = dgv_Keyword.Rows[index].Cells["Schedule Keyword"];
            }
        }

        /// <summary>
        /// Sends the keyword mapping to the CA server when it changed.
        /// </summary>
        private void SaveKeywordMapping()
        {
            if (tc_Option.TabPages.Contains(tp_MSExchange) && m_bIsLANConnected &&
                MsExchangeKeywordFunctionList.GetInstance().BIsKeyMappingChanged())
            {
                MsExchangeKeywordFunctionList.GetInstance().SaveMsExchangeKeyMapping();
            }
        }

        #endregion

        #region OK / Cancel

        private void btn_OK_Click(object sender, EventArgs e)
        {
            if (SaveOptions())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Saves every page; false when the own contact has a field that is not valid.
        /// </summary>
        private bool SaveOptions()
        {
            if (!SaveMyContact())
            {
                return false;
            }
            SaveKeyMapping();
            SaveKeywordMapping();
            return true;
        }

        private bool IsOptionChanged()
        {
            return IsKeyMappingChanged() ||
                   (myContact != null && m_bIsLANConnected && myContact.IsFeildChange()) ||
                   (tc_Option.TabPages.Contains(tp_MSExchange) && MsExchangeKeywordFunctionList.GetInstance().BIsKeyMappingChanged());
        }

        /// <summary>
        /// A close without OK asks whether to save the changes, unless the owner closes the
        /// dialog. Changes not saved are dropped.
        /// </summary>
        private void COption_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK && bClose && IsOptionChanged())
            {
                DialogResult dlgResult = CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SAVESETTINGS, CMessageBox.buttontype.YesNo, CConstant.GetInstance.FRM_OPTIONS, CMessageBox.iconType.Question);
                if (dlgResult == DialogResult.Yes)
                {
                    if (!SaveOptions())
                    {
                        e.Cancel = true;
                        return;
                    }
                    this.DialogResult = DialogResult.OK;
                }
            }

            if (this.DialogResult != DialogResult.OK && tc_Option.TabPages.Contains(tp_MSExchange))
            {
                MsExchangeKeywordFunctionList.GetInstance().rollBackDataTable();
            }
        }

        /// <summary>
        /// An image error of the own contact found while the dialog was hidden is shown now.
        /// </summary>
        private void COption_Shown(object sender, EventArgs e)
        {
            m_bIsShown = true;
            if (!string.IsNullOrEmpty(m_strImageErrorMsg))
            {
                CMessageBox.GetInstances().showMsg(m_strImageErrorMsg);
                m_strImageErrorMsg = string.Empty;
            }
        }

        #endregion
    }
}
