/*
 * Shows one callback request in a WinForms dialog, coming either from an outside line (CO) or from
 * an extension (EXT), and lets the user answer it or dismiss it after a timeout. Setting
 * CurrentUIMode, or any of the name, number or CO-info properties, reruns updateUI, which picks
 * the labels, the button strip and the dialog size for the mode; setting the image path starts a
 * picture load in the extension modes. Answering passes the callback number and this dialog's ID
 * to the client engine and stores the ID in CDataBuffer. Closing removes the ID from
 * CMain.htCallBack and saves the window position. The display-mode option read in
 * SetupCallControlDisplayMode decides whether the wide toolstrip or the small icon strip is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Net;
using System.Threading;
using System.Windows.Forms;

using CA.Main;
using CA.Function_Key;
using ClientEngine.Controller;

using GlobalData;
using static CA.Main.CEnum;

namespace CA.CallControl
{
    public class CCallControl_CallBack : CBaseCallControl
    {
        /// <summary>
        /// updateUI assigns CODialogSize in CO_Callback, where the picture and number are hidden,
        /// and ExtDialogSize in EXT_Callback; the timeout modes leave the size as it was.
        /// </summary>
        Size CODialogSize = new Size(250, 150);
        Size ExtDialogSize = new Size(250, 280);

        /// <summary>
        /// Callback ID exposed through ID; it keys the entry in CMain.htCallBack, goes to the
        /// client engine on answer, and is compared as text with CDataBuffer.strLastCallID in
        /// LocationChanged.
        /// </summary>
        private int strCallID;

        /// <summary>
        /// May be null; the constructor and OnLoad then skip placing the window next to the
        /// function key.
        /// </summary>
        private CA.Function_Key.CFunctionKey m_FunctionKey;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbPicture;
        private System.Windows.Forms.TableLayoutPanel tblpInfo;
        private System.Windows.Forms.PictureBox pbCallerImage;
        private ToolStripEx tsCallbackButton;
        private System.Windows.Forms.ToolStripButton tsAnswerCall;
        private System.Windows.Forms.ToolStripButton tsOK;
        private System.Windows.Forms.Timer timeUp;
        private System.Windows.Forms.TableLayoutPanel panel1;
        private System.Windows.Forms.ToolTip toolTipCallBack;
        private ToolStripEx ts_SmallButton;
        private System.Windows.Forms.ToolStripButton tsb_AnswerCall;
        private System.Windows.Forms.ToolTip ttips_button;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblErrorMsg;
        private System.Windows.Forms.Label lblNumber;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Timer timerGetLdapName;

        /// <summary>
        /// Starts in EXT_Callback, so name and number assigned before any mode is set are laid out
        /// in extension style, and StrImagepath loads a picture.
        /// </summary>
        private CA.Main.CEnum.CallbackUIMode currentUIMode = CallbackUIMode.EXT_Callback;

        /// <summary>
        /// The setter applies the layout immediately and does not compare with the old value, so
        /// assigning the same mode again reapplies it.
        /// </summary>
        internal CA.Main.CEnum.CallbackUIMode CurrentUIMode
        {
            get
            {
                return currentUIMode;
            }
            set
            {
                currentUIMode = value;
                updateUI(value);
            }
        }

        private string strCallBackName = "";
        private string strCallBackNumber = "";
        private string strImagepath = "";
        private string strCOInfo = "";

        public int ID
        {
            get { return strCallID; }
            set { strCallID = value; }
        }

        /// <summary>
        /// Each of these setters re-renders the whole layout for the current mode. In CO_Callback
        /// the name label shows the outside-line text plus StrCOInfo instead of this value, and the
        /// timeout modes leave the name and number labels untouched.
        /// </summary>
        public string StrCallBackName
        {
            get { return strCallBackName; }
            set { strCallBackName = value; updateUI(currentUIMode); }
        }

        public string StrCallBackNumber
        {
            get { return strCallBackNumber; }
            set { strCallBackNumber = value; updateUI(currentUIMode); }
        }

        public string StrImagepath
        {
            get { return strImagepath; }
            // Unlike the other setters this one does not call updateUI. In CO modes the path is
            // only stored. In EXT modes the load is always asynchronous, so failures are handled
            // in pbCallerImage_LoadCompleted rather than in the finally block of
            // DispImageToPicBoxAsync.
            set {
                strImagepath = value;
                if (currentUIMode == CallbackUIMode.EXT_Callback || currentUIMode == CallbackUIMode.EXT_Timeout) // for EXT we will need to show the image
                {
                    DispImageToPicBoxAsync(strImagepath, true);
                }
            }
        }

        public string StrCOInfo
        {
            get { return strCOInfo; }
            set { strCOInfo = value; updateUI(currentUIMode); }
        }

        /// <summary>
        /// InitializeComponent must run before InitLanguage, because InitLanguage writes to the
        /// toolstrip items and calls updateUI, which uses controls created there. The position set
        /// here uses the designer size; OnLoad repeats the adjustment.
        /// </summary>
        public CCallControl_CallBack(CA.Function_Key.CFunctionKey m_FunctionKey)
        {
            InitializeComponent();
            InitLanguage();
            this.m_FunctionKey = m_FunctionKey;

            if (m_FunctionKey != null)
            {
                Point location = this.Location;
                m_FunctionKey.AdjustPositionForFunctionKey(ref location, this.Size);
                this.Location = location;
            }
            // Any tooltip left over from hovering the small button is cleared when the form
            // regains focus.
            this.GotFocus += new EventHandler(CCallControl_CallBack_GotFocus);
        }
        /// <summary>
        /// After the localized texts are set, the mode layout is reapplied, because updateUI also
        /// writes localized strings such as the timeout message and the outside-line prefix.
        /// </summary>
        public override void InitLanguage()
        {
            tsOK.Text = CA.Main.CConstant.GetInstance.MBX_OK;
            tsAnswerCall.Text = CA.Main.CConstant.GetInstance.TS_ANSWERCALL;
            Text = CA.Main.CConstant.GetInstance.CBK_CALLBACKTITLE;
            tsAnswerCall.Text = CA.Main.CConstant.GetInstance.TS_ANSWERCALL;
            tsb_AnswerCall.Text = CA.Main.CConstant.GetInstance.TS_ANSWERCALL;
            updateUI(currentUIMode);
        }

        private void updateUI(CA.Main.CEnum.CallbackUIMode mode)
        {
            switch (mode)
            {
                // The timeout modes show the message and only the OK button on the wide strip,
                // whatever the display mode. Labels, picture and size keep their state from the
                // previous mode.
                case CallbackUIMode.CO_TimeOut:
                case CallbackUIMode.EXT_Timeout:
                    lblErrorMsg.Text = CConstant.GetInstance.CBK_TIMEOUTMSG;
                    lblErrorMsg.Visible = true;
                    tsCallbackButton.Visible = true;
                    ts_SmallButton.Visible = false;
                    tsAnswerCall.Visible = false;
                    tsOK.Visible = true;
                    tsOK.Text = CA.Main.CConstant.GetInstance.MBX_OK;
                    return;
                case CallbackUIMode.CO_Callback:
                    pbCallerImage.Visible = false;
                    // The outside-line prefix is always put in front, so the label is empty, and
                    // hidden, only when both the prefix and strCOInfo are empty.
                    lblName.Text = CConstant.GetInstance.CBK_OUTSIDELINE + strCOInfo;
                    if (lblName.Text.Equals(""))
                    {
                        lblName.Visible = false;
                    }
                    else
                    {
                        lblName.Visible = true;
                    }
                    lblNumber.Visible = false;

                    lblErrorMsg.Visible = false;
                    // Chooses the wide or small strip from the shared display setting and shows
                    // its answer button.
                    SetAsnwerButtonVisibility = true;
                    tsOK.Visible = false;
                    this.Size = CODialogSize;
                    return;
                case CallbackUIMode.EXT_Callback:
                    pbCallerImage.Visible = true;
                    lblName.Text = strCallBackName;
                    if (lblName.Text.Equals(""))
                    {
                        lblName.Visible = false;
                    }
                    else
                    {
                        lblName.Visible = true;
                    }
                    lblNumber.Text = strCallBackNumber;
                    if (lblNumber.Text.Equals(""))
                    {
                        lblNumber.Visible = false;
                    }
                    else
                    {
                        lblNumber.Visible = true;
                    }

                    lblErrorMsg.Visible = false;
                    SetAsnwerButtonVisibility = true;
                    tsOK.Visible = false;
                    this.Size = ExtDialogSize;
                    return;
                // Any other mode value leaves the dialog unchanged.
                default:
                    return;
            }
        }

        /// <summary>
        /// This code handles Loading an image with Async
        /// </summary>
        public void DispImageToPicBoxAsync(string strFileToDisplay, bool bLoadImageAsyn)
        {
            try
            {
                // Clearing first lets the finally block tell, in synchronous mode, whether an
                // image was assigned; if not, it shows the default contact picture.
                pbCallerImage.Image = null;
                // After trimming and lowercasing, a path that does not start with http, https, ftp
                // or file is treated as a local file. A null path throws here and lands in the
                // empty catch.
                if (!strFileToDisplay.ToLower().Trim().StartsWith("http://")
                    && !strFileToDisplay.ToLower().Trim().StartsWith("https://")
                    && !strFileToDisplay.ToLower().Trim().StartsWith("ftp://")
                    && !strFileToDisplay.ToLower().Trim().StartsWith("file://"))
                {
                    if (System.IO.File.Exists(strFileToDisplay))
                    {
                        if (bLoadImageAsyn)
                        {
                            // The loader animation stays visible while LoadAsync runs. With
                            // WaitOnLoad false the call returns at once, and the result arrives
                            // through LoadCompleted.
                            pbCallerImage.SizeMode = PictureBoxSizeMode.StretchImage;
                            pbCallerImage.Image = CA.Properties.Resources.loader;
                            pbCallerImage.WaitOnLoad = false;
                            pbCallerImage.LoadAsync(strFileToDisplay);
                        }
                        else
                        {
                            // The bitmap goes into Tag rather than Image, and the picture box is
                            // handed to HandleFitToWindow.
                            Image img = new Bitmap(strFileToDisplay);
                            pbCallerImage.Tag = img;
                            CClsCallControl.GetCallControlInstance().HandleFitToWindow(pbCallerImage);
                        }
                    }
                    else
                    {
                        // A local path that does not exist gets the default contact picture, with
                        // no load attempted.
                        pbCallerImage.Image = CA.Properties.Resources.Contact_user;
                        pbCallerImage.SizeMode = PictureBoxSizeMode.StretchImage;
                    }
                }
                else
                {
                    bool isValidUri = Uri.IsWellFormedUriString(strFileToDisplay, UriKind.Absolute);
                    if (bLoadImageAsyn)
                    {
                        pbCallerImage.Image = CA.Properties.Resources.loader;
                        pbCallerImage.SizeMode = PictureBoxSizeMode.StretchImage;
                        pbCallerImage.WaitOnLoad = false;
                        pbCallerImage.LoadAsync(strFileToDisplay);
                    }
                    else
                    {
                        // The synchronous remote path downloads the stream with WebClient and
                        // copies it into a new Bitmap. Any network or decode exception is
                        // swallowed by the catch below.
                        WebClient webClient = new WebClient();
                        System.IO.Stream stream = webClient.OpenRead(strFileToDisplay);
                        Bitmap bitmap = new Bitmap(System.Drawing.Image.FromStream(stream));
                        pbCallerImage.Tag = bitmap;
                        CClsCallControl.GetCallControlInstance().HandleFitToWindow(pbCallerImage);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The fallback applies only to synchronous loads; for asynchronous ones the image
                // is still the loader at this point, and LoadCompleted decides the result.
                if (pbCallerImage.Image == null && !bLoadImageAsyn)
                {
                    pbCallerImage.Image = CA.Properties.Resources.Contact_user;
                    pbCallerImage.SizeMode = PictureBoxSizeMode.StretchImage;
                }
            }
        }

        /// <summary>
        /// Async Image Load complete event
        /// </summary>
        private void pbCallerImage_LoadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // A cancelled or failed load shows the default contact picture. Only a successful load
            // is passed to HandleFitToWindow and logged.
            if (e.Cancelled)
            {
                pbCallerImage.Image = CA.Properties.Resources.Contact_user;
                pbCallerImage.SizeMode = PictureBoxSizeMode.StretchImage;
            }
            else
            {
                if (e.Error != null)
                {
                    pbCallerImage.Image = CA.Properties.Resources.Contact_user;
                    pbCallerImage.SizeMode = PictureBoxSizeMode.StretchImage;
                }
                else
                {
                    CClsCallControl.GetCallControlInstance().HandleFitToWindow(pbCallerImage);
                    LoggerIF.CDebugLog.writeInfo("[CCallControl_CallBack] pbCallerImage_LoadCompleted");
                }
            }
        }

        /// <summary>
        /// Locate the UI window to where the function key is
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Repeats the constructor's placement now that the form has its loaded size, so the
            // window sits relative to the function key.
            if (m_FunctionKey != null)
            {
                Point location = this.Location;
                m_FunctionKey.AdjustPositionForFunctionKey(ref location, this.Size);
                this.Location = location;
            }
            base.OnLoad(e);
        }

        private void tsCallbackButton_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Shared by both strips; it dispatches on the item Name, so renaming a button in the
            // designer silently disables it here. The keyboard path in ProcessCmdKey also enters
            // here.
            switch (e.ClickedItem.Name)
            {
                case "tsAnswerCall":
                case "tsb_AnswerCall":
                    string strCallBackNumber = StrCallBackNumber;
                    // An empty number is sent as "0"; for example, an outside-line callback with
                    // no number is invoked with "0" and this dialog's ID.
                    if (strCallBackNumber == string.Empty)
                    {
                        strCallBackNumber = "0";
                    }

                    CClientEngineClientIF.CallBackInvoke(CDataBuffer.strExt, strCallBackNumber, this.ID);
                    // The ID is stored after the engine call, so CDataBuffer.iCallBackID names the
                    // most recently answered callback.
                    CDataBuffer.iCallBackID = this.ID;
                    return;
                case "tsOK":
                    // Closing raises FormClosed, which removes this dialog's entry from
                    // CMain.htCallBack.
                    this.Close();
                    return;
            }
        }

        private void CCallControl_CallBack_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removing by ID keeps the callback registry free of closed dialogs; the position is
            // saved under the Call window type.
            CMain.htCallBack.Remove(this.ID);
            Point location = this.Location;
            CMain.SaveLastLocation(location.X, this.Location.Y, WindowType.Call);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                // Return is looked up as "Enter", so a key mapping stored under "Enter" matches
                // the Return key.
                string strKeyData = keyData.ToString();
                if (keyData == Keys.Return)
                {
                    strKeyData = "Enter";
                }

                GlobalData.DataStructure.clsKeyMapping oKeyMapping = new GlobalData.DataStructure.clsKeyMapping();
                if (GlobalData.CData.KeyMappingData.GetKeyMappingByKeyID(strKeyData, oKeyMapping))
                {
                    CAContactLstDisp contactLstDisp = CClsCallControl.GetCallControlInstance().CallControlDisplay;
                    // Only the "Answer" mapping is handled. It consumes the key (returns true)
                    // even when neither button is usable; other mapped keys fall through to the
                    // base handler.
                    switch (oKeyMapping.KeyName.Trim())
                    {
                        case "Answer":
                            // The answer button checked is the one on the strip that matches the
                            // display mode. In icon view tsAnswerCall is still passed, which
                            // reaches the same case as tsb_AnswerCall. In the timeout modes both
                            // answer buttons are hidden, so Enter falls to OK.
                            if ((contactLstDisp == CAContactLstDisp.OP_ICON_VIEW && tsb_AnswerCall.Visible && tsb_AnswerCall.Enabled) ||
                                (contactLstDisp == CAContactLstDisp.OP_LIST_VIEW && tsAnswerCall.Enabled && tsAnswerCall.Visible))
                            {
                                tsCallbackButton_ItemClicked(this, new ToolStripItemClickedEventArgs(tsAnswerCall));
                            }
                            else if (tsOK.Visible && tsOK.Enabled)
                            {
                                tsCallbackButton_ItemClicked(this, new ToolStripItemClickedEventArgs(tsOK));
                            }
                            return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure in the lookup is logged and the key goes to the base handler as if
                // unmapped.
                LoggerIF.CErrorLog.writeError("[CCallControl_CallBack-ProcessCmdKey]" + ex.Message);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void CallFunction_Activate(object sender, EventArgs e)
        {
        }

        private void CCallControl_CallBack_Deactivate(object sender, EventArgs e)
        {
        }

        private void CCallControl_CallBack_LocationChanged(object sender, EventArgs e)
        {
            // The last position is recorded only while this dialog is the one named in
            // strLastCallID; the int ID is compared as its decimal text.
            if (CDataBuffer.strLastCallID == strCallID.ToString())
            {
                CDataBuffer.ptCallLastPos = this.Location;
            }
        }

        /// <summary>
        /// Write-only. The display mode picks the strip, and the value only shows or hides that
        /// strip's answer button; the other strip's answer button is always hidden. tsOK is not
        /// touched, so callers set it themselves.
        /// </summary>
        private bool SetAsnwerButtonVisibility
        {
            set
            {
                if (CClsCallControl.GetCallControlInstance().CallControlDisplay == CAContactLstDisp.OP_LIST_VIEW)
                {
                    tsCallbackButton.Visible = true;
                    ts_SmallButton.Visible = false;
                    tsAnswerCall.Visible = value;
                    tsb_AnswerCall.Visible = false;
                }
                else
                {
                    tsCallbackButton.Visible = false;
                    ts_SmallButton.Visible = true;
                    tsb_AnswerCall.Visible = value;
                    tsAnswerCall.Visible = false;
                }
            }
        }

        public void SetupCallControlDisplayMode()
        {
            int currentMode = 0;

            // Assumes dtblOption has at least one row; Rows[0] throws on an empty table. A DBNull
            // value leaves the current display setting unchanged.
            DataRow row = CDataBuffer.dtblOption.Rows[0];
            if (row != null && row["CC_DiplayMode"] != System.DBNull.Value)
            {
                currentMode = (int)row["CC_DiplayMode"];
                // The stored int is cast to CAContactLstDisp and written to the shared
                // CClsCallControl instance, so it affects every reader of CallControlDisplay, not
                // just this dialog.
                CClsCallControl.GetCallControlInstance().CallControlDisplay = (CAContactLstDisp)currentMode;
                updateUI(CurrentUIMode);
            }
        }

        private void CallFunction_MouseEnter(object sender, EventArgs e)
        {
            if (sender.GetType().Equals(typeof(ToolStripButton)))
            {
                ToolStripButton tb = (ToolStripButton)sender;
                // The tooltip is attached to the whole small strip. Its text is the hovered
                // button's ToolTipText when AutoToolTip is on, otherwise its Text; tsb_AnswerCall
                // has AutoToolTip off, so its localized Text is shown.
                ttips_button.SetToolTip(ts_SmallButton, tb.AutoToolTip ? tb.ToolTipText : tb.Text);
            }
        }

        private void CCallControl_CallBack_GotFocus(object sender, EventArgs e)
        {
            ttips_button.RemoveAll();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events: LoadCompleted for the picture, one ItemClicked
        /// handler for both strips, FormClosed cleanup and LocationChanged tracking. StartPosition
        /// is Manual, so the placement done in the constructor and OnLoad is kept.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CCallControl_CallBack));
            this.gbPicture = new System.Windows.Forms.GroupBox();
            this.tblpInfo = new System.Windows.Forms.TableLayoutPanel();
            this.lblName = new System.Windows.Forms.Label();
            this.lblErrorMsg = new System.Windows.Forms.Label();
            this.lblNumber = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pbCallerImage = new System.Windows.Forms.PictureBox();
            this.timeUp = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tsCallbackButton = new ToolStripEx();
            this.tsAnswerCall = new System.Windows.Forms.ToolStripButton();
            this.tsOK = new System.Windows.Forms.ToolStripButton();
            this.ts_SmallButton = new ToolStripEx();
            this.tsb_AnswerCall = new System.Windows.Forms.ToolStripButton();
            this.toolTipCallBack = new System.Windows.Forms.ToolTip(this.components);
            this.ttips_button = new System.Windows.Forms.ToolTip(this.components);
            this.timerGetLdapName = new System.Windows.Forms.Timer(this.components);
            this.gbPicture.SuspendLayout();
            this.tblpInfo.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCallerImage)).BeginInit();
            this.panel1.SuspendLayout();
            this.tsCallbackButton.SuspendLayout();
            this.ts_SmallButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbPicture
            // 
            this.gbPicture.AutoSize = true;
            this.gbPicture.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbPicture.BackColor = System.Drawing.Color.Transparent;
            this.gbPicture.Controls.Add(this.tblpInfo);
            this.gbPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbPicture.Location = new System.Drawing.Point(3, 3);
            this.gbPicture.Name = "gbPicture";
            this.gbPicture.Size = new System.Drawing.Size(277, 213);
            this.gbPicture.TabIndex = 0;
            this.gbPicture.TabStop = false;
            // 
            // tblpInfo
            // 
            this.tblpInfo.AutoSize = true;
            this.tblpInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblpInfo.BackColor = System.Drawing.Color.Transparent;
            this.tblpInfo.ColumnCount = 3;
            this.tblpInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.tblpInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblpInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.tblpInfo.Controls.Add(this.lblName, 1, 2);
            this.tblpInfo.Controls.Add(this.lblErrorMsg, 1, 6);
            this.tblpInfo.Controls.Add(this.lblNumber, 1, 4);
            this.tblpInfo.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tblpInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblpInfo.Location = new System.Drawing.Point(3, 16);
            this.tblpInfo.Name = "tblpInfo";
            this.tblpInfo.RowCount = 8;
            this.tblpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tblpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tblpInfo.Size = new System.Drawing.Size(271, 194);
            this.tblpInfo.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(7, 126);
            this.lblName.Name = "lblName";
            this.lblName.Padding = new System.Windows.Forms.Padding(1);
            this.tblpInfo.SetRowSpan(this.lblName, 2);
            this.lblName.Size = new System.Drawing.Size(257, 21);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Name";
            this.lblName.UseMnemonic = false;
            // 
            // lblErrorMsg
            // 
            this.lblErrorMsg.AutoSize = true;
            this.lblErrorMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblErrorMsg.Location = new System.Drawing.Point(7, 168);
            this.lblErrorMsg.Name = "lblErrorMsg";
            this.lblErrorMsg.Padding = new System.Windows.Forms.Padding(1);
            this.lblErrorMsg.Size = new System.Drawing.Size(257, 16);
            this.lblErrorMsg.TabIndex = 3;
            this.lblErrorMsg.Text = "Callback message was cancelled for the timeout.";
            this.lblErrorMsg.UseMnemonic = false;
            // 
            // lblNumber
            // 
            this.lblNumber.AutoSize = true;
            this.lblNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNumber.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumber.Location = new System.Drawing.Point(7, 147);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Padding = new System.Windows.Forms.Padding(1);
            this.tblpInfo.SetRowSpan(this.lblNumber, 2);
            this.lblNumber.Size = new System.Drawing.Size(257, 21);
            this.lblNumber.TabIndex = 2;
            this.lblNumber.Text = "Number";
            this.lblNumber.UseMnemonic = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tblpInfo.SetColumnSpan(this.tableLayoutPanel1, 3);
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 102F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.pbCallerImage, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(271, 116);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // pbCallerImage
            // 
            this.pbCallerImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbCallerImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbCallerImage.Image = CA.Properties.Resources.Contact_user;
            this.pbCallerImage.InitialImage = CA.Properties.Resources.loader;
            this.pbCallerImage.Location = new System.Drawing.Point(87, 3);
            this.pbCallerImage.Name = "pbCallerImage";
            this.pbCallerImage.Size = new System.Drawing.Size(96, 110);
            this.pbCallerImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbCallerImage.TabIndex = 0;
            this.pbCallerImage.TabStop = false;
            this.pbCallerImage.LoadCompleted += new System.ComponentModel.AsyncCompletedEventHandler(this.pbCallerImage_LoadCompleted);
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.ColumnCount = 1;
            this.panel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panel1.Controls.Add(this.gbPicture, 0, 0);
            this.panel1.Controls.Add(this.tsCallbackButton, 0, 1);
            this.panel1.Controls.Add(this.ts_SmallButton, 0, 2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.RowCount = 3;
            this.panel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.panel1.Size = new System.Drawing.Size(283, 320);
            this.panel1.TabIndex = 2;
            // 
            // tsCallbackButton
            // 
            this.tsCallbackButton.BackColor = System.Drawing.Color.Transparent;
            this.tsCallbackButton.ClickThrough = true;
            this.tsCallbackButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsCallbackButton.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsCallbackButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsAnswerCall,
            this.tsOK});
            this.tsCallbackButton.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.tsCallbackButton.Location = new System.Drawing.Point(0, 219);
            this.tsCallbackButton.Name = "tsCallbackButton";
            this.tsCallbackButton.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsCallbackButton.Size = new System.Drawing.Size(283, 61);
            this.tsCallbackButton.TabIndex = 1;
            this.tsCallbackButton.Text = "toolStrip1";
            this.tsCallbackButton.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsCallbackButton_ItemClicked);
            // 
            // tsAnswerCall
            // 
            this.tsAnswerCall.AutoToolTip = false;
            this.tsAnswerCall.BackColor = System.Drawing.Color.Transparent;
            this.tsAnswerCall.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.tsAnswerCall.Image = CA.Properties.Resources.imgCC_AnswerCall;
            this.tsAnswerCall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsAnswerCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsAnswerCall.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsAnswerCall.Name = "tsAnswerCall";
            this.tsAnswerCall.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tsAnswerCall.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.tsAnswerCall.Size = new System.Drawing.Size(281, 36);
            this.tsAnswerCall.Text = "Answer the call";
            this.tsAnswerCall.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsAnswerCall.MouseEnter += new System.EventHandler(this.CallFunction_Activate);
            // 
            // tsOK
            // 
            this.tsOK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsOK.Image = ((System.Drawing.Image)(resources.GetObject("tsOK.Image")));
            this.tsOK.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsOK.Name = "tsOK";
            this.tsOK.Size = new System.Drawing.Size(281, 17);
            this.tsOK.Text = "&OK";
            this.tsOK.MouseEnter += new System.EventHandler(this.CallFunction_Activate);
            // 
            // ts_SmallButton
            // 
            this.ts_SmallButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.ts_SmallButton.ClickThrough = true;
            this.ts_SmallButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ts_SmallButton.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ts_SmallButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsb_AnswerCall});
            this.ts_SmallButton.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ts_SmallButton.Location = new System.Drawing.Point(0, 280);
            this.ts_SmallButton.Name = "ts_SmallButton";
            this.ts_SmallButton.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ts_SmallButton.Size = new System.Drawing.Size(283, 40);
            this.ts_SmallButton.TabIndex = 2;
            this.ts_SmallButton.Text = "toolStrip1";
            this.ts_SmallButton.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsCallbackButton_ItemClicked);
            // 
            // tsb_AnswerCall
            // 
            this.tsb_AnswerCall.AutoToolTip = false;
            this.tsb_AnswerCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_AnswerCall.Image = CA.Properties.Resources.S_imgCC_AnswerCall;
            this.tsb_AnswerCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsb_AnswerCall.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_AnswerCall.Name = "tsb_AnswerCall";
            this.tsb_AnswerCall.Size = new System.Drawing.Size(32, 32);
            this.tsb_AnswerCall.Text = "toolStripButton1";
            this.tsb_AnswerCall.MouseEnter += new System.EventHandler(this.CallFunction_MouseEnter);
            // 
            // ttips_button
            // 
            this.ttips_button.AutoPopDelay = 3000;
            this.ttips_button.InitialDelay = 1000;
            this.ttips_button.ReshowDelay = 500;
            this.ttips_button.ShowAlways = true;
            // 
            // CCallControl_CallBack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackgroundImage = CA.Properties.Resources.img_283x224;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(289, 326);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CCallControl_CallBack";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Call Back";
            this.Deactivate += new System.EventHandler(this.CCallControl_CallBack_Deactivate);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CCallControl_CallBack_FormClosed);
            this.LocationChanged += new System.EventHandler(this.CCallControl_CallBack_LocationChanged);
            this.gbPicture.ResumeLayout(false);
            this.gbPicture.PerformLayout();
            this.tblpInfo.ResumeLayout(false);
            this.tblpInfo.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbCallerImage)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tsCallbackButton.ResumeLayout(false);
            this.tsCallbackButton.PerformLayout();
            this.ts_SmallButton.ResumeLayout(false);
            this.ts_SmallButton.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
