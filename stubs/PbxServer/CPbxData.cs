// Stand-in for the phone system and its CA server: the state they answer from, loaded from and saved to a small XML data file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using ClientEngine.DataStructure;
using CSTA_API;

namespace PbxServer
{
    /// <summary>
    /// One extension: its number, name and login password, its group and class of service, and
    /// the settings that the client can change (absent message, forward / do not disturb, remote
    /// lock) and the port type of its phone.
    /// </summary>
    class CExtension
    {
        public string Number;
        public string Name;
        public string Password;
        public int Group;
        public int Cos;
        public string AbsentMessage = string.Empty;
        public int UMPresenceNo;
        public int IntFwdType;
        public string IntFwdNumber = string.Empty;
        public bool IntFwdStatus;
        public int ExtFwdType;
        public string ExtFwdNumber = string.Empty;
        public bool ExtFwdStatus;
        public bool RemoteLock;
        public CDataStrucMain.PortType PortType;
        /// <summary>
        /// The numbers that left a message waiting for this extension, oldest first.
        /// </summary>
        public List<string> MessageWaiting = new List<string>();
    }

    class CNamedNumber
    {
        public int No;
        public string Number;
        public string Name;
        public int Group;
    }

    /// <summary>
    /// One class of service and the client features it allows.
    /// </summary>
    class CCos
    {
        public int No;
        public bool Manager;
        public bool ICDGroupLogout;
        public bool Broadcast;
        public bool Chat;
    }

    /// <summary>
    /// One agent of an incoming-call (ICD) group, by the group's dialling number, and whether it
    /// is logged in to that group.
    /// </summary>
    class CAgent
    {
        public string Group;
        public string Extension;
        public bool LoggedIn;
        // In wrap-up (working after call) while the server runs.
        public bool WrapUp;
    }

    /// <summary>
    /// One conference group: its number, name, call mode and the members it calls. Initiator
    /// (the extension that started it) and Pin are set while a conference runs in it.
    /// </summary>
    class CConfGroup
    {
        public int No;
        public string Name;
        public CDataStrucMain.GroupCallMode Mode;
        public List<string> Members = new List<string>();
        public string Initiator;
        public string Pin;
    }

    class COtherServer
    {
        public int AscId;
        public string IPAddress;
        public int PortNo;
        public string Name;
        public string Password;
    }

    /// <summary>
    /// Everything the stand-in knows: read from the data file at start, written back whenever a
    /// Set request changes it. Lists that the client stores on the CA server (function lists,
    /// profiles, keywords ...) are kept as the objects the client sent, under a key.
    /// </summary>
    class CPbxData
    {
        public string FileName;
        public string SystemId = "1";
        public string ServerId = "CA-STANDIN";
        public string ServerPassword = string.Empty;
        /// <summary>
        /// This server's name in the network's list of CA servers.
        /// </summary>
        public string ServerName = string.Empty;
        public CDataStrucMain.PBXType PbxType = CDataStrucMain.PBXType.UNKNOWN;
        /// <summary>
        /// False: a phone system without a CA server, which aborts a login through the CA server
        /// interface, so the client logs in through the phone system interface.
        /// </summary>
        public bool CAServer = true;
        public List<CExtension> Extensions = new List<CExtension>();
        public List<CNamedNumber> ExtensionGroups = new List<CNamedNumber>();
        public List<CNamedNumber> TrunkGroups = new List<CNamedNumber>();
        public List<CNamedNumber> Trunks = new List<CNamedNumber>();
        public List<CNamedNumber> SpeedDials = new List<CNamedNumber>();
        public List<CNamedNumber> Features = new List<CNamedNumber>();
        public List<CNamedNumber> VMGroups = new List<CNamedNumber>();
        public List<CNamedNumber> VMGroupMembers = new List<CNamedNumber>();
        public List<CNamedNumber> UMGroups = new List<CNamedNumber>();
        public List<CNamedNumber> UMGroupMembers = new List<CNamedNumber>();
        public List<CNamedNumber> ICDGroups = new List<CNamedNumber>();
        public List<CAgent> Agents = new List<CAgent>();
        public int TimeServiceMode;
        public List<CCos> Coses = new List<CCos>();
        public List<CNamedNumber> ParkAreas = new List<CNamedNumber>();
        public List<COtherServer> OtherServers = new List<COtherServer>();
        public List<CConfGroup> ConfGroups = new List<CConfGroup>();
        /// <summary>
        /// Door phones (No: the door phone number, Number: its device number) and paging groups
        /// (No: the group number that the paging code dials, Number: its device number).
        /// </summary>
        public List<CNamedNumber> Doorphones = new List<CNamedNumber>();
        public List<CNamedNumber> PagingGroups = new List<CNamedNumber>();
        public Dictionary<string, object> Lists = new Dictionary<string, object>();

        public static CPbxData Load(string fileName)
        {
            CPbxData data = new CPbxData();
            data.FileName = fileName;
            XElement root = XDocument.Load(fileName).Root;
            data.SystemId = Attr(root, "systemId", data.SystemId);
            data.ServerId = Attr(root, "serverId", data.ServerId);
            data.ServerPassword = Attr(root, "serverPassword", data.ServerPassword);
            data.ServerName = Attr(root, "name", data.ServerName);
            data.PbxType = (CDataStrucMain.PBXType)Enum.Parse(typeof(CDataStrucMain.PBXType), Attr(root, "pbxType", data.PbxType.ToString()));
            data.CAServer = Attr(root, "caServer", "true") == "true";
            data.TimeServiceMode = Int(root, "timeServiceMode");
            foreach (XElement group in root.Elements("extensionGroup"))
            {
                data.ExtensionGroups.Add(Named(group));
                foreach (XElement e in group.Elements("extension"))
                {
                    CExtension ext = new CExtension();
                    ext.Number = Attr(e, "number", "");
                    ext.Name = Attr(e, "name", ext.Number);
                    ext.Password = Attr(e, "password", "");
                    ext.Group = Int(group, "no");
                    ext.Cos = int.Parse(Attr(e, "cos", "1"), CultureInfo.InvariantCulture);
                    ext.AbsentMessage = Attr(e, "absentMessage", "");
                    ext.UMPresenceNo = Int(e, "umPresenceNo");
                    ext.IntFwdType = Int(e, "intFwdType");
                    ext.IntFwdNumber = Attr(e, "intFwdNumber", "");
                    ext.IntFwdStatus = Attr(e, "intFwdStatus", "false") == "true";
                    ext.ExtFwdType = Int(e, "extFwdType");
                    ext.ExtFwdNumber = Attr(e, "extFwdNumber", "");
                    ext.ExtFwdStatus = Attr(e, "extFwdStatus", "false") == "true";
                    ext.RemoteLock = Attr(e, "remoteLock", "false") == "true";
                    ext.PortType = (CDataStrucMain.PortType)Enum.Parse(typeof(CDataStrucMain.PortType), Attr(e, "portType", "SPECIAL_CDT"));
                    ext.MessageWaiting = Attr(e, "messageWaiting", "").Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    data.Extensions.Add(ext);
                }
            }
            foreach (XElement group in root.Elements("trunkGroup"))
            {
                data.TrunkGroups.Add(Named(group));
                foreach (XElement t in group.Elements("trunk"))
                {
                    CNamedNumber trunk = Named(t);
                    trunk.Group = Int(group, "no");
                    data.Trunks.Add(trunk);
                }
            }
            foreach (XElement group in root.Elements("vmGroup"))
            {
                data.VMGroups.Add(Named(group));
                foreach (XElement m in group.Elements("member"))
                {
                    CNamedNumber member = Named(m);
                    member.Name = Attr(group, "number", "");
                    data.VMGroupMembers.Add(member);
                }
            }
            foreach (XElement group in root.Elements("umGroup"))
            {
                data.UMGroups.Add(Named(group));
                foreach (XElement m in group.Elements("member"))
                {
                    CNamedNumber member = Named(m);
                    member.Name = Attr(group, "number", "");
                    data.UMGroupMembers.Add(member);
                }
            }
            foreach (XElement group in root.Elements("icdGroup"))
            {
                data.ICDGroups.Add(Named(group));
                foreach (XElement m in group.Elements("member"))
                {
                    CAgent agent = new CAgent();
                    agent.Group = Attr(group, "number", "");
                    agent.Extension = Attr(m, "device", "");
                    agent.LoggedIn = Attr(m, "loggedIn", "false") == "true";
                    data.Agents.Add(agent);
                }
            }
            foreach (XElement c in root.Elements("cos"))
            {
                CCos cos = new CCos();
                cos.No = Int(c, "no");
                cos.Manager = Attr(c, "manager", "false") == "true";
                cos.ICDGroupLogout = Attr(c, "icdGroupLogout", "false") == "true";
                cos.Broadcast = Attr(c, "broadcast", "false") == "true";
                cos.Chat = Attr(c, "chat", "false") == "true";
                data.Coses.Add(cos);
            }
            data.SpeedDials = root.Elements("speedDial").Select(Named).ToList();
            data.Features = root.Elements("feature").Select(Named).ToList();
            data.ParkAreas = root.Elements("parkArea").Select(Named).ToList();
            data.Doorphones = root.Elements("doorphone").Select(Named).ToList();
            data.PagingGroups = root.Elements("pagingGroup").Select(Named).ToList();
            foreach (XElement s in root.Elements("otherServer"))
            {
                COtherServer server = new COtherServer();
                server.AscId = Int(s, "ascId");
                server.IPAddress = Attr(s, "ip", "127.0.0.1");
                server.PortNo = Int(s, "port");
                server.Name = Attr(s, "name", "");
                server.Password = Attr(s, "password", "");
                data.OtherServers.Add(server);
            }
            foreach (XElement g in root.Elements("confGroup"))
            {
                CConfGroup group = new CConfGroup();
                group.No = Int(g, "no");
                group.Name = Attr(g, "name", "");
                group.Mode = (CDataStrucMain.GroupCallMode)Enum.Parse(typeof(CDataStrucMain.GroupCallMode), Attr(g, "mode", "CONFERENCE"));
                group.Members = Attr(g, "members", "").Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                data.ConfGroups.Add(group);
            }
            XElement lists = root.Element("lists");
            if (lists != null)
            {
                foreach (XElement list in lists.Elements("list"))
                    data.Lists[Attr(list, "key", "")] = CstaSerializer.Read(list, typeof(object));
            }
            return data;
        }

        /// <summary>
        /// Writes the extensions' settings, the time service mode and the stored lists back into
        /// the data file.
        /// </summary>
        public void Save()
        {
            XDocument doc = XDocument.Load(FileName);
            XElement root = doc.Root;
            root.SetAttributeValue("timeServiceMode", TimeServiceMode);
            foreach (XElement e in root.Elements("extensionGroup").Elements("extension"))
            {
                CExtension ext = FindExtension(Attr(e, "number", ""));
                if (ext == null)
                    continue;
                e.SetAttributeValue("password", ext.Password);
                e.SetAttributeValue("absentMessage", ext.AbsentMessage);
                e.SetAttributeValue("umPresenceNo", ext.UMPresenceNo);
                e.SetAttributeValue("intFwdType", ext.IntFwdType);
                e.SetAttributeValue("intFwdNumber", ext.IntFwdNumber);
                e.SetAttributeValue("intFwdStatus", ext.IntFwdStatus ? "true" : "false");
                e.SetAttributeValue("extFwdType", ext.ExtFwdType);
                e.SetAttributeValue("extFwdNumber", ext.ExtFwdNumber);
                e.SetAttributeValue("extFwdStatus", ext.ExtFwdStatus ? "true" : "false");
                e.SetAttributeValue("remoteLock", ext.RemoteLock ? "true" : "false");
                e.SetAttributeValue("messageWaiting", ext.MessageWaiting.Count == 0 ? null : string.Join(" ", ext.MessageWaiting.ToArray()));
            }
            foreach (XElement sd in root.Elements("speedDial").ToList())
                sd.Remove();
            XElement before = root.Element("feature") ?? root.Element("lists");
            foreach (CNamedNumber sd in SpeedDials)
            {
                XElement e = new XElement("speedDial", new XAttribute("no", sd.No), new XAttribute("number", sd.Number), new XAttribute("name", sd.Name));
                if (before != null)
                    before.AddBeforeSelf(e);
                else
                    root.Add(e);
            }
            XElement lists = root.Element("lists");
            if (lists == null)
            {
                lists = new XElement("lists");
                root.Add(lists);
            }
            lists.RemoveAll();
            foreach (KeyValuePair<string, object> list in Lists)
            {
                XElement e = CstaSerializer.Write("list", list.Value, typeof(object));
                e.SetAttributeValue("key", list.Key);
                lists.Add(e);
            }
            doc.Save(FileName);
        }

        public CExtension FindExtension(string number)
        {
            return Extensions.FirstOrDefault(e => e.Number == number);
        }

        private static CNamedNumber Named(XElement e)
        {
            CNamedNumber n = new CNamedNumber();
            n.No = Int(e, "no");
            n.Number = Attr(e, "number", Attr(e, "device", ""));
            n.Name = Attr(e, "name", "");
            return n;
        }

        private static string Attr(XElement e, string name, string fallback)
        {
            XAttribute a = e.Attribute(name);
            return a == null ? fallback : a.Value;
        }

        private static int Int(XElement e, string name)
        {
            int value;
            return int.TryParse(Attr(e, name, "0"), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }
}
