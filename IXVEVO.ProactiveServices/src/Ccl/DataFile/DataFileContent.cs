using System;
using System.Security;
using System.Security.Cryptography;
using System.Reflection;
using System.IO;

namespace IXVEVO.ProactiveServices.Ccl.DataFile
{
	/// <summary>
    /// Class that reads content from a file. The file content is encrypted and handled by the DataEncryption member.
    /// </summary>
    public class DataFileContent
	{
		string pathToFile;
		DataEncryption encryption;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataFileContent"/> class.
        /// </summary>
        /// <param name="uuid">A string that uniquely identifies the given data.</param>
        public DataFileContent(string uuid)
        {
			// Reflection gets the parameter name for the exception message.
			ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();

			if (uuid == null)
            {
                throw new ArgumentNullException(parameters[0].Name);
            }
            else if (uuid.Length == 0)
            {
                throw new ArgumentOutOfRangeException(parameters[0].Name);
            }

            // The identifier is passed on to DataEncryption for encrypting and decrypting the
            // file.
            encryption = new DataEncryption(uuid);
        }

        /// <summary>
        /// Gets or sets the path to the file where the content will be stored.
        /// </summary>
        /// <value>The full path to the file where content will be stored.</value>
        public string PathToFile
        {
            get
            {
                return pathToFile;
            }
            set
            {
				ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();

				if (value == null)
                {
					throw new ArgumentNullException(parameters[0].Name);
                }
                else if (value.Length == 0)
                {
					throw new ArgumentOutOfRangeException(parameters[0].Name);
                }

                pathToFile = value;
            }
        }

        /// <summary>
        /// Gets or sets the contents of the file, the content serialized.
        /// </summary>
        /// <value>A serialized object containing file's content</value>
        public string Content
        {
            get
            {
                string text = string.Empty;

                // Without a path the content reads as empty instead of throwing.
                if (PathToFile != null)
                {
                    try
                    {
                        text = encryption.GetUnencryptContent(PathToFile);
                    }
                    catch (CryptographicException)
                    {
                        // Nothing to do.
                    }
                    catch (PathTooLongException)
                    {
                        throw;
                    }
                    catch (SecurityException)
                    {
                        throw;
                    }
                }

                return text;
            }
            set
            {
				ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();

				if (value == null)
                {
					throw new ArgumentNullException(parameters[0].Name);
                }
                else if (value.Length == 0)
                {
					// Empty content is rejected, so a file cannot be cleared through this setter.
					throw new ArgumentOutOfRangeException(parameters[0].Name);
                }

                // With no path set, the value is discarded without error.
                if (PathToFile != null)
                {
                    try
                    {
                        encryption.EncryptAndSaveFile(PathToFile, value);
                    }
                    catch (CryptographicException)
                    {
                        throw;
                    }
                    catch (PathTooLongException)
                    {
                        throw;
                    }
                    catch (SecurityException)
                    {
                        throw;
                    }
                    catch (DirectoryNotFoundException)
                    {
                        throw;
                    }
                }
            }
        }
    }
}
