// Stand-in for the CA server: user profiles, common contacts, stored lists, the other servers of the network, the network departments, the licence (always refused) and the conference group monitor.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using ClientEngine.DataStructure;
using CSTA_API;
using S = ClientEngine.DataStructure.CDataStrucServerInfor;

namespace PbxServer
{
    partial class CPbxServer
    {
        private readonly Dictionary<string, KeyValuePair<string, int>> m_ChatAddresses = new Dictionary<string, KeyValuePair<string, int>>();

        private void AddServerHandlers()
        {
            On("GetGenericServerVersion", (s, r) =>
            {
                S.GetCAServerVersion reply = Ok<S.GetCAServerVersion>();
                reply.CAServerVersion = "4.000";
                Reply(s, r, reply);
            });

            On("GetGenericNetworkServerID", (s, r) =>
            {
                S.GetCAServerIDResult reply = Ok<S.GetCAServerIDResult>();
                reply.uniqueCAServerID = m_Data.ServerId;
                Reply(s, r, reply);
            });

            // The licence is always refused.
            On("GetCAServerLicenseInfo", (s, r) =>
            {
                S.GetCAServerLicenseInfo reply = Ok<S.GetCAServerLicenseInfo>();
                reply.enhancedFeatureAvailable = false;
                Reply(s, r, reply);
            });

            // The network's CA servers, this one first under the association the client asked
            // on: the client names its own tab after that entry.
            On("GetCAServerOtherCAServersInfo", (s, r) =>
            {
                S.GetCAServerOtherCAServersInfo reply = Ok<S.GetCAServerOtherCAServersInfo>();
                COtherServer self = new COtherServer();
                self.AscId = r.AscId;
                self.IPAddress = "127.0.0.1";
                self.PortNo = ((System.Net.IPEndPoint)m_Listener.LocalEndpoint).Port;
                self.Name = m_Data.ServerName;
                self.Password = m_Data.ServerPassword;
                foreach (COtherServer o in new[] { self }.Concat(m_Data.OtherServers))
                {
                    S.OtherCAServersInfo one = new S.OtherCAServersInfo();
                    one.AscId = o.AscId;
                    one.CAServerIPAddress = o.IPAddress;
                    one.CAServerPortNo = o.PortNo;
                    one.CAServerName = o.Name;
                    one.CAServerLoginPassword = o.Password;
                    one.bIsShow = true;
                    reply.listOtherCAServers.Add(one);
                }
                Reply(s, r, reply);
            });

            On("GetCAServerVMInfo", (s, r) =>
            {
                S.GetCAServerVMInfo reply = Ok<S.GetCAServerVMInfo>();
                foreach (CNamedNumber g in m_Data.VMGroups)
                {
                    S.ServerVMInfo one = new S.ServerVMInfo();
                    one.vmNumber = g.Number;
                    one.vmName = g.Name;
                    reply.listServerVMInfo.Add(one);
                }
                Reply(s, r, reply);
            });

            On("GetCAServerUserProfile", (s, r) =>
            {
                CExtension ext = m_Data.FindExtension(r.Arg<string>("ext"));
                Reply(s, r, ext == null ? Failed<S.GetCAServerUserProfile>() : Profile(ext));
            });

            On("SetCAServerUserProfile", (s, r) =>
            {
                m_Data.Lists["UserProfile:" + r.Arg<string>("ext")] = r.Args["profile"];
                m_Data.Save();
                ReplyResult(s, r, true);
                TellDataChanged(s, r.Arg<string>("ext"), S.CAServerDataChanged_UserDataType.ExtensionData);
            });

            On("GetCAServerComContactList", (s, r) =>
            {
                S.GetCAServerComContactList reply = Ok<S.GetCAServerComContactList>();
                reply.dtTable = ContactTable();
                Reply(s, r, reply);
            });

            // The departments are the extension groups; each contact is in its extension's group.
            On("GetCAServerNetworkDepartment", (s, r) =>
            {
                S.GetCAServerNetworkDepartment reply = Ok<S.GetCAServerNetworkDepartment>();
                foreach (CNamedNumber g in m_Data.ExtensionGroups)
                {
                    S.ServerDepartment one = new S.ServerDepartment();
                    one.departmentName = g.Name;
                    one.iLocation = g.No;
                    reply.serverDepartmentList.Add(one);
                }
                Reply(s, r, reply);
            });

            On("GetCAServerDialModification", (s, r) =>
            {
                S.GetCAServerDialModification reply = Ok<S.GetCAServerDialModification>();
                reply.dialMod = Stored<S.ServerDialMod>("DialModification") ?? new S.ServerDialMod();
                Reply(s, r, reply);
            });

            // A user without a function list of his own has the server's six default presets (locations 1-6).
            On("GetCAServerFunctionList", (s, r) =>
            {
                string key = "FunctionList:" + r.Arg<string>("ext");
                if (Stored<object>(key) == null)
                {
                    m_Data.Lists[key] = new[] { "Available", "Urgent Only", "Will Return Soon", "In a meeting", "Not At My Desk", "Gone Home" }
                        .Select((name, i) => new S.CAFunction { functionName = name, locationNo = i + 1, absentMessage = string.Empty, featureNumber = string.Empty, forwardDnExt = string.Empty, forwardDnInt = string.Empty,
                            blPOfficeAvailable = true, blPHomeAvailable = true, blPMobileAvailable = true, blPSecretaryAvailable = true, blChatAvailable = true }).ToList();
                }
                ReplyStored(s, r, key);
            });
            On("SetCAServerFunctionList", (s, r) =>
            {
                Store(s, r, "FunctionList:" + r.Arg<string>("ext"), r.Args["functions"]);
                TellAvailability(r.Arg<string>("ext"));
                TellDataChanged(s, r.Arg<string>("ext"), S.CAServerDataChanged_UserDataType.ExtensionFunction);
            });
            // Keywords are saved as the client sends them and answered in the form it reads.
            On("SetExchangeScheduleKeywordList", (s, r) => Store(s, r, "ScheduleKeyword:" + r.Arg<string>("ext"), r.Args["keywords"]));
            On("GetExchangeScheduleKeywordList", (s, r) =>
            {
                S.GetExchangeScheduleKeywordList reply = Ok<S.GetExchangeScheduleKeywordList>();
                foreach (S.SetExchangeScheduleKeyword set in Stored<List<S.SetExchangeScheduleKeyword>>("ScheduleKeyword:" + r.Arg<string>("ext")) ?? new List<S.SetExchangeScheduleKeyword>())
                {
                    S.GetExchangeScheduleKeyword one = new S.GetExchangeScheduleKeyword();
                    one.bllocationNo = set.bllocationNo;
                    one.blscheduleKeyword = set.blscheduleKeyword;
                    one.locationNo = set.locationNo;
                    one.priority = set.priority;
                    one.scheduleKeyword = set.scheduleKeyword == null ? string.Empty : set.scheduleKeyword.Keyword;
                    reply.getExchangeScheduleKeywordList.Add(one);
                }
                Reply(s, r, reply);
            });

            // The function that an extension has switched on, by its location.
            On("SetCAServerFunctionName", (s, r) =>
            {
                S.ServerFunctionName active = new S.ServerFunctionName();
                active.Location = r.Arg<int>("locationNo");
                Store(s, r, "FunctionName:" + r.Arg<string>("ext"), new List<S.ServerFunctionName> { active });
                TellAvailability(r.Arg<string>("ext"));
            });
            On("GetCAServerFunctionName", (s, r) => ReplyStored(s, r, "FunctionName:" + r.Arg<string>("ext")));

            // The chat address of each logged-in client, kept while the server runs.
            On("SetCAIPAddress", (s, r) =>
            {
                m_ChatAddresses[r.Arg<string>("ext")] = new KeyValuePair<string, int>(r.Arg<string>("ip"), r.Arg<int>("port"));
                ReplyResult(s, r, true);
            });

            On("GetCAIPAddress", (s, r) =>
            {
                KeyValuePair<string, int> address;
                CDataStrucPBXControl.GetCAIPAddress reply = Ok<CDataStrucPBXControl.GetCAIPAddress>();
                reply.targetCallNo = r.Arg<string>("ext");
                if (m_ChatAddresses.TryGetValue(reply.targetCallNo, out address))
                {
                    reply.ipAddress = address.Key;
                    reply.port = address.Value;
                }
                else
                    SetResult(reply, false);
                Reply(s, r, reply);
            });

            On("StartConfGroupMonitor", (s, r) => ReplyConfGroup(s, r, true));
            On("StopConfGroupMonitor", (s, r) => ReplyConfGroup(s, r, true));
            // The client has taken its missed calls into its history.
            On("DeleteMissedCall", (s, r) =>
            {
                if (s.Extension != null && m_Data.Lists.Remove("MissedCall:" + s.Extension))
                    m_Data.Save();
            });
            On("GetCAServerLdapInfo", (s, r) => Reply(s, r, Ok<S.LdapInfoListResult>()));
        }

        private void ReplyConfGroup(CSession session, CstaMessage request, bool success)
        {
            PBXEventArgs reply = new PBXEventArgs();
            SetResult(reply, success);
            Reply(session, request, reply);
        }

        private T Stored<T>(string key) where T : class
        {
            object value;
            return m_Data.Lists.TryGetValue(key, out value) ? value as T : null;
        }

        private void Store(CSession session, CstaMessage request, string key, object value)
        {
            m_Data.Lists[key] = value;
            m_Data.Save();
            ReplyResult(session, request, true);
        }

        /// <summary>
        /// Answers a Get request with what its Set request stored: the stored value goes into the
        /// reply's field of the same type.
        /// </summary>
        private void ReplyStored(CSession session, CstaMessage request, string key)
        {
            Type type = ReplyType(request.Name);
            object reply = Activator.CreateInstance(type);
            FillLists(reply);
            SetResult(reply, true);
            object value = Stored<object>(key);
            if (value != null)
            {
                foreach (FieldInfo field in type.GetFields())
                {
                    if (field.DeclaringType == type && field.FieldType.IsInstanceOfType(value))
                    {
                        field.SetValue(reply, value);
                        break;
                    }
                }
            }
            Reply(session, request, reply);
        }

        /// <summary>
        /// The stored profile of an extension, or one made from its number and name.
        /// </summary>
        private S.GetCAServerUserProfile Profile(CExtension ext)
        {
            S.GetCAServerUserProfile profile = Stored<S.GetCAServerUserProfile>("UserProfile:" + ext.Number);
            if (profile == null)
            {
                profile = new S.GetCAServerUserProfile();
                profile.phoneOffice = ext.Number;
                profile.contactName = ext.Name;
                profile.firstName = ext.Name;
                profile.nwkDepartmentNo = ext.Group;
                foreach (FieldInfo field in typeof(S.GetCAServerUserProfile).GetFields().Where(f => f.Name.StartsWith("bl") && f.FieldType == typeof(bool)))
                    field.SetValue(profile, true);
                foreach (FieldInfo field in typeof(S.GetCAServerUserProfile).GetFields().Where(f => f.FieldType == typeof(string) && f.GetValue(profile) == null))
                    field.SetValue(profile, string.Empty);
                // No mailbox chosen yet (vmNo counts from 1).
                profile.blvmNo = false;
                // Nor an image or a ring file.
                profile.blimageFileName = false;
                profile.blringFileName = false;
            }
            FillLists(profile);
            SetResult(profile, true);
            return profile;
        }

        /// <summary>
        /// The availability flags of a function (office, home, mobile and secretary numbers, chat).
        /// </summary>
        private static readonly FieldInfo[] AvailabilityFields = typeof(S.CAFunction).GetFields().Where(f => f.Name.EndsWith("Available")).ToArray();

        /// <summary>
        /// The function of its list that an extension has switched on, or null.
        /// </summary>
        private S.CAFunction ActiveFunction(string ext)
        {
            List<S.ServerFunctionName> active = Stored<List<S.ServerFunctionName>>("FunctionName:" + ext);
            List<S.CAFunction> functions = Stored<List<S.CAFunction>>("FunctionList:" + ext);
            return active == null || functions == null ? null : functions.FirstOrDefault(f => f.locationNo == active[0].Location);
        }

        /// <summary>
        /// Tells every client the availability of an extension's numbers and chat that its
        /// function gives, after its function or its function list changed.
        /// </summary>
        private void TellAvailability(string ext)
        {
            S.CAServerContactAvailabilityEvent e = new S.CAServerContactAvailabilityEvent();
            e.diallingNumber = ext;
            S.CAFunction function = ActiveFunction(ext);
            foreach (FieldInfo field in AvailabilityFields)
                typeof(S.CAServerContactAvailabilityEvent).GetField(field.Name).SetValue(e, function == null || (bool)field.GetValue(function));
            foreach (CSession other in m_Sessions.Where(x => x.Extension != null))
                SendEvent(other, "CAServerContactAvailability", e);
        }

        /// <summary>
        /// The common contact list: one row per extension, one column per profile field and one
        /// per availability flag of the function it has switched on (all available without one).
        /// </summary>
        private DataTable ContactTable()
        {
            DataTable table = new DataTable("ComContact");
            FieldInfo[] fields = typeof(S.GetCAServerUserProfile).GetFields().Where(f => f.DeclaringType == typeof(S.GetCAServerUserProfile)).ToArray();
            foreach (FieldInfo field in fields)
                table.Columns.Add(field.Name, field.FieldType == typeof(bool) || field.FieldType == typeof(int) ? field.FieldType : typeof(string));
            foreach (FieldInfo field in AvailabilityFields)
                table.Columns.Add(field.Name, typeof(bool));
            foreach (CExtension ext in m_Data.Extensions)
            {
                S.GetCAServerUserProfile profile = Profile(ext);
                DataRow row = table.NewRow();
                foreach (FieldInfo field in fields)
                {
                    object value = field.GetValue(profile);
                    row[field.Name] = value == null ? DBNull.Value : table.Columns[field.Name].DataType == typeof(string) ? (object)value.ToString() : value;
                }
                S.CAFunction function = ActiveFunction(ext.Number);
                foreach (FieldInfo field in AvailabilityFields)
                    row[field.Name] = function == null || (bool)field.GetValue(function);
                table.Rows.Add(row);
            }
            return table;
        }
    }
}
