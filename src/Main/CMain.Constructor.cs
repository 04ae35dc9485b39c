/*
 * Builds the main window: it loads settings from an XML config file, puts defaults in the
 * registry, creates the login, progress and main-screen child forms and wires their events,
 * restores the saved window position and registers cross-process window messages. Settings are
 * read into static holders (CDataBuffer, CData) before CDataBuffer.InitDataBuffer and
 * SetupClientEngine run. If InitDataBuffer fails, the constructor closes the application and stops
 * there. Any value that was missing, malformed or out of range is clamped or defaulted in memory,
 * and the whole file is then rewritten from those values. The other handlers here restore or bring
 * the window to front, rebuild the first-setting form and reset the layout for the login screen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using CA.CallControl;
using CA.History;
using CA.Login;
using CA.DataBase;
using CA.Common;
using CA.DataStructure;
using CA.Functionlist;

using GlobalData;
using GlobalData.DataStructure;

using Components.CCustomItems;
using Components.CForm;

using LoggerIF;
using System.IO;
using System.Xml;
using Microsoft.Win32;
using System.Web;
using System.Timers;
using ClientEngine;
using System.Threading;

namespace CA.Main
{
    public partial class CMain : CABaseForm
    {
        /// <summary>
        /// Last client height, with -1 meaning "none recorded yet"; CALogin_changeSize sets it back
        /// to -1 so the next layout pass starts fresh.
        /// </summary>
        int iLastHeight = -1;
        /// <summary>
        /// Join/invite records, guarded by m_lockJoinInviteInfo; each lock object below guards the
        /// collection or action it is named after.
        /// </summary>
        private List<JoinInviteInfo> m_JoinInviteInfo = new List<JoinInviteInfo>();
        private object m_lockConfRoom = new object();
        private object m_lockConferenceManagement = new object();
        private object m_lockJoinInviteInfo = new object();

        public string strNetworkCallingName = "";
        /// <summary>
        /// Last client width and its change, both using -1 as "not yet measured"; the login layout
        /// reset clears the width back to -1.
        /// </summary>
        int m_iLastClientWidth = -1;
        int m_iClientWidthChange = -1;

        public string status = "";

        private object m_lockConfIPList = new object();
        private List<ConfIPInfo> m_ConfIPList = new List<ConfIPInfo>();

        private object m_lockConfRoomEdit = new object();
        private object m_lockConfStartSequenceCheck = new object();
        private System.Timers.Timer m_ConfStartSequenceTimer = new System.Timers.Timer();

        /// <summary>
        /// Flag and queue for call events; the flag starts true, so a consumer loop that checks it
        /// keeps running until it is cleared.
        /// </summary>
        private bool m_ShouldCallEventThreadRun = true;
        private WaitFreeQueue<CallEvent> m_CallEventQueue = new WaitFreeQueue<CallEvent>();
        private CEnum.CAMainUI m_CAcurrdisplaymode = CEnum.CAMainUI.initial;
        /// <summary>
        /// Both events start unsignalled, so a thread calling WaitOne on them blocks until some
        /// other code calls Set.
        /// </summary>
        private AutoResetEvent m_AutoResetConfPosIdentification = new AutoResetEvent(false);
        private AutoResetEvent m_AutoResetConfIdentification = new AutoResetEvent(false);
        string ignoreListenInID = "";
        /// <summary>
        /// Win32 system-command message and its minimize command value, used to recognise minimize
        /// requests among window messages.
        /// </summary>
        private int WM_SYSCOMMAND = 0x112;
        private const int SC_MINIMIZE = 0xF020;
        /// <summary>
        /// Windows Forms timers, so their Tick handlers run on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer ReconTimer = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer timerHold1s = new System.Windows.Forms.Timer();

        private const int WM_QUERYENDSESSION = 0x0011; //Fire when user select Log Off
        private const int WM_POWERBROADCAST = 0x0218; //fire when power(sleep, resume) broadcast message
        private const int PBT_APMRESUMESUSPEND = 0x0007; //sleep is over
        private const int PBT_APMSUSPEND = 0x0004; //System is sleeping

        private const int OPX_PHONE_CODE = 0x0E000402;

        Size fixedSizeForConsole = new Size(821, 745);
        /// <summary>
        /// Minimum window size for the login layout; CALogin_changeSize assigns it to MinimumSize.
        /// </summary>
        Size fixedSize = new Size(321, 736);

        Size resizeSize = new Size();
        Point ptLastPosition = new Point();
        Size ptLastSize = new Size();

        /// <summary>
        /// Default, maximum and minimum for the contact-name update interval; the ini value is
        /// clamped into the 1 to 99 range, and 5 is used until a valid value is read.
        /// </summary>
        private double _ContNameAutoUpdateDefaultInterval = 5.0;
        private double _ContNameAutoUpdateMaxInterval = 99.0;
        private double _ContNameAutoUpdateMinInterval = 1.0;

        private Size compactSize = new Size();
        private bool bIsFirstCompact = true;
        private bool m_bSaveClientSize = true;
        private bool BIsLanConnected = true;

        /// <summary>
        /// Order matters: config values must be in the static holders before InitDataBuffer and
        /// SetupClientEngine, and the child forms must exist before events are wired and ExecuteCA
        /// runs.
        /// </summary>
        internal CMain()
        {
            InitializeComponent();

            // Creates the native window handle now, so the form has one even before it is first
            // shown.
            CreateHandle();
            pnl_ICD.Visible = false;
            panelMenu.Visible = false;

            // Captures the designer layout size before any child form is added to pnl_top.
            iClientWidth = pnl_top.Width;
            iClientHeight = base.ClientSize.Height;
            this.Text = CConstant.GetInstance.CA_APPNAME;
            string LOGfilepath = "";
            // The config file lives under the roaming application data folder; the LOG folder
            // below is passed to CSTALogSetup only when debug level 2 is chosen.
            string iniFilepath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Lorvolin\\Communication Assistant\\" + CConstant.GetInstance.FILE_CONFIGINI;
            string strFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Lorvolin\\Communication Assistant\\LOG\\";
            // Windows versions with a major version above 5 get the TSP log folder under local
            // application data; older versions use the roaming folder.
            if (Environment.OSVersion.Version.Major > 5)
            {
                LOGfilepath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Lorvolin\\Communication Assistant\\TSP\\";
            }
            else
            {
                LOGfilepath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Lorvolin\\Communication Assistant\\TSP\\";
            }
            // CreateSubKey opens the key or creates it, so the Log value is overwritten with the
            // current path on every start.
            RegistryKey rk = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Lorvolin\\KX-TDA 1st Party TSP\\GlobalParams");
            rk.SetValue("Log", LOGfilepath);
            rk.Close();
            //Default TSP_SOCKET port is 33330
            RegistryKey rkCSTA = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Lorvolin\\KX-TDA CSTA");
            // The socket default is written only when the value is absent, so a value already set
            // in the registry is kept.
            if (rkCSTA.GetValue("TSP_SOCKET") == null)
            {
                string defaultValue = "127.0.0.1:33330";
                rkCSTA.SetValue("TSP_SOCKET", defaultValue);
            }
            rkCSTA.Close();

            // On first run the packaged default config resource is written out, so the reader
            // below starts from a complete file.
            if (!File.Exists(iniFilepath)) //CA2022-18495
            {
                string iniData = CA.Properties.Resources.config.ToString();       //Create config file if it doesn't exist
                File.WriteAllText(iniFilepath, iniData);
            }

            //Read ini file Start
            XmlTextReader xmlReader = new XmlTextReader(iniFilepath);
            // Name of the element whose text node is being read; it is cleared at each end
            // element, so text found outside a known element falls into the default case.
            string strNodeElementName = "";

            // Defaults are set before reading, so a key missing from the file keeps these values;
            // for example, a file without ChatPort leaves 42525, and the lower field count then
            // forces the rewrite to include it.
            CDataBuffer.iDebugLevel = 0;
            CDebugLog.bIsDebugLogOn = false;
            CEngineLog.bIsEngineLogOn = false;
            CDataBuffer.iChatPort = 42525;
            CDataBuffer.iConfAckPort = 42526;
            CDataBuffer.iMessageLog = 20;
            CDataBuffer.ContactNameAutoUpdateInterval = _ContNameAutoUpdateDefaultInterval;
            // Counts the text values that a known key handled and ended with break; PBXPort and
            // unknown names use continue, so they are never counted. Duplicated keys are counted
            // each time they appear.
            int iIniFileFieldNumber = 0;
            bool bIniFileReadFail = false;
            try
            {
                // Element nodes record a name, Text nodes dispatch on that name and EndElement
                // nodes clear it; an empty element such as an empty DebugLog has no Text node and
                // so is not counted.
                while (xmlReader.Read())
                {

                    switch (xmlReader.NodeType)
                    {
                        case XmlNodeType.Element:
                            {
                                strNodeElementName = xmlReader.Name;
                                break;
                            }
                        case XmlNodeType.Text:
                            {
                                switch (strNodeElementName)
                                {
                                    case "DebugLog":          //Modified for R8.1 CA_INI_FILE                                          
                                        {
                                            // TryParse writes straight into the shared static
                                            // level, and it leaves 0 there when parsing fails.
                                            if (Int32.TryParse(xmlReader.Value, out CDataBuffer.iDebugLevel))
                                            {
                                                switch (CDataBuffer.iDebugLevel)
                                                {
                                                    case 0://default、不開啟Debug Log、Engine Log
                                                        CDebugLog.bIsDebugLogOn = false;
                                                        CEngineLog.bIsEngineLogOn = false;

                                                        // Set log setting in the constructor
                                                        CSTALogSetup(false, "");
                                                        break;
                                                    case 1://開啟Debug Log、Engine Log，不開啟錄音
                                                        CDebugLog.bIsDebugLogOn = true;
                                                        CEngineLog.bIsEngineLogOn = true;
                                                        CSTALogSetup(false, "");
                                                        break;
                                                    case 2://開啟Debug Log、Engine Log、錄音
                                                        CDebugLog.bIsDebugLogOn = true;
                                                        CEngineLog.bIsEngineLogOn = true;
                                                        CSTALogSetup(true, strFolderPath);
                                                        break;
                                                    // Out-of-range levels are clamped and the file is
                                                    // marked for rewrite: "5" becomes level 2 with full
                                                    // logging and the LOG folder, and "-1" becomes level
                                                    // 0 with logging off.
                                                    default:
                                                        bIniFileReadFail = true;
                                                        if (CDataBuffer.iDebugLevel > 2)
                                                        {
                                                            CDataBuffer.iDebugLevel = 2;
                                                            CDebugLog.bIsDebugLogOn = true;
                                                            CEngineLog.bIsEngineLogOn = true;
                                                            CSTALogSetup(true, strFolderPath);
                                                        }
                                                        else
                                                        {
                                                            CDataBuffer.iDebugLevel = 0;
                                                            CDebugLog.bIsDebugLogOn = false;
                                                            CEngineLog.bIsEngineLogOn = false;
                                                            CSTALogSetup(false, "");
                                                        }
                                                        break;
                                                }
                                            }
                                            else
                                            {
                                                // Non-numeric text falls back to level 0 with debug
                                                // and engine logs off, and the file is rewritten
                                                // with 0.
                                                bIniFileReadFail = true;
                                                CDataBuffer.iDebugLevel = 0;
                                                CDebugLog.bIsDebugLogOn = false;            //雖然Debug Log的Flag為不開啟，但Error Log仍會開啟
                                                CEngineLog.bIsEngineLogOn = false;
                                                CSTALogSetup(false, "");
                                            }
                                            break;
                                        }
                                    case "PBXPort":            //PBX Port (Now assign it into DataBase)
                                        {
                                            int ibuffer = 0;
                                            // The rewrite flag is set whether or not the port is
                                            // valid, and the rewrite writes no PBXPort element, so
                                            // once its value has been taken the key disappears
                                            // from the file. A value is accepted only if it is 1
                                            // to 65535 and app-info record 1 exists in the
                                            // database.
                                            bIniFileReadFail = true;
                                            //Check if INI contains PBX port, ensure it is an integer and is within the valid range.
                                            if (Int32.TryParse(xmlReader.Value, out ibuffer) && ibuffer > 0 && ibuffer <= UInt16.MaxValue && CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
                                            {
                                                // The port is saved in the database record, and
                                                // UpdateTable persists the change.
                                                CWrapManager.Set("L_Login_Port", ibuffer);
                                                CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_appInfo);
                                            }
                                            // continue jumps to the next reader node, which skips
                                            // the field counter at the end of the Text case.
                                            continue;
                                        }
                                    case "ChatPort":           //Memo Port
                                        {
                                            int ibuffer = 0;
                                            if (Int32.TryParse(xmlReader.Value, out ibuffer))
                                            {
                                                // Ports 0 to 65535 are accepted; "70000" is stored
                                                // as 65535 and "-5" as 0, and either one marks the
                                                // file for rewrite.
                                                if ((ibuffer >= 0) && (ibuffer <= 65535))
                                                {
                                                    CDataBuffer.iChatPort = ibuffer;
                                                }
                                                else
                                                {
                                                    if (ibuffer < 0)
                                                    {
                                                        CDataBuffer.iChatPort = 0;
                                                    }
                                                    else
                                                    {
                                                        CDataBuffer.iChatPort = 65535;
                                                    }
                                                    bIniFileReadFail = true;
                                                    CErrorLog.writeError(String.Format("Fail to read Chat port from INI file. Default to {0}.", CDataBuffer.iChatPort.ToString()));
                                                }
                                            }
                                            else
                                            {
                                                bIniFileReadFail = true;
                                                CDataBuffer.iChatPort = 42525;
                                                CErrorLog.writeError("Fail to read Chat port from INI file. Default to 42525.");
                                            }
                                            break;
                                        }
                                    case "MemoCount":          //Maximum Memo Counts
                                        {
                                            int ibuffer = 0;
                                            if (Int32.TryParse(xmlReader.Value, out ibuffer))
                                            {
                                                // Zero is accepted; a negative count is stored as 0
                                                // and marks the file for rewrite.
                                                if (ibuffer >= 0)
                                                {
                                                    CDataBuffer.iMessageLog = ibuffer;
                                                }
                                                else
                                                {
                                                    bIniFileReadFail = true;
                                                    CDataBuffer.iMessageLog = 0;
                                                    CErrorLog.writeError("Invalid Memo count assigned in INI file. Default to 20.");
                                                }
                                            }
                                            else
                                            {
                                                bIniFileReadFail = true;
                                                CDataBuffer.iMessageLog = 20;
                                                CErrorLog.writeError("Fail to read Memo count from INI file. Default to 20.");
                                            }
                                            break;
                                        }
                                    case "CommonContactMode":     //0: None, 1:Brackets
                                        {
                                            int ibuffer = 1;

                                            // The initial 1 is overwritten by TryParse, so the
                                            // fallback used for non-numeric text is the explicit
                                            // Bracket assignment further down.
                                            if (Int32.TryParse(xmlReader.Value, out ibuffer))
                                            {
                                                switch (ibuffer)
                                                {
                                                    case 0:
                                                        {
                                                            CDataBuffer.eComContactDispMode = CEnum.CommonContactDisplayMode.None;
                                                            break;
                                                        }
                                                    case 1:
                                                        {
                                                            CDataBuffer.eComContactDispMode = CEnum.CommonContactDisplayMode.Bracket;
                                                            break;
                                                        }
                                                    default:
                                                        {
                                                            bIniFileReadFail = true;
                                                            // Values other than 0 and 1 are mapped by sign: "3"
                                                            // gives Bracket and "-2" gives None.
                                                            if (ibuffer > 1)
                                                            {
                                                                CDataBuffer.eComContactDispMode = CEnum.CommonContactDisplayMode.Bracket;
                                                            }
                                                            else
                                                            {
                                                                CDataBuffer.eComContactDispMode = CEnum.CommonContactDisplayMode.None;
                                                            }
                                                            break;
                                                        }
                                                }
                                            }
                                            else
                                            {
                                                bIniFileReadFail = true;
                                                CDataBuffer.eComContactDispMode = CEnum.CommonContactDisplayMode.Bracket;
                                            }
                                            break;
                                        }
                                    case "MaxMyListGroup":            //My List Group Max Limit
                                        {
                                            int ibuffer = 5;

                                            // Accepts 1 to 10 and clamps anything else: "0" gives
                                            // 1 and "15" gives 10. Non-numeric text leaves
                                            // MYLISTTABLIMIT at whatever value it already had.
                                            if (Int32.TryParse(xmlReader.Value, out ibuffer))
                                            {
                                                if (ibuffer > 0 && ibuffer <= 10)
                                                {
                                                    GlobalData.CData.MYLISTTABLIMIT = ibuffer;
                                                }
                                                else
                                                {

                                                    bIniFileReadFail = true;
                                                    if (ibuffer <= 0)
                                                    {
                                                        GlobalData.CData.MYLISTTABLIMIT = 1;
                                                    }
                                                    else
                                                    {
                                                        GlobalData.CData.MYLISTTABLIMIT = 10;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                bIniFileReadFail = true;
                                            }

                                            break;
                                        }
                                    case "MaxMyListContact":          //My List Contact Max Limit
                                        {
                                            int ibuffer = 128;

                                            // Accepts 1 to 128 and clamps anything else: "-1"
                                            // gives 1 and "500" gives 128. Non-numeric text leaves
                                            // the existing limit unchanged.
                                            if (Int32.TryParse(xmlReader.Value, out ibuffer))
                                            {
                                                if (ibuffer > 0 && ibuffer <= 128)
                                                {
                                                    GlobalData.CData.MYLISTCONTACTLIMIT = ibuffer;
                                                }
                                                else
                                                {

                                                    bIniFileReadFail = true;
                                                    if (ibuffer <= 0)
                                                    {
                                                        GlobalData.CData.MYLISTCONTACTLIMIT = 1;
                                                    }
                                                    else
                                                    {
                                                        GlobalData.CData.MYLISTCONTACTLIMIT = 128;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                bIniFileReadFail = true;
                                            }
                                            break;
                                        }
                                    case "ReconnectionInterval":          //Reconnection time interval
                                        {
                                            int ibuffer = 15;

                                            // Accepts 1 to 30 and clamps anything else: "0" gives
                                            // 1 and "45" gives 30. Non-numeric text keeps the
                                            // current interval.
                                            if (Int32.TryParse(xmlReader.Value, out ibuffer))
                                            {
                                                if (ibuffer > 0 && ibuffer <= 30)
                                                {
                                                    CDataBuffer.ReconnectionInterval = ibuffer;
                                                }
                                                else
                                                {

                                                    bIniFileReadFail = true;
                                                    if (ibuffer <= 0)
                                                    {
                                                        CDataBuffer.ReconnectionInterval = 1;
                                                    }
                                                    else
                                                    {
                                                        CDataBuffer.ReconnectionInterval = 30;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                bIniFileReadFail = true;
                                            }

                                            break;
                                        }
                                    case "ReconnectionRetry":          //Reconnection retry times
                                        {
                                            int ibuffer = 50;

                                            // Unlike the other limits, 0 is a valid retry count;
                                            // the range is 0 to 99, so "-3" gives 0 and "120"
                                            // gives 99.
                                            if (Int32.TryParse(xmlReader.Value, out ibuffer))
                                            {
                                                if (ibuffer >= 0 && ibuffer <= 99)
                                                {
                                                    CDataBuffer.ReconnectionRetry = ibuffer;
                                                }
                                                else
                                                {

                                                    bIniFileReadFail = true;
                                                    if (ibuffer < 0)
                                                    {
                                                        CDataBuffer.ReconnectionRetry = 0;
                                                    }
                                                    else
                                                    {
                                                        CDataBuffer.ReconnectionRetry = 99;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                bIniFileReadFail = true;
                                            }

                                            break;
                                        }

                                    // Unknown element names, and stray text after an end element
                                    // (where the name is empty), mark the file for rewrite without
                                    // being counted; the rewrite then drops such elements.
                                    default:
                                        {
                                            bIniFileReadFail = true;
                                            continue;
                                        }

                                    case "ContactNameUpdateTimeInterval":
                                        {
                                            double value = _ContNameAutoUpdateDefaultInterval;
                                            // Parsing uses the current culture, so the decimal
                                            // separator in the file has to match it; ToString in
                                            // the rewrite uses the same culture.
                                            if (Double.TryParse(xmlReader.Value, out value))
                                            {
                                                // Clamps to the 1 to 99 range: "0.5" becomes 1 and
                                                // "120" becomes 99, and both mark the file for
                                                // rewrite; "10" is kept as it is.
                                                CDataBuffer.ContactNameAutoUpdateInterval = Math.Max(_ContNameAutoUpdateMinInterval, Math.Min(_ContNameAutoUpdateMaxInterval, value));

                                                if (value < _ContNameAutoUpdateMinInterval || value > _ContNameAutoUpdateMaxInterval)
                                                {
                                                    bIniFileReadFail = true;
                                                }
                                            }
                                            else
                                            {
                                                bIniFileReadFail = true;
                                            }
                                            break;
                                        }

                                }

                                // Reached only by keys that ended with break; nine distinct keys
                                // are expected, and a lower count forces the rewrite further down.
                                iIniFileFieldNumber++;
                                break;
                            }
                        case XmlNodeType.EndElement:
                            {
                                strNodeElementName = "";
                                break;
                            }
                        case XmlNodeType.Attribute:
                            {
                                break;
                            }

                    }
                }


            }
            catch (Exception exp)
            {
                // On a parse error, the values read so far stay in effect and the file is replaced
                // with the packaged defaults; the reader still holds the file open, so it is
                // closed before the delete.
                try
                {
                    CErrorLog.writeError("[CMain]" + exp.Message.ToString());
                    if (xmlReader.ReadState != ReadState.Closed)
                    {
                        xmlReader.Close();
                    }
                    if (File.Exists(iniFilepath))
                    {
                        File.Delete(iniFilepath);
                    }
                    string iniData = CA.Properties.Resources.config.ToString();       //Create config file if it doesn't exist
                    File.WriteAllText(iniFilepath, iniData);
                }

                catch (Exception ex)
                {
                    // A failure during recovery is only logged, and start-up continues with
                    // whatever values were already loaded.
                    CErrorLog.writeError("[CMain]" + ex.Message.ToString());
                }
            }
            // Closes the reader on the normal path; on the error path it was already closed, and
            // the ReadState check avoids a second close.
            if (xmlReader.ReadState != ReadState.Closed)
            {
                xmlReader.Close();
            }

            // If the data buffer cannot initialise, the application closes and none of the
            // remaining setup runs, including the config rewrite.
            if (!CDataBuffer.InitDataBuffer())
            {
                CAClose(true);
                return;
            }

            //Modified for R8.1 CA_INI_FILE, Fixed CA2021-4991, CMain() animates and disappears before starting if config.ini is missing or missing entries.
            if (bIniFileReadFail || (iIniFileFieldNumber < 9)) //CA2022-18495
            {
                // Rewrites all nine keys from the in-memory values when any value was bad, unknown
                // or PBXPort, or when fewer than nine were counted; for example, DebugLog "7" ends
                // up in the file as 2. After a parse error this overwrites the restored default
                // file with the current values.
                try
                {
                    // The writer truncates and overwrites the existing file, encoded as UTF-8.
                    XmlTextWriter xmlWriter = new XmlTextWriter(iniFilepath, System.Text.Encoding.UTF8);

                    xmlWriter.Formatting = Formatting.Indented;
                    xmlWriter.Indentation = 4;

                    // The XML declaration is written by hand as a processing instruction before
                    // the root element.
                    xmlWriter.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"utf-8\"");
                    xmlWriter.WriteStartElement("config");

                    xmlWriter.WriteStartElement("DebugLog");
                    xmlWriter.WriteString(CDataBuffer.iDebugLevel.ToString());
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("ChatPort");
                    xmlWriter.WriteString(CDataBuffer.iChatPort.ToString());
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("MemoCount");
                    xmlWriter.WriteString(CDataBuffer.iMessageLog.ToString());
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("CommonContactMode");
                    // Stores the enum's integer value, which is the same 0/1 form the reader
                    // parses back.
                    xmlWriter.WriteString(((int)CDataBuffer.eComContactDispMode).ToString());
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("MaxMyListGroup");
                    xmlWriter.WriteString(CData.MYLISTTABLIMIT.ToString());
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("MaxMyListContact");
                    xmlWriter.WriteString(CData.MYLISTCONTACTLIMIT.ToString());
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("ReconnectionInterval");
                    xmlWriter.WriteString(CDataBuffer.ReconnectionInterval.ToString());
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("ReconnectionRetry");
                    xmlWriter.WriteString(CDataBuffer.ReconnectionRetry.ToString());
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("ContactNameUpdateTimeInterval");
                    xmlWriter.WriteString(CDataBuffer.ContactNameAutoUpdateInterval.ToString());
                    xmlWriter.WriteEndElement();
                    
                    xmlWriter.WriteEndElement();
                    xmlWriter.Close();
                }
                catch (Exception exp)
                {
                    CErrorLog.writeError("[CMain-WriteXML]" + exp.Message);
                }
            }
            // Runs only after all configuration values have been loaded into CDataBuffer.
            SetupClientEngine();

            // Tray icon with the tray context menu; double-clicking it is handled by
            // newNotifyIcon_DoubleClick. Its visibility is not set here.
            newNotifyIcon = new NotifyIcon();
            newNotifyIcon.Icon = CA.Properties.Resources.CALogo;
            newNotifyIcon.Text = "Communication Assistant";
            newNotifyIcon.ContextMenuStrip = SysTrayMenu;
            newNotifyIcon.DoubleClick += new EventHandler(newNotifyIcon_DoubleClick);

            timerRedrawNotIcon = new System.Windows.Forms.Timer();
            // 300000 ms is five minutes between tray icon redraw ticks; the timer is configured
            // here but not started.
            timerRedrawNotIcon.Interval = 300000;
            timerRedrawNotIcon.Tick += new EventHandler(timerRedrawNotIcon_Tick);

            // A Form has to have TopLevel set to false before it can be added to another control's
            // Controls collection, which is what lets these forms live inside pnl_top.
            CALogin = new CLogin();
            CALogin.TopLevel = false;
            CALogin.closeEvent += new EventHandler(CA_closeEvent);
            CALogin.logoutEvent += new EventHandler(CALogin_logoutEvent);
            CALogin.loginSuccess += new EventHandler(CALogin_loginSuccess);
            CALogin.retFSetting += new EventHandler(CALogin_prevScreen);
            CALogin.retLogin += new EventHandler(CALogin_disLogin);
            CALogin.logoutFlag += new EventHandler(CALogin_logoutFlag);
            CALogin.autoLoginEvent += new EventHandler(CALogin_autoLoginEvent);
            CALogin.changeSize += new EventHandler(CALogin_changeSize);
            CALogin.Register_HidePanelMenu(CHidePanelMenu);

            CAProgressingBar = new AcqInfoFrmPBX();
            CAProgressingBar.TopLevel = false;
            CAProgressingBar.acquiredSuccess += new EventHandler(CAProgressingBar_acquiredSuccess);
            // A logout from the progress form goes to the same handler as a logout from the login
            // form.
            CAProgressingBar.logoutEvent += new EventHandler(CALogin_logoutEvent);

            RegisterEventHandler(true);

            myCA = new CScreen();
            myCA.TopLevel = false;
            // The main screen tells this form when to switch between normal and compact layouts,
            // and when to activate or minimise itself.
            myCA.NormalModeEvent += new EventHandler<EventArgs<int>>(myCA_NormalModeEvent);
            myCA.CompactModeEvent += new EventHandler<EventArgs<int>>(myCA_CompactModeEvent);
            myCA.SetAutoMinimizeEvent += new EventHandler<EventArgs<int, bool, int>>(myCA_SetAutoMinimizeEvent);
            myCA.CAActivate += new EventHandler(myCA_CAActivate);
            myCA.OnFocusEventMain += new EventHandler<EventArgs<string>>(CAOnFocusEvent);
            myCA.SetFunctionKeyToolStripMenuItem(functionKeysToolStripMenuItem);
            myCA.OnConferencePortResult += new EventHandler<EventArgs<String, int>>(JoinConferenceRoom_GetCAConferenePortResult);
            // These are static events and a singleton's events, so this form stays subscribed to
            // them for as long as those publishers live.
            CHistory.UpdateMainScreen += new EventHandler<EventArgs<int>>(UpdateContactListMissedCall_Event);
            AbsentMessageIcon.updateFunctionListEvent += new EventHandler<EventArgs<List<string>, bool>>(UpdateFunctionList_Event);
            AbsentMessageIcon.updateActiveAbsentMsgICon += new EventHandler(UpdateActiveAbsentMsgIcon_Event);
            AbsentMessageIcon.updateContactAbsentMsgEvent += new EventHandler<EventArgs<List<string>, bool>>(UpdateContactAbsentMsg_Event);
            CClsCallControl.GetCallControlInstance().MainScreen += new EventHandler(MainScreen_Event);
            CClsCallControl.GetCallControlInstance().UpdateMissCall += new EventHandler(UpdateMissCall_Event);
            CClsCallControl.GetCallControlInstance().UTPhoneDelayHandler.ConnectionClearedEventHandler += new EventHandler<EventArgs<ClientEngine.DataStructure.CDataStrucCallStatusEvent.ConnectionClearedEvent>>(CClsCallControl_ConnectionClearedEventHandler);
            myCA.m_HideLeftWindowEvent += new EventHandler<EventArgs<int>>(HideLeftWindowChanged_Event);
            myCA.m_GetMainWindowState += new EventHandler(GetWindowState_Event);
            // Display-setting changes go straight to the main screen's handler rather than through
            // this form.
            SystemEvents.DisplaySettingsChanged += new EventHandler(myCA.SystemEvents_DisplaySettingsChanged);

            // All three child forms fill the same panel, so only the one in front is visible.
            this.pnl_top.Controls.Add(CALogin);
            this.pnl_top.Controls.Add(CAProgressingBar);
            this.pnl_top.Controls.Add(myCA);

            myCA.Dock = DockStyle.Fill;
            CALogin.Dock = DockStyle.Fill;
            CAProgressingBar.Dock = DockStyle.Fill;

            createVersionLog();

            // The saved position is used only if app-info record 1 exists; each coordinate that
            // would push the window off the primary screen is reset to 0. For example, on a
            // 1920-wide screen with a 321-wide form, X must be 0 to 1599, so a saved 1700 becomes
            // 0.
            if (DataBase.CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                int PreferedX = (int)DataBase.CWrapManager.Get("X_Location");

                int PreferedY = (int)DataBase.CWrapManager.Get("Y_Location");

                if ((PreferedX < 0) || (PreferedX > (Screen.PrimaryScreen.Bounds.Width - this.Width)))
                {
                    PreferedX = 0;
                }

                if ((PreferedY < 0) || (PreferedY > (Screen.PrimaryScreen.Bounds.Height - this.Height)))
                {
                    PreferedY = 0;
                }

                this.Location = new Point(PreferedX, PreferedY);
            }

            #region Registers the messages
            // RegisterWindowMessage returns the same ID in every process for the same name and
            // returns 0 on failure, which is why each result is checked against 0 and logged.
            WM_Addin2CA = RegisterWindowMessage("WM_ADDIN2COMMUNICATIONASSISTANT");
            if (0 == WM_Addin2CA)
            {
                CErrorLog.writeError("[OutlookAddin] Register WM_ADDIN2COMMUNICATIONASSISTANT fail");
            }
            WM_CA2Addin = RegisterWindowMessage("WM_COMMUNICATIONASSISTANT2ADDIN");
            if (0 == WM_CA2Addin)
            {
                CErrorLog.writeError("[OutlookAddin] Register WM_COMMUNICATIONASSISTANT2ADDIN fail");
            }
            WM_CARESTORE = RegisterWindowMessage("WM_COMMUNICATIONASSISTANT2RESTORE");
            if (0 == WM_CARESTORE)
            {
                CErrorLog.writeError("[CMain] Register WM_COMMUNICATIONASSISTANT2RESTORE fail");
            }
            #endregion
           
            // Language resources are initialised after every child form exists and just before
            // ExecuteCA starts the application flow.
            CLanguageHandler.InitLanguage();

            ExecuteCA();

            CDebugLog.writeInfo("[CMain] Maximum Size: " + this.MaximumSize + " Minimum Size: " + this.MinimumSize + " Window Size: " + this.Size);
        }

        /// <summary>
        /// Restores only the vertical position, and only when the window currently sits at Y 0 and
        /// the saved Y keeps the client area on the primary screen; for example, with a 1080-high
        /// screen and a 700-high client area, a saved Y of 300 is applied but 500 is not.
        /// </summary>
        private void SetToLastRememberedPosition()
        {
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                int iLastPositionY = (int)CWrapManager.Get("Y_Location");

                if ((iLastPositionY >= 0) && (iLastPositionY <= Screen.PrimaryScreen.Bounds.Height - this.ClientSize.Height))
                {
                    if (Location.Y == 0)
                    {
                        this.Location = new Point(this.Location.X, iLastPositionY);
                    }
                }
            }
        }

        /// <summary>
        /// A visible minimised window is restored and a visible normal one is brought to front; a
        /// hidden window comes back only if the tray icon is showing, and otherwise nothing
        /// happens. Any exception is logged instead of being raised into the main screen.
        /// </summary>
        void myCA_CAActivate(object sender, EventArgs e)
        {
            try
            {
                if (this.Visible)
                {
                    if (this.WindowState == FormWindowState.Minimized)
                    {
                        RestoreWindowState();
                    }
                    else
                    {
                        this.BringToFront();
                    }
                }
                else
                {
                    if (newNotifyIcon.Visible)
                    {
                        restoreFromSysTray();
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain] - myCA_CAActivate " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Forwards the request to the function-key window when one exists; otherwise location is
        /// left unchanged.
        /// </summary>
        public void AdjustPositionForFunctionKey(ref Point location, Size sz)
        {
            if (null != myCA.m_FunctionKey)
            {
                myCA.m_FunctionKey.AdjustPositionForFunctionKey(ref location, sz);
            }
        }

        /// <summary>
        /// Replaces any existing first-setting form. Its handlers are detached first so the
        /// discarded instance keeps no link to this form, then it is closed, disposed and removed
        /// from the panel before a new, docked instance is added.
        /// </summary>
        private void CreateFirstSettingInstance()
        {
            if (CAFirstSetting != null)
            {
                CAFirstSetting.closeEvent -= this.CA_closeEvent;
                CAFirstSetting.saveSuccess -= this.CAFirstSetting_saveSuccess;
                CAFirstSetting.Close();
                CAFirstSetting.Dispose();
                pnl_top.Controls.Remove(CAFirstSetting);
                CAFirstSetting = null;
            }

            CAFirstSetting = new CLoginSetting();

            CAFirstSetting.TopLevel = false;
            CAFirstSetting.closeEvent += new EventHandler(CA_closeEvent);
            CAFirstSetting.saveSuccess += new EventHandler(CAFirstSetting_saveSuccess);
            pnl_top.Controls.Add(CAFirstSetting);
            CAFirstSetting.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Returns the main window to the fixed-size login layout: the window state goes back to
        /// normal, layout tracking is reset, the ICD panel is hidden in the supervisor and console
        /// modes, the menu is hidden, and the form shrinks to its content.
        /// </summary>
        private void CALogin_changeSize(object sender, EventArgs e)
        {
            if (this.WindowState != FormWindowState.Normal)
            {
                this.WindowState = FormWindowState.Normal;
            }

            // Clears the acquisition-success flag, so the screen is no longer treated as having
            // completed acquisition.
            bIsAcqSuccess = false;
            //[CA2020-16817]Blink 2 times when CA restore to small window after checkbox unselect when CA full window
            m_bMoveWindow = false;

            //CA2020-15979 reset last width and last height to initial value
            m_iLastClientWidth = -1;
            iLastHeight = -1;
            // Resetting the display mode to initial makes the next mode change do a full layout
            // rather than compare with the old mode.
            m_CACurrDisplayMode = CEnum.CAMainUI.initial;

            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor 
                || CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
            {
                pnl_ICD.Visible = false;
            }
            panelMenu.Visible = false;
            // GrowAndShrink with a fixed border lets the form size itself to the login content
            // while the user cannot resize it; the minimum size keeps it at least 321 by 736.
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MinimumSize = fixedSize;

            CDebugLog.writeInfo("[CALogin_changeSize] Maximum Size: " + this.MaximumSize + " Minimum Size: " + this.MinimumSize + " Window Size: " + this.Size);
        }

    }
}
