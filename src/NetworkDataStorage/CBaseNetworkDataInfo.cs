/*
 * Holds, for the whole process, the data fetched from each network server, keyed first by assocId
 * and then by API call type. Every read and write of the nested dictionaries happens under a lock
 * on the outer dictionary. Add overwrites, Get returns null when nothing is stored, Clear drops
 * one server and ClearAll drops all of them.
 */
using System;
using System.Collections.Generic;


namespace CA.NetworkDataStorage
{
    class CBaseNetworkDataInfo
    {
        /// <summary>
        /// Outer key is the assocId, inner key is the API call type, and the value is that call's
        /// reply data, stored as object.
        /// </summary>
        protected Dictionary<int, Dictionary<CstaAPICallType, Object>> NetworkPBXList = new Dictionary<int, Dictionary<CstaAPICallType, Object>>();

        /// <summary>
        /// Created on the first read of m_Singleton.
        /// </summary>
        static CBaseNetworkDataInfo m_this = null;
        /// <summary>
        /// Singleton pattern for CBaseNetworkDataInfo.
        /// </summary>
        public static CBaseNetworkDataInfo m_Singleton
        {
            get
            {
                if (m_this == null)
                    m_this = new CBaseNetworkDataInfo();

                return m_this;
            }
        }

        public void Add(int assocId, Object oValue,CstaAPICallType currAPI)
        {
            lock(NetworkPBXList)
            {
                // A server's inner dictionary is created by its first Add.
                if (!NetworkPBXList.ContainsKey(assocId))
                    NetworkPBXList[assocId] = new Dictionary<CstaAPICallType, Object>();

                // A second Add for the same server and call type replaces the first value.
                NetworkPBXList[assocId][currAPI] = oValue;
            }
            LoggerIF.CDebugLog.writeInfo(String.Format("[CBaseNetworkDataInfo] -Add {0} information into the Dictionary for Network Server with AssocId: {1}", currAPI.ToString(), assocId.ToString()));

        }

        public Object Get(int assocId,CstaAPICallType currAPI)
        {
            Object oValue=null;
            lock(NetworkPBXList)
            {
            // Returns null when either the server or the call type is missing, so callers must
            // check before casting.
            if(NetworkPBXList.ContainsKey(assocId) && NetworkPBXList[assocId].ContainsKey(currAPI))
                oValue = NetworkPBXList[assocId][currAPI];
            }
            return oValue;
        }

        public void Clear(int assocId)
        {
            lock(NetworkPBXList)
            {
                // Clearing a server that has no data only logs.
                if (NetworkPBXList.ContainsKey(assocId))
                    NetworkPBXList.Remove(assocId);
            }
            LoggerIF.CDebugLog.writeInfo(String.Format("[CBaseNetworkDataInfo] -Clear the Network Server with AssocId : {0} data in the Dictionary",assocId.ToString()));
        }

        public void ClearAll()
        {
            lock(NetworkPBXList) {
                NetworkPBXList.Clear();
            }
            LoggerIF.CDebugLog.writeInfo(String.Format("[CBaseNetworkDataInfo] -Clear the all Network Server data in the Dictionary"));
        }

        /// <summary>
        /// Returns a new list of the assocIds, so callers can iterate it without holding the lock;
        /// with no data it is empty.
        /// </summary>
        public List<int> Keys
        {
            get {
                List<int> list = new List<int>();
                if(NetworkPBXList != null && NetworkPBXList.Count > 0)
                {
                    lock (NetworkPBXList)
                    {
                        list.AddRange(NetworkPBXList.Keys);
                    }
                }
                return list;
            }
        }
    }
}
