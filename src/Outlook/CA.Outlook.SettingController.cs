/*
 * Answers setting requests raised by an OIAPI instance with values read from the first row of
 * CA.Main.CDataBuffer.dtblOption, and pushes language changes back to it. The constructor
 * subscribes five private handlers to OIAPI request events, and each handler replies through the
 * matching Notify...Response method. Each handler reads a protected property, which calls
 * GetSettingData to refresh one private field from the row and returns a fixed default when
 * GetSettingData reports false. The private setting fields are written only by GetSettingData, so
 * every property read goes back to the data buffer instead of using a cached value. Handlers and
 * InvokeLanguageUpdatedEvent catch any exception and log it rather than letting it reach the
 * caller.
 */
using Lorvolin.CA.OutlookIntegrationDataContracts;
using Lorvolin.CA.OutlookIntegrationServiceHost;
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using ConnectionState = Lorvolin.CA.OutlookIntegrationDataContracts.ConnectionState;

namespace CA.Outlook
{
    /// <summary>
    /// Setting Controller を提供します
    /// </summary>
    public class SettingController: ISettingController
    {
        /// <summary>
        /// Outlook Interface API Instance を表わします
        /// </summary>
        private OIAPI OIAPI;

        #region private

        /// <summary>
        /// DBから取得したCallControl Display Type設定を表わします
        /// </summary>
        private CallControlDisplayType displayType;

        /// <summary>
        /// DBから取得した言語設定を表わします
        /// </summary>
        private string languageType;

        /// <summary>
        /// DBから取得したPresencePanel Width設定を表わします
        /// </summary>
        private int presencePanelWidth;

        /// <summary>
        /// DBから取得したUMA設定を表わします
        /// </summary>
        private UmaSetting umaSetting;

        /// <summary>
        /// DBから取得したConnect to a webMC server via HTTP 設定を表わします
        /// </summary>
        private string webMCUrl;


        #endregion //#region private

        #region Public Method
        /// <summary>
        /// OnInvokeLanguageUpdatedEvent処理を実行します
        /// </summary>
        public void InvokeLanguageUpdatedEvent()
        {
            // The notification is skipped without logging when the constructor received no OIAPI
            // or the connection is disconnected; in both cases nothing is sent.
            if (OIAPI == null || OIAPI.ConnectionState.Equals(ConnectionState.Disconnected)) return;

            try
            {
                // Reading LanguageType runs GetSettingData, which refreshes the languageType field
                // only when the row holds a recognized predefined language; the log line then
                // reads that field.
                this.OIAPI.NotifyLanguageUpdatedEvent(this.LanguageType);
                LoggerIF.CDebugLog.writeInfo(string.Format("[OIAPI] NotifyLanguageUpdatedEvent - languageType::{0}", languageType));
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[OIAPI] InvokeLanguageUpdatedEvent - {0}", ex.Message));
            }

        }
        #endregion //#region Public Method

        #region Protected Property

        /// <summary>
        /// CallControl Display Type を取得します
        /// </summary>
        protected CallControlDisplayType DisplayType
        {
            get
            {
                // MCScreen is reported when the table is empty, Outlook_PopUp is DBNull, or the
                // read throws; otherwise the row value cast to CallControlDisplayType.
                if (!this.GetSettingData(SettingData.IncomingCallPopup)) return CallControlDisplayType.MCScreen;

                return this.displayType;
            }
        }

        /// <summary>
        /// CA言語を取得します
        /// </summary>
        protected string LanguageType
        {
            get
            {
                // The fallback is the culture name for the CALanguage.UK identifier. It is also
                // used when SELECTED_LANG is not PREDEFINE or PRE_LANG holds a code the switch in
                // GetSettingData does not know.
                if (!this.GetSettingData(SettingData.LanguageType)) return CultureInfo.GetCultureInfo((int)CALanguage.UK).Name;

                return this.languageType;
            }
        }

        /// <summary>
        /// PresencePanel Width を取得します
        /// </summary>
        protected int PresencePanelWidth
        {
            get
            {
                // 320 is returned whenever Outlook_PresenceWidth is DBNull, the table is empty or
                // the read fails.
                if (!this.GetSettingData(SettingData.PresencePanelWidth)) return 320;

                return this.presencePanelWidth;
            }
        }

        /// <summary>
        /// DBから取得したUMA設定を取得します
        /// </summary>
        protected UmaSetting UMASetting
        {
            get
            {
                // A new default object is built on every fallback read: UMA off, empty address,
                // mailbox and password, and Timer 30, which is the same seconds value the timer
                // map gives for THIRDTY_SECONDS.
                if (!this.GetSettingData(SettingData.UMASetting)) return new UmaSetting { IsUma = false, IPAddress = string.Empty, Mailbox = string.Empty, Password = string.Empty, Timer = 30 };

                return this.umaSetting;
            }
        }

        /// <summary>
        /// DBから取得したConnect to a webMC server via HTTP 設定を取得します
        /// </summary>
        protected string WebMCUrl
        {
            get
            {
                // An empty string, not null, signals that no web URL is configured.
                if (!this.GetSettingData(SettingData.WebMCUrl)) return string.Empty;

                return this.webMCUrl;
            }
        }


        #endregion //#region Protected Property

        #region Constructors

        /// <summary>
        /// With a null OIAPI the constructor returns early: the field stays null and no handlers
        /// are subscribed, so no requests are answered and InvokeLanguageUpdatedEvent returns at
        /// once.
        /// </summary>
        public SettingController(OIAPI OIAPI)
        {
            if (OIAPI == null) return;

            this.OIAPI = OIAPI;
            // Each event is paired with the handler that answers it, so a request for one setting
            // reads only that setting's columns.
            this.OIAPI.OnGetCallControlDisplaySetting += new GetCallControlDisplaySettingEventHandler(OIAPI_OnGetCallControlDisplaySetting);
            this.OIAPI.OnGetLanguageType += new GetLanguageTypeEventHandler(OIAPI_OnGetLanguageType);
            this.OIAPI.OnGetPresencePanelWidth += new GetPresencePanelWidthEventHandler(OIAPI_OnGetPresencePanelWidth);
            this.OIAPI.OnGetUmaSetting += new GetUmaSettingEventHandler(OIAPI_OnGetUMASetting);
            this.OIAPI.OnGetWebMCUrl += new GetWebMCUrlEventHandler(OIAPI_OnGetWebMCURL);
        }

        /// <summary>
        /// DisplayType is evaluated twice, once for the reply and once for the log, so
        /// GetSettingData runs twice for each request.
        /// </summary>
        private void OIAPI_OnGetCallControlDisplaySetting()
        {
            try
            {
                OIAPI.NotifyGetCallControlDisplaySettingResponse(this.DisplayType);
                LoggerIF.CDebugLog.writeInfo(string.Format("[OIAPI] NotifyGetCallControlDisplaySettingResponse - DisplayType::{0}", DisplayType.ToString()));
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[OIAPI] OnGetCallControlDisplaySetting - {0}", ex.Message));
            }
        }

        /// <summary>
        /// As in the other handlers, the property is read twice, so the logged value comes from a
        /// second read of the data buffer.
        /// </summary>
        private void OIAPI_OnGetLanguageType()
        {
            try
            {
                OIAPI.NotifyGetLanguageTypeResponse(this.LanguageType);
                LoggerIF.CDebugLog.writeInfo(string.Format("[OIAPI] NotifyGetLanguageTypeResponse - LanguageType::{0}", LanguageType));
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[OIAPI] OnGetLanguageType - {0}", ex.Message));
            }
        }

        /// <summary>
        /// The width is sent as read, with no range check on the value.
        /// </summary>
        private void OIAPI_OnGetPresencePanelWidth()
        {
            try
            {
                OIAPI.NotifyGetPresencePanelWidthResponse(this.PresencePanelWidth);
                LoggerIF.CDebugLog.writeInfo(string.Format("[OIAPI] NotifyGetPresencePanelWidthResponse - PresencePanelWidth::{0}", PresencePanelWidth.ToString()));
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[OIAPI] OnGetPresencePanelWidth - {0}", ex.Message));
            }
        }

        /// <summary>
        /// UMASetting is evaluated four times here, once for the reply and three times for the log.
        /// Each fallback read builds a new default object.
        /// </summary>
        private void OIAPI_OnGetUMASetting()
        {
            try
            {
                OIAPI.NotifyGetUmaSettingResponse(this.UMASetting);
                // The log line records address, mailbox and timer only; the password and the IsUma
                // flag are left out.
                LoggerIF.CDebugLog.writeInfo(string.Format("[OIAPI] NotifyGetUmaSettingResponse - IPAddress::{0}, Mailbox::{1}, Timer::{2}", this.UMASetting.IPAddress, UMASetting.Mailbox, UMASetting.Timer));
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[OIAPI] OnGetUMASetting - {0}", ex.Message));
            }
        }

        /// <summary>
        /// An empty string is sent when no URL value is available.
        /// </summary>
        private void OIAPI_OnGetWebMCURL()
        {
            try
            {
                OIAPI.NotifyGetWebMCUrlResponse(this.WebMCUrl);
                LoggerIF.CDebugLog.writeInfo(string.Format("[OIAPI] NotifyGetWebMCRUL - WebMCUrl ::{0}", this.WebMCUrl));
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[OIAPI] OnGetWebMCURL - {0}", ex.Message));
            }
        }

        #endregion //#region Constructors

        #region private method

        /// <summary>
        /// 設定をCADB.[OP_INFO]から取得し、必要に応じてPrivatメンバ変数に設定します
        /// </summary>
        /// <param name="settingData">取得する設定情報</param>
        private bool GetSettingData(SettingData settingData)
        {
            // result stays false unless a case assigns its field, and false tells the calling
            // property to use its default rather than the field.
            bool result = false;

            try
            {
                // A null or empty option table returns false before any field is touched, so the
                // fields keep whatever they held from earlier reads.
                if (CA.Main.CDataBuffer.dtblOption == null || CA.Main.CDataBuffer.dtblOption.Rows.Count <= 0)
                {
                    return false;
                }
                else
                {
                    // Only the first row is consulted; any further rows are ignored.
                    DataRow dr = CA.Main.CDataBuffer.dtblOption.Rows[0];

                    switch (settingData)
                    {
                        case SettingData.IncomingCallPopup:
                            // The unboxing cast requires the stored value's type to match the
                            // enum's underlying type; otherwise the exception is caught below and
                            // false is returned.
                            if (!System.DBNull.Value.Equals(dr["Outlook_PopUp"]))
                            {
                                displayType = (CallControlDisplayType)dr["Outlook_PopUp"];
                                result = true;
                            }
                            break;

                        case SettingData.LanguageType:
                            // Both columns must be non-null even though PRE_LANG is used only when
                            // SELECTED_LANG equals PREDEFINE; any other selection leaves result
                            // false.
                            if (!System.DBNull.Value.Equals(dr["SELECTED_LANG"]) && !System.DBNull.Value.Equals(dr["PRE_LANG"]))
                            {
                                if (((int)dr["SELECTED_LANG"]).Equals((int)CA.SELECT_LANGUAGE.PREDEFINE))
                                {
                                    // Each code maps to a culture name through a CALanguage
                                    // identifier, for example "FR" gives the name of the culture
                                    // for CALanguage.French. The string match is case-sensitive,
                                    // so "fr" reaches default. "UK" maps to Ukrainian while
                                    // "EN_UK" maps to CALanguage.UK.
                                    switch ((string)dr["PRE_LANG"])
                                    {
                                        case "EN_US":
                                            languageType = CultureInfo.GetCultureInfo((int)CALanguage.USEnglish).Name;
                                            result = true;
                                            break;
                                        case "EN_UK":
                                            languageType = CultureInfo.GetCultureInfo((int)CALanguage.UK).Name;
                                            result = true;
                                            break;
                                        case "ES":
                                            languageType = CultureInfo.GetCultureInfo((int)CALanguage.Spanish).Name;
                                            result = true;
                                            break;
                                        case "FR":
                                            languageType = CultureInfo.GetCultureInfo((int)CALanguage.French).Name;
                                            result = true;
                                            break;
                                        case "PT":
                                            languageType = CultureInfo.GetCultureInfo((int)CALanguage.Portuguese).Name;
                                            result = true;
                                            break;
                                        case "DE":
                                            languageType = CultureInfo.GetCultureInfo((int)CALanguage.German).Name;
                                            result = true;
                                            break;
                                        case "IT":
                                            languageType = CultureInfo.GetCultureInfo((int)CALanguage.Italian).Name;
                                            result = true;
                                            break;
                                        case "UK":
                                            languageType = CultureInfo.GetCultureInfo((int)CALanguage.Ukrainian).Name;
                                            result = true;
                                            break;
                                        case "RU":
                                            languageType = CultureInfo.GetCultureInfo((int)CALanguage.Russian).Name;
                                            result = true;
                                            break;
                                        case "ZH-CHS":
                                            languageType = CultureInfo.GetCultureInfo((int)CALanguage.ChineseSimplified).Name;
                                            result = true;
                                            break;
                                        case "DUT":
                                            languageType = CultureInfo.GetCultureInfo((int)CALanguage.Dutch).Name;
                                            result = true;
                                            break;
                                        case "POL":
                                            languageType = CultureInfo.GetCultureInfo((int)CALanguage.Polish).Name;
                                            result = true;
                                            break;
                                        case "CRO":
                                            languageType = CultureInfo.GetCultureInfo((int)CALanguage.Croatian).Name;
                                            result = true;
                                            break;
                                        case "HUN":
                                            languageType = CultureInfo.GetCultureInfo((int)CALanguage.Hungarian).Name;
                                            result = true;
                                            break;
                                        case "CZE":
                                            languageType = CultureInfo.GetCultureInfo((int)CALanguage.Czech).Name;
                                            result = true;
                                            break;
                                        // An unrecognized code leaves languageType unchanged and
                                        // returns false, so the property falls back to the UK
                                        // culture name.
                                        default:
                                            result = false;
                                            break;
                                    }
                                }
                            }
                            break;

                        case SettingData.PresencePanelWidth:
                            if (!System.DBNull.Value.Equals(dr["Outlook_PresenceWidth"]))
                            {
                                presencePanelWidth = (int)dr["Outlook_PresenceWidth"];
                                result = true;
                            }
                            break;

                        case SettingData.UMASetting:
                            // All five UM columns must be non-null; if any is DBNull nothing is
                            // read and umaSetting keeps its previous object.
                            if (!System.DBNull.Value.Equals(dr["IsUMSelected"]) && !System.DBNull.Value.Equals(dr["UM_IPAddress"]) &&
                                !System.DBNull.Value.Equals(dr["UM_Mailbox"]) && !System.DBNull.Value.Equals(dr["UM_Pwd"]) && !System.DBNull.Value.Equals(dr["UM_TimerIndex"]))
                            {
                                // A new object is built on each successful read, so an object
                                // handed out earlier does not change afterwards. If a later cast
                                // in this block throws, umaSetting has already been replaced but
                                // false is returned, so the property uses its default.
                                umaSetting = new UmaSetting
                                {
                                    IsUma = (bool)dr["IsUMSelected"],
                                    IPAddress = (string)dr["UM_IPAddress"],
                                    Mailbox = (string)dr["UM_Mailbox"],
                                    Password = (string)dr["UM_Pwd"]
                                };

                                // The stored value is an index, not seconds, and the switch
                                // converts it: ONE_MINUTES becomes 60, TEN_MINUTES 600, NEVER 0.
                                // An index outside the listed cases is passed through unchanged as
                                // the Timer value.
                                Int32 timerIndex = (int)dr["UM_TimerIndex"];
                                switch (timerIndex)
                                {
                                    case (int)UM_TIMERINDEX.THIRDTY_SECONDS: timerIndex = 30; break;
                                    case (int)UM_TIMERINDEX.ONE_MINUTES: timerIndex = 60; break;
                                    case (int)UM_TIMERINDEX.THREE_MINUTES: timerIndex = 180; break;
                                    case (int)UM_TIMERINDEX.FIVE_MINUTES: timerIndex = 300; break;
                                    case (int)UM_TIMERINDEX.TEN_MINUTES: timerIndex = 600; break;
                                    case (int)UM_TIMERINDEX.THIRTY_MINUTES: timerIndex = 1800; break;
                                    case (int)UM_TIMERINDEX.NEVER: timerIndex = 0; break;
                                }

                                // Timer is set after the initializer because the index conversion
                                // must run first.
                                umaSetting.Timer = timerIndex;
                                result = true;
                            }
                            break;

                        case SettingData.WebMCUrl:
                            if (!System.DBNull.Value.Equals(dr["UM_WebmcURL"]))
                            {
                                // The URL is taken as stored, with no format check.
                                webMCUrl = (string)dr["UM_WebmcURL"];
                                result = true;
                            }
                            break;
                    }

                    dr = null;
                }
            }
            catch (Exception ex)
            {
                // Any failed read or cast ends here and is logged; because every case sets result
                // only after its last read, an exception always leads to a false return.
                LoggerIF.CErrorLog.writeError(string.Format("[SettingController - GetSettingData] {0}", ex.Message));
            }

            return result;
        }

        #endregion //#region  private method

        #region enum

        /// <summary>
        /// SettingController で取得する設定情報のリストを提供します
        /// </summary>
        private enum SettingData
        {
            /// <summary>
            /// [OP_INFO].[Outlook_PopUp]
            /// </summary>
            IncomingCallPopup,
            /// <summary>
            /// [OP_INFO].[SELECTED_LANG],[OP_INFO].[PRE_LANG],
            /// </summary>
            LanguageType,
            /// <summary>
            /// [OP_INFO].[Outlook_PresenceWidth]
            /// </summary>
            PresencePanelWidth,
            /// <summary>
            /// [OP_INFO].[UM_TimerIndex],[OP_INFO].[UM_Pwd],[OP_INFO].[UM_Mailbox],[OP_INFO].[UM_IPAddress],[OP_INFO].[IsUMSelected]
            /// </summary>
            UMASetting,
            /// <summary>
            /// [OP_INFO].[UM_WebmcURL]
            /// </summary>
            WebMCUrl,
        }

        #endregion //#region enum
    }
}
