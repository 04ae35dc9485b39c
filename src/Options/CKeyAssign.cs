/*
 * A dialog that captures one keystroke for a named key-map entry and turns it into a "Ctrl + Shift
 * + Alt + key" string. The constructor reads the selected grid row, strips any modifier prefixes
 * from its key text into the three disabled checkboxes, and puts the rest in the text box. Each
 * key pressed in that box goes through txtAssignKey_KeyDown, which refuses some keys with a
 * message, sets the checkboxes from the live modifiers and keeps the raw KeyData text in a hidden
 * label. OK copies the name, ID and composed map into public fields and then raises setOkParam,
 * while Delete raises setDeleteParam. Alt+F4 is blocked by a shared flag that ProcessCmdKey sets
 * and FormClosing consumes.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Components.CKeyAssignTextBox;
using Components.CForm;
using CA.Main;
using Components.CDialog;

namespace CA.Options
{
	public class CKeyAssign : CABaseForm
	{
		/// <summary>
		/// Raised by the Delete button only; the form does not close itself here, so handlers
		/// decide what follows.
		/// </summary>
		public event EventHandler setDeleteParam;
		/// <summary>
		/// Raised by OK after strKeyName, strKeyID and strKeyMap are filled in, so handlers can
		/// read them from the sender.
		/// </summary>
		public event EventHandler setOkParam;

		/// <summary>
		/// Output fields written on OK: strKeyMap holds GetKeyMap's text and strKeyID the KeyData
		/// text of the last accepted key; strKeyID stays null until OK is pressed.
		/// </summary>
		public string strKeyMap = "";
		public string strKeyName = "";
		public string strKeyID;
		public bool bIsFirstShift = false;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkShift;
		private System.Windows.Forms.CheckBox chkAlt;
		private System.Windows.Forms.CheckBox chkCtrl;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Label lblKey;
		private System.Windows.Forms.Label lblKeyName;
		private System.Windows.Forms.Label lblDispKeyName;
		private Components.CKeyAssignTextBox.CKeyAssignTextBox txtAssignKey;
		private System.Windows.Forms.Label lblKeyID;

		#region constructor
		/// <summary>
		/// Only the first selected row is read, with cells 1, 2 and 3 holding the key name, the
		/// shown key map and the key ID; a null value in any of them makes ToString throw.
		/// </summary>
		public CKeyAssign(DataGridViewSelectedRowCollection dr_selectedRows)
		{
			InitializeComponent();
			InitLanguage();

			string keyName = dr_selectedRows[0].Cells[1].Value.ToString();
			string key = dr_selectedRows[0].Cells[2].Value.ToString();
			string keyID = dr_selectedRows[0].Cells[3].Value.ToString();
			lblKeyName.Text = keyName;

			// An empty key map means nothing is assigned yet, so OK and Delete stay off until
			// txtAssignKey_TextChanged sees text.
			if (key.Equals(""))
			{
				btnOK.Enabled = false;
				btnDelete.Enabled = false;
			}
			else
			{
				// The patterns are regexes, so " +" matches one or more spaces, while Replace
				// removes the literal text; e.g. "Ctrl + Shift + A" becomes "Ctrl +  A", then "
				// A", and Trim leaves "A" with Shift and Ctrl checked.
				if (Regex.IsMatch(key, "Shift +"))
				{
					key = key.Replace("Shift +", "");
					chkShift.Checked = true;
				}
				if (Regex.IsMatch(key, "Alt +"))
				{
					key = key.Replace("Alt +", "");
					chkAlt.Checked = true;
				}
				if (Regex.IsMatch(key, "Ctrl +"))
				{
					key = key.Replace("Ctrl +", "");
					chkCtrl.Checked = true;
				}

				key = key.Trim();
				txtAssignKey.Text = key;
				lblKeyID.Text = keyID;

				btnOK.Enabled = true;
				btnDelete.Enabled = true;
			}
			txtAssignKey.Focus();
		}
		#endregion constructor

		#region public override void InitLanguage()
		/// <summary>
		/// Replaces the designer captions with text from CConstant.GetInstance; the constructor
		/// calls it after InitializeComponent, when the controls exist.
		/// </summary>
		public override void InitLanguage()
		{
			base.InitLanguage();

			this.Text = CConstant.GetInstance.FRM_KEYASSIGN;
			lblDispKeyName.Text = CConstant.GetInstance.LB_KEYNAME;
			lblKey.Text = CConstant.GetInstance.LB_KEY;
			btnOK.Text = CConstant.GetInstance.BT_OK;
			btnCancel.Text = CConstant.GetInstance.BT_CANCEL;
			btnDelete.Text = CConstant.GetInstance.BT_DELETE;
		}
		#endregion

		#region KeyMap Search
		/// <summary>
		/// OK and Delete are on exactly when the box holds text, so each path in KeyDown that
		/// empties the box also turns both buttons off.
		/// </summary>
		private void txtAssignKey_TextChanged(object sender, EventArgs e)
		{
			if (txtAssignKey.Text.Equals(""))
			{
				btnOK.Enabled = false;
				btnDelete.Enabled = false;
			}
			else
			{
				btnOK.Enabled = true;
				btnDelete.Enabled = true;
			}
		}

		private void txtAssignKey_KeyDown(object sender, KeyEventArgs e)
		{
			bool IsSpecificKey = false;
			string mappedKey = "";

			// Letters are shown in upper case only when pressed alone or with Shift; with Ctrl or
			// Alt the casing is left normal.
			if (e.Modifiers.ToString() == "None" || e.Modifiers.ToString() == "Shift")
			{
				if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
				{
					this.txtAssignKey.CharacterCasing = CharacterCasing.Upper;
				}
				else
				{
					this.txtAssignKey.CharacterCasing = CharacterCasing.Normal;
				}
			}
			else
			{
				this.txtAssignKey.CharacterCasing = CharacterCasing.Normal;
			}

			// These KeyData strings describe presses of modifier keys alone; returning early keeps
			// the previous key and checkboxes until a non-modifier key arrives.
			if (e.KeyData.ToString() == "ControlKey, Control" ||
				e.KeyData.ToString() == "Menu, Alt" ||
				e.KeyData.ToString() == "ShiftKey, Shift" ||
				e.KeyData.ToString() == "ControlKey, Control, Alt" ||
				e.KeyData.ToString() == "Menu, Control, Alt" ||
				e.KeyData.ToString() == "ShiftKey, Shift, Control, Alt" ||
				e.KeyData.ToString() == "Menu, Shift, Control, Alt" ||
				e.KeyData.ToString() == "ControlKey, Shift, Control, Alt" ||
				e.KeyData.ToString() == "ShiftKey, Shift, Control" ||
				e.KeyData.ToString() == "ControlKey, Shift, Control" ||
				e.KeyData.ToString() == "ShiftKey, Shift, Alt" ||
				e.KeyData.ToString() == "Menu, Shift, Alt")
			{
				return;
			}

			// The checkboxes are cleared before any refusal, so a refused key leaves no modifier
			// shown; they are set again further down from e.Modifiers.
			this.chkAlt.Checked = false;
			this.chkCtrl.Checked = false;
			this.chkShift.Checked = false;

			// numpad digits, or number keys without a modifier
			if ((e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) ||
				(e.Modifiers.ToString() == "None" && e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9))
			{
				e.Handled = true;
				CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_FAILASSIGNCHAR, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Info);
				lblKeyID.Text = "";
				txtAssignKey.Text = "";
				return;
			}

			// lock keys, Windows keys, Apps, Multiply, Enter, Alt+F4, Shift+3, Shift+8
			if (e.KeyCode.Equals(Keys.Capital) ||
				e.KeyCode.Equals(Keys.Scroll) ||
				e.KeyCode.Equals(Keys.NumLock) ||
				e.KeyCode.Equals(Keys.LWin) ||
				e.KeyCode.Equals(Keys.RWin) ||
				e.KeyCode.Equals(Keys.Apps) ||
				e.KeyCode.Equals(Keys.Multiply) ||
				(e.Modifiers.ToString() == "None" && e.KeyCode.Equals(Keys.Return)) ||
				(e.Modifiers.ToString() == "Alt" && e.KeyCode == Keys.F4) ||
				(e.Modifiers.ToString() == "Shift" && e.KeyCode == Keys.D3) ||
				(e.Modifiers.ToString() == "Shift" && e.KeyCode == Keys.D8))
			{
				CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_FAILASSIGNCHAR, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Info);
				lblKeyID.Text = "";
				txtAssignKey.Text = "";
				return;
			}

			// modifier + digit
			if (e.Modifiers.ToString() != "None")
			{
				// With a modifier held, a digit is kept only as KeyData text such as "D5, Control"
				// and the box is emptied, which disables OK; Shift+D3 and Shift+D8 were already
				// refused above.
				if ((((int)e.KeyCode >= (int)Keys.D0 && (int)e.KeyCode <= (int)Keys.D9) ||
					((int)e.KeyCode >= (int)Keys.NumPad0 && (int)e.KeyCode <= (int)Keys.NumPad9)))
				{
					lblKeyID.Text = e.KeyData.ToString();
					txtAssignKey.Text = "";
					return;
				}
			}

			// Backspace
			if (e.KeyCode.Equals(Keys.Back))
			{
				// Backspace clears both the key and its ID instead of being recorded as a key.
				lblKeyID.Text = "";
				txtAssignKey.Text = "";
				e.Handled = true;
				return;
			}
			// alt + space key
			if ((e.Modifiers.ToString() == "Alt") && e.KeyCode == Keys.Space)
			{
				CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_FAILASSIGNCHAR, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Info);
				lblKeyID.Text = "";
				txtAssignKey.Text = "";
				return;
			}

			// The checkboxes follow e.Modifiers, except that Ctrl and Alt are not shown for Oem
			// keys; e.g. Ctrl+Shift+F5 checks Ctrl and Shift.
			if (e.Modifiers.ToString().Contains("Control") && !e.KeyCode.ToString().Contains("Oem"))
			{
				if ((int)e.KeyCode < 48 || (int)e.KeyCode > 57)
				{
					chkCtrl.Checked = true;
				}
			}
			if (e.Modifiers.ToString().Contains("Alt") && !e.KeyCode.ToString().Contains("Oem"))
			{
				if ((int)e.KeyCode < 48 || (int)e.KeyCode > 57)
				{
					chkAlt.Checked = true;
				}
			}
			if (e.Modifiers.ToString().Contains("Shift"))
			{
				if ((int)e.KeyCode < 48 || (int)e.KeyCode > 57)
				{
					chkShift.Checked = true;
				}
			}

			// Oem keys keep only their KeyData text in lblKeyID and leave the box empty, which
			// disables OK; Shift may still show in its checkbox.
			if (e.KeyCode.ToString().Contains("Oem"))
			{
				lblKeyID.Text = e.KeyData.ToString();
				txtAssignKey.Text = "";
				e.Handled = true;
				return;
			}
			// A few keys get display text in place of their Keys name, e.g. Keys.Next shows
			// "PageDown" and Keys.Add shows "+"; other keys fall through to e.KeyCode.ToString(),
			// so F5 shows "F5".
			if (e.KeyCode.Equals(Keys.Return))
			{
				mappedKey = "Enter";
				IsSpecificKey = true;
			}
			else if (e.KeyCode.Equals(Keys.Decimal))
			{
				mappedKey = ".";
				IsSpecificKey = true;
			}
			else if (e.KeyCode.Equals(Keys.Add))
			{
				mappedKey = "+";
				IsSpecificKey = true;
			}
			else if (e.KeyCode.Equals(Keys.Subtract))
			{
				mappedKey = "-";
				IsSpecificKey = true;
			}
			else if (e.KeyCode.Equals(Keys.Divide))
			{
				mappedKey = "/";
				IsSpecificKey = true;
			}
			else if (e.KeyCode.Equals(Keys.Next))
			{
				mappedKey = "PageDown";
				IsSpecificKey = true;
			}
			else if (e.KeyCode.Equals(Keys.Delete))
			{
				// Handled is set so the Delete key is only recorded, not applied as an edit to the
				// box's text.
				lblKeyID.Text = e.KeyData.ToString();
				txtAssignKey.Text = e.KeyCode.ToString();
				e.Handled = true;
				return;
			}

			if (IsSpecificKey)
			{
				txtAssignKey.Text = mappedKey;
			}
			else
			{
				txtAssignKey.Text = e.KeyCode.ToString();
			}
			// lblKeyID gets the full KeyData text, e.g. "F5, Shift, Control", and becomes strKeyID
			// on OK.
			lblKeyID.Text = e.KeyData.ToString();


		}

		/// <summary>
		/// Because MaxLength is 1, a printable key would be refused while KeyDown's text fills the
		/// box; emptying it lets the typed character become the content, e.g. "a" ends up as "A"
		/// through the casing set in KeyDown.
		/// </summary>
		private void txtAssignKey_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (Char.IsSymbol(e.KeyChar) || Char.IsLetterOrDigit(e.KeyChar))
			{
				txtAssignKey.Text = "";
			}
		}

		/// <summary>
		/// Builds the map in the fixed order Ctrl, Shift, Alt, e.g. Ctrl and Alt checked with "X"
		/// gives "Ctrl + Alt + X"; the constructor's prefix stripping reads this format back, and
		/// the strKeyMap field is overwritten as a side effect.
		/// </summary>
		private string GetKeyMap()
		{
			strKeyMap = "";

			if (chkCtrl.Checked)
			{
				strKeyMap += "Ctrl + ";
			}
			if (chkShift.Checked)
			{
				strKeyMap += "Shift + ";
			}
			if (chkAlt.Checked)
			{
				strKeyMap += "Alt + ";
			}

			strKeyMap += txtAssignKey.Text;
			return strKeyMap;
		}

		/// <summary>
		/// Only shows the failure message with the given name appended in parentheses; it compares
		/// nothing itself, and the parameter hides the strKeyName field.
		/// </summary>
		public void CheckSameKeyMap(string strKeyName)
		{
			string sName = strKeyName;
			CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_FAILASSIGNCHAR + " (" + sName + ")", CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Info);
			return;
		}

		public void CheckSameKeyMapForConsole()
		{
			CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_FAILASSIGNCHARFORCONSOLEONLY, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Info);
		}
		#endregion KeyMap Search

		#region private void keyMapOperation_Click(object sender, EventArgs e)
		/// <summary>
		/// Dispatches on the sender's Name, so the designer names "btnOK", "btnDelete" and
		/// "btnCancel" must stay unchanged.
		/// </summary>
		private void keyMapOperation_Click(object sender, EventArgs e)
		{
			switch (((Button)sender).Name)
			{
				case "btnOK":
					// The fields are filled before setOkParam fires because handlers read them
					// from the form.
					strKeyName = lblKeyName.Text;
					strKeyID = lblKeyID.Text;
					strKeyMap = GetKeyMap();
					if (setOkParam != null)
						setOkParam(this, new EventArgs());
					break;
				case "btnDelete":
					if (setDeleteParam != null)
						setDeleteParam(this, new EventArgs());
					break;
				case "btnCancel":
					this.Close();
					break;
			}
		}
		#endregion

		#region FocusRadio
		/// <summary>
		/// Raised without a null check when txtAssignKey gains or loses focus, so a handler must be
		/// attached before that happens.
		/// </summary>
		internal event EventHandler<Components.CCustomItems.EventArgs<bool>> AssignKeyFocus;
		private void txtAssignKey_Enter(object sender, EventArgs e)
		{
			this.AssignKeyFocus(this, new Components.CCustomItems.EventArgs<bool>(true));	
		}

		private void txtAssignKey_Leave(object sender, EventArgs e)
		{
			this.AssignKeyFocus(this, new Components.CCustomItems.EventArgs<bool>(false));	
		}
		#endregion

		/// <summary>
		/// Alt+F4 sets the shared CDataBuffer.bCloseKeyAssign flag before normal processing, so the
		/// FormClosing that follows can cancel the close.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData.ToString() == "F4, Alt")
				CDataBuffer.bCloseKeyAssign = true;

			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// A close is refused once while the flag is set, and the flag is reset on every attempt,
		/// so Cancel and later closes still go through.
		/// </summary>
		private void CKeyAssign_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (CDataBuffer.bCloseKeyAssign == true)
				e.Cancel = true;

			CDataBuffer.bCloseKeyAssign = false;
		}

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
		/// KeyPreview is on and the three checkboxes are disabled, so they only show modifiers set
		/// by KeyDown; txtAssignKey has MaxLength 1, and lblKeyID is hidden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CKeyAssign));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkShift = new System.Windows.Forms.CheckBox();
			this.chkAlt = new System.Windows.Forms.CheckBox();
			this.chkCtrl = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblKey = new System.Windows.Forms.Label();
			this.lblKeyName = new System.Windows.Forms.Label();
			this.lblDispKeyName = new System.Windows.Forms.Label();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.txtAssignKey = new Components.CKeyAssignTextBox.CKeyAssignTextBox();
			this.lblKeyID = new System.Windows.Forms.Label();
			this.tableLayoutPanel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.ColumnCount = 5;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this.tableLayoutPanel1.Controls.Add(this.groupBox1, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.btnOK, 3, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblKey, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.lblKeyName, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblDispKeyName, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.btnDelete, 3, 2);
			this.tableLayoutPanel1.Controls.Add(this.btnCancel, 3, 3);
			this.tableLayoutPanel1.Controls.Add(this.txtAssignKey, 2, 2);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 5;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 27.27273F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 27.27273F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 27.27273F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(289, 157);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.SetColumnSpan(this.groupBox1, 2);
			this.groupBox1.Controls.Add(this.chkShift);
			this.groupBox1.Controls.Add(this.chkAlt);
			this.groupBox1.Controls.Add(this.chkCtrl);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(8, 101);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(182, 36);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// chkShift
			// 
			this.chkShift.AutoSize = true;
			this.chkShift.Enabled = false;
			this.chkShift.Location = new System.Drawing.Point(119, 15);
			this.chkShift.Name = "chkShift";
			this.chkShift.Size = new System.Drawing.Size(48, 18);
			this.chkShift.TabIndex = 2;
			this.chkShift.Text = "Shift";
			this.chkShift.UseVisualStyleBackColor = true;
			// 
			// chkAlt
			// 
			this.chkAlt.AutoSize = true;
			this.chkAlt.Enabled = false;
			this.chkAlt.Location = new System.Drawing.Point(65, 15);
			this.chkAlt.Name = "chkAlt";
			this.chkAlt.Size = new System.Drawing.Size(39, 18);
			this.chkAlt.TabIndex = 1;
			this.chkAlt.Text = "Alt";
			this.chkAlt.UseVisualStyleBackColor = true;
			// 
			// chkCtrl
			// 
			this.chkCtrl.AutoSize = true;
			this.chkCtrl.Enabled = false;
			this.chkCtrl.Location = new System.Drawing.Point(17, 15);
			this.chkCtrl.Name = "chkCtrl";
			this.chkCtrl.Size = new System.Drawing.Size(42, 18);
			this.chkCtrl.TabIndex = 0;
			this.chkCtrl.Text = "Ctrl";
			this.chkCtrl.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnOK.Location = new System.Drawing.Point(196, 22);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(85, 25);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.keyMapOperation_Click);
			// 
			// lblKey
			// 
			this.lblKey.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lblKey.AutoSize = true;
			this.lblKey.Location = new System.Drawing.Point(38, 70);
			this.lblKey.Name = "lblKey";
			this.lblKey.Size = new System.Drawing.Size(32, 14);
			this.lblKey.TabIndex = 5;
			this.lblKey.Text = "Key :";
			// 
			// lblKeyName
			// 
			this.lblKeyName.AutoEllipsis = true;
			this.lblKeyName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblKeyName.Location = new System.Drawing.Point(76, 14);
			this.lblKeyName.Name = "lblKeyName";
			this.lblKeyName.Size = new System.Drawing.Size(114, 42);
			this.lblKeyName.TabIndex = 6;
			this.lblKeyName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblKeyName.UseMnemonic = false;
			// 
			// lblDispKeyName
			// 
			this.lblDispKeyName.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lblDispKeyName.AutoSize = true;
			this.lblDispKeyName.Location = new System.Drawing.Point(8, 28);
			this.lblDispKeyName.Name = "lblDispKeyName";
			this.lblDispKeyName.Size = new System.Drawing.Size(62, 14);
			this.lblDispKeyName.TabIndex = 4;
			this.lblDispKeyName.Text = "Key Name :";
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnDelete.Location = new System.Drawing.Point(196, 64);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(85, 25);
			this.btnDelete.TabIndex = 2;
			this.btnDelete.Text = "Delete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.keyMapOperation_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnCancel.Location = new System.Drawing.Point(196, 106);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(85, 25);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.keyMapOperation_Click);
			// 
			// txtAssignKey
			// 
			this.txtAssignKey.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtAssignKey.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtAssignKey.Location = new System.Drawing.Point(76, 67);
			this.txtAssignKey.MaxLength = 1;
			this.txtAssignKey.Name = "txtAssignKey";
			this.txtAssignKey.Size = new System.Drawing.Size(114, 20);
			this.txtAssignKey.TabIndex = 0;
			this.txtAssignKey.Enter += new System.EventHandler(this.txtAssignKey_Enter);
			this.txtAssignKey.Leave += new System.EventHandler(this.txtAssignKey_Leave);
			this.txtAssignKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAssignKey_KeyPress);
			this.txtAssignKey.TextChanged += new System.EventHandler(this.txtAssignKey_TextChanged);
			this.txtAssignKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAssignKey_KeyDown);
			// 
			// lblKeyID
			// 
			this.lblKeyID.AutoSize = true;
			this.lblKeyID.Location = new System.Drawing.Point(6, 65);
			this.lblKeyID.Name = "lblKeyID";
			this.lblKeyID.Size = new System.Drawing.Size(0, 14);
			this.lblKeyID.TabIndex = 1;
			this.lblKeyID.Visible = false;
			// 
			// CKeyAssign
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = CA.Properties.Resources.imgKeyAssign_body;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(289, 157);
			this.Controls.Add(this.lblKeyID);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CKeyAssign";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Key Assign";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CKeyAssign_FormClosing);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
