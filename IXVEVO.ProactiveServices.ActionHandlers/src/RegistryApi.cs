using System;
using System.IO;
using System.Collections;
using System.Reflection;
using System.Text;
using System.Globalization;
using System.Runtime.InteropServices;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using System.Collections.Specialized;


namespace IXVEVO.ProactiveServices.ActionHandlers
{
    /// <summary>
    /// Thin wrappers over the advapi32 registry functions that take and return raw handles. The
    /// caller owns every handle returned by OpenSubKey or CreateKey and must release it with Close.
    /// </summary>
    internal static class RegistryApi
    {
        private const int BufferMaxLength = 1024;
        /// <summary>
        /// These are Win32 access masks passed to RegOpenKeyEx. OpenSubKey combines the read and
        /// write masks.
        /// </summary>
        private const int OpenRegKeyRead = 131097;
        private const int OpenRegKeyWrite = 131078;
        /// <summary>
        /// This is the Win32 code ERROR_INVALID_PARAMETER, returned by the setters when the type or
        /// text is rejected before any registry call is made.
        /// </summary>
        private const int InvalidParameterError = 87;
        private const char nullCharacterConstant = '\0';
        private const char spaceCharacterConstant = ' ';

        [DllImport("advapi32.dll", EntryPoint = "RegCloseKey", CharSet = CharSet.Unicode)]
        static extern int RegCloseKey(IntPtr keyHandle);

        [DllImport("advapi32.dll", EntryPoint = "RegOpenKeyEx", CharSet = CharSet.Unicode)]
        static extern int RegOpenKeyEx(IntPtr keyBase, string keyName, int reserved, int access, out IntPtr keyHandle);

        [DllImport("advapi32.dll", EntryPoint = "RegEnumKey", CharSet = CharSet.Unicode)]
        static extern int RegEnumKey(IntPtr keyBase, int index, StringBuilder nameBuffer, int bufferLength);

        [DllImport("advapi32.dll", EntryPoint = "RegEnumValue", CharSet = CharSet.Unicode)]
        static extern int RegEnumValue(IntPtr keyBase, int index, StringBuilder nameBuffer, ref int nameLength, IntPtr reserved, ref int type, IntPtr data, IntPtr dataLength);

        [DllImport("advapi32.dll", EntryPoint = "RegQueryValueEx", CharSet = CharSet.Unicode)]
        static extern int RegQueryValueEx(IntPtr keyBase, string valueName, IntPtr reserved, ref RegistryValueType type, IntPtr zero, ref int dataSize);

        [DllImport("advapi32.dll", EntryPoint = "RegQueryValueEx", CharSet = CharSet.Unicode)]
        static extern int RegQueryValueEx(IntPtr keyBase, string valueName, IntPtr reserved, ref RegistryValueType type, [Out] byte[] data, ref int dataSize);

        [DllImport("advapi32.dll", EntryPoint = "RegQueryValueEx", CharSet = CharSet.Unicode)]
        static extern int RegQueryValueEx(IntPtr keyBase, string valueName, IntPtr reserved, ref RegistryValueType type, ref Int32 data, ref Int32 dataSize);

        [DllImport("advapi32.dll", EntryPoint = "RegQueryValueEx", CharSet = CharSet.Unicode)]
        static extern int RegQueryValueEx(IntPtr keyBase, string valueName, IntPtr reserved, ref RegistryValueType type, ref Int64 data, ref Int32 dataSize);

        [DllImport("advapi32.dll", EntryPoint = "RegCreateKey", CharSet = CharSet.Unicode)]
        static extern int RegCreateKey(IntPtr keyBase, string keyName, out IntPtr keyHandle);

        [DllImport("advapi32.dll", EntryPoint = "RegSetValueEx", CharSet = CharSet.Unicode)]
        static extern int RegSetValueEx(IntPtr keyBase, string valueName, IntPtr reserved, RegistryValueType type, byte[] rawData, int rawDataLength);

        [DllImport("advapi32.dll", EntryPoint = "RegSetValueEx", CharSet = CharSet.Unicode)]
        static extern int RegSetValueEx(IntPtr keyBase, string valueName, IntPtr reserved, RegistryValueType type, IntPtr rawData, int rawDataLength);

        [DllImport("advapi32.dll", EntryPoint = "RegDeleteKey", CharSet = CharSet.Unicode)]
        static extern int RegDeleteKey(IntPtr keyHandle, string keyName);

        [DllImport("advapi32.dll", EntryPoint = "RegDeleteValue", CharSet = CharSet.Unicode)]
        static extern int RegDeleteValue(IntPtr keyHandle, string valueName);

        /// <summary>
        /// Removes the specified sub-key and any of its subkeys from the specified key handle.
        /// </summary>
        /// <param name="keyHandle">
        /// The value returned by a prior OpenSubKey, or CreateKey call.
        /// </param>
        /// <param name="keyName">
        /// The key name.
        /// </param>
        /// <returns>
        /// An integer value.
        /// </returns>
        internal static int RecurseDeleteKey(IntPtr keyHandle, string keyName)
        {
            // The parameter names are read by reflection so the argument exceptions carry the
            // declared names. Index 0 is keyHandle and index 1 is keyName.
            ParameterInfo[] paramInfo = MethodInfo.GetCurrentMethod().GetParameters();

            if (IntPtr.Zero == keyHandle)
            {
                throw new ArgumentOutOfRangeException(paramInfo[0].Name);
            }

            if (keyName == null)
            {
                throw new ArgumentNullException(paramInfo[1].Name);
            }

            if (0 == keyName.Length)
            {
                throw new ArgumentOutOfRangeException(paramInfo[1].Name);
            }

            int result = 0;
            IntPtr subKeyHandle = IntPtr.Zero;

            // Any ActionExecutionFailedException thrown while opening or listing is swallowed, so
            // a subkey that cannot be opened is still passed to DeleteKey below. That call throws
            // if the key still has children.
            try
            {
                subKeyHandle = RegistryApi.OpenSubKey(keyHandle, keyName);

                string[] subKeyNames = RegistryApi.GetSubKeyNames(subKeyHandle);

                foreach (string name in subKeyNames)
                {
                    // Children are removed depth-first before their parent because RegDeleteKey
                    // will not delete a key that still has subkeys.
                    RegistryApi.RecurseDeleteKey(subKeyHandle, name);
                }
            }
            catch (ActionExecutionFailedException)
            {
                // Ignored; the key itself is still deleted below.
            }

            // The subkey handle must be closed before its key is deleted. It stays zero when
            // OpenSubKey threw, and Close rejects a zero handle.
            if (IntPtr.Zero != subKeyHandle)
            {
                RegistryApi.Close(subKeyHandle);
            }

            result = RegistryApi.DeleteKey(keyHandle, keyName);

            return result;
        }

        /// <summary>
        /// Removes the specified sub-key from the specified key handle.
        /// </summary>
        /// <param name="keyHandle">
        /// The value returned by a prior OpenSubKey, or CreateKey call.
        /// </param>
        /// <param name="keyName">
        /// The key name.
        /// </param>
        /// <returns>
        /// An integer value.
        /// </returns>
        internal static int DeleteKey(IntPtr keyHandle, string keyName)
        {
            ParameterInfo[] paramInfo = MethodInfo.GetCurrentMethod().GetParameters();

            if (IntPtr.Zero == keyHandle)
            {
                throw new ArgumentOutOfRangeException(paramInfo[0].Name);
            }

            if (keyName == null)
            {
                throw new ArgumentNullException(paramInfo[1].Name);
            }

            if (0 == keyName.Length)
            {
                throw new ArgumentOutOfRangeException(paramInfo[1].Name);
            }

            int result = 0;

            try
            {
                result = RegistryApi.RegDeleteKey(keyHandle, keyName);

                if (0 != result)
                {
                    throw new ActionExecutionFailedException();
                }
            }
            catch (DllNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }
            catch (EntryPointNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }

            return result;
        }

        /// <summary>
        /// Removes the value from the specified key.
        /// </summary>
        /// <param name="keyHandle">
        /// The value returned by a prior OpenSubKey, or CreateKey call.
        /// </param>
        /// <param name="valueName">
        /// The value name.
        /// </param>
        /// <returns>
        /// An integer value.
        /// </returns>
        internal static int DeleteValue(IntPtr keyHandle, string valueName)
        {
            ParameterInfo[] paramInfo = MethodInfo.GetCurrentMethod().GetParameters();

            if (IntPtr.Zero == keyHandle)
            {
                throw new ArgumentOutOfRangeException(paramInfo[0].Name);
            }

            int result = 0;

            try
            {
                result = RegistryApi.RegDeleteValue(keyHandle, valueName);

                if (0 != result)
                {
                    throw new ActionExecutionFailedException();
                }
            }
            catch (DllNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }
            catch (EntryPointNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }

            return result;
        }

        /// <summary>
        /// Sets the value for the specified key.
        /// </summary>
        /// <param name="keyHandle">
        /// The value returned by a prior OpenSubKey, or CreateKey call.
        /// </param>
        /// <param name="valueName">
        /// The value name.
        /// </param>
        /// <param name="type">
        /// The value type.
        /// </param>
        /// <param name="data">
        /// The value data.
        /// </param>
        /// <returns>
        /// An integer value.
        /// </returns>
        internal static int SetValue(IntPtr keyHandle, string valueName, string type, StringCollection data)
        {
            ParameterInfo[] paramInfo = MethodInfo.GetCurrentMethod().GetParameters();

            if (IntPtr.Zero == keyHandle)
            {
                throw new ArgumentOutOfRangeException(paramInfo[0].Name);
            }

            if (data == null)
            {
                throw new ArgumentNullException(paramInfo[3].Name);
            }

            int result = 0;

            // REG_MULTI_SZ takes every entry in data. Every other type needs exactly one entry,
            // and otherwise the method throws.
            if (type == "REG_MULTI_SZ")
            {
                result = RegistryApi.SetMultiStringValue(keyHandle, valueName, data, type);
            }
            else if (1 == data.Count)
            {
                string value = data[0];

                switch (type)
                {
                    case "REG_SZ":
                        result = RegistryApi.SetStringValue(keyHandle, valueName, value, type);
                        break;
                    case "REG_EXPAND_SZ":
                        result = RegistryApi.SetStringValue(keyHandle, valueName, value, type);
                        break;
                    case "REG_DWORD":
                        result = RegistryApi.SetDWORDValue(keyHandle, valueName, value, type);
                        break;
                    case "REG_DWORD_BIG_ENDIAN":
                        result = RegistryApi.SetDWORDValue(keyHandle, valueName, value, type);
                        break;
                    case "REG_DWORD_LITTLE_ENDIAN":
                        result = RegistryApi.SetDWORDValue(keyHandle, valueName, value, type);
                        break;
                    case "REG_QWORD_LITTLE_ENDIAN":
                        result = RegistryApi.SetQWORDValue(keyHandle, valueName, value, type);
                        break;
                    case "REG_QWORD":
                        result = RegistryApi.SetQWORDValue(keyHandle, valueName, value, type);
                        break;
                    case "REG_BINARY":
                        result = RegistryApi.SetBinaryValue(keyHandle, valueName, value, type);
                        break;
                    case "REG_NONE":
                        result = RegistryApi.SetBinaryValue(keyHandle, valueName, value, type);
                        break;
                    case "REG_LINK":
                        result = RegistryApi.SetBinaryValue(keyHandle, valueName, value, type);
                        break;
                    case "REG_RESOURCE_LIST":
                        result = RegistryApi.SetBinaryValue(keyHandle, valueName, value, type);
                        break;
                    case "REG_RESOURCE_REQUIREMENTS_LIST":
                        result = RegistryApi.SetBinaryValue(keyHandle, valueName, value, type);
                        break;
                    case "REG_FULL_RESOURCE_DESCRIPTOR":
                        result = RegistryApi.SetBinaryValue(keyHandle, valueName, value, type);
                        break;
                    // An unknown type is rejected with 87 (InvalidParameterError) and nothing is
                    // written.
                    default:
                        result = InvalidParameterError;
                        break;
                }
            }
            else
            {
                throw new ActionExecutionFailedException();
            }

            // The setters return 87 (InvalidParameterError) when the type or text is bad. That
            // nonzero code, like any Win32 error code, becomes an exception here.
            if (0 != result)
            {
                throw new ActionExecutionFailedException();
            }

            return result;
        }

        /// <summary>
        /// Creates the specified sub key.
        /// </summary>
        /// <param name="keyHandle">
        /// The value returned by a prior OpenSubKey, or CreateKey call.
        /// </param>
        /// <param name="subkeyName">
        /// The sub key name.
        /// </param>
        /// <returns>
        /// A handle to the newly created sub key.
        /// </returns>
        internal static IntPtr CreateKey(IntPtr keyHandle, string subkeyName)
        {
            ParameterInfo[] paramInfo = MethodInfo.GetCurrentMethod().GetParameters();

            if (IntPtr.Zero == keyHandle)
            {
                throw new ArgumentOutOfRangeException(paramInfo[0].Name);
            }

            if (subkeyName == null)
            {
                throw new ArgumentNullException(paramInfo[1].Name);
            }

            if (0 == subkeyName.Length)
            {
                throw new ArgumentOutOfRangeException(paramInfo[1].Name);
            }

            IntPtr result = IntPtr.Zero;
            
            try
            {
                // RegCreateKey opens the key if it already exists. The caller must close the
                // returned handle in either case.
                int ret = RegistryApi.RegCreateKey(keyHandle, subkeyName, out result);

                if (0 != ret)
                {
                    throw new ActionExecutionFailedException();
                }
            }
            catch (DllNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }
            catch (EntryPointNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }

            return result;
        }

        /// <summary>
        /// Opens the specified sub key for reading and writing.
        /// </summary>
        /// <param name="keyHandle">
        /// The value returned by a prior OpenSubKey, or CreateKey call.
        /// </param>
        /// <param name="subkeyName">
        /// The sub key name.
        /// </param>
        /// <returns>
        /// A handle to the newly opened sub key.
        /// </returns>
        internal static IntPtr OpenSubKey(IntPtr keyHandle, string subkeyName)
        {
            ParameterInfo[] paramInfo = MethodInfo.GetCurrentMethod().GetParameters();

            if (IntPtr.Zero == keyHandle)
            {
                throw new ArgumentOutOfRangeException(paramInfo[0].Name);
            }

            if (subkeyName == null)
            {
                throw new ArgumentNullException(paramInfo[1].Name);
            }

            if (0 == subkeyName.Length)
            {
                throw new ArgumentOutOfRangeException(paramInfo[1].Name);
            }

            IntPtr result = IntPtr.Zero;
            // The two access masks are ORed together so the returned handle supports both reading
            // and enumeration and writes and deletes, which RecurseDeleteKey needs.
            int openKeyOption = OpenRegKeyRead | OpenRegKeyWrite;

            try
            {
                int ret = RegistryApi.RegOpenKeyEx(keyHandle, subkeyName, 0, openKeyOption, out result);

                if (0 != ret)
                {
                    throw new ActionExecutionFailedException();
                }
            }
            catch (DllNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }
            catch (EntryPointNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }    

            return result;
        }

        /// <summary>
        /// Closes the specified key.
        /// </summary>
        /// <param name="keyHandle">
        /// The value returned by a prior OpenSubKey, or CreateKey call.
        /// </param>
        internal static void Close(IntPtr keyHandle)
        {
            ParameterInfo[] paramInfo = MethodInfo.GetCurrentMethod().GetParameters();

            if (IntPtr.Zero == keyHandle)
            {
                throw new ArgumentOutOfRangeException(paramInfo[0].Name);
            }

            try
            {
                // The Win32 return code from RegCloseKey is ignored, so a failed close is not
                // reported.
                RegistryApi.RegCloseKey(keyHandle);
            }
            catch (DllNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }
            catch (EntryPointNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Gets information for a binary value.
        /// </summary>
        /// <param name="keyHandle">
        /// The value returned by a prior OpenSubKey, or CreateKey call.
        /// </param>
        /// <param name="name">
        /// The value name.
        /// </param>
        /// <param name="type">
        /// The value type.
        /// </param>
        /// <param name="data">
        /// The value data.
        /// </param>
        /// <param name="size">
        /// The value size.
        /// </param>
        /// <returns>
        /// Zero on success, otherwise a Win32 error code.
        /// </returns>
        private static int GetBinaryValue(IntPtr keyHandle, string name, RegistryValueType type, out byte[] data, int size)
        {
            ParameterInfo[] paramInfo = MethodInfo.GetCurrentMethod().GetParameters();

            if (IntPtr.Zero == keyHandle)
            {
                throw new ArgumentOutOfRangeException(paramInfo[0].Name);
            }

            int result = 0;
            // The buffer is exactly the size reported by the probe in GetValue. If the value grows
            // between the two calls, the query returns 234 and the caller sees a nonzero result.
            byte[] tempData = new byte[size];

            try
            {
                // On a nonzero return, data still refers to the buffer, so callers have to check
                // the result before using it.
                result = RegistryApi.RegQueryValueEx(keyHandle, name, IntPtr.Zero, ref type, tempData, ref size);
                data = tempData;
            }
            catch (DllNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }
            catch (EntryPointNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }

            return result;
        }

        /// <summary>
        /// Decodes information for a string value.
        /// </summary>
        /// <param name="data">
        /// The encoded value data.
        /// </param>
        /// <returns>
        /// The string value.
        /// </returns>
        private static string DecodeString(byte[] data)
        {
            ParameterInfo[] paramInfo = MethodInfo.GetCurrentMethod().GetParameters();

            if (data == null)
            {
                throw new ArgumentNullException(paramInfo[0].Name);
            }

            // Registry strings are UTF-16LE, and Encoding.Unicode decodes that. An odd byte count
            // leaves a final byte that is decoded as a replacement character.
            string result = Encoding.Unicode.GetString(data);

            int pos = result.IndexOf(RegistryApi.nullCharacterConstant);

            if (-1 != pos)
            {
                // Only trailing terminators are removed. Embedded nulls, such as the separators in
                // a multi-string, stay in place.
                result = result.TrimEnd(new char[1] { nullCharacterConstant });
            }

            return result;
        }

        /// <summary>
        /// Gets the type and value for the specified key.
        /// </summary>
        /// <param name="keyHandle">
        /// The value returned by a prior OpenSubKey, or CreateKey call.
        /// </param>
        /// <param name="valueName">
        /// The value name.
        /// </param>
        /// <param name="value">
        /// The value data.
        /// </param>
        /// <param name="valueType">
        /// The value type.
        /// </param>
        /// <returns>
        /// An integer value.
        /// </returns>
        internal static int GetValue(IntPtr keyHandle, string valueName, out string value, out string valueType)
        {
            ParameterInfo[] paramInfo = MethodInfo.GetCurrentMethod().GetParameters();

            if (IntPtr.Zero == keyHandle)
            {
                throw new ArgumentOutOfRangeException(paramInfo[0].Name);
            }

            // These defaults are what the out parameters hold if a reader fails with a nonzero
            // code.
            RegistryValueType type = RegistryValueType.None;
            int size = 0;
            value = String.Empty;
            valueType = "REG_NONE";

            int ret = 0;

            try
            {
                ret = RegistryApi.RegQueryValueEx(keyHandle, valueName, IntPtr.Zero, ref type, IntPtr.Zero, ref size);
            }
            catch (DllNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }
            catch (EntryPointNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }
            
            // The size probe passes no buffer, so 234 (ERROR_MORE_DATA) counts as success here
            // like 0. In both cases type and size now hold the value's type and its byte length,
            // and any other code ends in an exception.
            if ((Win32ResultCode.MoreData == ret) || (0 == ret))
            {
                if (type == RegistryValueType.String)
                {
                    ret = RegistryApi.GetStringValue(keyHandle, valueName, out value, out valueType, size);
                }
                else if (type == RegistryValueType.ExpandString)
                {
                    ret = RegistryApi.GetExpandedStringValue(keyHandle, valueName, out value, out valueType, size);
                }
                else if (type == RegistryValueType.DWord)
                {
                    // REG_DWORD
                    // REG_DWORD_LITTLE_ENDIAN
                    ret = RegistryApi.GetDWORDValue(keyHandle, valueName, out value, out valueType, size);
                }
                else if (type == RegistryValueType.QWord)
                {
                    // REG_QWORD
                    // REG_QWORD_LITTLE_ENDIAN
                    ret = RegistryApi.GetQWORDValue(keyHandle, valueName, out value, out valueType, size);
                }
                else if (type == RegistryValueType.MultiString)
                {
                    ret = RegistryApi.GetMultiStringValue(keyHandle, valueName, out value, out valueType, size);
                }
                else
                {
                    // REG_BINARY
                    // REG_DWORD_BIG_ENDIAN
                    // REG_LINK
                    // REG_NONE
                    // REG_RESOURCE_LIST
                    // REG_RESOURCE_REQUIREMENTS_LIST
                    // REG_FULL_RESOURCE_DESCRIPTOR
                    ret = RegistryApi.GetBinaryValue(keyHandle, valueName, out value, out valueType, type, size);
                }
            }
            else
            {
                throw new ActionExecutionFailedException();
            }

            return ret;
        }

        /// <summary>
        /// Gets the sub keys from the specified key.
        /// </summary>
        /// <param name="keyHandle">
        /// The value returned by a prior OpenSubKey, or CreateKey call.
        /// </param>
        /// <returns>
        /// An array of the sub key names.
        /// </returns>
        internal static string[] GetSubKeyNames(IntPtr keyHandle)
        {
            ParameterInfo[] paramInfo = MethodInfo.GetCurrentMethod().GetParameters();

            if (IntPtr.Zero == keyHandle)
            {
                throw new ArgumentOutOfRangeException(paramInfo[0].Name);
            }

            StringBuilder subkeyName = new StringBuilder(RegistryApi.BufferMaxLength);
            ArrayList subkeys = new ArrayList();
            int retValue = 0;
            int index;
            try
            {
                // RegEnumKey returns 259 (ERROR_NO_MORE_ITEMS) once the index passes the last
                // subkey, which ends the loop. Any other nonzero code ends the enumeration with
                // an exception.
                for (index = 0; Win32ResultCode.NoMoreEntries != retValue; index++)
                {
                    retValue = RegistryApi.RegEnumKey(keyHandle, index, subkeyName, subkeyName.Capacity);

                    if (0 == retValue)
                    {
                        subkeys.Add(subkeyName.ToString());
                        subkeyName.Length = 0;
                    }
                    else if (Win32ResultCode.NoMoreEntries != retValue)
                    {
                        throw new ActionExecutionFailedException();
                    }
                }
            }
            catch (DllNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }
            catch (EntryPointNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }

            string[] result = (string[])subkeys.ToArray(typeof(string));

            return result;
        }

        /// <summary>
        /// Gets the value names for the specified key.
        /// </summary>
        /// <param name="keyHandle">
        /// The value returned by a prior OpenSubKey, or CreateKey call.
        /// </param>
        /// <returns>
        /// An array of the key value names.
        /// </returns>
        internal static string[] GetValueNames(IntPtr keyHandle)
        {
            ParameterInfo[] paramInfo = MethodInfo.GetCurrentMethod().GetParameters();

            if (IntPtr.Zero == keyHandle)
            {
                throw new ArgumentOutOfRangeException(paramInfo[0].Name);
            }

            ArrayList valueNames = new ArrayList();
            int retValue = 0;
            int index;
            StringBuilder valueName = null;
            int valueNameLen = 0;
            int valueType = 0;
            try
            {
                // The loop ends normally on 259 (ERROR_NO_MORE_ITEMS). Any other error code ends
                // the enumeration with an exception.
                for (index = 0; Win32ResultCode.NoMoreEntries != retValue; index++)
                {
                    // A new buffer is made and valueNameLen is reset on every pass because
                    // RegEnumValue overwrites the length with the number of characters it wrote.
                    valueName = new StringBuilder(RegistryApi.BufferMaxLength);
                    valueNameLen = valueName.Capacity;
                    valueType = 0;

                    retValue = RegistryApi.RegEnumValue(keyHandle, index, valueName, ref valueNameLen, IntPtr.Zero, ref valueType, IntPtr.Zero, IntPtr.Zero);

                    // Both the data and the data length are passed as null, so a name can come
                    // back with 234 (ERROR_MORE_DATA). That still counts as a hit, and retValue is
                    // reset to 0 so the loop keeps going.
                    if ((0 == retValue) || (Win32ResultCode.MoreData == retValue))
                    {
                        //// ERROR_MORE_DATA(234)
                        valueNames.Add(valueName.ToString());
                        retValue = 0;
                    }
                    else if (Win32ResultCode.NoMoreEntries != retValue)
                    {
                        throw new ActionExecutionFailedException();
                    }
                }
            }
            catch (DllNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }
            catch (EntryPointNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }

            string[] result = (string[])valueNames.ToArray(typeof(string));

            return result;
        }

        /// <summary>
        /// Gets information for a binary value.
        /// </summary>
        /// <param name="keyHandle">
        /// The value returned by a prior OpenSubKey, or CreateKey call.
        /// </param>
        /// <param name="valueName">
        /// The value name.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="valueType">
        /// The returned value type.
        /// </param>
        /// <param name="type">
        /// The value type.
        /// </param>
        /// <param name="size">
        /// The value size.
        /// </param>
        /// <returns>
        /// Zero on success, otherwise a Win32 error code.
        /// </returns>
        private static int GetBinaryValue(IntPtr keyHandle, string valueName, out string value, out string valueType, RegistryValueType type, int size)
        {
            ParameterInfo[] paramInfo = MethodInfo.GetCurrentMethod().GetParameters();

            if (IntPtr.Zero == keyHandle)
            {
                throw new ArgumentOutOfRangeException(paramInfo[0].Name);
            }

            value = String.Empty;
            valueType = "REG_NONE";
            int ret = 0;
            byte[] tempData;

            ret = RegistryApi.GetBinaryValue(keyHandle, valueName, type, out tempData, size);

            if (0 == ret)
            {
                CultureInfo culture = CultureInfo.InvariantCulture;
                // Each byte takes two hex digits plus one space, so three characters per byte is
                // enough. For example, {0x0A, 0xFF} becomes "0A FF".
                StringBuilder result = new StringBuilder(tempData.Length * 3);
                bool first = true;

                foreach (byte hexNumber in tempData)
                {
                    if (first)
                    {
                        result.Append(hexNumber.ToString("X2", culture));
                        first = false;
                    }
                    else
                    {
                        result.Append(string.Format(culture, " {0:X2}", hexNumber));
                    }
                }
                
                value = result.ToString();

                // Types that no branch matches, including REG_NONE, are all reported as
                // "REG_NONE".
                if (type == RegistryValueType.Binary)
                {
                    valueType = "REG_BINARY";
                }
                else if (type == RegistryValueType.DwordBigEndian)
                {
                    valueType = "REG_DWORD_BIG_ENDIAN";
                }
                else if (type == RegistryValueType.Link)
                {
                    valueType = "REG_LINK";
                }
                else if (type == RegistryValueType.ResourceList)
                {
                    valueType = "REG_RESOURCE_LIST";
                }
                else if (type == RegistryValueType.FullResourceDescriptor)
                {
                    valueType = "REG_FULL_RESOURCE_DESCRIPTOR";
                }
                else if (type == RegistryValueType.ResourceRequirementsList)
                {
                    valueType = "REG_RESOURCE_REQUIREMENTS_LIST";
                }
                else
                {
                    valueType = "REG_NONE";
                }
            }
            
            return ret;
        }

        /// <summary>
        /// Gets information for a string value.
        /// </summary>
        /// <param name="keyHandle">
        /// The value returned by a prior OpenSubKey, or CreateKey call.
        /// </param>
        /// <param name="valueName">
        /// The value name.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="valueType">
        /// The returned value type.
        /// </param>
        /// <param name="size">
        /// The value size.
        /// </param>
        /// <returns>
        /// Zero on success, otherwise a Win32 error code.
        /// </returns>
        private static int GetStringValue(IntPtr keyHandle, string valueName, out string value, out string valueType, int size)
        {
            ParameterInfo[] paramInfo = MethodInfo.GetCurrentMethod().GetParameters();

            if (IntPtr.Zero == keyHandle)
            {
                throw new ArgumentOutOfRangeException(paramInfo[0].Name);
            }

            // The type passed in only seeds the query's ref argument. RegQueryValueEx overwrites
            // it, so None here has no effect on what is read.
            RegistryValueType type = RegistryValueType.None;
            value = String.Empty;
            valueType = "REG_NONE";
            int ret = 0;
            byte[] tempData;

            ret = RegistryApi.GetBinaryValue(keyHandle, valueName, type, out tempData, size);

            if (0 == ret)
            {
                value = DecodeString(tempData);
                // This cuts the string at the first embedded null. For example, "ab\0cd" becomes
                // "ab". Expand strings do not get this cut.
                int pos = value.IndexOf(RegistryApi.nullCharacterConstant);

                if (-1 != pos)
                {
                    value = value.Substring(0, pos);
                }

                valueType = "REG_SZ";
            }
           
            return ret;
        }

        /// <summary>
        /// Gets information for a expanded string value.
        /// </summary>
        /// <param name="keyHandle">
        /// The value returned by a prior OpenSubKey, or CreateKey call.
        /// </param>
        /// <param name="valueName">
        /// The value name.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="valueType">
        /// The returned value type.
        /// </param>
        /// <param name="size">
        /// The value size.
        /// </param>
        /// <returns>
        /// Zero on success, otherwise a Win32 error code.
        /// </returns>
        private static int GetExpandedStringValue(IntPtr keyHandle, string valueName, out string value, out string valueType, int size)
        {
            ParameterInfo[] paramInfo = MethodInfo.GetCurrentMethod().GetParameters();

            if (IntPtr.Zero == keyHandle)
            {
                throw new ArgumentOutOfRangeException(paramInfo[0].Name);
            }

            RegistryValueType type = RegistryValueType.None;
            value = String.Empty;
            valueType = "REG_NONE";
            int ret = 0;
            byte[] tempData;

            ret = RegistryApi.GetBinaryValue(keyHandle, valueName, type, out tempData, size);

            if (0 == ret)
            {
                value = DecodeString(tempData);
                valueType = "REG_EXPAND_SZ";
            }

            return ret;
        }

        /// <summary>
        /// Gets information for a DWORD value.
        /// </summary>
        /// <param name="keyHandle">
        /// The value returned by a prior OpenSubKey, or CreateKey call.
        /// </param>
        /// <param name="valueName">
        /// The value name.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="valueType">
        /// The returned value type.
        /// </param>
        /// <param name="size">
        /// The value size.
        /// </param>
        /// <returns>
        /// Zero on success, otherwise a Win32 error code.
        /// </returns>
        private static int GetDWORDValue(IntPtr keyHandle, string valueName, out string value, out string valueType, int size)
        {
            ParameterInfo[] paramInfo = MethodInfo.GetCurrentMethod().GetParameters();

            if (IntPtr.Zero == keyHandle)
            {
                throw new ArgumentOutOfRangeException(paramInfo[0].Name);
            }

            RegistryValueType type = RegistryValueType.None;
            value = String.Empty;
            valueType = "REG_NONE";
            int ret = 0;
            int tempData = 0;

            // size is limited to the 4 bytes of the int, so a larger stored size makes the
            // call fail with 234 rather than overrun the int.
            size = sizeof(int);
            ret = RegistryApi.RegQueryValueEx(keyHandle, valueName, IntPtr.Zero, ref type, ref tempData, ref size);
            
            if (0 == ret)
            {
                // The four bytes are read into a signed int, so a stored 0xFFFFFFFF is shown as
                // "-1". SetDWORDValue does not parse that text back, because it only accepts
                // unsigned input.
                value = tempData.ToString(CultureInfo.InvariantCulture);
                valueType = "REG_DWORD";
            }

            return ret;
        }

        /// <summary>
        /// Gets information for a QWORD value.
        /// </summary>
        /// <param name="keyHandle">
        /// The value returned by a prior OpenSubKey, or CreateKey call.
        /// </param>
        /// <param name="valueName">
        /// The value name.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="valueType">
        /// The returned value type.
        /// </param>
        /// <param name="size">
        /// The value size.
        /// </param>
        /// <returns>
        /// Zero on success, otherwise a Win32 error code.
        /// </returns>
        private static int GetQWORDValue(IntPtr keyHandle, string valueName, out string value, out string valueType, int size)
        {
            ParameterInfo[] paramInfo = MethodInfo.GetCurrentMethod().GetParameters();

            if (IntPtr.Zero == keyHandle)
            {
                throw new ArgumentOutOfRangeException(paramInfo[0].Name);
            }

            RegistryValueType type = RegistryValueType.None;
            value = String.Empty;
            valueType = "REG_NONE";
            int ret = 0;
            Int64 tempData = 0;

            size = sizeof(long);
            ret = RegistryApi.RegQueryValueEx(keyHandle, valueName, IntPtr.Zero, ref type, ref tempData, ref size);

            if (0 == ret)
            {
                // The eight bytes are read into a signed long, so values of 2^63 and above are
                // shown as negative numbers.
                value = tempData.ToString(CultureInfo.InvariantCulture);
                valueType = "REG_QWORD";
            }

            return ret;
        }

        /// <summary>
        /// Gets information for a multi-string value.
        /// </summary>
        /// <param name="keyHandle">
        /// The value returned by a prior OpenSubKey, or CreateKey call.
        /// </param>
        /// <param name="valueName">
        /// The value name.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="valueType">
        /// The returned value type.
        /// </param>
        /// <param name="size">
        /// The value size.
        /// </param>
        /// <returns>
        /// Zero on success, otherwise a Win32 error code.
        /// </returns>
        private static int GetMultiStringValue(IntPtr keyHandle, string valueName, out string value, out string valueType, int size)
        {
            ParameterInfo[] paramInfo = MethodInfo.GetCurrentMethod().GetParameters();

            if (IntPtr.Zero == keyHandle)
            {
                throw new ArgumentOutOfRangeException(paramInfo[0].Name);
            }

            RegistryValueType type = RegistryValueType.None;
            value = String.Empty;
            valueType = "REG_NONE";
            int ret = 0;
            byte[] tempData;

            ret = RegistryApi.GetBinaryValue(keyHandle, valueName, type, out tempData, size);

            if (0 == ret)
            {
                // Each separating null becomes a space. For example, "a\0b\0\0" becomes "a b", so
                // an entry that contains a space cannot be told apart from two entries.
                value = DecodeString(tempData).Replace(RegistryApi.nullCharacterConstant, RegistryApi.spaceCharacterConstant);
                valueType = "REG_MULTI_SZ";
            }

            return ret;
        }

        /// <summary>
        /// Sets value for a DWORD value.
        /// </summary>
        /// <param name="keyHandle">
        /// The value returned by a prior OpenSubKey, or CreateKey call.
        /// </param>
        /// <param name="valueName">
        /// The value name.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="valueType">
        /// The value type.
        /// </param>
        /// <returns>
        /// Zero on success, otherwise a Win32 error code.
        /// </returns>
        private static int SetDWORDValue(IntPtr keyHandle, string valueName, string value, string valueType)
        {
            ParameterInfo[] paramInfo = MethodInfo.GetCurrentMethod().GetParameters();

            if (IntPtr.Zero == keyHandle)
            {
                throw new ArgumentOutOfRangeException(paramInfo[0].Name);
            }

            int ret = 0;  
           
            UInt32 convertedNumber;
            // 4 is the byte length passed to RegSetValueEx, and it matches the 4 bytes that
            // BitConverter produces for a UInt32.
            int type = 4;
            RegistryValueType registryType = RegistryValueType.DWord;
            // The parse uses the current culture and accepts only decimal text from 0 to
            // 4294967295. Negative, hex or overflowing text is rejected with 87.
            bool success = UInt32.TryParse(value, out convertedNumber);

            if (success)
            {
                if ((valueType == "REG_DWORD") ||
                    (valueType == "REG_DWORD_LITTLE_ENDIAN"))
                {
                    registryType = RegistryValueType.DWord;
                }
                else if (valueType == "REG_DWORD_BIG_ENDIAN")
                {
                    registryType = RegistryValueType.DwordBigEndian;
                }
                else
                {
                    success = false;
                }
            }

            try
            {
                if (success)
                {
                    // BitConverter uses the machine's byte order, which is little-endian on
                    // Windows. The bytes are written unchanged, even for the big-endian type.
                    byte[] inputData = System.BitConverter.GetBytes(convertedNumber);
                    ret = RegistryApi.RegSetValueEx(keyHandle, valueName, IntPtr.Zero, registryType, inputData, type);
                }
                else
                {
                    ret = InvalidParameterError;
                }
            }
            catch (DllNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }
            catch (EntryPointNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }

            return ret;
        }

        /// <summary>
        /// Sets value for a QWORD value.
        /// </summary>
        /// <param name="keyHandle">
        /// The value returned by a prior OpenSubKey, or CreateKey call.
        /// </param>
        /// <param name="valueName">
        /// The value name.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="valueType">
        /// The value type.
        /// </param>
        /// <returns>
        /// Zero on success, otherwise a Win32 error code.
        /// </returns>
        private static int SetQWORDValue(IntPtr keyHandle, string valueName, string value, string valueType)
        {
            ParameterInfo[] paramInfo = MethodInfo.GetCurrentMethod().GetParameters();

            if (IntPtr.Zero == keyHandle)
            {
                throw new ArgumentOutOfRangeException(paramInfo[0].Name);
            }

            int ret = 0;

            UInt64 convertedNumber;
            // 8 is the byte length of a UInt64 as produced by BitConverter.
            int type = 8;
            RegistryValueType registryType = RegistryValueType.QWord;
            bool success = UInt64.TryParse(value, out convertedNumber);

            if (success)
            {
                if ((valueType == "REG_QWORD") ||
                    (valueType == "REG_QWORD_LITTLE_ENDIAN"))
                {
                    registryType = RegistryValueType.QWord;
                }
                else
                {
                    success = false;
                }
            }

            try
            {
                if (success)
                {
                    byte[] inputData = System.BitConverter.GetBytes(convertedNumber);
                    ret = RegistryApi.RegSetValueEx(keyHandle, valueName, IntPtr.Zero, registryType, inputData, type);
                }
                else
                {
                    ret = InvalidParameterError;
                }
            }
            catch (DllNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }
            catch (EntryPointNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }

            return ret;
        }

        /// <summary>
        /// Sets value for a string value.
        /// </summary>
        /// <param name="keyHandle">
        /// The value returned by a prior OpenSubKey, or CreateKey call.
        /// </param>
        /// <param name="valueName">
        /// The value name.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="valueType">
        /// The value type.
        /// </param>
        /// <returns>
        /// Zero on success, otherwise a Win32 error code.
        /// </returns>
        private static int SetStringValue(IntPtr keyHandle, string valueName, string value, string valueType)
        {
            ParameterInfo[] paramInfo = MethodInfo.GetCurrentMethod().GetParameters();

            if (IntPtr.Zero == keyHandle)
            {
                throw new ArgumentOutOfRangeException(paramInfo[0].Name);
            }

            if (value == null)
            {
                throw new ArgumentNullException(paramInfo[2].Name);
            }

            int ret = 0;
            // No null terminator is added. The stored byte count is exactly 2 × value.Length, so
            // an empty string stores zero bytes.
            byte[] inputData = System.Text.Encoding.Unicode.GetBytes(value);
            RegistryValueType registryType = RegistryValueType.String;
            bool success = true;

            if (valueType == "REG_SZ")
            {
                registryType = RegistryValueType.String;
            }
            else if (valueType == "REG_EXPAND_SZ")
            {
                registryType = RegistryValueType.ExpandString;
            }
            else
            {
                success = false;
            }

            try
            {
                if (success)
                {
                    ret = RegistryApi.RegSetValueEx(keyHandle, valueName, IntPtr.Zero, registryType, inputData, inputData.Length);
                }
                else
                {
                    ret = InvalidParameterError;
                }
            }
            catch (DllNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }
            catch (EntryPointNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }

            return ret;
        }

        /// <summary>
        /// Sets value for a multi-string value.
        /// </summary>
        /// <param name="keyHandle">
        /// The value returned by a prior OpenSubKey, or CreateKey call.
        /// </param>
        /// <param name="valueName">
        /// The value name.
        /// </param>
        /// <param name="values">
        /// The value array.
        /// </param>
        /// <param name="valueType">
        /// The value type.
        /// </param>
        /// <returns>
        /// Zero on success, otherwise a Win32 error code.
        /// </returns>
        private static int SetMultiStringValue(IntPtr keyHandle, string valueName, StringCollection values, string valueType)
        {
            ParameterInfo[] paramInfo = MethodInfo.GetCurrentMethod().GetParameters();

            if (IntPtr.Zero == keyHandle)
            {
                throw new ArgumentOutOfRangeException(paramInfo[0].Name);
            }

            if (values == null)
            {
                throw new ArgumentNullException(paramInfo[2].Name);
            }

            int ret = 0;
            byte[] outputData = null;
            RegistryValueType registryType = RegistryValueType.MultiString;
            bool success = true;

            if (valueType == "REG_MULTI_SZ")
            {
                registryType = RegistryValueType.MultiString;
                
                // Each entry is written as UTF-16LE followed by a two-byte null, and the list ends
                // with one more two-byte null. For example, {"a","b"} gives 61 00 00 00 62 00 00
                // 00 00 00, which is 10 bytes.
                MemoryStream outputStream = new MemoryStream();
                foreach (string value in values)
                {
                    outputStream.Write(System.Text.Encoding.Unicode.GetBytes(value), 0, System.Text.Encoding.Unicode.GetByteCount(value));
                    outputStream.WriteByte(0);
                    outputStream.WriteByte(0);
                }
                
                outputStream.WriteByte(0);
                outputStream.WriteByte(0);
                
                outputData = outputStream.ToArray();
                
                outputStream.Close();
            }
            else
            {
                success = false;
            }
           
            try
            {
                if (success)
                {
                    ret = RegistryApi.RegSetValueEx(keyHandle, valueName, IntPtr.Zero, registryType, outputData, outputData.Length);
                }
                else
                {
                    ret = InvalidParameterError;
                }
            }
            catch (DllNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }
            catch (EntryPointNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }

            return ret;
        }

        /// <summary>
        /// Sets value for a binary value.
        /// </summary>
        /// <param name="keyHandle">
        /// The value returned by a prior OpenSubKey, or CreateKey call.
        /// </param>
        /// <param name="valueName">
        /// The value name.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="valueType">
        /// The value type.
        /// </param>
        /// <returns>
        /// Zero on success, otherwise a Win32 error code.
        /// </returns>
        private static int SetBinaryValue(IntPtr keyHandle, string valueName, string value, string valueType)
        {
            ParameterInfo[] paramInfo = MethodInfo.GetCurrentMethod().GetParameters();

            if (IntPtr.Zero == keyHandle)
            {
                throw new ArgumentOutOfRangeException(paramInfo[0].Name);
            }

            if (value == null)
            {
                throw new ArgumentNullException(paramInfo[2].Name);
            }

            // The byte parse uses a fixed en-US culture, so the result does not depend on the
            // user's regional settings.
            CultureInfo culture = new CultureInfo("en-US");
            int ret = 0;
            byte[] outputData = null; 
            RegistryValueType registryType = RegistryValueType.Binary;
            bool success = true;

            if (valueType == "REG_BINARY")
            {
                registryType = RegistryValueType.Binary;
            }
            else if (valueType == "REG_NONE")
            {
                registryType = RegistryValueType.None;
            }
            else if (valueType == "REG_LINK")
            {
                registryType = RegistryValueType.Link;
            }
            else if (valueType == "REG_RESOURCE_LIST")
            {
                registryType = RegistryValueType.ResourceList;
            }
            else if (valueType == "REG_RESOURCE_REQUIREMENTS_LIST")
            {
                registryType = RegistryValueType.ResourceRequirementsList;
            }
            else if (valueType == "REG_FULL_RESOURCE_DESCRIPTOR")
            {
                registryType = RegistryValueType.FullResourceDescriptor;
            }
            else
            {
                success = false;
            }

            if (success)
            {
                // The text is split on single spaces. Doubled, leading or trailing spaces produce
                // empty pieces, which fail to parse and give 87.
                string[] inputData = value.Split(RegistryApi.spaceCharacterConstant);
                outputData = new byte[inputData.Length];
                
                int index = 0;
                foreach (string data in inputData)
                {
                    if (!success)
                    {
                        break;
                    }

                    // Each piece is parsed as hex in the range 00 to FF. For example, "0A FF"
                    // gives {0x0A, 0xFF}, and any piece that does not parse stops the loop and
                    // fails the write.
                    success = Byte.TryParse(data, NumberStyles.HexNumber, culture, out outputData[index]);
                    index++;
                }
            }
            
            try
            {
                if (success)
                {
                    ret = RegistryApi.RegSetValueEx(keyHandle, valueName, IntPtr.Zero, registryType, outputData, outputData.Length);
                }
                else
                {
                    ret = InvalidParameterError;
                }
            }
            catch (DllNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }
            catch (EntryPointNotFoundException ex)
            {
                throw new ActionExecutionFailedException(ex.Message, ex);
            }

            return ret;
        }
    }
}
