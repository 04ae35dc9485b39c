// Stand-in for the phone system and its CA server: login, logout, password change, login states, the monitoring requests and the calls missed while logged out.
using System;
using System.Collections.Generic;
using System.Linq;
using ClientEngine.DataStructure;
using CSTA_API;

namespace PbxServer
{
    partial class CPbxServer
    {
        private void AddLoginHandlers()
        {
            // A client logs in with its extension and that extension's password.
            On("CALogin", (s, r) =>
            {
                CExtension ext = m_Data.FindExtension(r.Arg<string>("ext"));
                CDataStrucPBXControl.CALogin reply = Ok<CDataStrucPBXControl.CALogin>();
                if (ext == null || ext.Password != r.Arg<string>("password"))
                {
                    SetResult(reply, false);
                    reply.enumLoginResult = CDataStrucMain.CALoginError.InvalidLoginPassword;
                    Reply(s, r, reply);
                    return;
                }
                // Without a CA server, a login through its interface (with a version) is aborted.
                if (!m_Data.CAServer && !string.IsNullOrEmpty(r.Arg<string>("version")))
                {
                    SendEvent(s, "CALogout", new CDataStrucPBXControl.CALogoutEvent());
                    return;
                }
                reply.enumLoginResult = CDataStrucMain.CALoginError.SUCCESS_PASSWORD_CORRECT;
                s.Extension = ext.Number;
                Reply(s, r, reply);
                SendLoginState(ext.Number, true);
            });

            // Another CA server of the network logs in with this server's network password.
            On("CAServerLogin", (s, r) =>
            {
                CDataStrucPBXControl.CALogin reply = Ok<CDataStrucPBXControl.CALogin>();
                if (r.Arg<string>("password") != m_Data.ServerPassword)
                {
                    SetResult(reply, false);
                    reply.enumLoginResult = CDataStrucMain.CALoginError.InvalidLoginPassword;
                }
                else
                {
                    reply.enumLoginResult = CDataStrucMain.CALoginError.LoginSuccess;
                    s.IsServerLogin = true;
                }
                Reply(s, r, reply);
            });

            // The old password must be the extension's password; the new one is saved.
            On("ChangeLoginPassword", (s, r) =>
            {
                CExtension ext = m_Data.FindExtension(r.Arg<string>("ext"));
                if (ext == null || ext.Password != (r.Arg<string>("password") ?? string.Empty))
                {
                    ReplyResult(s, r, false);
                    return;
                }
                ext.Password = r.Arg<string>("newPassword") ?? string.Empty;
                m_Data.Save();
                ReplyResult(s, r, true);
            });

            On("CALogout", (s, r) =>
            {
                ReplyResult(s, r, true);
                if (s.Extension != null)
                    LoggedOut(s);
                s.Extension = null;
                s.IsServerLogin = false;
            });

            On("GetCALoginState", (s, r) =>
            {
                string asked = r.Arg<string>("ext");
                CDataStrucPBXControl.GetCALoginState reply = Ok<CDataStrucPBXControl.GetCALoginState>();
                List<CDataStrucPBXControl.CALoginState> states = new List<CDataStrucPBXControl.CALoginState>();
                foreach (CExtension ext in m_Data.Extensions.Where(e => string.IsNullOrEmpty(asked) || e.Number == asked))
                {
                    CDataStrucPBXControl.CALoginState state = new CDataStrucPBXControl.CALoginState();
                    state.solbetorExtNumber = ext.Number;
                    state.kmeExtNumber = ext.Number;
                    state.solbetorCaType = LoginStatus(IsLoggedIn(ext.Number));
                    state.kmeCaType = state.solbetorCaType;
                    states.Add(state);
                }
                reply.listCALoginState = states;
                Reply(s, r, reply);
            });

            // The devices whose line status this client wants; it gets their present status at once.
            On("RegisterDeviceExtension", (s, r) =>
            {
                List<string> devices = r.Arg<List<string>>("devices") ?? new List<string>();
                foreach (string device in devices)
                    s.Devices.Add(device);
                foreach (string device in devices.Where(d => m_Data.FindExtension(d) != null))
                    SendLineStatus(s, device);
            });

            On("LoginComplete", (s, r) => { });

            // The calls that rang unanswered at the extension while no client of it was logged in.
            On("GetCAServerMissedCall", (s, r) =>
            {
                CDataStrucServerInfor.GetCAServerMissedCall reply = Ok<CDataStrucServerInfor.GetCAServerMissedCall>();
                reply.listMissedCall = MissedCalls(r.Arg<string>("ext"));
                Reply(s, r, reply);
            });
        }

        private List<CDataStrucServerInfor.ServerMissedCall> MissedCalls(string extension)
        {
            object stored;
            m_Data.Lists.TryGetValue("MissedCall:" + extension, out stored);
            return stored as List<CDataStrucServerInfor.ServerMissedCall> ?? new List<CDataStrucServerInfor.ServerMissedCall>();
        }

        /// <summary>
        /// A call leaves party: when it rang there unanswered and no client of that extension is
        /// logged in, it is kept as the extension's missed call (condition no answer, a received
        /// voice call) until the client takes the list at its next login.
        /// </summary>
        private void KeepMissedCall(CCall call, CParty party)
        {
            CExtension ext = m_Data.FindExtension(party.Device);
            if (party.Outside || party.State != PartyState.Alerting || ext == null || IsLoggedIn(ext.Number))
                return;
            CDataStrucServerInfor.ServerMissedCall missed = new CDataStrucServerInfor.ServerMissedCall();
            CExtension caller = m_Data.FindExtension(call.Calling);
            DateTime end = DateTime.Now;
            missed.kind = 1;
            missed.callCondition = 2;
            missed.callerNumber = call.Calling;
            missed.blcallerNumber = true;
            missed.callerName = caller == null ? string.Empty : caller.Name;
            missed.blcallerName = caller != null;
            missed.callFor = ext.Number;
            missed.blcallFor = true;
            missed.connectionStart = TimeInfo(call.Started);
            missed.connectionEnd = TimeInfo(end);
            missed.ringingTime = (int)(end - call.Started).TotalSeconds;
            missed.blringingTime = true;
            missed.memo = new CDataStrucServerInfor.MissedCallMemo();
            missed.memo.additionalData = new CDataStrucServerInfor.MissedCallAdditionalData();
            missed.memo.additionalData.CallType = caller == null ? CDataStrucServerInfor.ContactType.Outside : CDataStrucServerInfor.ContactType.Extension;
            missed.blmemo = true;
            List<CDataStrucServerInfor.ServerMissedCall> list = MissedCalls(ext.Number);
            list.Add(missed);
            m_Data.Lists["MissedCall:" + ext.Number] = list;
            m_Data.Save();
        }

        private static CDataStrucMain.CATimeInfo TimeInfo(DateTime time)
        {
            CDataStrucMain.CATimeInfo info = new CDataStrucMain.CATimeInfo();
            info.year = time.Year;
            info.month = time.Month;
            info.day = time.Day;
            info.hour = time.Hour;
            info.minute = time.Minute;
            info.second = time.Second;
            return info;
        }

        private bool IsLoggedIn(string extension)
        {
            return m_Sessions.Any(x => x.Extension == extension);
        }

        private static CDataStrucMain.ExtensionStatus LoginStatus(bool loggedIn)
        {
            return loggedIn ? CDataStrucMain.ExtensionStatus.LOGIN : CDataStrucMain.ExtensionStatus.LOGOUT;
        }

        /// <summary>
        /// Tells every other logged-in client that extension logged in or out of CA.
        /// </summary>
        private void SendLoginState(string extension, bool loggedIn)
        {
            foreach (CSession other in m_Sessions.Where(x => x.LoggedIn && x.Extension != extension))
            {
                CDataStrucPBXEvent.CALoginStateEvent e = new CDataStrucPBXEvent.CALoginStateEvent();
                e.extensionNo = extension;
                e.caType = LoginStatus(loggedIn);
                SendEvent(other, "CALoginState", e);
            }
        }

        private void LoggedOut(CSession session)
        {
            string extension = session.Extension;
            session.Extension = null;
            if (!IsLoggedIn(extension))
                SendLoginState(extension, false);
        }
    }
}
