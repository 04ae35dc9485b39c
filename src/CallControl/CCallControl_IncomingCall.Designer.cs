namespace CA.CallControl
{
    partial class CCallControl_IncomingCall
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The call's alert goes with its window, whether or not the window was ever shown.
            if (disposing)
            {
                CWindowsMediaPlayer.GetPlayerInstance().CloseBalloon(CallID);
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The large buttons and the small icons share tsArrCallFunction_Click; the chat buttons
        /// start hidden until the caller's CA status is known.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gbCallerInfo = new System.Windows.Forms.GroupBox();
            this.tlpCallerInfo = new System.Windows.Forms.TableLayoutPanel();
            this.pbCallStatus = new System.Windows.Forms.PictureBox();
            this.lblCallStatus = new System.Windows.Forms.Label();
            this.lblContactName = new System.Windows.Forms.Label();
            this.lblCallExtension = new System.Windows.Forms.Label();
            this.directIn = new System.Windows.Forms.Label();
            this.lblDirectIn = new System.Windows.Forms.Label();
            this.outsideLine = new System.Windows.Forms.Label();
            this.lblCOLine = new System.Windows.Forms.Label();
            this.callFor = new System.Windows.Forms.Label();
            this.lblCallFor = new System.Windows.Forms.Label();
            this.tsIncomingCall = new CA.CallControl.ToolStripEx();
            this.tsAnswerCall = new System.Windows.Forms.ToolStripButton();
            this.tsRedirectCall = new System.Windows.Forms.ToolStripButton();
            this.tsIncomingStartChat = new System.Windows.Forms.ToolStripButton();
            this.tsSmallIcon = new CA.CallControl.ToolStripEx();
            this.tsb_AnswerCall = new System.Windows.Forms.ToolStripButton();
            this.tsb_RedirectCall = new System.Windows.Forms.ToolStripButton();
            this.tsb_StartChat = new System.Windows.Forms.ToolStripButton();
            this.timerGetOutlook = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.gbCallerInfo.SuspendLayout();
            this.tlpCallerInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCallStatus)).BeginInit();
            this.tsIncomingCall.SuspendLayout();
            this.tsSmallIcon.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.gbCallerInfo, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tsIncomingCall, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tsSmallIcon, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(292, 260);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // gbCallerInfo
            // 
            this.gbCallerInfo.AutoSize = true;
            this.gbCallerInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbCallerInfo.Controls.Add(this.tlpCallerInfo);
            this.gbCallerInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbCallerInfo.Location = new System.Drawing.Point(3, 3);
            this.gbCallerInfo.Name = "gbCallerInfo";
            this.gbCallerInfo.Size = new System.Drawing.Size(286, 150);
            this.gbCallerInfo.TabIndex = 0;
            this.gbCallerInfo.TabStop = false;
            // 
            // tlpCallerInfo
            // 
            this.tlpCallerInfo.AutoSize = true;
            this.tlpCallerInfo.ColumnCount = 2;
            this.tlpCallerInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCallerInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCallerInfo.Controls.Add(this.pbCallStatus, 0, 0);
            this.tlpCallerInfo.Controls.Add(this.lblCallStatus, 1, 0);
            this.tlpCallerInfo.Controls.Add(this.lblContactName, 0, 1);
            this.tlpCallerInfo.Controls.Add(this.lblCallExtension, 0, 2);
            this.tlpCallerInfo.Controls.Add(this.directIn, 0, 3);
            this.tlpCallerInfo.Controls.Add(this.lblDirectIn, 1, 3);
            this.tlpCallerInfo.Controls.Add(this.outsideLine, 0, 4);
            this.tlpCallerInfo.Controls.Add(this.lblCOLine, 1, 4);
            this.tlpCallerInfo.Controls.Add(this.callFor, 0, 5);
            this.tlpCallerInfo.Controls.Add(this.lblCallFor, 1, 5);
            this.tlpCallerInfo.SetColumnSpan(this.lblContactName, 2);
            this.tlpCallerInfo.SetColumnSpan(this.lblCallExtension, 2);
            // Not filling: Mono sizes an auto-size group box from the bounds of a filling child.
            this.tlpCallerInfo.Dock = System.Windows.Forms.DockStyle.None;
            this.tlpCallerInfo.Location = new System.Drawing.Point(3, 16);
            this.tlpCallerInfo.Name = "tlpCallerInfo";
            this.tlpCallerInfo.RowCount = 6;
            this.tlpCallerInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCallerInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCallerInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCallerInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCallerInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCallerInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCallerInfo.Size = new System.Drawing.Size(280, 131);
            this.tlpCallerInfo.TabIndex = 0;
            // 
            // pbCallStatus
            // 
            this.pbCallStatus.Image = global::CA.Properties.Resources.img_StatusRinging;
            this.pbCallStatus.Location = new System.Drawing.Point(3, 3);
            this.pbCallStatus.Name = "pbCallStatus";
            this.pbCallStatus.Size = new System.Drawing.Size(32, 32);
            this.pbCallStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbCallStatus.TabIndex = 0;
            this.pbCallStatus.TabStop = false;
            // 
            // lblCallStatus
            // 
            this.lblCallStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCallStatus.AutoSize = true;
            this.lblCallStatus.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblCallStatus.Location = new System.Drawing.Point(41, 12);
            this.lblCallStatus.Name = "lblCallStatus";
            this.lblCallStatus.Size = new System.Drawing.Size(60, 16);
            this.lblCallStatus.TabIndex = 1;
            this.lblCallStatus.Text = "Ringing";
            // 
            // lblContactName
            // 
            this.lblContactName.AutoEllipsis = true;
            this.lblContactName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblContactName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblContactName.Location = new System.Drawing.Point(3, 38);
            this.lblContactName.Name = "lblContactName";
            this.lblContactName.Size = new System.Drawing.Size(274, 22);
            this.lblContactName.TabIndex = 2;
            // 
            // lblCallExtension
            // 
            this.lblCallExtension.AutoEllipsis = true;
            this.lblCallExtension.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCallExtension.Font = new System.Drawing.Font("Arial", 12F);
            this.lblCallExtension.Location = new System.Drawing.Point(3, 60);
            this.lblCallExtension.Name = "lblCallExtension";
            this.lblCallExtension.Size = new System.Drawing.Size(274, 22);
            this.lblCallExtension.TabIndex = 3;
            // 
            // directIn
            // 
            this.directIn.AutoSize = true;
            this.directIn.Location = new System.Drawing.Point(3, 82);
            this.directIn.Name = "directIn";
            this.directIn.Size = new System.Drawing.Size(50, 14);
            this.directIn.TabIndex = 4;
            this.directIn.Text = "Direct In:";
            // 
            // lblDirectIn
            // 
            this.lblDirectIn.AutoEllipsis = true;
            this.lblDirectIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDirectIn.Location = new System.Drawing.Point(86, 82);
            this.lblDirectIn.Name = "lblDirectIn";
            this.lblDirectIn.Size = new System.Drawing.Size(191, 14);
            this.lblDirectIn.TabIndex = 5;
            // 
            // outsideLine
            // 
            this.outsideLine.AutoSize = true;
            this.outsideLine.Location = new System.Drawing.Point(3, 96);
            this.outsideLine.Name = "outsideLine";
            this.outsideLine.Size = new System.Drawing.Size(70, 14);
            this.outsideLine.TabIndex = 6;
            this.outsideLine.Text = "Outside Line:";
            // 
            // lblCOLine
            // 
            this.lblCOLine.AutoEllipsis = true;
            this.lblCOLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCOLine.Location = new System.Drawing.Point(86, 96);
            this.lblCOLine.Name = "lblCOLine";
            this.lblCOLine.Size = new System.Drawing.Size(191, 14);
            this.lblCOLine.TabIndex = 7;
            // 
            // callFor
            // 
            this.callFor.AutoSize = true;
            this.callFor.Location = new System.Drawing.Point(3, 110);
            this.callFor.Name = "callFor";
            this.callFor.Size = new System.Drawing.Size(50, 14);
            this.callFor.TabIndex = 8;
            this.callFor.Text = "Call For:";
            // 
            // lblCallFor
            // 
            this.lblCallFor.AutoEllipsis = true;
            this.lblCallFor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCallFor.Location = new System.Drawing.Point(86, 110);
            this.lblCallFor.Name = "lblCallFor";
            this.lblCallFor.Size = new System.Drawing.Size(191, 14);
            this.lblCallFor.TabIndex = 9;
            // 
            // tsIncomingCall
            // 
            this.tsIncomingCall.BackColor = System.Drawing.Color.Transparent;
            this.tsIncomingCall.ClickThrough = true;
            this.tsIncomingCall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsIncomingCall.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsIncomingCall.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsAnswerCall,
            this.tsRedirectCall,
            this.tsIncomingStartChat});
            this.tsIncomingCall.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.tsIncomingCall.Name = "tsIncomingCall";
            this.tsIncomingCall.Padding = new System.Windows.Forms.Padding(0, 5, 1, 0);
            this.tsIncomingCall.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsIncomingCall.Size = new System.Drawing.Size(292, 120);
            this.tsIncomingCall.TabIndex = 1;
            // 
            // tsAnswerCall
            // 
            this.tsAnswerCall.AutoToolTip = false;
            this.tsAnswerCall.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.tsAnswerCall.Image = global::CA.Properties.Resources.imgCC_AnswerCall;
            this.tsAnswerCall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsAnswerCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsAnswerCall.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsAnswerCall.Name = "tsAnswerCall";
            this.tsAnswerCall.Size = new System.Drawing.Size(290, 36);
            this.tsAnswerCall.Text = "Answer the call";
            this.tsAnswerCall.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsAnswerCall.Click += new System.EventHandler(this.tsArrCallFunction_Click);
            // 
            // tsRedirectCall
            // 
            this.tsRedirectCall.AutoToolTip = false;
            this.tsRedirectCall.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.tsRedirectCall.Image = global::CA.Properties.Resources.imgCC_RedirectCall;
            this.tsRedirectCall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsRedirectCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsRedirectCall.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsRedirectCall.Name = "tsRedirectCall";
            this.tsRedirectCall.Size = new System.Drawing.Size(290, 36);
            this.tsRedirectCall.Text = "Redirect the call";
            this.tsRedirectCall.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsRedirectCall.Click += new System.EventHandler(this.tsArrCallFunction_Click);
            // 
            // tsIncomingStartChat
            // 
            this.tsIncomingStartChat.AutoToolTip = false;
            this.tsIncomingStartChat.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.tsIncomingStartChat.Image = global::CA.Properties.Resources.imgCC_StartChat;
            this.tsIncomingStartChat.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsIncomingStartChat.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsIncomingStartChat.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsIncomingStartChat.Name = "tsIncomingStartChat";
            this.tsIncomingStartChat.Size = new System.Drawing.Size(290, 36);
            this.tsIncomingStartChat.Text = "Start Chat";
            this.tsIncomingStartChat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsIncomingStartChat.Visible = false;
            this.tsIncomingStartChat.Click += new System.EventHandler(this.tsArrCallFunction_Click);
            // 
            // tsSmallIcon
            // 
            this.tsSmallIcon.BackColor = System.Drawing.Color.Transparent;
            this.tsSmallIcon.ClickThrough = true;
            this.tsSmallIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsSmallIcon.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsSmallIcon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsb_AnswerCall,
            this.tsb_RedirectCall,
            this.tsb_StartChat});
            this.tsSmallIcon.Name = "tsSmallIcon";
            this.tsSmallIcon.Size = new System.Drawing.Size(292, 39);
            this.tsSmallIcon.TabIndex = 2;
            this.tsSmallIcon.Visible = false;
            // 
            // tsb_AnswerCall
            // 
            this.tsb_AnswerCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_AnswerCall.Image = global::CA.Properties.Resources.S_imgCC_AnswerCall;
            this.tsb_AnswerCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsb_AnswerCall.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_AnswerCall.Name = "tsb_AnswerCall";
            this.tsb_AnswerCall.Size = new System.Drawing.Size(32, 32);
            this.tsb_AnswerCall.Text = "Answer the call";
            this.tsb_AnswerCall.Click += new System.EventHandler(this.tsArrCallFunction_Click);
            // 
            // tsb_RedirectCall
            // 
            this.tsb_RedirectCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_RedirectCall.Image = global::CA.Properties.Resources.S_imgCC_RedirectCall;
            this.tsb_RedirectCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsb_RedirectCall.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_RedirectCall.Name = "tsb_RedirectCall";
            this.tsb_RedirectCall.Size = new System.Drawing.Size(32, 32);
            this.tsb_RedirectCall.Text = "Redirect the call";
            this.tsb_RedirectCall.Click += new System.EventHandler(this.tsArrCallFunction_Click);
            // 
            // tsb_StartChat
            // 
            this.tsb_StartChat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_StartChat.Image = global::CA.Properties.Resources.S_imgCC_StartChat;
            this.tsb_StartChat.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsb_StartChat.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_StartChat.Name = "tsb_StartChat";
            this.tsb_StartChat.Size = new System.Drawing.Size(32, 32);
            this.tsb_StartChat.Text = "Start Chat";
            this.tsb_StartChat.Visible = false;
            this.tsb_StartChat.Click += new System.EventHandler(this.tsArrCallFunction_Click);
            // 
            // timerGetOutlook
            // 
            this.timerGetOutlook.Interval = 500;
            this.timerGetOutlook.Tick += new System.EventHandler(this.timerGetOutlook_Tick);
            // 
            // CCallControl_IncomingCall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(298, 266);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CCallControl_IncomingCall";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Incoming Call";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CCallControl_IncomingCall_FormClosed);
            this.LocationChanged += new System.EventHandler(this.CCallControl_IncomingCall_LocationChanged);
            this.VisibleChanged += new System.EventHandler(this.CCallControl_IncomingCall_VisibleChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.gbCallerInfo.ResumeLayout(false);
            this.gbCallerInfo.PerformLayout();
            this.tlpCallerInfo.ResumeLayout(false);
            this.tlpCallerInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCallStatus)).EndInit();
            this.tsIncomingCall.ResumeLayout(false);
            this.tsIncomingCall.PerformLayout();
            this.tsSmallIcon.ResumeLayout(false);
            this.tsSmallIcon.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox gbCallerInfo;
        private System.Windows.Forms.TableLayoutPanel tlpCallerInfo;
        private System.Windows.Forms.PictureBox pbCallStatus;
        private System.Windows.Forms.Label lblCallStatus;
        private System.Windows.Forms.Label lblContactName;
        private System.Windows.Forms.Label lblCallExtension;
        private System.Windows.Forms.Label directIn;
        private System.Windows.Forms.Label lblDirectIn;
        private System.Windows.Forms.Label outsideLine;
        private System.Windows.Forms.Label lblCOLine;
        private System.Windows.Forms.Label callFor;
        private System.Windows.Forms.Label lblCallFor;
        private ToolStripEx tsIncomingCall;
        private System.Windows.Forms.ToolStripButton tsAnswerCall;
        private System.Windows.Forms.ToolStripButton tsRedirectCall;
        private System.Windows.Forms.ToolStripButton tsIncomingStartChat;
        private ToolStripEx tsSmallIcon;
        private System.Windows.Forms.ToolStripButton tsb_AnswerCall;
        private System.Windows.Forms.ToolStripButton tsb_RedirectCall;
        private System.Windows.Forms.ToolStripButton tsb_StartChat;
        private System.Windows.Forms.Timer timerGetOutlook;
    }
}
