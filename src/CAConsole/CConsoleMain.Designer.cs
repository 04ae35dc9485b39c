namespace CA.CAConsole
{
    partial class CConsoleMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ConsoleCallControlDock = new CA.CAConsole.ConsoleCallControl.CallControlDock();
            this.cParkDock1 = new CA.CAConsole.ConsoleCallControl.CParkDock();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.ConsoleCallControlDock, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cParkDock1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(500, 711);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // ConsoleCallControlDock
            // 
            this.ConsoleCallControlDock.AutoSize = true;
            this.ConsoleCallControlDock.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.ConsoleCallControlDock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConsoleCallControlDock.Location = new System.Drawing.Point(0, 1);
            this.ConsoleCallControlDock.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.ConsoleCallControlDock.Name = "ConsoleCallControlDock";
            this.ConsoleCallControlDock.Size = new System.Drawing.Size(500, 496);
            this.ConsoleCallControlDock.TabIndex = 1;
            // 
            // cParkDock1
            // 
            this.cParkDock1.AutoSize = true;
            this.cParkDock1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cParkDock1.Location = new System.Drawing.Point(0, 498);
            this.cParkDock1.Margin = new System.Windows.Forms.Padding(0);
            this.cParkDock1.Name = "cParkDock1";
            this.cParkDock1.Size = new System.Drawing.Size(500, 213);
            this.cParkDock1.TabIndex = 2;
            // 
            // CConsoleMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.ClientSize = new System.Drawing.Size(500, 711);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CConsoleMain";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Communication Assistant Operator Console";
            this.Shown += new System.EventHandler(this.CConsoleMain_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CA.CAConsole.ConsoleCallControl.CallControlDock ConsoleCallControlDock;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private CA.CAConsole.ConsoleCallControl.CParkDock cParkDock1;
    }
}
