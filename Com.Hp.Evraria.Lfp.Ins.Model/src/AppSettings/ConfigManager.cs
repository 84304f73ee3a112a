/*
 * Loads the installer's XML configuration and string catalog into two static slots that the rest
 * of the program reads through the ConfigData and LocalizationData properties. Deserialize<T>
 * picks the slot from T and hands the file path to DeserializeXML, which maps the file onto the
 * type with XmlSerializer. DeserializeXML logs and swallows every failure and returns null, so a
 * slot holds null until a load succeeds, and again after a later load fails. Each call replaces
 * whatever the slot held before.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using Com.Hp.Evraria.Lfp.Ins.Model.AppSettingsLocalization;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;

namespace Com.Hp.Evraria.Lfp.Ins.Model.AppSettings
{
    /// <summary>
    /// Config manager class.
    /// </summary>
    public static class ConfigManager
    {
        /// <summary>
        /// Backing field of ConfigData - property <see cref="ConfigData" />
        /// </summary>
        private static ConfigData configData;

        /// <summary>
        /// Backing field of LocalizationData - property <see cref="LocalizationData" />
        /// </summary>
        private static LocalizationData localizationData;

        /// <summary>
        /// Property to get/set ConfigData - property <see cref="ConfigData" />
        /// </summary>
        public static ConfigData ConfigData
        {
            get { return ConfigManager.configData; }
            set { ConfigManager.configData = value; }
        }

        /// <summary>
        /// Property to get/set LocalizationData - property <see cref="LocalizationData" />
        /// </summary>
        public static LocalizationData LocalizationData
        {
            get { return ConfigManager.localizationData; }
            set { ConfigManager.localizationData = value; }
        }

        /// <summary>
        /// Deserialize base on type.
        /// </summary>
        /// <typeparam name="T">T as argument.</typeparam>
        /// <param name="filePath">A string argument.</param>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "FxCop doesn't resolve generic method parameter when they are not using return generic type.")]
        public static void Deserialize<T>(string filePath) where T : class
        {
            // T is matched with IsAssignableFrom, so the ConfigData branch is taken for ConfigData
            // or any subclass, yet the file is always read as ConfigData itself. Any other T logs
            // an error and leaves both slots unchanged.
            if (typeof(ConfigData).IsAssignableFrom(typeof(T)))
            {
                HPDIntegratedInstallerLogger.Logger.Debug("ConfigManager: Deserialize<T> - ->Deserialize Config File: " + filePath);
                // If the load fails this stores null, discarding any configuration loaded by an
                // earlier call.
                ConfigManager.ConfigData = DeserializeXML<ConfigData>(filePath);
            }
            else if (typeof(LocalizationData).IsAssignableFrom(typeof(T)))
            {
                HPDIntegratedInstallerLogger.Logger.Debug("ConfigManager: Deserialize<T> - ->Deserialize Localization File: " + filePath);
                ConfigManager.LocalizationData = DeserializeXML<LocalizationData>(filePath);
            }
            else
            {
                HPDIntegratedInstallerLogger.Logger.Error("The type is not selected correclty");
            }
        }

        /// <summary>
        /// DeserializeXML base on type.
        /// </summary>
        /// <typeparam name="T">T as argument.</typeparam>
        /// <param name="filePath">A string argument.</param>
        /// <returns>An object generic type.</returns>
        public static T DeserializeXML<T>(string filePath) where T : class
        {
            // Stays null unless Deserialize returns, so every exception path below ends by
            // returning null.
            T xmlObj = null;
            FileStream fileStream = null;

            try
            {
                HPDIntegratedInstallerLogger.Logger.Debug("ConfigurationManager:DeserializeXML<T>() - BEGIN.file path:[" + filePath + "]");

                XmlSerializerNamespaces xmlNamespaces = new XmlSerializerNamespaces();
                xmlNamespaces.Add(string.Empty, string.Empty);

                HPDIntegratedInstallerLogger.Logger.Debug("ConfigurationManager:DeserializeXML<T>() - Create a new XmlSerializer.");
                XmlSerializer serializer = new XmlSerializer(typeof(T));

                HPDIntegratedInstallerLogger.Logger.Debug("ConfigurationManager:DeserializeXML<T>() - Create a new file stream." + filePath);
                fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);

                HPDIntegratedInstallerLogger.Logger.Debug("ConfigurationManager:DeserializeXML<T>() - Create a new file XmlTextReader.");
                XmlTextReader xmlReader = new XmlTextReader(fileStream);
                // With no resolver, the reader does not fetch external resources such as DTDs or
                // entities that the file refers to.
                xmlReader.XmlResolver = null;

                HPDIntegratedInstallerLogger.Logger.Debug("ConfigurationManager:DeserializeXML<T>() - Use the Deserialize method.");
                // XmlSerializer throws InvalidOperationException when the XML is malformed or its
                // root does not match T, for example a StringCatalog file read as ConfigData,
                // which expects IntegratedInstallerConfiguration.
                xmlObj = (T)serializer.Deserialize(xmlReader);

                HPDIntegratedInstallerLogger.Logger.Debug("ConfigurationManager:DeserializeXML<T>() - Cleanup.");
                fileStream.Close();
                // Clearing the reference after Close keeps the finally block from disposing the
                // stream a second time; on the failure paths the stream is still set and finally
                // disposes it.
                fileStream = null;
            }
            catch (FileNotFoundException)
            {
                // None of the catches rethrows, so callers only ever see a file or parse error as
                // a null result.
                HPDIntegratedInstallerLogger.Logger.Error("ConfigurationManager:DeserializeXML<T>() - EXCEPTION: File Not Found Exception.");
            }
            catch (InvalidOperationException)
            {
                // The detail of a parse error is held in the exception's inner exception, which
                // this log entry does not include.
                HPDIntegratedInstallerLogger.Logger.Error("ConfigurationManager:DeserializeXML<T>() - EXCEPTION: Invalid Operation Exception.");
            }
            catch (Exception exception)
            {
                HPDIntegratedInstallerLogger.Logger.Error("ConfigurationManager:DeserializeXML<T>() - EXCEPTION:" + exception.Message);
            }
            finally
            {
                // Non-null only when an exception was thrown after the stream was opened.
                if (fileStream != null)
                {
                    fileStream.Dispose();
                }
            }

            HPDIntegratedInstallerLogger.Logger.Debug("ConfigurationManager:DeserializeXML<T>() - END.");
            return xmlObj;
        }
    }
}
