namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Reflection;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Xml;
    using System.Xml.Serialization;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
    using log4net;

    /// <summary>
    /// ConfigurationManager class.
    /// This class use singleton pattern.
    /// </summary>
    public class ConfigurationManager
    {
        /// <summary>
        /// Name of the configuration XML file.
        /// </summary>
        private static string fileName = "hppucfg.xml";

        /// <summary>
        /// Name of the configuration printers driverless XML file.
        /// </summary>
        private static string printersConfigFileName = "nprnlistcfg.xml";

        /// <summary>
        /// Name of the configuration papers XML file.
        /// </summary>
        private static string papersConfigFileName = "medialist.xml";

        /// <summary>
        /// Logger object for logging errors and information
        /// into a TXT.
        /// </summary>
        private static ILog logger = LogManager.GetLogger(typeof(HPDesignjetUtilityLogger));

        /// <summary>
        /// Only instance allow for this class.
        /// </summary>
        private static volatile ConfigurationManager instance;

        /// <summary>
        /// Internal object for synchronise class for thread.
        /// </summary>
        private static object sync = new object();

        /// <summary>
        /// Configuration info object.
        /// </summary>
        private ConfigurationManagerInfo configurationInfo = new ConfigurationManagerInfo();

        /// <summary>
        /// Printers driverless configuration info object.
        /// </summary>
        private ConfigurationPrintersDriverlessInfo printersDriverlessInfo = new ConfigurationPrintersDriverlessInfo();

        /// <summary>
        /// Papers to write configuration info object.
        /// </summary>
        private ConfigurationPaperInfo papersToWriteInfo = new ConfigurationPaperInfo();

        /// <summary>
        /// Path of the configuration.
        /// </summary>
        private string configFilePath;

        /// <summary>
        /// Path of the printers driverless configuration.
        /// </summary>
        private string printersConfigFilePath;

        /// <summary>
        /// Path of the configuration file.
        /// </summary>
        private string papersConfigFilePath;

        /// <summary>
        /// Initializes a new instance of the ConfigurationManager class.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "appdata has been reviewed. It is OK")]
        protected ConfigurationManager()
        {
            string applicationDataPath = MakeApplicationDataPath(AppSettings.Default.CompanyName, AppSettings.Default.ApplicationName);
            string lfpDataPath = MakeApplicationDataPath(AppSettings.Default.CompanyName, "LFPDriver");

            CreateFolderIfNotExist(applicationDataPath);

            if (Directory.Exists(applicationDataPath))
            {
                this.configFilePath = applicationDataPath + fileName;
                this.printersConfigFilePath = applicationDataPath + printersConfigFileName;
            }
            else
            {
                this.configFilePath = fileName;
                this.printersConfigFilePath = printersConfigFileName;
            }

            CreateFolderIfNotExist(lfpDataPath);

            if (Directory.Exists(lfpDataPath))
            {
                this.papersConfigFilePath = lfpDataPath + papersConfigFileName;
            }
            else
            {
                this.papersConfigFilePath = papersConfigFileName;
            }
        }

        /// <summary>
        /// Finalizes an instance of the ConfigurationManager class.
        /// </summary>
        ~ConfigurationManager()
        {
            try
            {
                SaveToDisk(FormatFile.Binary);
            }
            catch (Exception ex)
            {
                logger.Error("ConfigurationManager:~ConfigurationManager() - " + ex.Message);
            }
        }

        /// <summary>
        /// Gets or sets the path of the config XML file.
        /// </summary>
        /// <value>Path of the config XML file.</value>
        public string ConfigFilePath
        {
            get { return this.configFilePath; }
            set { this.configFilePath = value; }
        }

        /// <summary>
        /// Gets or sets the path of the printer driverless config XML file.
        /// </summary>
        /// <value>Path of the config XML file.</value>
        public string PrintersConfigFilePath
        {
            get { return this.printersConfigFilePath; }
            set { this.printersConfigFilePath = value; }
        }

        /// <summary>
        /// Gets or sets the path of the papers config XML file.
        /// </summary>
        /// <value>Path of the config XML file.</value>
        public string PapersConfigFilePath
        {
            get { return this.papersConfigFilePath; }
            set { this.papersConfigFilePath = value; }
        }

        /// <summary>
        /// Gets or sets the name of the config XML file.
        /// </summary>
        /// <value>Name of the config XML file.</value>
        public static string ConfigFileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// Gets or sets the name of the drierless printers
        /// config XML file.
        /// </summary>
        /// <value>Name of the drierless printers.</value>
        public static string PrintersConfigFileName
        {
            get { return printersConfigFileName; }
            set { printersConfigFileName = value; }
        }

        /// <summary>
        /// Gets or sets the name of the papers config XML file.
        /// </summary>
        /// <value>Name of the material config XML file.</value>
        public static string PapersConfigFileName
        {
            get { return papersConfigFileName; }
            set { papersConfigFileName = value; }
        }

        /// <summary>
        /// Gets the Application Name.
        /// </summary>
        /// <value>Application Name.</value>
        public static string ApplicationName
        {
            get { return AppSettings.Default.ApplicationName; }
        }

        /// <summary>
        /// Gets the version of the process
        /// (ej. 1.1.0.0).
        /// </summary>
        /// <value>Version of the process.</value>
        public static Version CurrentVersion
        {
            get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version; }
        }

        /// <summary>
        /// Gets the Company Name.
        /// </summary>
        /// <value>Company Name.</value>
        public static string CompanyName
        {
            get { return AppSettings.Default.CompanyName; }
        }

        /// <summary>
        /// Gets, checks if an instance have been created, if not, creates the only
        /// one, return the only instance create.
        /// </summary>
        /// <value>The only instance created form this class.</value>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This property would be used if methods using it are called.")]
        public static ConfigurationManager Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (sync)
                    {
                       if (instance == null)
                       {
                       instance = new ConfigurationManager();

                        if (instance != null)
                        {
                            instance.LoadFromDisk(FormatFile.Binary);
                        }
                        } // end if
                    } // end lock
                } // end if

                return instance;
            }
        }

        /// <summary>
        /// Gets or sets the instance of the configuration manager object.
        /// </summary>
        /// <value>The instance of the configuration manager object.</value>
        protected static ConfigurationManager GetInstance
        {
            get { return instance; }
            set { instance = value; }
        }

        /// <summary>
        /// Gets the instance of the object ConfigurationManagerInfo, using
        /// for serialize and deserialize the configuration properties.
        /// </summary>
        /// <value>Instance of the object ConfigurationManagerInfo.</value>
        public ConfigurationManagerInfo ConfigurationSettings
        {
            get
            {
                return this.configurationInfo;
            }
        }

        /// <summary>
        /// Gets the instance of the object ConfigurationPrintersDriverlessInfo, using
        /// for serialize and deserialize the printers driverless configuration properties.
        /// </summary>
        /// <value>Instance of the object ConfigurationPrintersDriverlessInfo.</value>
        public ConfigurationPrintersDriverlessInfo ConfigurationPrintersDriverlessSettings
        {
            get
            {
                return this.printersDriverlessInfo;
            }
        }

        /// <summary>
        /// Gets the instance of the object ConfigurationPaperInfo, using
        /// for serialize and deserialize the papers to write in printer
        /// to configuration properties.
        /// </summary>
        /// <value>Instance of the object ConfigurationPaperInfo.</value>
        public ConfigurationPaperInfo ConfigurationPapersToWriteSettings
        {
            get
            {
                return this.papersToWriteInfo;
            }
        }

        /// <summary>
        /// Serialize configuration.
        /// </summary>
        /// <param name="format">format the serialize method use.</param>
        public void SaveToDisk(FormatFile format)
        {
            logger.Info("Saving application settings to disk.");
            this.Serialize(format);
        }

        /// <summary>
        /// DeserializeXmlFormat configuration.
        /// </summary>
        /// <param name="format">format the deserialize method use.</param>
        [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1127:GenericTypeConstraintsMustBeOnOwnLine", Justification = "It is OK.")]
        public void LoadFromDisk(FormatFile format)
        {
            logger.Info("Loading application settings from disk.");

            switch (format)
            {
                case FormatFile.Binary:
                    this.configurationInfo = DeserializeBinaryFormat(this.configFilePath);
                    this.configurationInfo.PreventInvalidDefaultValues();
                    break;
                case FormatFile.Xml:
                    this.printersDriverlessInfo = DeserializeXmlFormat(this.printersConfigFilePath);
                    break;
                case FormatFile.EncryptedXml:
                    this.papersToWriteInfo = DeserializeEncryptedXmlFormat(this.papersConfigFilePath);
                    break;                    
                default:
                    break;
            }
        }

        /// <summary>
        /// This method Deserialize from data driven controler.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>The object ConfigurationManagerInfo.</returns>
        protected static ConfigurationManagerInfo DeserializeBinaryFormat(string filePath)
        {
            ConfigurationManagerInfo info = null;
            FileStream fStream = null;

            try
            {
                fStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                BinaryFormatter serializer = new BinaryFormatter();

                info = (ConfigurationManagerInfo)serializer.Deserialize(fStream);
                fStream.Close();
                fStream = null;
            }
            catch (IOException)
            {
                info = new ConfigurationManagerInfo();
                logger.Error("ConfigurationManager:DeserializeBinaryFormat() - IO Exception.");
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                info = new ConfigurationManagerInfo();
                logger.Error("ConfigurationManager:DeserializeBinaryFormat() - Serialization Exception.");
            }
            finally
            {
                if (fStream != null)
                {
                    fStream.Dispose();
                }
            }

            return info;
        }

        /// <summary>
        /// Deserialize printer driverless configuration.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>The configuration printer driverless info object.</returns>
        protected static ConfigurationPrintersDriverlessInfo DeserializeXmlFormat(string filePath)
        {
            ConfigurationPrintersDriverlessInfo info = null;
            FileStream fStream = null;
           
            try
            {
                XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                namespaces.Add(string.Empty, string.Empty);

                XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationPrintersDriverlessInfo));
                fStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);

                XmlReader reader = new XmlTextReader(fStream) { DtdProcessing = DtdProcessing.Prohibit };
                info = (ConfigurationPrintersDriverlessInfo)serializer.Deserialize(reader);
                fStream.Close();
                fStream = null;
            }            
            catch (FileNotFoundException)
            {
                info = new ConfigurationPrintersDriverlessInfo();
                logger.Error("ConfigurationManager:DeserializeXmlFormat() - File Not Found Exception.");
            }
            catch (InvalidOperationException)
            {
                info = new ConfigurationPrintersDriverlessInfo();
                logger.Error("ConfigurationManager:DeserializeXmlFormat() - Invalid Operation Exception.");
            }
            finally
            {
                // In case another exception is thrown make sure the the file is not locked.
                if (fStream != null)
                {
                    fStream.Dispose();
                }
            }

            return info;
        }

        /// <summary>
        /// Deserialize paper encrypted configuration format.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>The configuration paper info objecto.</returns>
        protected static ConfigurationPaperInfo DeserializeEncryptedXmlFormat(string filePath)
        {
            ConfigurationPaperInfo info = null;
            FileStream fStream = null;

            try
            {
                XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                namespaces.Add(string.Empty, string.Empty);

                XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationPaperInfo));
                fStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);

                StreamReader streamReader = new StreamReader(fStream);
                CryptographyService cryptoSvc = new CryptographyService();
                cryptoSvc.InitializeSeed();
                string decrypted = cryptoSvc.Decrypt(streamReader.ReadToEnd());
                MemoryStream ms = new MemoryStream();
                StreamWriter streamWriter = new StreamWriter(ms);
                streamWriter.Write(decrypted);
                streamWriter.Flush();
                ms.Seek(0, SeekOrigin.Begin);
                XmlReader reader = new XmlTextReader(ms) { DtdProcessing = DtdProcessing.Prohibit };
                info = (ConfigurationPaperInfo)serializer.Deserialize(reader);
                fStream.Close();
                fStream = null;
            }
            catch (FileNotFoundException)
            {
                info = new ConfigurationPaperInfo();
                logger.Error("ConfigurationManager:DeserializeEncryptedXmlFormat() - File Not Found Exception.");
            }
            catch (InvalidOperationException)
            {
                info = new ConfigurationPaperInfo();
                logger.Error("ConfigurationManager:DeserializeEncryptedXmlFormat() - Invalid Operation Exception.");
            }
            finally
            {
                // In case another exception is thrown make sure the the file is not locked.
                if (fStream != null)
                {
                    fStream.Dispose();
                }
            }

            return info;
        }

        /// <summary>
        /// Serialize actually object format.
        /// </summary>
        /// <param name="formatFile">The format file.</param>
        public void Serialize(FormatFile formatFile)
        {
            switch (formatFile)
            {
                case FormatFile.Binary:
                    this.SerializeBinaryFormat();
                    break;
                case FormatFile.Xml:
                    this.SerializeXmlFormat();
                    break;             
                case FormatFile.EncryptedXml:
                    this.SerializeEncryptedXmlFormat();
                    break;    
                default:
                    break;
            }
        }

        /// <summary>
        /// Serialize binary format.
        /// </summary>
        protected void SerializeBinaryFormat()
        {
            FileStream fStream = null;

            try
            {
                fStream = new FileStream(this.configFilePath, FileMode.Create);
                BinaryFormatter serializer = new BinaryFormatter();
                serializer.Serialize(fStream, this.configurationInfo);
                fStream.Close();
                fStream = null;
            }
            finally
            {
                if (fStream != null)
                {
                    fStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Serialize XML format.
        /// </summary>
        protected void SerializeXmlFormat()
        {
            FileStream fStream = null;
           
            try
            {
                XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                namespaces.Add(string.Empty, string.Empty);

                XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationPrintersDriverlessInfo));
                fStream = new FileStream(this.printersConfigFilePath, FileMode.Create);
                serializer.Serialize(fStream, this.printersDriverlessInfo, namespaces);
                fStream.Close();
                fStream = null;
            }
            catch (Exception ex)
            {
                logger.Error("ConfigurationManager:DeserializeXmlFormat() - " + ex.Message);
            }
            finally
            {
                if (fStream != null)
                {
                    fStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Serialize encrypted XML format.
        /// </summary>
        protected void SerializeEncryptedXmlFormat()
        {
            logger.Info("ConfigurationManager:SerializeEncryptedXmlFormat() - BEGIN.");
            TextWriter textWriter = null;
            TextWriter textWriterBackup = null;
            string filePath = Path.GetDirectoryName(PapersConfigFilePath) + "\\TEST";

            try
            {
                // Add fake namespace.
                XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                namespaces.Add(string.Empty, string.Empty);
                
                XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationPaperInfo));
                MemoryStream originalStream = new MemoryStream();
                StreamReader streamReader = new StreamReader(originalStream);
                serializer.Serialize(originalStream, this.papersToWriteInfo, namespaces);

                CryptographyService cryptoSvc = new CryptographyService();
                cryptoSvc.InitializeSeed();
                originalStream.Seek(0, SeekOrigin.Begin);
                textWriter = new StreamWriter(PapersConfigFilePath, false);
                textWriter.Write(cryptoSvc.Encrypt(streamReader.ReadToEnd()));
                textWriter.Flush();

                if (Directory.Exists(filePath))
                {
                    FileStream fStream = null;

                    fStream = new FileStream(filePath + "\\" + papersConfigFileName, FileMode.Create);
                    serializer.Serialize(fStream, this.papersToWriteInfo, namespaces);
                    fStream.Close();
                    fStream = null;
                }
            }
            catch (Exception ex)
            {
                logger.Error("ConfigurationManager:SerializeEncryptedXmlFormat() - " + ex.Message);
            }
            finally
            {
                if (textWriter != null)
                {
                    textWriter.Close();
                }

                if (textWriterBackup != null)
                {
                    textWriterBackup.Close();
                }
            }

            logger.Info("ConfigurationManager:SerializeEncryptedXmlFormat() - END.");
        }

        /// <summary>
        /// Make folder path for specific company and application.
        /// </summary>
        /// <param name="companyName">Company name.</param>
        /// <param name="name">Application name.</param>
        /// <returns>Application configuration Path.</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "appdata has been reviewed. It is OK")]
        protected static string MakeApplicationDataPath(string companyName, string name)
        {
            string configPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string fileName = companyName + "\\" + name + "\\";
            string returnValue = System.IO.Path.Combine(configPath, fileName);
            logger.Info("XML configuration path: '" + returnValue + "'");

            return returnValue;
        }

        /// <summary>
        /// Creates a folder if doesn't exist.
        /// </summary>
        /// <param name="filePath">The rute of the folder to create.</param>
        public static void CreateFolderIfNotExist(string filePath)
        {
            if (!string.IsNullOrEmpty(filePath))
            {
                if (!File.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
            }
        }
    }
}
