using System;
using System.Collections.Generic;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using Action = IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Action;

namespace IXVEVO.ProactiveServices.ActionHandlers
{
    /// <summary>
    /// CopyFile action handler. 
    /// Responsibility: 
    /// 		Copy the file from source to destination.
    /// 		Support all kinds of source to destination scenarios, such as: 
    /// 			1) single file to single path; 
    /// 			2) single file to single file; 
    /// 			3) single file to multiple path;
    /// 			4) payload content to single file;
    /// 			5) payload content to single path;
    /// 			6) payload content to multi-path;
    /// 			7) single directory to single directory;
    /// 			8) mulitpe directories to multiple paths, etc;
    /// </summary>
    public class CopyFile : ActionHandlerBaseImpl, IActionHandler
    {        
        #region IActionHandler Members

        /// <summary>
        /// Main interface of this class. Copy file(s) or directory(s) to the specified destination.
        /// </summary>
        /// <param name="rha">Radar hosting application</param>
        /// <param name="applicationName">RHA application name</param>
        /// <param name="device">Device</param>
        /// <param name="action">Validation or Solution action</param>
        /// <param name="solution">Validation or Solution contains this action</param>
        public override void Execute(IRadarHostingApplicationFacade rha, string applicationName,
            Device device, Action action, Solution solution)
        {
            // The base call runs before any parameter is read, so whatever state it sets up is in
            // place for the lookups below.
            base.Execute(rha, applicationName, device, action, solution);

            string sourceParamValue = GetParameterValue(action, ActionParameterInternalName.Source, true);
            string destParamValue = GetParameterValue(action, ActionParameterInternalName.Destination, true);

            // through source and destination parameters, get file system object list
            AHFileSystemUtility.FileSystemObjectEnumStruct enumFileSystemObjectInfo = AHFileSystemUtility.EnumFileSystemObjectList(
                sourceParamValue, destParamValue,
                AHFileSystemUtility.AHFileSystemType.CopyFile, ((Dictionary<string, Parameter>)action.Parameters)[ActionParameterInternalName.Source].IsPayload);
            // number of all file system objects
            int unsolvedFileCount = enumFileSystemObjectInfo.FileSystemObjectList.Count;

            // the number of files not yet processed
            int processedFileCount;

            // whether stop AH 
            bool wasStopRequested = WasStopRequested(applicationName);


            // indicate whether action triggered manually or not
            bool isActionTriggerManually = false;

            // whether or not Action trigger manuallly 
            if (StatusType.Manuallyexecution == action.StatusType)
            {
                isActionTriggerManually = true;
            }

            // processedFileCount starts at the total and counts down once per handled object. The
            // progress maths below relies on both counters starting equal.
            processedFileCount = unsolvedFileCount;
            // if action triggered manually, report action progress
            if (isActionTriggerManually)
            {
                // A stop request that arrived before the loop suppresses the 0% report. The loop
                // then exits at once and ExecutionStoppedException is thrown.
                if (!wasStopRequested)
                {
                    OnActionProgress(action, 0);
                }
            }
            // Objects are handled in dictionary enumeration order. A failure on one object throws
            // out of the loop, so objects before it stay copied and later ones are not attempted.
            foreach (KeyValuePair<string, AHFileSystemUtility.ObjectType> fileSystemObject in enumFileSystemObjectInfo.FileSystemObjectList)
            {
                // stop processing when a stop request was received
                if (wasStopRequested)
                {
                    // The flag is refreshed only after an object completes. A stop request never
                    // interrupts a copy in progress; it takes effect before the next object.
                    break;
                }

                #region if according objectType to process file or directory, then save them to destination
                // when fileSystemObject is the same as destination parameter, source directory is not include sub directory. 
                //This situation can not be processed, so the object is skipped.
                if (fileSystemObject.Key == enumFileSystemObjectInfo.DestPathOrDeleteOption)
                {
                }
                else if (fileSystemObject.Value == AHFileSystemUtility.ObjectType.PayLoad)
                {
                    // The payload is written from the Source parameter itself and the raw
                    // destination value, not from the enumerated key or the resolved LocalPath.
                    // PayLoad.Save does its own unescaping and URI parsing.
                    PayLoad.Save(((Dictionary<string, Parameter>)action.Parameters)[ActionParameterInternalName.Source],
                         destParamValue);
                }
                else if (fileSystemObject.Value == AHFileSystemUtility.ObjectType.URLLink)
                {
                    // init the webSourceHandler object
                    WebSourceHandler webSourceHandler = new WebSourceHandler(action, ActionParameterInternalName.Source, applicationName, this);
                    // download file from url link
                    webSourceHandler.DownloadFileFromServer(fileSystemObject.Key, enumFileSystemObjectInfo.DestPathOrDeleteOption);
                }
                else if (fileSystemObject.Value == AHFileSystemUtility.ObjectType.File || fileSystemObject.Value == AHFileSystemUtility.ObjectType.MultiFiles)
                {
                    // Only the manual path shows dialogs and can raise OperationCanceledException.
                    // The unattended path passes overwrite=true, so an existing target file is
                    // replaced silently.
                    try
                    {
                        // check whether action triggered  manually
                        if (isActionTriggerManually)
                        {
                                // Display a copy dialog box with the cancel button and log the file name copied. If the operation is canceled,
                                // throws an OperationCanceledException.
                                Microsoft.VisualBasic.FileIO.FileSystem.CopyFile(fileSystemObject.Key,
                                    AHFileSystemUtility.GetDestinationFilePath(fileSystemObject.Key, enumFileSystemObjectInfo.DestPathOrDeleteOption, fileSystemObject.Value),
                                    Microsoft.VisualBasic.FileIO.UIOption.AllDialogs, Microsoft.VisualBasic.FileIO.UICancelOption.ThrowException);
                          }
                        else
                        {
                            //Copies the file to the directory by using the name of the file, and overwrite the destination file if it already exists.
                            Microsoft.VisualBasic.FileIO.FileSystem.CopyFile(fileSystemObject.Key,
                                AHFileSystemUtility.GetDestinationFilePath(fileSystemObject.Key, enumFileSystemObjectInfo.DestPathOrDeleteOption, fileSystemObject.Value), true);
                        }
                    }
                    catch (ArgumentNullException anEx) // if Source is null or Destination is null or a zero-length string.
                    {
                        // Null and too-long path failures are reported against the Destination
                        // parameter, even when the source path caused them.
                        throw new ParameterInvalidException(anEx.Message, anEx, ActionParameterInternalName.Destination, enumFileSystemObjectInfo.DestPathOrDeleteOption);
                    }
                    catch (System.IO.PathTooLongException pathEx) // if the source path or the destination path are too long.
                    {
                        throw new ParameterInvalidException(pathEx.Message, pathEx, ActionParameterInternalName.Destination, enumFileSystemObjectInfo.DestPathOrDeleteOption);
                    }
                    catch (System.IO.FileNotFoundException notFoundEx) // if the file specified by the source parameter does not exist.
                    {
                        throw new SourceNotFoundException(notFoundEx.Message, notFoundEx);
                    }
                    catch (System.IO.IOException ioEx)
                    {
                        // The specific IOException subclasses are caught first, so this clause
                        // sees only the remaining IO failures. Disk full is split out by HResult;
                        // every other IO failure becomes a generic execution failure.
                        int fileSystemErrorCode = AHFileSystemUtility.GetHResult(ioEx);
                        // fileSystemErrorCode values represent system errors, for details, refer to http://msdn.microsoft.com/en-us/library/windows/desktop/ms681381%28v=vs.85%29.aspx
                        if (fileSystemErrorCode == AHFileSystemUtility.ErrorDiskFullHResult)
                        {
                            throw new NotEnoughHardDiskException(ioEx.Message, ioEx);
                        }
                        else
                        {
                            throw new ActionExecutionFailedException(ioEx.Message, ioEx);
                        }
                    }
                    catch (ArgumentException argEx) // if the source parameter is a zero-length string.
                    {
                        // This clause must stay after ArgumentNullException, which derives from
                        // ArgumentException; otherwise null arguments would be reported as a
                        // missing source.
                        throw new SourceNotFoundException(argEx.Message, argEx);
                    }
                    catch (OperationCanceledException cancelEx) // "Cancel" button in the confirmation dialog box is pressed.
                    {
                        // A cancel counts as a stop only when a stop request is also pending. A
                        // user pressing Cancel in the dialog alone is reported as a failed
                        // execution.
                        if (isActionTriggerManually && WasStopRequested(applicationName))
                        {
                            throw new ExecutionStoppedException(cancelEx.Message, cancelEx);
                        }
                        else
                        {
                            throw new ActionExecutionFailedException(cancelEx.Message, cancelEx);
                        }
                    }
                }
                else if (fileSystemObject.Value == AHFileSystemUtility.ObjectType.Directory || fileSystemObject.Value == AHFileSystemUtility.ObjectType.MultiDirectories)
                {
                    try
                    {
                        // check whether action triggered  manually
                        if (isActionTriggerManually)
                        {
                                // Display a copy dialog box with the cancel button and log the file name copied. If the operation is canceled,
                                // throws an OperationCanceledException.
                                Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(fileSystemObject.Key,
                                    AHFileSystemUtility.GetDestinationFilePath(fileSystemObject.Key, enumFileSystemObjectInfo.DestPathOrDeleteOption, fileSystemObject.Value),
                                    Microsoft.VisualBasic.FileIO.UIOption.AllDialogs, Microsoft.VisualBasic.FileIO.UICancelOption.ThrowException);
                        }
                        else
                        {
                            //Copies the file to the directory by using the name of the file, and overwrite the destination file if it already exists.
                            Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(fileSystemObject.Key,
                                AHFileSystemUtility.GetDestinationFilePath(fileSystemObject.Key, enumFileSystemObjectInfo.DestPathOrDeleteOption, fileSystemObject.Value), true);
                        }
                    }
                    catch (ArgumentNullException anEx) // if Source is null or Destination is null or a zero-length string.
                    {
                        throw new ParameterInvalidException(anEx.Message, anEx, ActionParameterInternalName.Destination, enumFileSystemObjectInfo.DestPathOrDeleteOption);
                    }
                    catch (System.IO.PathTooLongException pathEx) // if the source path or the destination path are too long.
                    {
                        throw new ParameterInvalidException(pathEx.Message, pathEx, ActionParameterInternalName.Destination, enumFileSystemObjectInfo.DestPathOrDeleteOption);
                    }
                    catch (System.IO.DirectoryNotFoundException notFoundEx) // if the directory specified by the source parameter does not exist.
                    {
                        // For directories, a missing source is reported as an execution failure,
                        // not as SourceNotFoundException as in the file branch.
                        throw new ActionExecutionFailedException(notFoundEx.Message, notFoundEx);
                    }
                    catch (System.IO.IOException ioEx)
                    {
                        int fileSystemErrorCode = AHFileSystemUtility.GetHResult(ioEx);
                        // fileSystemErrorCode values represent system errors, for details, refer to http://msdn.microsoft.com/en-us/library/windows/desktop/ms681381%28v=vs.85%29.aspx
                        if (fileSystemErrorCode == AHFileSystemUtility.ErrorDiskFullHResult)
                        {
                            throw new NotEnoughHardDiskException(ioEx.Message, ioEx);
                        }
                        else
                        {
                            throw new ActionExecutionFailedException(ioEx.Message, ioEx);
                        }
                    }
                    catch (ArgumentException argEx) // if the source parameter is a zero-length string.
                    {
                        throw new SourceNotFoundException(argEx.Message, argEx);
                    }
                    catch (OperationCanceledException cancelEx) // "Cancel" button in the confirmation dialog box is pressed.
                    {
                        if (isActionTriggerManually && WasStopRequested(applicationName))
                        {
                            throw new ExecutionStoppedException(cancelEx.Message, cancelEx);
                        }
                        else
                        {
                            throw new ActionExecutionFailedException(cancelEx.Message, cancelEx);
                        }
                    }
                }
                else
                {
                    // Any object type not handled above, including an unexpected enum value,
                    // rejects the Source parameter with no message.
                    throw new ParameterInvalidException(null, null, ActionParameterInternalName.Source, fileSystemObject.Key);
                }
                #endregion
                
                // The flag is re-read after every object so the next iteration and the final
                // checks see requests that arrived during this copy.
                wasStopRequested = WasStopRequested(applicationName);

                // refresh unsolved file object numbers
                --processedFileCount;

                // if Action triggered manually and unprocessed file object numbers is greater than zero, report Action progress value by calculated percent number
                if (processedFileCount > 0 && StatusType.Manuallyexecution == action.StatusType)
                {
                    // Integer percent of objects done. For example, with 4 objects, after the
                    // first one (4 - 3) * 100 / 4 = 25. Division by zero cannot happen: the loop
                    // body runs only when the count is at least 1.
                    int percent = 100 * (unsolvedFileCount - processedFileCount) / unsolvedFileCount;
                    // No report is made when processedFileCount reaches 0. The 100% report below
                    // covers completion instead.
                    OnActionProgress(action, percent);
                }
            }
            // if Action triggered manually and unprocessed file object numbers is zero, report Action progress valiue by 100%  
            if (StatusType.Manuallyexecution == action.StatusType && !wasStopRequested)
            {
                // 100% is reported even when the list was empty, because this check does not
                // depend on the loop running.
                OnActionProgress(action, 100);
            }
            // if a stop request was received, throw ExecutionStoppedException exception
            if (wasStopRequested)
            {
                // A stop request detected after the last object still ends the action with
                // ExecutionStoppedException, even though all copying finished.
                throw new ExecutionStoppedException();
            }
        }
        #endregion
    }
}
