using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.Specialized;

using Microsoft.VisualBasic.FileIO;

using IXVEVO.ProactiveServices.Ccl;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.ActionHandlers;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using Action = IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Action;
using IXVEVO.ProactiveServices.Ccl.VariablesManagement;

/// <summary>        
/// "The DeleteFile is an action handler that deletes files using explicit file
/// paths or paths with wild-card characters such as *.* or *.log." (given in TC
/// 47335)
/// </summary>     
namespace IXVEVO.ProactiveServices.ActionHandlers
{
    /// <summary>
    /// Action handler for executing the DeleteFile action.
    /// </summary>
    public class DeleteFile : ActionHandlerBaseImpl, IActionHandler
    {
        /// <summary>
        /// Executes the Delete action. Deletes files with names given in the parameter.
        /// </summary>
        /// <param name="rha">The RadarHostingApplication object from radarHostingApplicationManagementProvider.</param>
        /// <param name="applicationName">The name of the application the action handler is invoked from.</param>
        /// <param name="device">The device facade to perform actions on.</param>
        /// <param name="action">The Action object from the solution that contains the parameters of the action.</param>
        /// <param name="solution">The Solution object for the current solution the action is part of. Can be used to read the values of 
        /// solution variables in the case of the action item requiring knowledge of values set in earlier execution attempts</param>
        public override void Execute(IRadarHostingApplicationFacade rha, string applicationName, Device device, Action action, Solution solution)
        {
            // Logging and parameter validity checks are implemented in the base class:
            base.Execute(rha, applicationName, device, action, solution);

            // calculate the files recursively
            ReplaceableStringCollection sourceFilePathList = ActionHandlerBaseImpl.GetParameterValues(action, "Source", true);

            // The resolved paths are copied into a plain StringCollection, which is the form the
            // enumeration helper takes.
            StringCollection strListOfResolvedValueSource = new StringCollection();
            for (int index = 0; index < ((StringCollection)sourceFilePathList).Count; index++)
                strListOfResolvedValueSource.Add(sourceFilePathList[index]);

            // ToTrash is optional; the helper folds it into DestPathOrDeleteOption, and only the
            // exact value "SendToRecycleBin" sends items to the recycle bin.
            string toTrash = ActionHandlerBaseImpl.GetParameterValue(action, "ToTrash", false);

            AHFileSystemUtility.FileSystemObjectEnumStruct structFileObject = AHFileSystemUtility.EnumFileSystemObjectListForDeleteFile(strListOfResolvedValueSource, toTrash);

            // OldCount is the number of enumerated entries and is the denominator for progress;
            // when it is zero the loop never runs, so no division by zero can happen.
            int OldCount = structFileObject.FileSystemObjectList.Count;
            int actionTimeLeft = OldCount;

            // A stop request made before any work begins skips the loop entirely and ends in
            // ExecutionStoppedException.
            bool requestedStop = WasStopRequested(applicationName);

            #region Progress
            // Progress is only reported while the action runs as an execution action, never when
            // it is stopped.
            if (StatusType.Execution_Action == action.StatusType
                && !requestedStop)
            {
                base.OnActionProgress(action, 0);
            }
            #endregion

            foreach (KeyValuePair<string, AHFileSystemUtility.ObjectType> fileSource in structFileObject.FileSystemObjectList)
            {
                // The stop flag is refreshed after each entry, so a stop takes effect between
                // items, never in the middle of a delete.
                if (requestedStop)
                    break;

                // Single files and wildcard file matches are both deleted one path at a time.
                if (AHFileSystemUtility.ObjectType.File == fileSource.Value || AHFileSystemUtility.ObjectType.MultiFiles == fileSource.Value)
                {
                    try
                    {
                        RecycleOption option;
                        if (structFileObject.DestPathOrDeleteOption == "SendToRecycleBin")
                            option = RecycleOption.SendToRecycleBin;
                        else
                            option = RecycleOption.DeletePermanently;

                        // OnlyErrorDialogs suppresses progress dialogs but can still show a dialog
                        // if the delete fails.
                        FileSystem.DeleteFile(fileSource.Key, UIOption.OnlyErrorDialogs, option);


                    }
                    catch (System.ArgumentNullException e)
                    {
                        // A null or too long path is reported as an invalid Source parameter,
                        // together with the offending path.
                        throw new ParameterInvalidException(e.Message, e, new string[] { "Source", fileSource.Key });
                    }
                    catch (System.IO.PathTooLongException e)
                    {
                        throw new ParameterInvalidException(e.Message, e, new string[] { "Source", fileSource.Key });
                    }
                    catch (System.IO.FileNotFoundException e)
                    {
                        // FileNotFoundException is caught before IOException because it derives
                        // from it, so the order of these catch blocks matters.
                        throw new SourceNotFoundException(e.Message, e);
                    }
                    catch (System.IO.IOException e)
                    {
                        throw new ActionExecutionFailedException(e.Message, e);
                    }
                    catch (System.ArgumentException e)
                    {
                        // ArgumentException is caught after its subclasses ArgumentNullException
                        // and PathTooLongException; any other argument error is treated as a
                        // missing source.
                        throw new SourceNotFoundException(e.Message, e);
                    }
                }
                else if (AHFileSystemUtility.ObjectType.Directory == fileSource.Value || AHFileSystemUtility.ObjectType.MultiDirectories == fileSource.Value)
                {
                    try
                    {
                        RecycleOption option;

                        if (structFileObject.DestPathOrDeleteOption == "SendToRecycleBin")
                            option = RecycleOption.SendToRecycleBin;
                        else
                            option = RecycleOption.DeletePermanently;

                        // The directory removed is the parent of the entry's key, so the
                        // enumerated key for a directory is expected to name something inside it.
                        FileSystem.DeleteDirectory(Path.GetDirectoryName(fileSource.Key), UIOption.OnlyErrorDialogs, option);

                    }
                    catch (System.ArgumentNullException e)
                    {
                        throw new ParameterInvalidException(e.Message, e, new string[] { "Source", fileSource.Key });
                    }
                    catch (System.IO.PathTooLongException e)
                    {
                        throw new ParameterInvalidException(e.Message, e, new string[] { "Source", fileSource.Key });
                    }
                    catch (System.IO.DirectoryNotFoundException e)
                    {
                        // A missing directory is reported as an execution failure, unlike a
                        // missing file, which is reported as a missing source.
                        throw new ActionExecutionFailedException(e.Message, e);
                    }
                    catch (System.IO.IOException e)
                    {
                        throw new ActionExecutionFailedException(e.Message, e);
                    }
                    catch (System.ArgumentException e)
                    {
                        throw new SourceNotFoundException(e.Message, e);
                    }
                }
                else
                {
                    // Any other object type cannot be deleted and is reported as an invalid
                    // Source.
                    throw new ParameterInvalidException(null, null, new string[] { "Source", fileSource.Key });
                }

                requestedStop = WasStopRequested(applicationName);

                #region Progress
                actionTimeLeft--;
                // Nothing is reported on the last entry; the 100 is sent once, after the loop.
                if (actionTimeLeft > 0
                    && StatusType.Execution_Action == action.StatusType)  // Do not call OnActionProgress when finishing.
                {
                    // Example: with 4 entries, after the first one the progress is 100*(4-3)/4 =
                    // 25.
                    int newProgress = (100 * (OldCount - actionTimeLeft)) / OldCount;
                    base.OnActionProgress(action, newProgress);
                }
                #endregion

            }

            #region Progress
            // "Finish":
            if (StatusType.Execution_Action == action.StatusType
                && !requestedStop)
            {
                // 100 is only reported when the run was not stopped; a stopped run throws below
                // instead.
                base.OnActionProgress(action, 100);
            }
            #endregion

            if (requestedStop)
            {
                throw new ExecutionStoppedException();
            }
        }
    }
}
