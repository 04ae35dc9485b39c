/*
 * Runs one chat with one party in a window. Each line written in the session is shown in colour
 * and also collected in m_ChatContent. User actions go out through four delegates, one per kind,
 * set by the Register methods: send, paste the number for a call, typing started or stopped, and
 * window closed. Messages and typing state from the party come in through the public Display
 * methods. Closing asks the user first unless IsCloseByForceLogout is set, then passes the
 * collected text to the close delegate.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using TALVINIX.Shared.ChatEngine;
using Components.CDialog;
using Components.CForm;
using CA.Common;
using CA.Main;

namespace CA.Chat
{
    /// <summary>
    /// The chat window with one party: the last chat with the party, the conversation, the line
    /// to write in and the Send, Clear and Call buttons. It tells the controller through the
    /// registered delegates what the user does; the controller hands it what the party sends.
    /// </summary>
    class CCAChatFm : CABaseForm
    {
        public delegate void ChatFormClose_Event(CCAChatDataManager.StrucChatPartyInfor partyInfor, String chatContent);
        public delegate void SendTextMessage_Event(CCAChatDataManager.StrucChatPartyInfor partyInfor, string text);
        public delegate void PasteDialBoxNumber_Event(CCAChatDataManager.StrucChatPartyInfor partyInfor);
        public delegate void SendIsTypingMessage_Event(CCAChatDataManager.StrucChatPartyInfor partyInfor, bool bIsTyping);

        /// <summary>
        /// Each Register call replaces the stored handler, so there is at most one listener per
        /// kind; while one is null, that action is simply not reported.
        /// </summary>
        ChatFormClose_Event m_DelChatFormClose;
        SendTextMessage_Event m_DelSendTextMessage;
        PasteDialBoxNumber_Event m_DelPasteDialBoxNumber;
        SendIsTypingMessage_Event m_DelSendIsTypingMessage;

        /// <summary>
        /// The party; serverIP is the own server IP for a party on the own PBX.
        /// </summary>
        public CCAChatDataManager.StrucChatPartyInfor m_ChatPartyInfor;

        /// <summary>
        /// Set when the program closes the window (logout or exit): it closes without asking.
        /// </summary>
        public bool IsCloseByForceLogout { get; set; }

        string m_PartyName; //name shown for the party
        StringBuilder m_ChatContent = new StringBuilder(); //this chat, saved as the last chat on close
        bool m_bIsTyping; //whether the party was told that the user is typing
        DateTime m_LastMessageTime = DateTime.MinValue; //when the party's last message came

        private RichTextBox rtbConversation;
        private Label lblTyping;
        private TextBox txtMessage;
        private Button btnSend;
        private Button btnClear;
        private Button btnCall;
        private CheckBox chkSaveToEmail;
        private Label lblLastMessage;

        public CCAChatFm(string partyExtNumber, bool bIsMainConnection, string serverIP, string partyName, int serverPort)
        {
            m_ChatPartyInfor = new CCAChatDataManager.StrucChatPartyInfor();
            m_ChatPartyInfor.strExtNumber = partyExtNumber;
            m_ChatPartyInfor.bIsOwnServer = bIsMainConnection;
            // For a party on the own server the serverIP argument is ignored, and the lookup below
            // uses the own IP.
            m_ChatPartyInfor.serverIP = bIsMainConnection ? CDataBuffer.strIP : serverIP;
            m_ChatPartyInfor.serverPort = serverPort;

            // A window the user opens has no name yet: it is looked up as the contact list
            // shows it.
            m_PartyName = partyName;
            if (string.IsNullOrEmpty(m_PartyName))
            {
                // The priority type follows the connection: Chat for the own server, NetworkChat
                // otherwise, with the resolved server IP and port.
                m_PartyName = CContactName.GetInstance.GetContactNameInPriority(partyExtNumber,
                    bIsMainConnection ? CContactName.PriorityType.Chat : CContactName.PriorityType.NetworkChat, m_ChatPartyInfor.serverIP, serverPort);
            }

            // InitLanguage writes into the controls and uses m_PartyName, so it must run after
            // both the name lookup and InitializeComponent.
            InitializeComponent();
            InitLanguage();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            // With a chat label L, party name N and extension 201, the title reads "L - N (201)";
            // ShowMessageBox reuses this title.
            this.Text = CConstant.GetInstance.CHAT_LBL_CHAT + " - " + m_PartyName + " (" + m_ChatPartyInfor.strExtNumber + ")";
            btnSend.Text = CConstant.GetInstance.CHAT_BTN_SEND;
            btnClear.Text = CConstant.GetInstance.CHAT_BTN_CLEAR;
            btnCall.Text = CConstant.GetInstance.SD_CALL;
            chkSaveToEmail.Text = CConstant.GetInstance.CHAT_CHB_SAVETOEMAILSOFTWARE;
            lblTyping.Text = m_PartyName + " " + CConstant.GetInstance.CHAT_LBL_ISTYPING;
            // DateTime.MinValue marks "no message yet", so calling InitLanguage again after a
            // message keeps the shown time.
            lblLastMessage.Text = (m_LastMessageTime == DateTime.MinValue) ? CConstant.GetInstance.CHAT_LBL_NOLASTMESSAGE
                                                                            : CConstant.GetInstance.CHAT_LBL_LASTMESSAGE + m_LastMessageTime.ToString();
        }

        #region Register delegate
        public void Register_ChatFormCloseDelegate(ChatFormClose_Event funcPointer)
        {
            m_DelChatFormClose = funcPointer;
        }

        public void Register_SendTextMessageDelegate(SendTextMessage_Event funcPointer)
        {
            m_DelSendTextMessage = funcPointer;
        }

        public void Register_PasteDialBoxNumberDelegate(PasteDialBoxNumber_Event funcPointer)
        {
            m_DelPasteDialBoxNumber = funcPointer;
        }

        public void Register_SendIsTypingMessageDelegate(SendIsTypingMessage_Event funcPointer)
        {
            m_DelSendIsTypingMessage = funcPointer;
        }
        #endregion

        #region Display
        /// <summary>
        /// Shows the window; bIsOpened brings an open window back from the task bar to the front.
        /// </summary>
        public void ShowChatDialog(bool bIsOpened)
        {
            // Only a window that is already open is restored from minimized; a new window is shown
            // in whatever state it has.
            if (bIsOpened && this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }

            this.Show();
            this.BringToFront();
        }

        /// <summary>
        /// The last chat with the party, shown in grey above the new conversation.
        /// </summary>
        public void SetPreviousChatHistory(string chatHistory)
        {
            if (string.IsNullOrEmpty(chatHistory))
            {
                return;
            }

            // Trailing blank lines are trimmed and a dashed separator is added, e.g. "hi\r\n\r\n"
            // becomes "hi", newline, "----------", newline. This text is not added to
            // m_ChatContent, so the old chat is not saved again on close.
            AppendText(chatHistory.TrimEnd() + Environment.NewLine + "----------" + Environment.NewLine, Color.Gray);
        }

        public void DisplayIncomingMessage(string message)
        {
            // A message from the party also hides the typing note before the line is shown in blue
            // and the time is recorded.
            DisplayPartyIsTypingMessage(false);
            AddMessage(m_PartyName, message, Color.Blue);
            m_LastMessageTime = DateTime.Now;
            lblLastMessage.Text = CConstant.GetInstance.CHAT_LBL_LASTMESSAGE + m_LastMessageTime.ToString();
        }

        public void DisplayPartyIsTypingMessage(bool bIsTyping)
        {
            lblTyping.Visible = bIsTyping;
        }

        public void EnableOrDisableSendButton(bool bIsEnable)
        {
            btnSend.Enabled = bIsEnable;
        }

        public void ShowMessageBox(ErrorMessageType errorType)
        {
            CMessageBox.GetInstances().showMsg(CChatErrorMessageHandle.GetChatErrorMessage(errorType), CMessageBox.buttontype.OK,
                this.Text, CMessageBox.iconType.Warning);
        }

        private void AddMessage(string name, string message, Color color)
        {
            // e.g. "N (10:15:30):" then a newline, the message and a newline; the time format
            // follows the current culture.
            string line = name + " (" + DateTime.Now.ToLongTimeString() + "):" + Environment.NewLine + message + Environment.NewLine;
            m_ChatContent.Append(line);
            AppendText(line, color);
        }

        private void AppendText(string text, Color color)
        {
            // The caret is moved to the end with an empty selection first, so SelectionColor
            // applies only to the appended text and not to anything the user had selected.
            rtbConversation.SelectionStart = rtbConversation.TextLength;
            rtbConversation.SelectionLength = 0;
            rtbConversation.SelectionColor = color;
            rtbConversation.AppendText(text);
            rtbConversation.ScrollToCaret();
        }
        #endregion

        #region Events
        private void btnSend_Click(object sender, EventArgs e)
        {
            // Trimmed text is sent, so a line of only spaces or newlines sends nothing.
            string text = txtMessage.Text.Trim();
            if (text.Length == 0)
            {
                return;
            }

            if (m_DelSendTextMessage != null)
            {
                // The line is shown locally after the delegate call whether or not a delegate is
                // registered, and nothing here checks whether sending worked.
                m_DelSendTextMessage(m_ChatPartyInfor, text);
            }

            string ownName = CCAChatDataManager.GetInstance.CurrentUserName;
            // Without a user name the own extension labels the line.
            AddMessage(string.IsNullOrEmpty(ownName) ? CDataBuffer.strExt : ownName, text, Color.Black);

            // Clearing the line also tells the party that the user stopped typing.
            txtMessage.Clear();
            txtMessage.Focus();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clearing fires TextChanged, which reports that typing stopped if the line had text.
            txtMessage.Clear();
            txtMessage.Focus();
        }

        private void btnCall_Click(object sender, EventArgs e)
        {
            if (m_DelPasteDialBoxNumber != null)
            {
                m_DelPasteDialBoxNumber(m_ChatPartyInfor);
            }
        }

        /// <summary>
        /// Enter sends; Shift+Enter starts a new line.
        /// </summary>
        private void txtMessage_KeyDown(object sender, KeyEventArgs e)
        {
            // SuppressKeyPress keeps Enter from adding a newline to the multiline box, even when
            // Send is disabled and nothing is sent.
            if (e.KeyCode == Keys.Enter && !e.Shift)
            {
                e.SuppressKeyPress = true;
                if (btnSend.Enabled)
                {
                    btnSend_Click(sender, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The party is told once when the line gets text and once when it is empty again.
        /// </summary>
        private void txtMessage_TextChanged(object sender, EventArgs e)
        {
            // Trace: an empty line gets "h", so true differs from false and true is sent; "he"
            // sends nothing; clearing sends false.
            bool bIsTyping = txtMessage.TextLength > 0;
            if (bIsTyping == m_bIsTyping)
            {
                return;
            }

            m_bIsTyping = bIsTyping;
            if (m_DelSendIsTypingMessage != null)
            {
                m_DelSendIsTypingMessage(m_ChatPartyInfor, bIsTyping);
            }
        }

        /// <summary>
        /// The user is asked before the window closes, unless the program closes it.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The question is shown only for UserClosing when no forced close is set; other close
            // reasons, such as Windows shutdown, close without asking.
            if (!IsCloseByForceLogout && e.CloseReason == CloseReason.UserClosing &&
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CLOSECHATCONFIRMATION, CMessageBox.buttontype.YesNo,
                    this.Text, CMessageBox.iconType.Question) != DialogResult.Yes)
            {
                e.Cancel = true;
            }

            // The base is called after Cancel is decided, so FormClosing subscribers see the final
            // value.
            base.OnFormClosing(e);
        }

        /// <summary>
        /// The chat goes to the mail program when asked, and to the controller, which saves it
        /// and ends the session.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            string chatContent = m_ChatContent.ToString();

            // The mail program is started only when the box is ticked and this session has at
            // least one line.
            if (chkSaveToEmail.Checked && chatContent.Length > 0)
            {
                MailerInterface.GetInstance.StartChatEmailClient(this.Text, chatContent);
            }

            if (m_DelChatFormClose != null)
            {
                // The controller gets the content even when it is empty.
                m_DelChatFormClose(m_ChatPartyInfor, chatContent);
            }

            base.OnFormClosed(e);
        }
        #endregion

        /// <summary>
        /// The conversation is anchored on all sides and grows with the window, while the other
        /// controls stay at the bottom; MinimumSize keeps them from overlapping it. The typing note
        /// starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.rtbConversation = new RichTextBox();
            this.lblTyping = new Label();
            this.txtMessage = new TextBox();
            this.btnSend = new Button();
            this.btnClear = new Button();
            this.btnCall = new Button();
            this.chkSaveToEmail = new CheckBox();
            this.lblLastMessage = new Label();
            this.SuspendLayout();
            this.rtbConversation.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.rtbConversation.Location = new Point(8, 8);
            this.rtbConversation.Size = new Size(384, 180);
            this.rtbConversation.ReadOnly = true;
            this.rtbConversation.BackColor = SystemColors.Window;
            this.rtbConversation.TabStop = false;
            this.lblTyping.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblTyping.Location = new Point(8, 192);
            this.lblTyping.Size = new Size(384, 16);
            this.lblTyping.ForeColor = Color.Gray;
            this.lblTyping.Visible = false;
            this.txtMessage.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtMessage.Location = new Point(8, 210);
            this.txtMessage.Size = new Size(296, 81);
            this.txtMessage.Multiline = true;
            this.txtMessage.ScrollBars = ScrollBars.Vertical;
            this.txtMessage.TabIndex = 0;
            this.txtMessage.KeyDown += new KeyEventHandler(this.txtMessage_KeyDown);
            this.txtMessage.TextChanged += new EventHandler(this.txtMessage_TextChanged);
            this.btnSend.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSend.Location = new Point(312, 210);
            this.btnSend.Size = new Size(80, 23);
            this.btnSend.TabIndex = 1;
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            this.btnClear.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClear.Location = new Point(312, 239);
            this.btnClear.Size = new Size(80, 23);
            this.btnClear.TabIndex = 2;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            this.btnCall.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCall.Location = new Point(312, 268);
            this.btnCall.Size = new Size(80, 23);
            this.btnCall.TabIndex = 3;
            this.btnCall.Click += new EventHandler(this.btnCall_Click);
            this.chkSaveToEmail.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.chkSaveToEmail.Location = new Point(8, 296);
            this.chkSaveToEmail.Size = new Size(384, 20);
            this.chkSaveToEmail.TabIndex = 4;
            this.lblLastMessage.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblLastMessage.Location = new Point(8, 318);
            this.lblLastMessage.Size = new Size(384, 16);
            this.ClientSize = new Size(400, 340);
            this.MinimumSize = new Size(320, 300);
            this.Controls.Add(this.rtbConversation);
            this.Controls.Add(this.lblTyping);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnCall);
            this.Controls.Add(this.chkSaveToEmail);
            this.Controls.Add(this.lblLastMessage);
            this.StartPosition = FormStartPosition.Manual;
            this.Name = "CCAChatFm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
