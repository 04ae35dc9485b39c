/*
 * Shows a dialog for choosing where calls to an office extension are redirected: the voicemail
 * group, the mobile or home number passed in, or a number typed in the option box. The constructor
 * fills the labels and enables a choice only when its value is present. OK runs RedirectCall,
 * which reads the checked button, normalizes phone numbers through the dial modifier and passes
 * the extension and target to the client engine. The key handlers and TextChanged share two flags
 * so that pasted text is fully reformatted while typed characters are only filtered. Either button
 * closes the form.
 */
using System;
using System.Windows.Forms;
using ClientEngine.Controller;
using CA.Main;
using Components.CDialog;
using System.Text.RegularExpressions;

namespace CSupervisor
{    
    public partial class CRedirect : Components.CForm.CABaseForm
    {
        /// <summary>
        /// Office extension the redirect applies to. It stays empty unless a non-empty office value
        /// reaches the constructor, and RedirectCall sends nothing while it is empty.
        /// </summary>
        string strContactExt = "";

        #region private variable
        /// <summary>
        /// Set by KeyDown for ordinary keys and cleared on KeyUp or for Ctrl+V and Insert.
        /// TextChanged uses it to choose between filtering and full reformatting.
        /// </summary>
        bool bIskeyPress = false;
        /// <summary>
        /// Cleared by every KeyDown and set after a full reformat. This makes the Text assignment
        /// inside TextChanged, which raises TextChanged again, skip its work.
        /// </summary>
        bool bIsModified = false;
        #endregion

        #region StartUp

        public CRedirect(string strContactOffice, string strContactMobile, string strContactHome)
        {
            InitializeComponent();

            this.InitLanguage();

            this.ShowInTaskbar = false;

            // With no office extension the controls keep their designer defaults, and OK does
            // nothing because strContactExt remains empty.
            if (!string.IsNullOrEmpty(strContactOffice))
            {
                this.InitFmDisplayed(strContactOffice, strContactMobile, strContactHome);
            }
        }

        #endregion

        #region Init Language

        public override void InitLanguage()
        {
            base.InitLanguage();
            // Running InitFm here sets the localized captions whenever the language is applied.
            this.InitFm();
        }


        private void InitFm()
        {
            this.Text = CConstant.GetInstance.OB_REDIRECT;
            this.rb_VM.Text = CConstant.GetInstance.RD_REDIRECTVM;
            this.rd_Option.Text = CConstant.GetInstance.MenuItem_Option + " :";
            this.rd_PhoneHome.Text = CConstant.GetInstance.LB_PNHOME;
            this.rd_PhoneMobile.Text = CConstant.GetInstance.LB_PNMOBILE;
            this.btn_Ok.Text = CConstant.GetInstance.MBX_OK;
            this.btn_Cancel.Text = CConstant.GetInstance.MBX_CANCEL;
        }       
        #endregion

        private void InitFmDisplayed(string strContactOffice, string strContactMobile, string strContactHome)
        {
            string strTemp = null;

            strTemp = CA.CallControl.CClsCallControl.GetCallControlInstance().GetVMGroup();

            // Without a voicemail group the VM choice is disabled and Option becomes the default
            // selection.
            if (strTemp != "" && strTemp != null)
            {
                strTemp = strTemp.Trim();
                lbl_strVM.Text = strTemp;
                rb_VM.Enabled = true;
                rb_VM.Checked = true;
            }
            else
            {
                lbl_strVM.Text = "";
                rb_VM.Enabled = false;
                rb_VM.Checked = false;
                rd_Option.Checked = true;
            }

            // The mobile and home buttons are disabled when their number is null or empty so they
            // cannot be chosen. Their Checked state is left as it was.
            strTemp = strContactMobile;
            strContactExt = strContactOffice;
            if (strTemp != "" && strTemp != null)
            {
                lbl_strPhoneMobile.Text = strTemp;
                rd_PhoneMobile.Enabled = true;
            }
            else
            {
                lbl_strPhoneMobile.Text = "";
                rd_PhoneMobile.Enabled = false;
            }

            strTemp = strContactHome;
            if (strTemp != "" && strTemp != null)
            {
                lbl_strphoneHome.Text = strTemp;
                rd_PhoneHome.Enabled = true;
            }
            else
            {
                lbl_strphoneHome.Text = "";
                rd_PhoneHome.Enabled = false;
            }       
        }

        /// <summary>
        /// Redirect Call
        /// </summary>
        private void RedirectCall()
        {
            string strTempRedirectNumber = null;

            // Buttons are checked in the order VM, mobile, home, option. If none is checked the
            // target stays null and is still sent when an extension exists.
            if (rb_VM.Checked)
            {
                strTempRedirectNumber = CA.CallControl.CClsCallControl.GetCallControlInstance().GetVMGroup();
            }
            else if (rd_PhoneMobile.Checked)
            {
                strTempRedirectNumber = lbl_strPhoneMobile.Text;
                // Label text is reformatted through the dial modifier before dialing. Option text
                // is sent as already filtered by TextChanged.
                strTempRedirectNumber = CA.CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(strTempRedirectNumber, string.Empty, false);
            }
            else if (rd_PhoneHome.Checked)
            {
                strTempRedirectNumber = lbl_strphoneHome.Text;
                strTempRedirectNumber = CA.CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(strTempRedirectNumber, string.Empty, false);
            }
            else if (rd_Option.Checked)
            {
                if (txtbox_Option.Text != "")
                {
                    strTempRedirectNumber = txtbox_Option.Text;
                }
                else
                {
                    // An empty option box shows a message and returns without redirecting.
                    // Btn_Click still closes the dialog afterward.
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SD_ILLEGALREQ, CMessageBox.buttontype.OK, CConstant.GetInstance.MBX_HEADER, CMessageBox.iconType.Information);
                    return;
                }               
            }

            if (strContactExt != "")
            {
                CClientEngineClientIF.RedirectCall(strContactExt, strTempRedirectNumber, false, "");
            }
        }

        #region private Event

        /// <summary>
        /// Description : Prevent typing invalid character to textbox
        /// </summary>
        private void OptiontxtBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                string strKeyWord = ((TextBox)sender).Text;
                if(!bIsModified)
                {
                    int CurPositHandler = ((TextBox)sender).SelectionStart;
                    int countText = strKeyWord.Length;

                    // For a paste, the whole text is reformatted and cut to 32 characters to match
                    // MaxLength. For typing, every character other than digits, #, * and P is
                    // stripped.
                    if (!bIskeyPress)
                    {
                        strKeyWord = CA.CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(strKeyWord, string.Empty, false);
                        bIsModified = true;
                        bIskeyPress = true;
                        if (strKeyWord.Length > 32)
                        {
                            strKeyWord = strKeyWord.Substring(0, 32);
                        }
                        ((TextBox)sender).Text = strKeyWord;
                    }                   
                    else
                    {
                        ((TextBox)sender).Text = Regex.Replace(strKeyWord, "[^0-9#*P]", "");
                    }

                    if(countText != ((TextBox)sender).Text.Length)
                    {
                        // Moves the caret back by the number of removed characters, clamped at 0.
                        // For example, caret 5 in "12a45" becomes 4 in "1245".
                        CurPositHandler = Math.Max(0, CurPositHandler - (countText - ((TextBox)sender).Text.Length));
                    }
                    ((TextBox)sender).SelectionStart = CurPositHandler;
                    if(sender.Equals(this.txtbox_Option) && ((TextBox)sender).Text != "")
                    {
                        // Any non-empty text selects the Option radio button.
                        rd_Option.Checked = true;
                    }
                }               
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CRedirect-OptiontxtBox_TextChanged]" + ex.Message.ToString());
            }
        }

        private void Btn_Click(object sender, EventArgs e)
        {
            if (sender.Equals(btn_Ok))
            {
                this.RedirectCall();                
            }
            // Runs for both OK and Cancel, including after the empty-option message.
            this.Close();
        }

        private void Option_KeyDown(object sender, KeyEventArgs e)
        {
            this.bIsModified = false;
            // && binds tighter than ||, so Insert with any modifier takes the paste path, as does
            // Ctrl+V.
            if (e.Modifiers.ToString().Contains("Control") && e.KeyCode.Equals(Keys.V) || e.KeyCode.Equals(Keys.Insert))
            {
                this.bIskeyPress = false;
                return;
            }
            this.bIskeyPress = true;
        }

        private void Option_KeyUp(object sender, KeyEventArgs e)
        {
            this.bIskeyPress = false;
        }
        #endregion        
    }
}
