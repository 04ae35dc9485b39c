using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using CA.Login.AcqStruc;
using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CForm;
using LoggerIF;

namespace CA.Login
{
    /// <summary>
    /// The download panel shown between the login and the main window. It runs the login
    /// acquisition: Acquisition_PBX_Info starts the queue of CAcqInfoFrmPBX, and every reply that
    /// CMain reports through AcquisitionResultHandle sends the next request. The static members
    /// serve the steps and the reply handlers, which reach the panel through GetInstance.
    /// </summary>
    public partial class AcqInfoFrmPBX : CPanelForm
    {
        #region Variables
        /// <summary>
        /// The number of the last step of the old fixed progress (updateProgressBar): the time
        /// service.
        /// </summary>
        private const int ACQ_LAST_STEP = 21;

        private static AcqInfoFrmPBX m_this = null;

        /// <summary>
        /// Set when the user cancels the download; the next reply then fails the acquisition and
        /// CMain shows the login panel again.
        /// </summary>
        public static bool boStopAcqPBXInfo = false;

        /// <summary>
        /// The table revisions of the phone system, split from the GetSystemInformation reply.
        /// </summary>
        public static string[] strTemp;

        /// <summary>
        /// The queue of the running acquisition; null before the first one starts.
        /// </summary>
        public static CAcqInfoFrmPBX m_AcqHelper = null;

        public event EventHandler acquiredSuccess;
        public event EventHandler logoutEvent;
        #endregion

        public AcqInfoFrmPBX()
        {
            InitializeComponent();
            m_this = this;
            InitLanguage();
        }

        /// <summary>
        /// The panel that CMain made; a new one only when there is none yet.
        /// </summary>
        public static AcqInfoFrmPBX GetInstance
        {
            get
            {
                if (m_this == null || m_this.IsDisposed)
                {
                    m_this = new AcqInfoFrmPBX();
                }
                return m_this;
            }
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.PB_CA_TITLE;
            lbl_Wait.Text = CConstant.GetInstance.PB_WAIT;
            btn_Cancel.Text = CConstant.GetInstance.MBX_CANCEL;
        }

        #region Panel
        /// <summary>
        /// Puts the panel back to its start before a login: empty bar, "Connecting", and a
        /// cancel that has not been pressed.
        /// </summary>
        public void InitAcqFrm()
        {
            boStopAcqPBXInfo = false;
            m_AcqHelper = null;
            InitLanguage();
            pgb_Acquisition.Value = 0;
            lbl_Server.Text = string.Empty;
            lbl_Status.Text = "Connecting";
            btn_Cancel.Enabled = true;
        }

        public void updateLabel(string strLabel)
        {
            if (!RunOnPanelThread(delegate { updateLabel(strLabel); }))
            {
                return;
            }
            lbl_Status.Text = strLabel;
            lbl_Status.Refresh();
        }

        /// <summary>
        /// Names the server whose data is being downloaded (the network servers after the own one).
        /// </summary>
        public void UpdatePBXLabel(string strServerName)
        {
            if (!RunOnPanelThread(delegate { UpdatePBXLabel(strServerName); }))
            {
                return;
            }
            lbl_Server.Text = strServerName;
        }

        /// <summary>
        /// Moves the bar one step; it stays full once it gets there.
        /// </summary>
        public void NotifyAcqProgress()
        {
            if (!RunOnPanelThread(delegate { NotifyAcqProgress(); }))
            {
                return;
            }
            if (pgb_Acquisition.Value < pgb_Acquisition.Maximum)
            {
                pgb_Acquisition.Value++;
            }
        }

        /// <summary>
        /// Starts the bar again, empty, with iStepCount steps.
        /// </summary>
        public void InitProgressBarStep(int iStepCount)
        {
            if (!RunOnPanelThread(delegate { InitProgressBarStep(iStepCount); }))
            {
                return;
            }
            pgb_Acquisition.Value = 0;
            pgb_Acquisition.Maximum = Math.Max(iStepCount, 1);
        }

        /// <summary>
        /// Fills the bar when a part of the download is done: the own server (false) or the whole
        /// download including the network servers (true).
        /// </summary>
        public void NotifySuccess(bool bAllCompleted)
        {
            if (!RunOnPanelThread(delegate { NotifySuccess(bAllCompleted); }))
            {
                return;
            }
            pgb_Acquisition.Value = pgb_Acquisition.Maximum;
            if (bAllCompleted)
            {
                lbl_Server.Text = string.Empty;
                btn_Cancel.Enabled = false;
            }
        }

        /// <summary>
        /// Runs the call on the panel's thread when it comes from another one (the network
        /// download answers on worker threads). False when the caller must not go on itself.
        /// </summary>
        private bool RunOnPanelThread(MethodInvoker call)
        {
            if (!this.InvokeRequired)
            {
                return true;
            }
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke(call);
            }
            return false;
        }

        /// <summary>
        /// The next reply stops the download and the login panel comes back; before the queue
        /// exists, that is the reply to the device data request (CMain.Response_GetExtDevData).
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            CDebugLog.writeInfo("[AcqInfoFrmPBX] Cancel the acquisition.");
            boStopAcqPBXInfo = true;
            btn_Cancel.Enabled = false;
        }
        #endregion

        #region Acquisition
        /// <summary>
        /// Starts the download from the phone system with the first step of a new queue.
        /// </summary>
        public void Acquisition_PBX_Info()
        {
            m_AcqHelper = new CAcqInfoFrmPBX();
            InitProgressBarStep(m_AcqHelper.PBXListCount);
            CDebugLog.writeInfo("[AcqInfoFrmPBX] Acquisition start.");
            if (m_AcqHelper.CallNextAcqRequest() == CAcqInfoFrmPBX.AcqAPIReqCase.CSTA_NG)
            {
                CErrorLog.writeError("[AcqInfoFrmPBX][Acquisition_PBX_Info] The first request was not sent.");
            }
        }

        /// <summary>
        /// Takes the result of one reply of the download and sends the next request. The steps
        /// that send one request per group (incoming, voice mail, broadcast and UM groups) go on
        /// only after the reply of their last group. False ends the download as failed: a failed
        /// reply, a request that was not sent, or a cancel by the user.
        /// </summary>
        public bool AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList currAPI,
            CDataStrucMain.RequestCommonResult acqResult,
            object objReturnDataStruct = null)
        {
            if (boStopAcqPBXInfo)
            {
                CErrorLog.writeError("[AcqInfoFrmPBX][AcquisitionResultHandle] user click cancel: " + currAPI.ToString());
                return false;
            }
            if (m_AcqHelper == null)
            {
                CErrorLog.writeError("[AcqInfoFrmPBX][AcquisitionResultHandle] No acquisition is running: " + currAPI.ToString());
                return false;
            }
            if (IsFailResult(acqResult))
            {
                CErrorLog.writeError("[AcqInfoFrmPBX][AcquisitionResultHandle] " + currAPI.ToString() + " returned " + acqResult.ToString());
                return false;
            }

            switch (currAPI)
            {
                case CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetIncomingGroupMember:
                    m_AcqHelper.m_iIncomingGroupMember++;
                    if (m_AcqHelper.m_iIncomingGroupMember < GlobalData.CAcqInfo.IncomingGroupDictionary.Count)
                    {
                        return true;
                    }
                    m_AcqHelper.m_iIncomingGroupMember = 0;
                    break;

                case CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetVMGroupMember:
                    m_AcqHelper.m_iVMGroupMember++;
                    if (m_AcqHelper.m_iVMGroupMember < CDataBuffer.lstVMGroupList.Count)
                    {
                        return true;
                    }
                    m_AcqHelper.m_iVMGroupMember = 0;
                    break;

                case CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetBroadcastGroupMember:
                    m_AcqHelper.m_iBroadcastGroupMember++;
                    if (m_AcqHelper.m_iBroadcastGroupMember < CDataBuffer.lstBroadcastGroupList.Count)
                    {
                        return true;
                    }
                    m_AcqHelper.m_iBroadcastGroupMember = 0;
                    break;

                case CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetUMGroupMember:
                    m_AcqHelper.UMGroupMemberCount++;
                    if (m_AcqHelper.UMGroupMemberCount < CDataBuffer.lstUMGroupList.Count)
                    {
                        return true;
                    }
                    m_AcqHelper.UMGroupMemberCount = 0;
                    break;

                case CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemSpeedDial:
                    // A tenant's speed dials (tenant 1 to 8) are followed by the next tenant that
                    // changed; the system speed dials (tenant 0) end the step.
                    CDataStructGetListMember.GetSystemSpeedDial speedDial = objReturnDataStruct as CDataStructGetListMember.GetSystemSpeedDial;
                    if (speedDial != null && speedDial.tenantNo > 0 && speedDial.tenantNo <= GetAllTenantSpeedDial.MAX_NCP_SPEEDDIAL)
                    {
                        if (NextTenantSpeedDial(speedDial.tenantNo))
                        {
                            return true;
                        }
                    }
                    break;

                default:
                    break;
            }
            return CallNextAcqRequest();
        }

        /// <summary>
        /// Requests the speed dials of the next changed tenant after iTenantNo and takes the
        /// unchanged ones between from the database. True when a request was sent; false when
        /// no tenant is left, after all eight lists went into the combined list.
        /// </summary>
        private bool NextTenantSpeedDial(int iTenantNo)
        {
            int iNextTenant = CAcqInfoFrmPBX.GetNextSpeedDialNumber(iTenantNo + 1);
            for (int i = iTenantNo + 1; i < iNextTenant && i <= GetAllTenantSpeedDial.MAX_NCP_SPEEDDIAL; i++)
            {
                GetAllTenantSpeedDial.LoadSpeedDialFromDB(i);
            }
            if (iNextTenant <= GetAllTenantSpeedDial.MAX_NCP_SPEEDDIAL)
            {
                CMain.m_speedDialCounter = -1;
                return CClientEngineClientIF.GetSystemSpeedDial(0, GetAllTenantSpeedDial.GETSPEEDDIALNUMBER, iNextTenant);
            }
            for (int i = 1; i <= GetAllTenantSpeedDial.MAX_NCP_SPEEDDIAL; i++)
            {
                GetAllTenantSpeedDial.StoreTenantSDIntoMainTenantSD(i);
            }
            return false;
        }

        /// <summary>
        /// An empty queue is no failure: the reply of the last step (the time service) ends the
        /// download in CMain.
        /// </summary>
        private bool CallNextAcqRequest()
        {
            CAcqInfoFrmPBX.AcqAPIReqCase iRtnCase = m_AcqHelper.CallNextAcqRequest();
            if (iRtnCase == CAcqInfoFrmPBX.AcqAPIReqCase.CSTA_NG)
            {
                CErrorLog.writeError("[AcqInfoFrmPBX][CallNextAcqRequest] The request was not sent.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Results that end the download. Request_APINotExist, NoData and the like only mean
        /// that the phone system has nothing for the step, so the download goes on.
        /// </summary>
        private static bool IsFailResult(CDataStrucMain.RequestCommonResult acqResult)
        {
            switch (acqResult)
            {
                case CDataStrucMain.RequestCommonResult.Fail:
                case CDataStrucMain.RequestCommonResult.CANCEL:
                case CDataStrucMain.RequestCommonResult.Stop:
                case CDataStrucMain.RequestCommonResult.resultTIMEOUT:
                case CDataStrucMain.RequestCommonResult.ParamCheckingFail:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The progress of the download in the fixed steps of its reply handlers (16 system speed
        /// dial, 19 extension device data, 21 time service). A failure is only logged, the
        /// handler fails the download itself; the success of the last step ends the download,
        /// except in supervisor mode, where the CA-enabled ICD group list comes next and its
        /// reply ends it (CMain.Response_GetCAEnabledICDGroupList).
        /// </summary>
        public static void updateProgressBar(int iStep, bool bSuccess)
        {
            if (!bSuccess)
            {
                CErrorLog.writeError("[AcqInfoFrmPBX][updateProgressBar] Step " + iStep.ToString() + " failed.");
                return;
            }
            if (iStep >= ACQ_LAST_STEP && CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
            {
                if (!CClientEngineClientIF.GetCAEnabledICDGroupList())
                {
                    CErrorLog.writeError("[AcqInfoFrmPBX][updateProgressBar] GetCAEnabledICDGroupList was not sent.");
                }
            }
            else if (iStep >= ACQ_LAST_STEP)
            {
                GetInstance.NotifySuccess(true);
                if (GetInstance.acquiredSuccess != null)
                {
                    GetInstance.acquiredSuccess(GetInstance, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Requests the time service of the tenant of the own extension's group. False when the
        /// own extension is in no known group or the request was not sent.
        /// </summary>
        public static bool callGetTimeService()
        {
            int tenantNo = OwnTenantNo();
            if (tenantNo >= 0)
            {
                return CClientEngineClientIF.GetTimeService(tenantNo);
            }
            CErrorLog.writeError("[AcqInfoFrmPBX][callGetTimeService] No extension group for " + CDataBuffer.strExt);
            return false;
        }

        /// <summary>
        /// The tenant of the first group in the group list that the own extension belongs to, as
        /// CFunctionKeyActions.SetTimeService_Validation finds it; -1 without one.
        /// </summary>
        public static int OwnTenantNo()
        {
            CDataStructGetListMember.ExtensionGroupMember ownMember;
            if (GlobalData.CAcqInfo.ExtensionGroupMemberDictionary != null &&
                CDataBuffer.lstGetExtensionGroupList != null &&
                GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.TryGetValue(CDataBuffer.strExt, out ownMember))
            {
                foreach (CDataStructGetListMember.ExtensionGroupList extGroup in CDataBuffer.lstGetExtensionGroupList)
                {
                    if (extGroup.extGroupNo == ownMember.extGroupNo)
                    {
                        return extGroup.tenantNo;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Requests the device data of the own extension again. The argument is not used.
        /// </summary>
        public static void callGetExtDevData(object state)
        {
            if (!CClientEngineClientIF.GetExtDevData(CDataBuffer.strExt))
            {
                CErrorLog.writeError("[AcqInfoFrmPBX][callGetExtDevData] GetExtDevData request fail");
            }
        }

        /// <summary>
        /// Marks each person in the contact list as an extension of the phone system (0) when its
        /// office phone is an extension group member, otherwise 1. Door phones and sensors keep
        /// theirs.
        /// </summary>
        public static void updateExtFlag()
        {
            if (CDataBuffer.dtblContactList == null || GlobalData.CAcqInfo.ExtensionGroupMemberDictionary == null)
            {
                return;
            }
            foreach (DataRow drContact in CDataBuffer.dtblContactList.Rows)
            {
                if (drContact.RowState == DataRowState.Deleted ||
                    (drContact["Contact_Type"] != DBNull.Value && Convert.ToInt32(drContact["Contact_Type"]) != 0))
                {
                    continue;
                }
                drContact["Ext_Flag"] = GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(drContact["Phone_Office"].ToString()) ? 0 : 1;
            }
        }

        /// <summary>
        /// The revisions as one comma-separated text, as they are stored in the database.
        /// </summary>
        public static string GetRevisionsStr(int[] revision)
        {
            if (revision == null)
            {
                return string.Empty;
            }
            return string.Join(",", Array.ConvertAll(revision, delegate(int iRevision) { return iRevision.ToString(); }));
        }

        /// <summary>
        /// Fills lstBuffer (a new list when null) with one T per row of the cached table; each
        /// column goes to the field or property of the same name, other columns (the row ID) are
        /// skipped. Null when a value does not fit, so the caller requests the list instead.
        /// </summary>
        public static List<T> CopyToCDataBuffer<T>(DataTable dtblCache, List<T> lstBuffer) where T : new()
        {
            try
            {
                if (lstBuffer == null)
                {
                    lstBuffer = new List<T>();
                }
                else
                {
                    lstBuffer.Clear();
                }
                foreach (DataRow drCache in dtblCache.Rows)
                {
                    object objItem = new T();
                    foreach (DataColumn dcCache in dtblCache.Columns)
                    {
                        if (drCache[dcCache] == DBNull.Value)
                        {
                            continue;
                        }
                        FieldInfo field = typeof(T).GetField(dcCache.ColumnName);
                        if (field != null)
                        {
                            field.SetValue(objItem, ToMemberType(drCache[dcCache], field.FieldType));
                            continue;
                        }
                        PropertyInfo property = typeof(T).GetProperty(dcCache.ColumnName);
                        if (property != null && property.CanWrite)
                        {
                            property.SetValue(objItem, ToMemberType(drCache[dcCache], property.PropertyType), null);
                        }
                    }
                    lstBuffer.Add((T)objItem);
                }
                return lstBuffer;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[AcqInfoFrmPBX][CopyToCDataBuffer] " + typeof(T).Name + ": " + ex.Message);
                return null;
            }
        }

        private static object ToMemberType(object objValue, Type memberType)
        {
            if (memberType.IsEnum)
            {
                return Enum.ToObject(memberType, Convert.ToInt32(objValue));
            }
            return Convert.ChangeType(objValue, memberType);
        }
        #endregion
    }
}
