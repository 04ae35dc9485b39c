using CA.Main;
namespace CA.Conference
{
    partial class ConferenceRoom
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConferenceRoom));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.tblControlCentre = new System.Windows.Forms.TableLayoutPanel();
            this.txtConfName = new System.Windows.Forms.TextBox();
            this.txtPIN = new System.Windows.Forms.TextBox();
            this.lblConfName = new System.Windows.Forms.Label();
            this.lblPIN = new System.Windows.Forms.Label();
            this.btnConferenceAction = new System.Windows.Forms.Button();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.lblDurationName = new System.Windows.Forms.Label();
            this.lblDuration = new System.Windows.Forms.Label();
            this.tblLPParticipant = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.tblControlCentre.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoScroll = true;
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.pnlTop, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.pnlBottom, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.tblLPParticipant, 0, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(456, 516);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // pnlTop
            // 
            this.pnlTop.AutoSize = true;
            this.pnlTop.Controls.Add(this.tblControlCentre);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(5, 5);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(446, 59);
            this.pnlTop.TabIndex = 0;
            // 
            // tblControlCentre
            // 
            this.tblControlCentre.AutoSize = true;
            this.tblControlCentre.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblControlCentre.ColumnCount = 3;
            this.tblControlCentre.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblControlCentre.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblControlCentre.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblControlCentre.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblControlCentre.Controls.Add(this.txtConfName, 1, 0);
            this.tblControlCentre.Controls.Add(this.txtPIN, 1, 1);
            this.tblControlCentre.Controls.Add(this.lblConfName, 0, 0);
            this.tblControlCentre.Controls.Add(this.lblPIN, 0, 1);
            this.tblControlCentre.Controls.Add(this.btnConferenceAction, 2, 0);
            this.tblControlCentre.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblControlCentre.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tblControlCentre.Location = new System.Drawing.Point(0, 0);
            this.tblControlCentre.Name = "tblControlCentre";
            this.tblControlCentre.RowCount = 2;
            this.tblControlCentre.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblControlCentre.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblControlCentre.Size = new System.Drawing.Size(446, 59);
            this.tblControlCentre.TabIndex = 0;
            // 
            // txtConfName
            // 
            this.txtConfName.Enabled = false;
            this.txtConfName.Location = new System.Drawing.Point(103, 3);
            this.txtConfName.Margin = new System.Windows.Forms.Padding(1, 3, 1, 1);
            this.txtConfName.MaxLength = 512;
            this.txtConfName.Name = "txtConfName";
            this.txtConfName.ReadOnly = true;
            this.txtConfName.Size = new System.Drawing.Size(178, 20);
            this.txtConfName.TabIndex = 7;
            // 
            // txtPIN
            // 
            this.txtPIN.Enabled = false;
            this.txtPIN.Location = new System.Drawing.Point(103, 31);
            this.txtPIN.Margin = new System.Windows.Forms.Padding(1, 3, 1, 1);
            this.txtPIN.MaxLength = 8;
            this.txtPIN.Name = "txtPIN";
            this.txtPIN.PasswordChar = '*';
            this.txtPIN.ReadOnly = true;
            this.txtPIN.Size = new System.Drawing.Size(178, 20);
            this.txtPIN.TabIndex = 5;
            this.txtPIN.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPIN_KeyPress);
            // 
            // lblConfName
            // 
            this.lblConfName.AutoSize = true;
            this.lblConfName.Location = new System.Drawing.Point(3, 7);
            this.lblConfName.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.lblConfName.Name = "lblConfName";
            this.lblConfName.Size = new System.Drawing.Size(96, 13);
            this.lblConfName.TabIndex = 0;
            this.lblConfName.Text = "Conference Name:";
            // 
            // lblPIN
            // 
            this.lblPIN.AutoSize = true;
            this.lblPIN.Location = new System.Drawing.Point(3, 35);
            this.lblPIN.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.lblPIN.Name = "lblPIN";
            this.lblPIN.Size = new System.Drawing.Size(28, 13);
            this.lblPIN.TabIndex = 4;
            this.lblPIN.Text = "PIN:";
            // 
            // btnConferenceAction
            // 
            this.btnConferenceAction.AutoSize = true;
            this.btnConferenceAction.Location = new System.Drawing.Point(282, 0);
            this.btnConferenceAction.Margin = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.btnConferenceAction.Name = "btnConferenceAction";
            this.btnConferenceAction.Size = new System.Drawing.Size(101, 27);
            this.btnConferenceAction.TabIndex = 6;
            this.btnConferenceAction.Tag = "";
            this.btnConferenceAction.Text = "&End Conference";
            this.btnConferenceAction.UseVisualStyleBackColor = true;
            this.btnConferenceAction.Click += new System.EventHandler(this.btnConferenceAction_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.lblDurationName);
            this.pnlBottom.Controls.Add(this.lblDuration);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(5, 497);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(446, 14);
            this.pnlBottom.TabIndex = 1;
            // 
            // lblDurationName
            // 
            this.lblDurationName.AutoSize = true;
            this.lblDurationName.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblDurationName.Location = new System.Drawing.Point(347, 0);
            this.lblDurationName.Name = "lblDurationName";
            this.lblDurationName.Size = new System.Drawing.Size(50, 13);
            this.lblDurationName.TabIndex = 0;
            this.lblDurationName.Text = "Duration:";
            // 
            // lblDuration
            // 
            this.lblDuration.AutoSize = true;
            this.lblDuration.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblDuration.Location = new System.Drawing.Point(397, 0);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new System.Drawing.Size(49, 13);
            this.lblDuration.TabIndex = 1;
            this.lblDuration.Text = "00:00:00";
            // 
            // tblLPParticipant
            // 
            this.tblLPParticipant.AutoScroll = true;
            this.tblLPParticipant.AutoSize = true;
            this.tblLPParticipant.BackColor = System.Drawing.Color.Transparent;
            this.tblLPParticipant.ColumnCount = 1;
            this.tblLPParticipant.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLPParticipant.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLPParticipant.Location = new System.Drawing.Point(2, 69);
            this.tblLPParticipant.Margin = new System.Windows.Forms.Padding(0);
            this.tblLPParticipant.Name = "tblLPParticipant";
            this.tblLPParticipant.RowCount = 1;
            this.tblLPParticipant.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLPParticipant.Size = new System.Drawing.Size(452, 423);
            this.tblLPParticipant.TabIndex = 0;
            // 
            // ConferenceRoom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(456, 516);
            this.Controls.Add(this.tableLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(464, 550);
            this.Name = "ConferenceRoom";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Conference Room";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConferenceRoom_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConferenceRoom_FormClosing);
            this.Resize += new System.EventHandler(this.ConferenceRoom_Resize);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.tblControlCentre.ResumeLayout(false);
            this.tblControlCentre.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblConfName;
        private System.Windows.Forms.Button btnConferenceAction;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Label lblDurationName;
        private System.Windows.Forms.Label lblDuration;
        private System.Windows.Forms.TableLayoutPanel tblLPParticipant;
        private System.Windows.Forms.TextBox txtPIN;
        private System.Windows.Forms.Label lblPIN;
        private System.Windows.Forms.TableLayoutPanel tblControlCentre;
        private System.Windows.Forms.TextBox txtConfName;
    }
}
