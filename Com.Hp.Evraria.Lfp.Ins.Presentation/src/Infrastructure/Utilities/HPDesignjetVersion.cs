using System;
using System.Runtime.CompilerServices;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
using Microsoft.Win32;

namespace Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities {
    public static class HPDesignjetVersion {
        /// <summary>
        ///     This procedure compares the version installed with the version to compare.
        /// </summary>
        /// <param name="versionInstalled">String value with the version installed</param>
        /// <param name="newVersionToCompare">String value with the version to compare</param>
        /// <returns> True or False </returns>
        public static bool IsNewVersionAvailable(string versionInstalled, string newVersionToCompare) {
            var isNewVersionAvailable = false;

            // Both strings present: an unparseable installed version counts as older than any
            // parseable offer, so the update is still reported, e.g. "abc" vs "2.1" gives true.
            if (!String.IsNullOrEmpty(versionInstalled) && !String.IsNullOrEmpty(newVersionToCompare)) {
                var versionToCompareResult = ParseVersion(versionInstalled);
                var newVersionToCompareResult = ParseVersion(newVersionToCompare);
                // Only a strict increase counts; equal versions such as "3.0" vs "3.0" give false,
                // and an unparseable offered version always gives false.
                isNewVersionAvailable = ((versionToCompareResult != null) && (newVersionToCompareResult != null) &&
                                         (versionToCompareResult.CompareTo(newVersionToCompareResult) < 0)) ||
                                        ((versionToCompareResult == null) && (newVersionToCompareResult != null));
            } else if (String.IsNullOrEmpty(versionInstalled) && !String.IsNullOrEmpty(newVersionToCompare))
                isNewVersionAvailable = ParseVersion(newVersionToCompare) != null;

            return isNewVersionAvailable;
        }

        /// <summary>
        ///     This procedure converts the version string to a Version object.
        /// </summary>
        /// <param name="input">String with the Version format.</param>
        /// <returns>Version object or null.</returns>
        public static Version ParseVersion(string input) {
            Version version = null;

            if (string.IsNullOrEmpty(input))
                HPDIntegratedInstallerLogger.Logger.Error("HPDesignjetVersion.ParseVersion() ---> Error in parameters.");
            else {
                // Version.TryParse rejects a single component, so "5" becomes "5.0" before
                // parsing; anything already containing a dot is left as is.
                if (input.IndexOf(".", StringComparison.Ordinal) == -1) input += ".0";

                // On failure TryParse leaves version null, which callers treat as "no usable
                // version".
                if (Version.TryParse(input, out version)) {
                    var strMessage = "Input string '" + input + "' has been parsed to Version object successfully.";
                    HPDIntegratedInstallerLogger.Logger.Info("HPDesignjetVersion.ParseVersion() ---> " + strMessage);
                } else {
                    var strMessage = "Unable to determine the version from '" + input + "' string.";
                    HPDIntegratedInstallerLogger.Logger.Error("HPDesignjetVersion.ParseVersion() ---> " + strMessage);
                }
            }

            return version;
        }

        public static string GetVersionFromRegistry(string entryName, string keyPath, HPDesignjetTypeOfRegistryBase baseKey, RegistryView registryView) {
            // The version stored under entryName, or an empty string when the key or the entry is
            // missing, which IsNewVersionAvailable reads as "not installed".
            var value = HPDesignjetModifyRegistry.ReadRegisterEntry(entryName, keyPath, baseKey, registryView);
            return value != null ? value.ToString() : String.Empty;
        }
    }
}
