/*
 * Runs the CA part of the login acquisition, one class per step, each implementing IBaseAcqAPICall
 * so the queue in CAcqInfoFrmPBX can run them in turn. Each MakeAcqCSTACall shows its name on the
 * acquisition form, logs it, sends one request (GetUMGroupMember sends one per group) and turns
 * the send result into the case the queue acts on. The steps share state only through CDataBuffer:
 * several read the own extension from strExt. GetUMGroupMember reads lstUMGroupList, which the
 * GetUMGroupList reply fills, so that step must run after it.
 */
using System;
using System.Collections.Generic;
using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;

namespace CA.Login.AcqStruc
{
	/// <summary>
	/// The steps of the CA part of the login acquisition. Each step sends its request; the reply
	/// is stored by the matching Response_ handler of CMain, which then reports it to
	/// AcqInfoFrmPBX.AcquisitionResultHandle.
	/// </summary>
	public class GetUMGroupList : IBaseAcqAPICall
	{
		/// <summary>
		/// The returned case reflects only whether the request could be sent; the group list itself
		/// arrives later through the reply handler and is what GetUMGroupMember walks.
		/// </summary>
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			// The label is updated before the request goes out, so a step that stalls stays named
			// on the form.
			AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetUMGroupList");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetUMGroupList called.");
			CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;

			// No argument is passed, so the whole UM group list is requested in one call.
			bool boCallResult = CClientEngineClientIF.GetUMGroupList();
			// The converter decides the case from the send result alone; no reply data exists yet
			// at this point.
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
	/// One member request per UM group read by GetUMGroupList, as for the voice mail groups.
	/// </summary>
	public class GetUMGroupMember : IBaseAcqAPICall
	{
		/// <summary>
		/// Sends one member request per group and stops at the first send that fails. For example,
		/// with three groups where the second send fails, the third is never sent and the case is
		/// converted from false.
		/// </summary>
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetUMGroupMember");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetUMGroupMember called.");
			CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;

			// With a non-empty list the loop runs at least once, so this initial false is always
			// overwritten before it is converted.
			bool boCallResult = false;
			// Replaced before any request, so members of an earlier login never mix with the new
			// replies.
			CDataBuffer.lstUMGroupMember = new List<CDataStructGetListMember.UMGroupMember>();
			// The list may be null or empty when no GetUMGroupList reply stored groups; the step
			// then sends nothing.
			if (CDataBuffer.lstUMGroupList != null
				&& CDataBuffer.lstUMGroupList.Count > 0)
			{
				foreach (CDataStructGetListMember.UMGroupList umGList in CDataBuffer.lstUMGroupList)
				{
					// Each group is named by its dialing number, so every request asks for the
					// members of one group.
					boCallResult = CClientEngineClientIF.GetUMGroupMember(umGList.dialingNumber);
					if (boCallResult == false)
					{
						// Leaving the loop keeps boCallResult false, so the failure is what gets
						// converted below.
						break;
					}
				}
				// This is the result of the last send, so it is true only when every group's
				// request was sent.
				CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boCallResult);
			}
			else
			{
				// No groups means nothing to ask for, and the queue is told to go straight to the
				// next step.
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

	public class GetPbxNumber : IBaseAcqAPICall
	{
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetPbxNumber");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetPbxNumber called.");
			CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;

			// Sent without arguments, so nothing from earlier steps is needed first.
			bool boCallResult = CClientEngineClientIF.GetPbxNumber();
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
	/// The class of service of the own extension; GetCOSSettingList after it looks this number up.
	/// </summary>
	public class GetCOSNo : IBaseAcqAPICall
	{
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCOSNo");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetCOSNo called.");
			CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;

			// The own extension is read from CDataBuffer.strExt at the moment the step runs, so it
			// must already hold the logged-in extension.
			bool boCallResult = CClientEngineClientIF.GetSystemDataInfoCOS(CDataBuffer.strExt);
			CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boCallResult);
			return CTIReqCase;
		}

		public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(
			CDataStrucMain.RequestCommonResult rtnResult, Object rtnData)
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}

	public class GetCOSSettingList : IBaseAcqAPICall
	{
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCOSSettingList");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetCOSSettingList called.");
			CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;

			// No COS number is passed here; the whole setting list is requested, and the number
			// from GetCOSNo is what picks the entry out of it.
			bool boCallResult = CClientEngineClientIF.GetCOSSettingList();
			CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boCallResult);
			return CTIReqCase;
		}

		public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(
			CDataStrucMain.RequestCommonResult rtnResult, Object rtnData)
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}

	public class GetCentralizedVMList : IBaseAcqAPICall
	{
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCentralizedVMList");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetCentralizedVMList called.");
			CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;

			// The centralized voice mail list is requested without any filter.
			bool boCallResult = CClientEngineClientIF.GetCentralizedVMList();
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
	/// The location of the own extension.
	/// </summary>
	public class GetDeviceLocation : IBaseAcqAPICall
	{
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetDeviceLocation");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetDeviceLocation called.");
			CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;

			// As with GetCOSNo, the location is asked for the extension in CDataBuffer.strExt.
			bool boCallResult = CClientEngineClientIF.GetDeviceLocation(CDataBuffer.strExt);
			CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boCallResult);
			return CTIReqCase;
		}

		public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(
			CDataStrucMain.RequestCommonResult rtnResult, Object rtnData)
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}

	public class GetNetworkInterfaceDeviceList : IBaseAcqAPICall
	{
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetNetworkInterfaceDeviceList");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetNetworkInterfaceDeviceList called.");
			CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;

			// The device list is requested as a whole, with no extension or server argument.
			bool boCallResult = CClientEngineClientIF.GetNetworkInterfaceDeviceList();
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
	/// In server mode the reply to this step starts the CA server acquisition (CAcqInfoFrmServer),
	/// which reports back to the queue when it is done.
	/// </summary>
	public class GetSVMList : IBaseAcqAPICall
	{
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetSVMList");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetSVMList called.");
			CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;

			// Only the own server is named in the request; other server types are not asked here.
			bool boCallResult = CClientEngineClientIF.GetSVMList(CDataStrucServerInfor.serverType.ownServer);
			CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boCallResult);
			return CTIReqCase;
		}

		public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(
			CDataStrucMain.RequestCommonResult rtnResult, Object rtnData)
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}

	public class GetAllAbsentMessage : IBaseAcqAPICall
	{
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetAllAbsentMessage");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetAllAbsentMessage called.");
			CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;

			// Absent messages are requested from the own server only, in one call for all of them.
			bool boCallResult = CClientEngineClientIF.GetAllAbsentMessage(CDataStrucServerInfor.serverType.ownServer);
			CTIReqCase = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boCallResult);
			return CTIReqCase;
		}

		public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(
			CDataStrucMain.RequestCommonResult rtnResult, Object rtnData)
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}

	public class GetAllFwdDnd : IBaseAcqAPICall
	{
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetAllFwdDnd");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetAllFwdDnd called.");
			CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;

			// Forward and do-not-disturb settings are requested for all extensions on the own
			// server at once.
			bool boCallResult = CClientEngineClientIF.GetAllFwdDnd(CDataStrucServerInfor.serverType.ownServer);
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
	/// The CA login state of every extension; an empty extension asks for all of them.
	/// </summary>
	public class GetCALoginState : IBaseAcqAPICall
	{
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCALoginState");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetCALoginState called.");
			CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;

			bool boCallResult = CClientEngineClientIF.GetCALoginState(String.Empty);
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
	/// The master extension of every slave extension (SXDP), mapped onto the extension group
	/// members by the reply handler.
	/// </summary>
	public class GetAllSxdpMasterExtension : IBaseAcqAPICall
	{
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetAllSxdpMasterExtension");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetAllSxdpMasterExtension called.");
			CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;

			// One call asks for the master extension of every slave extension rather than one
			// request per extension.
			bool boCallResult = CClientEngineClientIF.GetAllSxdpMasterExtension();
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
	/// The ICD group login state of the own extension.
	/// </summary>
	public class GetAgentLoginStatus : IBaseAcqAPICall
	{
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetAgentLoginStatus");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetAgentLoginStatus called.");
			CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;

			// The agent status is asked for the extension held in CDataBuffer.strExt, so it refers
			// to the logged-in user only.
			bool boCallResult = CClientEngineClientIF.GetAgentLoginStatus(CDataBuffer.strExt);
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
	/// Last step: the time service mode of the own tenant. Its reply ends the PBX acquisition
	/// (CMain.Response_GetTimeService).
	/// </summary>
	public class GetTimeService : IBaseAcqAPICall
	{
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetTimeService");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetTimeService called.");
			CAcqInfoFrmPBX.AcqAPIReqCase CTIReqCase;

			// Unlike the other steps, this request is sent through
			// AcqInfoFrmPBX.callGetTimeService rather than CClientEngineClientIF directly, so the
			// tenant and other parameters are chosen there.
			bool boCallResult = AcqInfoFrmPBX.callGetTimeService();
			// Its result is converted like every other step, so a send failure here is handled by
			// the queue in the same way as elsewhere.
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
