/*
 * Represents one conference join exchange between two endpoints. It holds the requestor role, the
 * addresses and extensions, the group and the result fields. EncodeMessage turns the join request
 * or response fields into a pipe-separated string, and assigning a received string to it parses
 * the string back into the same fields. StartTimer arms a one-shot timer that raises OnTimeout if
 * StopTimer is not called first. Copy moves every public field and the RequestInfo contents from
 * another token, but not the timer or the event subscribers.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using CA.DataStructure;

namespace CA.Conference
{
    public class clsConferenceCommToken
    {
        /// <summary>
        /// The timer raises this event from its Elapsed handler, so with no SynchronizingObject set
        /// it runs on a thread-pool thread, and handlers must not assume a UI thread.
        /// </summary>
        public event EventHandler<EventArgs> OnTimeout;

        /// <summary>
        /// The numeric values of this enum, ResultType and ReasonTypeEnum are written to the
        /// message as integers, so changing them changes the wire format both ends parse.
        /// </summary>
        public enum CommunicationType
        {
            Unknown = 0,
            JoinRequest = 1,
            JoinResponse = 2,
        }

        public enum ResultType
        {
            OK = 0,
            NG = 1,
            Length = 2,
        }

        public enum RequestorType
        {
            Unknown = 0,
            Initiator = 1,
            Member = 2,
        }

        public enum ReasonTypeEnum
        {
            NoReason = 0,
            SameRequest = 1, //Deny
            MaximumConnectionReach = 2, //Deny
            InvalidMessageType = 3,
            UserLogout = 4, //Time out list
            TimeOut = 5, //Time out list
            JoinByPT = 6,
            NotAllowJoin = 7, // Deny
            InconsistentTiming = 8,
        }

        public RequestorType Requestor = RequestorType.Unknown;
        public string OwnExtension = String.Empty;
        public string TokenExtension = String.Empty;
        public string ClientIP = String.Empty;
        public int ClientPort = 0;
        public string TokenIP = String.Empty;
        public int TokenPort = 0;
        public CommunicationType MessageType = CommunicationType.Unknown;
        /// <summary>
        /// Result starts as NG, so a token that is never set or decoded reports failure.
        /// </summary>
        public ResultType Result = ResultType.NG;
        public ResultType ResponseType = ResultType.NG;
        public ReasonTypeEnum ReasonType = ReasonTypeEnum.NoReason;
        public int GroupID = 0;
        public string GroupName = string.Empty;
        public string MakeCallString = string.Empty;
        public bool IsReplied = false;

        private System.Timers.Timer m_RequestJoinTimeoutTimer = null;
        private int m_TimeoutInterval = 60000;
        public JoinInviteInfo RequestInfo = new JoinInviteInfo();

        public clsConferenceCommToken()
        {

        }

        public clsConferenceCommToken(clsConferenceCommToken Clone)
        {
            Copy(Clone);
        }

        /// <summary>
        /// A null source leaves this token unchanged. RequestInfo is filled through its own Copy,
        /// so this token keeps its own RequestInfo instance instead of sharing the source's.
        /// </summary>
        public void Copy(clsConferenceCommToken Clone)
        {
            if (Clone == null) { return; }

            this.Requestor = Clone.Requestor;
            this.OwnExtension = Clone.OwnExtension;
            this.TokenExtension = Clone.TokenExtension;
            this.ClientIP = Clone.ClientIP;
            this.ClientPort = Clone.ClientPort;
            this.TokenIP = Clone.TokenIP;
            this.TokenPort = Clone.TokenPort;
            this.MessageType = Clone.MessageType;
            this.Result = Clone.Result;
            this.ResponseType = Clone.ResponseType;
            this.ReasonType = Clone.ReasonType;
            this.GroupID = Clone.GroupID;
            this.GroupName = Clone.GroupName;
            this.MakeCallString = Clone.MakeCallString;
            this.IsReplied = Clone.IsReplied;
            RequestInfo.Copy(Clone.RequestInfo);
        }

        private void TriggerOnTimeout()
        {
            if (OnTimeout != null)
            {
                OnTimeout(this, new EventArgs());
            }
        }

        /// <summary>
        /// AutoReset is false, so the timer has already stopped when this runs. The timer is only
        /// disposed and cleared by StopTimer.
        /// </summary>
        private void RequestJoinTimeoutTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (m_RequestJoinTimeoutTimer != null)
            {
                m_RequestJoinTimeoutTimer.Stop();
            }

            TriggerOnTimeout();
        }

        /// <summary>
        /// The getter builds the message. For example, a JoinRequest with Result NG and ReasonType
        /// SameRequest encodes as "1|1|1". A JoinResponse with Result OK, MakeCallString "abc",
        /// OwnExtension "200", GroupID 5 and GroupName "G" encodes as "2|0|abc|200|5|G". An Unknown
        /// type encodes as just "0".
        /// </summary>
        public string EncodeMessage
        {
            get
            {
                string strMessage = string.Empty;

                //(CommunicationType) | (JoinRequest) (ResultType) (ReasonType optional if result is not OK)
                //                    | (JoinResponse) (ResultType) (MakeCallString / ReasonType optional, depanding on ResultType)
                //                    
                //CommunicationType : (int)
                strMessage = ((int)MessageType).ToString();
                switch (MessageType)
                {
                    case CommunicationType.JoinRequest:
                        //ResultType : (int) / ReasonType : (int)
                        strMessage = strMessage + "|" + ((int)Result).ToString();
                        if (Result != ResultType.OK)
                        {
                            strMessage = strMessage + "|" + ((int)ReasonType).ToString();
                        }
                        break;
                    case CommunicationType.JoinResponse:
                        //ResultType : (int) / MakeCallString : (string) / ReasonType : (int)
                        strMessage = strMessage + "|" + ((int)Result).ToString();
                        if (Result == ResultType.OK)
                        {
                            // Each string is trimmed but not escaped, so the decoder finds these
                            // five fields by position only as long as none of them contains a '|'.
                            strMessage = strMessage + "|" + MakeCallString.Trim() + "|" + OwnExtension.Trim() + "|" + GroupID.ToString() +"|" + GroupName.Trim();
                        }
                        else
                        {
                            strMessage = strMessage + "|" + ((int)ReasonType).ToString();
                        }
                        break;
                }

                return strMessage.Trim();
            }
            set
            {
                //(CommunicationType) | (JoinRequest) (ResultType) (ReasonType optional if result is not OK)
                //                    | (JoinResponse) (ResultType) (MakeCallString / ReasonType optional, depanding on ResultType)
                //
                //CommunicationType : (int)

                string strMessage = value;
                List<string> MessageList = new List<string>();
                string[] encodeList = strMessage.Split('|');

                foreach (string strEncode in encodeList)
                {
                    MessageList.Add(strEncode.Trim());
                }

                if (MessageList.Count == 0)
                {
                    this.MessageType = CommunicationType.Unknown;
                    this.Result = ResultType.NG;
                    return;
                }

                try
                {
                    // A non-numeric field makes Convert.ToInt32 throw, and too few fields make the
                    // list index throw; both are caught below. The enum cast does not check the
                    // range, so "7" gives an undefined CommunicationType that neither case
                    // matches, and only MessageType changes.
                    MessageType = (CommunicationType)(Convert.ToInt32(MessageList[0].Trim()));

                    switch (MessageType)
                    {
                        case CommunicationType.JoinRequest:
                        //ResultType : (int) / ReasonType : (int)
                            Result = (ResultType)(Convert.ToInt32(MessageList[1].Trim()));
                            // Fields that the message does not carry keep their previous values;
                            // for example, decoding "1|0" leaves ReasonType as it was.
                            if (Result != ResultType.OK)
                            {
                                ReasonType = (ReasonTypeEnum)(Convert.ToInt32(MessageList[2].Trim()));
                            }
                            break;
                        case CommunicationType.JoinResponse:
                        //ResultType : (int) / MakeCallString : (string) / ReasonType : (int)
                            Result = (ResultType)(Convert.ToInt32(MessageList[1].Trim()));
                            // An OK response needs six fields: type, result, MakeCallString,
                            // OwnExtension, GroupID and GroupName.
                            if (Result == ResultType.OK)
                            {
                                MakeCallString = MessageList[2].Trim();
                                OwnExtension = MessageList[3].Trim();
                                GroupID = Convert.ToInt32(MessageList[4].Trim());
                                GroupName = MessageList[5].Trim();
                            }
                            else
                            {
                                ReasonType = (ReasonTypeEnum)(Convert.ToInt32(MessageList[2].Trim()));
                            }
                            break;
                    }

                }
                catch (Exception)
                {
                    this.MessageType = CommunicationType.Unknown;
                    this.Result = ResultType.NG;
                }
            }
        }

        /// <summary>
        /// The interval is 60000 ms, or 65000 ms when the requestor is a Member. Because AutoReset
        /// is false, the timer fires Elapsed at most once; calling StopTimer before then cancels it
        /// and releases it.
        /// </summary>
        public void StartTimer()
        {
            m_TimeoutInterval = 60000; //60 seconds
            // Requestor must be set before this call, because the interval is chosen here and not
            // when Requestor changes.
            if (Requestor == RequestorType.Member)
            {
                m_TimeoutInterval = 65000; //65 seconds
            }

            m_RequestJoinTimeoutTimer = new Timer();
            m_RequestJoinTimeoutTimer.Elapsed += new ElapsedEventHandler(RequestJoinTimeoutTimer_Elapsed);
            m_RequestJoinTimeoutTimer.Interval = m_TimeoutInterval;
            m_RequestJoinTimeoutTimer.AutoReset = false;
            m_RequestJoinTimeoutTimer.Start();
        }

        /// <summary>
        /// The null check makes repeated calls harmless, and clearing the field lets the Elapsed
        /// handler skip its Stop once the timer is gone.
        /// </summary>
        public void StopTimer()
        {
            if (m_RequestJoinTimeoutTimer != null)
            {
                m_RequestJoinTimeoutTimer.Stop();
                m_RequestJoinTimeoutTimer.Dispose();
                m_RequestJoinTimeoutTimer = null;
            }
        }

        /// <summary>
        /// Returns false only when RequestInfo.GroupNo is zero and true otherwise; it reads no
        /// other field and builds no message.
        /// </summary>
        public bool GenerateEncodeMessage()
        {
            if (RequestInfo.GroupNo == 0) { return false; }

            return true;
        }
    }
}
