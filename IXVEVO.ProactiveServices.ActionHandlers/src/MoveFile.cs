/*
 * Moves each file or directory that the Source parameter resolves to into the Destination
 * location, reporting progress and honouring stop requests between items. AHFileSystemUtility
 * expands the source into a list of entries, each tagged with an object type, and resolves the
 * destination. GetDestinationFilePath then builds each entry's target path from that destination.
 * During execution the moves use the interactive VisualBasic FileSystem overloads; otherwise they
 * use the overwrite overloads. Framework exceptions become the action-handler exception types, and
 * a pending stop ends the loop and surfaces as ExecutionStoppedException after the last progress
 * report.
 */
using System;
using System.IO;
using System.Collections.Generic;

using Microsoft.VisualBasic.FileIO;

using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.ActionHandlers;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using Action = IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Action;
using IXVEVO.ProactiveServices.Ccl;
using IXVEVO.ProactiveServices.Ccl.VariablesManagement;


/// <summary>        
/// "Move a file from one location to another" (given on page 66 of the Solution
/// document 1.0)
/// </summary>     
namespace IXVEVO.ProactiveServices.ActionHandlers
{
    /// <summary>
    /// Action handler for executing the MoveFile action.
    /// </summary>
    public class MoveFile : ActionHandlerBaseImpl, IActionHandler
    {
        /// <summary>
        /// Executes the MoveFile action.
        /// </summary>
        /// <param name="rha">The RadarHostingApplication object from radarHostingApplicationManagementProvider.</param>
        /// <param name="applicationName">The name of the application the action handler is invoked from.</param>
        /// <param name="device">The device facade to perform actions on.</param>
        /// <param name="action">The Action object from the solution that contains the parameters of the action.</param>
        /// <param name="solution">The Solution object for the current solution the action is part of. Can be used to read the values of 
        /// solution variables in the case of the action item requiring knowledge of values set in earlier execution attempts</param>
        public override void Execute(IRadarHostingApplicationFacade rha, string applicationName, Device device, Action action, Solution solution)
        {
            // Logging and parameter validity checks are implemented in the
            // base class:
            base.Execute(rha, applicationName, device, action, solution);

            // Resolve the parameter values:
            string sourceFilePath = ActionHandlerBaseImpl.GetParameterValue(action, "Source", true /* embedded vars */);
            string destFilePath = ActionHandlerBaseImpl.GetParameterValue(action, "Destination", true /* embedded vars */);

            // The returned structure holds the source entries, keyed by path with their object
            // types. It also holds the resolved destination in DestPathOrDeleteOption, which every
            // move below uses as its target root.
            AHFileSystemUtility.FileSystemObjectEnumStruct structFileObject =
                AHFileSystemUtility.EnumFileSystemObjectList(
                sourceFilePath,
                destFilePath,
                "MoveFile",
                false
                );

            // OldCount is the divisor for progress, and actionTimeLeft counts the entries not yet
            // handled. With an empty list the loop body never runs, so the division below is never
            // reached with zero.
            int OldCount = structFileObject.FileSystemObjectList.Count;
            int actionTimeLeft = OldCount;

            // DL Doc version 3: "The MoveFile action will not stop the currently executed
            // action.":
            bool requestedStop = WasStopRequested(applicationName);

            // fOption marks a run in the Execution_Action state. It selects the dialog-showing,
            // cancel-throwing move overloads below and is needed to tell a dialog cancel apart
            // from a stop request.
            bool fOption = false;
            if (StatusType.Execution_Action == action.StatusType)
            {
                fOption = true;
            }

            #region Progress
            // Progress 0 is reported only while executing, and only when no stop is already
            // pending.
            if (fOption
                && !requestedStop)
            {
                this.OnActionProgress(action, 0);
            }
            #endregion


            foreach (KeyValuePair<string, AHFileSystemUtility.ObjectType> fileSource in structFileObject.FileSystemObjectList)
            {
                // The stop flag is refreshed after each item, so a stop that arrives during one
                // move takes effect before the next one starts; items already moved stay moved.
                if (requestedStop)
                    break;

                // An entry whose path equals the destination is not moved, but it still counts
                // toward progress below.
                if (fileSource.Key != structFileObject.DestPathOrDeleteOption)
                {
                    if (AHFileSystemUtility.ObjectType.File == fileSource.Value || AHFileSystemUtility.ObjectType.MultiFiles == fileSource.Value)//file
                    {
                        // FileNotFoundException and PathTooLongException derive from IOException,
                        // and ArgumentNullException derives from ArgumentException. These specific
                        // catches must therefore stay ahead of the general ones to keep their own
                        // translation.
                        try
                        {
                            // With fOption the move may show Windows dialogs, and a cancel in them
                            // throws OperationCanceledException because of
                            // UICancelOption.ThrowException. Otherwise the overwrite flag replaces
                            // an existing target without asking.
                            if (true == fOption)
                            {
                                FileSystem.MoveFile(
                                    fileSource.Key,
                                    AHFileSystemUtility.GetDestinationFilePath(
                                    fileSource.Key,
                                    structFileObject.DestPathOrDeleteOption,
                                    fileSource.Value),
                                    UIOption.AllDialogs, UICancelOption.ThrowException
                                    );
                            }
                            else
                            {
                                FileSystem.MoveFile(
                                    fileSource.Key,
                                    AHFileSystemUtility.GetDestinationFilePath(
                                    fileSource.Key,
                                    structFileObject.DestPathOrDeleteOption,
                                    fileSource.Value),
                                    true
                                    );
                            }
                        }
                        catch (System.IO.FileNotFoundException e)
                        {
                            throw new SourceNotFoundException(e.Message, e);
                        }
                        catch (System.ArgumentNullException e)
                        {
                            // A null or over-long path is blamed on the Destination parameter and
                            // reports the resolved destination value.
                            throw new ParameterInvalidException(e.Message, e,
                                "Destination",
                                structFileObject.DestPathOrDeleteOption);
                        }
                        catch (System.IO.PathTooLongException e)
                        {
                            throw new ParameterInvalidException(e.Message, e,
                                "Destination",
                                structFileObject.DestPathOrDeleteOption);
                        } 
                        catch (System.IO.IOException e)
                        {
                            // The HRESULT is read from the exception. Only the value matched here
                            // becomes NotEnoughHardDiskException; every other I/O failure becomes
                            // ActionExecutionFailedException.
                            int h = AHFileSystemUtility.GetHResult(e);
                            if(-2147024784 == h)  //0x80070070: (224)There is not enough space on the disk
                            {
                                throw new NotEnoughHardDiskException(e.Message, e);
                            }
                            
                            throw new ActionExecutionFailedException(e.Message, e);
                        }
                        catch (System.ArgumentException e)
                        {
                            // Remaining argument errors are reported as a missing source rather
                            // than as an invalid parameter.
                            throw new SourceNotFoundException(e.Message, e);
                        }
                        catch (System.OperationCanceledException e)
                        {
                            //check stop request to make sure the exception is from OptionCancel
                            if(true == fOption && true == WasStopRequested(applicationName))
                            {
                                throw new ExecutionStoppedException(e.Message, e);
                            }

                            // A cancel with no pending stop, or one outside execution, is treated
                            // as a failed action.
                            throw new ActionExecutionFailedException(e.Message, e);
                        }
                    }
                    else if (AHFileSystemUtility.ObjectType.Directory == fileSource.Value || AHFileSystemUtility.ObjectType.MultiDirectories == fileSource.Value)//folder
                    {
                        try
                        {
                            if (true == fOption)
                            {
                                // Directories go through the same two overload choices as files,
                                // with the target path built the same way.
                                FileSystem.MoveDirectory(
                                    fileSource.Key,
                                     AHFileSystemUtility.GetDestinationFilePath(
                                    fileSource.Key,
                                    structFileObject.DestPathOrDeleteOption,
                                    fileSource.Value),
                                    UIOption.AllDialogs, UICancelOption.ThrowException);
                            }
                            else
                            {
                                FileSystem.MoveDirectory(
                                    fileSource.Key,
                                    AHFileSystemUtility.GetDestinationFilePath(
                                    fileSource.Key,
                                    structFileObject.DestPathOrDeleteOption,
                                    fileSource.Value),
                                    true);
                            }
                        }
                        catch (System.ArgumentNullException e)
                        {
                            throw new ParameterInvalidException(e.Message, e,
                                "Destination",
                                structFileObject.DestPathOrDeleteOption);
                        }
                        catch (System.IO.PathTooLongException e)
                        {
                            throw new ParameterInvalidException(e.Message, e,
                                "Destination",
                                structFileObject.DestPathOrDeleteOption);
                        } 
                        catch (System.IO.DirectoryNotFoundException e)
                        {
                            // Unlike files, a missing directory is reported as an execution
                            // failure, not as SourceNotFoundException.
                            throw new ActionExecutionFailedException(e.Message, e);
                        }
                        catch (System.IO.IOException e)
                        {
                            int h = AHFileSystemUtility.GetHResult(e);
                            if(-2147024784 == h)  //0x80070070: (224)There is not enough space on the disk
                            {
                                throw new NotEnoughHardDiskException(e.Message, e);
                            }
                            
                            throw new ActionExecutionFailedException(e.Message, e);
                        }
                        catch (System.ArgumentException e)
                        {
                            throw new SourceNotFoundException(e.Message, e);
                        }
                        catch (System.OperationCanceledException e)
                        {
                            //check stop request to make sure the exception is from OptionCancel
                            if(true == fOption && true == WasStopRequested(applicationName))
                            {
                                throw new ExecutionStoppedException(e.Message, e);
                            }

                            throw new ActionExecutionFailedException(e.Message, e);

                        }
                    }
                    else
                    {
                        // An object type other than the file and directory kinds rejects the whole
                        // action on the Source parameter; items moved before it are not rolled
                        // back.
                        throw new ParameterInvalidException(null, null, "Source", fileSource.Key);
                    }
                }//end fileSource.Key != structFileObject.DestPathOrDeleteOption

                // The flag is read after the move, so the final 100 report and the thrown
                // ExecutionStoppedException both reflect a stop that arrived during the last item.
                requestedStop = WasStopRequested(applicationName);

                #region Progress
                actionTimeLeft--;
                if (actionTimeLeft > 0                 // Do not call OnActionProgress when finishing.
                    && StatusType.Execution_Action == action.StatusType) //Court v2, section 9.1
                {
                    // Example: with 4 entries the reports after items one to three are 25, 50 and
                    // 75. The fourth item brings actionTimeLeft to 0 and is left to the final 100
                    // report.
                    int newProgress = (100 * (OldCount - actionTimeLeft)) / OldCount;
                    this.OnActionProgress(action, newProgress);
                }
                #endregion

            }

            #region Progress
            // "Finish":
            if (StatusType.Execution_Action == action.StatusType
                && !requestedStop)
            {
                // 100 is reported only when the run was not stopped, so a stopped run ends on its
                // last partial value.
                this.OnActionProgress(action, 100);
            }
            #endregion

            if (requestedStop)
            {
                // The stop is raised after the loop and the progress reports, so the caller sees
                // it as an exception rather than as normal completion.
                throw new ExecutionStoppedException();
            }
        }
    }
}
