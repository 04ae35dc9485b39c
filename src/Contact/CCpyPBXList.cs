/*
 * Builds contact rows from the PBX extension group members and hands them to
 * CWrapManager.ContactList in one batch. One instance is shared through GetInstance. Unless told
 * the contact list is empty, CpyPBXList first gathers existing office numbers with
 * GetDBPhoneNumber. It then skips each member whose device number CheckDBDuplication finds among
 * them. Every remaining member gets a row with its section, default group and voice-mail settings.
 * The outcome is kept in m_CopyPBX.
 */
using System;
using Components.CDialog;
using System.Collections.Generic;
using System.Data;

using CA.Common;
using CA.DataBase;
using CA.Main;

using LoggerIF;

namespace CA.Contact {

	/// <summary>
	/// Copies the PBX extension list into the contact list.
	/// </summary>
	internal class CCpyPBXList {
		private static CCpyPBXList m_this = null;
		/// <summary>
		/// Created once with the contact-list schema and reused; CpyPBXList clears its rows at the
		/// start of each run.
		/// </summary>
		private DataTable m_DtblCpyPBXList = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_contactlist, false);
        /// <summary>
        /// Filled by GetDBPhoneNumber and read by CheckDBDuplication, so the two must run in that
        /// order.
        /// </summary>
        List<string> m_PhoneNumber = new List<string>();
	    // in this class this variable is mainly used to indicate if there is any PBX contacts's being copied into the contact list or not.
        public bool m_CopyPBX;

		public static CCpyPBXList GetInstance()
		{
            if (m_this == null)
            {
                m_this = new CCpyPBXList();
            }
			return m_this;
		}

		/// <summary>
		/// True only when a voice-mail option is selected and its type is CentralizeVM; with no
		/// selection the result is false.
		/// </summary>
		private static bool IsCentralizeVMSelected()
		{
			CA.Common.VoiceMailController VMController = new CA.Common.VoiceMailController();
			CA.Common.VoiceMailGroup VMGroup = new CA.Common.VoiceMailGroup();
			if( VMController.TryGetSelectedVmOption( out VMGroup ) && VMGroup.Type == CA.Common.VoiceMailController.VoiceMailType.CentralizeVM )
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// When strEmptyContact is true, the duplicate check is skipped and every member is copied.
		/// Returns false without a message when the member dictionary is null. It shows a message
		/// and returns false when no row was built, and it returns false after an exception.
		/// </summary>
		public bool CpyPBXList( bool strEmptyContact )
		{
			bool bRet = false;
			try
			{
				string strSection = string.Empty;
				// Stays false when strEmptyContact is true, which lets every member through.
				bool bDblPhoneCheck = false;

                m_DtblCpyPBXList.Rows.Clear();

                if (!strEmptyContact)
                    GetDBPhoneNumber();

                if (GlobalData.CAcqInfo.ExtensionGroupMemberDictionary != null)
                {
                    
                    // Evaluated once before the loop, so every copied row gets the same voice-mail
                    // values.
                    bool IsCentralizeVMSelected = CCpyPBXList.IsCentralizeVMSelected();
                    string VMNumber = clsContactListOperation.m_singleton.GetVMFromOption();

                    foreach (ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupMember member in GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.Values)
                    {
                        if (!strEmptyContact)
                        {
                            bDblPhoneCheck = CheckDBDuplication(member.deviceNumber);
                        }

                        if (bDblPhoneCheck)
                            continue;



                        foreach (ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupList ExtGroup in CDataBuffer.lstGetExtensionGroupList)
                        {
                            if (ExtGroup.extGroupNo.Equals(member.extGroupNo))
                            {
                                // For example, group number "3" named "Sales" gives the section
                                // "3:Sales".
                                strSection = ExtGroup.extGroupNo + ":" + ExtGroup.extGroupName;
                                break;
                            }
                        }


                        DataRow newRow = m_DtblCpyPBXList.NewRow();
                        // A member without a name is listed under its device number.
                        if (String.IsNullOrEmpty(member.memberName))
                        {
                            newRow["Contact_Name"] = member.deviceNumber;
                        }
                        else
                        {
                            newRow["Contact_Name"] = member.memberName;
                        }
                        newRow["Contact_Type"] = 0;
                        newRow["Phone_Office"] = member.deviceNumber;
                        newRow["Section"] = strSection;
                        // Gets the ID of the first contact group, or -1 when there is none.
                        newRow["Contact_Group"] = GetContactGroupName();
                        newRow["Ext_Flag"] = 0;
                        newRow["Voice_Mail"] = VMNumber;
                        newRow["IsCentralizedVM"] = IsCentralizeVMSelected;
                        newRow["IsManualKeyInVM"] = GlobalData.CData.bIsOwnVM;
                        m_DtblCpyPBXList.Rows.Add(newRow);
                    }

                    // No rows means every member was a duplicate or the dictionary was empty.
                    if (m_DtblCpyPBXList.Rows.Count != 0)
                    {
                        bRet = CWrapManager.ContactList(m_DtblCpyPBXList, -1, false, true);
                    }
                    else
                    {
                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_PBXEXTENSIONDUPLICATE, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME);
                        bRet = false;
                    }

                }
				
			}catch(Exception ex){
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_PBXCOPYERR, CMessageBox.buttontype.OK, CConstant.GetInstance.TN_CONTACT, CMessageBox.iconType.Warning);
				CErrorLog.writeError("[CCpyPBXList - CpyPBXList]" + ex.Message);
			}

			// Set outside the try, so a failed copy also records false.
			this.m_CopyPBX = bRet;

			return bRet;
		}

        /// <summary>
        /// Collects non-empty Phone_Office values from the local contact table. In server mode it
        /// also adds phoneOffice values from the server list that are not already collected. An
        /// exception is logged and may leave the list partly filled.
        /// </summary>
        public void GetDBPhoneNumber()
        {
            string sPhoneOffice = null;
            m_PhoneNumber.Clear();
            try
            {
                for (int i = 0; i < CDataBuffer.dtblContactList.Rows.Count; i++)
                {
                    sPhoneOffice = CDataBuffer.dtblContactList.Rows[i]["Phone_Office"].ToString();
                    if (!String.IsNullOrEmpty(sPhoneOffice))
                    {
                        m_PhoneNumber.Add(sPhoneOffice);
                    }
                }

                if (CDataBuffer.boIsServerMode && CDataBuffer.g_dtServerComContactList != null)
                {
                    for (int i = 0; i < CDataBuffer.g_dtServerComContactList.Rows.Count; i++)
                    {
                        sPhoneOffice = CDataBuffer.g_dtServerComContactList.Rows[i]["phoneOffice"].ToString();
                        if ((!String.IsNullOrEmpty(sPhoneOffice)) && (!(m_PhoneNumber.Contains(sPhoneOffice))))
                        {
                            m_PhoneNumber.Add(sPhoneOffice);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CCpyPBXList - GetDBPhoneNumber] - " + ex.Message);
            }
        }

        /// <summary>
        /// Exact, case-sensitive string match with no normalising, so "100" and "0100" count as
        /// different numbers.
        /// </summary>
        public bool CheckDBDuplication(string strExtension)
        {
            if (m_PhoneNumber.Contains(strExtension))
                return true;
            else
                return false;
        }

		/// <summary>
		/// Returns the ID column of the first group row, not a name; -1 when the table is empty or
		/// reading fails.
		/// </summary>
		private int GetContactGroupName()
		{
			int iRet = -1;
			
			try
			{
				if( CDataBuffer.dtblContactGroupList.Rows.Count > 0 )
				{
					// The cast expects an int in ID; any other type throws, is logged, and yields
					// -1.
					iRet = (int)CDataBuffer.dtblContactGroupList.Rows[0]["ID"];
				}
			}catch(Exception ex){
				CErrorLog.writeError("[CCpyPBXList - GetContactGroupName]" + ex.Message);
			}

			return iRet;
		}
	}
}
