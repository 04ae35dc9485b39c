/*
 * Connects the integration API's connection and login callbacks to the rest of the client. The
 * constructor subscribes to the API's connected, disconnected and login events. Connection changes
 * are raised again as this class's own Connected and Disconnected events. A login request is
 * answered directly with the user's extension, license and login mode, read from the shared data
 * buffer.
 */
using System;
using Lorvolin.CA.OutlookIntegrationServiceHost;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using CA.Main;
using LoggerIF;

namespace CA.Outlook
{
    public class LoginController : ILoginController
    {
        #region properties

        /// <summary>
        /// Set only by the constructor; it stays null when the constructor gets null, and then none
        /// of the handlers below are subscribed.
        /// </summary>
        private OIAPI OIAPI;

        #endregion

        #region events

        private EventHandler connected;
        public event EventHandler Connected
        {
            // Adding and removing handlers are serialized on this instance, so concurrent
            // subscriptions do not lose updates to the delegate field.
            add
            {
                lock (this)
                {
                    connected += value;
                }
            }

            remove
            {
                lock (this)
                {
                    connected -= value;
                }
            }
        }
        private EventHandler disconnected;
        public event EventHandler Disconnected
        {
            add
            {
                lock (this)
                {
                    disconnected += value;
                }
            }

            remove
            {
                lock (this)
                {
                    disconnected -= value;
                }
            }
        }

        #endregion

        #region constructor

        public LoginController(OIAPI OIAPI)
        {
            if (OIAPI != null)
            {
                this.OIAPI = OIAPI;
                this.OIAPI.OnConnected += new ConnectedEventHandler(OIAPI_OnConnected);
                this.OIAPI.OnDisconnected += new DisconnectedEventHandler(OIAPI_OnDisconnected);
                this.OIAPI.OnLogin += new LoginEventHandler(OIAPI_OnLogin);
            }
        }

        #endregion

        #region event handler

        private void OIAPI_OnConnected()
        {
            // Subscribers get a null sender and null arguments, and the log line is written only
            // when at least one subscriber exists.
            if (connected != null)
            {
                connected(null, null);

                CDebugLog.writeInfo("[OIAPI] OnConnected");
            }
        }

        private void OIAPI_OnDisconnected()
        {
            if (disconnected != null)
            {
                disconnected(null, null);

                CDebugLog.writeInfo("[OIAPI] OnDisconnected");
            }
        }

        private void OIAPI_OnLogin()
        {
            UserData user = new UserData();

            try
            {
                user.ExtensionNumber = CDataBuffer.strExt;
                user.License = CDataBuffer.CurrentCAMode;
                // The login mode is SERVER when the buffer's server-mode flag is set, otherwise
                // STANDALONE.
                user.LoginMode = CDataBuffer.boIsServerMode ? LoginMode.SERVER : LoginMode.STANDALONE;

                OIAPI.NotifyLoginResponse(user);

                CDebugLog.writeInfo(String.Format("[OIAPI] OnLogin - ExtensionNumber::{0}, License::{1}, LoginMode::{2}",
                                                   user.ExtensionNumber, (user.License).ToString(), (user.LoginMode).ToString()));
            }
            catch (Exception ex)
            {
                // Any exception is only logged, so this callback never throws back into the API.
                CErrorLog.writeError(String.Format("[OIAPI] OnLogin - {0}", ex.Message));
            }
        }

        #endregion
    }
}
