/*
 * Holds the client's shared conference state in one object: five sub-data objects, a set of events
 * that other components raise through the Trigger methods, a locked cache of conference groups
 * stored in the database, and plain flags that track conference, join, shutdown and initiator-call
 * progress. Each Trigger method raises its event with a null sender and does nothing when no
 * handler is attached. Only the database-group methods take a lock; every other flag and property
 * is an unsynchronized field that callers set and read in whatever order their workflow needs.
 * CheckInitiatorMakeConfCall parses a dialed number and stores the initiator flag and PIN, which
 * stay set until they are reset explicitly or LANDisconnected runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CA.DataAccess;
using CA.Conference;
using CA.DataStructure;
using CA.CallControl;

namespace CA.DataAccess
{
    public class clsConferenceData
    {
        /// <summary>
        /// Each sub-data object is created together with this instance and exposed as a public
        /// field, so all callers share the same five objects.
        /// </summary>
        public clsConferenceSettingData ConferenceSettingData = new clsConferenceSettingData();
        public clsConferenceCallData ConferenceCallData = new clsConferenceCallData();
        public clsConferenceManagementData ConferenceManagementData = new clsConferenceManagementData();
        public clsConferenceRoomData ConferenceRoomData = new clsConferenceRoomData();
        public clsConferenceGroupMonitorData ConferenceMonitorData = new clsConferenceGroupMonitorData();

        #region Conference Group

        /// <summary>
        /// This limit of 8 is separate from MaxDBGroup, which caps the groups stored in the
        /// database at 10.
        /// </summary>
        public int MaxGroup
        {
            get { return MAX_GROUP; }
        }

        public event ConfGroupStatusChangedEventHandler OnConfGroupStatusChanged;
        /// <summary>
        /// Handlers receive a null sender, so they must identify the group from GroupNo in the
        /// event args and not from the sender.
        /// </summary>
        public void TriggerConfGroupStatusChanged(int GroupNo)
        {
            if (OnConfGroupStatusChanged != null)
                OnConfGroupStatusChanged(null, new ConfGroupStatusChangedEventArgs(GroupNo));
        }

        private const int MAX_GROUP = 8;
        #endregion

        #region Conference Member

        public event ConfManagementWindowEventHandler OnConfManagementWindowEvents;
        /// <summary>
        /// The same event carries every management-window event type; handlers tell them apart by
        /// EventType and read any details from Info.
        /// </summary>
        public void TriggerConfManagementWindowEvents(ConfManagementStruct2.EVENTTYPE EventType, ConfManagementStruct2 Info)
        {
            if (OnConfManagementWindowEvents != null)
                OnConfManagementWindowEvents(null, new ConfManagementWindowEventArgs(EventType, Info));
        }


        public event ConfRoomUIEventHandler OnConfRoomUI;
        public void TriggerConfRoomUI(ConfRoomStruct1.EVENTTYPE EventType)
        {
            if (OnConfRoomUI != null)
                OnConfRoomUI(null, new ConfRoomUIEventArgs(EventType));
        }

        public event ConfRoomEventHandler OnConfRoomEvents;
        public void TriggerOnConfRoomEvents(ConfRoomStruct2.EVENTTYPE EventType, ConfRoomStruct2 Info)
        {
            if (OnConfRoomEvents != null)
                OnConfRoomEvents(null, new ConfRoomEventArgs(EventType, Info));
        }

        public event ConfRoomDragDropEventHandler OnConfRoomDragDropEvent;
        /// <summary>
        /// The dragged item is passed on as an untyped object, so handlers must cast it to whatever
        /// type they expect.
        /// </summary>
        public void TriggerOnConfRoomDragDropEvent(object item)
        {
            if (OnConfRoomDragDropEvent != null)
                OnConfRoomDragDropEvent(null, new ConfRoomDragDropEventArgs(item));
        }

        public event ConfSettingEventHandler OnConfSettingEvents;
        public void TriggerOnConfSettingEvents(ConfSettingStruct.EVENTTYPE EventType, ConfSettingStruct Info)
        {
            if (OnConfSettingEvents != null)
                OnConfSettingEvents(null, new ConfSettingEventArgs(EventType, Info));
        }

        /// <summary>
        /// Public, unlike MAX_GROUP, so other classes can use the member limit directly without
        /// going through a property.
        /// </summary>
        public const int MAX_CONFMEMBER = 7;
        #endregion

        #region Broadcast Member

        public const int MAX_BROADCASTMEMBER = 31;
        #endregion

        #region Conference DB

        private const int MAX_DBGROUP = 10;
        /// <summary>
        /// Every method in the Conference DB region takes this lock before it touches
        /// m_DBConfGroups, so reads, reloads and edits of the cached groups never overlap.
        /// </summary>
        private object m_lockDBConferenceGroups = new object();
        private clsDBConferenceGroups m_DBConfGroups = new clsDBConferenceGroups();

        /// <summary>
        /// Counts the groups currently in the cache without reloading them from the database first,
        /// unlike GetAllDBConferenceGroups.
        /// </summary>
        public int TotalDBConferenceGroup()
        {
            int ret = 0;

            lock (m_lockDBConferenceGroups)
            {
                ret = m_DBConfGroups.TotalGroups();
            }

            return ret;
        }

        public int MaxDBGroup
        {
            get { return MAX_DBGROUP; }
        }

        /// <summary>
        /// Reloads the cache from the database, clears the caller's list and fills it with new
        /// objects copied from the cached groups, so callers never hold the cached instances
        /// themselves. The list must not be null. Returns false when the database holds no groups,
        /// and the list is then left empty.
        /// </summary>
        public bool GetAllDBConferenceGroups(List<clsDBConferenceGroup> infos)
        {
            lock (m_lockDBConferenceGroups)
            {
                m_DBConfGroups.LoadFromDB(); // refresh from db
                
                infos.Clear();
                foreach (clsDBConferenceGroup info in m_DBConfGroups)
                {
                    clsDBConferenceGroup newinfo = new clsDBConferenceGroup();
                    newinfo.Copy(info);
                    infos.Add(newinfo);
                }

                return ((infos.Count > 0) ? true : false);
            }
        }

        /// <summary>
        /// Fills the caller's info from the cache without reloading it; the result of the store's
        /// lookup is returned as it is.
        /// </summary>
        public bool GetDBConferenceGroup(int GroupID, clsDBConferenceGroup info)
        {
            lock (m_lockDBConferenceGroups)
            {
                bool ret = m_DBConfGroups.GetGroup(GroupID, info);
                return ret;
            }
        }

        public bool GetDBConferenceGroup(string GroupName, clsDBConferenceGroup info)
        {
            lock (m_lockDBConferenceGroups)
            {
                bool ret = m_DBConfGroups.GetGroup(GroupName, info);
                return ret;
            }
        }

        /// <summary>
        /// A null name or one made only of whitespace returns false without a lookup; any other
        /// name is trimmed before it is checked.
        /// </summary>
        public bool IsDBConferenceGroupNameExist(string GroupName)
        {
            lock (m_lockDBConferenceGroups)
            {
                if ((GroupName == null) || (string.IsNullOrEmpty(GroupName.Trim())))
                    return false;
                bool ret = m_DBConfGroups.IsGroupNameExist(GroupName.Trim());
                return ret;
            }
        }

        /// <summary>
        /// Adding a group is refused for a null info, when the limit is already reached, or when a
        /// non-blank name is already taken; otherwise the result comes from the store's AddGroup.
        /// </summary>
        public bool AddDBConferenceGroup(clsDBConferenceGroup info)
        {
            lock (m_lockDBConferenceGroups)
            {
                if (info == null)
                    return false;
                // With 10 groups already stored, TotalGroups() returns 10, 10 >= 10 holds, and the
                // eleventh group is refused.
                if (m_DBConfGroups.TotalGroups() >= MAX_DBGROUP)
                    return false;
                // The duplicate check runs only for names that are not blank after trimming, so
                // several groups with blank names can be added.
                if (!string.IsNullOrEmpty(info.Name.Trim()))
                {
                    if (m_DBConfGroups.IsGroupNameExist(info.Name))
                        return false;
                }
                return m_DBConfGroups.AddGroup(info);
            }
        }

        public bool UpdateDBConferenceGroup(clsDBConferenceGroup info)
        {
            lock (m_lockDBConferenceGroups)
            {
                if (info == null)
                    return false;
                bool ret = m_DBConfGroups.UpdateGroup(info);
                return ret;
            }
        }

        /// <summary>
        /// A GroupID of 0 is refused here and never reaches the store.
        /// </summary>
        public bool RemoveDBConferenceGroup(int GroupID)
        {
            lock (m_lockDBConferenceGroups)
            {
                if (GroupID == 0)
                    return false;
                bool ret = m_DBConfGroups.RemoveGroup(GroupID);
                return ret;
            }
        }

        /// <summary>
        /// Fills the member data into the info object the caller passes in, using the same lock as
        /// the group edits.
        /// </summary>
        public bool GetDBConferenceGroupMember(clsDBConferenceGroup info)
        {
            lock (m_lockDBConferenceGroups)
            {
                if (info == null)
                    return false;
                return m_DBConfGroups.GetGroupMember(info);
            }
        }
        
        #endregion
        
        #region Conference Status

        /// <summary>
        /// ConferenceStatus only stores this value and raises no event, so a status change must be
        /// reported separately, for example through TriggerConfGroupStatusChanged.
        /// </summary>
        public enum CONFSTATUS
        {
            STOPPED = 0,
            STARTING = 1,
            STARTED = 2
        }
        private CONFSTATUS m_ConfStatus;
        public CONFSTATUS ConferenceStatus
        {
            get { return m_ConfStatus; }
            set { m_ConfStatus = value; }
        }

        private bool m_IsConfRoomUIOpened = false;
        public bool IsConfRoomUIOpened
        {
            get { return m_IsConfRoomUIOpened; }
            set { m_IsConfRoomUIOpened = value; }
        }

        private bool m_IsConfRoomEditUIOpened = false;
        public bool IsConfRoomEditUIOpened
        {
            get { return m_IsConfRoomEditUIOpened; }
            set { m_IsConfRoomEditUIOpened = value; }
        }
         
        private bool m_IsConfMgntOpened = false;
        public bool IsConferenceManagementOpened
        {
            get { return m_IsConfMgntOpened; }
            // Each set raises MENUCHANGED, even when the value has not changed, with MenuEnabled
            // set to the inverse of the new value: opening the window disables the menu and
            // closing it enables it again.
            set { m_IsConfMgntOpened = value;

            ConfManagementStruct2 Info = new ConfManagementStruct2();
            Info.MenuEnabled = !m_IsConfMgntOpened;
            TriggerConfManagementWindowEvents(ConfManagementStruct2.EVENTTYPE.MENUCHANGED, Info);
            }
        }

        private bool m_IsRequestToJoin = false;
        private int m_RequestedGroupNo = 0;
        public void SetRequestToJoin(int GroupNo)
        {
            m_IsRequestToJoin = true;
            m_RequestedGroupNo = GroupNo;
        }
        public void ResetRequestToJoin()
        {
            m_IsRequestToJoin = false;
            m_RequestedGroupNo = 0;
        }
        /// <summary>
        /// Writes the stored group number into GroupNo on every call, so after ResetRequestToJoin
        /// the caller gets 0 together with a false result.
        /// </summary>
        public bool IsRequestToJoin(ref int GroupNo)
        {
            GroupNo = m_RequestedGroupNo;
            return m_IsRequestToJoin;
        }

        public event JoinRequestEventHandler OnJoinRequest;
        public void TriggerOnJoinRequest(int GroupNo, clsConferenceUser info)
        {
            if (OnJoinRequest != null)
                OnJoinRequest(null, new JoinRequestEventArgs(GroupNo, info));
        }

        public event JoinResponseEventHandler OnJoinResponse;
        public void TriggerOnJoinResponse(bool IsAccepted, clsConferenceUser info)
        {
            if (OnJoinResponse != null)
                OnJoinResponse(null, new JoinResponseEventArgs(IsAccepted, info));
        }

        public event CancelConfAckEventHandler OnCancelConfAck;
        public void TriggerOnCancelConfAck(clsConferenceCommToken.RequestorType Requestor)
        {
            if (OnCancelConfAck != null)
                OnCancelConfAck(null, new CancelConfAckEventArgs(Requestor));
        }

        /// <summary>
        /// ShutdownState only stores this value; callers step it from NOTSTARTED through STARTING
        /// to DONE themselves.
        /// </summary>
        public enum SHUTDOWNSEQ
        {
            NOTSTARTED = 0,
            STARTING = 1,
            DONE = 2
        }
        private SHUTDOWNSEQ m_ShutdownSequence;
        public SHUTDOWNSEQ ShutdownState
        {
            get { return m_ShutdownSequence; }
            set { m_ShutdownSequence = value; }
        }
        
        #endregion

        #region Conference Room

        /// <summary>
        /// Holds the current UI-enabled state; each set of ConferenceRoomUIStatus raises UICHANGED
        /// with this object as its Info.
        /// </summary>
        private ConfRoomStruct2 ConfRoomStruct = new ConfRoomStruct2();
        public bool ConferenceRoomUIStatus
        {
            get { return ConfRoomStruct.UIEnabled; }
            set
            {
                ConfRoomStruct.UIEnabled = value;
                TriggerOnConfRoomEvents(ConfRoomStruct2.EVENTTYPE.UICHANGED, ConfRoomStruct);
            }
        }

        #endregion

        #region Conference Initiation
        private int m_InitiatorGroupNo = 0;
        public int InitiatorGroupNo
        {
            get { return m_InitiatorGroupNo; }
            set { m_InitiatorGroupNo = value; }
        }

        /// <summary>
        /// This flag and its group number are set and cleared independently, so callers must set
        /// both together to keep them consistent.
        /// </summary>
        private bool m_IsCheckingConfRole = false;
        private int m_IsCheckingConfRoleGroupNo = 0;
        public bool IsCheckingConfRole
        {
            get { return m_IsCheckingConfRole; }
            set { m_IsCheckingConfRole = value; }
        }
        public int IsCheckingConfRoleGroupNo
        {
            get { return m_IsCheckingConfRoleGroupNo; }
            set { m_IsCheckingConfRoleGroupNo = value; }
        }

        private bool m_IsCheckingConfMemberPosition = false;
        public bool IsCheckingConfMemberPosition
        {
            get { return m_IsCheckingConfMemberPosition; }
            set { m_IsCheckingConfMemberPosition = value; }
        }


        /// <summary>
        /// Both are set only by CheckInitiatorMakeConfCall and cleared by their Reset methods or by
        /// LANDisconnected.
        /// </summary>
        bool m_IsInitiatorMakeConfCall = false;
        string m_InitiatorPIN = String.Empty;

        /// <summary>
        /// A match needs the number to start with the conference feature code and end with "#". One
        /// character after the code is skipped and the rest, minus the trailing "#", becomes the
        /// PIN. A number that does not match leaves the earlier flag and PIN unchanged.
        /// </summary>
        public void CheckInitiatorMakeConfCall(string DialNum)
        {
            if (string.IsNullOrEmpty(DialNum)) return;

            string ConfCode = CDialModifier.GetInstance().GetFeatureNum((int)CDialModifier.Feature.CONFERENCE);

            // A "#" directly after the code means there is no PIN part, so the number is not
            // treated as an initiator call.
            if (DialNum.StartsWith(ConfCode + "#")) return;

            if (DialNum.StartsWith(ConfCode) && DialNum.EndsWith("#"))
            {
                m_IsInitiatorMakeConfCall = true;
                // For example, with a code of "50" and DialNum "50*1234#" (length 8), end is 8 - 4
                // = 4, and Substring(3, 4) gives the PIN "1234".
                int end = DialNum.Substring(ConfCode.Length + 2).Length;
                m_InitiatorPIN = DialNum.Substring(ConfCode.Length + 1, end);
                // A PIN that is just "*" is kept; a longer PIN that contains "*" is cleared, while
                // the initiator flag stays true.
                if ((m_InitiatorPIN.Contains("*")) && (m_InitiatorPIN.Length != 1))
                    m_InitiatorPIN = String.Empty;
            }
        }

        public bool IsInitiatorMakeConfCall
        {
            get { return m_IsInitiatorMakeConfCall; }
        }

        public void ResetInitiatorMakeConfCall()
        {
            m_IsInitiatorMakeConfCall = false;
        }

        public string InitiatorPIN
        {
            get { return m_InitiatorPIN; }
        }

        public void ResetInitiatorPIN()
        {
            m_InitiatorPIN = String.Empty;
        }

        /// <summary>
        /// These call flags are plain setters; other components advance them, and LANDisconnected
        /// clears them.
        /// </summary>
        bool m_IsConfCallSucceed = false;
        bool m_IsConfCallStart = false;
        bool m_IsConfCallEndUnexpected = false;

        public bool IsConfCallSucceed
        {
            get { return m_IsConfCallSucceed; }
            set { m_IsConfCallSucceed = value; }
        }

        public bool IsConfCallStart
        {
            get { return m_IsConfCallStart; }
            set { m_IsConfCallStart = value; }
        }

        public bool IsConfCallEndUnexpected
        {
            get { return m_IsConfCallEndUnexpected; }
            set { m_IsConfCallEndUnexpected = value; }
        }

        bool m_IsShowConfFailed = false;
        string m_IsShowConfFailedID = "";
        string m_IsConfCallEndUnexpectedID = "";

        /// <summary>
        /// Clears only the initiator and conference-call fields. ConferenceStatus, ShutdownState,
        /// the join request, the checking flags and InitiatorGroupNo keep their values.
        /// </summary>
        public void LANDisconnected()
        {
            m_IsInitiatorMakeConfCall = false;
            m_InitiatorPIN = String.Empty;
            m_IsConfCallSucceed = false;
            m_IsConfCallStart = false;
            m_IsConfCallEndUnexpected = false;
            m_IsShowConfFailed = false;
            m_IsShowConfFailedID = "";
            m_IsConfCallEndUnexpectedID = "";
        }

        public bool IsShowConfFailed
        {
            get { return m_IsShowConfFailed; }
            set { m_IsShowConfFailed = value; }
        }

        /// <summary>
        /// These ID strings are stored next to their flags and cleared to empty by LANDisconnected;
        /// nothing in this class reads them.
        /// </summary>
        public string IsShowConfFailedID
        {
            get { return m_IsShowConfFailedID; }
            set { m_IsShowConfFailedID = value; }
        }

        public string IsConfCallEndUnexpectedID
        {
            get { return m_IsConfCallEndUnexpectedID; }
            set { m_IsConfCallEndUnexpectedID = value; }
        }
        #endregion
    }
}
