/*
 * Keeps the conference member list and identifies members by their selected extension without its
 * label, as returned by GetSelectedExt(false). Lookup, removal and update each act on the first
 * member whose value matches, so two members showing the same number are treated as one.
 */
namespace CA.DataStructure
{
    public class clsConferenceUsers :
        System.Collections.Generic.List<CA.DataStructure.clsConferenceUser>
    {
        private bool FindByOfficePhone(
            CA.DataStructure.clsConferenceUser e, string OfficePhone)
        {
            if (e.OfficePhone.Trim().Equals(OfficePhone.Trim()))
                return true;

            return false;
        }

        /// <summary>
        /// Both sides end up trimmed, because FilterExt trims the value it returns.
        /// </summary>
        private bool FindBySelectedExt(
            clsConferenceUser e, clsConferenceUser User)
        {
            if (e.GetSelectedExt(false).Equals(
                User.GetSelectedExt(false).Trim()))
                return true;

            return false;
        }

        private bool FindBySelectedExt(
            clsConferenceUser e, string SelectedExt)
        {
            if (e.GetSelectedExt(false).Equals(SelectedExt.Trim()))
                return true;

            return false;
        }

        public clsConferenceUsers() { }

        public clsConferenceUsers(clsConferenceUsers Clone)
        {
            Copy(Clone);
        }

        /// <summary>
        /// Rebuilds this list from new user objects, each made through the copy constructor, so
        /// later edits to users in either list do not affect the other.
        /// </summary>
        public virtual void Copy(clsConferenceUsers Users)
        {
            Clear();

            for (int i = 0; i < Users.Count; i++)
            {
                clsConferenceUser temp = new clsConferenceUser(Users[i]);
                Add(temp);
            }
        }

        public bool IsMemberExist(clsConferenceUser User)
        {
            int Index = this.FindIndex(
                delegate(clsConferenceUser e) { return FindBySelectedExt(e, User); }
                );
            if (Index != -1)
                return true;

            return false;
        }

        public bool IsMemberExist(string SelectedExt)
        {
            int Index = this.FindIndex(
                delegate(clsConferenceUser e) { return FindBySelectedExt(e, SelectedExt); }
                );
            if(Index != -1)
                return true;

            return false;
        }

        /// <summary>
        /// Copies the member at Index into the caller's User. A null User or an index outside
        /// 0..Count-1 returns false and copies nothing.
        /// </summary>
        public bool GetMember(int Index, clsConferenceUser User)
        {
            if(User == null)
                return false;

            if(Index < 0 || Index >= Count)
                return false;

            User.Copy(base[Index]);

            return true;
        }

        /// <summary>
        /// Removes only the first member that matches.
        /// </summary>
        public bool RemoveMember(clsConferenceUser User)
        {
            if(User == null)
                return false;

            int Index = this.FindIndex(
                delegate(clsConferenceUser e) { return FindBySelectedExt(e, User); }
                );
            if (Index != -1)
            {
                RemoveAt(Index);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the stored member whose current number equals User's, then moves that member's
        /// selection to Index. Returns true whenever the member is found, even if SetSelectedExt
        /// ignores an out-of-range Index.
        /// </summary>
        public bool UpdateMemberExtension(int Index, clsConferenceUser User)
        {
            if (User == null)
                return false;

            int SelectedIndex = this.FindIndex(
                delegate(clsConferenceUser e) { return FindBySelectedExt(e, User); }
                );
            if (SelectedIndex != -1)
            {
                base[SelectedIndex].SetSelectedExt(Index);

                return true;
            }

            return false;
        }
    }
}
