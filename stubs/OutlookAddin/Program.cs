// Stands in for the add-in inside Outlook (the host of the program's Outlook integration): a console client that connects to the program's integration service, sends the add-in's requests typed on its input and prints every message the service sends back.
using System;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Threading;
using System.Xml;
using Lorvolin.CA.OutlookIntegrationDataContracts;

namespace OutlookAddin
{
    /// <summary>
    /// Usage: OutlookAddin.exe [port] (default 42527), then one command a line:
    ///   login | makecall asscId phoneType number [name] | contacts | presencelist |
    ///   presence extension | setpresence id | settings | quit
    /// A message is its name, the number of its arguments and each argument as the data-contract
    /// XML of its value, as the service reads and writes them.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Main connects to the local machine on port 42527 or the first argument, starts a
        /// background thread that prints replies, and turns each typed line into one or more
        /// requests until "quit" or end of input. Send writes a request as a length-prefixed name,
        /// an Int32 argument count and each argument as DataContractSerializer XML, then flushes.
        /// PrintAnswers reads that same layout back, and on any read error, such as a closed
        /// connection, it reports this and ends the process. A command with bad arguments is
        /// reported and the loop goes on.
        /// </summary>
        static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 42527;
            TcpClient client = new TcpClient("127.0.0.1", port);
            BinaryWriter writer = new BinaryWriter(client.GetStream());
            Thread printThread = new Thread(PrintAnswers);
            printThread.IsBackground = true;
            printThread.Start(new BinaryReader(client.GetStream()));
            Console.WriteLine("connected to 127.0.0.1:" + port);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                try
                {
                    switch (words[0])
                    {
                        case "login":
                            Send(writer, "Login");
                            break;
                        case "makecall":
                            string name = words.Length > 4 ? string.Join(" ", words, 4, words.Length - 4) : string.Empty;
                            Send(writer, "MakeCall", int.Parse(words[1]), (PhoneType)Enum.Parse(typeof(PhoneType), words[2]), words[3], name);
                            break;
                        case "contacts":
                            Send(writer, "GetContactsData");
                            break;
                        case "presencelist":
                            Send(writer, "GetPresenceStatusList");
                            break;
                        case "presence":
                            Send(writer, "GetPresenceStatus", words[1]);
                            break;
                        case "setpresence":
                            Send(writer, "SetPresenceStatus", new PresenceStatus { Id = int.Parse(words[1]) });
                            break;
                        case "settings":
                            Send(writer, "GetCallControlDisplaySetting");
                            Send(writer, "GetLanguageType");
                            Send(writer, "GetPresencePanelWidth");
                            Send(writer, "GetUmaSetting");
                            Send(writer, "GetWebMCUrl");
                            break;
                        case "quit":
                            return 0;
                        default:
                            Console.WriteLine("unknown command " + words[0]);
                            break;
                    }
                }
                catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is IndexOutOfRangeException)
                {
                    Console.WriteLine("bad arguments for " + words[0] + ": " + ex.Message);
                }
            }
            return 0;
        }

        private static void Send(BinaryWriter writer, string name, params object[] args)
        {
            writer.Write(name);
            writer.Write(args.Length);
            foreach (object arg in args)
            {
                StringWriter text = new StringWriter();
                using (XmlWriter xml = XmlWriter.Create(text))
                {
                    new DataContractSerializer(arg.GetType()).WriteObject(xml, arg);
                }
                writer.Write(text.ToString());
            }
            writer.Flush();
        }

        private static void PrintAnswers(object state)
        {
            BinaryReader reader = (BinaryReader)state;
            try
            {
                while (true)
                {
                    string name = reader.ReadString();
                    int count = reader.ReadInt32();
                    Console.WriteLine(name);
                    for (int i = 0; i < count; i++)
                    {
                        Console.WriteLine("  " + reader.ReadString());
                    }
                }
            }
            catch (Exception)
            {
                Console.WriteLine("the service closed the connection");
                Environment.Exit(0);
            }
        }
    }
}
