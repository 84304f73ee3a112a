using System;
using System.Text;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;


namespace IXVEVO.ProactiveServices.ActionHandlers
{
    /// <summary>
    /// PayLoad - store payload to specified destination
    /// </summary>
    static internal class PayLoad
    {
        /// <summary>
        /// Save the payload contents to destination.
        /// The payload contents can be ascii or unicode,
        /// it is determined by its property "IsAscii".
        /// Save them to destination use their own encoding.
        /// </summary>
        /// <param name="sourceParam">Source parameter (payload)</param>
        /// <param name="destination">destination path</param>
        static internal void Save(Parameter sourceParam, string destination)
        {
            bool isAscii = false;

            isAscii = sourceParam.IsAscii;

            // Only the first value of the payload parameter is written; any further values are
            // ignored.
            string sourceContent = sourceParam.Values[0].ToString();

            string destFile;

            try
            {
                // The destination may arrive percent-escaped. If unescaping throws
                // ArgumentException, the raw string is used unchanged.
                destFile = Uri.UnescapeDataString(destination);
            }
            catch (ArgumentException)
            {
                destFile = destination;
            }


            try
            {

                // The destination must parse as an absolute URI. A plain path that fails to parse
                // surfaces as UriFormatException and is mapped to an invalid Destination.
                Uri destUri = new Uri(destFile);

                // In both branches the file is overwritten (append=false). Only the encoding
                // differs: ASCII replaces non-ASCII characters, while Unicode (UTF-16) keeps them.
                if (isAscii)
                {

                   // Writes out a string to a file using ANSI(ASCII) encoding, by using the name of the file and the string to write. The file is overwritten if it already exists.
                    Microsoft.VisualBasic.FileIO.FileSystem.WriteAllText(AHFileSystemUtility.GetDestinationFilePath(sourceContent, destUri.LocalPath, AHFileSystemUtility.ObjectType.PayLoad), UnEscape(sourceContent), false, Encoding.ASCII);

                }

                else
                {
                        // Writes out a string to a file using Unicode encoding, by using the name of the file and the string to write. The file is overwritten if it already exists.
                        Microsoft.VisualBasic.FileIO.FileSystem.WriteAllText(AHFileSystemUtility.GetDestinationFilePath(sourceContent, destUri.LocalPath, AHFileSystemUtility.ObjectType.PayLoad), UnEscape(sourceContent), false, Encoding.Unicode);

                }


            }
            catch (UriFormatException uriEx)
            {
                // Every error is reported against Destination, including ArgumentNullException
                // caused by payload content.
                throw new ParameterInvalidException(uriEx.Message, uriEx, ActionParameterInternalName.Destination, destFile);
            }
            catch (ArgumentNullException anEx) // "contents" parameter is null
            {
                throw new ParameterInvalidException(anEx.Message, anEx, ActionParameterInternalName.Destination, destFile);
            }
            catch (System.IO.PathTooLongException pathEx) // if the added path path is too long (> 260 chars).
            {
                throw new ParameterInvalidException(pathEx.Message, pathEx, ActionParameterInternalName.Destination, destFile);
            }
            catch (System.IO.IOException ioEx)
            {
                int fileSystemErrorCode = AHFileSystemUtility.GetHResult(ioEx);

                // fileSystemErrorCode values represent system errors, for details, refer to http://msdn.microsoft.com/en-us/library/windows/desktop/ms681381%28v=vs.85%29.aspx
                // 0x80070070 – ERROR_DISK_FULL(112) The FileShare Partition is Full or FileSystem HResult values are negative integers, for details, refer to http://msdn.microsoft.com/en-us/library/dd475629.aspx
                if (fileSystemErrorCode == AHFileSystemUtility.ErrorDiskFullHResult)
                {
                    // Disk full gets its own exception type; every other IO error is a generic
                    // failure.
                    throw new NotEnoughHardDiskException(ioEx.Message, ioEx);
                }
                else
                {
                    throw new ActionExecutionFailedException(ioEx.Message, ioEx);
                }
            }
            catch (UnauthorizedAccessException accessEx)
            {
                throw new ActionExecutionFailedException(accessEx.Message, accessEx);
            }
        }

        /// <summary>
        /// replace the &#** to the character.
        /// </summary>
        /// <param name="inputString"></param>
        /// <returns></returns>
        static internal string UnEscape(string inputString)
        {
            // tmp collects the digits of a pending "&#NNN;" sequence.
            string tmp = string.Empty;

            string outputString = string.Empty;

            // State machine: "-1" means plain text, "0" means "&" seen, "1" means inside "&#...".
            // For example, "A&#66;C" becomes "ABC".
            string flag = "-1"; //initialized to an invalid value


            char[] arrayString = inputString.ToCharArray();

            ASCIIEncoding decoder = new ASCIIEncoding();

            foreach (char c in arrayString)
            {
                if (c == '&')
                {
                    if (flag == "0")
                    {
                        outputString += '&';
                    }
                    if (flag == "1")
                    {

                        // A new "&" while a partial "&#digits" is pending flushes the partial as
                        // literal text. The "&" that started that pending sequence has no ";" and
                        // is not re-emitted apart from this flush.
                        outputString += "&#" + tmp;
                        tmp = string.Empty;

                    }
                    flag = "0";
                }

                else if (flag == "0" && c == '#')
                {
                    flag = "1";
                }

                else if (flag == "1")
                {
                    if (c == ';')
                    {
                        flag = "-1";
                        try
                        {
                            // The value must fit in a byte. Parse failure, or a cast that
                            // overflows because of the checked context, falls to the catch.
                            // ASCIIEncoding maps bytes above 127 to "?".
                            byte[] byteArray = { (byte)int.Parse(tmp) };
                            char[] charArray = decoder.GetChars(byteArray);
                            outputString += charArray[0];
                        }
                        catch
                        {
                            // An undecodable entity is written back unchanged, including its ";".
                            outputString += "&#" + tmp + ";";
                        }
                        tmp = string.Empty;
                    }
                    else
                    {
                        tmp += c;
                    }
                }

                else
                {
                    if (flag == "0")
                    {
                        // A lone "&" not followed by "#" is kept literally before the current
                        // character.
                        outputString += '&';
                    }

                    flag = "-1";

                    outputString += c;
                }

            }



            // A trailing "&" or an unterminated "&#digits" at end of input is kept literally.
            if (flag == "0")
            {
                outputString += '&';
            }
            else if (flag == "1")
            {
                outputString += "&#" + tmp;
            }
            return outputString;

        }
    }
}
