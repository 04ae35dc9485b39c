/*
 * Fills a read-only grid once, when the dialog is built, from the shared schedule list in
 * CDataBuffer: one row per entry, with the function name and its start and end times turned from
 * UTC into local text. The OK button is both the accept and the cancel button, so Enter and Escape
 * both close the dialog with OK.
 */
using System;
using System.Windows.Forms;

using ClientEngine.DataStructure;
using Components.CDialog;

namespace CA.Main
{
    /// <summary>
    /// Lists the function list schedules of the CA server: each function with the local time it
    /// starts and ends.
    /// </summary>
    public class CScheduleDisplay : CMediumDialog
    {
        private DataGridView dgv_Schedule;
        private DataGridViewTextBoxColumn col_FunctionName;
        private DataGridViewTextBoxColumn col_StartTime;
        private DataGridViewTextBoxColumn col_EndTime;
        private Button btn_OK;

        public CScheduleDisplay()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it sets texts on the columns and the button
            // that InitializeComponent creates.
            InitLanguage();

            // With no list loaded, the grid simply stays empty.
            if (CDataBuffer.g_lstCAServerScheduleList != null)
            {
                foreach (CDataStrucServerInfor.ServerScheduleList schedule in CDataBuffer.g_lstCAServerScheduleList)
                {
                    // The values follow the column order: name, start, end.
                    dgv_Schedule.Rows.Add(schedule.functionName, ToLocalText(schedule.startTime), ToLocalText(schedule.endTime));
                }
            }
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.SL_TITLE;
            col_FunctionName.HeaderText = CConstant.GetInstance.SL_FUNCTIONAME;
            col_StartTime.HeaderText = CConstant.GetInstance.SL_STARTDATETIME;
            col_EndTime.HeaderText = CConstant.GetInstance.SL_ENDDATETIME;
            btn_OK.Text = CConstant.GetInstance.BT_OK;
        }

        /// <summary>
        /// Server times are UTC; they are shown in local time. A time that is not a valid date is
        /// shown empty.
        /// </summary>
        private static string ToLocalText(CDataStrucMain.CATimeInfo time)
        {
            try
            {
                // An out-of-range part, e.g. month 0 or hour 24, throws here and the cell is left
                // blank; "g" gives the short date and short time of the current culture.
                DateTime utc = new DateTime(time.year, time.month, time.day, time.hour, time.minute, time.second, DateTimeKind.Utc);
                return utc.ToLocalTime().ToString("g");
            }
            catch (ArgumentOutOfRangeException)
            {
                return string.Empty;
            }
        }

        private void InitializeComponent()
        {
            this.dgv_Schedule = new DataGridView();
            this.col_FunctionName = new DataGridViewTextBoxColumn();
            this.col_StartTime = new DataGridViewTextBoxColumn();
            this.col_EndTime = new DataGridViewTextBoxColumn();
            this.btn_OK = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Schedule)).BeginInit();
            this.SuspendLayout();
            this.dgv_Schedule.AllowUserToAddRows = false;
            this.dgv_Schedule.AllowUserToDeleteRows = false;
            this.dgv_Schedule.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_Schedule.Columns.AddRange(new DataGridViewColumn[] { this.col_FunctionName, this.col_StartTime, this.col_EndTime });
            this.dgv_Schedule.Location = new System.Drawing.Point(12, 12);
            this.dgv_Schedule.ReadOnly = true;
            this.dgv_Schedule.RowHeadersVisible = false;
            this.dgv_Schedule.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv_Schedule.Size = new System.Drawing.Size(396, 300);
            this.dgv_Schedule.TabIndex = 0;
            this.col_FunctionName.Name = "FunctionName";
            this.col_StartTime.Name = "StartTime";
            this.col_EndTime.Name = "EndTime";
            this.btn_OK.DialogResult = DialogResult.OK;
            this.btn_OK.Location = new System.Drawing.Point(333, 324);
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 1;
            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_OK;
            this.ClientSize = new System.Drawing.Size(420, 359);
            this.Controls.Add(this.dgv_Schedule);
            this.Controls.Add(this.btn_OK);
            this.Name = "CScheduleDisplay";
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Schedule)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
