using System;
using System.Data;
using System.Text.RegularExpressions;

using CA.Main;
using GlobalData;

namespace CA.CallControl
{
    /// <summary>
    /// Dial modification: turns a number copied from another application, a contact or the
    /// history into the digits to dial. The rules are the dial modification options
    /// (DM_Remove_Zero, DM_Min_Digit, DM_Others) and the rows of the dial modification table
    /// (LeadNo_Remove, No_Added); in server mode the CA server gives the minimum length.
    /// </summary>
    public class CDialModifier
    {
        /// <summary>
        /// Feature numbers of the phone system's feature list that callers look up by name.
        /// </summary>
        public enum Feature
        {
            C_DIAL_DOORPHONE_NO = 31,
            siteMobility = 55,
            CONFERENCE = 74
        }

        private static CDialModifier m_Instance = null;

        private CDialModifier()
        {
        }

        public static CDialModifier GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new CDialModifier();
            }
            return m_Instance;
        }

        public string GetFeatureNum(int iFeatureNo)
        {
            return CGlobalDialModifier.GetInstance().GetFeatureNum(iFeatureNo);
        }

        public string GetPBXAccessCode(int iAscId)
        {
            return CGlobalDialModifier.GetInstance().GetPBXAccessCode(iAscId);
        }

        public string ModifyPhoneNumber(string strNumber, string strAccessCode, bool bAddNetworkPrefix)
        {
            return ModifyPhoneNumber(strNumber, strAccessCode, bAddNetworkPrefix, CData.iOwnServerAscId);
        }

        public string ModifyPhoneNumber(string strNumber, string strAccessCode, bool bAddNetworkPrefix, int iPbxId)
        {
            bool bOutside = false;
            return ModifyPhoneNumber(strNumber, strAccessCode, bAddNetworkPrefix, iPbxId, ref bOutside);
        }

        /// <summary>
        /// Returns the number to dial, or an empty string when nothing dialable is left. "(0)" is
        /// removed when DM_Remove_Zero is set, and every character but the digits, '#', '*', 'P'
        /// and a leading '+' is dropped. A number of at least the minimum length is a public
        /// number (bOutside): the first table row whose leading digits it starts with replaces
        /// them with its added number, DM_Others is put in front when no row matches, and then
        /// the access code. Any other number gets the access code of the PBX iPbxId when
        /// bAddNetworkPrefix is set. For example, with the rows "+44" to "0" and "+" to "00",
        /// "+44 (0)20 7946 0000" gives "02079460000".
        /// </summary>
        public string ModifyPhoneNumber(string strNumber, string strAccessCode, bool bAddNetworkPrefix, int iPbxId, ref bool bOutside)
        {
            bOutside = false;
            if (string.IsNullOrEmpty(strNumber))
            {
                return string.Empty;
            }

            string strResult = strNumber.Trim();
            if (CData.strRemoveZero)
            {
                strResult = strResult.Replace("(0)", string.Empty);
            }

            bool bPlus = strResult.StartsWith("+");
            strResult = Regex.Replace(strResult, "[^0-9#*P]", string.Empty);
            if (strResult.Length == 0)
            {
                return string.Empty;
            }

            bOutside = strResult.Length >= CGlobalDialModifier.GetInstance().DMMinLength();
            if (bPlus)
            {
                strResult = "+" + strResult;
            }

            if (bOutside)
            {
                strResult = ApplyDialModification(strResult);
                if (!string.IsNullOrEmpty(strAccessCode))
                {
                    strResult = strAccessCode + strResult;
                }
            }
            else if (bAddNetworkPrefix)
            {
                strResult = GetPBXAccessCode(iPbxId) + strResult;
            }

            // A '+' that no row replaced cannot be dialled.
            return strResult.Replace("+", string.Empty);
        }

        /// <summary>
        /// Replaces the leading digits of the first matching row by its added number, or puts
        /// DM_Others in front when no row matches.
        /// </summary>
        private string ApplyDialModification(string strNumber)
        {
            DataTable dtblRules = CData.dtblDialModification;
            if (dtblRules != null)
            {
                foreach (DataRow drRule in dtblRules.Rows)
                {
                    if (drRule.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }

                    string strLeadNo = drRule[CEnum.DB_COL.DM_LEADNO_REMOVE].ToString().Trim();
                    if (strLeadNo.Length > 0 && strNumber.StartsWith(strLeadNo, StringComparison.Ordinal))
                    {
                        return drRule[CEnum.DB_COL.DM_NO_ADDED].ToString().Trim() + strNumber.Substring(strLeadNo.Length);
                    }
                }
            }

            return CData.strDMOther.Trim() + strNumber;
        }
    }
}
