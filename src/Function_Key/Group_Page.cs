/*
 * Collects a paging group number, either typed into a two-digit text box or picked from a
 * drop-down filled from CDataBuffer.lstPagingGroup, checks that it lies in 1 to 32 and builds the
 * paging number for the delegate set by Register_GroupPageCall. Choosing a list item copies it
 * into the text box, so OK reads the text box alone. The dialog closes before the delegate runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CA.Main;
using Components.CDialog;

namespace CA.Function_Key
{
    /// <summary>
    /// Group paging: the user types a paging group number (01-32) or picks one of the system's
    /// paging groups, and the paging feature number followed by the two-digit group number is
    /// handed to the registered call, e.g. feature "55" and group 3 give "5503".
    /// </summary>
    public class Group_Page : CSmallDialog
    {
        public delegate void GroupPageCall_Event(string strGroupPageNumber);
        /// <summary>
        /// Only one receiver is held, and Register_GroupPageCall replaces it. While it is null, a
        /// valid OK just closes the dialog.
        /// </summary>
        private GroupPageCall_Event m_DelGroupPageCall;

        private Label m_lblGroupNo;
        private TextBox m_txtGroupNo;
        private Label m_lblSelect;
        private ComboBox m_cbboxGroup;
        private Button m_btnOk;
        private Button m_btnCancel;

        public Group_Page()
        {
            InitializeComponent();
            InitLanguage();
            // Runs after InitializeComponent, which creates the list it fills.
            SetGroupDisplayPageNumber();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.Btn_GroupPage;
            m_lblGroupNo.Text = CConstant.GetInstance.lbl_GroupPaging;
            m_lblSelect.Text = CConstant.GetInstance.lbl_SelGroupPaging;
            m_btnOk.Text = CConstant.GetInstance.MBX_OK;
            m_btnCancel.Text = CConstant.GetInstance.MBX_CANCEL;
        }

        public void Register_GroupPageCall(GroupPageCall_Event funcPointer)
        {
            m_DelGroupPageCall = funcPointer;
        }

        /// <summary>
        /// Lists the system's paging groups by their two-digit number: the low byte of the group's
        /// device number plus one, as the call control reads a paging group.
        /// </summary>
        public void SetGroupDisplayPageNumber()
        {
            m_cbboxGroup.Items.Clear();
            if (CDataBuffer.lstPagingGroup != null)
            {
                foreach (ClientEngine.DataStructure.CDataStructGetListMember.PagingGroup group in CDataBuffer.lstPagingGroup)
                {
                    // Example: a device number of 0x0102 keeps its low byte 0x02, and adding one
                    // gives 3, shown as "03". This is the same two-digit form the text box
                    // accepts.
                    m_cbboxGroup.Items.Add(string.Format("{0:D2}", (group.deviceNumber & 0xFF) + 1));
                }
            }
        }

        public void SetDefaultFocus()
        {
            this.Activate();
            m_txtGroupNo.Focus();
            // Selecting the old text lets the next digits replace it instead of running into the
            // two-character limit.
            m_txtGroupNo.SelectAll();
        }

        private void m_cbboxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_cbboxGroup.SelectedItem != null)
            {
                // The list items are two-digit strings, so they fit the text box's MaxLength of 2.
                m_txtGroupNo.Text = m_cbboxGroup.SelectedItem.ToString();
            }
        }

        private void m_txtGroupNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and editing keys are typed into the group number.
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void m_btnOk_Click(object sender, EventArgs e)
        {
            int groupNo;
            // KeyPress does not filter pasted text, so the number is checked again here. Empty
            // text fails TryParse, "00" gives 0 and "40" gives 40, and both are rejected; the
            // dialog stays open with focus back in the box.
            if (!int.TryParse(m_txtGroupNo.Text, out groupNo) || groupNo < 1 || groupNo > 32)
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.lbl_GroupPaging, CMessageBox.buttontype.OK,
                    CConstant.GetInstance.ErrMsg_GroupPagingTitle, CMessageBox.iconType.Warning);
                SetDefaultFocus();
                return;
            }
            // Example: typed "7" parses to 7, and D2 pads it to "07", which follows the feature
            // number returned by GetFeatureNum(9).
            string pagingNumber = GlobalData.CGlobalDialModifier.GetInstance().GetFeatureNum(9) + string.Format("{0:D2}", groupNo);
            this.Close();
            if (m_DelGroupPageCall != null)
            {
                m_DelGroupPageCall(pagingNumber);
            }
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.m_lblGroupNo = new Label();
            this.m_txtGroupNo = new TextBox();
            this.m_lblSelect = new Label();
            this.m_cbboxGroup = new ComboBox();
            this.m_btnOk = new Button();
            this.m_btnCancel = new Button();
            this.SuspendLayout();
            this.m_lblGroupNo.Location = new Point(12, 12);
            this.m_lblGroupNo.Size = new Size(276, 20);
            this.m_txtGroupNo.Location = new Point(12, 36);
            this.m_txtGroupNo.MaxLength = 2;
            this.m_txtGroupNo.Size = new Size(80, 20);
            this.m_txtGroupNo.KeyPress += new KeyPressEventHandler(this.m_txtGroupNo_KeyPress);
            this.m_lblSelect.Location = new Point(12, 70);
            this.m_lblSelect.Size = new Size(276, 20);
            this.m_cbboxGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbboxGroup.Location = new Point(12, 94);
            this.m_cbboxGroup.Size = new Size(120, 21);
            this.m_cbboxGroup.SelectedIndexChanged += new EventHandler(this.m_cbboxGroup_SelectedIndexChanged);
            this.m_btnOk.Location = new Point(132, 160);
            this.m_btnOk.Size = new Size(75, 25);
            this.m_btnOk.Click += new EventHandler(this.m_btnOk_Click);
            this.m_btnCancel.Location = new Point(213, 160);
            this.m_btnCancel.Size = new Size(75, 25);
            this.m_btnCancel.Click += new EventHandler(this.m_btnCancel_Click);
            this.AcceptButton = this.m_btnOk;
            this.CancelButton = this.m_btnCancel;
            this.Controls.Add(this.m_lblGroupNo);
            this.Controls.Add(this.m_txtGroupNo);
            this.Controls.Add(this.m_lblSelect);
            this.Controls.Add(this.m_cbboxGroup);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.m_btnCancel);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
