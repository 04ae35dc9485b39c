/*
 * Dialog that lets the user redirect a call either to the voice-mail group or to a number typed or
 * picked from a history list. On OK it writes the choice into GlobalData.CData.strRedirectNumber
 * and bRedirectVM, and the code that opened the form reads those fields after it closes. Cancel
 * leaves them untouched. The constructor disables the voice-mail choice when no VM group exists,
 * loads the history and works out a rectangle around the number box. That rectangle is drawn
 * straight onto the form as a focus cue while the number option is active. Key presses are
 * filtered, and pasted text is rewritten through CDialModifier.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LoggerIF;
using CA.CallControl;
using LanguageController;
using System.Text.RegularExpressions;

namespace CA.CAConsole.ConsoleCallControl
{
    public class CIncomingRedirect : System.Windows.Forms.Form
    {
        private string callId;
        private System.Windows.Forms.RadioButton rbVM;
        private System.Windows.Forms.RadioButton rbNum;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Components.CEventTextBox.CEventBox cbNum;

        /// <summary>
        /// myRec is the number box's bounds in form coordinates, enlarged by 2 pixels on every
        /// side. g draws directly on the form outside Paint, so anything it draws is gone after the
        /// next repaint.
        /// </summary>
        private Rectangle myRec;
        private Graphics g;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set by PasteReceived and cleared by the next TextChanged, so only text changes caused by
        /// a paste get rewritten.
        /// </summary>
        private bool bIsPasting;

        public string CallId
        {
            get { return callId; }
            set { callId = value; }
        }
        #region Constructors

        /// <summary>
        /// InitializeComponent has to run first because every later step reads controls it creates.
        /// The designer checks rbVM, so an empty VM group has to switch the selection to rbNum.
        /// </summary>
        internal CIncomingRedirect()
        {
            InitializeComponent();

            InitLanguage();
            if (CClsCallControl.GetCallControlInstance().GetVMGroup() == string.Empty)
            {
                rbVM.Enabled = false;
                rbNum.Checked = true;
            }
            UpdateRedirectHistory();

            // ClientRectangle starts at (0,0), so it is moved to the box's position. With the
            // designer values, location (33,31) and size 189x21, Inflate(2,2) gives (31,29) and
            // 193x25.
            myRec = cbNum.ClientRectangle;
            myRec.Location = cbNum.Location;
            myRec.Inflate(2, 2);
            g = Graphics.FromHwnd(this.Handle);
        }

        /// <summary>
        /// The VM option's label shows the VM group number after the translated prefix.
        /// </summary>
        internal void InitLanguage()
        {
            this.Text = LanguageControllerMain.GetInstance.GetText("Redirect to");
            rbVM.Text = LanguageControllerMain.GetInstance.GetText("VM:") + " " + CClsCallControl.GetCallControlInstance().GetVMGroup();
            btnCancel.Text = LanguageControllerMain.GetInstance.GetText("&Cancel");
            btnOk.Text = LanguageControllerMain.GetInstance.GetText("&OK");
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// btnOk has DialogResult OK, so ShowDialog returns OK. The result goes back through global
        /// fields, and the typed number is stored as it is, including an empty string.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            if (rbVM.Checked)
            {
                GlobalData.CData.strRedirectNumber = CClsCallControl.GetCallControlInstance().GetVMGroup();
                GlobalData.CData.bRedirectVM = true;
            }
            else
            {
                GlobalData.CData.strRedirectNumber = cbNum.Text;
                GlobalData.CData.bRedirectVM = false;
            }

            this.Close();

        }
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void cbNum_PasteReceived(object sender, EventArgs e)
        {
            bIsPasting = true;
        }

        /// <summary>
        /// Any non-empty text selects the number option and moves the caret to the end.
        /// </summary>
        private void cbNum_TextChanged(object sender, EventArgs e)
        {
            if (sender == cbNum)
            {
                if (cbNum.Text != "" && !rbNum.Checked)
                {
                    rbNum.Checked = true;
                    cbNum.SelectionStart = cbNum.Text.Length;
                }
            }

            // A paste is passed through the dial modifier, cut to 32 characters to match
            // MaxLength, and stripped of every '+'. Setting Text raises TextChanged again, but the
            // flag is already cleared, so this runs only once. Example: 12 characters with the
            // caret at 12 becoming 10 characters moves the caret to 10; Math.Max stops it going
            // below 0.
            if (bIsPasting == true)
            {
                bIsPasting = false;

                int originalSelStart = cbNum.SelectionStart;
                int originalLength = cbNum.Text.Length;


                string modifiedNumber = CDialModifier.GetInstance().ModifyPhoneNumber(cbNum.Text, "", false, GlobalData.CData.iOwnServerAscId);
                if (modifiedNumber.Length > 32)
                {
                    modifiedNumber = modifiedNumber.Remove(32);
                }
                    
                cbNum.Text = Regex.Replace(modifiedNumber, Regex.Escape("+"), "");

                if (originalLength != cbNum.Text.Length)
                {
                    originalSelStart = Math.Max(0, originalSelStart - (originalLength - cbNum.Text.Length));
                }
                cbNum.SelectionStart = originalSelStart;

            }            
        }

        private void cbNum_KeyPress(object sender, KeyPressEventArgs e)
        {            
            // Typed characters pass if they are digits, '#', '*', uppercase 'P', backspace or a
            // control character. Anything else, such as letters or lowercase 'p', is blocked by
            // setting Handled.
            String pattern = @"^[P0-9#*]*$";

            if (Regex.IsMatch(e.KeyChar.ToString(), pattern) || e.KeyChar == (char)Keys.Back
                || (Char.IsControl(e.KeyChar) && e.KeyChar != (char)Keys.V)
                || (Char.IsControl(e.KeyChar) && e.KeyChar != (char)Keys.C)
                || (Char.IsControl(e.KeyChar) && e.KeyChar != (char)Keys.X)
                )
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }

        }
        #endregion

        #region Private Functions
        /// <summary>
        /// The list is cleared first so repeated calls do not add duplicates. It takes column index
        /// 1 of each history row, and an empty table gives an empty list.
        /// </summary>
        private void UpdateRedirectHistory()
        {
            cbNum.Items.Clear();
            int count = GlobalData.CData.dtblRedirectHistory.Rows.Count;
            object[] temp = new object[count];            
            for (int i = 0; i < count; i++)
            {
                temp[i] = GlobalData.CData.dtblRedirectHistory.Rows[i][1].ToString();
            }
            cbNum.Items.AddRange(temp);
        }

        #endregion

        #region Rubber band
        /// <summary>
        /// The box is drawn only when the box itself does not have focus.
        /// </summary>
        private void rbNum_CheckedChanged(object sender, EventArgs e)
        {
            if (rbNum.Checked && !cbNum.Focused)
                DrawRubberBand();
        }

        private void rbNum_Enter(object sender, EventArgs e)
        {
            DrawRubberBand();
        }

        /// <summary>
        /// Recreates the Graphics if it is missing. A drawing failure is logged, not thrown, so it
        /// cannot stop the dialog.
        /// </summary>
        private void DrawRubberBand()
        {
            try
            {
                if (g == null)
                    g = Graphics.FromHwnd(this.Handle);
                ControlPaint.DrawFocusRectangle(g, myRec);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CIncomingRedirect-DrawRubberBand]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// The repaint wipes out the rectangle drawn by DrawRubberBand.
        /// </summary>
        private void rbNum_Leave(object sender, EventArgs e)
        {
            this.Invalidate();
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CIncomingRedirect));
            this.rbVM = new System.Windows.Forms.RadioButton();
            this.rbNum = new System.Windows.Forms.RadioButton();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbNum = new Components.CEventTextBox.CEventBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbVM
            // 
            this.rbVM.AutoSize = true;
            this.rbVM.BackColor = System.Drawing.Color.Transparent;
            this.rbVM.Checked = true;
            this.tableLayoutPanel1.SetColumnSpan(this.rbVM, 2);
            this.rbVM.Location = new System.Drawing.Point(13, 8);
            this.rbVM.Name = "rbVM";
            this.rbVM.Size = new System.Drawing.Size(41, 17);
            this.rbVM.TabIndex = 0;
            this.rbVM.TabStop = true;
            this.rbVM.Text = "VM";
            this.rbVM.UseVisualStyleBackColor = false;
            // 
            // rbNum
            // 
            this.rbNum.AutoSize = true;
            this.rbNum.Location = new System.Drawing.Point(13, 31);
            this.rbNum.Name = "rbNum";
            this.rbNum.Size = new System.Drawing.Size(14, 13);
            this.rbNum.TabIndex = 1;
            this.rbNum.UseVisualStyleBackColor = true;
            this.rbNum.Enter += new System.EventHandler(this.rbNum_Enter);
            this.rbNum.Leave += new System.EventHandler(this.rbNum_Leave);
            this.rbNum.CheckedChanged += new System.EventHandler(this.rbNum_CheckedChanged);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(10, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(89, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(110, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(89, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cbNum
            // 
            this.cbNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbNum.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbNum.FormattingEnabled = true;
            this.cbNum.LineWidth = 1;
            this.cbNum.Location = new System.Drawing.Point(33, 31);
            this.cbNum.MaxLength = 32;
            this.cbNum.Name = "cbNum";
            this.cbNum.Size = new System.Drawing.Size(189, 21);
            this.cbNum.TabIndex = 2;            
            this.cbNum.PasteReceived += new System.EventHandler(this.cbNum_PasteReceived);
            this.cbNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbNum_KeyPress);
            this.cbNum.TextChanged += new System.EventHandler(this.cbNum_TextChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Controls.Add(this.rbVM, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.rbNum, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbNum, 2, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(236, 97);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.btnOk, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnCancel, 3, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(13, 58);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(209, 29);
            this.tableLayoutPanel2.TabIndex = 6;
            // 
            // CIncomingRedirect
            // 
            this.AutoSize = true;
            this.BackgroundImage = global::CA.Properties.Resources.img_434x164;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(236, 97);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CIncomingRedirect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Redirect to";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
