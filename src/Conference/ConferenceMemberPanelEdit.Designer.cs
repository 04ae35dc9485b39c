namespace CA.Conference
{
    using System.ComponentModel;
    using System.Windows.Forms;

    partial class ConferenceMemberPanelEdit
    {
        public enum PANEL
        {
            EMPTYSLOT,
            MEMBERSLOT
        }
        private IContainer components = null;

        private Panel pnlEmptySlot;

        private TableLayoutPanel tableLayoutPanel;

        private Panel pnlMember;

        private TableLayoutPanel tblMemberSlot;

        public Button btnClose;

        private Label lblName;

        private Components.CImageComboBox.CDividerCombox cbExt;

        private Label lblEmptySlotMsg;

        private Panel pnlCallControl;
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlEmptySlot = new Panel();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.lblEmptySlotMsg = new Label();
            this.pnlMember = new Panel();
            this.tblMemberSlot = new TableLayoutPanel();
            this.lblName = new Label();
            this.pnlCallControl = new Panel();
            this.btnClose = new Button();
            this.cbExt = new Components.CImageComboBox.CDividerCombox();
            this.pnlEmptySlot.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.pnlMember.SuspendLayout();
            this.tblMemberSlot.SuspendLayout();
            this.pnlCallControl.SuspendLayout();
            base.SuspendLayout();
            this.pnlEmptySlot.AllowDrop = true;
            this.pnlEmptySlot.BackColor = System.Drawing.Color.Transparent;
            this.pnlEmptySlot.Controls.Add(this.tableLayoutPanel);
            this.pnlEmptySlot.Location = new System.Drawing.Point(6, 3);
            this.pnlEmptySlot.Margin = new Padding(1);
            this.pnlEmptySlot.Name = "pnlEmptySlot";
            this.pnlEmptySlot.Size = new System.Drawing.Size(387, 50);
            this.pnlEmptySlot.TabIndex = 1;
            this.tableLayoutPanel.AllowDrop = true;
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 32.14286f));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35.71429f));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 32.14286f));
            this.tableLayoutPanel.Controls.Add(this.lblEmptySlotMsg, 1, 0);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel.Size = new System.Drawing.Size(387, 50);
            this.tableLayoutPanel.TabIndex = 1;
            this.tableLayoutPanel.DragOver += new DragEventHandler(this.DrapDrop_DragOver);
            this.tableLayoutPanel.DragDrop += new DragEventHandler(this.DrapDrop_DragDrop);
            this.tableLayoutPanel.MouseClick += new MouseEventHandler(this.tableLayoutPanel_MouseClick);
            this.tableLayoutPanel.DragLeave += new System.EventHandler(this.DrapDrop_DragLeave);
            this.tableLayoutPanel.GiveFeedback += new GiveFeedbackEventHandler(this.DrapDrop_GiveFeedback);
            this.tableLayoutPanel.DragEnter += new DragEventHandler(this.DrapDrop_DragEnter);
            this.lblEmptySlotMsg.AllowDrop = true;
            this.lblEmptySlotMsg.AutoSize = true;
            this.lblEmptySlotMsg.Dock = DockStyle.Fill;
            this.lblEmptySlotMsg.ForeColor = System.Drawing.Color.Blue;
            this.lblEmptySlotMsg.Location = new System.Drawing.Point(127, 0);
            this.lblEmptySlotMsg.Name = "lblEmptySlotMsg";
            this.lblEmptySlotMsg.Size = new System.Drawing.Size(132, 50);
            this.lblEmptySlotMsg.TabIndex = 0;
            this.lblEmptySlotMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEmptySlotMsg.DragOver += new DragEventHandler(this.DrapDrop_DragOver);
            this.lblEmptySlotMsg.DragDrop += new DragEventHandler(this.DrapDrop_DragDrop);
            this.lblEmptySlotMsg.MouseClick += new MouseEventHandler(this.tableLayoutPanel_MouseClick);
            this.lblEmptySlotMsg.DragLeave += new System.EventHandler(this.DrapDrop_DragLeave);
            this.lblEmptySlotMsg.GiveFeedback += new GiveFeedbackEventHandler(this.DrapDrop_GiveFeedback);
            this.lblEmptySlotMsg.DragEnter += new DragEventHandler(this.DrapDrop_DragEnter);
            this.pnlMember.BackColor = System.Drawing.Color.Transparent;
            this.pnlMember.Controls.Add(this.tblMemberSlot);
            this.pnlMember.Location = new System.Drawing.Point(1, 4);
            this.pnlMember.Margin = new Padding(1);
            this.pnlMember.Name = "pnlMember";
            this.pnlMember.Size = new System.Drawing.Size(391, 60);
            this.pnlMember.TabIndex = 3;
            this.tblMemberSlot.AllowDrop = true;
            this.tblMemberSlot.AutoSize = true;
            this.tblMemberSlot.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tblMemberSlot.ColumnCount = 2;
            this.tblMemberSlot.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tblMemberSlot.ColumnStyles.Add(new ColumnStyle());
            this.tblMemberSlot.Controls.Add(this.lblName, 0, 0);
            this.tblMemberSlot.Controls.Add(this.pnlCallControl, 1, 0);
            this.tblMemberSlot.Controls.Add(this.cbExt, 0, 1);
            this.tblMemberSlot.Dock = DockStyle.Fill;
            this.tblMemberSlot.Location = new System.Drawing.Point(0, 0);
            this.tblMemberSlot.Margin = new Padding(0);
            this.tblMemberSlot.Name = "tblMemberSlot";
            this.tblMemberSlot.RowCount = 3;
            this.tblMemberSlot.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tblMemberSlot.RowStyles.Add(new RowStyle());
            this.tblMemberSlot.RowStyles.Add(new RowStyle());
            this.tblMemberSlot.Size = new System.Drawing.Size(391, 60);
            this.tblMemberSlot.TabIndex = 0;
            this.tblMemberSlot.DragOver += new DragEventHandler(this.DrapDrop_DragOver);
            this.tblMemberSlot.DragDrop += new DragEventHandler(this.DrapDrop_DragDrop);
            this.tblMemberSlot.MouseClick += new MouseEventHandler(this.tableLayoutPanel_MouseClick);
            this.tblMemberSlot.DragLeave += new System.EventHandler(this.DrapDrop_DragLeave);
            this.tblMemberSlot.GiveFeedback += new GiveFeedbackEventHandler(this.DrapDrop_GiveFeedback);
            this.tblMemberSlot.DragEnter += new DragEventHandler(this.DrapDrop_DragEnter);
            this.lblName.AutoEllipsis = true;
            this.lblName.AutoSize = true;
            this.lblName.Dock = DockStyle.Fill;
            this.lblName.Location = new System.Drawing.Point(3, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(282, 20);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Name";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblName.UseMnemonic = false;
            this.lblName.MouseClick += new MouseEventHandler(this.tableLayoutPanel_MouseClick);
            this.pnlCallControl.AllowDrop = true;
            this.pnlCallControl.Controls.Add(this.btnClose);
            this.pnlCallControl.Dock = DockStyle.Right;
            this.pnlCallControl.Location = new System.Drawing.Point(288, 1);
            this.pnlCallControl.Margin = new Padding(0, 1, 0, 0);
            this.pnlCallControl.Name = "pnlCallControl";
            this.tblMemberSlot.SetRowSpan(this.pnlCallControl, 2);
            this.pnlCallControl.Size = new System.Drawing.Size(103, 60);
            this.pnlCallControl.TabIndex = 0;
            this.pnlCallControl.DragOver += new DragEventHandler(this.DrapDrop_DragOver);
            this.pnlCallControl.DragDrop += new DragEventHandler(this.DrapDrop_DragDrop);
            this.pnlCallControl.MouseClick += new MouseEventHandler(this.tableLayoutPanel_MouseClick);
            this.pnlCallControl.DragLeave += new System.EventHandler(this.DrapDrop_DragLeave);
            this.pnlCallControl.GiveFeedback += new GiveFeedbackEventHandler(this.DrapDrop_GiveFeedback);
            this.pnlCallControl.DragEnter += new DragEventHandler(this.DrapDrop_DragEnter);
            this.btnClose.Image = Properties.Resources.close2_nobground;
            this.btnClose.Location = new System.Drawing.Point(73, -1);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(30, 30);
            this.btnClose.TabIndex = 0;
            this.btnClose.Tag = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.cbExt.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbExt.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbExt.FormattingEnabled = true;
            this.cbExt.LineWidth = 1;
            this.cbExt.Location = new System.Drawing.Point(3, 23);
            this.cbExt.Name = "cbExt";
            this.cbExt.Size = new System.Drawing.Size(138, 21);
            this.cbExt.TabIndex = 3;
            this.cbExt.Tag = "cbExt";
            this.cbExt.SelectedIndexChanged += new System.EventHandler(this.cbExt_SelectedIndexChanged);
            base.AutoSize = true;
            base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = Properties.Resources.img_392x100;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            base.Controls.Add(this.pnlMember);
            base.Controls.Add(this.pnlEmptySlot);
            base.Margin = new Padding(1);
            base.Name = "ConferenceMemberPanelEdit";
            base.Size = new System.Drawing.Size(394, 65);
            base.Tag = "MemberSlot";
            this.pnlEmptySlot.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.pnlMember.ResumeLayout(false);
            this.pnlMember.PerformLayout();
            this.tblMemberSlot.ResumeLayout(false);
            this.tblMemberSlot.PerformLayout();
            this.pnlCallControl.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
