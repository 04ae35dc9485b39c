using System;
using System.Collections.Generic;

using ClientEngine.DataStructure;

namespace GlobalData
{
    /// <summary>
    /// The parts of dial modification that need only the shared data in CData: the feature
    /// numbers of the phone system, the access codes of the other PBXs in the network and the
    /// minimum length of an outside number.
    /// </summary>
    public class CGlobalDialModifier
    {
        private static CGlobalDialModifier m_Instance = null;

        private CGlobalDialModifier()
        {
        }

        public static CGlobalDialModifier GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new CGlobalDialModifier();
            }
            return m_Instance;
        }

        /// <summary>
        /// The digits of a feature of the phone system's feature list, e.g. "*3" for the system
        /// speed dial (6), or an empty string when the list does not hold the feature. The first
        /// entry with that feature number counts.
        /// </summary>
        public string GetFeatureNum(int iFeatureNo)
        {
            if (CData.lstFeatureList != null)
            {
                foreach (CDataStructGetListMember.FeatureList feature in CData.lstFeatureList)
                {
                    if (feature.featureNo.Equals(iFeatureNo))
                    {
                        return feature.featureDigits ?? string.Empty;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The access code dialled in front of a number of another PBX in the network, taken
        /// from that CA server's feature number when it has one. The own PBX and unknown ids give
        /// an empty string.
        /// </summary>
        public string GetPBXAccessCode(int iAscId)
        {
            if (CData.g_lstOtherCAServersInfoList == null || CData.iOwnServerAscId == iAscId)
            {
                return string.Empty;
            }

            CDataStrucServerInfor.OtherCAServersInfo server = CData.g_lstOtherCAServersInfoList.Find(sev => sev.AscId == iAscId);
            if (server != null && server.bCAServerFeatureNo)
            {
                return server.CAServerFeatureNo;
            }
            return string.Empty;
        }

        /// <summary>
        /// A dialled number at least this long is an outside number. In server mode the CA
        /// server's dial modification sets it; otherwise the DM_Min_Digit option.
        /// </summary>
        public int DMMinLength()
        {
            if (CData.boIsServerMode && CData.LstServerDialModification != null)
            {
                return CData.LstServerDialModification.minimumDigits;
            }
            return CData.iDMMinLength;
        }
    }
}
