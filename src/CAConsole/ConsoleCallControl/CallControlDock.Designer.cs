namespace CA.CAConsole.ConsoleCallControl
{
    partial class CallControlDock
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tblpCallItem = new System.Windows.Forms.TableLayoutPanel();
            this.timerExchange = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // tblpCallItem
            // 
            this.tblpCallItem.AutoSize = true;
            this.tblpCallItem.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblpCallItem.ColumnCount = 1;
            this.tblpCallItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblpCallItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.tblpCallItem.Location = new System.Drawing.Point(0, 0);
            this.tblpCallItem.Margin = new System.Windows.Forms.Padding(1);
            this.tblpCallItem.Name = "tblpCallItem";
            this.tblpCallItem.RowCount = 1;
            this.tblpCallItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpCallItem.Size = new System.Drawing.Size(500, 0);
            this.tblpCallItem.TabIndex = 0;
            // 
            // timerExchange
            // 
            this.timerExchange.Interval = 150;
            this.timerExchange.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // CallControlDock
            // 
            this.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.Controls.Add(this.tblpCallItem);
            this.DoubleBuffered = true;
            this.Name = "CallControlDock";
            this.Size = new System.Drawing.Size(500, 203);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tblpCallItem;
        private System.Windows.Forms.Timer timerExchange;
    }
}
