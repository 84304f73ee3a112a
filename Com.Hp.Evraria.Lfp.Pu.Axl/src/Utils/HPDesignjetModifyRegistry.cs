/// <summary>
/// HPDesignjetModifyRegistry class.
/// </summary>
/// This class let you operate in the registry.
/// Uses Microsoft.Win32 class to operate in the registry

using System;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    /// <summary>
    /// Static helpers over Microsoft.Win32 registry calls; every method logs and swallows errors,
    /// so callers see false, 0 or null instead of exceptions.
    /// </summary>
    public static class HPDesignjetModifyRegistry
    {
        /// <summary>
        /// Determine whether a sub-key already exits
        /// </summary>
        /// <param name="keyPath">Sub-key path</param>
        /// <param name="registryView">Registry View, default 32bit</param>
        /// <param name="baseKey">Type of base key</param>
        /// <returns>TRUE if the Sub-key exist otherwise return FALSE</returns>
        public static bool ExistKeyRegister(string keyPath, Microsoft.Win32.RegistryView registryView = Microsoft.Win32.RegistryView.Registry32, HPDesignjetTypeOfRegistryBase baseKey = HPDesignjetTypeOfRegistryBase.HKeyLocalMachine)
        {
            bool existKey = false;
            Microsoft.Win32.RegistryKey registryKey = null;
            if (string.IsNullOrEmpty(keyPath))
            {
                HPDesignjetUtilityLogger.Logger.Error("HPDesignjetModifyRegistry.ReadKeyRegister: Some parameter is NULL or Empty");
            }
            else
            {
                try
                {
                    // Unlike GetRegistryBaseKey, this opens the hive through an explicit view,
                    // 32-bit by default, so on 64-bit Windows it can see a different key than the
                    // methods that use Registry.* directly.
                    registryKey = Microsoft.Win32.RegistryKey.OpenBaseKey(GetRegistryHiveKey(baseKey), registryView);

                    // The sub-key opened here is used only for the null test and is not disposed.
                    if (registryKey.OpenSubKey(keyPath) != null)
                    {
                        existKey = true;
                        HPDesignjetUtilityLogger.Logger.Info("HPDesignjetModifyRegistry.ReadKeyRegister: This reg key " + keyPath + "  Exist.");
                    }
                    else
                    {
                        HPDesignjetUtilityLogger.Logger.Debug("HPDesignjetModifyRegistry.ReadKeyRegister: This reg key " + keyPath + "  does not Exist.");
                    }
                }
                catch (Exception ex)
                {
                    HPDesignjetUtilityLogger.Logger.Error("HPDesignjetModifyRegistry.ReadKeyRegister:EXCEPTION Reading registry " + keyPath.ToUpper(CultureInfo.InvariantCulture) + "---> Msg: " + ex.Message);
                }
                finally
                {
                    // registryKey stays null only when OpenBaseKey itself threw, in which case
                    // this Dispose throws out of the method.
                    registryKey.Dispose();
                }
            }

            return existKey;
        }
        /// <summary>
        /// Returns RegistryKey object pointing to the sub-key path
        /// </summary>
        /// <param name="keyPath">Sub-key path</param>
        /// <param name="baseKey">Type of base key</param>
        /// <returns>RegistryKey object pointing to the sub-key path</returns>
        public static Microsoft.Win32.RegistryKey GetKeyRegister(string keyPath, HPDesignjetTypeOfRegistryBase baseKey = HPDesignjetTypeOfRegistryBase.HKeyLocalMachine)
        {
            Microsoft.Win32.RegistryKey tempRegKey = null;

            if (string.IsNullOrEmpty(keyPath))
            {
                HPDesignjetUtilityLogger.Logger.Error("HPDesignjetModifyRegistry.GetKeyRegister: Some parameter is NULL or Empty");
            }
            else
            {
                try
                {
                    // Reads through Registry.* in the process's own view, not a fixed 32-bit view
                    // as ExistKeyRegister does.
                    Microsoft.Win32.RegistryKey openKey = GetRegistryBaseKey(baseKey).OpenSubKey(keyPath);
                    if (openKey != null)
                    {
                        tempRegKey = openKey;
                        HPDesignjetUtilityLogger.Logger.Info("HPDesignjetModifyRegistry.GetKeyRegister: This reg key " + keyPath + "  Exist.");
                    }
                    else
                    {
                        HPDesignjetUtilityLogger.Logger.Debug("HPDesignjetModifyRegistry.GetKeyRegister: This reg key " + keyPath + "  does not Exist.");
                    }
                }
                catch (Exception ex)
                {
                    HPDesignjetUtilityLogger.Logger.Error("HPDesignjetModifyRegistry.GetKeyRegister:EXCEPTION Reading registry " + keyPath.ToUpper(CultureInfo.InvariantCulture) + "---> Msg: " + ex.Message);
                }
            }

            // The returned key is open and owned by the caller, who must dispose it; null means
            // empty path, key missing or an error already logged.
            return tempRegKey;
        }
        /// <summary>
        /// Determine whether a name-value pair already exits
        /// </summary>
        /// <param name="entryName">Value name</param>
        /// <param name="keyPath">Sub-key path where the value name exits</param>
        /// <param name="baseKey">Type of base key</param>
        /// <returns>TRUE if the name/value pair exist. Otherwise return FALSE</returns>
        public static bool ExistRegisterEntry(string entryName, string keyPath, HPDesignjetTypeOfRegistryBase baseKey = HPDesignjetTypeOfRegistryBase.HKeyLocalMachine)
        {
            bool existEntry = false;

            if (string.IsNullOrEmpty(entryName) || string.IsNullOrEmpty(keyPath))
            {
                HPDesignjetUtilityLogger.Logger.Error("HPDesignjetModifyRegistry.existRegisterEntry: Some parameter is NULL");
            }
            else
            {
                try
                {
                    Microsoft.Win32.RegistryKey openKey = GetRegistryBaseKey(baseKey).OpenSubKey(keyPath);
                    if (openKey != null)
                    {
                        // A value that exists is never null here, so null means the name is
                        // absent; the default (unnamed) value cannot be checked because an empty
                        // name is rejected above.
                        if ((openKey.GetValue(entryName)) != null)
                        {
                            HPDesignjetUtilityLogger.Logger.Debug("HPDesignjetModifyRegistry.existRegisterEntry: This reg key entry " + keyPath + "  has been FOUND.");
                            existEntry = true;
                        }
                    }
                    else
                    {
                        HPDesignjetUtilityLogger.Logger.Error("HPDesignjetModifyRegistry.existRegisterEntry: This reg key " + keyPath + "  DOES NOT EXIST.");
                    }
                }
                catch (Exception ex)
                {
                    HPDesignjetUtilityLogger.Logger.Error("HPDesignjetModifyRegistry.existRegisterEntry:EXCEPTION Reading registry " + keyPath.ToUpper(CultureInfo.InvariantCulture) + "---> Msg: " + ex.Message);
                }
            }

            return existEntry;
        }
        /// <summary>
        /// Read a specify value name in the especific path on the registry
        /// </summary>
        /// <param name="entryName">Name/Value</param>
        /// <param name="keyPath">Entry path</param>
        /// <param name="baseKey">Type of base key</param>
        /// <param name="registryView">Registry View</param>
        /// <returns>Null if the value does not found.&lt;&gt;Null if the value is found </returns>
        public static object ReadRegisterEntry(string entryName, string keyPath, HPDesignjetTypeOfRegistryBase baseKey = HPDesignjetTypeOfRegistryBase.HKeyLocalMachine, Microsoft.Win32.RegistryView registryView = Microsoft.Win32.RegistryView.Registry32)
        {
            object regValue = null;
            Microsoft.Win32.RegistryKey registryKey = null;

            if (string.IsNullOrEmpty(entryName) || string.IsNullOrEmpty(keyPath))
            {
                HPDesignjetUtilityLogger.Logger.Error("HPDesignjetModifyRegistry.ReadRegisterEntry: Some parameter is NULL");
            }
            else
            {
                try
                {
                    registryKey = Microsoft.Win32.RegistryKey.OpenBaseKey(GetRegistryHiveKey(baseKey), registryView);

                    Microsoft.Win32.RegistryKey openKey = registryKey.OpenSubKey(keyPath);
                    if (openKey != null)
                    {
                        // The name is upper-cased before the read; Windows value names are
                        // case-insensitive, so this finds the value whatever its stored casing.
                        regValue = openKey.GetValue(entryName.ToUpper(CultureInfo.InvariantCulture));
                        HPDesignjetUtilityLogger.Logger.Debug("HPDesignjetModifyRegistry.ReadRegisterEntry: This reg key " + keyPath + "  has been FOUND.");
                    }
                    else
                    {
                        HPDesignjetUtilityLogger.Logger.Error("HPDesignjetModifyRegistry.ReadRegisterEntry: This reg key " + keyPath + "  DOES NOT EXIST.");
                    }
                }
                catch (Exception ex)
                {
                    HPDesignjetUtilityLogger.Logger.Error("HPDesignjetModifyRegistry.ReadRegisterEntry:EXCEPTION Reading registry " + keyPath.ToUpper(CultureInfo.InvariantCulture) + "---> Msg: " + ex.Message);
                }
                finally
                {
                    // As in ExistKeyRegister, registryKey is null only when OpenBaseKey failed,
                    // and Dispose on it then throws.
                    registryKey.Dispose();
                }
            }

            return regValue;
        }
        /// <summary>
        /// Create (or update if it already exits) a registry key entry
        /// </summary>
        /// <param name="keyName">Registry key name</param>
        /// <param name="keyPath">Under this sub-key path the new sub-key will be created</param>
        /// <param name="baseKey">Type of base key</param>
        /// <returns>TRUE if the registry key has been created/updated. Otherwise return FALSE</returns>
        public static bool CreateKeyRegister(string keyName, string keyPath, HPDesignjetTypeOfRegistryBase baseKey = HPDesignjetTypeOfRegistryBase.HKeyLocalMachine)
        {
            bool createdKey = false;

            // The base key is fetched before the argument check, so it is taken even when the call
            // is rejected.
            Microsoft.Win32.RegistryKey registryBaseKey = GetRegistryBaseKey(baseKey);
            if (string.IsNullOrEmpty(keyName) || string.IsNullOrEmpty(keyPath))
            {
                HPDesignjetUtilityLogger.Logger.Error("HPDesignjetModifyRegistry.CreateKeyRegister: Some parameter is NULL");
            }
            else
            {
                try
                {
                    // Opened writable because CreateSubKey below must write under it; a read-only
                    // handle would fail.
                    Microsoft.Win32.RegistryKey openKey = registryBaseKey.OpenSubKey(keyPath, true);
                    if (openKey == null)
                    {
                        // Creates the whole missing parent path, so the caller need not create
                        // intermediate keys first.
                        openKey = registryBaseKey.CreateSubKey(keyPath);
                    }

                    if (openKey != null)
                    {
                        // CreateSubKey opens the key if it already exists, so an existing key also
                        // counts as created.
                        if (openKey.CreateSubKey(keyName) != null)
                        {
                            createdKey = true;
                            HPDesignjetUtilityLogger.Logger.Debug("HPDesignjetModifyRegistry.CreateKeyRegister: This reg key " + keyPath + "\\" + keyName + "  has been created.");
                        }
                        else
                        {
                            HPDesignjetUtilityLogger.Logger.Error("HPDesignjetModifyRegistry.CreateKeyRegister: This reg key " + keyPath + "\\" + keyName + "  has NOT been created.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    HPDesignjetUtilityLogger.Logger.Error("HPDesignjetModifyRegistry.CreateKeyRegister:EXCEPTION Reading registry " + keyPath.ToUpper(CultureInfo.InvariantCulture) + "---> Msg: " + ex.Message);
                }
            }

            return createdKey;
        }
        /// <summary>
        /// 	Create(or update if it already exits) a name - value pair
        /// </summary>
        /// <param name="entryName">Value name</param>
        /// <param name="entryValue">Value for the specify value name</param>
        /// <param name="keyPath">Specify path to create the value name/value</param>
        /// <param name="valueType">Type of value</param>
        /// <param name="baseKey">Type of base key</param>
        public static bool CreateRegisterEntry(string entryName, object entryValue, string keyPath, Microsoft.Win32.RegistryValueKind valueType = Microsoft.Win32.RegistryValueKind.Unknown, HPDesignjetTypeOfRegistryBase baseKey = HPDesignjetTypeOfRegistryBase.HKeyLocalMachine)
        {
            bool registerCreated = false;

            Microsoft.Win32.RegistryKey registryBaseKey = GetRegistryBaseKey(baseKey);
            if (string.IsNullOrEmpty(entryName) || string.IsNullOrEmpty(keyPath) || (entryValue == null))
            {
                HPDesignjetUtilityLogger.Logger.Error("HPDesignjetModifyRegistry.CreateRegisterEntry: Some parameter is NULL");
            }
            else
            {
                try
                {
                    // Unlike CreateKeyRegister, the parent key is not created here; a missing path
                    // returns false.
                    Microsoft.Win32.RegistryKey openKey = registryBaseKey.OpenSubKey(keyPath, true);
                    if (openKey != null)
                    {
                        // Unknown lets SetValue infer the registry type from the .NET type of
                        // entryValue, e.g. int becomes DWORD and string becomes String.
                        if (valueType.Equals(Microsoft.Win32.RegistryValueKind.Unknown))
                        {
                            openKey.SetValue(entryName, entryValue);
                        }
                        else
                        {
                            openKey.SetValue(entryName, entryValue, valueType);
                        }

                        // VERIFY IF THE KEY HAS BEEN CREATED.
                        if (System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(ReadRegisterEntry(entryName, keyPath, baseKey, Microsoft.Win32.RegistryView.Default), entryValue))
                        {
                            registerCreated = true;
                        }
                    }
                    else
                    {
                        HPDesignjetUtilityLogger.Logger.Error("HPDesignjetModifyRegistry.CreateRegisterEntry: This reg key " + keyPath + "  does not Exist.");
                    }
                }
                catch (Exception ex)
                {
                    HPDesignjetUtilityLogger.Logger.Error("HPDesignjetModifyRegistry.CreateRegisterEntry:EXCEPTION Reading registry " + keyPath.ToUpper(CultureInfo.InvariantCulture) + "---> Msg: " + ex.Message);
                }
            }

            return registerCreated;
        }
        /// <summary>
        /// 	Count the number of value names/values in the specify registry sub-key
        /// </summary>
        /// <param name="keyPath">Registry sub-key</param>
        /// /// <param name="baseKey">Type of base key</param>
        /// <returns>Return the number as integer. 0: Zero if the registry sub-key does not found</returns>
        public static int CountRegistryKeyEntries(string keyPath, HPDesignjetTypeOfRegistryBase baseKey = HPDesignjetTypeOfRegistryBase.HKeyLocalMachine)
        {
            int entriesCounter = 0;

            if (!string.IsNullOrEmpty(keyPath))
            {
                try
                {
                    Microsoft.Win32.RegistryKey openKey = GetRegistryBaseKey(baseKey).OpenSubKey(keyPath);
                    if (openKey != null)
                    {
                        // Counts values only, not sub-keys; the unnamed default value is counted
                        // when it is set.
                        entriesCounter = openKey.ValueCount;
                    }
                }
                catch (Exception ex)
                {
                    HPDesignjetUtilityLogger.Logger.Error("HPDesignjetModifyRegistry.countRegistryKeyValues:EXCEPTION Reading registry " + keyPath.ToUpper(CultureInfo.InvariantCulture) + "---> Msg: " + ex.Message);
                }
            }

            return entriesCounter;
        }
        /// <summary>
        /// Count the number of sub-key names/values in the specify registry path
        /// </summary>
        /// <param name="keyPath">Entry path</param>
        /// /// <param name="baseKey">Type of base key</param>
        /// <returns>Return the number as integer. 0: Zero if the registry path does not found</returns>
        public static int CountRegistrySonKeys(string keyPath, HPDesignjetTypeOfRegistryBase baseKey = HPDesignjetTypeOfRegistryBase.HKeyLocalMachine)
        {
            int entriesCounter = 0;
            if (!string.IsNullOrEmpty(keyPath))
            {
                try
                {
                    Microsoft.Win32.RegistryKey openKey = GetRegistryBaseKey(baseKey).OpenSubKey(keyPath);
                    if (openKey != null)
                    {
                        // Counts only direct children, not the whole tree below them.
                        entriesCounter = openKey.SubKeyCount;
                    }
                }
                catch (Exception ex)
                {
                    HPDesignjetUtilityLogger.Logger.Error("HPDesignjetModifyRegistry.countRegistrySubKeys:EXCEPTION Reading registry " + keyPath.ToUpper(CultureInfo.InvariantCulture) + "---> Msg: " + ex.Message);
                }
            }

            return entriesCounter;
        }
        /// <summary>
        /// Delete a registry sub-key
        /// </summary>
        /// <param name="keyName">Registry sub-key</param>
        /// <param name="keyPath">Specify registry path</param>
        /// /// <param name="baseKey">Type of registry base key</param>
        /// <returns>TRUE: Sub-key  has been deleted. FALSE: Otherwise </returns>
        public static bool DeleteKeyRegister(string keyName, string keyPath, HPDesignjetTypeOfRegistryBase baseKey = HPDesignjetTypeOfRegistryBase.HKeyLocalMachine)
        {
            bool deletedKey = false;

            Microsoft.Win32.RegistryKey registryBaseKey = GetRegistryBaseKey(baseKey);
            if (string.IsNullOrEmpty(keyName) || string.IsNullOrEmpty(keyPath))
            {
                HPDesignjetUtilityLogger.Logger.Error("HPDesignjetModifyRegistry.DeleteKeyRegister: Some parameter is NULL");
            }
            else
            {
                // The existence check uses the process's own view, as the delete through
                // Registry.* does, so the key must exist in that view for the delete to be tried.
                if (ExistKeyRegister(keyPath + @"\" + keyName, Microsoft.Win32.RegistryView.Default, baseKey))
                {
                    try
                    {
                        Microsoft.Win32.RegistryKey openKey = registryBaseKey.OpenSubKey(keyPath, true);
                        if (openKey != null)
                        {
                            // DeleteSubKey throws when the key has sub-keys, so the exception is
                            // logged and false is returned; use DeleteKeyTreeRegister for that
                            // case.
                            openKey.DeleteSubKey(keyName);
                            deletedKey = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        HPDesignjetUtilityLogger.Logger.Error("HPDesignjetModifyRegistry.DeleteKeyRegister:EXCEPTION Reading registry " + keyPath.ToUpper(CultureInfo.InvariantCulture) + "---> Msg: " + ex.Message);
                    }
                }
                else
                {
                    HPDesignjetUtilityLogger.Logger.Error("HPDesignjetModifyRegistry.DeleteKeyRegister:The key especified does not exist " + keyPath + @"\" + keyName);
                }
            }

            return deletedKey;
        }

        /// <summary>
        /// Delete registry sub-key along with all sub-keys
        /// </summary>
        /// <param name="keyName">Sub-key to delete</param>
        /// <param name="keyPath">Under this key this method will delete the above sub-key with all sub-keys</param>
        /// /// <param name="baseKey">Type of registry base key</param>
        /// <returns>TRUE: Sub-key with all sun-keys has been deleted. FALSE: Otherwise</returns>
        public static bool DeleteKeyTreeRegister(string keyName, string keyPath, HPDesignjetTypeOfRegistryBase baseKey = HPDesignjetTypeOfRegistryBase.HKeyLocalMachine)
        {
            bool deletedKey = false;
            Microsoft.Win32.RegistryKey registryBaseKey = GetRegistryBaseKey(baseKey);
            if (string.IsNullOrEmpty(keyName) || string.IsNullOrEmpty(keyPath))
            {
                HPDesignjetUtilityLogger.Logger.Error("HPDesignjetModifyRegistry.DeleteKeyTreeRegister: Some parameter is NULL");
            }
            else
            {
                // The same view check as in DeleteKeyRegister applies before deleting the
                // whole tree.
                if (ExistKeyRegister(keyPath + @"\" + keyName, Microsoft.Win32.RegistryView.Default, baseKey))
                {
                    try
                    {
                        Microsoft.Win32.RegistryKey openKey = registryBaseKey.OpenSubKey(keyPath, true);
                        if (openKey != null)
                        {
                            openKey.DeleteSubKeyTree(keyName);
                            deletedKey = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        HPDesignjetUtilityLogger.Logger.Error("HPDesignjetModifyRegistry.DeleteKeyTreeRegister:EXCEPTION Reading registry " + keyPath.ToUpper(CultureInfo.InvariantCulture) + "---> Msg: " + ex.Message);
                    }
                }
                else
                {
                    HPDesignjetUtilityLogger.Logger.Error("HPDesignjetModifyRegistry.DeleteKeyTreeRegister:The key especified does not exist " + keyPath + @"\" + keyName);
                }
            }

            return deletedKey;
        }
        /// <summary>
        /// Determine the base registry key type
        /// </summary>
        /// <param name="baseKey">Base key type</param>
        /// <returns>RegistryKey object</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Designjet, Reviewed. It is OK")]
        private static Microsoft.Win32.RegistryKey GetRegistryBaseKey(HPDesignjetTypeOfRegistryBase baseKey)
        {
            // Unknown enum values fall back to HKEY_LOCAL_MACHINE; writes there usually need
            // administrator rights.
            Microsoft.Win32.RegistryKey registryBaseKey = Microsoft.Win32.Registry.LocalMachine;

            switch (baseKey)
            {
                case HPDesignjetTypeOfRegistryBase.HKeyClassesRoot:
                    registryBaseKey = Microsoft.Win32.Registry.ClassesRoot;
                    break;
                case HPDesignjetTypeOfRegistryBase.HKeyCurrentConfig:
                    registryBaseKey = Microsoft.Win32.Registry.CurrentConfig;
                    break;
                case HPDesignjetTypeOfRegistryBase.HKeyCurrentUser:
                    registryBaseKey = Microsoft.Win32.Registry.CurrentUser;
                    break;
                case HPDesignjetTypeOfRegistryBase.HKeyLocalMachine:
                    registryBaseKey = Microsoft.Win32.Registry.LocalMachine;
                    break;
                case HPDesignjetTypeOfRegistryBase.HKeyUsers:
                    registryBaseKey = Microsoft.Win32.Registry.Users;
                    break;
            }

            return registryBaseKey;
        }
        /// <summary>
        /// Determine the base registry key type
        /// </summary>
        /// <param name="baseKey">Base key type</param>
        /// <returns>RegistryHive value</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Designjet, Reviewed. It is OK")]
        private static Microsoft.Win32.RegistryHive GetRegistryHiveKey(HPDesignjetTypeOfRegistryBase baseKey)
        {
            // Keep this mapping in step with GetRegistryBaseKey; unknown values fall back to
            // LocalMachine here too.
            Microsoft.Win32.RegistryHive registryHiveKey = Microsoft.Win32.RegistryHive.LocalMachine;

            switch (baseKey)
            {
                case HPDesignjetTypeOfRegistryBase.HKeyClassesRoot:
                    registryHiveKey = Microsoft.Win32.RegistryHive.ClassesRoot;
                    break;
                case HPDesignjetTypeOfRegistryBase.HKeyCurrentConfig:
                    registryHiveKey = Microsoft.Win32.RegistryHive.CurrentConfig;
                    break;
                case HPDesignjetTypeOfRegistryBase.HKeyCurrentUser:
                    registryHiveKey = Microsoft.Win32.RegistryHive.CurrentUser;
                    break;
                case HPDesignjetTypeOfRegistryBase.HKeyLocalMachine:
                    registryHiveKey = Microsoft.Win32.RegistryHive.LocalMachine;
                    break;
                case HPDesignjetTypeOfRegistryBase.HKeyUsers:
                    registryHiveKey = Microsoft.Win32.RegistryHive.Users;
                    break;
            }

            return registryHiveKey;
        }
    }
}
