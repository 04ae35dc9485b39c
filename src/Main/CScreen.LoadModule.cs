/*
 * Sets up the main screen after login and keeps its status widgets current. LoadModule reads the
 * first row of the login-info table, the option and app-info tables and other shared CDataBuffer
 * state to fill labels, menus, the dial box, button mode, mute, the start-up function and
 * auto-minimize, then sizes and shows the contact-list columns from stored values or measured
 * defaults. The other methods refresh single widgets and are called from LoadModule or from
 * outside: voicemail and missed-call buttons, compact or normal layout, disconnected banners, the
 * Copy & Call hot key and contact login states. bLargeMode, bNormalMode and bIsLANConnected are
 * state on the form that these methods share.
 */
namespace CA.Main
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Diagnostics;
  using System.Drawing;
  using System.Drawing.Imaging;
  using System.Drawing.Printing;
  using System.Net.NetworkInformation;
  using System.Web;
  using System.Windows.Forms;
  using AxWMPLib;
  using CA.CallControl;
  using CA.Common;
  using CA.DataBase;
  using CA.Functionlist;
  using CA.Login;
  using CA.Properties;
  using Components;
  using Components.CCustomItems;
  using Components.CForm;
  using GlobalData;
  using GlobalData.DataStructure;
  using System.Linq;

  internal partial class CScreen : Components.CForm.CPanelForm
  {
    /// <summary>
    /// Any exception in the body, such as an empty login-info table making Rows[0] fail, is logged
    /// by the catch at the end, and every setup step after the failing one is skipped.
    /// </summary>
    internal void LoadModule(CEnum.CAMode CAMode)
    {
      LoggerIF.CDebugLog.writeInfo(string.Format("[MAIN] Module setup started."));
      try
      {
        lblSelfExtension.Text = CDataBuffer.strExt;  // Ext. update.
        lblSelfExtension.Text += ": ";
        // Must be set before UpdateMSWIcon below, which shows the voicemail button only while
        // bIsLANConnected is true.
        bIsLANConnected = CMain.bIsload;
        GlobalData.CData.bIsDisconnected = !bIsLANConnected;  // When bIsload is false then bIsDisconnect is true or vise-verser(opposite).
        InitLanguage();  // Language.
        UpdateFollowMeHistory();
        ShowCompactButton();
        
        // Update Voicemail ICON
        UpdateMSWIcon();
        
        // Process the mode.
        if (!CAMode.Equals(CEnum.CAMode.basic))
        {
          // The ACD button is set up in every mode except basic.
          SetupACDButton();
        }

        // Update Missed Call ICON
        UpdateMissedCall(0);

        // UpdateMissedCall(0) above resets the counter kept in the button's Tag, so the stored
        // count read here and any server items are added from zero rather than on top of an old
        // value.
        int iMissedCall = 0;
        iMissedCall = (int)CDataBuffer.dtblLoginInfo.Rows[0]["MissedCall"];
        // Setup CC Ui.
        CDataBuffer.iCCMode = (int)CDataBuffer.dtblLoginInfo.Rows[0]["CC_Mode"];
        // The call-control and TMR window positions are restored from the login row so those
        // windows reopen where they were last placed.
        CDataBuffer.ptCallLastPos.X = (int)CDataBuffer.dtblLoginInfo.Rows[0]["CC_X_Location"];
        CDataBuffer.ptCallLastPos.Y = (int)CDataBuffer.dtblLoginInfo.Rows[0]["CC_Y_Location"];
        CDataBuffer.ptTMRLastPos.X = (int)CDataBuffer.dtblLoginInfo.Rows[0]["TMR_X_Location"];
        CDataBuffer.ptTMRLastPos.Y = (int)CDataBuffer.dtblLoginInfo.Rows[0]["TMR_Y_Location"];


        if (CDataBuffer.boIsServerMode)  //server.
        {
          // Only in server mode and outside basic mode are missed calls held on the server added;
          // AddMissedCallItem returns how many it added.
          if (CAMode != CEnum.CAMode.basic) //! basic mode.
            iMissedCall = iMissedCall + AddMissedCallItem();
        }

        scheduleToolStripMenuItem.Visible = false;
        
        // A zero or negative total leaves the button hidden after the reset above.
        if (iMissedCall > 0)
          UpdateMissedCall(iMissedCall);
        string strPath = "";
        // Select the path to last time used, for Saving.
        strPath = CLastFileOpenPathHelper.GetInstance.OpenFileDialogDefaultPath(
          CLastFileOpenPathHelper.eOpenFileBrowser.ImportExportBrowseXMLCSVFile);
        // Both file dialogs share the last path used for XML/CSV import or export.
        m_saveFileDialog.InitialDirectory = strPath;
        m_openFileDialog.InitialDirectory = strPath;
        LoggerIF.CDebugLog.writeInfo(string.Format(
          "[CScreen-LoadModule] XML/CSV initial path={0}", strPath));

        // Menu.
        optionToolStripMenuItem.Text = CConstant.GetInstance.FL_OPTION;
        modifyToolStripMenuItem.Text = CConstant.GetInstance.FL_MODIFY;
        newSettingToolStripMenuItem.Text = CConstant.GetInstance.FL_NEWSETTING;

        // Client from CA (JAN 2016).
        if (!CDataBuffer.boIsServerMode)
        {
          // These two copy items are enabled only when not in server mode.
          copyContactListFromPBToolStripMenuItem.Enabled = true;
          copyContactListFromPBXExtensionListToolStripMenuItem.Enabled = true;
        }

        cbDialBox.Enabled = true;   // Enable dial box.

        btnOffHook.Enabled = true;          //Offhook.
        btnOnHook.Enabled = true;           //Onhook.
        btnOffHook1.Enabled = true;          //Offhook.
        btnOnHook1.Enabled = true;           //Onhook.

        // Right menu Edit/Delete.
        SpeedDialRightMenu.Enabled = true;

        // Get Function Absent List Data (structure) from database.
        CDataBuffer.currentAMLinkList = CDataBuffer.dtblAbsentMsgIconLink.Copy();

        // Runs after the link list copy above so the function list can use the current
        // absent-message links.
        updateFunctionList(); // Initialise Absent message and function list identically in case of null.

        // Supervisor mode skips the dial history and loads the supervisor view instead.
        if (CAMode != CEnum.CAMode.supervisor)
        {
          Int32 num_record;
          Int32 i;

          // Set Combo Box ext history. 
          num_record = CDataBuffer.dtblDialHistory.Rows.Count;

          if (num_record > 0)
          {
            // Caps the dial box at the first ten history rows in table order; with 25 rows, rows 0
            // to 9 are added, and with 4 rows all four are.
            if (num_record > 10)//first 10 records.
              num_record = 10;
            for (i = 0; i < num_record; i++)
              cbDialBox.Items.Add(CDataBuffer.dtblDialHistory.Rows[i]["Phone_No"].ToString());
          }

          UpdateDialledHistory();
        }
        else
        {  
          LoadSupervisor();
        }

        // The contact master table is set up before sorting is restored and tooltips and history
        // names are refreshed, since those steps work on the contact data.
        InitContactMasterTable();
        RestoreDataGridViewSortingFromDB();
        // Update tool tips, such as buttons and fkeys, and Absentmsg icons.
        UpdateToolTips();
        // Update Dialled History Contact Name.
        UpdateDialledHistory();
        // Update Contact List history from CA settings.
        UpdateFollowMeHistory();
        // Update Voicemail ICON
        UpdateMSWIcon();
        // Apply fwd nr to the timer label.
        if (CDataBuffer.IsVisibleFollowMe())
        {
          lblMyUsingPhone.Visible = true;
          lblMyUsingPhoneNumber.Visible = true;
        }
        else
        {
          lblMyUsingPhone.Visible = false;
          lblMyUsingPhoneNumber.Visible = false;
        }

        /* Get Button Mode.*/
        int TempBtnMode;
        TempBtnMode = (int)CDataBuffer.dtblLoginInfo.Rows[0]["Button_Mode"];

        // Button_Mode -1 picks the size from the screen: on a primary monitor 768 pixels high,
        // console, console trial and supervisor users get small buttons, and all other users and
        // screen heights get large ones. For example, a 1080-pixel-high monitor gives large
        // buttons in every mode.
        if(TempBtnMode == -1){ //Step mode.
          if (SystemInformation.PrimaryMonitorSize.Height == 768 &&
            (CLogin.CAUserMode == CEnum.CAMode.console ||
            CLogin.CAUserMode == CEnum.CAMode.consoletrial ||
            CLogin.CAUserMode == CEnum.CAMode.supervisor))
            bLargeMode = false;
          else
            bLargeMode = true;
        }

        else if(TempBtnMode == 0){  //Large mode.
          // Button_Mode 0 forces large buttons, and any other value besides -1 forces small ones.
          bLargeMode = true;
        }
        else{                     //Small mode.
          bLargeMode = false;
        }
        // Check Mute mode.


        if (CDataBuffer.dtblLoginInfo.Rows[0]["Mute"] != System.DBNull.Value)
        {

          // Mute is applied only when the stored value is true; false or a null column both leave
          // sound on.
          if ((bool)CDataBuffer.dtblLoginInfo.Rows[0]["Mute"])
          {
            CWindowsMediaPlayer.GetPlayerInstance().MuteSound = true;

          }
          else
          {
            CWindowsMediaPlayer.GetPlayerInstance().MuteSound = false;
          }
        }
        else
        {
          CWindowsMediaPlayer.GetPlayerInstance().MuteSound = false;
        }
        


        // bLargeMode is inverted right after the mode is applied, so it then holds the opposite of
        // the current size; bIsLargeMode inverts it again to report the applied mode, and LoadMode
        // calls UpdateButtonMode(!bLargeMode) to apply the same mode again.
        UpdateButtonMode(bLargeMode);
        bLargeMode = !bLargeMode;
        // Registers the Copy & Call key from the current key mapping.
        SetGlobalHotKey();

        // Set "Search" box null.
        tbSearchBox.Text = "";
        cbDialBox.Text = "";

        // Set when the start-up absent message was already cleared, so the default message from
        // the list's Tag is not applied afterwards.
        bool bExecFnOption = false;

        // If Set By Function, Exec and Set value don't execute function option. 
        if (dmFunctionList.Text.Length == 16 && dmFunctionList.Text[15] == '*')
        {
          FunctionExecution.SetAbsentMessage(CDataBuffer.strExt, "", CDataBuffer.UMPresenceNo);
          bExecFnOption = true;
        }

        //Auto Run Function, When Logged ON.Patch-20080624
        bool funcExecuted = ExecuteFunctionOption(
          CDataBuffer.dtblOption.Rows[0]["Clear_On_Start_Server_Funct_Name"].ToString(),
          CDataBuffer.dtblOption.Rows[0]["Clear_On_Start_Funct_Name"].ToString(),
          CDataBuffer.dtblOption.Rows[0]["Clear_On_Start"].ToString());

        // The list's Tag message is applied only when no start-up function ran and the message was
        // not cleared above.
        if (!funcExecuted && !bExecFnOption)
        {
          FunctionExecution.SetAbsentMessage(CDataBuffer.strExt, dmFunctionList.Tag.ToString(), CDataBuffer.UMPresenceNo);
        }

        // When option row 1 exists on Windows Vista or 7, AutoMin is set to false and written back
        // through UpdateTable.
        if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
        {

          //Consider the Case of Windows Vista.Patch-20080624
          if (bIsWindowsVistaOrWindows7)
          {
            CWrapManager.Set("AutoMin", false);
            CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_option);
          }
        }

        //Modified code to allow Auto Minimize of CA window when Mouse moved away from CA Window-20080624
        if ((CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option)) &&
            (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo)))
        {
          // Raised only when both the option row and the app-info row are found, since the event
          // arguments are read from both tables.
          SetAutoMinimizeEvent(this,new Components.CCustomItems.EventArgs<int, bool, int>(
            (int)CDataBuffer.dtblOption.Rows[0]["Min_App"],             // To Enable Minimize CA Window Option,determines whether Auto minimize is checked or not.
            (bool)CDataBuffer.dtblOption.Rows[0]["AutoMin"],            // AutoMinimize the Window if the mouse leaves the CA window i.e.DOWN INTO ICON FORM
            (int)CDataBuffer.dtblAppInfo.Rows[0]["Auto_Login"]));       //Check the Auto Login Check Box if enabled
         
        }

        // The ICD display check box is ticked only in supervisor mode.
        if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
        {
          chkbox_ICDDisplay.Checked = true;
        }
        else
        {
          chkbox_ICDDisplay.Checked = false;
        }

        // A stored Contact width is used when present, otherwise 204; the calculated width further
        // down can still replace it.
        if (CDataBuffer.dtblLoginInfo.Rows[0]["ContactColWidth"] != System.DBNull.Value)
        {
          dgvContactList.Columns["Contact"].Width =
                                (int)CDataBuffer.dtblLoginInfo.Rows[0]["ContactColWidth"];
        }
        else
        {
          dgvContactList.Columns["Contact"].Width = 204;
        }

        if (CDataBuffer.dtblLoginInfo.Rows[0]["ContactColVisible"] != System.DBNull.Value)
        {
          dgvContactList.Columns["Contact"].Visible = true;
        }

        // Default column widths come from text measured in the grid's own graphics: six W
        // characters give the default width and three give the minimum. If "WWWWWW" measures 60.3
        // pixels, FsWidth is Ceiling(60.3) + 1 = 62.
        System.Drawing.Graphics g = dgvContactList.ContactGridView.CreateGraphics();
        Font ff = new Font("Arial", 9, FontStyle.Regular);
        double fs = g.MeasureString("WWWWWW", ff).Width;
        double fsMin = g.MeasureString("WWW", ff).Width;
        int MinFsWidth = (int)System.Math.Ceiling(fsMin) + 1;
        int FsWidth = (int)System.Math.Ceiling(fs) + 1;
        // The Graphics and Font hold GDI resources, so both are disposed as soon as the widths are
        // known.
        g.Dispose(); g = null; ff.Dispose(); ff = null;

        // After an update from a CA version below 3, or when no Contact width is stored, Contact
        // takes whatever grid width the fixed columns and the office phone column leave free, and
        // PhoneOffice gets the measured default.
        if (CA.Common.ClsLoginState.GetInstance.UpdateFromOldCAversionBelow3 ||
          CDataBuffer.dtblLoginInfo.Rows[0]["ContactColWidth"] == System.DBNull.Value)
        {
          int dgvContactListTotalWidth = dgvContactList.ContactGridView.Width;
          int DynamicWidthContactCol = 0;

          if (CDataBuffer.CurrentCAMode != CEnum.CAMode.supervisor)
          {
            // For example, a 500-pixel grid with 30-pixel Status and AbsentMsgIcon columns gives
            // 500 - 30 - 30 - 25 = 415, and after subtracting FsWidth 62 the Contact column is
            // 353.
            DynamicWidthContactCol = dgvContactListTotalWidth -
                  dgvContactList.Columns["Status"].Width -
                  dgvContactList.Columns["AbsentMsgIcon"].Width - 25;
          }
          else
          {
            // Supervisor mode also shows the LoginLogoutList column, so its width is taken away
            // too.
            DynamicWidthContactCol = dgvContactListTotalWidth -
                  dgvContactList.Columns["LoginLogoutList"].Width -
                  dgvContactList.Columns["Status"].Width -
                  dgvContactList.Columns["AbsentMsgIcon"].Width - 25;
          }
          DynamicWidthContactCol = DynamicWidthContactCol - FsWidth;
          // A grid too narrow to give a positive width falls back to a fixed 135 pixels.
          if (DynamicWidthContactCol < 0)
          {
            DynamicWidthContactCol = 135;
          }
          dgvContactList.Columns["Contact"].Width = DynamicWidthContactCol;
          dgvContactList.Columns["PhoneOffice"].Width = FsWidth;
        }
        else if (CDataBuffer.dtblLoginInfo.Rows[0]["PhoneOfficeColWidth"] != System.DBNull.Value)
        {

          // A stored office phone width is used only when the calculated layout above was not
          // chosen.
          dgvContactList.Columns["PhoneOffice"].Width =
            (int)CDataBuffer.dtblLoginInfo.Rows[0]["PhoneOfficeColWidth"];
        }
        else
        {
          dgvContactList.Columns["PhoneOffice"].Width = FsWidth;
        }

        if (CDataBuffer.dtblLoginInfo.Rows[0]["PhoneOfficeColVisible"] != System.DBNull.Value)
        {
          dgvContactList.Columns["PhoneOffice"].Visible =
                             (bool)CDataBuffer.dtblLoginInfo.Rows[0]["PhoneOfficeColVisible"];
        }
        else
        {
          // The office phone column is shown by default, unlike the other phone, location and
          // email columns, which stay hidden unless a stored value shows them.
          dgvContactList.Columns["PhoneOffice"].Visible = true;
        }
        // Setting MinimumWidth above a column's current width makes DataGridView widen the column,
        // so a stored width narrower than three W characters is raised to that minimum.
        dgvContactList.Columns["Contact"].MinimumWidth = MinFsWidth;
        dgvContactList.Columns["PhoneOffice"].MinimumWidth = MinFsWidth;




        // Location, mobile, home, secretary, email and email-to-SMS columns each follow the same
        // pattern: stored width or FsWidth, stored visibility or hidden, then the shared minimum
        // width.
        if (CDataBuffer.dtblLoginInfo.Rows[0]["LocationColWidth"] != System.DBNull.Value)
        {
          dgvContactList.Columns["Location"].Width =
                                (int)CDataBuffer.dtblLoginInfo.Rows[0]["LocationColWidth"];
        }
        else
        {
          dgvContactList.Columns["Location"].Width = FsWidth;
        }

        if (CDataBuffer.dtblLoginInfo.Rows[0]["LocationColVisible"] != System.DBNull.Value)
        {
          dgvContactList.Columns["Location"].Visible =
                              (bool)CDataBuffer.dtblLoginInfo.Rows[0]["LocationColVisible"];
        }
        else
        {
          dgvContactList.Columns["Location"].Visible = false;
        }
        dgvContactList.Columns["Location"].MinimumWidth = MinFsWidth;


        if (CDataBuffer.dtblLoginInfo.Rows[0]["PhoneMobileColWidth"] != System.DBNull.Value)
        {
          dgvContactList.Columns["PhoneMobile"].Width =
                                (int)CDataBuffer.dtblLoginInfo.Rows[0]["PhoneMobileColWidth"];
        }
        else
        {
          dgvContactList.Columns["PhoneMobile"].Width = FsWidth;
        }

        if (CDataBuffer.dtblLoginInfo.Rows[0]["PhoneMobileColVisible"] != System.DBNull.Value)
        {
          dgvContactList.Columns["PhoneMobile"].Visible =
                              (bool)CDataBuffer.dtblLoginInfo.Rows[0]["PhoneMobileColVisible"];
        }
        else
        {
          dgvContactList.Columns["PhoneMobile"].Visible = false;
        }
        dgvContactList.Columns["PhoneMobile"].MinimumWidth = MinFsWidth;


        if (CDataBuffer.dtblLoginInfo.Rows[0]["PhoneHomeColWidth"] != System.DBNull.Value)
        {
          dgvContactList.Columns["PhoneHome"].Width =
                                (int)CDataBuffer.dtblLoginInfo.Rows[0]["PhoneHomeColWidth"];
        }
        else
        {
          dgvContactList.Columns["PhoneHome"].Width = FsWidth;
        }

        if (CDataBuffer.dtblLoginInfo.Rows[0]["PhoneHomeColVisible"] != System.DBNull.Value)
        {
          dgvContactList.Columns["PhoneHome"].Visible =
                              (bool)CDataBuffer.dtblLoginInfo.Rows[0]["PhoneHomeColVisible"];
        }
        else
        {
          dgvContactList.Columns["PhoneHome"].Visible = false;
        }
        dgvContactList.Columns["PhoneHome"].MinimumWidth = MinFsWidth;


        if (CDataBuffer.dtblLoginInfo.Rows[0]["PhoneSecretaryColWidth"] != System.DBNull.Value)
        {
          dgvContactList.Columns["PhoneSecretary"].Width =
                                (int)CDataBuffer.dtblLoginInfo.Rows[0]["PhoneSecretaryColWidth"];
        }
        else
        {
          dgvContactList.Columns["PhoneSecretary"].Width = FsWidth;
        }

        if (CDataBuffer.dtblLoginInfo.Rows[0]["PhoneSecretaryColVisible"] != System.DBNull.Value)
        {
          dgvContactList.Columns["PhoneSecretary"].Visible =
                              (bool)CDataBuffer.dtblLoginInfo.Rows[0]["PhoneSecretaryColVisible"];
        }
        else
        {
          dgvContactList.Columns["PhoneSecretary"].Visible = false;
        }
        dgvContactList.Columns["PhoneSecretary"].MinimumWidth = MinFsWidth;


        if (CDataBuffer.dtblLoginInfo.Rows[0]["EmailColWidth"] != System.DBNull.Value)
        {
          dgvContactList.Columns["Email"].Width =
                                (int)CDataBuffer.dtblLoginInfo.Rows[0]["EmailColWidth"];
        }
        else
        {
          dgvContactList.Columns["Email"].Width = FsWidth;
        }

        if (CDataBuffer.dtblLoginInfo.Rows[0]["EmailColVisible"] != System.DBNull.Value)
        {
          dgvContactList.Columns["Email"].Visible =
                              (bool)CDataBuffer.dtblLoginInfo.Rows[0]["EmailColVisible"];
        }
        else
        {
          dgvContactList.Columns["Email"].Visible = false;
        }
        dgvContactList.Columns["Email"].MinimumWidth = MinFsWidth;


        if (CDataBuffer.dtblLoginInfo.Rows[0]["EmailToSMSColWidth"] != System.DBNull.Value)
        {
          dgvContactList.Columns["EmailToSMS"].Width =
              (int)CDataBuffer.dtblLoginInfo.Rows[0]["EmailToSMSColWidth"];
        }
        else
        {
          dgvContactList.Columns["EmailToSMS"].Width = FsWidth;
        }

        if (CDataBuffer.dtblLoginInfo.Rows[0]["EmailToSMSColVisible"] != System.DBNull.Value)
        {
          dgvContactList.Columns["EmailToSMS"].Visible =
              (bool)CDataBuffer.dtblLoginInfo.Rows[0]["EmailToSMSColVisible"];
        }
        else
        {
          dgvContactList.Columns["EmailToSMS"].Visible = false;
        }

        dgvContactList.Columns["EmailToSMS"].MinimumWidth = MinFsWidth;

        // The header menu check marks are copied from the final column visibility so the menu
        // matches the grid.
        HdrOfficeToolStripMenuItem.Checked = dgvContactList.Columns["PhoneOffice"].Visible;
        HdrPBXCodeToolStripMenuItem.Checked = dgvContactList.Columns["Location"].Visible;
        HdrMobileToolStripMenuItem.Checked = dgvContactList.Columns["PhoneMobile"].Visible;
        HdrHomeToolStripMenuItem.Checked = dgvContactList.Columns["PhoneHome"].Visible;
        HdrSecretaryToolStripMenuItem.Checked = dgvContactList.Columns["PhoneSecretary"].Visible;
        HdrEmailToolStripMenuItem.Checked = dgvContactList.Columns["Email"].Visible;
        HdrEmailToSMSToolStripMenuItem.Checked = dgvContactList.Columns["EmailToSMS"].Visible;

        LoggerIF.CDebugLog.writeInfo(string.Format("[MAIN] Module setup completed."));
      }
      catch (Exception ex)
      {
        LoggerIF.CErrorLog.writeError(string.Format("[MAIN-LoadModule] {0}", ex.Message.ToString()));
      }
    }



    /// <summary>
    /// Fills in contact names for dial-history rows flagged SearchOutlook, using a dictionary from
    /// phone number to contact name, and saves the history table. A row whose number is missing or
    /// maps to an empty name keeps its flag and empty result for a later lookup.
    /// </summary>
    public void ContactController_GetOutlookContactNameListResponse(object sender, EventArgs<Dictionary<string, string>> e)
    {
      try
      {
        // A null event, null dictionary or missing history table ends the handler without changes.
        if (e == null || e.Value1 == null || DataBase.CDB_SETTING.CA_DTBL.DTBL_HISTORY == null)
        {
          return;
        }

        DataRow[] contacts = DataBase.CDB_SETTING.CA_DTBL.DTBL_HISTORY.Select("SearchOutlook = True");
        string contactName;

        foreach (DataRow row in contacts)
        {
          if (e.Value1.TryGetValue(row["Phone_No"].ToString(), out contactName) && (!string.IsNullOrEmpty(contactName)))
          {
            row["Name"] = contactName;
            // Clearing the flag keeps a row that already has a name from being looked up again.
            row["SearchOutlook"] = false;
          }
        }

        // Saved once after the loop, so all matched rows are written in one update.
        DataBase.CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_history);
      }
      catch (Exception ex)
      {
        LoggerIF.CErrorLog.writeError(string.Format("[CScreen-ContactController_GetOutlookContactNameListResponse] {0}", ex.Message));
      }
    }

    /// <summary>
    /// Runs the function chosen to start at login and reports whether one ran. fnServer and fnPbx
    /// carry the Sequence value for server and PBX connections, and blFn "0" enables the PBX
    /// choice. In server mode a non-empty fnServer runs regardless of blFn; in PBX mode nothing
    /// runs unless blFn is "0". Exceptions from the lookup or the execution reach the caller.
    /// </summary>
    public bool ExecuteFunctionOption(string fnServer, string fnPbx, string blFn)
    {
      bool triggeredExecuteFnnOption = false;
      bool executeFunctionOption = false;

      //if server connection   Patch-20080624
      if (CDataBuffer.boIsServerMode && !String.IsNullOrEmpty(fnServer))
      {
        triggeredExecuteFnnOption = true;
      }
      if (triggeredExecuteFnnOption || blFn == "0")
      {
        string SeqNo = "";

        //server connection
        if (CDataBuffer.boIsServerMode)
        {
          SeqNo = fnServer;          
        }
        else
        {
          SeqNo = fnPbx;
        }
        // An empty sequence runs nothing and the method returns false.
        if (!String.IsNullOrEmpty(SeqNo))
        {
          DataTable FunctionListTmp = CDataBuffer.dtblFunctionList;
          // SeqNo is placed into the filter as it stands, so fnServer "3" gives "Sequence = 3";
          // the text must be something the DataTable expression parser accepts as a Sequence
          // value.
          string select = "Sequence = ";
          select += SeqNo;
          select += "";
          DataRow[] functionDate = FunctionListTmp.Select(select);

          if (functionDate.Length > 0)
          {

            // Only the first row with that sequence is executed.
            DataRow row = FunctionListTmp.Select(select)[0];
            CA.Functionlist.FunctionExecution.ExecuteFunctionList(row);
            executeFunctionOption = true;
            if (CDataBuffer.boIsServerMode)
            {
              // In server mode the server is also told the executed function's name and sequence
              // for this extension.
              ClientEngine.Controller.CClientEngineClientIF.SetCAServerFunctionName(
                         CDataBuffer.strExt,
                         row["FN_Name"].ToString(),
                         (int)row["Sequence"]);
            }
          }
        }
      }
      // True only when a matching function row was found and executed.
      return executeFunctionOption;
    }

    /// <summary>
    /// Registers the Copy &amp; Call global hot key under id 100 from its key mapping, or
    /// unregisters id 100 when the mapping is missing or blank. The same id is used in both calls,
    /// so a later call replaces or removes this key.
    /// </summary>
    public void SetGlobalHotKey()
    {
      try
      {
        bool bCtrl = false;
        bool bShift = false;
        bool bAlt = false;
        bool bWindows = false;
        Keys key;

        clsKeyMapping cKeyMap = new clsKeyMapping();

        if (CData.KeyMappingData.GetKeyMappingByKeyName("Copy & Call <Global Key>", cKeyMap) == false)
        {
          UnregisterHotKey(Handle, 100);
          return;
        }

        // The mapping text lists the key and its modifiers separated by commas. For example, "C,
        // Shift, Control" loses "Control" and "Shift", then its commas, and trims to "C", which
        // parses as Keys.C with Ctrl and Shift set.
        string modifyKeyStr = cKeyMap.KeyID.Trim();
        if (modifyKeyStr == "")
        {
          UnregisterHotKey(Handle, 100);
          return;
        }

        if (modifyKeyStr.Contains("Control"))
        {
          bCtrl = true;
          modifyKeyStr = modifyKeyStr.Replace("Control", "");
        }

        if (modifyKeyStr.Contains("Alt"))
        {
          bAlt = true;
          modifyKeyStr = modifyKeyStr.Replace("Alt", "");
        }


        if (modifyKeyStr.Contains("Shift"))
        {
          bShift = true;
          modifyKeyStr = modifyKeyStr.Replace("Shift", "");
        }


        modifyKeyStr = modifyKeyStr.Replace(",", "");
        modifyKeyStr = modifyKeyStr.Trim();
        //Enums are static, so you don't need an object to get to the enum values.
        //However, you do need an object to be able to cast an Int32 to the proper enum value.
        object eRetval = Enum.Parse(typeof(System.Windows.Forms.Keys), modifyKeyStr);
        key = (System.Windows.Forms.Keys)eRetval;

        try
        {
          // The flags are kept in form state as well as combined into the modifier mask below.
          key_Alt = bAlt;
          key_Ctrl = bCtrl;
          key_Shift = bShift;
          key_Windows = bWindows;
          CEnum.KeyModifiers mask = CEnum.KeyModifiers.None;
          if (key_Ctrl)
            mask = mask | CEnum.KeyModifiers.Control;
          if (key_Alt)
            mask = mask | CEnum.KeyModifiers.Alt;
          if (key_Shift)
            mask = mask | CEnum.KeyModifiers.Shift;
          if (key_Windows)
            mask = mask | CEnum.KeyModifiers.Windows;

          RegisterHotKey(Handle, 100, mask, key);

        }
        catch (Exception exc)
        {
          LoggerIF.CErrorLog.writeError(string.Format("[CScreen-SetGlobalHotkey]{0}", exc.Message.ToString()));
        }
      }
      catch (Exception ex)
      {
        LoggerIF.CErrorLog.writeError(string.Format("[CScreen-SetGlobalHotkey]{0}", ex.Message.ToString()));
      }
    }

    /// <summary>
    /// Update Voicemail Icon.If there are messages, make them blink.
    /// </summary>
    internal void UpdateMSWIcon()
    {
      // Chooses one of three states for the voicemail button. With messages waiting while
      // connected, the voicemail icon is shown and blinks. With no messages but a voicemail group
      // configured while connected, a static voice-message icon is shown. Otherwise the button is
      // hidden. A null message list leaves everything as it is.
      if (CDataBuffer.lstMessageWaiting != null)
      {
        if (CDataBuffer.lstMessageWaiting.Count > 0 && bIsLANConnected)
        {
          // The call and record voicemail items are disabled while follow-me behavior is active.
          if (!CDataBuffer.IsEnableOfFollowMeBehavior())
          {
            recordMyVoiceMessageToolStripMenuItem.Enabled = true;
            callVoiceMailToolStripMenuItem.Enabled = true;
          }
          else
          {
            recordMyVoiceMessageToolStripMenuItem.Enabled = false;
            callVoiceMailToolStripMenuItem.Enabled = false;
          }
          displayMessageWaitingListToolStripMenuItem.Visible = true;
          // An empty voicemail group hides the call and record items even though the message list
          // is shown.
          if (CClsCallControl.GetCallControlInstance().GetVMGroup() == String.Empty)  // Check VM Group(-1).
          {
            callVoiceMailToolStripMenuItem.Visible = false;
            recordMyVoiceMessageToolStripMenuItem.Visible = false;
          }
          else
          {
            callVoiceMailToolStripMenuItem.Visible = true;
            recordMyVoiceMessageToolStripMenuItem.Visible = true;
          }
          btnMSW.Image = Resources.ca_voicemail;
          btnMSW.Visible = true;
          CCustomToolTip.AttachToolTips(btnMSW, CConstant.GetInstance.CA_MESSAGEWAITING);
          // Starting only when stopped keeps repeated updates from restarting the blink.
          if (!BlinkMSWTimer.Enabled)
            BlinkMSWTimer.Start();
        }
        else if (CClsCallControl.GetCallControlInstance().GetVMGroup() != "" && bIsLANConnected)
        {
          callVoiceMailToolStripMenuItem.Visible = true;
          recordMyVoiceMessageToolStripMenuItem.Visible = true;
          displayMessageWaitingListToolStripMenuItem.Visible = false;
          if (!CDataBuffer.IsEnableOfFollowMeBehavior())
          {
            callVoiceMailToolStripMenuItem.Enabled = true;
            recordMyVoiceMessageToolStripMenuItem.Enabled = true;
          }
          else
          {
            callVoiceMailToolStripMenuItem.Enabled = false;
            recordMyVoiceMessageToolStripMenuItem.Enabled = false;
          }

          btnMSW.Image = Resources.ca_voicemessage_small;
          btnMSW.Visible = true;
          CCustomToolTip.AttachToolTips(btnMSW, CConstant.GetInstance.CA_VOICEMESSAGE);
          displayMessageWaitingListToolStripMenuItem.Visible = false;
          // Stopping the timer leaves the static icon in place of the blinking one.
          if (BlinkMSWTimer.Enabled)
          {
            BlinkMSWTimer.Stop();
          }
        }
        else
        {
          btnMSW.Visible = false;
          if (BlinkMSWTimer.Enabled)
            BlinkMSWTimer.Stop();
        }
      }
    }

    /// <summary>
    /// Update the Main Window 's status.
    /// </summary>
    /// <param name="CAMainUI">Current Main Window Mode.</param>
    internal void LoadMode(CEnum.CAMainUI CAMainUI)
    {
      // Compact mode hides the contact grid and button panels and asks the container, through
      // CompactModeEvent, for the smaller height; normal mode shows them again and requests the
      // full screen height through NormalModeEvent.
      if (CAMainUI == CEnum.CAMainUI.compact)
      {
        LoggerIF.CDebugLog.writeInfo(string.Format("[MAIN] Change to compact mode."));
        btnCAMode.Image = Resources.compact2a_expand;
        btnCAMode1.Image = Resources.compact2a_expand;
        int h = 0;

        // The compact height is the info panel plus the call-and-search panel, minus
        // heightAddedForCompact.
        h = (tblpInfoPanel.Height + tblpCallandSearch.Height - heightAddedForCompact);

        bNormalMode = false;
        CompactModeEvent(this,new Components.CCustomItems.EventArgs<int>(h));
        dgvContactList.Visible = false;
        tblpLargeButtonBone.Visible = false;
        tblpChangeButton.Visible = false;
        tblpSmallButtonBone.Visible = false;
        btnChangeMode.Visible = false;
        cb_ContactListGroup.Enabled = false;
      }
      else
      {

        LoggerIF.CDebugLog.writeInfo(string.Format("[MAIN] Change to normal mode."));
        btnCAMode.Image = Resources.compact2a_hide;
        btnCAMode1.Image = Resources.compact2a_hide;
        bNormalMode = true;
       NormalModeEvent(this, new Components.CCustomItems.EventArgs<int>(tblpCScreen.Height));
   
        dgvContactList.Visible = true;
        tblpChangeButton.Visible = true;
        // bLargeMode holds the opposite of the applied size after LoadModule, so !bLargeMode
        // applies the same size chosen there.
        UpdateButtonMode(!bLargeMode);
        btnChangeMode.Visible = true;
        cb_ContactListGroup.Enabled = true;
      }

    }

    /// <summary>
    /// Update the Missed call Icon and your tool tips.
    /// </summary>
    /// <param name="iNumber">The number of disconnections.</param>
    internal void UpdateMissedCall(int iNumber)
    {
      // Keeps the missed-call count as text in btnMissedCalls.Tag. Zero resets it; any other value
      // is added, so negative values lower it. With Tag "3", iNumber -2 gives 1, and iNumber -5
      // gives -2, which is clamped to 0. The Tag must hold text that Int32.Parse accepts.
      string strText = "";
      int iTempTag = 0;
      iTempTag = Int32.Parse(btnMissedCalls.Tag.ToString());
      int iNum = iNumber;

      if (iNum == 0)
      {
        iTempTag = 0;
      }
      else
      {
        iTempTag = iTempTag + iNumber;

        if (iTempTag < 0) // Crash when database deleted.
          iTempTag = 0;
      }

      btnMissedCalls.Tag = iTempTag.ToString();

      // A zero count hides the button; any positive count shows it and repaints it.
      if (iTempTag == 0)
      {
        btnMissedCalls.Visible = false;
      }
      else
      {
        strText = "(";
        strText += iTempTag.ToString();
        strText += ")";
        btnMissedCalls.Visible = true;
        btnMissedCalls.Invalidate();
      }

      // The tooltip is CA_MISSEDCALLS followed by the current count.
      strText = CConstant.GetInstance.CA_MISSEDCALLS;
      strText += iTempTag.ToString();

      CCustomToolTip.AttachToolTips(btnMissedCalls, strText);
    }

    /// <summary>
    /// Wraps bNormalMode, which LoadMode sets to false in compact mode and true in normal mode.
    /// </summary>
    internal bool bIsNormalMode
    {
      set
      {
        bNormalMode = value;
      }
      get
      {
        return bNormalMode;
      }
    }

    /// <summary>
    /// Returns the inverse of bLargeMode because that field is flipped after the button mode is
    /// applied in LoadModule.
    /// </summary>
    internal bool bIsLargeMode
    {
      get
      {
        return (!bLargeMode);
      }
    }

    /// <summary>
    /// Returns the external calls label to black only when it is blue, the color
    /// ShowPBXDisconnected uses for the PBX disconnect text.
    /// </summary>
    public void restExtCallsLabelColor()
    {
      try
      {
        if (lblExternalCalls.ForeColor == Color.Blue)
        {
          lblExternalCalls.ForeColor = Color.Black;
        }
      }
      catch (Exception ex)
      {
        LoggerIF.CErrorLog.writeInfo("[CScreen - restExtCallsLabelColor : " + ex.Message + ":" + ex.StackTrace);
      }
    }

    /// <summary>
    /// Update disconnect information.
    /// </summary>
    /// <param name="bShow">Flag show(true) or not show(false) the disconnect information.</param>
    internal void ShowPBXDisconnected(bool bShow)
    {
      // Only the call and forward/DND labels are hidden here; ShowDisconnected also hides the
      // voicemail, missed-call, extension and function-list controls.
      lblInternalCalls.Visible = !bShow;
      lblExternalFwdDND.Visible = !bShow;
      lblInternalFwdDND.Visible = !bShow;

      if (bShow)
      {
        lblExternalCalls.Text = CConstant.GetInstance.CA_PBXDISCONNECT;
        lblExternalCalls.ForeColor = Color.Blue;

        // When the hide-left-window button is not visible, column 0 of the forward/DND table is
        // collapsed to zero width while the banner shows.
        if (!btnHideLeftWindow.Visible)
        {
          tblpFwdDND.ColumnStyles[0].SizeType = SizeType.Absolute;
          tblpFwdDND.ColumnStyles[0].Width = 0;
        }
      }
      else
      {
        lblExternalCalls.Text = CConstant.GetInstance.FS_FWDDND;
        lblExternalCalls.ForeColor = Color.Black;
        UpdateSelfFwdDND();  // Update Forwarding/Does not disturb for SELF.
      }
    }

    /// <summary>
    /// Update disconnect information.
    /// </summary>
    /// <param name="bShow">Flag show(true) or not show(false) the disconnect information.</param>
    internal void ShowDisconnected(bool bShow)
    {
      // Covers a lost connection: shows the no-connection text and toggles the status labels,
      // voicemail and missed-call buttons, own extension label and function list to the opposite
      // of bShow.
      if (bShow)
      {
        lblExternalCalls.ForeColor = Color.Black;
        lblExternalCalls.Text = CConstant.GetInstance.CA_NOCONNECTION;

        if (!btnHideLeftWindow.Visible)
        {
          tblpFwdDND.ColumnStyles[0].SizeType = SizeType.Absolute;
          tblpFwdDND.ColumnStyles[0].Width = 0;
        }

      }
      else
      {
        lblExternalCalls.Text = CConstant.GetInstance.FS_FWDDND;
        // Clearing the banner returns column 0 of the forward/DND table to AutoSize, undoing the
        // zero width set when the banner was shown.
        tblpFwdDND.ColumnStyles[0].SizeType = SizeType.AutoSize;
      }
      lblInternalCalls.Visible = !bShow;
      lblExternalFwdDND.Visible = !bShow;
      lblInternalFwdDND.Visible = !bShow;
      btnMSW.Visible = !bShow;
      btnMissedCalls.Visible = !bShow;

      lblSelfExtension.Visible = !bShow;

      dmFunctionList.Visible = !bShow;
    }

    /// <summary>
    /// Tag 0: == Date + Absent Msg
    /// </summary>
    /// <returns>Current tag value of the absent message.</returns>
    internal string currentAbsentMessage()
    {
      // This Tag is the same value LoadModule passes to SetAbsentMessage when no start-up function
      // ran.
      return dmFunctionList.Tag.ToString();
    }

    public void SetFunctionKeyToolStripMenuItem(ToolStripItem fkToolStrip)
    {
      // A null item is ignored, so the earlier reference is kept.
      if (fkToolStrip != null)
      {
        m_refFunctionKeyToolStripItem = fkToolStrip;
      }
    }

    public void CloseFunctionKeyBar()
    {
      // Acts only on a bar that exists, is visible and is not disposed; a hidden bar is left open.
      if (m_FunctionKey != null && m_FunctionKey.Visible && !m_FunctionKey.IsDisposed)
      {
        m_FunctionKey.Close();

        // Dispose is called only if Close did not already dispose the form, and the field is
        // cleared afterwards.
        if (!m_FunctionKey.IsDisposed)
        {
          m_FunctionKey.Dispose();
        }
        m_FunctionKey = null;
        LoggerIF.CDebugLog.writeInfo(String.Format("[MAIN] Closing function key bar. "));
      }
    }


    /// <summary>
    /// To Change the Login State when the Contact List is not available in the  Contact List View
    /// </summary>
    /// <param name="strExtNum">Extension Number of the Client whose state has been changed</param>
    /// <param name="extensionStatus">Contains the current login state.</param>
    internal void SingleLoginState(string strExtNum, ClientEngine.DataStructure.CDataStrucMain.ExtensionStatus extensionStatus, int ascId)
    {
      // Updates a contact's CA login state. For the own server it goes through the shared
      // ContactStatusCtrl; for another server it writes CAStatus on the row found by extension and
      // server id. The contact status display and, where used, the call-control status list are
      // refreshed afterwards.
      try
      {
        LoggerIF.CDebugLog.writeInfo(String.Format("[CScreen-SingleLoginState]{0} {1}", strExtNum, extensionStatus.ToString()));

        if (ascId == ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer)
        {
          CA.Common.ContactStatusCtrl.m_singleton.SetCALoginStatus(strExtNum, extensionStatus);
        }
        else
        {
          var doubleContact = SelectOwnOrNetworkComContact(strExtNum, ascId);

          if (doubleContact != null)
          {
            doubleContact["CAStatus"] = extensionStatus;
            // AcceptChanges marks the edited row as unchanged, so this status write is not treated
            // as a pending edit of the table.
            doubleContact.AcceptChanges();
          }
        }      

        SetupContactStatus(strExtNum, ascId, CEnum.PresenceStatus.LoginLogout);

        // The call-control status check runs in every mode except basic mode without a server
        // connection.
        if ((CDataBuffer.CurrentCAMode != CEnum.CAMode.basic) || 
          (CDataBuffer.CurrentCAMode == CEnum.CAMode.basic && CDataBuffer.boIsServerMode == true))
        {
          CClsCallControl.GetCallControlInstance().CheckCAStatusList(strExtNum, ascId);
        }
      }
      catch (Exception ex)
      {
        LoggerIF.CErrorLog.writeError(string.Format("[CScreen-SingleLoginState]{0}", ex.Message.ToString()));
      }
    }
  }
}
