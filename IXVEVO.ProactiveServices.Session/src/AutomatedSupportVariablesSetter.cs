namespace IXVEVO.ProactiveServices.Session
{
  using System;
  using System.Collections;
  using System.Collections.Specialized;
  using System.Globalization;
  using System.IO;
  using System.Management;
  using System.Net;
  using System.Net.Sockets;
  using System.Reflection;
  using IXVEVO.ProactiveServices.Ccl;
  using IXVEVO.ProactiveServices.Ccl.VariablesManagement;
  using IXVEVO.ProactiveServices.DataAdaptors;
  using IXVEVO.ProactiveServices.Prescriptions;
  using IXVEVO.ProactiveServices.Rha;
  using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;

  /// <summary>
  ///   Class to set the automated support manager variables.
  /// </summary>
  internal static class AutomatedSupportVariablesSetter
  {
    #region Fields

    /// <summary>
    /// Gives names such as TEMPORARYFOLDER.RAW, TEMPORARYFOLDER.URL and TEMPORARYFOLDER.XPATH.
    /// </summary>
    private const string FolderVariableFormatConstant = "{0}.{1}";
    
    private const string RawPrefixConstant = "RAW";
    private const string UrlPrefixConstant = "URL";
    private const string XpathPrefixConstant = "XPATH";

    private const string TemporaryFolderConstant = "TEMPORARYFOLDER";
    private const string WindowsFolderConstant = "WINDOWSFOLDER";
    private const string SystemFolderConstant = "SYSTEMFOLDER";
    private const string ProgramFilesFolderConstant = "PROGRAMFILESFOLDER";
    private const string MyDocumentsFolderConstant = "MYDOCUMENTSFOLDER";
    private const string RadarFolderConstant = "RADARFOLDER";

    private const string PrinterQueryConstant = "select * from Win32_Printer where Name = '{0}'";
    private const string PortQueryConstant = "select * from Win32_TCPIPPrinterPort where Name = '{0}'";
    private const string PortNameConstant = "PortName";
    private const string HostAddressConstant = "HostAddress";
    #endregion

    #region Methods

    /// <summary>
    ///   Sets the folder variables.
    /// </summary>
    internal static void SetFolderVariables()
    {
      StringDictionary folderVariables = new StringDictionary();

      InitializeFolderDictionary(folderVariables);

      foreach (DictionaryEntry item in folderVariables)
      {
        // StringDictionary keeps its keys in lower case, so they are upper-cased again to match
        // the constant names.
        VariablesManager.Instance.SetVariable(item.Key.ToString().ToUpperInvariant(), item.Value.ToString(), VariableSource.HardCoded);
      }
    }

    /// <summary>
    ///   Sets the device variables.
    /// </summary>
    /// <param name="device">Device with the information.</param>
    internal static void SetDeviceVariables(Device device)
    {
      if (device == null)
      {
        // With no device, the three printer variables are cleared so values from the previous
        // device do not leak into the next evaluation.
        VariablesManager.Instance.SetVariable("THISPRINTER", string.Empty, VariableSource.HardCoded);
        VariablesManager.Instance.SetVariable("THISPRINTERIP", string.Empty, VariableSource.HardCoded);
        VariablesManager.Instance.SetVariable("THISPRINTERPORT", string.Empty, VariableSource.HardCoded);
        return;
      }

      VariablesManager.Instance.SetVariable("THISPRINTER", device.FriendlyName, VariableSource.HardCoded);

      // THISPRINTERIP and THISPRINTERPORT are cleared first; only the branch matching the id type
      // writes them again.
      VariablesManager.Instance.SetVariable("THISPRINTERIP", string.Empty, VariableSource.HardCoded);
      VariablesManager.Instance.SetVariable("THISPRINTERPORT", string.Empty, VariableSource.HardCoded);
      if (device.IdType == DeviceIdType.IP)
      {
        VariablesManager.Instance.SetVariable("THISPRINTERIP", GetIPByHostName(device.Id), VariableSource.HardCoded);
      }
      else if (device.IdType == DeviceIdType.PrinterName)
      {
        string portName = GetPortNameByPrinterName(device.Id);

        VariablesManager.Instance.SetVariable("THISPRINTERPORT", portName, VariableSource.HardCoded);
        // The IP lookup is skipped when the printer has no port or the WMI query failed.
        if (!string.IsNullOrEmpty(portName))
        {
          VariablesManager.Instance.SetVariable("THISPRINTERIP", GetIPByPortName(portName), VariableSource.HardCoded);
        }
      }
    }

    /// <summary>
    ///   Sets the solution variables.
    /// </summary>
    /// <param name="solution">Solution with the information.</param>
    internal static void SetSolutionVariables(Solution solution)
    {
      VariablesManager.Instance.SetVariable("SOLUTIONID", solution.Id, VariableSource.HardCoded);
      VariablesManager.Instance.SetVariable("COLLECTIONID", solution.CollectionId, VariableSource.HardCoded);
      // Severity is set from metadata, unlike the hardcoded ids above.
      VariablesManager.Instance.SetVariable("Severity", solution.MetaData.Severity.ToString(), VariableSource.Metadata);

      foreach (Message message in solution.Information.Messages.Values)
      {
        try
        {
          // A message named like a hardcoded variable cannot override it. It is skipped so the
          // remaining messages are still set.
          VariablesManager.Instance.SetVariable(message.Name, message.Value, VariableSource.RhaDefaults);
        }
        catch (CannotSetHardcodedVariableException)
        {
        }
      }
    }

    /// <summary>
    ///   Sets the metadata variables.
    /// </summary>
    /// <param name="applicationName">name of the Rha that owns the file store</param>
    /// <param name="device">Device variables.</param>
    internal static void SetMetadataVariables(string applicationName, Device device)
    {
      // Built with true here, unlike in CheckDevice, so Models may differ from the model used to
      // pick solutions.
      NormalizedDeviceModel normalizedDevice = new NormalizedDeviceModel(device, true);

      // Uses the installed UI culture of the machine, not that of the current thread.
      VariablesManager.Instance.SetVariable("Languages", CultureInfo.InstalledUICulture.TwoLetterISOLanguageName, VariableSource.Metadata);
      VariablesManager.Instance.SetVariable("Models", normalizedDevice.DeviceModel, VariableSource.Metadata);
      VariablesManager.Instance.SetVariable("Targets", applicationName, VariableSource.Metadata);

      try
      {
        // If the OS version is not supported, OperatingSystems keeps its previous value and the
        // other metadata stays set.
        VariablesManager.Instance.SetVariable("OperatingSystems", MiscellaneousFunctions.GetOSVersion(), VariableSource.Metadata);
        }
      catch (NotSupportedException)
      {
      }
    }

    /// <summary>
    ///   Sets the prescription variables.
    /// </summary>
    /// <param name="prescription">Prescription with the information.</param>
    internal static void SetPrescriptionVariables(Prescription prescription)
    {
      foreach (PrescriptionVariable prescriptionVariable in prescription.Variables.Values)
      {
        VariablesManager.Instance.SetVariable(prescriptionVariable.Name, prescriptionVariable.Value, VariableSource.FunctionInfo);
      }
    }

    /// <summary>
    ///   Clears the prescription variables.
    /// </summary>
    /// <param name="prescription">Prescription with the information.</param>
    internal static void RemovePrescriptionVariables(Prescription prescription)
    {
      foreach (PrescriptionVariable prescriptionVariable in prescription.Variables.Values)
      {
        // Cleared by writing empty strings, so the names stay defined.
        VariablesManager.Instance.SetVariable(prescriptionVariable.Name, string.Empty, VariableSource.FunctionInfo);
      }
    }

    /// <summary>
    ///   Initializes the folders dictionary.
    /// </summary>
    /// <param name="folderVariables">Dictionary filled with folders.</param>
    private static void InitializeFolderDictionary(StringDictionary folderVariables)
    {
      
      StringDictionary rawFolderVariables = new StringDictionary();
      // GetTempPath ends with a separator; GetDirectoryName removes it so all folder values have
      // no trailing separator.
      rawFolderVariables.Add(TemporaryFolderConstant, Path.GetDirectoryName(Path.GetTempPath()));
      rawFolderVariables.Add(WindowsFolderConstant, Environment.GetEnvironmentVariable("windir"));
      rawFolderVariables.Add(SystemFolderConstant, Environment.GetFolderPath(Environment.SpecialFolder.System));
      rawFolderVariables.Add(ProgramFilesFolderConstant, Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
      rawFolderVariables.Add(MyDocumentsFolderConstant, Environment.GetFolderPath(Environment.SpecialFolder.Personal));

      // CodeBase is a file URI; LocalPath turns it into a path, and the folder of the executing
      // assembly becomes RADARFOLDER.
      Uri location = new Uri(Assembly.GetExecutingAssembly().CodeBase);
      rawFolderVariables.Add(RadarFolderConstant, Path.GetDirectoryName(location.LocalPath));

      FileSystem fileSystemAdaptor = new FileSystem();

      foreach (DictionaryEntry item in rawFolderVariables)
      {
        string rawvalue = item.Value.ToString();
        string folderVariable = item.Key.ToString();
        // A folder the system does not have (an empty path) sets no variable.
        if (rawvalue.Length == 0)
        {
          continue;
        }

        folderVariables.Add(string.Format(CultureInfo.InvariantCulture, FolderVariableFormatConstant, folderVariable, RawPrefixConstant), rawvalue);
        // A leading "/" is added to the URI's AbsolutePath. Each raw value must be an absolute
        // path, or the Uri constructor throws.
        folderVariables.Add(string.Format(CultureInfo.InvariantCulture, FolderVariableFormatConstant, folderVariable, UrlPrefixConstant), Path.AltDirectorySeparatorChar + new Uri(rawvalue).AbsolutePath);
        folderVariables.Add(string.Format(CultureInfo.InvariantCulture, FolderVariableFormatConstant, folderVariable, XpathPrefixConstant), fileSystemAdaptor.GetXpath(rawvalue));
      }
    }

    /// <summary>
    ///   Gets the port name associated to a printer name.
    /// </summary>
    /// <param name="printerName">Printer Name.</param>
    /// <returns>Port name. Empty string if can not receive port name.</returns>
    private static string GetPortNameByPrinterName(string printerName)
    {
      string portName = string.Empty;

      // The name is escaped because it is placed inside a quoted WQL literal.
      ObjectQuery oQuery = new ObjectQuery(string.Format(PrinterQueryConstant, EscapeWqlString(printerName)));
      ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(oQuery);
      ManagementObjectCollection colQueryCollection = oSearcher.Get();

      try
      {
        // If several printers match, the last one's port wins. A failing query leaves the result
        // empty instead of throwing.
        foreach (ManagementObject oReturn in colQueryCollection)
        {
          PropertyData propertyData = oReturn.Properties[PortNameConstant];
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
    ///   Escapes a value to be placed inside a quoted WQL string.
    /// </summary>
    /// <param name="value">Value to escape.</param>
    /// <returns>The escaped value.</returns>
    private static string EscapeWqlString(string value)
    {
      if (value == null)
      {
        return null;
      }

      // Backslashes are doubled first, so the backslashes added before quotes are not doubled
      // again.
      return value.Replace("\\", "\\\\").Replace("'", "\\'");
    }
    
    /// <summary>
    ///   Gets the IP associated to a printer port.
    /// </summary>
    /// <param name="portName">Port Name.</param>
    /// <returns>Ip, empty string if can not receive Ip.</returns>
    private static string GetIPByPortName(string portName)
    {
      string ip = string.Empty;
      string address = string.Empty;

      address = PrinterApi.GetIPByPortName(portName);
      
      if (!string.IsNullOrEmpty(address))
      {          
        IPAddress tempAddress;
        // A literal IP address is returned as is; anything else is resolved as a host name through
        // DNS.
        if (IPAddress.TryParse(address, out tempAddress))
        {
          ip = address;
        }
        else 
        {
          ip = GetIPByHostName(address);
        }
      }

      return ip;
    }

    /// <summary>
    ///   Gets the IP associated to a host name.
    /// </summary>
    /// <param name="hostName">host name.</param>
    /// <returns>Ip, empty string if can not receive Ip.</returns>
    private static string GetIPByHostName(string hostName)
    {
      string ip = string.Empty;
      try
      {
        IPAddress[] hostEntry = Dns.GetHostAddresses(hostName);

        if (hostEntry.Length > 0)
        {
          // Only the first resolved address is used. A failed lookup returns an empty string.
          ip = hostEntry[0].ToString();
        }
      }
      catch (SocketException)
      {
      }

      return ip;
    }
    #endregion
  }
}
