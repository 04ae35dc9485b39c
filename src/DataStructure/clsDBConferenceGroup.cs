/*
 * Keeps an in-memory list of conference groups in step with database calls made through
 * CA.DataBase.CWrapManager. LoadFromDB replaces the list with whatever the wrapper puts into a
 * fresh list. AddGroup, UpdateGroup and RemoveGroup check the list first and call the wrapper only
 * when that check passes, changing the list along with it. Groups are found by ID or by exact,
 * case-sensitive name, and the getters copy the found group into an object the caller supplies.
 */
namespace CA.DataStructure
{
    public class clsDBConferenceGroup : clsConferenceGroup
    {
        public struct COL
        {
            public const string PID = "ID";
            public const string GID = "GroupID";
            public const string NAME = "GroupName";
            public const string PIN = "PIN";
            public const string EXTNO = "ExtNo";
            public const string ALLOWJOIN = "AllowJoin";
        }

        public clsDBConferenceGroup() { }

        public clsDBConferenceGroup(clsDBConferenceGroup Clone)
        {
            Copy(Clone);
        }

        /// <summary>
        /// Adds no fields of its own, so copying is left entirely to clsConferenceGroup.Copy; null
        /// is ignored.
        /// </summary>
        public virtual void Copy(clsDBConferenceGroup Clone)
        {
            if (Clone == null)
                return;

            base.Copy(Clone);
        }
    }

    public class clsDBConferenceGroups :
        System.Collections.Generic.List<CA.DataStructure.clsDBConferenceGroup>
    {
        public clsDBConferenceGroups() { }

        private bool FindByGroupID(
            CA.DataStructure.clsDBConferenceGroup e, int GroupID)
        {
            if (e.ID == GroupID)
                return true;

            return false;
        }

        private bool FindByGroupName(
            CA.DataStructure.clsDBConferenceGroup e, string GroupName)
        {
            if (e.Name.Equals(GroupName))
                return true;

            return false;
        }

        /// <summary>
        /// Clears the list before loading, so if the wrapper call throws, the list is left empty
        /// rather than stale.
        /// </summary>
        public void LoadFromDB()
        {
            ClearAllGroups();

            System.Collections.Generic.List<clsDBConferenceGroup> infos = new
                System.Collections.Generic.List<clsDBConferenceGroup>();

            CA.DataBase.CWrapManager.GetAllConferenceGroup(infos);

            foreach (clsDBConferenceGroup info in infos)
            {
                PopulateGroup(info);
            }
        }

        private void PopulateGroup(clsDBConferenceGroup info)
        {
            this.Add(info);
        }

        private void ClearAllGroups()
        {
            this.Clear();
        }

        /// <summary>
        /// Rejects a name already in the list. The wrapper call runs before the list insert, so if
        /// it throws the list is unchanged; on success the caller's object itself is stored, not a
        /// copy.
        /// </summary>
        public bool AddGroup(clsDBConferenceGroup info)
        {
            int Index = this.FindIndex(
                delegate(clsDBConferenceGroup e) { return FindByGroupName(e, info.Name); }
                );
            if (Index != -1)
                return false;

            CA.DataBase.CWrapManager.AddConferenceGroup(info);
            PopulateGroup(info);

            return true;
        }

        /// <summary>
        /// Looks the group up by info.ID. The stored group is overwritten from info before the
        /// wrapper update, so the list has already changed even if that call then fails.
        /// </summary>
        public bool UpdateGroup(clsDBConferenceGroup info)
        {
            int Index = this.FindIndex(
                delegate(clsDBConferenceGroup e) { return FindByGroupID(e, info.ID); }
                );
            if (Index != -1)
            {
                this[Index].Copy(info);
                CA.DataBase.CWrapManager.UpdateConferenceGroup(info);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Deletes through the wrapper by ID, then removes the local entry; an unknown GroupID
        /// returns false without calling the wrapper.
        /// </summary>
        public bool RemoveGroup(int GroupID)
        {
            int Index = this.FindIndex(
                delegate(clsDBConferenceGroup e) { return FindByGroupID(e, GroupID); }
                );
            if (Index != -1)
            {
                clsDBConferenceGroup info = new clsDBConferenceGroup(this[Index]);
                CA.DataBase.CWrapManager.DeleteConferenceGroup(info.ID);
                this.RemoveAt(Index);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Passes the request straight to the wrapper without touching the list.
        /// </summary>
        public bool GetGroupMember(clsDBConferenceGroup info)
        {
            return CA.DataBase.CWrapManager.GetConferenceGroupMember(info);
        }

        public bool IsGroupNameExist(string GroupName)
        {
            int Index = this.FindIndex(
                delegate(clsDBConferenceGroup e) { return FindByGroupName(e, GroupName); }
                );
            if (Index != -1)
                return true;

            return false;
        }

        /// <summary>
        /// Copies the first group with that ID into info; info must not be null when a match
        /// exists.
        /// </summary>
        public bool GetGroup(int GroupID, clsDBConferenceGroup info)
        {
            clsDBConferenceGroup found = Find(
                delegate(clsDBConferenceGroup e) { return FindByGroupID(e, GroupID); }
                );
            if (found != null)
            {
                info.Copy(found);
                return true;
            }

            return false;
        }

        public bool GetGroup(string GroupName, clsDBConferenceGroup info)
        {
            clsDBConferenceGroup found = Find(
                delegate(clsDBConferenceGroup e) { return FindByGroupName(e, GroupName); }
                );
            if (found != null)
            {
                info.Copy(found);
                return true;
            }

            return false;
        }

        public int TotalGroups()
        {
            return this.Count;
        }
    }
}
