/*
 * Fills an editable combo box with the Follow Me history numbers, newest first, and starts it with
 * the number already held in CDataBuffer. OK stores the trimmed entry back in that shared buffer,
 * while Cancel closes without changing it. InitLanguage sets the captions from CConstant.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Components.CDialog;

namespace CA.Main
{
    /// <summary>
    /// Asks for the custom number that Follow Me uses; the numbers used before are offered from
    /// the Follow Me history. OK keeps the number in CDataBuffer.strFollowMePhoneNumber.
    /// </summary>
    public class CFollowMeCustomPhoneNumber : CSmallDialog
    {
        private GroupBox grp_Custom;
        private Label lbl_PhoneNumber;
        private ComboBox cb_PhoneNumber;
        private Button btn_OK;
        private Button btn_Cancel;

        public CFollowMeCustomPhoneNumber()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because it sets text on the controls
            // created there.
            InitLanguage();

            if (CDataBuffer.dtblFollowMe != null)
            {
                // The empty filter selects every row, and "Date DESC" puts the latest number
                // first. A repeated number is added once per row.
                foreach (DataRow row in CDataBuffer.dtblFollowMe.Select(string.Empty, "Date DESC"))
                {
                    cb_PhoneNumber.Items.Add(row["Phone_No"].ToString());
                }
            }
            cb_PhoneNumber.Text = CDataBuffer.strFollowMePhoneNumber;
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.FM_DLG_TITLE;
            grp_Custom.Text = CConstant.GetInstance.FM_GROUPBOXTEXT;
            lbl_PhoneNumber.Text = CConstant.GetInstance.FM_LBL_TITLE;
            btn_OK.Text = CConstant.GetInstance.BT_OK;
            btn_Cancel.Text = CConstant.GetInstance.BT_CANCEL;
        }

        /// <summary>
        /// An empty number is not taken; the dialog stays open.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            // For example, a box holding only spaces trims to empty and is refused below.
            string strNumber = cb_PhoneNumber.Text.Trim();
            if (strNumber.Length == 0)
            {
                cb_PhoneNumber.Focus();
                return;
            }
            CDataBuffer.strFollowMePhoneNumber = strNumber;
            // Setting DialogResult closes the modal dialog. Enter also comes here, because btn_OK
            // is the AcceptButton.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.grp_Custom = new GroupBox();
            this.lbl_PhoneNumber = new Label();
            this.cb_PhoneNumber = new ComboBox();
            this.btn_OK = new Button();
            this.btn_Cancel = new Button();
            this.grp_Custom.SuspendLayout();
            this.SuspendLayout();
            this.lbl_PhoneNumber.Location = new System.Drawing.Point(10, 22);
            this.lbl_PhoneNumber.Size = new System.Drawing.Size(236, 20);
            this.cb_PhoneNumber.Location = new System.Drawing.Point(10, 46);
            this.cb_PhoneNumber.Size = new System.Drawing.Size(236, 21);
            this.cb_PhoneNumber.MaxLength = 32;
            this.cb_PhoneNumber.TabIndex = 0;
            this.grp_Custom.Controls.Add(this.lbl_PhoneNumber);
            this.grp_Custom.Controls.Add(this.cb_PhoneNumber);
            this.grp_Custom.Location = new System.Drawing.Point(12, 8);
            this.grp_Custom.Size = new System.Drawing.Size(256, 80);
            this.btn_OK.Location = new System.Drawing.Point(112, 98);
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 1;
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(193, 98);
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 2;
            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(280, 133);
            this.Controls.Add(this.grp_Custom);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.Name = "CFollowMeCustomPhoneNumber";
            this.grp_Custom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
