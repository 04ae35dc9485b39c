/*
 * Shows a topmost tool window with twelve configurable function-key buttons and a Modify button,
 * which can dock to a screen edge or float, and sends each key press to a call-control action. The
 * constructor reads the saved position from the settings row of CDataBuffer.dtblFunctionKey, whose
 * Label holds either an edge name or "x,y". It binds the key rows with a nonzero Position, in
 * ascending order, to the twelve buttons through a CFunctionKeyStructures mapping. A private
 * extension table, rebuilt from the contact list, supplies the names and availability used when
 * painting extension keys and when deciding whether an extension call may be placed. Dragging one
 * key onto another shifts the key assignments and the Position values in the shared table, and
 * dropping the bar rewrites the saved position; both end in OnRefreshButtonStates, which sets
 * icons, visibility and layout size.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using ShellLib;
using LoggerIF;
using Microsoft.Win32;
using CA.Main;
using CA.Common;

namespace CA.Function_Key
{
    /// <summary>
    /// This class represents the main Function Key view.
    /// </summary>
    public class CFunctionKey : ApplicationDesktopToolbar
    {
        #region Constants
        /// <summary>
        /// min mouse move threshold distance
        /// </summary>
        private const double BUTTON_DRAG_AND_DROP_MIN_THRESHOLD = 0.1;
        /// <summary>
        /// Title for the main form if horizontal
        /// </summary>
        private const string FULL_APP_TITLE = "Communication Assistant";
        /// <summary>
        /// Title for the main form if vertical or floating
        /// </summary>
        private const string SHORT_APP_TITLE = "CA";
        #endregion

        #region Members
        /// <summary>
        /// top bar drop region
        /// </summary>
        private Rectangle topBarRegion;
        /// <summary>
        /// left bar drop region
        /// </summary>
        private Rectangle leftBarRegion;
        /// <summary>
        /// right bar drop region
        /// </summary>
        private Rectangle rightBarRegion;
        /// <summary>
        /// bottom bar drop region
        /// </summary>
        private Rectangle bottomBarRegion;
        /// <summary>
        /// reference size of the form
        /// </summary>
        private Size originalSize;
        /// <summary>
        /// Actions executed by the function keys.
        /// </summary>
        private CFunctionKeyActions m_fkActions;
        /// <summary>
        /// Function Key and position pairs used for moving function keys around.
        /// </summary>
        private CFunctionKeyStructures m_fkStructures;

        /// <summary>
        /// Set only while the Modify dialog is open in m_btnModify_Click and null otherwise; the
        /// contact-list handlers push the refreshed extension table into it whenever it is
        /// non-null.
        /// </summary>
        public CFunctionKeyModify modifyDlg;
        /// <summary>
        /// The extension list information.
        /// </summary>
        private DataTable m_ExtensionListInformation = new DataTable();
        /// <summary>
        /// To hold the previous contact list image list.
        /// </summary>
        private ImageList m_ImgListContactListStatus;
        /// <summary>
        /// To hold the previous contact group selection.
        /// </summary>
        private DataRow[] m_ContactGroup;
        /// <summary>
        /// To hold the sort order of the extension list.
        /// </summary>
        private SortOrder m_ExtListSortOrder;
        /// <summary>
        /// Provides informational helper popups for the key button.
        /// </summary>
        private ToolTip m_btnToolTips = new ToolTip();
        /// <summary>
        /// To hold the blind point for a mouse down event.
        /// </summary>
        private Point m_btnKeyDownMousePosition;
        #endregion

        #region UI elements
        /// <summary>
        /// Flow panel that holds the twelve key buttons; the drop handler and OnRefreshButtonStates
        /// change its flow direction and size to suit the current edge.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel FunctionButtonsLayout;
        /// <summary>
        /// The number at the end of each key button's Name (m_btnKey1 to m_btnKey12) is parsed as
        /// its position by GetButtonObject and by the drag-drop handler, so renaming these buttons
        /// breaks lookups and reordering. m_btnKey1 is also the reference button that SetButtonSize
        /// is given.
        /// </summary>
        private System.Windows.Forms.Button m_btnKey1;
        private System.Windows.Forms.Button m_btnKey2;
        private System.Windows.Forms.Button m_btnKey3;
        private System.Windows.Forms.Button m_btnKey4;
        private System.Windows.Forms.Button m_btnKey5;
        private System.Windows.Forms.Button m_btnKey6;
        private System.Windows.Forms.Button m_btnKey7;
        private System.Windows.Forms.Button m_btnKey8;
        private System.Windows.Forms.Button m_btnKey9;
        private System.Windows.Forms.Button m_btnKey10;
        private System.Windows.Forms.Button m_btnKey11;
        private System.Windows.Forms.Button m_btnKey12;
        /// <summary>
        /// Its Height is added to the window height when the bar floats, so the Modify button stays
        /// visible below the key column.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel modifyBtnLayoutPanel;
        private System.Windows.Forms.Button m_btnModify;
        /// <summary>
        /// Outer panel holding both the key panel and the Modify panel; SetFunctionKeyTableEnable
        /// toggles it, which enables or disables every key and the Modify button together.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel TopLevelLayout;
        /// <summary>
        /// The components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Static constants
        /// <summary>
        /// Standard column name for the extension list in the Function Key UI.
        /// </summary>
        public static string DTBL_COL_CONTACTNAME = "Contact Name";
        /// <summary>
        /// Standard column name for the extension numberss in extension list used in the Function Key UI.
        /// </summary>
        public static string DTBL_COL_EXTNUMBER = "Extension Number";
        /// <summary>
        /// Standard column name for extension availability (based on Common Server) in the Function Key UI.
        /// </summary>
        public static string DTBL_COL_AVAILABILITY = "Availability";
        /// <summary>
        /// Standard column name for contact type (personal/common) in the Function Key UI.
        /// </summary>
        public static string DTBL_COL_CONTACTTYPE = "ContactType";
        /// <summary>
        /// Standard column name for contact IDss in the Function Key UI.
        /// </summary>
        public static string DTBL_COL_CONTACTID = "ContactID";
        #endregion

        #region Events
        /// <summary>
        /// Handlers attached here are handed to the action object on every key click, before the
        /// key's action runs.
        /// </summary>
        public event EventHandler<Components.CCustomItems.EventArgs<string, string>> buttonClicked_Event;
        /// <summary>
        /// Raised at the start of every Modify click, before the licence check, so listeners are
        /// notified even when the dialog is refused.
        /// </summary>
        public event EventHandler CAActivate;
        #endregion

        #region Constructor
        /// <summary>
        /// The image list is kept only when non-null; the contact group and sort order are stored
        /// unchanged and later passed to the Modify dialog.
        /// </summary>
        public CFunctionKey(ImageList imgContactList, DataRow[] contactGroup, Form parentForm, SortOrder extlistOrder)
        {
            // Marks the Function Key UI as open for other parts of the program;
            // CFunctionKey_FormClosed resets the flag.
            CDataBuffer.m_CommonData.IsFuncKeyUIOpened = true;
            this.parentForm = parentForm;
            if (imgContactList != null)
            {
                m_ImgListContactListStatus = imgContactList;
            }
            m_ContactGroup = contactGroup;
            m_ExtListSortOrder = extlistOrder;
            m_btnToolTips.ShowAlways = true;
            // The buttons and panels exist only after this call, so the background image,
            // SetButtonSize and the layout code below must come after it.
            InitializeComponent();
            this.BackgroundImage = CA.Properties.Resources.img_985x653;
            // The columns and the primary key must exist before RefreshExtensionListInformation
            // adds rows and before any Rows.Find call.
            InitContactStructure();
            RefreshExtensionListInformation();
            // Captured after the designer sizing and before any edge is applied; OnDropBarHandler
            // restores this size when the bar is pulled off an edge into floating mode.
            originalSize = this.Size;
            // Sizes the buttons for all twelve keys at first; the closing OnRefreshButtonStates
            // call sizes them again with blank keys left out. The drop regions are built from the
            // resulting button dimensions, so sizing has to come first.
            SetButtonSize(m_btnKey1, 12);
            defineDropRegions(oneColumnButtonWidth, oneRowButtonHeight);

            if (!CDataBuffer.bIsThinClientAcq)
            {
                // The function-key table must contain a row with ID 0; that row holds the window
                // position in its Label column rather than a key definition.
                DataRow settingsRow = CDataBuffer.dtblFunctionKey.Select("ID= 0")[0];
                string position = settingsRow["Label"].ToString();
                // A Label without a comma is an edge name, and one with a comma is a floating
                // position given as "x,y".
                if (!position.Contains(","))
                {
                    Size screenSize = SystemInformation.PrimaryMonitorSize;
                    // Screens of 1024x768 or smaller always dock on the right, whatever name was
                    // saved. For example, 1024x768 gives Right, while 1280x768 fails the width
                    // test and goes on to the next checks.
                    if (screenSize.Width <= 1024 && screenSize.Height <= 768)
                    {
                        Edge = AppBarEdges.Right;
                    }
                    else if ((CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
                        && screenSize.Height < CDataBuffer.iCMain_Height + this.Height
                        && CDataBuffer.m_CACurrDisplayMode != CEnum.CAMainUI.compact)
                    {
                        // In console modes the bar also docks right when the screen is too short
                        // to fit the main window above this bar, unless the main UI is compact.
                        // For example, a main height of 700 plus a bar height of 100 on a
                        // 768-pixel screen gives 768 < 800, so Right.
                        Edge = AppBarEdges.Right;
                    }
                    else
                    {
                        // ToUpper makes the edge name case-insensitive; any unrecognised name
                        // falls through to Top.
                        switch (position.ToUpper())
                        {
                            case "TOP":
                                Edge = AppBarEdges.Top;
                                break;
                            case "BOTTOM":
                                Edge = AppBarEdges.Bottom;
                                break;
                            case "LEFT":
                                Edge = AppBarEdges.Left;
                                break;
                            case "RIGHT":
                                Edge = AppBarEdges.Right;
                                break;
                            default:
                                Edge = AppBarEdges.Top;
                                break;
                        }
                    }
                }
                else
                {
                    // A saved coordinate pair always means a floating bar outside thin-client
                    // mode.
                    Edge = AppBarEdges.Float;
                    int posX;
                    int posY;
                    // The text before the first comma is X and the text after it is Y; a part that
                    // does not parse leaves that coordinate 0. For example, "120,45" gives
                    // (120,45) and "abc,45" gives (0,45).
                    int.TryParse(position.Substring(0, position.IndexOf(",")), out posX);
                    int.TryParse(position.Substring(position.IndexOf(",") + 1), out posY);
                    Size screenSize = SystemInformation.PrimaryMonitorSize;
                    // Only coordinates past the primary screen's width or height are reset, and
                    // negative values pass unchanged. For example, on a 1920x1080 screen a saved
                    // "2500,300" is replaced by (960,540), the screen centre.
                    if (posX > screenSize.Width || posY > screenSize.Height)
                    {
                        CDebugLog.writeInfo("[CFunctionKey] - Function key displayed outside primary screen bounds: (" + posX + "," + posY + ")");
                        CDebugLog.writeInfo("[CFunctionKey] - Actual primary screen size: " + screenSize.Width + " x " + screenSize.Height);
                        posX = screenSize.Width / 2;
                        posY = screenSize.Height / 2;
                    }
                    this.Location = new Point(posX, posY);
                    CDebugLog.writeInfo("[CFunctionKey] - Floating Function key location : (" + this.Location.X + "," + this.Location.Y + ")");
                }
            }
            else
            {
                // Thin-client mode always floats; if the Label has no comma, the designer location
                // is kept.
                Edge = AppBarEdges.ThinClientFloat;
                DataRow settingsRow = CDataBuffer.dtblFunctionKey.Select("ID= 0")[0];
                string position = settingsRow["Label"].ToString();
                if (position.Contains(","))
                {
                    int posX;
                    int posY;
                    int.TryParse(position.Substring(0, position.IndexOf(",")), out posX);
                    int.TryParse(position.Substring(position.IndexOf(",") + 1), out posY);
                    Size screenSize = SystemInformation.PrimaryMonitorSize;
                    if (posX > screenSize.Width || posY > screenSize.Height)
                    {
                        CDebugLog.writeInfo("[CFunctionKey] - Function key displayed outside primary screen bounds: (" + posX + "," + posY + ")");
                        CDebugLog.writeInfo("[CFunctionKey] - Actual primary screen size: " + screenSize.Width + " x " + screenSize.Height);
                        posX = screenSize.Width / 2;
                        posY = screenSize.Height / 2;
                    }
                    this.Location = new Point(posX, posY);
                    CDebugLog.writeInfo("[CFunctionKey] - Thin Client Floating Function key location : (" + this.Location.X + "," + this.Location.Y + ")");
                }
            }

            // InitLanguage calls OnRefreshButtonStates while m_fkStructures is still null, so at
            // this point only sizing and the title are applied; icons and visibility come with the
            // final refresh.
            InitLanguage();
            // Binds the key rows to the buttons; this must run before any paint or click handler,
            // because both look up the mapping for the sender.
            InitFunctionKeyStructures();
            // Lets the base toolbar call OnDropBarHandler with the drop point when the bar itself
            // is dropped.
            RegisterDropFunctionBarHandler(new OnDropFunctionBarHandler(OnDropBarHandler));
            // Created after InitLanguage and InitFunctionKeyStructures; the Register_* methods
            // forward to it, so callers must register their handlers only after construction.
            m_fkActions = new CFunctionKeyActions(this);
            // Subscribes to a static system event, which keeps this form referenced until
            // CFunctionKey_FormClosed unsubscribes.
            SystemEvents.DisplaySettingsChanged += new EventHandler(SystemEvents_DisplaySettingsChanged);
            // Now that the mapping exists, this refresh applies icons, hides blank keys and fits
            // the layout to the number of visible keys.
            OnRefreshButtonStates();
        }
        #endregion

        #region Extension list
        /// <summary>
        /// Creates the columns of the extension list table.
        /// </summary>
        private void InitContactStructure()
        {
            m_ExtensionListInformation.Columns.Add(DTBL_COL_CONTACTNAME, typeof(string));
            m_ExtensionListInformation.Columns.Add(DTBL_COL_CONTACTID, typeof(int));
            m_ExtensionListInformation.Columns.Add(DTBL_COL_EXTNUMBER, typeof(string));
            m_ExtensionListInformation.Columns.Add(DTBL_COL_AVAILABILITY, typeof(bool));
            // Rows get true availability unless set otherwise, so a common contact that is missing
            // from the server list counts as available.
            m_ExtensionListInformation.Columns[DTBL_COL_AVAILABILITY].DefaultValue = true;
            m_ExtensionListInformation.Columns.Add(DTBL_COL_CONTACTTYPE, typeof(CEnum.CAContactType));
            m_ExtensionListInformation.Columns[DTBL_COL_CONTACTTYPE].DefaultValue = CEnum.CAContactType.Personal;
            // The extension number is the primary key, which allows Rows.Find(extension)
            // throughout the class and rejects a second row for the same extension.
            m_ExtensionListInformation.PrimaryKey = new DataColumn[] { m_ExtensionListInformation.Columns[DTBL_COL_EXTNUMBER] };
        }

        /// <summary>
        /// Rebuilds the extension list from the contact list.
        /// </summary>
        public void RefreshExtensionListInformation()
        {
            try
            {
                // When the contact dataset has no Main table the method returns without clearing,
                // so the previous rows stay in place.
                DataTable contactTable = CDataBuffer.g_dsContactListInfo.Tables["Main"];
                if (contactTable == null)
                {
                    return;
                }
                // Clearing happens only after the source table is found, and the whole list is
                // rebuilt from scratch.
                m_ExtensionListInformation.Clear();
                foreach (DataRow contactRow in contactTable.Rows)
                {
                    string extension = contactRow["PhoneOffice"].ToString();
                    // Only contacts with ExtFlag 0 are taken, and the first contact for an
                    // extension wins. For example, if two contacts both have office number 201,
                    // only the first one read becomes the row for 201.
                    if ((int)contactRow["ExtFlag"] == 0 && m_ExtensionListInformation.Rows.Find(extension) == null)
                    {
                        CEnum.CAContactType contactType = (CEnum.CAContactType)contactRow["ContactType"];
                        DataRow newRow = m_ExtensionListInformation.NewRow();
                        newRow[DTBL_COL_CONTACTNAME] = contactRow["DisplayName"];
                        newRow[DTBL_COL_EXTNUMBER] = extension;
                        newRow[DTBL_COL_CONTACTTYPE] = contactType;
                        newRow[DTBL_COL_CONTACTID] = contactRow["contactID"];
                        switch (contactType)
                        {
                            // Common contacts take their availability from the server row with the
                            // same extension; if the server list is null or has no such row, the
                            // column default of true remains.
                            case CEnum.CAContactType.Common:
                                if (CDataBuffer.g_dtServerComContactList != null)
                                {
                                    DataRow serverRow = CDataBuffer.g_dtServerComContactList.Rows.Find(extension);
                                    if (serverRow != null)
                                    {
                                        newRow[DTBL_COL_AVAILABILITY] = (bool)serverRow["blPOfficeAvailable"];
                                        serverRow.CancelEdit();
                                    }
                                }
                                break;
                            case CEnum.CAContactType.Personal:
                                // Personal contacts are always treated as reachable.
                                newRow[DTBL_COL_AVAILABILITY] = true;
                                break;
                        }
                        m_ExtensionListInformation.Rows.Add(newRow);
                        // Accepting after each add leaves every row in the unchanged state, so the
                        // table carries no pending changes.
                        m_ExtensionListInformation.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged, and rows added before the failure stay in the table.
                CDebugLog.writeError("[CFunctionKey]: RefreshExtensionListInformation() - " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Updates the name and availability of one extension.
        /// </summary>
        public void UpdateExtensionDataInfo(string extension)
        {
            try
            {
                // An empty extension or an empty table makes this a quiet no-op.
                if (string.IsNullOrEmpty(extension) || m_ExtensionListInformation == null || m_ExtensionListInformation.Rows.Count <= 0)
                {
                    return;
                }
                // Extensions that are not in the table are ignored; this method never adds rows.
                DataRow extensionRow = m_ExtensionListInformation.Rows.Find(extension);
                if (extensionRow != null)
                {
                    DataRow contactRow = null;
                    CEnum.CAContactType contactType = (CEnum.CAContactType)extensionRow[DTBL_COL_CONTACTTYPE];
                    switch (contactType)
                    {
                        case CEnum.CAContactType.Personal:
                        case CEnum.CAContactType.Common:
                            // Reads the current contact record by contact ID, extension and type
                            // so the display name can be taken from it.
                            contactRow = clsContactListOperation.m_singleton.GetPersonalContactDataGridView((int)extensionRow[DTBL_COL_CONTACTID], extension, contactType);
                            if (contactType == CEnum.CAContactType.Common)
                            {
                                // Common contacts also refresh availability from the server
                                // contact list; a missing server row leaves the stored value as it
                                // was.
                                DataRow serverRow = CDataBuffer.g_dtServerComContactList.Rows.Find(extension);
                                if (serverRow != null)
                                {
                                    extensionRow[DTBL_COL_AVAILABILITY] = serverRow["blPOfficeAvailable"];
                                    serverRow.CancelEdit();
                                }
                            }
                            break;
                    }
                    // For any contact type other than Personal or Common, contactRow stays null
                    // here, the access throws, and the catch logs it without changing the row.
                    extensionRow[DTBL_COL_CONTACTNAME] = contactRow["DisplayName"];
                    extensionRow.AcceptChanges();
                    contactRow.CancelEdit();
                }
            }
            catch (Exception ex)
            {
                CDebugLog.writeError("[CFunctionKey] - UpdateExtensionDataInfo: Failed to update info - " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Removes one extension from the extension list.
        /// </summary>
        public void RemoveExtensionDataInfo(string extension)
        {
            // A null or empty extension is ignored.
            if (string.IsNullOrEmpty(extension))
            {
                return;
            }
            DataRow extensionRow = m_ExtensionListInformation.Rows.Find(extension);
            try
            {
                if (extensionRow != null)
                {
                    m_ExtensionListInformation.Rows.Remove(extensionRow);
                    // An open Modify dialog is given the updated table so its extension list
                    // matches.
                    if (modifyDlg != null)
                    {
                        modifyDlg.SetExtensionListTable(m_ExtensionListInformation);
                    }
                    // Only extension keys are repainted, because only they draw text from this
                    // table; a disposed form is skipped.
                    if (!this.IsDisposed)
                    {
                        foreach (System.Web.UI.Pair mapping in m_fkStructures.GetFunctionKeyMappings())
                        {
                            StFunctionKeyParam keyParam = (StFunctionKeyParam)mapping.Second;
                            if (keyParam.m_FunctionKeyType == FunctionKeyType.ExtensionCall)
                            {
                                ((Button)mapping.First).Refresh();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CDebugLog.writeError("[CFunctionKey - RemoveExtensionDataInfo] - " + ex.Message);
            }
        }
        #endregion

        #region Position handling
        /// <summary>
        /// Moves the given area so that it does not overlap the docked function key bar.
        /// </summary>
        public void AdjustPositionForFunctionKey(ref Point loc, Size sz)
        {
            // A hidden bar never pushes other windows aside.
            if (!this.Visible)
            {
                return;
            }
            Rectangle area = new Rectangle(loc, sz);
            // An area that does not overlap the bar keeps its location.
            if (!area.IntersectsWith(new Rectangle(this.Location, this.Size)))
            {
                return;
            }
            bool moved = false;
            switch (Edge)
            {
                case AppBarEdges.Top:
                    // Top edge: the area slides down until its top meets the bar's bottom. For
                    // example, with the bar bottom at 60 and the area top at 20, the offset is 40
                    // and the new top is 60.
                    area.Offset(0, this.Bottom - area.Top);
                    moved = true;
                    break;
                case AppBarEdges.Bottom:
                    // Bottom edge: the area slides up until its bottom meets the bar's top.
                    area.Offset(0, this.Top - area.Bottom);
                    moved = true;
                    break;
                case AppBarEdges.Left:
                    // Left edge: the area slides right until its left side meets the bar's right
                    // side.
                    area.Offset(this.Right - area.Left, 0);
                    moved = true;
                    break;
                case AppBarEdges.Right:
                    // Right edge: the area slides left until its right side meets the bar's left
                    // side.
                    area.Offset(this.Left - area.Right, 0);
                    moved = true;
                    break;
            }
            // Floating and thin-client modes set no offset, so an overlapping area keeps its
            // location.
            if (moved)
            {
                loc.X = area.X;
                loc.Y = area.Y;
            }
        }

        /// <summary>
        /// Runs when the screen resolution changes. A visible floating bar whose saved coordinates
        /// now lie past the primary screen is moved to the screen centre. The saved coordinates are
        /// tested, not the current Location, and the Label is not rewritten here.
        /// </summary>
        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            DataRow settingsRow = CDataBuffer.dtblFunctionKey.Select("ID= 0")[0];
            if (settingsRow["Label"].ToString().Contains(",") && this.Visible)
            {
                string position = settingsRow["Label"].ToString();
                int posX;
                int.TryParse(position.Substring(0, position.IndexOf(",")), out posX);
                int posY;
                int.TryParse(position.Substring(position.IndexOf(",") + 1), out posY);
                Size screenSize = SystemInformation.PrimaryMonitorSize;
                if (posX > screenSize.Width || posY > screenSize.Height)
                {
                    CDebugLog.writeInfo("[CFunctionKey] - Function key displayed outside primary screen bounds: (" + posX + "," + posY + ")");
                    CDebugLog.writeInfo("[CFunctionKey] - Actual primary screen size: " + screenSize.Width + " x " + screenSize.Height);
                    this.Location = new Point(screenSize.Width / 2, screenSize.Height / 2);
                    CDebugLog.writeInfo("[CFunctionKey] - New Function key location : (" + this.Location.X + "," + this.Location.Y + ")");
                }
            }
            // The drop regions always depend on the screen size, so they are rebuilt for the new
            // resolution whatever the mode.
            defineDropRegions(oneColumnButtonWidth, oneRowButtonHeight);
        }
        #endregion

        #region Language and registration
        /// <summary>
        /// Updates the Modify text, then refreshes the button states. When follow-me behaviour is
        /// enabled, the whole key layout is disabled; otherwise it is enabled again.
        /// </summary>
        public override void InitLanguage()
        {
            base.InitLanguage();
            m_btnModify.Text = CConstant.GetInstance.FLD_MODIFY;
            OnRefreshButtonStates();
            if (CDataBuffer.IsEnableOfFollowMeBehavior())
            {
                SetFunctionKeyTableEnable(false);
                return;
            }
            SetFunctionKeyTableEnable(true);
        }

        /// <summary>
        /// Enables or disables the outer layout, which covers all twelve keys and the Modify button
        /// at once.
        /// </summary>
        public void SetFunctionKeyTableEnable(bool flag)
        {
            TopLevelLayout.Enabled = flag;
        }

        /// <summary>
        /// A null handler is ignored. Like the five registration methods below, this one forwards
        /// to m_fkActions, which exists only once the constructor has finished.
        /// </summary>
        public void Register_ExtCall(ExtCall_Event extCallEvent)
        {
            if (extCallEvent != null)
            {
                m_fkActions.Register_ExtCall(extCallEvent);
            }
        }

        public void Register_MakeCall(MakeCall_Event mkCallEvent)
        {
            if (mkCallEvent != null)
            {
                m_fkActions.Register_MakeCall(mkCallEvent);
            }
        }

        public void Register_HangUpCall(HangUpCall_Event hangupCallEvent)
        {
            if (hangupCallEvent != null)
            {
                m_fkActions.Register_HangUpCall(hangupCallEvent);
            }
        }

        public void Register_UpdateDialBox(UpdateDialBox_Event updateDialBoxEvent)
        {
            if (updateDialBoxEvent != null)
            {
                m_fkActions.Register_UpdateDialBox(updateDialBoxEvent);
            }
        }

        public void Register_ICDGroupCall(ICD_Group_Call_Event ICDGroupCallEvent)
        {
            if (ICDGroupCallEvent != null)
            {
                m_fkActions.Register_ICDGroupCall(ICDGroupCallEvent);
            }
        }

        public void Register_AnswerCall(AnswerCall_Event AnswerCallEvent)
        {
            if (AnswerCallEvent != null)
            {
                m_fkActions.Register_AnswerCall(AnswerCallEvent);
            }
        }
        #endregion

        #region Drop regions
        /// <summary>
        /// Callers pass oneColumnButtonWidth as vertOffset and oneRowButtonHeight as horizOffset.
        /// The top and bottom strips are vertOffset tall and stop horizOffset short of each side;
        /// the left and right strips are horizOffset wide and span the full height. For example, on
        /// 1920x1080 with horizOffset 50 and vertOffset 40, top is (50,0,1820,40), left is
        /// (0,0,50,1080), right is (1870,0,50,1080) and bottom is (50,1040,1820,40).
        /// </summary>
        private void defineDropRegions(int vertOffset, int horizOffset)
        {
            Size screenSize = SystemInformation.PrimaryMonitorSize;
            topBarRegion = new Rectangle(new Point(horizOffset, 0), new Size(screenSize.Width - 2 * horizOffset, vertOffset));
            leftBarRegion = new Rectangle(new Point(0, 0), new Size(horizOffset, screenSize.Height));
            rightBarRegion = new Rectangle(new Point(screenSize.Width - horizOffset, 0), new Size(horizOffset, screenSize.Height));
            bottomBarRegion = new Rectangle(new Point(horizOffset, screenSize.Height - vertOffset), new Size(screenSize.Width - 2 * horizOffset, vertOffset));
        }

        /// <summary>
        /// Thin-client mode always reports ThinClientFloat. Otherwise the regions are tested in the
        /// order top, bottom, left, right; because the top and bottom strips start at horizOffset,
        /// a point in a corner falls to the left or right region. A point in no region means
        /// floating.
        /// </summary>
        public AppBarEdges getDropRegion(Point pt)
        {
            if (CDataBuffer.bIsThinClientAcq)
            {
                return AppBarEdges.ThinClientFloat;
            }
            if (topBarRegion.Contains(pt))
            {
                return AppBarEdges.Top;
            }
            if (bottomBarRegion.Contains(pt))
            {
                return AppBarEdges.Bottom;
            }
            if (leftBarRegion.Contains(pt))
            {
                return AppBarEdges.Left;
            }
            if (rightBarRegion.Contains(pt))
            {
                return AppBarEdges.Right;
            }
            return AppBarEdges.Float;
        }

        /// <summary>
        /// Any resize re-runs the layout so the button panel matches the form.
        /// </summary>
        private void CFunctionKey_Resize(object sender, EventArgs e)
        {
            OnRefreshButtonStates();
        }

        public AppBarEdges GetEdge()
        {
            return Edge;
        }
        #endregion

        #region Buttons
        /// <summary>
        /// The list order, key 1 to key 12, matches the ascending Position order of the key rows
        /// that InitFunctionKeyStructures binds index by index.
        /// </summary>
        private List<Button> GetButtonObjectList()
        {
            return new List<Button>()
            {
                m_btnKey1, m_btnKey2, m_btnKey3, m_btnKey4, m_btnKey5, m_btnKey6,
                m_btnKey7, m_btnKey8, m_btnKey9, m_btnKey10, m_btnKey11, m_btnKey12
            };
        }

        /// <summary>
        /// Returns null outside 1 to 12. The match compares the whole number after the name prefix,
        /// so 1 matches m_btnKey1 and not m_btnKey10.
        /// </summary>
        private Button GetButtonObject(int keyNumber)
        {
            if (keyNumber < 1 || keyNumber > 12)
            {
                return null;
            }
            foreach (Button button in GetButtonObjectList())
            {
                if (button.Name.Replace("m_btnKey", "").Equals(keyNumber.ToString()))
                {
                    return button;
                }
            }
            return null;
        }

        /// <summary>
        /// Takes every row except those with Position 0, which includes the settings row, sorted by
        /// Position, and binds the i-th row to the i-th button. With fewer than twelve such rows,
        /// indexing past the end throws, the catch logs it, and the mapping holds only the pairs
        /// built up to that point.
        /// </summary>
        private void InitFunctionKeyStructures()
        {
            List<System.Web.UI.Pair> mappings = new List<System.Web.UI.Pair>();
            List<Button> buttons = GetButtonObjectList();
            DataRow[] keyRows = CDataBuffer.dtblFunctionKey.Select("Position<> 0", "Position ASC");
            try
            {
                for (int index = 0; index < buttons.Count; index++)
                {
                    if (buttons[index] != null)
                    {
                        StFunctionKeyParam keyParam = new StFunctionKeyParam();
                        keyParam.m_keyId = (int)keyRows[index]["ID"];
                        keyParam.m_FunctionKeyType = (FunctionKeyType)(int)keyRows[index]["Type"];
                        keyParam.m_Parameter = keyRows[index]["Parameter"].ToString();
                        keyParam.m_Label = keyRows[index]["Label"].ToString();
                        mappings.Add(new System.Web.UI.Pair(buttons[index], keyParam));
                    }
                }
            }
            catch (Exception ex)
            {
                CDebugLog.writeError("[CFunctionKey - InitFunctionKeyStructures] - " + ex.Message);
            }
            // The structure is always created, even after a failure, so later code that reads
            // m_fkStructures finds it set.
            m_fkStructures = new CFunctionKeyStructures(mappings);
        }

        /// <summary>
        /// Blank keys are hidden and counted. Every other key gets the icon for its type, after the
        /// previous image is disposed, and the button size, panel size and title then follow the
        /// count of visible keys and the current edge.
        /// </summary>
        private void OnRefreshButtonStates()
        {
            int blankCount = 0;
            if (m_fkStructures != null)
            {
                foreach (System.Web.UI.Pair mapping in m_fkStructures.GetFunctionKeyMappings())
                {
                    Button button = (Button)mapping.First;
                    StFunctionKeyParam keyParam = (StFunctionKeyParam)mapping.Second;
                    bool isBlank = keyParam.m_FunctionKeyType == FunctionKeyType.Blank;
                    button.Visible = !isBlank;
                    if (isBlank)
                    {
                        blankCount++;
                    }
                    if (button.Image != null)
                    {
                        button.Image.Dispose();
                        button.Image = null;
                    }
                    switch (keyParam.m_FunctionKeyType)
                    {
                        // Extension keys get no icon; Refresh forces a repaint so the paint
                        // handler can draw the extension and contact name.
                        case FunctionKeyType.ExtensionCall:
                            button.Refresh();
                            break;
                        case FunctionKeyType.GroupCall:
                            button.Image = CA.Properties.Resources.ico_GroupCall;
                            break;
                        case FunctionKeyType.PagingFixed:
                            button.Image = CA.Properties.Resources.ico_pagingFix;
                            break;
                        case FunctionKeyType.PagingFlexible:
                            button.Image = CA.Properties.Resources.ico_pagingFlex;
                            break;
                        case FunctionKeyType.ParkRetrieve:
                            button.Image = CA.Properties.Resources.ico_callParkRetrieve;
                            break;
                        case FunctionKeyType.AccountCode:
                            button.Image = CA.Properties.Resources.ico_accCode;
                            break;
                        case FunctionKeyType.Door:
                            button.Image = CA.Properties.Resources.ico_doorOpen;
                            break;
                        case FunctionKeyType.CopyAndCall:
                            button.Image = CA.Properties.Resources.ico_copyCall;
                            break;
                        case FunctionKeyType.TRSChange:
                            button.Image = CA.Properties.Resources.ico_trsLevel;
                            break;
                        case FunctionKeyType.TimeService:
                            button.Image = CA.Properties.Resources.ico_timeService;
                            break;
                        case FunctionKeyType.Transfer:
                            button.Image = CA.Properties.Resources.ico_callTrans;
                            break;
                        case FunctionKeyType.Hold:
                            button.Image = CA.Properties.Resources.ico_callHold;
                            break;
                        case FunctionKeyType.Answer:
                            button.Image = CA.Properties.Resources.ico_callAns;
                            break;
                        case FunctionKeyType.Release:
                            button.Image = CA.Properties.Resources.ico_callRelease;
                            break;
                        case FunctionKeyType.Split:
                            button.Image = CA.Properties.Resources.ico_callSplit;
                            break;
                        // Blank and any other unlisted types show no image.
                        default:
                            button.Image = null;
                            break;
                    }
                }
            }

            // Buttons are sized for the visible keys only. For example, four blank keys size them
            // for eight.
            SetButtonSize(m_btnKey1, 12 - blankCount);
            if (Edge == AppBarEdges.Top || Edge == AppBarEdges.Bottom)
            {
                // Docked at the top or bottom, six or fewer visible keys (more than five blanks)
                // fit in one row; otherwise two rows are used. For example, seven visible keys
                // give two rows.
                setAppBarHeight(blankCount > 5);
                FunctionButtonsLayout.Height = blankCount > 5 ? oneRowButtonHeight : twoRowButtonHeight;
                FunctionButtonsLayout.Width = horizontalFunctionButtonsLayoutWidth;
                this.Text = FULL_APP_TITLE;
            }
            else if (Edge == AppBarEdges.Left || Edge == AppBarEdges.Right)
            {
                // Docked at the left or right, the keys form one full-height column and the short
                // title is used.
                FunctionButtonsLayout.Height = allFunctionButtonsLayoutHeight;
                FunctionButtonsLayout.Width = oneColumnButtonWidth;
                this.Text = SHORT_APP_TITLE;
            }
            else if (Edge == AppBarEdges.Float || Edge == AppBarEdges.ThinClientFloat)
            {
                // Floating, the form itself is resized to a single column plus the Modify panel's
                // height.
                this.Width = oneColumnButtonWidth;
                this.Height = allFunctionButtonsLayoutHeight + modifyBtnLayoutPanel.Height;
                FunctionButtonsLayout.Height = allFunctionButtonsLayoutHeight;
                FunctionButtonsLayout.Width = oneColumnButtonWidth;
                this.Text = SHORT_APP_TITLE;
            }
        }

        /// <summary>
        /// Paints over each key a patch of the background bitmap, then draws text. The label is cut
        /// with "..." when it does not fit, and the full text is kept for the tooltip.
        /// </summary>
        private void m_btnFunctionKey_Paint(object sender, PaintEventArgs e)
        {
            Button button = (Button)sender;
            StFunctionKeyParam keyParam = (StFunctionKeyParam)m_fkStructures.FindKeyMapping(button).Second;
            string toolTipText = string.Empty;

            if (keyParam.m_FunctionKeyType == FunctionKeyType.ExtensionCall)
            {
                Rectangle drawArea = button.ClientRectangle;
                // Extension keys inset the text area by 5 pixels and shrink it by 10 in width and
                // 8 in height. For example, a 125x28 button gets a 115x20 area at (5,5), filled
                // from the bitmap starting at (1,1).
                drawArea.Location = new Point(drawArea.Left + 5, drawArea.Top + 5);
                drawArea.Width -= 10;
                drawArea.Height -= 8;
                Rectangle sourceArea = new Rectangle(1, 1, drawArea.Width, drawArea.Height);
                using (Bitmap background = CA.Properties.Resources.img_985x653)
                {
                    e.Graphics.DrawImage(background, drawArea, sourceArea, GraphicsUnit.Pixel);
                }

                // An extension key parameter has the form "extension:..."; only the part before
                // the first colon is used. A parameter with no colon (a new key's empty one) is
                // used whole.
                string extension = keyParam.m_Parameter.Split(':')[0];
                // A known extension is drawn as "extension : name" in 8-point Arial; an unknown
                // one shows only the raw extension in 7-point Arial.
                DataRow extensionRow = m_ExtensionListInformation.Rows.Find(extension);
                string displayText = extension;
                string ellipsis = "...";
                using (Font nameFont = new Font("Arial", 8f, FontStyle.Regular))
                using (Font extensionFont = new Font("Arial", 7f, FontStyle.Regular))
                {
                    if (extensionRow != null)
                    {
                        string text = string.Format("{0} : {1}", extensionRow[DTBL_COL_EXTNUMBER].ToString(), extensionRow[DTBL_COL_CONTACTNAME].ToString());
                        float textX = drawArea.X + 5;
                        SizeF textSize = e.Graphics.MeasureString(text, nameFont);
                        // Characters are removed from the end until the text plus "..." fits
                        // within the area width minus 5 pixels; the untrimmed text becomes the
                        // tooltip.
                        if (textSize.Width > drawArea.Width)
                        {
                            toolTipText = text;
                            while (e.Graphics.MeasureString(text + "...", nameFont).Width > drawArea.Width - 5)
                            {
                                text = text.Remove(text.Length - 1);
                            }
                            text += "...";
                        }
                        else
                        {
                            // Text that fits is centred using only the area width, without adding
                            // the area's X offset.
                            textX = (drawArea.Width - textSize.Width) / 2f;
                        }
                        // The vertical position is half the area height minus 3 pixels, so with a
                        // 20-pixel area the text is drawn at y = 7.
                        e.Graphics.DrawString(text, nameFont, Brushes.Black, textX, (float)(drawArea.Height / 2 - 3));
                    }
                    else
                    {
                        SizeF textSize = e.Graphics.MeasureString(displayText, extensionFont);
                        int textX = drawArea.X;
                        int textY = drawArea.Location.Y;
                        // The width limit subtracts the area's X from its width; with the
                        // 115-pixel area at X = 5, the limit is 110.
                        int maxWidth = drawArea.Width - textX;
                        SizeF ellipsisSize = e.Graphics.MeasureString(ellipsis, extensionFont);
                        if (textSize.Width > maxWidth)
                        {
                            toolTipText = displayText;
                            // The loop always removes at least one character before checking
                            // whether the text plus the ellipsis fits.
                            do
                            {
                                displayText = displayText.Remove(displayText.Length - 1);
                                textSize = e.Graphics.MeasureString(displayText, extensionFont);
                            }
                            while (textSize.Width + ellipsisSize.Width > maxWidth);
                            displayText += ellipsis;
                        }
                        e.Graphics.DrawString(displayText, extensionFont, Brushes.Black, (float)textX, (float)textY, StringFormat.GenericDefault);
                    }
                }
            }
            else
            {
                // Other key types start the text after the icon plus 4 pixels, so the icon drawn
                // by the button stays visible.
                Font labelFont = new Font("Tahoma", 8f, FontStyle.Regular);
                Rectangle drawArea = button.ClientRectangle;
                int imageWidth = 0;
                if (button.Image != null)
                {
                    imageWidth = button.Image.Width;
                }
                drawArea.Location = new Point(drawArea.Left + 4 + imageWidth, drawArea.Top + 4);
                drawArea.Width -= 8 + imageWidth;
                drawArea.Height -= 8;
                Rectangle sourceArea = new Rectangle(1, 1, drawArea.Width, drawArea.Height);
                using (Bitmap background = CA.Properties.Resources.img_985x653)
                {
                    e.Graphics.DrawImage(background, drawArea, sourceArea, GraphicsUnit.Pixel);
                }

                int maxWidth = drawArea.Width;
                // A key with no custom label shows the display name for its key type.
                string label = string.IsNullOrEmpty(keyParam.m_Label) ? CFunctionKeyStructures.GetKeyTypeDisplay(keyParam.m_FunctionKeyType) : keyParam.m_Label;
                if (e.Graphics.MeasureString(label, labelFont).Width > maxWidth)
                {
                    toolTipText = label;
                    while (e.Graphics.MeasureString(label + "...", labelFont).Width > maxWidth)
                    {
                        label = label.Remove(label.Length - 1);
                    }
                    label += "...";
                }
                e.Graphics.DrawString(label, labelFont, Brushes.Black, (float)drawArea.X, (float)(drawArea.Height / 2 - 3));
            }
            // The tooltip is set on every paint, and an empty string clears any earlier tooltip
            // once the text fits again.
            m_btnToolTips.SetToolTip(button, toolTipText.Trim());
        }

        /// <summary>
        /// Called by the base toolbar with the drop point. Dropping on an edge sets the flow
        /// direction and stores the edge name in row 0's Label; other drops store the current
        /// location as "x,y".
        /// </summary>
        private void OnDropBarHandler(Point pt)
        {
            AppBarEdges dropEdge = getDropRegion(pt);
            switch (dropEdge)
            {
                case AppBarEdges.Top:
                    FunctionButtonsLayout.FlowDirection = FlowDirection.LeftToRight;
                    CDataBuffer.dtblFunctionKey.Rows[0]["Label"] = "TOP";
                    break;
                case AppBarEdges.Left:
                    FunctionButtonsLayout.FlowDirection = FlowDirection.TopDown;
                    CDataBuffer.dtblFunctionKey.Rows[0]["Label"] = "LEFT";
                    break;
                case AppBarEdges.Bottom:
                    FunctionButtonsLayout.FlowDirection = FlowDirection.LeftToRight;
                    CDataBuffer.dtblFunctionKey.Rows[0]["Label"] = "BOTTOM";
                    break;
                case AppBarEdges.Right:
                    FunctionButtonsLayout.FlowDirection = FlowDirection.TopDown;
                    CDataBuffer.dtblFunctionKey.Rows[0]["Label"] = "RIGHT";
                    break;
            }

            // In thin-client mode the bar only moves freely, so only its location is saved.
            if (dropEdge == AppBarEdges.ThinClientFloat)
            {
                CDataBuffer.dtblFunctionKey.Rows[0]["Label"] = this.Location.X + "," + this.Location.Y;
                return;
            }
            // Going from docked to floating: the bar switches to a top-down column, moves to the
            // drop point, takes back its original size and saves that point.
            if (Edge != AppBarEdges.Float && dropEdge == AppBarEdges.Float)
            {
                Edge = dropEdge;
                FunctionButtonsLayout.FlowDirection = FlowDirection.TopDown;
                this.Location = pt;
                this.Size = originalSize;
                CDataBuffer.dtblFunctionKey.Rows[0]["Label"] = this.Location.X + "," + this.Location.Y;
                return;
            }
            // Docking on an edge: the edge name was stored in the switch above, and setting Edge
            // hands the docking to the base toolbar.
            if (dropEdge != AppBarEdges.Float)
            {
                Edge = dropEdge;
                return;
            }
            // Moving a bar that was already floating just saves its new location.
            CDataBuffer.dtblFunctionKey.Rows[0]["Label"] = this.Location.X + "," + this.Location.Y;
        }

        /// <summary>
        /// In standard mode a licence message is shown and the dialog is not opened. Otherwise the
        /// dialog gets the current key mapping, the contact image list, the group selection, the
        /// sort order and the extension table.
        /// </summary>
        private void m_btnModify_Click(object sender, EventArgs e)
        {
            if (CAActivate != null)
            {
                CAActivate(sender, e);
            }
            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.standard)
            {
                Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_PRO_LICENCE, Components.CDialog.CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, Components.CDialog.CMessageBox.iconType.Information);
                return;
            }

            modifyDlg = new CFunctionKeyModify(m_fkStructures, m_ImgListContactListStatus, m_ContactGroup, m_ExtListSortOrder, m_ExtensionListInformation);
            // A floating bar places the dialog to its right, or to its left if it would run past
            // the screen, centred on the bar vertically. For example, a bar at X 1700 and 130 wide
            // with a 400-wide dialog on a 1920 screen gives 1830 > 1520, so X becomes 1300.
            if (Edge == AppBarEdges.ThinClientFloat || Edge == AppBarEdges.Float)
            {
                modifyDlg.StartPosition = FormStartPosition.Manual;
                int dialogX = this.Location.X + this.Size.Width;
                if (dialogX > SystemInformation.PrimaryMonitorSize.Width - modifyDlg.Size.Width)
                {
                    dialogX = this.Location.X - modifyDlg.Size.Width;
                }
                int dialogY = this.Location.Y + (this.Height - modifyDlg.Size.Height) / 2;
                modifyDlg.Location = new Point(dialogX, dialogY);
            }
            else
            {
                modifyDlg.StartPosition = FormStartPosition.CenterParent;
            }

            // Only OK replaces the mapping with the dialog's result; any other result keeps the
            // current keys.
            if (modifyDlg.ShowDialog(parentForm) == DialogResult.OK)
            {
                m_fkStructures = modifyDlg.GetKeyMappings();
                OnRefreshButtonStates();
            }
            // Disposing and clearing the field stops the contact-list handlers from pushing tables
            // to a closed dialog.
            if (modifyDlg != null)
            {
                modifyDlg.Dispose();
                modifyDlg = null;
            }
        }
        #endregion

        #region Contact list notifications
        /// <summary>
        /// The sender must be a DataGridView with ContactType and PhoneOffice columns. Only Common
        /// or Personal rows with a non-empty office number update their extension. The open dialog
        /// and the extension keys are refreshed even when no row was updated.
        /// </summary>
        public void OnParentRefresh(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && grid.Rows[e.RowIndex].Cells["ContactType"].Value != null)
            {
                CEnum.CAContactType contactType = (CEnum.CAContactType)grid.Rows[e.RowIndex].Cells["ContactType"].Value;
                if (contactType == CEnum.CAContactType.Common || contactType == CEnum.CAContactType.Personal)
                {
                    object phoneOffice = grid.Rows[e.RowIndex].Cells["PhoneOffice"].Value;
                    if (phoneOffice != null)
                    {
                        string extension = phoneOffice.ToString();
                        if (!string.IsNullOrEmpty(extension))
                        {
                            UpdateExtensionDataInfo(extension);
                        }
                    }
                }
            }
            if (modifyDlg != null)
            {
                modifyDlg.SetExtensionListTable(m_ExtensionListInformation);
            }
            if (!this.IsDisposed)
            {
                foreach (System.Web.UI.Pair mapping in m_fkStructures.GetFunctionKeyMappings())
                {
                    StFunctionKeyParam keyParam = (StFunctionKeyParam)mapping.Second;
                    if (keyParam.m_FunctionKeyType == FunctionKeyType.ExtensionCall)
                    {
                        ((Button)mapping.First).Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole extension list, then updates the open dialog and repaints the
        /// extension keys.
        /// </summary>
        public void OnChangeContactListDetails(object sender, InvalidateEventArgs e)
        {
            RefreshExtensionListInformation();
            if (modifyDlg != null)
            {
                modifyDlg.SetExtensionListTable(m_ExtensionListInformation);
            }
            if (!this.IsDisposed)
            {
                foreach (System.Web.UI.Pair mapping in m_fkStructures.GetFunctionKeyMappings())
                {
                    StFunctionKeyParam keyParam = (StFunctionKeyParam)mapping.Second;
                    if (keyParam.m_FunctionKeyType == FunctionKeyType.ExtensionCall)
                    {
                        ((Button)mapping.First).Refresh();
                    }
                }
            }
        }

        public void OnChangeExtensionListSortOrder(object sender, EventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            // The stored order is passed to the next Modify dialog.
            m_ExtListSortOrder = grid.SortOrder;
        }

        public void OnChangeCommonContactGroup()
        {
            // OnChangeContactListDetails does not use its arguments, so nulls are passed.
            OnChangeContactListDetails(null, null);
        }
        #endregion

        #region Drag and drop
        private void m_btnFunctionKey_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Records the press point in screen coordinates, the same space as
                // Control.MousePosition in the move handler.
                m_btnKeyDownMousePosition = Control.MousePosition;
            }
        }

        /// <summary>
        /// Euclidean distance; for example, (0,0) and (3,4) give 5.
        /// </summary>
        private double CalculateDistance(Point p1, Point p2)
        {
            float deltaY = (float)p2.Y - (float)p1.Y;
            float deltaX = (float)p2.X - (float)p1.X;
            return Math.Sqrt((double)(deltaY * deltaY + deltaX * deltaX));
        }

        private void m_btnFunctionKey_MouseMove(object sender, MouseEventArgs e)
        {
            // Mouse positions are whole pixels, so with a threshold of 0.1 any movement of one
            // pixel or more while the left button is held starts a drag of the button.
            if (e.Button == MouseButtons.Left && CalculateDistance(Control.MousePosition, m_btnKeyDownMousePosition) >= BUTTON_DRAG_AND_DROP_MIN_THRESHOLD)
            {
                Button button = (Button)sender;
                button.DoDragDrop(button, DragDropEffects.Move);
            }
        }

        private void m_btnFunctionKey_DragEnter(object sender, DragEventArgs e)
        {
            Button draggedButton = (Button)e.Data.GetData(typeof(Button));
            // Only key buttons, identified by the name prefix, may be dropped; anything else, such
            // as the Modify button, is refused.
            e.Effect = (draggedButton != null && draggedButton.Name.StartsWith("m_btnKey")) ? DragDropEffects.Move : DragDropEffects.None;
        }

        /// <summary>
        /// Moves the dragged key to the target slot by swapping neighbours one step at a time, so
        /// the keys in between shift by one. For example, dropping key 2 on key 5 swaps 2-3, 3-4
        /// and 4-5: the old key 2 ends at 5, and the old keys 3 to 5 move to 2 to 4.
        /// </summary>
        private void m_btnFunctionKey_DragDrop(object sender, DragEventArgs e)
        {
            Button draggedButton = (Button)e.Data.GetData(typeof(Button));
            if (!draggedButton.Name.StartsWith("m_btnKey"))
            {
                return;
            }
            int draggedKey;
            if (!int.TryParse(draggedButton.Name.Replace("m_btnKey", ""), out draggedKey))
            {
                return;
            }
            Button sourceButton = GetButtonObject(draggedKey);
            Button targetButton = (Button)sender;
            int sourcePosition;
            int.TryParse(sourceButton.Name.Replace("m_btnKey", ""), out sourcePosition);
            int targetPosition;
            int.TryParse(targetButton.Name.Replace("m_btnKey", ""), out targetPosition);
            if (sourcePosition == targetPosition)
            {
                return;
            }

            if (sourcePosition < targetPosition)
            {
                for (int position = sourcePosition; position < targetPosition; position++)
                {
                    m_fkStructures.SwapKeyFunctions(GetButtonObject(position), GetButtonObject(position + 1));
                    // Each swap also exchanges the Position values in the shared table. Rows is
                    // indexed by the row's ID value, so each row's index must equal its ID.
                    DataRow currentRow = CDataBuffer.dtblFunctionKey.Select("Position= " + position)[0];
                    DataRow nextRow = CDataBuffer.dtblFunctionKey.Select("Position= " + (position + 1))[0];
                    int currentId = (int)currentRow["ID"];
                    int nextId = (int)nextRow["ID"];
                    CDataBuffer.dtblFunctionKey.Rows[currentId]["Position"] = position + 1;
                    CDataBuffer.dtblFunctionKey.Rows[nextId]["Position"] = position;
                }
            }
            else
            {
                // Moving backwards mirrors the forward case, swapping each position with the one
                // before it.
                for (int position = sourcePosition; position > targetPosition; position--)
                {
                    m_fkStructures.SwapKeyFunctions(GetButtonObject(position), GetButtonObject(position - 1));
                    DataRow currentRow = CDataBuffer.dtblFunctionKey.Select("Position= " + position)[0];
                    DataRow previousRow = CDataBuffer.dtblFunctionKey.Select("Position= " + (position - 1))[0];
                    int currentId = (int)currentRow["ID"];
                    int previousId = (int)previousRow["ID"];
                    CDataBuffer.dtblFunctionKey.Rows[currentId]["Position"] = position - 1;
                    CDataBuffer.dtblFunctionKey.Rows[previousId]["Position"] = position;
                }
            }
            // Repaints icons and layout to match the new order.
            OnRefreshButtonStates();
        }
        #endregion

        #region Key actions
        private void m_btnFunctionKey_Click(object sender, EventArgs e)
        {
            // Any handlers on buttonClicked_Event are registered with the action object on each
            // click, before the action runs.
            if (buttonClicked_Event != null)
            {
                m_fkActions.Register_CallControlButtonClickEvent(buttonClicked_Event);
            }
            System.Web.UI.Pair mapping = m_fkStructures.FindKeyMapping((Button)sender);
            StFunctionKeyParam keyParam = (StFunctionKeyParam)mapping.Second;
            string parameter = keyParam.m_Parameter;
            int number;
            switch (keyParam.m_FunctionKeyType)
            {
                case FunctionKeyType.ExtensionCall:
                    // Only the part before the first colon is dialled, and only when the extension
                    // list marks it available.
                    parameter = parameter.Split(':')[0];
                    if (IsContactAvailable(parameter))
                    {
                        m_fkActions.ExtensionCall(parameter, CDataBuffer.OwnServerAscId);
                    }
                    break;
                case FunctionKeyType.GroupCall:
                    // A parameter that does not parse gives 0, which is passed on as the number.
                    int.TryParse(parameter, out number);
                    m_fkActions.GroupCall(number);
                    break;
                case FunctionKeyType.PagingFixed:
                    int.TryParse(parameter, out number);
                    CFunctionKeyActions.Paging(number);
                    break;
                case FunctionKeyType.PagingFlexible:
                    // Flexible paging always passes 0; fixed paging passes the parsed number.
                    // Blank keys have no case, so clicking one does nothing.
                    CFunctionKeyActions.Paging(0);
                    break;
                case FunctionKeyType.ParkRetrieve:
                    CFunctionKeyActions.ParkRetrieve();
                    break;
                case FunctionKeyType.AccountCode:
                    CFunctionKeyActions.AccountCode();
                    break;
                case FunctionKeyType.Door:
                    m_fkActions.Door();
                    break;
                case FunctionKeyType.CopyAndCall:
                    m_fkActions.CopyAndCall();
                    break;
                case FunctionKeyType.TRSChange:
                    m_fkActions.TRSLevelChange();
                    break;
                case FunctionKeyType.TimeService:
                    m_fkActions.TimeService();
                    break;
                case FunctionKeyType.Transfer:
                    m_fkActions.Transfer();
                    break;
                case FunctionKeyType.Split:
                    m_fkActions.Split();
                    break;
                case FunctionKeyType.Hold:
                    m_fkActions.Hold();
                    break;
                case FunctionKeyType.Answer:
                    m_fkActions.Answer();
                    break;
                case FunctionKeyType.Release:
                    m_fkActions.Release();
                    break;
            }
        }

        private bool IsContactAvailable(string extension)
        {
            DataRow extensionRow = m_ExtensionListInformation.Rows.Find(extension);
            // An extension missing from the list is unavailable; otherwise the stored flag is
            // parsed from its text, "True" or "False".
            return extensionRow != null && bool.Parse(extensionRow[DTBL_COL_AVAILABILITY].ToString());
        }
        #endregion

        #region Closing
        /// <summary>
        /// Disposes the extension table, the background image and every key's image and font, and
        /// drops the action object. It then unsubscribes from display changes, clears the open flag
        /// set in the constructor and asks for a collection tagged for the Function Key UI.
        /// </summary>
        private void CFunctionKey_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_ExtensionListInformation != null)
            {
                m_ExtensionListInformation.Dispose();
            }
            if (this.BackgroundImage != null)
            {
                this.BackgroundImage.Dispose();
                this.BackgroundImage = null;
            }
            foreach (Button button in GetButtonObjectList())
            {
                if (button.Image != null)
                {
                    button.Image.Dispose();
                    button.Image = null;
                }
                if (button.Font != null)
                {
                    button.Font.Dispose();
                    button.Font = null;
                }
            }
            m_fkActions = null;
            // Removal works with a new delegate because delegates compare equal when they share
            // the same target and method.
            SystemEvents.DisplaySettingsChanged -= new EventHandler(SystemEvents_DisplaySettingsChanged);
            CDataBuffer.m_CommonData.IsFuncKeyUIOpened = false;
            CDataBuffer.m_CommonData.TriggerOnGarbageCollector(CA.DataStructure.GarbageCollectorEventArgs.CollectType.FuncKey);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components before the base form releases its own
            // resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the designer layout: a 794x60 panel of twelve 125x28 keys in two rows of six,
        /// with the Modify panel to its right. Every key allows drops and is wired to the same
        /// click, mouse, drag and paint handlers, which is what the reordering and the custom
        /// painting rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.FunctionButtonsLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.m_btnKey1 = new System.Windows.Forms.Button();
            this.m_btnKey2 = new System.Windows.Forms.Button();
            this.m_btnKey3 = new System.Windows.Forms.Button();
            this.m_btnKey4 = new System.Windows.Forms.Button();
            this.m_btnKey5 = new System.Windows.Forms.Button();
            this.m_btnKey6 = new System.Windows.Forms.Button();
            this.m_btnKey7 = new System.Windows.Forms.Button();
            this.m_btnKey8 = new System.Windows.Forms.Button();
            this.m_btnKey9 = new System.Windows.Forms.Button();
            this.m_btnKey10 = new System.Windows.Forms.Button();
            this.m_btnKey11 = new System.Windows.Forms.Button();
            this.m_btnKey12 = new System.Windows.Forms.Button();
            this.modifyBtnLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_btnModify = new System.Windows.Forms.Button();
            this.TopLevelLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.FunctionButtonsLayout.SuspendLayout();
            this.modifyBtnLayoutPanel.SuspendLayout();
            this.TopLevelLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // FunctionButtonsLayout
            // 
            this.FunctionButtonsLayout.BackColor = System.Drawing.Color.Transparent;
            this.FunctionButtonsLayout.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.FunctionButtonsLayout.Controls.Add(this.m_btnKey1);
            this.FunctionButtonsLayout.Controls.Add(this.m_btnKey2);
            this.FunctionButtonsLayout.Controls.Add(this.m_btnKey3);
            this.FunctionButtonsLayout.Controls.Add(this.m_btnKey4);
            this.FunctionButtonsLayout.Controls.Add(this.m_btnKey5);
            this.FunctionButtonsLayout.Controls.Add(this.m_btnKey6);
            this.FunctionButtonsLayout.Controls.Add(this.m_btnKey7);
            this.FunctionButtonsLayout.Controls.Add(this.m_btnKey8);
            this.FunctionButtonsLayout.Controls.Add(this.m_btnKey9);
            this.FunctionButtonsLayout.Controls.Add(this.m_btnKey10);
            this.FunctionButtonsLayout.Controls.Add(this.m_btnKey11);
            this.FunctionButtonsLayout.Controls.Add(this.m_btnKey12);
            this.FunctionButtonsLayout.Location = new System.Drawing.Point(0, 0);
            this.FunctionButtonsLayout.Margin = new System.Windows.Forms.Padding(0);
            this.FunctionButtonsLayout.Name = "FunctionButtonsLayout";
            this.FunctionButtonsLayout.Size = new System.Drawing.Size(794, 60);
            this.FunctionButtonsLayout.TabIndex = 2;
            // 
            // m_btnKey1
            // 
            this.m_btnKey1.AllowDrop = true;
            this.m_btnKey1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnKey1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnKey1.Location = new System.Drawing.Point(1, 1);
            this.m_btnKey1.Margin = new System.Windows.Forms.Padding(1);
            this.m_btnKey1.Name = "m_btnKey1";
            this.m_btnKey1.Size = new System.Drawing.Size(125, 28);
            this.m_btnKey1.TabIndex = 0;
            this.m_btnKey1.Text = "Key-1";
            this.m_btnKey1.UseVisualStyleBackColor = true;
            this.m_btnKey1.Click += new System.EventHandler(this.m_btnFunctionKey_Click);
            this.m_btnKey1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_btnFunctionKey_MouseDown);
            this.m_btnKey1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_btnFunctionKey_MouseMove);
            this.m_btnKey1.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_btnFunctionKey_DragDrop);
            this.m_btnKey1.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_btnFunctionKey_DragEnter);
            this.m_btnKey1.Paint += new System.Windows.Forms.PaintEventHandler(this.m_btnFunctionKey_Paint);
            // 
            // m_btnKey2
            // 
            this.m_btnKey2.AllowDrop = true;
            this.m_btnKey2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnKey2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnKey2.Location = new System.Drawing.Point(128, 1);
            this.m_btnKey2.Margin = new System.Windows.Forms.Padding(1);
            this.m_btnKey2.Name = "m_btnKey2";
            this.m_btnKey2.Size = new System.Drawing.Size(125, 28);
            this.m_btnKey2.TabIndex = 1;
            this.m_btnKey2.Text = "Key-2";
            this.m_btnKey2.UseVisualStyleBackColor = true;
            this.m_btnKey2.Click += new System.EventHandler(this.m_btnFunctionKey_Click);
            this.m_btnKey2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_btnFunctionKey_MouseDown);
            this.m_btnKey2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_btnFunctionKey_MouseMove);
            this.m_btnKey2.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_btnFunctionKey_DragDrop);
            this.m_btnKey2.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_btnFunctionKey_DragEnter);
            this.m_btnKey2.Paint += new System.Windows.Forms.PaintEventHandler(this.m_btnFunctionKey_Paint);
            // 
            // m_btnKey3
            // 
            this.m_btnKey3.AllowDrop = true;
            this.m_btnKey3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnKey3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnKey3.Location = new System.Drawing.Point(255, 1);
            this.m_btnKey3.Margin = new System.Windows.Forms.Padding(1);
            this.m_btnKey3.Name = "m_btnKey3";
            this.m_btnKey3.Size = new System.Drawing.Size(125, 28);
            this.m_btnKey3.TabIndex = 2;
            this.m_btnKey3.Text = "Key-3";
            this.m_btnKey3.UseVisualStyleBackColor = true;
            this.m_btnKey3.Click += new System.EventHandler(this.m_btnFunctionKey_Click);
            this.m_btnKey3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_btnFunctionKey_MouseDown);
            this.m_btnKey3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_btnFunctionKey_MouseMove);
            this.m_btnKey3.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_btnFunctionKey_DragDrop);
            this.m_btnKey3.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_btnFunctionKey_DragEnter);
            this.m_btnKey3.Paint += new System.Windows.Forms.PaintEventHandler(this.m_btnFunctionKey_Paint);
            // 
            // m_btnKey4
            // 
            this.m_btnKey4.AllowDrop = true;
            this.m_btnKey4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnKey4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnKey4.Location = new System.Drawing.Point(382, 1);
            this.m_btnKey4.Margin = new System.Windows.Forms.Padding(1);
            this.m_btnKey4.Name = "m_btnKey4";
            this.m_btnKey4.Size = new System.Drawing.Size(125, 28);
            this.m_btnKey4.TabIndex = 3;
            this.m_btnKey4.Text = "Key-4";
            this.m_btnKey4.UseVisualStyleBackColor = true;
            this.m_btnKey4.Click += new System.EventHandler(this.m_btnFunctionKey_Click);
            this.m_btnKey4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_btnFunctionKey_MouseDown);
            this.m_btnKey4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_btnFunctionKey_MouseMove);
            this.m_btnKey4.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_btnFunctionKey_DragDrop);
            this.m_btnKey4.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_btnFunctionKey_DragEnter);
            this.m_btnKey4.Paint += new System.Windows.Forms.PaintEventHandler(this.m_btnFunctionKey_Paint);
            // 
            // m_btnKey5
            // 
            this.m_btnKey5.AllowDrop = true;
            this.m_btnKey5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnKey5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnKey5.Location = new System.Drawing.Point(509, 1);
            this.m_btnKey5.Margin = new System.Windows.Forms.Padding(1);
            this.m_btnKey5.Name = "m_btnKey5";
            this.m_btnKey5.Size = new System.Drawing.Size(125, 28);
            this.m_btnKey5.TabIndex = 4;
            this.m_btnKey5.Text = "Key-5";
            this.m_btnKey5.UseVisualStyleBackColor = true;
            this.m_btnKey5.Click += new System.EventHandler(this.m_btnFunctionKey_Click);
            this.m_btnKey5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_btnFunctionKey_MouseDown);
            this.m_btnKey5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_btnFunctionKey_MouseMove);
            this.m_btnKey5.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_btnFunctionKey_DragDrop);
            this.m_btnKey5.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_btnFunctionKey_DragEnter);
            this.m_btnKey5.Paint += new System.Windows.Forms.PaintEventHandler(this.m_btnFunctionKey_Paint);
            // 
            // m_btnKey6
            // 
            this.m_btnKey6.AllowDrop = true;
            this.m_btnKey6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnKey6.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnKey6.Location = new System.Drawing.Point(636, 1);
            this.m_btnKey6.Margin = new System.Windows.Forms.Padding(1);
            this.m_btnKey6.Name = "m_btnKey6";
            this.m_btnKey6.Size = new System.Drawing.Size(125, 28);
            this.m_btnKey6.TabIndex = 5;
            this.m_btnKey6.Text = "Key-6";
            this.m_btnKey6.UseVisualStyleBackColor = true;
            this.m_btnKey6.Click += new System.EventHandler(this.m_btnFunctionKey_Click);
            this.m_btnKey6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_btnFunctionKey_MouseDown);
            this.m_btnKey6.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_btnFunctionKey_MouseMove);
            this.m_btnKey6.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_btnFunctionKey_DragDrop);
            this.m_btnKey6.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_btnFunctionKey_DragEnter);
            this.m_btnKey6.Paint += new System.Windows.Forms.PaintEventHandler(this.m_btnFunctionKey_Paint);
            // 
            // m_btnKey7
            // 
            this.m_btnKey7.AllowDrop = true;
            this.m_btnKey7.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnKey7.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnKey7.Location = new System.Drawing.Point(1, 31);
            this.m_btnKey7.Margin = new System.Windows.Forms.Padding(1);
            this.m_btnKey7.Name = "m_btnKey7";
            this.m_btnKey7.Size = new System.Drawing.Size(125, 28);
            this.m_btnKey7.TabIndex = 6;
            this.m_btnKey7.Text = "Key-7";
            this.m_btnKey7.UseVisualStyleBackColor = true;
            this.m_btnKey7.Click += new System.EventHandler(this.m_btnFunctionKey_Click);
            this.m_btnKey7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_btnFunctionKey_MouseDown);
            this.m_btnKey7.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_btnFunctionKey_MouseMove);
            this.m_btnKey7.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_btnFunctionKey_DragDrop);
            this.m_btnKey7.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_btnFunctionKey_DragEnter);
            this.m_btnKey7.Paint += new System.Windows.Forms.PaintEventHandler(this.m_btnFunctionKey_Paint);
            // 
            // m_btnKey8
            // 
            this.m_btnKey8.AllowDrop = true;
            this.m_btnKey8.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnKey8.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnKey8.Location = new System.Drawing.Point(128, 31);
            this.m_btnKey8.Margin = new System.Windows.Forms.Padding(1);
            this.m_btnKey8.Name = "m_btnKey8";
            this.m_btnKey8.Size = new System.Drawing.Size(125, 28);
            this.m_btnKey8.TabIndex = 7;
            this.m_btnKey8.Text = "Key-8";
            this.m_btnKey8.UseVisualStyleBackColor = true;
            this.m_btnKey8.Click += new System.EventHandler(this.m_btnFunctionKey_Click);
            this.m_btnKey8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_btnFunctionKey_MouseDown);
            this.m_btnKey8.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_btnFunctionKey_MouseMove);
            this.m_btnKey8.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_btnFunctionKey_DragDrop);
            this.m_btnKey8.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_btnFunctionKey_DragEnter);
            this.m_btnKey8.Paint += new System.Windows.Forms.PaintEventHandler(this.m_btnFunctionKey_Paint);
            // 
            // m_btnKey9
            // 
            this.m_btnKey9.AllowDrop = true;
            this.m_btnKey9.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnKey9.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnKey9.Location = new System.Drawing.Point(255, 31);
            this.m_btnKey9.Margin = new System.Windows.Forms.Padding(1);
            this.m_btnKey9.Name = "m_btnKey9";
            this.m_btnKey9.Size = new System.Drawing.Size(125, 28);
            this.m_btnKey9.TabIndex = 8;
            this.m_btnKey9.Text = "Key-9";
            this.m_btnKey9.UseVisualStyleBackColor = true;
            this.m_btnKey9.Click += new System.EventHandler(this.m_btnFunctionKey_Click);
            this.m_btnKey9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_btnFunctionKey_MouseDown);
            this.m_btnKey9.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_btnFunctionKey_MouseMove);
            this.m_btnKey9.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_btnFunctionKey_DragDrop);
            this.m_btnKey9.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_btnFunctionKey_DragEnter);
            this.m_btnKey9.Paint += new System.Windows.Forms.PaintEventHandler(this.m_btnFunctionKey_Paint);
            // 
            // m_btnKey10
            // 
            this.m_btnKey10.AllowDrop = true;
            this.m_btnKey10.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnKey10.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnKey10.Location = new System.Drawing.Point(382, 31);
            this.m_btnKey10.Margin = new System.Windows.Forms.Padding(1);
            this.m_btnKey10.Name = "m_btnKey10";
            this.m_btnKey10.Size = new System.Drawing.Size(125, 28);
            this.m_btnKey10.TabIndex = 9;
            this.m_btnKey10.Text = "Key-10";
            this.m_btnKey10.UseVisualStyleBackColor = true;
            this.m_btnKey10.Click += new System.EventHandler(this.m_btnFunctionKey_Click);
            this.m_btnKey10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_btnFunctionKey_MouseDown);
            this.m_btnKey10.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_btnFunctionKey_MouseMove);
            this.m_btnKey10.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_btnFunctionKey_DragDrop);
            this.m_btnKey10.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_btnFunctionKey_DragEnter);
            this.m_btnKey10.Paint += new System.Windows.Forms.PaintEventHandler(this.m_btnFunctionKey_Paint);
            // 
            // m_btnKey11
            // 
            this.m_btnKey11.AllowDrop = true;
            this.m_btnKey11.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnKey11.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnKey11.Location = new System.Drawing.Point(509, 31);
            this.m_btnKey11.Margin = new System.Windows.Forms.Padding(1);
            this.m_btnKey11.Name = "m_btnKey11";
            this.m_btnKey11.Size = new System.Drawing.Size(125, 28);
            this.m_btnKey11.TabIndex = 10;
            this.m_btnKey11.Text = "Key-11";
            this.m_btnKey11.UseVisualStyleBackColor = true;
            this.m_btnKey11.Click += new System.EventHandler(this.m_btnFunctionKey_Click);
            this.m_btnKey11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_btnFunctionKey_MouseDown);
            this.m_btnKey11.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_btnFunctionKey_MouseMove);
            this.m_btnKey11.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_btnFunctionKey_DragDrop);
            this.m_btnKey11.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_btnFunctionKey_DragEnter);
            this.m_btnKey11.Paint += new System.Windows.Forms.PaintEventHandler(this.m_btnFunctionKey_Paint);
            // 
            // m_btnKey12
            // 
            this.m_btnKey12.AllowDrop = true;
            this.m_btnKey12.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnKey12.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnKey12.Location = new System.Drawing.Point(636, 31);
            this.m_btnKey12.Margin = new System.Windows.Forms.Padding(1);
            this.m_btnKey12.Name = "m_btnKey12";
            this.m_btnKey12.Size = new System.Drawing.Size(125, 28);
            this.m_btnKey12.TabIndex = 11;
            this.m_btnKey12.Text = "Key-12";
            this.m_btnKey12.UseVisualStyleBackColor = true;
            this.m_btnKey12.Click += new System.EventHandler(this.m_btnFunctionKey_Click);
            this.m_btnKey12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_btnFunctionKey_MouseDown);
            this.m_btnKey12.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_btnFunctionKey_MouseMove);
            this.m_btnKey12.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_btnFunctionKey_DragDrop);
            this.m_btnKey12.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_btnFunctionKey_DragEnter);
            this.m_btnKey12.Paint += new System.Windows.Forms.PaintEventHandler(this.m_btnFunctionKey_Paint);
            // 
            // modifyBtnLayoutPanel
            // 
            this.modifyBtnLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.modifyBtnLayoutPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.modifyBtnLayoutPanel.Controls.Add(this.m_btnModify);
            this.modifyBtnLayoutPanel.Location = new System.Drawing.Point(794, 0);
            this.modifyBtnLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.modifyBtnLayoutPanel.Name = "modifyBtnLayoutPanel";
            this.modifyBtnLayoutPanel.Size = new System.Drawing.Size(134, 60);
            this.modifyBtnLayoutPanel.TabIndex = 3;
            // 
            // m_btnModify
            // 
            this.m_btnModify.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnModify.Location = new System.Drawing.Point(1, 1);
            this.m_btnModify.Margin = new System.Windows.Forms.Padding(1);
            this.m_btnModify.Name = "m_btnModify";
            this.m_btnModify.Size = new System.Drawing.Size(125, 28);
            this.m_btnModify.TabIndex = 0;
            this.m_btnModify.Text = "Modify";
            this.m_btnModify.UseVisualStyleBackColor = true;
            this.m_btnModify.Click += new System.EventHandler(this.m_btnModify_Click);
            // 
            // TopLevelLayout
            // 
            this.TopLevelLayout.BackColor = System.Drawing.Color.Transparent;
            this.TopLevelLayout.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.TopLevelLayout.Controls.Add(this.FunctionButtonsLayout);
            this.TopLevelLayout.Controls.Add(this.modifyBtnLayoutPanel);
            this.TopLevelLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TopLevelLayout.Location = new System.Drawing.Point(0, 0);
            this.TopLevelLayout.Name = "TopLevelLayout";
            this.TopLevelLayout.Size = new System.Drawing.Size(965, 61);
            this.TopLevelLayout.TabIndex = 4;
            // 
            // CFunctionKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CFunctionKey_FormClosed);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(965, 61);
            this.Controls.Add(this.TopLevelLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CFunctionKey";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Function Key";
            this.TopMost = true;
            this.Resize += new System.EventHandler(this.CFunctionKey_Resize);
            this.FunctionButtonsLayout.ResumeLayout(false);
            this.modifyBtnLayoutPanel.ResumeLayout(false);
            this.TopLevelLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
