/*
 * Holds the member list being built while a conference setting is created or edited, and lets
 * threads query and change it under one lock, m_lockConfSetting. Members are added and removed as
 * whole users or have their selected phone changed by position. IsMemberDiffLocation compares the
 * list's order with another list.
 */
using System;
using System.Linq;

namespace CA.DataAccess
{
    // clsConferenceSettingData:
    // This class is temporary storage for the members and extensions while creating and updating conference settings.
    public class clsConferenceSettingData
    {
        private object m_lockConfSetting = new object();

        private DataStructure.clsConferenceUsers m_ConfSettingMembers = new DataStructure.clsConferenceUsers();

        public bool IsMemberExist(DataStructure.clsConferenceUser User)
        {
            bool IsExist;

            lock (m_lockConfSetting)
            {
                IsExist = m_ConfSettingMembers.IsMemberExist(User);
            }
            return IsExist;
        }

        public bool IsMemberExist(String SelectedExt)
        {
            bool IsExist;

            lock (m_lockConfSetting)
            {
                IsExist = m_ConfSettingMembers.IsMemberExist(SelectedExt);
            }
            return IsExist;
        }

        public Int32 TotalMember()
        {
            Int32 Total;

            lock (m_lockConfSetting)
            {
                Total = m_ConfSettingMembers.Count;
            }
            return Total;
        }

        public void AddMember(DataStructure.clsConferenceUser User)
        {
            lock (m_lockConfSetting)
            {
                // Adds without checking for duplicates or a size limit, unlike the room data's
                // add.
                m_ConfSettingMembers.Add(User);
            }
        }

        public bool IsMemberDiffLocation(DataStructure.clsConferenceUsers Users)
        {
            Int32 i;
            lock (m_lockConfSetting)
            {
                //Assumption that the list is arranged in same order.
                for (i = 0; i < m_ConfSettingMembers.Count; i++)
                {
                    // Compares the two lists position by position using selected extensions and
                    // returns true at the first mismatch, or false if every stored position
                    // matches. Users needs at least as many entries as the stored list, and its
                    // extra entries are ignored. For example, stored 1001,1002 against 1002,1001
                    // gives true.
                    if (!m_ConfSettingMembers[i].GetSelectedExt(false).Equals(Users[i].GetSelectedExt(false)))
                        return true;
                }
            }
            return false;
        }

        public DataStructure.clsConferenceUsers GetMembers()
        {
            DataStructure.clsConferenceUsers Members;
            lock (m_lockConfSetting)
            {
                Members = m_ConfSettingMembers;
            }
            return Members;
        }

        public void ClearMember()
        {
            lock (m_lockConfSetting)
            {
                m_ConfSettingMembers.Clear();
            }
        }

        public bool RemoveMember(DataStructure.clsConferenceUser User)
        {
            lock (m_lockConfSetting)
            {
                return m_ConfSettingMembers.RemoveMember(User);
            }
        }

        public bool UpdateMemberExtension(Int32 MemberIndex, Int32 SelectedPhoneIndex)
        {
            lock (m_lockConfSetting)
            {
                // A MemberIndex equal to or above Count returns false. With 3 members, index 3
                // fails and index 2 changes the third member.
                if (m_ConfSettingMembers.Count <= MemberIndex)
                    return false;

                m_ConfSettingMembers[MemberIndex].SetSelectedExt(SelectedPhoneIndex);
            }
            return true;
        }
    }
}
