/*
 * Handles the main screen's contact-list menus, contact-row updates, child-window cleanup and
 * requests arriving from the Outlook integration. Contact-menu opening handlers rebuild
 * export/import and add-to-my-list submenus. The matching close handlers pass the same items to
 * DisposeMenuItem. Contact rows in DataTables and the dgvContactList grid are updated for
 * voicemail numbers and display names, with selection kept across renames. Outlook call, chat,
 * park, history, context-menu and presence requests are turned into the same engine calls, menu
 * handlers and dialogs that the screen's own controls use. Much of the shared state lives in
 * CDataBuffer.
 */
using Lorvolin.CA.OutlookIntegrationDataContracts;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using WMPLib;

using Microsoft.Win32;

using CA.Chat;
using CA.Common;
using Components.CForm;
using Components.CDialog;
using Components.CCustomItems;

using ClientEngine.Controller;



using CA.CallControl;
using CA.Outlook;
using CA.Function_Key;
using System.Net.NetworkInformation;

using Lorvolin.CA;


using Ldap.LdapCommunicationsHelper;

namespace CA.Main
{
  internal partial class CScreen : CPanelForm
  {
    #region "Add variable"

    #region "private field"
    /// <summary>
    /// Stores the row's office phone as the pickup target and resolves its PBX association, falling
    /// back to the own server when the parsed ID is below one. For example, PBXAssocId "0" parses
    /// to 0, and 0 &lt; ONE_INT selects OwnServerAscId. If PBXAssocId does not parse,
    /// SelectedPickupAsscID keeps whatever value it already held.
    /// </summary>
    private void PickUpCallOperation(DataRow dr)
    {
      CDataBuffer.SelectedPickupContact = dr["Phone_Office"].ToString();
      int _pickupAsscID = ConstantLibrary.ONE_INT;

      if (int.TryParse(dr["PBXAssocId"].ToString(), out _pickupAsscID))
        CDataBuffer.SelectedPickupAsscID = _pickupAsscID < ConstantLibrary.ONE_INT ? CDataBuffer.OwnServerAscId : _pickupAsscID;

      // The call-info request goes out only when the call state string is exactly "Idle" or the
      // target is on the own server. Otherwise SelectedPickupContact is left set and is not
      // cleared here.
      if (CDataBuffer.strCallState == "Idle" || CDataBuffer.SelectedPickupAsscID == CDataBuffer.OwnServerAscId)
      {
        CClientEngineClientIF.GetCallInfo(CDataBuffer.SelectedPickupContact, CDataBuffer.SelectedPickupAsscID);
        // Cleared only after the request has been sent, so a pending pickup target exists only in
        // the branch that did not send.
        CDataBuffer.SelectedPickupContact = string.Empty;
      }
    }
    #endregion

    #region Import/Export

    /// <summary>
    /// The clicked item's Tag must be a boxed ContactListOp, as set by
    /// setDropDownExportImportItems. Tags outside the four cases fall through without any action.
    /// </summary>
    private void exportImportContactListToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      switch ((CEnum.ContactListOp)e.ClickedItem.Tag)
      {
        case CEnum.ContactListOp.TOCSV:
          this.ExecuteOperation((int)CConstant.MenuIndex.MENUINDEX_SAVECONTACTTOCSV);
          break;
        case CEnum.ContactListOp.FRMCSV:
          this.ExecuteOperation((int)CConstant.MenuIndex.MENUINDEX_LOADFROMCSV);
          break;

        case CEnum.ContactListOp.TOXML:
          this.ExecuteOperation((int)CConstant.MenuIndex.MENUINDEX_SAVECONTACTTOXML);
          break;
        case CEnum.ContactListOp.FRMXML:
          this.ExecuteOperation((int)CConstant.MenuIndex.MENUINDEX_LOADFROMXML);
          break;
      }
    }
    /// <summary>
    /// Picks the export and import parent items that belong to the given context menu, then
    /// rebuilds their submenus. For a menu value not listed, both parents stay null and the helper
    /// returns at once, leaving the menus untouched. Any exception is logged, not rethrown.
    /// </summary>
    public void setDropDownExportImport(CEnum.ContactMenuStrip contactMenuStrip)
    {
      ToolStripMenuItem exToolStripMenuItem = null;
      ToolStripMenuItem importToolStripMenuItem = null;

      try
      {
        switch (contactMenuStrip)
        {
          case CEnum.ContactMenuStrip.RCM:
            exToolStripMenuItem = saveContactListToCSVFileToolStripMenuItem;
            importToolStripMenuItem = transferContactListFromCSVTitleToolStripMenuItem;
            break;

          case CEnum.ContactMenuStrip.CommunicationMore:
            exToolStripMenuItem = saveContactToCSVFileToolStripMenuItem;
            importToolStripMenuItem = xExtensionListToolStripMenuItem;
            break;

          case CEnum.ContactMenuStrip.RCMOnSpace:
            exToolStripMenuItem = saveContactListToCSVFileToolStripMenuItem1;
            importToolStripMenuItem = copyContactListFromCSVFileToolStripMenuItem;
            break;
        }

        // TOXML marks the parent as an export menu and FRMXML marks it as an import menu. The
        // helper reads only this distinction.
        setDropDownExportImportItems(exToolStripMenuItem, CEnum.ContactListOp.TOXML);
        setDropDownExportImportItems(importToolStripMenuItem, CEnum.ContactListOp.FRMXML);
      }
      catch (Exception e)
      {
        LoggerIF.CErrorLog.writeError(string.Format("[CScreen-setDropDownExportImport] {0}", e.Message.ToString()));
      }
    }
    /// <summary>
    /// Rebuilds a parent's submenu as two entries, XML first and CSV second. Their Tags drive
    /// exportImportContactListToolStripMenuItem_DropDownItemClicked. Example: op TOXML gives the
    /// Tags TOXML and TOCSV, and any other op gives FRMXML and FRMCSV.
    /// </summary>
    private void setDropDownExportImportItems(ToolStripMenuItem tsmiParent, CEnum.ContactListOp op)
    {
      if (tsmiParent == null)
        return;
        
      // Clearing first keeps the entries from piling up each time a menu opens. A disabled parent
      // ends with an empty submenu, for example after UpdateContactNameAutoUpdateMenu has turned
      // it off.
      tsmiParent.DropDownItems.Clear();
      if (tsmiParent.Enabled)
      {
        ToolStripMenuItem tsmX = new ToolStripMenuItem();
        tsmX.Tag = (op.Equals(CEnum.ContactListOp.TOXML)) ? CEnum.ContactListOp.TOXML : CEnum.ContactListOp.FRMXML;  //2 : 3
        tsmX.Text = CConstant.GetInstance.RCM_XMLFILE;
        tsmiParent.DropDownItems.Add(tsmX);

        ToolStripMenuItem tsmC = new ToolStripMenuItem();
        tsmC.Tag = (op.Equals(CEnum.ContactListOp.TOXML)) ? CEnum.ContactListOp.TOCSV : CEnum.ContactListOp.FRMCSV;   //0 : 1
        tsmC.Text = CConstant.GetInstance.RCM_CSVFILE;
        tsmiParent.DropDownItems.Add(tsmC);
      }
    }
    #endregion

    #region "CContactListPopup"

    /// <summary>
    /// The popup supplies three parents in a fixed order: export, import, then add-to-my-list. The
    /// order must match the close handler below.
    /// </summary>
    private void cContactListPopup_OpMenuStripClickEvent(object sender, Components.CCustomItems.EventArgs<ToolStripMenuItem, ToolStripMenuItem, ToolStripMenuItem> e)
    {
      LoggerIF.CDebugLog.writeInfo("[Main-Operation] Operation from contact popup");
      setDropDownExportImportItems(e.Value1, CEnum.ContactListOp.TOXML);
      setDropDownExportImportItems(e.Value2, CEnum.ContactListOp.FRMXML);
      setAddtoMyListItems(e.Value3, sender);
    }
    /// <summary>
    /// Closing releases the same three items that the opening handler filled.
    /// </summary>
    private void cContactListPopup_OpMenuCloseEvent(object sender, Components.CCustomItems.EventArgs<ToolStripMenuItem, ToolStripMenuItem, ToolStripMenuItem> e)
    {
      LoggerIF.CDebugLog.writeInfo("[Main-Operation] Dispose menu item from contact popup");
      DisposeMenuItem(e.Value1);
      DisposeMenuItem(e.Value2);
      DisposeMenuItem(e.Value3);
    }
    /// <summary>
    /// Rebuilds the More menu's add-to-my-list and export/import entries on every opening. The
    /// "MoreMenu" case in ContactListMenu_Closed releases them again.
    /// </summary>
    private void MoreMenu_Opening(object sender, CancelEventArgs e)
    {
      this.setRightClickAddMyList(CEnum.ContactMenuStrip.CommunicationMore);
      this.setDropDownExportImport(CEnum.ContactMenuStrip.CommunicationMore);
    }
    #endregion

    #region "ContactListMenu_Closed"
    /// <summary>
    /// Chooses the items to release by the strip's Name, which must equal one of the three strings
    /// below. Each case releases the same parents that setDropDownExportImport picks for that menu.
    /// A sender that is not a ContextMenuStrip throws on the cast, and the exception is logged.
    /// </summary>
    private void ContactListMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
    {
      try
      {
        ContextMenuStrip cms = (ContextMenuStrip)sender;
        switch (cms.Name)
        {
          case "ContactRightMenu":
            DisposeMenuItem(addtoMyListMenuItem);
            DisposeMenuItem(saveContactListToCSVFileToolStripMenuItem);
            DisposeMenuItem(transferContactListFromCSVTitleToolStripMenuItem);
            break;

          case "ContactRightMenuOnSpace":
            DisposeMenuItem(saveContactListToCSVFileToolStripMenuItem1);
            DisposeMenuItem(copyContactListFromCSVFileToolStripMenuItem);
            break;

          case "MoreMenu":
            DisposeMenuItem(addtoMyListMoreMenuItem);
            DisposeMenuItem(saveContactToCSVFileToolStripMenuItem);
            DisposeMenuItem(xExtensionListToolStripMenuItem);
            break;
        }
      }
      catch (Exception ex)
      {
        LoggerIF.CErrorLog.writeError(string.Format("[CScreen-ContactListMenu_Closed] {0}", ex.Message));
      }
    }
    #endregion

    #region "Others"

    /// <summary>
    /// Adds the contact currently shown in the popup, using the index carried by the event.
    /// </summary>
    private void cContactListPopup_OpAddtoMyListEvent(object sender, Components.CCustomItems.EventArgs<int> e)
    {
      AddContactToMyList(e.Value1, CurrentContactPopupData);
    }
    /// <summary>
    /// Closes the search dialog only when it exists and has not been disposed. Otherwise the call
    /// does nothing.
    /// </summary>
    public void CloseSearchAll()
    {
      if (OneLookSearchDlg != null && !OneLookSearchDlg.IsDisposed)
        OneLookSearchDlg.Close();
    }
    /// <summary>
    /// Fills voicemail data on rows whose Contact_Type is "0" and whose voicemail was not keyed in
    /// by hand. A null table is ignored.
    /// </summary>
    public void UpdateContactListVMInfo(DataTable dt, string vm, bool isOwnVM)
    {
      bool _isManualkey;
      string VoiceMailNum = string.Empty;

      if (dt != null)
      {
        VoiceMailController vmController = new VoiceMailController();
        VoiceMailGroup voiceMailGroup = new VoiceMailGroup();

        // Centralized only when a voicemail option can be read and its type is CentralizeVM. In
        // every other case the flag is false.
        var IsCentralizedVM = false;
        if (vmController.TryGetSelectedVmOption(out voiceMailGroup)
          && voiceMailGroup.Type == VoiceMailController.VoiceMailType.CentralizeVM)
        {
          IsCentralizedVM = true;
        }
        else
        {
          IsCentralizedVM = false;
        }

        foreach (DataRow row in dt.Rows)
        {
          if ("0" == row["Contact_Type"].ToString())
          {
            // A value that does not parse as a bool, such as an empty cell, is replaced with
            // isOwnVM. This happens before the cast below reads the column.
            if (!bool.TryParse(row["IsManualKeyInVM"].ToString(),out _isManualkey))
            {
              row["IsManualKeyInVM"] = isOwnVM;
            }

            // The column is unboxed directly to bool. Rows marked as manually keyed keep their
            // Voice_Mail untouched.
            if (!(bool)row["IsManualKeyInVM"])
            {
              VoiceMailNum = row["Voice_Mail"].ToString();
              // VoiceMailNum is passed by ref, so whatever the check leaves in it is written back
              // when it returns true. When it returns false, the row gets the supplied vm and the
              // centralized flag instead.
              if (!CA.Common.clsContactListOperation.m_singleton.IsVMFromPBX(ref VoiceMailNum))
              {
                row["Voice_Mail"] = vm;
                row["IsCentralizedVM"] = IsCentralizedVM;
              }
              else
              {
                row["Voice_Mail"] = VoiceMailNum;
              }
            }
          }
        }
      }
    }
    #endregion
    /// <summary>
    /// Searches the table's DefaultView, so its row filter applies, for a non-Common contact with
    /// the given ID. Returns false when there is no data source, no match, or an exception, such as
    /// a DataSource that is not a DataTable.
    /// </summary>
    private bool FocusValidation(int inewContactID)
    {
      if (this.dgvContactList.DataSource == null)
        return false;
      bool return_Value = false;
      try
      {
        foreach (DataRowView drv in ((DataTable)(this.dgvContactList.DataSource)).DefaultView)
        {
          if ((int)drv["contactID"] == inewContactID && (CEnum.CAContactType)drv["ContactType"] != CEnum.CAContactType.Common)
          {
            return_Value = true;
            break;
          }
        }
      }
      catch (Exception e)
      {
        LoggerIF.CErrorLog.writeError(string.Format("[CScreen - FocusValidation] Exception : {0}", e.Message));
      }
      return return_Value;
    }
    /// <summary>
    /// Walks the grid's own rows in display order and returns the first non-Common row with the
    /// given contactID, or null. Rows whose contactID cell is null are skipped before the int cast.
    /// </summary>
    private DataGridViewRow FindBackSelectedIndex(int _Index)
    {
      for (int Iterator = 0; Iterator < this.dgvContactList.Rows.Count; Iterator++)
      {
        if (this.dgvContactList.Rows[Iterator].Cells["contactID"].Value != null)
        {
          if ((int)this.dgvContactList.Rows[Iterator].Cells["contactID"].Value == _Index && (CEnum.CAContactType)this.dgvContactList.Rows[Iterator].Cells["ContactType"].Value != CEnum.CAContactType.Common)
          {
            return this.dgvContactList.Rows[Iterator];
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Keeps the timer and CDataBuffer.bIsContactNameAutoUpdate in step, then refreshes the
    /// auto-update menus of the open child windows.
    /// </summary>
    public void SetContactNameAutoUpdateTimerTimer(bool bStartTimer)
    {
      this.contactNameAutoUpdateTimer.Enabled = bStartTimer;
      CDataBuffer.bIsContactNameAutoUpdate = bStartTimer;

      this.DisableOrEnableContactModification(bStartTimer);

      LoggerIF.CDebugLog.writeInfo(string.Format("[CScreen - SetContactNameAutoUpdateTimerTimer] Enability of Timer for automatic contact name update is set to {0}", bStartTimer));
    }
    /// <summary>
    /// The search dialog refreshes its menu from shared state with no argument, while History
    /// receives the flag. Windows that are null or disposed are skipped.
    /// </summary>
    private void DisableOrEnableContactModification(bool bDisbale)
    {
      if (OneLookSearchDlg != null && !OneLookSearchDlg.IsDisposed)
      {
        OneLookSearchDlg.UpdateMenu_ContactNameAutoUpdate();
      }
      if (History != null && !History.IsDisposed)
      {
        History.UpdateMenu_ContactNameAutoUpdate(bDisbale);
      }
    }
    /// <summary>
    /// Each tick requests the extension group members with -1. Success or failure is recorded in
    /// bIsAutoUpdateRetreiveContactName, and the interval is logged in minutes.
    /// </summary>
    private void contactNameAutoUpdateTimer_Tick(object sender, EventArgs e)
    {
      if (!CClientEngineClientIF.GetExtensionGroupMember(-1))
      {
        CDataBuffer.bIsAutoUpdateRetreiveContactName = false;
        LoggerIF.CDebugLog.writeInfo(string.Format("[CScreen - contactNameAutoUpdateTimer_Tick] Fail to call API GetExtensionGroupMember after interval {0} min", CDataBuffer.ContactNameAutoUpdateInterval));
      }
      else
      {
        CDataBuffer.bIsAutoUpdateRetreiveContactName = true;
        LoggerIF.CDebugLog.writeInfo(string.Format("[CScreen - contactNameAutoUpdateTimer_Tick] API GetExtensionGroupMember is successfully called after interval {0} min", CDataBuffer.ContactNameAutoUpdateInterval));
      }
    }
    /// <summary>
    /// While auto-update is on, turns off every contact add, modify, delete, copy and CSV transfer
    /// item in the three menus. This method only ever sets Enabled to false.
    /// </summary>
    private void UpdateContactNameAutoUpdateMenu()
    {
      if (CDataBuffer.bIsContactNameAutoUpdate)
      {
        deletemulcontactstoolStripMenuItem.Enabled = false;
        deleteContactToolStripMenuItem1.Enabled = false;
        modifyContactToolStripMenuItem.Enabled = false;
        copyContactListFromPBXExtensionListToolStripMenuItem.Enabled = false;
        transferContactListFromCSVTitleToolStripMenuItem.Enabled = false;
        saveContactListToCSVFileToolStripMenuItem.Enabled = false;
        addNewContactToolStripMenuItem1.Enabled = false;
        viewAndModifyContactToolStripMenuItem.Enabled = false;
        deleteContactToolStripMenuItem.Enabled = false;
        more_delmulcontactstoolStripMenuItem.Enabled = false;
        copyContactListFromPBToolStripMenuItem.Enabled = false;
        xExtensionListToolStripMenuItem.Enabled = false;
        saveContactToCSVFileToolStripMenuItem.Enabled = false;
        addNewContactToolStripMenuItem.Enabled = false;
      }
    }
    /// <summary>
    /// Writes new contact names into the grid's data rows and into an open popup, keeping the
    /// selection when the grid is sorted by name.
    /// </summary>
    public void UpdateGridViewDisplayName(DataTable dtblTemp)
    {
      try
      {
        LoggerIF.CDebugLog.writeInfo(string.Format("[CScreen - UpdateGridViewDisplayName] Update display name in datagridview"));
        ArrayList selectedID = new ArrayList();
        // Selected IDs are captured only when the grid is sorted on "Contact". Renaming changes
        // that column's values, so the rows can move and the selection must be restored by ID.
        if (this.dgvContactList.SelectedRows.Count > 0 && dgvContactList.SortedColumn != null && dgvContactList.SortedColumn.Name.Equals("Contact"))
        {
          foreach (DataGridViewRow row in this.dgvContactList.SelectedRows)
          {
            selectedID.Add(this.dgvContactList.Rows[row.Index].Cells["contactID"].Value);
          }
        }
        if (dtblTemp != null)
        {
          DataRow dr;
          foreach (DataRow row in dtblTemp.Rows)
          {
            // Finds the matching personal contact row by ID and office phone, then sets
            // DisplayName and the sortable Contact value. AcceptChanges clears the row's modified
            // state.
            dr = CA.Common.clsContactListOperation.m_singleton.GetPersonalContactDataGridView((int)row["ContactID"], row["Phone_Office"].ToString(), CEnum.CAContactType.Personal);

            if (dr != null)
            {
              dr["DisplayName"] = row["Contact_Name"].ToString();
              dr["Contact"] = new CCSSortableItem(row["Contact_Name"].ToString());
              dr.AcceptChanges();
            }
            // The popup is refreshed only while shown and only if it displays this same phone and
            // contact ID.
            if (this.cContactListPopup.BIsShown && this.cContactListPopup != null && CurrentContactPopupData != null && CurrentContactPopupData["Phone_Office"].Equals(row["Phone_Office"])
              && CurrentContactPopupData["ContactID"].Equals(row["ContactID"]))
            {
              CurrentContactPopupData["Contact_Name"] = row["Contact_Name"].ToString();
              CurrentContactPopupData["First_Name"] = row["First_Name"].ToString();
              CurrentContactPopupData["Last_Name"] = row["Last_Name"].ToString();
              cContactListPopup.UpdateDisplayName(row["Contact_Name"].ToString());
            }
          }
        }
        // selectedID is non-empty only if SortedColumn was non-null when it was captured. The name
        // check here reselects rows by ID and clears selection on all others.
        if (this.dgvContactList.Rows.Count > 0 && selectedID.Count > 0 && dgvContactList.SortedColumn.Name.Equals("Contact"))
        {
          foreach (DataGridViewRow row in this.dgvContactList.Rows)
          {
            if (selectedID.Contains(row.Cells["contactID"].Value))
            { row.Selected = true; }
            else
            {
              row.Selected = false;
            }
          }
        }
        // Passes null arguments to tell the function key window that contact details changed.
        if (m_FunctionKey != null)
        {
          this.m_FunctionKey.OnChangeContactListDetails(null, null);
        }
      }
      catch (Exception e)
      {
        LoggerIF.CErrorLog.writeError("[CScreen -UpdateGridViewDisplayName]" + e.Message.ToString());
      }
    }

    /// <summary>
    /// Does nothing while the history UI is marked open. Otherwise it drops the reference.
    /// </summary>
    public void GarbageCollectHistoryWindow()
    {
      if (CDataBuffer.m_CommonData.IsHistoryUIOpened)
        return;
      if (this.History != null)
      {
        this.History = null;
      }
    }
    /// <summary>
    /// Unsubscribes the display-status handler before dropping the window. A matching delegate,
    /// with the same target and method, removes the subscription.
    /// </summary>
    public void GarbageCollectICDGroupWindow()
    {
      if (CDataBuffer.m_CommonData.IsICDGroupUIOpened)
        return;
      if (this.ICDGroup != null)
      {
        this.ICDGroup.updateIcdDisplayStatus -= new EventHandler<Components.CCustomItems.EventArgs<CEnum.ICDGroupLoginState>>(updateICDGroupDisplay);
        this.ICDGroup = null;
      }
    }
    /// <summary>
    /// Dropped only when the compact ICD UI is not marked open.
    /// </summary>
    public void GarbageCollectICDGroupCompactWindow()
    {
      if (CDataBuffer.m_CommonData.IsICDGroupCompactUIOpened)
        return;
      if (this.ICDGroupCompact != null)
      {
        this.ICDGroupCompact = null;
      }
    }
    /// <summary>
    /// The SDMakeCall subscription is removed before the reference is cleared.
    /// </summary>
    public void GarbageCollectSpeedDialWindow()
    {
      if (CDataBuffer.m_CommonData.IsSpeedDialUIOpened)
        return;
      if (this.sd != null)
      {
        this.sd.SDMakeCall -= new EventHandler<Components.CCustomItems.EventArgs<string>>(sd_SDMakeCall);
        this.sd = null;
      }
    }
    /// <summary>
    /// Removes both function-key handlers and the two grid handlers that pointed at the window,
    /// then disposes it. Among these cleanup methods, only this one calls Dispose.
    /// </summary>
    public void GarbageCollectFuncKeyWindow()
    {
      if (CDataBuffer.m_CommonData.IsFuncKeyUIOpened)
        return;
      if (this.m_FunctionKey != null)
      {
        this.m_FunctionKey.CAActivate -= new EventHandler(m_FunctionKey_CAActivate);
        this.m_FunctionKey.buttonClicked_Event -= new EventHandler<Components.CCustomItems.EventArgs<string, string>>(functionkey_buttonClicked_Event);
        this.dgvContactList.Sorted -= new EventHandler(this.m_FunctionKey.OnChangeExtensionListSortOrder);
        this.dgvContactList.CellValueChanged -= new DataGridViewCellEventHandler(this.m_FunctionKey.OnParentRefresh);
        this.m_FunctionKey.Dispose();

        this.m_FunctionKey = null;
      }
    }

    /// <summary>
    /// Sends a follow-up request for an existing call from the own extension. Only ParkCall uses
    /// iParkDeviceNum and only VMTransfer uses strVMTransferDest. Unlisted request types are
    /// ignored.
    /// </summary>
    public void DispatchSubsequentCallControlRequest(CEnum.RQ_CALL CallRequest, string strCallId, string strCallerId, int iParkDeviceNum, string strVMTransferDest)
    {
      switch (CallRequest)
      {
        case CEnum.RQ_CALL.HoldCall:
          CClientEngineClientIF.HoldCall(CDataBuffer.strExt, strCallId, ref CCallControl.iGenericReqID);
          break;

        // Besides preparing the transfer, this marks a transfer as ongoing, records the call as
        // unscreened, and refreshes dialled history, in that order.
        case CEnum.RQ_CALL.PrepareTransfer:
          CA.CallControl.CClsCallControl.GetCallControlInstance().PrepareTransferCall(strCallId, strCallerId);
          CDataBuffer.bTrasferOnGoing = true;
          CDataBuffer.strUnscreenedCallID = strCallId;
          UpdateDialledHistory();
          break;

        case CEnum.RQ_CALL.ParkCall:
          CClientEngineClientIF.ParkCall(CDataBuffer.strExt, strCallId, iParkDeviceNum);
          break;

        // A false return shows a generic failure message. HoldCall, ParkCall and PrepareConference
        // report nothing here.
        case CEnum.RQ_CALL.TwoWayRec:
          if (!CClientEngineClientIF.TwoWayRec(CDataBuffer.strExt, strCallId, strCallerId))
          {
            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
          }
          break;

        case CEnum.RQ_CALL.VMTransfer:
          if (!CClientEngineClientIF.TransferToVM(CDataBuffer.strExt, strCallId, strCallerId, strVMTransferDest))
          {
            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
          }
          break;

        case CEnum.RQ_CALL.PrepareConference:
          CClientEngineClientIF.PrepareConference(CDataBuffer.strExt, strCallId, strCallerId);
          break;
      }
    }

    #region(Outlook Call Event)

    /// <summary>
    /// Turns an Outlook dial request into a call based on the phone type. e.destinationNumber is
    /// rewritten in place for home and other phones, so the event args carry the number actually
    /// used.
    /// </summary>
    public void CallController_MakeCall(object sender, MakeCallEvtArgs e)
    {
      switch (e.phoneType)
      {
        // Work and combined numbers are dialled unchanged with the contact's association ID.
        case PhoneType.DeskAndMobile:
        case PhoneType.WorkPhone:
          AutoTransferOrConfByOffhook(e.destinationNumber, false, false, true, e.asscId);

          break;
        case PhoneType.HomePhone:
          // Prefixes the OUTSIDEAUTO feature number. A feature number F and destination D produce
          // "FD".
          e.destinationNumber = string.Format("{0}{1}", CDialModifier.GetInstance().GetFeatureNum((int)CConstant.FeatureCodeType.OUTSIDEAUTO), e.destinationNumber);
          AutoTransferOrConfByOffhook(e.destinationNumber, true, false, false);

          break;
        case PhoneType.OtherPhone:
          // The destination is replaced by the voicemail group number. The call is made, and
          // bIsCalltoVM set, only when that number is non-empty.
          e.destinationNumber = CA.CallControl.CClsCallControl.GetCallControlInstance().GetVMGroup();
          if (!String.IsNullOrEmpty(e.destinationNumber))
          {
            CDataBuffer.bIsCalltoVM = true;
            MakeCall(e.destinationNumber);
          }
          break;
      }
    }
    /// <summary>
    /// Without a call ID, only answer and hang-up are handled. With one, a temporary button serves
    /// as the sender and is disposed afterwards.
    /// </summary>
    public void CallController_CallButtonClicked(object sender, CallServiceEvtArgs e)
    {
      if (string.IsNullOrEmpty(e.callId))
      {
        switch (e.buttonName)
        {
          case "tsAnswerCall":
            AutoTransferOrConfByOffhook(string.Empty, true, true, false);
            break;

          case "tsHangUp":
            this.btnOnHook_Click(sender, new EventArgs());
            break;
        }
      }
      else
      {
        ToolStripButton btn = new ToolStripButton();
        switch (e.buttonName)
        {
          case "tsRedirectCall":
            ShowRedirectWindow(btn, e);
            break;

          case "tsTransferCall":
            // Transfers from Outlook always use the own server's association ID.
            AutoTransferOrConfByOffhook(e.destinationNumber, false, false, true, CDataBuffer.OwnServerAscId);
            break;

          default:
            // Naming the temporary button after e.buttonName lets the function-key handler treat
            // the request as a click on that button, with the call ID and window type as
            // arguments.
            btn.Name = e.buttonName;
            functionkey_buttonClicked_Event(btn, new Components.CCustomItems.EventArgs<string, string>(e.callId, e.windowType));
            break;
        }
        btn.Dispose();
      }
    }

    /// <summary>
    /// True when any open form in the application is modal. The Outlook park and history requests
    /// use it to do nothing while a dialog is up.
    /// </summary>
    bool IsModalDialogOpened
    {
      get
      {
        bool result = false;
        foreach (Form form in Application.OpenForms)
        {
          if (form.Modal)
          {
            result = true;
            break;
          }
        }
        return result;
      }
    }
    //Note: Show Topmost and set focu
    public void ShowTopMost(Form instance)
    {
      if (instance != null && !instance.IsDisposed)
      {
        // TopMost is set for the Show and Activate calls and reset afterwards, so the form comes
        // to the front without staying above other windows.
        instance.TopMost = true;
        instance.Show();
        instance.Activate();
        if (instance.CanFocus)
        {
          instance.Focus();
        }
        instance.TopMost = false;
      }
    }
    /// <summary>
    /// The retrieve dialog is shown only when ParkRetrieve returns true and no modal dialog is
    /// open.
    /// </summary>
    public void CallController_ParkRetrieve(object sender, EventArgs e)
    {
      if (!IsModalDialogOpened)
        if (CFunctionKeyActions.ParkRetrieve())
        {
          ShowTopMost(CFunctionKeyActions.ParkRetrieve_Dialog);
        }
    }
    public void CallController_ShowCallHistory(object sender, EventArgs e)
    {
      if (!IsModalDialogOpened)
      {
        // The flag is set before opening the all-calls history view.
        bInvokedByOutlook = true;
        this.HistoryItemsClicked("allCallsToolStripMenuItem");
      }
    }
    #endregion

    #region(Outlook Chat Event)
    /// <summary>
    /// Stores the requested extension, then either opens a chat session or queues a callback. Other
    /// chat types do nothing after the extension is stored.
    /// </summary>
    public void ContactController_StartChat(object sender, Components.CCustomItems.EventArgs<int, ChatType, string> e)
    {
      strOutlookChatExt = e.Value3;
      switch (e.Value2)
      {
        case ChatType.ChatSession:
          OpenChatSession(strOutlookChatExt, false, e.Value1);
          break;

        case ChatType.ChatCallback:
          // Duplicates and the user's own extension are never added to the callback list.
          if ((!CDataBuffer.ChatCallBackExtensionList.Contains(strOutlookChatExt))
            && (!strOutlookChatExt.Equals(CDataBuffer.strExt)))
            CDataBuffer.ChatCallBackExtensionList.Add(strOutlookChatExt);
          break;
      }
    }
    #endregion

    #region(Outlook Presence Control)

    /// <summary>
    /// Returns exactly two properties: index 0 for Start Chat and index 1 for Chat Callback.
    /// ContactController_GetContactMenuProperty reads them by these indexes. When chat is disabled,
    /// all four flags stay false, so both items are hidden and disabled.
    /// </summary>
    private List<ItemProperty> GetStartChatProperty(Lorvolin.CA.OutlookIntegrationDataContracts.Contact contact)
    {
      List<ItemProperty> prop = new List<ItemProperty>();
      bool ChatSession = false;
      bool enableToChat = false;
      bool inviteToChat = false;
      bool Callback = false;

      bool AssociatedIPT;
      if (!CDataBuffer.IsChatDisable)
      {
        // In server mode with networking, the association counts only if that server is connected.
        // Without networking, any non-zero AsscId counts. Outside server mode, it always counts.
        if (CDataBuffer.boIsServerMode)
        {
          if (CDataBuffer.boIsUseNetwork)
            AssociatedIPT = CA.DataAccess.clsNetworkOperationData.m_singleton.bIsServerConnected(contact.AsscId);
          else if (!contact.AsscId.Equals(ConstantLibrary.EMPTY_ZERO_INT))
            AssociatedIPT = true;
          else
            AssociatedIPT = false;
        }
        else
          AssociatedIPT = true;

        // in the case of contact which does not assosiated to any IPT or associated to remote IPT, Start Chat menu should be unavailable.
        if ((contact.PhoneType == PhoneType.DeskAndMobile) && AssociatedIPT)
        {
          // if this Communication Assistant is running as Server
          if (CDataBuffer.CurrentCAMode == CEnum.CAMode.Server)
          {
            enableToChat = true;
            ChatSession = true;
            Callback = false;
            inviteToChat = false;
          }
          // if this Communication Assistant is running as Client
          else
          {
            // A contact counts as online unless its PC status is NotLoggedIn.
            bool bPCStatus = (contact.PCStatus != PCStatus.NotLoggedIn);

            if (contact.ContactAvailability.ChatEnabled)
            {
              // Example: client mode, chat enabled, a non-group contact not logged in. Start Chat
              // is hidden and Chat Callback is shown and enabled. A group or a logged-in contact
              // shows Start Chat, enabled only when logged in.
              if ((contact.ContactType != Lorvolin.CA.OutlookIntegrationDataContracts.ContactType.Group) && !bPCStatus)
              {
                // Offline view in Chat window
                ChatSession = false;
                enableToChat = false;
                inviteToChat = true;
                Callback = true;
              }
              else
              {
                // Usual view in Chat window
                enableToChat = bPCStatus;
                ChatSession = true;
                inviteToChat = false;
                Callback = false;
              }
            }
            else
            {
              enableToChat = false;
              ChatSession = true;
              inviteToChat = false;
              Callback = false;
            }
          }
        }
        else
        {
          // Non-desk contacts and unassociated contacts see Start Chat shown but disabled, and no
          // callback.
          ChatSession = true;
          enableToChat = false;
          inviteToChat = false;
          Callback = false;
        }
      }

      // for ChatSession item
      ItemProperty StartChatProp = new ItemProperty();
      // Visible follows ChatSession and Enabled follows enableToChat. The callback item likewise
      // uses inviteToChat and Callback.
      StartChatProp.Enabled = enableToChat;
      StartChatProp.Visible = ChatSession;
      prop.Add(StartChatProp);

      // for ChatCallback item
      ItemProperty CallbackProp = new ItemProperty();
      CallbackProp.Enabled = Callback;
      CallbackProp.Visible = inviteToChat;
      prop.Add(CallbackProp);
      return prop;
    }

    // function for ContactController_GetContactMenuProperty
    public void ContactController_GetContactMenuProperty(object sender, Components.CCustomItems.EventArgs<Lorvolin.CA.OutlookIntegrationDataContracts.Contact> e)
    {
      // Builds the Transfer, AutoTransfer, ChatSession and ChatCallback properties for one contact
      // and raises GetContactMenuPropertyResponse keyed by the contact's office phone. A null
      // contact returns without raising the event.
      bool enableTransfer = false;
      bool autoTransfer = true;

      Dictionary<ContextMenuPropertyType, ItemProperty> result
        = new Dictionary<ContextMenuPropertyType, ItemProperty>();

      Lorvolin.CA.OutlookIntegrationDataContracts.Contact contact = e.Value1;
      if (contact == null)
        return;

      // GetResultOfAutoTransfer runs before m_bAutoTransfer is read in the branch below.
      try
      {
        // Enable Auto Key-In Mode while calling
        GetResultOfAutoTransfer();

        // The current call mode is transfer mode with consultation call
        if (!CClsCallControl.GetCallControlInstance().IsOnGoingConference())
        {
          enableTransfer = true;
        }

        // The call target is Communication Assistant's owner.
        if (contact.PhoneOffice == CDataBuffer.strExt)
        {
          autoTransfer = true;
        }
        // The call target is CA contact and phone status is offhook
        else if (contact.PhoneStatus == PhoneStatus.OffHook
          && CClsCallControl.GetCallControlInstance().IsAllowTransferToPhone()
          && m_bAutoTransfer)
        {
          // Example: another contact is off-hook, transfer to phone is allowed and m_bAutoTransfer
          // is set. Transfer is then hidden and disabled, and AutoTransfer is visible and enabled.
          // For the own extension, Transfer is visible and AutoTransfer hidden.
          autoTransfer = false;
          enableTransfer = false;
        }
        else
        {
          autoTransfer = true;
        }

        // for Transfer item
        ItemProperty TransferPro = new ItemProperty();
        TransferPro.Visible = autoTransfer;
        TransferPro.Enabled = enableTransfer;

        // for AutoTransfer item
        ItemProperty AutoTransferPro = new ItemProperty();
        // The AutoTransfer item always takes the opposite visibility and enabled state of
        // Transfer.
        AutoTransferPro.Visible = !autoTransfer;
        AutoTransferPro.Enabled = !enableTransfer;

        List<ItemProperty> StartChatProp = GetStartChatProperty(contact);

        // for StartChat item
        ItemProperty ChatSessionPro = new ItemProperty();
        ChatSessionPro.Visible = StartChatProp[ConstantLibrary.ZERO_INT].Visible;
        ChatSessionPro.Enabled = StartChatProp[ConstantLibrary.ZERO_INT].Enabled;

        // for ChatCallback item
        ItemProperty ChatCallbackPro = new ItemProperty();
        ChatCallbackPro.Visible = StartChatProp[ConstantLibrary.ONE_INT].Visible;
        ChatCallbackPro.Enabled = StartChatProp[ConstantLibrary.ONE_INT].Enabled;

        // Each key is added once. Dictionary.Add would throw on a repeated key, and the exception
        // would be logged.
        result.Add(ContextMenuPropertyType.Transfer, TransferPro);
        result.Add(ContextMenuPropertyType.AutoTransfer, AutoTransferPro);
        result.Add(ContextMenuPropertyType.ChatSession, ChatSessionPro);
        result.Add(ContextMenuPropertyType.ChatCallback, ChatCallbackPro);
        StartChatProp = null;

        // Raised only when there is at least one subscriber. The event is static, so every
        // subscriber receives the result from any instance.
        if (GetContactMenuPropertyResponse != null)
          GetContactMenuPropertyResponse(this,
            new Components.CCustomItems.EventArgs<string, Dictionary<ContextMenuPropertyType, ItemProperty>>(contact.PhoneOffice, result));
        result = null;
      }
      catch (Exception ex)
      {
        LoggerIF.CErrorLog.writeError(
          string.Format("[Cscreen - ContactController_GetContactMenuProperty] - {0}", ex.Message));
      }
    }
    /// <summary>
    /// Static, so the response is shared by all screens rather than tied to one instance.
    /// </summary>
    internal static event EventHandler<Components.CCustomItems.EventArgs<string, Dictionary<ContextMenuPropertyType, ItemProperty>>> GetContactMenuPropertyResponse;

    #endregion

    #region (Go to Presence Control)
    /// <summary>
    /// Applies a presence status chosen in Outlook by replaying a click on the function list menu.
    /// IDs of zero or below are logged and ignored.
    /// </summary>
    public void PresenceController_SetPresenceStatus(object sender, Components.CCustomItems.EventArgs<int> e)
    {
      if (e.Value1 <= 0)
      {
        LoggerIF.CErrorLog.writeError(
          string.Format("[CScreen - PresenceController_SetPresenceStatus] Incorrect Presence status Id received = {0}", e.Value1.ToString()));
        return;
      }
      // prepare dummy tscmi object
      ToolStripMenuItem tscmi = new ToolStripMenuItem();
      // The temporary item carries the menu's name and, in its Tag, the status ID as a string, for
      // example 3 becomes "3". It is disposed after the handler returns.
      tscmi.Name = "dmFunctionList";
      ToolStripItemClickedEventArgs e1 = new ToolStripItemClickedEventArgs(tscmi);
      e1.ClickedItem.Tag = e.Value1.ToString();

      // execute method
      dmFunctionList_DropDownItemClicked(tscmi, e1);

      // dispose object
      tscmi.Dispose();
    }
    #endregion
    #endregion "Add variable"
  }
}
