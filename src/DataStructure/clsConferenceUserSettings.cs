/*
 * Provides two lookup helpers. clsExtensionGroupMembers keeps ExtensionGroupMember records and
 * finds the one whose device number, prefixed with a PBX code, equals a dialed string.
 * clsUserSettings reads and writes extension settings in the first row of a DataTable assigned
 * through its DataTable property. Until a table with at least one row is assigned, reads return
 * empty strings and writes are dropped.
 */
namespace CA.DataStructure
{
    internal class clsExtensionGroupMembers : System.Collections.Generic.List<ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupMember>
    {
        public clsExtensionGroupMembers(
            System.Collections.Generic.List<ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupMember> infos)
        {
            SetThis(infos);
        }

        /// <summary>
        /// Replaces the contents with the given records, adding the same references rather than
        /// copies; infos must not be null.
        /// </summary>
        public void SetThis(
            System.Collections.Generic.List<ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupMember> infos)
        {
            this.Clear();
            foreach (ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupMember info in infos)
            {
                this.Add(info);
            }
        }

        /// <summary>
        /// Match rule: the trimmed DeviceNo must equal the trimmed PBXCode followed by the member's
        /// deviceNumber. With PBXCode "9" and deviceNumber 201, DeviceNo " 9201 " matches and "201"
        /// does not. The comparison is ordinal and case-sensitive.
        /// </summary>
        private bool FindByDeviceNo(ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupMember info, string DeviceNo, string PBXCode)
        {
            if (DeviceNo.Trim().Equals(PBXCode.Trim() + info.deviceNumber))
                return true;

            return false;
        }

        /// <summary>
        /// Copies six fields of the first matching record into the caller's info object and returns
        /// true; with no match, info is left untouched and the method returns false.
        /// </summary>
        public bool GetInfoByDeviceNo(
            string DeviceNo,
            string PBXCode,
            ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupMember info)
        {
            ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupMember found = this.Find(
                delegate(ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupMember e)
                { return FindByDeviceNo(e, DeviceNo, PBXCode); }
                );
            if (found != null)
            {
                info.deviceNo = found.deviceNo;
                info.deviceNumber = found.deviceNumber;
                info.extGroupNo = found.extGroupNo;
                info.memberName = found.memberName;
                info.numberOfBch = found.numberOfBch;
                info.psNo = found.psNo;
                return true;
            }

            return false;
        }

        public bool IsDeviceNoExist(string DeviceNo, string PBXCode)
        {
            int Index = this.FindIndex(
                delegate(ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupMember e)
                { return FindByDeviceNo(e, DeviceNo, PBXCode); }
                );
            if (Index != -1)
                return true;

            return false;
        }
    }

    public class clsUserSettings
    {
        public struct COL
        {
            public const string EXT = "Ext";
            public const string EXTPIN = "ExtPIN";
            public const string DISANO = "DisaNo";
        }

        /// <summary>
        /// The assigned table and a cached row; the setter leaves m_dr as the table's first row or
        /// null.
        /// </summary>
        private System.Data.DataTable m_dt;
        private System.Data.DataRow m_dr;

        public clsUserSettings() { }

        public System.Data.DataTable DataTable
        {
            get { return m_dt; }
            // An empty or null table clears the row. Reads then return empty strings.
            set
            {
                m_dt = value;
                m_dr = null;
                if (m_dt != null && m_dt.Rows.Count > 0)
                    m_dr = m_dt.Rows[0];
            }
        }

        public string Extension
        {
            get
            {
                if (m_dr == null)
                    return string.Empty;

                // Column values are turned into text with ToString, so a DBNull value comes back
                // as an empty string.
                return m_dr[COL.EXT].ToString();
            }
        }

        public string ExtensionPIN
        {
            get
            {
                if (m_dr == null)
                    return string.Empty;

                return m_dr[COL.EXTPIN].ToString();
            }
            set
            {
                // The write goes into the cached DataRow itself, so the change shows in the
                // assigned table.
                if (m_dr != null)
                    m_dr[COL.EXTPIN] = value;
            }
        }

        public string DISANo
        {
            get
            {
                if (m_dr == null)
                    return string.Empty;

                return m_dr[COL.DISANO].ToString();
            }
            set
            {
                if (m_dr != null)
                    m_dr[COL.DISANO] = value;
            }
        }
    }
}
