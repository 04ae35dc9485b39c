/*
 * Carries join traffic for a conference: a request names the target group number and the
 * requesting clsConferenceUser, and a response pairs an accept flag with the user it answers. Both
 * args types take all their values in the constructor and expose them read-only.
 */
namespace CA.DataStructure
{
    public delegate void JoinRequestEventHandler(object sender, JoinRequestEventArgs e);

    public class JoinRequestEventArgs : System.EventArgs
    {
        private int m_GroupNo;
        private clsConferenceUser m_User;

        public JoinRequestEventArgs(
            int GroupNo,
            clsConferenceUser User)
        {
            m_GroupNo = GroupNo;
            m_User = User;
        }

        public int GroupNo
        {
            get { return m_GroupNo; }
        }

        public clsConferenceUser User
        {
            get { return m_User; }
        }
    }

    public delegate void JoinResponseEventHandler(object sender, JoinResponseEventArgs e);

    public class JoinResponseEventArgs : System.EventArgs
    {
        private bool m_IsAccepted;
        /// <summary>
        /// The user reference is stored as given, and the response carries no group number.
        /// </summary>
        private clsConferenceUser m_User;

        public JoinResponseEventArgs(
            bool IsAccepted,
            clsConferenceUser User)
        {
            m_IsAccepted = IsAccepted;
            m_User = User;
        }

        public bool IsAccepted
        {
            get { return m_IsAccepted; }
        }

        public clsConferenceUser User
        {
            get { return m_User; }
        }
    }
}
