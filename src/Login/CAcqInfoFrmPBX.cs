/*
 * Drives PBX data acquisition at login through a queue of IBaseAcqAPICall steps built in a fixed
 * order when the object is created. CallNextAcqRequest runs the step at the head, removes it, and
 * carries on by itself while steps answer NextAPI. It returns the first CSTA_OK or CSTA_NG, or
 * AcquisitionComplete once the queue is empty. Steps decide whether to refetch through the static
 * IsAcqInforRequire, which compares CDataBuffer.Revision with tempCurrRevision.
 * ReInitialiseSpeedDial can push speed-dial steps back to the front, and PBXListCount reports how
 * many steps remain.
 */
using System;
using System.Collections.Generic;

using CA.Login.AcqStruc;
using CA.Main;
using LoggerIF;
using ClientEngine.DataStructure;
using GlobalData;


namespace CA.Login
{
    public class CAcqInfoFrmPBX
    {
        /// <summary>
        /// Names the acquisition steps; the run order comes from InitialiseAcqFromPBXList, not from
        /// these values.
        /// </summary>
        public enum CAPBXAcqInfoAPIList
        {
            StartMonitor = 0,
            GetSystemInformation,
            GetAlltenantSpeedDialRevision,
            GetSystemID,
            GetExtensionGroupList,
            GetExtensionGroupMember,
            GetFeatureList,
            GetTrunkGroupList,
            GetTrunkGroupMember,
            GetIncomingGroupList,
            GetIncomingGroupMember,
            GetVMGroupList,
            GetVMGroupMember,
            GetUMGroupList,
            GetUMGroupMember,
            GetBroadcastGroupList,
            GetBroadcastGroupMember,
            GetParkDevice,

            // CA
            StartCAMonitor,
            GetAllTenantSystemSpeedDial,
            GetSystemSpeedDial,
            GetPagingGroup,
            GetExternalPager,
            GetDoorPhoneList,
            GetExternalSensorList,
            GetPbxNumber,
            GetCOSNo,
            GetCOSSettingList,
            GetCentralizedVMList,
            GetSVMList,
            GetAgentLoginStatus,
            GetCALoginState,
            GetTimeService,
            GetCAEnabledICDGroupList,
            GetDeviceLocation,
            GetNetworkInterfaceDeviceList,
            GetAllSxdpMasterExtension,

        }
        /// <summary>
        /// CSTA_OK and CSTA_NG come from AcqAPIReqCaseConverter. NextAPI tells CallNextAcqRequest
        /// to run the next step at once. AcquisitionComplete is returned only when the queue is
        /// empty.
        /// </summary>
        public enum AcqAPIReqCase
        {
            CSTA_OK,
            CSTA_NG,
            NextAPI,
            AcquisitionComplete
        }
        /// <summary>
        /// Both arrays have 70 entries and are indexed directly by revision or tenant number, so an
        /// index of 70 or more throws; only IsTenantSpeedDialAcqRequire catches that.
        /// </summary>
        public static string[] tempCurrRevision = new string[70];
        public static string[] TempSpeedDialRevision = new string[70];
        /// <summary>
        /// Pending steps in run order; index 0 is always the next to run, and each step is removed
        /// once it has been called.
        /// </summary>
        private List<IBaseAcqAPICall> m_AcqFromPBXList;
        public int m_iIncomingGroupMember = 0;
        public int m_iVMGroupMember = 0;
        public int m_iBroadcastGroupMember = 0;

        // for CA
        private int m_iUMGroupMember = 0;
        public int UMGroupMemberCount
        {
            get { return m_iUMGroupMember; }
            set { m_iUMGroupMember = value; }
        }

        /// <summary>
        /// The speed-dial steps are kept as fields so ReInitialiseSpeedDial can find these exact
        /// instances with Contains and insert them again.
        /// </summary>
        private GetSystemSpeedDial getSystemSpeedDial = new GetSystemSpeedDial();
        private GetAllTenantSpeedDial getAllTenantSpeedDial = new GetAllTenantSpeedDial();
        private GetAllSxdpMasterExtension getAllSxdpMasterExtension = new GetAllSxdpMasterExtension();
        public CAcqInfoFrmPBX()
        {
            m_AcqFromPBXList = new List<IBaseAcqAPICall>();
            InitialiseAcqFromPBXList();
        }

        /// <summary>
        /// Order matters. StartMonitor runs first, and the extension and trunk group member steps
        /// come before GetFeatureList and GetIncomingGroupList, which register monitors for the
        /// members those steps leave in the buffers. getAllTenantSpeedDial is not queued here, only
        /// by ReInitialiseSpeedDial.
        /// </summary>
        private void InitialiseAcqFromPBXList()
        {
            m_AcqFromPBXList.Add(new StartMonitor());
            m_AcqFromPBXList.Add(new GetSystemInformation());
            m_AcqFromPBXList.Add(new GetSystemID());
            m_AcqFromPBXList.Add(new GetExtensionGroupList());
            m_AcqFromPBXList.Add(new GetExtensionGroupMember());
            m_AcqFromPBXList.Add(new GetFeatureList());
            m_AcqFromPBXList.Add(new GetTrunkGroupList());
            m_AcqFromPBXList.Add(new GetTrunkGroupMember());
            m_AcqFromPBXList.Add(new GetIncomingGroupList());
            m_AcqFromPBXList.Add(new GetIncomingGroupMember());
            m_AcqFromPBXList.Add(new GetVMGroupList());
            m_AcqFromPBXList.Add(new GetVMGroupMember());
            m_AcqFromPBXList.Add(new GetUMGroupList());
            m_AcqFromPBXList.Add(new GetUMGroupMember());
            m_AcqFromPBXList.Add(new GetBroadcastGroupList());
            m_AcqFromPBXList.Add(new GetBroadcastGroupMember());
            m_AcqFromPBXList.Add(new GetParkDevice());
            m_AcqFromPBXList.Add(getSystemSpeedDial);
            m_AcqFromPBXList.Add(new GetPagingGroup());
            m_AcqFromPBXList.Add(new GetExternalPager());
            m_AcqFromPBXList.Add(new GetDoorPhoneList());
            m_AcqFromPBXList.Add(new GetExternalSensorList());
            m_AcqFromPBXList.Add(new GetPbxNumber());
            m_AcqFromPBXList.Add(new GetCOSNo());
            m_AcqFromPBXList.Add(new GetCentralizedVMList());
            m_AcqFromPBXList.Add(new GetCOSSettingList());
            m_AcqFromPBXList.Add(new GetDeviceLocation());
            m_AcqFromPBXList.Add(new GetNetworkInterfaceDeviceList());
            m_AcqFromPBXList.Add(new GetSVMList());
            m_AcqFromPBXList.Add(new GetAllAbsentMessage());
            m_AcqFromPBXList.Add(new GetAllFwdDnd());
            m_AcqFromPBXList.Add(new StartCAMonitor());
            m_AcqFromPBXList.Add(new GetCALoginState());
            m_AcqFromPBXList.Add(getAllSxdpMasterExtension);
            m_AcqFromPBXList.Add(new GetAgentLoginStatus());
            m_AcqFromPBXList.Add(new GetTimeService());
        }

        /// <summary>
        /// Puts speed-dial steps back at the front. If the system speed-dial step is the head, a
        /// second reference to it goes in at index 1, so the same object runs again after
        /// CallNextAcqRequest removes the head. If the all-tenant step is the head, the system step
        /// goes in at index 1 and the all-tenant step at index 2. With neither queued, both go in
        /// after the current head. If one is queued but is not the head, nothing changes.
        /// </summary>
        public void ReInitialiseSpeedDial() 
        {
            if (m_AcqFromPBXList.Contains(getSystemSpeedDial))
            {
                if (m_AcqFromPBXList[0] == getSystemSpeedDial)
                {
                    m_AcqFromPBXList.Insert(1, getSystemSpeedDial);
                }
            } 
            else if (m_AcqFromPBXList.Contains(getAllTenantSpeedDial))
            {
                if (m_AcqFromPBXList[0] == getAllTenantSpeedDial)
                {
                    m_AcqFromPBXList.Insert(1, getSystemSpeedDial);
                    m_AcqFromPBXList.Insert(2, getAllTenantSpeedDial);
                }
            }
            else
            {
                m_AcqFromPBXList.Insert(1, getSystemSpeedDial);
                m_AcqFromPBXList.Insert(2, getAllTenantSpeedDial);
            }
        }

        /// <summary>
        /// Progress is notified on every call, recursive ones included, so steps that are skipped
        /// with NextAPI still count toward progress.
        /// </summary>
        public AcqAPIReqCase CallNextAcqRequest()
        {
            AcqInfoFrmPBX.GetInstance.NotifyAcqProgress();
            AcqAPIReqCase iRtnCase = AcqAPIReqCase.CSTA_NG;

            if (m_AcqFromPBXList == null)
            {
                iRtnCase = AcqAPIReqCase.CSTA_NG;
            }
            else
            {
                if (m_AcqFromPBXList.Count > 0)
                {
                    iRtnCase = m_AcqFromPBXList[0].MakeAcqCSTACall();
                    // The step is removed whatever it returned, so a step that gave CSTA_NG is not
                    // retried by a later call.
                    m_AcqFromPBXList.RemoveAt(0);
                    if (iRtnCase == AcqAPIReqCase.NextAPI)
                    {
                        // Recursion depth is at most the number of queued steps; the first result
                        // other than NextAPI ends it and is returned.
                        iRtnCase = CallNextAcqRequest();
                    }
                }
                else
                {
                    iRtnCase = AcqAPIReqCase.AcquisitionComplete;
                }
            }
            return iRtnCase;
        }

        public AcqAPIReqCase AcqAPICallBack()
        {
            AcqAPIReqCase iRtnCase = AcqAPIReqCase.CSTA_NG;
            if (m_AcqFromPBXList != null)
            {
                int iCount = m_AcqFromPBXList.Count;
            }
            return iRtnCase;
        }

        /// <summary>
        /// Returns true when a refetch is needed. SYSTEM_SPEED_DIAL always needs one. For any other
        /// index the answer is false only when CDataBuffer.Revision exists and its entry equals
        /// tempCurrRevision at the same index, so a null Revision forces a fetch.
        /// </summary>
        public static bool IsAcqInforRequire(int revisionIdx)
        {
            bool bRtnRequire = true;

            if (revisionIdx == CConstant.GetInstance.SYSTEM_SPEED_DIAL)
            {
                bRtnRequire = true;
            }
            else
            {
                if (CDataBuffer.Revision != null &&
                    CDataBuffer.Revision[revisionIdx] == tempCurrRevision[revisionIdx])
                {
                    bRtnRequire = false;
                }
            }
            return bRtnRequire;
        }

        /// <summary>
        /// Same check per tenant, made against SpeedDialRevision and TempSpeedDialRevision. Any
        /// exception, such as an index past either array, is logged and the method answers true.
        /// </summary>
        public static bool IsTenantSpeedDialAcqRequire(int iTenantNumber)
        {
            bool bRtnRequire = true;
            try
            {
                if (CDataBuffer.SpeedDialRevision != null &&
                    TempSpeedDialRevision != null &&
                    CDataBuffer.SpeedDialRevision[iTenantNumber] == TempSpeedDialRevision[iTenantNumber])
                {
                    bRtnRequire = false;
                }
            }
            catch (System.Exception ex)
            {
                CDebugLog.writeError("[CAcqInfoFrmPBX][IsTenantSpeedDialAcqRequire]" + ex.Message);
            }
            return bRtnRequire;
        }

        /// <summary>
        /// Returns the first index from iStartumber at which TempSpeedDialRevision and
        /// CDataBuffer.SpeedDialRevision differ, capped at 9. A null SpeedDialRevision or a
        /// negative start returns the start unchanged. Example: with start 2, entries 2 and 3 equal
        /// and entry 4 different, the result is 4; if entries 2 to 8 all match, the result is 9.
        /// </summary>
        public static int GetNextSpeedDialNumber(int iStartumber)
        {
            if (CDataBuffer.SpeedDialRevision == null)
            {
                return iStartumber;
            }
            else
            {

                if (iStartumber < 0)
                {
                    return iStartumber;
                }

                int iNextNum = iStartumber;
                for (; iNextNum < TempSpeedDialRevision.Length; iNextNum++)
                {
                    // Stops at 9 even while entries still match, so a start of 9 or more comes
                    // back unchanged.
                    if (iNextNum >= 9)
                    {
                        break;
                    }
                    if (TempSpeedDialRevision[iNextNum] != CDataBuffer.SpeedDialRevision[iNextNum])
                    {
                        break;
                    }
                }
                return iNextNum;
            }

        }

        /// <summary>
        /// true becomes CSTA_OK and false becomes CSTA_NG; the request-sending steps use this
        /// mapping for their send result.
        /// </summary>
        public static AcqAPIReqCase AcqAPIReqCaseConverter(bool bResult)
        {
            AcqAPIReqCase iRtnCase;
            if (bResult)
            {
                iRtnCase = AcqAPIReqCase.CSTA_OK;
            }
            else
            {
                iRtnCase = AcqAPIReqCase.CSTA_NG;
            }

            return iRtnCase;
        }

        /// <summary>
        /// Number of steps still queued, with a fixed 15 added in server mode. Example: 10 queued
        /// steps give 25 when CDataBuffer.boIsServerMode is true, and 10 otherwise.
        /// </summary>
        public int PBXListCount
        {
            get
            {
                if (CDataBuffer.boIsServerMode)
                {
                    return m_AcqFromPBXList.Count + 15;
                }
                else
                {
                    return m_AcqFromPBXList.Count;
                }
            }
        }
    }
}
