/*
 * Handles the events and input checks of a contact add/modify form: choosing an image or ring
 * file, previewing the ring through a Windows Media Player control, filtering typed phone and
 * number input, and loading the contact image on a background worker. It also checks each field's
 * UTF-8 byte length, detects unsaved edits against CDataBuffer.SetCommonContact, and releases
 * images and the player when the form closes. Several fields link handlers that must run in order:
 * m_Image passes from LoadImage_DoWork to LoadImage_RunWorkerCompleted, and mImageInvalidErrorMsg
 * and mIsFormShown pass from that completion to OnShown. IsAllInputFieldByteValid must run before
 * SetInvalidFieldFocus, because the second reads the control name the first records. Many handlers
 * stop playback through CActIveWindowPlayStateStop.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AxWMPLib;
using CA.Common;
using Components.CForm;
using Components.CDialog;
using CA.CallControl;
using CA.Contact_List;
using CA.Main;
using CA.Properties;
using LoggerIF;
using WMPLib;
using System.Data.SQLite;
using System.Data;

namespace CA.Contact_List
{
    public partial class CContactList : CABaseForm
    {
        /// <summary>
        /// Routes clicks from the image browse, ring browse, ring play/stop and cancel buttons by
        /// comparing sender. The outer catch only logs, so an error not caught in a branch leaves
        /// the form as it was and shows nothing.
        /// </summary>
        private void ButtonClick(object sender, System.EventArgs e)
        {
            try
            {
                // handling image buttons
                if (sender == btn_BrowseImage)
                {
                    // The file name is cleared and the start folder comes from the path last
                    // stored for contact images, so each browse opens where the previous
                    // successful pick was made.
                    openFileDialog.FileName = "";
                    openFileDialog.RestoreDirectory = true;
                    openFileDialog.InitialDirectory = CLastFileOpenPathHelper.GetInstance.GetLastOpenFilePath(CLastFileOpenPathHelper.eOpenFileBrowser.AddModifyContactPopUpImageFile);
                    openFileDialog.Filter = CConstant.GetInstance.FT_IMAGE + " (*.bmp;*.jpg;*.gif;*.png)|*.bmp;*.jpg;*.gif;*.png";
                    openFileDialog.Title = CConstant.GetInstance.FT_OPEN;
                    if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // A path longer than 256 characters is refused with the too-long message
                        // before any file access is tried.
                        if (openFileDialog.FileName.Length <= 256)
                        {
                            // The path is lowered once so that the extension test below matches
                            // upper-case names such as PHOTO.JPG.
                            string file = openFileDialog.FileName.ToLower();
                            try
                            {
                                // get extension of image to check whether the image is valid or not
                                if (file.Contains(".bmp") || file.Contains(".jpg") || file.Contains(".gif") || file.Contains(".png"))
                                {
                                    // The folder is stored before the Bitmap is built, so it is
                                    // remembered even when the file then fails to decode and the
                                    // generic catch reports an invalid image.
                                    CLastFileOpenPathHelper.GetInstance.UpdateLastOpenFilePath(CLastFileOpenPathHelper.eOpenFileBrowser.AddModifyContactPopUpImageFile, openFileDialog.FileName);
                                    // Building the Bitmap both loads the picture and tests it: a
                                    // file that cannot be decoded throws here, before the path,
                                    // Tag or tooltip are changed.
                                    Bitmap imageBitMap = new Bitmap(openFileDialog.FileName);
                                    Image_URL.Text = openFileDialog.FileName;
                                    // The picture goes into Tag rather than Image, and
                                    // HandleFitToWindow is then called on the box; the close
                                    // handler disposes pic_PopupImage.Image but not this Tag.
                                    pic_PopupImage.Tag = imageBitMap;
                                    CClsCallControl.GetCallControlInstance().HandleFitToWindow(pic_PopupImage);
                                    imageToolTip.SetToolTip(pic_PopupImage, openFileDialog.FileName);
                                }
                                else
                                {
                                    // if image is not valid then show a mesaage to the user
                                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_IMAGEFILENOTVALID);
                                }
                            }
                            catch (PathTooLongException exp)
                            {
                                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_FILEPATHTOOLONG);
                            }
                            catch (System.Exception exp)
                            {
                                // Any other failure, such as a corrupt or unreadable picture, is
                                // reported as an invalid image and logged; the fields set above
                                // stay as they were.
                                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_IMAGENOTVALID);
                                CErrorLog.writeError("[CContactList - ButtonClick] " + exp.Message);
                            }
                        }
                        else
                            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_FILEPATHTOOLONG);
                    }
                }
                    //Ring
                else if (sender == btn_BrowseRing)
                {
                    // Same dialog set up as the image branch, but with sound filters and the
                    // separate last-path slot kept for ring files.
                    openFileDialog.FileName = "";
                    openFileDialog.RestoreDirectory = true;
                    openFileDialog.InitialDirectory = CLastFileOpenPathHelper.GetInstance.GetLastOpenFilePath(CLastFileOpenPathHelper.eOpenFileBrowser.AddModifyContactPopUpRingFile);
                    openFileDialog.Filter = CConstant.GetInstance.FT_SOUND + " (*wav;*mp3;*wma)|*.wav;*.mp3;*.wma";
                    openFileDialog.Title = CConstant.GetInstance.FT_OPEN;
                    // Playback is stopped before the dialog opens, so a ring that is still
                    // sounding never goes on while a new file is picked.
                    CActIveWindowPlayStateStop();
                    if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        if (openFileDialog.FileName.Length <= 256)
                        {
                            string file = openFileDialog.FileName.ToLower();
                            // get extension to see whether the sound file is valid or not
                            if (file.Contains(".mp3") || file.Contains(".wma") || file.Contains(".wav"))
                                try
                                {
                                    // The folder is remembered only when the extension test
                                    // passes; a refused file leaves the stored folder unchanged.
                                    CLastFileOpenPathHelper.GetInstance.UpdateLastOpenFilePath(CLastFileOpenPathHelper.eOpenFileBrowser.AddModifyContactPopUpRingFile, openFileDialog.FileName);
                                    // Setting Ring_URL.Text also fires TxtRing_TextChanged, which
                                    // enables or disables the play button from the new text.
                                    Ring_URL.Text = openFileDialog.FileName;
                                    btn_RingPlay.Enabled = true;
                                }
                                catch (PathTooLongException exp)
                                {
                                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_FILEPATHTOOLONG);
                                }
                                    // message for sound file not valid
                            else
                                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SOUNDFILENOTVALID);
                        }
                        else
                            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_FILEPATHTOOLONG);

                    }
                }

                else if (sender == btn_RingPlay)
                {

                    // Toggles between play and stop by the player's current state; the button icon
                    // shows the action the next click will take.
                    try
                    {
                        // With an empty ring path the click does nothing, which matches the button
                        // being disabled by TxtRing_TextChanged.
                        if (Ring_URL.Text != "")
                        {
                            if (axWindowsMediaPlayer.playState == WMPPlayState.wmppsPlaying)
                            {
                                // if already playing then stop
                                axWindowsMediaPlayer.Ctlcontrols.stop();
                                // After a manual stop, SoundPlayStateChange also sees the stopped
                                // state and clears the player URL.
                                btn_RingPlay.Image = Resources.icon_play;
                            }
                            else if (axWindowsMediaPlayer.playState == WMPPlayState.wmppsUndefined || axWindowsMediaPlayer.playState == WMPPlayState.wmppsStopped || axWindowsMediaPlayer.playState == WMPPlayState.wmppsReady)
                            {
                                // if not then play the sound file
                                axWindowsMediaPlayer.URL = Ring_URL.Text;
                                // Play starts only from the undefined, stopped or ready states;
                                // other states, such as paused or transitioning, make the click do
                                // nothing.
                                axWindowsMediaPlayer.Ctlcontrols.play();
                                btn_RingPlay.Image = Resources.icon_stop;
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        // no speaker detected or no record speaker detected
                        btn_RingPlay.Image = Resources.icon_play;
                        // Any failure to start the player, such as a missing sound device, resets
                        // the icon to play and shows the sound device error with the contact
                        // title.
                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_PCSOUNDDEVICEERROR, CMessageBox.buttontype.OK, CConstant.GetInstance.TN_CONTACT, CMessageBox.iconType.Error);
                        CErrorLog.writeError("[CContactList-ButtonClick]" + exp.Message);
                    }
                }
                else if (sender == but_Cancel)
                {
                    // Playback is stopped before the form closes with a Cancel result.
                    CActIveWindowPlayStateStop();
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
            }

            catch(System.Exception exp)
            {
                CErrorLog.writeError("[CContactList-ButtonClick]" + exp.Message);
            }
        
        }

        /// <summary>
        /// Decides keystroke by keystroke which characters the contact fields accept;
        /// Phone_TextChanged strips the same text again, which also covers pasted text.
        /// </summary>
        private void Phone_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any sender not matched below keeps this default phone character set of digits, '#',
            // '*', 'P' and '-'.
            string cmp_str = "0123456789#*P-";

            // allow all characters for Email and Email to SMS
            if (sender == Email || sender == Email_To_SMS)
            {                
                // Email fields accept every key, so they return before the character check.
                e.Handled = false;
                return;
            }
            else if (sender == Phone_Home
                || sender == Phone_Mobile
                || sender == Phone_Office
                || sender == Phone_Scrty
                || sender == FAX)
            {                
                cmp_str = "0123456789#*P-";
            }  
            else if(sender == Door_No || sender == Sensor_No)
                cmp_str = "0123456789";

            // A key passes when it is in cmp_str, is backspace (8), or is any control character; a
            // control character is never 'V' or 'C', so Ctrl+V (22) and Ctrl+C (3) go through. For
            // example, 'a' in Phone_Home is blocked, while '5' in Door_No is accepted.
            if (cmp_str.Contains(e.KeyChar.ToString()) || e.KeyChar == 8 || (Char.IsControl(e.KeyChar) && e.KeyChar != 'V') || (Char.IsControl(e.KeyChar) && e.KeyChar != 'C'))                
            {                
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Removes characters that are not allowed from phone, fax, door and sensor boxes after any
        /// change, including paste, then restores the caret near where it was.
        /// </summary>
        private void Phone_TextChanged(object sender, EventArgs e)
        {            
            // Text and caret are read before filtering, because assigning Text below moves the
            // caret.
            string s1 = ((TextBox)sender).Text;
            int pos = ((TextBox)sender).SelectionStart;
            // Example: "12a3" typed in Phone_Home with the caret at 3 becomes "123"; tst is 4 and
            // the new length is 3, so the caret goes to 2.
            int tst = s1.Length;

            if (sender == Phone_Home
                || sender == Phone_Mobile
                || sender == Phone_Office
                || sender == Phone_Scrty
                || sender == FAX)
            {
                ((TextBox)sender).Text = Regex.Replace(s1, "[^0-9#*P-]", "");
            }
            else if(sender == Door_No || sender == Sensor_No)
                ((TextBox)sender).Text = Regex.Replace(s1, @"\D", "");
            
            // The caret is only moved when filtering removed something; otherwise it is restored
            // unchanged.
            if (tst != ((TextBox)sender).Text.Length)
            {
                // The shift assumes the removed characters were before the caret. A result below 0
                // is held at 0, since the SelectionStart assignment would throw.
                pos = Math.Max(0, pos - (tst - ((TextBox)sender).Text.Length));
            }

            ((TextBox)sender).SelectionStart = pos;            
        }

        /// <summary>
        /// Keeps the play button enabled only while Ring_URL holds text; it also fires when
        /// ButtonClick assigns the chosen ring path.
        /// </summary>
        private void TxtRing_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (sender == Ring_URL)
                {
                    // Disable Play and stop button when path of ring file is entered blank either manually or by clicking cancel button of the fileDialogue.
                    if (((TextBox)sender).Text == "")
                    {
                        btn_RingPlay.Enabled = false;
                    }
                    else
                    {
                        btn_RingPlay.Enabled = true;
                    }
                }
            }
            catch (PathTooLongException exp)
            {
                CErrorLog.writeError("[CContactList-TxtRing_TextChanged]" + exp.Message);
            }
        }

        /// <summary>
        /// Changing tabs stops any ring preview that is playing.
        /// </summary>
        private void PageTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            CActIveWindowPlayStateStop();
        }

        /// <summary>
        /// Closing the form by any route stops the ring preview first.
        /// </summary>
        private void CContact_Closing(object sender, FormClosingEventArgs e)
        {
            CActIveWindowPlayStateStop();
        }

        /// <summary>
        /// The player's own playState is read, not the state in the event arguments. On stopped,
        /// media ended or the last state, the URL is cleared and the icon returns to play, so a
        /// ring that ends on its own resets the button like a manual stop.
        /// </summary>
        public void SoundPlayStateChange(object sender, AxWMPLib._WMPOCXEvents_PlayStateChangeEvent e)
        {
            try
            {
                if (axWindowsMediaPlayer.playState == WMPPlayState.wmppsStopped || axWindowsMediaPlayer.playState == WMPPlayState.wmppsMediaEnded || axWindowsMediaPlayer.playState == WMPPlayState.wmppsLast)
                {
                    axWindowsMediaPlayer.URL = "";
                    btn_RingPlay.Image = Resources.icon_play;
                }
            }
            catch (Exception exp)
            {
                CErrorLog.writeError("[CContactList-SoundPlayStateChange]" + exp.Message);
            }

        }

        /// <summary>
        /// A media error, such as an unplayable file, clears the player, resets the icon and shows
        /// the sound device error titled with the application name.
        /// </summary>
        public void SoundPlayMediaError(object sender, _WMPOCXEvents_MediaErrorEvent e)
        {
            axWindowsMediaPlayer.URL = "";
            // change the play button to play icon
            btn_RingPlay.Image = Resources.icon_play;
            // alert user about error event
            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_PCSOUNDDEVICEERROR, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
        }

        /// <summary>
        /// A general player error resets the player and icon like a media error, but shows no
        /// message.
        /// </summary>
        public void SoundPlay_ErrorEvent(object sender, EventArgs e)
        {

            axWindowsMediaPlayer.URL = "";
            btn_RingPlay.Image = Resources.icon_play;

        }
        /// <summary>
        /// Runs on the background worker and loads the picture at m_strImagePath through WebClient,
        /// so the form is not blocked while the picture is read.
        /// </summary>
        private void LoadImage_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {              
                WebClient wc = new WebClient();
                Stream stream = wc.OpenRead(m_strImagePath);
                StreamReader sr = new StreamReader(stream);
                // The picture is decoded from the stream; the result is only kept in m_Image, and
                // LoadImage_RunWorkerCompleted reads it after the work ends.
                m_Image = Image.FromStream(stream);
                
            }
            catch (System.Exception exp)
            {
                // On any failure m_Image is null, which tells the completion handler to show the
                // default picture and report the image as invalid.
                m_Image = null;
                CErrorLog.writeError("[CContactList-LoadImage_DoWork]" + exp.Message);
            }
        }
        /// <summary>
        /// Shows the loaded picture or, when loading failed, falls back to the default contact
        /// picture and arranges for the invalid-image message to appear at a time when it can be
        /// seen.
        /// </summary>
        private void LoadImage_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (m_Image != null)
            {                
                pic_PopupImage.Tag = m_Image;
                CClsCallControl.GetCallControlInstance().HandleFitToWindow(pic_PopupImage);
                // TempbIsload decides whether the summary picture box also gets the loaded
                // picture.
                if (TempbIsload)//SHOW THE IMAGE IN THE BUDDY LIST IMAGE BOX
                {
                    pic_SummaryImage.Tag = m_Image; //B5429 - use Tag instead of Image
                    CClsCallControl.GetCallControlInstance().HandleFitToWindow(pic_SummaryImage);

                }
            }
            else
            {
                // The path is cleared so that a later check compares an empty Image_URL with the
                // stored contact.
                Image_URL.Text = "";
                pic_PopupImage.Image = Resources.Contact_user;
                pic_SummaryImage.Image = Resources.Contact_user;

                //Show the error message upon opening Add/Modify buddy list or the parent form
                if (mIsOpenFromParentPage)
                {
                    if (GetIsParentPageShown())
                    {
                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_IMAGENOTVALID);
                    }
                    else
                    {
                        ShowInvalidImageErrorOnFormShown(CConstant.GetInstance.MBX_IMAGENOTVALID);
                    }
                }
                else //open directly from W/B
                {
                    if (mIsFormShown)
                    {
                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_IMAGENOTVALID);
                    }
                    else
                    {
                        mImageInvalidErrorMsg = CConstant.GetInstance.MBX_IMAGENOTVALID;
                    }

                }
            }
            
        }

        /// <summary>
        /// Stops a ring preview that is playing, clears the player URL and resets the play icon; in
        /// any other state it does nothing.
        /// </summary>
        public void CActIveWindowPlayStateStop()
        {
            try
            {
                // The null check matters because CContactList_FormClosed sets the player to null,
                // and callers such as IsFeildChange can still run after that.
                if (this.axWindowsMediaPlayer != null)
                {
                    if (this.axWindowsMediaPlayer.playState == WMPPlayState.wmppsPlaying)
                    {
                        this.axWindowsMediaPlayer.Ctlcontrols.stop();
                        this.axWindowsMediaPlayer.URL = "";
                        btn_RingPlay.Image = Resources.icon_play;
                    }
                }
            }
            catch (System.Exception exp)
            {
                CErrorLog.writeError("[CContactList-CActIveWindowPlayStateStop]" + exp.Message);
            }
        }

        /// <summary>
        /// Returns a copy of the text with every character whose code is 0x2E80 or higher removed;
        /// despite the name it returns the cleaned string, not a flag. Example: "ab中c" becomes
        /// "abc".
        /// </summary>
        public static string IsChineseChar(string strToCheck)
        {
            string strChangedResult=strToCheck;
            // GETs a character array from a given string
            try
            {
                for (int i = 0; i < strToCheck.Length; i++)
                {
                    char val = Convert.ToChar(strToCheck[i]);
                    if (val >= 0x2e80)// chinese chars range
                    {
                        string emptyStr= val.ToString();
                        // Replace removes every copy of that character at once, so a repeat later
                        // in the loop finds nothing left to remove.
                        strChangedResult=strChangedResult.Replace(emptyStr, "");
                    }
                }
            }
            catch (Exception exp)
            {
                CErrorLog.writeError("[CContactList-IsChineseChar]" + exp.Message);
            }
            // On an exception the string as cleaned so far is returned, which is the input itself
            // if nothing was removed yet.
            return (strChangedResult);
        }


        /// <summary>
        /// Escape closes the form from any control; the key is still passed to the base handler
        /// afterwards.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            { this.Close();}
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Counts the UTF-8 bytes of the text without its line breaks; null or empty text counts as
        /// 0.
        /// </summary>
        private static int GetByteLength(string text)
        {
            int iLength = 0;
            // line breaks are not counted in the byte length
            if (!string.IsNullOrEmpty(text))
            {
                // Example: "a\r\nb" becomes "ab" and counts 2 bytes, while "é" counts 2 bytes and
                // "中" counts 3.
                text = text.Replace("\n", "").Replace("\r", "");
                iLength = Encoding.UTF8.GetBytes(text).Length;
            }
            return iLength;
        }

        public System.Windows.Forms.TabControl contactList
        {
            get{return tc_ContactList;}
        }
         /// <summary>
         /// A static property backed by m_intAddNew, so its value is shared by every CContactList
         /// form.
         /// </summary>
         public static int AddNewID
         {
             get { return CContactList.m_intAddNew; }
             set { CContactList.m_intAddNew = value; }
         }

        /// <summary>
        /// Reports whether any field, check box or file path differs from the stored contact in
        /// CDataBuffer.SetCommonContact; a single difference is enough to return true.
        /// </summary>
        public bool IsFeildChange()
         {
             bool retVal = false;
             // With no stored contact the result is false, so nothing counts as changed.
             if (CDataBuffer.SetCommonContact !=null)
             {
                 //B5429 - fix image not handled for changes
                 if (CDataBuffer.SetCommonContact.address != Address.Text ||
                 CDataBuffer.SetCommonContact.companyName != Company_Name.Text ||
                 CDataBuffer.SetCommonContact.contactName != Contact_Name.Text ||
                 CDataBuffer.SetCommonContact.department != Department.Text ||
                 CDataBuffer.SetCommonContact.emailAddress != Email.Text ||
                 CDataBuffer.SetCommonContact.EmailToSMS != Email_To_SMS.Text ||
                 CDataBuffer.SetCommonContact.fax != FAX.Text ||
                 CDataBuffer.SetCommonContact.firstName != First_Name.Text ||
                 CDataBuffer.SetCommonContact.lastName != Last_Name.Text ||
                 CDataBuffer.SetCommonContact.phoneHome != Phone_Home.Text ||
                 CDataBuffer.SetCommonContact.phoneMobile != Phone_Mobile.Text ||
                 CDataBuffer.SetCommonContact.phoneOffice != Phone_Office.Text ||
                 CDataBuffer.SetCommonContact.phoneSecretary != Phone_Scrty.Text ||
                 CDataBuffer.SetCommonContact.postalCode != PostCode.Text ||
                 CDataBuffer.SetCommonContact.section != Section.Text ||
                 CDataBuffer.SetCommonContact.url1st != st_URL.Text ||
                 CDataBuffer.SetCommonContact.url2nd != nd_URL.Text ||
                 CDataBuffer.SetCommonContact.url3rd != th_URL.Text ||
                 CDataBuffer.SetCommonContact.memo != Memo.Text ||
                 CDataBuffer.SetCommonContact.blimageFileName != Chkbox_Image.Checked ||
                 CDataBuffer.SetCommonContact.blringFileName != ChkBox_Ring.Checked ||
                 CDataBuffer.SetCommonContact.imageFileName != Image_URL.Text ||
                 CDataBuffer.SetCommonContact.ringFileName != Ring_URL.Text)
                 {
                     retVal = true;
                 }
             }
             // Playback is stopped every time this runs, whatever the result and even when no
             // contact is stored.
             CActIveWindowPlayStateStop();//For stopping voice playing



             return retVal;
         }
       
        public void greyOutMyContact()
         {
             ReadOnlyMode();
         }

        /// <summary>
        /// Moves focus by a key name: ContactName, Email, ImageFile or RingFile. An empty or
        /// unknown key is ignored; the file keys focus the check boxes, not the path boxes.
        /// </summary>
        public void setFocus(string control)
        {
            if (!string.IsNullOrEmpty(control))
            {
                switch (control)
                {
                    case "ContactName":
                        Contact_Name.Focus();
                        break;
                    case "Email":
                        Email.Focus();
                        break;
                    case "ImageFile":
                        Chkbox_Image.Focus();
                        break;
                    case "RingFile":
                        ChkBox_Ring.Focus();
                        break;
                    default:
                        break;
                }
            }

        }

        #region Self-defined events

        /// <summary>
        /// Shows the full text of cb_ContactListGroup as a tooltip while the cursor is over that
        /// combo box inside panel3, and hides it when the cursor is over another child or an empty
        /// part of the panel.
        /// </summary>
        private void panel3_MouseMove(object sender, MouseEventArgs e)
        {
            if (panel3.GetChildAtPoint(panel3.PointToClient(Control.MousePosition)) != null)
            {
                if (panel3.GetChildAtPoint(panel3.PointToClient(Control.MousePosition)).Name.ToString() == "cb_ContactListGroup")//cb_ContactListGroup is name of Control
                {
                    Point cPos = Control.MousePosition;
                    // IsShown keeps the tooltip from being shown again on every mouse move; it is
                    // reset only when the cursor leaves the combo box.
                    if (!string.IsNullOrEmpty(cb_ContactListGroup.Text) && IsShown == false)
                    {
                        // The tip is placed 5 pixels right of the cursor in the combo box's
                        // coordinates and stays visible for up to 5000 ms.
                        TTContactGroup.Show(cb_ContactListGroup.Text, cb_ContactListGroup, new Point(cb_ContactListGroup.PointToClient(Control.MousePosition).X + 5, cb_ContactListGroup.PointToClient(Control.MousePosition).Y), 5000);//last parameter is time in ms for tool tip to appear
                        IsShown = true;
                    }
                }
                else
                {//cursor not within region so hide
                    TTContactGroup.Hide(cb_ContactListGroup);
                    IsShown = false;
                }
            }
            else
            {//cursor not within region so hide
                TTContactGroup.Hide(cb_ContactListGroup);
                IsShown = false;
            }
        }


        /// <summary>
        /// After the base OnShown runs, the form is marked as shown so later image errors are shown
        /// at once; an error stored before now is shown here.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e); 
            mIsFormShown = true;

            if(mImageInvalidErrorMsg != "")
            {
                CMessageBox.GetInstances().showMsg(mImageInvalidErrorMsg);
            }
        }

        //Gets or sets the flag indicating whether this ContactList form is opened from the its parent form.
        public bool IsOpenFromParentPage
        {
            set { mIsOpenFromParentPage = value; }
            get {return mIsOpenFromParentPage; }
        }

        #endregion

        /// <summary>
        /// Returns true when the UTF-8 length of the text, line breaks excluded, is no more than
        /// the limit. Example: 64 ASCII letters pass a limit of 64, while 22 characters of 3 bytes
        /// each (66 bytes) fail. If the count throws, the result stays true.
        /// </summary>
        public static bool IsSingleFieldByteValid(string strInputText, int iMaxByteSupport)
        {
            bool blResult = true;
            try
            {
                int iFinalTextLength = 0;// total encoded byte length
                iFinalTextLength = GetByteLength(strInputText);
                if (iMaxByteSupport < iFinalTextLength)
                {
                    blResult = false;
                }
            }
            catch (Exception exp)
            {
                CDebugLog.writeError("[CContactList][IsSingleFieldByteValid] " + exp.Message);
            }
            return blResult;
        }
        
        /// <summary>
        /// Checks the fields in a fixed order against their byte limits and stops at the first one
        /// that is too long. Only that field's label turns red, and its control name goes into
        /// m_strTempInvalidControl for SetInvalidFieldFocus.
        /// </summary>
        public bool IsAllInputFieldByteValid()
        {
            bool blResult = true;
            // The stored name is cleared first, so a passing check leaves no name from an earlier
            // failure.
            m_strTempInvalidControl = string.Empty;
            try
            {
                if (!IsSingleFieldByteValid(Contact_Name.Text, 64))
                {
                    lbl_CContactName.ForeColor = Color.Red;
                    m_strTempInvalidControl = Contact_Name.Name;
                    blResult = false;
                }
                else if (!IsSingleFieldByteValid(Last_Name.Text, 40))
                {
                    lbl_CLastName.ForeColor = Color.Red;
                    m_strTempInvalidControl = Last_Name.Name;
                    blResult = false;
                }
                else if (!IsSingleFieldByteValid(First_Name.Text, 40))
                {
                    lbl_CstName.ForeColor = Color.Red;
                    m_strTempInvalidControl = First_Name.Name;
                    blResult = false;
                }
                else if (!IsSingleFieldByteValid(Email.Text, 512))
                {
                    lbl_CEmail.ForeColor = Color.Red;
                    m_strTempInvalidControl = Email.Name;
                    blResult = false;
                }
                else if (!IsSingleFieldByteValid(Company_Name.Text, 128))
                {
                    lbl_Company.ForeColor = Color.Red;
                    m_strTempInvalidControl = Company_Name.Name;
                    blResult = false;
                }
                else if (!IsSingleFieldByteValid(Department.Text, 128))
                {
                    lbl_CDepartment.ForeColor = Color.Red;
                    m_strTempInvalidControl = Department.Name;
                    blResult = false;
                }
                else if (!IsSingleFieldByteValid(Section.Text, 128))
                {
                    lbl_CSection.ForeColor = Color.Red;
                    m_strTempInvalidControl = Section.Name;
                    blResult = false;
                }
                else if (!IsSingleFieldByteValid(Address.Text, 256))
                {
                    lbl_CAddress.ForeColor = Color.Red;
                    m_strTempInvalidControl = Address.Name;
                    blResult = false;
                }
                else if (!IsSingleFieldByteValid(PostCode.Text, 32))
                {
                    lbl_CPostCode.ForeColor = Color.Red;
                    m_strTempInvalidControl = PostCode.Name;
                    blResult = false;
                }
                else if (!IsSingleFieldByteValid(Image_URL.Text, 512))
                {
                    // The image and ring path fields have no label here, so their check boxes are
                    // turned red instead.
                    Chkbox_Image.ForeColor = Color.Red;
                    m_strTempInvalidControl = Image_URL.Name;
                    blResult = false;
                }
                else if (!IsSingleFieldByteValid(Ring_URL.Text, 512))
                {
                    ChkBox_Ring.ForeColor = Color.Red;
                    m_strTempInvalidControl = Ring_URL.Name;
                    blResult = false;
                }
                else if (!IsSingleFieldByteValid(st_URL.Text, 512))
                {
                    lbl_1stURL.ForeColor = Color.Red;
                    m_strTempInvalidControl = st_URL.Name;
                    blResult = false;
                }
                else if (!IsSingleFieldByteValid(nd_URL.Text, 512))
                {
                    lbl_2ndURL.ForeColor = Color.Red;
                    m_strTempInvalidControl = nd_URL.Name;
                    blResult = false;
                }
                else if (!IsSingleFieldByteValid(th_URL.Text, 512))
                {
                    lbl_3rdURL.ForeColor = Color.Red;
                    m_strTempInvalidControl = th_URL.Name;
                    blResult = false;
                }
                else if (!IsSingleFieldByteValid(Memo.Text, 512))
                {
                    lbl_PMemo.ForeColor = Color.Red;
                    m_strTempInvalidControl = Memo.Name;
                    blResult = false;
                }
                else
                {
                    blResult = true;
                }
            }
            catch (Exception exp)
            {
                CDebugLog.writeError("[CContactList][IsAllInputFieldByteValid] " + exp.Message);
            }
            return blResult;
        }

        /// <summary>
        /// Turns every label that IsAllInputFieldByteValid can mark red back to black; labels
        /// marked red stay red until this runs.
        /// </summary>
        private void InitAllInputFieldFontColor()
        {
            try
            {
                //initializing labels
                lbl_CContactName.ForeColor = Color.Black;
                lbl_CLastName.ForeColor = Color.Black;
                lbl_CstName.ForeColor = Color.Black;
                lbl_CEmail.ForeColor = Color.Black;
                lbl_Company.ForeColor = Color.Black;
                lbl_CDepartment.ForeColor = Color.Black;
                lbl_CSection.ForeColor = Color.Black;
                lbl_CAddress.ForeColor = Color.Black;
                lbl_CPostCode.ForeColor = Color.Black;
                Chkbox_Image.ForeColor = Color.Black;
                ChkBox_Ring.ForeColor = Color.Black;
                lbl_1stURL.ForeColor = Color.Black;
                lbl_2ndURL.ForeColor = Color.Black;
                lbl_3rdURL.ForeColor = Color.Black;
                lbl_PMemo.ForeColor = Color.Black;
            }
            catch (Exception exp)
            {
                CDebugLog.writeError("[CContactList][InitAllInputFieldFontColor] " + exp.Message);
            }
        }

        /// <summary>
        /// Switches to the tab that holds the control recorded by IsAllInputFieldByteValid, focuses
        /// the control and always shows the out-of-range message.
        /// </summary>
        public void SetInvalidFieldFocus()
        {
            try
            {
                // The current tab is the fallback: with no recorded name, or with a name that has
                // no branch below, such as PostCode's, the selected tab stays as it is.
                TabPage focusPage = tc_ContactList.SelectedTab;
                if (!string.IsNullOrEmpty(m_strTempInvalidControl))
                {
                    if (m_strTempInvalidControl.Equals(Contact_Name.Name))
                    {
                        Contact_Name.Focus();
                        focusPage = tp_Contact;
                    }
                    else if (m_strTempInvalidControl.Equals(Last_Name.Name))
                    {
                        Last_Name.Focus();
                        focusPage = tp_Contact;
                    }
                    else if (m_strTempInvalidControl.Equals(First_Name.Name))
                    {
                        First_Name.Focus();
                        focusPage = tp_Contact;
                    }
                    else if (m_strTempInvalidControl.Equals(Email.Name))
                    {
                        Email.Focus();
                        focusPage = tp_Contact;
                    }
                    else if (m_strTempInvalidControl.Equals(Company_Name.Name))
                    {
                        Company_Name.Focus();
                        focusPage = tp_Company;
                    }
                    else if (m_strTempInvalidControl.Equals(Department.Name))
                    {
                        Department.Focus();
                        focusPage = tp_Company;
                    }
                    else if (m_strTempInvalidControl.Equals(Section.Name))
                    {
                        Section.Focus();
                        focusPage = tp_Company;
                    }
                    else if (m_strTempInvalidControl.Equals(Address.Name))
                    {
                        Address.Focus();
                        focusPage = tp_Company;
                    }
                    else if (m_strTempInvalidControl.Equals(Image_URL.Name))
                    {
                        Image_URL.Focus();
                        focusPage = tp_Popup;
                    }
                    else if (m_strTempInvalidControl.Equals(Ring_URL.Name))
                    {
                        Ring_URL.Focus();
                        focusPage = tp_Popup;
                    }
                    else if (m_strTempInvalidControl.Equals(st_URL.Name))
                    {
                        st_URL.Focus();
                        focusPage = tp_Popup;
                    }
                    else if (m_strTempInvalidControl.Equals(nd_URL.Name))
                    {
                        nd_URL.Focus();
                        focusPage = tp_Popup;
                    }
                    else if (m_strTempInvalidControl.Equals(th_URL.Name))
                    {
                        th_URL.Focus();
                        focusPage = tp_Popup;
                    }
                    else if (m_strTempInvalidControl.Equals(Memo.Name))
                    {
                        Memo.Focus();
                        focusPage = tp_Popup;
                    }
                }

                // The tab is selected only if the tab control holds that page, so a page that was
                // removed leaves the selection unchanged.
                if (tc_ContactList.Contains(focusPage))
                {
                    tc_ContactList.SelectedTab = focusPage;
                }

                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_INVALIDRANGE, CMessageBox.buttontype.OK, CConstant.GetInstance.TN_CONTACT, CMessageBox.iconType.Information);
            }
            catch (Exception exp)
            {
                CDebugLog.writeError("[CContactList][SetInvalidFieldFocus] " + exp.Message);
            }
        }

        //A13719----S.
        private void CContactList_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the form's images, the player and the tooltip when the form closes. Each is
            // set to null after disposal, so handlers that test for null skip them later.
            try
            {   
                //A14449
                if (BackgroundImage != null)
                {
                    BackgroundImage.Dispose();
                    BackgroundImage = null;
                }

                if (pic_SummaryImage != null && pic_SummaryImage.Image != null)
                {
                    pic_SummaryImage.Image.Dispose();
                    pic_SummaryImage.Image = null;
                }

                if (pic_PopupImage != null && pic_PopupImage.Image != null)
                {
                    pic_PopupImage.Image.Dispose();
                    pic_PopupImage.Image = null;
                }

                if (panel1 != null && panel1.BackgroundImage != null)
                {
                    panel1.BackgroundImage.Dispose();
                    panel1.BackgroundImage = null;
                }
                 
                if (panel2 != null && panel2.BackgroundImage != null)
                {
                    panel2.BackgroundImage.Dispose();
                    panel2.BackgroundImage = null;
                }

                // Player event handlers are removed before the player is disposed, so no
                // play-state or error event reaches this form after that.
                if (axWindowsMediaPlayer != null)
                {
                    axWindowsMediaPlayer.ErrorEvent -= new EventHandler(SoundPlay_ErrorEvent);
                    axWindowsMediaPlayer.PlayStateChange -= new _WMPOCXEvents_PlayStateChangeEventHandler(SoundPlayStateChange);
                    axWindowsMediaPlayer.MediaError -= new _WMPOCXEvents_MediaErrorEventHandler(SoundPlayMediaError);
                    axWindowsMediaPlayer.Dispose();
                    axWindowsMediaPlayer = null;
                }

                //#5429 Bug Fix Start
                if (m_Image != null)
                {
                    m_Image.Dispose();
                    m_Image = null;
                }

                if (TTContactGroup != null)
                {
                    TTContactGroup.Dispose();
                    TTContactGroup = null;
                }
                //#5429 Bug fix End


            }
            catch (Exception exp)
            {
                CErrorLog.writeError("[CContactList][CContactList_FormClosed]" + exp.Message);
            }
        }

        //A13719----E.

        // Bug 25122
        private void Address_Enter(object sender, EventArgs e)
        {
            // With no AcceptButton, pressing Enter in Address does not press but_OK; leaving the
            // box restores it.
            AcceptButton = null;  
        }

        private void Address_Leave(object sender, EventArgs e)
        {
            AcceptButton = but_OK;
        }

        private void Memo_Enter(object sender, EventArgs e)
        {
            // Same as Address: Enter in Memo does not press but_OK while the box has focus.
            AcceptButton = null;
        }

        private void Memo_Leave(object sender, EventArgs e)
        {
            AcceptButton = but_OK;
        }

        /// <summary>
        /// Converts between a group's position in the Sequence-sorted group list and its ID. With
        /// bRetrieve true, index is a position and the ID at that position is returned; with false,
        /// index is an ID and its position is returned. Example: rows (ID 3, Sequence 1) and (ID 7,
        /// Sequence 2) give 7 for position 1, and position 1 for ID 7.
        /// </summary>
        private int ContactGroupIndex(ContactListMode currMode, int index, bool bRetrieve)
        {
            int idx = -1;

            // A negative index returns -1 at once, before any table is read.
            if (index < 0)
            {
                return idx;
            }
            
            try
            {
                DataView dv = null;
                switch (currMode)
                {
                    case ContactListMode.PersonalContact:
                        dv = CDataBuffer.dtblContactGroupList.DefaultView;
                        break;
                    case ContactListMode.MyList:
                        dv = CDataBuffer.dtblMyListContactGroup.DefaultView;
                        break;
                }

                // The sort is set on the table's shared DefaultView, so other code reading that
                // view sees rows in Sequence order afterwards.
                dv.Sort = "Sequence ASC ";            

                if (bRetrieve)
                {
                    // A position past the end throws here, and the catch returns -1; a mode other
                    // than the two above leaves dv null and also ends in the catch with -1.
                    idx = (int)dv[index]["ID"];
                }
                else
                {
                    int tmp = 0;
                    // The position counts rows in sorted order; an ID that is not found leaves idx
                    // at -1.
                    foreach (DataRowView rv in dv)
                    {
                        if ((int)rv["ID"] == index)
                        {
                            idx = tmp;
                            break;
                        }

                        tmp++;                    
                    }
                }
                dv = null;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[CContactList -ContactGroupIndex] Exception: {0}", ex.Message));
            }
            return idx;
        }
        # region [ The rest of auto-generated codes from Dispose(bool) ]
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer's component container is disposed only on an explicit Dispose, not
            // during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }

}
