/*
 * Holds in-memory records of conference calls and conference groups and looks them up by call ID,
 * group ID or extension. Lookups do not hand out stored objects: GetInfoByCallID, GetGroupByID,
 * GetGroupByInitiatorExtensionNo and GetMember copy the match into an object the caller supplies
 * and return whether one was found. Group members are identified by the selected extension from
 * clsConferenceUser.GetSelectedExt(false), which drives duplicate checks, removal and lookup. The
 * item-level Copy methods shown here ignore a null source.
 */
using System;
using System.Collections.Generic;
using ClientEngine.DataStructure;

namespace CA.DataStructure
{
    #region clsConferenceCallInfo
    /// <summary>
    /// Identifiers of one conference call event; EventCause starts as InitiateConference.
    /// </summary>
    public class clsConferenceCallInfo
    {
        public string CallID = string.Empty;
        public string NetworkCallingDevice = string.Empty;
        public string NetworkCalledDevice = string.Empty;
        public string AssociatedCallingDevice = string.Empty;
        public string AssociatedCalledDevice = string.Empty;
        public CDataStrucCallStatusEvent.EventCause EventCause = CDataStrucCallStatusEvent.EventCause.InitiateConference;

        public clsConferenceCallInfo()
        {
        }

        public clsConferenceCallInfo(clsConferenceCallInfo Clone)
        {
            Copy(Clone);
        }

        /// <summary>
        /// Overwrites every field from Clone. A null Clone leaves this object unchanged, so the
        /// copy constructor given null yields the default values.
        /// </summary>
        public virtual void Copy(clsConferenceCallInfo Clone)
        {
            if (Clone == null)
                return;

            this.CallID = Clone.CallID;
            this.NetworkCallingDevice = Clone.NetworkCallingDevice;
            this.NetworkCalledDevice = Clone.NetworkCalledDevice;
            this.AssociatedCallingDevice = Clone.AssociatedCallingDevice;
            this.AssociatedCalledDevice = Clone.AssociatedCalledDevice;
            this.EventCause = Clone.EventCause;
        }

        /// <summary>
        /// Compares field by field with ordinal, case-sensitive string equality and no trimming; x
        /// must not be null.
        /// </summary>
        public bool IsEqual(clsConferenceCallInfo x)
        {
            if (x.CallID == this.CallID &&
                x.NetworkCallingDevice == this.NetworkCallingDevice &&
                x.NetworkCalledDevice == this.NetworkCalledDevice &&
                x.AssociatedCallingDevice == this.AssociatedCallingDevice &&
                x.AssociatedCalledDevice == this.AssociatedCalledDevice &&
                x.EventCause == this.EventCause)
            {
                return true;
            }

            return false;
        }
    }
    #endregion

    #region clsConferenceCallInfos
    public class clsConferenceCallInfos : List<clsConferenceCallInfo>
    {
        /// <summary>
        /// Trims both sides before an ordinal, case-sensitive Equals, so " 12 " matches "12" but
        /// "ab" does not match "AB"; a null CallID on either side throws.
        /// </summary>
        private bool FindByCallID(clsConferenceCallInfo e, string CallID)
        {
            if (e.CallID.Trim().Equals(CallID.Trim()))
                return true;

            return false;
        }

        public bool IsCallIDExist(string CallID)
        {
            int index = FindIndex(e => { return FindByCallID(e, CallID); });

            if (index == -1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the first match into info, which must be a non-null caller-owned object; with no
        /// match info is left untouched and false is returned.
        /// </summary>
        public bool GetInfoByCallID(string CallID, clsConferenceCallInfo info)
        {
            clsConferenceCallInfo result = Find(e => { return FindByCallID(e, CallID); });

            if (result != null)
            {
                info.Copy(result);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Replaces this list's contents with new clsConferenceCallInfo copies, so later edits to
        /// items in either list do not reach the other. infos must not be this same list, because
        /// Clear would empty it before the loop reads it.
        /// </summary>
        public virtual void Copy(clsConferenceCallInfos infos)
        {
            this.Clear();

            for (int i = 0; i < infos.Count; i++)
            {
                clsConferenceCallInfo info = new clsConferenceCallInfo(infos[i]);
                this.Add(info);
            }
        }
    }
    #endregion

    #region clsGroup
    public class clsConferenceGroup
    {
        public int ID;
        public string Name = string.Empty;
        public string PIN = string.Empty;
        public CDataStrucMain.ConfGroupStatus Status;
        public clsConferenceUser Initiator = new clsConferenceUser();
        public clsConferenceUsers Members = new clsConferenceUsers();
        public CDataStrucMain.GroupCallMode GroupMode;
        public bool HasMemberConnected = false;
        public bool IsAllowJoin = true;
        

        public clsConferenceGroup()
        {
        }

        public clsConferenceGroup(clsConferenceGroup Clone)
        {
            Copy(Clone);
        }

        /// <summary>
        /// Initiator and Members are filled through their own Copy methods into the objects this
        /// group already holds, rather than by taking Clone's references.
        /// </summary>
        public virtual void Copy(clsConferenceGroup Clone)
        {
            if (Clone == null)
                return;

            this.ID = Clone.ID;
            this.Name = Clone.Name;
            this.PIN = Clone.PIN;
            this.Status = Clone.Status;
            this.Initiator.Copy(Clone.Initiator);
            this.Members.Copy(Clone.Members);
            this.GroupMode = Clone.GroupMode;
            this.HasMemberConnected = Clone.HasMemberConnected;
            this.IsAllowJoin = Clone.IsAllowJoin;
        }

        /// <summary>
        /// Resets everything except ID and assigns new Initiator and Members objects, so code still
        /// holding the old ones keeps seeing their previous contents.
        /// </summary>
        public void Clear()
        {
            this.Name = string.Empty;
            this.PIN = string.Empty;
            this.Status = CDataStrucMain.ConfGroupStatus.NoGroupName;
            this.Initiator = new clsConferenceUser();
            this.Members = new clsConferenceUsers();
            this.GroupMode = CDataStrucMain.GroupCallMode.N_A;
            this.HasMemberConnected = false;
            this.IsAllowJoin = true;
        }

        /// <summary>
        /// Returns false for null or for a user whose selected extension already belongs to a
        /// member. Otherwise it stores the given reference itself, not a copy, so later edits to
        /// User show up in the group.
        /// </summary>
        public bool AddMember(clsConferenceUser User)
        {
            if (User == null)
                return false;

            bool duplicate = false;

            for (int i = 0; i < this.Members.Count; i++)
            {
                // Each member is wrapped in a new clsConferenceUser before its extension is read;
                // the wrapper serves only this comparison.
                clsConferenceUser info = new clsConferenceUser(this.Members[i]);

                if (info.GetSelectedExt(false).Equals(User.GetSelectedExt(false)))
                {
                    duplicate = true;
                    break;
                }
            }

            if (duplicate)
            {
                return false;
            }

            this.Members.Add(User);

            return true;
        }

        /// <summary>
        /// Removes only the first member with the same selected extension and reports whether one
        /// was found.
        /// </summary>
        public bool RemoveMember(clsConferenceUser User)
        {
            if (User == null)
                return false;

            bool removed = false;

            for (int i = 0; i < this.Members.Count; i++)
            {
                clsConferenceUser obj = new clsConferenceUser(this.Members[i]);

                if (obj.GetSelectedExt(false).Equals(User.GetSelectedExt(false)))
                {
                    removed = true;
                    this.Members.RemoveAt(i);
                    break;
                }
            }

            return removed;
        }

        /// <summary>
        /// i must not be negative: only the upper bound is checked here, and a negative index
        /// reaches the List indexer, which throws ArgumentOutOfRangeException. User's data is
        /// copied into the existing member object instead of replacing the reference.
        /// </summary>
        public bool ReplaceMember(int i, clsConferenceUser User)
        {
            if (i >= this.Members.Count)
                return false;

            if (User == null)
                return false;

            this.Members[i].Copy(User);
            return true;
        }

        /// <summary>
        /// User is both key and output: its selected extension picks the member, whose data is then
        /// copied over User.
        /// </summary>
        public bool GetMember(clsConferenceUser User)
        {
            if (User == null)
                return false;

            bool found = false;

            foreach (clsConferenceUser e in this.Members)
            {
                if (User.GetSelectedExt(false).Equals(e.GetSelectedExt(false)))
                {
                    found = true;
                    User.Copy(e);
                    break;
                }
            }

            return found;
        }

        public bool IsMemberExist(clsConferenceUser User)
        {
            if (User == null)
                return false;

            bool found = false;

            foreach (clsConferenceUser e in this.Members)
            {
                if (User.GetSelectedExt(false).Equals(e.GetSelectedExt(false)))
                {
                    found = true;
                    break;
                }
            }

            return found;
        }

        /// <summary>
        /// Only the argument is trimmed; each member's extension is compared exactly as
        /// GetSelectedExt(false) returns it.
        /// </summary>
        public bool IsMemberExist(string SelectedExt)
        {
            bool found = false;

            foreach (clsConferenceUser e in this.Members)
            {
                if (e.GetSelectedExt(false).Equals(SelectedExt.Trim()))
                {
                    found = true;
                    break;
                }
            }

            return found;
        }

        public bool IsMemberExistByCallID(string CallID)
        {
            bool found = false;

            foreach (clsConferenceUser e in this.Members)
            {
                if (e.CallInfo.CallID.Trim().Equals(CallID.Trim()))
                {
                    found = true;
                    break;
                }
            }

            return found;
        }
        
        /// <summary>
        /// Considers only members with an empty CallInfo.CallID, tries the suffix test before the
        /// prefix test, and stops at the first match. Example with SelectedExt "101": a member with
        /// extension "9101" matches by suffix and gets OfficePhone "101"; one with "1015" matches
        /// by prefix and is longer, so ActualExtensionFromMemberList receives its OfficePhone and
        /// the member is left unchanged. The ref value is written only in that longer-prefix case.
        /// </summary>
        public bool IsCurrentConfGroupMemberExistFromConfGroupMemberList(string SelectedExt, ref string ActualExtensionFromMemberList)
        {
            bool found = false;

            foreach (clsConferenceUser e in this.Members)
            {
                if (e.GetSelectedExt(false).EndsWith(SelectedExt.Trim()) && string.IsNullOrEmpty(e.CallInfo.CallID))
                {
                    //for SP analog phone, convert corresponding extension from members dn to selected ext
                    e.OfficePhone = SelectedExt;
                    found = true;
                    break;
                }
                else if (e.GetSelectedExt(false).StartsWith(SelectedExt.Trim()) && string.IsNullOrEmpty(e.CallInfo.CallID))
                {
                    if (e.GetSelectedExt(false).Length > SelectedExt.Length)
                    {
                        //for PA sip-trunked phone, return selected ext as corresponding extension from members dn
                        ActualExtensionFromMemberList = e.OfficePhone;
                    }
                    else
                    {
                        //for PA internal phone,convert corresponding extension from members dn to selected ext
                        e.OfficePhone = SelectedExt;
                    }
                    found = true;
                    break;
                }
            }

            return found;
        }

        /// <summary>
        /// True once seven or more members are in Unmute flow status: six unmuted gives false and
        /// seven gives true. An empty group gives false.
        /// </summary>
        public bool IsReachMaximumUnmute
        {
            get
            {
                if (this.Members.Count == 0)
                    return false;

                int iunmuted = 0;

                foreach (clsConferenceUser e in this.Members)
                {
                    if (e.FlowStatus == CDataStrucMain.ConfFlowStatus.Unmute)
                    {
                        iunmuted += 1;
                    }
                }

                if (iunmuted >= 7)
                {
                    return true;
                }

                return false;
            }
        }
    }
    #endregion

    #region clsConferenceGroups
    /// <summary>
    /// List of groups; every lookup acts on the first match in list order, and nothing prevents two
    /// groups with the same ID.
    /// </summary>
    class clsConferenceGroups : List<clsConferenceGroup>
    {
        private bool FindByGroupID(clsConferenceGroup e, int GroupID)
        {
            if (e.ID == GroupID)
                return true;

            return false;
        }

        /// <summary>
        /// Only the initiator's OfficePhone is trimmed; ExtensionNo is compared as given, so " 200"
        /// does not match "200".
        /// </summary>
        private bool FindByInitiatorExtensionNo(clsConferenceGroup e, string ExtensionNo)
        {
            if (e.Initiator.OfficePhone.Trim().Equals(ExtensionNo))
                return true;

            return false;
        }

        public bool GetGroupByID(int GroupID, clsConferenceGroup info)
        {
            clsConferenceGroup result = Find(e => { return FindByGroupID(e, GroupID); });

            if (result != null)
            {
                info.Copy(result);
                return true;
            }

            return false;
        }

        public bool GetGroupByInitiatorExtensionNo(string ExtensionNo, clsConferenceGroup info)
        {
            clsConferenceGroup result = Find(e => { return FindByInitiatorExtensionNo(e, ExtensionNo); });

            if (result != null)
            {
                info.Copy(result);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies info into the stored group, which keeps its own object; info itself is never
        /// added to the list.
        /// </summary>
        public bool UpdateGroupByID(int GroupID, clsConferenceGroup info)
        {
            int index = FindIndex(e => { return FindByGroupID(e, GroupID); });

            if (index != -1)
            {
                this[index].Copy(info);
                return true;
            }

            return false;
        }

        public bool UpdateGroupStatusByID(int GroupID, CDataStrucMain.ConfGroupStatus Status)
        {
            int index = FindIndex(e => { return FindByGroupID(e, GroupID); });

            if (index != -1)
            {
                this[index].Status = Status;

                // Setting NoGroupName also clears HasMemberConnected, while every other status
                // leaves that flag as it was.
                if (Status == CDataStrucMain.ConfGroupStatus.NoGroupName)
                {
                    this[index].HasMemberConnected = false;
                }

                return true;
            }

            return false;
        }

        public bool UpdateGroupCallConnectedByID(int GroupID, bool IsCallConnected)
        {
            int index = FindIndex(e => { return FindByGroupID(e, GroupID); });

            if (index != -1)
            {
                this[index].HasMemberConnected = IsCallConnected;
                return true;
            }

            return false;
        }
    }
    #endregion
}
