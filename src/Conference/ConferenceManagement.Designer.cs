using System;
using System.Drawing;
using System.Windows.Forms;

using CA.Main;
using CA.DataStructure;
using CA.DataAccess;
using ClientEngine.Controller;
using ClientEngine.DataStructure;

namespace CA.Conference
{
    partial class ConferenceManagement
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private TableLayoutPanel tblMainBone;
        private Panel pnlSetting;
        private Button btnEditSetting;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConferenceManagement));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tblMainBone = new System.Windows.Forms.TableLayoutPanel();
            this.pnlSetting = new System.Windows.Forms.Panel();
            this.btnEditSetting = new System.Windows.Forms.Button();
            this.tblMainBone.SuspendLayout();
            this.pnlSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 35);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Size = new System.Drawing.Size(437, 476);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // tblMainBone
            // 
            this.tblMainBone.ColumnCount = 1;
            this.tblMainBone.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMainBone.Controls.Add(this.tableLayoutPanel, 0, 1);
            this.tblMainBone.Controls.Add(this.pnlSetting, 0, 0);
            this.tblMainBone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMainBone.Location = new System.Drawing.Point(0, 0);
            this.tblMainBone.Name = "tblMainBone";
            this.tblMainBone.RowCount = 2;
            this.tblMainBone.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMainBone.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMainBone.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblMainBone.Size = new System.Drawing.Size(437, 511);
            this.tblMainBone.TabIndex = 1;
            // 
            // pnlSetting
            // 
            this.pnlSetting.AutoSize = true;
            this.pnlSetting.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlSetting.Controls.Add(this.btnEditSetting);
            this.pnlSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSetting.Location = new System.Drawing.Point(3, 3);
            this.pnlSetting.Name = "pnlSetting";
            this.pnlSetting.Size = new System.Drawing.Size(431, 29);
            this.pnlSetting.TabIndex = 1;
            // 
            // btnEditSetting
            // 
            this.btnEditSetting.AutoSize = true;
            this.btnEditSetting.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnEditSetting.Location = new System.Drawing.Point(3, 3);
            this.btnEditSetting.Name = "btnEditSetting";
            this.btnEditSetting.Size = new System.Drawing.Size(129, 23);
            this.btnEditSetting.TabIndex = 0;
            this.btnEditSetting.Text = "&Edit Conference Setting";
            this.btnEditSetting.UseVisualStyleBackColor = true;
            this.btnEditSetting.Click += new System.EventHandler(this.btnEditSetting_Click);
            // 
            // ConferenceManagement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(437, 511);
            this.Controls.Add(this.tblMainBone);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(445, 545);
            this.Name = "ConferenceManagement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Conference";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConferenceManagement_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConferenceManagement_FormClosing);
            this.tblMainBone.ResumeLayout(false);
            this.tblMainBone.PerformLayout();
            this.pnlSetting.ResumeLayout(false);
            this.pnlSetting.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
