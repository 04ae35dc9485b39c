using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using CA.Common;
using CA.Contact_List;
using CA.DataAccess;
using CA.DataBase;
using CA.Main;
using Components.CCustomItems;
using Components.CDialog;
using Components.CForm;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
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
            InitPBXSystemAlarm();
            InitLogonSecurity();
            InitMacro();
            InitNetworkServer();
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
            InitLanguagePBXSystemAlarm();
            InitLanguageLogonSecurity();
            InitLanguageMacro();
            InitLanguageNetworkServer();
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
            btn_ChangePwd.Enabled = false;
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

        /// <summary>
        /// The reply to the password change of the Logon and Security page. CMain has already
        /// saved an accepted password and shown that it changed; the page clears its boxes. A
        /// refused change is shown here.
        /// </summary>
        public void Response_ChangePasswordResult(CDataStrucPBXControl.ChangeLoginPassword result)
        {
            btn_ChangePwd.Enabled = m_bIsLANConnected;
            if (result != null && result.reqResult == CDataStrucMain.RequestCommonResult.None)
            {
                txt_CurrentPwd.Clear();
                txt_NewPwd.Clear();
                txt_VerifyPwd.Clear();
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
            if (!SaveMacro())
            {
                return false;
            }
            SaveKeyMapping();
            SavePBXSystemAlarm();
            SaveLogonSecurity();
            SaveNetworkServer();
            SaveKeywordMapping();
            return true;
        }

        private bool IsOptionChanged()
        {
            return IsKeyMappingChanged() ||
                   (myContact != null && m_bIsLANConnected && myContact.IsFeildChange()) ||
                   IsPBXSystemAlarmChanged() || IsLogonSecurityChanged() || IsMacroChanged() || IsNetworkServerChanged() ||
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

        #region PBX System Alarm

        /// <summary>
        /// A local alarm of the phone system is mailed to this address with this title while the
        /// box is ticked (CMain.LocalAlarmEvent_Event reads them from the option row).
        /// </summary>
        private void InitPBXSystemAlarm()
        {
            DataRow option = CDataBuffer.dtblOption.Rows[0];
            bool bAlarm;
            bool.TryParse(option["PBX_Chkbox"].ToString(), out bAlarm);
            chk_PBXSysAlarm.Checked = bAlarm;
            txt_EmailAddress.Text = option["PBX_Email"].ToString();
            txt_EmailTitle.Text = option["PBX_MailTitle"].ToString();
            chk_PBXSysAlarm_CheckedChanged(chk_PBXSysAlarm, EventArgs.Empty);
        }

        private void InitLanguagePBXSystemAlarm()
        {
            tp_PBXSystemAlarm.Text = CConstant.GetInstance.OP_PBXSYSTEMALARM;
            chk_PBXSysAlarm.Text = CConstant.GetInstance.CH_PBXSYSALARM;
            lbl_EmailAddress.Text = CConstant.GetInstance.LB_EMAILADDRESS;
            lbl_EmailTitle.Text = CConstant.GetInstance.LB_EMAILTITLE;
            gb_AlarmNotes.Text = CConstant.GetInstance.GB_NOTESTITLE;
            lbl_AlarmNotes.Text = CConstant.GetInstance.LB_SYSTEMALARMNOTES;
        }

        private void chk_PBXSysAlarm_CheckedChanged(object sender, EventArgs e)
        {
            txt_EmailAddress.Enabled = chk_PBXSysAlarm.Checked;
            txt_EmailTitle.Enabled = chk_PBXSysAlarm.Checked;
        }

        private bool IsPBXSystemAlarmChanged()
        {
            DataRow option = CDataBuffer.dtblOption.Rows[0];
            bool bAlarm;
            bool.TryParse(option["PBX_Chkbox"].ToString(), out bAlarm);
            return chk_PBXSysAlarm.Checked != bAlarm ||
                   txt_EmailAddress.Text != option["PBX_Email"].ToString() ||
                   txt_EmailTitle.Text != option["PBX_MailTitle"].ToString();
        }

        private void SavePBXSystemAlarm()
        {
            if (!IsPBXSystemAlarmChanged() || !CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
            {
                return;
            }
            CWrapManager.Set("PBX_Chkbox", chk_PBXSysAlarm.Checked);
            CWrapManager.Set("PBX_Email", txt_EmailAddress.Text);
            CWrapManager.Set("PBX_MailTitle", txt_EmailTitle.Text);
            // The save loads CDataBuffer.dtblOption again, where the alarm reads them.
            CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_option);
        }

        #endregion

        #region Logon and Security

        /// <summary>
        /// The automatic login is the login panel's box: each login writes that box back, so OK
        /// sets it too (CMain passes Auto_Login on to the panel after the dialog closed). The
        /// automatic minimise works only together with the automatic login.
        /// </summary>
        private void InitLogonSecurity()
        {
            bool bAutoMin;
            bool.TryParse(CDataBuffer.dtblOption.Rows[0]["AutoMin"].ToString(), out bAutoMin);
            chk_AutoLogin.Checked = CDataBuffer.dtblAppInfo.Rows[0]["Auto_Login"].ToString() == "1";
            chk_AutoMinAfterLogin.Checked = bAutoMin;
            chk_AutoLogin_CheckedChanged(chk_AutoLogin, EventArgs.Empty);
        }

        private void InitLanguageLogonSecurity()
        {
            tp_LogonSecurity.Text = CConstant.GetInstance.OP_LOGONSECURITY;
            chk_AutoLogin.Text = CConstant.GetInstance.CH_AUTOLOGIN;
            chk_AutoMinAfterLogin.Text = CConstant.GetInstance.CH_AUTOMINAFTERLOGIN;
            lbl_CurrentPwd.Text = CConstant.GetInstance.LB_CURRENTPWD;
            lbl_NewPwd.Text = CConstant.GetInstance.LB_NEWPWD;
            lbl_VerifyPwd.Text = CConstant.GetInstance.LB_VERIFYPWD;
            btn_ChangePwd.Text = CConstant.GetInstance.BT_CHANGEPWD;
        }

        private void chk_AutoLogin_CheckedChanged(object sender, EventArgs e)
        {
            chk_AutoMinAfterLogin.Enabled = chk_AutoLogin.Checked;
        }

        /// <summary>
        /// Checks the new password as the forced password entry does and sends the change; the
        /// reply comes back through Response_ChangePasswordResult.
        /// </summary>
        private void btn_ChangePwd_Click(object sender, EventArgs e)
        {
            string strNewPassword = txt_NewPwd.Text;
            string strErrMsg = null;

            if (strNewPassword.Length == 0)
            {
                strErrMsg = CConstant.GetInstance.ErrMsg_EmptyForcedNewPass;
            }
            else if (txt_VerifyPwd.Text.Length == 0)
            {
                strErrMsg = CConstant.GetInstance.ErrMsg_EmptyForcedVerifyPass;
            }
            else if (strNewPassword != txt_VerifyPwd.Text)
            {
                strErrMsg = CConstant.GetInstance.MBX_PASSWORDMISMATCH;
            }
            else if (!new global::LoginValidation().IsValidPassword(strNewPassword, CA.Login.CLogin.REGEXP_LOGINPASSWORD))
            {
                strErrMsg = CConstant.GetInstance.ErrMsg_InvalidPassword;
            }
            else if (CDataBuffer.strSubKey == 1 && !CA.Login.ComplexityPassword.GetInstance.IsComplexPassword(strNewPassword, CDataBuffer.strExt))
            {
                strErrMsg = CConstant.GetInstance.MBX_PASSWORDCOMPLEXITY;
            }

            if (strErrMsg != null)
            {
                CMessageBox.GetInstances().showMsg(strErrMsg, CMessageBox.buttontype.OK, CConstant.GetInstance.OP_LOGONSECURITY, CMessageBox.iconType.Error);
                return;
            }

            CDataBuffer.strNewPwd = strNewPassword;
            if (!CClientEngineClientIF.ChangeLoginPassword(CDataBuffer.strExt, txt_CurrentPwd.Text, strNewPassword))
            {
                CErrorLog.writeError("[COption] ChangeLoginPassword request fail");
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OK, CConstant.GetInstance.OP_LOGONSECURITY, CMessageBox.iconType.Error);
                return;
            }
            // The page waits for the reply of the phone system.
            btn_ChangePwd.Enabled = false;
        }

        private bool IsLogonSecurityChanged()
        {
            bool bAutoMin;
            bool.TryParse(CDataBuffer.dtblOption.Rows[0]["AutoMin"].ToString(), out bAutoMin);
            return chk_AutoLogin.Checked != (CDataBuffer.dtblAppInfo.Rows[0]["Auto_Login"].ToString() == "1") ||
                   chk_AutoMinAfterLogin.Checked != bAutoMin;
        }

        private void SaveLogonSecurity()
        {
            if (!IsLogonSecurityChanged())
            {
                return;
            }
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                CWrapManager.Set("Auto_Login", chk_AutoLogin.Checked ? 1 : 0);
                CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_appInfo);
            }
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
            {
                CWrapManager.Set("AutoMin", chk_AutoMinAfterLogin.Checked);
                CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_option);
            }
        }

        #endregion

        #region Macro / CRM

        /// <summary>
        /// The call information file (format and folder) that the call control keeps up to date,
        /// and the third party CRM link. A changed file setting is applied by the owner after the
        /// dialog closed (bIsMacroChanged).
        /// </summary>
        private void InitMacro()
        {
            DataRow option = CDataBuffer.dtblOption.Rows[0];
            bool bEnable;
            bool bILink;
            bool.TryParse(option["bMacroEnable"].ToString(), out bEnable);
            bool.TryParse(option["iLink"].ToString(), out bILink);
            chk_MacroEnable.Checked = bEnable;
            cmb_MacroFormat.SelectedIndex = (option["iMacroWriteType"] != DBNull.Value) ? (int)option["iMacroWriteType"] : (int)CA.CRM.writeMode.CSV;
            txt_MacroPath.Text = option["strMacroPath"].ToString();
            rdo_ILinkEnable.Checked = bILink;
            rdo_ILinkDisable.Checked = !bILink;
            chk_MacroEnable_CheckedChanged(chk_MacroEnable, EventArgs.Empty);
        }

        private void InitLanguageMacro()
        {
            tp_Macro.Text = CConstant.GetInstance.OP_MACRO;
            gb_CallInfoFile.Text = CConstant.GetInstance.CRM_CALLINFORMATIONFILE;
            chk_MacroEnable.Text = CConstant.GetInstance.CRM_CHK_ENABLE;
            lbl_MacroFormat.Text = CConstant.GetInstance.CRM_LBL_SELFORMAT;
            lbl_MacroFolder.Text = CConstant.GetInstance.CRM_LBL_SELFOLDER;
            btn_MacroBrowse.Text = CConstant.GetInstance.CRM_BTN_BROWSE;
            gb_ILink.Text = CConstant.GetInstance.GB_ILINK;
            rdo_ILinkEnable.Text = CConstant.GetInstance.OP_ENABLE;
            rdo_ILinkDisable.Text = CConstant.GetInstance.OP_DISABLE;
        }

        private void chk_MacroEnable_CheckedChanged(object sender, EventArgs e)
        {
            cmb_MacroFormat.Enabled = chk_MacroEnable.Checked;
            txt_MacroPath.Enabled = chk_MacroEnable.Checked;
            btn_MacroBrowse.Enabled = chk_MacroEnable.Checked;
        }

        private void btn_MacroBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderDialog = new FolderBrowserDialog())
            {
                folderDialog.SelectedPath = txt_MacroPath.Text;
                if (folderDialog.ShowDialog(this) == DialogResult.OK)
                {
                    txt_MacroPath.Text = folderDialog.SelectedPath;
                }
            }
        }

        private bool IsCallInfoFileChanged()
        {
            DataRow option = CDataBuffer.dtblOption.Rows[0];
            bool bEnable;
            bool.TryParse(option["bMacroEnable"].ToString(), out bEnable);
            int iWriteType = (option["iMacroWriteType"] != DBNull.Value) ? (int)option["iMacroWriteType"] : (int)CA.CRM.writeMode.CSV;
            return chk_MacroEnable.Checked != bEnable ||
                   cmb_MacroFormat.SelectedIndex != iWriteType ||
                   txt_MacroPath.Text != option["strMacroPath"].ToString();
        }

        private bool IsMacroChanged()
        {
            bool bILink;
            bool.TryParse(CDataBuffer.dtblOption.Rows[0]["iLink"].ToString(), out bILink);
            return IsCallInfoFileChanged() || rdo_ILinkEnable.Checked != bILink;
        }

        /// <summary>
        /// The folder of a switched-on call information file must be there and writable; false
        /// (with the page shown) when it is not.
        /// </summary>
        private bool SaveMacro()
        {
            if (!IsMacroChanged())
            {
                return true;
            }

            if (chk_MacroEnable.Checked)
            {
                string strErrMsg = null;
                string strPath = txt_MacroPath.Text;
                try
                {
                    if (strPath.Length == 0)
                    {
                        strErrMsg = CConstant.GetInstance.CRM_MBX_PATH_EMPTY;
                    }
                    else if (!Directory.Exists(strPath))
                    {
                        strErrMsg = CConstant.GetInstance.CRM_MBX_PATH_INVALID;
                    }
                    else
                    {
                        File.Create(Path.Combine(strPath, Path.GetRandomFileName()), 1, FileOptions.DeleteOnClose).Close();
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    strErrMsg = CConstant.GetInstance.CRM_MBX_PATH_ACCESSDENIED;
                }
                catch (Exception)
                {
                    strErrMsg = CConstant.GetInstance.CRM_MBX_PATH_INVALID;
                }
                if (strErrMsg != null)
                {
                    tc_Option.SelectedTab = tp_Macro;
                    CMessageBox.GetInstances().showMsg(strErrMsg, CMessageBox.buttontype.OK, CConstant.GetInstance.OP_MACRO, CMessageBox.iconType.Error);
                    return false;
                }
            }

            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
            {
                CDataBuffer.bIsMacroChanged = IsCallInfoFileChanged();
                CWrapManager.Set("bMacroEnable", chk_MacroEnable.Checked);
                CWrapManager.Set("iMacroWriteType", cmb_MacroFormat.SelectedIndex);
                CWrapManager.Set("strMacroPath", txt_MacroPath.Text);
                CWrapManager.Set("iLink", rdo_ILinkEnable.Checked);
                CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_option);
            }
            return true;
        }

        #endregion

        #region Network Server

        /// <summary>
        /// One row a server of the network other than the own one: its connect tick, name and
        /// status. A changed tick takes effect at the next network login: the list keeps it
        /// (ServerBooleanUpdate), and the logout of the network servers stores it.
        /// </summary>
        private void InitNetworkServer()
        {
            if (!CDataBuffer.boIsUseNetwork || CDataBuffer.g_lstOtherCAServersInfoList == null || CDataBuffer.g_lstOtherCAServersInfoList.Count == 0)
            {
                tc_Option.TabPages.Remove(tp_NetworkServer);
                return;
            }

            foreach (CDataStrucServerInfor.OtherCAServersInfo server in CDataBuffer.g_lstOtherCAServersInfoList)
            {
                if (server.AscId == CDataBuffer.OwnServerAscId)
                {
                    continue;
                }
                CNetworkServerInfo info = new CNetworkServerInfo(server.bIsChkboxChecked, server.CAServerName, NetworkServerStatus(server.AscId), server.AscId);
                int index = dgv_NetworkServer.Rows.Add(info.Connect, info.PBXName, info.Status);
                dgv_NetworkServer.Rows[index].Tag = info;
            }

            clsNetworkOperationData.m_singleton.updateOptionNetworkServer += NetworkServer_StatusUpdated;
            this.FormClosed += delegate { clsNetworkOperationData.m_singleton.updateOptionNetworkServer -= NetworkServer_StatusUpdated; };
        }

        private void InitLanguageNetworkServer()
        {
            tp_NetworkServer.Text = CConstant.GetInstance.OP_NETWORKSERVER;
            gb_NetworkServerInfo.Text = CConstant.GetInstance.GB_NETWORKSERVERINFO;
            col_PBXName.HeaderText = CConstant.GetInstance.LB_NETWORKPBXNAME;
            col_Status.HeaderText = CConstant.GetInstance.LB_CURRENTSTATUS;
            gb_NetworkNote.Text = CConstant.GetInstance.OP_NOTE;
            lbl_NetworkNote.Text = CConstant.GetInstance.OP_NETWORKNOTE;
            foreach (DataGridViewRow row in dgv_NetworkServer.Rows)
            {
                CNetworkServerInfo info = (CNetworkServerInfo)row.Tag;
                info.Status = NetworkServerStatus(info.PBXAssocId);
                row.Cells[col_Status.Index].Value = info.Status;
            }
        }

        private static string NetworkServerStatus(int ascId)
        {
            return clsNetworkOperationData.m_singleton.bIsServerConnected(ascId) ? CConstant.GetInstance.OP_CONNECTED : CConstant.GetInstance.OP_DISCONNECTED;
        }

        /// <summary>
        /// A network server was logged in or out.
        /// </summary>
        private void NetworkServer_StatusUpdated(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(NetworkServer_StatusUpdated), sender, e);
                return;
            }
            InitLanguageNetworkServer();
        }

        private bool IsNetworkServerChanged()
        {
            dgv_NetworkServer.EndEdit();
            foreach (DataGridViewRow row in dgv_NetworkServer.Rows)
            {
                if ((bool)row.Cells[col_Connect.Index].Value != ((CNetworkServerInfo)row.Tag).Connect)
                {
                    return true;
                }
            }
            return false;
        }

        private void SaveNetworkServer()
        {
            if (!IsNetworkServerChanged())
            {
                return;
            }
            foreach (DataGridViewRow row in dgv_NetworkServer.Rows)
            {
                CNetworkServerInfo info = (CNetworkServerInfo)row.Tag;
                info.Connect = (bool)row.Cells[col_Connect.Index].Value;
                clsNetworkOperationData.m_singleton.ServerBooleanUpdate(info.PBXAssocId, info.Connect);
            }
            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MXBMSG_ChangeReflectInNextLogin, CMessageBox.buttontype.OK, CConstant.GetInstance.OP_NETWORKSERVER, CMessageBox.iconType.Information);
        }

        #endregion
    }
}
