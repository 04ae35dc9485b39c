/*
 * Builds the dialog for creating or editing one contact, either blank, prefilled from a directory
 * entry's name, phone and email, or loaded by key. Each constructor runs InitializeComponent, then
 * InitLanguage, which labels every tab, group box and caption by walking the control tree and
 * taking localized strings from one flat array in order. It then fills the group and voice-mail
 * combo boxes, which depend on currMode, so the mode is assigned before those calls. A key of -1
 * means a new contact, so the General tab is removed and the first group is selected. Any other
 * key loads the record from the personal or My List table. A hidden ActiveX media player is built
 * for sound playback except in OptionContact mode, and the PBX location fields are hidden when
 * CDataBuffer reports no network use.
 */
using AxWMPLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CA.Main;
using Components.CForm;

namespace CA.Contact_List
{
    public partial class CContactList : CABaseForm
    {

        /// <summary>
        /// Key of the contact being edited; -1 means a new contact. The constructors set it. A -1
        /// value removes the General tab and makes InitVoiceMailCombo fill the voice-mail box from
        /// the options default.
        /// </summary>
        public int m_intKeys = -1;
        int m_ContactType = -1;
        string m_strImagePath = string.Empty;
        ToolTip TTContactGroup = new ToolTip();

        Image m_Image;
        bool m_Truncate;
        private bool TempbIsload;
        public bool blMyContactCheckingOk;

        // Component Var
        private AxWindowsMediaPlayer axWindowsMediaPlayer;


        private bool IsShown;
        string mImageInvalidErrorMsg = "";

        // JIRA 934
        private bool mIsOpenFromParentPage = false;
        Boolean mIsFormShown = false;

        public CContactList.ShowInvalidImageErrorOnFormShownDel ShowInvalidImageErrorOnFormShown;
        public CContactList.GetIsParentPageShownDel GetIsParentPageShown;
        /// <summary>
        /// Static, so one delegate instance is shared by every CContactList form in the process
        /// rather than held per dialog.
        /// </summary>
        private static EventHandler<Components.CCustomItems.EventArgs<DataRowAction, DataTable>> contactTableChanged;
        /// <summary>
        /// Chooses which group table fills the group combo and whether voice mail is shown.
        /// InitCombox and InitVoiceMailCombo read it, so each constructor assigns it before calling
        /// them.
        /// </summary>
        private ContactListMode currMode;
        private string m_strTempInvalidControl = string.Empty;
        /// <summary>
        /// Overwritten by every constructor; the two-argument constructor passes -1.
        /// </summary>
        private int myListTabIndex = 1;

        private System.Windows.Forms.Button but_OK;
        private System.Windows.Forms.Button but_Cancel;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ToolTip imageToolTip;
        private System.ComponentModel.BackgroundWorker LoadImage_BackGroudWorker;
        private System.Windows.Forms.ToolTip textToolTip;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tc_ContactList;
        private System.Windows.Forms.TabPage tp_General;
        private System.Windows.Forms.GroupBox gb_SPopup;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label lbl_rdURL;
        private System.Windows.Forms.Label lbl_ndURL;
        private System.Windows.Forms.Label lbl_stURL;
        private System.Windows.Forms.GroupBox gb_SCompany;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label lbl_Fax;
        private System.Windows.Forms.Label lbl_PostCode;
        private System.Windows.Forms.Label lbl_Address;
        private System.Windows.Forms.Label lbl_Section;
        private System.Windows.Forms.Label lbl_Department;
        private System.Windows.Forms.Label lbl_CompanyName;
        private System.Windows.Forms.PictureBox pic_SummaryImage;
        private System.Windows.Forms.GroupBox gb_SContact;
        private System.Windows.Forms.Label lbl_PNoOffice;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lbl_PNoHome;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabPage tp_Contact;
        private System.Windows.Forms.TextBox Email;
        private System.Windows.Forms.Label lbl_CEmail;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox First_Name;
        private System.Windows.Forms.TextBox Last_Name;
        private System.Windows.Forms.TextBox Contact_Name;
        private System.Windows.Forms.Label lbl_CLastName;
        private System.Windows.Forms.Label lbl_CstName;
        private System.Windows.Forms.Label lbl_CContactName;
        private System.Windows.Forms.GroupBox gb_Phone;
        private System.Windows.Forms.TextBox Phone_Home;
        private System.Windows.Forms.TextBox Phone_Mobile;
        private System.Windows.Forms.TextBox Phone_Office;
        private System.Windows.Forms.Label lbl_HomeNo;
        private System.Windows.Forms.Label lbl_MobileNo;
        private System.Windows.Forms.Label lbl_OfficeNo;
        private System.Windows.Forms.TextBox Sensor_No;
        private System.Windows.Forms.TextBox Door_No;
        private System.Windows.Forms.TabPage tp_Company;
        private System.Windows.Forms.GroupBox gb_Company;
        private System.Windows.Forms.TextBox FAX;
        private System.Windows.Forms.TextBox PostCode;
        private System.Windows.Forms.TextBox Address;
        private System.Windows.Forms.TextBox Section;
        private System.Windows.Forms.TextBox Department;
        private System.Windows.Forms.TextBox Company_Name;
        private System.Windows.Forms.Label lbl_CFax;
        private System.Windows.Forms.Label lbl_CPostCode;
        private System.Windows.Forms.Label lbl_CAddress;
        private System.Windows.Forms.Label lbl_CSection;
        private System.Windows.Forms.Label lbl_CDepartment;
        private System.Windows.Forms.Label lbl_Company;
        private System.Windows.Forms.TabPage tp_Popup;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox Memo;
        private System.Windows.Forms.Label lbl_PMemo;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button btn_RingPlay;
        private System.Windows.Forms.Button btn_BrowseRing;
        private System.Windows.Forms.TextBox Ring_URL;
        private System.Windows.Forms.CheckBox ChkBox_Ring;
        private System.Windows.Forms.Button btn_BrowseImage;
        private System.Windows.Forms.TextBox Image_URL;
        private System.Windows.Forms.CheckBox Chkbox_Image;
        private System.Windows.Forms.GroupBox gb_URL;
        private System.Windows.Forms.TextBox th_URL;
        private System.Windows.Forms.TextBox nd_URL;
        private System.Windows.Forms.TextBox st_URL;
        private System.Windows.Forms.Label lbl_3rdURL;
        private System.Windows.Forms.Label lbl_2ndURL;
        private System.Windows.Forms.Label lbl_1stURL;
        private System.Windows.Forms.PictureBox pic_PopupImage;
        private Components.CImageComboBox.CDividerCombox cb_contactType;
        private System.Windows.Forms.Label lbl_ContactType;
        private System.Windows.Forms.Label lbl_Sensor;
        private System.Windows.Forms.Label lbl_Door;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label lbl_Memo;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtbox32;
        private System.Windows.Forms.Label lbl_PNoMobile;
        private System.Windows.Forms.TableLayoutPanel tblLayout_Contact;
        private System.Windows.Forms.Label lbl_CName;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TableLayoutPanel tblLayout_Company;
        private System.Windows.Forms.TableLayoutPanel tblLayout_Popup;
        private System.Windows.Forms.Label lbl_ContactListGroup;
        private System.Windows.Forms.TextBox Phone_Scrty;
        private System.Windows.Forms.Label lbl_PhoneSecretary;
        private System.Windows.Forms.Label lbl_PSecretary;
        private System.Windows.Forms.Label label2;
        private Components.CImageComboBox.CDividerCombox cb_ContactListGroup;
        private System.Windows.Forms.TableLayoutPanel tblLayout_PopupImage;
        private System.Windows.Forms.TableLayoutPanel tblLayout_SummaryImage;
        private System.Windows.Forms.TextBox Email_To_SMS;
        private System.Windows.Forms.Label lbl_CEmailToSMS;
        private System.Windows.Forms.Label lbl_EmailToSMS;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label lbl_Email;
        private System.Windows.Forms.Label lbl_Location;
        private System.Windows.Forms.Label lbl_PBXName;
        private System.Windows.Forms.TextBox PBX_NAME;
        private System.Windows.Forms.Label lbl_PBXLocation;
        private System.Windows.Forms.Label lbl_CVoiceMail;
        private Components.CImageComboBox.OptionCombox Voice_Mail;

        #region "InitLanguage"

        private int _ascId = 1;
        /// <summary>
        /// Control names of the text fields; InitLanguage replaces it with an array holding the
        /// same names.
        /// </summary>
        string[] m_strLabel = new string[]{ "th_URL", "nd_URL", "st_URL", "FAX", "Company_Name", "PostCode", "Department",
             "Section", "Phone_Mobile", "Phone_Office", "Phone_Home", "Contact_Name", "Email"};

        /// <summary>
        /// Localized captions that InitFm reads strictly in sequence. Indexes 0 to 2 fill the
        /// contact-type combo, and index 3 onward is used by tab titles, group box titles and
        /// captions in control-tree order; the Contact tab starts at index 24. Adding, removing or
        /// reordering a control shifts every later caption unless this array changes with it. As a
        /// field initializer it reads CConstant when the form is constructed, and InitLanguage
        /// rebuilds it.
        /// </summary>
        string[] strlabel = new string[]
        {
            CConstant.GetInstance.LB_PHONE,
            CConstant.GetInstance.LB_DOOR,
            CConstant.GetInstance.LB_SENSOR,
            CConstant.GetInstance.TN_GENERAL,
            CConstant.GetInstance.LB_URL,
            CConstant.GetInstance.LB_1URL,
            CConstant.GetInstance.LB_2URL,
            CConstant.GetInstance.LB_3URL,
            CConstant.GetInstance.TN_COMPANY,
            CConstant.GetInstance.LB_DEPARTMENT,
            CConstant.GetInstance.LB_FAX,
            CConstant.GetInstance.LB_POSTCODE,
            CConstant.GetInstance.LB_SECTION,
            CConstant.GetInstance.LB_ADDRESS,
            CConstant.GetInstance.LB_COMPANYNAME,
            CConstant.GetInstance.TN_CONTACT,
            CConstant.GetInstance.LB_EMAIL,
            CConstant.GetInstance.LB_PNMOBILE,
            CConstant.GetInstance.LB_CONTACTNAME,
            CConstant.GetInstance.LB_PNOFFICE,
            CConstant.GetInstance.LB_EMAILTOSMS,
            CConstant.GetInstance.LB_PNHOME,
            CConstant.GetInstance.LBL_PHONESECRETARY,
            CConstant.GetInstance.LB_LOCATION,
            CConstant.GetInstance.TN_CONTACT,
            CConstant.GetInstance.LB_VOICEMAIL,
            CConstant.GetInstance.LB_EMAILTOSMS,
            CConstant.GetInstance.LB_EMAIL,
            CConstant.GetInstance.LB_LOCATION,
            CConstant.GetInstance.LBL_CONTACTLISTGROUP,
            CConstant.GetInstance.LB_LASTNAME,
            CConstant.GetInstance.LB_FIRSTNAME,
            CConstant.GetInstance.LB_CONTACTNAME,
            CConstant.GetInstance.LB_PHONE,
            CConstant.GetInstance.LBL_PHONESECRETARY,
            CConstant.GetInstance.LB_CONTACTTYPE,
            CConstant.GetInstance.LBL_SENSOR,
            CConstant.GetInstance.LBL_DOOR,
            CConstant.GetInstance.LB_PNHOME,
            CConstant.GetInstance.LB_PNMOBILE,
            CConstant.GetInstance.LB_PNOFFICE,
            CConstant.GetInstance.TN_COMPANY,
            CConstant.GetInstance.TN_COMPANY,
            CConstant.GetInstance.LB_FAX,
            CConstant.GetInstance.LB_POSTCODE,
            CConstant.GetInstance.LB_ADDRESS,
            CConstant.GetInstance.LB_SECTION,
            CConstant.GetInstance.LB_DEPARTMENT,
            CConstant.GetInstance.LB_COMPANYNAME,
            CConstant.GetInstance.TN_POPUP,
            "",
            CConstant.GetInstance.LB_MEMO,
            "",
            CConstant.GetInstance.BU_BROWSE,
            CConstant.GetInstance.CB_RING,
            CConstant.GetInstance.BU_BROWSE,
            CConstant.GetInstance.CB_IMAGE,
            CConstant.GetInstance.LB_URL,
            CConstant.GetInstance.LB_T3URL,
            CConstant.GetInstance.LB_T2URL,
            CConstant.GetInstance.LB_T1URL

        };

        private void InitFm()
        {
            // Running index into strlabel. It starts at 3 because indexes 0 to 2 belong to the
            // contact-type combo, and each caption assignment below advances it by one.
            int intMapping = 3;
            // Cleared first so that repeated InitLanguage calls do not stack duplicate contact
            // types.
            cb_contactType.Items.Clear();
            try
            {
                // Items 0, 1 and 2 are the phone, door and sensor captions.
                for (int i = 0; i <= 2; i++)
                {
                    // label mapping to keep the contact type labels right if LB_PHONE, LB_DOOR, LB_SENSOR are updated in the THEMES
                    cb_contactType.Items.Add(this.strlabel[i]);
                }

                // Tabs are visited in TabPages order, so the captions used depend on which tabs
                // are present. The constructors remove the General tab only after InitLanguage has
                // run.
                foreach (TabPage tp in tc_ContactList.TabPages)
                {
                    // Resetting to 24 pins the Contact tab and every tab visited after it to fixed
                    // caption positions. This holds however many captions earlier tabs used, for
                    // example when the General tab has already been removed.
                    if (tp.Name == "tp_Contact")
                        intMapping = 24; // label mapping to keep the contact's field labels right if LB_PHONE, LB_DOOR, LB_SENSOR are updated in the THEMES

                    // The tab title takes the current entry. With the General tab first, that tab
                    // gets index 3 and the Contact tab gets index 24.
                    tp.Text = this.strlabel[intMapping++];
                    if (tp.Name.Equals("tp_Popup"))
                    {
                        // Only the tab page's direct TextBox children get the 256 limit here; text
                        // boxes nested in group boxes or panels are not reached by this loop.
                        foreach (Control ctr in tp.Controls)
                        {
                            if (ctr is TextBox)
                                (ctr as TextBox).MaxLength = 256;
                        }
                    }

                    foreach (Control ctr_o in tp.Controls)
                    {
                        // A group box uses one caption for its title before its children use
                        // theirs.
                        if (ctr_o is GroupBox)
                            ctr_o.Text = this.strlabel[intMapping++];

                        // Text boxes in the phone group get 64 characters, except Door_No and
                        // Sensor_No, which the check below narrows to 2.
                        if (ctr_o.Name.Equals("gb_Phone"))
                        {
                            foreach (Control ctr in ctr_o.Controls)
                            {
                                if (ctr is TextBox)
                                {
                                    (ctr as TextBox).MaxLength = 64;

                                    if (ctr == Door_No || ctr == Sensor_No)
                                        (ctr as TextBox).MaxLength = 2;
                                }
                            }
                        }

                        // This walk runs for every control on the tab, not only group boxes, so a
                        // panel placed directly on a tab page also has its children labelled.
                        foreach (Control ctr in ctr_o.Controls)
                        {

                            if (ctr is Label || ctr is Button || ctr is CheckBox)
                            {
                                // Name matching is case-sensitive and by substring. Designer names
                                // such as label31 and tblLayout_Contact keep their text and use no
                                // caption, while lbl_ names take the next one.
                                if (!ctr.Name.Contains("label") && !ctr.Name.Contains("tblLayout"))
                                    ctr.Text = this.strlabel[intMapping++];
                            }
                            else if (ctr is Panel)
                            {
                                // TableLayoutPanel derives from Panel, so table layouts inside a
                                // group box are walked here too. Every child of any control type
                                // takes the next caption unless its name contains those
                                // substrings.
                                System.Windows.Forms.Panel pc = ctr as Panel;
                                foreach (Control ctr2 in pc.Controls)
                                {
                                    if (!ctr2.Name.Contains("label") && !ctr2.Name.Contains("tblLayout"))
                                        ctr2.Text = this.strlabel[intMapping++];
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and stops the labelling, for example when the index runs
                // past the end of strlabel because the controls outnumber the captions. The
                // enabling and length settings below still run because they follow the catch.
                LoggerIF.CErrorLog.writeError("[CContactList - InitFm] - " + ex.Message);
            }
            // The door and sensor numbers and the browse, play and URL controls start disabled;
            // this method does not enable them.
            Door_No.Enabled = false;
            btn_BrowseImage.Enabled = false;
            btn_BrowseRing.Enabled = false;
            btn_RingPlay.Enabled = false;
            Ring_URL.Enabled = false;
            Sensor_No.Enabled = false;
            Image_URL.Enabled = false;

            // Every call, including a later InitLanguage, resets the selection to the first type,
            // the phone caption.
            cb_contactType.SelectedIndex = 0;

            Contact_Name.BackColor = Color.LemonChiffon;

            // These fixed limits are applied after the caption walk. First_Name and Last_Name
            // allow 20 characters, which matches the truncation in the LDAP constructor, and
            // Contact_Name allows 32.
            FAX.MaxLength = 64;
            Section.MaxLength = 64;
            Address.MaxLength = 128;
            PostCode.MaxLength = 16;
            Last_Name.MaxLength = 20;
            First_Name.MaxLength = 20;
            Department.MaxLength = 64;
            Contact_Name.MaxLength = 32;
            Company_Name.MaxLength = 64;
        }

        public override void InitLanguage()
        {
            // The base method runs first, so any text it sets on the controls below is overwritten
            // here.
            base.InitLanguage();
            but_OK.Text = CConstant.GetInstance.MBX_OK;
            but_Cancel.Text = CConstant.GetInstance.MBX_CANCEL;
            this.Text = CConstant.GetInstance.TN_CONTACT;
            lbl_Memo.Text = CConstant.GetInstance.LB_MEMO;
            // Holds the same names as the m_strLabel initializer and replaces that field along
            // with strlabel.
            string[] tempLabel =
                {
                    "th_URL",       "nd_URL",        "st_URL",     "FAX",
                    "Company_Name", "PostCode",      "Department", "Section",
                    "Phone_Mobile", "Phone_Office",  "Phone_Home", "Contact_Name",
                    "Email"              
                };

            // Built from CConstant at call time, so the captions follow the language active now
            // rather than the one read when the field initializers ran. Entries must keep the same
            // order and count as the strlabel initializer, because InitFm uses them by position.
            string[] tempString =
                {
                    CConstant.GetInstance.LB_PHONE,
                    CConstant.GetInstance.LB_DOOR,
                    CConstant.GetInstance.LB_SENSOR,
                    CConstant.GetInstance.TN_GENERAL,
                    CConstant.GetInstance.LB_URL,
                    CConstant.GetInstance.LB_1URL,
                    CConstant.GetInstance.LB_2URL,
                    CConstant.GetInstance.LB_3URL,
                    CConstant.GetInstance.TN_COMPANY,
                    CConstant.GetInstance.LB_DEPARTMENT,
                    CConstant.GetInstance.LB_FAX,
                    CConstant.GetInstance.LB_POSTCODE,
                    CConstant.GetInstance.LB_SECTION,
                    CConstant.GetInstance.LB_ADDRESS,
                    CConstant.GetInstance.LB_COMPANYNAME,
                    CConstant.GetInstance.TN_CONTACT,
                    CConstant.GetInstance.LB_EMAIL,
                    CConstant.GetInstance.LB_PNMOBILE,
                    CConstant.GetInstance.LB_CONTACTNAME,
                    CConstant.GetInstance.LB_PNOFFICE,
                    CConstant.GetInstance.LB_EMAILTOSMS,
                    CConstant.GetInstance.LB_PNHOME,
                    CConstant.GetInstance.LBL_PHONESECRETARY,
                    CConstant.GetInstance.LB_LOCATION,
                    CConstant.GetInstance.TN_CONTACT,
                    CConstant.GetInstance.LB_VOICEMAIL,
                    CConstant.GetInstance.LB_EMAILTOSMS,
                    CConstant.GetInstance.LB_EMAIL,
                    CConstant.GetInstance.LB_LOCATION,
                    CConstant.GetInstance.LBL_CONTACTLISTGROUP,
                    CConstant.GetInstance.LB_LASTNAME,
                    CConstant.GetInstance.LB_FIRSTNAME,
                    CConstant.GetInstance.LB_CONTACTNAME,
                    CConstant.GetInstance.LB_PHONE,
                    CConstant.GetInstance.LBL_PHONESECRETARY,
                    CConstant.GetInstance.LB_CONTACTTYPE,

                    CConstant.GetInstance.LBL_SENSOR,
                    CConstant.GetInstance.LBL_DOOR,
                    CConstant.GetInstance.LB_PNHOME,
                    CConstant.GetInstance.LB_PNMOBILE,
                    CConstant.GetInstance.LB_PNOFFICE,

                    CConstant.GetInstance.TN_COMPANY,
                    CConstant.GetInstance.TN_COMPANY,


                    CConstant.GetInstance.LB_FAX,
                    CConstant.GetInstance.LB_POSTCODE,
                    CConstant.GetInstance.LB_ADDRESS,
                    CConstant.GetInstance.LB_SECTION,
                    CConstant.GetInstance.LB_DEPARTMENT,
                    CConstant.GetInstance.LB_COMPANYNAME,
                    CConstant.GetInstance.TN_POPUP,
                    "",
                    CConstant.GetInstance.LB_MEMO,
                    "",
                    CConstant.GetInstance.BU_BROWSE,
                    CConstant.GetInstance.CB_RING,
                    CConstant.GetInstance.BU_BROWSE,
                    CConstant.GetInstance.CB_IMAGE,
                    CConstant.GetInstance.LB_URL,
                    CConstant.GetInstance.LB_T3URL,
                    CConstant.GetInstance.LB_T2URL,
                    CConstant.GetInstance.LB_T1URL                    
                };
            m_strLabel = tempLabel;
            strlabel = tempString;
            // Relabels the whole form from the new arrays and resets the contact type, enabled
            // states and length limits.
            InitFm();

            // Runs after InitFm has set the captions, so the URL summary label takes the width of
            // the company-name label.
            lbl_stURL.Width = lbl_CompanyName.Width;
        }

        #endregion

        #region "Voice Mail Change Request"
        //for In the network condition 
        private void InitVoiceMailCombo(int intKeys)
        {
            // Cleared before loading so the box holds only the current list.
            Voice_Mail.Items.Clear();
            switch (currMode)
            {
                case ContactListMode.PersonalContact:
                case ContactListMode.CommonContact:
                case ContactListMode.MyList:
                    // All three of these modes share the same formatted group list from
                    // VoiceMailController.
                    CA.Common.VoiceMailController _voiceMailContoller = new CA.Common.VoiceMailController();
                    System.Collections.Generic.List<string> _list = _voiceMailContoller.GetMailsGroupListFormatted();
                    Voice_Mail.Items.AddRange(_list.ToArray());
                    break;
                // OptionContact hides the label and the box instead of filling them. A mode not
                // listed in this switch leaves the box empty and visible.
                case ContactListMode.OptionContact:     //no voicemails for Optionscontact
                    lbl_CVoiceMail.Visible = false;
                    Voice_Mail.Visible = false;
                    break;
            }

            // Only a new contact, with key -1, takes the default from the options; for an existing
            // key the text is left as it is.
            if (intKeys == -1)
            {
                //for creation of contacts ignore the saved voice mail box entry in the DB
                Voice_Mail.Text = CA.Common.clsContactListOperation.m_singleton.GetVMFromOption();
            }

        }
        #endregion

        #region "ContactGroup"

        private void InitCombox()
        {
            try
            {
                // Items are appended without clearing, so the combo is filled once per form, which
                // the constructors do. Modes other than PersonalContact and MyList add nothing and
                // leave the combo enabled.
                switch (currMode)
                {
                    case ContactListMode.PersonalContact:
                        // An empty group table leaves the combo empty and disabled.
                        if (CDataBuffer.dtblContactGroupList.Rows.Count > 0)
                        {
                            // Sort is set on the DefaultView of the shared CDataBuffer table, so
                            // the Sequence order stays in effect for any other code reading that
                            // view.
                            CDataBuffer.dtblContactGroupList.DefaultView.Sort = "Sequence ASC ";

                            foreach (DataRowView r in CDataBuffer.dtblContactGroupList.DefaultView)
                            {
                                string sGroupName = r["Group_Name"].ToString();
                                // Only the built-in groups are localized: a stored Business name
                                // on the row with ID 1 becomes CB_BUSINESS, and Private with ID 2
                                // becomes CB_PRIVATE. A renamed group, or a matching name on
                                // another ID, is shown as stored. A non-integer ID makes the cast
                                // throw, which the catch below logs.
                                if (sGroupName.Equals(CEnum.Contact_Group.Business) && (int)r["ID"] == 1)
                                    sGroupName = CConstant.GetInstance.CB_BUSINESS;
                                else if (sGroupName.Equals(CEnum.Contact_Group.Private) && (int)r["ID"] == 2)
                                    sGroupName = CConstant.GetInstance.CB_PRIVATE;
                                cb_ContactListGroup.Items.Add(sGroupName);
                            }
                        }
                        else
                            cb_ContactListGroup.Enabled = false;
                        break;
                    case ContactListMode.MyList:
                        // sorting
                        if (CDataBuffer.dtblMyListContactGroup.Rows.Count > 0)
                        {
                            // My List groups are shown in Sequence order under their stored names,
                            // with no localization.
                            CDataBuffer.dtblMyListContactGroup.DefaultView.Sort = "Sequence ASC ";
                            foreach (DataRowView r in CDataBuffer.dtblMyListContactGroup.DefaultView)
                            {
                                cb_ContactListGroup.Items.Add(r["Group_Name"].ToString());
                            }
                        }
                        else
                            cb_ContactListGroup.Enabled = false;
                        break;                  
                }
            }
            catch (Exception ex)
            {
                // A failure leaves the combo holding the groups added before it.
                LoggerIF.CErrorLog.writeError("[CContactList - InitCombox] - " + ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Write-only; lets a caller supply the player, for example in OptionContact mode, where
        /// the constructor creates none. The player is hidden because it only plays sound; a null
        /// value is stored and nothing is hidden.
        /// </summary>
        public AxWindowsMediaPlayer WindowsMediaPlayer
        {
            set
            {
                axWindowsMediaPlayer = value;

                // this control is only use for playing sound
                // should be hide from form
                if (axWindowsMediaPlayer != null)
                {
                    axWindowsMediaPlayer.Hide();
                }
            }
        }


        /// <summary>
        /// Builds the player in code. OcxState comes from the form's resources, the handlers are
        /// attached before the control joins Controls, and BeginInit and EndInit bracket the whole
        /// setup as ActiveX hosting requires.
        /// </summary>
        private void InitialAXHostWindowPlayer()
        {
            try
            {
                System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(CContactList));
                axWindowsMediaPlayer = new AxWMPLib.AxWindowsMediaPlayer();
                ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer)).BeginInit();

                // 
                // axWindowsMediaPlayer
                //
                this.axWindowsMediaPlayer.Enabled = true;
                this.axWindowsMediaPlayer.Location = new System.Drawing.Point(2, 546);
                this.axWindowsMediaPlayer.Name = "axWindowsMediaPlayer";
                this.axWindowsMediaPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(componentResourceManager.GetObject("axWindowsMediaPlayer.OcxState")));
                // Kept at 10 by 10 pixels; the constructors also hide it.
                this.axWindowsMediaPlayer.Size = new System.Drawing.Size(10, 10);
                this.axWindowsMediaPlayer.TabIndex = 3;
                this.axWindowsMediaPlayer.ErrorEvent += new EventHandler(this.SoundPlay_ErrorEvent);
                this.axWindowsMediaPlayer.PlayStateChange += new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(this.SoundPlayStateChange);
                this.axWindowsMediaPlayer.MediaError += new AxWMPLib._WMPOCXEvents_MediaErrorEventHandler(this.SoundPlayMediaError);

		        this.Controls.Add(this.axWindowsMediaPlayer);

                ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer)).EndInit();
            }
            catch (Exception ex)
            {
                // If creating or initializing the ActiveX control fails, the error is logged and
                // the form still opens. The field may then be null or a partly set-up player, so
                // callers check it for null before use.
                LoggerIF.CErrorLog.writeError("[CContactList - InitialWindowPlayer] - PC Sound Device Error " + ex.Message.ToString());
            }
        }

        #region LDAP


        /// <summary>
        /// Opens a new contact prefilled from a directory entry. The name is split into first and
        /// last names, the phone is reduced to dialable characters and the email is cut to 256
        /// characters. Null or empty arguments leave their fields blank.
        /// </summary>
        public CContactList(string ldapName, string ldapPhoneNumber, string ldapEmailAddress, ContactListMode _mode, int _myListTabIndex)
        {
            InitializeComponent();
            // Runs before currMode is set, which works because InitFm does not read the mode.
            InitLanguage();
            InitialAXHostWindowPlayer();

            this.currMode = _mode;
            this.myListTabIndex = _myListTabIndex;

            // Needs currMode, which is assigned just above.
            this.InitCombox();
            this.ShowInTaskbar = false;

            // A directory entry is always stored as a new record, so the key is -1 and the
            // voice-mail box gets the options default.
            this.m_intKeys = -1;
            this.InitVoiceMailCombo(this.m_intKeys);

            // this control is only use for playing sound
            // should be hide from form
            if (axWindowsMediaPlayer != null)
            {
                this.axWindowsMediaPlayer.Hide();
            }

            // New contacts show no General tab. Removing it after InitLanguage leaves the caption
            // indexes used there unchanged.
            tc_ContactList.TabPages.Remove(tp_General);
            if (cb_ContactListGroup.Items.Count > 0)
            {
                // The first group in Sequence order becomes the default when any groups exist.
                cb_ContactListGroup.SelectedIndex = 0;
            }

            if (!string.IsNullOrEmpty(ldapName))
            {
                ldapName = ldapName.Trim();

                string tmp = ldapName;
                // Removes one character from the end on each pass until GetByteLength reports at
                // most 32, the same number as Contact_Name's MaxLength.
                while (GetByteLength(tmp) > 32) // tested & verified with chinese name
                {
                    tmp = tmp.Substring(0, tmp.Length - 1);
                }
                // Only the display name uses the byte-limited copy; the first and last names below
                // are cut from the full trimmed name.
                Contact_Name.Text = IsChineseChar(tmp);

                int idxBoundary = -1;
                // Looks for the first space separator. Tabs and line breaks are whitespace but not
                // SpaceSeparator, so they do not split, while a no-break space does. For "Anna
                // Maria Lopez" the index is 4, which gives first name Anna and last name Maria
                // Lopez.
                for (int i = 0; i < ldapName.Length; i++)
                {
                    if (char.IsWhiteSpace(ldapName[i]) && char.GetUnicodeCategory(ldapName[i]) == System.Globalization.UnicodeCategory.SpaceSeparator)
                    {
                        idxBoundary = i;
                        break;
                    }
                }

                if (idxBoundary != -1)
                {
                    String firstName = ldapName.Substring(0, idxBoundary).Trim();
                    // Both parts are cut to 20 characters, the MaxLength InitFm gives these boxes,
                    // because text set from code is not limited by MaxLength.
                    if (firstName.Length > 20)
                    {
                        this.First_Name.Text = firstName.Substring(0, 20);
                    }
                    else
                    {
                        this.First_Name.Text = firstName;
                    }

                    String lastName = ldapName.Substring(idxBoundary + 1).Trim();
                    if (lastName.Length > 20)
                    {
                        this.Last_Name.Text = lastName.Substring(0, 20);
                    }
                    else
                    {
                        this.Last_Name.Text = lastName;
                    }
                }
                else
                {
                    // With no space, the whole name goes into First_Name and Last_Name stays
                    // empty.
                    if (ldapName.Length > 20)
                    {
                        this.First_Name.Text = ldapName.Substring(0, 20);
                    }
                    else
                    {
                        this.First_Name.Text = ldapName;
                    }
                }
            }
            if (!string.IsNullOrEmpty(ldapPhoneNumber))
            {
                // Keeps only digits, #, *, capital P and hyphens. For example, "+12 (34) 567-89
                // P1" becomes "1234567-89P1", and a lowercase p would be dropped.
                this.Phone_Office.Text = Regex.Replace(ldapPhoneNumber, @"[^0-9#*P-]", "");
            }
            if (!string.IsNullOrEmpty(ldapEmailAddress))
            {
                // Capped at 256 characters; shorter addresses are used unchanged.
                if (ldapEmailAddress.Length > 256)
                {
                    this.Email.Text = ldapEmailAddress.Substring(0, 256);
                }
                else
                {
                    this.Email.Text = ldapEmailAddress;
                }
            }

            // JIRA 1100 to change the label name from 'PBX_Name' to 'Location'
            if (!CDataBuffer.boIsUseNetwork)
            {
                // Without network use, the PBX location field and both of its labels are hidden.
                this.PBX_NAME.Visible = false;
                this.lbl_Location.Visible = false;

                this.lbl_PBXName.Visible = false;
                this.lbl_PBXLocation.Visible = false;
            }
        }

        /// <summary>
        /// Opens a contact by key. A key of -1 starts a blank record. Any other key loads the
        /// record from the personal or My List table in those two modes; other modes with a key
        /// load nothing here.
        /// </summary>
        public CContactList(int intKeys, ContactListMode _mode, int _myListTabIndex)
        {
            InitializeComponent();

            // for assigning a handle from the start in the
            // 'OptionsContactList' mode for Invoke calls during the loading of contact entries
            // so that, Invoke need not be replaced by unsafe BeginInvoke from OptionsContactList
            if (_mode == ContactListMode.OptionContact)
            {
                if (this.Handle == IntPtr.Zero)
                {
                    this.CreateHandle();
                }
            }
            else
            {
                // No media player is built in OptionContact mode, so axWindowsMediaPlayer stays
                // null unless WindowsMediaPlayer assigns one.
                InitialAXHostWindowPlayer();
            }
            // Key and mode are stored before InitLanguage and InitCombox, and InitCombox reads the
            // mode.
            this.m_intKeys = intKeys;
            currMode = _mode;
            this.myListTabIndex = _myListTabIndex;
            InitLanguage();
            this.InitCombox();
            this.ShowInTaskbar = false;

            // this control is only use for playing sound
            // should be hide from form
            if (axWindowsMediaPlayer != null)
            {
                axWindowsMediaPlayer.Hide();
            }

            // The General tab is removed only for new contacts; existing contacts keep it.
            if (this.m_intKeys == -1)
            {
                tc_ContactList.TabPages.Remove(tp_General);
                if (cb_ContactListGroup.Items.Count > 0)
                {
                    cb_ContactListGroup.SelectedIndex = 0;
                }
            }
            else
            {
                switch (currMode)
                {
                    case ContactListMode.PersonalContact:
                        // Fills the fields from the stored record for this key. CommonContact and
                        // OptionContact modes skip this loading.
                        ReadContactInfo(CEnum.DBTBL_INTEGER.db_contactlist, intKeys);
                        break;

                    case ContactListMode.MyList:
                        this.ReadContactInfo(CEnum.DBTBL_INTEGER.db_myList, intKeys);
                        break;
                }
               
                Contact_Name.Focus();
            }

            // Runs after the record is read. Only a -1 key overwrites the voice-mail text with the
            // options default.
            this.InitVoiceMailCombo(intKeys);

            // JIRA 1100 to change the label name from 'PBX_Name' to 'Location'
            if (!CDataBuffer.boIsUseNetwork)
            {
                this.PBX_NAME.Visible = false;
                this.lbl_Location.Visible = false;

                this.lbl_PBXName.Visible = false;
                this.lbl_PBXLocation.Visible = false;
            }
        }

        /// <summary>
        /// Opens a contact that belongs to no My List tab, such as a common contact of the server.
        /// </summary>
        public CContactList(int intKeys, ContactListMode _mode)
            : this(intKeys, _mode, -1)
        {
        }

        #endregion
    }
}
