using System;
using System.Data;

using GlobalData.DataStructure;

namespace GlobalData.DataAccess
{
    /// <summary>
    /// The key mappings the program loaded from its database: the first table (v1) and the
    /// rows of the second table (v2) that belong to m_Version.
    /// </summary>
    public class clsKeyMappingData
    {
        /// <summary>
        /// Version of the v2 key mapping set; cadb_keymapping_v2info lists its rows.
        /// </summary>
        public static readonly int m_Version = 1;

        private clsKeyMappings m_KeyMappingV1 = new clsKeyMappings();
        private clsKeyMappings m_KeyMappingV2 = new clsKeyMappings();

        /// <summary>
        /// Replaces the v1 (bHasVersion false) or v2 mappings with the rows of tbl (columns ID,
        /// Keyname, AssignedKey, KeyID). A null table leaves the list empty.
        /// </summary>
        public void PopulateTable(bool bHasVersion, DataTable tbl)
        {
            clsKeyMappings keyMappings = bHasVersion ? m_KeyMappingV2 : m_KeyMappingV1;
            keyMappings.Clear();
            if (tbl == null)
            {
                return;
            }

            foreach (DataRow row in tbl.Rows)
            {
                clsKeyMapping keyMapping = new clsKeyMapping();
                keyMapping.ID = Convert.ToInt32(row["ID"]);
                keyMapping.KeyName = row["Keyname"].ToString();
                keyMapping.AssignKey = row["AssignedKey"].ToString();
                keyMapping.KeyID = row["KeyID"].ToString();
                keyMappings.Add(keyMapping);
            }
        }

        public clsKeyMappings GetKeyMappingV1()
        {
            return m_KeyMappingV1;
        }

        public clsKeyMappings GetKeyMappingV2()
        {
            return m_KeyMappingV2;
        }

        /// <summary>
        /// Whether any action has a key assigned.
        /// </summary>
        public bool IsKeyMappingExist()
        {
            return Find(m => m.KeyID.Trim().Length > 0) != null;
        }

        /// <summary>
        /// Copies into keyMapping the mapping whose key is strKeyID (Keys.ToString(), e.g.
        /// "C, Control"); false when no action has that key.
        /// </summary>
        public bool GetKeyMappingByKeyID(string strKeyID, clsKeyMapping keyMapping)
        {
            if (string.IsNullOrEmpty(strKeyID))
            {
                return false;
            }
            return CopyTo(Find(m => m.KeyID.Trim() == strKeyID.Trim()), keyMapping);
        }

        /// <summary>
        /// Copies into keyMapping the mapping of the action strKeyName; false when there is none.
        /// </summary>
        public bool GetKeyMappingByKeyName(string strKeyName, clsKeyMapping keyMapping)
        {
            if (string.IsNullOrEmpty(strKeyName))
            {
                return false;
            }
            return CopyTo(Find(m => m.KeyName.Trim() == strKeyName.Trim()), keyMapping);
        }

        /// <summary>
        /// Marks every mapping as written to the database.
        /// </summary>
        public void ResetKeyMapping()
        {
            m_KeyMappingV1.ForEach(m => m.IsChanged = false);
            m_KeyMappingV2.ForEach(m => m.IsChanged = false);
        }

        /// <summary>
        /// The first match in v1, then in v2.
        /// </summary>
        private clsKeyMapping Find(Predicate<clsKeyMapping> match)
        {
            return m_KeyMappingV1.Find(match) ?? m_KeyMappingV2.Find(match);
        }

        private static bool CopyTo(clsKeyMapping found, clsKeyMapping keyMapping)
        {
            if (found == null)
            {
                return false;
            }
            keyMapping.ID = found.ID;
            keyMapping.KeyName = found.KeyName;
            keyMapping.AssignKey = found.AssignKey;
            keyMapping.KeyID = found.KeyID;
            keyMapping.IsChanged = found.IsChanged;
            return true;
        }
    }
}
