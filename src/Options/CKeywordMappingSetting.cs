/*
 * Runs a small dialog that pairs a schedule keyword with a function name chosen from a drop-down
 * list, optionally prefilled from a grid row. The constructor loads the list from the buffered
 * function table, applies localized captions, then copies the row's keyword and function name into
 * the controls. The OK button stays disabled while the keyword box is empty. Pressing OK copies
 * the inputs into the fields behind the read-only properties before closing, so callers read
 * StrScheduleKeyword, StrFunctionName and LocationNo after the dialog closes; Cancel or Escape
 * closes without setting them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CA.Main;

namespace CA.Options
{
    public partial class CKeywordMappingSetting : Components.CForm.CABaseForm
    {
        /// <summary>
        /// The three result fields are written only by NewKeywordMapping, so they keep these
        /// defaults (empty strings and 0) unless OK is pressed with a keyword and a list selection.
        /// </summary>
        private string strScheduleKeyword = string.Empty;
        private string strFunctionName = string.Empty;
        private int iLocationNo;

        public string StrScheduleKeyword
        {
            get { return strScheduleKeyword; }
        }

        public string StrFunctionName
        {
            get { return strFunctionName; }
        }

        public int LocationNo
        {
            get { return iLocationNo; }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public CKeywordMappingSetting(DataGridViewRow rowSelection)
        {
            // The list must be filled before the row's function name is selected below, because
            // SelectedItem can only pick from items already loaded.
            InitializeComponent();
            InitializeFunctionNameCombobox();
            InitLanguage();

            if (rowSelection != null)
            {
                // The cell lookups use the grid's column names, so they must match the columns of
                // the grid that supplies the row.
                string strFunctionName = rowSelection.Cells["Function Name"].Value.ToString();
                string strKeyword = rowSelection.Cells["Schedule Keyword"].Value.ToString();

                txtScheduleKeyword.Text = strKeyword;
                // The name is matched by value against the strings loaded by
                // InitializeFunctionNameCombobox.
                cboFunctionList.SelectedItem = strFunctionName;
                LoggerIF.CDebugLog.writeError(string.Format("[KeywordMappingSetting] Schedule Keyword: {0}", strKeyword));
                LoggerIF.CDebugLog.writeError(string.Format("[KeywordMappingSetting] Function Name: {0}", strFunctionName));
            }

            // Assigning a non-empty keyword above raises TextChanged, which enables OK; with no
            // row, or an empty keyword, no change event fires, so the button is disabled here.
            if (string.IsNullOrEmpty(txtScheduleKeyword.Text))
            {
                btnOK.Enabled = false;
            }

            txtScheduleKeyword.Focus();
        }

        /// <summary>
        /// Replaces the designer's captions with the localized strings from CConstant, after the
        /// base form has applied its own.
        /// </summary>
        public override void InitLanguage()
        {
            base.InitLanguage();

            this.lblFunctionName.Text = CConstant.GetInstance.OP_FUNCTIONLISTNAME;
            this.Text = CConstant.GetInstance.OP_KEYWORDMAPSETTING;
            this.lblKeyword.Text = CConstant.GetInstance.OP_SCHEDULEKEYWORD;
            this.btnOK.Text = CConstant.GetInstance.MBX_OK;
            this.btnCancel.Text = CConstant.GetInstance.MBX_CANCEL;
        }

        #region Control event

        /// <summary>
        /// Both buttons share this handler and are told apart by control Name, so renaming either
        /// button in the designer silently stops its case from matching.
        /// </summary>
        private void KeywordMappingOperation_Click(object sender, EventArgs e)
        {
            string name = ((Button)sender).Name;

            switch (name)
            {
                case "btnOK":
                    // The results are stored before Close so they can be read from the properties
                    // once the dialog returns.
                    NewKeywordMapping();
                    this.Close();
                    break;
                case "btnCancel":
                    this.Close();
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region Private method
        private void NewKeywordMapping()
        {
            // Nothing is stored unless there is a keyword and an entry is selected; SelectedIndex
            // is -1 when the list was never filled.
            if (!string.IsNullOrEmpty(txtScheduleKeyword.Text) && cboFunctionList.SelectedIndex != -1)
            {
                // Schedule Keyword field.
                strScheduleKeyword = txtScheduleKeyword.Text;

                // Function List Name dropdown list.
                strFunctionName = cboFunctionList.SelectedItem.ToString(); 

                // The first list entry is the blank string added by
                // InitializeFunctionNameCombobox. Choosing it gives an empty name and LocationNo
                // -1; choosing the third entry gives LocationNo 2, so real functions start at 1.
                if (string.IsNullOrEmpty(strFunctionName))
                {
                    iLocationNo = -1;
                }
                else
                {
                    iLocationNo = cboFunctionList.SelectedIndex;
                }
                LoggerIF.CDebugLog.writeError(string.Format("[KeywordMappingSetting - NewKeywordMapping ] Schedule Keyword: {0}", strScheduleKeyword));
                LoggerIF.CDebugLog.writeError(string.Format("[KeywordMappingSetting - NewKeywordMapping] Function Name: {0}", strFunctionName));
                LoggerIF.CDebugLog.writeError(string.Format("[KeywordMappingSetting - NewKeywordMapping] LocationNo: {0}", iLocationNo));

            }

        }

        #endregion

        /// <summary>
        /// Builds the drop-down items: one blank entry first, then every non-empty FN_Name in
        /// ascending Sequence order. The sort is set on the shared table's DefaultView and stays in
        /// place after this returns.
        /// </summary>
        private void InitializeFunctionNameCombobox()
        {
            List<string> listFunctionName = new List<string>();
            string strFunctionName = string.Empty;

            // Add empty first value
            listFunctionName.Add(strFunctionName);

            if (CDataBuffer.dtblFunctionList != null)
            {
                CDataBuffer.dtblFunctionList.DefaultView.Sort = "Sequence ASC";
                foreach (System.Data.DataRowView drv in CDataBuffer.dtblFunctionList.DefaultView)
                {
                    strFunctionName = drv["FN_Name"].ToString();
                    if (!string.IsNullOrEmpty(strFunctionName))
                    {
                        listFunctionName.Add(strFunctionName);
                    }
                }
                // The list is bound only when the table exists; otherwise the drop-down stays
                // empty.
                this.cboFunctionList.DataSource = listFunctionName;
            }
        }

        /// <summary>
        /// Keeps OK enabled only while the keyword box has text.
        /// </summary>
        private void txtScheduleKeyword_TextChanged(object sender, EventArgs e)
        {
            if (txtScheduleKeyword.Text.Length == 0)
            {
                btnOK.Enabled = false;
            }
            else
            {
                btnOK.Enabled = true;
            }
        }
        /// <summary>
        /// KeyPreview is set in the designer, so this sees Escape even while a child control has
        /// focus.
        /// </summary>
        private void KeywordMappingSetting_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
