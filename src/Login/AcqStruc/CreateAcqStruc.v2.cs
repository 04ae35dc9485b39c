/*
 * Builds the login-time acquisition steps, each implementing IBaseAcqAPICall, so a caller can run
 * them one by one and read an AcqAPIReqCase from each. MakeAcqCSTACall shows a progress label,
 * logs, and then either sends requests through CClientEngineClientIF or fills CDataBuffer lists
 * from local CDB_SETTING tables. Request outcomes go through AcqAPIReqCaseConverter, and a step
 * with nothing to fetch returns NextAPI. State is shared through static GlobalData and CDataBuffer
 * members, so the member steps depend on group lists filled earlier. Only GetIncomingGroupMember
 * counts replies in PBXDataReply.
 */
using System;
using System.Collections.Generic;
using CA.DataBase;
using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using System.Linq;

namespace CA.Login.AcqStruc
{
	/// <summary>
	/// Sends one member request per incoming group, then counts the completed replies until every
	/// group has answered.
	/// </summary>
	public class GetIncomingGroupMember : IBaseAcqAPICall
	{
		/// <summary>
		/// Holds the number of Completed replies this instance has received. It is compared with
		/// the incoming group count to decide when to move on.
		/// </summary>
		private int iReturnCount = 0;

		/// <summary>
		/// Runs only when GlobalData.CAcqInfo.IncomingGroupDictionary holds at least one group;
		/// otherwise it returns NextAPI without sending anything.
		/// </summary>
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetIncomingGroupMember");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetIncomingGroupMember called.");
			CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;
			if (GlobalData.CAcqInfo.IncomingGroupDictionary != null &&
				GlobalData.CAcqInfo.IncomingGroupDictionary.Count > 0)
			{
				bool boCallResult = false;
				// Creates the member dictionary only when it is null, so members already stored in
				// it are kept rather than replaced.
				if (GlobalData.CAcqInfo.IncomingGroupMemberDictionary == null)
				{
					GlobalData.CAcqInfo.IncomingGroupMemberDictionary =
						new Dictionary<string, List<string>>();
				}

				// Because the dictionary is non-empty here, the loop runs at least once, and
				// boCallResult holds the result of the last request sent. The first refused
				// request stops the loop, so later groups are not requested and the false result
				// is what gets converted.
				foreach (var lstIncomingGroupList in GlobalData.CAcqInfo.IncomingGroupDictionary.Values)
				{
					boCallResult = CClientEngineClientIF.GetIncomingGroupMember(lstIncomingGroupList.groupDeviceNumber);
					if (boCallResult == false)
					{
						break;
					}
				}
				CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boCallResult);
			}
			else
			{
				CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
			}
			return CTIReqCase;
		}

		/// <summary>
		/// Combines each reply into a result. A Completed reply adds one to iReturnCount. When the
		/// count reaches the number of incoming groups, the result becomes NextAPI; otherwise it
		/// stays CSTA_OK so the caller waits for more replies. For example, with three groups the
		/// first two Completed replies give CSTA_OK and the third gives NextAPI.
		/// </summary>
		public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(
			CDataStrucMain.RequestCommonResult rtnResult, Object rtnData)
		{
			CAcqInfoFrmPBX.AcqAPIReqCase eResult = CAcqInfoFrmPBX.AcqAPIReqCase.CSTA_OK;

			if (rtnResult == CDataStrucMain.RequestCommonResult.Completed)
			{
				iReturnCount++;
			}

			if (iReturnCount == GlobalData.CAcqInfo.IncomingGroupDictionary.Count)
			{
				eResult = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
			}

			// An Error reply is checked last, so it wins over NextAPI even when the count already
			// matches. It returns CSTA_NG and does not change iReturnCount.
			if (rtnResult == CDataStrucMain.RequestCommonResult.Error)
			{
				eResult = CAcqInfoFrmPBX.AcqAPIReqCase.CSTA_NG;
			}

			return eResult;
		}
	}

	/// <summary>
	/// Requests the members of each voice-mail group in CDataBuffer.lstVMGroupList. It therefore
	/// relies on that list having been filled before this step runs.
	/// </summary>
	public class GetVMGroupMember : IBaseAcqAPICall
	{
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetVMGroupMember");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetVMGroupMember called.");
			CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;

			bool boCallResult = false;
			// Replaces the member buffer with an empty list before any request is sent. Members
			// from an earlier pass are dropped even when there are no groups to ask about.
			CDataBuffer.lstVMGroupMember = new List<CDataStructGetListMember.VMGroupMember>();
			if (CDataBuffer.lstVMGroupList != null
				&& CDataBuffer.lstVMGroupList.Count > 0)
			{
                // Uses each group's dialingNumber as the key and stops at the first request that
                // fails. The converter then sees false, and the remaining groups are not
                // requested.
                foreach (CDataStructGetListMember.VMGroupList vmGList in CDataBuffer.lstVMGroupList)
				{
					boCallResult = CClientEngineClientIF.GetVMGroupMember(vmGList.dialingNumber);
					if (boCallResult == false)
					{
						break;
					}
				}
				CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boCallResult);
			}
			else
			{
				// A null or empty group list means there is nothing to fetch, so the step moves
				// straight on.
				CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
			}
			return CTIReqCase;
		}

		public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(
			CDataStrucMain.RequestCommonResult rtnResult, Object rtnData)
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}

	public class GetVMGroupList : IBaseAcqAPICall
	{
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetVMGroupList");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetVMGroupList called.");
			CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;

			// Makes a single request with no local cache check, and the request result alone
			// decides the outcome.
			bool boCallResult = CClientEngineClientIF.GetVMGroupList();
			CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boCallResult);
			return CTIReqCase;
		}

		public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(
			CDataStrucMain.RequestCommonResult rtnResult, Object rtnData)
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}

	public class GetBroadcastGroupList : IBaseAcqAPICall
	{
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetBroadcastGroupList");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetBroadcastGroupList called.");
            CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;

            // Goes to the PBX when acquisition is flagged as required for broadcast group lists,
            // or when the local table has no rows. Only a populated table with no acquisition flag
            // lets the cached copy be used.
            if (CAcqInfoFrmPBX.IsAcqInforRequire(CConstant.GetInstance.BROADCAST_GROUP_LIST) ||
                CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Rows.Count <= 0)
		    {
                bool boCallResult = CClientEngineClientIF.GetBroadcastGroupList();
                CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boCallResult);
            }
            else
            {
				// Converts a copy of the stored table into the buffer list, so the stored table is
				// not handed out directly. The step moves on without a request unless the
				// conversion produces null.
				CDataBuffer.lstBroadcastGroupList = AcqInfoFrmPBX.CopyToCDataBuffer<CDataStructGetListMember.BroadcastGroupList>(
					CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Copy(), CDataBuffer.lstBroadcastGroupList);
				CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
				// Falls back to a PBX request when the table could not be turned into a list, so
				// the buffer is not left null.
				if (CDataBuffer.lstBroadcastGroupList == null)
				{
					bool boCallResult = CClientEngineClientIF.GetBroadcastGroupList();
					CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boCallResult);
				}
            }

		    return CTIReqCase;
		}

		public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(
			CDataStrucMain.RequestCommonResult rtnResult, Object rtnData)
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}

	/// <summary>
	/// Requests members for every broadcast group number in CDataBuffer.lstBroadcastGroupList. That
	/// list is filled by GetBroadcastGroupList from the table path, so that step must run first.
	/// </summary>
	public class GetBroadcastGroupMember : IBaseAcqAPICall
	{
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetBroadcastGroupMember");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetBroadcastGroupMember called.");
			CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;

			bool boCallResult = false;
			// Starts from an empty member list on every run, even when no groups exist.
			CDataBuffer.lstBroadcastGroupMember = new List<CDataStructGetListMember.BroadcastGroupMember>();
			if (CDataBuffer.lstBroadcastGroupList != null
				&& CDataBuffer.lstBroadcastGroupList.Count > 0)
			{
				// Stops at the first failed request. Because the list is non-empty here,
				// boCallResult is always set by at least one call.
				foreach (CDataStructGetListMember.BroadcastGroupList bGList in CDataBuffer.lstBroadcastGroupList)
				{
					boCallResult = CClientEngineClientIF.GetBroadcastGroupMember(bGList.broadcastGroupNo);
					if (boCallResult == false)
					{
						break;
					}
				}
				CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boCallResult);
			}
			else
			{
				CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
			}
			return CTIReqCase;
		}

		public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(
			CDataStrucMain.RequestCommonResult rtnResult, Object rtnData)
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}

	public class GetParkDevice : IBaseAcqAPICall
	{
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetParkDevice");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetParkDevice called.");
			CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;

			// Makes a single request, and its boolean result alone gives the step's outcome.
			bool boCallResult = CClientEngineClientIF.GetParkDevice();
			CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boCallResult);
			return CTIReqCase;
		}

		public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(
			CDataStrucMain.RequestCommonResult rtnResult, Object rtnData)
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}

	public class GetMessageWaiting : IBaseAcqAPICall
	{
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetMessageWaiting");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetMessageWaiting called.");
			CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;

			// Asks about the extension held in CDataBuffer.strExt, which must already be set when
			// this step runs.
			bool boCallResult = CClientEngineClientIF.GetMessageWaiting(CDataBuffer.strExt);
			CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boCallResult);
			return CTIReqCase;
		}

		public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(
			CDataStrucMain.RequestCommonResult rtnResult, Object rtnData)
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}

	/// <summary>
	/// Is the only step in this group whose decision depends on CDataBuffer.CurrentCAMode.
	/// </summary>
	public class StartCAMonitor : IBaseAcqAPICall
	{
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving StartCAMonitor");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]StartCAMonitor called.");
			CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;

			// The monitor starts in every mode except basic mode, and also in basic mode when
			// running in server mode. Only basic mode without server mode skips it.
			if (CDataBuffer.CurrentCAMode != CEnum.CAMode.basic ||
				(CDataBuffer.CurrentCAMode == CEnum.CAMode.basic &&
				CDataBuffer.boIsServerMode))
			{
				bool boCallResult = CClientEngineClientIF.StartCAMonitor(CDataBuffer.strExt);
				CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boCallResult);
			}
			else
			{
				CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
			}

			return CTIReqCase;
		}

		public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(
			CDataStrucMain.RequestCommonResult rtnResult, Object rtnData)
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}

    /// <summary>
    /// GetSystemSpeedDial API used by CA to get System speed dial information
    /// </summary>
    public class GetSystemSpeedDial : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetSystemSpeedDial");
            LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetSystemSpeedDial called.");
            // Empties an existing list in place before either path runs. A null list is left null
            // for CopyToCDataBuffer to handle.
            if (CDataBuffer.lstSystemSpeedDial != null)
            {
                CDataBuffer.lstSystemSpeedDial.Clear();
            }

            CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;
            // Server mode sets m_speedDialCounter to 19 and passes 1000 as the second argument.
            // Other modes set the counter to -1 and pass 50. The same pair is repeated in the
            // fallback below, so a change here must be made in both places.
            if (CAcqInfoFrmPBX.IsAcqInforRequire(CConstant.GetInstance.SYSTEM_SPEED_DIAL))
            {
                bool boCallResult;
                if (CDataBuffer.boIsServerMode)
                {
                    CMain.m_speedDialCounter = 19;
                    boCallResult = CClientEngineClientIF.GetSystemSpeedDial(0, 1000);
                }
                else
                {
                    CMain.m_speedDialCounter = -1;
                    boCallResult = CClientEngineClientIF.GetSystemSpeedDial(0, 50);
                }
                CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boCallResult);
            }
            else
            {
                // Without the acquisition flag, the stored speed dial table is copied into the
                // buffer and the step moves on without a request.
                CDataBuffer.lstSystemSpeedDial = AcqInfoFrmPBX.CopyToCDataBuffer<CDataStructGetListMember.SystemSpeedDial>(
                    CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Copy(), CDataBuffer.lstSystemSpeedDial);
                CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
                // A null result from the table copy falls back to the same PBX request as the
                // flagged path.
                if (CDataBuffer.lstSystemSpeedDial == null)
                {
                    bool boCallResult;
                    if (CDataBuffer.boIsServerMode)
                    {
                        CMain.m_speedDialCounter = 19;
                        boCallResult = CClientEngineClientIF.GetSystemSpeedDial(0, 1000);
                    }
                    else
                    {
                        CMain.m_speedDialCounter = -1;
                        boCallResult = CClientEngineClientIF.GetSystemSpeedDial(0, 50);
                    }
                    CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boCallResult);
                }
            }
            return CTIReqCase;
        }

        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(
            CDataStrucMain.RequestCommonResult rtnResult, Object rtnData)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }

    /// <summary>
    /// Get all tenant speed dial
    /// </summary>
    public class GetAllTenantSpeedDial : IBaseAcqAPICall
    {
        /// <summary>
        /// Highest tenant number handled. Every loop and switch in this class covers tenants 1
        /// through 8.
        /// </summary>
        public const int MAX_NCP_SPEEDDIAL = 8;
        /// <summary>
        /// Passed as the second argument of the per-tenant request in non-server mode.
        /// </summary>
        public const int GETSPEEDDIALNUMBER = 50;

        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetAllTenantSpeedDial");
            LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetAllTenantSpeedDial called.");
            // Runs before any tenant is loaded or appended, so the lists this step builds start
            // from whatever this call leaves behind.
            CDataBuffer.ClearAllTenantSpeedDialMemory();
            CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (CDataBuffer.boIsServerMode)
            {
                // In server mode, tenants that do not need acquisition are loaded from the
                // database and appended to the combined list at once. The others are collected
                // into a comma-separated string. For example, if only tenants 2 and 5 need it, the
                // string is "2,5,", keeping the trailing comma.
                for (int i = 1; i <= MAX_NCP_SPEEDDIAL; i++)
                {
                    if (CAcqInfoFrmPBX.IsTenantSpeedDialAcqRequire(i) == false)
                    {
                        LoadSpeedDialFromDB(i);
                        StoreTenantSDIntoMainTenantSD(i);
                    }
                    else
                    {
                        sb.Append(i);
                        sb.Append(",");
                    }
                }
                // One request covers every pending tenant. It is sent even when the string is
                // empty because all eight tenants were loaded locally.
                bool boCallResult = CClientEngineClientIF.GetAllTenantSystemSpeedDial(sb.ToString());
                CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boCallResult);
            }
            else
            {
                // Non-server mode handles one tenant per call. GetNextSpeedDialNumber(1) gives the
                // next tenant to fetch, and every lower tenant is reloaded from the database. For
                // example, a result of 3 reloads tenants 1 and 2 and then requests tenant 3 only.
                int iTenantNo = CAcqInfoFrmPBX.GetNextSpeedDialNumber(1);
                for (int i = 1; i < iTenantNo; i++)
                {
                    LoadSpeedDialFromDB(i);
                }

                // A result above 8 means no tenant is left to request. All eight tenant lists are
                // then appended to the combined list and the step returns NextAPI. Below that,
                // tenants loaded here are not appended during this call.
                if (iTenantNo <= MAX_NCP_SPEEDDIAL)
                {
                    LoggerIF.CDebugLog.writeInfo(String.Format("[Acq][MakeAcqCSTACall]Tenant {0} requested.", iTenantNo));

                    CMain.m_speedDialCounter = -1;
                    bool boCallResult = CClientEngineClientIF.GetSystemSpeedDial(0, GETSPEEDDIALNUMBER, iTenantNo);
                    CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boCallResult);
                }
                else
                {
                    for (int i = 1; i <= MAX_NCP_SPEEDDIAL; i++)
                    {
                        StoreTenantSDIntoMainTenantSD(i);
                    }
                    CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
                }
            }

            return CTIReqCase;
        }

        /// <summary>
        /// update the tenant number in the given speed dial list
        /// </summary>
        /// <param name="lstSpeedDialTenant"></param>
        /// <param name="tenantNo"></param>
        /// <returns></returns>
        private static List<CDataStructGetListMember.SystemSpeedDial> UpdateTenantNum(
            List<CDataStructGetListMember.SystemSpeedDial> lstSpeedDialTenant,
            Int32 tenantNo)
        {
            // Stamps tenantNo onto every entry in place and returns the same list reference. A
            // null or empty list is returned unchanged.
            if (lstSpeedDialTenant != null && lstSpeedDialTenant.Count != 0)
            {
                foreach (CDataStructGetListMember.SystemSpeedDial sd in lstSpeedDialTenant)
                {
                    sd.tenantNo = tenantNo;
                }
            }
            return lstSpeedDialTenant;
        }

        /// <summary>
        /// Loads one tenant's stored speed dials into its own CDataBuffer list from a copy of that
        /// tenant's table, then tags each entry with the tenant number. A number outside 1 to 8
        /// matches no case and changes nothing.
        /// </summary>
        public static void LoadSpeedDialFromDB(int tenant)
        {
            switch (tenant)
            {
                case 1:
                    LoggerIF.CDebugLog.writeInfo(
                        String.Format("[Acq][MakeAcqCSTACall]Tenant 1 loaded from DB."));
                    CDataBuffer.lstSpeedDialTenant1 = AcqInfoFrmPBX.
                        CopyToCDataBuffer<CDataStructGetListMember.SystemSpeedDial>(
                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Copy(), CDataBuffer.lstSpeedDialTenant1);
                    CDataBuffer.lstSpeedDialTenant1 = UpdateTenantNum(
                        CDataBuffer.lstSpeedDialTenant1, tenant);
                    break;

                case 2:
                    LoggerIF.CDebugLog.writeInfo(
                        String.Format("[Acq][MakeAcqCSTACall]Tenant 2 loaded from DB."));
                    CDataBuffer.lstSpeedDialTenant2 = AcqInfoFrmPBX.
                        CopyToCDataBuffer<CDataStructGetListMember.SystemSpeedDial>(
                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Copy(), CDataBuffer.lstSpeedDialTenant2);
                    CDataBuffer.lstSpeedDialTenant2 = UpdateTenantNum(
                        CDataBuffer.lstSpeedDialTenant2, tenant);
                    break;

                case 3:
                    LoggerIF.CDebugLog.writeInfo(
                        String.Format("[Acq][MakeAcqCSTACall]Tenant 3 loaded from DB."));
                    CDataBuffer.lstSpeedDialTenant3 = AcqInfoFrmPBX.
                        CopyToCDataBuffer<CDataStructGetListMember.SystemSpeedDial>(
                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Copy(), CDataBuffer.lstSpeedDialTenant3);
                    CDataBuffer.lstSpeedDialTenant3 = UpdateTenantNum(
                        CDataBuffer.lstSpeedDialTenant3, tenant);
                    break;

                case 4:
                    LoggerIF.CDebugLog.writeInfo(
                        String.Format("[Acq][MakeAcqCSTACall]Tenant 4 loaded from DB."));
                    CDataBuffer.lstSpeedDialTenant4 = AcqInfoFrmPBX.
                        CopyToCDataBuffer<CDataStructGetListMember.SystemSpeedDial>(
                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Copy(), CDataBuffer.lstSpeedDialTenant4);
                    CDataBuffer.lstSpeedDialTenant4 = UpdateTenantNum(
                        CDataBuffer.lstSpeedDialTenant4, tenant);
                    break;

                case 5:
                    LoggerIF.CDebugLog.writeInfo(
                        String.Format("[Acq][MakeAcqCSTACall]Tenant 5 loaded from DB."));
                    CDataBuffer.lstSpeedDialTenant5 = AcqInfoFrmPBX.
                        CopyToCDataBuffer<CDataStructGetListMember.SystemSpeedDial>(
                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Copy(), CDataBuffer.lstSpeedDialTenant5);
                    CDataBuffer.lstSpeedDialTenant5 = UpdateTenantNum(
                        CDataBuffer.lstSpeedDialTenant5, tenant);
                    break;

                case 6:
                    LoggerIF.CDebugLog.writeInfo(
                        String.Format("[Acq][MakeAcqCSTACall]Tenant 6 loaded from DB."));
                    CDataBuffer.lstSpeedDialTenant6 = AcqInfoFrmPBX.
                        CopyToCDataBuffer<CDataStructGetListMember.SystemSpeedDial>(
                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Copy(), CDataBuffer.lstSpeedDialTenant6);
                    CDataBuffer.lstSpeedDialTenant6 = UpdateTenantNum(
                        CDataBuffer.lstSpeedDialTenant6, tenant);
                    break;

                case 7:
                    LoggerIF.CDebugLog.writeInfo(
                        String.Format("[Acq][MakeAcqCSTACall]Tenant 7 loaded from DB."));
                    CDataBuffer.lstSpeedDialTenant7 = AcqInfoFrmPBX.
                        CopyToCDataBuffer<CDataStructGetListMember.SystemSpeedDial>(
                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Copy(), CDataBuffer.lstSpeedDialTenant7);
                    CDataBuffer.lstSpeedDialTenant7 = UpdateTenantNum(
                        CDataBuffer.lstSpeedDialTenant7, tenant);
                    break;

                case 8:
                    LoggerIF.CDebugLog.writeInfo(
                        String.Format("[Acq][MakeAcqCSTACall]Tenant 8 loaded from DB."));
                    CDataBuffer.lstSpeedDialTenant8 = AcqInfoFrmPBX.
                        CopyToCDataBuffer<CDataStructGetListMember.SystemSpeedDial>(
                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Copy(), CDataBuffer.lstSpeedDialTenant8);
                    CDataBuffer.lstSpeedDialTenant8 = UpdateTenantNum(
                        CDataBuffer.lstSpeedDialTenant8, tenant);
                    break;
            }
        }

		/// <summary>
		/// Appends one tenant's list to CDataBuffer.g_lstAllTenantSpeedDial. A null tenant list is
		/// skipped, and a number outside 1 to 8 does nothing. Calling it twice for the same tenant
		/// appends that tenant's entries twice, because AddRange does not check for duplicates.
		/// </summary>
		public static void StoreTenantSDIntoMainTenantSD(int iTenantNumber)
		{
            switch (iTenantNumber)
			{
				case 1:
                    if (CDataBuffer.lstSpeedDialTenant1 != null)
					{
						CDataBuffer.g_lstAllTenantSpeedDial.AddRange(
							CDataBuffer.lstSpeedDialTenant1);
					}
                    break;

				case 2:
                    if (CDataBuffer.lstSpeedDialTenant2 != null)
					{
						CDataBuffer.g_lstAllTenantSpeedDial.AddRange(
							CDataBuffer.lstSpeedDialTenant2);
					}
                    break;

				case 3:
                    if (CDataBuffer.lstSpeedDialTenant3 != null)
					{
						CDataBuffer.g_lstAllTenantSpeedDial.AddRange(
							CDataBuffer.lstSpeedDialTenant3);
					}
                    break;

				case 4:
                    if (CDataBuffer.lstSpeedDialTenant4 != null)
					{
						CDataBuffer.g_lstAllTenantSpeedDial.AddRange(
							CDataBuffer.lstSpeedDialTenant4);
					}
                    break;

				case 5:
                    if (CDataBuffer.lstSpeedDialTenant5 != null)
					{
						CDataBuffer.g_lstAllTenantSpeedDial.AddRange(
							CDataBuffer.lstSpeedDialTenant5);
					}
                    break;

				case 6:
                    if (CDataBuffer.lstSpeedDialTenant6 != null)
					{
						CDataBuffer.g_lstAllTenantSpeedDial.AddRange(
							CDataBuffer.lstSpeedDialTenant6);
					}
                    break;

				case 7:
                    if (CDataBuffer.lstSpeedDialTenant7 != null)
					{
						CDataBuffer.g_lstAllTenantSpeedDial.AddRange(
							CDataBuffer.lstSpeedDialTenant7);
					}
                    break;

				case 8:
                    if (CDataBuffer.lstSpeedDialTenant8 != null)
					{
						CDataBuffer.g_lstAllTenantSpeedDial.AddRange(
							CDataBuffer.lstSpeedDialTenant8);
					}
                    break;
            }
        }

        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(
            CDataStrucMain.RequestCommonResult rtnResult, Object rtnData)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }

	public class GetPagingGroup : IBaseAcqAPICall
	{
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetPagingGroup");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetPagingGroup called.");
            CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;

            // Same rule as the broadcast group list: the acquisition flag or an empty table sends
            // the request, and only a populated table is used as a cache.
            if (CAcqInfoFrmPBX.IsAcqInforRequire(CConstant.GetInstance.PAGING_GROUP) ||
                CDB_SETTING.CA_DTBL.DTBL_PAGINGGROUP.Rows.Count <= 0)
            {
                bool boCallResult = CClientEngineClientIF.GetPagingGroup();
                CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boCallResult);
            }
            else
            {
				// Builds the paging group buffer from a copy of the table and moves on, unless the
				// conversion gives null.
				CDataBuffer.lstPagingGroup = AcqInfoFrmPBX.CopyToCDataBuffer<CDataStructGetListMember.PagingGroup>(
					CDB_SETTING.CA_DTBL.DTBL_PAGINGGROUP.Copy(), CDataBuffer.lstPagingGroup);
				CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
				// A null buffer after conversion is treated like a missing cache, and the group
				// list is requested from the PBX instead.
				if (CDataBuffer.lstPagingGroup == null)
				{
					bool boCallResult = CClientEngineClientIF.GetPagingGroup();
					CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boCallResult);
				}
            }

		    return CTIReqCase;
		}

		public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(
			CDataStrucMain.RequestCommonResult rtnResult, Object rtnData)
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}

    public class GetExternalPager : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetExternalPager");
            LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetExternalPager called.");
            CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;
            // No local table is checked, so this request is sent on every run.
            bool boCallResult = CClientEngineClientIF.GetExternalPager();
            CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boCallResult);

            return CTIReqCase;
        }

        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(
            CDataStrucMain.RequestCommonResult rtnResult, Object rtnData)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }

    public class GetDoorPhoneList : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetDoorPhoneList");
            LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetDoorPhoneList called.");
            CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;
            // Always sends the request, and its boolean result is converted directly.
            bool boCallResult = CClientEngineClientIF.GetDoorPhoneList();
            CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boCallResult);

            return CTIReqCase;
        }

        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(
            CDataStrucMain.RequestCommonResult rtnResult, Object rtnData)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }

    public class GetExternalSensorList : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetExternalSensorList");
            LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetExternalSensorList called.");
            CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;
            // Always sends the request, and its boolean result is converted directly.
            bool boCallResult = CClientEngineClientIF.GetExternalSensorList();
            CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boCallResult);

            return CTIReqCase;
        }

        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(
            CDataStrucMain.RequestCommonResult rtnResult, Object rtnData)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
