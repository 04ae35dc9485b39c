using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CA.Main;

namespace CA.One_Look_Search
{
    public partial class CAddContactOption : Form
    {
        private int i_TabIndex=0;
        private readonly List<int> l_GroupIDs = new List<int>();
        /// <param name="iIndex">To remove current selected user`s contact group from combobox </param>
        public CAddContactOption(int iIndex)
        {
            this.InitializeComponent();
            this.InitCombox(iIndex);
  
        }
        /// <param name="iIndex">To remove current selected user`s contact group from combobox</param>
        private void InitCombox(int iIndex)
        {
            if (null != CDataBuffer.dtblMYListTab)
            {
                // Groups are listed in Sequence order, skipping the group given by iIndex. The own
                // server name is always added as the last item.
                CDataBuffer.dtblMYListTab.DefaultView.Sort = "Sequence ASC ";
                foreach (DataRowView row in CDataBuffer.dtblMYListTab.DefaultView)
                {
                    if (iIndex != (int)row["ID"])
                    {
                        this.cboAddToContact.Items.Add(row["Group_Name"].ToString());
                        this.l_GroupIDs.Add((int)row["ID"]);
                    }
                }
                this.cboAddToContact.Items.Add(CDataBuffer.OwnServerName);
                this.cboAddToContact.SelectedIndex = 0;
            }

            this.Text = this.AddContactOption.Text = CConstant.GetInstance.SEARCH_GRPBX_ADDTO;
            this.btnOK.Text = CConstant.GetInstance.MBX_OK;
            this.btnCancel.Text = CConstant.GetInstance.MBX_CANCEL;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.i_TabIndex = this.cboAddToContact.SelectedIndex;
            // The last item, the own server, is returned as -1 in iTabIndex. Any other position is
            // turned into a group ID through the IDs recorded when the combobox was filled.
            if (i_TabIndex == this.cboAddToContact.Items.Count - 1)
            {
                i_TabIndex = -1;
            }
            else
            {
                i_TabIndex = this.l_GroupIDs[i_TabIndex];

            }


            this.DialogResult = DialogResult.OK;

            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;

            this.Close();
        }

        /// <summary>
        /// Holds the chosen group ID, -1 for the own server, or 0 if OK was never pressed.
        /// </summary>
        public int iTabIndex
        {
            get { return this.i_TabIndex; }
        }
    }
}
