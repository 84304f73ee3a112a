/*
 * Publishes engine values into the shared VariablesManager singleton, where rules can read them.
 * The values are special folder paths in three forms, the current device's name, IP and port, a
 * solution's ids and message values, and metadata about language, device model, target application
 * and operating system. Each internal method writes its own group and can be called on its own.
 * The device IP comes either from DNS for a host name, or from a WMI lookup of the printer's port
 * followed by a spooler query through PrinterApi and, when needed, DNS.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using IXVEVO.ProactiveServices.Ccl;
using IXVEVO.ProactiveServices.Ccl.VariablesManagement;
using IXVEVO.ProactiveServices.DataAdaptors;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;

namespace IXVEVO.ProactiveServices.Engine
{
    internal static class EngineVariablesSetter
    {
        #region Constants

        /// <summary>
        /// Joins a folder key and a suffix, for example "TEMPORARYFOLDER" and "RAW" give
        /// "TEMPORARYFOLDER.RAW".
        /// </summary>
        private const string FolderVariableFormatConstant = @"{0}.{1}";

        private const string RawPrefixConstant = @"RAW";

        private const string UrlPrefixConstant = @"URL";

        private const string XpathPrefixConstant = @"XPATH";

        private const string TemporaryFolderConstant = @"TEMPORARYFOLDER";

        private const string WindowsFolderConstant = @"WINDOWSFOLDER";

        private const string SystemFolderConstant = @"SYSTEMFOLDER";

        private const string ProgramFilesFolderConstant = @"PROGRAMFILESFOLDER";

        private const string MyDocumentsFolderConstant = @"MYDOCUMENTSFOLDER";

        private const string RadarFolderConstant = @"RADARFOLDER";

        /// <summary>
        /// Printer name is escaped by GetPortNameByPrinterName before it is inserted into this WQL
        /// string literal.
        /// </summary>
        private const string PrinterQueryConstant = @"select * from Win32_Printer where Name = '{0}'";

        private const string PortQueryConstant = @"select * from Win32_TCPIPPrinterPort where Name = '{0}'";

        private const string PortNameConstant = @"PortName";

        private const string HostAddressConstant = @"HostAddress";

        #endregion

        #region Internal Methods

        /// <summary>
        /// StringDictionary stores keys lower-cased, so the keys are upper-cased again here:
        /// "temporaryfolder.raw" is published as "TEMPORARYFOLDER.RAW".
        /// </summary>
        internal static void SetFolderVariables()
        {
            StringDictionary specialFolderNames = new StringDictionary();

            InitializeFolderDictionary(specialFolderNames);

            foreach (DictionaryEntry pair in specialFolderNames)
            {
                VariablesManager.Instance.SetVariable(pair.Key.ToString().ToUpperInvariant(), pair.Value.ToString(), VariableSource.Environment);
            }
        }

        /// <summary>
        /// A null device clears all three printer variables. A device whose IdType is neither
        /// Hostname nor PrinterName sets only THISPRINTER, and THISPRINTERIP and THISPRINTERPORT
        /// keep whatever they held before.
        /// </summary>
        internal static void SetDeviceVariables(Device device)
        {
            if (device == null)
            {
                VariablesManager.Instance.SetVariable("THISPRINTER", string.Empty, VariableSource.Environment);
                VariablesManager.Instance.SetVariable("THISPRINTERIP", string.Empty, VariableSource.Environment);
                VariablesManager.Instance.SetVariable("THISPRINTERPORT", string.Empty, VariableSource.Environment);
            }
            else
            {
                VariablesManager.Instance.SetVariable("THISPRINTER", device.FriendlyName, VariableSource.Environment);

                // For a host-name device THISPRINTERIP is set and THISPRINTERPORT is set to empty.
                if (device.IdType == DeviceIdType.Hostname)
                {
                    // A host-name Id is resolved through DNS; a name that fails to resolve gives
                    // an empty IP.
                    VariablesManager.Instance.SetVariable("THISPRINTERIP", GetIPByHostName(device.Id), VariableSource.Environment);
                    VariablesManager.Instance.SetVariable("THISPRINTERPORT", string.Empty, VariableSource.Environment);
                }
                else if (device.IdType == DeviceIdType.PrinterName)
                {
                    // For a printer-name Id the port is read through WMI first, and the IP is then
                    // derived from that port.
                    string portName = GetPortNameByPrinterName(device.Id);

                    VariablesManager.Instance.SetVariable("THISPRINTERPORT", portName, VariableSource.Environment);

                    // If no port is found, THISPRINTERIP is set to empty.
                    if (!string.IsNullOrEmpty(portName))
                    {
                        VariablesManager.Instance.SetVariable("THISPRINTERIP", GetIPByPortName(portName), VariableSource.Environment);
                    }
                    else
                    {
                        VariablesManager.Instance.SetVariable("THISPRINTERIP", string.Empty, VariableSource.Environment);
                    }
                }
            }

        }

        /// <summary>
        /// The solution and its MetaData and Information must be non-null. Severity is published as
        /// MetaData, while each message is published as MetaHardcoded under its own name.
        /// </summary>
        internal static void SetSolutionVariables(Solution solution)
        {
            VariablesManager.Instance.SetVariable("SOLUTIONID", solution.Id, VariableSource.Environment);
            VariablesManager.Instance.SetVariable("COLLECTIONID", solution.CollectionId, VariableSource.Environment);
            VariablesManager.Instance.SetVariable("Severity", solution.MetaData.Severity.ToString(), VariableSource.MetaData);

            foreach (Message message in solution.Information.Messages.Values)
            {
                try
                {
                    // A message that cannot be set as hardcoded is skipped, so the remaining
                    // messages are still published.
                    VariablesManager.Instance.SetVariable(message.Name, message.Value, VariableSource.MetaHardcoded);
                }
                catch (CannotSetHardcodedVariableException)
                {
                }
            }
        }

        /// <summary>
        /// Languages is the two-letter code of the installed UI culture, for example "en".
        /// </summary>
        internal static void SetMetadataVariables(string applicationName, Device device)
        {
            NormalizedDeviceModel normalizedDevice = new NormalizedDeviceModel(device, true);

            VariablesManager.Instance.SetVariable("Languages", System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName, VariableSource.MetaData);
            VariablesManager.Instance.SetVariable("Models", normalizedDevice.DeviceModel, VariableSource.MetaData);
            VariablesManager.Instance.SetVariable("Targets", applicationName, VariableSource.MetaData);
            // If the OS version is not supported, OperatingSystems is left unset and the other
            // metadata stays published.
            try
            {
                VariablesManager.Instance.SetVariable("OperatingSystems", MiscellaneousFunctions.GetOSVersion(), VariableSource.MetaData);
            }
            catch(NotSupportedException)
            {
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Collects five system folders plus the directory of the executing assembly. Each folder
        /// then yields three entries: the raw path, a URL form made from the Uri path with a
        /// leading '/', and the form returned by FileSystem.GetXpath.
        /// </summary>
        private static void InitializeFolderDictionary(StringDictionary folderVariables)
        {
            StringDictionary specialFolders = new StringDictionary();

            // GetTempPath ends with a separator, so GetDirectoryName returns the folder itself,
            // for example "C:\Temp\" gives "C:\Temp".
            specialFolders.Add(TemporaryFolderConstant, System.IO.Path.GetDirectoryName(System.IO.Path.GetTempPath()));
            specialFolders.Add(WindowsFolderConstant, Environment.GetEnvironmentVariable(@"windir"));
            specialFolders.Add(SystemFolderConstant, Environment.GetFolderPath(Environment.SpecialFolder.System));
            specialFolders.Add(ProgramFilesFolderConstant, Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
            specialFolders.Add(MyDocumentsFolderConstant, Environment.GetFolderPath(Environment.SpecialFolder.Personal));

            // CodeBase is a file URI, so LocalPath turns it back into a file path before its
            // directory is taken.
            Uri uri = new Uri(Assembly.GetExecutingAssembly().CodeBase);
            specialFolders.Add(RadarFolderConstant, System.IO.Path.GetDirectoryName(uri.LocalPath));

            FileSystem fileSystem = new FileSystem();

            string folder;
            string variableName;
            foreach (DictionaryEntry entry in specialFolders)
            {
                folder = entry.Value.ToString();
                variableName = entry.Key.ToString();

                folderVariables.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, FolderVariableFormatConstant, variableName, RawPrefixConstant), folder);
                folderVariables.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, FolderVariableFormatConstant, variableName, UrlPrefixConstant), System.IO.Path.AltDirectorySeparatorChar + new System.Uri(folder).AbsolutePath);
                folderVariables.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, FolderVariableFormatConstant, variableName, XpathPrefixConstant), fileSystem.GetXpath(folder));
            }
        }

        private static string GetPortNameByPrinterName(string printerName)
        {
            string portName = string.Empty;

            // Backslashes and single quotes are escaped for the WQL literal, so "\\srv\p'1"
            // becomes "\\\\srv\\p\'1". A null name is searched as empty.
            string escapedPrinterName = (printerName ?? string.Empty).Replace(@"\", @"\\").Replace("'", @"\'");
            ObjectQuery printersQuery = new ObjectQuery(string.Format(PrinterQueryConstant, escapedPrinterName));
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(printersQuery);
            ManagementObjectCollection printers = searcher.Get();

            // Only the enumeration is guarded; a ManagementException ends it and returns whatever
            // port was found so far. If several printers match, the last one's port wins.
            try
            {
                foreach (ManagementObject printer in printers)
                {
                    PropertyData propertyData = printer.Properties[PortNameConstant];
                    if (propertyData != null)
                    {
                        object value = propertyData.Value;
                        if (value != null)
                        {
                            portName = value.ToString();
                        }
                    }
                }
            }
            catch (ManagementException)
            {

            }

            return portName;
        }

        /// <summary>
        /// The spooler may report either an IP literal or a host name; a host name is resolved
        /// through DNS. An empty spooler result gives an empty IP.
        /// </summary>
        private static string GetIPByPortName(string portName)
        {
            string ipAddress = string.Empty;

            string hostName = string.Empty;

            hostName = PrinterApi.GetIPByPortName(portName);

            if (!string.IsNullOrEmpty(hostName))
            {
                IPAddress address;
                if (IPAddress.TryParse(hostName, out address))
                {
                    ipAddress = hostName;
                }
                else
                {
                    ipAddress = GetIPByHostName(hostName);
                }
            }

            return ipAddress;
        }
        /// <summary>
        /// Returns the first address DNS lists, which may be IPv4 or IPv6. Only SocketException is
        /// caught, and it leaves the result empty.
        /// </summary>
        private static string GetIPByHostName(string hostName)
        {
            string ipAddress = string.Empty;
            try
            {
                IPAddress[] hostAddress = Dns.GetHostAddresses(hostName);
                if (hostAddress.Length > 0)
                {
                    ipAddress = hostAddress[0].ToString();
                }
            }
            catch (SocketException)
            {

            }

            return ipAddress;
        }

       
        #endregion
    }
}
