/*
 * Round-trips ConfigurationManager's settings through its files, each test in a fresh temporary
 * folder: one manager writes, and a second manager on the same path reads the values back. Binary
 * carries the user settings and EncryptedXml the papers list. A file that cannot be read must
 * leave the default values in place.
 */
using System;
using System.IO;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Xunit;

namespace Axl.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// The program's settings manager with its settings file in a folder of the test.
        /// </summary>
        private class Manager : ConfigurationManager
        {
            /// <summary>
            /// Both paths are set before loading, because LoadFromDisk reads from whatever
            /// ConfigFilePath and PapersConfigFilePath hold; the papers file sits in the same
            /// folder as the settings file.
            /// </summary>
            public Manager(string path)
            {
                this.ConfigFilePath = path;
                this.PapersConfigFilePath = Path.Combine(Path.GetDirectoryName(path), ConfigurationManager.PapersConfigFileName);
                // Asks the runtime not to run a finalizer for these short-lived test instances.
                GC.SuppressFinalize(this);
                // Both formats are loaded, matching the two files the tests write, so a manager
                // starts with whatever is on disk.
                this.LoadFromDisk(FormatFile.Binary);
                this.LoadFromDisk(FormatFile.EncryptedXml);
            }
        }

        private static string NewSettingsPath()
        {
            // A GUID in the folder name gives each test its own folder, so no test reads a file
            // written by another.
            string folder = Path.Combine(Path.GetTempPath(), "axl-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, ConfigurationManager.ConfigFileName);
        }

        [Fact]
        public void UserSettingsSurviveSaveAndLoad()
        {
            string path = NewSettingsPath();
            DateTime remindAt = new DateTime(2030, 5, 6, 7, 8, 9);

            var first = new Manager(path);
            // The test changes the object returned here and then saves, so it passes only if that
            // object is the one held in the configuration.
            AlertSettings printerSettings = first.ConfigurationSettings.AlertSettingsConfig.GetDeviceAlertSetting("Printer A", null);
            printerSettings.CriticalAlertsStatus = AlertStatus.ShowNever;
            printerSettings.IsJobsAlertsNotificationActive = false;
            first.ConfigurationSettings.AutoUpdateConfig.AutoUpdateLaunchTime = remindAt;
            first.ConfigurationSettings.ProactiveSupportConfig.IsPSFirstStart = false;
            first.SaveToDisk(FormatFile.Binary);

            // A new manager on the same path has only the disk to read from, so each assertion
            // below checks what SaveToDisk wrote.
            var second = new Manager(path);
            AlertSettings read = second.ConfigurationSettings.AlertSettingsConfig.GetDeviceAlertSetting("Printer A", null);
            Assert.Equal(AlertStatus.ShowNever, read.CriticalAlertsStatus);
            Assert.False(read.IsJobsAlertsNotificationActive);
            Assert.Equal(remindAt, second.ConfigurationSettings.AutoUpdateConfig.AutoUpdateLaunchTime);
            Assert.False(second.ConfigurationSettings.ProactiveSupportConfig.IsPSFirstStart);
        }

        [Fact]
        public void PapersListIsWrittenEncryptedAndReadBack()
        {
            string path = NewSettingsPath();
            var first = new Manager(path);
            first.ConfigurationPapersToWriteSettings.PaperList.Version = "3";
            first.ConfigurationPapersToWriteSettings.Papers.Add(new HPCCRegistryPaper { Id = "2035", Name = "Plain Paper" });
            first.SaveToDisk(FormatFile.EncryptedXml);

            // Not finding the paper name in the raw file text shows that the list was not written
            // as plain XML.
            Assert.DoesNotContain("Plain Paper", File.ReadAllText(first.PapersConfigFilePath));
            var second = new Manager(path);
            Assert.Equal("3", second.ConfigurationPapersToWriteSettings.PaperList.Version);
            Assert.Equal("Plain Paper", Assert.Single(second.ConfigurationPapersToWriteSettings.Papers).Name);
        }

        [Fact]
        public void DamagedSettingsFileGivesDefaults()
        {
            string path = NewSettingsPath();
            File.WriteAllText(path, "not a settings file");

            // The constructor must load this file without throwing; the first-start flags and the
            // active alert notification are the values fresh settings have.
            var manager = new Manager(path);

            Assert.True(manager.ConfigurationSettings.ProactiveSupportConfig.IsPSFirstStart);
            Assert.True(manager.ConfigurationSettings.ApplicationConfig.IsApplicationFirstStart);
            Assert.True(manager.ConfigurationSettings.AlertSettingsConfig.GetDeviceAlertSetting("Printer A", null).IsAlertsNotificationActive);
        }
    }
}
