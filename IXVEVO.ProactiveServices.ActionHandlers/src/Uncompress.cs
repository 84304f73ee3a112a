using System;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Globalization;
using ICSharpCode.SharpZipLib.Zip;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using Action = IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Action;

namespace IXVEVO.ProactiveServices.ActionHandlers
{
    /// <summary>
    /// Implements the IActionHandler interface.
    /// </summary>
    public class Uncompress : ActionHandlerBaseImpl, IActionHandler
    {
        #region Constants

        private const string sourceConstant = "Source";
        private const string destinationConstant = "Destination";
        private const string methodConstant = "Method";
        private const string makeSubDirsConstant = "MakeSubdirs";

        private const string zipConstant = "ZIP";

        #endregion

        #region Public Methods

        /// <summary>
        /// Invoked by RhA to handle an action invocation with an extracting format specified.
        /// </summary>
        /// <param name="rha">The RHA object.</param>
        /// <param name="applicationName">Application name. Is the name of the application as registered with RHA.</param>
        /// <param name="device">The device on which this action was applied. Can be null.</param>
        /// <param name="action">The action object to be executed.</param>
        /// <param name="solution">Solution object that contains this action. Can be null.</param>
        public override void Execute(IRadarHostingApplicationFacade rha, string applicationName, Device device, Action action, Solution solution)
        {
            // Base setup runs before any parameter is read, so a failure there leaves the action's
            // parameters unread.
            base.Execute(rha, applicationName, device, action, solution);

            // Read in the parameters provided.
            string source = GetParameterValue(action, Uncompress.sourceConstant, true);
            string destination = GetParameterValue(action, Uncompress.destinationConstant, true);
            string method = GetParameterValue(action, Uncompress.methodConstant, true);
            // MakeSubdirs is optional; when it is absent or false, every entry is written flat
            // into the destination directory.
            bool makingDir = GetParameterValueAsBoolean(action, Uncompress.makeSubDirsConstant, false);
            
            // Validate parameters: source
            Uri sourceUri = null;
            Uri destinationUri = null;
            // Any source that does not parse to the file scheme is treated as an HTTP download;
            // only a file URI written with an explicit "file" prefix is read from disk.
            bool downFromSvr = true;
            string localPath = null;
            string destLocalPath = null;
            
            try
            {
                sourceUri = new Uri(source);
                if (sourceUri.Scheme == Uri.UriSchemeFile)
                {
                    // A bare local path such as C:\a.zip also parses with the file scheme, but it
                    // is rejected because it lacks the explicit prefix.
                    if (source.StartsWith(Uri.UriSchemeFile, StringComparison.InvariantCultureIgnoreCase))
                    // See a file on file system side (v1.1.0.0)
                    {
                        downFromSvr = false;
                       
                        // Though this is an Uri it can be a local path, RhA needs this to be sanitized
                        localPath = sourceUri.LocalPath;
                    }
                    else
                    {
                        throw new ParameterInvalidException(null, null, Uncompress.sourceConstant, source);
                    }
                }
            }
            catch (UriFormatException formatEx)
            {
                throw new ParameterInvalidException(formatEx.Message, formatEx, Uncompress.sourceConstant, source);
            }

            // Validate parameters: destination
            try
            {
                destinationUri = new Uri(destination);
                // The destination must likewise be a file URI with an explicit "file" prefix; no
                // other form is accepted.
                if ((destinationUri.Scheme == Uri.UriSchemeFile) &&
                    (destination.StartsWith(Uri.UriSchemeFile, StringComparison.InvariantCultureIgnoreCase)))
                {
                    destLocalPath = destinationUri.LocalPath;
                }
                else
                {
                    throw new ParameterInvalidException(null, null, Uncompress.destinationConstant, destination);
                }
            }
            catch (UriFormatException formatEx)
            {
                throw new ParameterInvalidException(formatEx.Message, formatEx, Uncompress.destinationConstant, destination);
            }

            // Validate parameters: method
            if (string.Compare(method, Uncompress.zipConstant, true, CultureInfo.InvariantCulture) != 0)
            {
                throw new ParameterInvalidException(null, null, Uncompress.methodConstant, method);
            }

            string tmpFileName = null;
            try
            {
                if (downFromSvr)
                {
                    // Examples:
                    //    http://localhost/Logistics/Microsoft.Test.Snapins.dll
                    //
                    // We need this local file without specifying its destination (v1.1.0.0)
                    tmpFileName = Path.GetTempFileName();

                    WebSourceHandler srcHandler = new WebSourceHandler(action, sourceConstant, applicationName, this);
                    // The download reports progress from 0 to 50 percent, and extraction then
                    // continues from 50 to 100.
                    srcHandler.DownloadFileFromServer(source, tmpFileName, 50); // [%0 - %50]

                    //  Slightly different from regular file on file system size
                    localPath = tmpFileName;
                }

                // check the destination one
                if (!Directory.Exists(destLocalPath))
                {
                    try
                    {
                        Directory.CreateDirectory(destLocalPath); // Though this is an Uri it can be a local path, RhA needs this to be sanitized
                    }
                    catch (ArgumentNullException ex)
                    {
                        throw new ActionExecutionFailedException(ex.Message, ex);
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        throw new ActionExecutionFailedException(ex.Message, ex);
                    }
                    catch (IOException ex)
                    {
                        throw new ActionExecutionFailedException(ex.Message, ex);
                    }
                    catch (NotSupportedException ex)
                    {
                        throw new ActionExecutionFailedException(ex.Message, ex);
                    }
                    catch (ArgumentException ex)
                    {
                        throw new ActionExecutionFailedException(ex.Message, ex);
                    }
                }

                // If source is a ZIP archive...
                int startProgress = downFromSvr ? 50 : 0;
                Unzip(applicationName, action, localPath, destLocalPath, makingDir, startProgress);
            }
            finally
            {
                if (tmpFileName != null)
                {
                    try
                    {
                        File.Delete(tmpFileName);
                    }
                    catch (IOException)
                    {
                    }
                    catch (UnauthorizedAccessException)
                    {
                    }
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Extracts a ZIP archive to a local path.
        /// </summary>
        /// <param name="applicationName">The name of the application to check if a stop command was issued</param>
        /// <param name="action">The action object reference for which progress will be reported.</param>
        /// <param name="source">The source ZIP archive.</param>
        /// <param name="destination">The destination directory.</param>
        /// <param name="makingDir">Indicates whether subdirectories shall be created.</param>
        /// <param name="startProgressPercentage">Indicates where the progress shall start</param>
        private void Unzip(string applicationName, Action action, string source, string destination, bool makingDir, int startProgressPercentage)
        {
            // Parameter names are looked up by reflection. Index 0 is applicationName and index 1
            // is action, so the exception names the wrong argument.
            ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();

            if (source == null)
            {
                throw new ArgumentNullException(parameters[0].Name);
            }

            if (destination == null)
            {
                throw new ArgumentNullException(parameters[1].Name);
            }

            if (source.Length == 0)
            {
                throw new ArgumentOutOfRangeException(parameters[0].Name);
            }

            if (destination.Length == 0)
            {
                throw new ArgumentOutOfRangeException(parameters[1].Name);
            }
            
            int progressPercentage;
            Exception error = null;

            // The start percentage is reported once before any entry is opened, so the download
            // stage's 50 is repeated here.
            OnActionProgress(action, startProgressPercentage);

            error = CheckStopRequested(applicationName, error);
            if (error != null)
            {
                throw error;
            }

            // Open and read zip archive
            FileStream fs = null;
            try
            {
                fs = File.OpenRead(source);
            }
            catch (UnauthorizedAccessException unauthedEx)
            {
                throw new ActionExecutionFailedException(unauthedEx.Message, unauthedEx);
            }
            catch (FileNotFoundException notFoundEx)
            {
                throw new SourceNotFoundException(notFoundEx.Message, notFoundEx, source);
            }
            catch (DirectoryNotFoundException notFoundEx)   // only in Vista
            {
                throw new SourceNotFoundException(notFoundEx.Message, notFoundEx, source);
            }

            ZipFile zf;
            try
            {
                zf = new ZipFile(fs);
            }
            catch (ZipException zipEx)
            {
                throw new ActionExecutionFailedException(zipEx.Message, zipEx);
            }
           
            IEnumerator itor = zf.GetEnumerator();
            ZipEntry ze;
            int zeCount = (int)zf.Count;
            int zeCounter = 0;

            // Failures inside the loop are stored in error instead of being thrown; the loop stops
            // at the next check, and the error is raised only after the archive is closed.
            while (itor.MoveNext() && (error == null))
            {
                ze = (ZipEntry)itor.Current;
                // Entry names are split into a directory part and a file part. Entries with an
                // empty file part, which are directory entries, write nothing.
                string directory = Path.GetDirectoryName(ze.Name);
                string fileName = Path.GetFileName(ze.Name);

                string targetPath = destination;

                // Create subdirectories if necessary
                if (makingDir && !(string.IsNullOrEmpty(directory)))
                {
                    targetPath = Path.Combine(targetPath, directory);
                    
                    try
                    {
                        // This rejects entry paths such as "..\x" that would resolve outside the
                        // destination.
                        if (!IsInsideDirectory(destination, targetPath))
                        {
                            error = new ActionExecutionFailedException();
                        }
                        else
                        {
                            Directory.CreateDirectory(targetPath);
                        }
                    }
                    catch (UnauthorizedAccessException unauthedEx)
                    {
                        error = new ActionExecutionFailedException(unauthedEx.Message, unauthedEx);
                    }
                    catch (IOException ioEx)
                    {
                        error = new ActionExecutionFailedException(ioEx.Message, ioEx);
                    }
                    catch (NotSupportedException notSupEx)
                    {
                        error = new ActionExecutionFailedException(notSupEx.Message, notSupEx);
                    }
                    catch (ArgumentException argEx)
                    {
                        error = new ActionExecutionFailedException(argEx.Message, argEx);
                    }
                }

                if ((!(string.IsNullOrEmpty(fileName))) && (error == null))
                {
                    string targetFile = Path.Combine(targetPath, fileName);

                    FileStream fsDest = null;

                    try
                    {
                        // The combined file path is checked again, because without subdirectories
                        // the file name alone is combined with the destination.
                        if (!IsInsideDirectory(destination, targetFile))
                        {
                            error = new ActionExecutionFailedException();
                        }
                        else
                        {
                            fsDest = File.Create(targetFile);
                        }
                    }
                    catch (UnauthorizedAccessException unauthedEx)
                    {
                        error = new ActionExecutionFailedException(unauthedEx.Message, unauthedEx);
                    }
                    catch (IOException ioEx)
                    {
                        error = new ActionExecutionFailedException(ioEx.Message, ioEx);
                    }
                    catch (NotSupportedException notSupEx)
                    {
                        error = new ActionExecutionFailedException(notSupEx.Message, notSupEx);
                    }
                    catch (ArgumentException argEx)
                    {
                        error = new ActionExecutionFailedException(argEx.Message, argEx);
                    }

                    // A size of zero makes the division on the progress line below fail. That
                    // division runs only after bytes are read, so an empty entry never reaches it.
                    int inputSize = (int)ze.Size;
                    int inputSizeCounter = 0;
                    int readSize = 2048;
                    byte[] inputBuffer = new byte[2048];

                    Stream ins = zf.GetInputStream(ze);
                    
                    // readSize starts at 2048 only so the loop is entered; each read then sets it,
                    // and 0 marks the end of the entry.
                    while ((readSize > 0) && (error == null))
                    {
                        readSize = ins.Read(inputBuffer, 0, inputBuffer.Length);
                        if (readSize > 0)
                        {
                            try
                            {
                                // fsDest is null when a create failed, but error is then set and
                                // the loop body never runs.
                                fsDest.Write(inputBuffer, 0, readSize);
                            }
                            catch (System.IO.IOException ioEx)
                            {
                                int hResultVal = AHFileSystemUtility.GetHResult(ioEx);
                                
                                // 0x80070070 ERROR_DISK_FULL 112 (0x70) Insufficient disk space.
                                // 0x8007001B ERROR_SECTOR_NOT_FOUND 27 (0x1B)
                                if ((hResultVal == unchecked((int)0x80070070)) || (hResultVal == unchecked((int)0x8007001B)))
                                {
                                    error = new NotEnoughHardDiskException(ioEx.Message, ioEx);
                                }
                                else
                                {
                                    error = new ActionExecutionFailedException(ioEx.Message, ioEx);
                                }
                            }

                            inputSizeCounter += readSize;
                            // Example with start 50, 4 entries, second entry (zeCounter 1) half
                            // read: 50 + 50*1/4 + 50*half/(4*size) = 50 + 12 + 6 = 68. The
                            // multiplication runs in int before dividing and can overflow for
                            // large entries.
                            progressPercentage = startProgressPercentage + ((100 - startProgressPercentage) * zeCounter / zeCount) + ((100 - startProgressPercentage) * inputSizeCounter / (zeCount * inputSize));

                            OnActionProgress(action, progressPercentage);
                        }

                        // A stop request becomes the stored error, which ends both loops without
                        // throwing mid-read.
                        error = CheckStopRequested(applicationName, error);
                    }

                    if (fsDest != null)
                    {
                        try
                        {
                            fsDest.Close();
                        }
                        catch (IOException ioEx)
                        {
                            // A close failure is recorded only when nothing failed earlier, so the
                            // first error is the one reported.
                            if (error == null)
                            {
                                error = new ActionExecutionFailedException(ioEx.Message, ioEx);
                            }
                        }
                    }

                    ins.Close();
                }

                zeCounter++;
                // After each entry, progress is recalculated from the completed count alone. The
                // final entry therefore reaches exactly 100.
                progressPercentage = startProgressPercentage + ((100 - startProgressPercentage) * zeCounter / zeCount);
                OnActionProgress(action, progressPercentage);

                error = CheckStopRequested(applicationName, error);
            }

            // Both streams are closed even on failure, because errors are held until this point.
            zf.Close();
            fs.Close();

            OnActionProgress(action, 100);

            // Code changed to throw exception outside the zip archive unpacking loop due to bug in SharpZipLib
            // http://www.icsharpcode.net/forum//ShowPost.aspx?PostID=4902
            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// Determines whether a path lies within (or equals) the given base directory.
        /// </summary>
        /// <param name="baseDirectory">The base directory.</param>
        /// <param name="path">The path to check.</param>
        /// <returns>true if the path is located under the base directory.</returns>
        private static bool IsInsideDirectory(string baseDirectory, string path)
        {
            // The trailing separator is normalised on both paths, so "C:\out" does not match a
            // sibling "C:\outer" as a prefix, and the base itself counts as inside.
            string basePath = Path.GetFullPath(baseDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The comparison ignores case, matching the Windows file system.
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// This method raises the overriden version of the base class.
        /// It only forwards the call if this action is in progress.
        /// </summary>
        /// <param name="action">The solutions action instance.</param>
        /// <param name="progressPercentage">The progress percentage to report.</param>
        private void OnActionProgress(Action action, int progressPercentage)
        {
            // Progress is dropped unless the action is still in progress, so a stopped or finished
            // action receives no further updates.
            if (StatusType.inprogress == action.StatusType)
            {
                base.OnActionProgress(action, progressPercentage);
            }
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Checks if a stop-request was issued; eventually returns an ExecutionStoppedException
        /// </summary>
        /// <param name="applicationName">The name of the application to check if a stop command was issued</param>
        /// <param name="error">The last known error</param>
        /// <returns>The error that occured</returns>
        internal static Exception CheckStopRequested(string applicationName, Exception error)
        {
            // An existing error always takes priority; a stop request is turned into an error only
            // when none is pending.
            if ((error == null) && (WasStopRequested(applicationName)))
            {
                error = new ExecutionStoppedException();
            }
            return error;
        }

        #endregion
    }
}
