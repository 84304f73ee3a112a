using System;
using System.Collections;
using System.Data.SqlTypes;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Security;

using IXVEVO.ProactiveServices.DataAdaptors.Exceptions;

namespace IXVEVO.ProactiveServices.DataAdaptors {
    /// <summary>
    /// API container class that includes method declaration, wrapper code
    /// and helper methods for accessing values in the Windows System Registry.
    /// </summary>
    internal static class RegistryApi {

        #region Class constants

        /// <summary>Maximum length of the buffer to hold registry's key names.</summary>
        private const int BufferMaxLength = 1024;

        /// <summary>Open registry with read rights.</summary>
        private const int OpenRegKeyRead = 0x20019;
        /// <summary>Open registry with write rights.</summary>
        private const int OpenRegKeyWrite = 0x20006;

        /// <summary>Constant to check for string values</summary>
        private const string stringTypeConstant = "REG_SZ";
        /// <summary>Constant to check for expanded string values</summary>
        private const string expandedStringTypeConstant = "REG_EXPAND_SZ";
        /// <summary>Constant to check for DWORD values</summary>
        private const string dwordTypeConstant = "REG_DWORD";
        /// <summary>Constant to check for QWORD values</summary>
        private const string qwordTypeConstant = "REG_QWORD";
        /// <summary>Constant to check for multistring values</summary>
        private const string multiStringTypeConstant = "REG_MULTI_SZ";
        /// <summary>Constant to check for binary values</summary>
        private const string binaryTypeConstant = "REG_BINARY";
        /// <summary>Constant to check for DWORD values</summary>
        private const string dwordBigEndianTypeConstant = "REG_DWORD_BIG_ENDIAN";
        /// <summary>Constant to check for null values</summary>
        private const string noneTypeConstant = "NONE";
        /// <summary>Constant to check for link values</summary>
        private const string linkTypeConstant = "REG_LINK";
        /// <summary>Constant to check for resource list values</summary>
        private const string resourceListConstant = "REG_RESOURCE_LIST";
        /// <summary>Constant to check for descriptor values</summary>
        private const string resourceDescriptorConstant = "REG_FULL_RESOURCE_DESCRIPTOR";
        /// <summary>Constant to check for resource requirements list values</summary>
        private const string resourceRequirementListConstant = "REG_RESOURCE_REQUIREMENTS_LIST";

        /// <summary>Constant to represent the null character</summary>
        private const char nullCharacterConstant = '\0';
        /// <summary>Constant to represent the space character</summary>
        private const char spaceCharacterConstant = ' ';

        #endregion Class Constants

        #region Secondary methods

        /// <summary>
        /// This method defines the wrapper that represents the call to the unmanaged code
        /// that closes an open registry key.
        /// </summary>
        /// <param name="keyHandle">The handle of the open registry key to close.</param>
        /// <returns>Zero if the call is successful.</returns>
        [DllImport("advapi32.dll", CharSet=CharSet.Unicode)]
        private static extern Int32 RegCloseKey(IntPtr keyHandle);

        /// <summary>
        /// This method defines the wrapper that represents the call to the unmanaged code
        /// that opens a registry key.
        /// </summary>
        /// <param name="keyBase">The handle of the parent registry key.</param>
        /// <param name="keyName">The name of the registry key to open.</param>
        /// <param name="reserved">A parameter reserved for future use; it must be zero.</param>
        /// <param name="access">A mask that specifies the desired access rights to the key to open.</param>
        /// <param name="keyHandle">The handle of the opened key.</param>
        /// <returns>Zero if the call is successful.</returns>
        [DllImport("advapi32.dll", CharSet=CharSet.Unicode)]
        private static extern Int32 RegOpenKeyEx(IntPtr keyBase, String keyName, Int32 reserved, Int32 access, out IntPtr keyHandle);

        /// <summary>
        /// This method defines the wrapper that represents the call to the unmanaged code
        /// that enumerates registry keys associated with the opened registry key.
        /// </summary>
        /// <param name="keyBase">The handle of the parent registry key.</param>
        /// <param name="index">The index of the registry subkey to retrieve and return.</param>
        /// <param name="nameBuffer">The name of the subkey retrieve and return.</param>
        /// <param name="bufferLength">The size of the subkey name buffer.</param>
        /// <returns>Zero if the call is successful.</returns>
        [DllImport("advapi32.dll", CharSet=CharSet.Unicode)]
        private static extern Int32 RegEnumKey(IntPtr keyBase, Int32 index, StringBuilder nameBuffer, Int32 bufferLength);

        /// <summary>
        /// This method defines the wrapper that represents the call to the unmanaged code
        /// that enumerates the values associated with the currently opened registry key.
        /// </summary>
        /// <param name="keyBase">The handle of the parent registry key.</param>
        /// <param name="index">The index of the value to be retrieved and returned.</param>
        /// <param name="nameBuffer">The name of the value retrieved and returned.</param>
        /// <param name="nameLength">The length of the value name.</param>
        /// <param name="reserved">Reserved parameter that must be zero(0).</param>
        /// <param name="type">The type of data returned.</param>
        /// <param name="data">The data retrieved and returned.</param>
        /// <param name="dataLength">The length of the data returned.</param>
        /// <returns>Zero if the call is successful.</returns>
        [DllImport("advapi32.dll", CharSet=CharSet.Unicode)]
        private static extern Int32 RegEnumValue(IntPtr keyBase, Int32 index, StringBuilder nameBuffer, ref Int32 nameLength, IntPtr reserved,
                                                 ref Int32 type, IntPtr data, IntPtr dataLength);

        /// <summary>
        /// This method defines the wrapper that represents the first call to the unmanaged code
        /// that returns a named value from an opened registry key.
        /// </summary>
        /// <param name="keyBase">The handle of the parent registry key.</param>
        /// <param name="valueName">The name of the value to retrieve.</param>
        /// <param name="reserved">A reserved parameter that must be zero(0).</param>
        /// <param name="type">The type of data returned.</param>
        /// <param name="zero">A reserved parameter that must be zero(0).</param>
        /// <param name="dataSize">The size of the buffer containing the retrieved value.</param>
        /// <returns></returns>
        [DllImport("advapi32.dll", CharSet=CharSet.Unicode)]
        private static extern Int32 RegQueryValueEx(IntPtr keyBase, String valueName, IntPtr reserved, ref RegistryValueType type, IntPtr zero, ref Int32 dataSize);

        /// <summary>
        /// This method defines the wrapper that represents the second call to the unmanaged code
        /// that returns a named value from an opened registry key.
        /// </summary>
        /// <param name="keyBase">The handle of the parent registry key.</param>
        /// <param name="valueName">The name of the value to retrieve.</param>
        /// <param name="reserved">A reserved parameter that must be zero(0).</param>
        /// <param name="type">The type of data returned.</param>
        /// <param name="data">The data retrieved and returned.</param>
        /// <param name="dataSize">The size of the buffer containing the retrieved value.</param>
        /// <returns></returns>
        [DllImport("advapi32.dll", CharSet=CharSet.Unicode)]
        private static extern Int32 RegQueryValueEx(IntPtr keyBase, String valueName, IntPtr reserved, ref RegistryValueType type, [Out] byte[] data, ref Int32 dataSize);

        /// <summary>
        /// This method defines the wrapper that represents the second call to the unmanaged code
        /// that returns a named value from an opened registry key.
        /// </summary>
        /// <param name="keyBase">The handle of the parent registry key.</param>
        /// <param name="valueName">The name of the value to retrieve.</param>
        /// <param name="reserved">A reserved parameter that must be zero(0).</param>
        /// <param name="type">The type of data returned.</param>
        /// <param name="data">The data retrieved and returned.</param>
        /// <param name="dataSize">The size of the buffer containing the retrieved value.</param>
        /// <returns></returns>
        [DllImport("advapi32.dll", CharSet=CharSet.Unicode)]
        private static extern Int32 RegQueryValueEx(IntPtr keyBase, String valueName, IntPtr reserved, ref RegistryValueType type, ref Int32 data, ref Int32 dataSize);

        /// <summary>
        /// This method defines the wrapper that represents the second call to the unmanaged code
        /// that returns a named value from an opened registry key.
        /// </summary>
        /// <param name="keyBase">The handle of the parent registry key.</param>
        /// <param name="valueName">The name of the value to retrieve.</param>
        /// <param name="reserved">A reserved parameter that must be zero(0).</param>
        /// <param name="type">The type of data returned.</param>
        /// <param name="data">The data retrieved and returned.</param>
        /// <param name="dataSize">The size of the buffer containing the retrieved value.</param>
        /// <returns></returns>
        [DllImport("advapi32.dll", CharSet=CharSet.Unicode)]
        private static extern Int32 RegQueryValueEx(IntPtr keyBase, String valueName, IntPtr reserved, ref RegistryValueType type, ref Int64 data, ref Int32 dataSize);

        #endregion Wrappers for API methods

        #region Registry key access methods

        /// <summary>
        /// This method opens a registry key specified by name as a child of a parent key.
        /// </summary>
        /// <param name="keyHandle">The handle of the parent registry key.</param>
        /// <param name="subkeyName">The name of the registry key which is a child of the parent key.</param>
        /// <returns>The handle of the opened registry key.</returns>
        /// <exception cref="SecurityException">User does not have access privilege.</exception>
        /// <exception cref="UnsupportedPlatformException">Specified system function is not found.</exception>
        /// <seealso cref="M:IXVEVO.ProactiveServices.RegistryApi.Close(IntPtr)" />
        internal static IntPtr OpenSubKey(IntPtr keyHandle, String subkeyName) {
            // Parameter names come from reflection so that argument exceptions report the actual
            // parameter name.
            ParameterInfo[] parameters = MethodInfo.GetCurrentMethod().GetParameters();

            // A zero handle is rejected before any native call is made.
            if (IntPtr.Zero == keyHandle) {
                throw new ArgumentOutOfRangeException( parameters[0].Name );
            }

            if (subkeyName == null) {
                throw new ArgumentNullException( parameters[1].Name );
            } else if (subkeyName.Length == 0) {
                throw new ArgumentOutOfRangeException( parameters[1].Name );
            }

            // Create empty handle to pass to the unmanaged call
            IntPtr subKeyHandle = IntPtr.Zero;

            // We only need read access right now. This may change in the future
            Int32 access = OpenRegKeyRead;

            try {
                Int32 status = RegOpenKeyEx(keyHandle, subkeyName, 0, access, out subKeyHandle);
                // Status 5 is the Win32 "access denied" code. It is mapped to SecurityException so
                // callers can tell it apart from a missing key. For any other failure the returned
                // handle is whatever the call left, and the status is not reported.
                if (status == Win32ResultCode.AccessDenied) {
                    throw new System.Security.SecurityException();
                }
            } catch (DllNotFoundException exception) {
                throw new UnsupportedPlatformException(exception.Message, exception);
            } catch (EntryPointNotFoundException exception) {
                throw new UnsupportedPlatformException(exception.Message, exception);
            }

            // The caller owns this handle and must release it with Close.
            return subKeyHandle;
        }

        /// <summary>
        /// This method closes an open registry key.
        /// </summary>
        /// <param name="keyHandle">The handle of the registry key to close.</param>
        /// <exception cref="UnsupportedPlatformException">Specified system function is not found.</exception>
        /// <seealso cref="M:IXVEVO.ProactiveServices.RegistryApi.OpenSubKey(IntPtr, String)" />
        internal static void Close(IntPtr keyHandle) {
            ParameterInfo[] parameters = MethodInfo.GetCurrentMethod().GetParameters();

            // A zero handle is rejected, so Close cannot be called for an unopened key.
            if (keyHandle == IntPtr.Zero) {
                throw new ArgumentOutOfRangeException( parameters[0].Name );
            }

            try {
                // The status of the close call is ignored. Only a missing library or entry point
                // raises an error here.
                RegCloseKey(keyHandle);
            } catch (DllNotFoundException exception) {
                throw new UnsupportedPlatformException(exception.Message, exception);
            } catch (EntryPointNotFoundException exception) {
                throw new UnsupportedPlatformException(exception.Message, exception);
            }
        }

        /// <summary>
        /// This method forms the first part of the binary data extractor for registry values.
        /// </summary>
        /// <param name="keyHandle">The handle of the registry key with the value to retrieve.</param>
        /// <param name="name">The name of the registry value to retrieve.</param>
        /// <param name="type">The type of value returned.</param>
        /// <param name="data">Byte array associated with the value returned.</param>
        /// <param name="size">Size of the value.</param>
        /// <returns>Zero if function is successful.</returns>
        /// <exception cref="UnsupportedPlatformException">Specified system function is not found.</exception>
        /// <seealso cref="M:IXVEVO.ProactiveServices.RegistryApi.GetValue(IntPtr, String, out String, out String)" />
        private static Int32 GetBinaryValue(IntPtr keyHandle, String name, RegistryValueType type, out byte[] data, Int32 size) {
            ParameterInfo[] parameters = MethodInfo.GetCurrentMethod().GetParameters();

            if (keyHandle == IntPtr.Zero) {
                throw new ArgumentOutOfRangeException( parameters[0].Name );
            }

            Int32 status = 0;

            // Create a byte array buffer
            byte[] buffer = new byte[size];

            try {
                // Read binary value into buffer
                status = RegQueryValueEx(keyHandle, name, IntPtr.Zero, ref type, buffer, ref size);

                // Copy buffer to data array
                data = buffer;
            } catch (DllNotFoundException exception) {
                throw new UnsupportedPlatformException(exception.Message, exception);
            } catch (EntryPointNotFoundException exception) {
                throw new UnsupportedPlatformException(exception.Message, exception);
            }

            // The raw Win32 status is returned. Callers decode the bytes only when it is 0.
            return status;
        }

        /// <summary>
        /// This method returns the equivalent UNICODE representation of the
        /// supplied bytes.
        /// </summary>
        /// <remarks>
        /// This method performs a check for embedded null values and will
        /// also remove any trailing null characters.
        /// </remarks>
        /// <param name="data">The bytes to convert to UNICODE.</param>
        /// <returns>Equivalent UNICODE representation of the supplied byte array.</returns>
        private static String DecodeString(byte[] data) {
            ParameterInfo[] parameters = MethodInfo.GetCurrentMethod().GetParameters();

            if (data == null) {
                throw new ArgumentNullException( parameters[0].Name );
            }

            // The bytes are read as UTF-16LE, two bytes per character. An odd trailing byte does
            // not form a full character.
            String result = Encoding.Unicode.GetString(data);
            
            // Take care of both null terminated strings and strings with embedded
            // nulls
            Int32 index = result.IndexOf(nullCharacterConstant);
            // This trims only trailing nulls. Embedded nulls stay in the result, so callers such
            // as the multi-string reader can still see the separators.
            if (index != -1) {
                result = result.TrimEnd(nullCharacterConstant);
            }

            return result;
        }

        #endregion Registry key access methods

        #region Registry key value access methods

        /// <summary>
        /// This method is the facade method of the API that will call the subsequent value retrievers.
        /// </summary>
        /// <param name="keyHandle">The handle of the registry key containing the value to retrieve.</param>
        /// <param name="valueName">The name of the registry value to retrieve.</param>
        /// <param name="value">The value returned.</param>
        /// <param name="valueType">The type of value returned.</param>
        /// <returns></returns>
        /// <exception cref="SecurityException">User does not have access privilege.</exception>
        /// <exception cref="UnsupportedPlatformException">Specified system function is not found.</exception>
        internal static Int32 GetValue(IntPtr keyHandle, String valueName, out String value, out String valueType) {
            ParameterInfo[] parameters = MethodInfo.GetCurrentMethod().GetParameters();
            
            if (keyHandle == IntPtr.Zero) {
                throw new ArgumentOutOfRangeException( parameters[0].Name );
            }

            // Define and initialize variables and constants
            RegistryValueType type = RegistryValueType.None;
            // A zero size together with a null data pointer asks the native call for the value's
            // type and byte size only.
            Int32 size = 0;
            
            value = String.Empty;
            // These defaults are what the caller sees if the query fails or the type is unhandled.
            valueType = noneTypeConstant;

            Int32 status = 0;

            try {
                // Query for the required size
                status = RegQueryValueEx(keyHandle, valueName, IntPtr.Zero, ref type, IntPtr.Zero, ref size);
            } catch (DllNotFoundException exception) {
                throw new UnsupportedPlatformException(exception.Message, exception);
            } catch (EntryPointNotFoundException exception) {
                throw new UnsupportedPlatformException(exception.Message, exception);
            }

            // More data was read than will fit into the buffer.
            // Proceed to retrieve each correct value type.
            if (status == Win32ResultCode.MoreData || status == 0) {
                if (type == RegistryValueType.String) {
                    status = GetStringValue(keyHandle, valueName, out value, out valueType, size);
                } else if (type == RegistryValueType.ExpandString) {
                    status = GetExpandedStringValue(keyHandle, valueName, out value, out valueType, size);
                } else if (type == RegistryValueType.DWord) {
                    status = GetDWORDValue(keyHandle, valueName, out value, out valueType, size);
                } else if (type == RegistryValueType.QWord) {
                    status = GetQWORDValue(keyHandle, valueName, out value, out valueType, size);
                } else if (type == RegistryValueType.MultiString) {
                    status = GetMultiStringValue(keyHandle, valueName, out value, out valueType, size);
                } else {
                    // Every type not handled above falls through to here, including Binary,
                    // DwordBigEndian, Link and the resource types. These are shown as hex bytes,
                    // and their type name is chosen inside the callee.
                    status = GetBinaryValue(keyHandle, valueName, out value, out valueType, type, size);
                }
            } else if (status == Win32ResultCode.AccessDenied) {
                throw new System.Security.SecurityException();
            }

            return status;
        }

        #endregion Registry key value access methods

        #region Registry key value list accesors

        /// <summary>
        /// This method returns a list of subkeys associated with the currently open registry key.
        /// </summary>
        /// <param name="keyHandle">The handle of the parent registry key.</param>
        /// <returns>Child sub-keys of the parent.</returns>
        /// <exception cref="UnsupportedPlatformException">Specified system function is not found.</exception>
        internal static String[] GetSubKeyNames(IntPtr keyHandle) {
            ParameterInfo[] parameters = MethodInfo.GetCurrentMethod().GetParameters();

            if (keyHandle == IntPtr.Zero) {
                throw new ArgumentOutOfRangeException( parameters[0].Name );
            }

            // Create a string buffer to hold returned data
            StringBuilder buffer = new StringBuilder(BufferMaxLength);

            // Create an array list to hold returned data
            ArrayList list = new ArrayList();

            Int32 status = 0;

            try {
                // Status 259 is the Win32 "no more items" code. The loop ends on it or on any
                // other nonzero status, without adding a name.
                for (Int32 i = 0; status == 0; i++) {
                    // Read the subkey and put it in the array list
                    status = RegEnumKey(keyHandle, i, buffer, buffer.Capacity);
                    
                    if (status == 0) {
                        // Clearing the length reuses the same buffer while keeping its capacity
                        // for the next index.
                        list.Add(buffer.ToString());

                        // Clear the buffer for next round
                        buffer.Length = 0;
                    }
                }
            } catch (DllNotFoundException exception) {
                throw new UnsupportedPlatformException(exception.Message, exception);
            } catch (EntryPointNotFoundException exception) {
                throw new UnsupportedPlatformException(exception.Message, exception);
            }
            
            // Convert array list to string array and return
            return (String[]) list.ToArray(typeof(System.String));
        }

        /// <summary>
        /// This method returns the list of all values associated with a parent registry key.
        /// </summary>
        /// <param name="keyHandle">The handle of the parent registry key.</param>
        /// <returns>All the values associated with the parent registry key.</returns>
        /// <exception cref="UnsupportedPlatformException">Specified system function is not found.</exception>
        internal static String[] GetValueNames(IntPtr keyHandle) {
            ParameterInfo[] parameters = MethodInfo.GetCurrentMethod().GetParameters();

            if (keyHandle == IntPtr.Zero) {
                throw new ArgumentOutOfRangeException( parameters[0].Name );
            }

            // Create an array list to hold returned data
            ArrayList list = new ArrayList();
            Int32 status = 0;

            try {
                // The loop ends on status 259 ("no more items") or any other failure. A 234 ("more data") result is
                // accepted below, because the value's data is not requested here, only its name.
                for (Int32 i = 0; status == 0; i++) {
                    // Create a string buffer to hold returned data
                    StringBuilder buffer = new StringBuilder(BufferMaxLength);
                    // nameSize is reset on every index because the call overwrites it with the
                    // length of the name it returned.
                    Int32 nameSize = buffer.Capacity;
                    Int32 type = 0;
            
                    // Read the value and put it in the array list
                    status = RegEnumValue(keyHandle, i, buffer, ref nameSize, IntPtr.Zero, ref type, IntPtr.Zero, IntPtr.Zero);
                    
                    // Because null data pointers are passed, 234 can come from the data part alone
                    // while the name buffer is still filled. That case counts as a success.
                    if (status == 0 || status == Win32ResultCode.MoreData) {
                        list.Add(buffer.ToString());
                        // Reset the status so that a 234 on this index cannot be mistaken for the
                        // end of the list.
                        status = 0;
                    }
                }
            } catch (DllNotFoundException exception) {
                throw new UnsupportedPlatformException(exception.Message, exception);
            } catch (EntryPointNotFoundException exception) {
                throw new UnsupportedPlatformException(exception.Message, exception);
            }

            // Convert array list to string array and return
            return (String[]) list.ToArray(typeof(System.String));
        }

        #endregion Associated lists accessors
                
        #region Registry key value retriever methods

        /// <summary>
        /// This method forms the second part of the binary data extractor for registry values.
        /// </summary>
        /// <param name="keyHandle">The handle of the registry key with the value to retrieve.</param>
        /// <param name="valueName">The name of the registry value to retrieve.</param>
        /// <param name="value">The value returned.</param>
        /// <param name="valueType">The type of value returned.</param>
        /// <param name="type">The type of value returned.</param>
        /// <param name="size">Size of the value.</param>
        /// <returns>Zero if function is successful.</returns>
        /// <exception cref="UnsupportedPlatformException">Specified system function is not found.</exception>
        /// <see cref="M:IXVEVO.ProactiveServices.RegistryApi.GetValue(IntPtr, String, out String, out String)" />
        private static Int32 GetBinaryValue(IntPtr keyHandle, String valueName, out String value, out String valueType, RegistryValueType type, Int32 size) {
            ParameterInfo[] parameters = MethodInfo.GetCurrentMethod().GetParameters();

            if (keyHandle == IntPtr.Zero) {
                throw new ArgumentOutOfRangeException( parameters[0].Name );
            }

            value = String.Empty;
            valueType = noneTypeConstant;

            Int32 status = 0;

            // Copy the bytes
            byte[] bytes;
            // The original type is passed in so that the native call can update it. It is then
            // used to choose the type label.
            status = GetBinaryValue(keyHandle, valueName, type, out bytes, size);

            if (status == 0) {

                // Format byte array as a string for storage, space delimited
                StringBuilder asString = new StringBuilder(bytes.Length * 3);
                Boolean first = true;
                foreach (byte b in bytes) {
                    // The first byte has no leading space, so the string never starts or ends with
                    // a separator.
                    if (first) {
                        asString.Append(b.ToString("X2", CultureInfo.InvariantCulture));
                        first = false;
                        continue;
                    }
                    asString.Append(String.Format(CultureInfo.InvariantCulture, " {0:X2}",b));
                }

                // Save the name-value to the subkey
                value = asString.ToString();

                // Save the subkey value type descriptions
                if (type == RegistryValueType.Binary) {
                    valueType = binaryTypeConstant;
                } else if (type == RegistryValueType.DwordBigEndian) {
                    valueType = dwordBigEndianTypeConstant;
                } else if (type == RegistryValueType.Link) {
                    valueType = linkTypeConstant;
                } else if (type == RegistryValueType.ResourceList) {
                    valueType = resourceListConstant;
                } else if (type == RegistryValueType.FullResourceDescriptor) {
                    valueType = resourceDescriptorConstant;
                } else if (type == RegistryValueType.ResourceRequirementsList) {
                    valueType = resourceRequirementListConstant;
                } else {
                    // An unrecognised type is still returned as hex, but it is labelled "NONE".
                    valueType = noneTypeConstant;
                }
            }

            return status;
        }

        /// <summary>
        /// This method extracts string data from a registry key value.
        /// </summary>
        /// <param name="keyHandle">The handle of the registry key with the value to retrieve.</param>
        /// <param name="valueName">The name of the registry value to retrieve.</param>
        /// <param name="value">The value returned.</param>
        /// <param name="valueType">The type of value returned.</param>
        /// <param name="size">Size of the value.</param>
        /// <returns>Zero if function is successful.</returns>
        /// <exception cref="UnsupportedPlatformException">Specified system function is not found.</exception>
        /// <see cref="M:IXVEVO.ProactiveServices.RegistryApi.GetValue(IntPtr, String, out String, out String)" />
        private static Int32 GetStringValue(IntPtr keyHandle, String valueName, out String value, out String valueType, Int32 size) {
            ParameterInfo[] parameters = MethodInfo.GetCurrentMethod().GetParameters();

            if (keyHandle == IntPtr.Zero) {
                throw new ArgumentOutOfRangeException( parameters[0].Name );
            }

            RegistryValueType type = RegistryValueType.None;

            value = String.Empty;
            valueType = noneTypeConstant;

            Int32 status = 0;

            // Copy the bytes
            byte[] bytes;
            // The type passed in starts as None and is only an output of the native call, so it
            // does not affect what is read.
            status = GetBinaryValue(keyHandle, valueName, type, out bytes, size);

            if (status == 0) {
                value = DecodeString(bytes);
                
                // Truncate string if string is null terminated
                // Get position of null character
                // Truncate up until that position
                // Note: Length property should not be used as it may not work with
                // space characters 0xC2 0xA0 0x20 embedded within the data.
                Int32 nullChar = value.IndexOf(nullCharacterConstant);
                // DecodeString keeps embedded nulls, so this keeps only the text before the first
                // one. For example, "abc\0def" becomes "abc".
                if (-1 != nullChar) {
                    value = value.Substring(0, nullChar);
                }

                // Save the subkey value type description
                valueType = stringTypeConstant;
            }

            return status;
        }

        /// <summary>
        /// This method extracts expanded string data from a registry key value.
        /// </summary>
        /// <param name="keyHandle">The handle of the registry key with the value to retrieve.</param>
        /// <param name="valueName">The name of the registry value to retrieve.</param>
        /// <param name="value">The value returned.</param>
        /// <param name="valueType">The type of value returned.</param>
        /// <param name="size">Size of the value.</param>
        /// <returns>Zero if function is successful.</returns>
        /// <exception cref="UnsupportedPlatformException">Specified system function is not found.</exception>
        /// <see cref="M:IXVEVO.ProactiveServices.RegistryApi.GetValue(IntPtr, String, out String, out String)" />
        private static Int32 GetExpandedStringValue(IntPtr keyHandle, String valueName, out String value, out String valueType, Int32 size) {
            ParameterInfo[] parameters = MethodInfo.GetCurrentMethod().GetParameters();

            if (keyHandle == IntPtr.Zero) {
                throw new ArgumentOutOfRangeException( parameters[0].Name );
            }
            
            RegistryValueType type = RegistryValueType.None;

            value = String.Empty;
            valueType = noneTypeConstant;

            Int32 status = 0;

            // Copy the bytes
            byte[] bytes;
            status = GetBinaryValue(keyHandle, valueName, type, out bytes, size);

            if (status == 0) {
                // Environment references are not expanded here. The text is returned exactly as
                // stored, with trailing nulls trimmed.
                value = DecodeString(bytes);
                valueType = expandedStringTypeConstant;
            }

            return status;
        }

        /// <summary>
        /// This method extracts DWORD data from a registry key value.
        /// </summary>
        /// <param name="keyHandle">The handle of the registry key with the value to retrieve.</param>
        /// <param name="valueName">The name of the registry value to retrieve.</param>
        /// <param name="value">The value returned.</param>
        /// <param name="valueType">The type of value returned.</param>
        /// <param name="size">Size of the value.</param>
        /// <returns>Zero if function is successful.</returns>
        /// <exception cref="UnsupportedPlatformException">Specified system function is not found.</exception>
        /// <see cref="M:IXVEVO.ProactiveServices.RegistryApi.GetValue(IntPtr, String, out String, out String)" />
        private static Int32 GetDWORDValue(IntPtr keyHandle, String valueName, out String value, out String valueType, Int32 size) {
            ParameterInfo[] parameters = MethodInfo.GetCurrentMethod().GetParameters();

            if (keyHandle == IntPtr.Zero) {
                throw new ArgumentOutOfRangeException( parameters[0].Name );
            }

            RegistryValueType type = RegistryValueType.None;

            value = String.Empty;
            valueType = noneTypeConstant;

            Int32 status = 0;

            // Create an empty int to pass to the unmanaged call
            Int32 data = 0;

            // Get the value indicated by valueName and save as an Int32
            size = sizeof(Int32);
            status = RegQueryValueEx(keyHandle, valueName, IntPtr.Zero, ref type, ref data, ref size);
            if (status == 0) {
                // The value is read as a signed Int32, so a stored 0xFFFFFFFF is shown as "-1".
                value = data.ToString(CultureInfo.InvariantCulture);
                valueType = dwordTypeConstant;
            }

            return status;
        }

        /// <summary>
        /// This method extracts QWORD data from a registry key value.
        /// </summary>
        /// <param name="keyHandle">The handle of the registry key with the value to retrieve.</param>
        /// <param name="valueName">The name of the registry value to retrieve.</param>
        /// <param name="value">The value returned.</param>
        /// <param name="valueType">The type of value returned.</param>
        /// <param name="size">Size of the value.</param>
        /// <returns>Zero if function is successful.</returns>
        /// <exception cref="UnsupportedPlatformException">Specified system function is not found.</exception>
        /// <see cref="M:IXVEVO.ProactiveServices.RegistryApi.GetValue(IntPtr, String, out String, out String)" />
        private static Int32 GetQWORDValue(IntPtr keyHandle, String valueName, out String value, out String valueType, Int32 size) {
            ParameterInfo[] parameters = MethodInfo.GetCurrentMethod().GetParameters();

            if (keyHandle == IntPtr.Zero) {
                throw new ArgumentOutOfRangeException( parameters[0].Name );
            }

            RegistryValueType type = RegistryValueType.None;

            value = String.Empty;
            valueType = noneTypeConstant;

            Int32 status = 0;

            // Create an empty Int64 to pass to the unmanaged call
            Int64 data = 0;

            // Get the value indicated by valueName and save as an Int64
            size = sizeof(Int64);
            status = RegQueryValueEx(keyHandle, valueName, IntPtr.Zero, ref type, ref data, ref size);
            if (status == 0) {
                // The value is read as a signed Int64, so values at or above 2^63 are shown as
                // negative numbers.
                value = data.ToString(CultureInfo.InvariantCulture);
                valueType = qwordTypeConstant;
            }

            return status;
        }

        /// <summary>
        /// This method extracts multistring data from a registry key value.
        /// </summary>
        /// <scenario>
        /// Registry function values can have complex structures for representing strings in memory. Registry values with embedded
        /// nulls (such as multistrings) should be accessed with the byte array retriever because there is no correct, native managed
        /// type into which we can recover these values. Multistring values are returned as null character delineated strings with
        /// trailing double nulls. Example: "firstString/0secondString/0thirdString/0/0" The trailing double nulls will be dropped
        /// because we use a string builder object to return single string. Trailing nulls will still be available in the byte array
        /// variable.
        /// </scenario>
        /// <param name="keyHandle">The handle of the registry key with the value to retrieve.</param>
        /// <param name="valueName">The name of the registry value to retrieve.</param>
        /// <param name="value">The value returned.</param>
        /// <param name="valueType">The type of value returned.</param>
        /// <param name="size">Size of the value.</param>
        /// <returns>Zero if function is successful.</returns>
        /// <exception cref="UnsupportedPlatformException">Specified system function is not found.</exception>
        /// <see cref="M:IXVEVO.ProactiveServices.RegistryApi.GetValue(IntPtr, String, out String, out String)" />
        private static Int32 GetMultiStringValue(IntPtr keyHandle, String valueName, out String value, out String valueType, Int32 size) {
            ParameterInfo[] parameters = MethodInfo.GetCurrentMethod().GetParameters();

            if (keyHandle == IntPtr.Zero) {
                throw new ArgumentOutOfRangeException( parameters[0].Name );
            }

            RegistryValueType type = RegistryValueType.None;

            value = String.Empty;
            valueType = noneTypeConstant;

            Int32 status = 0;

            // Copy the bytes
            byte[] bytes;
            status = GetBinaryValue(keyHandle, valueName, type, out bytes, size);

            if (status == 0) {
                
                // Multistring values have embedded nulls; replace with space character
                // Note: space is written as a two(2) byte character in UTF-16. To replace
                // with space character cast space to an 8 bit char, i.e. (char)' ';
                value = DecodeString(bytes).Replace(nullCharacterConstant, spaceCharacterConstant);

                // Save the subkey value type description
                valueType = multiStringTypeConstant;
            }

            return status;
        }

        #endregion Registry key value retriever methods

    }  // End RegistryApi class

}   // End namespace
