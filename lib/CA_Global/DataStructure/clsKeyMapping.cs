using System;
using System.Collections.Generic;

namespace GlobalData.DataStructure
{
    /// <summary>
    /// One row of the key mapping tables: an action (KeyName), the key shown to the user
    /// (AssignKey) and the key as System.Windows.Forms.Keys names it (KeyID, e.g. "C, Control").
    /// </summary>
    public class clsKeyMapping
    {
        public int ID { get; set; }
        public string KeyName { get; set; } = string.Empty;
        public string AssignKey { get; set; } = string.Empty;
        public string KeyID { get; set; } = string.Empty;

        /// <summary>
        /// Set when the assignment was edited and still has to be written to the database.
        /// </summary>
        public bool IsChanged { get; set; }
    }

    /// <summary>
    /// A list of key mappings.
    /// </summary>
    public class clsKeyMappings : List<clsKeyMapping>
    {
        /// <summary>
        /// Whether another mapping of the list already has the key assigned to keyMapping. An
        /// empty key never clashes. With bSameTable the mappings come from one table, so the
        /// entry with keyMapping's own ID is not counted.
        /// </summary>
        public bool IsAssignKeyExist(clsKeyMapping keyMapping, bool bSameTable)
        {
            if (string.IsNullOrEmpty(keyMapping.AssignKey) || keyMapping.AssignKey.Trim().Length == 0)
            {
                return false;
            }

            foreach (clsKeyMapping other in this)
            {
                if (bSameTable && (other == keyMapping || other.ID == keyMapping.ID))
                {
                    continue;
                }
                if (other.AssignKey != null && other.AssignKey.Trim() == keyMapping.AssignKey.Trim())
                {
                    return true;
                }
            }
            return false;
        }
    }
}
