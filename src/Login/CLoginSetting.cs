/*
 * Loads the first-time settings into the panel's controls and writes them back through
 * CWrapManager's application-information record. The constructor fills the language list and the
 * other controls from that record, then picks a language, then applies the localized texts. Saving
 * checks the two code fields, positions on record 1 of the application-information table, sets
 * each field and updates the table. Only after a successful update does it set the user mode,
 * write the ini marker file and raise saveSuccess. Exit only raises closeEvent and does nothing
 * else.
 */
using System;
using System.Windows.Forms;

using CA.Common;
using CA.DataBase;
using CA.Main;
using Components.CDialog;
using Components.CForm;
using LoggerIF;

namespace CA.Login
{
    /// <summary>
    /// The first-time setting, shown before the first login and from the login panel: language,
    /// dial modification for international calls, user mode, softphone and network. Saving
    /// writes them to the application information, marks the first setting as done (the $FLGIN$
    /// file that CMain looks for at start) and raises saveSuccess.
    /// </summary>
    public partial class CLoginSetting : CPanelForm
    {
        /// <summary>
        /// Marker file name, joined to CDB_SETTING.m_defaultPath with a backslash by
        /// WriteFirstLoginFile.
        /// </summary>
        private const string INI_FIRST_LOGIN_NAME = "$FLGIN$";
        private const string INI_FILE_SECTION = "System";
        private const string FIRSTRUN = "FIRST_LOGIN";
        /// <summary>
        /// Language ID used when nothing is saved, and at save when the combo box has no selected
        /// item.
        /// </summary>
        private const string DEFAULT_LANGUAGE = "EN_UK";

        public event EventHandler closeEvent;
        public event EventHandler saveSuccess;

        public CLoginSetting()
        {
            InitializeComponent();
            // Order matters: InitDefaultLanguage searches cmb_Language.Items, which InitComponent
            // fills, so calling it first would leave nothing to select.
            InitComponent();
            InitDefaultLanguage();
            InitLanguage();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            lbl_Setting.Text = CConstant.GetInstance.lbl_Setting;
            lbl_Language.Text = CConstant.GetInstance.txtLanguage;
            grp_DialModification.Text = CConstant.GetInstance.txtDialModification;
            lbl_IntCall.Text = CConstant.GetInstance.lbl_IntCall;
            lbl_AccessCode.Text = CConstant.GetInstance.txtAccessCode;
            lbl_AreaCode.Text = CConstant.GetInstance.txtAreaCode;
            lbl_Example.Text = CConstant.GetInstance.txtExample;
            grp_UserMode.Text = CConstant.GetInstance.txtCAUserMode;
            rdo_Basic.Text = CConstant.GetInstance.txtCABasic;
            rdo_Pro.Text = CConstant.GetInstance.txtCAPro;
            rdo_Supervisor.Text = CConstant.GetInstance.txtCASupervisor;
            rdo_Console.Text = CConstant.GetInstance.txtCAConsole;
            chk_Softphone.Text = CConstant.GetInstance.txtSoftphone;
            chk_UseNetwork.Text = CConstant.GetInstance.txtUseNetwork;
            btn_Save.Text = CConstant.GetInstance.txtFirstSetting_Save;
            btn_Exit.Text = CConstant.GetInstance.txtFirstSetting_Exit;
        }

        /// <summary>
        /// Fills the controls from the saved setting; a fresh installation shows basic, no dial
        /// modification, no softphone and no network.
        /// </summary>
        public void InitComponent()
        {
            cmb_Language.Items.Clear();
            // A null array and null entries are skipped, so a partly filled language list still
            // loads.
            object[] langObj = CLanguageHandler.GetSortedLangObj(CLanguageHandler.GetAvailableLanguage());
            if (langObj != null)
            {
                foreach (object lang in langObj)
                {
                    if (lang != null)
                    {
                        cmb_Language.Items.Add(new LanguageItem((CEnum.LangComboBox)lang));
                    }
                }
            }

            // Defaults are set before the lookup, so when record 1 is not found the method returns
            // with basic mode, empty codes and both boxes unchecked.
            txt_AccessCode.Text = string.Empty;
            txt_AreaCode.Text = string.Empty;
            rdo_Basic.Checked = true;
            chk_Softphone.Checked = false;
            chk_UseNetwork.Checked = false;
            if (!CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                return;
            }
            txt_AccessCode.Text = CWrapManager.Get("Access_Code").ToString();
            txt_AreaCode.Text = CWrapManager.Get("Access_Area").ToString();
            // Maps the saved UserMode onto a radio button: "1" and "2" both show Pro, and "4" and
            // "5" both show console. "0" or any other value keeps the basic default set above.
            switch (CWrapManager.Get("UserMode").ToString())
            {
                case "1":
                case "2":
                    rdo_Pro.Checked = true;
                    break;
                case "3":
                    rdo_Supervisor.Checked = true;
                    break;
                case "4":
                case "5":
                    rdo_Console.Checked = true;
                    break;
            }
            chk_Softphone.Checked = CWrapManager.Get("Softphone").ToString() == "1";
            // Network_ChkBox is compared with "True" because save stores the bool itself, while
            // Softphone is stored as 1 or 0 and compared with "1".
            chk_UseNetwork.Checked = CWrapManager.Get("Network_ChkBox").ToString() == bool.TrueString;
        }

        /// <summary>
        /// Selects the saved language, English when none is saved or its file is missing.
        /// </summary>
        public void InitDefaultLanguage()
        {
            string strLanguage = DEFAULT_LANGUAGE;
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo) && CWrapManager.Get("Language").ToString().Length > 0)
            {
                strLanguage = CWrapManager.Get("Language").ToString();
            }
            // The selection is cleared first, so a saved ID that matches no item falls through to
            // index 0, whichever language sorts first. For example, with a saved "XX" and items
            // [EN_UK, JA], EN_UK is selected. Only an empty list leaves nothing selected.
            cmb_Language.SelectedIndex = -1;
            for (int i = 0; i < cmb_Language.Items.Count; i++)
            {
                if (((LanguageItem)cmb_Language.Items[i]).ID == strLanguage)
                {
                    cmb_Language.SelectedIndex = i;
                    return;
                }
            }
            if (cmb_Language.Items.Count > 0)
            {
                cmb_Language.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The value saved as UserMode: 0 basic, 1 Pro, 3 supervisor, 4 operator console (2 and 5
        /// are the trial modes, which only a login sets).
        /// </summary>
        private int SelectedUserMode(out CEnum.CAMode caMode)
        {
            // Checked in the order supervisor, console, Pro. Since the four buttons share one
            // group box only one can be checked, and basic (0) is the result when none of the
            // other three is.
            if (rdo_Supervisor.Checked)
            {
                caMode = CEnum.CAMode.supervisor;
                return 3;
            }
            if (rdo_Console.Checked)
            {
                caMode = CEnum.CAMode.console;
                return 4;
            }
            if (rdo_Pro.Checked)
            {
                caMode = CEnum.CAMode.pro;
                return 1;
            }
            caMode = CEnum.CAMode.basic;
            return 0;
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            global::LoginValidation inputCheck = new global::LoginValidation();
            // Empty fields pass. A non-empty field must satisfy IsNaturalNumber with
            // CLogin.REGEXP_INTEGER; otherwise an error box is shown and nothing is written.
            if ((txt_AccessCode.Text.Length > 0 && !inputCheck.IsNaturalNumber(txt_AccessCode.Text, CLogin.REGEXP_INTEGER)) ||
                (txt_AreaCode.Text.Length > 0 && !inputCheck.IsNaturalNumber(txt_AreaCode.Text, CLogin.REGEXP_INTEGER)))
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_INVALIDRANGE, CMessageBox.buttontype.OK,
                                                   CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                return;
            }
            // Find positions CWrapManager on record 1, which the Set calls below write into.
            // Without that record there is nothing to save to, so only an error is logged.
            if (!CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                CErrorLog.writeError("[CLoginSetting] No application information to save the setting in.");
                return;
            }

            CEnum.CAMode caMode;
            string strLanguage = (cmb_Language.SelectedItem != null) ? ((LanguageItem)cmb_Language.SelectedItem).ID : DEFAULT_LANGUAGE;
            CWrapManager.Set("Language", strLanguage);
            CWrapManager.Set("Access_Code", txt_AccessCode.Text);
            CWrapManager.Set("Access_Area", txt_AreaCode.Text);
            // SelectedUserMode returns the stored number and also fills caMode. For example,
            // console stores 4 and sets CAMode.console, which reaches CLogin.CAUserMode only after
            // the update succeeds.
            CWrapManager.Set("UserMode", SelectedUserMode(out caMode));
            CWrapManager.Set("Softphone", chk_Softphone.Checked ? 1 : 0);
            CWrapManager.Set("Network_ChkBox", chk_UseNetwork.Checked);
            // If the update fails, the user mode, the marker file and saveSuccess are all skipped.
            if (!CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_appInfo))
            {
                CErrorLog.writeError("[CLoginSetting] Fail to update the application information.");
                return;
            }
            CLogin.CAUserMode = caMode;
            // A failure here is caught and logged inside WriteFirstLoginFile, so saveSuccess is
            // still raised.
            WriteFirstLoginFile();

            if (saveSuccess != null)
            {
                saveSuccess(this, e);
            }
        }

        /// <summary>
        /// The mark of a done first setting, read by CMain at start and by TrialValidation.
        /// </summary>
        private static void WriteFirstLoginFile()
        {
            try
            {
                // Builds a fresh ini holding only System/FIRST_LOGIN=Enabled and saves it to the
                // marker path; an exception is logged with its message.
                Gajatko.IniFiles.IniFile iniFile = new Gajatko.IniFiles.IniFile();
                iniFile[INI_FILE_SECTION][FIRSTRUN] = "Enabled";
                iniFile.Save(CA.DataBase.CDB_SETTING.m_defaultPath + "\\" + INI_FIRST_LOGIN_NAME);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CLoginSetting - WriteFirstLoginFile]" + ex.Message);
            }
        }

        private void btn_Exit_Click(object sender, EventArgs e)
        {
            // The null check avoids a NullReferenceException when no handler is subscribed.
            if (closeEvent != null)
            {
                closeEvent(this, e);
            }
        }

        /// <summary>
        /// A language of the combo box: its description shown, its ID saved.
        /// </summary>
        private class LanguageItem
        {
            public readonly string ID;
            private readonly string m_strDescription;

            public LanguageItem(CEnum.LangComboBox lang)
            {
                ID = lang.ID;
                m_strDescription = lang.DESC;
            }

            /// <summary>
            /// The combo box shows each item through ToString, so the user sees the description
            /// while the ID stays available for saving.
            /// </summary>
            public override string ToString()
            {
                return m_strDescription;
            }
        }
    }
}
