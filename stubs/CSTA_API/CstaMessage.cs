// Stand-in for the phone system's CSTA API library: one wire message (request, reply or event) and its framing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Linq;

namespace CSTA_API
{
    /// <summary>
    /// What a message is: a request from the client, the reply to one request, or a live event.
    /// </summary>
    public enum CstaMessageKind
    {
        Request,
        Reply,
        Event,
    }

    /// <summary>
    /// One message on the link. Every request, reply and event type travels in this one shape:
    /// the kind, the name (the request or event name), the request id that pairs a reply with its
    /// request, the association id of the link, the named arguments of a request and the data of
    /// a reply or event. Arguments and data are written by CstaSerializer.
    /// </summary>
    public class CstaMessage
    {
        public CstaMessageKind Kind;
        public string Name;
        public int ReqId;
        public int AscId;
        public Dictionary<string, object> Args = new Dictionary<string, object>();
        public object Data;

        public CstaMessage()
        {
        }

        public CstaMessage(CstaMessageKind kind, string name, int reqId, int ascId)
        {
            Kind = kind;
            Name = name;
            ReqId = reqId;
            AscId = ascId;
        }

        /// <summary>
        /// Reads a request argument converted to T; missing or null gives the default of T.
        /// </summary>
        public T Arg<T>(string name)
        {
            object value;
            if (!Args.TryGetValue(name, out value) || value == null)
                return default(T);
            if (value is T)
                return (T)value;
            if (typeof(T).IsEnum)
                return (T)Enum.ToObject(typeof(T), value);
            return (T)Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
        }

        public XElement ToXml()
        {
            XElement root = new XElement("m",
                new XAttribute("k", Kind.ToString()),
                new XAttribute("n", Name ?? string.Empty),
                new XAttribute("r", ReqId),
                new XAttribute("a", AscId));
            XElement args = new XElement("args");
            foreach (KeyValuePair<string, object> arg in Args)
            {
                XElement one = CstaSerializer.Write("arg", arg.Value, typeof(object));
                one.SetAttributeValue("name", arg.Key);
                args.Add(one);
            }
            root.Add(args);
            root.Add(CstaSerializer.Write("data", Data, typeof(object)));
            return root;
        }

        public static CstaMessage FromXml(XElement root)
        {
            CstaMessage msg = new CstaMessage();
            msg.Kind = (CstaMessageKind)Enum.Parse(typeof(CstaMessageKind), (string)root.Attribute("k"));
            msg.Name = (string)root.Attribute("n");
            msg.ReqId = (int)root.Attribute("r");
            msg.AscId = (int)root.Attribute("a");
            XElement args = root.Element("args");
            if (args != null)
            {
                foreach (XElement one in args.Elements("arg"))
                    msg.Args[(string)one.Attribute("name")] = CstaSerializer.Read(one, typeof(object));
            }
            XElement data = root.Element("data");
            if (data != null)
                msg.Data = CstaSerializer.Read(data, typeof(object));
            return msg;
        }

        /// <summary>
        /// Writes the message as a 4-byte big-endian length followed by that many bytes of UTF-8 XML.
        /// </summary>
        public void WriteTo(Stream stream)
        {
            byte[] body = Encoding.UTF8.GetBytes(ToXml().ToString(SaveOptions.DisableFormatting));
            byte[] frame = new byte[4 + body.Length];
            frame[0] = (byte)(body.Length >> 24);
            frame[1] = (byte)(body.Length >> 16);
            frame[2] = (byte)(body.Length >> 8);
            frame[3] = (byte)body.Length;
            Buffer.BlockCopy(body, 0, frame, 4, body.Length);
            stream.Write(frame, 0, frame.Length);
            stream.Flush();
        }

        /// <summary>
        /// Reads one framed message; null when the stream ends before a new message starts.
        /// </summary>
        public static CstaMessage ReadFrom(Stream stream)
        {
            byte[] head = ReadExactly(stream, 4);
            if (head == null)
                return null;
            int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
            byte[] body = ReadExactly(stream, length);
            if (body == null)
                throw new EndOfStreamException("connection closed inside a message");
            return FromXml(XElement.Parse(Encoding.UTF8.GetString(body)));
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(buffer, done, count - done);
                if (n <= 0)
                    return null;
                done += n;
            }
            return buffer;
        }

        public override string ToString()
        {
            return string.Format("{0} {1} reqId={2} ascId={3}", Kind, Name, ReqId, AscId);
        }
    }
}
