/*
 * Shows a fixed-size dialog that asks for a group name, pre-filled when an existing name is passed
 * in. OK trims trailing blanks and rejects an empty name with a message box. Otherwise it sets
 * DialogResult.OK, closes, and leaves the name in strGroupName for the caller. Cancel only closes
 * the form.
 */
using System;
using Components.CDialog;
using CA.Main;
using System.Drawing;
using LoggerIF;
using System.Windows.Forms;
using ClientEngine.DataStructure;
using CA.Common;
using CA.DataBase;

namespace CA.Contact
{
	public class CContact_List_AddNew : CMediumDialog
	{
		/// <summary>
		/// Holds the constructor's argument until OK overwrites it, so after Cancel it still
		/// carries the name that was passed in.
		/// </summary>
		public string strGroupName;

		private void Button_Click(Object sender, EventArgs e) {

            if (sender.Equals(this.btn_OK)) {
                // Only trailing whitespace is removed, so "  Sales" keeps its leading blanks and
                // an all-blank entry becomes empty and is rejected below.
                this.strGroupName = this.txtbox_GroupName.Text.TrimEnd();
                if (string.IsNullOrEmpty(this.strGroupName)) {
					CMessageBox.GetInstances().showMsg( CConstant.GetInstance.MBX_PLSENTERAGROUPNAME, CMessageBox.buttontype.OK, CustomizeGroupCtrl.m_singleton.Text, CMessageBox.iconType.Information );
					return;
				}
                this.DialogResult = DialogResult.OK;
				this.Close();
            } else if (sender.Equals(this.btn_Cancel)) {
				this.Close();
			}

		}
		/// <summary>
		/// This constructor is used for adding a new MyList contact group or modifying it
		/// </summary>
        public CContact_List_AddNew(string strModifiedGroupName)
        {
			InitializeComponent();
			// Must run after InitializeComponent, because it writes captions into controls created
			// there.
			InitLanguage();
            this.strGroupName = strModifiedGroupName;
            this.txtbox_GroupName.MaxLength = 64;
            if (!String.IsNullOrEmpty(strModifiedGroupName))
            {
                this.txtbox_GroupName.Text = strModifiedGroupName;
            }
		}

		#region InitLanguage
		public override void InitLanguage() {
            this.lbl_EnterAName.Text = CConstant.GetInstance.LBL_PLEASEENTERANAME;
			this.btn_Cancel.Text = CConstant.GetInstance.MBX_CANCEL;
            this.btn_OK.Text = CConstant.GetInstance.MBX_OK;
            // The title comes from the singleton's currentMode, so CustomizeGroupCtrl.SetDataTable
            // should be called before this dialog is built.
            this.Text = CustomizeGroupCtrl.m_singleton.Text;
            base.InitLanguage();
        }
		#endregion

		#region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Drawing.Color gray = System.Drawing.Color.FromArgb(235, 235, 235);
			this.tbllayout_Contact = new System.Windows.Forms.TableLayoutPanel();
			this.lbl_EnterAName = new System.Windows.Forms.Label();
			this.txtbox_GroupName = new System.Windows.Forms.TextBox();
			this.btn_Cancel = new System.Windows.Forms.Button();
			this.btn_OK = new System.Windows.Forms.Button();
			this.tbllayout_Contact.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbllayout_Contact
			// 
            this.tbllayout_Contact.ColumnCount = 8;
            this.tbllayout_Contact.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tbllayout_Contact.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbllayout_Contact.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tbllayout_Contact.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tbllayout_Contact.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tbllayout_Contact.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tbllayout_Contact.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbllayout_Contact.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tbllayout_Contact.Controls.Add(this.lbl_EnterAName, 2, 2);
            this.tbllayout_Contact.Controls.Add(this.txtbox_GroupName, 2, 3);
            this.tbllayout_Contact.Controls.Add(this.btn_Cancel, 5, 5);
            this.tbllayout_Contact.Controls.Add(this.btn_OK, 3, 5);
            this.tbllayout_Contact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbllayout_Contact.Location = new System.Drawing.Point(0, 0);
            this.tbllayout_Contact.Name = "tbllayout_Contact";
            this.tbllayout_Contact.RowCount = 8;
            this.tbllayout_Contact.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tbllayout_Contact.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tbllayout_Contact.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tbllayout_Contact.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tbllayout_Contact.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tbllayout_Contact.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tbllayout_Contact.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tbllayout_Contact.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tbllayout_Contact.Size = new System.Drawing.Size(427, 110);
            this.tbllayout_Contact.TabIndex = 0;
            // 
            // lbl_EnterAName
            // 
            this.lbl_EnterAName.AutoSize = true;
            this.tbllayout_Contact.SetColumnSpan(this.lbl_EnterAName, 4);
            this.lbl_EnterAName.Location = new System.Drawing.Point(75, 15);
            this.lbl_EnterAName.Name = "lbl_EnterAName";
            this.lbl_EnterAName.Size = new System.Drawing.Size(104, 13);
            this.lbl_EnterAName.TabIndex = 0;
            this.lbl_EnterAName.Text = "Please enter a name";
            // 
            // txtbox_GroupName
            // 
            this.tbllayout_Contact.SetColumnSpan(this.txtbox_GroupName, 4);
            this.txtbox_GroupName.Location = new System.Drawing.Point(75, 31);
            this.txtbox_GroupName.MaxLength = 64;
            this.txtbox_GroupName.Name = "txtbox_GroupName";
            this.txtbox_GroupName.Size = new System.Drawing.Size(276, 20);
            this.txtbox_GroupName.TabIndex = 1;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(226, 67);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(85, 24);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.Button_Click);
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(125, 67);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(85, 24);
            this.btn_OK.TabIndex = 3;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.Button_Click);
            // 
            // CContact_List_AddNew
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = gray;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(427, 110);
            this.Controls.Add(this.tbllayout_Contact);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CContact_List_AddNew";
            this.Text = "CContact_List_AddNew";
            this.tbllayout_Contact.ResumeLayout(false);
            this.tbllayout_Contact.PerformLayout();
            this.ResumeLayout(false);

		}
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tbllayout_Contact;
        private Label lbl_EnterAName;
        private TextBox txtbox_GroupName;
        private Button btn_Cancel;
        private Button btn_OK;
        #endregion
    }
}
