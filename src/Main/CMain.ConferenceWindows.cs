/*
 * Connects the main form to conference data events and manages the lifetimes of the conference
 * management window and the conference room window. It also runs a 3-second confirmation timer for
 * starting a conference call. RegisterEventHandler(true) creates the cached delegates, timers and
 * worker, and subscribes the handlers; RegisterEventHandler(false) removes the subscriptions.
 * StartConfSequenceCheck sets the shared IsConfCallStart flag and arms the timer. A success event,
 * a fail event or the timer's expiry then goes through ConfStartSequenceStatus, which clears the
 * flag and hands the result to a BackgroundWorker for the management window. The window helpers
 * check the shared IsConferenceManagementOpened or IsConfRoomUIOpened flag under
 * m_lockConferenceManagement or m_lockConfRoom before they touch m_ConfManagement or m_ConfRoom.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Collections.Generic;
using ClientEngine;
using Microsoft.Win32;
using CA.DataStructure;
using CA.Conference;
using ClientEngine.DataStructure;
using Ldap.LdapCommunicationsHelper;
using System.Threading;
using CA.CallControl;

namespace CA.Main
{
    public partial class CMain : Components.CForm.CABaseForm
    {
        /// <summary>
        /// With true, builds the cached delegates, starts the call event thread and the 30-second
        /// garbage collector timer, and subscribes to the conference and common data events; with
        /// false, removes those subscriptions and stops the garbage collector timer. Each true call
        /// adds another subscription to every event, so it should be paired with a single false
        /// call.
        /// </summary>
        private void RegisterEventHandler(bool bRegister)
        {
            if (bRegister)
            {
                // Stored in a field so one delegate instance can be reused instead of allocating a
                // new one on each notification.
                m_DelNotifyCallEventToUI = new Delegate_NotifyCallEventToUI(OnCallEventNotifyUI);

                // The call event thread is started as soon as handlers are registered, so
                // OnCallEventThread runs for as long as the form keeps it going.
                m_CallEventThread = new Thread(new ThreadStart(OnCallEventThread));
                m_CallEventThread.Start();
                
                // These cached delegates are what CloseConferenceRoom and
                // CloseConferenceManagement pass to BeginInvoke when called off the UI thread, so
                // they must exist before any such call.
                m_DelCloseConferenceRoom = new Delegate_CloseConferenceRoom(CloseConferenceRoom);
                m_DelCloseConferenceRoomEdit = new Delegate_CloseConferenceRoomEdit(CloseConferenceRoomEdit);
                m_DelCloseConferenceManagement = new Delegate_CloseConferenceManagement(CloseConferenceManagement);
                // System.Timers.Timer raises Elapsed on a thread-pool thread unless a
                // SynchronizingObject is set, which is why the sequence-check methods below take
                // m_lockConfStartSequenceCheck.
                m_ConfStartSequenceTimer.Elapsed += new System.Timers.ElapsedEventHandler(ConfStartSequenceTimer_Elapsed);

                // Used by OpenConferenceRoom to re-enter itself on the UI thread while carrying
                // the group number argument.
                m_DelOpenConferenceRoom = new Delegate_OpenConferenceRoom(OpenConferenceRoom);
                CDataBuffer.m_ConferenceData.OnConfRoomUI += new CA.DataStructure.ConfRoomUIEventHandler(OnConfRoomUI);
                CDataBuffer.m_ConferenceData.OnConfSettingEvents += new CA.DataStructure.ConfSettingEventHandler(OnConfSettingEvents);
                CDataBuffer.m_ConferenceData.OnConfManagementWindowEvents += new CA.DataStructure.ConfManagementWindowEventHandler(OnConfManagementWindowEvents);
                CDataBuffer.m_ConferenceData.OnJoinRequest += new JoinRequestEventHandler(OnJoinRequest);
                CDataBuffer.m_ConferenceData.OnJoinResponse += new JoinResponseEventHandler(OnJoinResponse);
                CDataBuffer.m_ConferenceData.OnCancelConfAck += new CancelConfAckEventHandler(OnCancelConfAck);
                CDataBuffer.m_ConferenceData.OnConfRoomDragDropEvent += new CA.DataStructure.ConfRoomDragDropEventHandler(OnConfRoomDragDropEvent);

                // The worker carries the conference call result from ConfStartSequenceStatus to
                // the management window off the calling thread; it is created once here and reused
                // for every result.
                m_ConfManagementWindowConfCallEventResultWorker = new System.ComponentModel.BackgroundWorker();
                m_ConfManagementWindowConfCallEventResultWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(ConfManagementWindowConfCallEventResultWorker_DoWork);

                // Starts empty; it is created here together with the timer and event that feed the
                // garbage collector handlers.
                m_CollectorInfo = new List<GarbageCollectorEventArgs.CollectType>();
                m_GarbageCollectorTimer = new System.Timers.Timer();
                m_GarbageCollectorTimer.Elapsed += new System.Timers.ElapsedEventHandler(GarbageCollectorTimer_Elapsed);
                // 30000 ms, so GarbageCollectorTimer_Elapsed fires every 30 seconds once started.
                m_GarbageCollectorTimer.Interval = 30000;
                m_GarbageCollectorTimer.Start();
                CDataBuffer.m_CommonData.OnGarbageCollector += new GarbageCollectorEventHandler(OnGarbageCollector);
            }
            else
            {
                // Removing with a newly created delegate works because C# delegates compare equal
                // when their target object and method match.
                m_ConfStartSequenceTimer.Elapsed -= new System.Timers.ElapsedEventHandler(ConfStartSequenceTimer_Elapsed);
                CDataBuffer.m_ConferenceData.OnConfRoomUI -= new CA.DataStructure.ConfRoomUIEventHandler(OnConfRoomUI);
                CDataBuffer.m_ConferenceData.OnConfSettingEvents -= new CA.DataStructure.ConfSettingEventHandler(OnConfSettingEvents);
                CDataBuffer.m_ConferenceData.OnConfManagementWindowEvents -= new CA.DataStructure.ConfManagementWindowEventHandler(OnConfManagementWindowEvents);
                CDataBuffer.m_ConferenceData.OnJoinRequest -= new JoinRequestEventHandler(OnJoinRequest);
                CDataBuffer.m_ConferenceData.OnJoinResponse -= new JoinResponseEventHandler(OnJoinResponse);
                CDataBuffer.m_ConferenceData.OnCancelConfAck -= new CancelConfAckEventHandler(OnCancelConfAck);
                CDataBuffer.m_ConferenceData.OnConfRoomDragDropEvent -= new CA.DataStructure.ConfRoomDragDropEventHandler(OnConfRoomDragDropEvent);

                // The timer is stopped before its handler is detached, so no further Elapsed ticks
                // are queued after unregistration.
                m_GarbageCollectorTimer.Stop();
                m_GarbageCollectorTimer.Elapsed -= new System.Timers.ElapsedEventHandler(GarbageCollectorTimer_Elapsed);
                CDataBuffer.m_CommonData.OnGarbageCollector -= new GarbageCollectorEventHandler(OnGarbageCollector);
            }
        }

        #region "Conference State Machine and Sequence Checking"

        /// <summary>
        /// This function is to start the ConfStartSequenceTimer to count for the confirmation time for every UCM (as well as the MP) action
        /// </summary>
        /// <remarks>
        /// Sample Usage :
        /// StartConfSequenceCheck();
        /// </remarks>
        private void StartConfSequenceCheck()
        {
            // The whole check-and-set runs under the lock, so two concurrent starts cannot both
            // arm the timer; while IsConfCallStart is already true the call returns at once and
            // the running count is not restarted.
            lock (this.m_lockConfStartSequenceCheck)
            {
                LoggerIF.CDebugLog.writeInfo("[CMain][StartConfSequenceCheck] - Begin");
                if (CDataBuffer.m_ConferenceData.IsConfCallStart == true)
                {
                    return;
                }
                
                // IsConfCallStart is the single flag that every stop, reset and status method
                // below tests, so it must be set before the timer starts.
                CDataBuffer.m_ConferenceData.IsConfCallStart = true;    //Start confirmation time for MP action
                // 3000 ms gives each action a 3-second window in which a success or fail event can
                // arrive before ConfStartSequenceTimer_Elapsed decides the outcome.
                m_ConfStartSequenceTimer.Interval = 3000; //If no event received, it will call the ConfStartSequenceTimer_Elapsed function after the interval specified
                m_ConfStartSequenceTimer.Start();
                LoggerIF.CDebugLog.writeInfo("[CMain][StartConfSequenceCheck] - End");
            }
        }

        /// <summary>
        /// This function is to stop the ConfSequenceTimer when receive success event
        /// </summary>
        /// <remarks>
        /// Sample Usage :
        /// StopConfSequenceCheckOnSuccess();
        /// </remarks>
        private void StopConfSequenceCheckOnSuccess()
        {
            LoggerIF.CDebugLog.writeInfo("[CMain][StopConfSequenceCheckOnSuccess]");
            // Routes through ConfStartSequenceStatus, so the success result reaches the management
            // window through the background worker.
            ConfStartSequenceStatus(true);
        }

        /// <summary>
        /// This function is to stop the ConfSequenceTimer when receive fault event
        /// </summary>
        /// <remarks>
        /// Sample Usage :
        /// StopConfSequenceCheckOnFail();
        /// </remarks>
        private void StopConfSequenceCheckOnFail()
        {
            LoggerIF.CDebugLog.writeInfo("[CMain][StopConfSequenceCheckOnFail]");
            ConfStartSequenceStatus(false);
        }

        /// <summary>
        /// This function is to stop the ConfSequenceTimer when receive OriginatedRetrieved Event.
        /// </summary>
        /// <remarks>
        /// Sample Usage : 
        /// StopConfSequenceCheckOnRetrieveEvent();
        /// </remarks>
        private void StopConfSequenceCheckOnRetrieveEvent()
        {
            LoggerIF.CDebugLog.writeInfo("[CMain][StopConfSequenceCheckOnRetrieveEvent] - Begin");
            // Unlike the success and fail paths, this clears the flag and stops the timer without
            // setting IsConfCallSucceed or running the worker, so no result is pushed to the
            // management window.
            lock (this.m_lockConfStartSequenceCheck)
            {
                if (CDataBuffer.m_ConferenceData.IsConfCallStart == false)
                {
                    return;
                }

                CDataBuffer.m_ConferenceData.IsConfCallStart = false;
                m_ConfStartSequenceTimer.Stop();
            }
            LoggerIF.CDebugLog.writeInfo("[CMain][StopConfSequenceCheckOnRetrieveEvent] - End");
        }


        /// <summary>
        /// This function is to stop the ConfSequenceTimer when receive OriginatedEstablished Event.
        /// </summary>
        /// <remarks>
        /// Sample Usage : 
        /// StopConfSequenceCheckOnEstablishedEvent();
        /// </remarks>
        private void StopConfSequenceCheckOnEstablishedEvent()
        {
            LoggerIF.CDebugLog.writeInfo("[CMain][StopConfSequenceCheckOnEstablishedEvent] - Begin");
            // Same handling as the retrieve case: the sequence ends quietly, and nothing happens
            // if no sequence was running.
            lock (this.m_lockConfStartSequenceCheck)
            {
                if (CDataBuffer.m_ConferenceData.IsConfCallStart == false)
                {
                    return;
                }

                CDataBuffer.m_ConferenceData.IsConfCallStart = false;
                m_ConfStartSequenceTimer.Stop();
            }
            LoggerIF.CDebugLog.writeInfo("[CMain][StopConfSequenceCheckOnEstablishedEvent] - End");
        }

        /// <summary>
        /// This function is to stop and re-start the ConferenceTimer to re-count for another set of confirmation time for the same UCM action
        /// </summary>
        /// <remarks>
        /// Sample Usage :
        /// ResetConfSequenceCheck();
        /// </remarks>
        private void ResetConfSequenceCheck()
        {
            // Does nothing when no sequence is running, so a reset cannot start a check by itself.
            lock (this.m_lockConfStartSequenceCheck)
            {
                LoggerIF.CDebugLog.writeInfo("[CMain][ResetConfSequenceCheck] - Begin");
                if (CDataBuffer.m_ConferenceData.IsConfCallStart == false)
                {
                    return;
                }

                // Stop followed by Start restarts the full 3-second count; for example, a reset
                // 2.5 seconds into the wait pushes the deadline out to 5.5 seconds from the
                // original start.
                m_ConfStartSequenceTimer.Stop();
                m_ConfStartSequenceTimer.Interval = 3000;
                m_ConfStartSequenceTimer.Start();
                LoggerIF.CDebugLog.writeInfo("[CMain][ResetConfSequenceCheck] - End");
            }
        }

        /// <summary>
        /// This function is to check if sequence info for originated events is queuing
        /// </summary>
        /// <returns>
        /// true if sequence info for originated events is queuing
        /// false otherwise
        /// </returns>
        private bool IsSequenceInfoForOriginatedEventQueuing()
        {
            // The answer comes from ConferenceCallData; the timeout handler treats a true result
            // as success.
            if (CDataBuffer.m_ConferenceData.ConferenceCallData.IsSequenceInfoForOriginatedEventQueuing())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Central place where a running sequence ends with a result; because the flag is tested
        /// and cleared under the lock, only the first of success, fail or timeout takes effect. For
        /// example, if the timer expires at 3 seconds while a success event arrives, whichever
        /// takes the lock first sets IsConfCallSucceed and starts the worker, and the other sees
        /// IsConfCallStart false and returns.
        /// </summary>
        private void ConfStartSequenceStatus(bool IsSuccess)
        {
            LoggerIF.CDebugLog.writeInfo("[CMain][ConfStartSequenceStatus] - Begin - Status: " + IsSuccess);
            lock (this.m_lockConfStartSequenceCheck)
            {
                if (CDataBuffer.m_ConferenceData.IsConfCallStart == false)
                {
                    // The Begin log line is written but no End line on this early return.
                    return;
                }
    
                CDataBuffer.m_ConferenceData.IsConfCallStart = false;
                m_ConfStartSequenceTimer.Stop();

                // Recorded in shared conference data before the worker starts, so other readers
                // see the outcome by the time the window is notified.
                CDataBuffer.m_ConferenceData.IsConfCallSucceed = IsSuccess;
                // The bool is boxed into the worker argument and unboxed in DoWork;
                // BackgroundWorker.RunWorkerAsync throws InvalidOperationException if the worker
                // is still busy with a previous result.
                m_ConfManagementWindowConfCallEventResultWorker.RunWorkerAsync(IsSuccess);
            }
            LoggerIF.CDebugLog.writeInfo("[CMain][ConfStartSequenceStatus] - End");
        }

        /// <summary> 
        /// This function is executed if theConfStartSequenceTimer is elapsed
        /// </summary>
        private void ConfStartSequenceTimer_Elapsed(object sender, EventArgs e)
        {
            LoggerIF.CDebugLog.writeInfo("[CMain][ConfStartSequenceTimer_Elapsed]");
            // Stopped first so the timer does not keep raising Elapsed while the outcome is
            // decided; ConfStartSequenceStatus stops it again under the lock.
            m_ConfStartSequenceTimer.Stop();
            // On timeout, queued sequence info for originated events counts as success; otherwise
            // the sequence is reported as failed.
            if (IsSequenceInfoForOriginatedEventQueuing())
            {
                ConfStartSequenceStatus(true);
            }
            else
            {
                ConfStartSequenceStatus(false);
            }
        }
        #endregion

        #region "Join Conference Request"
        /// <summary>
        /// Passes the group number, the user and that user's server type to the login-state
        /// request.
        /// </summary>
        private void OnJoinRequest(object sender, JoinRequestEventArgs e)
        {
		    //As UCS has no function to check if the member's logged in status, 
	        //UCM need to get the status from the sync client log-in device
            JoinConferenceRoom_LoginStateRequest(e.GroupNo, e.User, e.User.ServerType);
        }
        #endregion

        #region "Join Conference Response"
        private void OnJoinResponse(object sender, JoinResponseEventArgs e)
        {
            LoggerIF.CDebugLog.writeInfo("[CMain][OnJoinResponse]");

            // Wraps the event's user so its selected extension can be read for the token.
            clsConferenceUser User = new clsConferenceUser(e.User);

            //if OK or NG, UCM should send the Join Response
            clsConferenceCommToken ConferenceToken = new clsConferenceCommToken();
            // The response is sent in both the accepted and the rejected case; ResponseType and
            // Result both carry OK or NG.
            ConferenceToken.MessageType = clsConferenceCommToken.CommunicationType.JoinResponse;
            ConferenceToken.TokenExtension = User.GetSelectedExt(false);
            ConferenceToken.ResponseType = (e.IsAccepted == true) ? clsConferenceCommToken.ResultType.OK : clsConferenceCommToken.ResultType.NG;

            if (e.IsAccepted == true)
            {
                ConferenceToken.Result = clsConferenceCommToken.ResultType.OK;
                // The current conference group from room data supplies the ID, PIN and name for
                // the accept token.
                clsConferenceGroup Group = CDataBuffer.m_ConferenceData.ConferenceRoomData.GetCurrentConfGroup();

                // Built as feature number 74, "#", group ID, trimmed PIN, "#"; for example,
                // feature number "F", ID 12 and PIN " 3456 " give "F#123456#".
                ConferenceToken.MakeCallString = CDialModifier.GetInstance().GetFeatureNum(74) + "#" + Group.ID.ToString() + Group.PIN.Trim() +"#";

                ConferenceToken.OwnExtension = CDataBuffer.strExt;
                ConferenceToken.GroupID = Group.ID;
                ConferenceToken.GroupName = Group.Name.Trim();

                LoggerIF.CDebugLog.writeInfo("[CMain][OnJoinResponse] - Accept");
            }
            else
            {
                ConferenceToken.Result = clsConferenceCommToken.ResultType.NG;

                LoggerIF.CDebugLog.writeInfo("[CMain][OnJoinResponse] - Reject");
            }

            // The same SendMessage call sends either an OK token with call details or an NG token
            // without them.
            m_ConfAckController.SendMessage(ConferenceToken);
        }
        #endregion        

        #region "Conference Management"
        /// <summary>
        /// Re-enters itself on the UI thread, returns if the window is already marked open,
        /// disposes any stale instance and shows a new one; this method never sets
        /// IsConferenceManagementOpened itself.
        /// </summary>
        private void OpenConferenceManagement()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new GenericEventHandler(OpenConferenceManagement));
                return;
            }

            lock (m_lockConferenceManagement)
            {
                if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened)
                {
                    //If already open, no need to proceed.
                    return;
                }

                if (m_ConfManagement != null)
                {
                    // The using block disposes the old window after Close, and Close is skipped if
                    // the form is already disposed.
                    using (m_ConfManagement)
                    {
                        if (m_ConfManagement.IsDisposed == false)
                        {
                            m_ConfManagement.Close();
                        }
                    }
                    m_ConfManagement = null;
                }

                m_ConfManagement = new ConferenceManagement();
                m_ConfManagement.Show();
            }
        }

        /// <summary>
        /// Drops the reference only when the shared flag says the window is closed, so a window
        /// that is still open is never orphaned.
        /// </summary>
        private void GarbageCollectConferenceManagement()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new GenericEventHandler(GarbageCollectConferenceManagement));
                return;
            }

            lock (m_lockConferenceManagement)
            {
                if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened)
                {
                    //If still open, no need to proceed.
                    return;
                }

                m_ConfManagement = null;
            }
        }

        /// <summary>
        /// Reads the shared open flag under the same lock used by open and close.
        /// </summary>
        private bool IsConferenceManagementOpen()
        {
            lock (m_lockConferenceManagement)
            {
                if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The cached delegate carries IsForceClose across BeginInvoke; force selects ForceClose
        /// instead of Close, and the using block then disposes the form either way.
        /// </summary>
        private void CloseConferenceManagement(bool IsForceClose)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(m_DelCloseConferenceManagement, IsForceClose);
                return;
            }


            lock (m_lockConferenceManagement)
            {
                if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened == false)
                {
                    //If already close, no need to proceed.
                    return;
                }

                // After this block m_ConfManagement still refers to the disposed form;
                // OpenConferenceManagement or GarbageCollectConferenceManagement later replaces or
                // clears it.
                if (m_ConfManagement != null)
                {
                    using (m_ConfManagement)
                    {
                        if (m_ConfManagement.IsDisposed == false)
                        {
                            if (IsForceClose == true)
                            {
                                m_ConfManagement.ForceClose();
                            }
                            else
                            {
                                m_ConfManagement.Close();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false without forwarding when the window is flagged closed or no instance is
        /// held, and true after passing the event on.
        /// </summary>
        private bool UpdateConferenceManagementOperation(ConfManagementStruct3.EVENTTYPE EventType, ConfManagementStruct3 Info)
        {
            lock (m_lockConferenceManagement)
            {
                if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened == false)
                {
                    return false;
                }

                if (m_ConfManagement == null)
                {
                    return false;
                }

                m_ConfManagement.UpdateConfManagementWindowOperation(EventType, Info);
            }

            return true;
        }

        /// <summary>
        /// Runs on the UI thread because it changes menu state and opens or closes windows.
        /// </summary>
        private void OnConfManagementWindowEvents(object sender, ConfManagementWindowEventArgs e)
        {
            if(this.InvokeRequired)
            {
                this.BeginInvoke(new ConfManagementWindowEventHandler(OnConfManagementWindowEvents),sender, e);
                return;
            }

            switch (e.EventType)
            {
                case ConfManagementStruct2.EVENTTYPE.MENUCHANGED:
                    // The conference menu follows the Enabled value sent with the event.
                    conferenceToolStripMenuItem.Enabled = e.Info.MenuEnabled;
                    break;
                case ConfManagementStruct2.EVENTTYPE.UICHANGED:
                    // A UI change becomes a REFRESH operation with no payload.
                    UpdateConferenceManagementOperation(ConfManagementStruct3.EVENTTYPE.REFRESH, null);
                    break;
                case ConfManagementStruct2.EVENTTYPE.CLOSEUI:
                    // Closes the management window normally, then closes the room edit window with
                    // true.
                    CloseConferenceManagement(false);
                    CloseConferenceRoomEdit(true);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Forwards a conference group list result to the open window; the return value reports
        /// whether it was delivered.
        /// </summary>
        private bool OnConfManagementWindowConfGroupResult(CDataStructGetListMember.GetConfGroupListResult result)
        {
            lock (m_lockConferenceManagement)
            {
                if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened == false)
                {
                    return false;
                }

                if (m_ConfManagement == null)
                {
                    return false;
                }

                m_ConfManagement.OnConfGroupResult(result);
            }

            return true;
        }

        /// <summary>
        /// Same delivery rule as the other window helpers: false when closed or absent, true once
        /// forwarded.
        /// </summary>
        private bool OnConfManagementWindowGroupFunctionListResult(bool bStatus)
        {
            lock (m_lockConferenceManagement)
            {
                if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened == false)
                {
                    return false;
                }

                if (m_ConfManagement == null)
                {
                    return false;
                }

                m_ConfManagement.OnConfGroupFunctionListResult(bStatus);
            }

            return true;
        }

        private bool OnConfManagementWindowMakeCallResult(CDataStructCallControl.MakeCall result)
        {
            lock (m_lockConferenceManagement)
            {
                if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened == false)
                {
                    return false;
                }

                if (m_ConfManagement == null)
                {
                    return false;
                }

                m_ConfManagement.OnMakeCallResult(result);
            }

            return true;
        }

        /// <summary>
        /// Reads and clears the window's flag, so it reports true once per make-call; for example,
        /// a first call returns true and a second call returns false until the window sets the flag
        /// again.
        /// </summary>
        private bool IsMakeCallFromConfManagement()
        {
            lock (m_lockConferenceManagement)
            {
                if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened == false)
                {
                    return false;
                }

                if (m_ConfManagement == null)
                {
                    return false;
                }

                if (m_ConfManagement.IsMakeCallFromConfManagement == true)
                {
                    m_ConfManagement.IsMakeCallFromConfManagement = false; //Release the flag
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike IsMakeCallFromConfManagement, this leaves the window's flag unchanged.
        /// </summary>
        private bool IsStartConfCallEventFromConfManagement()
        {
            lock (m_lockConferenceManagement)
            {
                if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened == false)
                {
                    return false;
                }

                if (m_ConfManagement == null)
                {
                    return false;
                }

                return m_ConfManagement.IsStartConfCallEvent;
            }
        }

        private bool UpdateConfManagementConfGroupFlowStatus(CDataStrucPBXEvent.ConfGroupFlowStatusEvent result)
        {
            return true;
        }

        private bool UpdateConfManagementConfGroupFlowStatus(CDataStructGetListMember.GetConfGroupAttendeeListResult result)
        {
            return true;
        }

        /// <summary>
        /// Asks the open window to reset the join button for the given group number.
        /// </summary>
        private bool ResetConfManagementJoinButtonState(int GroupNo)
        {
            lock (m_lockConferenceManagement)
            {
                if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened == false)
                {
                    return false;
                }

                if (m_ConfManagement == null)
                {
                    return false;
                }

                m_ConfManagement.ResetConferenceRoomJoinButton(GroupNo);
            }

            return true;
        }

        /// <summary>
        /// Reached from the background worker thread after ConfStartSequenceStatus, under the
        /// management window lock.
        /// </summary>
        private bool OnConfManagementWindowConfCallEventResult(bool IsSucceed)
        {
            lock (m_lockConferenceManagement)
            {
                if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened == false)
                {
                    return false;
                }

                if (m_ConfManagement == null)
                {
                    return false;
                }

                m_ConfManagement.OnConfCallEventResult(IsSucceed);
            }

            return true;
        }

        /// <summary>
        /// Unboxes the bool passed to RunWorkerAsync; the delivery result is not stored in
        /// e.Result.
        /// </summary>
        private void ConfManagementWindowConfCallEventResultWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            OnConfManagementWindowConfCallEventResult((bool)e.Argument);
        }        
        #endregion

        #region "Conference Room"

        /// <summary>
        /// Mirrors OpenConferenceManagement: it re-enters on the UI thread, skips if the room is
        /// already flagged open, disposes any stale room and then shows a new one for the group.
        /// </summary>
        private void OpenConferenceRoom(int GroupNo)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(m_DelOpenConferenceRoom, GroupNo);
                return;
            }

            lock (m_lockConfRoom)
            {
                if (CDataBuffer.m_ConferenceData.IsConfRoomUIOpened)
                {
                    //If already open, no need to proceed.
                    return;
                }

                if (m_ConfRoom != null)
                {

                    //Close existing to prevent multiple conf room opens.
                    using (m_ConfRoom)
                    {
                        if (m_ConfRoom.IsDisposed == false)
                        {
                            m_ConfRoom.Close();
                        }
                    }

                    m_ConfRoom = null;
                }

                // Defaults to false when no management window reference is held; otherwise the
                // flag is read from whatever instance m_ConfManagement holds.
                bool IsStartConfCallEvent = false;

                if (m_ConfManagement != null)
                {
                    IsStartConfCallEvent = m_ConfManagement.IsStartConfCallEvent;
                }

                m_ConfRoom = new ConferenceRoom(GroupNo, IsStartConfCallEvent);
                m_ConfRoom.Show();
                // Refresh repaints the new room right after Show.
                m_ConfRoom.Refresh();
            }
        }

        /// <summary>
        /// Clears the room reference only once the shared flag shows the room is closed.
        /// </summary>
        private void GarbageCollectConferenceRoom()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new GenericEventHandler(GarbageCollectConferenceRoom));
                return;
            }

            lock (m_lockConfRoom)
            {
                if (CDataBuffer.m_ConferenceData.IsConfRoomUIOpened)
                {
                    //If still open, no need to proceed.
                    return;
                }

                m_ConfRoom = null;
            }
        }

        /// <summary>
        /// Acts only when the room is flagged open, not disposed, and in STARTED status; in every
        /// other status nothing is closed, and the reference is left for
        /// GarbageCollectConferenceRoom.
        /// </summary>
        private void CloseConferenceRoom(bool IsForceClose)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(m_DelCloseConferenceRoom, IsForceClose);
                return;
            }

            lock (m_lockConfRoom)
            {
                if (CDataBuffer.m_ConferenceData.IsConfRoomUIOpened == false)
                {
                    //If already close, no need to proceed.
                    return;
                }

                if (m_ConfRoom != null && m_ConfRoom.IsDisposed == false)
                {
                    if (m_ConfRoom.FormStatus == ConferenceRoom.FORMSTATUS.STARTED)
                    {
                        if (IsForceClose == true)
                        {
                            m_ConfRoom.ForceClose();
                        }
                        else
                        {
                            m_ConfRoom.NormalClose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Forwards the user to the room when it is flagged open; unlike the neighbouring helpers,
        /// it does not test m_ConfRoom for null.
        /// </summary>
        private bool AddMembersToConferenceRoom(clsConferenceUser User)
        {
            lock (m_lockConfRoom)
            {
                if (CDataBuffer.m_ConferenceData.IsConfRoomUIOpened == false)
                {
                    return false;
                }

                m_ConfRoom.AddMembersToConference(User);
            }

            return true;
        }

        /// <summary>
        /// Starts the room's ringing timer for the user; returns false when the room is closed or
        /// absent.
        /// </summary>
        private bool AddConferenceRoomRingingTimer(clsConferenceUser User)
        {
            lock (m_lockConfRoom)
            {
                if (CDataBuffer.m_ConferenceData.IsConfRoomUIOpened == false)
                {
                    return false;
                }

                if (m_ConfRoom == null)
                {
                    return false;
                }

                m_ConfRoom.AddRingingTimer(User);
            }

            return true;
        }

        private bool RemoveConferenceRoomRingingTimer(clsConferenceUser User)
        {
            lock (m_lockConfRoom)
            {
                if (CDataBuffer.m_ConferenceData.IsConfRoomUIOpened == false)
                {
                    return false;
                }

                if (m_ConfRoom == null)
                {
                    return false;
                }

                m_ConfRoom.RemoveRingingTimer(User);
            }

            return true;
        }

        /// <summary>
        /// Pushes the user's changed state to the room's member field when the room is open.
        /// </summary>
        private bool UpdateConferenceRoomMemberStatus(clsConferenceUser User)
        {
            lock (m_lockConfRoom)
            {
                if (CDataBuffer.m_ConferenceData.IsConfRoomUIOpened == false)
                {
                    return false;
                }

                if (m_ConfRoom == null)
                {
                    return false;
                }

                m_ConfRoom.UpdateMemberField(User);
            }

            return true;
        }

        /// <summary>
        /// OPENCONFEDIT and NORMALCLOSECONF go to the edit-window and room-close helpers; the menu
        /// cases set conferenceToolStripMenuItem directly.
        /// </summary>
        private void OnConfRoomUI(object sender, ConfRoomUIEventArgs e)
        {
            switch (e.EventType)
            {
                case ConfRoomStruct1.EVENTTYPE.OPENCONFEDIT:
                    OpenConferenceRoomEdit();
                    break;
                case ConfRoomStruct1.EVENTTYPE.NORMALCLOSECONF:
                    CloseConferenceRoom(false);
                    break;
                case ConfRoomStruct1.EVENTTYPE.DISABLECONFMAINMENU:
                    this.conferenceToolStripMenuItem.Enabled = false;
                    break;
                case ConfRoomStruct1.EVENTTYPE.ENALBECONFMAINMENU:
                    // Re-enabling depends on CDataBuffer.IsAllowEnableConferenceFeature, so the
                    // menu can stay disabled after the room asks to enable it.
                    this.conferenceToolStripMenuItem.Enabled = CDataBuffer.IsAllowEnableConferenceFeature();
                    break;
            }
        }

        private void OnConfSettingEvents(object sender, ConfSettingEventArgs e)
        {
            // Only ADDMEMBER is handled; every other setting event type is ignored.
            switch (e.EventType)
            {          
                case ConfSettingStruct.EVENTTYPE.ADDMEMBER:
                    AddMembersToConferenceSetting(e.Info.User);
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Forwards a failed event for the user to the open room; returns false when it is closed
        /// or absent.
        /// </summary>
        private bool OnConferenceRoomFailedEvent(clsConferenceUser User)
        {
            lock (m_lockConfRoom)
            {

                if (CDataBuffer.m_ConferenceData.IsConfRoomUIOpened == false)
                {
                    return false;
                }

                if (m_ConfRoom == null)
                {
                    return false;
                }

                m_ConfRoom.OnFailedEvent(User);
            }

            return true;
        }

        private void OnConfRoomDragDropEvent(object sender, ConfRoomDragDropEventArgs e)
        {
            // Passes the dropped item straight to myCA.OnConfRoomDrapDropEvent.
            myCA.OnConfRoomDrapDropEvent(e.Item);
        }

        /// <summary>
        /// Asks the open room to kick the given inactive member; returns false when it is closed or
        /// absent.
        /// </summary>
        private bool KickInactiveConferenceRoomMember(clsConferenceUser User)
        {
            lock (m_lockConfRoom)
            {
                if (CDataBuffer.m_ConferenceData.IsConfRoomUIOpened == false)
                {
                    return false;
                }

                if (m_ConfRoom == null)
                {
                    return false;
                }

                m_ConfRoom.KickInactiveMember(User);
            }

            return true;
        }

        /// <summary>
        /// Ignores events for any group other than the current one, matches the member by call ID
        /// first and falls back to the device number as priority number, then refreshes the unmute
        /// state.
        /// </summary>
        private void UpdateConferenceRoomConfGroupFlowStatus(CDataStrucPBXEvent.ConfGroupFlowStatusEvent result)
        {
            if (CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupNo != result.groupNo)
            {
                return;
            }

            if (CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberFlowStatus(
                                                        clsConferenceUser.OPERATION.CALLID,
                                                        result.callID,
                                                        result.flowStatus) == false)
            {
                CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberFlowStatus(
                                                        clsConferenceUser.OPERATION.PRIORITYNO,
                                                        result.deviceNumber,
                                                        result.flowStatus);
            }

			CheckIsReachMaximumUnmute();
        }

        /// <summary>
        /// Checks the group against the first attendee, so the list must hold at least one entry;
        /// each attendee is matched by call ID first and by dialing number as a fallback.
        /// </summary>
        private void UpdateConferenceRoomConfGroupFlowStatus(CDataStructGetListMember.GetConfGroupAttendeeListResult result)
        {
            if (CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupNo != result.ConfGroupAttendeeList[0].GroupNo)
            {
                return;
            }

            foreach (CDataStructGetListMember.ConfGroupAttendee ConfGroup in result.ConfGroupAttendeeList)
            {
                // Entries whose trimmed call ID equals "0000" are skipped and keep their current
                // flow status.
                if (!ConfGroup.CallID.Trim().Equals("0000"))
                {
                    if (CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberFlowStatus(
                                                            clsConferenceUser.OPERATION.CALLID,
                                                            ConfGroup.CallID,
                                                            ConfGroup.confFlowStatus) == false)
                    {
                        CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberFlowStatus(
                                                                clsConferenceUser.OPERATION.PRIORITYNO,
                                                                ConfGroup.DialingNumber,
                                                                ConfGroup.confFlowStatus);
                    }
                }
            }

            // Unmute state is recomputed once after the whole list, not once per attendee.
            CheckIsReachMaximumUnmute();
        }

        /// <summary>
        /// Passes IsReachMaximumUnmute through as the unmute status argument; the two branches
        /// differ only in the bool.
        /// </summary>
        private void CheckIsReachMaximumUnmute()
        {
            if (CDataBuffer.m_ConferenceData.ConferenceRoomData.IsReachMaximumUnmute)
            {
                CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberUnmuteStatus(true);
            }
            else
            {
                CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberUnmuteStatus(false);
            }
        }

        /// <summary>
        /// False when the room is flagged closed; otherwise the answer comes from the room's
        /// IsAllowJoin.
        /// </summary>
        private bool IsAllowJoinConferenceRoom
        {
            get
            {
                lock (m_lockConfRoom)
                {
                    if (CDataBuffer.m_ConferenceData.IsConfRoomUIOpened == false)
                    {
                        return false;
                    }

                    return m_ConfRoom.IsAllowJoin;
                }
            }
        }

        /// <summary>
        /// Moves focus in the open room to the member with the given extension; returns false when
        /// the room is closed.
        /// </summary>
        private bool FocusOnConferenceRoom(string Extension)
        {
            lock (m_lockConfRoom)
            {
                if (CDataBuffer.m_ConferenceData.IsConfRoomUIOpened == false)
                {
                    return false;
                }

                m_ConfRoom.SetFocus(Extension);
            }

            return true;
        }

        #endregion
    }
}
