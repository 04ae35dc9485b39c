/*
 * Keeps the conference group in use, with its details and member list, and a separate conference
 * setting chosen on the conference page, and lets several threads read and change them. Nearly
 * every access to the group holds m_lockCurrentGroup, and the setting uses m_lockSelectedSetting,
 * so the two can change independently. Most member methods walk the member list and pick the first
 * entry whose selected extension or trimmed call ID matches. They change that entry, and many then
 * copy the stored member back into the caller's object so the caller sees the full stored state.
 */
using System;
using System.Linq;

namespace CA.DataAccess
{
    // clsConferenceRoomData:
    // The class encapsulates name, pin, mode and corresponding list of members for a conference room.
    public class clsConferenceRoomData
    {
        /// <summary>
        /// Guards m_CurrentGroup and its member list. The methods below hold it across both the
        /// lookup and the change, so another thread cannot alter the list between finding a member
        /// and updating it.
        /// </summary>
        private object m_lockCurrentGroup = new object();
        /// <summary>
        /// A separate lock for m_SelectedConfSetting. No method takes both locks, so work on the
        /// selected setting does not wait on the current group, and the reverse.
        /// </summary>
        private object m_lockSelectedSetting = new object();

        /// <summary>
        /// This field is never reassigned in this class. New content arrives through Copy and
        /// field-by-field writes, so it is never null here.
        /// </summary>
        private DataStructure.clsConferenceGroup m_CurrentGroup = new DataStructure.clsConferenceGroup();
        /// <summary>
        /// Starts as an empty setting. SetSelectedConfSetting copies into it, and
        /// ClearSelectedConfSetting swaps in a fresh object.
        /// </summary>
        private DataStructure.clsDBConferenceGroup m_SelectedConfSetting = new DataStructure.clsDBConferenceGroup();

        public void SetCurrentConfGroup(DataStructure.clsConferenceGroup info)
        {
            lock (m_lockCurrentGroup)
            {
                // A new group is built from info first and then copied into the existing field
                // object, so the field itself is never replaced.
                DataStructure.clsConferenceGroup CurrentGroup = new CA.DataStructure.clsConferenceGroup(info);
                m_CurrentGroup.Copy(CurrentGroup);
            }
        }

        public void UpdateCurrentConfGroupInfo(DataStructure.clsConferenceGroup info)
        {
            lock (m_lockCurrentGroup)
            {
                // Only the ID, name, status, PIN and the initiator's name and phone are copied.
                // The member list and GroupMode keep their current values, and both Initiator
                // objects must be non-null.
                m_CurrentGroup.ID = info.ID;
                m_CurrentGroup.Name = info.Name;
                m_CurrentGroup.Status = info.Status;
                m_CurrentGroup.Initiator.DisplayName = info.Initiator.DisplayName;
                m_CurrentGroup.Initiator.OfficePhone = info.Initiator.OfficePhone;
                m_CurrentGroup.PIN = info.PIN;
            }
        }

        public DataStructure.clsConferenceGroup GetCurrentConfGroup()
        {
            DataStructure.clsConferenceGroup ConfGroup;
            lock (m_lockCurrentGroup)
            {
                ConfGroup = m_CurrentGroup;
            }
            return ConfGroup;
        }

        public Int32 CurrentConfGroupNo
        {
            get
            {
                Int32 ConfID;

                // The value is copied into a local inside the lock and returned after the lock is
                // released. Most accessors in this class follow the same pattern.
                lock (m_lockCurrentGroup)
                {
                    ConfID = m_CurrentGroup.ID;
                }
                return ConfID;
            }
        }

        public String CurrentConfGroupName
        {
            get
            {
                String Name;
                lock (m_lockCurrentGroup)
                {
                    Name = m_CurrentGroup.Name;
                }
                return Name;
            }
            set
            {
                lock (m_lockCurrentGroup)
                {
                    // The name, PIN and mode setters write straight into the stored group under
                    // the lock. Nothing is validated, so null or any mode value is accepted.
                    m_CurrentGroup.Name = value;
                }
            }
        }

        public String CurrentConfGroupPIN
        {
            get
            {
                String PIN;
                lock (m_lockCurrentGroup)
                {
                    PIN = m_CurrentGroup.PIN;
                }
                return PIN;
            }
            set
            {
                lock (m_lockCurrentGroup)
                {
                    m_CurrentGroup.PIN = value;
                }
            }
        }

        public ClientEngine.DataStructure.CDataStrucMain.GroupCallMode CurrentConfGroupMode
        {
            get
            {
                ClientEngine.DataStructure.CDataStrucMain.GroupCallMode Mode;
                lock (m_lockCurrentGroup)
                {
                    Mode = m_CurrentGroup.GroupMode;
                }
                return Mode;
            }
            set
            {
                lock (m_lockCurrentGroup)
                {
                    m_CurrentGroup.GroupMode = value;
                }
            }
        }

        //Count only.
        public Int32 CurrentConfGroupMemberCount
        {
            get
            {
                Int32 Count;

                lock (m_lockCurrentGroup)
                {
                    Count = m_CurrentGroup.Members.Count;
                }
                return Count;
            }
        }

        public bool IsReachMaximumUnmute
        {
            get
            {
                bool IsReachMaximumUnmute;

                lock (m_lockCurrentGroup)
                {
                    // The flag is computed by the group object; this property only holds the lock
                    // around the read.
                    IsReachMaximumUnmute = m_CurrentGroup.IsReachMaximumUnmute;
                }
                return IsReachMaximumUnmute;
            }
        }

        public bool AddMemberToCurrentConfGroup(DataStructure.clsConferenceUser User)
        {
            Int32 Limit;
            lock (m_lockCurrentGroup)
            {
                // A user already in the list is rejected before the size check, so a duplicate
                // returns false even when there is room.
                if (m_CurrentGroup.IsMemberExist(User))
                    return false;

                // The member cap is 7 unless the group is in ORIGINATOR mode, where it is 31. For
                // example, a non-ORIGINATOR group with 7 members refuses the next add, while an
                // ORIGINATOR group accepts it and refuses only at 31.
                Limit = 7;

                if(m_CurrentGroup.GroupMode == ClientEngine.DataStructure.CDataStrucMain.GroupCallMode.ORIGINATOR)
                {
                    Limit = 31;
                }

                if (m_CurrentGroup.Members.Count >= Limit)
                    return false;

                m_CurrentGroup.Members.Add(User);

                return true;
            }
        }
        
        public bool RemoveMemberFromCurrentConfGroup(DataStructure.clsConferenceUser User)
        {
            lock (m_lockCurrentGroup)
            {
                // Whether the user was found and removed is decided by the group's RemoveMember.
                // This wrapper only serialises the call with other list changes.
                return m_CurrentGroup.RemoveMember(User);
            }
        }

        public bool ReplaceMemberFromCurrentConfGroup(Int32 i, DataStructure.clsConferenceUser User)
        {
            lock (m_lockCurrentGroup)
            {
                // The meaning of i and any bounds handling belong to the group's ReplaceMember;
                // this wrapper only holds the lock.
                return m_CurrentGroup.ReplaceMember(i, User);
            }
        }

        //get 1 member only
        public bool GetMemberFromCurrentConfGroup(Int32 Index, DataStructure.clsConferenceUser User)
        {
            DataStructure.clsConferenceUser Member;

            lock (m_lockCurrentGroup)
            {
                // A null target returns false before the index check, because the member is copied
                // into User rather than returned.
                if (User == null)
                    return false;

                // Index must be in 0..Count-1. With 3 members, 3 or -1 returns false and User is
                // left unchanged.
                if ((Index < 0) || (Index >= m_CurrentGroup.Members.Count))
                    return false;

                Member = m_CurrentGroup.Members[Index];
                User.Copy(Member);
            }

            return true;
        }

        public bool UpdateCurrentConfGroupMemberCallStatus(DataStructure.clsConferenceUser.OPERATION Operation, DataStructure.clsConferenceUser User, ClientEngine.DataStructure.CDataStrucMain.LineStatus CallStatus)
        {
            bool Updated = false;

            lock (m_lockCurrentGroup)
            {
                // The scan stops at the first member matching the chosen key. An Operation other
                // than PRIORITYNO or CALLID matches nothing, so the method returns false.
                foreach (DataStructure.clsConferenceUser Member in m_CurrentGroup.Members)
                {
                    switch (Operation)
                    {
                        case CA.DataStructure.clsConferenceUser.OPERATION.PRIORITYNO:
                            // Matches on the selected extension of both objects, compared without
                            // trimming.
                            if (User.GetSelectedExt(false).Equals(Member.GetSelectedExt(false)))
                            {
                                Member.ExtensionStatus = CallStatus;

                                // A CONNECTED status also marks the member's flow ACTIVE. Any
                                // other status changes only ExtensionStatus and leaves FlowStatus
                                // as it was.
                                if (CallStatus == ClientEngine.DataStructure.CDataStrucMain.LineStatus.CONNECTED)
                                    Member.FlowStatus = ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus.ACTIVE;

                                // The updated stored member is copied back into User, so the
                                // caller gets every field, not just the status.
                                User.Copy(Member);

                                Updated = true;
                            }
                            break;
                        case CA.DataStructure.clsConferenceUser.OPERATION.CALLID:
                            // Call IDs are trimmed on both sides, so " 42 " matches "42". User and
                            // every member scanned need a non-null CallInfo.CallID.
                            if (User.CallInfo.CallID.Trim().Equals(Member.CallInfo.CallID.Trim()))
                            {
                                Member.ExtensionStatus = CallStatus;

                                if (CallStatus == ClientEngine.DataStructure.CDataStrucMain.LineStatus.CONNECTED)
                                    Member.FlowStatus = ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus.ACTIVE;

                                User.Copy(Member);

                                Updated = true;
                            }
                            break;
                    }

                    // Breaking here ends the scan at the first match, so a second member with the
                    // same key is left untouched.
                    if (Updated)
                        break;
                }
            }

            return Updated;
        }
        
        //update all information for current calling member only
        public bool UpdateCurrentConfGroupMember(DataStructure.clsConferenceUser.OPERATION Operation, DataStructure.clsConferenceUser User)
        {
            bool Updated = false;

            lock (m_lockCurrentGroup)
            {
                foreach (DataStructure.clsConferenceUser Member in m_CurrentGroup.Members)
                {
                    switch (Operation)
                    {
                        case CA.DataStructure.clsConferenceUser.OPERATION.PRIORITYNO:
                            if (User.GetSelectedExt(false).Equals(Member.GetSelectedExt(false)))
                            {
                                // Here Copy runs the other way from the status methods: the
                                // caller's User overwrites the stored member completely. User must
                                // therefore carry every field the member should keep.
                                Member.Copy(User);
                                Updated = true;
                            }
                            break;
                        case CA.DataStructure.clsConferenceUser.OPERATION.CALLID:
                            if (User.CallInfo.CallID.Trim().Equals(Member.CallInfo.CallID.Trim()))
                            {
                                Member.Copy(User);
                                Updated = true;
                            }
                            break;
                    }

                    if (Updated)
                        break;
                }
            }
            return Updated;
        }
        
        public bool UpdateCurrentConfGroupMemberCallID(DataStructure.clsConferenceUser User, String CallID)
        {
            bool Updated = false;

            lock (m_lockCurrentGroup)
            {
                foreach (DataStructure.clsConferenceUser Member in m_CurrentGroup.Members)
                {
                    // This method always matches by selected extension and takes no Operation. The
                    // first match gets the new call ID and User's DirectIn, OutsideLine and
                    // CallFor, and then User receives the whole updated member.
                    if (User.GetSelectedExt(false).Equals(Member.GetSelectedExt(false)))
                    {
                        Member.CallInfo.CallID = CallID;
                        Member.DirectIn = User.DirectIn;
                        Member.OutsideLine = User.OutsideLine;
                        Member.CallFor = User.CallFor;

                        User.Copy(Member);
                        Updated = true;
                        break;
                    }
                }
            }
            return Updated;
        }


        public bool UpdateCurrentConfGroupMemberDisplayName(DataStructure.clsConferenceUser.OPERATION Operation, DataStructure.clsConferenceUser User, String DisplayName)
        {
            bool Updated = false;

            lock (m_lockCurrentGroup)
            {
                // DisplayName must be non-null because it is trimmed before it is stored. The
                // matching works as in the status method above, and User gets the updated member
                // back.
                foreach (DataStructure.clsConferenceUser Member in m_CurrentGroup.Members)
                {
                    switch (Operation)
                    {
                        case CA.DataStructure.clsConferenceUser.OPERATION.PRIORITYNO:
                            if (User.GetSelectedExt(false).Equals(Member.GetSelectedExt(false)))
                            {
                                //Replace the display name.
                                Member.DisplayName = DisplayName.Trim();
                                User.Copy(Member);
                                Updated = true;
                            }
                            break;
                        case CA.DataStructure.clsConferenceUser.OPERATION.CALLID:
                            //Search for corresponding member from the list of participants using CallID.
                            if (User.CallInfo.CallID.Trim().Equals(Member.CallInfo.CallID.Trim()))
                            {
                                //Replace the display name.
                                Member.DisplayName = DisplayName.Trim();
                                User.Copy(Member);
                                Updated = true;
                            }
                            break;
                    }
                    //When the member is found and updated with new display name, no need for extra check for remaining members.
                    if (Updated)
                        break;
                }
            }
            return Updated;           
        }



        public bool UpdateCurrentConfGroupMemberFlowStatus(DataStructure.clsConferenceUser.OPERATION Operation, String Key, ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus FlowStatus)
        {
            bool flg_status = false;

            lock (m_lockCurrentGroup)
            {
                switch(Operation)
                {
                    case CA.DataStructure.clsConferenceUser.OPERATION.CALLID:
                        foreach (DataStructure.clsConferenceUser Member in m_CurrentGroup.Members)
                        {
                            // Here the key is a plain string rather than a User, and only
                            // FlowStatus changes. Nothing is copied back, so the caller learns the
                            // outcome only from the return value.
                            if (Member.CallInfo.CallID.Trim().Equals(Key.Trim()))
                            {
                                Member.FlowStatus = FlowStatus;

                                LoggerIF.CDebugLog.writeInfo("[clsConferenceRoomData][UpdateCurrentConfGroupMemberFlowStatus] - CallID: " + Key + ", FlowStatus: " + FlowStatus.ToString());

                                flg_status = true;
                                break;
                            }
                        }
                        break;
                    case CA.DataStructure.clsConferenceUser.OPERATION.PRIORITYNO:
                        foreach (DataStructure.clsConferenceUser Member in m_CurrentGroup.Members)
                        {
                            // In the extension branch both the stored extension and Key are
                            // trimmed, unlike the User-based lookups, so " 1001" matches a stored
                            // "1001".
                            if (Member.GetSelectedExt(false).Trim().Equals(Key.Trim()))
                            {
                                Member.FlowStatus = FlowStatus;

                                LoggerIF.CDebugLog.writeInfo("[clsConferenceRoomData][UpdateCurrentConfGroupMemberFlowStatus] - ExtensionNo: " + Key + ", FlowStatus: " + FlowStatus.ToString());

                                flg_status = true;
                                break;
                            }
                        }
                        break;                   
                }
            }

            return flg_status;
        }

        public bool UpdateCurrentConfGroupMemberCallFlowType(DataStructure.clsConferenceUser.OPERATION Operation, String Key, DataStructure.clsConferenceUser.CALLFLOWTYPE CallFlowType)
        {
            bool flg_status = false;

            lock (m_lockCurrentGroup)
            {
                switch (Operation)
                {
                    case CA.DataStructure.clsConferenceUser.OPERATION.CALLID:
                        foreach (DataStructure.clsConferenceUser Member in m_CurrentGroup.Members)
                        {
                            // The lookup is the same as in UpdateCurrentConfGroupMemberFlowStatus,
                            // by trimmed call ID or trimmed extension; only CallFlowType is
                            // changed.
                            if (Member.CallInfo.CallID.Trim().Equals(Key.Trim()))
                            {
                                Member.CallFlowType = CallFlowType;

                                LoggerIF.CDebugLog.writeInfo("[clsConferenceRoomData][UpdateCurrentConfGroupMemberCallFlowType] - CallID: " + Key + ", CallFlowType: " + CallFlowType.ToString());

                                flg_status = true;
                                break;
                            }
                        }
                        break;
                    case CA.DataStructure.clsConferenceUser.OPERATION.PRIORITYNO:
                        foreach (DataStructure.clsConferenceUser Member in m_CurrentGroup.Members)
                        {
                            if (Member.GetSelectedExt(false).Trim().Equals(Key.Trim()))
                            {
                                Member.CallFlowType = CallFlowType;

                                LoggerIF.CDebugLog.writeInfo("[clsConferenceRoomData][UpdateCurrentConfGroupMemberCallFlowType] - ExtensionNo: " + Key + ", CallFlowType: " + CallFlowType.ToString());

                                flg_status = true;
                                break;
                            }
                        }
                        break;
                }
            }

            return flg_status;
        }

        public bool UpdateCurrentConfGroupMemberNetworkInfo(DataStructure.clsConferenceUser.OPERATION Operation, String Key, DataStructure.clsConferenceUser User)
        {
            bool flg_status = false;

            lock (m_lockCurrentGroup)
            {
                switch (Operation)
                {
                    case CA.DataStructure.clsConferenceUser.OPERATION.CALLID:
                        foreach (DataStructure.clsConferenceUser Member in m_CurrentGroup.Members)
                        {
                            //To get the participant from the list using CallID.
                            if (Member.CallInfo.CallID.Trim().Equals(Key.Trim()))
                            {
                                // Only DirectIn, OutsideLine and CallFor are taken from User. The
                                // lookup goes by Key, not by User, and User receives nothing back.
                                Member.DirectIn = User.DirectIn;
                                Member.OutsideLine = User.OutsideLine;
                                Member.CallFor = User.CallFor;

                                LoggerIF.CDebugLog.writeInfo("[clsConferenceRoomData][UpdateCurrentConfGroupMemberNetworkInfo] - CallID: " + Key + ", DirectIn: " + User.DirectIn + ", OutsideLine: " + User.OutsideLine + ", CallFor: " + User.CallFor);

                                flg_status = true;
                                break;
                            }
                        }
                        break;
                    case CA.DataStructure.clsConferenceUser.OPERATION.PRIORITYNO:
                        foreach (DataStructure.clsConferenceUser Member in m_CurrentGroup.Members)
                        {
                            //To get the participant from the list using Extension.
                            if (Member.GetSelectedExt(false).Trim().Equals(Key.Trim()))
                            {
                                Member.DirectIn = User.DirectIn;
                                Member.OutsideLine = User.OutsideLine;
                                Member.CallFor = User.CallFor;

                                LoggerIF.CDebugLog.writeInfo("[clsConferenceRoomData][UpdateCurrentConfGroupMemberNetworkInfo] - Extension: " + Key + ", DirectIn: " + User.DirectIn + ", OutsideLine: " + User.OutsideLine + ", CallFor: " + User.CallFor);

                                flg_status = true;
                                break;
                            }
                        }
                        break;
                }
            }
            return flg_status;
        }

        //change extension
        public bool UpdateCurrentConfGroupMemberExtension(DataStructure.clsConferenceUser User, Int32 Index)
        {
            bool Updated = false;
            lock (m_lockCurrentGroup)
            { 
                foreach (DataStructure.clsConferenceUser Member in m_CurrentGroup.Members)
                {
                    // The member is found by the extension currently selected on both objects.
                    // SetSelectedExt then switches the stored member to Index, and the copy back
                    // changes User's selected extension too. A second call with the same User
                    // would therefore search for the new extension.
                    if (Member.GetSelectedExt(false).Equals(User.GetSelectedExt(false)))
                    {
                        Member.SetSelectedExt(Index);
                        User.Copy(Member);
                        Updated = true;
                        break;
                    }
                }
            }
            return Updated;
        }

        public bool UpdateCurrentConfGroupMemberRequestStatus(DataStructure.clsConferenceUser User, DataStructure.clsConferenceUser.REQUESTTYPE RequestType, DataStructure.clsConferenceUser.REQUEST_OPER RequestOperation)
        {
            bool Updated = false;

            lock (m_lockCurrentGroup)
            {
                foreach (DataStructure.clsConferenceUser Member in m_CurrentGroup.Members)
                {
                    if (User.GetSelectedExt(false).Equals(Member.GetSelectedExt(false)))
                    {
                        // Both request fields are set together on the matched member, and User
                        // then gets the updated member back.
                        Member.RequestType = RequestType;
                        Member.RequestOperation = RequestOperation;
                        User.Copy(Member);
                        Updated = true;
                        break;
                    }
                }
            }
            return Updated;
        }

        public bool UpdateCurrentConfGroupMemberUnmuteStatus(Boolean bIsDisable)
        {
            bool Updated = false;

            lock (m_lockCurrentGroup)
            {
                foreach (DataStructure.clsConferenceUser Member in m_CurrentGroup.Members)
                {
                    // Every member ends up with bIsDisable; the comparison only skips members that
                    // already hold that value.
                    if (Member.IsDisableUnmute != bIsDisable)
                    {
                        Member.IsDisableUnmute = bIsDisable;
                    }
                }
            }
            return Updated;
        }

        //search by call id
        public bool GetCurrentConfGroupMemberByCallID(DataStructure.clsConferenceUser User)
        {
            bool Found = false;

            lock (m_lockCurrentGroup)
            {
                foreach (DataStructure.clsConferenceUser Member in m_CurrentGroup.Members)
                {
                    // The first member whose trimmed call ID equals User's is copied into User.
                    // When nothing matches, User is left as it was and false is returned.
                    if (User.CallInfo.CallID.Trim().Equals(Member.CallInfo.CallID.Trim()))
                    {
                        User.Copy(Member);
                        Found = true;
                        break;
                    }
                }
            }
            return Found;
        }

        //search by extension
        public bool GetCurrentConfGroupMemberByExtension(DataStructure.clsConferenceUser User)
		{
            bool Found = false;

            lock (m_lockCurrentGroup)
            {
                foreach (DataStructure.clsConferenceUser Member in m_CurrentGroup.Members)
                {
                    // Extensions are compared untrimmed. Only the first match is copied into User.
                    if (User.GetSelectedExt(false).Equals(Member.GetSelectedExt(false)))
                    {
                        User.Copy(Member);
                        Found = true;
                        break;
                    }
                }
            }
            return Found;
        }

        //search by extension and call flow type
        public bool GetCurrentConfGroupMemberByExtensionAndCallFlowType(DataStructure.clsConferenceUser User)
        {
            bool Found = false;

            lock (m_lockCurrentGroup)
            {
                foreach (DataStructure.clsConferenceUser Member in m_CurrentGroup.Members)
                {
                    // Both the selected extension and CallFlowType must match, so a member with
                    // the same extension but another CallFlowType is passed over and the scan goes
                    // on.
                    if (User.GetSelectedExt(false).Equals(Member.GetSelectedExt(false)) && User.CallFlowType == Member.CallFlowType)
                    {
                        User.Copy(Member);
                        Found = true;
                        break;
                    }
                }
            }
            return Found;
        }

        public bool GetCurrentConfGroupMembersByServerTypeAndPBXAccessCode(int ServerType, string PBXAccessCode, DataStructure.clsConferenceUsers Users)
        {
            lock (m_lockCurrentGroup)
            {
                foreach (DataStructure.clsConferenceUser Member in m_CurrentGroup.Members)
                {
                    // PBXAccessCode must not be null, since Equals is called on it. Each match is
                    // added to Users as a new clsConferenceUser built from the member, not as the
                    // stored object.
                    if (ServerType == Member.ServerType && PBXAccessCode.Equals(Member.PBXAccessCode))
                    {
                        DataStructure.clsConferenceUser ConferenceUser = new CA.DataStructure.clsConferenceUser(Member);
                        Users.Add(ConferenceUser);
                    }
                }

                // The result checks Users as a whole. If the caller passes a list that already has
                // entries, true comes back even when nothing matched.
                if (Users.Count != 0)
                    return true;

                return false;
            }
        }

        public bool IsCurrentConfGroupMemberExist(String SelectedExt)
        {
            bool IsExist;

            lock (m_lockCurrentGroup)
            {
                // SelectedExt is trimmed before the group lookup and must not be null.
                IsExist = m_CurrentGroup.IsMemberExist(SelectedExt.Trim());
            }
            return IsExist;
        }

        public bool IsCurrentConfGroupMemberExistFromConfGroupMemberList(String SelectedExt, ref String ActualExtensionFromMemberList)
        {
            bool IsExist;

            lock (m_lockCurrentGroup)
            {
                // ActualExtensionFromMemberList is passed by ref to the group's method, which may
                // set it; SelectedExt is trimmed first.
                IsExist = m_CurrentGroup.IsCurrentConfGroupMemberExistFromConfGroupMemberList(SelectedExt.Trim(), ref ActualExtensionFromMemberList);
            }
            return IsExist;
        }

        //tally with abv
        public bool IsCurrentConfGroupMemberExist(DataStructure.clsConferenceUser User)
        {
            bool IsExist = false;

            lock (m_lockCurrentGroup)
            {
                IsExist = m_CurrentGroup.IsMemberExist(User);
            }
            return IsExist;
        }

        public bool IsCurrentConfGroupMemberExistByCallID(String CallID)
        {
            bool IsExist;

            lock (m_lockCurrentGroup)
            {
                // CallID is trimmed before the group lookup and must not be null.
                IsExist = m_CurrentGroup.IsMemberExistByCallID(CallID.Trim());
            }
            return IsExist;
        }

        public ClientEngine.DataStructure.CDataStrucMain.GroupCallMode CurrentConfGroupCallMode
        {
            get
            {
                return m_CurrentGroup.GroupMode;
            }
        }

        public bool IsAllCurrentConfGroupMemberActive()
        {
            lock (m_lockCurrentGroup)
            {   
                Int32 Limit = 0;
                bool IsAllMemberActive = false;

                // Reading CurrentConfGroupMode takes m_lockCurrentGroup a second time on the same
                // thread, which does not block because C# locks are reentrant. The same 7/31 cap
                // as AddMemberToCurrentConfGroup applies, and a group below its cap returns false
                // at once.
                Limit = CurrentConfGroupMode == ClientEngine.DataStructure.CDataStrucMain.GroupCallMode.ORIGINATOR ? 31 : 7;

                if (m_CurrentGroup.Members.Count < Limit)
                    return false;

                IsAllMemberActive = true;

                foreach (DataStructure.clsConferenceUser Member in m_CurrentGroup.Members)
                {
                    // Members whose RequestType is JOIN are skipped, and any other member that is
                    // CONNECTED or DISCONNECTED makes the result false. For example, a full
                    // 7-member group with one such CONNECTED member returns false, and one where
                    // every non-JOIN member is in another state returns true.
                    if (Member.RequestType != DataStructure.clsConferenceUser.REQUESTTYPE.JOIN)
                    {
                        if ((Member.ExtensionStatus == ClientEngine.DataStructure.CDataStrucMain.LineStatus.CONNECTED) ||
                           (Member.ExtensionStatus == ClientEngine.DataStructure.CDataStrucMain.LineStatus.DISCONNECTED))
                        {
                            IsAllMemberActive = false;
                            break;
                        }
                    }
                }

                return IsAllMemberActive;
            }
        }

        public bool ClearCurrentConfGroupMember()
        {
            lock (m_lockCurrentGroup)
            {
                // Only the member list is emptied; ID, name, PIN, status, initiator and mode stay
                // as they are. The method returns true in every case.
                m_CurrentGroup.Members.Clear();
            }
           return true;  
        }
        
        #region Selected connference setting in confrenece page
        public void SetSelectedConfSetting(DataStructure.clsDBConferenceGroup info)
        {
            lock (m_lockSelectedSetting)
            {
                // Copies info into the existing object rather than storing the caller's reference.
                m_SelectedConfSetting.Copy(info);
            }
        }

        public DataStructure.clsDBConferenceGroup GetSelectedConfSetting()
        {
            DataStructure.clsDBConferenceGroup SelectedConfSetting;
            lock (m_lockSelectedSetting)
            {
                SelectedConfSetting = m_SelectedConfSetting;
            }
            return SelectedConfSetting;
        }

        public void ClearSelectedConfSetting()
        {
            lock (m_lockSelectedSetting)
            {
                // This swaps in a new object instead of emptying the old one, so afterwards the
                // field holds a different object from the one GetSelectedConfSetting returned
                // before.
                m_SelectedConfSetting = new DataStructure.clsDBConferenceGroup();
            }
        }

        #endregion
    }
}
