/*
 * Connects the main window to a native LDAP client engine. Before starting the engine, the code
 * fills a communications block with the window position, culture text and log path. It also adds
 * function pointers to its own callback methods, ten server-profile slots and ten name-list slots.
 * The engine calls back to translate text, save the window position, save server profiles and name
 * lists, dial, email and add contacts. A dial runs on a worker thread. The worker posts the number
 * to the main window and waits on a shared EventWaitHandle until MakeCallResult or
 * OnSaveServerProfile signals it, then reports through CLdapInterface.OnEndMakeCall while the
 * client is open. SetParent must run before ShowLdapClient or BuildCommunicationBlock, since both
 * read m_Parent.
 */
using CA.Main;
using LdapCommunicationsHelper = Ldap.LdapCommunicationsHelper;
using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using LanguageController; 

namespace CA.Ldap
{
    /// <summary>
    ///  File Name : CLdap.cs
    ///  Description : This class is used to use LDAP feature.
    ///  All modification made toward the implementation required by this class should 
    ///  be relevant to the logic of LDAP functions.
    /// </summary>
    public class CLdap
    {
        #region Constants
        /// <summary>
        /// These caps are applied only to the server-mode profile built from
        /// g_lstCAServerLDAPInfor. Rows read from dtblLdapServerList are copied without any length
        /// check. Example: a 20-character location name becomes its first 16 characters.
        /// </summary>
        private const int LOCATION_MAX_CHAR_LIMIT = 16;
        private const int SERVER_ADDRESS_MAX_CHAR_LIMIT = 20;
        private const int ACCOUNT_NAME_MAX_CHAR_LIMIT = 256;
        private const int PASSWORD_MAX_CHAR_LIMIT = 256;
        #endregion

        #region MemberFields
        /// <summary>
        /// Main window; its Text becomes the culture code, it adjusts the window position and it
        /// runs the make-call handler through BeginInvoke. Assigned only through SetParent, which
        /// ignores null.
        /// </summary>
        private CMain m_Parent;
        /// <summary>
        /// Block reused by every ShowLdapClient call; each call overwrites its fields and replaces
        /// its arrays before handing it to StartLdapClient.
        /// </summary>
        private LdapCommunicationsHelper.StCommunicationsBlock m_stCommunicationsBlock;
        /// <summary>
        /// The callback delegates are kept in fields for the life of the instance. A pointer from
        /// Marshal.GetFunctionPointerForDelegate does not by itself keep its delegate from being
        /// garbage collected.
        /// </summary>
        private LdapCommunicationsHelper.GetInternationalTextCallBackType m_GetInternationalTextCallBack;
        private LdapCommunicationsHelper.SaveUIPositionCallBackType m_SaveUIPositionCallBack;
        private LdapCommunicationsHelper.SaveServerListCallBackType m_SaveServerListCallBack;
        private LdapCommunicationsHelper.SaveNameListCallBackType m_SaveNameListCallBack;
        private LdapCommunicationsHelper.DialCallBackType m_DialCallBack;
        private LdapCommunicationsHelper.EmailCallBackType m_EmailCallBack;
        private LdapCommunicationsHelper.AddToContactCallBackType m_AddToContactListCallBack;
        /// <summary>
        /// Created once when the type is initialised; the constructor is protected, so GetInstance
        /// is the way other code reaches it.
        /// </summary>
        private static CLdap _single_ldap_instance_ = new CLdap();

        /// <summary>
        /// Written by MakeCallResult on the caller's thread and cleared by each make-call worker;
        /// volatile so the write from one thread is seen by the other.
        /// </summary>
        private volatile string m_CallId = "";
        /// <summary>
        /// Set true only when StartLdapClient returns 0 and set false in OnSaveServerProfile. A
        /// released make-call worker reports to the engine only while it is true.
        /// </summary>
        public bool m_isLdapOpen;
        // Use this variable to keep track of the success or failure of a make call operation
        private bool m_isCallSuccessful;
        // Use event wait handle to delay the completion of the make call thread until a 
        // successful or failed reply is given from CMain
        private EventWaitHandle m_MakeCallEventHandle;
        // Use parameterized thread start because OnStartMakeCallThread requires two string
        // input parameters (name and phone number of person to call)
        private ParameterizedThreadStart makeCallThreadParam;
        // Use a thread to call the delegate to avoid thread deadlock. This occurs when CMain 
        // calls the LDAP dll's MakeCallResult reply function while LDAP dll is waiting 
        // for the same thread to finish
        private Thread makeCallThread;
        #endregion

        #region Events
        /// <summary>
        /// SetEventHandlers attaches at most one handler to each event, and only when none is
        /// attached yet.
        /// </summary>
        public event AddLdapContact m_AddToContactList;
        public event LdapMakeCall m_MakeCall;
        #endregion

        #region Member Functions
        /// <summary>
        ///  Description     : Constructor
        /// </summary>
        protected CLdap()
        {
            // Starts closed; ShowLdapClient opens it only on a zero return from the engine.
            m_isLdapOpen = false;
            // Struct whose fields stay at defaults until ShowLdapClient fills them.
            m_stCommunicationsBlock = new LdapCommunicationsHelper.StCommunicationsBlock();

            // Overhead delegates with call back member functions
            m_GetInternationalTextCallBack = new LdapCommunicationsHelper.GetInternationalTextCallBackType(
                                                                                OnGetInternationalizedText);
            m_SaveUIPositionCallBack = new LdapCommunicationsHelper.SaveUIPositionCallBackType(
                                                                                OnSaveUIPosition);
            m_SaveServerListCallBack = new LdapCommunicationsHelper.SaveServerListCallBackType(
                                                                                OnSaveServerProfile);
            m_SaveNameListCallBack = new LdapCommunicationsHelper.SaveNameListCallBackType(
                                                                                OnSaveNameList);
            // Each delegate is bound once to an instance method. Later calls to
            // GetFunctionPointerForDelegate therefore always convert these same objects.
            m_DialCallBack = new LdapCommunicationsHelper.DialCallBackType(OnMakeCall);
            m_EmailCallBack = new LdapCommunicationsHelper.EmailCallBackType(OnEmail);
            m_AddToContactListCallBack = new LdapCommunicationsHelper.AddToContactCallBackType(
                                                                                OnAddContactToList);
        }

        /// <summary>
        ///  Description     : Get Instance of CLdap.
        /// </summary>
        /// <returns>
        ///     : Instance of CLdap
        /// </returns>
        public static CLdap GetInstance()
        {
            // Every caller shares this one instance, so the events, the parent and the make-call
            // state are shared too.
            return _single_ldap_instance_;
        }

        /// <summary>
        ///  Description     : Method to start LDAP client process
        /// </summary>
        public void ShowLdapClient()
        {
            // Any exception in this method is caught and logged. That includes a null m_Parent, a
            // missing row 0 in dtblLoginInfo or a failed cast. In that case StartLdapClient is not
            // called and m_isLdapOpen keeps its previous value.
            try
            {
                // Setup fields in communications struct
                m_stCommunicationsBlock.m_ECallingApplication = LdapCommunicationsHelper.ApplicationType.APPLICATION_TYPE_COMMUNICATION_ASSISTANT;
                // The parent window's Text is what the engine receives as its culture code.
                m_stCommunicationsBlock.m_CultureCode = m_Parent.Text;
                m_stCommunicationsBlock.m_ErrorLogFilePath = LoggerIF.CALogInfor.LogFolder + "CALdapClientEngineLog.txt";
                // Both coordinates start at -1 and each is replaced only when its own column is
                // not DBNull. A saved X can therefore pair with a default Y of -1.
                m_stCommunicationsBlock.m_Ldap_X_Location = m_stCommunicationsBlock.m_Ldap_Y_Location = -1;

                // The cast to int requires the column to hold a boxed Int32; any other stored type
                // throws InvalidCastException and is logged by the catch.
                if (CDataBuffer.dtblLoginInfo.Rows[0]["LDAP_X_Location"] != DBNull.Value)
                {
                    m_stCommunicationsBlock.m_Ldap_X_Location = (int)CDataBuffer.dtblLoginInfo.Rows[0]["LDAP_X_Location"];
                }

                if (CDataBuffer.dtblLoginInfo.Rows[0]["LDAP_Y_Location"] != DBNull.Value)
                {
                    m_stCommunicationsBlock.m_Ldap_Y_Location = (int)CDataBuffer.dtblLoginInfo.Rows[0]["LDAP_Y_Location"];
                }
                // The size is passed along with the saved point so AdjustPositionForFunctionKey
                // can move it. The adjusted X and Y then overwrite the block's coordinates.
                Size size = new Size(700, 460);
                Point point = new Point(m_stCommunicationsBlock.m_Ldap_X_Location, m_stCommunicationsBlock.m_Ldap_Y_Location);

                // For function key
                m_Parent.AdjustPositionForFunctionKey(ref point, size);
                m_stCommunicationsBlock.m_Ldap_X_Location = point.X;
                m_stCommunicationsBlock.m_Ldap_Y_Location = point.Y;

                // The block carries raw function pointers to the seven callback delegates created
                // in the constructor.
                m_stCommunicationsBlock.m_GetInternationalizedTextCallBack = Marshal.GetFunctionPointerForDelegate(m_GetInternationalTextCallBack);
                m_stCommunicationsBlock.m_SaveUIPositionCallBack = Marshal.GetFunctionPointerForDelegate(m_SaveUIPositionCallBack);
                m_stCommunicationsBlock.m_SaveServerListCallBack = Marshal.GetFunctionPointerForDelegate(m_SaveServerListCallBack);
                m_stCommunicationsBlock.m_SaveNameListCallBack = Marshal.GetFunctionPointerForDelegate(m_SaveNameListCallBack);
                m_stCommunicationsBlock.m_DialCallBack = Marshal.GetFunctionPointerForDelegate(m_DialCallBack);
                m_stCommunicationsBlock.m_EmailCallBack = Marshal.GetFunctionPointerForDelegate(m_EmailCallBack);
                m_stCommunicationsBlock.m_AddToContactCallBack = Marshal.GetFunctionPointerForDelegate(m_AddToContactListCallBack);

                // The engine always receives exactly ten profile slots; a new array replaces the
                // previous one, so slots start at their struct defaults.
                m_stCommunicationsBlock.m_ServerProfile = new LdapCommunicationsHelper.StServerProfile[10];
                // An empty filter selects every row, sorted by ascending ID. Slot i therefore
                // takes the row with the i-th lowest ID, not the row whose ID equals i+1.
                DataRow[] dataRowsServerProfile = CDataBuffer.dtblLdapServerList.Select("", "ID ASC");

                // True when any local row has a non-empty Server_Name. DBNull.ToString() returns
                // an empty string, so null names count as empty.
                bool isLdapServerRecordExisting = false;
                foreach (DataRow dr in dataRowsServerProfile)
                {
                    if (!string.IsNullOrEmpty(dr["Server_Name"].ToString()))
                    {
                        isLdapServerRecordExisting = true;
                        break;
                    }
                }

                // Server mode applies only when the server list is non-empty and no local row has
                // a name. Example: with boIsServerMode true, one server entry and three local rows
                // all with blank names, slot 0 comes from the server entry. With one named local
                // row, the local rows are used instead.
                if (CDataBuffer.boIsServerMode
                   && (CDataBuffer.g_lstCAServerLDAPInfor != null)
                   && (CDataBuffer.g_lstCAServerLDAPInfor.Count > 0)
                   && (!isLdapServerRecordExisting))
                {
                    // Only the first entry in g_lstCAServerLDAPInfor is ever read.
                    string ldapSvr = CDataBuffer.g_lstCAServerLDAPInfor[0].ldapAddress;
                    if (!string.IsNullOrEmpty(ldapSvr))
                    {
                        string svrAddress = ldapSvr;
                        // Port parsing, with 389 (the standard LDAP port) as the default. "abc"
                        // gives address "abc" and port 389. "abc:636" gives "abc" and 636.
                        // "abc:99999" gives "abc" and 389. "abc:x" gives port 0, because a failed
                        // TryParse sets its out value to 0.
                        int svrPort = 389;
                        int posSepara = svrAddress.IndexOf(":");
                        if (posSepara != -1)
                        {
                            svrAddress = ldapSvr.Substring(0, posSepara);

                            if (int.TryParse(ldapSvr.Substring(posSepara + 1), out svrPort))
                            {
                                if (svrPort > 65535)
                                {
                                    svrPort = 389;
                                }
                            }
                        }

                        // Slot 0 is filled only when addField1 is non-empty. Otherwise all ten
                        // slots keep their defaults and the engine gets no profile.
                        if (!string.IsNullOrEmpty(CDataBuffer.g_lstCAServerLDAPInfor[0].addField1))
                        {
                            m_stCommunicationsBlock.m_ServerProfile[0].m_ProfileName = CDataBuffer.g_lstCAServerLDAPInfor[0].addField1.Trim();
                            // The trimmed location text becomes the profile name, capped at
                            // LOCATION_MAX_CHAR_LIMIT characters.
                            if (m_stCommunicationsBlock.m_ServerProfile[0].m_ProfileName.Length > LOCATION_MAX_CHAR_LIMIT)
                            {
                                m_stCommunicationsBlock.m_ServerProfile[0].m_ProfileName = m_stCommunicationsBlock.m_ServerProfile[0].m_ProfileName.Substring(0, LOCATION_MAX_CHAR_LIMIT);
                            }
                            m_stCommunicationsBlock.m_ServerProfile[0].m_ServerAddress = 
                                (svrAddress.Length > SERVER_ADDRESS_MAX_CHAR_LIMIT) ? svrAddress.Substring(0, SERVER_ADDRESS_MAX_CHAR_LIMIT) : svrAddress;
                            m_stCommunicationsBlock.m_ServerProfile[0].m_PortNumber = svrPort;

                            // If userName or password is null, the Length calls below throw. The
                            // catch logs the exception and the engine is not started.
                            string userName = CDataBuffer.g_lstCAServerLDAPInfor[0].userName;
                            string password = CDataBuffer.g_lstCAServerLDAPInfor[0].password;

                            m_stCommunicationsBlock.m_ServerProfile[0].m_AccountName =
                                (userName.Length > ACCOUNT_NAME_MAX_CHAR_LIMIT) ? userName.Substring(0, ACCOUNT_NAME_MAX_CHAR_LIMIT) : userName;
                            m_stCommunicationsBlock.m_ServerProfile[0].m_Password = 
                                (password.Length > PASSWORD_MAX_CHAR_LIMIT) ? password.Substring(0, PASSWORD_MAX_CHAR_LIMIT) : password;
                            // The server-mode profile always has SSL off and is marked as the
                            // selected server. The name, phone and email field names are left at
                            // their defaults.
                            m_stCommunicationsBlock.m_ServerProfile[0].m_UseSSL = false;
                            m_stCommunicationsBlock.m_ServerProfile[0].m_IsServerSelected = true;
                        }
                    }
                }
                else
                {
                    // Local mode fills all ten slots. Rows beyond the tenth are ignored, and slots
                    // without a row get empty strings, port 389, SSL off and not selected.
                    for (int i = 0; i < 10; ++i)
                    {
                        m_stCommunicationsBlock.m_ServerProfile[i].m_ProfileName = ((i < dataRowsServerProfile.Length) ? dataRowsServerProfile[i]["Server_Name"].ToString() : "");
                        m_stCommunicationsBlock.m_ServerProfile[i].m_ServerAddress = ((i < dataRowsServerProfile.Length) ? dataRowsServerProfile[i]["Server_Address"].ToString() : "");
                        m_stCommunicationsBlock.m_ServerProfile[i].m_AccountName = ((i < dataRowsServerProfile.Length) ? dataRowsServerProfile[i]["Account_Name"].ToString() : "");
                        m_stCommunicationsBlock.m_ServerProfile[i].m_Password = ((i < dataRowsServerProfile.Length) ? dataRowsServerProfile[i]["Password"].ToString() : "");
                        m_stCommunicationsBlock.m_ServerProfile[i].m_NameField = ((i < dataRowsServerProfile.Length) ? dataRowsServerProfile[i]["Ldap_Name_Field"].ToString() : "");
                        m_stCommunicationsBlock.m_ServerProfile[i].m_PhoneNumberField = ((i < dataRowsServerProfile.Length) ? dataRowsServerProfile[i]["Ldap_Phone_Field"].ToString() : "");
                        m_stCommunicationsBlock.m_ServerProfile[i].m_EmailAddressField = ((i < dataRowsServerProfile.Length) ? dataRowsServerProfile[i]["Ldap_Email_Field"].ToString() : "");
                        if (i < dataRowsServerProfile.Length)
                        {
                            // When Port_Number is DBNull, Use_SSL and IsCurrentlySelected are not
                            // read at all, so nulls in those columns do no harm in this case.
                            if (dataRowsServerProfile[i]["Port_Number"] == System.DBNull.Value)
                            {
                                m_stCommunicationsBlock.m_ServerProfile[i].m_PortNumber = 389;
                                m_stCommunicationsBlock.m_ServerProfile[i].m_UseSSL = false;
                                m_stCommunicationsBlock.m_ServerProfile[i].m_IsServerSelected = false;
                            }
                            else
                            {
                                // When a port is present, Use_SSL and IsCurrentlySelected are cast
                                // directly to bool. A DBNull in either throws and aborts the whole
                                // method through the catch.
                                m_stCommunicationsBlock.m_ServerProfile[i].m_PortNumber = (int)dataRowsServerProfile[i]["Port_Number"];
                                m_stCommunicationsBlock.m_ServerProfile[i].m_UseSSL = (bool)dataRowsServerProfile[i]["Use_SSL"];
                                m_stCommunicationsBlock.m_ServerProfile[i].m_IsServerSelected = (bool)dataRowsServerProfile[i]["IsCurrentlySelected"];
                            }
                        }
                        else
                        {
                            m_stCommunicationsBlock.m_ServerProfile[i].m_PortNumber = 389;
                            m_stCommunicationsBlock.m_ServerProfile[i].m_UseSSL = false;
                            m_stCommunicationsBlock.m_ServerProfile[i].m_IsServerSelected = false;
                        }
                    }
                }

                // Name lists also go as ten fixed slots, taken in ascending ID order. Missing rows
                // become empty strings, and rows beyond ten are ignored.
                m_stCommunicationsBlock.m_NameList = new string[10];
                DataRow[] dataRowsNameLists = CDataBuffer.dtblLdapNameList.Select("", "ID ASC");
                for (int i = 0; i < 10; ++i)
                {
                    m_stCommunicationsBlock.m_NameList[i] = ((i < dataRowsNameLists.Length) ? dataRowsNameLists[i]["Name_List"].ToString() : "");
                }

                // A return of -1 shows the unregistered-client message and -2 is only logged. Only
                // 0 marks the client open; any other value changes nothing.
                int nError = CLdapInterface.StartLdapClient(m_stCommunicationsBlock);
                if (nError == -1)
                {
                    // Display a message box signalling that the Ldap client dll cannot be initialized
                    Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_MISSING_UNREGISTERED_CLIENT,
                                                                          Components.CDialog.CMessageBox.buttontype.ONLY_OK,
                                                                          CConstant.GetInstance.CA_APPNAME,
                                                                          Components.CDialog.CMessageBox.iconType.Error);
                }
                else if (nError == -2)
                {
                    LoggerIF.CDebugLog.writeError("[CLdap] - Bad communications block!");
                }
                else if (nError == 0)
                {
                    // OnStartMakeCallThread reports a dial's outcome to the engine only while this
                    // flag is true.
                    m_isLdapOpen = true;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CLDAP] - ShowLdapClient] " + ex.Message.ToString());
            }
        }

        /// <summary>
        ///  Description     : Method to set parent main window instance.
        /// </summary>
        /// <param name="parent">
        ///     : Instance of CMain. CMain must never be null! 
        /// </param>
        public void SetParent(CMain parent)
        {
            // A null argument is ignored, so any earlier parent stays in place.
            if (parent != null)
            {
                m_Parent = parent;
            }
        }

        /// <summary>
        /// Each event gets a handler only while it has none. Example: a first call with handler H1
        /// attaches it, and a later call with H2 leaves H1 as the only handler. A null argument is
        /// skipped.
        /// </summary>
        public void SetEventHandlers(LdapMakeCall makeCallEvent, AddLdapContact addContactEvent)
        {
            if ((makeCallEvent != null) && (m_MakeCall == null))
            {
                m_MakeCall += new LdapMakeCall(makeCallEvent);
            }

            if ((addContactEvent != null) && (m_AddToContactList == null))
            {
                m_AddToContactList += new AddLdapContact(addContactEvent);
            }
        }

        /// <summary>
        /// Fills a caller-supplied block with the same data and the same rules as ShowLdapClient,
        /// but starts nothing and leaves m_isLdapOpen unchanged. If an exception occurs part-way,
        /// it is logged and the struct keeps whatever fields were set before it.
        /// </summary>
        public void BuildCommunicationBlock(ref LdapCommunicationsHelper.StCommunicationsBlock pstComBlock)
        {
            try
            {
                pstComBlock.m_ECallingApplication = LdapCommunicationsHelper.ApplicationType.APPLICATION_TYPE_COMMUNICATION_ASSISTANT;
                // Reads the parent window, so SetParent must have run; otherwise the null
                // reference is caught and logged here.
                pstComBlock.m_CultureCode = m_Parent.Text;
                pstComBlock.m_ErrorLogFilePath = LoggerIF.CALogInfor.LogFolder + "CALdapClientEngineLog.txt";

                // Initially set the x y position to -1
                pstComBlock.m_Ldap_X_Location = pstComBlock.m_Ldap_Y_Location = -1;

                // Fetch last saved LDAP window x y position
                if (CDataBuffer.dtblLoginInfo.Rows[0]["LDAP_X_Location"] != DBNull.Value)
                {
                    pstComBlock.m_Ldap_X_Location = (int)CDataBuffer.dtblLoginInfo.Rows[0]["LDAP_X_Location"];
                }

                // Fetch last saved LDAP window x y position
                if (CDataBuffer.dtblLoginInfo.Rows[0]["LDAP_Y_Location"] != DBNull.Value)
                {
                    pstComBlock.m_Ldap_Y_Location = (int)CDataBuffer.dtblLoginInfo.Rows[0]["LDAP_Y_Location"];
                }

                // As in ShowLdapClient, the point is adjusted against this size and the adjusted
                // coordinates are written back into the caller's block.
                Size size = new Size(700, 460);
                Point point = new Point(pstComBlock.m_Ldap_X_Location, pstComBlock.m_Ldap_Y_Location);

                // For function key
                m_Parent.AdjustPositionForFunctionKey(ref point, size);
                pstComBlock.m_Ldap_X_Location = point.X;
                pstComBlock.m_Ldap_Y_Location = point.Y;

                // These pointers are valid only while this singleton holds its delegate fields,
                // which it does for its whole lifetime.
                pstComBlock.m_GetInternationalizedTextCallBack = Marshal.GetFunctionPointerForDelegate(m_GetInternationalTextCallBack);
                pstComBlock.m_SaveUIPositionCallBack = Marshal.GetFunctionPointerForDelegate(m_SaveUIPositionCallBack);
                pstComBlock.m_SaveServerListCallBack = Marshal.GetFunctionPointerForDelegate(m_SaveServerListCallBack);
                pstComBlock.m_SaveNameListCallBack = Marshal.GetFunctionPointerForDelegate(m_SaveNameListCallBack);
                pstComBlock.m_DialCallBack = Marshal.GetFunctionPointerForDelegate(m_DialCallBack);
                pstComBlock.m_EmailCallBack = Marshal.GetFunctionPointerForDelegate(m_EmailCallBack);
                pstComBlock.m_AddToContactCallBack = Marshal.GetFunctionPointerForDelegate(m_AddToContactListCallBack);

                // Any profile array the caller had in the block is replaced with ten default
                // slots.
                pstComBlock.m_ServerProfile = new LdapCommunicationsHelper.StServerProfile[10];
                DataRow[] dataRowsServerProfile = CDataBuffer.dtblLdapServerList.Select("", "ID ASC");
                bool isLdapServerRecordExisting = false;
                foreach (DataRow dr in dataRowsServerProfile)
                {
                    if (!string.IsNullOrEmpty(dr["Server_Name"].ToString()))
                    {
                        isLdapServerRecordExisting = true;
                        break;
                    }
                }

                // The same server-mode rule as ShowLdapClient: it applies only when no local row
                // has a name and at least one server entry exists.
                if (CDataBuffer.boIsServerMode
                    && (CDataBuffer.g_lstCAServerLDAPInfor != null)
                    && (CDataBuffer.g_lstCAServerLDAPInfor.Count > 0)
                    && (!isLdapServerRecordExisting))
                {
                    string ldapSvr = CDataBuffer.g_lstCAServerLDAPInfor[0].ldapAddress;
                    if (!string.IsNullOrEmpty(ldapSvr))
                    {
                        string svrAddress = ldapSvr;
                        int svrPort = 389;
                        int posSepara = svrAddress.IndexOf(":");
                        if (posSepara != -1)
                        {
                            svrAddress = ldapSvr.Substring(0, posSepara);
                            // "host:70000" ends with port 389, and a non-numeric suffix ends with
                            // 0, because a failed TryParse sets its out value to 0.
                            if (int.TryParse(ldapSvr.Substring(posSepara + 1), out svrPort))
                            {
                                if (svrPort > 65535)
                                {
                                    svrPort = 389;
                                }
                            }
                        }

                        // Without addField1 the server-mode branch leaves every slot at its
                        // default.
                        if (!string.IsNullOrEmpty(CDataBuffer.g_lstCAServerLDAPInfor[0].addField1))
                        {
                            pstComBlock.m_ServerProfile[0].m_ProfileName = CDataBuffer.g_lstCAServerLDAPInfor[0].addField1.Trim();
                            if (pstComBlock.m_ServerProfile[0].m_ProfileName.Length > LOCATION_MAX_CHAR_LIMIT)
                            {
                                pstComBlock.m_ServerProfile[0].m_ProfileName = pstComBlock.m_ServerProfile[0].m_ProfileName.Substring(0, LOCATION_MAX_CHAR_LIMIT);
                            }
                            pstComBlock.m_ServerProfile[0].m_ServerAddress = 
                                (svrAddress.Length > SERVER_ADDRESS_MAX_CHAR_LIMIT) ? svrAddress.Substring(0, SERVER_ADDRESS_MAX_CHAR_LIMIT) : svrAddress;
                            pstComBlock.m_ServerProfile[0].m_PortNumber = svrPort;

                            string userName = CDataBuffer.g_lstCAServerLDAPInfor[0].userName;
                            string password = CDataBuffer.g_lstCAServerLDAPInfor[0].password;

                            pstComBlock.m_ServerProfile[0].m_AccountName =
                                (userName.Length > ACCOUNT_NAME_MAX_CHAR_LIMIT) ? userName.Substring(0, ACCOUNT_NAME_MAX_CHAR_LIMIT) : userName;
                            pstComBlock.m_ServerProfile[0].m_Password =
                                (password.Length > PASSWORD_MAX_CHAR_LIMIT) ? password.Substring(0, PASSWORD_MAX_CHAR_LIMIT) : password;
                            pstComBlock.m_ServerProfile[0].m_UseSSL = false;
                            pstComBlock.m_ServerProfile[0].m_IsServerSelected = true;
                        }
                    }
                }
                else
                {
                    // Rows are taken in ascending ID order into slots 0 to 9; short tables are
                    // padded with empty, unselected slots on port 389.
                    for (int i = 0; i < 10; ++i)
                    {
                        pstComBlock.m_ServerProfile[i].m_ProfileName = ((i < dataRowsServerProfile.Length) ? dataRowsServerProfile[i]["Server_Name"].ToString() : "");
                        pstComBlock.m_ServerProfile[i].m_ServerAddress = ((i < dataRowsServerProfile.Length) ? dataRowsServerProfile[i]["Server_Address"].ToString() : "");
                        pstComBlock.m_ServerProfile[i].m_AccountName = ((i < dataRowsServerProfile.Length) ? dataRowsServerProfile[i]["Account_Name"].ToString() : "");
                        pstComBlock.m_ServerProfile[i].m_Password = ((i < dataRowsServerProfile.Length) ? dataRowsServerProfile[i]["Password"].ToString() : "");
                        pstComBlock.m_ServerProfile[i].m_NameField = ((i < dataRowsServerProfile.Length) ? dataRowsServerProfile[i]["Ldap_Name_Field"].ToString() : "");
                        pstComBlock.m_ServerProfile[i].m_PhoneNumberField = ((i < dataRowsServerProfile.Length) ? dataRowsServerProfile[i]["Ldap_Phone_Field"].ToString() : "");
                        pstComBlock.m_ServerProfile[i].m_EmailAddressField = ((i < dataRowsServerProfile.Length) ? dataRowsServerProfile[i]["Ldap_Email_Field"].ToString() : "");
                        if (i < dataRowsServerProfile.Length)
                        {
                            if (dataRowsServerProfile[i]["Port_Number"] == System.DBNull.Value)
                            {
                                pstComBlock.m_ServerProfile[i].m_PortNumber = 389;
                                pstComBlock.m_ServerProfile[i].m_UseSSL = false;
                                pstComBlock.m_ServerProfile[i].m_IsServerSelected = false;
                            }
                            else
                            {
                                pstComBlock.m_ServerProfile[i].m_PortNumber = (int)dataRowsServerProfile[i]["Port_Number"];
                                pstComBlock.m_ServerProfile[i].m_UseSSL = (bool)dataRowsServerProfile[i]["Use_SSL"];
                                pstComBlock.m_ServerProfile[i].m_IsServerSelected = (bool)dataRowsServerProfile[i]["IsCurrentlySelected"];
                            }                            
                        }
                        else
                        {
                            pstComBlock.m_ServerProfile[i].m_PortNumber = 389;
                            pstComBlock.m_ServerProfile[i].m_UseSSL = false;
                            pstComBlock.m_ServerProfile[i].m_IsServerSelected = false;
                        }
                    }
                }

                // The name list is rebuilt as ten slots in ascending ID order, with empty strings
                // for missing rows.
                pstComBlock.m_NameList = new string[10];
                DataRow[] dataRowsNameLists = CDataBuffer.dtblLdapNameList.Select("", "ID ASC");
                for (int i = 0; i < 10; ++i)
                {
                    pstComBlock.m_NameList[i] = ((i < dataRowsNameLists.Length) ? dataRowsNameLists[i]["Name_List"].ToString() : "");
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CLDAP] - BuildCommunicationBlock] " + ex.Message.ToString());
            }
        }
        #endregion

        #region CallBack Function
        /// <summary>
        /// The engine receives a new StringBuilder holding the translation from
        /// LanguageControllerMain, and its character count.
        /// </summary>
        private void OnGetInternationalizedText(string text, ref StringBuilder translatedText, ref uint translatedTextLength)
        {
            translatedText = new StringBuilder(LanguageControllerMain.GetInstance.GetText(text));
            translatedTextLength = (uint)translatedText.Length;
        }
        private void OnSaveUIPosition(int x_position, int y_position)
        {
            // Writes to row 0 of the in-memory login table only. ShowLdapClient reads these
            // columns the next time the window opens.
            CDataBuffer.dtblLoginInfo.Rows[0]["LDAP_X_Location"] = x_position;
            CDataBuffer.dtblLoginInfo.Rows[0]["LDAP_Y_Location"] = y_position;
        }
        /// <summary>
        /// Profile slot i is written to the row whose ID is i+1, and rows with no match are
        /// skipped. Each updated row is pushed to the database, then the client is marked closed
        /// and any waiting make-call worker is released.
        /// </summary>
        private void OnSaveServerProfile(LdapCommunicationsHelper.StServerProfile[] serverProfiles)
        {
            for (int i = 0; i < serverProfiles.Length; ++i)
            {
                // Update local datarow
                DataRow myDataRow = FindLdapServerListRow(i + 1);
                if (myDataRow != null)
                {
                    myDataRow["Server_Name"] = serverProfiles[i].m_ProfileName;
                    myDataRow["Server_Address"] = serverProfiles[i].m_ServerAddress;
                    myDataRow["Port_Number"] = serverProfiles[i].m_PortNumber;
                    myDataRow["Account_Name"] = serverProfiles[i].m_AccountName;
                    myDataRow["Password"] = serverProfiles[i].m_Password;
                    myDataRow["Use_SSL"] = serverProfiles[i].m_UseSSL;
                    myDataRow["IsCurrentlySelected"] = serverProfiles[i].m_IsServerSelected;
                    myDataRow["Ldap_Name_Field"] = serverProfiles[i].m_NameField;
                    myDataRow["Ldap_Phone_Field"] = serverProfiles[i].m_PhoneNumberField;
                    myDataRow["Ldap_Email_Field"] = serverProfiles[i].m_EmailAddressField;                    

                    // Update remote table
                    DataBase.CWrapManager.LdapServerList(myDataRow, i + 1);
                }
            }

            // Cleared before the worker is released, so a worker woken here skips OnEndMakeCall.
            m_isLdapOpen = false;

            // The waiting make-call worker is released and its handle closed when the profiles are
            // saved, and the field is set to null. After that, MakeCallResult finds no handle to signal.
            EventWaitHandle savedMakeCallEventHandle = Interlocked.Exchange(ref m_MakeCallEventHandle, null);
            // Exchange hands the handle to one owner only. The woken worker's CompareExchange then
            // finds null and does not close it again. Set comes before Close so the worker wakes
            // first.
            if (savedMakeCallEventHandle != null && savedMakeCallEventHandle.SafeWaitHandle != null)
            {
                savedMakeCallEventHandle.Set();
                savedMakeCallEventHandle.Close();
            }
        }
        /// <summary>
        /// Linear scan for the first row whose ID equals the argument, or null if none matches. The
        /// cast requires ID to be stored as int.
        /// </summary>
        public static DataRow FindLdapServerListRow(int Id)
        {
            DataRow theRow = null;
            for (int i = 0; i < CDataBuffer.dtblLdapServerList.Rows.Count; i++)
            {
                if ((int)CDataBuffer.dtblLdapServerList.Rows[i]["ID"] == Id)
                {
                    theRow = CDataBuffer.dtblLdapServerList.Rows[i];
                    break;
                }
            }
            return theRow;
        }
        /// <summary>
        /// Reads indexes 0 to 9, so an array with fewer than ten entries throws
        /// IndexOutOfRangeException. Empty or null entries are skipped, so clearing a name is never
        /// written to the database. Entry i is stored under slot i+1.
        /// </summary>
        private void OnSaveNameList(string[] nameList)
        {
            // Update name lists to database
            for (int i = 0; i < 10; ++i)
            {
                if (!string.IsNullOrEmpty(nameList[i]))
                {
                    DataBase.CWrapManager.LdapNameList(nameList[i], (i + 1));
                }
            }
        }
        /// <summary>
        ///  Description     : This is the call back function that is parsed into the 
        ///                    communications block
        /// </summary>
        /// <param name="name">
        ///     : The name of the person to make the call to
        /// </param>
        /// <param name="phoneNumber">
        ///     : The phone number of the person to call
        /// </param>
        /// <returns>
        ///     : always false.
        /// </returns>
        protected bool OnMakeCall(string name, string phoneNumber)
        {
            // Does nothing unless both a parent and a make-call handler are present. Either way it
            // returns false at once, leaving the dial to a new worker thread.
            if (m_Parent != null && m_MakeCall != null)
            {
                // A new thread is created for every dial. Each new call replaces the shared wait
                // handle and releases an earlier call that might still be waiting on it.
                makeCallThreadParam = new ParameterizedThreadStart(OnStartMakeCallThread);
                // The field holds only the newest worker. An earlier worker keeps running until
                // its handle is signalled.
                makeCallThread = new Thread(makeCallThreadParam);
                StartMakeClassParam param = new StartMakeClassParam();
                param.m_Name = name;
                param.m_PhoneNumber = phoneNumber;
                makeCallThread.Start(param);
            }
            return false;
        }
        /// <summary>
        /// Carries both values to the worker as one object, because ParameterizedThreadStart takes
        /// a single argument.
        /// </summary>
        private class StartMakeClassParam
        {
            public string m_Name;
            public string m_PhoneNumber;
        };
        /// <summary>
        /// The argument must be a StartMakeClassParam, or the cast throws on the worker thread.
        /// Only the phone number is passed on to the main window.
        /// </summary>
        public void OnStartMakeCallThread(object threadParam)
        {
            StartMakeClassParam param = (StartMakeClassParam)threadParam;
            // The shared result is reset before the new handle is published, so an earlier call's
            // outcome is not reported for this dial.
            m_CallId = string.Empty;
            m_isCallSuccessful = false;
            // Instantiate an event wait handle
            EventWaitHandle makeCallEventHandle = new EventWaitHandle(false, EventResetMode.ManualReset);
            // Publishes this dial's handle and takes over the earlier one. Example: call A waits
            // and call B starts. A's handle is set and closed here, and A wakes to find the field
            // holding B's handle, so it does not close anything. A then reports the shared
            // m_isCallSuccessful, which B has just reset to false.
            EventWaitHandle previousMakeCallEventHandle = Interlocked.Exchange(ref m_MakeCallEventHandle, makeCallEventHandle);
            if (previousMakeCallEventHandle != null)
            {
                previousMakeCallEventHandle.Set();
                previousMakeCallEventHandle.Close();
            }
            // BeginInvoke queues the m_MakeCall handler to run with the phone number on the parent
            // window's thread.
            m_Parent.BeginInvoke(m_MakeCall, new object[] { param.m_PhoneNumber });
            // m_Parent.BeginInvoke() returns at once, so stall this thread
            // until the make call process succeeds or fails

            // event wait handle WaitOne, without timeout
            makeCallEventHandle.WaitOne(-1, false);
            // The field is cleared and the handle closed only if it still holds this worker's
            // handle. If a newer dial or OnSaveServerProfile took it, that code already closed it.
            if (Interlocked.CompareExchange(ref m_MakeCallEventHandle, null, makeCallEventHandle) == makeCallEventHandle)
            {
                makeCallEventHandle.Close();
            }
            // The engine hears the outcome only while the client is open; after
            // OnSaveServerProfile the result is dropped.
            if (m_isLdapOpen)
            {
                CLdapInterface.OnEndMakeCall(m_isCallSuccessful);
            }
        }
        /// <summary>
        /// Resume the make call thread
        /// </summary>
        /// <param name="isSuccessful">  
        ///    : true if make call is a success. false otherwise.
        /// </param>
        public void MakeCallResult(string callId, bool isSuccessful)
        {
            // Records the call id and outcome, then signals whichever handle is current. When no
            // dial is waiting, only the stored values change, and the next dial resets them. Any
            // exception is logged.
            try
            {
                m_CallId = callId;
                m_isCallSuccessful = isSuccessful;
                if (m_MakeCallEventHandle != null)
                {
                    m_MakeCallEventHandle.Set();
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CLDAP] - MakeCallResult] " + ex.Message.ToString());
            }

        }
        private string percentEncode(string inputString)
        {
            if (string.IsNullOrEmpty(inputString))
            {
                return string.Empty;
            }
            string outputString = inputString;
            const string reservedChars = "%!*'();:@&=+$,/?#[]";
            for (int i = 0; i < reservedChars.Length; ++i)
            {
                outputString = outputString.Replace(reservedChars[i].ToString(), string.Format("%{0:x}", (uint)reservedChars[i]));
            }
            return outputString;
        }
        /// <summary>
        /// Opens the mail client with the name followed by the address in angle brackets. It
        /// returns false on every call.
        /// </summary>
        public static bool OnEmail(string name, string emailAddress)
        {
            CA.Common.MailerInterface.GetInstance.StartEmailClient(name + " <" + emailAddress + ">");
            return false;
        }
        /// <summary>
        /// Forwards the three values to the single handler attached by SetEventHandlers. If none is
        /// attached, nothing happens.
        /// </summary>
        protected void OnAddContactToList(string name, string phoneNumber, string emailAddress)
        {
            if (m_AddToContactList != null)
            {
                m_AddToContactList(name, phoneNumber, emailAddress);
            }
        }

        /// <summary>
        /// Handler signature for dialing; it receives only the number, not the name.
        /// </summary>
        public delegate void LdapMakeCall(string number);
        public delegate void AddLdapContact(string name, string phoneNumber, string emailAddress);
        #endregion CallBack Function

        #region Help Methods
        /// <summary>
        /// Applies the same selection rules into a caller-owned array without allocating one. The
        /// array needs ten elements in local mode, or at least one in server mode. There is no
        /// catch, so exceptions reach the caller.
        /// </summary>
        public static void GetServerProfile(ref LdapCommunicationsHelper.StServerProfile[] profiles)
        {
            DataRow[] dataRowsServerProfile = CDataBuffer.dtblLdapServerList.Select("", "ID ASC");
            bool isLdapServerRecordExisting = false;
            foreach (DataRow dr in dataRowsServerProfile)
            {
                if (!string.IsNullOrEmpty(dr["Server_Name"].ToString()))
                {
                    isLdapServerRecordExisting = true;
                    break;
                }
            }

            // Server mode is used only when the local table has no named row.
            if (CDataBuffer.boIsServerMode
                && (CDataBuffer.g_lstCAServerLDAPInfor != null)
                && (CDataBuffer.g_lstCAServerLDAPInfor.Count > 0)
                && (!isLdapServerRecordExisting))
            {
                string ldapSvr = CDataBuffer.g_lstCAServerLDAPInfor[0].ldapAddress;
                if (!string.IsNullOrEmpty(ldapSvr))
                {
                    string svrAddress = ldapSvr;
                    int svrPort = 389;
                    int posSepara = svrAddress.IndexOf(":");
                    if (posSepara != -1)
                    {
                        svrAddress = ldapSvr.Substring(0, posSepara);

                        // A port above 65535 falls back to 389; a failed parse leaves 0.
                        if (int.TryParse(ldapSvr.Substring(posSepara + 1), out svrPort))
                        {
                            if (svrPort > 65535)
                            {
                                svrPort = 389;
                            }
                        }
                    }

                    // A blank addField1 leaves the caller's array unchanged.
                    if (!string.IsNullOrEmpty(CDataBuffer.g_lstCAServerLDAPInfor[0].addField1))
                    {
                        profiles[0].m_ProfileName = CDataBuffer.g_lstCAServerLDAPInfor[0].addField1.Trim();
                        if (profiles[0].m_ProfileName.Length > LOCATION_MAX_CHAR_LIMIT)
                        {
                            profiles[0].m_ProfileName = profiles[0].m_ProfileName.Substring(0, LOCATION_MAX_CHAR_LIMIT);
                        }
                        profiles[0].m_ServerAddress =
                            (svrAddress.Length > SERVER_ADDRESS_MAX_CHAR_LIMIT) ? svrAddress.Substring(0, SERVER_ADDRESS_MAX_CHAR_LIMIT) : svrAddress;
                        profiles[0].m_PortNumber = svrPort;

                        string userName = CDataBuffer.g_lstCAServerLDAPInfor[0].userName;
                        string password = CDataBuffer.g_lstCAServerLDAPInfor[0].password;

                        profiles[0].m_AccountName =
                            (userName.Length > ACCOUNT_NAME_MAX_CHAR_LIMIT) ? userName.Substring(0, ACCOUNT_NAME_MAX_CHAR_LIMIT) : userName;
                        profiles[0].m_Password =
                            (password.Length > PASSWORD_MAX_CHAR_LIMIT) ? password.Substring(0, PASSWORD_MAX_CHAR_LIMIT) : password;
                        profiles[0].m_UseSSL = false;
                        profiles[0].m_IsServerSelected = true;
                    }
                }
            }
            else
            {
                // Overwrites slots 0 to 9 from rows in ascending ID order, padding with empty
                // slots on port 389.
                for (int i = 0; i < 10; ++i)
                {
                    profiles[i].m_ProfileName = ((i < dataRowsServerProfile.Length) ? dataRowsServerProfile[i]["Server_Name"].ToString() : "");
                    profiles[i].m_ServerAddress = ((i < dataRowsServerProfile.Length) ? dataRowsServerProfile[i]["Server_Address"].ToString() : "");
                    profiles[i].m_AccountName = ((i < dataRowsServerProfile.Length) ? dataRowsServerProfile[i]["Account_Name"].ToString() : "");
                    profiles[i].m_Password = ((i < dataRowsServerProfile.Length) ? dataRowsServerProfile[i]["Password"].ToString() : "");
                    profiles[i].m_NameField = ((i < dataRowsServerProfile.Length) ? dataRowsServerProfile[i]["Ldap_Name_Field"].ToString() : "");
                    profiles[i].m_PhoneNumberField = ((i < dataRowsServerProfile.Length) ? dataRowsServerProfile[i]["Ldap_Phone_Field"].ToString() : "");
                    profiles[i].m_EmailAddressField = ((i < dataRowsServerProfile.Length) ? dataRowsServerProfile[i]["Ldap_Email_Field"].ToString() : "");
                    if (i < dataRowsServerProfile.Length)
                    {
                        if (dataRowsServerProfile[i]["Port_Number"] == System.DBNull.Value)
                        {
                            profiles[i].m_PortNumber = 389;
                            profiles[i].m_UseSSL = false;
                            profiles[i].m_IsServerSelected = false;
                        }
                        else
                        {
                            profiles[i].m_PortNumber = (int)dataRowsServerProfile[i]["Port_Number"];
                            profiles[i].m_UseSSL = (bool)dataRowsServerProfile[i]["Use_SSL"];
                            profiles[i].m_IsServerSelected = (bool)dataRowsServerProfile[i]["IsCurrentlySelected"];
                        }
                    }
                    else
                    {
                        profiles[i].m_PortNumber = 389;
                        profiles[i].m_UseSSL = false;
                        profiles[i].m_IsServerSelected = false;
                    }                    
                }
            }
        }
        /// <summary>
        /// Writes the profiles to rows and the database like OnSaveServerProfile, but does not
        /// close the client or release a waiting make-call worker. It also calls EndEdit after each
        /// push.
        /// </summary>
        public static void UpdateProfileInDatabase(LdapCommunicationsHelper.StServerProfile[] serverProfiles)
        {
            for (int i = 0; i < serverProfiles.Length; ++i)
            {
                // Update local datarow
                DataRow myDataRow = FindLdapServerListRow(i + 1);
                if (myDataRow != null)
                {
                    myDataRow["Server_Name"] = serverProfiles[i].m_ProfileName;
                    myDataRow["Server_Address"] = serverProfiles[i].m_ServerAddress;
                    myDataRow["Port_Number"] = serverProfiles[i].m_PortNumber;
                    myDataRow["Account_Name"] = serverProfiles[i].m_AccountName;
                    myDataRow["Password"] = serverProfiles[i].m_Password;
                    myDataRow["Use_SSL"] = serverProfiles[i].m_UseSSL;
                    myDataRow["IsCurrentlySelected"] = serverProfiles[i].m_IsServerSelected;
                    myDataRow["Ldap_Name_Field"] = serverProfiles[i].m_NameField;
                    myDataRow["Ldap_Phone_Field"] = serverProfiles[i].m_PhoneNumberField;
                    myDataRow["Ldap_Email_Field"] = serverProfiles[i].m_EmailAddressField;

                    // Update remote table
                    DataBase.CWrapManager.LdapServerList(myDataRow, i + 1);
                    // Ends any pending edit on the row after the database update.
                    myDataRow.EndEdit();
                }
            }
        }
        #endregion
    }
}
