/*
 * Holds the replies to incoming-call group requests. Each reply derives from
 * CDataStrucMain.CommonReturn, so it carries reqId, reqResult, FailureType and ascId. Most of them
 * add nothing beyond that result. GetAgentLoginStatus adds a typed list, and
 * GetCAEnabledICDGroupList adds an untyped ArrayList.
 */
using System.Collections.Generic;

namespace ClientEngine.DataStructure
{
    /// <summary>
    /// Replies about incoming-call (ICD) groups and their agents.
    /// </summary>
    public class CDataStrucICDGroup
    {
        public class AgentLoginStatus
        {
            public string icdGroupDialNumber;
            /// <summary>
            /// A bool has only two states, so unlike the CDataStrucMain.AgentLoginStatus enum, with
            /// its Unknown and NA values, it cannot mark an unknown state or an extension that is
            /// not an agent.
            /// </summary>
            public bool loggedInState;
        }

        public class CancelWrapUp : CDataStrucMain.CommonReturn
        {
        }

        public class GetAgentLoginStatus : CDataStrucMain.CommonReturn
        {
            /// <summary>
            /// The full name is needed because CDataStrucMain also declares an AgentLoginStatus,
            /// which is an enum rather than this class.
            /// </summary>
            public List<CDataStrucICDGroup.AgentLoginStatus> listAgentLoginStatus;
        }

        public class GetCAEnabledICDGroupList : CDataStrucMain.CommonReturn
        {
            /// <summary>
            /// An ArrayList holds its items as object, and nothing here states their type. A reader
            /// must cast each item and must handle a null list.
            /// </summary>
            public System.Collections.ArrayList enableICDGroupList;
        }

        public class ICDGroupLogin : CDataStrucMain.CommonReturn
        {
        }

        public class ICDGroupLogout : CDataStrucMain.CommonReturn
        {
        }

        public class ResetReportICDGroup : CDataStrucMain.CommonReturn
        {
        }

        public class SetWrapUp : CDataStrucMain.CommonReturn
        {
        }

        public class StartMonitorICDGroup : CDataStrucMain.CommonReturn
        {
        }

        public class StopMonitorICDGroup : CDataStrucMain.CommonReturn
        {
        }
    }
}
