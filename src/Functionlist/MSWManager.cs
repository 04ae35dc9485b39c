/*
 * Lists the dialling numbers of the shared message waiting buffer and acts on the selected one.
 * The constructor builds the controls, sets their texts and then fills the list, so RefreshList
 * always finds its controls. Call Back closes the dialog and places the call. It records the
 * shared call-back flag and number only when the call request returns 0. Delete changes the shared
 * buffer only after the phone system confirms, then redraws the list from that buffer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CDialog;

namespace CA.Functionlist
{
    /// <summary>
    /// The message waiting list: the numbers that left a message for the own extension, as
    /// CDataBuffer.lstMessageWaiting holds them. Call Back dials the selected number, whose message
    /// is deleted once it answers; Delete asks the phone system to clear that message and takes it
    /// off the list.
    /// </summary>
    internal class MSWManager : CMediumDialog
    {
        private Label m_lblLeftBy;
        private ListBox m_lstMessage;
        private Button m_btnCallBack;
        private Button m_btnDelete;
        private Button m_btnClose;

        public MSWManager()
        {
            InitializeComponent();
            InitLanguage();
            RefreshList();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.CA_DISPLAYMSWLIST.Replace("&", "");
            m_lblLeftBy.Text = CConstant.GetInstance.FL_MESSAGELEFTBY;
            m_btnCallBack.Text = CConstant.GetInstance.FL_CALLBACK;
            m_btnDelete.Text = CConstant.GetInstance.BT_DELETE;
            m_btnClose.Text = CConstant.GetInstance.MBX_CLOSE;
        }

        /// <summary>
        /// Rebuilds the list from the shared buffer each time, so it always mirrors
        /// CDataBuffer.lstMessageWaiting; a null buffer gives an empty list. With three numbers the
        /// first is selected and both action buttons are enabled. With none, both are disabled,
        /// since neither action has a target.
        /// </summary>
        private void RefreshList()
        {
            m_lstMessage.Items.Clear();
            if (CDataBuffer.lstMessageWaiting != null)
            {
                foreach (CDataStructGetListMember.MessageWaiting message in CDataBuffer.lstMessageWaiting)
                {
                    m_lstMessage.Items.Add(message.diallingNumber);
                }
            }
            if (m_lstMessage.Items.Count > 0)
            {
                m_lstMessage.SelectedIndex = 0;
            }
            m_btnCallBack.Enabled = m_lstMessage.Items.Count > 0;
            m_btnDelete.Enabled = m_lstMessage.Items.Count > 0;
        }

        /// <summary>
        /// Also runs on a double-click in the list.
        /// </summary>
        private void m_btnCallBack_Click(object sender, EventArgs e)
        {
            if (m_lstMessage.SelectedItem != null)
            {
                // The number is copied into a local before Close, and the call request uses that
                // copy.
                string number = m_lstMessage.SelectedItem.ToString();
                this.Close();
                // Once the number answers, the call control deletes its message (bIsCallBack).
                if (CA.CallControl.CClsCallControl.GetCallControlInstance().CClsCallControl_MakeCallWithFollowMe(number) == 0)
                {
                    // Set only when the call request returns 0; any other result leaves the
                    // earlier call-back flag and number as they were.
                    CDataBuffer.bIsCallBack = true;
                    CDataBuffer.strCallBackNumber = number;
                }
            }
        }

        private void m_btnDelete_Click(object sender, EventArgs e)
        {
            if (m_lstMessage.SelectedItem == null)
            {
                return;
            }
            string number = m_lstMessage.SelectedItem.ToString();
            // The local list changes only when the request returns true; on false the entry stays
            // listed.
            if (CClientEngineClientIF.DeleteMessageWaiting(number, CDataBuffer.strExt))
            {
                // Removes every entry with this number, so duplicates all leave the list after one
                // request.
                CDataBuffer.lstMessageWaiting.RemoveAll(message => message.diallingNumber == number);
                RefreshList();
            }
        }

        private void m_btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.m_lblLeftBy = new Label();
            this.m_lstMessage = new ListBox();
            this.m_btnCallBack = new Button();
            this.m_btnDelete = new Button();
            this.m_btnClose = new Button();
            this.SuspendLayout();
            this.m_lblLeftBy.Location = new Point(12, 12);
            this.m_lblLeftBy.Size = new Size(300, 20);
            this.m_lstMessage.Location = new Point(12, 36);
            this.m_lstMessage.Size = new Size(300, 280);
            this.m_lstMessage.DoubleClick += new EventHandler(this.m_btnCallBack_Click);
            this.m_btnCallBack.Location = new Point(324, 36);
            this.m_btnCallBack.Size = new Size(84, 25);
            this.m_btnCallBack.Click += new EventHandler(this.m_btnCallBack_Click);
            this.m_btnDelete.Location = new Point(324, 67);
            this.m_btnDelete.Size = new Size(84, 25);
            this.m_btnDelete.Click += new EventHandler(this.m_btnDelete_Click);
            this.m_btnClose.Location = new Point(324, 323);
            this.m_btnClose.Size = new Size(84, 25);
            this.m_btnClose.Click += new EventHandler(this.m_btnClose_Click);
            this.CancelButton = this.m_btnClose;
            this.Controls.Add(this.m_lblLeftBy);
            this.Controls.Add(this.m_lstMessage);
            this.Controls.Add(this.m_btnCallBack);
            this.Controls.Add(this.m_btnDelete);
            this.Controls.Add(this.m_btnClose);
            this.ResumeLayout(false);
        }
    }
}
