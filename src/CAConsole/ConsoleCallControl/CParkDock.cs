using System;
using System.Data;
using System.Windows.Forms;
using CA.CallControl;
using CA.Main;
using Components.CCustomItems;

namespace CA.CAConsole.ConsoleCallControl
{
    /// <summary>
    /// The console's list of parked calls, one row per park location. A talking call dragged
    /// from the call dock and dropped here is parked: at the free location it is dropped on, or
    /// automatically elsewhere (DropParkEvent gives the call ID and the park target).
    /// </summary>
    public partial class CParkDock : UserControl
    {
        /// <summary>
        /// The park target of the automatic park, as the call window sends it.
        /// </summary>
        private const int PARK_AUTO = 27328767;
        private const string CALLID_DRAG_AND_DROP_DELIMITER = "<Lorvolin-CallID-D-And-D>";

        private DataTable dtblParkCall = new DataTable();
        private bool callParkMode = true;

        public event EventHandler<EventArgs<string, int>> DropParkEvent;

        public CParkDock()
        {
            InitializeComponent();
            dtblParkCall.Columns.Add(CEnum.DTBL_PARKCOL.PK_LOCATIONID, typeof(int));
            dtblParkCall.Columns.Add(CEnum.DTBL_PARKCOL.PK_NAME, typeof(string));
            dtblParkCall.Columns.Add(CEnum.DTBL_PARKCOL.PK_NUMBER, typeof(string));
            dtblParkCall.Columns.Add(CEnum.DTBL_PARKCOL.PK_STARTTIME, typeof(string));
            dtblParkCall.Columns.Add(CEnum.DTBL_PARKCOL.PK_CALLID, typeof(string));
            dtblParkCall.PrimaryKey = new DataColumn[] { dtblParkCall.Columns[CEnum.DTBL_PARKCOL.PK_LOCATIONID] };
            dtblParkCall.DefaultView.Sort = CEnum.DTBL_PARKCOL.PK_LOCATIONID;
            dgvParkCall.AutoGenerateColumns = false;
            dgvParkCall.DataSource = dtblParkCall;
            InitLanguage();
        }

        public void InitLanguage()
        {
            lblTitle.Text = CConstant.GetInstance.CC_PARK;
            colLocation.HeaderText = CConstant.GetInstance.CA_HDRLOCATION;
            colName.HeaderText = CConstant.GetInstance.CB_NAME;
            colNumber.HeaderText = CConstant.GetInstance.ES_NUMBER;
            colStartTime.HeaderText = CConstant.GetInstance.GC_STARTTIME;
        }

        /// <summary>
        /// True while the list is shown; the expand button shows and hides it.
        /// </summary>
        public bool CallParkMode
        {
            get { return callParkMode; }
            set
            {
                callParkMode = value;
                dgvParkCall.Visible = value;
                btnExpand.Text = value ? "-" : "+";
            }
        }

        /// <summary>
        /// iIndex counts the park locations from 0; the list shows them from 1. A location that
        /// is taken already gets the new call.
        /// </summary>
        public void AddParkCall(int iIndex, string strName, string strNumber, string callID)
        {
            DataRow dr = dtblParkCall.Rows.Find(iIndex + 1);
            if (dr == null)
            {
                dr = dtblParkCall.NewRow();
                dr[CEnum.DTBL_PARKCOL.PK_LOCATIONID] = iIndex + 1;
                dtblParkCall.Rows.Add(dr);
            }
            dr[CEnum.DTBL_PARKCOL.PK_NAME] = strName;
            dr[CEnum.DTBL_PARKCOL.PK_NUMBER] = strNumber;
            dr[CEnum.DTBL_PARKCOL.PK_STARTTIME] = DateTime.Now.ToString("HH:mm:ss");
            dr[CEnum.DTBL_PARKCOL.PK_CALLID] = callID;
        }

        public void RemoveParkCall(string callID)
        {
            foreach (DataRow dr in dtblParkCall.Select(string.Format("{0} = '{1}'", CEnum.DTBL_PARKCOL.PK_CALLID, callID.Replace("'", "''"))))
            {
                dtblParkCall.Rows.Remove(dr);
            }
        }

        public void RemoveParkCall(int iIndex)
        {
            DataRow dr = dtblParkCall.Rows.Find(iIndex + 1);
            if (dr != null)
            {
                dtblParkCall.Rows.Remove(dr);
            }
        }

        public void RemoveAllParkCall()
        {
            dtblParkCall.Rows.Clear();
        }

        private void btnExpand_Click(object sender, EventArgs e)
        {
            CallParkMode = !CallParkMode;
        }

        private static string GetDraggedCallID(IDataObject data)
        {
            string strText = data.GetDataPresent(DataFormats.Text) ? data.GetData(DataFormats.Text).ToString() : string.Empty;
            int iDelimiter = strText.IndexOf(CALLID_DRAG_AND_DROP_DELIMITER);
            return iDelimiter > 0 ? strText.Substring(0, iDelimiter) : null;
        }

        private void dgvParkCall_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = GetDraggedCallID(e.Data) != null ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// A call dropped on an empty part of the list, or on a taken location, is parked
        /// automatically.
        /// </summary>
        private void dgvParkCall_DragDrop(object sender, DragEventArgs e)
        {
            string strCallID = GetDraggedCallID(e.Data);
            if (strCallID == null || DropParkEvent == null)
            {
                return;
            }

            int iParkTarget = PARK_AUTO;
            System.Drawing.Point pt = dgvParkCall.PointToClient(new System.Drawing.Point(e.X, e.Y));
            int iRow = dgvParkCall.HitTest(pt.X, pt.Y).RowIndex;
            if (iRow >= 0)
            {
                DataRowView drv = (DataRowView)dgvParkCall.Rows[iRow].DataBoundItem;
                if (string.IsNullOrEmpty(drv[CEnum.DTBL_PARKCOL.PK_CALLID].ToString()))
                {
                    int iDevice = CClsCallControl.GetParkDeviceNum((int)drv[CEnum.DTBL_PARKCOL.PK_LOCATIONID]);
                    if (iDevice != -1)
                    {
                        iParkTarget = iDevice;
                    }
                }
            }
            DropParkEvent(this, new EventArgs<string, int>(strCallID, iParkTarget));
        }
    }
}
