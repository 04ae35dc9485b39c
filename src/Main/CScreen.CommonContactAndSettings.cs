/*
 * Keeps the main window's contact list in step with server data and routes server responses to the
 * extension-setting and outside-line screens. ParseServerComContact blanks each common-contact
 * field whose companion flag column is false, and FilterServerComContactGroup then drops
 * departments that no contact row points to. UpdateCommonContactInfo and
 * UpdateComContactAvailability change rows in the shared CDataBuffer tables in place, then refresh
 * the grid, the popup, the function keys and the call-control list. The forwarding methods reach
 * m_ExtensionSettingIF and m_OutsideLineIF only after NewExtSetAndOutsideLineIF has created them;
 * before that, the calls do nothing and no event is kept. GetPCPhoneStatus chooses each row's
 * status icon from the contact type, the line status, the employee status and the current mode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;


using Components.CForm;
using CA.ExtensionSetting;
using CA.Outside_Line_Setting;


using Components.CDialog;
using CA.Function_Key;


using CA.Contact;
using ClientEngine;
using ClientEngine.DataStructure;
using CA.CallControl;
using Components;
using System.Web;

namespace CA.Main 
{
    /// <summary>
    /// CScreen Class is Main Window
    /// </summary>
    internal partial class CScreen : CPanelForm 
    {
        /// <summary>
        /// Stays null until NewExtSetAndOutsideLineIF runs. Each extension-setting forwarder below
        /// checks it and the IsExtSettingAcqData flag, and otherwise drops the call.
        /// </summary>
        public ExtensionSetting.CExtensionSettingIF m_ExtensionSettingIF;
        /// <summary>
        /// Also created in NewExtSetAndOutsideLineIF. The line-status forwarders check only for
        /// null, but the group-list forwarders also need IsOutsideLineAcqData.
        /// </summary>
        public Outside_Line_Setting.COutsideLineGroupIF
        m_OutsideLineIF;
        /// <summary>
        /// UpdateComContactAvailability refreshes this only when it is non-null and visible.
        /// </summary>
        public CFunctionKey m_FunctionKey;
        /// <summary>
        /// UpdateTalkingInfo checks this for null and disposal. UpdateComContactAvailability and
        /// UpdatePopUpScreen test other conditions before they use it.
        /// </summary>
        public CContactListPopup cContactListPopup;
        /// <summary>
        /// Read only by UpdateHistorySpeedDialRestriction, which skips the call when the window is
        /// missing or already disposed.
        /// </summary>
        private CA.History.CHistory History;

        #region Common Contact

        /// <summary>
        /// Each data column has a companion column with a "bl" prefix, and its text must parse as a
        /// boolean. When the flag is false, the data column is cleared: text columns become empty,
        /// and the department number becomes 0. The table is changed in place and the same
        /// reference is returned, so a null input returns null. For example, blfirstName "False"
        /// with firstName "X" gives firstName "", while blfirstName "True" leaves the name as it
        /// is. If any row throws, the error is logged and the loop stops, and the rows before it
        /// stay changed.
        /// </summary>
        public DataTable ParseServerComContact(DataTable dtbl_CommonContact)
        {
            try
            {
                if (dtbl_CommonContact != null)
                {
                    for (int iIndex = 0; iIndex < dtbl_CommonContact.Rows.Count; iIndex++)
                    {
                        DataRow drTmp = dtbl_CommonContact.Rows[iIndex];

                        // Boolean.Parse accepts only "True" or "False", in any case. A DBNull flag
                        // gives an empty string, so Parse throws a FormatException and processing
                        // stops in the catch below.
                        if (!Boolean.Parse(drTmp["blfirstName"].ToString()))
                        {
                            // The emptiness test skips the write and the log entry when the field
                            // is already blank. The log records the flag's text, not the value
                            // that was erased.
                            if (!string.IsNullOrEmpty(dtbl_CommonContact.Rows[iIndex]["firstName"].ToString()))
                            {
                                dtbl_CommonContact.Rows[iIndex]["firstName"] = string.Empty;
                                LoggerIF.CDebugLog.writeInfo("[CScreen-ParseServerComContact] First name=" + drTmp["blfirstName"].ToString());
                            }
                        }
                        if (!Boolean.Parse(drTmp["bllastName"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(dtbl_CommonContact.Rows[iIndex]["lastName"].ToString()))
                            {
                                dtbl_CommonContact.Rows[iIndex]["lastName"] = string.Empty;
                                LoggerIF.CDebugLog.writeInfo("[CScreen-ParseServerComContact] Last name=" + drTmp["bllastName"].ToString());
                            }
                        }
                        if (!Boolean.Parse(drTmp["blphoneHome"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(dtbl_CommonContact.Rows[iIndex]["phoneHome"].ToString()))
                            {
                                dtbl_CommonContact.Rows[iIndex]["phoneHome"] = string.Empty;
                                LoggerIF.CDebugLog.writeInfo("[CScreen-ParseServerComContact] Phone (Home)=" + drTmp["blphoneHome"].ToString());
                            }
                        }
                        if (!Boolean.Parse(drTmp["blphoneMobile"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(dtbl_CommonContact.Rows[iIndex]["phoneMobile"].ToString()))
                            {
                                dtbl_CommonContact.Rows[iIndex]["phoneMobile"] = string.Empty;
                                LoggerIF.CDebugLog.writeInfo("[CScreen-ParseServerComContact] Phone (Mobile)=" + drTmp["blphoneMobile"].ToString());
                            }
                        }
                        if (!Boolean.Parse(drTmp["blphoneSecretary"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(dtbl_CommonContact.Rows[iIndex]["phoneSecretary"].ToString()))
                            {
                                dtbl_CommonContact.Rows[iIndex]["phoneSecretary"] = string.Empty;
                                LoggerIF.CDebugLog.writeInfo("[CScreen-ParseServerComContact] Phone (Secretary)=" + drTmp["blphoneSecretary"].ToString());
                            }
                        }
                        if (!Boolean.Parse(drTmp["blemailAddress"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(dtbl_CommonContact.Rows[iIndex]["emailAddress"].ToString()))
                            {
                                dtbl_CommonContact.Rows[iIndex]["emailAddress"] = string.Empty;
                                LoggerIF.CDebugLog.writeInfo("[CScreen-ParseServerComContact] Send email=" + drTmp["blemailAddress"].ToString());
                            }
                        }
                        if (!Boolean.Parse(drTmp["blurl1st"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(dtbl_CommonContact.Rows[iIndex]["url1st"].ToString()))
                            {
                                dtbl_CommonContact.Rows[iIndex]["url1st"] = string.Empty;
                                LoggerIF.CDebugLog.writeInfo("[CScreen-ParseServerComContact] URL1st=" + drTmp["blurl1st"].ToString());
                            }
                        }
                        if (!Boolean.Parse(drTmp["blurl2nd"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(dtbl_CommonContact.Rows[iIndex]["url2nd"].ToString()))
                            {
                                dtbl_CommonContact.Rows[iIndex]["url2nd"] = string.Empty;
                                LoggerIF.CDebugLog.writeInfo("[CScreen-ParseServerComContact] URL2nd=" + drTmp["blurl2nd"].ToString());
                            }
                        }
                        if (!Boolean.Parse(drTmp["blurl3rd"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(dtbl_CommonContact.Rows[iIndex]["url3rd"].ToString()))
                            {
                                dtbl_CommonContact.Rows[iIndex]["url3rd"] = string.Empty;
                                LoggerIF.CDebugLog.writeInfo("[CScreen-ParseServerComContact] URL3rd=" + drTmp["blurl3rd"].ToString());
                            }
                        }
                        // Unlike the text fields, the department number is reset to 0 without any
                        // check. The log reads the row after the reset, so it always writes 0.
                        // Because of this reset, FilterServerComContactGroup does not count hidden
                        // rows toward their real department.
                        if (!Boolean.Parse(drTmp["blnwkDepartmentNo"].ToString()))
                        {
                            dtbl_CommonContact.Rows[iIndex]["nwkDepartmentNo"] = 0;
                            LoggerIF.CDebugLog.writeInfo("[CScreen-ParseServerComContact] network department=" + drTmp["nwkDepartmentNo"].ToString());
                        }
                        if (!Boolean.Parse(drTmp["blimageFileName"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(dtbl_CommonContact.Rows[iIndex]["imageFileName"].ToString()))
                            {
                                dtbl_CommonContact.Rows[iIndex]["imageFileName"] = string.Empty;
                                LoggerIF.CDebugLog.writeInfo("[CScreen-ParseServerComContact] ImageFileName=" + drTmp["blimageFileName"].ToString());
                            }
                        }
                        if (!Boolean.Parse(drTmp["blringFileName"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(dtbl_CommonContact.Rows[iIndex]["ringFileName"].ToString()))
                            {
                                dtbl_CommonContact.Rows[iIndex]["ringFileName"] = string.Empty;
                                LoggerIF.CDebugLog.writeInfo("[CScreen-ParseServerComContact] RingFileName=" + drTmp["blringFileName"].ToString());
                            }
                        }
                        // Commits the clearing so the row goes back to Unchanged. Later change
                        // tracking then does not report these edits as user modifications.
                        drTmp.AcceptChanges();
                        dtbl_CommonContact.Rows[iIndex].AcceptChanges();
                    }
                }
            }
            catch(Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen-ParseServerComContact]" + ex.Message.ToString());
            }                
            return dtbl_CommonContact;
        }

        /// <summary>
        /// Keeps only the departments that at least one contact row refers to through
        /// nwkDepartmentNo and that have a non-empty name. The list passed in is changed in place
        /// and also returned. For example, with departments 1 "Sales", 2 "" and 3 "Support", and
        /// contact rows for departments 1 and 2, department 2 is dropped for its empty name and
        /// department 3 for having no rows, which leaves [1]. If either argument is null, the list
        /// comes back untouched.
        /// </summary>
        public List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerDepartment>
            FilterServerComContactGroup(List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerDepartment> lstServerDepartment, DataTable ComContactList)
        {
            List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerDepartment> lstDepartmentBack = lstServerDepartment;

            try
            {
                // Removals are gathered here first and applied in a second loop, because removing
                // from a List inside its own foreach throws an InvalidOperationException.
                List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerDepartment> FilterDepartment = 
                    new List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerDepartment>();

                if (lstServerDepartment != null && ComContactList != null)
                {
                    foreach (ClientEngine.DataStructure.CDataStrucServerInfor.ServerDepartment serverDepartment in lstServerDepartment)
                    {
                        // Builds a DataTable.Select filter such as "nwkDepartmentNo = 3", using
                        // the department's iLocation as the number to match.
                        string strCondition = "nwkDepartmentNo = ";
                        strCondition += serverDepartment.iLocation + "";

                        DataRow[] drDepartmentName = ComContactList.Select(strCondition);

                        if (drDepartmentName == null || drDepartmentName.Length == 0 || 
                            string.IsNullOrEmpty(serverDepartment.departmentName))
                        {
                            FilterDepartment.Add(serverDepartment);
                        }
                    }

                    foreach (ClientEngine.DataStructure.CDataStrucServerInfor.ServerDepartment Department in FilterDepartment)
                    {
                        lstServerDepartment.Remove(Department);
                    }

                    // Reassigning the same reference has no effect. On an exception, the caller
                    // still gets the input list, which may already be partly trimmed.
                    lstDepartmentBack = lstServerDepartment;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen - FilterServerComContactGroup]" + ex.Message.ToString());
            }            

            return lstDepartmentBack;
        }

        /// <summary>
        /// Makes a linear scan of the personal contact table and matches on the exact office-number
        /// text. It returns true at the first match and false when the table is empty. Two blank
        /// numbers also count as a match.
        /// </summary>
        private bool IsExistComContact(DataRow drComContact)
        {
            bool bIsExisted = false;

            foreach (DataRow drPersonalContact in CDataBuffer.dtblContactList.Rows)
            {
                if (drPersonalContact["Phone_Office"].ToString().Equals(drComContact["phoneOffice"].ToString()))
                {
                    bIsExisted = true; break;
                }
            }           
    
            return bIsExisted;
        }

        /// <summary>
        /// Returns an int rather than a bool: 0 when the extension is a key in
        /// ExtensionGroupMemberDictionary, and 1 when it is not.
        /// </summary>
        private int IsExitsComContactExtension(string strExt)
        {
            int iReturWhat = 1;

            if (GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(strExt))
            { 
                iReturWhat = 0;
            }

            return iReturWhat;
        }         

        /// <summary>
        /// The profile's ascId picks the branch. The own-server branch finds the row by the table's
        /// primary key, while the network branch goes through SelectOwnOrNetworkComContact. Both
        /// branches skip profiles whose extensionArea type is 1. A found row is overwritten when
        /// m_CommonContactFunc is not Null. On the own-server side, a Null mode with a found row is
        /// handled as a deletion instead. After either branch, matching My List rows are refreshed,
        /// even when neither branch ran.
        /// </summary>
        public void UpdateCommonContactInfo(string strExt, CDataStrucServerInfor.GetCAServerUserProfile ComContactList)
        {
            try
            {
                int iAscId = ComContactList.ascId;

                if (iAscId == CDataStrucServerInfor.serverType.ownServer && CDataBuffer.g_dtServerComContactList != null)
                {
                    if ((ComContactList.extensionArea != null && ComContactList.extensionArea.type != 1) ||
                        (ComContactList.extensionArea == null))
                    {
                        // Rows.Find searches by primary key, so g_dtServerComContactList must have
                        // its key on the extension column. Without it, Find throws and the catch
                        // logs the error.
                        DataRow drExtComInfo = CDataBuffer.g_dtServerComContactList.Rows.Find(strExt);

                        if (drExtComInfo != null && ComContactList != null && m_CommonContactFunc != CEnum.COMCONTACT_FUN.Null)
                        {
                            AssignCommonContactInfo(drExtComInfo, ComContactList, iAscId);

                            // While an export is running, the row is updated but the visible list
                            // is not rebuilt.
                            if (CDataBuffer.bIsExporting == false)
                            {
                                // The own-server path passes 1 as the server id here, while the
                                // network path below passes the profile's ascId.
                                UpdateComContactList(CEnum.CAContactOperation.Modify, ComContactList.phoneOffice, 1);
                            }
                        }
                        else if (drExtComInfo != null && ComContactList != null && m_CommonContactFunc == CEnum.COMCONTACT_FUN.Null)
                        {
                            string strTmpComContactName = string.Concat(CDataBuffer.SetCommonContact.firstName, CConstant.STR_SPACE,
                                                                      CDataBuffer.SetCommonContact.lastName);

                            // Falls back to the office number when the joined name is empty, so
                            // the confirmation message always names something.
                            if (string.IsNullOrEmpty(strTmpComContactName))
                            { 
                                strTmpComContactName = CDataBuffer.SetCommonContact.phoneOffice;
                            }

                            CDataBuffer.g_dtServerComContactList.Rows.Remove(drExtComInfo);
                            // The grid's selected index is saved before SetupContactList rebuilds
                            // the rows. Afterwards, the row just above it is selected. For
                            // example, a selection at row 5 becomes row 4, and row 0 keeps the
                            // default selection.
                            int iTmpIndex = 0;
                          
                            if (dgvContactList.SelectedRows.Count > 0)
                            {
                                iTmpIndex = dgvContactList.SelectedRows[0].Index;
                            }

                            SetupContactList(CEnum.CAContactOperation.Setup);                            

                            if (iTmpIndex > 0)
                            {                               
                                dgvContactList.Rows[iTmpIndex - 1].Selected = true;
                            }
                                                          
                            CMessageBox.GetInstances().showMsg(strTmpComContactName + CConstant.GetInstance.MBX_CONTACTDELETESUCCESS,
                                                       CMessageBox.buttontype.btn_ok, CConstant.GetInstance.CA_APPNAME,
                                                       CMessageBox.iconType.na_icon);

                            // Resets the mode so the next profile update for this extension is
                            // treated as a plain modify, not another deletion.
                            m_CommonContactFunc = CEnum.COMCONTACT_FUN.Null;
                        }
                        else if (ComContactList == null && m_CommonContactFunc == CEnum.COMCONTACT_FUN.Null)
                        {
                            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_UNABLEDELETEUSERPROFILE,
                                                       CMessageBox.buttontype.btn_ok, CConstant.GetInstance.CA_APPNAME,
                                                       CMessageBox.iconType.na_icon);
                            m_CommonContactFunc = CEnum.COMCONTACT_FUN.Null;
                        }
                        else if (string.IsNullOrEmpty(strExt) && ComContactList == null && m_CommonContactFunc == CEnum.COMCONTACT_FUN.Modify)
                        {
                            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_UNABLESETUSERPROFILE, CMessageBox.buttontype.btn_ok, CConstant.GetInstance.TN_CONTACT,
                                                           CMessageBox.iconType.error_icon);
                            m_CommonContactFunc = CEnum.COMCONTACT_FUN.Null;
                        }
                    }
                }
                else if (iAscId > CDataBuffer.OwnServerAscId && IsNetworkServer(ComContactList.ascId))
                {
                    // Unlike the own-server branch, a null extensionArea is not accepted here, so
                    // network profiles without one are skipped.
                    if (ComContactList.extensionArea != null && ComContactList.extensionArea.type != 1)
                    {
                        DataRow drExtComInfo = SelectOwnOrNetworkComContact(strExt, ComContactList.ascId);

                        if (drExtComInfo != null && ComContactList != null && m_CommonContactFunc != CEnum.COMCONTACT_FUN.Null)
                        {
                            AssignCommonContactInfo(drExtComInfo, ComContactList, iAscId);

                            if (CDataBuffer.bIsExporting == false)
                            {
                                UpdateComContactList(CEnum.CAContactOperation.Modify, ComContactList.phoneOffice, ComContactList.ascId);
                            }
                        }
                    }
                }

                // The My List index can hold several rows for one server id and extension pair.
                // Each row is matched to its My List entry by contactID and refreshed from the
                // same profile.
                if (CDataBuffer.MyListPhoneOfficeIndex != null)
                {
                    DataRow[] dMyListTmp = CDataBuffer.MyListPhoneOfficeIndex.FindAllRows(iAscId, strExt);
                    if (dMyListTmp.Length > 0)
                    {
                        DataRow dtblMyRowTmp = null;
                        foreach (DataRow dtblRow in dMyListTmp)
                        {
                            dtblMyRowTmp = CDataBuffer.dtblMyList.Rows.Find((int)dtblRow["contactID"]);
                            AssignMyListInfo(dtblMyRowTmp, dtblRow, ComContactList);
                            // Ends any edit left open on the index row and discards its proposed
                            // values. The My List row itself was updated by AssignMyListInfo.
                            dtblRow.CancelEdit();
                        }

                        dtblMyRowTmp = null;
                    }
                }
            }
            catch (Exception exc)
            {
                LoggerIF.CErrorLog.writeError("[CScreen - UpdateCommonContactInfo] " + exc.Message.ToString());
            }
        }

        /// <summary>
        /// Updates the availability flags in two places: the cached row for the user's own
        /// extension, when the event is about it, and the common contact row for the event's server
        /// id and number. The UI refresh steps run only when the second row is found.
        /// </summary>
        public void UpdateComContactAvailability(CDataStrucServerInfor.CAServerContactAvailabilityEvent result)
        {
            try
            {
                // For set update self term
                if (result.diallingNumber == CDataBuffer.strExt && CDataBuffer.ownExtCommonContactDr != null)
                {
                    // The own-extension row takes the values as they arrive, while the lookup row
                    // below gets their ToString text.
                    CDataBuffer.ownExtCommonContactDr["blPOfficeAvailable"] = result.blPOfficeAvailable;
                    CDataBuffer.ownExtCommonContactDr["blPHomeAvailable"] = result.blPHomeAvailable;
                    CDataBuffer.ownExtCommonContactDr["blPMobileAvailable"] = result.blPMobileAvailable;
                    CDataBuffer.ownExtCommonContactDr["blPSecretaryAvailable"] = result.blPSecretaryAvailable;
                    CDataBuffer.ownExtCommonContactDr["blChatAvailable"] = result.blChatAvailable;
                }

                DataRow drComInfo = null;
                drComInfo = SelectOwnOrNetworkComContact(result.diallingNumber, result.ascId);

                if (drComInfo != null)
                {                    
                    drComInfo["blPOfficeAvailable"] = result.blPOfficeAvailable.ToString();
                    drComInfo["blPMobileAvailable"] = result.blPMobileAvailable.ToString();
                    drComInfo["blPHomeAvailable"] = result.blPHomeAvailable.ToString();
                    drComInfo["blPSecretaryAvailable"] = result.blPSecretaryAvailable.ToString();
                    drComInfo["blChatAvailable"] = result.blChatAvailable.ToString();
                    // Commits the flag changes so they do not show as pending edits. The operation
                    // buttons then read the new availability.
                    drComInfo.AcceptChanges();
                    UpdateOperationButton();

                    // The popup is refreshed only when it shows this same number as a Common
                    // contact. The ContactType cell must hold a CEnum.CAContactType value, or the
                    // cast throws and the catch logs it.
                    if (CurrentContactPopupData != null && CurrentContactPopupData["Phone_Office"].ToString().Equals(result.diallingNumber) &&
                        ((CEnum.CAContactType)CurrentContactPopupData["ContactType"]).Equals(CEnum.CAContactType.Common))
                    { 
                        cContactListPopup.UpdateScreen(chkbox_ICDDisplay.Checked, CurrentContactPopupData);
                    }

                    if (m_FunctionKey != null && m_FunctionKey.Visible)
                    { 
                        m_FunctionKey.UpdateExtensionDataInfo(result.diallingNumber);
                    }

                    // update callcontrol status list
                    CClsCallControl.GetCallControlInstance().CheckCAStatusList(result.diallingNumber, result.ascId);
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen - UpdateComContactAvailability] " + ex.Message.ToString());
            }
        }
        #endregion            
                                    
        /// <summary>
        /// Does nothing when the history window was never opened or has been closed.
        /// </summary>
        public void UpdateHistorySpeedDialRestriction()
        {
            if (History != null && !History.IsDisposed)
            {
                History.UpdateSpeedDialMenuBtn();
            }
        }

        /// <summary>
        /// Passes the talking profile through only while the popup window is still alive.
        /// </summary>
        public void UpdateTalkingInfo(CDataStrucServerInfor.GetCAServerUserProfile result)
        {
            if (cContactListPopup != null && !cContactListPopup.IsDisposed)
            {
                cContactListPopup.UpdateTalkingInfo(result);
            }
        }

        /// <summary>
        /// The column-count guard skips calls made before the grid's columns exist. True hides the
        /// absent-message icon column, and false shows it again.
        /// </summary>
        public void DisabledAbsentMsgIconView(bool isDisabled)
        {
            if (dgvContactList != null && dgvContactList.Columns.Count > 0)
            {
                if (isDisabled)
                {
                    
                    dgvContactList.Columns["AbsentMsgIcon"].Visible = false;
                }
                else
                {
                    
                    dgvContactList.Columns["AbsentMsgIcon"].Visible = true;
                }
            }
        }

        #region Set up Screen
        /// <summary>
        /// This and the extension-setting forwarders below all follow one pattern. They pass the
        /// call on only while the interface exists and the data manager reports that acquisition is
        /// active. Otherwise, the call is dropped without being queued.
        /// </summary>
        public void AcquisitionFailForExtSetting()
        {
            if (m_ExtensionSettingIF != null && CA.ExtensionSetting.CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.FailLoadingExtSettingScreen();
            }
        }

        public void SetExtensionDataResult(CDataStrucMain.CommonReturn result, bool IsLANConnected)
        {
            if (m_ExtensionSettingIF != null && CA.ExtensionSetting.CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.SetExtensionDataResult(result, IsLANConnected);
            }
        }

        /// <summary>
        /// Replaces both interfaces with fresh instances. This method does not dispose the earlier
        /// instances or copy any state from them.
        /// </summary>
        internal void NewExtSetAndOutsideLineIF()
        {
            m_ExtensionSettingIF = new ExtensionSetting.CExtensionSettingIF();
            m_OutsideLineIF = new Outside_Line_Setting.COutsideLineGroupIF();
        }
        #endregion

        #region Extension Setting
        public void ExtSettingGetExtensionGroupListResponse(List<CDataStructGetListMember.ExtensionGroupList> extGroupList)
        {
            if (m_ExtensionSettingIF != null && CA.ExtensionSetting.CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.GetExtensionGroupListResponse(extGroupList);
            }
        }       

        public void ExtSettingGetExtensionGroupMemberResponse(List<CDataStructGetListMember.ExtensionGroupMember> extGroupMember)
        {
            if (m_ExtensionSettingIF != null && CA.ExtensionSetting.CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.GetExtensionGroupMemberResponse(extGroupMember);
            }
        }

        public void ExtSettingUpdateExtInfor(string extNumber, CDataStructGetListMember.GetFwdDnd fwdDnd, string absentMessage, List<CDataStructGetListMember.MessageWaiting> msgWaiting)
        {
            if (m_ExtensionSettingIF != null && CA.ExtensionSetting.CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateExtInfor(extNumber, fwdDnd, absentMessage, msgWaiting);
            }
        }

        public void ExtSettingUpdateFwdDNDInfor(string extNumber,
                                                CDataStrucMain.IntFwdDNDType intType, bool intFwdStatus, string intFwdDiallingNo,
                                                CDataStrucMain.ExtFwdDNDType extType, bool extFwdStatus, string extFwdDiallingNo)
        {
            if (m_ExtensionSettingIF != null && CA.ExtensionSetting.CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateExtFwdDNDInfor(extNumber, intType, intFwdStatus, intFwdDiallingNo, extType, extFwdStatus, extFwdDiallingNo);
            }
        }

        public void ExtSettingUpdateAbsentMessageInfor(string strExtNum, string strAbsentMsg, int umPresenceNo)
        {
            if (m_ExtensionSettingIF != null && CA.ExtensionSetting.CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateExtAbsentMessageInfor(strExtNum, strAbsentMsg, umPresenceNo);
            }
        }

        /// <summary>
        /// Overload that takes a list of message-waiting entries for one extension. The overload
        /// below takes a single on/off flag.
        /// </summary>
        public void ExtSettingUpdateMessageWaitingInfor(string extNumber, List<CDataStructGetListMember.MessageWaiting> msgWaiting)
        {
            if (m_ExtensionSettingIF != null && CA.ExtensionSetting.CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateExtMessageWaitingInfor(extNumber, msgWaiting);
            }
        }

        public void ExtSettingUpdateMessageWaitingInfor(string extNumber, bool messageWaitingOnFlg)
        {
            if (m_ExtensionSettingIF != null && CA.ExtensionSetting.CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateExtMessageWaitingInfor(extNumber, messageWaitingOnFlg);
            }
        }

        public void ExtSettingUpdateDisplayLock(string extNumber, bool bLock)
        {
            if (m_ExtensionSettingIF != null && CA.ExtensionSetting.CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateDisplayLock(extNumber, bLock);
            }
        }

        public void ExtSettingUpdateDialLock(string extNumber, bool bLock)
        {
            if (m_ExtensionSettingIF != null && CA.ExtensionSetting.CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateDialLock(extNumber, bLock);
            }
        }

        public void ExtSettingUpdateWakeUpStatus(string extNumber, bool bTime, string hour, string minute, int schedule)
        {
            if (m_ExtensionSettingIF != null && CA.ExtensionSetting.CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateWakeUpStatus(extNumber, bTime, hour, minute, schedule);
            }
        }

        /// <summary>
        /// The list overloads from here down carry data for many extensions in one call, while the
        /// earlier overloads carry one extension's values.
        /// </summary>
        public void ExtSettingUpdateFwdDNDInfor(List<CDataStructGetListMember.GetFwdDnd> list)
        {
            if (m_ExtensionSettingIF != null && CA.ExtensionSetting.CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateExtFwdDNDInfor(list);
            }
        }

        public void ExtSettingUpdateAbsentMessageInfor(List<CDataStructGetListMember.GetAbsentMessage> list)
        {
            if (m_ExtensionSettingIF != null && CA.ExtensionSetting.CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateExtAbsentMessageInfor(list);
            }
        }

        public void ExtSettingUpdateDisplayLock(List<CDataStrucServerInfor.GetSystemDataInfoCallLockLog> displayLock)
        {
            if (m_ExtensionSettingIF != null && CA.ExtensionSetting.CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateDisplayLock(displayLock);
            }
        }

        public void ExtSettingUpdateDialLock(List<CDataStrucServerInfor.GetSystemDataInfoRemoteLock> dialLcok)
        {
            if (m_ExtensionSettingIF != null && CA.ExtensionSetting.CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateDialLock(dialLcok);
            }
        }

        public void ExtSettingUpdateWakeUpStatus(List<CDataStrucServerInfor.GetSystemDataInfoWakeUp> wakeUpCall)
        {
            if (m_ExtensionSettingIF != null && CA.ExtensionSetting.CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateWakeUpStatus(wakeUpCall);
            }
        }
        #endregion

        #region Outside Line Setting
        public void AcquisitionFailForOutsideLine()
        {
            if (m_OutsideLineIF != null && CA.Outside_Line_Setting.COutsideLineGroupDataManager.GetInstance.IsOutsideLineAcqData)
            {
                m_OutsideLineIF.FailLoadingOutsideLineScreen();
            }
        }

        public void OutsideLineGetOutsideLineGroupListResponse(List<CDataStructGetListMember.TrunkGroupList> trunkGroupList)
        {
            if (m_OutsideLineIF != null && CA.Outside_Line_Setting.COutsideLineGroupDataManager.GetInstance.IsOutsideLineAcqData)
            {
                m_OutsideLineIF.GetOutsideLineGroupListResponse(trunkGroupList);
            }
        }

        public void OutsideLineGetOutsideLineGroupMemberResponse(List<CDataStructGetListMember.TrunkGroupMember> trunkGroupMember)
        {
            if (m_OutsideLineIF != null && CA.Outside_Line_Setting.COutsideLineGroupDataManager.GetInstance.IsOutsideLineAcqData)
            {
                m_OutsideLineIF.GetOutsideLineGroupMemberResponse(trunkGroupMember);
            }
        }

        /// <summary>
        /// Unlike the group-list forwarders, this one and the two below need only the interface, so
        /// line-status events arrive even when no acquisition is running.
        /// </summary>
        public void OutsideLineStatus(List<ClientEngine.DataStructure.CDataStrucPBXEvent.LineStatusEventMember> member, bool bIsInit)
        {
            if (m_OutsideLineIF != null)
            {
                m_OutsideLineIF.GetOutsideLineStatusResponse(member, bIsInit);
            }
        }

        public void OutsideLineInServiceStatus(int member)
        {
            if (m_OutsideLineIF != null)
            {
                m_OutsideLineIF.GetOutsideLineInServiceStatusResponse(member);
            }
        }

        public void OutsideLineOutServiceStatus(int member)
        {
            if (m_OutsideLineIF != null)
            {
                m_OutsideLineIF.GetOutsideLineOutServiceStatusResponse(member);
            }
        }

        #endregion

        #region Talking UI update
        /// <summary>
        /// Acts only when the popup is showing this extension. When it is called from a worker
        /// thread, it queues itself on the UI thread with BeginInvoke and returns right away, and
        /// the queued call then checks the same conditions again. Exceptions from either call are
        /// caught and logged by that call's own try block.
        /// </summary>
        private void UpdatePopUpScreen(string strExt, DataRow dr)
        {
            try
            {
                LoggerIF.CDebugLog.writeInfo("[CSreen]UpdatePopUpScreen strExt = " + strExt);

                if (strCurrentPopUp == strExt && cContactListPopup != null && CurrentContactPopupData != null)
                {
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new UpdatePopUpScreenEventHandler(UpdatePopUpScreen), strExt, dr);
                        return;
                    }

                    cContactListPopup.UpdateScreen(chkbox_ICDDisplay.Checked, dr);
                }
            }
            catch (System.Exception exc)
            {
                LoggerIF.CErrorLog.writeError("[CScreen - UpdatePopUpScreen] " + exc.Message.ToString());
            }
        }        

        #endregion       

        #region Common Method
        /// <summary>
        /// Saves the selected index in Tag when the drop-down opens, so the choice from before the
        /// user picks again is kept.
        /// </summary>
        private void cb_ServerName_DrowDown(object sender, EventArgs e)
        {           
            ((ComboBox)sender).Tag = ((ComboBox)sender).SelectedIndex;
        }

        /// <summary>
        /// Sets Tag only the first time, when it is still null. Later index changes leave the index
        /// saved by the last drop-down open in place.
        /// </summary>
        private void cb_ServerName_IndexChanged(object sender, EventArgs e)
        {
            if (((ComboBox)sender).Tag == null)
            {                
                ((ComboBox)sender).Tag = ((ComboBox)sender).SelectedIndex;
            }
        }

        /// <summary>
        /// A null grid row gives a null image. Otherwise, the bound DataRowView supplies the
        /// underlying DataRow to the overload below.
        /// </summary>
        public Image GetPCPhoneStatus(DataGridViewRow dgvrContactInfo)
        {
            if (dgvrContactInfo == null)
            { 
                return null;
            }

            DataRowView drvContactInfo = dgvrContactInfo.DataBoundItem as DataRowView;           
            return GetPCPhoneStatus(drvContactInfo.Row);
        }

        /// <summary>
        /// The checks run in a fixed order. Shared individual rows in operation mode come first,
        /// then common contacts by phone type, then wrap-up in supervisor mode, then My List rows
        /// with no PBX association, and finally a composed personal-contact index. The ExtFlag,
        /// PhoneType and PBXAssocId cells are unboxed as int without a DBNull check, so they must
        /// hold integers. Operation-mode rows not matched earlier fall through to the transparent
        /// image.
        /// </summary>
        public Image GetPCPhoneStatus(DataRow drContactInfo)
        {
            #region Operation Mode

            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.operation)
            {
                if (((int)drContactInfo["ExtFlag"]).Equals(0))
                { 
                    return imgContactStatus.Images[(int)CEnum.CAMajorStatus.SharedIndividual];
                }
            }
            
            #endregion

            #region Common Contact
            
            // A common contact returns here in every mode: PhoneType 1 gives the PC icon, 2 gives
            // the mobile icon, and any other value gives the transparent image.
            if (((int)drContactInfo["ExtFlag"]).Equals(1))
            {
                if (((int)drContactInfo["PhoneType"]).Equals(1))
                {
                    return imgContactStatus.Images[(int)CEnum.CAMajorStatus.ComPC];
                }
                else if (((int)drContactInfo["PhoneType"]).Equals(2))
                {
                    return imgContactStatus.Images[(int)CEnum.CAMajorStatus.ComMobile];                    
                }
                else
                { 
                    return CA.Properties.Resources.transparent;
                }
            }
            
            #endregion

            #region Personal Contact
            
            // A DBNull status cell leaves the enum at its default value, so an empty status is
            // treated like the enum's zero member.
            CDataStrucMain.LineStatus ExtStatus = default(CDataStrucMain.LineStatus);
            if (drContactInfo["ExtStatus"] != System.DBNull.Value)
            {
                ExtStatus = (CDataStrucMain.LineStatus)drContactInfo["ExtStatus"];
            }

            CDataStrucMain.ExtensionStatus EmployeeStatus = default(CDataStrucMain.ExtensionStatus);
            if (drContactInfo["CAStatus"] != System.DBNull.Value)
            {
                EmployeeStatus = (CDataStrucMain.ExtensionStatus)drContactInfo["CAStatus"];
            }

            string strAbsentMessage = drContactInfo["AbsentMsg"].ToString();
            


            // The wrap-up icon shows only while the ICD display checkbox is ticked. When it is not
            // ticked, the normal icon logic below runs.
            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor && ExtStatus.Equals(CDataStrucMain.LineStatus.WRAPUpState))
            {
                if (Convert.ToBoolean(this.chkbox_ICDDisplay.Checked))
                    return CA.Properties.Resources.imgSp_WrapUpSmall;
            }

            int iPBXAssocId = (int)drContactInfo["PBXAssocId"];
            // On the My List tab, a PBX association id of 0 gives the Normal icon and skips all
            // status composition.
            if (bIsMyListTab && iPBXAssocId == 0)
            {
                return imgContactStatus.Images[(int)CEnum.CAMajorStatus.Normal];
            }
            
            if (CDataBuffer.CurrentCAMode != CEnum.CAMode.operation)
            {
                // The image index is built by adding minor-status offsets to the PersonalContact
                // base. For example, ConversingState adds Busy, an employee status outside the
                // listed cases adds BusyClosed, and a flagged absent message adds Lew, which gives
                // PersonalContact + Busy + BusyClosed + Lew. Every sum that can occur must be a
                // valid index in imgContactStatus.
                int iCAMode = 0;

                iCAMode = (int)CEnum.CAPcMode.PersonalContact;
                switch (ExtStatus)
                {
                    case CDataStrucMain.LineStatus.ConversingState:
                        iCAMode += (int)CEnum.CAMinorStatus.Busy;
                        break;
                    case CDataStrucMain.LineStatus.ReadytoPickup:
                        iCAMode += (int)CEnum.CAMinorStatus.Ring;
                        break;
                    default:
                        break;
                }

                // The listed statuses add nothing. Every other employee status adds the BusyClosed
                // offset.
                switch (EmployeeStatus)
                {
                    case CDataStrucMain.ExtensionStatus.Nonregistration:
                    case CDataStrucMain.ExtensionStatus.RemoteLogout:
                    case CDataStrucMain.ExtensionStatus.Logout:
                    case CDataStrucMain.ExtensionStatus.AcwExecution:
                    case CDataStrucMain.ExtensionStatus.ManualAcw:
                    case CDataStrucMain.ExtensionStatus.Exclusion:
                    case CDataStrucMain.ExtensionStatus.CrossStateOneSecond:
                    case CDataStrucMain.ExtensionStatus.OutOfService:
                        break;
                    default:
                        iCAMode += (int)CEnum.CAMinorStatus.BusyClosed;
                        break;
                }
                // The absent-message offset is added only when the message is exactly 16
                // characters long, ends in "*", and the employee is not remotely logged out.
                if (strAbsentMessage.Length == 16 && strAbsentMessage.EndsWith("*") &&
                    ((int)EmployeeStatus) != (int)CDataStrucMain.ExtensionStatus.RemoteLogout)
                {
                    iCAMode += (int)CEnum.CAMinorStatus.Lew;
                }
                                
                return imgContactStatus.Images[iCAMode];

            }            
            #endregion

        return CA.Properties.Resources.transparent;
        }

        #endregion       

    }       
}
