using System;
using System.Data;
using CA.DataBase;
using Ldap.LdapCommunicationsHelper;
using CA.WrapMessaging;
using CA.Main;
using CA.Com;
using CA.ContactModule;
using CA.Forms;


namespace CA.DataBase
{
    internal partial class CCmdManager
    {
        /// <summary>
        /// Saves a group's name, PIN and join setting, then rewrites its member list for the
        /// current extension. Returns false only when an exception is caught and logged. Statements
        /// run one after another without a transaction, so a failure partway keeps the steps
        /// already done.
        /// </summary>
        public static bool UpdateConferenceGroup(CA.DataStructure.clsDBConferenceGroup info)
        {
            try
            {
                // With no open user database connection, nothing is written, but the method still
                // returns true.
                if (CWrapManager.IsConnectionOn(CDB_SETTING.USER_SQCONN) == true)
                {
                    using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(CDB_SETTING.USER_SQCONN))
                    {
                        int allow_join = (info.IsAllowJoin == true) ? 1 : 0;
                        // AllowJoin is written as 1 or 0 because SQLite has no boolean column
                        // type. The ExtNo condition limits the change to groups of the signed-in
                        // extension.
                        cmd.CommandText = "UPDATE cadb_ConferenceGroup SET GroupName = @GroupName, PIN = @PIN, AllowJoin = " + allow_join.ToString() + " WHERE ID = " + info.ID.ToString() + " AND ExtNo = @ExtNo";
                        cmd.Parameters.AddWithValue("@GroupName", info.Name);
                        // A null PIN is stored as an empty string.
                        cmd.Parameters.AddWithValue("@PIN", info.PIN ?? string.Empty);
                        cmd.Parameters.AddWithValue("@ExtNo", CA.Main.CDataBuffer.strExt.Trim());
                        cmd.ExecuteNonQuery();
                        // The delete below reuses @ExtNo, so the update's parameters are cleared
                        // before it is added again.
                        cmd.Parameters.Clear();
                        // Members are replaced rather than merged: every member row for this group
                        // and extension is deleted, then each entry in info.Members is inserted
                        // again. An empty Members list leaves the group with no members.
                        cmd.CommandText = "DELETE FROM cadb_ConferenceGroupMember WHERE GroupID = " + info.ID.ToString() + " AND ExtNo = @ExtNo";
                        cmd.Parameters.AddWithValue("@ExtNo", CA.Main.CDataBuffer.strExt.Trim());
                        cmd.ExecuteNonQuery();
                        foreach (CA.DataStructure.clsConferenceUser user in info.Members)
                        {
                            // A leading PBX access code is removed from each stored number, so "9"
                            // with "90312345678" stores "0312345678"; numbers without the prefix
                            // are kept as given.
                            string office_phone = (user.OfficePhone.StartsWith(user.PBXAccessCode) == true) ? user.OfficePhone.Substring(user.PBXAccessCode.Length) : user.OfficePhone;
                            string mobile_phone = (user.MobilePhone.StartsWith(user.PBXAccessCode) == true) ? user.MobilePhone.Substring(user.PBXAccessCode.Length) : user.MobilePhone;
                            string home_phone = (user.HomePhone.StartsWith(user.PBXAccessCode) == true) ? user.HomePhone.Substring(user.PBXAccessCode.Length) : user.HomePhone;
                            // A display name is stored only when an external number is present, so
                            // internal-only members keep ExternalPhoneName empty.
                            string nameexternal = (user.ExternalPhone.Trim().Length > 0) ? user.DisplayName : string.Empty;
                            // Each insert binds a new set of parameters, so the previous member's
                            // values must be cleared first.
                            cmd.Parameters.Clear();
                            cmd.CommandText = "INSERT INTO cadb_ConferenceGroupMember (GroupID,ExtNo, OfficePhone,MobilePhone,HomePhone,ExternalPhone,ExternalPhoneName,SelectedIndex,ExtensionFlag,SERVERTYPE,CAContactType,ContactIndex,PBXCode,ServerID) VALUES (" + info.ID.ToString() + ", @ExtNo, @OfficePhone, @MobilePhone, @HomePhone, @ExternalPhone, @ExternalPhoneName," + user.SelectedIndex + "," + (int)user.ExtensionFlag + "," + user.ServerType + "," + (int)user.CAContactType + "," + user.ContactIndex + ", @PBXCode, @ServerID)";
                            cmd.Parameters.AddWithValue("@ExtNo", CA.Main.CDataBuffer.strExt.Trim());
                            cmd.Parameters.AddWithValue("@OfficePhone", office_phone);
                            cmd.Parameters.AddWithValue("@MobilePhone", mobile_phone);
                            cmd.Parameters.AddWithValue("@HomePhone", home_phone);
                            cmd.Parameters.AddWithValue("@ExternalPhone", user.ExternalPhone);
                            cmd.Parameters.AddWithValue("@ExternalPhoneName", nameexternal ?? string.Empty);
                            cmd.Parameters.AddWithValue("@PBXCode", user.PBXAccessCode);
                            cmd.Parameters.AddWithValue("@ServerID", Convert.ToString(user.ServerID) ?? string.Empty);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CCmdManager- UpdateConferenceGroup] - " + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Removes the group row and its member rows for the current extension. Both deletes are
        /// limited by ExtNo, so groups of other extensions on the same database are left untouched.
        /// </summary>
        public static bool DeleteConferenceGroup(int GroupID)
        {
            bool bResult = false;
            try
            {
                if (CWrapManager.IsConnectionOn(CDB_SETTING.USER_SQCONN) == true)
                {
                    using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(CDB_SETTING.USER_SQCONN))
                    {
                        cmd.CommandText = "DELETE FROM cadb_ConferenceGroup WHERE ID = " + GroupID.ToString() + " AND ExtNo = @ExtNo";
                        cmd.Parameters.AddWithValue("@ExtNo", CA.Main.CDataBuffer.strExt.Trim());
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                        // Member rows are deleted by GroupID, so they go even when the group row
                        // itself was not found.
                        cmd.CommandText = "DELETE FROM cadb_ConferenceGroupMember WHERE GroupID = " + GroupID.ToString() + " AND ExtNo = @ExtNo";
                        cmd.Parameters.AddWithValue("@ExtNo", CA.Main.CDataBuffer.strExt.Trim());
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CCmdManager- DeleteConferenceGroup] - " + ex.Message);
            }
            return bResult;
        }


        #region Define, declare variables

        static private string m_ExtensionNumber = null;

        /// <summary>
        /// Application path.
        /// </summary>
        static private string m_AppDBpath = null;

        /// <summary>
        /// Whether the DB file is creating or not.
        /// </summary>
        static private bool m_create = false;

        /// <summary>
        /// Path of User DB.
        /// </summary>
        static public string m_UserDBPath = null;

     
        /// <summary>
        /// XPDirectory Path.
        /// </summary>
        static private string XPPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Panasonic\Communication Assistant";

        /// <summary>
        /// Filled elsewhere with the names of tables found in the database.
        /// </summary>
        static DataTable m_AllTablesName = new DataTable();

        static string strDBVersionInfor = "";

        static string strDBversion = "";

        //Exist Table
        static private string[] strSQLtable =
           {
				"cadb_functionlist",
				"cadb_option",
				"cadb_login",
				"cadb_history",
                "cadb_SpeedDial",
                "cadb_dialhistory",
				CEnum.DBTBL_NAME.TBL_CONTACT,
                "cadb_keymapping",
                "cadb_dialmodification",
                "cadb_gridviewsetting",
                "cadb_directcall",
                "cadb_supervisor",
				"cadb_fwdInternalhistory",
				"cadb_fwdexternalhistory",
                "cadb_keymapping_v2",
                "cadb_followme",
                "cadb_MyUsingPhone"
           };
 #endregion
    }



}
