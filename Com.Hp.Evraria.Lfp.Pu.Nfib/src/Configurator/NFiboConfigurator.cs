namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator
{
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Json;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Data;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Interfaces;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Services;
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// Helper class to read the information from the xml file
    /// </summary>
    public abstract class NFiboConfigurator
    {
        /// <summary>
        /// The product configuration file version (major.minor)
        /// </summary>
        private const string FiboConfigurationFileVersion = "1.2";

        /// <summary>
        /// The address name of the configuration service endpoint
        /// </summary>
        private static string addressName = "FibRestHeleniServer";

        /// <summary>
        /// The configuration service client file name
        /// </summary>
        private static string configurationServiceClientFileName = "cip.config";

        /// <summary>
        /// The logger
        /// </summary>
        private static ILog logger = Com.Hp.Evraria.Lfp.Pu.Nfib.Logger.NFiboLogger.Log4NetLogger;

        /// <summary>
        /// Configuration file content for NFibo
        /// </summary>
        private XElement xmlConfigContent;

        /// <summary>
        /// The module in the configuration file NFibo  
        /// </summary>
        private FiboModule module;

        /// <summary>
        /// The XML NFibo configuration file name
        /// </summary>
        private string xmlFileName = "ncipcfg.xml";

        /// <summary>
        /// Configuration file path  
        /// </summary>
        private string filePath = string.Empty;

        /// <summary>
        /// NFibo configuration settings in XML format 
        /// </summary>
        private NFiboConfiguratorInfo configurationInfo = new NFiboConfiguratorInfo();

        /// <summary>
        /// NFibo configuration settings in Json format 
        /// </summary>
        private FibConfiguration jsonConfigurationInfo = new FibConfiguration();

        /// <summary>
        /// NFibo configuration whitelist in Json format 
        /// </summary>
        private FibWhitelist whiteListInfo = new FibWhitelist();

        /// <summary>
        /// The Json NFibo configuration file name for AIOP
        /// </summary>
        private string ledmFileName = "ncipcfgLEDM.json";

        /// <summary>
        /// The Json NFibo configuration file name for MFP
        /// </summary>
        private string xdmFileName = "ncipcfgXDM.json";

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="NFiboConfigurator"/> class.
        /// Default constructor.
        /// </summary>
        protected NFiboConfigurator()
        {
            // Setting constructor info when it comes from the simulator    
        }

        /// <summary>
        /// Gets or sets the Address Name
        /// </summary>
        public static string AddressName
        {
            get
            {
                return NFiboConfigurator.addressName;
            }

            // This value is static and shared by all instances. It must be set before a request to
            // take effect.
            set
            {
                NFiboConfigurator.addressName = value;
            }
        }

        /// <summary>
        /// Gets or sets the Configuration Service Client the cip.config file
        /// </summary>
        public static string ConfigurationServiceClientFileName
        {
            get
            {
                return NFiboConfigurator.configurationServiceClientFileName;
            }

            // This value is static and shared by all instances, and it is read when each request
            // creates its client.
            set
            {
                NFiboConfigurator.configurationServiceClientFileName = value;
            }
        }

        /// <summary>
        /// Gets The LEDM configuration file name ncipcfgLEDM.json
        /// </summary>
        public string LedmFileName
        {
            get
            {
                return this.ledmFileName;
            }
        }

        /// <summary>
        /// Gets The XDM configuration file name ncipcfgXDM.json
        /// </summary>
        public string XdmFileName
        {
            get
            {
                return this.xdmFileName;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the configuration was setted or not
        /// </summary>
        public bool IsXmlLoaded { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the configuration was setted or not
        /// </summary>
        public bool IsJsonLoaded { get; protected set; }

        /// <summary>
        /// Gets NFibo configuration settings in XML format
        /// </summary>
        public NFiboConfiguratorInfo ConfigurationSettings
        {
            get
            {
                return this.configurationInfo;
            }
        }

        /// <summary>
        /// Gets or sets NFibo configuration settings in Json format
        /// </summary>
        public FibConfiguration JsonConfigurationSettings
        {
            get
            {
                return this.jsonConfigurationInfo;
            }

            set
            {
                this.jsonConfigurationInfo = value;
            }
        }

        /// <summary>
        /// Gets or sets NFibo configuration whitelist in Json format
        /// </summary>
        public FibWhitelist WhitelistSettings
        {
            get
            {
                return this.whiteListInfo;
            }

            set
            {
                this.whiteListInfo = value;
            }
        }

        /// <summary>
        /// Gets or sets Configuration file path  
        /// </summary>
        public string FilePath
        {
            get
            {
                return this.filePath;
            }

            set
            {
                this.filePath = value;
            }
        }

        /// <summary>
        /// Gets or sets the Logger.
        /// </summary>
        /// <value>The Logger.</value>
        protected static ILog Logger
        {
            get
            {
                return logger;
            }

            set
            {
                logger = value;
            }
        }

        /// <summary>
        /// Gets or sets The module in the configuration file NFibo.
        /// </summary>
        protected FiboModule Module
        {
            get
            {
                return this.module;
            }

            set
            {
                this.module = value;
            }
        }

        /// <summary>
        /// Gets or sets the printer product number.
        /// </summary>
        protected string ProductNumber { get; set; }

        /// <summary>
        /// Gets or sets the printer Serial Number.
        /// </summary>
        protected string SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the printer firmware version.
        /// </summary>
        protected string FWVersion { get; set; }

        /// <summary>
        /// Create a directiory in order to pass the othrewise FilNotFound Exception
        /// </summary>
        /// <param name="filePath">the directory path</param>
        public static void CreateFolderIfNotExist(string filePath)
        {
            // if filepath exists and directory does not then create it
            if (!string.IsNullOrEmpty(filePath) && !File.Exists(filePath))
            {
                // CreateDirectory does nothing when the directory already exists, so repeated
                // calls are harmless.
                Directory.CreateDirectory(filePath);
                logger.Info("The directory \"" + filePath + "\" has been created.");
            }
        }

        /// <summary>
        /// Make configuration path.
        /// </summary>
        /// <param name="name">The name passed by parameter. Expected
        /// HP DesignJet Utility or Web Setup AIO if not definitions.
        /// </param>
        /// <returns>The path of configuration folder</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "appdata has been reviewed. It is OK")]
        public static string MakeConfigPath(string name)
        {
            // Get the app path where the application xml configuration file is supposed to be
            string appPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // For example, name "HP DesignJet Utility" gives "...\AppData\Roaming\HP\HP DesignJet
            // Utility\".
            string appp = @"HP\" + name + @"\";

            // Make the full Path from the general app path
            string fullPath = Path.Combine(appPath, appp);

            logger.Info("Configuration path: '" + fullPath + "'");
            return fullPath;
        }

        /// <summary>
        /// Make full configuration path.
        /// </summary>
        /// <param name="name">The name passed by parameter. Expected
        /// HP DesignJet Utility or Web Setup AIO if not definitions
        /// </param>
        /// <param name="folder">The folder passed by parameter. Expected
        /// cipFiles if not definitions
        /// </param>
        /// <returns>The path of configuration folder</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "appdata has been reviewed. It is OK")]
        public static string MakeConfigPath(string name, string folder)
        {
            // Path= \AppData\Roaming\HP\<<name>>\<<folder>>\
            // the folder will be always relative to the configuration path
            string fullPath = Path.Combine(MakeConfigPath(name), folder);

            // The subfolder is created only when a name is given. With an empty name the path is
            // returned but not created.
            if (!string.IsNullOrEmpty(name) && !Directory.Exists(fullPath))
            {
                Directory.CreateDirectory(fullPath);
            }

            logger.Info("Subfolder path: '" + fullPath + "'");
            return fullPath;
        }

        /// <summary>
        /// Make Json Configuration Path.
        /// </summary>
        /// <returns>The path of the Json file folder</returns>
        public static string MakeJsonConfigPath()
        {
            // Gets the folder configuration path
            string appPath = AppDomain.CurrentDomain.BaseDirectory;
            string appp = @"CIP";
            string fullPath = Path.Combine(appPath, appp);

            logger.Info("Configuration path: '" + fullPath + "'");
            return fullPath;
        }

        /// <summary>
        /// Configuration Cip Files Path
        /// </summary>
        /// <param name="name">The name passed by parameter. Expected
        /// HP DesignJet Utility or Web Setup AIO if not definitions
        /// </param>
        /// <param name="objectType">The object type wants to be serialize</param>
        /// <param name="serialNumber">The printer Serial Number.</param>
        /// <returns>The cip file configuration path </returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "appdata has been reviewed. It is OK")]
        public static string ConfigurationCipFilesPath(string name, Type objectType, string serialNumber)
        {
            string filePath = string.Empty;

            // Gets the app path where the application cip file configuration files are supposed to be
            string appPath = NFiboConfigurator.MakeConfigPath(name, "cipFiles\\");

            // Check the file name depending of typeof (objectType)
            if (objectType == typeof(FibWhitelist))
            {
                // The whitelist is shared by all printers, so the serial number is ignored.
                filePath = Path.GetFullPath(Path.Combine(appPath, "server_whitelist.json"));
            }
            else
            {
                // With no serial number the configuration path stays empty.
                if (!string.IsNullOrEmpty(serialNumber))
                {
                    // For example, serial "ABC123" gives "printer_serv_conf_ABC123.json".
                    filePath = Path.GetFullPath(Path.Combine(appPath, string.Format(CultureInfo.InvariantCulture, "printer_serv_conf_{0}.json", serialNumber)));
                }
            }

            return filePath;
        }

        /// <summary>
        /// Load configuration based on file format 
        /// </summary>
        /// <param name="name">The name in the /AppData/Roaming/HP/&lt;&lt;name&gt;&gt; path</param>
        /// <param name="formatFile">The file format (xml or json)</param>
        /// <param name="configType">The file configuration type</param>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "appdata, reviewed. It is OK")]
        public void LoadConfiguration(string name, FiboFormatFile formatFile, FiboHelperConfigurationType configType)
        {
            switch (formatFile)
            {
                case FiboFormatFile.Xml:
                    this.LoadXmlConfiguration(name);
                    break;
                case FiboFormatFile.Json:
                    this.LoadJsonConfiguration(name, configType);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Write whitelist or config file serializing json
        /// </summary>
        /// <param name="name">The name in the /AppData/Roaming/HP/&lt;&lt;name&gt;&gt; path</param>
        /// <param name="objectType">The object type wants to be serialize</param>
        /// <param name="serialNumber">The printer Serial Number.</param>
        /// <param name="formatFile">The file format (xml or json)</param>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "appdata, reviewed. It is OK")]
        public void WriteConfiguration(string name, Type objectType, string serialNumber, FiboFormatFile formatFile)
        {
            // Configuration path
            this.FilePath = ConfigurationCipFilesPath(name, objectType, serialNumber);
            switch (formatFile)
            {
                case FiboFormatFile.Xml:
                    this.SerializeXml();
                    break;
                case FiboFormatFile.Json:
                    this.SerializeJson(objectType);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Serialize conf Xml file  
        /// </summary>
        public void SerializeXml()
        {
            FileStream fs = null;

            try
            {
                // Delete the xmlns=\"\" and xmlns:xsd=\"\" xmlns:xsi=\"\" generated by the serialize function
                XmlSerializerNamespaces xns = new XmlSerializerNamespaces();
                // An empty prefix mapped to an empty namespace keeps the xsi and xsd declarations
                // out of the written root element.
                xns.Add(string.Empty, string.Empty);

                // Serialize the ConfigurationInfo
                XmlSerializer serial = new XmlSerializer(typeof(NFiboConfiguratorInfo));
                // FileMode.Create truncates an existing file, so a failure during serialization
                // leaves a partial file.
                fs = new FileStream(this.FilePath, FileMode.Create);

                // Serialize
                serial.Serialize(fs, this.configurationInfo, xns);

                // fs close
                fs.Close();
                // The stream is closed explicitly and nulled on success. The finally block
                // therefore disposes it only when an exception interrupted the write.
                fs = null;
            }
            finally
            {
                // Dispose if conditions are met until this point
                if (fs != null)
                {
                    fs.Dispose();
                }
            }
        }

        /// <summary>
        /// Serialize json whitelist file  
        /// </summary>
        /// <param name="objectType">The object type wants to be serialize</param>
        public void SerializeJson(Type objectType)
        {
            FileStream fs = null;

            try
            {
                DataContractJsonSerializer serial = new DataContractJsonSerializer(objectType);
                // The file is truncated before writing. A type other than the two handled below
                // leaves it empty.
                fs = new FileStream(this.FilePath, FileMode.Create);
                if (objectType == typeof(FibWhitelist))
                {
                    serial.WriteObject(fs, this.WhitelistSettings);
                }

                if (objectType == typeof(FibConfiguration))
                {
                    serial.WriteObject(fs, this.JsonConfigurationSettings);
                }

                fs.Close();
                fs = null;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Dispose();
                }
            }
        }

        /// <summary>
        /// Deserialize conf file  
        /// </summary>
        /// <param name="objectType">The object type wants to be de-serialize</param>
        /// <param name="formatFile">The file format (xml or json)</param>
        public HPFiboError Deserialize(Type objectType, FiboFormatFile formatFile)
        {
            HPFiboError returnValue = HPFiboError.Unknown;
            switch (formatFile)
            {
                case FiboFormatFile.Xml:
                    returnValue = this.ReadXmlFile(objectType);
                    break;
                case FiboFormatFile.Json:
                    returnValue = this.ReadJsonFile(objectType);
                    break;
                default:
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Method to set every settings 
        /// </summary>
        /// <param name="item">element name</param>
        /// <param name="value">value to modify</param>
        public void SetStringConfigValue(string item, string value)
        {
            if ((item != null) && (value != null))
            {
                logger.Info("Setting item: '" + item + "' with value='" + value + "'");

                if (this.IsXmlLoaded)
                {
                    // Set in xml Configurtaion file
                    this.xmlConfigContent.Element(this.module.ToString()).Element(item).SetValue(value);

                    // Saving config
                    this.xmlConfigContent.Save(this.FilePath);
                }
                else
                {
                    // set on default values
                    this.SetDefaultConfigValue(item, value);
                }
            }
            else
            {
                throw new ArgumentNullException(item != null ? "item" : "value");
            }
        }

        /// <summary>
        /// Method to get every settings 
        /// </summary>
        /// <param name="item">element name</param>
        /// <returns>Settings String data value</returns>
        public string GetStringConfigValue(string item)
        {
            string res = null;

            if (item != null)
            {
                // Reads come from the XML file only when it loaded; otherwise the derived class
                // supplies the value.
                res = this.IsXmlLoaded ?
                      this.xmlConfigContent.Element(this.module.ToString()).Element(item).Value :
                      this.GetDefaultConfigValue(item);
                logger.Info("Getting item: '" + item + "' with value='" + res + "'");
            }
            else
            {
                throw new ArgumentNullException("item");
            }

            return res;
        }

        /// <summary>
        /// Method to get every settings 
        /// </summary>
        /// <param name="item">element name</param>
        /// <returns>Settings Value</returns>
        public bool GetBooleanConfigValue(string item)
        {
            // The stored value must be an integer string. "0" gives false and any other number
            // gives true, for example "2" is true. A null value converts to 0 and gives false,
            // while "true" throws FormatException.
            return Convert.ToBoolean(Convert.ToInt16(this.GetStringConfigValue(item), CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Method to get every settings 
        /// </summary>
        /// <param name="item">element name</param>
        /// <returns>Settings Int32 Value</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Int, reviewed. It is OK")]
        public int GetNumericConfigValue(string item)
        {
            // A null value converts to 0. A non-numeric or out-of-range string throws
            // FormatException or OverflowException.
            return Convert.ToInt32(this.GetStringConfigValue(item), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Method to get Version Type configuration info 
        /// </summary>
        /// <param name="item">element name</param>
        /// <returns>Settings Version Value</returns>
        public Version GetVersionConfigValue(string item)
        {
            string version = this.GetStringConfigValue(item);

            Version httpVersion = null;

            // Only "10" and "11" are recognised. Any other value, including null, returns null.
            if (version == "10")
            {
                httpVersion = HttpVersion.Version10;
            }
            else if (version == "11")
            {
                httpVersion = HttpVersion.Version11;
            }

            return httpVersion;
        }

        /// <summary>
        /// Method to get Collection configuration 
        /// </summary>
        /// <param name="item">element name</param>
        /// <param name="collection">element name</param>
        /// <returns>return the dictionary property value</returns>
        public Dictionary<string, string> GetConfigCollection(string item, string collection)
        {
            Dictionary<string, string> collectionElements = null;

            if (item != null && collection != null)
            {
                // Now read configuration parameters
                collectionElements = this.IsXmlLoaded ?
                    this.GetXmlConfigCollection(item, collection) :
                    this.GetDefaultConfigCollection(item, collection);
            }
            else
            {
                throw new ArgumentNullException(item == null ? "item" : "collection");
            }

            return collectionElements;
        }

        /// <summary>
        /// Method to get every settings 
        /// </summary>
        /// <param name="item">element name</param>
        /// <param name="collection">element name</param>
        /// <param name="property">the dictionary property</param>
        /// <returns>Settings String data value</returns>
        public string GetStringConfigCollectionProperty(string item, string collection, string property)
        {
            var configCollections = this.GetConfigCollection(item, collection);
            // The indexer throws KeyNotFoundException when the property is not in the collection.
            return configCollections[property];
        }

        /// <summary>
        /// Method to get configuration Collection property with int property value
        /// </summary>
        /// <param name="item">element name</param>
        /// <param name="collection">collection name</param>
        /// <param name="property">property name</param>
        /// <returns>Settings Int32 Value</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Int, reviewed. It is OK")]
        public int GetNumericConfigCollectionProperty(string item, string collection, string property)
        {
            return Convert.ToInt32(this.GetStringConfigCollectionProperty(item, collection, property), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Method to get configuration Collection property with Boolean property value
        /// </summary>
        /// <param name="item">element name</param>
        /// <param name="collection">collection name</param>
        /// <param name="property">property name</param>
        /// <returns>Settings Boolean Value</returns>
        public bool GetBooleanConfigCollectionProperty(string item, string collection, string property)
        {
            return Convert.ToBoolean(Convert.ToInt16(this.GetStringConfigCollectionProperty(item, collection, property), CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Execute a GET request to receive the FIBO configuration file
        /// </summary>
        /// <param name="configRequest">
        /// ConfigRequest configRequest, Configuration or Withelist
        /// </param>
        /// <returns>The result of the request</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "The Dispose is called in the finally.")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exception is required because we don't know the type of the exception.")]
        public HPFiboError ExecuteRequestConfigurationFile(ConfigRequest configRequest)
        {
            HttpStatusCode result = HttpStatusCode.NotFound;
            HPFiboError returnValue = HPFiboError.Unknown;
            FibonacciServiceClient fibonacciServiceClient = null;
            IFiboService fibonacciServiceClientChannel = null;
            Type typeClass = null;
            // This prefix tags every log line of this call with the kind of request.
            string startFileMessage = configRequest == ConfigRequest.Whitelist ? "WHITE_LIST: " : "CONFIG_FILE: ";
            logger.Info(startFileMessage + "NFiboConfigurator:ExecuteRequestConfigurationFile() - Reading configuration ");

            try
            {
                logger.Info(startFileMessage + "NFiboConfigurator:ExecuteRequestConfigurationFile() - CIP config file: " + NFiboConfigurator.ConfigurationServiceClientFileName);
                logger.Info(startFileMessage + "NFiboConfigurator:ExecuteRequestConfigurationFile() - Address name: " + NFiboConfigurator.AddressName);

                // Creating http connection client with REST service
                fibonacciServiceClient = new FibonacciServiceClient(
                    ConfigurationServiceClientFileName,
                    AddressName);
                fibonacciServiceClientChannel = fibonacciServiceClient.CreateChannel();

                // Client and Server request an response must to reset at the same moment, It's neccesary Create new context
                using (new OperationContextScope((IContextChannel)fibonacciServiceClientChannel))
                {
                    // User-agent needs to be created to send the request
                    WebOperationContext.Current.OutgoingRequest.ContentType = "application/x-www-form-urlencoded";
                    WebOperationContext.Current.OutgoingRequest.UserAgent = "Fibonacci for PU Win/4.2";
                    WebOperationContext.Current.OutgoingRequest.Accept = "application/json";

                    if (configRequest == ConfigRequest.Configuration)
                    {
                        logger.Info(startFileMessage + "Product Number: [" + this.ProductNumber + "] FWVersion: [" + this.FWVersion + "] Serial Number: [" + this.SerialNumber + "]");
                        // The file version "1.2" is sent with the product number, firmware version
                        // and serial number.
                        this.JsonConfigurationSettings = fibonacciServiceClientChannel.GetConfigurationProfile(FiboConfigurationFileVersion, this.ProductNumber, this.FWVersion, this.SerialNumber);
                        // The runtime type decides which cache file the response is written to.
                        typeClass = this.JsonConfigurationSettings.GetType();
                    }
                    else
                    {
                        this.WhitelistSettings = fibonacciServiceClientChannel.GetWhitelist(FiboConfigurationFileVersion);
                        typeClass = this.WhitelistSettings.GetType();
                    }

                    // The status code is read after the call returns, still inside the scope. A
                    // non-2xx reply normally surfaces as an exception from the call and is handled
                    // by the catch blocks below.
                    result = WebOperationContext.Current.IncomingResponse.StatusCode;

                    switch (result)
                    {
                        case HttpStatusCode.MethodNotAllowed:
                            returnValue = HPFiboError.CommunicationError;
                            logger.Warn(startFileMessage + "Error reading from the server.");
                            logger.Warn(startFileMessage + "HTTP status 405: Client issues a request using a method (HTTP verb) other than GET.");
                            break;
                        case HttpStatusCode.OK:
                            returnValue = HPFiboError.Success;
                            // Only an OK reply is cached. The whitelist always goes to
                            // server_whitelist.json, while the configuration goes to a file named
                            // after the serial number.
                            if (typeClass == typeof(FibWhitelist))
                            {
                                // WriteConfiguration overwrites FilePath with the cache path, so
                                // later readers of FilePath see the cache file.
                                this.WriteConfiguration("HP DesignJet Utility", typeClass, string.Empty, FiboFormatFile.Json);
                            }

                            if (typeClass == typeof(FibConfiguration))
                            {
                                this.WriteConfiguration("HP DesignJet Utility", typeClass, this.SerialNumber, FiboFormatFile.Json);
                            }

                            logger.Info(startFileMessage + "Success reading from the server.");
                            logger.Info(startFileMessage + "HTTP status 200: The request succeeded.");
                            break;
                        case HttpStatusCode.InternalServerError:
                            returnValue = HPFiboError.CommunicationError;
                            logger.Warn(startFileMessage + "Error reading from the server.");
                            logger.Warn(startFileMessage + "HTTP status 500: A generic error has occurred on the server.");
                            break;
                        default:
                            returnValue = HPFiboError.CommunicationError;
                            logger.Warn(startFileMessage + "Error reading from the server.");
                            logger.Warn(startFileMessage + "Other HTTP status: general server errors.");
                            break;
                    }
                }
            }
            catch (ProtocolException ex)
            {
                // A ProtocolException is thrown when the connection is closed or when the server has detected a statement or request that does not make sense,
                // and are thrown in the context of a SOAP communication.
                // This exception is created by the server when it intends to convey the content of the exception to the client.
                returnValue = HPFiboError.ServerError;
                logger.Warn(startFileMessage + "Error reading from the server.");
                logger.Warn("Error in sending GET - " + ex.Message);
            }
            catch (SerializationException ex)
            {
                returnValue = HPFiboError.InvalidOperation;
                logger.Warn(startFileMessage + "Error reading from the server.");
                logger.Warn("NFiboConfigurator:ExecuteRequestConfigurationFile() - " + ex.Message);
            }
            catch (ArgumentException ex)
            {
                returnValue = HPFiboError.InvalidOperation;
                logger.Warn(startFileMessage + "Error reading from the server.");
                logger.Warn("NFiboConfigurator:ExecuteRequestConfigurationFile() - " + ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                returnValue = HPFiboError.InvalidOperation;
                logger.Warn(startFileMessage + "Error reading from the server.");
                logger.Warn("NFiboConfigurator:ExecuteRequestConfigurationFile() - " + ex.Message);
            }
            catch (CommunicationException ex)
            {
                // Cord not present, but the HTTP GET would not be executed.
                returnValue = HPFiboError.CommunicationError;
                logger.Warn(startFileMessage + "Error reading from the server.");
                logger.Warn("NFiboConfigurator:ExecuteRequestConfigurationFile() - " + ex.Message);
            }
            catch (TimeoutException ex)
            {
                // Time spent of operation has been exceeded. More probable if the request will response after the timeout value
                returnValue = HPFiboError.CommunicationError;
                logger.Warn(startFileMessage + "Error reading from the server.");
                logger.Warn("NFiboConfigurator:ExecuteRequestConfigurationFile() - " + ex.Message);
            }
            catch (Exception ex)
            {
                returnValue = HPFiboError.ServerError;
                logger.Warn(startFileMessage + "Error reading from the server.");
                logger.Warn("Error in sending GET - " + ex.Message);
            }
            finally
            {
                // Dispose if conditions are met until this point
                if (fibonacciServiceClient != null)
                {
                    fibonacciServiceClient.Dispose();
                }

                if (fibonacciServiceClientChannel != null)
                {
                    ((IDisposable)fibonacciServiceClientChannel).Dispose();
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Load defult LEDM configuration settings 
        /// </summary>
        public void LoadDefaultConfigurationLEDM()
        {
            // This replaces any configuration loaded earlier.
            this.JsonConfigurationSettings = new FibConfigurationDefaultLEDM();
        }

        /// <summary>
        /// Load defult XDM configuration settings 
        /// </summary>
        public void LoadDefaultConfigurationXDM()
        {
            this.JsonConfigurationSettings = new FibConfigurationDefaultXDM();
        }

        /// <summary>
        /// Load whitelist 
        /// </summary>
        /// <returns>a list of transaction URLs or null</returns>
        public string[] LoadJsonWhitelist()
        {
            string[] returnValue = null;
            // Fallback order is server, then the cached whitelist file, then the built-in list.
            // Each failure moves on to the next source.
            if (this.ExecuteRequestConfigurationFile(ConfigRequest.Whitelist) == HPFiboError.Success)
            {
                returnValue = this.WhitelistSettings.DataWhitelist;
                logger.Info("WHITE_LIST: Success reading server whitelist.");
            }
            else if (this.LoadJsonLocalFileWhitelist("HP DesignJet Utility") == HPFiboError.Success)
            {
                returnValue = this.WhitelistSettings.DataWhitelist;
                logger.Info("WHITE_LIST: Success reading file whitelist.");
            }
            else
            {
                this.DataWhitelist();
                returnValue = this.WhitelistSettings.DataWhitelist;
                logger.Info("WHITE_LIST: Success reading Hardcoded whitelist.");
            }

            return returnValue;
        }

        /// <summary>
        /// Method to get Collection configuration 
        /// </summary>
        /// <param name="item">element name</param>
        /// <param name="collection">element name</param>
        /// <returns>return the value of the collection properties</returns>
        protected Dictionary<string, string> GetXmlConfigCollection(string item, string collection)
        {
            // Now read configuration parameters
            IEnumerable<XElement> collectionElement = from el in this.xmlConfigContent.Element(this.module.ToString()).Element(item).Descendants(collection)
                                                      select el;

            Dictionary<string, string> collectionElements = new Dictionary<string, string>();
            foreach (XElement children in collectionElement)
            {
                // Every matching element needs both "name" and "value" attributes. A repeated name
                // makes Add throw ArgumentException.
                collectionElements.Add(children.Attribute("name").Value, children.Attribute("value").Value);
            }

            return collectionElements;
        }

        /// <summary>
        /// Method to Open xml configuration file 
        /// </summary>
        /// <param name="path">configuration file path</param>
        /// <param name="createIfNotExists">if set generates a new config file to default values
        /// If not the functions can fail because doesn't not exists this file</param>
        /// <returns>true if the file Exists</returns>
        protected bool OpenXmlConfigFile(string path, bool createIfNotExists)
        {
            bool res = false;

            if (File.Exists(path))
            {
                // Deserialize reads from FilePath, not from the path argument, so callers must set
                // FilePath to the same file before calling. LoadXmlConfiguration does this for
                // both of its attempts.
                this.Deserialize(this.ConfigurationSettings.GetType(), FiboFormatFile.Xml);

                // Gets the file information (Filters/.z files / AIO HW) wich won't be written in the xml file to keep it simples
                if (this.ConfigurationSettings.CheckNewVersionFile())
                {
                    // When CheckNewVersionFile returns true, the file is rewritten from the
                    // in-memory settings before it is loaded as an XElement.
                    this.SerializeXml();
                }

                // Try to open the file
                try
                {
                    // XElement.Load parses the file again, separately from the typed
                    // deserialization above. Both must succeed for reads to use the file.
                    this.xmlConfigContent = XElement.Load(path);
                }
                catch (XmlException)
                {
                    // A file that does not parse as XML is overwritten with the current in-memory
                    // settings and a new UUID.
                    this.CreateNewAndLoadConfigFile(path);
                }

                // This returns true even when the file had to be recreated.
                res = true;
            }
            else
            {
                // File doesn't exist
                // Create a basic one if createIfNotExists is set
                if (createIfNotExists)
                {
                    this.CreateNewAndLoadConfigFile(path);
                    // This returns false even though the file was created and loaded, so
                    // IsXmlLoaded stays false and values come from the default methods until the
                    // next load.
                    return res;
                }
            }

            return res;
        }

        /// <summary>
        /// Method to Open json file 
        /// </summary>
        /// <param name="objectType">The configuration class object type</param>
        /// <param name="path">configuration file path</param>
        /// <returns>true if the file exists and was deserialized sucessfully</returns>
        protected bool OpenJsonFile(Type objectType, string path)
        {
            bool res = false;

            // The existence check uses the path argument but Deserialize reads FilePath. The two
            // must be the same file, which every caller here ensures by assigning FilePath first.
            if (File.Exists(path) &&
                this.Deserialize(objectType, FiboFormatFile.Json) == HPFiboError.Success)
            {
                res = true;
            }

            return res;
        }

        /// <summary>
        /// Gets the default value of a configuration item
        /// </summary>
        /// <param name="item">element name</param>
        /// <returns>The default value</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Configurer, Reviewed. It is OK")]
        protected abstract string GetDefaultConfigValue(string item);

        /// <summary>
        /// Sets the default value of a configuration item
        /// </summary>
        /// <param name="item">element name</param>
        /// <param name="value">value to modify</param>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Configurer, Reviewed. It is OK")]
        protected abstract void SetDefaultConfigValue(string item, string value);

        /// <summary>
        /// Gets the default collection of a configuration item
        /// </summary>
        /// <param name="item">element name</param>
        /// <param name="collection">collection name</param>
        /// <returns>The default collection values</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Configurer, Reviewed. It is OK")]
        protected abstract Dictionary<string, string> GetDefaultConfigCollection(string item, string collection);

        /// <summary>
        /// Method to Create The config file if it not exists 
        /// </summary>
        /// <param name="path">configuration file path</param>
        private void CreateNewAndLoadConfigFile(string path)
        {
            // gets UUID and serialize PUA configuration
            this.configurationInfo.UUID.ValueUUID = NFiboConfiguratorInfo.CreateUUID();
            // SerializeXml writes to FilePath, while the load below reads path. Both must name the
            // same file.
            this.SerializeXml();
            this.xmlConfigContent = XElement.Load(path);
        }

        /// <summary>
        /// Deserialize json class file  
        /// </summary>
        /// <param name="jsonTypeObject">The object type wants to be de-serialize</param>
        /// <returns>HPFiboError true if the file Exists</returns>
        private HPFiboError ReadJsonFile(Type jsonTypeObject)
        {
            HPFiboError returnValue = HPFiboError.Unknown;

            try
            {
                DataContractJsonSerializer serial = new DataContractJsonSerializer(jsonTypeObject);
                string fileContent = File.ReadAllText(this.FilePath);

                // ReadAllText has already decoded the file, so the text is re-encoded as UTF-16
                // for the serializer. DataContractJsonSerializer detects UTF-16 from the bytes, so
                // this works whatever encoding the file on disk used.
                using (MemoryStream fs = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(fileContent)))
                {
                    if (jsonTypeObject == typeof(FibConfiguration))
                    {
                        // "as" yields null when the result is not a FibConfiguration.
                        this.JsonConfigurationSettings = serial.ReadObject(fs) as FibConfiguration;
                    }
                    else
                    {
                        this.WhitelistSettings = serial.ReadObject(fs) as FibWhitelist;
                    }
                }

                returnValue = HPFiboError.Success;
            }
            catch (SerializationException)
            {
                returnValue = HPFiboError.InvalidOperation;
                logger.Error("NFiboConfigurator:ReadJsonFile() - Malformed json format.");
            }
            catch (FileNotFoundException)
            {
                // Only FileNotFoundException is mapped here. Other I/O exceptions propagate to the
                // caller.
                returnValue = HPFiboError.FileNotFound;
                logger.Error("NFiboConfigurator:ReadJsonFile() - File Not Found Exception.");
            }
            catch (InvalidOperationException)
            {
                returnValue = HPFiboError.InvalidOperation;
                logger.Error("NFiboConfigurator:ReadJsonFile() - Invalid Operation Exception.");
            }
            catch (ArgumentException)
            {
                // An empty FilePath makes ReadAllText throw ArgumentException, which is reported
                // as Unknown.
                returnValue = HPFiboError.Unknown;
                logger.Error("NFiboConfigurator:ReadJsonFile() - Unknown Exception.");
            }

            return returnValue;
        }

        /// <summary>
        /// Deserialize conf xml file  
        /// </summary>
        /// <param name="objectType">The object type wants to be de-serialize</param>
        /// <returns>true if the file Exists</returns>
        private HPFiboError ReadXmlFile(Type objectType)
        {
            HPFiboError returnValue = HPFiboError.Unknown;

            FileStream fs = null;

            try
            {
                // Delete the xmlns=\"\" and xmlns:xsd=\"\" xmlns:xsi=\"\" generated by the serialize function
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                ns.Add(string.Empty, string.Empty);

                // Serialize the ConfigurationInfo
                XmlSerializer serial = new XmlSerializer(objectType);
                fs = new FileStream(this.FilePath, FileMode.Open);
                // DTDs are rejected and no external resolver is used, so the settings file cannot
                // pull in outside content while it is parsed.
                XmlReader reader = new XmlTextReader(fs) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };

                // Only NFiboConfiguratorInfo is stored. Any other type is not deserialized, yet
                // the method still returns Success.
                if (objectType == typeof(NFiboConfiguratorInfo))
                {
                    this.configurationInfo = (NFiboConfiguratorInfo)serial.Deserialize(reader);
                }
                
                fs.Close();
                fs = null;
                returnValue = HPFiboError.Success;
            }
            catch (FileNotFoundException)
            {
                // On failure the settings fall back to a new default instance.
                returnValue = HPFiboError.FileNotFound;

                // asign default values
                this.configurationInfo = new NFiboConfiguratorInfo();
                logger.Error("NFiboConfigurator:ReadXmlFile() - File Not Found Exception.");
            }
            catch (InvalidOperationException)
            {
                returnValue = HPFiboError.InvalidOperation;

                // asign default values
                this.configurationInfo = new NFiboConfiguratorInfo();
                logger.Error("NFiboConfigurator:ReadXmlFile() - Invalid Operation Exception.");
            }
            finally
            {
                // Dispose if conditions are met until this point
                if (fs != null)
                {
                    fs.Dispose();
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Load xml configuration  
        /// </summary>
        /// <param name="name">The name in the /AppData/Roaming/HP/&lt;&lt;name&gt;&gt; path</param>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "appdata has been reviewed. It is OK")]
        private void LoadXmlConfiguration(string name)
        {
            // Local application path config file    
            this.FilePath = this.xmlFileName;

            // Open XmlConfig file
            this.IsXmlLoaded = this.OpenXmlConfigFile(this.xmlFileName, false);

            // If application path doesn't exists try to open the file from the ApplicationData
            if (!this.IsXmlLoaded && name != null && name.Length > 0)
            {
                // Get the app path where the application xml configuration file is supposed to be
                this.FilePath = MakeConfigPath(name);

                if (!File.Exists(this.FilePath))
                {
                    logger.Info("Can not load the xml configuration file \"" + this.FilePath + "\" from app folder.");
                }

                if (this.FilePath != null && this.FilePath.Length > 0)
                {
                    // CreateFolderIfNotExist and return the good value
                    CreateFolderIfNotExist(this.FilePath);
                    // For example "...\Roaming\HP\HP DesignJet Utility\ncipcfg.xml". This second
                    // attempt creates the file with defaults if it is missing.
                    this.FilePath = Path.GetFullPath(Path.Combine(this.FilePath, this.xmlFileName));

                    // We want the file to be created
                    this.IsXmlLoaded = this.OpenXmlConfigFile(this.FilePath, true);

                    if (this.IsXmlLoaded == false)
                    {
                        logger.Error("Can not load the XLM configuration file from appdata folder.");
                    }
                }
            }
        }

        /// <summary>
        /// Load json configuration  
        /// </summary>
        /// <param name="name">The name in the /AppData/Roaming/HP/&lt;&lt;name&gt;&gt; path</param>
        /// <param name="configType">The file configuration type</param>
        /// <returns>Return the configuration request response</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "apppdata, reviewed. It is OK")]
        private HPFiboError LoadJsonLocalFileConfiguration(string name, FiboHelperConfigurationType configType)
        {
            HPFiboError returnValue = HPFiboError.Unknown;

            // Local application path config file    
            if (string.IsNullOrEmpty(this.FilePath))
            {
                // A FilePath that was set earlier is tried first. The bare file name is used only
                // when nothing was set, and it resolves against the current working directory.
                this.FilePath = configType == FiboHelperConfigurationType.LEDM ?
                    this.ledmFileName : this.xdmFileName;
            }

            // Open json file
            this.IsJsonLoaded = this.OpenJsonFile(typeof(FibConfiguration), this.FilePath);

            // If application path doesn't exists try to open the file from the ApplicationData
            if (!this.IsJsonLoaded && name != null && name.Length > 0)
            {
                // Get the app path where the application json configuration file is supposed to be
                this.FilePath = MakeJsonConfigPath();
                if (this.FilePath != null && this.FilePath.Length > 0)
                {
                    string jsonFileName = configType == FiboHelperConfigurationType.LEDM ?
                        this.ledmFileName : this.xdmFileName;
                    this.FilePath = Path.GetFullPath(Path.Combine(this.FilePath, jsonFileName));

                    // We want the file to be created
                    this.IsJsonLoaded = this.OpenJsonFile(typeof(FibConfiguration), this.FilePath);

                    if (this.IsJsonLoaded == true)
                    {
                        returnValue = HPFiboError.Success;
                        logger.Info("NFiboConfigurator:LoadJsonLocalFileConfiguration - Local JSON file loaded correctly.");
                        logger.Info("CONFIG_FILE: Success reading " + configType + " local config file.");
                    }
                    else
                    {
                        logger.Error("NFiboConfigurator:LoadJsonLocalFileConfiguration - Cannot load the JSON local configuration file from appdata folder.");
                        logger.Error("CONFIG_FILE: Error reading " + configType + " local config file.");
                        returnValue = HPFiboError.FileNotFound;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Load json configuration  
        /// </summary>
        /// <param name="name">The name in the /AppData/Roaming/HP/&lt;&lt;name&gt;&gt; path</param>
        /// <param name="configType">The file configuration type</param>
        private void LoadJsonConfiguration(string name, FiboHelperConfigurationType configType)
        {
            // Load hardcoded values
            logger.Info("CONFIG_FILE: Firstly the HARDCODED CONFIG FILE is loaded.");
            if (configType == FiboHelperConfigurationType.LEDM)
            {
                // Built-in defaults are loaded first, so whatever the server, the cache and the
                // local file fail to supply, JsonConfigurationSettings still holds usable values.
                this.LoadDefaultConfigurationLEDM();
                logger.Info("CONFIG_FILE: Success reading LEDM Hardcoded config file.");
            }
            else
            {
                this.LoadDefaultConfigurationXDM();
                logger.Info("CONFIG_FILE: Success reading XDM Hardcoded config file.");
            }

            // If server request is success save the config file server obtained and  load it
            if (this.ExecuteRequestConfigurationFile(ConfigRequest.Configuration) != HPFiboError.Success)
            {
                // The cache file is keyed by serial number, for example
                // "printer_serv_conf_ABC123.json". With an empty SerialNumber the path is empty,
                // ReadAllText throws ArgumentException, and the result is Unknown.
                this.FilePath = ConfigurationCipFilesPath(name, typeof(FibConfiguration), this.SerialNumber);

                // Open Json file
                this.IsJsonLoaded = this.OpenJsonFile(typeof(FibConfiguration), this.FilePath);

                if (!this.IsJsonLoaded)
                {
                    logger.Info("CONFIG_FILE: Error reading caching Server config file.");

                    // Get configuration file previously saved 
                    this.LoadJsonLocalFileConfiguration(name, configType);
                }
                else
                {
                    logger.Info("CONFIG_FILE: Success reading caching Server config file.");
                }
            }
        }

        /// <summary>
        /// Load Json whitelist  
        /// </summary>
        /// <param name="name">The name passed by parameter. Expected
        /// HP DesignJet Utility or Web Setup AIO if not definitions.
        /// </param>
        /// <returns>Return the whitelist request response</returns>
        private HPFiboError LoadJsonLocalFileWhitelist(string name)
        {
            HPFiboError returnValue = HPFiboError.Unknown;

            // Get the app path where the application json configuration file is supposed to be
            this.FilePath = ConfigurationCipFilesPath(name, typeof(FibWhitelist), string.Empty);
            
            // Open json file
            this.IsJsonLoaded = this.OpenJsonFile(typeof(FibWhitelist), this.FilePath);

            if (this.IsJsonLoaded == true)
            {
                returnValue = HPFiboError.Success;
                logger.Info("NFiboConfigurator:LoadJsonLocalFileWhitelist - Local JSON whitelist file loaded correctly.");
            }
            else
            {
                logger.Error("NFiboConfigurator:LoadJsonLocalFileWhitelist - Can not load the JSON whitelist local configuration file from appdata folder.");
                returnValue = HPFiboError.FileNotFound;
            }

            return returnValue;
        }

        /// <summary>
        /// Load Hardcoded whitelist  
        /// </summary>
        private void DataWhitelist()
        {
            // This is the last fallback of LoadJsonWhitelist and replaces any earlier whitelist.
            this.WhitelistSettings = new FibWhitelistDefault();
        }
    }
}
