/*
 * Handles part of the main form's work: conference join refusals, connecting to and disconnecting
 * from other servers in a network setup, and ending PBX data acquisition. It also syncs contact
 * names from the PBX extension list, takes UM group replies, passes third-party CRM requests on,
 * and wires the Outlook add-in events. On the acquisition path, IsNetworkServerRequired queues the
 * checked remote servers into CAcqNetworkFlow and waits for NetworkServer_Completed; with nothing
 * to queue it calls AcquiredSuccess at once, and AcquiredSuccess moves to the UI thread. Most
 * state is shared through static CDataBuffer fields. ConnectOutlookEvents and
 * DisconnectOutlookEvents must stay exact mirrors.
 */
using System;
using System.Data;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CA.CallControl;
using CA.Chat;
using Components;
using Components.CCustomItems;
using Components.CDialog;
using Components.CForm;
using CA.Conference;
using CA.Contact_List;
using CA.CRM;
using CA.DataAccess;
using CA.DataBase;
using CA.DataStructure;
using CA.Functionlist;
using CA.Login;
using CA.Network;
using CA.Network_Reconnection;
using CA.NetworkDataStorage;
using CA.Options;
using CA.Outlook;
using LoggerIF;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using ClientEngine.Controller;
using ClientEngine.DataStructure;

namespace CA.Main
{
	public partial class CMain : CABaseForm
	{
		/// <summary>
		/// Handles a refused conference join in a way that depends on who asked. For the initiator,
		/// it finds the member by trimmed extension and sets the request state to NORMAL/OK. If
		/// that member has no call ID, it also closes the member's call status as Completed and
		/// stops its ringing timer. For a member, it passes the token on as a JOINRSP event and
		/// shows an error box. Any other requestor value does nothing.
		/// </summary>
		private void OnConfAckJoinResponse_NG(clsConferenceCommToken Token)
		{
			Console.WriteLine("[CMain][OnConfAckJoinRequest_OK] - Sent to " + Token.Requestor);
			clsConferenceUser user;
			switch (Token.Requestor) {
				case clsConferenceCommToken.RequestorType.Initiator:
					user = new clsConferenceUser();
					user.OfficePhone = Token.TokenExtension.Trim();
					// Only OfficePhone is set on this new object, so the lookup goes by extension,
					// and the next calls use the same object.
					CDataBuffer.m_ConferenceData.ConferenceRoomData.GetCurrentConfGroupMemberByExtension(user);
					CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberRequestStatus(user, clsConferenceUser.REQUESTTYPE.NORMAL, clsConferenceUser.REQUEST_OPER.OK);

					// An empty call ID means no call exists to wait on for this member, so its
					// status is closed here rather than left ringing.
					if (string.IsNullOrEmpty(user.CallInfo.CallID.Trim())) {
						CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallStatus(clsConferenceUser.OPERATION.PRIORITYNO, user, CDataStrucMain.LineStatus.Completed);
						RemoveConferenceRoomRingingTimer(user);
					}
					break;
				case clsConferenceCommToken.RequestorType.Member:
					OnConfAckJoinReqRsp(ConfManagementStruct3.EVENTTYPE.JOINRSP, Token);

					// A refusal with reason JoinByPT gets no message box; every other reason shows
					// the "not able to join" error.
					if (Token.ReasonType != clsConferenceCommToken.ReasonTypeEnum.JoinByPT) {
						CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CONF_MBX_NOTABLETOJOIN, Components.CDialog.CMessageBox.buttontype.OK, "Communication Assistant", Components.CDialog.CMessageBox.iconType.Error);
					}

					break;
			}
		}

		/// <summary>
		/// Queues into CAcqNetworkFlow each server in the list that is not this client's own server
		/// and whose checkbox is ticked, keyed by its AscId. It returns true if at least one was
		/// queued. Example: own server, two checked and one unchecked give two enqueues and true. A
		/// null list gives false and leaves the progress bar alone.
		/// </summary>
		private bool IsNetworkServerConnectionRequired()
		{
			bool bRet = false;

			if (CDataBuffer.g_lstOtherCAServersInfoList != null)
			{
				foreach (ClientEngine.DataStructure.CDataStrucServerInfor.OtherCAServersInfo _Temp in CDataBuffer.g_lstOtherCAServersInfoList)
				{
					if (_Temp.AscId != CDataBuffer.OwnServerAscId && _Temp.bIsChkboxChecked)
					{
						CAcqNetworkFlow.m_singleton.Enqueue(_Temp.AscId, _Temp);
						bRet = true;
					}
				}
			}

			if (bRet == true)
			{
				// The progress bar steps are sized from the flow's QueueCount, not from the number
				// queued in this loop.
				AcqInfoFrmPBX.GetInstance.InitProgressBarStep(CAcqNetworkFlow.m_singleton.QueueCount);
			}

			return bRet;
		}

		/// <summary>
		/// Turns off network reconnection, then does two things only when the list has at least two
		/// entries. It rewrites the stored network connection table from the list, and it logs out
		/// of each remote server that finished connecting or is the one being connected now.
		/// Whatever the list holds, it then clears network data, stops the acquisition and
		/// reconnection threads and sets the own server's status back to Init.
		/// </summary>
		private void DisconnectNetworkServer(bool bAbort)
		{
			CDataBuffer.NetworkReconnection = false;
			if (CDataBuffer.g_lstOtherCAServersInfoList != null && CDataBuffer.g_lstOtherCAServersInfoList.Count >= 2)
			{
				//Update setting table
				try
				{
					// The stored table is cleared and rebuilt from every entry in the list,
					// unchecked servers included; the checkbox state is saved in the BIsConnected
					// column.
					CCmdManager.ClearTable(CEnum.DBTBL_INTEGER.db_NetworkServer, "cadb_NetworkConnection", 0);

					foreach (CDataStrucServerInfor.OtherCAServersInfo _Network in CDataBuffer.g_lstOtherCAServersInfoList)
					{
						DataRow newRow = CDataBuffer.dtblServer.NewRow();
						newRow[CEnum.COL_NETWORK_CONNECTION.ID.ToString()] = _Network.AscId;
						newRow[CEnum.COL_NETWORK_CONNECTION.IP_Address.ToString()] = _Network.CAServerIPAddress;
						newRow[CEnum.COL_NETWORK_CONNECTION.BIsConnected.ToString()] = _Network.bIsChkboxChecked;
						newRow[CEnum.COL_NETWORK_CONNECTION.PbxName.ToString()] = _Network.CAServerName;
						newRow[CEnum.COL_NETWORK_CONNECTION.PortNo.ToString()] = _Network.CAServerPortNo;
						newRow[CEnum.COL_NETWORK_CONNECTION.ContactListGroup.ToString()] = _Network.strContactListGroup;
						CDataBuffer.dtblServer.Rows.Add(newRow);
					}
					CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_NetworkServer, "cadb_NetworkConnection", CEnum.DB_INTEGER.DB_USER);

				}
				catch(Exception ex)
				{
					// A failed save is only logged; the logout loop below still runs.
					CErrorLog.writeError(string.Format("[CMain - {0}] {1}", MethodBase.GetCurrentMethod().Name, ex.Message));
				}

				foreach (CDataStrucServerInfor.OtherCAServersInfo _Temp in CDataBuffer.g_lstOtherCAServersInfoList)
				{
					if (_Temp.AscId != CDataBuffer.OwnServerAscId)
					{
						// A server still being connected counts too: Connect_AssocId matching its
						// AscId is enough, even if its status is not Complete yet.
						if (_Temp.Status == CDataStrucServerInfor.NetworkStatus.Complete || CAcqNetworkFlow.m_singleton.Connect_AssocId == _Temp.AscId)
						{
							CClientEngineClientIF.CALogout(_Temp.AscId, bAbort);
							// Blocks the calling thread for one second per server logged out, so
							// three remote servers add about three seconds.
							Thread.Sleep(1000);
							myCA.NetworkServer_LanDisconnectedEvent(_Temp.AscId, false);
						}
					}
				}
			}

			// These cleanup steps also run when the list is null or has fewer than two entries.
			CBaseNetworkDataInfo.m_Singleton.ClearAll();
			CAcqNetworkFlow.m_singleton.TerminateThread();
			NetworkReconnection.m_singleton.TerminateThread();
			clsNetworkOperationData.m_singleton.UpdateNetworkStatus(CDataBuffer.OwnServerAscId, CDataStrucServerInfor.NetworkStatus.Init);
		}

		/// <summary>
		/// Refreshes the API list record for 22 tables, one call each, in a fixed order; a new
		/// table needs its own line here.
		/// </summary>
		private void UpdateAPIDatabase()
		{
			CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_broadcastgrouplist);
			CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_broadcastgroupmember);
			CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_extgrouplist);
			CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_extgroupmember);
			CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_featurelist);
			CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_icdgrouplist);
			CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_icdgroupmember);
			CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_speeddial);
			CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_trunkgrouplist);
			CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_trunkgroupmember);
			CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_vmgrouplist);
			CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_vmgroupmember);
			CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_externalSensor);
			CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_PagingGroup);
			CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant1);
			CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant2);
			CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant3);
			CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant4);
			CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant5);
			CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant6);
			CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant7);
			CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant8);
		}

		/// <summary>
		/// Ends acquisition on the UI thread. Off that thread, it posts itself with BeginInvoke and
		/// returns without waiting. On the UI thread the repeat call passes the InvokeRequired
		/// check and goes on. Nothing happens while bIsload is set.
		/// </summary>
		private void AcquiredSuccess()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new GenericEventHandler(AcquiredSuccess));
			}
			else
			{
				if (!bIsload)
				{
					AcqInfoFrmPBX.GetInstance.NotifySuccess(true);
					CAProgressingBar_acquiredSuccess(null, null);
				}
			}
		}

		/// <summary>
		/// Marks the first acquisition stage as not yet successful and turns off the extra timeout.
		/// It then either starts connecting to the queued remote servers or, with none queued, ends
		/// acquisition now. In the network case, success comes back later through
		/// NetworkServer_Completed.
		/// </summary>
		private void IsNetworkServerRequired()
		{
			AcqInfoFrmPBX.GetInstance.NotifySuccess(false);
			CClientEngineClientIF.SetExtraTimeOut(false);
			if (IsNetworkServerConnectionRequired())
			{
				// Handlers are attached on every download (again after a reconnection): those of
				// the download before are detached first, so each event fires its handler once.
				CAcqNetworkFlow.m_singleton.NetworkSuccess -= NetworkServer_Completed;
				CAcqNetworkFlow.m_singleton.NetworkConflict -= m_singleton_NetworkConflict;
				CAcqNetworkFlow.m_singleton.NetworkSuccess += NetworkServer_Completed;
				CAcqNetworkFlow.m_singleton.NetworkConflict += m_singleton_NetworkConflict;
				// The CAcqNetworkFlow handlers are attached before Connect runs, so events raised
				// from that call reach them.
				CAcqNetworkFlow.m_singleton.Connect();

				// Same detach-then-attach pattern for NetworkAcqCtrl: failure and success go to
				// myCA's handlers, and conflict uses this form's handler, which it shares with
				// CAcqNetworkFlow.
				NetworkAcqCtrl.m_singleton.NetworkFail -= myCA.m_singleton_NetworkFail;
				NetworkAcqCtrl.m_singleton.NetworkSuccess -= myCA.m_singleton_NetworkSuccess;
				NetworkAcqCtrl.m_singleton.NetworkConflict -= m_singleton_NetworkConflict;
				NetworkAcqCtrl.m_singleton.NetworkFail += myCA.m_singleton_NetworkFail;
				NetworkAcqCtrl.m_singleton.NetworkSuccess += myCA.m_singleton_NetworkSuccess;
				NetworkAcqCtrl.m_singleton.NetworkConflict += m_singleton_NetworkConflict;
			}
			else
			{
				AcquiredSuccess();
			}
		}

		/// <summary>
		/// Raised by both network flows, possibly off the UI thread. In that case it posts itself
		/// again with the same sender and args, and the message box is shown only on the UI thread.
		/// </summary>
		void m_singleton_NetworkConflict(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new GenericEventHandlerWithArgs(m_singleton_NetworkConflict), new object[]
					{
						sender,
						e
					});
			}
			else
			{
				CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MXBMSG_CONFLICTSERVER, CMessageBox.buttontype.OK, CLogin.GetCAErrorTitle(), CMessageBox.iconType.Error);
			}
		}

		/// <summary>
		/// Ignored while the main server's LAN is disconnected; the acquisition is then not
		/// reported as a success.
		/// </summary>
		private void NetworkServer_Completed(object sender, EventArgs e)
		{
			if (bIsMainServerLanDisconnected == false)
			{
				AcquiredSuccess();
			}
		}

		/// <summary>
		/// True only when all of these hold: not in server mode, console or console-trial mode,
		/// option record 1 found, and ContactNameAutoUpdate not DBNull. The &amp;&amp; order means
		/// Get runs only after Find has succeeded.
		/// </summary>
		private bool IsContactNameAutoUpdateEnabled()
		{
			bool result = false;
			if (!CDataBuffer.boIsServerMode &&
				(CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial) &&
				CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option) &&
				CWrapManager.Get("ContactNameAutoUpdate") != DBNull.Value)
			{
				result = (bool)CWrapManager.Get("ContactNameAutoUpdate");
			}
			return result;
		}

		/// <summary>
		/// Renames contacts whose office phone matches a PBX extension. Each renamed row is edited
		/// in place in dtblContactList and a copy goes into a table cloned from that table's
		/// schema. Only when that table has rows is it saved through CWrapManager and the grid
		/// display names updated. Example: extension "101" has an empty member name and the contact
		/// is named "Reception": the contact becomes "101" with empty first and last names. Any
		/// exception is logged and the rest of the run is dropped.
		/// </summary>
		public void UpdateContactNameFromPBXList()
		{
			try
			{
				DataTable dtblUpdatedContactName = CDataBuffer.dtblContactList.Clone();

				if (GlobalData.CAcqInfo.ExtensionGroupMemberDictionary != null)
				{
					foreach (CDataStructGetListMember.ExtensionGroupMember _group in GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.Values)
					{
						// Produces a filter like "Phone_Office = '101'". Single quotes are doubled
						// so the value cannot end the literal early, and a null device number
						// matches an empty phone.
						string filter = string.Format("{0} = '{1}'", CEnum.COL_CONTACT_LIST.Phone_Office, (_group.deviceNumber ?? string.Empty).Replace("'", "''"));
						var rows = CDataBuffer.dtblContactList.Select(filter);

						if (rows.Length > 0)
						{
							foreach (DataRow newRow in rows)
							{
								string contactName = newRow[CEnum.COL_CONTACT_LIST.Contact_Name.ToString()].ToString();
								// A null memberName never equals the stored name, so such a
								// contact is renamed to the device number.
								if (!contactName.Equals(_group.memberName))
								{
									if (string.IsNullOrEmpty(_group.memberName))
									{
										newRow[CEnum.COL_CONTACT_LIST.Contact_Name.ToString()] = _group.deviceNumber;
									}
									else
									{
										newRow[CEnum.COL_CONTACT_LIST.Contact_Name.ToString()] = _group.memberName;
									}
									newRow[CEnum.COL_CONTACT_LIST.First_Name.ToString()] = string.Empty;
									newRow[CEnum.COL_CONTACT_LIST.Last_Name.ToString()] = string.Empty;
									// Marks the edited source row unchanged before it is copied;
									// ImportRow keeps that row state in the copy.
									newRow.AcceptChanges();
									dtblUpdatedContactName.ImportRow(newRow);
								}
							}
						}
					}

					CDebugLog.writeInfo("[MAIN - UpdateContactNameFromPBXList] Save the updated contact name to database");
					if (dtblUpdatedContactName.Rows.Count != 0)
					{
						CWrapManager.ContactList(dtblUpdatedContactName, 0, false, false);
						myCA.UpdateGridViewDisplayName(dtblUpdatedContactName);
					}

					dtblUpdatedContactName.Dispose();
				}
			}
			catch (Exception ex)
			{
				CErrorLog.writeError("[CMain -UpdateContactNameFromPBXList]" + ex.Message);
			}
		}

		/// <summary>
		/// Only in server mode is the login-complete event sent, for the own server's AscId.
		/// </summary>
		private void SentLoginCompletedNotification()
		{
			if (CDataBuffer.boIsServerMode)
			{
				CClientEngineClientIF.SentLoginCompleteGenericEvent(CDataBuffer.OwnServerAscId);
				CDebugLog.writeInfo("[CMain-SentLoginCompletedNotification] Sent Login Complete Notification");
			}
		}

		/// <summary>
		/// Writes the UT hold type onto the active call row found by its primary key. It does
		/// nothing on other port types or when no row has that call ID, and exceptions are logged.
		/// </summary>
		private void SetUTHoldType(string CallID, CEnum.UTHoldType UTHoldType)
		{
			if (CDataBuffer.Port_Type != CDataStrucMain.PortType.UT_MEM && CDataBuffer.Port_Type != CDataStrucMain.PortType.UT_STANDARD)
			{
				return;
			}
			try
			{
				DataRow NewCallRow = CClsCallControl.dtblActiveCall.Rows.Find(CallID);
				if (NewCallRow != null)
				{
					NewCallRow[CEnum.COL_CALL_INFO.dcUTHoldType.ToString()] = UTHoldType;
					NewCallRow.AcceptChanges();
					NewCallRow = null;
				}
			}
			catch (Exception ex)
			{
				CErrorLog.writeError(string.Format("[CMain-SetUTHoldType]{0}", ex.Message));
			}
		}

		/// <summary>
		/// Returns at once if the form is gone. Stores the UM group list only on success with a
		/// non-null list; otherwise the earlier list stays. During acquisition, the result is
		/// reported under the GetSystemInformation step, and a rejected step or any exception fails
		/// the acquisition.
		/// </summary>
		public void Response_GetUMGroupList(CDataStructGetListMember.GetUMGroupList result)
		{
			if (IsDisposed)
			{
				return;
			}
			try
			{
				if (result.reqResult == CDataStrucMain.RequestCommonResult.Success && result.listUMGroupList != null)
				{
					CDataBuffer.lstUMGroupList = result.listUMGroupList;
				}

				if (boAcquisitionPBXInfo)
				{
					bool acquisitionResult = false;
					acquisitionResult = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult, null);

					if (!acquisitionResult)
					{
						CAProgressingBar_acquiredFail();
					}
				}
			}
			catch (Exception ex)
			{
				CErrorLog.writeError(string.Format("[CMain : Response_GetUMGroupList -] {0}", ex.Message));
				CAProgressingBar_acquiredFail();
			}
		}

		/// <summary>
		/// Called once per UM group. Each successful reply adds its members to lstUMGroupMember, so
		/// the list grows across replies. Each non-success reply raises callBackCount, and a
		/// FailPBX reply also sets boCallBackFail and fails the acquisition at once.
		/// </summary>
		public void Response_GetUMGroupMember(CDataStructGetListMember.GetUMGroupMember result)
		{
			if (IsDisposed)
			{
				return;
			}
			try
			{
				if (result.reqResult != CDataStrucMain.RequestCommonResult.Success)
				{
					callBackCount++;
					if (result.reqResult == CDataStrucMain.RequestCommonResult.FailPBX)
					{
						boCallBackFail = true;
						CErrorLog.writeError("[CMain : Response_GetUMGroupMember - API return fail");
						CAProgressingBar_acquiredFail();
					}
				}
				if (result.reqResult == CDataStrucMain.RequestCommonResult.Success && result.listUMGroupMember != null)
				{
					foreach (CDataStructGetListMember.UMGroupMember umMember in result.listUMGroupMember)
						CDataBuffer.lstUMGroupMember.Add(umMember);
					CDebugLog.writeInfo("GetUMGroupMember API called.");
				}
				// Both counters reset only when failed replies equal the group count and one was
				// FailPBX. Example: three groups all failing reset after the third reply, but a
				// single success keeps the count below three.
				if (callBackCount == CDataBuffer.lstUMGroupList.Count && boCallBackFail)
				{
					callBackCount = 0;
					boCallBackFail = false;
					CErrorLog.writeError("[CMain : Response_GetUMGroupMember - API return fail");
				}
				if (boAcquisitionPBXInfo)
				{
					bool acquisitionResult = false;
					acquisitionResult = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetUMGroupMember, result.reqResult, null);

					if (!acquisitionResult)
					{
						CAProgressingBar_acquiredFail();
					}
				}
			}
			catch (Exception ex)
			{
				CErrorLog.writeError(string.Format("[CMain : Response_GetUMGroupMember] {0}", ex.Message));
				CAProgressingBar_acquiredFail();
			}
		}

		/// <summary>
		/// Drops the CRM reference. It shows the given message only if option record 1 exists, its
		/// iLink value parses as true and msg is not null. Values other than "True" or "False" (any
		/// case) parse as false.
		/// </summary>
		public void ThirdPartyCRM_Dispose(CRM.ErrorMessage msg)
		{
			if (thirdPartyCRM != null)
			{
				thirdPartyCRM = null;
			}

			if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
			{
				bool bLink = false;
				bool.TryParse(CWrapManager.Get("iLink").ToString(), out bLink);

				if (bLink && msg != null)
				{
				    CMessageBox.GetInstances().showMsg(msg.strMessage, msg.iButtonType, msg.strTitle, msg.dialogIcon);
				}
			}
		}

		/// <summary>
		/// Dials the number through myCA only when option record 1 exists, iLink parses as true and
		/// myCA is set; otherwise the request is dropped without notice.
		/// </summary>
		public void ThirdPartyCRM_MakeCall(string outgoingNumber)
		{
			if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
			{
				bool bLink = false;
				bool.TryParse(CWrapManager.Get("iLink").ToString(), out bLink);

				if (myCA != null)
				{
					if (bLink)
					{
						myCA.AutoTransferOrConfByOffhook(outgoingNumber, false, false, false);
					}
				}
			}
		}

		/// <summary>
		/// Subscribes myCA's handlers to the add-in controllers' requests; most call buttons share
		/// CallController_CallButtonClicked. It also subscribes this form's handlers to call,
		/// contact, presence, language and call-notification events. Nothing happens without an
		/// add-in. A second call without DisconnectOutlookEvents attaches everything twice, so each
		/// handler would run twice. The static events keep this form referenced until they are
		/// detached.
		/// </summary>
		private void ConnectOutlookEvents()
		{
			if (outlookAddin != null)
			{
				outlookAddin.CallController.MakeCall += myCA.CallController_MakeCall;
				outlookAddin.CallController.AnswerCall += myCA.CallController_CallButtonClicked;
				outlookAddin.CallController.HangUp += myCA.CallController_CallButtonClicked;
				outlookAddin.CallController.RedirectCall += myCA.CallController_CallButtonClicked;
				outlookAddin.CallController.TransferCall += myCA.CallController_CallButtonClicked;
				outlookAddin.CallController.HoldCall += myCA.CallController_CallButtonClicked;
				outlookAddin.CallController.ParkCall += myCA.CallController_CallButtonClicked;
				outlookAddin.CallController.RecordToVM += myCA.CallController_CallButtonClicked;

				outlookAddin.CallController.TransferToVM += myCA.CallController_CallButtonClicked;
				outlookAddin.CallController.WriteToMemo += myCA.CallController_CallButtonClicked;
				outlookAddin.CallController.RetrieveCall += myCA.CallController_CallButtonClicked;
				outlookAddin.CallController.ParkRetrieve += myCA.CallController_ParkRetrieve;
				outlookAddin.CallController.ShowCallHistory += myCA.CallController_ShowCallHistory;

				outlookAddin.ContactController.StartChat += myCA.ContactController_StartChat;
				outlookAddin.ContactController.GetContactMenuProperty += myCA.ContactController_GetContactMenuProperty;

				outlookAddin.PresenceController.SetPresenceStatus += myCA.PresenceController_SetPresenceStatus;
				outlookAddin.PresenceController.GetPresenceStatus += myCA.PresenceController_GetPresenceStatus;

				outlookAddin.ContactController.GetOutlookContactNameListResponse += myCA.ContactController_GetOutlookContactNameListResponse;

				outlookAddin.LoginController.Connected += LoginController_Connected;

				CCallControl_IncomingCall.CallStatusChanged += CallController_CallStatusChanged;
				CCallControl.CallStatusChanged += CallController_CallStatusChanged;

				//UpdateLanguageNotification
				COption.LanguageUpdated += SettingController_LanguageUpdated;

				//contactevents
				CContactList.ContactChanged += ContactController_ContactChanged;
				CWrapManager.ContactChanged += ContactController_ContactChanged;
				CScreen.ContactChanged += ContactController_ContactChanged;

                //AddinPresence
                CScreen.OwnPresenceStatusChanged += PresenceController_OwnPresenceStatusChanged;
				CScreen.PresenceStatusChanged += PresenceController_PresenceStatusChanged;
				CScreen.GetPresenceStatusResponse += PresenceController_GetPresenceStatusResponse;

				//AddinContactMenu
				CScreen.GetContactMenuPropertyResponse += ContactController_GetContactMenuPropertyResponse;

                //AddinPresence Setting Dialog
				FunctionPresetManager.PresenceStatusListUpdated += PresenceController_PresenceStatusListUpdated;

				CClsCallControl.GetCallControlInstance().IncomingCallNotificationEvent += CMain_IncomingCallNotificationEvent;
				CClsCallControl.GetCallControlInstance().ConnectedCallNotificationEvent += CMain_ConnectedCallNotificationEvent;
			}
		}

		/// <summary>
		/// Removes exactly what ConnectOutlookEvents added, one line for each; an event added there
		/// must be removed here too, or it stays attached.
		/// </summary>
		private void DisconnectOutlookEvents()
		{
			if (outlookAddin != null)
			{
				outlookAddin.CallController.MakeCall -= myCA.CallController_MakeCall;
				outlookAddin.CallController.AnswerCall -= myCA.CallController_CallButtonClicked;
				outlookAddin.CallController.HangUp -= myCA.CallController_CallButtonClicked;
				outlookAddin.CallController.RedirectCall -= myCA.CallController_CallButtonClicked;
				outlookAddin.CallController.TransferCall -= myCA.CallController_CallButtonClicked;
				outlookAddin.CallController.HoldCall -= myCA.CallController_CallButtonClicked;
				outlookAddin.CallController.ParkCall -= myCA.CallController_CallButtonClicked;
				outlookAddin.CallController.RecordToVM -= myCA.CallController_CallButtonClicked;

				outlookAddin.CallController.TransferToVM -= myCA.CallController_CallButtonClicked;
				outlookAddin.CallController.WriteToMemo -= myCA.CallController_CallButtonClicked;
				outlookAddin.CallController.RetrieveCall -= myCA.CallController_CallButtonClicked;
				outlookAddin.CallController.ParkRetrieve -= myCA.CallController_ParkRetrieve;
				outlookAddin.CallController.ShowCallHistory -= myCA.CallController_ShowCallHistory;

				outlookAddin.ContactController.StartChat -= myCA.ContactController_StartChat;
				outlookAddin.ContactController.GetContactMenuProperty -= myCA.ContactController_GetContactMenuProperty;

				outlookAddin.PresenceController.SetPresenceStatus -= myCA.PresenceController_SetPresenceStatus;
				outlookAddin.PresenceController.GetPresenceStatus -= myCA.PresenceController_GetPresenceStatus;

				outlookAddin.ContactController.GetOutlookContactNameListResponse -= myCA.ContactController_GetOutlookContactNameListResponse;

				outlookAddin.LoginController.Connected -= LoginController_Connected;

				CCallControl_IncomingCall.CallStatusChanged -= CallController_CallStatusChanged;
				CCallControl.CallStatusChanged -= CallController_CallStatusChanged;

				//UpdateLanguageNotification
				COption.LanguageUpdated -= SettingController_LanguageUpdated;

				//contactevents
				CContactList.ContactChanged -= ContactController_ContactChanged;
				CWrapManager.ContactChanged -= ContactController_ContactChanged;
				CScreen.ContactChanged -= ContactController_ContactChanged;

                //AddinPresence
                CScreen.OwnPresenceStatusChanged -= PresenceController_OwnPresenceStatusChanged;
				CScreen.PresenceStatusChanged -= PresenceController_PresenceStatusChanged;
				CScreen.GetPresenceStatusResponse -= PresenceController_GetPresenceStatusResponse;

				//AddinContactMenu
				CScreen.GetContactMenuPropertyResponse -= ContactController_GetContactMenuPropertyResponse;

                //AddinPresence Setting Dialog
                FunctionPresetManager.PresenceStatusListUpdated -= PresenceController_PresenceStatusListUpdated;

				CClsCallControl.GetCallControlInstance().IncomingCallNotificationEvent -= CMain_IncomingCallNotificationEvent;
				CClsCallControl.GetCallControlInstance().ConnectedCallNotificationEvent -= CMain_ConnectedCallNotificationEvent;

				// Deregisters the add-in only after all its handlers are gone.
				outlookAddin.DeregisterController();
			}
		}
	}
}
