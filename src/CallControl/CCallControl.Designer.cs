using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using System.Drawing;

using CA.Main;
using CA.CallControl;

namespace CA.CallControl
{
	#region CCallControl class
	/// <summary>
	/// CCallControl
	/// </summary>
	public partial class CCallControl : CBaseCallControl
	{
		/// <summary>
		/// Large and small buttons share CallFunction_Click; only timerGetOutlook starts enabled;
		/// lblCallID is clamped to 1x1 pixel.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.gbCallerInfo = new System.Windows.Forms.GroupBox();
			this.pnlCallerInfoContent = new System.Windows.Forms.Panel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.lblCallExtension = new System.Windows.Forms.Label();
			this.lblContactName = new System.Windows.Forms.Label();
			this.pbCallStatus = new System.Windows.Forms.PictureBox();
			this.lblCallStatus = new System.Windows.Forms.Label();
			this.lblCallID = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.lblDirectIn = new System.Windows.Forms.Label();
			this.directIn = new System.Windows.Forms.Label();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.outsideLine = new System.Windows.Forms.Label();
			this.lblCOLine = new System.Windows.Forms.Label();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.callFor = new System.Windows.Forms.Label();
			this.lblCallFor = new System.Windows.Forms.Label();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.lblCallDuration = new System.Windows.Forms.Label();
			this.duration = new System.Windows.Forms.Label();
			this.timerCallDuration = new System.Windows.Forms.Timer(this.components);
			this.timerStateDuration = new System.Windows.Forms.Timer(this.components);
			this.timerblinking = new System.Windows.Forms.Timer(this.components);
			this.timerGetOutlook = new System.Windows.Forms.Timer(this.components);
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.tsOpCallControl = new CA.CallControl.ToolStripEx();
			this.tsSetCallBack = new System.Windows.Forms.ToolStripButton();
			this.tsWaitSendCallWaiting = new System.Windows.Forms.ToolStripButton();
			this.tsLeaveMessageWaiting = new System.Windows.Forms.ToolStripButton();
			this.tsCallByOverride = new System.Windows.Forms.ToolStripButton();
			this.tsTransferCall = new System.Windows.Forms.ToolStripButton();
			this.tsHoldCall = new System.Windows.Forms.ToolStripButton();
			this.tsMakeConference = new System.Windows.Forms.ToolStripButton();
			this.tsParkCallAuto = new System.Windows.Forms.ToolStripButton();
			this.tsParkCallManual = new System.Windows.Forms.ToolStripButton();
			this.tsTransferVM = new System.Windows.Forms.ToolStripButton();
			this.tsRecordVM = new System.Windows.Forms.ToolStripButton();
			this.tsSendDTMF = new System.Windows.Forms.ToolStripButton();
			this.tsSendFlash = new System.Windows.Forms.ToolStripButton();
			this.tsListenIn = new System.Windows.Forms.ToolStripButton();
			this.tsOverride = new System.Windows.Forms.ToolStripButton();
			this.tsTakeOver = new System.Windows.Forms.ToolStripButton();
			this.tsStartChat = new System.Windows.Forms.ToolStripButton();
			this.tsWriteMemo = new System.Windows.Forms.ToolStripButton();
			this.tsSplitCall = new System.Windows.Forms.ToolStripButton();
			this.tsOpenDoor = new System.Windows.Forms.ToolStripButton();
			this.tsHangUp = new System.Windows.Forms.ToolStripButton();
			this.tsRetrieveCall = new System.Windows.Forms.ToolStripButton();
			this.tsSmallIcon = new CA.CallControl.ToolStripEx();
			this.tsb_SetCallBack = new System.Windows.Forms.ToolStripButton();
			this.tsb_callwaiting = new System.Windows.Forms.ToolStripButton();
			this.tsb_leaveMessageWaiting = new System.Windows.Forms.ToolStripButton();
			this.tsb_callbyOverride = new System.Windows.Forms.ToolStripButton();
			this.tsb_transferCall = new System.Windows.Forms.ToolStripButton();
			this.tsb_holdCall = new System.Windows.Forms.ToolStripButton();
			this.tsb_makeConference = new System.Windows.Forms.ToolStripButton();
			this.tsb_autoParkCall = new System.Windows.Forms.ToolStripButton();
			this.tsb_manualParkCall = new System.Windows.Forms.ToolStripButton();
			this.tsb_transferVM = new System.Windows.Forms.ToolStripButton();
			this.tsb_recordVM = new System.Windows.Forms.ToolStripButton();
			this.tsb_SendDTMF = new System.Windows.Forms.ToolStripButton();
			this.tsb_sendFlash = new System.Windows.Forms.ToolStripButton();
			this.tsb_listenIn = new System.Windows.Forms.ToolStripButton();
			this.tsb_conferenceOverride = new System.Windows.Forms.ToolStripButton();
			this.tsb_takeOver = new System.Windows.Forms.ToolStripButton();
			this.tsb_startChat = new System.Windows.Forms.ToolStripButton();
			this.tsb_writeMemo = new System.Windows.Forms.ToolStripButton();
			this.tsb_splitCall = new System.Windows.Forms.ToolStripButton();
			this.tsb_openDoor = new System.Windows.Forms.ToolStripButton();
			this.tsb_hangup = new System.Windows.Forms.ToolStripButton();
			this.tsb_retrieveCall = new System.Windows.Forms.ToolStripButton();
			this.btnCompact = new System.Windows.Forms.Button();
			this.toolTipCallControl = new System.Windows.Forms.ToolTip(this.components);
			this.ttips_button = new System.Windows.Forms.ToolTip(this.components);
			this.timerGetLdapName = new System.Windows.Forms.Timer(this.components);
			this.gbCallerInfo.SuspendLayout();
			this.pnlCallerInfoContent.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbCallStatus)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.tsOpCallControl.SuspendLayout();
			this.tsSmallIcon.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbCallerInfo
			// 
			this.gbCallerInfo.AutoSize = true;
			this.gbCallerInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.gbCallerInfo.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel3.SetColumnSpan(this.gbCallerInfo, 1);
			this.gbCallerInfo.Controls.Add(this.pnlCallerInfoContent);
			this.gbCallerInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbCallerInfo.Location = new System.Drawing.Point(3, 3);
			this.gbCallerInfo.Name = "gbCallerInfo";
			this.gbCallerInfo.Size = new System.Drawing.Size(286, 193);
			this.gbCallerInfo.TabIndex = 0;
			this.gbCallerInfo.TabStop = false;
			// 
			// pnlCallerInfoContent
			// 
			this.pnlCallerInfoContent.AutoSize = true;
			this.pnlCallerInfoContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnlCallerInfoContent.BackColor = System.Drawing.Color.Transparent;
			this.pnlCallerInfoContent.Controls.Add(this.tableLayoutPanel2);
			this.pnlCallerInfoContent.Dock = System.Windows.Forms.DockStyle.None;
			this.pnlCallerInfoContent.Location = new System.Drawing.Point(3, 16);
			this.pnlCallerInfoContent.Name = "pnlCallerInfoContent";
			this.pnlCallerInfoContent.Size = new System.Drawing.Size(280, 174);
			this.pnlCallerInfoContent.TabIndex = 4;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel2.ColumnCount = 4;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 4F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 4F));
			this.tableLayoutPanel2.Controls.Add(this.lblCallExtension, 1, 2);
			this.tableLayoutPanel2.Controls.Add(this.lblContactName, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.pbCallStatus, 1, 5);
			this.tableLayoutPanel2.Controls.Add(this.lblCallStatus, 2, 5);
			this.tableLayoutPanel2.Controls.Add(this.lblCallID, 1, 4);
			this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel1, 1, 7);
			this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 1, 8);
			this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel5, 1, 9);
			this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel6, 1, 10);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 12;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(280, 174);
			this.tableLayoutPanel2.TabIndex = 4;
			// 
			// lblCallExtension
			// 
			this.lblCallExtension.AutoEllipsis = true;
			this.lblCallExtension.AutoSize = true;
			this.tableLayoutPanel2.SetColumnSpan(this.lblCallExtension, 2);
			this.lblCallExtension.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCallExtension.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCallExtension.Location = new System.Drawing.Point(7, 21);
			this.lblCallExtension.Name = "lblCallExtension";
			this.lblCallExtension.Padding = new System.Windows.Forms.Padding(1);
			this.tableLayoutPanel2.SetRowSpan(this.lblCallExtension, 2);
			this.lblCallExtension.Size = new System.Drawing.Size(266, 21);
			this.lblCallExtension.TabIndex = 1;
			// 
			// lblContactName
			// 
			this.lblContactName.AutoEllipsis = true;
			this.lblContactName.AutoSize = true;
			this.tableLayoutPanel2.SetColumnSpan(this.lblContactName, 2);
			this.lblContactName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblContactName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblContactName.Location = new System.Drawing.Point(7, 0);
			this.lblContactName.Name = "lblContactName";
			this.lblContactName.Padding = new System.Windows.Forms.Padding(1);
			this.tableLayoutPanel2.SetRowSpan(this.lblContactName, 2);
			this.lblContactName.Size = new System.Drawing.Size(266, 21);
			this.lblContactName.TabIndex = 0;
			this.lblContactName.UseMnemonic = false;
			// 
			// pbCallStatus
			// 
			this.pbCallStatus.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pbCallStatus.BackColor = System.Drawing.Color.Transparent;
			this.pbCallStatus.Location = new System.Drawing.Point(11, 56);
			this.pbCallStatus.Name = "pbCallStatus";
			this.pbCallStatus.Size = new System.Drawing.Size(26, 34);
			this.pbCallStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbCallStatus.TabIndex = 2;
			this.pbCallStatus.TabStop = false;
			// 
			// lblCallStatus
			// 
			this.lblCallStatus.AutoEllipsis = true;
			this.lblCallStatus.AutoSize = true;
			this.lblCallStatus.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCallStatus.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCallStatus.Location = new System.Drawing.Point(47, 52);
			this.lblCallStatus.Name = "lblCallStatus";
			this.lblCallStatus.Size = new System.Drawing.Size(226, 43);
			this.lblCallStatus.TabIndex = 4;
			this.lblCallStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCallID
			// 
			this.lblCallID.BackColor = System.Drawing.Color.Transparent;
			this.lblCallID.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblCallID.Location = new System.Drawing.Point(7, 42);
			this.lblCallID.MaximumSize = new System.Drawing.Size(1, 1);
			this.lblCallID.Name = "lblCallID";
			this.lblCallID.Size = new System.Drawing.Size(1, 1);
			this.lblCallID.TabIndex = 21;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel2.SetColumnSpan(this.tableLayoutPanel1, 2);
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.lblDirectIn, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.directIn, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(4, 100);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(272, 16);
			this.tableLayoutPanel1.TabIndex = 22;
			// 
			// lblDirectIn
			// 
			this.lblDirectIn.AutoEllipsis = true;
			this.lblDirectIn.AutoSize = true;
			this.lblDirectIn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDirectIn.Location = new System.Drawing.Point(63, 0);
			this.lblDirectIn.Name = "lblDirectIn";
			this.lblDirectIn.Padding = new System.Windows.Forms.Padding(1);
			this.lblDirectIn.Size = new System.Drawing.Size(206, 16);
			this.lblDirectIn.TabIndex = 14;
			this.lblDirectIn.UseMnemonic = false;
			// 
			// directIn
			// 
			this.directIn.AutoEllipsis = true;
			this.directIn.AutoSize = true;
			this.directIn.BackColor = System.Drawing.Color.Transparent;
			this.directIn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.directIn.Location = new System.Drawing.Point(3, 0);
			this.directIn.Name = "directIn";
			this.directIn.Padding = new System.Windows.Forms.Padding(1);
			this.directIn.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.directIn.Size = new System.Drawing.Size(54, 16);
			this.directIn.TabIndex = 11;
			this.directIn.Text = "Direct In :";
			this.directIn.UseMnemonic = false;
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.AutoSize = true;
			this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel4.ColumnCount = 2;
			this.tableLayoutPanel2.SetColumnSpan(this.tableLayoutPanel4, 2);
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel4.Controls.Add(this.outsideLine, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.lblCOLine, 1, 0);
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel4.Location = new System.Drawing.Point(4, 116);
			this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 1;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.Size = new System.Drawing.Size(272, 16);
			this.tableLayoutPanel4.TabIndex = 23;
			// 
			// outsideLine
			// 
			this.outsideLine.AutoEllipsis = true;
			this.outsideLine.AutoSize = true;
			this.outsideLine.Dock = System.Windows.Forms.DockStyle.Fill;
			this.outsideLine.Location = new System.Drawing.Point(3, 0);
			this.outsideLine.Name = "outsideLine";
			this.outsideLine.Padding = new System.Windows.Forms.Padding(1);
			this.outsideLine.Size = new System.Drawing.Size(75, 16);
			this.outsideLine.TabIndex = 20;
			this.outsideLine.Text = "Outside Line :";
			this.outsideLine.UseMnemonic = false;
			// 
			// lblCOLine
			// 
			this.lblCOLine.AutoEllipsis = true;
			this.lblCOLine.AutoSize = true;
			this.lblCOLine.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCOLine.Location = new System.Drawing.Point(84, 0);
			this.lblCOLine.Name = "lblCOLine";
			this.lblCOLine.Padding = new System.Windows.Forms.Padding(1);
			this.lblCOLine.Size = new System.Drawing.Size(185, 16);
			this.lblCOLine.TabIndex = 15;
			this.lblCOLine.UseMnemonic = false;
			// 
			// tableLayoutPanel5
			// 
			this.tableLayoutPanel5.AutoSize = true;
			this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel5.ColumnCount = 2;
			this.tableLayoutPanel2.SetColumnSpan(this.tableLayoutPanel5, 2);
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel5.Controls.Add(this.callFor, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this.lblCallFor, 1, 0);
			this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel5.Location = new System.Drawing.Point(4, 132);
			this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.RowCount = 1;
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel5.Size = new System.Drawing.Size(272, 16);
			this.tableLayoutPanel5.TabIndex = 24;
			// 
			// callFor
			// 
			this.callFor.AutoEllipsis = true;
			this.callFor.AutoSize = true;
			this.callFor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.callFor.Location = new System.Drawing.Point(3, 0);
			this.callFor.Name = "callFor";
			this.callFor.Padding = new System.Windows.Forms.Padding(1);
			this.callFor.Size = new System.Drawing.Size(51, 16);
			this.callFor.TabIndex = 16;
			this.callFor.Text = "Call For :";
			this.callFor.UseMnemonic = false;
			// 
			// lblCallFor
			// 
			this.lblCallFor.AutoEllipsis = true;
			this.lblCallFor.AutoSize = true;
			this.lblCallFor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCallFor.Location = new System.Drawing.Point(60, 0);
			this.lblCallFor.Name = "lblCallFor";
			this.lblCallFor.Padding = new System.Windows.Forms.Padding(1);
			this.lblCallFor.Size = new System.Drawing.Size(209, 16);
			this.lblCallFor.TabIndex = 16;
			this.lblCallFor.UseMnemonic = false;
			// 
			// tableLayoutPanel6
			// 
			this.tableLayoutPanel6.AutoSize = true;
			this.tableLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel6.ColumnCount = 2;
			this.tableLayoutPanel2.SetColumnSpan(this.tableLayoutPanel6, 2);
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel6.Controls.Add(this.lblCallDuration, 1, 0);
			this.tableLayoutPanel6.Controls.Add(this.duration, 0, 0);
			this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel6.Location = new System.Drawing.Point(4, 148);
			this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			this.tableLayoutPanel6.RowCount = 1;
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel6.Size = new System.Drawing.Size(272, 16);
			this.tableLayoutPanel6.TabIndex = 25;
			// 
			// lblCallDuration
			// 
			this.lblCallDuration.AutoSize = true;
			this.lblCallDuration.BackColor = System.Drawing.Color.Transparent;
			this.lblCallDuration.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCallDuration.Location = new System.Drawing.Point(64, 0);
			this.lblCallDuration.Name = "lblCallDuration";
			this.lblCallDuration.Padding = new System.Windows.Forms.Padding(1);
			this.lblCallDuration.Size = new System.Drawing.Size(205, 16);
			this.lblCallDuration.TabIndex = 17;
			this.lblCallDuration.UseMnemonic = false;
			this.lblCallDuration.Visible = false;
			// 
			// duration
			// 
			this.duration.AutoEllipsis = true;
			this.duration.AutoSize = true;
			this.duration.BackColor = System.Drawing.Color.Transparent;
			this.duration.Dock = System.Windows.Forms.DockStyle.Fill;
			this.duration.Location = new System.Drawing.Point(3, 0);
			this.duration.Name = "duration";
			this.duration.Padding = new System.Windows.Forms.Padding(1);
			this.duration.Size = new System.Drawing.Size(55, 16);
			this.duration.TabIndex = 13;
			this.duration.Text = "Duration :";
			this.duration.UseMnemonic = false;
			this.duration.Visible = false;
			// 
			// timerCallDuration
			// 
			this.timerCallDuration.Interval = 500;
			this.timerCallDuration.Tick += new System.EventHandler(this.timerCallDuration_tick);
			// 
			// timerStateDuration
			// 
			this.timerStateDuration.Interval = 500;
			// 
			// timerblinking
			// 
			this.timerblinking.Interval = 500;
			this.timerblinking.Tick += new System.EventHandler(this.timerBlinking_tick);
			// 
			// timerGetOutlook
			// 
			this.timerGetOutlook.Enabled = true;
			this.timerGetOutlook.Tick += new System.EventHandler(this.timerGetOutlook_Tick);
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.AutoSize = true;
			this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel3.ColumnCount = 2;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.Controls.Add(this.gbCallerInfo, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.tsOpCallControl, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.tsSmallIcon, 0, 2);
			// One column: Mono sizes auto-size columns without the controls spanning them, and an
			// auto-size group box from the bounds of a filling child, so the window would not fit.
			this.tableLayoutPanel3.Controls.Add(this.btnCompact, 0, 3);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 4;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.Size = new System.Drawing.Size(292, 766);
			this.tableLayoutPanel3.TabIndex = 0;
			// 
			// tsOpCallControl
			// 
			this.tsOpCallControl.BackColor = System.Drawing.Color.Transparent;
			this.tsOpCallControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.tsOpCallControl.ClickThrough = true;
			this.tableLayoutPanel3.SetColumnSpan(this.tsOpCallControl, 1);
			this.tsOpCallControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tsOpCallControl.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsOpCallControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsSetCallBack,
            this.tsWaitSendCallWaiting,
            this.tsLeaveMessageWaiting,
            this.tsCallByOverride,
            this.tsTransferCall,
            this.tsHoldCall,
            this.tsMakeConference,
            this.tsParkCallAuto,
            this.tsParkCallManual,
            this.tsTransferVM,
            this.tsRecordVM,
            this.tsSendDTMF,
            this.tsSendFlash,
            this.tsListenIn,
            this.tsOverride,
            this.tsTakeOver,
            this.tsStartChat,
            this.tsWriteMemo,
            this.tsSplitCall,
            this.tsOpenDoor,
            this.tsHangUp,
            this.tsRetrieveCall});
			this.tsOpCallControl.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.tsOpCallControl.Location = new System.Drawing.Point(0, 199);
			this.tsOpCallControl.Name = "tsOpCallControl";
			this.tsOpCallControl.Padding = new System.Windows.Forms.Padding(0, 5, 1, 0);
			// Mono's system renderer leaves the strip black.
			this.tsOpCallControl.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.tsOpCallControl.Size = new System.Drawing.Size(292, 865);
			this.tsOpCallControl.TabIndex = 8;
			this.tsOpCallControl.Text = "toolStrip1";
			// 
			// tsSetCallBack
			// 
			this.tsSetCallBack.AutoToolTip = false;
			this.tsSetCallBack.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsSetCallBack.Image = global::CA.Properties.Resources.imgCC_SetCallBack;
			this.tsSetCallBack.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsSetCallBack.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsSetCallBack.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsSetCallBack.Name = "tsSetCallBack";
			this.tsSetCallBack.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsSetCallBack.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.tsSetCallBack.Size = new System.Drawing.Size(290, 36);
			this.tsSetCallBack.Text = "Set call back";
			this.tsSetCallBack.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsSetCallBack.MouseEnter += new System.EventHandler(this.CallFunction_Activate);
			this.tsSetCallBack.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsWaitSendCallWaiting
			// 
			this.tsWaitSendCallWaiting.AutoToolTip = false;
			this.tsWaitSendCallWaiting.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsWaitSendCallWaiting.Image = global::CA.Properties.Resources.imgCC_SendWaitTone;
			this.tsWaitSendCallWaiting.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsWaitSendCallWaiting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsWaitSendCallWaiting.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsWaitSendCallWaiting.Name = "tsWaitSendCallWaiting";
			this.tsWaitSendCallWaiting.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsWaitSendCallWaiting.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.tsWaitSendCallWaiting.Size = new System.Drawing.Size(290, 36);
			this.tsWaitSendCallWaiting.Text = "Wait and send call waiting";
			this.tsWaitSendCallWaiting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsWaitSendCallWaiting.MouseEnter += new System.EventHandler(this.CallFunction_Activate);
			this.tsWaitSendCallWaiting.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsLeaveMessageWaiting
			// 
			this.tsLeaveMessageWaiting.AutoToolTip = false;
			this.tsLeaveMessageWaiting.BackColor = System.Drawing.Color.Transparent;
			this.tsLeaveMessageWaiting.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsLeaveMessageWaiting.Image = global::CA.Properties.Resources.imgCC_LeaveMsgWaiting;
			this.tsLeaveMessageWaiting.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsLeaveMessageWaiting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsLeaveMessageWaiting.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.tsLeaveMessageWaiting.Name = "tsLeaveMessageWaiting";
			this.tsLeaveMessageWaiting.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsLeaveMessageWaiting.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.tsLeaveMessageWaiting.Size = new System.Drawing.Size(290, 36);
			this.tsLeaveMessageWaiting.Text = "Leave message waiting";
			this.tsLeaveMessageWaiting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsLeaveMessageWaiting.MouseEnter += new System.EventHandler(this.CallFunction_Activate);
			this.tsLeaveMessageWaiting.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsCallByOverride
			// 
			this.tsCallByOverride.AutoToolTip = false;
			this.tsCallByOverride.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsCallByOverride.Image = global::CA.Properties.Resources.imgCC_CallByOverride;
			this.tsCallByOverride.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsCallByOverride.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsCallByOverride.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsCallByOverride.Name = "tsCallByOverride";
			this.tsCallByOverride.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsCallByOverride.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.tsCallByOverride.Size = new System.Drawing.Size(290, 36);
			this.tsCallByOverride.Text = "Call by Override";
			this.tsCallByOverride.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsCallByOverride.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
			this.tsCallByOverride.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsTransferCall
			// 
			this.tsTransferCall.AutoToolTip = false;
			this.tsTransferCall.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsTransferCall.Image = global::CA.Properties.Resources.imgCC_TransferCall;
			this.tsTransferCall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsTransferCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsTransferCall.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.tsTransferCall.Name = "tsTransferCall";
			this.tsTransferCall.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsTransferCall.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.tsTransferCall.Size = new System.Drawing.Size(290, 36);
			this.tsTransferCall.Text = "Transfer the call";
			this.tsTransferCall.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsTransferCall.MouseEnter += new System.EventHandler(this.CallFunction_Activate);
			this.tsTransferCall.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsHoldCall
			// 
			this.tsHoldCall.AutoToolTip = false;
			this.tsHoldCall.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsHoldCall.Image = global::CA.Properties.Resources.imgCC_HoldCall;
			this.tsHoldCall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsHoldCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsHoldCall.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsHoldCall.Name = "tsHoldCall";
			this.tsHoldCall.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsHoldCall.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.tsHoldCall.Size = new System.Drawing.Size(290, 36);
			this.tsHoldCall.Text = "Put the call on hold";
			this.tsHoldCall.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsHoldCall.MouseEnter += new System.EventHandler(this.CallFunction_Activate);
			this.tsHoldCall.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsMakeConference
			// 
			this.tsMakeConference.AutoToolTip = false;
			this.tsMakeConference.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsMakeConference.Image = global::CA.Properties.Resources.imgCC_MakeConference;
			this.tsMakeConference.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsMakeConference.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsMakeConference.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsMakeConference.Name = "tsMakeConference";
			this.tsMakeConference.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsMakeConference.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.tsMakeConference.Size = new System.Drawing.Size(290, 36);
			this.tsMakeConference.Text = "Make a conference";
			this.tsMakeConference.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsMakeConference.MouseEnter += new System.EventHandler(this.CallFunction_Activate);
			this.tsMakeConference.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsParkCallAuto
			// 
			this.tsParkCallAuto.AutoToolTip = false;
			this.tsParkCallAuto.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsParkCallAuto.Image = global::CA.Properties.Resources.imgCC_AutoPark;
			this.tsParkCallAuto.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsParkCallAuto.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsParkCallAuto.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsParkCallAuto.Name = "tsParkCallAuto";
			this.tsParkCallAuto.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsParkCallAuto.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.tsParkCallAuto.Size = new System.Drawing.Size(290, 36);
			this.tsParkCallAuto.Text = "Park the call (Automatic)";
			this.tsParkCallAuto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsParkCallAuto.MouseEnter += new System.EventHandler(this.CallFunction_Activate);
			this.tsParkCallAuto.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsParkCallManual
			// 
			this.tsParkCallManual.AutoToolTip = false;
			this.tsParkCallManual.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsParkCallManual.Image = global::CA.Properties.Resources.imgCC_ManualPark;
			this.tsParkCallManual.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsParkCallManual.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsParkCallManual.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsParkCallManual.Name = "tsParkCallManual";
			this.tsParkCallManual.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsParkCallManual.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.tsParkCallManual.Size = new System.Drawing.Size(290, 36);
			this.tsParkCallManual.Text = "Park the call (Manual)";
			this.tsParkCallManual.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsParkCallManual.MouseEnter += new System.EventHandler(this.CallFunction_Activate);
			this.tsParkCallManual.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsTransferVM
			// 
			this.tsTransferVM.AutoToolTip = false;
			this.tsTransferVM.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsTransferVM.Image = global::CA.Properties.Resources.imgCC_VMTransfer;
			this.tsTransferVM.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsTransferVM.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsTransferVM.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsTransferVM.Name = "tsTransferVM";
			this.tsTransferVM.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsTransferVM.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.tsTransferVM.Size = new System.Drawing.Size(290, 36);
			this.tsTransferVM.Text = "Transfer to VM";
			this.tsTransferVM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsTransferVM.MouseEnter += new System.EventHandler(this.CallFunction_Activate);
			this.tsTransferVM.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsRecordVM
			// 
			this.tsRecordVM.AutoToolTip = false;
			this.tsRecordVM.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsRecordVM.Image = global::CA.Properties.Resources.imgCC_StartRecording;
			this.tsRecordVM.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsRecordVM.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsRecordVM.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsRecordVM.Name = "tsRecordVM";
			this.tsRecordVM.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsRecordVM.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.tsRecordVM.Size = new System.Drawing.Size(290, 36);
			this.tsRecordVM.Text = "Record to VM";
			this.tsRecordVM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsRecordVM.MouseEnter += new System.EventHandler(this.CallFunction_Activate);
			this.tsRecordVM.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsSendDTMF
			// 
			this.tsSendDTMF.AutoToolTip = false;
			this.tsSendDTMF.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsSendDTMF.Image = global::CA.Properties.Resources.imgCC_SendDTMF;
			this.tsSendDTMF.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsSendDTMF.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsSendDTMF.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsSendDTMF.Name = "tsSendDTMF";
			this.tsSendDTMF.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsSendDTMF.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.tsSendDTMF.Size = new System.Drawing.Size(290, 36);
			this.tsSendDTMF.Text = "Send DTMF";
			this.tsSendDTMF.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsSendDTMF.MouseEnter += new System.EventHandler(this.CallFunction_Activate);
			this.tsSendDTMF.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsSendFlash
			// 
			this.tsSendFlash.AutoToolTip = false;
			this.tsSendFlash.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsSendFlash.Image = global::CA.Properties.Resources.imgCC_SendFlash;
			this.tsSendFlash.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsSendFlash.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsSendFlash.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsSendFlash.Name = "tsSendFlash";
			this.tsSendFlash.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsSendFlash.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.tsSendFlash.Size = new System.Drawing.Size(290, 36);
			this.tsSendFlash.Text = "Send Flash (EFA)";
			this.tsSendFlash.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsSendFlash.MouseEnter += new System.EventHandler(this.CallFunction_Activate);
			this.tsSendFlash.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsListenIn
			// 
			this.tsListenIn.AutoToolTip = false;
			this.tsListenIn.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.tsListenIn.Image = global::CA.Properties.Resources.imgCC_ListenIn;
			this.tsListenIn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsListenIn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsListenIn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsListenIn.Name = "tsListenIn";
			this.tsListenIn.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsListenIn.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.tsListenIn.Size = new System.Drawing.Size(290, 36);
			this.tsListenIn.Text = "Listen in";
			this.tsListenIn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsListenIn.MouseEnter += new System.EventHandler(this.CallFunction_Activate);
			this.tsListenIn.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsOverride
			// 
			this.tsOverride.AutoToolTip = false;
			this.tsOverride.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.tsOverride.Image = global::CA.Properties.Resources.imgCC_Override;
			this.tsOverride.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsOverride.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsOverride.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsOverride.Name = "tsOverride";
			this.tsOverride.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsOverride.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.tsOverride.Size = new System.Drawing.Size(290, 36);
			this.tsOverride.Text = "Override (Conference)";
			this.tsOverride.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsOverride.MouseEnter += new System.EventHandler(this.CallFunction_Activate);
			this.tsOverride.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsTakeOver
			// 
			this.tsTakeOver.AutoToolTip = false;
			this.tsTakeOver.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.tsTakeOver.Image = global::CA.Properties.Resources.imgCC_TakeOver;
			this.tsTakeOver.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsTakeOver.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsTakeOver.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsTakeOver.Name = "tsTakeOver";
			this.tsTakeOver.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsTakeOver.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.tsTakeOver.Size = new System.Drawing.Size(290, 36);
			this.tsTakeOver.Text = "Take over";
			this.tsTakeOver.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsTakeOver.MouseEnter += new System.EventHandler(this.CallFunction_Activate);
			this.tsTakeOver.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsStartChat
			// 
			this.tsStartChat.AutoToolTip = false;
			this.tsStartChat.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsStartChat.Image = global::CA.Properties.Resources.imgCC_StartChat;
			this.tsStartChat.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsStartChat.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsStartChat.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsStartChat.Name = "tsStartChat";
			this.tsStartChat.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsStartChat.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.tsStartChat.Size = new System.Drawing.Size(290, 36);
			this.tsStartChat.Text = "Start chat";
			this.tsStartChat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsStartChat.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsWriteMemo
			// 
			this.tsWriteMemo.AutoToolTip = false;
			this.tsWriteMemo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsWriteMemo.Image = global::CA.Properties.Resources.imgCC_WriteMemo;
			this.tsWriteMemo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsWriteMemo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsWriteMemo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsWriteMemo.Name = "tsWriteMemo";
			this.tsWriteMemo.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsWriteMemo.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.tsWriteMemo.Size = new System.Drawing.Size(290, 36);
			this.tsWriteMemo.Text = "Write memo";
			this.tsWriteMemo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsWriteMemo.MouseEnter += new System.EventHandler(this.CallFunction_Activate);
			this.tsWriteMemo.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsSplitCall
			// 
			this.tsSplitCall.AutoToolTip = false;
			this.tsSplitCall.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsSplitCall.Image = global::CA.Properties.Resources.imgCC_SplitCall;
			this.tsSplitCall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsSplitCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsSplitCall.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsSplitCall.Name = "tsSplitCall";
			this.tsSplitCall.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsSplitCall.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.tsSplitCall.Size = new System.Drawing.Size(290, 36);
			this.tsSplitCall.Text = "Split the call";
			this.tsSplitCall.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsSplitCall.MouseEnter += new System.EventHandler(this.CallFunction_Activate);
			this.tsSplitCall.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsOpenDoor
			// 
			this.tsOpenDoor.AutoToolTip = false;
			this.tsOpenDoor.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.tsOpenDoor.Image = global::CA.Properties.Resources.img_doorOpen;
			this.tsOpenDoor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsOpenDoor.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsOpenDoor.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsOpenDoor.Name = "tsOpenDoor";
			this.tsOpenDoor.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsOpenDoor.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.tsOpenDoor.Size = new System.Drawing.Size(290, 36);
			this.tsOpenDoor.MouseEnter += new System.EventHandler(this.CallFunction_Activate);
			this.tsOpenDoor.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsHangUp
			// 
			this.tsHangUp.AutoToolTip = false;
			this.tsHangUp.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsHangUp.Image = global::CA.Properties.Resources.imgCC_HangUp;
			this.tsHangUp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsHangUp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsHangUp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsHangUp.Name = "tsHangUp";
			this.tsHangUp.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsHangUp.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.tsHangUp.Size = new System.Drawing.Size(290, 36);
			this.tsHangUp.Text = "Hang Up";
			this.tsHangUp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsHangUp.MouseEnter += new System.EventHandler(this.CallFunction_Activate);
			this.tsHangUp.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsRetrieveCall
			// 
			this.tsRetrieveCall.AutoToolTip = false;
			this.tsRetrieveCall.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsRetrieveCall.Image = global::CA.Properties.Resources.imgCC_RetrieveCall;
			this.tsRetrieveCall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsRetrieveCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsRetrieveCall.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsRetrieveCall.Name = "tsRetrieveCall";
			this.tsRetrieveCall.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsRetrieveCall.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.tsRetrieveCall.Size = new System.Drawing.Size(290, 36);
			this.tsRetrieveCall.Text = "Retrieve the Call";
			this.tsRetrieveCall.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsRetrieveCall.MouseEnter += new System.EventHandler(this.CallFunction_Activate);
			this.tsRetrieveCall.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsSmallIcon
			// 
			this.tsSmallIcon.AllowItemReorder = true;
			this.tsSmallIcon.BackColor = System.Drawing.Color.Transparent;
			this.tsSmallIcon.ClickThrough = true;
			this.tableLayoutPanel3.SetColumnSpan(this.tsSmallIcon, 2);
			this.tsSmallIcon.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tsSmallIcon.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsSmallIcon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsb_SetCallBack,
            this.tsb_callwaiting,
            this.tsb_leaveMessageWaiting,
            this.tsb_callbyOverride,
            this.tsb_transferCall,
            this.tsb_holdCall,
            this.tsb_makeConference,
            this.tsb_autoParkCall,
            this.tsb_manualParkCall,
            this.tsb_transferVM,
            this.tsb_recordVM,
            this.tsb_SendDTMF,
            this.tsb_sendFlash,
            this.tsb_listenIn,
            this.tsb_conferenceOverride,
            this.tsb_takeOver,
            this.tsb_startChat,
            this.tsb_writeMemo,
            this.tsb_splitCall,
            this.tsb_openDoor,
            this.tsb_hangup,
            this.tsb_retrieveCall});
			this.tsSmallIcon.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.tsSmallIcon.Location = new System.Drawing.Point(0, 1064);
			this.tsSmallIcon.MaximumSize = new System.Drawing.Size(195, 122);
			this.tsSmallIcon.Name = "tsSmallIcon";
			this.tsSmallIcon.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.tsSmallIcon.Size = new System.Drawing.Size(195, 122);
			this.tsSmallIcon.TabIndex = 10;
			this.tsSmallIcon.Text = "toolStrip1";
			// 
			// tsb_SetCallBack
			// 
			this.tsb_SetCallBack.AutoToolTip = false;
			this.tsb_SetCallBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_SetCallBack.Image = global::CA.Properties.Resources.S_imgCC_SetCallBack;
			this.tsb_SetCallBack.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsb_SetCallBack.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_SetCallBack.Name = "tsb_SetCallBack";
			this.tsb_SetCallBack.Size = new System.Drawing.Size(32, 32);
			this.tsb_SetCallBack.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.tsb_SetCallBack.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
			this.tsb_SetCallBack.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsb_callwaiting
			// 
			this.tsb_callwaiting.AutoToolTip = false;
			this.tsb_callwaiting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_callwaiting.Image = global::CA.Properties.Resources.S_imgCC_SendWaitTone;
			this.tsb_callwaiting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsb_callwaiting.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_callwaiting.Name = "tsb_callwaiting";
			this.tsb_callwaiting.Size = new System.Drawing.Size(32, 32);
			this.tsb_callwaiting.Text = "toolStripButton2";
			this.tsb_callwaiting.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
			this.tsb_callwaiting.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsb_leaveMessageWaiting
			// 
			this.tsb_leaveMessageWaiting.AutoToolTip = false;
			this.tsb_leaveMessageWaiting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_leaveMessageWaiting.Image = global::CA.Properties.Resources.S_imgCC_LeaveMsgWaiting;
			this.tsb_leaveMessageWaiting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsb_leaveMessageWaiting.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_leaveMessageWaiting.Name = "tsb_leaveMessageWaiting";
			this.tsb_leaveMessageWaiting.Size = new System.Drawing.Size(32, 32);
			this.tsb_leaveMessageWaiting.Text = "toolStripButton1";
			this.tsb_leaveMessageWaiting.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
			this.tsb_leaveMessageWaiting.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsb_callbyOverride
			// 
			this.tsb_callbyOverride.AutoToolTip = false;
			this.tsb_callbyOverride.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_callbyOverride.Image = global::CA.Properties.Resources.S_imgCC_CallByOverride;
			this.tsb_callbyOverride.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsb_callbyOverride.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_callbyOverride.Name = "tsb_callbyOverride";
			this.tsb_callbyOverride.Size = new System.Drawing.Size(32, 32);
			this.tsb_callbyOverride.Text = "toolStripButton1";
			this.tsb_callbyOverride.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
			this.tsb_callbyOverride.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsb_transferCall
			// 
			this.tsb_transferCall.AutoToolTip = false;
			this.tsb_transferCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_transferCall.Image = global::CA.Properties.Resources.S_imgCC_TransferCall;
			this.tsb_transferCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsb_transferCall.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_transferCall.Name = "tsb_transferCall";
			this.tsb_transferCall.Size = new System.Drawing.Size(32, 32);
			this.tsb_transferCall.Text = "toolStripButton1";
			this.tsb_transferCall.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
			this.tsb_transferCall.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsb_holdCall
			// 
			this.tsb_holdCall.AutoToolTip = false;
			this.tsb_holdCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_holdCall.Image = global::CA.Properties.Resources.S_imgCC_HoldCall;
			this.tsb_holdCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsb_holdCall.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_holdCall.Name = "tsb_holdCall";
			this.tsb_holdCall.Size = new System.Drawing.Size(32, 32);
			this.tsb_holdCall.Text = "toolStripButton1";
			this.tsb_holdCall.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
			this.tsb_holdCall.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsb_makeConference
			// 
			this.tsb_makeConference.AutoToolTip = false;
			this.tsb_makeConference.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_makeConference.Image = global::CA.Properties.Resources.S_imgCC_MakeConference;
			this.tsb_makeConference.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsb_makeConference.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_makeConference.Name = "tsb_makeConference";
			this.tsb_makeConference.Size = new System.Drawing.Size(32, 32);
			this.tsb_makeConference.Text = "toolStripButton1";
			this.tsb_makeConference.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
			this.tsb_makeConference.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsb_autoParkCall
			// 
			this.tsb_autoParkCall.AutoToolTip = false;
			this.tsb_autoParkCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_autoParkCall.Image = global::CA.Properties.Resources.S_imgCC_AutoPark;
			this.tsb_autoParkCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsb_autoParkCall.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_autoParkCall.Name = "tsb_autoParkCall";
			this.tsb_autoParkCall.Size = new System.Drawing.Size(32, 32);
			this.tsb_autoParkCall.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
			this.tsb_autoParkCall.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsb_manualParkCall
			// 
			this.tsb_manualParkCall.AutoToolTip = false;
			this.tsb_manualParkCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_manualParkCall.Image = global::CA.Properties.Resources.S_imgCC_ManualPark;
			this.tsb_manualParkCall.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.tsb_manualParkCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsb_manualParkCall.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_manualParkCall.Name = "tsb_manualParkCall";
			this.tsb_manualParkCall.Size = new System.Drawing.Size(32, 32);
			this.tsb_manualParkCall.Text = "toolStripButton1";
			this.tsb_manualParkCall.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
			this.tsb_manualParkCall.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsb_transferVM
			// 
			this.tsb_transferVM.AutoToolTip = false;
			this.tsb_transferVM.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_transferVM.Image = global::CA.Properties.Resources.S_imgCC_VMTransfer;
			this.tsb_transferVM.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsb_transferVM.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_transferVM.Name = "tsb_transferVM";
			this.tsb_transferVM.Size = new System.Drawing.Size(32, 32);
			this.tsb_transferVM.Text = "toolStripButton1";
			this.tsb_transferVM.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
			this.tsb_transferVM.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsb_recordVM
			// 
			this.tsb_recordVM.AutoToolTip = false;
			this.tsb_recordVM.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_recordVM.Image = global::CA.Properties.Resources.S_imgCC_StartRecording;
			this.tsb_recordVM.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsb_recordVM.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_recordVM.Name = "tsb_recordVM";
			this.tsb_recordVM.Size = new System.Drawing.Size(32, 32);
			this.tsb_recordVM.Text = "toolStripButton1";
			this.tsb_recordVM.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
			this.tsb_recordVM.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsb_SendDTMF
			// 
			this.tsb_SendDTMF.AutoToolTip = false;
			this.tsb_SendDTMF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_SendDTMF.Image = global::CA.Properties.Resources.S_imgCC_SendDTMF;
			this.tsb_SendDTMF.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsb_SendDTMF.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_SendDTMF.Name = "tsb_SendDTMF";
			this.tsb_SendDTMF.Size = new System.Drawing.Size(32, 32);
			this.tsb_SendDTMF.Text = "toolStripButton1";
			this.tsb_SendDTMF.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
			this.tsb_SendDTMF.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsb_sendFlash
			// 
			this.tsb_sendFlash.AutoToolTip = false;
			this.tsb_sendFlash.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_sendFlash.Image = global::CA.Properties.Resources.S_imgCC_SendFlash;
			this.tsb_sendFlash.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsb_sendFlash.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_sendFlash.Name = "tsb_sendFlash";
			this.tsb_sendFlash.Size = new System.Drawing.Size(32, 32);
			this.tsb_sendFlash.Text = "toolStripButton1";
			this.tsb_sendFlash.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
			this.tsb_sendFlash.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsb_listenIn
			// 
			this.tsb_listenIn.AutoToolTip = false;
			this.tsb_listenIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_listenIn.Image = global::CA.Properties.Resources.S_imgCC_ListenIn;
			this.tsb_listenIn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsb_listenIn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_listenIn.Name = "tsb_listenIn";
			this.tsb_listenIn.Size = new System.Drawing.Size(32, 32);
			this.tsb_listenIn.Text = "toolStripButton1";
			this.tsb_listenIn.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
			this.tsb_listenIn.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsb_conferenceOverride
			// 
			this.tsb_conferenceOverride.AutoToolTip = false;
			this.tsb_conferenceOverride.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_conferenceOverride.Image = global::CA.Properties.Resources.S_imgCC_Override;
			this.tsb_conferenceOverride.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsb_conferenceOverride.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_conferenceOverride.Name = "tsb_conferenceOverride";
			this.tsb_conferenceOverride.Size = new System.Drawing.Size(32, 32);
			this.tsb_conferenceOverride.Text = "toolStripButton1";
			this.tsb_conferenceOverride.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
			this.tsb_conferenceOverride.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsb_takeOver
			// 
			this.tsb_takeOver.AutoToolTip = false;
			this.tsb_takeOver.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_takeOver.Image = global::CA.Properties.Resources.S_imgCC_TakeOver;
			this.tsb_takeOver.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsb_takeOver.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_takeOver.Name = "tsb_takeOver";
			this.tsb_takeOver.Size = new System.Drawing.Size(32, 32);
			this.tsb_takeOver.Text = "toolStripButton1";
			this.tsb_takeOver.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
			this.tsb_takeOver.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsb_startChat
			// 
			this.tsb_startChat.AutoToolTip = false;
			this.tsb_startChat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_startChat.Image = global::CA.Properties.Resources.S_imgCC_StartChat;
			this.tsb_startChat.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsb_startChat.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_startChat.Name = "tsb_startChat";
			this.tsb_startChat.Size = new System.Drawing.Size(32, 32);
			this.tsb_startChat.Text = "toolStripButton1";
			this.tsb_startChat.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
			this.tsb_startChat.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsb_writeMemo
			// 
			this.tsb_writeMemo.AutoToolTip = false;
			this.tsb_writeMemo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_writeMemo.Image = global::CA.Properties.Resources.S_imgCC_WriteMemo;
			this.tsb_writeMemo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsb_writeMemo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_writeMemo.Name = "tsb_writeMemo";
			this.tsb_writeMemo.Size = new System.Drawing.Size(32, 32);
			this.tsb_writeMemo.Text = "toolStripButton1";
			this.tsb_writeMemo.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
			this.tsb_writeMemo.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsb_splitCall
			// 
			this.tsb_splitCall.AutoToolTip = false;
			this.tsb_splitCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_splitCall.Image = global::CA.Properties.Resources.S_imgCC_SplitCall;
			this.tsb_splitCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsb_splitCall.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_splitCall.Name = "tsb_splitCall";
			this.tsb_splitCall.Size = new System.Drawing.Size(32, 32);
			this.tsb_splitCall.Text = "toolStripButton1";
			this.tsb_splitCall.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
			this.tsb_splitCall.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsb_openDoor
			// 
			this.tsb_openDoor.AutoToolTip = false;
			this.tsb_openDoor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_openDoor.Image = global::CA.Properties.Resources.S_imgCC_doorPhone;
			this.tsb_openDoor.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsb_openDoor.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_openDoor.Name = "tsb_openDoor";
			this.tsb_openDoor.Size = new System.Drawing.Size(32, 32);
			this.tsb_openDoor.Text = "toolStripButton1";
			this.tsb_openDoor.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
			this.tsb_openDoor.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsb_hangup
			// 
			this.tsb_hangup.AutoToolTip = false;
			this.tsb_hangup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_hangup.Image = global::CA.Properties.Resources.S_imgCC_HangUp;
			this.tsb_hangup.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsb_hangup.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_hangup.Name = "tsb_hangup";
			this.tsb_hangup.Size = new System.Drawing.Size(32, 32);
			this.tsb_hangup.Text = "toolStripButton1";
			this.tsb_hangup.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
			this.tsb_hangup.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// tsb_retrieveCall
			// 
			this.tsb_retrieveCall.AutoToolTip = false;
			this.tsb_retrieveCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_retrieveCall.Image = global::CA.Properties.Resources.S_imgCC_RetrieveCall;
			this.tsb_retrieveCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsb_retrieveCall.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_retrieveCall.Name = "tsb_retrieveCall";
			this.tsb_retrieveCall.Size = new System.Drawing.Size(32, 32);
			this.tsb_retrieveCall.Text = "toolStripButton1";
			this.tsb_retrieveCall.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
			this.tsb_retrieveCall.Click += new System.EventHandler(this.CallFunction_Click);
			// 
			// btnCompact
			// 
			this.btnCompact.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCompact.Image = global::CA.Properties.Resources.compact2a_hide;
			this.btnCompact.Location = new System.Drawing.Point(259, 1189);
			this.btnCompact.MaximumSize = new System.Drawing.Size(30, 20);
			this.btnCompact.MinimumSize = new System.Drawing.Size(30, 20);
			this.btnCompact.Name = "btnCompact";
			this.btnCompact.Size = new System.Drawing.Size(30, 20);
			this.btnCompact.TabIndex = 7;
			this.btnCompact.UseVisualStyleBackColor = true;
			this.btnCompact.Click += new System.EventHandler(this.btnCompact_Click);
			// 
			// ttips_button
			// 
			this.ttips_button.AutoPopDelay = 3000;
			this.ttips_button.InitialDelay = 1000;
			this.ttips_button.ReshowDelay = 500;
			this.ttips_button.ShowAlways = true;
			// 
			// CCallControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size(298, 772);
			this.ControlBox = false;
			this.Controls.Add(this.tableLayoutPanel3);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(20, 20);
			this.Name = "CCallControl";
			this.Padding = new System.Windows.Forms.Padding(3);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Deactivate += new System.EventHandler(this.CCallControl_Deactivate);
			this.Activated += new System.EventHandler(this.CCallControl_Activated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CCallControl_FormClosed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CCallControl_FormClosing);
			this.LocationChanged += new System.EventHandler(this.CCallControl_LocationChanged);
			this.gbCallerInfo.ResumeLayout(false);
			this.gbCallerInfo.PerformLayout();
			this.pnlCallerInfoContent.ResumeLayout(false);
			this.pnlCallerInfoContent.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbCallStatus)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel6.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.tsOpCallControl.ResumeLayout(false);
			this.tsOpCallControl.PerformLayout();
			this.tsSmallIcon.ResumeLayout(false);
			this.tsSmallIcon.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
	#endregion
}
