/*
 * Presents a dialog for editing one of twelve function keys: the user picks a key, sees its stored
 * type, parameter and label, and on OK the edits are written to the shared function-key structures
 * and to the buffered function-key table. The constructor builds the controls, fills the key and
 * type lists, and then selects the first key, which loads that key's mapping. Setting the type
 * list from a mapping runs the type handler, which clears the label and refills the parameter list
 * with extensions or paging groups. The key handler then restores the stored parameter and label
 * on top of that. The key-structures object must be set before any key is selected, since both the
 * key handler and the OK handler read mappings from it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Web.UI;
using CA.Main;
using Components.CForm;
using Components.CImageComboBox;
using LoggerIF;

namespace CA.Function_Key
{
    /// <summary>
    /// Form to Modify Function Key button
    /// </summary>
    public class CFunctionKeyModify : CABaseForm
    {
        #region Global variables

        /// <summary>
        /// Source of the key-to-button mappings that are shown and the object that OK writes back
        /// to; it is assigned only when the constructor gets a non-null value, and GetKeyMappings
        /// hands the same object back to the caller.
        /// </summary>
        private CFunctionKeyStructures m_fkStructures;
        private ImageList m_ImgListContactListStatus;
        private DataRow[] m_ContactGroup;
        /// <summary>
        /// Chooses the direction in which PopulateContactList sorts extensions by display name.
        /// </summary>
        private SortOrder m_ExtListSortOrder;
        private ToolTip m_ExtCallToolTip = new ToolTip();
        /// <summary>
        /// Supplies the extension number and contact name for each entry in the extension list; a
        /// null argument never replaces a table that is already held.
        /// </summary>
        private DataTable m_ExtensionListInformation;

        #endregion Global variables

        #region Controls

        private System.ComponentModel.IContainer components;
        private Label m_lblFuncKey;
        private CDividerCombox m_cbboxFunctionKey;
        private Button m_btnOk;
        private Button m_btnCancel;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private Label m_lblType;
        private CDividerCombox m_cbboxType;
        private Label m_lblLabel;
        private TextBox m_txtLabel;
        private Label m_lblParameter;
        private CDividerCombox m_cbboxParameter;
        private DataGridView m_dgvContactDetail;
        private GroupBox groupBox1;
        private DataGridViewImageColumn Status;
        private DataGridViewImageColumn AbsentMsgIcon;
        private DataGridViewTextBoxColumn Contact;

        #endregion Controls

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="functionKeyStructures">Function Key data</param>
        /// <param name="imglstContactStatusList">Image List</param>
        /// <param name="contactGroup">Data row</param>
        /// <param name="ExtListSortOrder">Sort Order</param>
        /// <param name="ExtensionListInformation">Datatable to hold Extension List Information</param>
        public CFunctionKeyModify(CFunctionKeyStructures functionKeyStructures, ImageList imglstContactStatusList,
                                  DataRow[] contactGroup, SortOrder ExtListSortOrder, DataTable ExtensionListInformation)
        {
            // Must run first, because InitLanguage and the lines below read and change the
            // controls it creates.
            InitializeComponent();

            // Set background image.
            this.BackgroundImage = CA.Properties.Resources.img_255x143;

            // Besides the texts, this fills the type and key lists, so they already hold items
            // when the first key is selected further down.
            InitLanguage();

            // Throws before any field is stored, so a dialog built with a null image list never
            // gets past its constructor.
            if (imglstContactStatusList == null)
            {
                throw new Exception("Image list cannot be null!");
            }
            this.m_ContactGroup = contactGroup;
            this.m_ExtListSortOrder = ExtListSortOrder;
            this.m_ImgListContactListStatus = imglstContactStatusList;
            if (ExtensionListInformation != null)
            {
                this.m_ExtensionListInformation = ExtensionListInformation;
            }
            // The contact grid and the label box share one spot; ShowExtensionCallDetails shows
            // exactly one of them at a time.
            this.m_dgvContactDetail.Location = this.m_txtLabel.Location;
            // The Contact column takes the grid width less the Status column, e.g. 191 - 37 = 154
            // with the sizes set in InitializeComponent.
            this.m_dgvContactDetail.Columns["Contact"].Width = (this.m_dgvContactDetail.Width - this.m_dgvContactDetail.Columns["Status"].Width);

            if (functionKeyStructures != null)
            {
                this.m_fkStructures = functionKeyStructures;
                // Going from no selection to index 0 raises SelectedIndexChanged, which loads key
                // 1's mapping, so m_fkStructures has to be assigned on the line above; with a null
                // argument no key is selected and nothing is loaded.
                m_cbboxFunctionKey.SelectedIndex = 0;
            }
        }

        #endregion Constructor

        #region [Language]

        /// <summary>
        /// Apply language to dialog.
        /// </summary>
        public override void InitLanguage()
        {
            // The base texts are applied first, then the texts for this dialog.
            base.InitLanguage();

            this.Text = CConstant.GetInstance.FLD_MODIFY;
            m_lblFuncKey.Text = CConstant.GetInstance.lbl_FunctionKey;
            m_lblType.Text = CConstant.GetInstance.LB_CONTACTTYPE;
            m_lblParameter.Text = CConstant.GetInstance.lbl_Parameter;
            m_lblLabel.Text = CConstant.GetInstance.lbl_Label;

            m_btnOk.Text = CConstant.GetInstance.MBX_OK;
            m_btnCancel.Text = CConstant.GetInstance.MBX_CANCEL;
            // Both lists are cleared and refilled here, so calling InitLanguage again drops the
            // current key and type selections.
            InitFunctionKeys();
        }

        #endregion [Language]

        #region Common Methods

        /// <summary>
        /// Sets the common contact group.
        /// </summary>
        /// <param name="drContactGroup">data row</param>
        public void SetCommonContactGroup(DataRow[] drContactGroup)
        {
            m_ContactGroup = drContactGroup;
        }

        /// <summary>
        /// Sets the extension list table
        /// </summary>
        public void SetExtensionListTable(DataTable ExtensionListTable)
        {
            // A null table is ignored, and the previously held table stays in use.
            if (ExtensionListTable != null)
            {
                m_ExtensionListInformation = ExtensionListTable;
            }
        }

        /// <summary>
        /// Initialize Function key Combo box
        /// </summary>
        private void InitFunctionKeys()
        {
            m_cbboxType.Items.Clear();
            // The enum values run from 1 to count with no gaps, so combo index i stands for type
            // i+1. The other handlers rely on this when they cast the combo index to FunctionKeyType.
            for (int i = 1; i <= Enum.GetNames(typeof(FunctionKeyType)).Length; i++)
            {
                // The type handlers later compare the selected text with GetKeyTypeDisplay results
                // and look types up with FindStringExact, so every type needs its own distinct
                // display text.
                m_cbboxType.Items.Add(CFunctionKeyStructures.GetKeyTypeDisplay((FunctionKeyType)i));
            }
            // Twelve entries are added, and entry i stands for key id i+1; both handlers compare
            // m_keyId against the selected index plus one.
            m_cbboxFunctionKey.Items.Clear();
            m_cbboxFunctionKey.Items.Add(CConstant.GetInstance.lbl_Key1);
            m_cbboxFunctionKey.Items.Add(CConstant.GetInstance.lbl_Key2);
            m_cbboxFunctionKey.Items.Add(CConstant.GetInstance.lbl_Key3);
            m_cbboxFunctionKey.Items.Add(CConstant.GetInstance.lbl_Key4);
            m_cbboxFunctionKey.Items.Add(CConstant.GetInstance.lbl_Key5);
            m_cbboxFunctionKey.Items.Add(CConstant.GetInstance.lbl_Key6);
            m_cbboxFunctionKey.Items.Add(CConstant.GetInstance.lbl_Key7);
            m_cbboxFunctionKey.Items.Add(CConstant.GetInstance.lbl_Key8);
            m_cbboxFunctionKey.Items.Add(CConstant.GetInstance.lbl_Key9);
            m_cbboxFunctionKey.Items.Add(CConstant.GetInstance.lbl_Key10);
            m_cbboxFunctionKey.Items.Add(CConstant.GetInstance.lbl_Key11);
            m_cbboxFunctionKey.Items.Add(CConstant.GetInstance.lbl_Key12);
        }

        #endregion Common Methods

        #region Form Events

        /// <summary>
        /// OnSelect Function Key
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cbboxFunctionKey_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int selindex = m_cbboxFunctionKey.SelectedIndex;
                // The index is -1 when nothing is selected, for example just after the list has
                // been cleared.
                if (selindex != -1)
                {
                    // Each Pair holds the key's Button in First and its StFunctionKeyParam in
                    // Second.
                    List<Pair> mappings = m_fkStructures.GetFunctionKeyMappings();
                    // OK is re-enabled for each newly chosen key and is disabled again below only
                    // when no extension can be offered.
                    m_btnOk.Enabled = true;

                    // The loop does not stop at the first match, so if several mappings share a
                    // key id, the last one leaves its values in the controls.
                    foreach (Pair buttonMap in mappings)
                    {
                        StFunctionKeyParam keyParam = (StFunctionKeyParam)buttonMap.Second;
                        if (keyParam.m_keyId == (selindex + 1))
                        {
                            // When this changes the selection, the type handler runs at once: it
                            // clears the label and refills the parameter list. That is why the
                            // parameter and label are set only after this line.
                            m_cbboxType.SelectedIndex = m_cbboxType.FindStringExact(CFunctionKeyStructures.GetKeyTypeDisplay(keyParam.m_FunctionKeyType));
                            int extId = -1;
                            switch (keyParam.m_FunctionKeyType)
                            {
                                case FunctionKeyType.ExtensionCall:
                                    
                                    // PopulateContactList only fills the list when the type
                                    // combo shows Extension Call. The type combo was set on the line
                                    // above, and its change handler has already run, so the list
                                    // holds the current contacts here.
                                    this.PopulateContactList();

                                    // The stored parameter has the form "number: name", so the
                                    // text before the first colon is the number, e.g. "201:
                                    // Reception" gives "201". A parameter with no colon makes
                                    // Substring throw, and the catch below logs it.
                                    string extNumber = keyParam.m_Parameter.Substring(0, keyParam.m_Parameter.IndexOf(":"));
                                    // FindString matches on a prefix, so the colon is included to
                                    // keep extension "10" from matching an entry "100: ...".
                                    extId = m_cbboxParameter.FindString(extNumber + ":");
                                    // If the stored extension is no longer listed, the first
                                    // extension is chosen instead; with an empty list nothing can
                                    // be chosen, so OK is disabled.
                                    if (extId != -1)
                                    {
                                        m_cbboxParameter.SelectedIndex = extId;
                                    }
                                    else
                                    {
                                        if (m_cbboxParameter.Items.Count > 0)
                                        {
                                            m_cbboxParameter.SelectedIndex = 0;
                                        }
                                        else
                                        {
                                            m_btnOk.Enabled = false;
                                        }
                                    }
                                    break;

                                case FunctionKeyType.PagingFixed:
                                    this.PopulateFixedPageGroups();

                                    // Paging groups are listed as two-digit text such as "05", and
                                    // FindString matches the stored parameter as a prefix of an
                                    // entry.
                                    extId = m_cbboxParameter.FindString(keyParam.m_Parameter);
                                    if (extId != -1)
                                    {
                                        m_cbboxParameter.SelectedIndex = extId;
                                    }
                                    else
                                    {
                                        m_cbboxParameter.SelectedIndex = 0;
                                    }
                                    // The label is restored here because the type handler emptied
                                    // it when the type was set.
                                    m_txtLabel.Text = keyParam.m_Label;
                                    break;

                                default:
                                    // For the other types the type handler has already emptied the
                                    // parameter list, and only the stored text and label are put
                                    // back.
                                    m_cbboxParameter.Text = keyParam.m_Parameter;
                                    m_txtLabel.Text = keyParam.m_Label;
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with the handler name as a prefix and then swallowed, so
                // the dialog stays open with whatever was loaded before the error.
                CErrorLog.writeError("[CFunctionKeyModify - m_cbboxFunctionKey_SelectedIndexChanged] - " + ex.Message);
            }
        }

        /// <summary>
        /// OnSelect type of Function Key
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cbboxType_SelectedValueChanged(object sender, EventArgs e)
        {
            // Check if type is extension or paging to turn on parameters
            m_cbboxParameter.Enabled = m_cbboxType.SelectedItem.ToString().Equals(CFunctionKeyStructures.GetKeyTypeDisplay(FunctionKeyType.ExtensionCall)) ||
                                       m_cbboxType.SelectedItem.ToString().Equals(CFunctionKeyStructures.GetKeyTypeDisplay(FunctionKeyType.PagingFixed));

            // Check if blank or ext call then turn on label text box
            m_txtLabel.Enabled = !m_cbboxType.SelectedItem.ToString().Equals(CFunctionKeyStructures.GetKeyTypeDisplay(FunctionKeyType.Blank)) &&
                                 !m_cbboxType.SelectedItem.ToString().Equals(CFunctionKeyStructures.GetKeyTypeDisplay(FunctionKeyType.ExtensionCall));
            // The label is cleared on every type change; when a key is being loaded, the key
            // handler writes the stored label afterwards.
            m_txtLabel.Text = string.Empty;
            // A type with no extension to offer disables OK again in the switch below.
            m_btnOk.Enabled = true; // to reset ok button

            // This cast relies on the type combo listing the FunctionKeyType values in enum order,
            // from type 1 at index 0, as InitFunctionKeys adds them. Changing that order would map
            // the combo to the wrong types here and in the OK handler.
            switch ((FunctionKeyType)(m_cbboxType.SelectedIndex + 1))
            {
                case FunctionKeyType.ExtensionCall:
                    // The type combo already shows Extension Call at this point, so the guard in
                    // PopulateContactList lets the list be filled.
                    this.PopulateContactList();
                    
                    // To select any extension by default if exist
                    if (m_cbboxParameter.Items.Count > 0)
                    {
                        m_cbboxParameter.SelectedIndex = 0;
                    }
                    else
                    {
                        // With no extensions there is no parameter to store, so OK stays disabled
                        // until another type or key is chosen.
                        m_btnOk.Enabled = false;
                    }
                    // Every branch passes false, so the contact grid stays hidden and the label
                    // box stays visible.
                    this.ShowExtensionCallDetails(false);
                    m_txtLabel.Enabled = false; // make sure that the label is disabled
                    break;

                case FunctionKeyType.PagingFixed:
                    this.PopulateFixedPageGroups();
                    // Selecting index 0 assumes the paging list has at least one group.
                    m_cbboxParameter.SelectedIndex = 0;
                    this.ShowExtensionCallDetails(false);
                    break;

                default:
                    // Types without a parameter have their text and items cleared, so OK stores an
                    // empty parameter for them.
                    m_cbboxParameter.Text = string.Empty;
                    m_cbboxParameter.Items.Clear();
                    this.ShowExtensionCallDetails(false);
                    break;
            }
        }

        #endregion Form Events

        #region Extension call information

        /// <summary>
        /// Populates contact data
        /// </summary>
        private void PopulateContactList()
        {
            // To populate all extensions in the combobox
            if (m_cbboxType.SelectedIndex + 1 == (int)FunctionKeyType.ExtensionCall)
            {
                // The list is cleared before refilling so that repeated calls don't add the same
                // extension twice.
                m_cbboxParameter.Items.Clear();

                // This grid is only a temporary sorter that is never added to the form; the sorted
                // rows are read back into the parameter list.
                DataGridView dataGridViewVal = new DataGridView();
                dataGridViewVal.ColumnCount = 2;
                dataGridViewVal.Columns[0].Name = "Extension";
                dataGridViewVal.Columns[1].Name = "DisplayName";

                // Each row gives its extension number and contact name as text.
                foreach (DataRow dr in m_ExtensionListInformation.Rows)
                {
                    string sExtension = dr[CFunctionKey.DTBL_COL_EXTNUMBER].ToString();
                    string sContactName = dr[CFunctionKey.DTBL_COL_CONTACTNAME].ToString();

                    dataGridViewVal.Rows.Add(new string[] { sExtension, sContactName });
                }

                // Ascending sorts by name A to Z; Descending, and also None, sort in reverse
                // order.
                dataGridViewVal.Sort(dataGridViewVal.Columns["DisplayName"], (m_ExtListSortOrder == SortOrder.Ascending ? System.ComponentModel.ListSortDirection.Ascending : System.ComponentModel.ListSortDirection.Descending));

                if (dataGridViewVal != null)
                {
                    for (int i = 0; i < dataGridViewVal.Rows.Count; i++)
                    {
                        string ExtNumber = string.Empty;
                        if (dataGridViewVal.Rows[i].Cells["Extension"].Value != null)
                        {
                            ExtNumber = dataGridViewVal.Rows[i].Cells["Extension"].Value.ToString();
                        }

                        string extName = string.Empty;
                        if (dataGridViewVal.Rows[i].Cells["DisplayName"].Value != null)
                        {
                            extName = dataGridViewVal.Rows[i].Cells["DisplayName"].Value.ToString();
                        }

                        // Null cells turn into empty strings, and rows with an empty extension are
                        // left out; the others appear as e.g. "201: Reception", which is the
                        // format the key handler splits on the colon.
                        if (!string.IsNullOrEmpty(ExtNumber))
                        {
                            m_cbboxParameter.Items.Add(ExtNumber + ": " + extName);
                        }
                    }
                }


            }
        }

        /// <summary>
        /// Populates paging groups.
        /// </summary>
        private void PopulateFixedPageGroups()
        {
            // Only while the type combo shows Paging (Fixed).
            if (m_cbboxType.SelectedIndex + 1 == (int)FunctionKeyType.PagingFixed)
            {
                m_cbboxParameter.Items.Clear();
                // With no buffered paging group list, 32 groups are offered; otherwise there is
                // one entry per buffered group, and none at all when the list is empty.
                int cnt = 32;
                if (CDataBuffer.lstPagingGroup != null)
                {
                    cnt = CDataBuffer.lstPagingGroup.Count;
                }
                for (int i = 1; i <= cnt; i++)
                {
                    // D2 pads to two digits, e.g. 7 gives "07" and 32 gives "32"; 100 would stay
                    // "100".
                    m_cbboxParameter.Items.Add(string.Format("{0:D2}", i));
                }
            }
        }

        /// <summary>
        /// Shows the Details of Extension Call
        /// </summary>
        /// <param name="showExtensionCallsDetails">Show extension call details accordingly</param>
        private void ShowExtensionCallDetails(bool showExtensionCallsDetails)
        {
            // The label box is visible exactly when the grid is hidden, since both share one
            // location.
            m_dgvContactDetail.Visible = showExtensionCallsDetails;
            m_txtLabel.Visible = !m_dgvContactDetail.Visible;
        }
        #endregion Extension call information

        /// <summary>
        /// Save Function key mappings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnOk_Click(object sender, EventArgs e)
        {
            // The button has DialogResult.OK, so a modal dialog closes with OK after this handler
            // even when no key is selected and nothing was saved.
            int selindex = m_cbboxFunctionKey.SelectedIndex;
            if (selindex != -1)
            {
                List<Pair> mappings = m_fkStructures.GetFunctionKeyMappings();

                foreach (Pair buttonMap in mappings)
                {
                    StFunctionKeyParam keyParam = (StFunctionKeyParam)buttonMap.Second;
                    if (keyParam.m_keyId == (selindex + 1))
                    {
                        // The type is stored as the combo index plus one, which works because the
                        // combo lists the enum values in order from type 1. The parameter is the combo's display
                        // text, so for an extension call it is stored as "number: name".
                        keyParam.m_FunctionKeyType = (FunctionKeyType)(m_cbboxType.SelectedIndex + 1);
                        keyParam.m_Parameter = m_cbboxParameter.Text;
                        keyParam.m_Label = m_txtLabel.Text;
                        // The updated parameters are handed back together with the button the
                        // mapping holds in First.
                        m_fkStructures.SetFunctionKey((Button)buttonMap.First, keyParam);

                        //Update buffer "dtblFunctionKey" after user selects modify button.
                        //Update to buffer
                        for (int i = 0; i < CDataBuffer.dtblFunctionKey.Rows.Count; i++)
                        {
                            // The buffer row is matched on its integer ID column, and the type is
                            // stored in it as the enum's integer value.
                            if ((int)CDataBuffer.dtblFunctionKey.Rows[i]["ID"] == keyParam.m_keyId)
                            {
                                CDataBuffer.dtblFunctionKey.Rows[i]["Type"] = (int)keyParam.m_FunctionKeyType;
                                CDataBuffer.dtblFunctionKey.Rows[i]["Parameter"] = keyParam.m_Parameter;
                                CDataBuffer.dtblFunctionKey.Rows[i]["Label"] = keyParam.m_Label;

                                // Only the first buffer row with a matching ID is updated.
                                break;
                            }
                        }

                        // Only the first mapping with this key id is saved.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Retrieve function keys
        /// </summary>
        /// <returns></returns>
        public CFunctionKeyStructures GetKeyMappings()
        {
            // This returns the same object that OK changed, so the caller can read the edits after
            // the dialog closes.
            return m_fkStructures;
        }

        private void CFunctionKeyModify_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Release backgroundImage
            if (this.BackgroundImage != null)
            {
                // The background image set in the constructor is disposed and cleared when the
                // form closes.
                this.BackgroundImage.Dispose();
                this.BackgroundImage = null;
            }

            // Every image held in the Status cells of the contact grid is disposed when the form
            // closes.
            foreach (DataGridViewRow item in m_dgvContactDetail.Rows)
            {
                Image image = (Image)item.Cells["Status"].Value;
                image.Dispose();
                image = null;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the key list's SelectedIndexChanged, the type list's
        /// SelectedValueChanged, the OK button's Click and the form's FormClosed handlers. OK and
        /// Cancel carry dialog results and are set as the accept and cancel buttons, so Enter and
        /// Esc act as OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle contactCellStyle = new DataGridViewCellStyle();
            this.m_lblFuncKey = new Label();
            this.m_cbboxFunctionKey = new CDividerCombox();
            this.m_btnOk = new Button();
            this.m_btnCancel = new Button();
            this.m_lblType = new Label();
            this.m_cbboxType = new CDividerCombox();
            this.m_lblLabel = new Label();
            this.m_txtLabel = new TextBox();
            this.m_lblParameter = new Label();
            this.m_cbboxParameter = new CDividerCombox();
            this.m_dgvContactDetail = new DataGridView();
            this.Status = new DataGridViewImageColumn();
            this.AbsentMsgIcon = new DataGridViewImageColumn();
            this.Contact = new DataGridViewTextBoxColumn();
            this.groupBox1 = new GroupBox();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvContactDetail)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblFuncKey
            // 
            this.m_lblFuncKey.AutoSize = true;
            this.m_lblFuncKey.BackColor = Color.Transparent;
            this.m_lblFuncKey.Location = new Point(13, 22);
            this.m_lblFuncKey.Name = "m_lblFuncKey";
            this.m_lblFuncKey.Size = new Size(72, 13);
            this.m_lblFuncKey.TabIndex = 0;
            this.m_lblFuncKey.Text = "Function Key:";
            // 
            // m_cbboxFunctionKey
            // 
            this.m_cbboxFunctionKey.DrawMode = DrawMode.OwnerDrawVariable;
            this.m_cbboxFunctionKey.DropDownHeight = 159;
            this.m_cbboxFunctionKey.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbboxFunctionKey.IntegralHeight = false;
            this.m_cbboxFunctionKey.LineWidth = 1;
            this.m_cbboxFunctionKey.Location = new Point(125, 19);
            this.m_cbboxFunctionKey.Name = "m_cbboxFunctionKey";
            this.m_cbboxFunctionKey.Size = new Size(191, 21);
            this.m_cbboxFunctionKey.TabIndex = 0;
            this.m_cbboxFunctionKey.SelectedIndexChanged += new EventHandler(this.m_cbboxFunctionKey_SelectedIndexChanged);
            // 
            // m_btnOk
            // 
            this.m_btnOk.BackColor = Color.Transparent;
            this.m_btnOk.DialogResult = DialogResult.OK;
            this.m_btnOk.Location = new Point(41, 210);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new Size(119, 29);
            this.m_btnOk.TabIndex = 2;
            this.m_btnOk.Text = "Ok";
            this.m_btnOk.UseVisualStyleBackColor = false;
            this.m_btnOk.Click += new EventHandler(this.m_btnOk_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.BackColor = Color.Transparent;
            this.m_btnCancel.DialogResult = DialogResult.Cancel;
            this.m_btnCancel.Location = new Point(176, 210);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new Size(119, 29);
            this.m_btnCancel.TabIndex = 3;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            // 
            // m_lblType
            // 
            this.m_lblType.AutoSize = true;
            this.m_lblType.Location = new Point(7, 28);
            this.m_lblType.Name = "m_lblType";
            this.m_lblType.Size = new Size(34, 13);
            this.m_lblType.TabIndex = 4;
            this.m_lblType.Text = "Type:";
            // 
            // m_cbboxType
            // 
            this.m_cbboxType.DrawMode = DrawMode.OwnerDrawVariable;
            this.m_cbboxType.DropDownHeight = 212;
            this.m_cbboxType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbboxType.FormattingEnabled = true;
            this.m_cbboxType.IntegralHeight = false;
            this.m_cbboxType.LineWidth = 1;
            this.m_cbboxType.Location = new Point(116, 25);
            this.m_cbboxType.Name = "m_cbboxType";
            this.m_cbboxType.Size = new Size(191, 21);
            this.m_cbboxType.TabIndex = 0;
            this.m_cbboxType.SelectedValueChanged += new EventHandler(this.m_cbboxType_SelectedValueChanged);
            // 
            // m_lblLabel
            // 
            this.m_lblLabel.AutoSize = true;
            this.m_lblLabel.Location = new Point(7, 94);
            this.m_lblLabel.Name = "m_lblLabel";
            this.m_lblLabel.Size = new Size(36, 13);
            this.m_lblLabel.TabIndex = 6;
            this.m_lblLabel.Text = "Label:";
            // 
            // m_txtLabel
            // 
            this.m_txtLabel.AccessibleRole = AccessibleRole.None;
            this.m_txtLabel.Location = new Point(116, 91);
            this.m_txtLabel.MaxLength = 20;
            this.m_txtLabel.Name = "m_txtLabel";
            this.m_txtLabel.Size = new Size(191, 20);
            this.m_txtLabel.TabIndex = 2;
            // 
            // m_lblParameter
            // 
            this.m_lblParameter.AutoSize = true;
            this.m_lblParameter.Location = new Point(7, 61);
            this.m_lblParameter.Name = "m_lblParameter";
            this.m_lblParameter.Size = new Size(58, 13);
            this.m_lblParameter.TabIndex = 5;
            this.m_lblParameter.Text = "Parameter:";
            // 
            // m_cbboxParameter
            // 
            this.m_cbboxParameter.DrawMode = DrawMode.OwnerDrawVariable;
            this.m_cbboxParameter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbboxParameter.Enabled = false;
            this.m_cbboxParameter.FormattingEnabled = true;
            this.m_cbboxParameter.LineWidth = 1;
            this.m_cbboxParameter.Location = new Point(116, 58);
            this.m_cbboxParameter.Name = "m_cbboxParameter";
            this.m_cbboxParameter.Size = new Size(191, 21);
            this.m_cbboxParameter.TabIndex = 1;
            // 
            // m_dgvContactDetail
            // 
            this.m_dgvContactDetail.AllowUserToAddRows = false;
            this.m_dgvContactDetail.AllowUserToDeleteRows = false;
            this.m_dgvContactDetail.AllowUserToResizeColumns = false;
            this.m_dgvContactDetail.AllowUserToResizeRows = false;
            this.m_dgvContactDetail.BackgroundColor = SystemColors.ActiveCaptionText;
            this.m_dgvContactDetail.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dgvContactDetail.ColumnHeadersVisible = false;
            this.m_dgvContactDetail.Columns.AddRange(new DataGridViewColumn[] {
            this.Status,
            this.AbsentMsgIcon,
            this.Contact});
            contactCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            contactCellStyle.BackColor = SystemColors.ControlLight;
            contactCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            contactCellStyle.ForeColor = SystemColors.ControlText;
            contactCellStyle.SelectionBackColor = SystemColors.HighlightText;
            contactCellStyle.SelectionForeColor = SystemColors.HighlightText;
            contactCellStyle.WrapMode = DataGridViewTriState.False;
            this.m_dgvContactDetail.DefaultCellStyle = contactCellStyle;
            this.m_dgvContactDetail.GridColor = SystemColors.ActiveCaptionText;
            this.m_dgvContactDetail.Location = new Point(116, 117);
            this.m_dgvContactDetail.MultiSelect = false;
            this.m_dgvContactDetail.Name = "m_dgvContactDetail";
            this.m_dgvContactDetail.ReadOnly = true;
            this.m_dgvContactDetail.RowHeadersVisible = false;
            this.m_dgvContactDetail.ScrollBars = ScrollBars.None;
            this.m_dgvContactDetail.Size = new Size(191, 20);
            this.m_dgvContactDetail.StandardTab = true;
            this.m_dgvContactDetail.TabIndex = 3;
            // 
            // Status
            // 
            this.Status.HeaderText = "";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            this.Status.Width = 37;
            // 
            // AbsentMsgIcon
            // 
            this.AbsentMsgIcon.HeaderText = "";
            this.AbsentMsgIcon.Name = "AbsentMsgIcon";
            this.AbsentMsgIcon.ReadOnly = true;
            this.AbsentMsgIcon.Width = 20;
            // 
            // Contact
            // 
            this.Contact.HeaderText = "";
            this.Contact.MinimumWidth = 2;
            this.Contact.Name = "Contact";
            this.Contact.ReadOnly = true;
            this.Contact.Width = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = Color.Transparent;
            this.groupBox1.BackgroundImageLayout = ImageLayout.Stretch;
            this.groupBox1.Controls.Add(this.m_dgvContactDetail);
            this.groupBox1.Controls.Add(this.m_cbboxParameter);
            this.groupBox1.Controls.Add(this.m_lblParameter);
            this.groupBox1.Controls.Add(this.m_txtLabel);
            this.groupBox1.Controls.Add(this.m_lblLabel);
            this.groupBox1.Controls.Add(this.m_cbboxType);
            this.groupBox1.Controls.Add(this.m_lblType);
            this.groupBox1.Location = new Point(9, 58);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(313, 146);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 2;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 150;
            // 
            // CFunctionKeyModify
            // 
            this.AcceptButton = this.m_btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.FormClosed += new FormClosedEventHandler(this.CFunctionKeyModify_FormClosed);
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new Size(334, 269);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.m_cbboxFunctionKey);
            this.Controls.Add(this.m_lblFuncKey);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CFunctionKeyModify";
            this.ShowInTaskbar = false;
            this.Text = "Modify";
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvContactDetail)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form Designer generated code
    }
}
