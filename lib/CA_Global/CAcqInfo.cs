using System;
using System.Collections.Generic;

using ClientEngine.DataStructure;

namespace GlobalData
{
    /// <summary>
    /// The phone-system lists downloaded at login, kept by number for quick look-up.
    /// </summary>
    public static class CAcqInfo
    {
        /// <summary>
        /// Extension group members by their extension number (deviceNumber).
        /// </summary>
        public static Dictionary<string, CDataStructGetListMember.ExtensionGroupMember> ExtensionGroupMemberDictionary =
            new Dictionary<string, CDataStructGetListMember.ExtensionGroupMember>();

        /// <summary>
        /// Incoming (ICD) groups by their extension number.
        /// </summary>
        public static Dictionary<string, CDataStructGetListMember.IncomingGroupList> IncomingGroupDictionary =
            new Dictionary<string, CDataStructGetListMember.IncomingGroupList>();

        /// <summary>
        /// For each extension number, the numbers of the incoming groups it belongs to.
        /// </summary>
        public static Dictionary<string, List<string>> IncomingGroupMemberDictionary =
            new Dictionary<string, List<string>>();
    }
}
