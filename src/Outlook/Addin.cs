/*
 * Owns one OIAPI instance and the five controllers built on it, exposing them through read-only
 * properties. The internal constructor starts the service and creates the controllers in order;
 * the contact controller is handed the presence controller, so presence is created first. An
 * exception during startup is logged and swallowed, leaving any controller not yet created null.
 * DeregisterController shuts the service down and clears every controller reference, even when
 * shutdown throws.
 */
using System;
using System.Linq;
using Lorvolin.CA.OutlookIntegrationServiceHost;

namespace CA.Outlook
{
    public class Addin
    {
        private OIAPI oiAPI = null;
        private ILoginController loginController = null;
        private ICallController callController = null;
        private IContactController contactController = null;
        private ISettingController settingController = null;
        private IPresenceController presenceController = null;

        public ILoginController LoginController
        {
            get { return loginController; }
        }

        public ICallController CallController
        {
            get { return callController; }
        }

        public IContactController ContactController
        {
            get { return contactController; }
        }

        public ISettingController SettingController
        {
            get { return settingController; }
        }

        public IPresenceController PresenceController
        {
            get { return presenceController; }
        }

        /// <summary>
        /// The ConnectionState passed-in from OIAPI indicates
        /// whether the CADP Client is connected or not
        /// </summary>
        public Lorvolin.CA.OutlookIntegrationDataContracts.ConnectionState ConnectionState
        {
            // Read live from the OIAPI on each access instead of being cached here.
            get
            {
                return oiAPI.ConnectionState;
            }
        }

        /// <summary>
        /// Pairs a contact name with a phone number.
        /// </summary>
        internal struct OutlookInfo
        {
            internal string strName;
            internal string strNumber;
        }

        /// <summary>
        /// The constructor create and run the service or client thread 
        /// </summary>
        internal Addin()
        {
            oiAPI = new OIAPI();
            RegisterController();
        }

        private void RegisterController()
        {
            try
            {
                // Start Service
                oiAPI.StartService();

                // Register API controller
                loginController = new LoginController(oiAPI);
                callController = new CallController(oiAPI);
                settingController = new SettingController(oiAPI);
                presenceController = new PresenceController(oiAPI);
                // Must follow presenceController's creation, since the contact controller takes it
                // as an argument.
                contactController = new ContactController(oiAPI, presenceController);

            }
            catch (System.Exception ex)
            {
                // Only the message is logged; the caller gets no sign of failure except null
                // controller properties.
                LoggerIF.CErrorLog.writeError(string.Format("[Addin - RegisterController] {0}", ex.Message));
            }
        }

        public void DeregisterController()
        {
            try
            {
                oiAPI.ShutdownService();
            }
            catch (System.Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[Addin - DeregisterController] {0}", ex.Message));
            }
            finally
            {
                // Runs whether or not shutdown succeeded. Clearing these references does not
                // detach handlers the controllers attached to OIAPI events, and oiAPI itself is
                // kept.
                if (loginController != null)
                {
                    loginController = null;
                }

                if (callController != null)
                {
                    callController = null;
                }

                if (settingController != null)
                {
                    settingController = null;
                }

                if (presenceController != null)
                {
                    presenceController = null;
                }

                if (contactController != null)
                {
                    contactController = null;
                }
            }
        }
    }
}
