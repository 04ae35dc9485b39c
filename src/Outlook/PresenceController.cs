/*
 * Answers and pushes presence information over the integration API. The status-list request is
 * answered straight away from the shared function-list table. Get-status and set-status requests
 * are raised again as this class's GetPresenceStatus and SetPresenceStatus events for other code
 * to handle. The public Invoke methods push updates the other way: the status list, the user's own
 * status, and batches of contact presence converted through FilterContactPresenceStatus and
 * GetContactPresenceText. Three of the four Invoke methods send nothing while the API reports
 * DISCONNECTED. InitLanguage, after the base form's language setup, recomputes and pushes presence
 * for every listed contact.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Lorvolin.CA.OutlookIntegrationServiceHost;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using Components.CForm;
using Components.CCustomItems;
using LoggerIF;
using CA.Main;
using CA.Common;
using System.Drawing;
using ClientEngine.DataStructure;
using ConnectionState = Lorvolin.CA.OutlookIntegrationDataContracts.ConnectionState;

namespace CA.Outlook
{
    class PresenceController : CABaseForm, IPresenceController
    {
        /// <summary>
        /// An absent message of exactly this many characters that ends in '*' marks Do Not Disturb
        /// in FilterContactPresenceStatus.
        /// </summary>
        private const int ABSENTMESSAGE_LENGTH = 16;

        /// <summary>
        /// Set only by the constructor; it stays null when the constructor gets null, and then no
        /// API handlers are subscribed.
        /// </summary>
        private OIAPI OIAPI;

        #region events

        private EventHandler getPresenceStatus;
        public event EventHandler GetPresenceStatus
        {
            add
            {
                // Subscribing and unsubscribing lock this instance so concurrent changes to the
                // delegate field are serialized.
                lock (this)
                {
                    getPresenceStatus += value;
                }
            }

            remove
            {
                lock (this)
                {
                    getPresenceStatus -= value;
                }
            }
        }
        /// <summary>
        /// Subscribers get the Id of the presence status the API asked to set, wrapped in
        /// EventArgs&lt;int&gt;.
        /// </summary>
        private EventHandler<EventArgs<int>> setPresenceStatus;
        public event EventHandler<EventArgs<int>> SetPresenceStatus
        {
            add
            {
                lock (this)
                {
                    setPresenceStatus += value;
                }
            }

            remove
            {
                lock (this)
                {
                    setPresenceStatus -= value;
                }
            }
        }

        #endregion

        #region constructor

        public PresenceController(OIAPI OIAPI)
        {
            if (OIAPI != null)
            {
                this.OIAPI = OIAPI;
                this.OIAPI.OnGetPresenceStatusList += new GetPresenceStatusListEventHandler(OIAPI_OnGetPresenceStatusList);
                this.OIAPI.OnGetPresenceStatus += new GetPresenceStatusEventHandler(OIAPI_OnGetPresenceStatus);
                this.OIAPI.OnSetPresenceStatus += new SetPresenceStatusEventHandler(OIAPI_OnSetPresenceStatus);
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Sends the user's presence back to the API, passing the icon through
        /// GetPresenceAbsentMsgIcon; unlike the other Invoke methods, it does not check the
        /// connection state first.
        /// </summary>
        public void InvokeGetPresenceStatusResponse(string absentMsg, Image presenceIcon)
        {
            try
            {
                PresenceStatus statusType = new PresenceStatus();
                statusType.AbsentMessage = absentMsg;
                statusType.PresenceImage = this.GetPresenceAbsentMsgIcon(presenceIcon);

                OIAPI.NotifyGetPresenceStatusResponse(statusType);

                CDebugLog.writeInfo(String.Format("[OIAPI] NotifyGetPresenceStatusResponse - AbsentMessage::{0}", statusType.AbsentMessage));
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(String.Format("[OIAPI] InvokeGetPresenceStatusRespone - {0}", ex.Message));
            }
        }

        /// <summary>
        /// Rebuilds the whole status list from the function-list table and pushes it; nothing is
        /// sent while disconnected.
        /// </summary>
        public void InvokePresenceStatusListUpdatedEvent()
        {
            if (OIAPI.ConnectionState == ConnectionState.DISCONNECTED)
            {
                return;
            }

            try
            {
                List<PresenceStatus> presenceList = this.CreatePresenceStatusList();

                OIAPI.NotifyPresenceStatusListUpdatedEvent(presenceList);

                CDebugLog.writeInfo(String.Format("[OIAPI] NotifyPresenceStatusListUpdatedEvent - presenceList.count::{0}", presenceList.Count.ToString()));
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(String.Format("[OIAPI] InvokePresenceStatusListUpdatedEvent - {0}", ex.Message));
            }
        }

        public void InvokeOwnPresenceStatusUpdatedEvent(string absentMsg, Image presenceIcon)
        {
            if (OIAPI.ConnectionState == ConnectionState.DISCONNECTED)
            {
                return;
            }

            try
            {
                PresenceStatus statusType = new PresenceStatus();
                // Status is left null, so only the absent message and image describe the user's
                // own status in this update.
                statusType.Status = null;
                statusType.AbsentMessage = absentMsg;
                statusType.PresenceImage = this.GetPresenceAbsentMsgIcon(presenceIcon);

                OIAPI.NotifyPresenceStatusUpdatedEvent(statusType);

                CDebugLog.writeInfo(String.Format("[OIAPI] NotifyPresenceStatusUpdatedEvent - absentMessage::{0}", absentMsg));
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(String.Format("[OIAPI] InvokeOwnPresenceStatusUpdatedEvent - {0}", ex.Message));
            }
        }

        public void InvokePresenceStatusChangedEvent(List<PresenceServiceEvtArgs> presenceServiceEvtArgsList)
        {
            if (OIAPI.ConnectionState == ConnectionState.DISCONNECTED)
            {
                return;
            }

            // A null or empty batch sends nothing, so this method never pushes an empty contact
            // list.
            if (presenceServiceEvtArgsList == null ||
                presenceServiceEvtArgsList.Count == 0)
            {
                return;
            }

            List<ContactPresenceData> contactPresenceDataList = new List<ContactPresenceData>();

            // The batch is sent in one call after the loop, so an exception for any contact is
            // logged and nothing from that batch reaches the API.
            try
            {
                ContactPresenceData contactPresenceData;
                PresenceData presenceData;
                foreach (PresenceServiceEvtArgs presenceServiceEvtArgs in presenceServiceEvtArgsList)
                {
                    // Each contact's raw network status is reduced to a PC status, a phone status
                    // and a text, chosen by the contact's association id.
                    presenceData = this.FilterContactPresenceStatus(presenceServiceEvtArgs.presenceStatus, presenceServiceEvtArgs.pbxAssocId);

                    contactPresenceData = new ContactPresenceData();
                    contactPresenceData.AsscId = presenceServiceEvtArgs.pbxAssocId;
                    contactPresenceData.PhoneOffice = presenceServiceEvtArgs.extensionNumber;
                    contactPresenceData.PCStatus = presenceData.pcStatus;
                    contactPresenceData.PhoneStatus = presenceData.phoneStatus;
                    contactPresenceData.PresenceText = presenceData.presenceText;

                    contactPresenceDataList.Add(contactPresenceData);

                    CDebugLog.writeInfo(String.Format("[OIAPI] NotifyContactPresenceDataListUpdatedEvent - extension::{0}, pbxAssocId::{1}, PhoneStatus::{2}, PCStatus::{3}, PresenceText::{4}",
                                                       presenceServiceEvtArgs.extensionNumber, presenceServiceEvtArgs.pbxAssocId, presenceData.phoneStatus, presenceData.pcStatus, presenceData.presenceText));
                }

                OIAPI.NotifyContactPresenceDataListUpdatedEvent(contactPresenceDataList);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(String.Format("[OIAPI] InvokePresenceStatusChangedEvent - {0}", ex.Message));
            }
        }

        /// <summary>
        /// Process the Network Status for display
        /// </summary>  
        /// <param name="networkStatus">NetworkStatus</param>
        /// <param name="pbxAsscId">PBX association ID of the contact</param>
        /// <returns>PC status, phone status and presence text of the contact</returns>
        public PresenceData FilterContactPresenceStatus(NetworkStatus networkStatus, int pbxAsscId)
        {
            PresenceData presenceData = new PresenceData();

            // Without a network status no text is produced; ids below OwnServerAscId get
            // NotAvailable, while other ids keep the default PC and phone status values.
            if (networkStatus == null)
            {
                if (pbxAsscId < CDataBuffer.OwnServerAscId)
                {
                    presenceData.pcStatus = PCStatus.NotAvailable;
                }

                return presenceData;
            }

            try
            {
                presenceData.presenceText = this.GetContactPresenceText(networkStatus);

                // Only association ids at or above OwnServerAscId get a PC status derived from the
                // login status; lower ids get NotAvailable in the else branch.
                if (pbxAsscId >= CDataBuffer.OwnServerAscId)
                {
                    switch (networkStatus.CALoginStatus)
                    {
                        // default is grouped with the offline cases, so any login status not
                        // listed here maps to Offline.
                        default:
                        case CDataStrucMain.ExtensionStatus.UNKNOWN_EXTENSION:
                        case CDataStrucMain.ExtensionStatus.OFFLINE:
                            presenceData.pcStatus = PCStatus.Offline;
                            break;
                        case CDataStrucMain.ExtensionStatus.ONLINE:
                        case CDataStrucMain.ExtensionStatus.TALKING:
                        case CDataStrucMain.ExtensionStatus.HOLD:
                        case CDataStrucMain.ExtensionStatus.RINGBACK:
                        case CDataStrucMain.ExtensionStatus.RINGING:
                        case CDataStrucMain.ExtensionStatus.BUSY:
                        case CDataStrucMain.ExtensionStatus.SNAPSHOT:
                        case CDataStrucMain.ExtensionStatus.PAGING:
                        case CDataStrucMain.ExtensionStatus.INTELIGENT_DIVERT:
                            presenceData.pcStatus = PCStatus.Online;
                            break;
                    }

                    //Check Do Not Disturb is true first
                    if (networkStatus.AbsentMessage.Length == ABSENTMESSAGE_LENGTH)
                    {
                        // Example: a 16-character absent message ending in '*' turns an Online
                        // contact into DoNotDisturb, while a 15-character one, or one without the
                        // trailing '*', leaves it Online; an Offline contact stays Offline either
                        // way.
                        if (networkStatus.AbsentMessage.EndsWith("*"))
                        {
                            if (presenceData.pcStatus != PCStatus.Offline)
                            {
                                presenceData.pcStatus = PCStatus.DoNotDisturb;
                            }
                        }
                    }
                }
                else
                {
                    presenceData.pcStatus = PCStatus.NotAvailable;
                }

                // The phone status is mapped for every id range: Ringing and Talking pass through,
                // and anything else, including NR, becomes Idle.
                switch (networkStatus.Phonestatus)
                {
                    case CDataStrucMain.LineStatus.Ringing:
                        presenceData.phoneStatus = PhoneStatus.Ringing;
                        break;
                    case CDataStrucMain.LineStatus.Talking:
                        presenceData.phoneStatus = PhoneStatus.Talking;
                        break;
                    case CDataStrucMain.LineStatus.NR:
                    case CDataStrucMain.LineStatus.IDLE:
                    default:
                        presenceData.phoneStatus = PhoneStatus.Idle;
                        break;
                }
            }
            catch (Exception ex)
            {
                // An exception keeps whatever fields were set before it, so the caller still gets
                // a partly filled result rather than an error.
                CErrorLog.writeError(String.Format("[PresenceController - FilterContactPresenceStatus] {0}", ex.Message));
            }

            return presenceData;
        }

        #endregion

        #region event handler

        /// <summary>
        /// Answers the API's list request from the function-list table, whatever the connection
        /// state.
        /// </summary>
        private void OIAPI_OnGetPresenceStatusList()
        {
            try
            {
                List<PresenceStatus> presenceList = this.CreatePresenceStatusList();

                OIAPI.NotifyGetPresenceStatusListResponse(presenceList);

                CDebugLog.writeInfo(String.Format("[OIAPI] OnGetPresenceStatusList - presenceList.count::{0}", presenceList.Count.ToString()));
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(String.Format("[OIAPI] OnGetPresenceStatusList - {0}", ex.Message));
            }
        }

        private void OIAPI_OnGetPresenceStatus(string extensionNumber)
        {
            // The request is only forwarded to subscribers, with a null sender and null arguments;
            // the extension number is just logged, and no reply is sent from here.
            if (getPresenceStatus != null)
            {
                getPresenceStatus(null, null);

                CDebugLog.writeInfo(String.Format("[OIAPI] OnGetPresenceStatus - extensionNumber::{0}", extensionNumber));
            }
        }

        private void OIAPI_OnSetPresenceStatus(PresenceStatus presence)
        {
            // Only the requested Id is passed on; the absent message and status text from the API
            // are logged but not forwarded.
            if (setPresenceStatus != null)
            {
                setPresenceStatus(this, new EventArgs<int>(presence.Id));

                CDebugLog.writeInfo(String.Format("[OIAPI] OnSetPresenceStatus - Id::{0}, AbsentMessage::{1}, Status::{2}", 
                                                   presence.Id.ToString(), presence.AbsentMessage, presence.Status));
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Builds one PresenceStatus per row of the shared function-list table; a missing table
        /// gives an empty list, and an exception part-way returns the entries built so far.
        /// </summary>
        private List<PresenceStatus> CreatePresenceStatusList()
        {
            List<PresenceStatus> presenceList = new List<PresenceStatus>();
            PresenceStatus presence;
            string absentMessage = null;

            try
            {
                if (CDataBuffer.dtblFunctionList != null)
                {
                    foreach (DataRow functionData in CDataBuffer.dtblFunctionList.Rows)
                    {
                        presence = new PresenceStatus();
                        presence.Id = (int)functionData["ID"];
                        // Sequence is 1-based while Index is 0-based: a row with Sequence 3 gets
                        // Index 2, but the icon lookup below still uses the raw Sequence.
                        presence.Index = (int)functionData["Sequence"] - 1;
                        presence.Status = functionData["FN_Name"].ToString();

                        absentMessage = functionData["AM_Message"].ToString();
                        // An empty AM_Message falls back to the FN_Name text; a DBNull value also
                        // converts to an empty string with ToString and falls back the same way.
                        presence.AbsentMessage = String.IsNullOrEmpty(absentMessage) ? presence.Status : absentMessage;

                        presence.PresenceImage = this.GetPresenceAbsentMsgIcon(Functionlist.AbsentMessageIcon.GetInstance.GetAbsentMsgIconByFunctId((int)functionData["Sequence"]));

                        presenceList.Add(presence);
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(String.Format("[PresenceController - CreatePresenceStatusList] {0}", ex.Message));
            }

            return presenceList;
        }
        
        /// <summary>
        /// Returns a new Bitmap copy of a supplied icon. With no icon, it returns the stored icon
        /// for index 20, or the transparent resource image when none is found or anything fails.
        /// </summary>
        private Bitmap GetPresenceAbsentMsgIcon(Image absentMsgIcon)
        {
            try
            {
                if(absentMsgIcon != null)
                {
                    return new Bitmap(absentMsgIcon);
                }

                // This writes a static field of the icon store, so the change is visible to every
                // other user of that store.
                Functionlist.AbsentMessageIcon.currIcon = 20;

                Functionlist.AbsentMsgIconData oldResourceIcon = Functionlist.AbsentMessageIcon.GetInstance.GetAbsentMsgIcon(Functionlist.AbsentMessageIcon.currIcon);
                if (oldResourceIcon != null && oldResourceIcon.imageValue != null)
                {
                    // Unlike the supplied-icon path, this returns the stored image itself rather
                    // than a copy; if that image is not a Bitmap, the cast throws and the catch
                    // returns the transparent image.
                    return (Bitmap)oldResourceIcon.imageValue;
                }

                return CA.Properties.Resources.transparent;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(String.Format("[PresenceController - GetPresenceAbsentMsgIcon] {0}", ex.Message));
                return CA.Properties.Resources.transparent;
            }
        }

        /// <summary>
        /// Runs after the base form's language setup. When connected, it recomputes presence for
        /// every contact in the Main and MYList tables and pushes them as one batch.
        /// </summary>
        public override void InitLanguage()
        {
            base.InitLanguage();

            if (OIAPI.ConnectionState == ConnectionState.DISCONNECTED)
            {
                return;
            }

            List<PresenceServiceEvtArgs> presenceServiceEvtArgsList = new List<PresenceServiceEvtArgs>();

            try
            {
                DataTable dtDistinctContactList;
                string strContactInfoExt;
                int contactInfoWSAssocId;
                NetworkStatus allContactStatus;
                PresenceServiceEvtArgs presenceServiceUpdateEvtArg;

                if (CDataBuffer.g_dsContactListInfo.Tables["Main"] != null)
                {
                    // ToTable(true, ...) keeps one row per distinct PhoneOffice, PBXAssocId and
                    // ExtFlag combination, so duplicate rows within a table are reported once; a
                    // contact present in both tables is still added twice.
                    dtDistinctContactList = CDataBuffer.g_dsContactListInfo.Tables["Main"]
                                                                           .DefaultView.ToTable(true, new string[] { "PhoneOffice", "PBXAssocId", "ExtFlag" });

                    if (dtDistinctContactList != null)
                    {
                        foreach (DataRow row in dtDistinctContactList.Rows)
                        {
                            strContactInfoExt = row["PhoneOffice"].ToString();
                            contactInfoWSAssocId = (int)row["PBXAssocId"];

                            // Only rows with ExtFlag 0 are reported; rows with any other flag
                            // value are skipped.
                            if ((int)row["ExtFlag"] == 0)
                            {
                                allContactStatus = clsContactListOperation.m_singleton.GetAllContactStatus(contactInfoWSAssocId, strContactInfoExt);

                                presenceServiceUpdateEvtArg = CScreen.GetContactPresenceStatus(strContactInfoExt,
                                                                                               contactInfoWSAssocId,
                                                                                               CEnum.PresenceStatus.All,
                                                                                               allContactStatus);

                                presenceServiceEvtArgsList.Add(presenceServiceUpdateEvtArg);
                                presenceServiceUpdateEvtArg = null;
                            }
                        }
                    }
                }

                if (CDataBuffer.g_dsContactListInfo.Tables["MYList"] != null)
                {
                    dtDistinctContactList = CDataBuffer.g_dsContactListInfo.Tables["MYList"]
                                                                           .DefaultView.ToTable(true, new string[] { "PhoneOffice", "PBXAssocId", "ExtFlag" });

                    if (dtDistinctContactList != null)
                    {
                        foreach (DataRow row in dtDistinctContactList.Rows)
                        {
                            strContactInfoExt = row["PhoneOffice"].ToString();
                            contactInfoWSAssocId = (int)row["PBXAssocId"];

                            if ((int)row["ExtFlag"] == 0)
                            {
                                allContactStatus = clsContactListOperation.m_singleton.GetAllContactStatus(contactInfoWSAssocId, strContactInfoExt);

                                presenceServiceUpdateEvtArg = CScreen.GetContactPresenceStatus(strContactInfoExt,
                                                                                               contactInfoWSAssocId,
                                                                                               CEnum.PresenceStatus.All,
                                                                                               allContactStatus);

                                presenceServiceEvtArgsList.Add(presenceServiceUpdateEvtArg);
                                presenceServiceUpdateEvtArg = null;
                            }
                        }
                    }
                }

                // Reached only if both tables were read without an exception; an empty list is
                // then dropped by InvokePresenceStatusChangedEvent.
                this.InvokePresenceStatusChangedEvent(presenceServiceEvtArgsList);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(String.Format("[PresenceController - InitLanguage] {0}", ex.Message));
            }
        }

        /// <summary>
        /// Picks one presence text by priority: absent message, then a Do Not Disturb forward
        /// state, then talking, then ringing, then any other forward state. Each non-empty result
        /// starts with " - "; otherwise the text is empty.
        /// </summary>
        private string GetContactPresenceText(NetworkStatus networkStatus)
        {
            if (networkStatus == null)
            {
                // A null status gives an empty string, the same value PresenceData starts with.
                return String.Empty;
            }

            StringBuilder presenceText = new StringBuilder();

            try
            {
                if (!String.IsNullOrEmpty(networkStatus.AbsentMessage))
                {
                    presenceText.Append(" - ");
                    presenceText.Append(networkStatus.AbsentMessage);
                }
                else if (networkStatus.FwdDND != null && networkStatus.FwdDND == "Do Not Disturb")
                {
                    presenceText.Append(" - ");
                    presenceText.Append(CConstant.GetInstance.CL_DND);
                }
                else if (networkStatus.Phonestatus == CDataStrucMain.LineStatus.Talking)
                {
                    presenceText.Append(" - ");
                    presenceText.Append(CConstant.GetInstance.CL_ONTHEPHONE);
                }
                else if (networkStatus.Phonestatus == CDataStrucMain.LineStatus.Ringing)
                {
                    presenceText.Append(" - ");
                    presenceText.Append(CConstant.GetInstance.CL_RINGING);
                }
                else if (!String.IsNullOrEmpty(networkStatus.FwdDND))
                {
                    // Example: FwdDND "Forward" gives " - " plus the forward label, while any
                    // other value, such as "1234", gives " - " plus the forward label, ": " and
                    // "1234".
                    string statusText = networkStatus.FwdDND;

                    if (statusText == "Forward")
                    {
                        statusText = CConstant.GetInstance.CL_FORWARD;
                    }
                    else if (statusText != "Do Not Disturb")
                    {
                        statusText = String.Format("{0}: {1}", CConstant.GetInstance.CL_FORWARD, statusText);
                    }

                    presenceText.Append(" - ");
                    presenceText.Append(statusText);
                }
                else
                {
                    presenceText.Append(String.Empty);
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(String.Format("[PresenceController - GetContactPresenceText] {0}", ex.Message));
                presenceText.Append(String.Empty);
            }

            return presenceText.ToString();
        }

        #endregion
    }
}
