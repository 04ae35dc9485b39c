/*
 * Fills the drop-down once, in the constructor, with each entry of
 * GlobalData.CAcqInfo.IncomingGroupDictionary as "key: name". On OK it passes the text before the
 * first colon to the delegate set by Register_ICD_Group_Call_Event. The combo keeps its default
 * editable style, so a typed number without a colon is passed whole.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using CA.Main;
using ClientEngine.DataStructure;
using Components.CDialog;

namespace CA.Function_Key
{
    /// <summary>
    /// Group call: the user picks one of the system's ICD groups, or types its number, and the
    /// group's dial number is handed to the registered call.
    /// </summary>
    public class ICD_Group_Call : CSmallDialog
    {
        /// <summary>
        /// While null, a valid OK only closes the dialog.
        /// </summary>
        private ICD_Group_Call_Event m_DelICDGroupCall;

        private Label m_lblGroup;
        private ComboBox m_cbboxGroup;
        private Button m_btnOk;
        private Button m_btnCancel;

        public ICD_Group_Call()
        {
            InitializeComponent();
            InitLanguage();
            foreach (KeyValuePair<string, CDataStructGetListMember.IncomingGroupList> group in GlobalData.CAcqInfo.IncomingGroupDictionary)
            {
                m_cbboxGroup.Items.Add(group.Key + ": " + group.Value.incomingGroupName);
            }
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.Btn_ICDGroupCall;
            m_lblGroup.Text = CConstant.GetInstance.lbl_SelICDGroup;
            m_btnOk.Text = CConstant.GetInstance.MBX_OK;
            m_btnCancel.Text = CConstant.GetInstance.MBX_CANCEL;
        }

        public void Register_ICD_Group_Call_Event(ICD_Group_Call_Event funcPointer)
        {
            m_DelICDGroupCall = funcPointer;
        }

        public void SetDefaultFocus()
        {
            this.Activate();
            m_cbboxGroup.Focus();
        }

        private void m_btnOk_Click(object sender, EventArgs e)
        {
            // A listed group is shown as "number: name"; the number is what is dialled.
            string groupNumber = m_cbboxGroup.Text.Split(':')[0].Trim();
            // Empty or all-space text, or text that starts with a colon such as ": x", leaves the
            // dialog open with focus back on the list.
            if (groupNumber.Length == 0)
            {
                SetDefaultFocus();
                return;
            }
            // Closing comes before the call, so the dialog is already closed when the delegate
            // runs.
            this.Close();
            if (m_DelICDGroupCall != null)
            {
                m_DelICDGroupCall(groupNumber);
            }
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.m_lblGroup = new Label();
            this.m_cbboxGroup = new ComboBox();
            this.m_btnOk = new Button();
            this.m_btnCancel = new Button();
            this.SuspendLayout();
            this.m_lblGroup.Location = new Point(12, 12);
            this.m_lblGroup.Size = new Size(276, 20);
            this.m_cbboxGroup.Location = new Point(12, 36);
            this.m_cbboxGroup.Size = new Size(276, 21);
            this.m_btnOk.Location = new Point(132, 160);
            this.m_btnOk.Size = new Size(75, 25);
            this.m_btnOk.Click += new EventHandler(this.m_btnOk_Click);
            this.m_btnCancel.Location = new Point(213, 160);
            this.m_btnCancel.Size = new Size(75, 25);
            this.m_btnCancel.Click += new EventHandler(this.m_btnCancel_Click);
            this.AcceptButton = this.m_btnOk;
            this.CancelButton = this.m_btnCancel;
            this.Controls.Add(this.m_lblGroup);
            this.Controls.Add(this.m_cbboxGroup);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.m_btnCancel);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
