namespace CA.Function_Key
{
    partial class FunctionKey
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FunctionKey));
            this.TimeServiceButton = new System.Windows.Forms.Button();
            this.TRSChangeButton = new System.Windows.Forms.Button();
            this.Copy_CallButton = new System.Windows.Forms.Button();
            this.DoorButton = new System.Windows.Forms.Button();
            this.AccountButton = new System.Windows.Forms.Button();
            this.ParkRetrieveButton = new System.Windows.Forms.Button();
            this.GroupPageButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TimeServiceButton
            // 
            this.TimeServiceButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TimeServiceButton.Location = new System.Drawing.Point(26, 375);
            this.TimeServiceButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.TimeServiceButton.Name = "TimeServiceButton";
            this.TimeServiceButton.Size = new System.Drawing.Size(205, 44);
            this.TimeServiceButton.TabIndex = 6;
            this.TimeServiceButton.Text = "Time Service";
            this.TimeServiceButton.UseVisualStyleBackColor = true;
            this.TimeServiceButton.Click += new System.EventHandler(this.OperationBtn_Click);
            // 
            // TRSChangeButton
            // 
            this.TRSChangeButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TRSChangeButton.Location = new System.Drawing.Point(26, 313);
            this.TRSChangeButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.TRSChangeButton.Name = "TRSChangeButton";
            this.TRSChangeButton.Size = new System.Drawing.Size(205, 44);
            this.TRSChangeButton.TabIndex = 5;
            this.TRSChangeButton.Text = "TRS Change";
            this.TRSChangeButton.UseVisualStyleBackColor = true;
            this.TRSChangeButton.Click += new System.EventHandler(this.OperationBtn_Click);
            // 
            // Copy_CallButton
            // 
            this.Copy_CallButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Copy_CallButton.Location = new System.Drawing.Point(26, 251);
            this.Copy_CallButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Copy_CallButton.Name = "Copy_CallButton";
            this.Copy_CallButton.Size = new System.Drawing.Size(205, 44);
            this.Copy_CallButton.TabIndex = 4;
            this.Copy_CallButton.Text = "Copy&&Call";
            this.Copy_CallButton.UseMnemonic = false;
            this.Copy_CallButton.UseVisualStyleBackColor = true;
            this.Copy_CallButton.Click += new System.EventHandler(this.OperationBtn_Click);
            // 
            // DoorButton
            // 
            this.DoorButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DoorButton.Location = new System.Drawing.Point(26, 189);
            this.DoorButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.DoorButton.Name = "DoorButton";
            this.DoorButton.Size = new System.Drawing.Size(205, 44);
            this.DoorButton.TabIndex = 3;
            this.DoorButton.Text = "Door";
            this.DoorButton.UseVisualStyleBackColor = true;
            this.DoorButton.Click += new System.EventHandler(this.OperationBtn_Click);
            // 
            // AccountButton
            // 
            this.AccountButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AccountButton.Location = new System.Drawing.Point(26, 127);
            this.AccountButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.AccountButton.Name = "AccountButton";
            this.AccountButton.Size = new System.Drawing.Size(205, 44);
            this.AccountButton.TabIndex = 2;
            this.AccountButton.Text = "Account";
            this.AccountButton.UseVisualStyleBackColor = true;
            this.AccountButton.Click += new System.EventHandler(this.OperationBtn_Click);
            // 
            // ParkRetrieveButton
            // 
            this.ParkRetrieveButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ParkRetrieveButton.Location = new System.Drawing.Point(26, 65);
            this.ParkRetrieveButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ParkRetrieveButton.Name = "ParkRetrieveButton";
            this.ParkRetrieveButton.Size = new System.Drawing.Size(205, 44);
            this.ParkRetrieveButton.TabIndex = 1;
            this.ParkRetrieveButton.Text = "Park Retrieve";
            this.ParkRetrieveButton.UseVisualStyleBackColor = true;
            this.ParkRetrieveButton.Click += new System.EventHandler(this.OperationBtn_Click);
            // 
            // GroupPageButton
            // 
            this.GroupPageButton.AutoSize = true;
            this.GroupPageButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupPageButton.Location = new System.Drawing.Point(26, 12);
            this.GroupPageButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.GroupPageButton.Name = "GroupPageButton";
            this.GroupPageButton.Size = new System.Drawing.Size(205, 35);
            this.GroupPageButton.TabIndex = 0;
            this.GroupPageButton.Text = "Group Page";
            this.GroupPageButton.UseVisualStyleBackColor = true;
            this.GroupPageButton.Click += new System.EventHandler(this.OperationBtn_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.GroupPageButton, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.ParkRetrieveButton, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.AccountButton, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.DoorButton, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.Copy_CallButton, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.TRSChangeButton, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.TimeServiceButton, 1, 13);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 15;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 83.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(258, 434);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // FunctionKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = global::CA.Properties.Resources.img_212x385;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(258, 434);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(264, 472);
            this.MinimumSize = new System.Drawing.Size(264, 472);
            this.Name = "FunctionKey";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Function Key";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button TimeServiceButton;
        private System.Windows.Forms.Button TRSChangeButton;
        private System.Windows.Forms.Button Copy_CallButton;
        private System.Windows.Forms.Button DoorButton;
        private System.Windows.Forms.Button AccountButton;
        private System.Windows.Forms.Button ParkRetrieveButton;
        private System.Windows.Forms.Button GroupPageButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
