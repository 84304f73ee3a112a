// Stand-in for the preemptive solutions server that the proactive support library (015, PES)
// posts its requests to. On 127.0.0.1 it answers, as the library's PES request and response
// classes write and read them, the catalogue request (released, updated and obsolete solutions
// since the client's FromDate), the solution request (a solution file with its MD5 checksum) and
// the public-key request, from a folder of signed solution files and its publicKey.xml.
namespace SolutionsServer
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
    using System.Xml;

    /// <summary>
    /// The serving logic of the solutions server stand-in, started by the program or by a test.
    /// Each .xml file of the folder whose root is XSD is a released solution; a file that changes is
    /// an updated one, a file that goes away an obsolete one, from the moment the server sees it.
    /// </summary>
    public sealed class PreemptiveServerStandIn : IDisposable
    {
        /// <summary>The file of the folder that holds the public key the solutions are signed with.</summary>
        public const string PublicKeyFile = "publicKey.xml";

        /// <summary>The error code the library reads as "solution not found".</summary>
        private const string SolutionNotFoundCode = "8";
        private const string BadRequestCode = "1";

        /// <summary>The FromDate the server gives: its time to the tick, so stamps compare as text.</summary>
        private const string StampFormat = "yyyyMMddHHmmssfffffff";

        private readonly string folder;
        private readonly Dictionary<string, Entry> entries = new Dictionary<string, Entry>();
        private HttpListener listener;
        private DateTime lastTime;
        private string lastStamp;

        /// <param name="folder">Folder of the signed solution files and publicKey.xml.</param>
        public PreemptiveServerStandIn(string folder)
        {
            this.folder = Path.GetFullPath(folder);
            this.Scan(true);
        }

        /// <summary>Gets the address to set as the cache's server URL, once started.</summary>
        public string Url { get; private set; }

        /// <summary>Starts listening on 127.0.0.1 at the port (0: a free one).</summary>
        public void Start(int port)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }

            this.listener = new HttpListener();
            this.listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            this.listener.Start();
            this.Url = "http://127.0.0.1:" + port + "/pes/PesRequestListener";
            new Thread(this.Serve) { IsBackground = true, Name = "solutions server " + port }.Start();
        }

        public void Dispose()
        {
            if (this.listener != null)
            {
                this.listener.Close();
            }
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = this.listener.GetContext();
                }
                catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException || ex is InvalidOperationException)
                {
                    return;
                }

                try
                {
                    string request;
                    using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        request = reader.ReadToEnd();
                    }

                    byte[] reply = Encoding.UTF8.GetBytes(this.Answer(request));
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.ContentLength64 = reply.Length;
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                }
                catch (Exception ex) when (ex is IOException || ex is HttpListenerException || ex is ObjectDisposedException)
                {
                    Console.Error.WriteLine("solutions server: " + ex.Message);
                }
            }
        }

        /// <summary>The reply to one request message.</summary>
        public string Answer(string requestMessage)
        {
            XmlDocument request = new XmlDocument();
            request.XmlResolver = null;
            try
            {
                request.LoadXml(requestMessage);
            }
            catch (XmlException ex)
            {
                return Error(BadRequestCode, "The request is not XML: " + ex.Message);
            }

            XmlNode section = request.SelectSingleNode("/PreemptiveSupportMessage/MessageBody/RequestSection");
            string type = section == null ? null : Text(section, "RequestType");
            lock (this.entries)
            {
                string stamp = this.Scan(false);
                bool eventLog = request.SelectSingleNode("/PreemptiveSupportMessage/MessageBody/ClientSection/EventLog") != null;
                switch (type)
                {
                    case "catalogue":
                        return this.Catalogue(section, stamp, eventLog);
                    case "solution":
                        string id = Text(section, "Parameters/SolutionId");
                        Entry entry;
                        if (id == null || !this.entries.TryGetValue(id, out entry) || entry.Obsoleted != null)
                        {
                            return Error(SolutionNotFoundCode, "Solution not found: " + id);
                        }

                        string solution = File.ReadAllText(entry.File);
                        string checksum;
                        using (MD5 md5 = MD5.Create())
                        {
                            checksum = string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(solution)).Select(b => b.ToString("X2")));
                        }

                        return Reply("solution", stamp, eventLog, w =>
                        {
                            w.WriteElementString("Solution", solution);
                            w.WriteElementString("SolutionMD5Checksum", checksum);
                        });
                    case "publicKey":
                        string key = Path.Combine(this.folder, PublicKeyFile);
                        if (!File.Exists(key))
                        {
                            return Error(BadRequestCode, "The server has no public key.");
                        }

                        return Reply("publicKey", stamp, eventLog, w => w.WriteElementString("PublicKeyFile", File.ReadAllText(key)));
                    default:
                        return Error(BadRequestCode, "Unknown request type: " + type);
                }
            }
        }

        /// <summary>
        /// The solutions of the requested models (and languages, operating systems and targets,
        /// where the solution names any) released, updated or made obsolete after the FromDate;
        /// with no FromDate, all the present ones and every obsolete one.
        /// </summary>
        private string Catalogue(XmlNode section, string stamp, bool eventLog)
        {
            string fromDate = Text(section, "Parameters/FromDate") ?? string.Empty;
            List<Entry> matching = this.entries.Values.Where(e =>
                Matches(e.Models.Select(Model).ToArray(), Values(section, "Models").Select(Model).ToArray(), false) &&
                Matches(e.Languages, Values(section, "Languages"), true) &&
                Matches(e.OperatingSystems, Values(section, "OperatingSystems"), true) &&
                Matches(e.Targets, Values(section, "Targets"), true)).ToList();
            Func<string, bool> after = s => fromDate.Length == 0 || string.CompareOrdinal(s, fromDate) > 0;
            return Reply("catalogue", stamp, eventLog, w =>
            {
                w.WriteStartElement("Catalogue");
                WriteSolutions(w, "ReleasedSolutions", matching.Where(e => e.Obsoleted == null && after(e.Released)));
                WriteSolutions(w, "UpdatedSolutions", matching.Where(e => e.Obsoleted == null && !after(e.Released) && after(e.Updated)));
                WriteSolutions(w, "ObsoleteSolutions", matching.Where(e => e.Obsoleted != null && after(e.Obsoleted)));
                w.WriteEndElement();
            });
        }

        private static void WriteSolutions(XmlWriter w, string name, IEnumerable<Entry> solutions)
        {
            w.WriteStartElement(name);
            foreach (Entry entry in solutions)
            {
                w.WriteStartElement("SolutionId");
                w.WriteAttributeString("CollectionId", entry.CollectionId);
                w.WriteString(entry.Id);
                w.WriteEndElement();
            }

            w.WriteEndElement();
        }

        /// <summary>
        /// Reads the folder again and stamps what is new, changed or gone since the last reading
        /// (the first reading stamps each file with its time). Returns the stamp of this reading,
        /// the FromDate the client keeps.
        /// </summary>
        private string Scan(bool first)
        {
            DateTime now = DateTime.UtcNow;
            this.lastTime = now > this.lastTime ? now : this.lastTime.AddTicks(1);
            this.lastStamp = this.lastTime.ToString(StampFormat, CultureInfo.InvariantCulture);
            HashSet<string> present = new HashSet<string>();
            foreach (string file in Directory.GetFiles(this.folder, "*.xml"))
            {
                Entry read = Entry.Read(file);
                if (read == null)
                {
                    continue;
                }

                present.Add(read.Id);
                string stamp = first ? read.WriteTime.ToString(StampFormat, CultureInfo.InvariantCulture) : this.lastStamp;
                Entry known;
                if (!this.entries.TryGetValue(read.Id, out known) || known.Obsoleted != null)
                {
                    read.Released = read.Updated = stamp;
                    this.entries[read.Id] = read;
                }
                else if (known.WriteTime != read.WriteTime || known.File != read.File)
                {
                    read.Released = known.Released;
                    read.Updated = stamp;
                    this.entries[read.Id] = read;
                }
            }

            foreach (Entry gone in this.entries.Values.Where(e => e.Obsoleted == null && !present.Contains(e.Id)))
            {
                gone.Obsoleted = this.lastStamp;
            }

            return this.lastStamp;
        }

        /// <summary>
        /// A model as the library names it in its requests (its NormalizePrinterModel): trimmed, lower
        /// case, each character other than a letter or digit made '_'; NONE and ALL stay as they are.
        /// </summary>
        private static string Model(string model)
        {
            return model == "NONE" || model == "ALL" ? model : new string(model.Trim().ToLowerInvariant().Select(c => char.IsLetterOrDigit(c) ? c : '_').ToArray());
        }

        private static bool Matches(string[] solutionValues, string[] requested, bool emptyMatches)
        {
            return requested.Length == 0 || (emptyMatches && solutionValues.Length == 0) || solutionValues.Intersect(requested).Any();
        }

        private static string[] Values(XmlNode node, string list)
        {
            return node.SelectNodes("ClientRequestSettings/" + list + "/Value").Cast<XmlNode>().Select(n => n.InnerText).ToArray();
        }

        private static string Text(XmlNode node, string path)
        {
            XmlNode found = node.SelectSingleNode(path);
            return found == null ? null : found.InnerText;
        }

        private static string Reply(string responseType, string stamp, bool eventLogProcessed, Action<XmlWriter> writeData)
        {
            return Message("reply", w =>
            {
                w.WriteStartElement("ServerSection");
                w.WriteElementString("EventLogProcessed", eventLogProcessed ? "true" : "false");
                w.WriteElementString("FromDate", stamp);
                w.WriteEndElement();
                w.WriteStartElement("ResponseSection");
                w.WriteElementString("ResponseType", responseType);
                w.WriteStartElement("ResponseData");
                writeData(w);
                w.WriteEndElement();
                w.WriteEndElement();
            });
        }

        private static string Error(string code, string message)
        {
            return Message("error", w =>
            {
                w.WriteStartElement("ErrorSection");
                w.WriteElementString("ErrorCode", code);
                w.WriteElementString("ErrorMessage", message);
                w.WriteEndElement();
            });
        }

        private static string Message(string messageType, Action<XmlWriter> writeBody)
        {
            StringBuilder text = new StringBuilder();
            // Carriage returns are written as character references, so the solution text (and its
            // checksum) reaches the client unchanged.
            using (XmlWriter w = XmlWriter.Create(text, new XmlWriterSettings { NewLineHandling = NewLineHandling.Entitize, OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("PreemptiveSupportMessage");
                w.WriteStartElement("MessageHeader");
                w.WriteElementString("MessageType", messageType);
                w.WriteElementString("MessageId", "1");
                w.WriteElementString("TimeStamp", DateTime.UtcNow.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + "+0000");
                w.WriteStartElement("ServiceDescriptor");
                w.WriteElementString("ServiceId", "PES");
                w.WriteElementString("MajorVersion", "B");
                w.WriteElementString("MinorVersion", "00.00");
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteStartElement("MessageBody");
                writeBody(w);
                w.WriteEndElement();
                w.WriteElementString("MessageTrailer", string.Empty);
                w.WriteEndElement();
            }

            return text.ToString();
        }

        /// <summary>A solution of the folder as the catalogue knows it.</summary>
        private sealed class Entry
        {
            internal string Id;
            internal string CollectionId;
            internal string File;
            internal DateTime WriteTime;
            internal string[] Models;
            internal string[] Languages;
            internal string[] OperatingSystems;
            internal string[] Targets;
            internal string Released;
            internal string Updated;
            internal string Obsoleted;

            /// <summary>The solution in the file, or null when the file holds no solution.</summary>
            internal static Entry Read(string file)
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                try
                {
                    document.Load(file);
                }
                catch (Exception ex) when (ex is XmlException || ex is IOException)
                {
                    Console.Error.WriteLine("solutions server: skipped " + file + ": " + ex.Message);
                    return null;
                }

                XmlElement root = document.DocumentElement;
                if (root.Name != "XSD" || root.GetAttribute("id").Length == 0)
                {
                    return null;
                }

                Func<string, string[]> values = list => root.SelectNodes("XMD/" + list + "/Value").Cast<XmlNode>().Select(n => n.InnerText).ToArray();
                return new Entry
                {
                    Id = root.GetAttribute("id"),
                    CollectionId = root.GetAttribute("collectionID"),
                    File = file,
                    WriteTime = System.IO.File.GetLastWriteTimeUtc(file),
                    Models = values("Models"),
                    Languages = values("Languages"),
                    OperatingSystems = values("OperatingSystems"),
                    Targets = values("Targets"),
                };
            }
        }
    }
}
