/*
 * A Windows Forms control that shows one conference room: a colour bar, the room name, an info
 * line, a group combo box and a Start/Join button. RefreshInfo copies the group with this panel's
 * ID from the shared conference data into m_Group, then sets the colours, tooltips, button text,
 * Tag and enabled states from that group and from global call state. It runs when SetDBGroups
 * reloads the combo and when a status-change event arrives for this group. The button's Tag
 * ("Start" or "Join") decides what InitLanguage and btnAction_Click do. A timer started by
 * RegisterEventHandler(true) switches between 500 ms and 800 ms to blink lblStatus while it holds
 * text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using CA.DataStructure;
using Components.CCustomItems;

namespace CA.Conference
{
    public class ConferenceRoomPanel : UserControl
    {
        /// <summary>
        /// Raised on a button click with this panel's group ID and the combo box's current text.
        /// </summary>
        public event EventHandler<EventArgs<int, string>> OnConferenceRoomButtonClicked;
        
        /// <summary>
        /// Taken by RefreshInfo around refilling m_Group and updating the controls from it.
        /// </summary>
        private object m_lock = new object();
        /// <summary>
        /// The timer's current Interval is also the blink phase: 800 means the label is shown, 500
        /// means it is hidden.
        /// </summary>
        private const int m_VisibleInterval = 800;
        private const int m_InvisibleInterval = 500;
        /// <summary>
        /// Stays -1 until the constructor stores the group ID.
        /// </summary>
        private int m_GroupID = -1;
        /// <summary>
        /// Compared against btnAction.Tag; the designer sets the Tag to "Start" at first.
        /// </summary>
        private const string JOINCONFTAG = "Join";
        private const string STARTCONFTAG = "Start";
        /// <summary>
        /// Reused buffer that GetGroupByID fills in place; InitLanguage treats ID 0 as not yet
        /// loaded.
        /// </summary>
        private CA.DataStructure.clsConferenceGroup m_Group = new CA.DataStructure.clsConferenceGroup();
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a worker thread, so UpdateSplashStatus has to
        /// marshal to the UI thread.
        /// </summary>
        private System.Timers.Timer m_SplashTimer = new System.Timers.Timer();
        private ToolTip m_Tooltip;
        /// <summary>
        /// Set by the first Join click so that repeated Join clicks raise nothing until it is
        /// reset.
        /// </summary>
        private bool m_IsClicked = false;

        public ConferenceRoomPanel(int groupID)
        {
            // Must run before InitLanguage, which reads btnAction.Tag and writes to the labels.
            InitializeComponent();
            
            //initialize language
            InitLanguage();

            if (m_Tooltip == null)
            {
                m_Tooltip = new ToolTip();
            }
            
            m_GroupID = groupID;
            // InitLanguage has just turned the designer's "Status" text into the please-wait text;
            // clearing it here keeps the blink idle.
            lblStatus.Text = "";
        }

        /// <summary>
        /// Each call with true adds one more Elapsed handler and one more status subscription, so
        /// calls should alternate between true and false. Removing with a new delegate works
        /// because delegates compare equal by target and method.
        /// </summary>
        public void RegisterEventHandler(bool bRegister)
        {
            if (bRegister)
            {
                // Starts in the hidden phase, so the first tick switches to the visible phase.
                m_SplashTimer.Interval = m_InvisibleInterval;
                m_SplashTimer.Elapsed += new System.Timers.ElapsedEventHandler(SplashTimer_Elapsed);
                m_SplashTimer.Start();

                Main.CDataBuffer.m_ConferenceData.OnConfGroupStatusChanged += new ConfGroupStatusChangedEventHandler(OnConfGroupStatusChanged);
            }
            else
            {
                m_SplashTimer.Elapsed -= new System.Timers.ElapsedEventHandler(SplashTimer_Elapsed);
                m_SplashTimer.Stop();

                Main.CDataBuffer.m_ConferenceData.OnConfGroupStatusChanged -= new ConfGroupStatusChangedEventHandler(OnConfGroupStatusChanged);
            }
        }

        public int GroupNo
        {
            get
            {
                return m_GroupID;
            }
        }

        public bool IsJoinButtonClicked
        {
            get
            {
                return m_IsClicked;
            }
        }

        public string StatusMessage
        {
            set
            {
                lblStatus.Text = value;
            }
        }
         
        public void InitLanguage()
        {
            // Button text follows the Tag that RefreshInfo last set.
            if (btnAction.Tag.ToString().Trim().Equals(JOINCONFTAG))
            {
                btnAction.Text = Main.CConstant.GetInstance.CONF_CRP_JOINCONF;
            }
            else
            {
                btnAction.Text = Main.CConstant.GetInstance.CONF_CRP_STARTCONF;
            }

            // Broadcast text is the default; it is replaced only once m_Group holds a loaded
            // group.
            lblInfo.Text = Main.CConstant.GetInstance.CONF_CRP_DEFAULTBROADCASTINFO;

            if (m_Group != null && m_Group.ID != 0)
            {
                if (m_Group.GroupMode == ClientEngine.DataStructure.CDataStrucMain.GroupCallMode.Broadcast)
                {
                    lblInfo.Text = Main.CConstant.GetInstance.CONF_CRP_DEFAULTBROADCASTINFO;
                }
                else
                {
                    lblInfo.Text = Main.CConstant.GetInstance.CONF_CRP_DEFAULTCONFINFO;
                }
            }

            // A status message that is already showing is replaced by the localized please-wait
            // text.
            if (!string.IsNullOrEmpty(lblStatus.Text))
            {
                lblStatus.Text = Main.CConstant.GetInstance.CONF_DEFAULT_PLEASEWAIT;
            }
        }

        /// <summary>
        /// Keeps the current selection when a group of the same name is still present, or else
        /// selects the first item. Example: the combo shows "B" and the list is [A, B], so "B"
        /// stays; with [A, C], "A" is selected.
        /// </summary>
        public void SetDBGroups(List<CA.DataStructure.clsDBConferenceGroup> Groups)
        {
            bool isExist = false;
            string strName = "";
            foreach (clsDBConferenceGroup g in Groups)
            {
                if (!string.IsNullOrEmpty(g.Name.Trim()) &&
                    g.Name.Equals(cbGroup.Text))
                {
                    isExist = true;
                    strName = cbGroup.Text;
                    break;
                }
            }

            cbGroup.Items.Clear();
            foreach (CA.DataStructure.clsDBConferenceGroup g in Groups)
            {
                // Names that are blank after trimming are never listed, and the match in the first
                // loop skips them too.
                if(!string.IsNullOrEmpty(g.Name.Trim()))
                {
                    cbGroup.Items.Add(g.Name);
                }
            }

            if (isExist)
            {
                cbGroup.Text = strName;
            }
            else if (cbGroup.Items.Count != 0)
            {
                cbGroup.SelectedIndex = 0;
            }

            RefreshInfo();
        }

        public void RefreshInfo()
        {
            // May be called from event or worker threads; the call is re-posted to the UI thread
            // without waiting.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Main.GenericEventHandler(RefreshInfo));
                return;
            }
            //Lock live object.
            lock (m_lock)
            {
                // If the group is not found, the controls keep their previous state.
                if (!Main.CDataBuffer.m_ConferenceData.ConferenceManagementData.GetGroupByID(m_GroupID, m_Group))
                {
                    return;
                }

                //reset tooltip
                m_Tooltip.RemoveAll();

                lblRoomName.Text = m_Group.Name.Trim();
                m_Tooltip.SetToolTip(lblRoomName, lblRoomName.Text.Trim());
                if (m_Group.GroupMode == ClientEngine.DataStructure.CDataStrucMain.GroupCallMode.Broadcast)
                {
                    lblInfo.Text = Main.CConstant.GetInstance.CONF_CRP_DEFAULTBROADCASTINFO;
                }
                else
                {
                    lblInfo.Text = Main.CConstant.GetInstance.CONF_CRP_DEFAULTCONFINFO;
                }

                int activeGroupNo = 0;
                bool bJoinButtonEnabled = false;
                // A meeting is running: red bar, Join button, and the combo box locked.
                if (m_Group.Status == ClientEngine.DataStructure.CDataStrucMain.ConfGroupStatus.InProgress)
                {
                    pnlColor.BackColor = Color.Red;
                    m_Tooltip.SetToolTip(pnlColor, Main.CConstant.GetInstance.FL_INAMEETING);
                    btnAction.Text = Main.CConstant.GetInstance.CONF_CRP_JOINCONF;
                    btnAction.Tag = JOINCONFTAG;

                    //btn join can be only clicked when alert ui is not opened
                    if (Main.CDataBuffer.m_ConferenceData.IsRequestToJoin(ref activeGroupNo))
                    {
                        //correct active conference group
                        if (activeGroupNo == m_GroupID)
                        {
                            lblStatus.Text = Main.CConstant.GetInstance.CONF_DEFAULT_PLEASEWAIT;
                        }

                        bJoinButtonEnabled = false;
                    }
                    else if(Main.CDataBuffer.m_ConferenceData.IsConfRoomUIOpened
                            || Main.CDataBuffer.m_ConferenceData.IsConfRoomEditUIOpened
                            || Main.CDataBuffer.m_ConferenceData.ConferenceManagementData.IsStartingConference)
                    {
                        bJoinButtonEnabled = false;
                    }
                    else
                    {
                        bJoinButtonEnabled = true;
                    }

                    //disable join button if originator.
                    if (m_Group.Initiator.GetSelectedExt(false).Equals(Main.CDataBuffer.strExt.Trim()))
                    {
                        bJoinButtonEnabled = false;
                    }

                    cbGroup.Enabled = false;
                }
                else
                {
                    // The room is free: green bar and Start button.
                    pnlColor.BackColor = Color.LightGreen;
                    m_Tooltip.SetToolTip(pnlColor, Main.CConstant.GetInstance.FL_AVAILABLE);
                    btnAction.Text = Main.CConstant.GetInstance.CONF_CRP_STARTCONF;
                    btnAction.Tag = STARTCONFTAG;

                    //btn join can be only clicked when alert ui is not opened
                    if (Main.CDataBuffer.m_ConferenceData.IsConfRoomUIOpened
                        || Main.CDataBuffer.m_ConferenceData.IsConfRoomEditUIOpened
                        || Main.CDataBuffer.m_ConferenceData.ConferenceManagementData.IsStartingConference
                        || !Main.CDataBuffer.IsConfGroupCOSSettingEnabled)
                    {
                        // Other conference windows being open, a start already in progress, or the
                        // COS setting being off all block starting and group selection.
                        bJoinButtonEnabled = cbGroup.Enabled = false;
                    }
                    else if (cbGroup.Items.Count == 0)
                    {
                        bJoinButtonEnabled = cbGroup.Enabled = false;
                    }
                    else
                    {
                        bJoinButtonEnabled = cbGroup.Enabled = true;
                    }

                    // A pending join request elsewhere overrides the choices above.
                    if (Main.CDataBuffer.m_ConferenceData.IsRequestToJoin(ref activeGroupNo))
                    {
                        bJoinButtonEnabled = cbGroup.Enabled = false;
                    }

                    //need to reset join clicked state
                    m_IsClicked = false;
                }

                // These global conditions override both branches, for example an active
                // conference, a busy or ringing line, or a LAN-only port.
                ClientEngine.DataStructure.CDataStrucMain.LineStatus lineStatus = Main.CScreen.GetContactStatus(Main.CDataBuffer.strExt);
                if (Main.CDataBuffer.m_ConferenceData.ConferenceStatus == DataAccess.clsConferenceData.CONFSTATUS.STARTED
                    || Main.CDataBuffer.m_ConferenceData.ConferenceManagementData.IsStartingConference
                    || lineStatus == ClientEngine.DataStructure.CDataStrucMain.LineStatus.busy
                    || lineStatus == ClientEngine.DataStructure.CDataStrucMain.LineStatus.ring
                    || Main.CDataBuffer.Port_Type == ClientEngine.DataStructure.CDataStrucMain.PortType.LanOnly
                    || Main.CDataBuffer.m_ConferenceData.IsInitiatorMakeConfCall)
                {
                    btnAction.Enabled = cbGroup.Enabled = false;
                }
                else
                {
                    // cbGroup keeps the enabled state set in the branch above.
                    btnAction.Enabled = bJoinButtonEnabled;                    
                }
            }
        }

        /// <summary>
        /// Lets the Join button raise the event once more; only this method and an available-state
        /// refresh clear the flag.
        /// </summary>
        public void ResetJoinClickedState()
        {
            if (m_IsClicked)
            {
                m_IsClicked = false;
            }
        }
        private void btnAction_Click(object sender, EventArgs e)
        {
            // Only Join clicks are de-duplicated; Start clicks raise the event every time.
            if (btnAction.Tag.ToString().Trim().Equals(JOINCONFTAG))
            {
                if (m_IsClicked)
                {
                    return;
                }

                m_IsClicked = true;
            }

            if (null != OnConferenceRoomButtonClicked)
            {
                OnConferenceRoomButtonClicked(this, new EventArgs<int, string>(m_GroupID, cbGroup.Text));
            }
        }

        public void OnConfGroupStatusChanged(object sender, ConfGroupStatusChangedEventArgs e)
        {
            // Status changes for other groups are ignored, so each panel refreshes only for its
            // own group.
            if (e.GroupNo != m_GroupID)
            {
                return;
            }

            //refresh info when group status changed
            RefreshInfo();
        }

        private void SplashTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The new interval applies from the next tick. Trace: after a 500 ms hidden phase the
            // interval becomes 800 and the label is shown; after 800 ms it goes back to 500 and
            // the label is hidden.
            if (m_SplashTimer.Interval == m_InvisibleInterval)
            {
                m_SplashTimer.Interval = m_VisibleInterval;
            }
            else
            {
                m_SplashTimer.Interval = m_InvisibleInterval;
            }

            UpdateSplashStatus();
        }

        private void UpdateSplashStatus()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Main.GenericEventHandler(UpdateSplashStatus));
                return;
            }

            // With no status text, visibility is left as it is until text appears and a later tick
            // sets it.
            if (string.IsNullOrEmpty(lblStatus.Text))
            {
                return;
            }

            if (m_SplashTimer.Interval == m_VisibleInterval)
            {
                lblStatus.Visible = true;
            }
            else
            {
                lblStatus.Visible = false;
            }
        }

        /// <summary>
        /// Stops the blink timer and frees the background image; the conference status subscription
        /// is left as it is.
        /// </summary>
        public void ReleaseAllResources()
        {
            m_SplashTimer.Stop();
            m_SplashTimer.Elapsed -= new System.Timers.ElapsedEventHandler(SplashTimer_Elapsed);          

            if (null != this.BackgroundImage)
            {
                this.BackgroundImage.Dispose();
                this.BackgroundImage = null;
            }

            return;
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Button btnAction;
        private System.Windows.Forms.Panel pnlAction;
        private System.Windows.Forms.Panel pnlColor;
        private System.Windows.Forms.Panel pnlRoomDetails;
        private System.Windows.Forms.Label lblRoomName;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblInfo;
        private Components.CImageComboBox.CDividerCombox cbGroup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Disposes designer-created components before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout has four columns: a 20 px colour bar, stretching room details, 120 px for the
        /// combo box and info, and 80 px for the button.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pnlAction = new System.Windows.Forms.Panel();
            this.btnAction = new System.Windows.Forms.Button();
            this.pnlColor = new System.Windows.Forms.Panel();
            this.pnlRoomDetails = new System.Windows.Forms.Panel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblRoomName = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cbGroup = new Components.CImageComboBox.CDividerCombox();
            this.tableLayoutPanel.SuspendLayout();
            this.pnlAction.SuspendLayout();
            this.pnlRoomDetails.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel.Controls.Add(this.pnlAction, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.pnlColor, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.pnlRoomDetails, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.lblInfo, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.cbGroup, 2, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(459, 65);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // pnlAction
            // 
            this.pnlAction.Controls.Add(this.btnAction);
            this.pnlAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAction.Location = new System.Drawing.Point(380, 1);
            this.pnlAction.Margin = new System.Windows.Forms.Padding(1);
            this.pnlAction.Name = "pnlAction";
            this.tableLayoutPanel.SetRowSpan(this.pnlAction, 2);
            this.pnlAction.Size = new System.Drawing.Size(78, 63);
            this.pnlAction.TabIndex = 1;
            // 
            // btnAction
            // 
            this.btnAction.AutoSize = true;
            this.btnAction.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnAction.ForeColor = System.Drawing.Color.Blue;
            this.btnAction.Location = new System.Drawing.Point(0, 0);
            this.btnAction.Name = "btnAction";
            this.btnAction.Size = new System.Drawing.Size(78, 31);
            this.btnAction.TabIndex = 0;
            this.btnAction.Tag = "Start";
            this.btnAction.Text = "Start";
            this.btnAction.UseCompatibleTextRendering = true;
            this.btnAction.UseVisualStyleBackColor = true;
            this.btnAction.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // pnlColor
            // 
            this.pnlColor.BackColor = System.Drawing.Color.LightGreen;
            this.pnlColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlColor.Location = new System.Drawing.Point(1, 1);
            this.pnlColor.Margin = new System.Windows.Forms.Padding(1);
            this.pnlColor.Name = "pnlColor";
            this.tableLayoutPanel.SetRowSpan(this.pnlColor, 2);
            this.pnlColor.Size = new System.Drawing.Size(18, 63);
            this.pnlColor.TabIndex = 2;
            // 
            // pnlRoomDetails
            // 
            this.pnlRoomDetails.Controls.Add(this.tableLayoutPanel1);
            this.pnlRoomDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRoomDetails.Location = new System.Drawing.Point(21, 1);
            this.pnlRoomDetails.Margin = new System.Windows.Forms.Padding(1);
            this.pnlRoomDetails.Name = "pnlRoomDetails";
            this.tableLayoutPanel.SetRowSpan(this.pnlRoomDetails, 2);
            this.pnlRoomDetails.Size = new System.Drawing.Size(237, 63);
            this.pnlRoomDetails.TabIndex = 3;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoEllipsis = true;
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.lblStatus.Location = new System.Drawing.Point(3, 43);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(231, 20);
            this.lblStatus.TabIndex = 6;
            this.lblStatus.Text = "Status";
            // 
            // lblRoomName
            // 
            this.lblRoomName.AutoEllipsis = true;
            this.lblRoomName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRoomName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblRoomName.Location = new System.Drawing.Point(3, 0);
            this.lblRoomName.Name = "lblRoomName";
            this.lblRoomName.Size = new System.Drawing.Size(231, 13);
            this.lblRoomName.TabIndex = 4;
            this.lblRoomName.Text = "Conference Room";
            this.lblRoomName.UseMnemonic = false;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoEllipsis = true;
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(262, 27);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(108, 13);
            this.lblInfo.TabIndex = 5;
            this.lblInfo.Text = "32 (Default: one-way)";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblStatus, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblRoomName, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(237, 63);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // cbGroup
            // 
            this.cbGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGroup.FormattingEnabled = true;
            this.cbGroup.LineWidth = 1;
            this.cbGroup.Location = new System.Drawing.Point(262, 3);
            this.cbGroup.Name = "cbGroup";
            this.cbGroup.Size = new System.Drawing.Size(114, 21);
            this.cbGroup.TabIndex = 6;
            // 
            // ConferenceRoomPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::CA.Properties.Resources.img_392x100;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.tableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ConferenceRoomPanel";
            this.Size = new System.Drawing.Size(459, 65);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.pnlAction.ResumeLayout(false);
            this.pnlAction.PerformLayout();
            this.pnlRoomDetails.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }   
}
