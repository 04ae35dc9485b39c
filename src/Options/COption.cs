using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CA.CallControl;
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
using ClientEngine.Controller;
using LoggerIF;

namespace CA.Options
{
    /// <summary>
    /// The Options dialog, one page for each of CEnum.CAOptions: display, the user's own contact
    /// on the CA server (server mode), preferences, the key assignments, sounds, voice mail (with
    /// the centralized voice mail), dial modification, the MS Exchange keyword mapping (server
    /// mode), Outlook integration and about. Each page reads its settings when the dialog opens
    /// and OK stores them where the program reads them; nothing is saved before OK, except the
    /// centralized voice mail, which its own dialog saves, and the folders the Browse buttons
    /// remember.
    /// </summary>
    public partial class COption : CABaseForm
    {
        /// <summary>
        /// Name of the key assignment that CScreen registers as the system-wide hot key.
        /// </summary>
        private const string GLOBAL_KEYNAME = "Copy & Call <Global Key>";

        /// <summary>
        /// Raised after OK changed the program's language (Display page), once the program's
        /// texts are in the new language.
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
        /// The local settings as the dialog opened: iSearchFormat is the search/dial format then
        /// in force, which the owner compares with the stored one (CDataBuffer.iSearchDial) after
        /// the dialog closed to lay the main window out again.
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

            InitDisplay();
            InitMyContact();
            InitPreference();
            InitKeyMapping();
            InitSounds();
            InitCentralizedVM();
            InitVoiceMail();
            InitDialModification();
            InitPBXSystemAlarm();
            InitLogonSecurity();
            InitMacro();
            InitNetworkServer();
            InitKeywordMapping();
            InitOutlookIntegration();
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
            InitDisplayLanguage();
            InitPreferenceLanguage();
            InitSoundsLanguage();
            InitVoiceMailLanguage();
            InitDialModificationLanguage();
            InitOutlookIntegrationLanguage();
            InitAboutLanguage();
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

        #region Stored settings of the pages

        /// <summary>
        /// The option row (cadb_option) as the program holds it: a page reads its controls from
        /// it when the dialog opens.
        /// </summary>
        private static DataRow OptionRow
        {
            get { return CDataBuffer.dtblOption.Rows[0]; }
        }

        /// <summary>
        /// The application information row (cadb_appInfo), read as OptionRow.
        /// </summary>
        private static DataRow AppInfoRow
        {
            get { return CDataBuffer.dtblAppInfo.Rows[0]; }
        }

        /// <summary>
        /// Saves the row that CWrapManager.Find chose and Set changed (a page saves with Find(1,
        /// table), Set for each of its settings, then this). The save loads the table again into
        /// CDataBuffer; for db_option the dtblOption setter then refreshes the copies it keeps
        /// (dial modification, search/dial format, pop-ups, voice mail).
        /// </summary>
        private static void UpdateSettings(CEnum.DBTBL_INTEGER table)
        {
            if (!CWrapManager.UpdateTable(table))
            {
                CErrorLog.writeError("[COption - UpdateSettings] The settings were not saved in " + table);
            }
        }

        /// <summary>
        /// Shows the page with a setting that is not valid and its message; false, so a check
        /// can return it.
        /// </summary>
        private bool ShowInvalid(TabPage page, string strMessage)
        {
            tc_Option.SelectedTab = page;
            CMessageBox.GetInstances().showMsg(strMessage, CMessageBox.buttontype.OK, CConstant.GetInstance.FRM_OPTIONS, CMessageBox.iconType.Warning);
            return false;
        }

        #endregion

        #region Display

        private void InitDisplayLanguage()
        {
            tp_Display.Text = CConstant.GetInstance.OP_DISPLAY;
            gb_Language.Text = CConstant.GetInstance.GB_LANGUAGE;
            rdo_PreLanguage.Text = CConstant.GetInstance.RD_PRELANGUAGE;
            rdo_AddLanguage.Text = CConstant.GetInstance.RD_ADDLANGUAGE;
            btn_LanguageBrowse.Text = CConstant.GetInstance.OP_BROWSE;
            gb_MinimiseTo.Text = CConstant.GetInstance.GB_MINAPPTO;
            rdo_MinTaskbar.Text = CConstant.GetInstance.RD_MINTASKBAR;
            rdo_MinSysTray.Text = CConstant.GetInstance.RD_MINSYSTRAY;
            gb_CallPopup.Text = CConstant.GetInstance.GB_CALLPOPUP;
            gb_CallCtrlPopup.Text = CConstant.GetInstance.GB_CALLCTRLPOPUP;
            gb_OutlookPopup.Text = CConstant.GetInstance.GB_OUTLOOKPOPUP;
            gb_SearchFormat.Text = CConstant.GetInstance.GB_SEARCHFORMAT;
            rdo_CallPopupEnable.Text = rdo_CallCtrlPopupEnable.Text = rdo_OutlookPopupEnable.Text = rdo_SearchDialCombined.Text = CConstant.GetInstance.OP_ENABLE;
            rdo_CallPopupDisable.Text = rdo_CallCtrlPopupDisable.Text = rdo_OutlookPopupDisable.Text = rdo_SearchDialSeparate.Text = CConstant.GetInstance.OP_DISABLE;
            gb_CallControlFormat.Text = CConstant.GetInstance.GB_CALLCONTROLFORMAT;
            rdo_CallControlList.Text = CConstant.GetInstance.RD_LISTVIEW;
            rdo_CallControlIcon.Text = CConstant.GetInstance.RD_ICONVIEW;
        }

        /// <summary>
        /// The pre-installed languages are the files of the language folder; an additional
        /// language is a language file anywhere, which is used while its path is stored
        /// (CLanguageHandler.InitLanguage). Call_PopUp and Outlook_PopUp: 0 off, 1 on;
        /// Option_SearchDial: 1 search and dial in one box, 0 apart.
        /// </summary>
        private void InitDisplay()
        {
            cmb_Language.DisplayMember = "DESC";
            object[] languages = CLanguageHandler.GetAvailableLanguage();
            if (languages != null)
            {
                foreach (object language in languages)
                {
                    if (language != null)
                    {
                        cmb_Language.Items.Add(language);
                    }
                }
            }
            string strLanguage = AppInfoRow[CEnum.DB_COL.AP_LANGUAGE].ToString();
            foreach (object language in cmb_Language.Items)
            {
                if (((CEnum.LangComboBox)language).ID == strLanguage)
                {
                    cmb_Language.SelectedItem = language;
                }
            }
            if (cmb_Language.SelectedIndex < 0 && cmb_Language.Items.Count > 0)
            {
                cmb_Language.SelectedIndex = 0;
            }
            txt_AddLanguage.Text = AppInfoRow[CEnum.DB_COL.AP_ADD_PATH].ToString();
            rdo_AddLanguage.Checked = txt_AddLanguage.Text.Length > 0;
            rdo_PreLanguage.Checked = !rdo_AddLanguage.Checked;
            rdo_Language_CheckedChanged(this, EventArgs.Empty);

            rdo_MinSysTray.Checked = (OptionRow[CEnum.DB_COL.OP_MIN_APP] as int?) == 1;
            rdo_MinTaskbar.Checked = !rdo_MinSysTray.Checked;
            rdo_CallPopupEnable.Checked = GlobalData.CData.iCallPopup != 0;
            rdo_CallPopupDisable.Checked = !rdo_CallPopupEnable.Checked;
            rdo_CallCtrlPopupEnable.Checked = CDataBuffer.CallCtrlPopUpEnable;
            rdo_CallCtrlPopupDisable.Checked = !rdo_CallCtrlPopupEnable.Checked;
            rdo_OutlookPopupEnable.Checked = (OptionRow[CEnum.DB_COL.OP_OUTLOOK_POPUP] as int?) == 1;
            rdo_OutlookPopupDisable.Checked = !rdo_OutlookPopupEnable.Checked;
            rdo_SearchDialCombined.Checked = CDataBuffer.iSearchDial == 1;
            rdo_SearchDialSeparate.Checked = !rdo_SearchDialCombined.Checked;
            rdo_CallControlIcon.Checked = (OptionRow[CEnum.DB_COL.OP_CALLCONTROLMODE] as int?) == (int)CEnum.CAContactLstDisp.OP_ICON_VIEW;
            rdo_CallControlList.Checked = !rdo_CallControlIcon.Checked;
        }

        private void rdo_Language_CheckedChanged(object sender, EventArgs e)
        {
            cmb_Language.Enabled = rdo_PreLanguage.Checked;
            txt_AddLanguage.Enabled = btn_LanguageBrowse.Enabled = rdo_AddLanguage.Checked;
        }

        private void btn_LanguageBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.InitialDirectory = CLastFileOpenPathHelper.GetInstance.GetLastOpenFilePath(CLastFileOpenPathHelper.eOpenFileBrowser.OptionBrowseLanguageFile);
                openFileDialog.Filter = CConstant.GetInstance.LB_LANGFILES + " (*.lang)|*.lang|" + CConstant.GetInstance.FT_AllFILES + " (*.*)|*.*";
                openFileDialog.Title = CConstant.GetInstance.FT_OPEN;
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    CLastFileOpenPathHelper.GetInstance.UpdateLastOpenFilePath(CLastFileOpenPathHelper.eOpenFileBrowser.OptionBrowseLanguageFile, Path.GetDirectoryName(openFileDialog.FileName));
                    txt_AddLanguage.Text = openFileDialog.FileName;
                }
            }
        }

        /// <summary>
        /// An additional language must be a language file that exists and keeps the language
        /// schema.
        /// </summary>
        private bool IsDisplayValid()
        {
            if (!rdo_AddLanguage.Checked)
            {
                return true;
            }
            txt_AddLanguage.Text = txt_AddLanguage.Text.Trim();
            if (!File.Exists(txt_AddLanguage.Text))
            {
                return ShowInvalid(tp_Display, CConstant.GetInstance.MBX_INVALIDFILEPATH);
            }
            if (CLanguageHandler.ValidateXML(txt_AddLanguage.Text) != null)
            {
                return ShowInvalid(tp_Display, CConstant.GetInstance.MBX_VALIDATIONERROR);
            }
            return true;
        }

        /// <summary>
        /// A new language is stored in the application information (Language, AddLanguage_Path),
        /// which CLanguageHandler loads, and in the options that the other readers take
        /// (SELECTED_LANG 0 pre-installed or 1 additional, PRE_LANG); the program's texts then
        /// change and LanguageUpdated is raised.
        /// </summary>
        private void SaveDisplay()
        {
            string strLanguage = (cmb_Language.SelectedItem != null) ? ((CEnum.LangComboBox)cmb_Language.SelectedItem).ID : AppInfoRow[CEnum.DB_COL.AP_LANGUAGE].ToString();
            string strAddLanguage = rdo_AddLanguage.Checked ? txt_AddLanguage.Text : string.Empty;
            bool bLanguageChanged = strLanguage != AppInfoRow[CEnum.DB_COL.AP_LANGUAGE].ToString() ||
                                    strAddLanguage != AppInfoRow[CEnum.DB_COL.AP_ADD_PATH].ToString();
            if (bLanguageChanged && CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                CWrapManager.Set(CEnum.DB_COL.AP_LANGUAGE, strLanguage);
                CWrapManager.Set(CEnum.DB_COL.AP_ADD_PATH, strAddLanguage);
                UpdateSettings(CEnum.DBTBL_INTEGER.db_appInfo);
            }

            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
            {
                CWrapManager.Set(CEnum.DB_COL.OP_SEL_LANG, strAddLanguage.Length > 0 ? 1 : 0);
                CWrapManager.Set(CEnum.DB_COL.OP_PRE_LANG, strLanguage);
                CWrapManager.Set(CEnum.DB_COL.OP_MIN_APP, rdo_MinSysTray.Checked ? 1 : 0);
                CWrapManager.Set(CEnum.DB_COL.OP_CALL_POPUP, rdo_CallPopupEnable.Checked ? 1 : 0);
                CWrapManager.Set(CEnum.DB_COL.OP_CALLCTRL_POPUP, rdo_CallCtrlPopupEnable.Checked);
                CWrapManager.Set(CEnum.DB_COL.OP_OUTLOOK_POPUP, rdo_OutlookPopupEnable.Checked ? 1 : 0);
                CWrapManager.Set(CEnum.DB_COL.OP_DIALSEARCHOPTION, rdo_SearchDialCombined.Checked ? 1 : 0);
                CWrapManager.Set(CEnum.DB_COL.OP_CALLCONTROLMODE, (int)(rdo_CallControlIcon.Checked ? CEnum.CAContactLstDisp.OP_ICON_VIEW : CEnum.CAContactLstDisp.OP_LIST_VIEW));
                UpdateSettings(CEnum.DBTBL_INTEGER.db_option);
            }

            if (bLanguageChanged)
            {
                CLanguageHandler.InitLanguage();
                if (LanguageUpdated != null)
                {
                    LanguageUpdated(this, EventArgs.Empty);
                }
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

        #region Preference

        private void InitPreferenceLanguage()
        {
            tp_Preference.Text = CConstant.GetInstance.OP_PREFERENCES;
            chk_AutoTransfer.Text = CConstant.GetInstance.CH_AUTOTRANSFER;
            chk_UnscreenedTransfer.Text = CConstant.GetInstance.CH_IMMTRANSFER;
            chk_SaveICDHistory.Text = CConstant.GetInstance.CH_SAVEICDHISTORY;
            chk_ContactNameAutoUpdate.Text = CConstant.GetInstance.CH_CONTACTNAMEAUTOUPDATE;
            chk_RemoveFirstDigit.Text = CConstant.GetInstance.CH_REMOVE_FIRST;
        }

        /// <summary>
        /// The unscreened transfer and the contact name update (not in server mode) are read only
        /// by the operator console, so only the console shows them.
        /// </summary>
        private void InitPreference()
        {
            bool bConsole = CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial;
            chk_UnscreenedTransfer.Visible = bConsole;
            chk_ContactNameAutoUpdate.Visible = bConsole && !CDataBuffer.boIsServerMode;

            chk_AutoTransfer.Checked = true.Equals(OptionRow[CEnum.DB_COL.OP_AUTO_TRANSFER]);
            chk_UnscreenedTransfer.Checked = true.Equals(OptionRow[CEnum.DB_COL.OP_TRANSFER_IMMEDIATE]);
            chk_SaveICDHistory.Checked = true.Equals(OptionRow[CEnum.DB_COL.OP_ICD_HISTORY]);
            chk_ContactNameAutoUpdate.Checked = true.Equals(OptionRow[CEnum.DB_COL.OP_CONTACTNAMEAUTOUPDATE]);
            chk_RemoveFirstDigit.Checked = true.Equals(OptionRow[CEnum.DB_COL.OP_REMOVEFIRSTDIGIT]);
        }

        /// <summary>
        /// A changed contact name update is flagged, so the owner starts or stops its timer.
        /// </summary>
        private void SavePreference()
        {
            if (chk_ContactNameAutoUpdate.Checked != true.Equals(OptionRow[CEnum.DB_COL.OP_CONTACTNAMEAUTOUPDATE]))
            {
                CDataBuffer.bIsContNameAutoUpdateSettingChanged = true;
            }
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
            {
                CWrapManager.Set(CEnum.DB_COL.OP_AUTO_TRANSFER, chk_AutoTransfer.Checked);
                CWrapManager.Set(CEnum.DB_COL.OP_TRANSFER_IMMEDIATE, chk_UnscreenedTransfer.Checked);
                CWrapManager.Set(CEnum.DB_COL.OP_ICD_HISTORY, chk_SaveICDHistory.Checked);
                CWrapManager.Set(CEnum.DB_COL.OP_CONTACTNAMEAUTOUPDATE, chk_ContactNameAutoUpdate.Checked);
                CWrapManager.Set(CEnum.DB_COL.OP_REMOVEFIRSTDIGIT, chk_RemoveFirstDigit.Checked);
                UpdateSettings(CEnum.DBTBL_INTEGER.db_option);
            }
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

        #region Sounds

        /// <summary>
        /// The rows of the page (outside, intercom, door phone, sensor call), each a check box
        /// and a sound file, with the columns that CCallControl_IncomingCall.PlaySoundFile reads
        /// and the folder its Browse remembers.
        /// </summary>
        private static readonly string[] SOUND_CHECK_COLUMNS = { CEnum.DB_COL.OP_OUTSIDE_CHKBOX, CEnum.DB_COL.OP_INTERCOM_CHKBOX, CEnum.DB_COL.OP_DOORPHONE_CHKBOX, CEnum.DB_COL.OP_SENSOR_CHKBOX };
        private static readonly string[] SOUND_FILE_COLUMNS = { CEnum.DB_COL.OP_OUTSIDE, CEnum.DB_COL.OP_INTERCOM, CEnum.DB_COL.OP_DOORPHONE, CEnum.DB_COL.OP_SENSOR };
        private static readonly CLastFileOpenPathHelper.eOpenFileBrowser[] SOUND_FOLDERS = {
            CLastFileOpenPathHelper.eOpenFileBrowser.OptionBrowseRingOutsideFile, CLastFileOpenPathHelper.eOpenFileBrowser.OptionBrowseRingIntercomFile,
            CLastFileOpenPathHelper.eOpenFileBrowser.OptionBrowseRingDoorphoneFile, CLastFileOpenPathHelper.eOpenFileBrowser.OptionBrowseRingSensorFile };
        private CheckBox[] m_chkSounds;
        private TextBox[] m_txtSounds;
        private Button[] m_btnSoundBrowse;
        private Button[] m_btnSoundPlay;

        /// <summary>
        /// The row whose sound the page plays, -1 when none.
        /// </summary>
        private int m_iPlayingSound = -1;

        private void InitSoundsLanguage()
        {
            tp_Sounds.Text = CConstant.GetInstance.OP_SOUNDS;
            chk_SoundOutside.Text = CConstant.GetInstance.LB_OUTSIDE;
            chk_SoundIntercom.Text = CConstant.GetInstance.LB_INTERCOM;
            chk_SoundDoorphone.Text = CConstant.GetInstance.LB_DOORPHONE;
            chk_SoundSensor.Text = CConstant.GetInstance.LB_SENSOR;
            btn_SoundOutsideBrowse.Text = btn_SoundIntercomBrowse.Text = btn_SoundDoorphoneBrowse.Text = btn_SoundSensorBrowse.Text = CConstant.GetInstance.BU_BROWSE;
        }

        private void InitSounds()
        {
            m_chkSounds = new CheckBox[] { chk_SoundOutside, chk_SoundIntercom, chk_SoundDoorphone, chk_SoundSensor };
            m_txtSounds = new TextBox[] { txt_SoundOutside, txt_SoundIntercom, txt_SoundDoorphone, txt_SoundSensor };
            m_btnSoundBrowse = new Button[] { btn_SoundOutsideBrowse, btn_SoundIntercomBrowse, btn_SoundDoorphoneBrowse, btn_SoundSensorBrowse };
            m_btnSoundPlay = new Button[] { btn_SoundOutsidePlay, btn_SoundIntercomPlay, btn_SoundDoorphonePlay, btn_SoundSensorPlay };
            for (int i = 0; i < m_chkSounds.Length; i++)
            {
                m_chkSounds[i].Checked = true.Equals(OptionRow[SOUND_CHECK_COLUMNS[i]]);
                m_txtSounds[i].Text = OptionRow[SOUND_FILE_COLUMNS[i]].ToString();
            }
        }

        /// <summary>
        /// Takes a sound file (wav, mp3 or wma) of at most 256 characters.
        /// </summary>
        private void btn_SoundBrowse_Click(object sender, EventArgs e)
        {
            int i = Array.IndexOf(m_btnSoundBrowse, sender);
            StopSound();
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.InitialDirectory = CLastFileOpenPathHelper.GetInstance.GetLastOpenRingFilePath(m_txtSounds[i].Text, SOUND_FOLDERS[i]);
                openFileDialog.Filter = CConstant.GetInstance.FT_SOUND + " (*.wav;*.mp3;*.wma)|*.wav;*.mp3;*.wma|" + CConstant.GetInstance.FT_AllFILES + " (*.*)|*.*";
                openFileDialog.Title = CConstant.GetInstance.FT_OPEN;
                if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                string strFile = openFileDialog.FileName;
                if (strFile.Length > 256)
                {
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_FILEPATHTOOLONG);
                }
                else if (!Regex.IsMatch(strFile, @"\.(wav|mp3|wma)$", RegexOptions.IgnoreCase))
                {
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SOUNDFILENOTVALID);
                }
                else
                {
                    CLastFileOpenPathHelper.GetInstance.UpdateLastOpenFilePath(SOUND_FOLDERS[i], Path.GetDirectoryName(strFile));
                    m_txtSounds[i].Text = strFile;
                }
            }
        }

        /// <summary>
        /// Plays the row's sound as a call rings it, until the button is pressed again.
        /// </summary>
        private void btn_SoundPlay_Click(object sender, EventArgs e)
        {
            int i = Array.IndexOf(m_btnSoundPlay, sender);
            bool bWasPlaying = (m_iPlayingSound == i);
            StopSound();
            if (bWasPlaying)
            {
                return;
            }
            string strFile = m_txtSounds[i].Text.Trim();
            if (strFile.Length == 0)
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SOUNDFILEEMPTY);
            }
            else if (!File.Exists(strFile))
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SOUNDFILENOTVALID);
            }
            else
            {
                CWindowsMediaPlayer.GetPlayerInstance().PlayMedia(strFile, string.Empty);
                m_iPlayingSound = i;
                m_btnSoundPlay[i].Image = Properties.Resources.img_StopSound;
            }
        }

        private void StopSound()
        {
            if (m_iPlayingSound >= 0)
            {
                CWindowsMediaPlayer.GetPlayerInstance().StopPlayMedia(string.Empty, true);
                m_btnSoundPlay[m_iPlayingSound].Image = Properties.Resources.img_PlaySound;
                m_iPlayingSound = -1;
            }
        }

        /// <summary>
        /// A sound switched on needs a file; a file typed in must exist.
        /// </summary>
        private bool IsSoundsValid()
        {
            for (int i = 0; i < m_chkSounds.Length; i++)
            {
                m_txtSounds[i].Text = m_txtSounds[i].Text.Trim();
                if (m_chkSounds[i].Checked && m_txtSounds[i].Text.Length == 0)
                {
                    return ShowInvalid(tp_Sounds, CConstant.GetInstance.MBX_SOUNDFILEEMPTY);
                }
                if (m_txtSounds[i].Text.Length > 0 && m_txtSounds[i].Text != OptionRow[SOUND_FILE_COLUMNS[i]].ToString() && !File.Exists(m_txtSounds[i].Text))
                {
                    return ShowInvalid(tp_Sounds, CConstant.GetInstance.MBX_SOUNDFILENOTVALID);
                }
            }
            return true;
        }

        private void SaveSounds()
        {
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
            {
                for (int i = 0; i < m_chkSounds.Length; i++)
                {
                    CWrapManager.Set(SOUND_CHECK_COLUMNS[i], m_chkSounds[i].Checked);
                    CWrapManager.Set(SOUND_FILE_COLUMNS[i], m_txtSounds[i].Text);
                }
                UpdateSettings(CEnum.DBTBL_INTEGER.db_option);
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

        #region Voice Mail

        /// <summary>
        /// Seconds of the UM playback timer for each UM_TimerIndex (CA.Outlook.UM_TIMERINDEX);
        /// the index after the last is Limitless.
        /// </summary>
        private static readonly int[] UM_TIMER_SECONDS = { 30, 60, 180, 300, 600, 1800 };

        private VoiceMailController m_VoiceMailController;

        /// <summary>
        /// The voice mail as the page opened.
        /// </summary>
        private string m_strVoiceMail;

        private void InitVoiceMailLanguage()
        {
            lbl_VoiceMail.Text = CConstant.GetInstance.LB_VOICEMAIL;
            gb_TVATVM.Text = CConstant.GetInstance.TVATVM;
            chk_AutoRecordVM.Text = CConstant.GetInstance.CH_AUTORECORDVM;
            chk_UseVMA.Text = CConstant.GetInstance.CH_USEVMA;
            gb_UM.Text = CConstant.GetInstance.UM;
            lbl_UMIPAddress.Text = CConstant.GetInstance.UM_IPADD;
            lbl_UMMailbox.Text = CConstant.GetInstance.UM_MAILBOX;
            lbl_UMPassword.Text = CConstant.GetInstance.TxtBox_Password;
            lbl_UMWebMCURL.Text = CConstant.GetInstance.UM_WEBMCURL;
            lbl_UMTimer.Text = CConstant.GetInstance.UM_NOTE;
            int iTimerIndex = cmb_UMTimer.SelectedIndex;
            cmb_UMTimer.Items.Clear();
            foreach (int iSeconds in UM_TIMER_SECONDS)
            {
                cmb_UMTimer.Items.Add(iSeconds + " " + CConstant.GetInstance.SECONDS);
            }
            cmb_UMTimer.Items.Add(CConstant.GetInstance.UM_LIMITLESS);
            cmb_UMTimer.SelectedIndex = iTimerIndex;
        }

        /// <summary>
        /// The voice mail is one of the voice mail, UM and centralized voice mail groups that the
        /// program knows, or a number typed in (VM_IsOwnVM, VM_VMGExtension). In server mode the
        /// group chosen is kept in the user's profile on the CA server, when the profile may be
        /// changed; otherwise in VM. The UM settings apply to a UM group, the voice mail
        /// assistant to the others.
        /// </summary>
        private void InitVoiceMail()
        {
            m_VoiceMailController = new VoiceMailController();
            cmb_VoiceMail.Items.AddRange(m_VoiceMailController.GetMailsGroupListFormatted().ToArray());
            cmb_VoiceMail.Text = m_strVoiceMail = clsContactListOperation.m_singleton.GetVMFromOption();
            cmb_VoiceMail.Enabled = !CDataBuffer.boIsServerMode || CDataBuffer.g_CaServerUserProfile == null || CDataBuffer.g_CaServerUserProfile.blchangeProfile;

            chk_AutoRecordVM.Checked = true.Equals(OptionRow[CEnum.DB_COL.OP_VM_AUTO]);
            chk_UseVMA.Checked = true.Equals(OptionRow[CEnum.DB_COL.OP_USE_VMA]);
            txt_UMIPAddress.Text = OptionRow[CEnum.DB_COL.OP_UMIPADDRESS].ToString();
            txt_UMMailbox.Text = OptionRow[CEnum.DB_COL.OP_UMMAILBOX].ToString();
            txt_UMPassword.Text = OptionRow[CEnum.DB_COL.OP_UMPWD].ToString();
            txt_UMWebMCURL.Text = OptionRow[CEnum.DB_COL.OP_UMWEBMCURL].ToString();
            int iTimerIndex = OptionRow[CEnum.DB_COL.OP_IUMTIMERINDEX] as int? ?? 0;
            cmb_UMTimer.SelectedIndex = (iTimerIndex >= 0 && iTimerIndex < cmb_UMTimer.Items.Count) ? iTimerIndex : 0;
            cmb_VoiceMail_TextChanged(this, EventArgs.Empty);
        }

        private bool IsUMVoiceMail()
        {
            return m_VoiceMailController.GetMailsGroupType(cmb_VoiceMail.Text.Trim()) == VoiceMailController.VoiceMailType.UMGroup;
        }

        private void cmb_VoiceMail_TextChanged(object sender, EventArgs e)
        {
            if (m_VoiceMailController != null)
            {
                gb_UM.Enabled = IsUMVoiceMail();
                chk_UseVMA.Enabled = !gb_UM.Enabled;
            }
        }

        /// <summary>
        /// The group of the voice mail text ("number : name" or the number), null when it is none.
        /// </summary>
        private string ListedVoiceMail(string strNumber)
        {
            return m_VoiceMailController.GetMailsGroupListFormatted().Find(vm => strNumber.Length > 0 && vm.Split(':')[0].Trim() == strNumber);
        }

        /// <summary>
        /// A voice mail typed in must be a number; a UM group's WebMC address, if given, an http
        /// or https URL.
        /// </summary>
        private bool IsVoiceMailValid()
        {
            string strNumber = cmb_VoiceMail.Text.Split(':')[0].Trim();
            if (strNumber.Length > 0 && ListedVoiceMail(strNumber) == null && !Regex.IsMatch(strNumber, "^[0-9*#]+$"))
            {
                return ShowInvalid(tp_VoiceMail, CConstant.GetInstance.MBX_INVALIDPHONENUM);
            }
            Uri uri;
            string strUrl = txt_UMWebMCURL.Text.Trim();
            if (IsUMVoiceMail() && strUrl.Length > 0 &&
                !(Uri.TryCreate(strUrl, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)))
            {
                return ShowInvalid(tp_VoiceMail, CConstant.GetInstance.UM_WEBMCURL_INVALID);
            }
            return true;
        }

        /// <summary>
        /// A changed voice mail in server mode is flagged, so the owner updates the voice mail
        /// assistant's address.
        /// </summary>
        private void SaveVoiceMail()
        {
            bool bChanged = cmb_VoiceMail.Text.Trim() != m_strVoiceMail;
            string strNumber = cmb_VoiceMail.Text.Split(':')[0].Trim();
            string strListed = ListedVoiceMail(strNumber);
            bool bUM = IsUMVoiceMail();
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
            {
                if (bChanged)
                {
                    bool bOwnVM = (strListed == null && strNumber.Length > 0);
                    CWrapManager.Set(CEnum.DB_COL.OP_ISOWNVM, bOwnVM);
                    CWrapManager.Set(CEnum.DB_COL.OP_VMGEXT, bOwnVM ? strNumber : string.Empty);
                    if (!CDataBuffer.boIsServerMode)
                    {
                        CWrapManager.Set(CEnum.DB_COL.OP_VM, strListed ?? string.Empty);
                    }
                }
                CWrapManager.Set(CEnum.DB_COL.OP_VM_AUTO, chk_AutoRecordVM.Checked);
                CWrapManager.Set(CEnum.DB_COL.OP_USE_VMA, chk_UseVMA.Checked && !bUM);
                CWrapManager.Set(CEnum.DB_COL.OP_BUMSELECTED, bUM);
                CWrapManager.Set(CEnum.DB_COL.OP_UMIPADDRESS, txt_UMIPAddress.Text.Trim());
                CWrapManager.Set(CEnum.DB_COL.OP_UMMAILBOX, txt_UMMailbox.Text.Trim());
                CWrapManager.Set(CEnum.DB_COL.OP_UMPWD, txt_UMPassword.Text);
                CWrapManager.Set(CEnum.DB_COL.OP_UMWEBMCURL, txt_UMWebMCURL.Text.Trim());
                CWrapManager.Set(CEnum.DB_COL.OP_IUMTIMERINDEX, cmb_UMTimer.SelectedIndex);
                UpdateSettings(CEnum.DBTBL_INTEGER.db_option);
            }

            if (bChanged && CDataBuffer.boIsServerMode)
            {
                if (strListed != null)
                {
                    SetServerVoiceMail(strNumber);
                }
                CDataBuffer.bIsVMChange = true;
            }
        }

        /// <summary>
        /// Keeps the voice mail in the user's profile on the CA server: its number (1 the first)
        /// in the CA server's voice mail list.
        /// </summary>
        private static void SetServerVoiceMail(string strNumber)
        {
            ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerUserProfile profile = CDataBuffer.g_CaServerUserProfile;
            int index = CDataBuffer.lstServerVMInforList.FindIndex(vm => vm.vmNumber == strNumber);
            if (profile == null || !profile.blchangeProfile || index < 0)
            {
                return;
            }
            profile.blvmNo = true;
            profile.vmNo = index + 1;
            CDataBuffer.g_CaServerUserProfile = profile;
            if (!CClientEngineClientIF.SetCAServerUserProfile(CDataBuffer.strExt, profile))
            {
                CErrorLog.writeError("[COption - SetServerVoiceMail] The voice mail was not sent to the CA server.");
            }
        }

        #endregion

        #region Dial Modification

        private void InitDialModificationLanguage()
        {
            tp_DialModification.Text = CConstant.GetInstance.OP_DIALMODIFICATION;
            lbl_PhoneNumModification.Text = CConstant.GetInstance.LB_PHONENUMMODIFICATION;
            lbl_MinExtDigit.Text = CConstant.GetInstance.LB_MINEXTDIGIT;
            chk_RemoveZero.Text = CConstant.GetInstance.CH_REMOVEZERO;
            col_DMNo.HeaderText = CConstant.GetInstance.LB_DMNO;
            col_LeadNoRemove.HeaderText = CConstant.GetInstance.LB_LEADDIALSTOREMOVE;
            col_NoAdded.HeaderText = CConstant.GetInstance.LB_ADDEDNUM;
            btn_DMDelete.Text = CConstant.GetInstance.BT_DELETE;
            lbl_Other.Text = CConstant.GetInstance.LB_OTHER;
            gb_DMNotes.Text = CConstant.GetInstance.GB_NOTESTITLE;
            lbl_DMNotes.Text = CConstant.GetInstance.LB_DMNOTES;
        }

        /// <summary>
        /// A public number (at least the minimum digits) that starts with the leading digits of a
        /// rule has them replaced by the rule's added number, or gets Other in front when no rule
        /// matches (CDialModifier); the rules are the rows of cadb_dialmodification.
        /// </summary>
        private void InitDialModification()
        {
            int iMinDigit = OptionRow[CEnum.DB_COL.OP_DM_MIN_DIGIT] as int? ?? (int)nud_MinExtDigit.Value;
            nud_MinExtDigit.Value = Math.Max(nud_MinExtDigit.Minimum, Math.Min(nud_MinExtDigit.Maximum, iMinDigit));
            chk_RemoveZero.Checked = true.Equals(OptionRow[CEnum.DB_COL.OP_DM_REMOVE_ZERO]);
            txt_Other.Text = OptionRow[CEnum.DB_COL.OP_OTHERS].ToString();
            DataTable dtblRules = CDataBuffer.dtblDialModification;
            for (int i = 0; i < dtblRules.Rows.Count && i < CConstant.GetInstance.MAXSIZE_TELNUMMAP; i++)
            {
                dgv_DialModification.Rows.Add(i + 1, dtblRules.Rows[i][CEnum.DB_COL.DM_LEADNO_REMOVE].ToString(), dtblRules.Rows[i][CEnum.DB_COL.DM_NO_ADDED].ToString());
            }
        }

        private void btn_DMDelete_Click(object sender, EventArgs e)
        {
            if (dgv_DialModification.CurrentRow != null)
            {
                dgv_DialModification.EndEdit();
                dgv_DialModification.CurrentRow.Cells[col_LeadNoRemove.Index].Value = string.Empty;
                dgv_DialModification.CurrentRow.Cells[col_NoAdded.Index].Value = string.Empty;
            }
        }

        private string DialModificationCell(int iRow, DataGridViewColumn column)
        {
            return Convert.ToString(dgv_DialModification.Rows[iRow].Cells[column.Index].Value).Trim();
        }

        /// <summary>
        /// Leading digits are digits, with "+" in front for an international number; the added
        /// number and Other are digits.
        /// </summary>
        private bool IsDialModificationValid()
        {
            dgv_DialModification.EndEdit();
            bool bValid = Regex.IsMatch(txt_Other.Text.Trim(), "^[0-9]*$");
            for (int i = 0; i < dgv_DialModification.Rows.Count; i++)
            {
                bValid &= Regex.IsMatch(DialModificationCell(i, col_LeadNoRemove), @"^\+?[0-9]*$") && Regex.IsMatch(DialModificationCell(i, col_NoAdded), "^[0-9]*$");
            }
            return bValid || ShowInvalid(tp_DialModification, CConstant.GetInstance.MBX_VALIDATIONERROR);
        }

        /// <summary>
        /// The rules go into a copy of the table, whose changed rows CWrapManager writes back.
        /// </summary>
        private void SaveDialModification()
        {
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
            {
                CWrapManager.Set(CEnum.DB_COL.OP_DM_MIN_DIGIT, (int)nud_MinExtDigit.Value);
                CWrapManager.Set(CEnum.DB_COL.OP_DM_REMOVE_ZERO, chk_RemoveZero.Checked);
                CWrapManager.Set(CEnum.DB_COL.OP_OTHERS, txt_Other.Text.Trim());
                UpdateSettings(CEnum.DBTBL_INTEGER.db_option);
            }

            DataTable dtblRules = CDataBuffer.dtblDialModification.Copy();
            for (int i = 0; i < dgv_DialModification.Rows.Count; i++)
            {
                dtblRules.Rows[i][CEnum.DB_COL.DM_LEADNO_REMOVE] = DialModificationCell(i, col_LeadNoRemove);
                dtblRules.Rows[i][CEnum.DB_COL.DM_NO_ADDED] = DialModificationCell(i, col_NoAdded);
            }
            if (!CWrapManager.UpdateTable(dtblRules, CEnum.DBTBL_INTEGER.db_dialmodification))
            {
                CErrorLog.writeError("[COption - SaveDialModification] The dial modification was not saved.");
            }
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

        #region Outlook Integration

        /// <summary>
        /// The width of the presence tile that the Outlook add-in asks for, in pixels.
        /// </summary>
        private const int MIN_PRESENCEWIDTH = 150;
        private const int MAX_PRESENCEWIDTH = 1500;

        private void InitOutlookIntegrationLanguage()
        {
            tp_OutlookIntegration.Text = CConstant.GetInstance.OP_OUTLOOKINTEGRATION;
            lbl_PresenceWidth.Text = CConstant.GetInstance.LB_PRESENCEWIDTH;
        }

        private void InitOutlookIntegration()
        {
            txt_PresenceWidth.Text = OptionRow[CEnum.DB_COL.OP_OUTLOOK_PRESENCEWIDTH].ToString();
        }

        private bool IsOutlookIntegrationValid()
        {
            int iWidth;
            if (!int.TryParse(txt_PresenceWidth.Text.Trim(), out iWidth) || iWidth < MIN_PRESENCEWIDTH || iWidth > MAX_PRESENCEWIDTH)
            {
                return ShowInvalid(tp_OutlookIntegration, CConstant.GetInstance.MBX_INVALIDWIDTH);
            }
            return true;
        }

        private void SaveOutlookIntegration()
        {
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
            {
                CWrapManager.Set(CEnum.DB_COL.OP_OUTLOOK_PRESENCEWIDTH, int.Parse(txt_PresenceWidth.Text.Trim()));
                UpdateSettings(CEnum.DBTBL_INTEGER.db_option);
            }
        }

        #endregion

        #region About

        private void InitAboutLanguage()
        {
            tp_About.Text = CConstant.GetInstance.OP_ABOUT;
            gb_SoftwareVersion.Text = CConstant.GetInstance.GB_SOFTWAREVERSION;
            lbl_SoftwareVersion.Text = CConstant.GetInstance.OP_SOFTWAREVERSION;
            gb_Notice.Text = CConstant.GetInstance.GB_NOTICE;
            lbl_Notice.Text = CConstant.GetInstance.LB_NOTICE;
            lbl_ABNotice.Text = CConstant.GetInstance.LB_ABNOTICE;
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
        /// Saves every page; false, with nothing saved, when a page has a setting that is not
        /// valid (the page is then shown with its message).
        /// </summary>
        private bool SaveOptions()
        {
            if (!IsDisplayValid() || !IsSoundsValid() || !IsVoiceMailValid() || !IsDialModificationValid() || !IsOutlookIntegrationValid())
            {
                return false;
            }
            if (!SaveMyContact())
            {
                return false;
            }
            if (!SaveMacro())
            {
                return false;
            }
            SavePreference();
            SaveKeyMapping();
            SaveSounds();
            SaveVoiceMail();
            SaveDialModification();
            SavePBXSystemAlarm();
            SaveLogonSecurity();
            SaveNetworkServer();
            SaveKeywordMapping();
            SaveOutlookIntegration();
            SaveDisplay();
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
            StopSound();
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
            chk_PBXSysAlarm.Checked = true.Equals(OptionRow["PBX_Chkbox"]);
            txt_EmailAddress.Text = OptionRow["PBX_Email"].ToString();
            txt_EmailTitle.Text = OptionRow["PBX_MailTitle"].ToString();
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
            return chk_PBXSysAlarm.Checked != true.Equals(OptionRow["PBX_Chkbox"]) ||
                   txt_EmailAddress.Text != OptionRow["PBX_Email"].ToString() ||
                   txt_EmailTitle.Text != OptionRow["PBX_MailTitle"].ToString();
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
            UpdateSettings(CEnum.DBTBL_INTEGER.db_option);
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
            chk_AutoLogin.Checked = AppInfoRow["Auto_Login"].ToString() == "1";
            chk_AutoMinAfterLogin.Checked = true.Equals(OptionRow["AutoMin"]);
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
            string strErrMsg = CA.Login.ForcedPasswordEntry.PasswordError(strNewPassword, txt_VerifyPwd.Text, CConstant.GetInstance.MBX_PASSWORDMISMATCH);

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
            return chk_AutoLogin.Checked != (AppInfoRow["Auto_Login"].ToString() == "1") ||
                   chk_AutoMinAfterLogin.Checked != true.Equals(OptionRow["AutoMin"]);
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
                UpdateSettings(CEnum.DBTBL_INTEGER.db_appInfo);
            }
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
            {
                CWrapManager.Set("AutoMin", chk_AutoMinAfterLogin.Checked);
                UpdateSettings(CEnum.DBTBL_INTEGER.db_option);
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
            bool bILink = true.Equals(OptionRow["iLink"]);
            chk_MacroEnable.Checked = true.Equals(OptionRow["bMacroEnable"]);
            cmb_MacroFormat.SelectedIndex = MacroWriteType();
            txt_MacroPath.Text = OptionRow["strMacroPath"].ToString();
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
            return chk_MacroEnable.Checked != true.Equals(OptionRow["bMacroEnable"]) ||
                   cmb_MacroFormat.SelectedIndex != MacroWriteType() ||
                   txt_MacroPath.Text != OptionRow["strMacroPath"].ToString();
        }

        /// <summary>
        /// The stored format of the call information file, CSV when none is stored.
        /// </summary>
        private static int MacroWriteType()
        {
            return (OptionRow["iMacroWriteType"] != DBNull.Value) ? (int)OptionRow["iMacroWriteType"] : (int)CA.CRM.writeMode.CSV;
        }

        private bool IsMacroChanged()
        {
            return IsCallInfoFileChanged() || rdo_ILinkEnable.Checked != true.Equals(OptionRow["iLink"]);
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
                UpdateSettings(CEnum.DBTBL_INTEGER.db_option);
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
