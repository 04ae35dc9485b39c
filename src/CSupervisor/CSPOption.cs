/*
 * Provides a supervisor settings dialog for two alerts: the count of current waiting calls (a
 * number from 1 to 30) and the longest waiting time (minutes and seconds separated by an
 * apostrophe, at most 10'00). Each alert has its own font color, background color and blink flag.
 * The values are loaded from one database record into paired fields, and the same text box,
 * swatches, check box and preview label show whichever alert m_CurrentMode selects. Edits go into
 * the fields right away and are written together by IsSave when OK is pressed. The color dialogs'
 * custom palettes are instead saved to the database at once, per alert and per color kind.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CA.Main;
using Components.CForm;
using System.Data;
using DataBase = CA.DataBase;

namespace CSupervisor
{
    /// <summary>
    /// Form whose controls are shared by both alerts; every handler branches on m_CurrentMode to
    /// decide which set of NoWC or LWC fields it reads and writes.
    /// </summary>
    public class CSPOption : CABaseForm
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private TreeView tvOptions;
        private Button btnOptionsCancel;
        private Button btnOptionsOK;
        private Panel pnl_right;
        private LinkLabel linkLongestWaiting;
        private LinkLabel link_CurrWaiting;
        private Label lbl_Call;
        private Label lbl_Text;
        private TableLayoutPanel tblLayoutContent;
        private Label lbl_NoCall;
        private Label lbl_ColorFont;
        private Label lbl_ColorBg;
        private CheckBox chkbox_Blink;
        private TextBox txtBox_Text;
        private Label lbl_Font;
        private Label lbl_Bg;
        private Button btn_ChooseFont;
        private Button btn_ChooseBg;
        private Label lbl_Preview;
        private Label lbl_Show;
        private ColorDialog ClrFontDialog;
        private System.Windows.Forms.Timer Blink_Timer;
        private ColorDialog ClrBgDialog;
        /// <summary>
        /// Chooses which field set the shared controls edit; it must be set before InitCWCFm or
        /// InitLWCFm runs, because their text box assignment raises txboxText_TextChanged, which
        /// validates under this mode.
        /// </summary>
        OptionMode m_CurrentMode = OptionMode.WaitingCall;
        /// <summary>
        /// Parser state for the waiting time text, set by both ModeAssigning overloads and read by
        /// Txtbox_KeyPress to decide whether a typed digit or apostrophe is swallowed.
        /// </summary>
        TimerMode m_Mode;
        /// <summary>
        /// Companion state to m_Mode; Txtbox_KeyPress blocks further digits when it is FontText
        /// together with NormalMode.
        /// </summary>
        TextLimit m_Text;
        //Color
        Color NoWCFontColor = Color.Black;
        /// <summary>
        /// The NoWC fields hold the current waiting call settings; these initial values remain when
        /// the database record is not found or a column is DBNull.
        /// </summary>
        Color NoWCBgColor = Color.Red;
        /// <summary>
        /// Kept as text, because it round-trips through the text box; txboxText_TextChanged only
        /// lets 1 to 30 or an empty string through.
        /// </summary>
        string NoWCThresholdValue = "5";
        bool m_boNCheckBox = true;
        Color LWCFontColor = Color.Black;
        Color LWCBgColor = Color.Red;
        /// <summary>
        /// Minutes and seconds joined by m_SpecialChar; IsSave only stores it in the five-character
        /// form, such as "05'00".
        /// </summary>
        string LWCThresholdValue = "05'00";
        bool m_boLCheckBox = true;
        /// <summary>
        /// Separator between minutes and seconds in the waiting time value.
        /// </summary>
        private char m_SpecialChar = '\'';
        /// <summary>
        /// Set by TxtBox_KeyDown for Delete or Backspace in waiting time mode, so that
        /// ModeAssigning(string, bool) leaves the text alone and does not rebuild a value that the
        /// user is shortening.
        /// </summary>
        private bool IsBackKey = false;

        /// <summary>
        /// Selects which of the two color dialogs' custom palettes is loaded or saved, together
        /// with the OptionMode.
        /// </summary>
        public enum CustomColor
        {
            Bg_CustomColor,
            Font_CustomColor
        }
        #region Initialation

        /// <summary>
        /// constructor
        /// </summary>
        public CSPOption()
        {
            // The controls must exist before InitFm writes the loaded values into them, and
            // GetDBInfo must run before InitLanguage for the same reason.
            this.InitializeComponent();
            m_CurrentMode = OptionMode.WaitingCall;
            GetDBInfo();
            InitLanguage();
        }

        /// <summary>
        /// Initializing the language
        /// </summary>
        public override void InitLanguage()
        {
            base.InitLanguage();
            // The base class sets up first, then the captions and the mode-specific values are
            // applied.
            this.InitFm();
        }


        /// <summary>
        /// Load the supervisor option values from the database
        /// </summary>
        private void GetDBInfo()
        {
            try
            {
                // Values are read only when Find succeeds; otherwise every field keeps its initial
                // value.
                if (DataBase.CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_icdsp))
                {
                    // Columns are read in order; an exception at any step jumps to the catch, so
                    // the fields after it keep their defaults.
                    NoWCThresholdValue = (string)DataBase.CWrapManager.Get("Threshold_NoCall");
                    if (DataBase.CWrapManager.Get("CWC_FontColor") != DBNull.Value)
                    {
                        // Colors are stored as ARGB integers produced by ToArgb in IsSave; for
                        // example -65536 becomes opaque red.
                        NoWCFontColor = ColorParser((int)DataBase.CWrapManager.Get("CWC_FontColor"));
                    }
                    if (DataBase.CWrapManager.Get("CWC_BgColor") != DBNull.Value)
                    {
                        NoWCBgColor = ColorParser((int)DataBase.CWrapManager.Get("CWC_BgColor"));
                    }
                    if (DataBase.CWrapManager.Get("CWC_Blink") != DBNull.Value)
                        m_boNCheckBox = (bool)DataBase.CWrapManager.Get("CWC_Blink");

                    // ToString accepts any column type, unlike the direct string cast used for the
                    // call threshold.
                    LWCThresholdValue = DataBase.CWrapManager.Get("Threshold_WaitTime").ToString();
                    if (DataBase.CWrapManager.Get("LWT_FontColor") != DBNull.Value)
                    {
                        LWCFontColor = ColorParser((int)DataBase.CWrapManager.Get("LWT_FontColor"));
                    }
                    if (DataBase.CWrapManager.Get("LWT_BgColor") != DBNull.Value)
                    {
                        LWCBgColor = ColorParser((int)DataBase.CWrapManager.Get("LWT_BgColor"));
                    }
                    if (DataBase.CWrapManager.Get("LWC_Blink") != DBNull.Value)
                        m_boLCheckBox = (bool)DataBase.CWrapManager.Get("LWC_Blink");
                }
            }
            catch (Exception _e)
            {
                // Load failures are only logged; the dialog still opens with the values gathered
                // so far.
                LoggerIF.CErrorLog.writeError("[CSPOption - GetDBInfo]" + _e.Message.ToString());
            }
        }
        /// <summary>
        /// Language initialization
        /// </summary>
        private void InitFm()
        {
            // Every caption comes from the CConstant singleton, so the dialog follows the active
            // language whenever InitLanguage runs again.
            this.Text = CConstant.GetInstance.FM_TEXT;
            lbl_ColorFont.Text = CConstant.GetInstance.LBL_FONTCOLOR;
            lbl_Preview.Text = CConstant.GetInstance.LBL_PREVIEW;
            lbl_ColorBg.Text = CConstant.GetInstance.LBL_BGCOLOR;
            link_CurrWaiting.Text = CConstant.GetInstance.lbl_CurrentWaitingCall;
            linkLongestWaiting.Text = CConstant.GetInstance.lbl_LongestWaitingTime;
            btn_ChooseBg.Text = CConstant.GetInstance.BTN_CHOOSEBG;
            btn_ChooseFont.Text = CConstant.GetInstance.BTN_CHOOSEFONT;
            btnOptionsOK.Text = CConstant.GetInstance.MBX_OK;
            btnOptionsCancel.Text = CConstant.GetInstance.MBX_CANCEL;
            chkbox_Blink.Text = CConstant.GetInstance.LBL_BLINK;
            base.ShowInTaskbar = false;
            // Only the view for the current mode is filled; the other is filled when its link is
            // clicked.
            switch (m_CurrentMode)
            {
                case OptionMode.WaitingCall:
                    InitCWCFm();
                    break;
                case OptionMode.WaitingTime:
                    InitLWCFm();
                    break;
            }
        }

        /// <summary>
        /// Initializing the form 
        /// Prepare the mode of current waiting call
        /// </summary>
        private void InitCWCFm()
        {
            lbl_Call.Text = CConstant.GetInstance.lbl_CurrentWaitingCall;
            lbl_Text.Text = CConstant.GetInstance.LBL_DESCCWC;
            lbl_NoCall.Text = CConstant.GetInstance.LBL_CURRENTCALLNO;
            // This assignment raises txboxText_TextChanged, which revalidates the stored value and
            // may rewrite NoWCThresholdValue, for example "07" becomes "7".
            txtBox_Text.Text = NoWCThresholdValue;
            lbl_Show.Text = NoWCThresholdValue;
            chkbox_Blink.Checked = m_boNCheckBox;
            // The timer follows the blink flag, so the preview starts blinking as soon as the view
            // opens.
            Blink_Timer.Enabled = m_boNCheckBox;
            // Two characters are enough for the allowed range 1 to 30.
            txtBox_Text.MaxLength = 2;
            // lbl_Font and lbl_Bg act as color swatches through their BackColor, and lbl_Show
            // previews both colors together.
            lbl_Font.BackColor = NoWCFontColor;
            lbl_Bg.BackColor = NoWCBgColor;
            lbl_Show.ForeColor = NoWCFontColor;
            lbl_Show.BackColor = NoWCBgColor;
        }

        /// <summary>
        /// Initializing the form 
        /// Prepare the mode of longest waiting call
        /// </summary>
        private void InitLWCFm()
        {
            lbl_Call.Text = CConstant.GetInstance.lbl_LongestWaitingTime;
            lbl_NoCall.Text = CConstant.GetInstance.LBL_WAITTIME;
            lbl_Text.Text = CConstant.GetInstance.LBL_DESCLWC;
            // As in InitCWCFm, this assignment runs the waiting time branch of
            // txboxText_TextChanged on the stored value.
            txtBox_Text.Text = LWCThresholdValue;
            lbl_Show.Text = LWCThresholdValue;
            chkbox_Blink.Checked = m_boLCheckBox;
            Blink_Timer.Enabled = m_boLCheckBox;
            // Five characters fit the "MM'SS" form.
            txtBox_Text.MaxLength = 5;
            lbl_Font.BackColor = LWCFontColor;
            lbl_Bg.BackColor = LWCBgColor;
            lbl_Show.ForeColor = LWCFontColor;
            lbl_Show.BackColor = LWCBgColor;
        }


        /// <summary>
        /// BlinkChkBox_CheckedChanged
        /// </summary>
        /// <param name="sender">CheckedChanged</param>
        /// <param name="e">EventArgs</param>
        private void BlinkChkBox_CheckedChanged(object sender, EventArgs e)
        {
            if (chkbox_Blink.Checked)
            {
                Blink_Timer.Enabled = true;
                // A null text and Color.Empty make OptionModeChanged change only the blink flag of
                // the current mode.
                OptionModeChanged(m_CurrentMode, null, Color.Empty, Color.Empty, true);
            }
            else
            {
                Blink_Timer.Enabled = false;
                // Blinking can stop while the timer has the preview blank, so the stored threshold
                // is put back.
                lbl_Show.Text = TextReturn(m_CurrentMode);
                OptionModeChanged(m_CurrentMode, null, Color.Empty, Color.Empty, false);
            }
        }
        /// <summary>
        /// Assigning user's data on CSPOption
        /// </summary>
        /// <param name="optionMode">current mode(CWC/LWC)</param>
        /// <param name="Text">User's data: ThresholdValue of NoCall/WaitTime</param>
        /// <param name="BgColor">User's data: Selecting the Background-Color</param>
        /// <param name="FontColor">User's data: Selecting the Font-Color</param>
        /// <param name="boChecked">User's data:CheckBox</param>
        private void OptionModeChanged(OptionMode optionMode, string Text, Color BgColor, Color FontColor, bool boChecked)
        {
            // A null Text or a Color.Empty argument means "leave unchanged", while boChecked is
            // always written; callers rely on this to update one setting at a time.
            try
            {
                switch (optionMode)
                {
                    case OptionMode.WaitingCall:
                        if (BgColor != Color.Empty)
                        {
                            NoWCBgColor = BgColor;
                        }
                        if (FontColor != Color.Empty)
                        {
                            NoWCFontColor = FontColor;
                        }
                        if (Text != null)
                        {
                            NoWCThresholdValue = Text;
                        }
                        m_boNCheckBox = boChecked;
                        break;
                    case OptionMode.WaitingTime:
                        if (BgColor != Color.Empty)
                        {
                            LWCBgColor = BgColor;
                        }
                        if (FontColor != Color.Empty)
                        {
                            LWCFontColor = FontColor;
                        }
                        if (Text != null)
                        {
                            LWCThresholdValue = Text;
                        }
                        m_boLCheckBox = boChecked;
                        break;
                }
            }
            catch (Exception _e)
            {
                LoggerIF.CErrorLog.writeError("[CSPOption - OptionModeChanged]" + _e.Message.ToString());
            }
        }

        /// <summary>
        /// Return the text related on the current mode
        /// </summary>
        /// <param name="mode">current mode</param>
        /// <returns>string</returns>
        private string TextReturn(OptionMode mode)
        {
            // Returns null when the mode matches neither case.
            string str = null;
            switch (mode)
            {
                case OptionMode.WaitingCall:
                    str = NoWCThresholdValue;
                    break;
                case OptionMode.WaitingTime:
                    str = LWCThresholdValue;
                    break;
            }
            return str;
        }

        /// <summary>
        /// ColorBtn Client event
        /// </summary>
        /// <param name="sender">Button_Click</param>
        /// <param name="e">EventArgs</param>
        private void Colorbtn_Click(object sender, EventArgs e)
        {
            try
            {
                int[] custColors;
                // Both color buttons share this handler, and sender decides which dialog and which
                // color kind are handled.
                if (sender == btn_ChooseBg) // BgButton click
                {
                    custColors = LoadCustomColor(CustomColor.Bg_CustomColor, m_CurrentMode);
                    if (m_CurrentMode == OptionMode.WaitingCall)
                    {
                        // The dialog opens on the current mode's color; FromArgb(ToArgb()) gives a
                        // plain ARGB value without a known-color name.
                        ClrBgDialog.Color = Color.FromArgb(NoWCBgColor.ToArgb());
                    }
                    else if (m_CurrentMode == OptionMode.WaitingTime)
                    {
                        ClrBgDialog.Color = Color.FromArgb(LWCBgColor.ToArgb());
                    }
                    // The palette is replaced only when one was loaded; otherwise the dialog keeps
                    // the palette from its last use, which may belong to the other mode.
                    if (custColors != null) // Setting the custom-color
                        ClrBgDialog.CustomColors = custColors;
                    if (ClrBgDialog.ShowDialog() == DialogResult.OK)
                    {
                        lbl_Bg.BackColor = ClrBgDialog.Color;
                        lbl_Show.BackColor = ClrBgDialog.Color;
                        // Only the background is passed, so the font color stays as it is.
                        OptionModeChanged(m_CurrentMode, null, ClrBgDialog.Color, Color.Empty, chkbox_Blink.Checked);
                        custColors = (int[])ClrBgDialog.CustomColors.Clone();
                        // The palette is written to the database as soon as the color dialog
                        // returns OK, even if the form is later cancelled; the chosen color itself
                        // is saved only by IsSave.
                        SaveCustomColor(custColors, CustomColor.Bg_CustomColor, m_CurrentMode);
                    }
                }
                if (sender == btn_ChooseFont) // FontButton click
                {
                    custColors = LoadCustomColor(CustomColor.Font_CustomColor, m_CurrentMode);
                    if (m_CurrentMode == OptionMode.WaitingCall)
                    {
                        ClrFontDialog.Color = Color.FromArgb(NoWCFontColor.ToArgb());
                    }
                    else if (m_CurrentMode == OptionMode.WaitingTime)
                    {
                        ClrFontDialog.Color = Color.FromArgb(LWCFontColor.ToArgb());
                    }
                    if (custColors != null)
                        ClrFontDialog.CustomColors = custColors;
                    if (ClrFontDialog.ShowDialog() == DialogResult.OK)
                    {
                        lbl_Font.BackColor = ClrFontDialog.Color;
                        lbl_Show.ForeColor = ClrFontDialog.Color;
                        OptionModeChanged(m_CurrentMode, null, Color.Empty, ClrFontDialog.Color, chkbox_Blink.Checked);
                        custColors = (int[])ClrFontDialog.CustomColors.Clone();
                        SaveCustomColor(custColors, CustomColor.Font_CustomColor, m_CurrentMode);
                    }
                }
            }
            catch (Exception _e)
            {
                LoggerIF.CErrorLog.writeError("[CSPOption - Colorbtn_Click]" + _e.Message.ToString());
            }
        }

        /// <summary>
        /// Save the user's custom color -> open at CA_DB as array
        /// </summary>
        /// <param name="Array">temp-array</param>
        /// <param name="m_Custom">CustomForm-Enum</param>
        /// <param name="m_Option">OptionMode-Enum</param>
        private void SaveCustomColor(int[] Array, CustomColor m_Custom, OptionMode m_Option)
        {
            // This starts as null, and appending to null gives the same result as appending to an
            // empty string, so {255, 65280} becomes "255,65280," with a trailing comma; an empty
            // array leaves it null.
            string colorAry = null;
            try
            {
                if (DataBase.CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_icdsp))
                {
                    foreach (int colors in Array) // transfering
                    {
                        colorAry += colors + ",";
                    }
                    // The four combinations of color kind and mode map to four separate columns.
                    if (m_Custom == CustomColor.Bg_CustomColor && m_Option == OptionMode.WaitingCall)
                    {
                        DataBase.CWrapManager.Set("BG_CustomColorCWC", colorAry);
                    }
                    else if (m_Custom == CustomColor.Font_CustomColor && m_Option == OptionMode.WaitingCall)
                    {
                        DataBase.CWrapManager.Set("Font_CustomColorCWC", colorAry);
                    }
                    else if (m_Custom == CustomColor.Bg_CustomColor && m_Option == OptionMode.WaitingTime)
                    {
                        DataBase.CWrapManager.Set("BG_CustomColorLWC", colorAry);
                    }
                    else if (m_Custom == CustomColor.Font_CustomColor && m_Option == OptionMode.WaitingTime)
                    {
                        DataBase.CWrapManager.Set("Font_CustomColorLWC", colorAry);
                    }
                    // Writes the changed column back to the table.
                    DataBase.CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_icdsp); // updating
                }
            }
            catch (Exception _e)
            {
                LoggerIF.CErrorLog.writeError("[CSPOption - ModeAssigning]" + _e.Message.ToString());
            }
        }

        /// <summary>
        /// Load the user's custom color -> open at CA_DB as array
        /// </summary>
        /// <param name="m_Custom">CustomForm-Enum</param>
        /// <param name="m_Option">OptionMode-Enum</param>
        /// <returns>intArray</returns>
        private int[] LoadCustomColor(CustomColor m_Custom, OptionMode m_Option)
        {
            int[] intArray = null;
            string[] strIAry = null;
            string custom = null;
            try
            {
                // When the record is not found, custom stays null and the method returns null, so
                // the caller keeps the dialog's current palette.
                if (DataBase.CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_icdsp))
                {
                    if (m_Custom == CustomColor.Bg_CustomColor && m_Option == OptionMode.WaitingCall)
                    {
                        // A DBNull column turns into an empty string here, which also leads to a
                        // null return.
                        custom = DataBase.CWrapManager.Get("BG_CustomColorCWC").ToString();
                    }
                    else if (m_Custom == CustomColor.Font_CustomColor && m_Option == OptionMode.WaitingCall)
                    {
                        custom = DataBase.CWrapManager.Get("Font_CustomColorCWC").ToString();
                    }
                    else if (m_Custom == CustomColor.Bg_CustomColor && m_Option == OptionMode.WaitingTime)
                    {
                        custom = DataBase.CWrapManager.Get("BG_CustomColorLWC").ToString();
                    }
                    else if (m_Custom == CustomColor.Font_CustomColor && m_Option == OptionMode.WaitingTime)
                    {
                        custom = DataBase.CWrapManager.Get("Font_CustomColorLWC").ToString();
                    }
                }
                if (!string.IsNullOrEmpty(custom)) // transfering to array
                {
                    // The trailing comma from SaveCustomColor adds an empty last entry; for
                    // example "255,65280," gives {255, 65280, 0}, because the empty entry is
                    // skipped and left as 0.
                    strIAry = custom.Split(',');
                    intArray = new int[strIAry.Length];
                    for (int i = 0; i < strIAry.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(strIAry[i]))
                        {
                            // A non-numeric entry throws; the catch logs it, and the partly filled
                            // array is still returned.
                            intArray[i] = int.Parse(strIAry[i]);
                        }
                    }
                }
            }
            catch (Exception _e)
            {
                LoggerIF.CErrorLog.writeError("[CSPOption - LoadCustomColor]" + _e.Message.ToString());
            }
            return intArray;
        }

        /// <summary>
        /// Blink the label if checked blink_chkbox
        /// </summary>
        /// <param name="sender">sender-Timer</param>
        /// <param name="e">EventArgs</param>
        private void BlinkTimer_Tick(object sender, EventArgs e)
        {
            // Called every 500 ms while blinking, it alternates between a blank preview and the
            // text box contents.
            if (lbl_Show.Text != "")
            {
                lbl_Show.Text = "";
            }
            else
            {
                lbl_Show.Text = txtBox_Text.Text;
            }
        }


        /// <summary>
        /// txtBox TextChangedEvent, checking the text to prevent user's mistake like when user set over the number of 30 or typo;
        /// </summary>
        /// <param name="sender">TextBox</param>
        /// <param name="e">EventArgs</param>
        private void txboxText_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The original text is kept so that the caret adjustment in the waiting time
                // branch can compare lengths before and after filtering.
                string strText = ((TextBox)sender).Text;
                int value;
                switch (m_CurrentMode)
                {
                    // Assigning Text inside this handler can raise TextChanged again, which reruns
                    // these checks on the adjusted text.
                    case OptionMode.WaitingCall:
                        ((TextBox)sender).Text = System.Text.RegularExpressions.Regex.Replace(strText, @"\D", ""); // allow only numerics
                        if (((TextBox)sender).Text != "")  // no zero at CWC
                        {
                            // Examples: "07" becomes "7", "45" is out of range and is cut to "4",
                            // "0" is cleared. A digit string too large for int throws and is only
                            // logged.
                            value = int.Parse(((TextBox)sender).Text);
                            if (value < 31 && value > 0)
                            {
                                ((TextBox)sender).Text = value.ToString();
                                NoWCThresholdValue = ((TextBox)sender).Text;
                                lbl_Show.Text = NoWCThresholdValue;
                            }
                            else
                            {
                                if (((TextBox)sender).Text.Length > 1)
                                {
                                    NoWCThresholdValue = ((TextBox)sender).Text[0].ToString();
                                    ((TextBox)sender).Text = ((TextBox)sender).Text[0].ToString();
                                }
                                else
                                {
                                    NoWCThresholdValue = "";
                                    ((TextBox)sender).Text = "";
                                }
                                lbl_Show.Text = NoWCThresholdValue;
                            }
                            ((TextBox)sender).SelectionStart = ((TextBox)sender).Text.Length;
                        }
                        else
                        {
                            // An empty value is stored as is, and IsSave later rejects it.
                            NoWCThresholdValue = ((TextBox)sender).Text;
                        }
                        txtBox_Text.MaxLength = 2;
                        break;
                    case OptionMode.WaitingTime:
                        string str = "";
                        // The parser state is reset here, and the ModeAssigning call for the new
                        // text sets it again.
                        m_Mode = TimerMode.Default;
                        ((TextBox)sender).Text = System.Text.RegularExpressions.Regex.Replace(strText, "[^0-9']", ""); // only numerics and '

                        // With a single character, a digit stays as typed and a lone apostrophe
                        // becomes "00'", that is, zero minutes.
                        if (((TextBox)sender).Text.Length == 1) // When 1. the length is 1
                        {
                            str = ModeAssigning(((TextBox)sender).Text[0]);
                            ((TextBox)sender).Text = str;
                            ((TextBox)sender).SelectionStart = str.Length;
                            LWCThresholdValue = ((TextBox)sender).Text;
                            lbl_Show.Text = LWCThresholdValue;
                        }
                        else if (((TextBox)sender).Text.Length > 1) // When 2. the length is more than 1
                        {
                            bool bIsFont = false;
                            // The caret is taken as "inside" when it is before the end of the
                            // unfiltered text; that choice is passed on as bIsFont and stops
                            // ModeAssigning from reformatting edits made in the middle.
                            int iStartIndex = ((TextBox)sender).SelectionStart;
                            int iOldLength = strText.Length;
                            if (iStartIndex < iOldLength)
                            {
                                bIsFont = true;
                            }
                            str = ModeAssigning(((TextBox)sender).Text, bIsFont);
                            ((TextBox)sender).Text = str;

                            // The caret moves back by as many characters as reformatting removed;
                            // for example, with the caret at the end of the unfiltered "08'75",
                            // the result "08'" moves it from 5 to 3.
                            if (iOldLength != ((TextBox)sender).Text.Length)
                            {
                                iStartIndex -= (iOldLength - ((TextBox)sender).Text.Length);
                            }                            
                            if (iStartIndex > 0)
                            {
                                ((TextBox)sender).SelectionStart = iStartIndex;
                            }                            
                            
                            LWCThresholdValue = ((TextBox)sender).Text;
                            lbl_Show.Text = LWCThresholdValue;
                        }
                        else
                        {
                            // An emptied box resets the parser state, so the next character starts
                            // a new value.
                            LWCThresholdValue = ((TextBox)sender).Text;
                            m_Mode = TimerMode.Default;
                            m_Text = TextLimit.Normal;
                        }
                        break;
                }
            }
            catch (Exception _e)
            {
                LoggerIF.CErrorLog.writeError("[CSPOption - txboxText_TextChanged]" + _e.Message.ToString());
            }
        }

        /// <summary>
        /// KeyPress
        /// In the waiting time mode only digits, the separator and control keys are accepted;
        /// input that would break the minutes'seconds format is suppressed
        /// </summary>
        /// <param name="sender">txtBox_KyePress</param>
        /// <param name="e">KeyPressEventArgs</param>
        private void Txtbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the waiting time mode filters keys; the call count relies on TextChanged alone.
            if (m_CurrentMode == OptionMode.WaitingTime)
            {
                int selectIndex = 0;
                // Digits, the apostrophe and control keys such as Backspace pass; every other key
                // is swallowed.
                if (!char.IsDigit(e.KeyChar) && ( !e.KeyChar.Equals(m_SpecialChar) && !char.IsControl(e.KeyChar)))
                {
                    e.Handled = true;
                }
                else
                {
                    // A selection is removed by hand first, so the checks below see the text as it
                    // will be once the key replaces it.
                    if (((TextBox)sender).SelectionLength > 0)
                    {
                        selectIndex = ((TextBox)sender).SelectionStart;
                        ((TextBox)sender).Text = ((TextBox)sender).Text.Remove(selectIndex, txtBox_Text.SelectionLength);
                        ((TextBox)sender).SelectionStart = selectIndex;
                    }
                    if (m_Mode == TimerMode.SecretMode)
                    {
                        // Once the separator is present, a second apostrophe is swallowed.
                        if (e.KeyChar.Equals(m_SpecialChar))
                        {
                            txtBox_Text.MaxLength = 5;
                            e.Handled = true;

                        }
                        else if (m_Mode == TimerMode.SecretMode && char.IsDigit(e.KeyChar))
                        {
                            selectIndex = ((TextBox)sender).SelectionStart;
                            int indexofSpecialWord = ((TextBox)sender).Text.IndexOf('\'');
                            txtBox_Text.MaxLength = 5;
                            // A digit typed at or before the separator is swallowed when two
                            // minute digits already exist; for example, in "05'3" with the caret
                            // at 1, the key is ignored.
                            if (selectIndex <= indexofSpecialWord && char.IsDigit(((TextBox)sender).Text[1]) && char.IsDigit(((TextBox)sender).Text[0]))
                            {
                                e.Handled = true;
                            }
                        }
                    }
                    else if (m_Mode == TimerMode.NormalMode && m_Text == TextLimit.FontText && char.IsDigit(e.KeyChar) && txtBox_Text.Text != "")
                    {
                        txtBox_Text.MaxLength = 5;
                        e.Handled = true;
                    }
                }
                // The key is passed to the form's own OnKeyPress, and only in waiting time mode.
                base.OnKeyPress(e);
            }
        }

        /// <summary>
        /// Actual Processing - Analysis the number by formalizing the numbers and optimizing to be valuable
        /// </summary>
        /// <param name="firstChar">char</param>
        /// <returns>string</returns>
        private string ModeAssigning(char firstChar)
        {
            string str = null;
            // A digit keeps the default state; an apostrophe means zero minutes, so the text
            // becomes "00'" and the state records that the separator is present.
            if (Char.IsDigit(firstChar)) // when the value is numeric
            {
                m_Mode = TimerMode.Default;
                str = firstChar.ToString();
            }
            else //when the value is special word
            {
                m_Mode = TimerMode.SecretMode;
                m_Text = TextLimit.BehindText;
                str = "00" + firstChar;
            }
            return str;
        }
        /// <summary>
        /// Refactoring the string value
        /// </summary>
        /// <param name="strText">strText</param>
        /// <param name="bIsFont">true:Backspace/Del, false:others</param>
        /// <returns></returns>
        private string ModeAssigning(string strText, bool bIsFont)
        {
            // The input is returned unchanged when no rule applies or an exception is logged.
            string str = strText;
            try
            {
                int iFormatNum = -1;
                int iSecretNum = -1;
                int iParsingNum = -1;
                
                // This branch runs when the separator is present and the change is not a deletion.
                if (strText.Contains(m_SpecialChar.ToString()) && !IsBackKey)
                {
                    m_Text = TextLimit.Normal;
                    m_Mode = TimerMode.SecretMode;
                    // The minutes before the first separator are parsed; TryParse leaves 0 when
                    // nothing precedes the separator.
                    int.TryParse(strText.Substring(0, strText.IndexOf(m_SpecialChar)), out iFormatNum); //Changing the string to Int32;

                    string[] arry = strText.Split(m_SpecialChar);
                    // More than one separator truncates the value to two-digit minutes plus one
                    // separator; for example, "12'3'" becomes "12'".
                    if (arry.Length > 2)
                    {
                        return str = iFormatNum.ToString("00") + m_SpecialChar;
                    }

                    // A separator at index 1 means a single minute digit, so when appending, "5'"
                    // becomes "05'"; an edit inside the text is kept as is.
                    if (!char.IsDigit(strText[1]))
                    {
                        m_Text = TextLimit.Special;
                        if (!IsBackKey && !bIsFont)
                        {
                            return "0" + strText;
                        }
                        else
                        {
                            str = strText;
                            IsBackKey = false;
                        }
                    }
                    if (strText.Length > 3)
                    {
                        // A digit at index 2 means three digits come before the separator, for
                        // example "123'4", so only the first two are kept.
                        if (char.IsDigit(strText[2]) && !bIsFont)
                        {
                            return strText.Substring(0, 2);
                        }
                        int.TryParse(strText.Substring(strText.LastIndexOf(m_SpecialChar) + 1), out iSecretNum);
                        int.TryParse(strText.Substring(strText.LastIndexOf(m_SpecialChar) + 1, 1), out iParsingNum); //Changing the string to Int32;
                        // The seconds are checked through their first digit and their whole value;
                        // for example, "08'75" has 7 > 5 and becomes "08'".
                        if (iParsingNum > 5 || iSecretNum > 59)
                        {
                            return str = iFormatNum.ToString("00") + m_SpecialChar;
                        }
                    }
                    // Minutes above 10 fall back to "1", keeping seconds already parsed; for
                    // example, "15'30" becomes "1'30" and "15'" becomes "1".
                    if (iFormatNum > 10)
                    {
                        if (iSecretNum != -1)
                            str = "1" + m_SpecialChar + iSecretNum.ToString("00");
                        else
                            str = "1";
                    }
                    else if (iFormatNum == 10 && iSecretNum != 0)
                    {
                        str = "10" + m_SpecialChar;
                    }
                }
                else if(!IsBackKey)
                {
                    // Without a separator, "15" becomes "1" and "150" becomes "10"; the state then
                    // makes Txtbox_KeyPress block further digits until an apostrophe is typed.
                    int.TryParse(strText, out iFormatNum);
                    if (iFormatNum > 10 && strText.Length < 3)
                    {
                        str = "1";
                    }
                    else
                    if (iFormatNum > 10 && strText.Length >= 3)
                    {
                        str = "10";
                    }
                    m_Text = TextLimit.FontText;
                    m_Mode = TimerMode.NormalMode;
                    IsBackKey = false;
                }
            }
            catch (Exception _e)
            {
                // Errors such as an out-of-range Substring are only logged, and the unchanged
                // input is returned.
                LoggerIF.CErrorLog.writeError("[CSPOption - ModeAssigning]" + _e.Message.ToString());
            }
            return str;
        }


        /// <summary>
        /// Lbl_LinkClicked Event --> Initializing
        /// </summary>
        /// <param name="sender">LinkLabel</param>
        /// <param name="e">EventArg-Mouse</param>
        private void Lbl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (sender == link_CurrWaiting)
            {
                m_CurrentMode = OptionMode.WaitingCall;
                InitCWCFm();
                OptionModeChanged(m_CurrentMode, NoWCThresholdValue, NoWCBgColor, NoWCFontColor, m_boNCheckBox);
            }
            else if (sender == linkLongestWaiting)
            {
                m_CurrentMode = OptionMode.WaitingTime;
                InitLWCFm();
                OptionModeChanged(m_CurrentMode, LWCThresholdValue, LWCBgColor, LWCFontColor, m_boLCheckBox);
            }
        }

        /// <summary>
        /// Parsing the color - int to Color
        /// </summary>
        /// <param name="hexColor">int</param>
        /// <returns>Color</returns>
        public static Color ColorParser(int hexColor)
        {
            // Reverses the ToArgb encoding used by IsSave; the alpha byte is taken from the
            // integer as well.
            return Color.FromArgb(hexColor);
        }
        /// <summary>
        /// Check Del or Backspace
        /// </summary>
        /// <param name="sender">txtBox</param>
        /// <param name="e">KeyEventArgs</param>
        private void TxtBox_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyDown comes before KeyPress and TextChanged for a keystroke, so the flag is
            // already set when ModeAssigning reads it; clearing it first means any other key
            // resets it.
            IsBackKey = false;
            if (m_CurrentMode == OptionMode.WaitingTime)
            {
                if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
                {
                    IsBackKey = true;
                }
            }
        }
        /// <summary>
        /// Saving to DB
        /// </summary>
        /// <returns>boolean</returns>
        private bool IsSave()
        {
            bool returnValue = false;
            try
            {
                // The schema table only carries the values for SupervisorOption; the code writes
                // to Rows[0] and clears the table once the call returns.
                using (System.Data.DataTable SpvOptionData = DataBase.CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_icdsp, false))
                {
                    // An empty threshold in either mode, or an empty text box, stops saving: the
                    // view switches to the empty alert, the box is cleared and focused, and the
                    // form stays open.
                    if (txtBox_Text.Text == "" || NoWCThresholdValue == "" || LWCThresholdValue == "")
                    {
                        if (NoWCThresholdValue == "")
                        {
                            m_CurrentMode = OptionMode.WaitingCall;
                            InitCWCFm();
                        }
                        else if (LWCThresholdValue == "")
                        {
                            m_CurrentMode = OptionMode.WaitingTime;
                            InitLWCFm();
                        }
                        txtBox_Text.Text = "";
                        lbl_Show.Text = "";
                        txtBox_Text.Focus();
                        return false;
                    }
                    // A value containing the separator with five or more characters, such as
                    // "05'30", is accepted as it is.
                    if (LWCThresholdValue.Contains(m_SpecialChar.ToString()) && LWCThresholdValue.Length >= 5)
                    {
                        //NOOP
                    }
                    else
                    {
                        // A four-character value is padded to five: "5'30" becomes "05'30" and
                        // "12'3" becomes "12'30".
                        if (LWCThresholdValue.Contains(m_SpecialChar.ToString()) && LWCThresholdValue.Length >= 4)
                        {
                            if (LWCThresholdValue.Length < 5)
                            {
                                string[] strArr = LWCThresholdValue.Split(m_SpecialChar);
                                if (strArr[0].Length < 2)
                                {
                                    LWCThresholdValue = "0" + LWCThresholdValue;
                                }
                                if (strArr[1].Length < 2)
                                {
                                    LWCThresholdValue += "0";
                                }
                            }
                        }
                        else
                        {
                            // Anything shorter or without a separator, such as "5" or "05'", is
                            // rejected, and the waiting time view is shown for correction.
                            m_CurrentMode = OptionMode.WaitingTime;
                            InitLWCFm();
                            txtBox_Text.Focus();
                            return false;
                        }                        
                    }
                    // Both alerts are written together, so edits made in either view are saved by
                    // one OK.
                    SpvOptionData.Rows[0]["Threshold_NoCall"] = NoWCThresholdValue;
                    SpvOptionData.Rows[0]["CWC_BgColor"] = NoWCBgColor.ToArgb();
                    SpvOptionData.Rows[0]["CWC_FontColor"] = NoWCFontColor.ToArgb();
                    SpvOptionData.Rows[0]["CWC_Blink"] = m_boNCheckBox;
                    SpvOptionData.Rows[0]["Threshold_WaitTime"] = LWCThresholdValue;
                    SpvOptionData.Rows[0]["LWT_BgColor"] = LWCBgColor.ToArgb();
                    SpvOptionData.Rows[0]["LWT_FontColor"] = LWCFontColor.ToArgb();
                    SpvOptionData.Rows[0]["LWC_Blink"] = m_boLCheckBox;
                    // The result of this call decides whether BtnOkCancel_Click closes the form.
                    returnValue = DataBase.CWrapManager.SupervisorOption(SpvOptionData);
                    SpvOptionData.Clear();
                }
            }
            catch (Exception _e)
            {
                LoggerIF.CErrorLog.writeError("[CSPOption - IsSave]" + _e.Message.ToString());
            }
            return returnValue;
        }
        /// <summary>
        /// BtnOk_CancelClick event - Generating, save, close, cancel
        /// </summary>
        /// <param name="sender">Button</param>
        /// <param name="e">EventArgs</param>
        private void BtnOkCancel_Click(object sender, EventArgs e)
        {
            if (sender == btnOptionsOK)
            {
                // A failed save keeps the dialog open so the user can correct the value.
                if (this.IsSave())
                {
                    Close();
                }
            }
            else if (sender == btnOptionsCancel)
            {
                Close();
            }
        }
        /// <summary>
        /// From the control menu, assign back_key;
        /// </summary>
        /// <param name="sender">TextBox_MouseClick</param>
        /// <param name="e">MouseEventArgs</param>
        private void TxtBox_MouseClick(object sender, MouseEventArgs e)
        {
            // This handler is wired to MouseDown; the right button clears the deletion flag, so a
            // change made through the context menu is reformatted like typed input.
            if (e.Button == MouseButtons.Right)
            {
                IsBackKey = false;
            }
        }

        /// <summary>
        /// Dispose the component
        /// </summary>
        /// <param name="disposing">true if resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns Blink_Timer, so the timer is disposed here as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls; event handlers are attached after initial values such
        /// as chkbox_Blink.Checked and txtBox_Text.Text = "5" are set, so those defaults do not run
        /// the handlers. The blink timer ticks every 500 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CSPOption));
            this.label1 = new System.Windows.Forms.Label();
            this.tvOptions = new System.Windows.Forms.TreeView();
            this.btnOptionsCancel = new System.Windows.Forms.Button();
            this.btnOptionsOK = new System.Windows.Forms.Button();
            this.pnl_right = new System.Windows.Forms.Panel();
            this.tblLayoutContent = new System.Windows.Forms.TableLayoutPanel();
            this.chkbox_Blink = new System.Windows.Forms.CheckBox();
            this.lbl_NoCall = new System.Windows.Forms.Label();
            this.lbl_ColorFont = new System.Windows.Forms.Label();
            this.lbl_ColorBg = new System.Windows.Forms.Label();
            this.txtBox_Text = new System.Windows.Forms.TextBox();
            this.lbl_Font = new System.Windows.Forms.Label();
            this.lbl_Bg = new System.Windows.Forms.Label();
            this.btn_ChooseFont = new System.Windows.Forms.Button();
            this.btn_ChooseBg = new System.Windows.Forms.Button();
            this.lbl_Preview = new System.Windows.Forms.Label();
            this.lbl_Show = new System.Windows.Forms.Label();
            this.lbl_Text = new System.Windows.Forms.Label();
            this.lbl_Call = new System.Windows.Forms.Label();
            this.linkLongestWaiting = new System.Windows.Forms.LinkLabel();
            this.link_CurrWaiting = new System.Windows.Forms.LinkLabel();
            this.ClrFontDialog = new System.Windows.Forms.ColorDialog();
            this.Blink_Timer = new System.Windows.Forms.Timer(this.components);
            this.ClrBgDialog = new System.Windows.Forms.ColorDialog();
            this.pnl_right.SuspendLayout();
            this.tblLayoutContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(9, 492);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(577, 14);
            this.label1.TabIndex = 12;
            this.label1.Text = "__________________________________________________________________________________" +
    "________________";
            // 
            // tvOptions
            // 
            this.tvOptions.Location = new System.Drawing.Point(11, 7);
            this.tvOptions.Name = "tvOptions";
            this.tvOptions.Scrollable = false;
            this.tvOptions.Size = new System.Drawing.Size(142, 483);
            this.tvOptions.TabIndex = 1;
            // 
            // btnOptionsCancel
            // 
            this.btnOptionsCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOptionsCancel.Location = new System.Drawing.Point(496, 511);
            this.btnOptionsCancel.Name = "btnOptionsCancel";
            this.btnOptionsCancel.Size = new System.Drawing.Size(86, 24);
            this.btnOptionsCancel.TabIndex = 21;
            this.btnOptionsCancel.Text = "&Cancel";
            this.btnOptionsCancel.UseVisualStyleBackColor = true;
            this.btnOptionsCancel.Click += new System.EventHandler(this.BtnOkCancel_Click);
            // 
            // btnOptionsOK
            // 
            this.btnOptionsOK.Location = new System.Drawing.Point(404, 511);
            this.btnOptionsOK.Name = "btnOptionsOK";
            this.btnOptionsOK.Size = new System.Drawing.Size(86, 24);
            this.btnOptionsOK.TabIndex = 20;
            this.btnOptionsOK.Text = "&OK";
            this.btnOptionsOK.UseVisualStyleBackColor = true;
            this.btnOptionsOK.Click += new System.EventHandler(this.BtnOkCancel_Click);
            // 
            // pnl_right
            // 
            this.pnl_right.AutoSize = true;
            this.pnl_right.BackColor = System.Drawing.Color.Transparent;
            this.pnl_right.Controls.Add(this.tblLayoutContent);
            this.pnl_right.Controls.Add(this.lbl_Text);
            this.pnl_right.Controls.Add(this.lbl_Call);
            this.pnl_right.Location = new System.Drawing.Point(159, 7);
            this.pnl_right.Name = "pnl_right";
            this.pnl_right.Size = new System.Drawing.Size(446, 483);
            this.pnl_right.TabIndex = 9;
            // 
            // tblLayoutContent
            // 
            this.tblLayoutContent.AutoSize = true;
            this.tblLayoutContent.ColumnCount = 6;
            this.tblLayoutContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tblLayoutContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayoutContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblLayoutContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayoutContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblLayoutContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblLayoutContent.Controls.Add(this.chkbox_Blink, 1, 6);
            this.tblLayoutContent.Controls.Add(this.lbl_NoCall, 0, 0);
            this.tblLayoutContent.Controls.Add(this.lbl_ColorFont, 0, 2);
            this.tblLayoutContent.Controls.Add(this.lbl_ColorBg, 0, 4);
            this.tblLayoutContent.Controls.Add(this.txtBox_Text, 2, 0);
            this.tblLayoutContent.Controls.Add(this.lbl_Font, 2, 2);
            this.tblLayoutContent.Controls.Add(this.lbl_Bg, 2, 4);
            this.tblLayoutContent.Controls.Add(this.btn_ChooseFont, 4, 2);
            this.tblLayoutContent.Controls.Add(this.btn_ChooseBg, 4, 4);
            this.tblLayoutContent.Controls.Add(this.lbl_Preview, 0, 8);
            this.tblLayoutContent.Controls.Add(this.lbl_Show, 2, 8);
            this.tblLayoutContent.Location = new System.Drawing.Point(0, 81);
            this.tblLayoutContent.Name = "tblLayoutContent";
            this.tblLayoutContent.RowCount = 10;
            this.tblLayoutContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tblLayoutContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayoutContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblLayoutContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayoutContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblLayoutContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayoutContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblLayoutContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayoutContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayoutContent.Size = new System.Drawing.Size(441, 339);
            this.tblLayoutContent.TabIndex = 3;
            // 
            // chkbox_Blink
            // 
            this.chkbox_Blink.AutoSize = true;
            this.chkbox_Blink.Checked = true;
            this.chkbox_Blink.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tblLayoutContent.SetColumnSpan(this.chkbox_Blink, 3);
            this.chkbox_Blink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkbox_Blink.Location = new System.Drawing.Point(173, 145);
            this.chkbox_Blink.Name = "chkbox_Blink";
            this.chkbox_Blink.Size = new System.Drawing.Size(140, 24);
            this.chkbox_Blink.TabIndex = 6;
            this.chkbox_Blink.Text = "Blink";
            this.chkbox_Blink.UseVisualStyleBackColor = true;
            this.chkbox_Blink.CheckedChanged += new System.EventHandler(this.BlinkChkBox_CheckedChanged);
            // 
            // lbl_NoCall
            // 
            this.lbl_NoCall.AutoSize = true;
            this.lbl_NoCall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_NoCall.Location = new System.Drawing.Point(3, 0);
            this.lbl_NoCall.Name = "lbl_NoCall";
            this.lbl_NoCall.Size = new System.Drawing.Size(164, 22);
            this.lbl_NoCall.TabIndex = 3;
            this.lbl_NoCall.Text = "The Number of Current Call:";
            this.lbl_NoCall.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_ColorFont
            // 
            this.lbl_ColorFont.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_ColorFont.Location = new System.Drawing.Point(3, 42);
            this.lbl_ColorFont.Name = "lbl_ColorFont";
            this.lbl_ColorFont.Size = new System.Drawing.Size(164, 30);
            this.lbl_ColorFont.TabIndex = 4;
            this.lbl_ColorFont.Text = "Color of Font:";
            this.lbl_ColorFont.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_ColorBg
            // 
            this.lbl_ColorBg.AutoSize = true;
            this.lbl_ColorBg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_ColorBg.Location = new System.Drawing.Point(3, 92);
            this.lbl_ColorBg.Name = "lbl_ColorBg";
            this.lbl_ColorBg.Size = new System.Drawing.Size(164, 30);
            this.lbl_ColorBg.TabIndex = 5;
            this.lbl_ColorBg.Text = "Color of Background:";
            this.lbl_ColorBg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBox_Text
            // 
            this.txtBox_Text.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtBox_Text.Location = new System.Drawing.Point(192, 1);
            this.txtBox_Text.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.txtBox_Text.Name = "txtBox_Text";
            this.txtBox_Text.Size = new System.Drawing.Size(102, 20);
            this.txtBox_Text.TabIndex = 3;
            this.txtBox_Text.Text = "5";
            this.txtBox_Text.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtBox_Text.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TxtBox_MouseClick);
            this.txtBox_Text.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txtbox_KeyPress);
            this.txtBox_Text.TextChanged += new System.EventHandler(this.txboxText_TextChanged);
            this.txtBox_Text.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtBox_KeyDown);
            // 
            // lbl_Font
            // 
            this.lbl_Font.BackColor = System.Drawing.Color.Black;
            this.lbl_Font.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_Font.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Font.Location = new System.Drawing.Point(193, 44);
            this.lbl_Font.Margin = new System.Windows.Forms.Padding(3, 2, 3, 1);
            this.lbl_Font.Name = "lbl_Font";
            this.lbl_Font.Size = new System.Drawing.Size(100, 27);
            this.lbl_Font.TabIndex = 22;
            this.lbl_Font.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_Bg
            // 
            this.lbl_Bg.BackColor = System.Drawing.Color.Red;
            this.lbl_Bg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_Bg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Bg.Location = new System.Drawing.Point(193, 94);
            this.lbl_Bg.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.lbl_Bg.Name = "lbl_Bg";
            this.lbl_Bg.Size = new System.Drawing.Size(100, 28);
            this.lbl_Bg.TabIndex = 23;
            this.lbl_Bg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_ChooseFont
            // 
            this.btn_ChooseFont.AutoSize = true;
            this.btn_ChooseFont.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_ChooseFont.Location = new System.Drawing.Point(319, 43);
            this.btn_ChooseFont.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.btn_ChooseFont.Name = "btn_ChooseFont";
            this.btn_ChooseFont.Size = new System.Drawing.Size(105, 28);
            this.btn_ChooseFont.TabIndex = 4;
            this.btn_ChooseFont.Text = "Choose ... (&F)";
            this.btn_ChooseFont.UseVisualStyleBackColor = true;
            this.btn_ChooseFont.Click += new System.EventHandler(this.Colorbtn_Click);
            // 
            // btn_ChooseBg
            // 
            this.btn_ChooseBg.AutoSize = true;
            this.btn_ChooseBg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_ChooseBg.Location = new System.Drawing.Point(319, 93);
            this.btn_ChooseBg.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.btn_ChooseBg.Name = "btn_ChooseBg";
            this.btn_ChooseBg.Size = new System.Drawing.Size(105, 28);
            this.btn_ChooseBg.TabIndex = 5;
            this.btn_ChooseBg.Text = "Choose...(&B)";
            this.btn_ChooseBg.UseVisualStyleBackColor = true;
            this.btn_ChooseBg.Click += new System.EventHandler(this.Colorbtn_Click);
            // 
            // lbl_Preview
            // 
            this.lbl_Preview.AutoSize = true;
            this.lbl_Preview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Preview.Location = new System.Drawing.Point(3, 192);
            this.lbl_Preview.Name = "lbl_Preview";
            this.lbl_Preview.Size = new System.Drawing.Size(164, 92);
            this.lbl_Preview.TabIndex = 26;
            this.lbl_Preview.Text = "Peview:";
            this.lbl_Preview.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_Show
            // 
            this.lbl_Show.BackColor = System.Drawing.Color.Red;
            this.lbl_Show.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tblLayoutContent.SetColumnSpan(this.lbl_Show, 3);
            this.lbl_Show.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Show.Font = new System.Drawing.Font("Arial", 40F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Show.Location = new System.Drawing.Point(193, 192);
            this.lbl_Show.MaximumSize = new System.Drawing.Size(231, 92);
            this.lbl_Show.MinimumSize = new System.Drawing.Size(231, 92);
            this.lbl_Show.Name = "lbl_Show";
            this.lbl_Show.Size = new System.Drawing.Size(231, 92);
            this.lbl_Show.TabIndex = 24;
            this.lbl_Show.Text = "5";
            this.lbl_Show.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_Text
            // 
            this.lbl_Text.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Text.AutoEllipsis = true;
            this.lbl_Text.Location = new System.Drawing.Point(13, 23);
            this.lbl_Text.Name = "lbl_Text";
            this.lbl_Text.Size = new System.Drawing.Size(417, 43);
            this.lbl_Text.TabIndex = 2;
            this.lbl_Text.Text = "When the number of the current call is preprogrammed number or more,";
            // 
            // lbl_Call
            // 
            this.lbl_Call.AutoSize = true;
            this.lbl_Call.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Call.Location = new System.Drawing.Point(0, 0);
            this.lbl_Call.Name = "lbl_Call";
            this.lbl_Call.Size = new System.Drawing.Size(135, 15);
            this.lbl_Call.TabIndex = 1;
            this.lbl_Call.Text = "Current Waiting Call";
            // 
            // linkLongestWaiting
            // 
            this.linkLongestWaiting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLongestWaiting.AutoEllipsis = true;
            this.linkLongestWaiting.BackColor = System.Drawing.Color.White;
            this.linkLongestWaiting.DisabledLinkColor = System.Drawing.Color.White;
            this.linkLongestWaiting.Location = new System.Drawing.Point(24, 67);
            this.linkLongestWaiting.Name = "linkLongestWaiting";
            this.linkLongestWaiting.Size = new System.Drawing.Size(110, 34);
            this.linkLongestWaiting.TabIndex = 3;
            this.linkLongestWaiting.TabStop = true;
            this.linkLongestWaiting.Text = "Longest Waiting Call";
            this.linkLongestWaiting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLongestWaiting.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Lbl_LinkClicked);
            // 
            // link_CurrWaiting
            // 
            this.link_CurrWaiting.BackColor = System.Drawing.Color.White;
            this.link_CurrWaiting.DisabledLinkColor = System.Drawing.Color.White;
            this.link_CurrWaiting.Location = new System.Drawing.Point(24, 30);
            this.link_CurrWaiting.Name = "link_CurrWaiting";
            this.link_CurrWaiting.Size = new System.Drawing.Size(110, 34);
            this.link_CurrWaiting.TabIndex = 2;
            this.link_CurrWaiting.TabStop = true;
            this.link_CurrWaiting.Text = "Current Waiting Call";
            this.link_CurrWaiting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.link_CurrWaiting.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Lbl_LinkClicked);
            // 
            // ClrFontDialog
            // 
            this.ClrFontDialog.AnyColor = true;
            // 
            // Blink_Timer
            // 
            this.Blink_Timer.Interval = 500;
            this.Blink_Timer.Tick += new System.EventHandler(this.BlinkTimer_Tick);
            // 
            // ClrBgDialog
            // 
            this.ClrBgDialog.AnyColor = true;
            // 
            // CSPOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::CA.Properties.Resources.img_985x653;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(597, 545);
            this.Controls.Add(this.link_CurrWaiting);
            this.Controls.Add(this.linkLongestWaiting);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tvOptions);
            this.Controls.Add(this.btnOptionsCancel);
            this.Controls.Add(this.btnOptionsOK);
            this.Controls.Add(this.pnl_right);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CSPOption";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Supervisor Option";
            this.pnl_right.ResumeLayout(false);
            this.pnl_right.PerformLayout();
            this.tblLayoutContent.ResumeLayout(false);
            this.tblLayoutContent.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The two alerts the dialog edits; it is public because m_CurrentMode and the handlers
        /// switch on it.
        /// </summary>
        public enum OptionMode { WaitingCall, WaitingTime };
        /// <summary>
        /// SecretMode means the waiting time text holds the separator, NormalMode means two or more
        /// digits without it, and Default means a single digit or a reset state.
        /// </summary>
        private enum TimerMode { NormalMode, SecretMode, Default };
        /// <summary>
        /// Txtbox_KeyPress checks for FontText, which the separator-less branch of
        /// ModeAssigning(string, bool) sets.
        /// </summary>
        private enum TextLimit { FontText, BehindText, Normal, Special };
        #endregion
    }
}
