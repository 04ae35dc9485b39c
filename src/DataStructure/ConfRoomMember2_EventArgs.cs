/*
 * Carries invite traffic and conference-cancel acknowledgements. An invite request names a group
 * number and a user; a response adds an accept flag and a clsConferenceCommToken; a cancel
 * acknowledgement reports only the requestor type it concerns. Each type stores its constructor
 * arguments in private fields, keeping references rather than copies, and exposes them read-only.
 */
namespace CA.DataStructure
{
    public class InviteRequestEventArgs : System.EventArgs
    {
        private int m_GroupNo;
        private clsConferenceUser m_User;

        public InviteRequestEventArgs(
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

    public class InviteResponseEventArgs : System.EventArgs
    {
        private bool m_IsAccepted;
        private clsConferenceUser m_User;
        /// <summary>
        /// Unlike JoinResponseEventArgs, the invite response also carries the communication token,
        /// kept as the same reference the sender passed.
        /// </summary>
        private CA.Conference.clsConferenceCommToken m_Token;

        public InviteResponseEventArgs(
            bool IsAccepted,
            clsConferenceUser User,
            CA.Conference.clsConferenceCommToken Token)
        {
            m_IsAccepted = IsAccepted;
            m_User = User;
            m_Token = Token;
        }

        public bool IsAccepted
        {
            get { return m_IsAccepted; }
        }

        public clsConferenceUser User
        {
            get { return m_User; }
        }

        public CA.Conference.clsConferenceCommToken Token
        {
            get { return m_Token; }
        }
    }

    public delegate void CancelConfAckEventHandler(object sender, CancelConfAckEventArgs e);

    public class CancelConfAckEventArgs : System.EventArgs
    {
        /// <summary>
        /// Requestor is an enum value nested in clsConferenceCommToken, so it is held by value.
        /// </summary>
        private CA.Conference.clsConferenceCommToken.RequestorType m_Requestor;

        public CancelConfAckEventArgs(
            CA.Conference.clsConferenceCommToken.RequestorType Requestor)
        {
            m_Requestor = Requestor;
        }

        public CA.Conference.clsConferenceCommToken.RequestorType Requestor
        {
            get { return m_Requestor; }
        }
    }
}
