/*
 * Hosts an embedded Windows Media Player control in a small borderless form to play a sound for a
 * call. It also drives a tray icon whose balloon alerts come from a queue of incoming calls,
 * callbacks and timed-out callbacks. PopUpBalloon adds or updates rows in dtblIncomingQueue and
 * starts a 500 ms timer, and each tick shows a balloon for the first row. Closing a balloon
 * dequeues a row unless bInvalidate was set just before. Clicking it opens the matching call or
 * callback windows held in CMain at cascading positions. One shared instance comes from
 * GetPlayerInstance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CA.Main;
using LoggerIF;

namespace CA.CallControl
{	
    public partial class CWindowsMediaPlayer : Form
    {
        /// <summary>
        /// Shared instance returned by GetPlayerInstance, created lazily on the first request.
        /// </summary>
        private static CWindowsMediaPlayer m_this = null;
        /// <summary>
        /// Call ID of the latest PlayMedia request, stored on every call even when playback then
        /// doesn't start.
        /// </summary>
        private static string strCallID;
        /// <summary>
        /// Set by CloseBalloon to the call whose row it should remove. It stays set when that row
        /// wasn't found, and BalloonTipClosed then removes that row instead of the first one and
        /// resets this to empty once the removal succeeds.
        /// </summary>
        private static string strBalloonCallID = "";
        /// <summary>
        /// StopPlayMedia only stops playback when this matches the given call ID, unless it is
        /// called from an established call.
        /// </summary>
        public static string strPlayCallID = string.Empty;
        /// <summary>
        /// When true, the next BalloonTipClosed leaves the queue untouched and resets this to
        /// false. The timer tick and the code that reshows or keeps a balloon set it, so a close
        /// that follows a reshow doesn't dequeue a row.
        /// </summary>
        private bool bInvalidate = false;

        /// <summary>
        /// Balloon queue with one row per pending alert, keyed by id. Type holds Incoming, Callback
        /// or Callback_TimeOut, and ShowBalloonPopUp only ever displays the first row.
        /// </summary>
        private System.Data.DataTable dtblIncomingQueue;
        
        public CWindowsMediaPlayer()
        {
            InitializeComponent();
            // The player control is built here rather than in the designer code, inside its own
            // try block. If it fails to build, the error is logged and the form still finishes
            // construction; later player calls then fail inside their own try blocks and are
            // logged.
            InitialAxHostWindowPlayer();


            // Columns are created without a data type, so they default to string. The int stored
            // into CallBackType is kept as its text and parsed back in ShowBalloonPopUp.
            dtblIncomingQueue = new System.Data.DataTable();
            DataColumn dColID = new DataColumn("id");
            DataColumn dcCallExtension = new DataColumn("dcCallExtension");
            DataColumn dcCallDetail = new DataColumn("dcCallDetail");
            DataColumn dcCallerName = new DataColumn("dcCallerName");
            DataColumn dcType = new DataColumn("Type");
            DataColumn dcCallBackType = new DataColumn("CallBackType");
            dtblIncomingQueue.Columns.Add(dColID);
            dtblIncomingQueue.Columns.Add(dcCallExtension);
            dtblIncomingQueue.Columns.Add(dcCallDetail);
            dtblIncomingQueue.Columns.Add(dcCallerName);
            dtblIncomingQueue.Columns.Add(dcType);
            dtblIncomingQueue.Columns.Add(dcCallBackType);
            // The key on id lets Rows.Find look up a call directly. It also makes adding a second
            // row with the same id throw, which the callers catch and log.
            dtblIncomingQueue.PrimaryKey = new DataColumn[] { dColID };

        }

       
        /// <summary>
        /// Lazily creates the shared form on the first call and returns the same instance on every
        /// later call.
        /// </summary>
        public static CWindowsMediaPlayer GetPlayerInstance()
        {
            if (m_this == null)
                m_this = new CWindowsMediaPlayer();

            return m_this;
        }

        void InitialAxHostWindowPlayer()
        {
            try
            {
                // 
                // axWindowsMediaPlayer
                // 
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CWindowsMediaPlayer));

                // BeginInit and EndInit bracket the property setup so the ActiveX control applies
                // its stored OcxState, size and location as one initialization. The control is
                // added to Controls before EndInit.
                axWindowsMediaPlayer = new AxWMPLib.AxWindowsMediaPlayer();
                ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer)).BeginInit();
                this.axWindowsMediaPlayer.Enabled = true;
                this.axWindowsMediaPlayer.Location = new System.Drawing.Point(3, 2);
                this.axWindowsMediaPlayer.Name = "axWindowsMediaPlayer";
                this.axWindowsMediaPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaPlayer.OcxState")));
                this.axWindowsMediaPlayer.Size = new System.Drawing.Size(75, 23);
                this.axWindowsMediaPlayer.TabIndex = 0;
                // The handler subscribed here calls play again whenever the control reports
                // Stopped.
                this.axWindowsMediaPlayer.PlayStateChange += new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(axWindowsMediaPlayer_PlayStateChange);
                // 
                // CWindowsMediaPlayer
                // 
                this.Controls.Add(axWindowsMediaPlayer);
                ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer)).EndInit();
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CWindowsMediaPlayer - InitialAxHostWindowPlayer] - PC Sound Device Error " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Plays a sound file for a call. It first tries to stop a sound owned by the same call,
        /// then loads and starts the file only if the control is idle (Undefined, Stopped or
        /// Ready). If another call's sound is still playing, the request is only logged. Errors are
        /// caught and logged.
        /// </summary>
        public void PlayMedia(string strSoundFile, string strCurrentCallID)
        {
            strCallID = strCurrentCallID;

            try
            {
                // This stops only when strPlayCallID matches the ID. Otherwise a sound already
                // playing keeps the state Playing, and the check below skips the new file.
                StopPlayMedia(strCurrentCallID);

                if (axWindowsMediaPlayer.playState == WMPLib.WMPPlayState.wmppsUndefined ||
                    axWindowsMediaPlayer.playState == WMPLib.WMPPlayState.wmppsStopped ||
                    axWindowsMediaPlayer.playState == WMPLib.WMPPlayState.wmppsReady)
                {
                    axWindowsMediaPlayer.URL = strSoundFile;
                    axWindowsMediaPlayer.Ctlcontrols.play();
                }

                CDebugLog.writeInfo("[PlayMedia] playState=" + axWindowsMediaPlayer.playState.ToString());
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CWindowsMediaPlayer - PlayMedia]" + ex.Message);
            }
        }

        public void StopPlayMedia(string strCurrentCallID)
        {
            StopPlayMedia(strCurrentCallID, false);
        }

        /// <summary>
        /// Stops playback only when this call owns the current sound (strPlayCallID matches) or
        /// when bFromEstablished is true, which stops it whichever call started it. Nothing changes
        /// unless the control is Playing or Transitioning.
        /// </summary>
        public void StopPlayMedia(string strCurrentCallID, bool bFromEstablished)
        {
            try
            {
                if ((strPlayCallID == strCurrentCallID) || bFromEstablished)
                {
                    if ((axWindowsMediaPlayer.playState == WMPLib.WMPPlayState.wmppsPlaying) ||
                        (axWindowsMediaPlayer.playState == WMPLib.WMPPlayState.wmppsTransitioning))
                    {
                        // The URL is cleared before stop because stop alone leads to a Stopped
                        // state, which the PlayStateChange handler answers by calling play again.
                        axWindowsMediaPlayer.URL = "";
                        axWindowsMediaPlayer.Ctlcontrols.stop();
                    }
                }

                CDebugLog.writeInfo("[StopPlayMedia]strCurrentCallID =" + strCurrentCallID + " strCallID =" + strCurrentCallID + " with playState=" + axWindowsMediaPlayer.playState.ToString());
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CWindowsMediaPlayer - StopPlayMedia]" + ex.Message);
            }
        }


        /// <summary>
        /// Calls play again each time the control enters Stopped, so a sound that ends starts over
        /// and keeps repeating until StopPlayMedia unloads it.
        /// </summary>
        void axWindowsMediaPlayer_PlayStateChange(object sender, AxWMPLib._WMPOCXEvents_PlayStateChangeEvent e)
        {
            try
            {
                if (axWindowsMediaPlayer.playState == WMPLib.WMPPlayState.wmppsStopped)
                {
                    axWindowsMediaPlayer.Ctlcontrols.play();
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CWindowsMediaPlayer - axWindowsMediaPlayer_PlayStateChange]" + ex.Message);
            }
        }


        /// <summary>
        /// Check if the call alert balloon is visible or not
        /// </summary>
        /// <returns>True: the call alert balloon is visible
        ///          False: the call alert balloon is NOT visible</returns>
        public bool IsBalloonVisible()
        {
            // Returns the tray icon's visibility, or false when the icon doesn't exist.
            bool bVisible = false;
            if (ntiIncomingNotify != null)
                bVisible = ntiIncomingNotify.Visible;

            return bVisible;
        }

        /// <summary>
        /// With pop-ups enabled, shows every waiting incoming-call window. When none is waiting, or
        /// the mode is console or consoletrial, it instead brings the console forward and shows the
        /// callback windows. It then hides the icon, stops the timer and drops the rows of the kind
        /// it just showed. With pop-ups disabled, only callbacks are opened here; if the first row
        /// is an incoming call, nothing is shown and the next close is told to keep the queue.
        /// </summary>
        private void ntiIncomingNotify_BalloonTipClicked(object sender, EventArgs e)
        {
            if (CDataBuffer.CallCtrlPopUpEnable)
            {
                // This statement is the just for displaying the incoming call as usual
                DataRow[] waitingIncomingCall = dtblIncomingQueue.Select("Type = 'Incoming'");
                // In console and consoletrial modes a click falls through to the callback path
                // even when incoming rows are queued.
                if ((waitingIncomingCall.Length > 0) &&
                    (CDataBuffer.CurrentCAMode != CEnum.CAMode.console && CDataBuffer.CurrentCAMode != CEnum.CAMode.consoletrial))
                {
                    DisplayIncomingCallFormFromBalloon(waitingIncomingCall);
                }
                else
                {

                    if (CMain.myConsoleShadow != null)
                    {
                        // If the console's left window isn't hidden yet, the hide event is raised;
                        // otherwise the main window is brought to the front. Each event is raised
                        // only when it has subscribers.
                        if (!CMain.myConsoleShadow.m_bIsHideLeftWindow && CMain.myConsoleShadow.m_HideLeftWindowEvent != null)
                            CMain.myConsoleShadow.m_HideLeftWindowEvent(this, new EventArgs());
                        else if (CMain.myConsoleShadow.m_BringMainWindowToFront != null)
                            CMain.myConsoleShadow.m_BringMainWindowToFront(this, new EventArgs());
                    }

                    DisplayCallBackFormFromBalloon();
                }

                ntiIncomingNotify.Visible = false;
                timerBalloon.Enabled = false;

                try
                {
                    if (dtblIncomingQueue.Rows.Count > 0)
                    {
                        // Removes the kind of rows the click displayed: incoming rows after
                        // showing incoming windows, all other rows after showing callbacks. The
                        // loops run backwards so removing row i doesn't shift rows not yet
                        // visited. Example: rows [Incoming A, Callback 5, Incoming B] become
                        // [Callback 5] in the first branch.
                        if ((waitingIncomingCall.Length > 0) &&
                            (CDataBuffer.CurrentCAMode != CEnum.CAMode.console && CDataBuffer.CurrentCAMode != CEnum.CAMode.consoletrial))
                        {
                            for (int i = dtblIncomingQueue.Rows.Count - 1; i >= 0; i--)
                            {
                                if (Convert.ToString(dtblIncomingQueue.Rows[i]["Type"]).Equals("Incoming"))
                                    dtblIncomingQueue.Rows.Remove(dtblIncomingQueue.Rows[i]);
                            }
                        }
                        else
                        {
                            for (int i = dtblIncomingQueue.Rows.Count - 1; i >= 0; i--)
                            {
                                if (!Convert.ToString(dtblIncomingQueue.Rows[i]["Type"]).Equals("Incoming"))
                                    dtblIncomingQueue.Rows.Remove(dtblIncomingQueue.Rows[i]);
                            }
                        }
                    }   
                }
                catch (Exception ex)
                {
                    CErrorLog.writeError("[CWindowsMediaPlayer - ntiIncomingNotify_BalloonTipClicked] - " + ex.Message);
                }
                finally
                {
                    if (dtblIncomingQueue.Rows.Count == 0)
                    {
                        dtblIncomingQueue.Clear();
                        dtblIncomingQueue.Dispose();
                    }
                }
            }
            else
            {
                //Not enable the incoming call popup but will display the call back immediately.
                if (dtblIncomingQueue.Rows.Count > 0)
                {
                    // Only the first row decides here. A callback at the head opens the callback
                    // windows and removes every non-incoming row. An incoming call at the head
                    // stays queued, and bInvalidate is set so the next BalloonTipClosed doesn't
                    // remove it.
                    if (!Convert.ToString(dtblIncomingQueue.Rows[0]["Type"]).Equals("Incoming"))
                    {
                        DisplayCallBackFormFromBalloon();
                        ntiIncomingNotify.Visible = false;
                        timerBalloon.Enabled = false;

                        try
                        {
                            for (int i = dtblIncomingQueue.Rows.Count - 1; i >= 0; i--)
                            {
                                if (!Convert.ToString(dtblIncomingQueue.Rows[i]["Type"]).Equals("Incoming"))
                                    dtblIncomingQueue.Rows.Remove(dtblIncomingQueue.Rows[i]);
                            }
                        }
                        catch (Exception ex)
                        {
                            CErrorLog.writeError("[CWindowsMediaPlayer - ntiIncomingNotify_BalloonTipClicked] - " + ex.Message);
                        }
                        finally
                        {
                            if (dtblIncomingQueue.Rows.Count == 0)
                            {
                                dtblIncomingQueue.Clear();
                                dtblIncomingQueue.Dispose();
                            }
                        }
                    }
                    else
                    {
                        bInvalidate = true;
                    }
                }
            }
        }

        /// <summary>
        /// Shows each incoming-call window named by the given rows, looked up by id in
        /// CMain.htIncomingCalls. The first window goes to CDataBuffer.ptCallLastPos, moved one
        /// step ahead first if another window already sits there; every later window takes the next
        /// cascaded position. Example: with three calls and the spot free, the first opens at
        /// ptCallLastPos and the other two at the two following positions, each becoming the new
        /// ptCallLastPos.
        /// </summary>
        private void DisplayIncomingCallFormFromBalloon(DataRow[] waitingIncomingCall)
        {
            string strID;
            Size fmSize;
            foreach (DataRow drRow in waitingIncomingCall)
            {
                strID = (string)drRow["id"];
                // The Hashtable indexer returns null for an unknown key instead of throwing, so a
                // call missing from CMain is logged and skipped here.
                if (CMain.htIncomingCalls[strID] == null)
                {
                    CErrorLog.writeError("[CWindowsMediaPlayer - ntiIncomingNotify_BalloonTipClicked] - CMain.htIncomingCalls[" + strID + "] is null");
                }
                else
                {
                    // Create an instance of the Size structure and use it to set the width and height.
                    fmSize = ((CCallControl_IncomingCall)CMain.htIncomingCalls[strID]).Size;
                    if (drRow.Equals(waitingIncomingCall[0]))
                    {
                        if (IsPreviousLastCallRemainOnScreen())
                            SetNextWindowPos(fmSize);

                        ((CCallControl_IncomingCall)CMain.htIncomingCalls[strID]).Location = CDataBuffer.ptCallLastPos;
                    }
                    else
                    {
                        ((CCallControl_IncomingCall)CMain.htIncomingCalls[strID]).Location = SetNextWindowPos(fmSize);
                    }

                    ((CCallControl_IncomingCall)CMain.htIncomingCalls[strID]).TopMost = true;
                    ((CCallControl_IncomingCall)CMain.htIncomingCalls[strID]).Show();
                    ((CCallControl_IncomingCall)CMain.htIncomingCalls[strID]).Activate();
                }
            }
        }
        /// <summary>
        /// Shows every callback window in CMain.htCallBack. Hidden ones are first placed at the
        /// last call position, advanced if that spot is taken. Windows already visible keep their
        /// place and are only raised and activated.
        /// </summary>
        private void DisplayCallBackFormFromBalloon()
        {
            Size fmSize;
            foreach (int i in CMain.htCallBack.Keys)
            {
                if (CMain.htCallBack[i] == null)
                {
                    CErrorLog.writeError("[CWindowsMediaPlayer - ntiIncomingNotify_BalloonTipClicked] - CMain.htCallBack[" + i + "] is null");
                }
                else
                {
                    // Create an instance of the Size structure and use it to set the width and height.
                    fmSize = ((CCallControl_CallBack)CMain.htCallBack[i]).Size;

                    if (((CCallControl_CallBack)CMain.htCallBack[i]).Visible == false)
                    {
                        if (IsPreviousLastCallRemainOnScreen())
                            SetNextWindowPos(fmSize);

                        ((CCallControl_CallBack)CMain.htCallBack[i]).Location = CDataBuffer.ptCallLastPos;
                    }

                    ((CCallControl_CallBack)CMain.htCallBack[i]).TopMost = true;
                    ((CCallControl_CallBack)CMain.htCallBack[i]).Show();
                    ((CCallControl_CallBack)CMain.htCallBack[i]).Activate();
                }
            }
        }

        /// <summary>
        /// Returns true when a visible incoming, active or callback window other than the last call
        /// sits exactly at CDataBuffer.ptCallLastPos, so a new window placed there would cover it.
        /// The check compares exact Points, so a window moved by one pixel no longer counts.
        /// </summary>
        private bool IsPreviousLastCallRemainOnScreen()
        {
            foreach (string strID in CMain.htIncomingCalls.Keys)
            {
                if (!strID.Equals(CDataBuffer.strLastCallID))
                {
                    //Otherwise, just check latest call display location
                    if (((CCallControl_IncomingCall)CMain.htIncomingCalls[strID]).Visible &&
                        ((CCallControl_IncomingCall)CMain.htIncomingCalls[strID]).Location == CDataBuffer.ptCallLastPos)
                    {
                        return true;
                    }
                }
            }

            foreach (string strID in CMain.htActiveCalls.Keys)
            {
                if (!strID.Equals(CDataBuffer.strLastCallID))
                {
                    //Otherwise, just check latest call display location
                    if (((CCallControl)CMain.htActiveCalls[strID]).Visible &&
                        ((CCallControl)CMain.htActiveCalls[strID]).Location == CDataBuffer.ptCallLastPos)
                    {
                        return true;
                    }
                }
            }

            foreach (int i in CMain.htCallBack.Keys)
            {
                if (!i.Equals(CDataBuffer.strLastCallID))
                {
                    //Otherwise, just check latest call display location
                    if (((CCallControl_CallBack)CMain.htCallBack[i]).Visible &&
                        ((CCallControl_CallBack)CMain.htCallBack[i]).Location == CDataBuffer.ptCallLastPos)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Asks CGetNextWindowLocation for the position after the current last one, given the
        /// window size, and stores it back in CDataBuffer.ptCallLastPos so successive calls
        /// cascade. If that lookup throws, the error is logged, ptCallLastPos stays unchanged and
        /// (0,0) is returned.
        /// </summary>
        private Point SetNextWindowPos(Size szWindow)
        {
            Point ptCurrent = CDataBuffer.ptCallLastPos;
            Point ptNew = new Point();

            try
            {
                CDebugLog.writeInfo("[SetNextWindowPos] 1: ptCurrent:" + ptCurrent.ToString());
                ptNew = MultipleWindowPrompt.CGetNextWindowLocation.CGetNextLocation(ptCurrent, szWindow);
                CDataBuffer.ptCallLastPos = ptNew;
                CDebugLog.writeInfo("[SetNextWindowPos] 2: ptNew:" + CDataBuffer.ptCallLastPos.ToString());
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CWindowsMediaPlayer - SetNextWindowPos] - " + ex.Message + ":" + ex.StackTrace);
            }

            return ptNew;
        }

        /// <summary>
        /// When a balloon closes and bInvalidate is false, removes one row: the row recorded by
        /// CloseBalloon if it is still queued, otherwise the first row. It then hides the icon and
        /// stops the timer. If rows remain, it shows the next balloon and restarts the timer.
        /// bInvalidate is reset afterwards, so it suppresses removal for only one close.
        /// </summary>
        private void ntiIncomingNotify_BalloonTipClosed(object sender, EventArgs e)
        {
            try
            {
                if (!bInvalidate)
                {
                    if (dtblIncomingQueue.Rows.Count > 0)
                    {
                        if (strBalloonCallID != "")
                        {
                            DataRow drFindRow = dtblIncomingQueue.Rows.Find(strBalloonCallID);

                            if (drFindRow != null)
                            {
                                dtblIncomingQueue.Rows.Remove(drFindRow);
                                strBalloonCallID = "";
                            }
                            else
                            {
                                // The recorded ID isn't queued, so strBalloonCallID stays set and
                                // the head row is dropped instead.
                                dtblIncomingQueue.Rows.Remove(dtblIncomingQueue.Rows[0]);
                            }
                        }
                        else
                        {
                            dtblIncomingQueue.Rows.Remove(dtblIncomingQueue.Rows[0]);
                        }

                        ntiIncomingNotify.Visible = false;
                        timerBalloon.Enabled = false;

                        if (dtblIncomingQueue.Rows.Count > 0)
                        {
                            ShowBalloonPopUp();
                            timerBalloon.Enabled = true;
                        }
                    }
                }

                bInvalidate = false;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CWindowsMediaPlayer - ntiIncomingNotify_BalloonTipClosed]" + ex.Message);
            }
        }

        /// <summary>
        /// Fires every 500 ms while enabled and reshows the head row's balloon. bInvalidate is set
        /// first so a BalloonTipClosed arriving after the reshow doesn't dequeue the row.
        /// </summary>
        private void timerBalloon_Tick(object sender, EventArgs e)
        {
            bInvalidate = true;
            ShowBalloonPopUp();
        }


        /// <summary>
        /// Shows a balloon for the first queued row only; rows behind it wait until it is removed.
        /// Type picks the title and text, and any other Type shows nothing. Each balloon requests a
        /// 50000 ms timeout.
        /// </summary>
        public void ShowBalloonPopUp()
        {
            try
            {
                if (dtblIncomingQueue.Rows.Count > 0)
                {
                    DataRow drNewRow = dtblIncomingQueue.Rows[0];
                    string strCallerName = drNewRow["dcCallerName"].ToString();
                    string strCallingNum = drNewRow["dcCallExtension"].ToString();
                    string strCallDetail = drNewRow["dcCallDetail"].ToString();

                    if (drNewRow["Type"].ToString() == "Incoming")
                    {
                        // For an incoming call, the caller name is replaced by the Outlook name
                        // when the call's row in CClsCallControl.dtblIncomingCall has
                        // dcOutLookFlag "True" and a non-empty name.
                        DataRow drow = CClsCallControl.dtblIncomingCall.Rows.Find(drNewRow["id"].ToString());
                        if (drow != null && drow["dcOutLookFlag"].ToString() == "True")
                        {
                            string outlookname = drow["dcOutLookName"].ToString();
                            if (outlookname != "")
                                strCallerName = outlookname;
                        }

                        if (dtblIncomingQueue != null)
                        {
                            ntiIncomingNotify.Visible = true;
                            // The text is the caller name and number on two lines joined by '\r'.
                            // The title is derived from the call detail by GetIncomingCallType.
                            ntiIncomingNotify.ShowBalloonTip(50000, CCallControl_IncomingCall.GetIncomingCallType(strCallDetail), strCallerName + '\r' + strCallingNum, ToolTipIcon.Info); ;
                        }
                    }

                    if (drNewRow["Type"].ToString() == "Callback")
                    {
                        ntiIncomingNotify.Visible = true;
                        // A callback with no number shows the outside-line text followed by the
                        // call detail instead of a name and number.
                        if (strCallingNum != String.Empty)
                        {
                            ntiIncomingNotify.ShowBalloonTip(50000, CConstant.GetInstance.CBK_CALLBACKTITLE, strCallerName + '\r' + strCallingNum, ToolTipIcon.Info);
                        }
                        else
                        {
                            //Displaying a on the balloon when the call back is for contact center
                           ntiIncomingNotify.ShowBalloonTip(50000, CConstant.GetInstance.CBK_CALLBACKTITLE, CConstant.GetInstance.CBK_OUTSIDELINE + strCallDetail, ToolTipIcon.Info);
                        }
                    }

                    if (drNewRow["Type"].ToString() == "Callback_TimeOut")
                    {
                        ntiIncomingNotify.Visible = true;

                        string strCBK_TIMEOUTMSG = CConstant.GetInstance.CBK_TIMEOUTMSG;
                        // Timeout text adds CBK_TIMEOUTMSG as an extra line. Without a number,
                        // CallBackType decides: a stored 0 adds the outside-line prefix and
                        // returns early, while a null or any other value shows the detail alone.
                        if (strCallingNum != String.Empty)
                            ntiIncomingNotify.ShowBalloonTip(50000, CConstant.GetInstance.CBK_CALLBACKTITLE, strCallerName + '\r' + strCallingNum + '\r' + strCBK_TIMEOUTMSG, ToolTipIcon.Info);
                        else
                        {
                            //Displaying a on the balloon when the call back is for contact center
                            if (!Convert.IsDBNull(drNewRow["CallBackType"]))
                            {
                                // CallBackType holds the mode's int as text, so Convert.ToInt32
                                // parses it back. The DBNull check covers rows where it was never
                                // set.
                                if (Convert.ToInt32(drNewRow["CallBackType"]).Equals(0))
                                {
                                    ntiIncomingNotify.ShowBalloonTip(50000, CConstant.GetInstance.CBK_CALLBACKTITLE, CConstant.GetInstance.CBK_OUTSIDELINE + strCallDetail + '\r' + strCBK_TIMEOUTMSG, ToolTipIcon.Info);
                                    return;
                                }
                            }
                            ntiIncomingNotify.ShowBalloonTip(50000, CConstant.GetInstance.CBK_CALLBACKTITLE, strCallDetail + '\r' + strCBK_TIMEOUTMSG, ToolTipIcon.Info); 
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("CWindowsMediaPlayer - ShowBalloonPopup" + ex.Message);
            }
        }

        /// <summary>
        /// Queues an incoming-call alert after removing a timed-out callback at the head. An
        /// existing row for the call keeps its detail and Type but gets the new number and caller
        /// name; otherwise a new Incoming row is appended. The balloon isn't shown here: the
        /// timer's next tick, within 500 ms, shows the head row.
        /// </summary>
        public void PopUpBalloon(string strCallID, string strCallingNum, string strCallDetails, string strCallerName)
        {
            CDebugLog.writeInfo("[CWindowsMediaPlayer-PopUpBalloon] Display incoming call alert");
            try
            {
                //Remove the call back timeout message if it is present.
                RemoveCallBackTimeOutMessage();

                DataRow drFoundRow = dtblIncomingQueue.Rows.Find(strCallID);
                if (drFoundRow != null)
                {
                    drFoundRow["dcCallExtension"] = strCallingNum;
                    drFoundRow["dcCallerName"] = strCallerName;
                }
                else
                {
                    DataRow drNewRow = dtblIncomingQueue.NewRow();
                    drNewRow["id"] = strCallID;
                    drNewRow["dcCallExtension"] = strCallingNum;
                    drNewRow["dcCallDetail"] = strCallDetails;
                    drNewRow["dcCallerName"] = strCallerName;
                    drNewRow["Type"] = "Incoming";
                    dtblIncomingQueue.Rows.Add(drNewRow);
                }                


                bInvalidate = true;
                timerBalloon.Enabled = true;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CWindowsMediaPlayer - PopUpBalloon]" + ex.Message);
            }
        }

        /// <summary>
        /// Drops a Callback_TimeOut alert only when it is the head row; timeout rows further back
        /// stay queued.
        /// </summary>
        private void RemoveCallBackTimeOutMessage()
        {
            //Remove the call back timeout message if it is present.
            if (dtblIncomingQueue.Rows.Count > 0)
            {
                try
                {
                    if (dtblIncomingQueue.Rows[0]["Type"].ToString() == "Callback_TimeOut")
                    {
                        dtblIncomingQueue.Rows.RemoveAt(0);
                    }
                }
                catch (Exception ex)
                {
                    CErrorLog.writeError("[CWindowsMediaPlayer - RemoveCallBackTimeOutMessage] - " + ex.Message);
                }
            }
        }

        /// <summary>
        /// True if any queued row, not just the head, is Incoming.
        /// </summary>
        private bool HasIncomingPopup()
        {
            string exp = "Type = 'Incoming'";
            DataRow[] incomingPop = dtblIncomingQueue.Select(exp);

            if(incomingPop.Length > 0)
                return true;

            return false;
        }

        /// <summary>
        /// For CO_Callback and EXT_Callback, removes a head timeout row and appends a Callback row
        /// with the mode stored in CallBackType. A duplicate id makes Add throw, which is logged
        /// and leaves the timer unchanged. For CO_TimeOut and EXT_Timeout, finds the queued
        /// callback by id. If any incoming alert is pending, that row is dropped; otherwise it
        /// becomes Callback_TimeOut. Other modes queue nothing but still enable the timer.
        /// </summary>
        public void PopUpBalloon(CCallControl_CallBack callback)
        {
            CDebugLog.writeInfo("[CWindowsMediaPlayer-PopUpBalloon] Display call back alert");
            try
            {
                if ((callback.CurrentUIMode == CEnum.CallbackUIMode.CO_Callback || callback.CurrentUIMode == CEnum.CallbackUIMode.EXT_Callback))
                {
                    //Remove the call back timeout message if it is present.
                    RemoveCallBackTimeOutMessage();

                    DataRow drNewRow = dtblIncomingQueue.NewRow();
                    drNewRow["id"] = callback.ID.ToString();
                    drNewRow["dcCallExtension"] = callback.StrCallBackNumber;
                    drNewRow["dcCallDetail"] = callback.StrCOInfo;
                    drNewRow["dcCallerName"] = callback.StrCallBackName;
                    drNewRow["Type"] = "Callback";
                    drNewRow["CallBackType"] = (int)callback.CurrentUIMode;
                    dtblIncomingQueue.Rows.Add(drNewRow);
                }
                else if (callback.CurrentUIMode == CEnum.CallbackUIMode.CO_TimeOut || callback.CurrentUIMode == CEnum.CallbackUIMode.EXT_Timeout)
                {
                    // Builds a filter such as id = '42' from the callback's ID. Only the first
                    // matching row is acted on.
                    string expression;
                    expression = "id";
                    expression += " = '";
                    expression += callback.ID.ToString();
                    expression += "'";
                    DataRow[] cb_Find = dtblIncomingQueue.Select(expression);
                    if (cb_Find.Length > 0)
                    {
                        if (HasIncomingPopup())
                        {
                            dtblIncomingQueue.Rows.Remove(cb_Find[0]);
                        }
                        else
                        {
                            DataRow dr = cb_Find[0];
                            dr["Type"] = "Callback_TimeOut";
                        }
                    }
                }
                
                timerBalloon.Enabled = true;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CWindowsMediaPlayer - PopUpBalloon]" + ex.Message);
            }
        }

        /// <summary>
        /// Hides the icon and removes every row of the given kind. Any other QueueType leaves the
        /// filter empty, and Select with an empty filter returns all rows, which clears the whole
        /// queue. If rows remain, the head is reshown with bInvalidate set; otherwise the timer
        /// stops.
        /// </summary>
        public void CloseCallBackBalloon(QueueType queueType)
        {
            ntiIncomingNotify.Visible = false;
            string exp = string.Empty;

            if (queueType == QueueType.CALLBACK)
                exp = "Type ='Callback'";
            else if(queueType == QueueType.CALLBACK_TIMEOUT)
                exp = "Type ='Callback_TimeOut'";
            else if(queueType == QueueType.INCOMING)
                exp = "Type ='Incoming'";

            DataRow[] cb_Find = dtblIncomingQueue.Select(exp);
            foreach (DataRow dr in cb_Find)
                dtblIncomingQueue.Rows.Remove(dr);

            if (dtblIncomingQueue.Rows.Count > 0)
            {
                bInvalidate = true;
                ShowBalloonPopUp();
            }
            else
            {
                timerBalloon.Enabled = false;
            }
        }

        /// <summary>
        /// Hides the icon and removes the row for one call. If that call isn't queued, its ID stays
        /// in strBalloonCallID so the next BalloonTipClosed removes it if present, or else the head
        /// row. With rows left the head is reshown; with none the timer stops. On an empty queue
        /// only the icon is hidden and the ID recorded.
        /// </summary>
        public void CloseBalloon(string strCallID)
        {
            ntiIncomingNotify.Visible = false;
            strBalloonCallID = strCallID;

            if (dtblIncomingQueue.Rows.Count > 0)
            {                
                if (strBalloonCallID != "")
                {
                    DataRow drFindRow = dtblIncomingQueue.Rows.Find(strBalloonCallID);

                    if (drFindRow != null)
                    {
                        dtblIncomingQueue.Rows.Remove(drFindRow);
                        strBalloonCallID = "";
                    }
                }

                if (dtblIncomingQueue.Rows.Count > 0)
                {
                    bInvalidate = true;
                    ShowBalloonPopUp();
                }
                else
                {
                    timerBalloon.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Empties the whole queue, hides the icon and stops the timer in one step.
        /// </summary>
        public void Close_BalloonHandler()
        {
            dtblIncomingQueue.Rows.Clear();

            ntiIncomingNotify.Visible = false;
            timerBalloon.Enabled = false;
        }

        #region Private Member Variable
        /// <summary>
        /// Backing field for MuteSound, starting unmuted.
        /// </summary>
        private bool bIsMuteSound = false;
        #endregion

        #region PC Sound Members

        /// <summary>
        /// Set the status if NTID Mute Sound via UIF
        /// </summary>
        internal bool MuteSound
        {
            get
            {
                return bIsMuteSound;
            }
            set
            {
                try
                {
                    bIsMuteSound = value;
                }
                catch (Exception ex)
                {
                    CErrorLog.writeError("[CWindowsMediaPlayer - MuteSound]" + ex.Message);
                }
            }
        }

        #endregion PC Sound Members

        /// <summary>
        /// There are 3 types of queues for the balloon popup
        /// 1 - New incoming call
        /// 2 - Blended outbound call back
        /// 3 - Blended outbound call back which has timed out
        /// </summary>
        public enum QueueType
        {
            /// <summary>
            /// Values are fixed at 1 to 3. CloseCallBackBalloon maps each one to a single Type
            /// string in the queue.
            /// </summary>
            INCOMING = 1,
            CALLBACK = 2,
            CALLBACK_TIMEOUT = 3
        }
    }
}
