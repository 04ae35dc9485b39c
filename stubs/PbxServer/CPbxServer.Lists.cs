// Stand-in for the phone system: its lists (extensions, groups, trunks, speed dials, features, voice mail, classes of service, locations), the time service and the extension settings.
using System;
using System.Collections.Generic;
using System.Linq;
using ClientEngine.DataStructure;
using CSTA_API;
using L = ClientEngine.DataStructure.CDataStructGetListMember;

namespace PbxServer
{
    partial class CPbxServer
    {
        private int m_SpeedDialRevision = 1;
        private const int SiteLocation = 1;

        private void AddListHandlers()
        {
            On("GetSystemID", (s, r) =>
            {
                CDataStrucPBXControl.GetSystemID reply = Ok<CDataStrucPBXControl.GetSystemID>();
                int.TryParse(m_Data.SystemId, out reply.systemID);
                Reply(s, r, reply);
            });

            On("GetSystemInformation", (s, r) =>
            {
                CDataStrucPBXControl.GetSystemInformation reply = Ok<CDataStrucPBXControl.GetSystemInformation>();
                reply.pbxType = m_Data.PbxType;
                reply.softwareVersion = "1.0";
                // The lowest CTI version that the client takes for a current phone system.
                reply.ctiVersion = "5.003";
                Reply(s, r, reply);
            });

            // The request is taken (None, more to follow), then the mode (0 day, 1 night, 2 lunch,
            // 3 break) comes with Success.
            On("GetTimeService", (s, r) =>
            {
                Reply(s, r, new CDataStrucPBXControl.GetTimeService(), true);
                CDataStrucPBXControl.GetTimeService reply = Ok<CDataStrucPBXControl.GetTimeService>();
                reply.mode = m_Data.TimeServiceMode;
                Reply(s, r, reply);
            });

            // Saves the mode (0 day, 1 night, 2 lunch, 3 break) and tells every client.
            On("SetTimeService", (s, r) =>
            {
                int mode = r.Arg<int>("mode");
                bool ok = mode >= 0 && mode <= 3;
                if (ok)
                {
                    m_Data.TimeServiceMode = mode;
                    m_Data.Save();
                }
                ReplyResult(s, r, ok);
                if (!ok)
                    return;
                CDataStrucPBXEvent.SystemDataChangedEvent e = new CDataStrucPBXEvent.SystemDataChangedEvent();
                e.changedType = CDataStrucMain.SystemDataChangedType.SystemData;
                e.systemData = CDataStrucMain.SystemDataType.ServiceStatusLockButton;
                foreach (CSession other in m_Sessions.Where(x => x.Extension != null))
                    SendEvent(other, "SystemDataChanged", e);
            });

            On("GetFeatureList", (s, r) =>
            {
                L.GetFeatureList reply = Ok<L.GetFeatureList>();
                foreach (CNamedNumber f in m_Data.Features)
                {
                    L.FeatureList one = new L.FeatureList();
                    one.featureNo = f.No;
                    one.featureDigits = f.Number;
                    reply.listFeatureList.Add(one);
                }
                Reply(s, r, reply);
            });

            On("GetExtensionGroupList", (s, r) =>
            {
                L.GetExtensionGroupList reply = Ok<L.GetExtensionGroupList>();
                foreach (CNamedNumber g in m_Data.ExtensionGroups)
                {
                    L.ExtensionGroupList one = new L.ExtensionGroupList();
                    one.extGroupNo = g.No;
                    one.extGroupName = g.Name;
                    reply.listExtensionGroupList.Add(one);
                }
                Reply(s, r, reply);
            });

            // Group -1 asks for the members of every group.
            On("GetExtensionGroupMember", (s, r) =>
            {
                int group = r.Arg<int>("group");
                L.GetExtensionGroupMember reply = Ok<L.GetExtensionGroupMember>();
                List<L.ExtensionGroupMember> members = new List<L.ExtensionGroupMember>();
                foreach (CExtension e in m_Data.Extensions.Where(x => group < 0 || x.Group == group))
                {
                    L.ExtensionGroupMember one = new L.ExtensionGroupMember();
                    one.deviceNo = m_Data.Extensions.IndexOf(e) + 1;
                    one.deviceNumber = e.Number;
                    one.extGroupNo = e.Group;
                    one.memberName = e.Name;
                    members.Add(one);
                }
                reply.listExtensionGroupMemberList = members;
                Reply(s, r, reply);
            });

            On("GetTrunkGroupList", (s, r) =>
            {
                L.GetTrunkGroupList reply = Ok<L.GetTrunkGroupList>();
                foreach (CNamedNumber g in m_Data.TrunkGroups)
                {
                    L.TrunkGroupList one = new L.TrunkGroupList();
                    one.trunkGroupNo = g.No;
                    one.trunkGroupName = g.Name;
                    reply.listTrunkGroupList.Add(one);
                }
                Reply(s, r, reply);
            });

            On("GetTrunkGroupMember", (s, r) =>
            {
                int group = r.Arg<int>("group");
                L.GetTrunkGroupMember reply = Ok<L.GetTrunkGroupMember>();
                List<L.TrunkGroupMember> members = new List<L.TrunkGroupMember>();
                foreach (CNamedNumber t in m_Data.Trunks.Where(x => group < 0 || x.Group == group))
                {
                    L.TrunkGroupMember one = new L.TrunkGroupMember();
                    one.trunkGroupNo = t.Group;
                    int.TryParse(t.Number, out one.deviceNumber);
                    one.coNo = t.No;
                    one.memberName = t.Name;
                    members.Add(one);
                }
                reply.listTrunkGroupMember = members;
                Reply(s, r, reply);
            });

            On("GetVMGroupList", (s, r) =>
            {
                L.GetVMGroupList reply = Ok<L.GetVMGroupList>();
                foreach (CNamedNumber g in m_Data.VMGroups)
                {
                    L.VMGroupList one = new L.VMGroupList();
                    one.dialingNumber = g.Number;
                    one.memberName = g.Name;
                    reply.listVMGroupList.Add(one);
                }
                Reply(s, r, reply);
            });

            On("GetVMGroupMember", (s, r) =>
            {
                string group = r.Arg<string>("group");
                L.GetVMGroupMember reply = Ok<L.GetVMGroupMember>();
                foreach (CNamedNumber m in m_Data.VMGroupMembers.Where(x => x.Name == group))
                {
                    L.VMGroupMember one = new L.VMGroupMember();
                    one.grpDialingNumber = group;
                    one.dialingNumber = m.Number;
                    reply.listVMGroupMember.Add(one);
                }
                Reply(s, r, reply);
            });

            On("GetUMGroupList", (s, r) =>
            {
                L.GetUMGroupList reply = Ok<L.GetUMGroupList>();
                foreach (CNamedNumber g in m_Data.UMGroups)
                {
                    L.UMGroupList one = new L.UMGroupList();
                    one.dialingNumber = g.Number;
                    one.memberName = g.Name;
                    reply.listUMGroupList.Add(one);
                }
                Reply(s, r, reply);
            });

            On("GetUMGroupMember", (s, r) =>
            {
                string group = r.Arg<string>("group");
                L.GetUMGroupMember reply = Ok<L.GetUMGroupMember>();
                foreach (CNamedNumber m in m_Data.UMGroupMembers.Where(x => x.Name == group))
                {
                    L.UMGroupMember one = new L.UMGroupMember();
                    one.grpDialingNumber = group;
                    one.dialingNumber = m.Number;
                    reply.listUMGroupMember.Add(one);
                }
                Reply(s, r, reply);
            });

            On("GetSystemDataInfoCOS", (s, r) =>
            {
                CExtension ext = m_Data.FindExtension(r.Arg<string>("ext"));
                CDataStrucPBXControl.GetSystemDataInfoCOSResult reply = ext == null ? Failed<CDataStrucPBXControl.GetSystemDataInfoCOSResult>() : Ok<CDataStrucPBXControl.GetSystemDataInfoCOSResult>();
                reply.iCOSLevel = ext == null ? 0 : ext.Cos;
                Reply(s, r, reply);
            });

            On("GetCOSSettingList", (s, r) =>
            {
                L.GetCOSSettingListResult reply = Ok<L.GetCOSSettingListResult>();
                foreach (CCos c in m_Data.Coses)
                {
                    L.COSSettingList one = new L.COSSettingList();
                    one.cosNo = c.No;
                    one.managerEnabled = c.Manager;
                    one.CAICDGroupLogOutEnabled = c.ICDGroupLogout;
                    one.broadCastingOperationEnabled = c.Broadcast;
                    one.chatEnabled = c.Chat;
                    reply.cosSettingList.Add(one);
                }
                Reply(s, r, reply);
            });

            // One site: every phone and outside line is at location 1. GetPbxNumber,
            // GetCentralizedVMList and GetAllSxdpMaster find nothing in the data (no network
            // number, no centralized voice mail, no slave phones) and get the empty answer.
            On("GetDeviceLocation", (s, r) =>
            {
                CExtension ext = m_Data.FindExtension(r.Arg<string>("ext"));
                CDataStrucPBXControl.GetDeviceLocation reply = ext == null ? Failed<CDataStrucPBXControl.GetDeviceLocation>() : Ok<CDataStrucPBXControl.GetDeviceLocation>();
                reply.locationID = ext == null ? 0 : SiteLocation;
                Reply(s, r, reply);
            });

            On("GetNetworkInterfaceDeviceList", (s, r) =>
            {
                L.GetNetworkInterfaceDeviceList reply = Ok<L.GetNetworkInterfaceDeviceList>();
                foreach (CNamedNumber t in m_Data.Trunks)
                {
                    L.NetworkInterfaceDevice one = new L.NetworkInterfaceDevice();
                    one.coNo = t.No.ToString();
                    int.TryParse(t.Number, out one.deviceNumber);
                    one.locationID = SiteLocation;
                    one.status = true;
                    reply.listNetworkInterfaceDevice.Add(one);
                }
                Reply(s, r, reply);
            });

            On("GetSVMList", (s, r) =>
            {
                L.GetSVMList reply = Ok<L.GetSVMList>();
                foreach (CNamedNumber g in m_Data.VMGroups)
                {
                    L.SVMList one = new L.SVMList();
                    one.dialingNumber = g.Number;
                    one.memberName = g.Name;
                    reply.listSVMList.Add(one);
                }
                Reply(s, r, reply);
            });

            On("GetParkDevice", (s, r) =>
            {
                L.GetParkDevice reply = Ok<L.GetParkDevice>();
                foreach (CNamedNumber p in m_Data.ParkAreas)
                {
                    L.ParkDevice one = new L.ParkDevice();
                    one.areaNumber = p.No;
                    int.TryParse(p.Number, out one.parkDevID);
                    reply.listParkDevice.Add(one);
                }
                Reply(s, r, reply);
            });

            On("GetSystemSpeedDial", (s, r) =>
            {
                int start = r.Arg<int>("start");
                int count = r.Arg<int>("count");
                L.GetSystemSpeedDial reply = Ok<L.GetSystemSpeedDial>();
                reply.tenantNo = r.Arg<int>("tenantNo");
                reply.listSystemSpeedDial = m_Data.SpeedDials.Where(x => x.No >= start && x.No < start + count).Select(SpeedDial).ToList();
                Reply(s, r, reply);
            });

            On("GetAllTenantSystemSpeedDial", (s, r) =>
            {
                Reply(s, r, m_Data.SpeedDials.Select(SpeedDial).ToList());
            });

            On("GetAllTenantSystemSpeedDialRevision", (s, r) =>
            {
                CDataStrucPBXControl.GetAllTenantSpeedDialRevisionResult reply = Ok<CDataStrucPBXControl.GetAllTenantSpeedDialRevisionResult>();
                reply.revision = new int[] { m_SpeedDialRevision };
                Reply(s, r, reply);
            });

            // Saves the speed dial (an empty number removes it) and tells every client.
            On("SetSystemSpeedDial", (s, r) =>
            {
                int no = r.Arg<int>("speedDialNo");
                m_Data.SpeedDials.RemoveAll(x => x.No == no);
                if (!string.IsNullOrEmpty(r.Arg<string>("dest")))
                {
                    CNamedNumber sd = new CNamedNumber();
                    sd.No = no;
                    sd.Number = r.Arg<string>("dest");
                    sd.Name = r.Arg<string>("name") ?? string.Empty;
                    m_Data.SpeedDials.Add(sd);
                    m_Data.SpeedDials.Sort((a, b) => a.No.CompareTo(b.No));
                }
                m_SpeedDialRevision++;
                m_Data.Save();
                ReplyResult(s, r, true);
                foreach (CSession other in m_Sessions.Where(x => x.Extension != null))
                    SendEvent(other, "SpeedDialChange", null);
            });

            On("GetAbsentMessage", (s, r) =>
            {
                CExtension ext = m_Data.FindExtension(r.Arg<string>("ext"));
                Reply(s, r, ext == null ? Failed<L.GetAbsentMessage>() : AbsentMessage(ext));
            });

            On("GetAllAbsentMessage", (s, r) =>
            {
                L.GetAllAbsentMessage reply = Ok<L.GetAllAbsentMessage>();
                reply.listAbsentMessage = m_Data.Extensions.Select(AbsentMessage).ToList();
                Reply(s, r, reply);
            });

            On("SetAbsentMessage", (s, r) =>
            {
                CExtension ext = m_Data.FindExtension(r.Arg<string>("ext"));
                if (ext == null)
                {
                    ReplyResult(s, r, false);
                    return;
                }
                ext.AbsentMessage = r.Arg<string>("message") ?? string.Empty;
                ext.UMPresenceNo = r.Arg<int>("umPresenceNo");
                m_Data.Save();
                // The reply names the extension and its message: the client shows them as an event.
                CDataStrucPBXControl.SetAbsentMessage reply = Ok<CDataStrucPBXControl.SetAbsentMessage>();
                reply.ExtensionNumber = ext.Number;
                reply.AbsentMessage = ext.AbsentMessage;
                Reply(s, r, reply);
                CDataStrucPBXEvent.AbsentMessageEvent e = new CDataStrucPBXEvent.AbsentMessageEvent();
                e.ExtensionNumber = ext.Number;
                e.AbsentMessage = ext.AbsentMessage;
                e.UMPresenceNo = ext.UMPresenceNo;
                foreach (CSession other in m_Sessions.Where(x => x.Extension != null))
                    SendEvent(other, "AbsentMessage", e);
            });

            On("GetFwdDnd", (s, r) =>
            {
                CExtension ext = m_Data.FindExtension(r.Arg<string>("ext"));
                Reply(s, r, ext == null ? Failed<L.GetFwdDnd>() : FwdDnd(ext));
            });

            On("GetAllFwdDnd", (s, r) =>
            {
                L.GetAllFwdDnd reply = Ok<L.GetAllFwdDnd>();
                reply.listFwdDnd = m_Data.Extensions.Select(FwdDnd).ToList();
                Reply(s, r, reply);
            });

            On("SetFwdDnd", (s, r) =>
            {
                CExtension ext = m_Data.FindExtension(r.Arg<string>("ext"));
                if (ext == null)
                {
                    ReplyResult(s, r, false);
                    return;
                }
                ext.IntFwdType = Convert.ToInt32(r.Args["intType"]);
                ext.IntFwdNumber = r.Arg<string>("intNumber") ?? string.Empty;
                ext.IntFwdStatus = r.Arg<bool>("intStatus");
                ext.ExtFwdType = Convert.ToInt32(r.Args["extType"]);
                ext.ExtFwdNumber = r.Arg<string>("extNumber") ?? string.Empty;
                ext.ExtFwdStatus = r.Arg<bool>("extStatus");
                m_Data.Save();
                ReplyResult(s, r, true);
                CDataStrucPBXEvent.SystemDataChangedEvent e = new CDataStrucPBXEvent.SystemDataChangedEvent();
                e.changedType = CDataStrucMain.SystemDataChangedType.DeviceData;
                e.deviceData = CDataStrucMain.DeviceDatatype.ForwardDND;
                e.dialingNumber = ext.Number;
                foreach (CSession other in m_Sessions.Where(x => x.Extension != null))
                    SendEvent(other, "SystemDataChanged", e);
            });

            On("GetExtDevData", (s, r) =>
            {
                CExtension ext = m_Data.FindExtension(r.Arg<string>("ext"));
                if (ext == null)
                {
                    Reply(s, r, Failed<L.GetExtDevData>());
                    return;
                }
                L.GetExtDevData reply = Ok<L.GetExtDevData>();
                reply.extensionNumber = ext.Number;
                reply.AbsentMessage = ext.AbsentMessage;
                reply.PhoneProperty = new L.PhoneProperty();
                reply.PhoneProperty.portType = ext.PortType;
                reply.FwdDnd = FwdDnd(ext);
                reply.listMessageWaiting = MessageWaitingList(ext);
                Reply(s, r, reply);
            });

            On("GetSystemDataInfoRemoteLock", (s, r) =>
            {
                CExtension ext = m_Data.FindExtension(r.Arg<string>("ext"));
                CDataStrucServerInfor.GetSystemDataInfoRemoteLock reply = ext == null ? Failed<CDataStrucServerInfor.GetSystemDataInfoRemoteLock>() : Ok<CDataStrucServerInfor.GetSystemDataInfoRemoteLock>();
                reply.extNumber = r.Arg<string>("ext");
                reply.bLock = ext != null && ext.RemoteLock;
                Reply(s, r, reply);
            });

            // Every extension's lock, as the extension settings list them.
            On("GetAllRemoteLock", (s, r) =>
            {
                L.GetAllRemoteLockResult reply = Ok<L.GetAllRemoteLockResult>();
                foreach (CExtension ext in m_Data.Extensions)
                {
                    CDataStrucServerInfor.GetSystemDataInfoRemoteLock one = Ok<CDataStrucServerInfor.GetSystemDataInfoRemoteLock>();
                    one.extNumber = ext.Number;
                    one.bLock = ext.RemoteLock;
                    reply.RemoteLockList.Add(one);
                }
                Reply(s, r, reply);
            });

            // Saves the lock and tells every client (device data RemoteHoldStatus: the lock).
            On("SetSystemDataInfoRemoteLock", (s, r) =>
            {
                CExtension ext = m_Data.FindExtension(r.Arg<string>("ext"));
                if (ext != null)
                {
                    ext.RemoteLock = r.Arg<bool>("locked");
                    m_Data.Save();
                }
                ReplyResult(s, r, ext != null);
                if (ext == null)
                    return;
                CDataStrucPBXEvent.SystemDataChangedEvent e = new CDataStrucPBXEvent.SystemDataChangedEvent();
                e.changedType = CDataStrucMain.SystemDataChangedType.DeviceData;
                e.deviceData = CDataStrucMain.DeviceDatatype.RemoteHoldStatus;
                e.dialingNumber = ext.Number;
                foreach (CSession other in m_Sessions.Where(x => x.Extension != null))
                    SendEvent(other, "SystemDataChanged", e);
            });

            On("GetSystemDataInfoWakeUp", (s, r) =>
            {
                object stored;
                m_Data.Lists.TryGetValue("WakeUp:" + r.Arg<string>("ext"), out stored);
                CDataStrucServerInfor.GetSystemDataInfoWakeUp reply = stored as CDataStrucServerInfor.GetSystemDataInfoWakeUp ?? new CDataStrucServerInfor.GetSystemDataInfoWakeUp();
                reply.extNumber = r.Arg<string>("ext");
                SetResult(reply, true);
                Reply(s, r, reply);
            });

            On("GetAllWakeup", (s, r) =>
            {
                L.GetAllWakeUpListResult reply = Ok<L.GetAllWakeUpListResult>();
                foreach (KeyValuePair<string, object> stored in m_Data.Lists.Where(x => x.Key.StartsWith("WakeUp:")))
                {
                    CDataStrucServerInfor.GetSystemDataInfoWakeUp one = stored.Value as CDataStrucServerInfor.GetSystemDataInfoWakeUp;
                    if (one != null)
                        reply.WakeUpList.Add(one);
                }
                Reply(s, r, reply);
            });

            On("SetSystemDataInfoWakeUp", (s, r) =>
            {
                m_Data.Lists["WakeUp:" + r.Arg<string>("ext")] = r.Args["wakeUp"];
                m_Data.Save();
                ReplyResult(s, r, true);
            });
        }

        private static L.SystemSpeedDial SpeedDial(CNamedNumber sd)
        {
            L.SystemSpeedDial one = new L.SystemSpeedDial();
            one.serialNumber = sd.No;
            one.registeredDigits = sd.Number;
            one.speedDialName = sd.Name;
            one.tenantNo = 1;
            return one;
        }

        private static L.GetAbsentMessage AbsentMessage(CExtension ext)
        {
            L.GetAbsentMessage one = Ok<L.GetAbsentMessage>();
            one.extensionNumber = ext.Number;
            one.absentMessage = ext.AbsentMessage;
            one.umPresenceNo = ext.UMPresenceNo;
            return one;
        }

        private static L.GetFwdDnd FwdDnd(CExtension ext)
        {
            L.GetFwdDnd one = Ok<L.GetFwdDnd>();
            one.extensionNumber = ext.Number;
            one.intType = (CDataStrucMain.IntFwdDNDType)ext.IntFwdType;
            one.intFwdDiallingNo = ext.IntFwdNumber;
            one.intFwdStatus = ext.IntFwdStatus;
            one.extType = (CDataStrucMain.ExtFwdDNDType)ext.ExtFwdType;
            one.extFwdDiallingNo = ext.ExtFwdNumber;
            one.extFwdStatus = ext.ExtFwdStatus;
            return one;
        }
    }
}
