using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;
using IXVEVO.ProactiveServices.Ccl.ApplicationsRegistry;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Session;
using IXVEVO.ProactiveServices.Solutions;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ProactiveServices.Tests
{
    /// <summary>
    /// What the tests share: a registered application, solutions signed with the tests' own key
    /// (whose public part the cache holds), and putting a solution in the cache.
    /// </summary>
    internal static class TestSupport
    {
        internal static readonly RSA Key = RSA.Create();

        /// <summary>
        /// A directory of its own for a test, and an application registered for it. The test
        /// application has no signed assembly, so it is written in the registry directly instead of
        /// through RegisterApplication (whose publisher check stays), with its inbox and cache.
        /// </summary>
        internal static string NewApplication(AutomatedSupportManager manager, out string directory)
        {
            string name = "Test" + Guid.NewGuid().ToString("N").Substring(0, 12);
            bool isRegistered, isUuidRegistered;
            RegistryOfApplications.Register(name, Guid.NewGuid().ToString("B"), typeof(Host).FullName, typeof(Host).Assembly.FullName, out isRegistered, out isUuidRegistered);
            manager.GetPrescriptionsInbox(name).InitializeInbox();
            new SolutionsManager(name).InitializeCache();
            // The public key the solutions are checked against, as the server would have given it.
            CacheCall("SetPublicKey", Key.ToXmlString(false));
            directory = Path.Combine(Path.GetTempPath(), name);
            Directory.CreateDirectory(directory);
            return name;
        }

        /// <summary>A schema 2.0 solution for no device (model NONE), with the given rule and actions.</summary>
        internal static string SolutionXml(string id, string rule, string actions, string onComplete = "NONE")
        {
            return "<XSD id=\"" + id + "\" collectionID=\"C-" + id + "\" solutionDate=\"20240101\" schemaVersion=\"2.0\">" +
                "<XMD><Severity>Information</Severity><Languages/><Models><Value>NONE</Value></Models><Products/><OperatingSystems/><Targets/></XMD>" +
                "<XRD>" + rule + "</XRD>" +
                "<XID><Title>Title</Title><Summary>Summary</Summary><Paragraph><Head>Head</Head><Body>Body</Body></Paragraph></XID>" +
                "<XAD><onComplete><Value>" + onComplete + "</Value></onComplete>" + actions + "</XAD></XSD>";
        }

        /// <summary>A rule that holds when the XML file holds the value at the path.</summary>
        internal static string XmlFileRule(string file, string xpath, string value)
        {
            return "<Atom type=\"string\"><Rel>equal</Rel><Var><Source>XmlFile</Source><Location>" + new Uri(file).AbsoluteUri +
                "</Location><Xpath>" + xpath + "</Xpath></Var><Ind><Value>" + value + "</Value></Ind></Atom>";
        }

        internal static string Action(string type, params string[] parameters)
        {
            string xml = "<Action status=\"\"><Type>" + type + "</Type>";
            for (int i = 0; i < parameters.Length; i += 2)
            {
                xml += "<Parameter><Name>" + parameters[i] + "</Name><Value>" + WebUtility.HtmlEncode(parameters[i + 1]) + "</Value></Parameter>";
            }
            return xml + "</Action>";
        }

        /// <summary>Signs the whole document (enveloped signature) and returns it.</summary>
        internal static string Sign(string xml, RSA key)
        {
            XmlDocument document = new XmlDocument();
            document.PreserveWhitespace = true;
            document.LoadXml(xml);
            SignedXml signed = new SignedXml(document);
            signed.SigningKey = key;
            Reference reference = new Reference("");
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signed.AddReference(reference);
            KeyInfo keyInfo = new KeyInfo();
            keyInfo.AddClause(new RSAKeyValue(key));
            signed.KeyInfo = keyInfo;
            signed.ComputeSignature();
            document.DocumentElement.AppendChild(document.ImportNode(signed.GetXml(), true));
            return document.OuterXml;
        }

        /// <summary>Puts a signed solution for no device in the cache of an application.</summary>
        internal static void Cache(string application, string id, string solutionXml)
        {
            CacheCall("Set", "Windows 7", "en", "NONE", application, id, "C-" + id, Sign(solutionXml, Key));
        }

        internal static void CacheCall(string method, params object[] arguments)
        {
            Type cache = typeof(SolutionsManager).Assembly.GetType("IXVEVO.ProactiveServices.Solutions.Cache.SolutionsCache");
            cache.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, arguments);
        }
    }

    /// <summary>The hosting application, as the proactive services see it: no managed device.</summary>
    internal class Host : IRadarHostingApplicationFacade
    {
        private readonly DevicesCollection devices = new DevicesCollection();

        public DevicesCollection ManagedDevices { get { return devices; } }
        public string AppVersion { get { return "1.0"; } }
        public void Alert(Dictionary<string, string> message) { }
        public PromptReplyData Prompt(Dictionary<string, string> message, Dictionary<string, PromptOptionsCollection> options) { return new PromptReplyData(false, null); }
        public PmlValue PmlGet(Device device, string oid, bool isSnmpOid) { throw new NotSupportedException(); }
        public PmlValue[] PmlWalk(Device device, string startingOid, bool isSnmpOid) { throw new NotSupportedException(); }
        public string DeviceTicketGet(DeviceTicketType ticketType, Device device) { throw new NotSupportedException(); }
        public void SendJobToDevice(Device device, Stream job, bool isFirmwareUpdateJob) { throw new NotSupportedException(); }
        public event EventHandler<SendJobToDeviceEventArgs> SendJobToDeviceProgress { add { } remove { } }
        public IWebProxy GetProxySettings(Uri uri) { return null; }
        public string GetDeviceEntitlementResponse(Device device) { throw new NotSupportedException(); }
    }
}
