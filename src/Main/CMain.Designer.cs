#region Using

using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.Media;
using System.Resources;
using AxWMPLib;
using CA.DataStructure;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using ClientEngine.DataStructure;
using ClientEngine.Controller;
using CA;
using Components.CForm;
using Components.CCustomItems;
using LoggerIF;
using CA.DataBase;
using IniFiles;
using System.Drawing.Drawing2D;
using System.Xml.XPath;
using System.Security.Principal;
using System.Linq.Expressions;
using CA.Outlook;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using CA.DataStructure;
using System.Runtime.CompilerServices;
using static ClientEngine.DataStructure.CDataStructCallControl;
using ClientEngine;
using Components;
using System.Runtime.Serialization.Json;


#endregion

namespace CA.Main
{
    public partial class CMain : Components.CForm.CABaseForm
    {
        /// <summary>
        /// Every handler below does nothing when no add-in is attached, so events raised before the
        /// add-in connects are dropped, not queued.
        /// </summary>
        private void CallController_CallStatusChanged(object sender, Components.CCustomItems.EventArgs<Lorvolin.CA.OutlookIntegrationDataContracts.CallControlInfo> e)
        {
            if (outlookAddin != null)
            {
                var buttonStatesStr = e.Value1.CallControlButton;
                Console.WriteLine($"CallerId ====>{e.Value1.CallerNumber} ({e.Value1.CallId})");
                // Only visible buttons are written out; hidden ones are skipped even when enabled,
                // which keeps the trace to what the user can see.
                foreach (var button in buttonStatesStr.Values)
                {
                    if (button.Visible)
                        Console.WriteLine("{0}: Enable {1}", button.Text, button.Enabled.ToString());
                }
                // Forwarding happens after the console dump, so the logged button states are the
                // same ones the add-in receives.
                outlookAddin.CallController.InvokeCallStatusChangedEvent(e.Value1);

                // The status string is compared exactly, so any other casing or spelling leaves
                // the window open. The add-in is always notified before this close, so it sees the
                // idle state even when the form is already gone.
                if (e.Value1.CallStatus == "Idle")
                {
                    // Logged-in user has a call and hang up the call ourside the app.
                    this.myCA.CloseWinFormOpenedByOutlook(e.Value1.CallId);
                }
            }
        }
        private void SettingController_LanguageUpdated(object sender, EventArgs e)
        {
            if (outlookAddin != null)
            {
                // The language event is sent first and the presence list is re-sent after it, so
                // presence text reaches the add-in in the new language.
                outlookAddin.SettingController.InvokeLanguageUpdatedEvent();

                //Update the presence respond after changing language
                outlookAddin.PresenceController.InvokePresenceStatusListUpdatedEvent();
            }
        }
        private void ContactController_ContactChanged(object sender, EventArgs<DataRowAction, DataTable> e)
        {
            if (outlookAddin != null)
            {
                // The sender is cast to the contact type, not used as the raising object; raising
                // this event with any other sender throws an invalid cast here.
                var contactType = (Lorvolin.CA.OutlookIntegrationDataContracts.ContactType)sender;
                outlookAddin.ContactController.InvokeContactChangedEvent(contactType, e.Value1, e.Value2);
            }
        }
        private void ContactController_GetContactMenuPropertyResponse(object sender, EventArgs<string, Dictionary<Lorvolin.CA.OutlookIntegrationDataContracts.ContextMenuPropertyType, Lorvolin.CA.OutlookIntegrationDataContracts.ItemProperty>> e)
        {
            if (outlookAddin != null)
            {
                outlookAddin.ContactController.InvokeContactMenuPropertyEvent(e.Value1, e.Value2);
            }
        }
        private void PresenceController_GetPresenceStatusResponse(object sender, EventArgs<string, Image> e)
        {
            if (outlookAddin != null)
            {
                outlookAddin.PresenceController.InvokeGetPresenceStatusResponse(e.Value1, e.Value2);
            }
        }

        private void PresenceController_PresenceStatusListUpdated(object sender, EventArgs e)
        {
            if (outlookAddin != null)
            {
                outlookAddin.PresenceController.InvokePresenceStatusListUpdatedEvent();
            }
        }

        private void PresenceController_PresenceStatusChanged(object sender, EventArgs<List<PresenceServiceEvtArgs>> e)
        {
            if (outlookAddin != null)
            {
                outlookAddin.PresenceController.InvokePresenceStatusChangedEvent(e.Value1);
            }
        }

        private void PresenceController_OwnPresenceStatusChanged(object sender, EventArgs<string, Image> e)
        {
            if (outlookAddin != null)
            {
                outlookAddin.PresenceController.InvokeOwnPresenceStatusUpdatedEvent(e.Value1, e.Value2);
            }
        }
        /// <summary>
        /// On connect, gathers the distinct phone numbers of history rows flagged for lookup and
        /// asks the add-in for their contact names in one request.
        /// </summary>
        private void LoginController_Connected(object sender, EventArgs e)
        {
            try
            {
                // The history table may not be loaded yet at connect time; then there is nothing
                // to look up.
                if (DataBase.CDB_SETTING.CA_DTBL.DTBL_HISTORY == null) return;
                // The filter uses DataTable expression syntax, so the column must be boolean; a
                // missing column throws and lands in the catch below.
                DataRow[] dRowCallHistory = DataBase.CDB_SETTING.CA_DTBL.DTBL_HISTORY.Select("SearchOutlook = True");
                if (dRowCallHistory == null || dRowCallHistory.Length < 1) return;

                //get list phone number
                List<string> lstPhoneNo = new List<string>();
                string strPhoneNo;
                foreach (var dr in dRowCallHistory)
                {
                    strPhoneNo = dr["Phone_No"].ToString();
                    // Duplicates are dropped so each number is asked once, e.g. rows "100", "200",
                    // "100" give a list of two. List.Contains is a linear scan, so cost grows with
                    // the square of the row count.
                    if (!lstPhoneNo.Contains(strPhoneNo))
                    {
                        lstPhoneNo.Add(strPhoneNo);
                    }
                }

                // The add-in is checked only here, after the scan, so the list is built even when
                // no add-in will receive it.
                if (lstPhoneNo.Count > 0 && outlookAddin != null)
                    outlookAddin.ContactController.GetOutlookContactNameList(lstPhoneNo);
            }
            catch (Exception ex)
            {
                // Only the message is logged; the stack trace is lost, and any failure ends the
                // lookup without retry.
                CErrorLog.writeError(String.Format("[CMain-LoginController_Connected] {0}", ex.Message));
            }
        }
        /// <summary>
        /// Copies the whole tree under the source folder, overwriting files of the same name in the
        /// destination. Files already in the destination but not in the source are kept.
        /// </summary>
        public static void CopyFolder(string sourceFolder, string destinationFolder)
        {
            // Create destination folder if it doesn't exist
            if (!Directory.Exists(destinationFolder))
            {
                Directory.CreateDirectory(destinationFolder);
            }

            // Get all files from source folder
            string[] files = Directory.GetFiles(sourceFolder);
            // Get all subdirectories from source folder
            string[] subdirectories = Directory.GetDirectories(sourceFolder);

            // Copy files to destination folder
            foreach (string file in files)
            {
                string fileName = Path.GetFileName(file);
                string destinationFile = Path.Combine(destinationFolder, fileName);
                // Overwriting lets the copy be run again over an earlier one; a read-only target
                // file still makes File.Copy throw, which stops the whole copy with no rollback.
                File.Copy(file, destinationFile, true); // Use 'true' to overwrite existing files
            }

            // Recursively copy subdirectories
            foreach (string subdirectory in subdirectories)
            {
                string subdirectoryName = Path.GetFileName(subdirectory);
                string destinationSubdirectory = Path.Combine(destinationFolder, subdirectoryName);
                // Recursion depth follows folder depth, and a missing or unreadable source folder
                // throws from GetFiles before anything in it is copied.
                CopyFolder(subdirectory, destinationSubdirectory);
            }
        }

        /// <summary>
        /// Logout runs on every dispose, including finalizer-path calls with disposing false, and
        /// before the base form is torn down.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CClientEngineClientIF.CALogout(false);
            if (this.myCA != null)
            {
                // The function key bar is closed before components and the base form are disposed,
                // while the owning form still exists.
                this.myCA.CloseFunctionKeyBar();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMain));
            this.pnl_top = new System.Windows.Forms.Panel();
            this.SysTrayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.restoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnl_ICD = new System.Windows.Forms.Panel();
            this.panelMenu = new System.Windows.Forms.Panel();
            this.TopMenu = new System.Windows.Forms.MenuStrip();
            this.dialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.speedDialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyDialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lDAPLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.conferenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.historyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allCallsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.incomingMissedCallsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.incomingReceivedCallsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outgoingUnansweredCallsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outgoingAnsweredCallsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.goToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.functionKeysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extensionSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outsideLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tblpMain = new System.Windows.Forms.TableLayoutPanel();
            this.SysTrayMenu.SuspendLayout();
            this.panelMenu.SuspendLayout();
            this.TopMenu.SuspendLayout();
            this.tblpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_top
            // 
            this.pnl_top.AutoSize = true;
            this.pnl_top.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnl_top.BackColor = System.Drawing.Color.Transparent;
            this.pnl_top.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_top.Location = new System.Drawing.Point(500, 0);
            this.pnl_top.Margin = new System.Windows.Forms.Padding(0);
            this.pnl_top.MinimumSize = new System.Drawing.Size(m_ProDefaultWidth, 685);
            this.pnl_top.Name = "pnl_top";
            this.pnl_top.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnl_top.Size = new System.Drawing.Size(m_ProDefaultWidth, 709);
            this.pnl_top.TabIndex = 0;
            // 
            // SysTrayMenu
            // 
            this.SysTrayMenu.BackColor = System.Drawing.Color.Snow;
            this.SysTrayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.restoreToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.SysTrayMenu.Name = "SysTrayMenu";
            this.SysTrayMenu.Size = new System.Drawing.Size(107, 48);
            // 
            // restoreToolStripMenuItem
            // 
            this.restoreToolStripMenuItem.BackColor = System.Drawing.Color.Snow;
            this.restoreToolStripMenuItem.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.restoreToolStripMenuItem.Name = "restoreToolStripMenuItem";
            this.restoreToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.restoreToolStripMenuItem.Text = "Show";
            this.restoreToolStripMenuItem.Click += new System.EventHandler(this.restoreToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // pnl_ICD
            // 
            this.pnl_ICD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_ICD.Location = new System.Drawing.Point(0, 0);
            this.pnl_ICD.Margin = new System.Windows.Forms.Padding(0);
            this.pnl_ICD.Name = "pnl_ICD";
            this.pnl_ICD.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnl_ICD.Size = new System.Drawing.Size(500, 709);
            this.pnl_ICD.TabIndex = 1;
            // 
            // panelMenu
            // 
            this.panelMenu.AutoSize = true;
            this.panelMenu.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelMenu.Controls.Add(this.TopMenu);
            this.panelMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMenu.Location = new System.Drawing.Point(0, 0);
            this.panelMenu.Margin = new System.Windows.Forms.Padding(0);
            this.panelMenu.Name = "panelMenu";
            this.panelMenu.Size = new System.Drawing.Size(815, 24);
            this.panelMenu.TabIndex = 2;
            // 
            // TopMenu
            // 
            this.TopMenu.BackColor = System.Drawing.Color.White;
            this.TopMenu.BackgroundImage = global::CA.Properties.Resources.img_ICD_800x24_;
            this.TopMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.TopMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dialToolStripMenuItem,
            this.historyToolStripMenuItem,
            this.goToToolStripMenuItem});
            this.TopMenu.Location = new System.Drawing.Point(0, 0);
            this.TopMenu.MinimumSize = new System.Drawing.Size(m_ProDefaultWidth, 24);
            this.TopMenu.Name = "TopMenu";
            this.TopMenu.Size = new System.Drawing.Size(815, 24);
            this.TopMenu.TabIndex = 1;
            // 
            // dialToolStripMenuItem
            // 
            this.dialToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.speedDialToolStripMenuItem,
            this.copyDialToolStripMenuItem,
            this.lDAPLinkToolStripMenuItem,
            this.conferenceToolStripMenuItem});
            this.dialToolStripMenuItem.Font = new System.Drawing.Font("Arial", 9F);
            this.dialToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.dialToolStripMenuItem.Name = "dialToolStripMenuItem";
            this.dialToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.dialToolStripMenuItem.Text = "&Dial";
            this.dialToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDownItemClicked);
            this.dialToolStripMenuItem.DropDownOpening += new System.EventHandler(this.dialToolStripMenuItem_DropDownOpening);
            // 
            // speedDialToolStripMenuItem
            // 
            this.speedDialToolStripMenuItem.Name = "speedDialToolStripMenuItem";
            this.speedDialToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.speedDialToolStripMenuItem.Text = "&Speed Dial";
            this.speedDialToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDownItemClicked);
            // 
            // copyDialToolStripMenuItem
            // 
            this.copyDialToolStripMenuItem.Name = "copyDialToolStripMenuItem";
            this.copyDialToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.copyDialToolStripMenuItem.Text = "&Copy && Call";
            this.copyDialToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDownItemClicked);
            // 
            // lDAPLinkToolStripMenuItem
            // 
            this.lDAPLinkToolStripMenuItem.Name = "lDAPLinkToolStripMenuItem";
            this.lDAPLinkToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.lDAPLinkToolStripMenuItem.Text = "&LDAP Link";
            // 
            // conferenceToolStripMenuItem
            // 
            this.conferenceToolStripMenuItem.Name = "conferenceToolStripMenuItem";
            this.conferenceToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.conferenceToolStripMenuItem.Text = "C&onference";
            this.conferenceToolStripMenuItem.Visible = false;
            // 
            // historyToolStripMenuItem
            // 
            this.historyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allCallsToolStripMenuItem,
            this.incomingMissedCallsToolStripMenuItem,
            this.incomingReceivedCallsToolStripMenuItem,
            this.outgoingUnansweredCallsToolStripMenuItem,
            this.outgoingAnsweredCallsToolStripMenuItem});
            this.historyToolStripMenuItem.Font = new System.Drawing.Font("Arial", 9F);
            this.historyToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.historyToolStripMenuItem.Name = "historyToolStripMenuItem";
            this.historyToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.historyToolStripMenuItem.Text = "&History";
            this.historyToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.HistoryItemClicked);
            // 
            // allCallsToolStripMenuItem
            // 
            this.allCallsToolStripMenuItem.Name = "allCallsToolStripMenuItem";
            this.allCallsToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.allCallsToolStripMenuItem.Text = "&All Calls";
            this.allCallsToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.HistoryItemClicked);
            // 
            // incomingMissedCallsToolStripMenuItem
            // 
            this.incomingMissedCallsToolStripMenuItem.Name = "incomingMissedCallsToolStripMenuItem";
            this.incomingMissedCallsToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.incomingMissedCallsToolStripMenuItem.Text = "Incoming &Missed Calls";
            this.incomingMissedCallsToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.HistoryItemClicked);
            // 
            // incomingReceivedCallsToolStripMenuItem
            // 
            this.incomingReceivedCallsToolStripMenuItem.Name = "incomingReceivedCallsToolStripMenuItem";
            this.incomingReceivedCallsToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.incomingReceivedCallsToolStripMenuItem.Text = "Incoming &Received Calls";
            this.incomingReceivedCallsToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.HistoryItemClicked);
            // 
            // outgoingUnansweredCallsToolStripMenuItem
            // 
            this.outgoingUnansweredCallsToolStripMenuItem.Name = "outgoingUnansweredCallsToolStripMenuItem";
            this.outgoingUnansweredCallsToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.outgoingUnansweredCallsToolStripMenuItem.Text = "Outgoing &Unanswered Calls";
            this.outgoingUnansweredCallsToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.HistoryItemClicked);
            // 
            // outgoingAnsweredCallsToolStripMenuItem
            // 
            this.outgoingAnsweredCallsToolStripMenuItem.Name = "outgoingAnsweredCallsToolStripMenuItem";
            this.outgoingAnsweredCallsToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.outgoingAnsweredCallsToolStripMenuItem.Text = "Outgoing A&nswered Calls";
            this.outgoingAnsweredCallsToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.HistoryItemClicked);
            // 
            // goToToolStripMenuItem
            // 
            this.goToToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmOptions,
            this.functionKeysToolStripMenuItem,
            this.extensionSettingToolStripMenuItem,
            this.outsideLineToolStripMenuItem});
            this.goToToolStripMenuItem.Font = new System.Drawing.Font("Arial", 9F);
            this.goToToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.goToToolStripMenuItem.Name = "goToToolStripMenuItem";
            this.goToToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.goToToolStripMenuItem.Text = "&Go To";
            this.goToToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDownItemClicked);
            // 
            // tsmOptions
            // 
            this.tsmOptions.Name = "tsmOptions";
            this.tsmOptions.Size = new System.Drawing.Size(144, 22);
            this.tsmOptions.Text = "&Option";
            // 
            // functionKeysToolStripMenuItem
            // 
            this.functionKeysToolStripMenuItem.Name = "functionKeysToolStripMenuItem";
            this.functionKeysToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.functionKeysToolStripMenuItem.Text = "&Function Key";
            // 
            // extensionSettingToolStripMenuItem
            // 
            this.extensionSettingToolStripMenuItem.Name = "extensionSettingToolStripMenuItem";
            this.extensionSettingToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.extensionSettingToolStripMenuItem.Text = "Ext";
            this.extensionSettingToolStripMenuItem.Visible = false;
            // 
            // outsideLineToolStripMenuItem
            // 
            this.outsideLineToolStripMenuItem.Name = "outsideLineToolStripMenuItem";
            this.outsideLineToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.outsideLineToolStripMenuItem.Text = "Out";
            this.outsideLineToolStripMenuItem.Visible = false;
            // 
            // tblpMain
            // 
            this.tblpMain.AutoSize = true;
            this.tblpMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblpMain.ColumnCount = 2;
            this.tblpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblpMain.Controls.Add(this.pnl_ICD, 0, 0);
            this.tblpMain.Controls.Add(this.pnl_top, 1, 0);
            this.tblpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblpMain.Location = new System.Drawing.Point(0, 24);
            this.tblpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tblpMain.Name = "tblpMain";
            this.tblpMain.RowCount = 1;
            this.tblpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblpMain.Size = new System.Drawing.Size(815, 709);
            this.tblpMain.TabIndex = 3;
            // 
            // CMain
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(815, 733);
            this.Controls.Add(this.tblpMain);
            this.Controls.Add(this.panelMenu);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "CMain";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Communication Assistant";
            this.Deactivate += new System.EventHandler(this.CMain_Deactivate_1);
            this.Shown += new System.EventHandler(this.CMain_Shown);
            this.Activated += new System.EventHandler(this.CMain_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CMain_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CMain_FormClosing);
            this.Resize += new System.EventHandler(this.CMain_Resize);
            this.LocationChanged += new System.EventHandler(this.CMain_LocationChanged);
            this.SysTrayMenu.ResumeLayout(false);
            this.panelMenu.ResumeLayout(false);
            this.panelMenu.PerformLayout();
            this.TopMenu.ResumeLayout(false);
            this.TopMenu.PerformLayout();
            this.tblpMain.ResumeLayout(false);
            this.tblpMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Structure

        /// <summary>
        /// Bundles the extension, the join invite and the address lookup result so they can travel
        /// together as one value.
        /// </summary>
        public struct ConfIPInfo
        {
            public CDataStrucPBXControl.GetCAIPAddress result;
            public CA.DataStructure.JoinInviteInfo info;
            public string extensionNo;
            public ConfIPInfo(string ExtensionNo, CA.DataStructure.JoinInviteInfo Info, CDataStrucPBXControl.GetCAIPAddress Result)
            {
                extensionNo = ExtensionNo;
                info = Info;
                result = Result;
            }
        }


        /// <summary>
        /// A zero message id means no restore message is registered until something assigns it.
        /// </summary>
        private static int WM_CARESTORE = 0;
        private static EventHandler gd = null;

        public static bool bIsload = false;
        private static int ReconInterval = 15 * 1000; // 15 seconds

        /// <summary>
        /// These tables are static, so they are shared by every instance of the form and outlive
        /// it.
        /// </summary>
        public static Hashtable htIncomingCalls = new Hashtable();
        public static Hashtable htActiveCalls = new Hashtable();
        public static Hashtable htCallBack = new Hashtable();
        public static Pair pRedirect;
        public static Hashtable htTxtMemoReminder = new Hashtable();
        public static Hashtable htParkedCall = new Hashtable();
        public static Hashtable htLongDistanceCall = new Hashtable();

        public static int m_speedDialCounter;
        public static bool bIsBackFirstSetting;
        private static bool bIsAcqSuccess = false;

        public static bool bIsCAServerRestart = false;
        public static bool bByPassLANDisconnEvent = false;

        /// <summary>
        /// Button ids compared by exact string; a renamed toolbar item must be renamed here too.
        /// </summary>
        public static string[] supportedButtons = new string[]
        {
            "tsHangUp", "tsAnswerCall" ,"tsRedirectCall",
            "tsTransferCall", "tsHoldCall", "tsParkCallAuto", "tsRecordVM", "tsStopRecording",
            "tsTransferVM", "tsWriteMemo", "tsRetrieveCall"
        };

        public static bool bIsShuttingDown = false;
        public static bool bIsMainServerLanDisconnected = false;
        #endregion

        /// <summary>
        /// Carries a raw event with its kind; EventType and Event are object, so the reader must
        /// cast them to the type that matches CstaType.
        /// </summary>
        public struct CallEvent
        {
            public enum CSTAType
            {
                DeviceCallStatusEvent,
                CallStatusEvent,
                ConfGroupFlowEvent,
                Response_GetCallInfo,
                RingStatusEvent
            }


            public CSTAType CstaType;
            public object EventType;
            public object Event;

            public CallEvent(CSTAType cstaType, object eventType, object eventObj)
            {
                CstaType = cstaType;
                EventType = eventType;
                Event = eventObj;
            }
        }

        /// <summary>
        /// What CScreen.UpdateMissedCall adds to the missed-call count: Normal counts one more
        /// missed call; Contact (the history has shown them) clears the count.
        /// </summary>
        private enum CssInfo
        {
            Contact = 0,
            Normal = 1
        }

        #region Delegates

        public delegate void Delegate_APIErrorEvent();
        public delegate void Delegate_AbsentMessageEvent(CDataStrucPBXEvent.AbsentMessageEvent result);
        public delegate void Delegate_AgentLoginStatusEvent(CDataStrucPBXEvent.AgentLoginStatusEvent result);
        public delegate void Delegate_AllAgentLoginStatusEvent(CDataStrucPBXEvent.AllAgentLoginStatusEvent result);
        public delegate void Delegate_AnswerCall(CDataStructCallControl.AnswerCall result);
        public delegate void Delegate_BackInServiceEvent(CDataStrucPBXEvent.BackInServiceEvent result);
        public delegate void Delegate_BusyOverride(CDataStructCallControl.BusyOverride result);
        public delegate void Delegate_ButtonPress(CDataStructCallControl.ButtonPress result);
        public delegate void Delegate_ButtonPressEvent(CDataStrucPBXEvent.ButtonPressEvent result);
        public delegate void Delegate_CALogin(CDataStrucPBXControl.CALogin result);
        public delegate void Delegate_CALoginStateEvent(CDataStrucPBXEvent.CALoginStateEvent result);
        public delegate void Delegate_CALogout(CDataStrucPBXControl.CALogout result);
        public delegate void Delegate_CALougoutEvent(CDataStrucPBXControl.CALogoutEvent result);
        public delegate void Delegate_CAServerContactAvailabilityEvent(CDataStrucServerInfor.CAServerContactAvailabilityEvent result);
        public delegate void Delegate_CAServerDataChangedEvent(CDataStrucServerInfor.CAServerDataChangedEvent result);
        public delegate void Delegate_CAServerRestartEvent(CDataStrucPBXEvent.CAServerRestartEvent result);
        public delegate void Delegate_CAServerVerifyLogin(CDataStrucServerInfor.CAServerVerifyLogin result);
        public delegate void Delegate_CATSPMakeCall(String dialNumber);
        public delegate void Delegate_CallBack(CDataStructCallControl.CallBack result);
        public delegate void Delegate_CallBackInvoke(CDataStructCallControl.CallBackInvoke result);
        public delegate void Delegate_CallBackMessageEvent(CDataStrucPBXEvent.CallBackMessageEvent result);
        public delegate void Delegate_CallBackNotificationEvent(CDataStrucServerInfor.CallBackNotificationEvent result);
        public delegate void Delegate_CallInformationEvent(CDataStrucPBXEvent.CallInformationEvent result);
        public delegate void Delegate_CallPickup(CDataStructCallControl.CallPickup result);
        public delegate void Delegate_CallWaiting(CDataStructCallControl.CallWaiting result);
        public delegate void Delegate_CancelWrapUp(CDataStrucICDGroup.CancelWrapUp result);
        public delegate void Delegate_ChangeLoginPassword(CDataStrucPBXControl.ChangeLoginPassword result);
        public delegate void Delegate_ClearConnection(CDataStructCallControl.ClearConnection result);
        /// <summary>
        /// These three take a flag to force the conference windows to close; they are private,
        /// unlike the rest, and are for marshalling calls onto the UI thread inside this form.
        /// </summary>
        private delegate void Delegate_CloseConferenceManagement(bool IsForceClose);
        private delegate void Delegate_CloseConferenceRoom(bool IsForceClose);
        private delegate void Delegate_CloseConferenceRoomEdit(bool IsForceClose);

        public delegate void Delegate_ConfGroupFlowStatusEvent(CDataStrucPBXEvent.ConfGroupFlowStatusEvent result);
        public delegate void Delegate_ConfGroupStatusEvent(CDataStrucPBXEvent.ConfGroupStatusEvent result);
        public delegate void Delegate_ConferenceCall(CDataStructCallControl.ConferenceCall result);
        public delegate void Delegate_ConferencedEvent(CDataStrucCallStatusEvent.ConferencedEvent result);
        public delegate void Delegate_ConnectionClearedEvent(CDataStrucCallStatusEvent.ConnectionClearedEvent result);
        public delegate void Delegate_DNDOverride(CDataStructCallControl.DNDOverride result);
        public delegate void Delegate_DeleteMessageWaiting(CDataStructCallControl.DeleteMessageWaiting result);
        public delegate void Delegate_DeliveredEvent(CDataStrucCallStatusEvent.DeliveredEvent result);
        public delegate void Delegate_DeviceCallStatusEvent(CDataStrucPBXEvent.DeviceCallStatusEventResult result);
        public delegate void Delegate_DeviceLineStatusEvent(CDataStrucPBXEvent.DeviceLineStatusEvent result);
        public delegate void Delegate_DeviceServiceStatusEvent(CDataStrucPBXEvent.DeviceServiceStatusEvent result);
        public delegate void Delegate_DialDigit(CDataStructCallControl.DialDigits result);
        public delegate void Delegate_DivertedEvent(CDataStrucCallStatusEvent.DivertedEvent result);
        public delegate void Delegate_DoorOpen(CDataStructCallControl.DoorOpen result);
        public delegate void Delegate_EstablishedEvent(CDataStrucCallStatusEvent.EstablishedEvent result);
        public delegate void Delegate_FailedEvent(CDataStrucCallStatusEvent.FailedEvent result);
        public delegate void Delegate_GetAbsentMessage(CDataStructGetListMember.GetAbsentMessage result);
        public delegate void Delegate_GetAgentLoginStatus(CDataStrucICDGroup.GetAgentLoginStatus result);
        public delegate void Delegate_GetAllAbsentMessage(CDataStructGetListMember.GetAllAbsentMessage result);
        public delegate void Delegate_GetAllCallLockLog(CDataStructGetListMember.GetAllCallLockLogResult result);
        public delegate void Delegate_GetAllFwdDnd(CDataStructGetListMember.GetAllFwdDnd result);
        public delegate void Delegate_GetAllRemoteLock(CDataStructGetListMember.GetAllRemoteLockResult result);
        public delegate void Delegate_GetAllSxdpMasterExtension(CDataStructGetListMember.GetAllSxdpMaster result);

        #endregion
    }
}
