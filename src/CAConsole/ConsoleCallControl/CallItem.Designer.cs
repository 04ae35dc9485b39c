namespace CA.CAConsole.ConsoleCallControl
{
    partial class CallItem
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblDuration2Text = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblDurationText = new System.Windows.Forms.Label();
            this.lblNumber = new System.Windows.Forms.Label();
            this.lblCallFor = new System.Windows.Forms.Label();
            this.lblDuration = new System.Windows.Forms.Label();
            this.lblCallForText = new System.Windows.Forms.Label();
            this.lblDirectIn = new System.Windows.Forms.Label();
            this.lblOutsideLine = new System.Windows.Forms.Label();
            this.lblCallFor2 = new System.Windows.Forms.Label();
            this.lblDuration2 = new System.Windows.Forms.Label();
            this.lblDirectInText = new System.Windows.Forms.Label();
            this.lblOutsideLineText = new System.Windows.Forms.Label();
            this.lblCallFor2Text = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.pbCallImage = new System.Windows.Forms.PictureBox();
            this.tsButton = new Components.CToolStrip.CToolStripEx(this.components);
            this.tsAnswerCall = new System.Windows.Forms.ToolStripButton();
            this.tsIncomingStartChat = new System.Windows.Forms.ToolStripButton();
            this.tsRedirect = new System.Windows.Forms.ToolStripButton();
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
            this.tsStartChat = new System.Windows.Forms.ToolStripButton();
            this.tsTakeOver = new System.Windows.Forms.ToolStripButton();
            this.tsWriteMemo = new System.Windows.Forms.ToolStripButton();
            this.tsSplitCall = new System.Windows.Forms.ToolStripButton();
            this.tsOpenDoor = new System.Windows.Forms.ToolStripButton();
            this.tsHangUp = new System.Windows.Forms.ToolStripButton();
            this.tsRetrieveCall = new System.Windows.Forms.ToolStripButton();
            this.timerDuration = new System.Windows.Forms.Timer(this.components);
            this.timerBlinking = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCallImage)).BeginInit();
            this.tsButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDuration2Text
            // 
            this.lblDuration2Text.AutoSize = true;
            this.lblDuration2Text.BackColor = System.Drawing.Color.Transparent;
            this.lblDuration2Text.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDuration2Text.Location = new System.Drawing.Point(364, 49);
            this.lblDuration2Text.MaximumSize = new System.Drawing.Size(0, 16);
            this.lblDuration2Text.Name = "lblDuration2Text";
            this.lblDuration2Text.Size = new System.Drawing.Size(133, 14);
            this.lblDuration2Text.TabIndex = 0;
            this.lblDuration2Text.Text = "00:00:00";
            this.lblDuration2Text.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseMove);
            this.lblDuration2Text.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDown);
            this.lblDuration2Text.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseUp);
            // 
            // lblName
            // 
            this.lblName.AutoEllipsis = true;
            this.lblName.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.lblName, 2);
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(41, 3);
            this.lblName.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblName.MaximumSize = new System.Drawing.Size(222, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(222, 16);
            this.lblName.TabIndex = 1;
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblName.UseMnemonic = false;
            this.lblName.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseMove);
            this.lblName.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDoubleClick);
            this.lblName.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseClick);
            this.lblName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDown);
            this.lblName.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseUp);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.01961F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.98039F));
            this.tableLayoutPanel1.Controls.Add(this.lblDuration2Text, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblDurationText, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblNumber, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblCallFor, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblDuration, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblCallForText, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblDirectIn, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblOutsideLine, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblCallFor2, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblDuration2, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblDirectInText, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblOutsideLineText, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblCallFor2Text, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tsButton, 1, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(500, 223);
            this.tableLayoutPanel1.TabIndex = 5;
            this.tableLayoutPanel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseMove);
            this.tableLayoutPanel1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDoubleClick);
            this.tableLayoutPanel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseClick);
            this.tableLayoutPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDown);
            this.tableLayoutPanel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseUp);
            // 
            // lblDurationText
            // 
            this.lblDurationText.AutoSize = true;
            this.lblDurationText.BackColor = System.Drawing.Color.Transparent;
            this.lblDurationText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDurationText.Location = new System.Drawing.Point(364, 19);
            this.lblDurationText.MaximumSize = new System.Drawing.Size(0, 16);
            this.lblDurationText.Name = "lblDurationText";
            this.lblDurationText.Size = new System.Drawing.Size(133, 14);
            this.lblDurationText.TabIndex = 4;
            this.lblDurationText.Text = "00:00:00";
            this.lblDurationText.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseMove);
            this.lblDurationText.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDoubleClick);
            this.lblDurationText.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseClick);
            this.lblDurationText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDown);
            this.lblDurationText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseUp);
            // 
            // lblNumber
            // 
            this.lblNumber.AutoEllipsis = true;
            this.lblNumber.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.lblNumber, 2);
            this.lblNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNumber.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumber.Location = new System.Drawing.Point(41, 19);
            this.lblNumber.MaximumSize = new System.Drawing.Size(222, 0);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(222, 14);
            this.lblNumber.TabIndex = 2;
            this.lblNumber.Text = "0123456789";
            this.lblNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNumber.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseMove);
            this.lblNumber.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDoubleClick);
            this.lblNumber.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseClick);
            this.lblNumber.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDown);
            this.lblNumber.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseUp);
            // 
            // lblCallFor
            // 
            this.lblCallFor.AutoSize = true;
            this.lblCallFor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCallFor.Location = new System.Drawing.Point(269, 3);
            this.lblCallFor.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblCallFor.Name = "lblCallFor";
            this.lblCallFor.Size = new System.Drawing.Size(89, 16);
            this.lblCallFor.TabIndex = 3;
            this.lblCallFor.Text = "Call For:";
            this.lblCallFor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCallFor.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseMove);
            this.lblCallFor.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDoubleClick);
            this.lblCallFor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseClick);
            this.lblCallFor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDown);
            this.lblCallFor.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseUp);
            // 
            // lblDuration
            // 
            this.lblDuration.AutoSize = true;
            this.lblDuration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDuration.Location = new System.Drawing.Point(269, 19);
            this.lblDuration.MaximumSize = new System.Drawing.Size(0, 16);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new System.Drawing.Size(89, 14);
            this.lblDuration.TabIndex = 4;
            this.lblDuration.Text = "Duration:";
            this.lblDuration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDuration.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseMove);
            this.lblDuration.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDoubleClick);
            this.lblDuration.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseClick);
            this.lblDuration.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDown);
            this.lblDuration.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseUp);
            // 
            // lblCallForText
            // 
            this.lblCallForText.AutoEllipsis = true;
            this.lblCallForText.AutoSize = true;
            this.lblCallForText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCallForText.Location = new System.Drawing.Point(364, 3);
            this.lblCallForText.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblCallForText.MaximumSize = new System.Drawing.Size(0, 14);
            this.lblCallForText.Name = "lblCallForText";
            this.lblCallForText.Size = new System.Drawing.Size(133, 14);
            this.lblCallForText.TabIndex = 5;
            this.lblCallForText.Text = "Name2";
            this.lblCallForText.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lblCallForText.UseMnemonic = false;
            this.lblCallForText.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseMove);
            this.lblCallForText.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDoubleClick);
            this.lblCallForText.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseClick);
            this.lblCallForText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDown);
            this.lblCallForText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseUp);
            // 
            // lblDirectIn
            // 
            this.lblDirectIn.AutoSize = true;
            this.lblDirectIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDirectIn.Location = new System.Drawing.Point(41, 35);
            this.lblDirectIn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.lblDirectIn.Name = "lblDirectIn";
            this.lblDirectIn.Size = new System.Drawing.Size(89, 14);
            this.lblDirectIn.TabIndex = 7;
            this.lblDirectIn.Text = "Direct In:";
            this.lblDirectIn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDirectIn.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseMove);
            this.lblDirectIn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDown);
            this.lblDirectIn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseUp);
            // 
            // lblOutsideLine
            // 
            this.lblOutsideLine.AutoSize = true;
            this.lblOutsideLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOutsideLine.Location = new System.Drawing.Point(41, 49);
            this.lblOutsideLine.Name = "lblOutsideLine";
            this.lblOutsideLine.Size = new System.Drawing.Size(89, 14);
            this.lblOutsideLine.TabIndex = 8;
            this.lblOutsideLine.Text = "Outside Line:";
            this.lblOutsideLine.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblOutsideLine.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseMove);
            this.lblOutsideLine.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDown);
            this.lblOutsideLine.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseUp);
            // 
            // lblCallFor2
            // 
            this.lblCallFor2.AutoSize = true;
            this.lblCallFor2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCallFor2.Location = new System.Drawing.Point(269, 35);
            this.lblCallFor2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.lblCallFor2.Name = "lblCallFor2";
            this.lblCallFor2.Size = new System.Drawing.Size(89, 14);
            this.lblCallFor2.TabIndex = 9;
            this.lblCallFor2.Text = "Call For:";
            this.lblCallFor2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCallFor2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseMove);
            this.lblCallFor2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDown);
            this.lblCallFor2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseUp);
            // 
            // lblDuration2
            // 
            this.lblDuration2.AutoSize = true;
            this.lblDuration2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDuration2.Location = new System.Drawing.Point(269, 49);
            this.lblDuration2.MaximumSize = new System.Drawing.Size(0, 16);
            this.lblDuration2.Name = "lblDuration2";
            this.lblDuration2.Size = new System.Drawing.Size(89, 14);
            this.lblDuration2.TabIndex = 10;
            this.lblDuration2.Text = "Duration:";
            this.lblDuration2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDuration2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseMove);
            this.lblDuration2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDown);
            this.lblDuration2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseUp);
            // 
            // lblDirectInText
            // 
            this.lblDirectInText.AutoEllipsis = true;
            this.lblDirectInText.AutoSize = true;
            this.lblDirectInText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDirectInText.Location = new System.Drawing.Point(136, 35);
            this.lblDirectInText.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.lblDirectInText.MaximumSize = new System.Drawing.Size(0, 14);
            this.lblDirectInText.Name = "lblDirectInText";
            this.lblDirectInText.Size = new System.Drawing.Size(127, 14);
            this.lblDirectInText.TabIndex = 11;
            this.lblDirectInText.Text = "PRDCM";
            this.lblDirectInText.UseMnemonic = false;
            this.lblDirectInText.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseMove);
            this.lblDirectInText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDown);
            this.lblDirectInText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseUp);
            // 
            // lblOutsideLineText
            // 
            this.lblOutsideLineText.AutoEllipsis = true;
            this.lblOutsideLineText.AutoSize = true;
            this.lblOutsideLineText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOutsideLineText.Location = new System.Drawing.Point(136, 49);
            this.lblOutsideLineText.MaximumSize = new System.Drawing.Size(0, 14);
            this.lblOutsideLineText.Name = "lblOutsideLineText";
            this.lblOutsideLineText.Size = new System.Drawing.Size(127, 14);
            this.lblOutsideLineText.TabIndex = 12;
            this.lblOutsideLineText.Text = "NTT (2)";
            this.lblOutsideLineText.UseMnemonic = false;
            this.lblOutsideLineText.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseMove);
            this.lblOutsideLineText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDown);
            this.lblOutsideLineText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseUp);
            // 
            // lblCallFor2Text
            // 
            this.lblCallFor2Text.AutoEllipsis = true;
            this.lblCallFor2Text.AutoSize = true;
            this.lblCallFor2Text.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCallFor2Text.Location = new System.Drawing.Point(364, 35);
            this.lblCallFor2Text.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.lblCallFor2Text.MaximumSize = new System.Drawing.Size(0, 14);
            this.lblCallFor2Text.Name = "lblCallFor2Text";
            this.lblCallFor2Text.Size = new System.Drawing.Size(133, 14);
            this.lblCallFor2Text.TabIndex = 13;
            this.lblCallFor2Text.Text = "CDC";
            this.lblCallFor2Text.UseMnemonic = false;
            this.lblCallFor2Text.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseMove);
            this.lblCallFor2Text.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDown);
            this.lblCallFor2Text.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseUp);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.pbCallImage, 1, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel1.SetRowSpan(this.tableLayoutPanel2, 5);
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(38, 223);
            this.tableLayoutPanel2.TabIndex = 15;
            this.tableLayoutPanel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseMove);
            this.tableLayoutPanel2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDoubleClick);
            this.tableLayoutPanel2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseClick);
            this.tableLayoutPanel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDown);
            this.tableLayoutPanel2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseUp);
            // 
            // pbCallImage
            // 
            this.pbCallImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbCallImage.Location = new System.Drawing.Point(3, 95);
            this.pbCallImage.Margin = new System.Windows.Forms.Padding(0);
            this.pbCallImage.Name = "pbCallImage";
            this.pbCallImage.Size = new System.Drawing.Size(32, 32);
            this.pbCallImage.TabIndex = 0;
            this.pbCallImage.TabStop = false;
            this.pbCallImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseMove);
            this.pbCallImage.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDoubleClick);
            this.pbCallImage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseClick);
            this.pbCallImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseDown);
            this.pbCallImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseUp);
            // 
            // tsButton
            // 
            this.tsButton.BackColor = System.Drawing.Color.Transparent;
            this.tsButton.ClickThrough = true;
            this.tableLayoutPanel1.SetColumnSpan(this.tsButton, 4);
            this.tsButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsButton.GripMargin = new System.Windows.Forms.Padding(0);
            this.tsButton.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsAnswerCall,
            this.tsIncomingStartChat,
            this.tsRedirect,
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
            this.tsStartChat,
            this.tsTakeOver,
            this.tsWriteMemo,
            this.tsSplitCall,
            this.tsOpenDoor,
            this.tsHangUp,
            this.tsRetrieveCall});
            this.tsButton.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.tsButton.Location = new System.Drawing.Point(40, 63);
            this.tsButton.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.tsButton.Name = "tsButton";
            this.tsButton.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsButton.Size = new System.Drawing.Size(460, 160);
            this.tsButton.TabIndex = 16;
            this.tsButton.Text = "toolStrip1";
            this.tsButton.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsButton_ItemClicked);
            this.tsButton.Click += new System.EventHandler(this.CallFunction_Activate);
            // 
            // tsAnswerCall
            // 
            this.tsAnswerCall.AutoSize = false;
            this.tsAnswerCall.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsAnswerCall.Image = CA.Properties.Resources.CC_AnswerCall;
            this.tsAnswerCall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsAnswerCall.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsAnswerCall.Margin = new System.Windows.Forms.Padding(1);
            this.tsAnswerCall.Name = "tsAnswerCall";
            this.tsAnswerCall.Size = new System.Drawing.Size(151, 17);
            this.tsAnswerCall.Text = "Answer";
            this.tsAnswerCall.MouseEnter += new System.EventHandler(this.CallFunction_Activate);
            // 
            // tsIncomingStartChat
            // 
            this.tsIncomingStartChat.AutoSize = false;
            this.tsIncomingStartChat.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsIncomingStartChat.Image = CA.Properties.Resources.ca_chat;
            this.tsIncomingStartChat.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsIncomingStartChat.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsIncomingStartChat.Margin = new System.Windows.Forms.Padding(1);
            this.tsIncomingStartChat.Name = "tsIncomingStartChat";
            this.tsIncomingStartChat.Size = new System.Drawing.Size(151, 17);
            this.tsIncomingStartChat.Text = "Start Chat";
            this.tsIncomingStartChat.Visible = false;
            // 
            // tsRedirect
            // 
            this.tsRedirect.AutoSize = false;
            this.tsRedirect.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsRedirect.Image = CA.Properties.Resources.CC_RedirectCall;
            this.tsRedirect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsRedirect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsRedirect.Margin = new System.Windows.Forms.Padding(1);
            this.tsRedirect.Name = "tsRedirect";
            this.tsRedirect.Size = new System.Drawing.Size(151, 17);
            this.tsRedirect.Text = "Redirect";
            // 
            // tsSetCallBack
            // 
            this.tsSetCallBack.AutoSize = false;
            this.tsSetCallBack.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsSetCallBack.Image = CA.Properties.Resources.CC_SetCallBack;
            this.tsSetCallBack.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsSetCallBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSetCallBack.Margin = new System.Windows.Forms.Padding(1);
            this.tsSetCallBack.Name = "tsSetCallBack";
            this.tsSetCallBack.Size = new System.Drawing.Size(151, 17);
            this.tsSetCallBack.Text = "Set Call Back";
            // 
            // tsWaitSendCallWaiting
            // 
            this.tsWaitSendCallWaiting.AutoSize = false;
            this.tsWaitSendCallWaiting.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsWaitSendCallWaiting.Image = CA.Properties.Resources.CC_SendWaitTone;
            this.tsWaitSendCallWaiting.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsWaitSendCallWaiting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsWaitSendCallWaiting.Margin = new System.Windows.Forms.Padding(1);
            this.tsWaitSendCallWaiting.Name = "tsWaitSendCallWaiting";
            this.tsWaitSendCallWaiting.Size = new System.Drawing.Size(151, 17);
            this.tsWaitSendCallWaiting.Text = "Call waiting tone";
            // 
            // tsLeaveMessageWaiting
            // 
            this.tsLeaveMessageWaiting.AutoSize = false;
            this.tsLeaveMessageWaiting.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsLeaveMessageWaiting.Image = CA.Properties.Resources.ca_voicemail;
            this.tsLeaveMessageWaiting.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsLeaveMessageWaiting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsLeaveMessageWaiting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsLeaveMessageWaiting.Margin = new System.Windows.Forms.Padding(1);
            this.tsLeaveMessageWaiting.Name = "tsLeaveMessageWaiting";
            this.tsLeaveMessageWaiting.Size = new System.Drawing.Size(151, 17);
            this.tsLeaveMessageWaiting.Text = "Leave message waiting";
            // 
            // tsCallByOverride
            // 
            this.tsCallByOverride.AutoSize = false;
            this.tsCallByOverride.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsCallByOverride.Image = CA.Properties.Resources.CC_CallByOverride;
            this.tsCallByOverride.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsCallByOverride.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsCallByOverride.Margin = new System.Windows.Forms.Padding(1);
            this.tsCallByOverride.Name = "tsCallByOverride";
            this.tsCallByOverride.Size = new System.Drawing.Size(151, 17);
            this.tsCallByOverride.Text = "Call by Override";
            // 
            // tsTransferCall
            // 
            this.tsTransferCall.AutoSize = false;
            this.tsTransferCall.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsTransferCall.Image = CA.Properties.Resources.CC_TransferCall;
            this.tsTransferCall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsTransferCall.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsTransferCall.Margin = new System.Windows.Forms.Padding(1);
            this.tsTransferCall.Name = "tsTransferCall";
            this.tsTransferCall.Size = new System.Drawing.Size(151, 17);
            this.tsTransferCall.Text = "Transfer";
            // 
            // tsHoldCall
            // 
            this.tsHoldCall.AutoSize = false;
            this.tsHoldCall.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsHoldCall.Image = CA.Properties.Resources.CC_HoldCall;
            this.tsHoldCall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsHoldCall.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsHoldCall.Margin = new System.Windows.Forms.Padding(1);
            this.tsHoldCall.Name = "tsHoldCall";
            this.tsHoldCall.Size = new System.Drawing.Size(151, 17);
            this.tsHoldCall.Text = "Hold";
            // 
            // tsMakeConference
            // 
            this.tsMakeConference.AutoSize = false;
            this.tsMakeConference.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsMakeConference.Image = CA.Properties.Resources.CC_MakeConference;
            this.tsMakeConference.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsMakeConference.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsMakeConference.Margin = new System.Windows.Forms.Padding(1);
            this.tsMakeConference.Name = "tsMakeConference";
            this.tsMakeConference.Size = new System.Drawing.Size(151, 17);
            this.tsMakeConference.Text = "Conference";
            // 
            // tsParkCallAuto
            // 
            this.tsParkCallAuto.AutoSize = false;
            this.tsParkCallAuto.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsParkCallAuto.Image = CA.Properties.Resources.CC_AutoPark;
            this.tsParkCallAuto.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsParkCallAuto.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsParkCallAuto.Margin = new System.Windows.Forms.Padding(1);
            this.tsParkCallAuto.Name = "tsParkCallAuto";
            this.tsParkCallAuto.Size = new System.Drawing.Size(151, 17);
            this.tsParkCallAuto.Text = "Park (Auto)";
            // 
            // tsParkCallManual
            // 
            this.tsParkCallManual.AutoSize = false;
            this.tsParkCallManual.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsParkCallManual.Image = CA.Properties.Resources.CC_ManualPark;
            this.tsParkCallManual.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsParkCallManual.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsParkCallManual.Margin = new System.Windows.Forms.Padding(1);
            this.tsParkCallManual.Name = "tsParkCallManual";
            this.tsParkCallManual.Size = new System.Drawing.Size(151, 17);
            this.tsParkCallManual.Text = "Park (Manual)";
            // 
            // tsTransferVM
            // 
            this.tsTransferVM.AutoSize = false;
            this.tsTransferVM.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsTransferVM.Image = CA.Properties.Resources.CC_VMTransfer;
            this.tsTransferVM.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsTransferVM.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsTransferVM.Margin = new System.Windows.Forms.Padding(1);
            this.tsTransferVM.Name = "tsTransferVM";
            this.tsTransferVM.Size = new System.Drawing.Size(151, 17);
            this.tsTransferVM.Text = "Transfer to VM";
            // 
            // tsRecordVM
            // 
            this.tsRecordVM.AutoSize = false;
            this.tsRecordVM.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsRecordVM.Image = CA.Properties.Resources.CC_StartRecording;
            this.tsRecordVM.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsRecordVM.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsRecordVM.Margin = new System.Windows.Forms.Padding(1);
            this.tsRecordVM.Name = "tsRecordVM";
            this.tsRecordVM.Size = new System.Drawing.Size(151, 17);
            this.tsRecordVM.Text = "Record to VM";
            // 
            // tsSendDTMF
            // 
            this.tsSendDTMF.AutoSize = false;
            this.tsSendDTMF.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsSendDTMF.Image = CA.Properties.Resources.CC_SendDTMF;
            this.tsSendDTMF.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsSendDTMF.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSendDTMF.Margin = new System.Windows.Forms.Padding(1);
            this.tsSendDTMF.Name = "tsSendDTMF";
            this.tsSendDTMF.Size = new System.Drawing.Size(151, 17);
            this.tsSendDTMF.Text = "Send DTMF";
            // 
            // tsSendFlash
            // 
            this.tsSendFlash.AutoSize = false;
            this.tsSendFlash.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsSendFlash.Image = CA.Properties.Resources.CC_SendFlash;
            this.tsSendFlash.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsSendFlash.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSendFlash.Margin = new System.Windows.Forms.Padding(1);
            this.tsSendFlash.Name = "tsSendFlash";
            this.tsSendFlash.Size = new System.Drawing.Size(151, 17);
            this.tsSendFlash.Text = "Send Flash (EFA)";
            // 
            // tsListenIn
            // 
            this.tsListenIn.AutoSize = false;
            this.tsListenIn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsListenIn.Image = CA.Properties.Resources.CC_ListenIn;
            this.tsListenIn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsListenIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsListenIn.Margin = new System.Windows.Forms.Padding(1);
            this.tsListenIn.Name = "tsListenIn";
            this.tsListenIn.Size = new System.Drawing.Size(151, 17);
            this.tsListenIn.Text = "Listen in";
            // 
            // tsOverride
            // 
            this.tsOverride.AutoSize = false;
            this.tsOverride.BackgroundImage = CA.Properties.Resources.btn_17x151;
            this.tsOverride.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsOverride.Image = CA.Properties.Resources.CC_CallByOverride;
            this.tsOverride.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsOverride.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsOverride.Margin = new System.Windows.Forms.Padding(1);
            this.tsOverride.Name = "tsOverride";
            this.tsOverride.Size = new System.Drawing.Size(151, 17);
            this.tsOverride.Text = "Override (Conference)";
            // 
            // tsStartChat
            // 
            this.tsStartChat.AutoSize = false;
            this.tsStartChat.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsStartChat.Image = CA.Properties.Resources.ca_chat;
            this.tsStartChat.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsStartChat.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsStartChat.Margin = new System.Windows.Forms.Padding(1);
            this.tsStartChat.Name = "tsStartChat";
            this.tsStartChat.Size = new System.Drawing.Size(151, 17);
            this.tsStartChat.Text = "Start Chat";
            this.tsStartChat.Visible = false;
            // 
            // tsTakeOver
            // 
            this.tsTakeOver.AutoSize = false;
            this.tsTakeOver.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsTakeOver.Image = CA.Properties.Resources.CC_TakeOver;
            this.tsTakeOver.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsTakeOver.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsTakeOver.Margin = new System.Windows.Forms.Padding(1);
            this.tsTakeOver.Name = "tsTakeOver";
            this.tsTakeOver.Size = new System.Drawing.Size(151, 17);
            this.tsTakeOver.Text = "Take over";
            // 
            // tsWriteMemo
            // 
            this.tsWriteMemo.AutoSize = false;
            this.tsWriteMemo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsWriteMemo.Image = CA.Properties.Resources.CC_WriteMemo;
            this.tsWriteMemo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsWriteMemo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsWriteMemo.Margin = new System.Windows.Forms.Padding(1);
            this.tsWriteMemo.Name = "tsWriteMemo";
            this.tsWriteMemo.Size = new System.Drawing.Size(151, 17);
            this.tsWriteMemo.Text = "Write memo";
            // 
            // tsSplitCall
            // 
            this.tsSplitCall.AutoSize = false;
            this.tsSplitCall.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsSplitCall.Image = CA.Properties.Resources.CC_SplitCall;
            this.tsSplitCall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsSplitCall.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSplitCall.Margin = new System.Windows.Forms.Padding(1);
            this.tsSplitCall.Name = "tsSplitCall";
            this.tsSplitCall.Size = new System.Drawing.Size(151, 17);
            this.tsSplitCall.Text = "Split";
            // 
            // tsOpenDoor
            // 
            this.tsOpenDoor.AutoSize = false;
            this.tsOpenDoor.BackgroundImage = CA.Properties.Resources.btn_17x151;
            this.tsOpenDoor.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tsOpenDoor.Image = CA.Properties.Resources.ico_doorOpen;
            this.tsOpenDoor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsOpenDoor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsOpenDoor.Name = "tsOpenDoor";
            this.tsOpenDoor.Size = new System.Drawing.Size(151, 17);
            this.tsOpenDoor.Text = "Open Door";
            this.tsOpenDoor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsHangUp
            // 
            this.tsHangUp.AutoSize = false;
            this.tsHangUp.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsHangUp.Image = CA.Properties.Resources.CC_HangUp;
            this.tsHangUp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsHangUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsHangUp.Margin = new System.Windows.Forms.Padding(1);
            this.tsHangUp.Name = "tsHangUp";
            this.tsHangUp.Size = new System.Drawing.Size(151, 17);
            this.tsHangUp.Text = "Hang Up";
            // 
            // tsRetrieveCall
            // 
            this.tsRetrieveCall.AutoSize = false;
            this.tsRetrieveCall.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsRetrieveCall.Image = CA.Properties.Resources.CC_RetrieveCall;
            this.tsRetrieveCall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsRetrieveCall.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsRetrieveCall.Margin = new System.Windows.Forms.Padding(1);
            this.tsRetrieveCall.Name = "tsRetrieveCall";
            this.tsRetrieveCall.Size = new System.Drawing.Size(151, 17);
            this.tsRetrieveCall.Text = "Retrieve the Call";
            // 
            // timerDuration
            // 
            this.timerDuration.Interval = 1000;
            this.timerDuration.Tick += new System.EventHandler(this.timerDuration_Tick);
            // 
            // timerBlinking
            // 
            this.timerBlinking.Interval = 500;
            this.timerBlinking.Tick += new System.EventHandler(this.timerBlinking_Tick);
            // 
            // CallItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = CA.Properties.Resources.img_bar_expand_blue;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CallItem";
            this.Size = new System.Drawing.Size(500, 223);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbCallImage)).EndInit();
            this.tsButton.ResumeLayout(false);
            this.tsButton.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblDuration2Text;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblNumber;
        private System.Windows.Forms.Label lblCallFor;
        private System.Windows.Forms.Label lblDuration;
        private System.Windows.Forms.Label lblCallForText;
        private System.Windows.Forms.Label lblDurationText;
        private System.Windows.Forms.Label lblDirectIn;
        private System.Windows.Forms.Label lblOutsideLine;
        private System.Windows.Forms.Label lblCallFor2;
        private System.Windows.Forms.Label lblDuration2;
        private System.Windows.Forms.Label lblDirectInText;
        private System.Windows.Forms.Label lblOutsideLineText;
        private System.Windows.Forms.Label lblCallFor2Text;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.PictureBox pbCallImage;
        private Components.CToolStrip.CToolStripEx tsButton;
        private System.Windows.Forms.ToolStripButton tsSetCallBack;
        private System.Windows.Forms.ToolStripButton tsWaitSendCallWaiting;
        private System.Windows.Forms.ToolStripButton tsLeaveMessageWaiting;
        private System.Windows.Forms.ToolStripButton tsCallByOverride;
        private System.Windows.Forms.ToolStripButton tsTransferCall;
        private System.Windows.Forms.ToolStripButton tsHoldCall;
        private System.Windows.Forms.ToolStripButton tsMakeConference;
        private System.Windows.Forms.ToolStripButton tsParkCallAuto;
        private System.Windows.Forms.ToolStripButton tsParkCallManual;
        private System.Windows.Forms.ToolStripButton tsTransferVM;
        private System.Windows.Forms.ToolStripButton tsRecordVM;
        private System.Windows.Forms.ToolStripButton tsSendDTMF;
        private System.Windows.Forms.ToolStripButton tsSendFlash;
        private System.Windows.Forms.ToolStripButton tsListenIn;
        private System.Windows.Forms.ToolStripButton tsOverride;
        private System.Windows.Forms.ToolStripButton tsTakeOver;
        private System.Windows.Forms.ToolStripButton tsWriteMemo;
        private System.Windows.Forms.ToolStripButton tsSplitCall;
        private System.Windows.Forms.ToolStripButton tsHangUp;
        private System.Windows.Forms.ToolStripButton tsRetrieveCall;
        private System.Windows.Forms.Timer timerDuration;
        private System.Windows.Forms.ToolStripButton tsAnswerCall;
        private System.Windows.Forms.ToolStripButton tsRedirect;
        private System.Windows.Forms.Timer timerBlinking;
        private System.Windows.Forms.ToolStripButton tsStartChat;
        private System.Windows.Forms.ToolStripButton tsOpenDoor;
        private System.Windows.Forms.ToolStripButton tsIncomingStartChat;
    }
}
