using System;
using CA.Main;
using Components.CDialog;

namespace CA.CallControl
{
    /// <summary>
    /// Tells the user where a call was parked: the park area of the park device.
    /// </summary>
    public partial class CParkCall : CSmallDialog
    {
        private int iParkedDevNo;

        public CParkCall(int iParkedDevNo)
        {
            InitializeComponent();
            this.iParkedDevNo = iParkedDevNo;
            InitLanguage();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.FRM_CALLPARKED;
            lblParked.Text = CConstant.GetInstance.LB_PARKEDNUM;
            // A park device that belongs to no area is shown by its own number.
            int iArea = CClsCallControl.GetParkAreaNum(iParkedDevNo);
            lblParkedNum.Text = (iArea == -1 ? iParkedDevNo : iArea).ToString();
            btnOK.Text = CConstant.GetInstance.BT_OK;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
