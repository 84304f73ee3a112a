using System;
using System.IO;

namespace IXVEVO.ProactiveServices.ActionHandlers
{
    /// <summary>
    /// This class provides parse for registry path according to MSDN specifications.
    /// It cannot respect all the specifications due to the large diversity of formats that can be encountered;
    /// therefore, we respect as much as possible the specifications.
    /// </summary>
    /// <see cref="http://msdn.microsoft.com/library/default.asp?url=/library/en-us/sysinfo/base/about_the_registry.asp?frame=true"/>
    /// <see cref="http://msdn.microsoft.com/library/default.asp?url=/library/en-us/sysinfo/base/predefined_keys.asp?frame=true"/>
    /// <see cref="http://msdn.microsoft.com/library/default.asp?url=/library/en-us/sysinfo/base/registry_key_names_and_paths.asp?frame=true"/>
    /// <see cref="http://msdn.microsoft.com/library/default.asp?url=/library/en-us/sysinfo/base/openkeyex.asp?frame=true"/>
    internal static class RegistryPath
    {
        /// <summary>
        /// This methods parse the keyPath string to extract the root handle and the subkey name.
        /// </summary>
        /// <param name="keyPath">The string that must be searched for a root key.</param>
        /// <param name="rootHandle">The root key handle.</param>
        /// <param name="subKeyName">The sub key name.</param>
        /// <returns>true if success, false if the method has been unabled to extract the requested information or failed.</returns>        
        internal static bool Parse(string keyPath, out IntPtr rootHandle, out string subKeyName)
        {
            bool success = true;
            char[] pathSepTab = new char[] { Path.DirectorySeparatorChar };
            // The path is split on the directory separator, which is a backslash on Windows,
            // matching registry key path syntax.
            string[] keyTable = keyPath.Split(pathSepTab); // use Microsoft specified on predefined keys
            string rootKey = null;
            foreach (string item in keyTable)
            {// iterate over the table while we got nothing.
                if (!string.IsNullOrEmpty(rootKey))
                {
                    break;
                }
                rootKey = item;
            }

            // A null root from an all-empty path would make IndexOf throw; a non-null root is
            // always found, since it came from this string.
            int index = keyPath.IndexOf(rootKey);
            rootHandle = IntPtr.Zero;
            subKeyName = keyPath.Substring(index + rootKey.Length);
            // One separator after the root is dropped, so "HKLM\Software" yields subkey
            // "Software".
            if ((subKeyName.Length > 0) && (subKeyName.ToCharArray()[0] == Path.DirectorySeparatorChar))
            {
                subKeyName = subKeyName.Substring(1);
            }
            // Values of the rootHandle parameter may be if you need the same following  
            // http://www.microsoft.com/msdn/sdk/inetsdk/help/scripting/articles/registry.htm#registry_root_key
            // http://developer.apple.com/documentation/Darwin/Reference/ManPages/man1/regedit.1.html
            if (("HKEY_CLASSES_ROOT" == rootKey) || ("HKCR" == rootKey))
            {
                // These are the predefined HKEY handle values from the Windows API, built from
                // negative ints so they sign-extend like the native handles.
                rootHandle = new IntPtr(unchecked((int)0x80000000));
            }
            else if (("HKEY_CURRENT_USER" == rootKey) || ("HKCU" == rootKey))
            {
                rootHandle = new IntPtr(unchecked((int)0x80000001));
            }
            else if (("HKEY_LOCAL_MACHINE" == rootKey) || ("HKLM" == rootKey))
            {
                rootHandle = new IntPtr(unchecked((int)0x80000002));
            }
            else if (("HKEY_USERS" == rootKey) || ("HKU" == rootKey))
            {
                rootHandle = new IntPtr(unchecked((int)0x80000003));
            }
            else if (("HKEY_CURRENT_CONFIG" == rootKey) || ("HKCC" == rootKey))
            {
                rootHandle = new IntPtr(unchecked((int)0x80000005));
            }
            else
            {
                // An unknown root returns false with a zero handle, but subKeyName is still set.
                success = false;
            }
            return success;
        }
    }
}
