/*
 * Downloads a file from an FTP, HTTP or HTTPS URL to a local path through WebClient's asynchronous
 * download, while the calling thread polls until the download ends. The WebClient callbacks write
 * shared fields (finished flag, begun flag, completion arguments) that the polling loop and the
 * checks after it read. Progress goes to the owning ActionHandlerBaseImpl, scaled into the share
 * given by m_rate. A stop request seen in a progress callback cancels the download.
 */
using System;
using System.IO;
using System.Net;
using System.ComponentModel;

using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using Action = IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Action;
using IXVEVO.ProactiveServices.Ccl.VariablesManagement;

/// <summary>        
/// "The DownloadFile action will download the file from a give URL and rename
/// it to the given name." (page 67 of the Solution document 1.0)
/// </summary>     
namespace IXVEVO.ProactiveServices.ActionHandlers
{
    internal class WebSourceHandler
    {
        private Action m_action;

        private String m_appName;

        private string m_parameterName;//for exception throw

        ActionHandlerBaseImpl m_actionHandler;


        /// <summary>
        /// Share of the action's progress that this download owns: a download at 50% with rate 40
        /// reports 50 * 40 / 100 = 20.
        /// </summary>
        int m_rate = 100; // [0 ... 100] %


        private System.ComponentModel.AsyncCompletedEventArgs m_asyncCompletedEventArgs;


        private bool m_isDownloadFinished = false;


        /// <summary>
        /// Set by either callback. Once true, the 15-minute budget no longer ends the wait loop,
        /// which then waits for completion however long it takes.
        /// </summary>
        private bool m_doesDownloadBegin = false;

        internal WebSourceHandler(Action action, String paramName, String appName, ActionHandlerBaseImpl actionHandler)
        {
            this.m_action = action;
            this.m_appName = appName;
            this.m_actionHandler = actionHandler;
            this.m_rate = 100;
            this.m_parameterName = paramName;
        }


        internal void DownloadFileFromServer(string sourceUrl, string destUrl, int rate)
        {
            const int timeOutConstant = 900000; // 15 minutes
            const int waitStepConstant = 200;

            this.m_rate = rate;

            try
            {
                Uri src = new Uri(sourceUrl);
                // if the type of the source Uri is wrong throw ParameterInvalidException
                if ( Uri.UriSchemeFtp != src.Scheme && Uri.UriSchemeHttp != src.Scheme
                    && (Uri.UriSchemeHttps != src.Scheme))
                {
                    throw  new ParameterInvalidException(null, null, m_parameterName, sourceUrl);
                }

                WebClient wc = new WebClient();
                
                // Both flags are reset before the download starts, so state left by an earlier
                // call on this instance cannot end the wait loop early.
                this.m_isDownloadFinished = false;

                wc.DownloadFileCompleted += this.DownloadFileCallback;
                wc.DownloadProgressChanged += this.DownloadProgressCallback;

                this.m_doesDownloadBegin = false;                

                wc.DownloadFileAsync(src, AHFileSystemUtility.GetDestinationFilePath(src.AbsolutePath, destUrl, AHFileSystemUtility.ObjectType.URLLink));

                int nowTime, afterMs;

                int waitTimeLeft = timeOutConstant; // 15 minutes
                // Before the download begins, the loop runs while budget remains; after it begins,
                // only the finished flag stops it.
                while (!m_isDownloadFinished
                    &&
                    (m_doesDownloadBegin
                        || waitTimeLeft > 0)
                )
                {
                    nowTime = Environment.TickCount & int.MaxValue;

                    //forward 200ms
                    System.Threading.Thread.Sleep(m_doesDownloadBegin ? waitStepConstant : Math.Min(waitStepConstant, waitTimeLeft));
                    afterMs = Environment.TickCount & int.MaxValue;
                    // Each pass charges at least 200 ms even if Sleep returned early, so the
                    // budget allows at most 4500 passes. Masking the tick counts with int.MaxValue
                    // keeps them non-negative; a wrap between readings gives a negative
                    // difference, which Max replaces with 200.
                    waitTimeLeft -= Math.Max(waitStepConstant, afterMs - nowTime);
                }

                wc.Dispose();

                //timeout
                if (!m_doesDownloadBegin && waitTimeLeft < 0)
                {
                    throw new SourceNotFoundException(null, null, sourceUrl);
                }

                // A cancel, which comes from a stop request in the progress callback, becomes
                // ExecutionStoppedException; any download error becomes SourceNotFoundException.
                if (null != m_asyncCompletedEventArgs)
                {
                    if (m_asyncCompletedEventArgs.Cancelled)
                    {
                        throw new ExecutionStoppedException();
                    }
                    else if (null != m_asyncCompletedEventArgs.Error)
                    {
                        throw new SourceNotFoundException(null, null, sourceUrl);
                    }
                }

            }
            catch (System.UriFormatException e)
            {
                throw new ParameterInvalidException(e.Message, e, m_parameterName, sourceUrl);
            }
            catch (System.Net.WebException e)
            {
                // Errors during the transfer itself do not reach these catches; they arrive
                // through the completion arguments checked above.
                throw new ActionExecutionFailedException(e.Message, e);
            }
            catch (System.IO.IOException e)
            {
                int h = AHFileSystemUtility.GetHResult(e);
                if (-2147024784 == h)  //0x80070070: (224)There is not enough space on the disk
                {
                    throw new NotEnoughHardDiskException(e.Message, e);
                }

                throw new ActionExecutionFailedException(e.Message, e);
            }
        }


        internal void DownloadFileFromServer(string sourceUrl, string destUrl)
        {
            DownloadFileFromServer(sourceUrl, destUrl, 100);
        }




        internal void DownloadFileCallback(Object sender, AsyncCompletedEventArgs e)
        {
            m_asyncCompletedEventArgs = e;
            m_isDownloadFinished = true;

            // Marking the download as begun also keeps the timeout check from firing when
            // completion arrives without any progress event.
            m_doesDownloadBegin = true;
        }
        

        
        private void DownloadProgressCallback(Object sender, DownloadProgressChangedEventArgs e)
        {
            bool requestedStop = ActionHandlerBaseImpl.WasStopRequested(m_appName);
            m_doesDownloadBegin = true;

            if (requestedStop)
            {
                WebClient wc = sender as WebClient;
                // Cancelling makes WebClient finish with Cancelled set, which the code after the
                // wait loop turns into ExecutionStoppedException.
                wc.CancelAsync();
            }

            if (e.ProgressPercentage <= 100
                && StatusType.Execution_Action == m_action.StatusType)
            {
                if (requestedStop)
                {//progress
                    // On a stop, the full m_rate share is reported instead of the current
                    // percentage.
                    m_actionHandler.OnActionProgress(m_action, m_rate);
                }
                else
                {
                    m_actionHandler.OnActionProgress(
                        m_action,
                        (e.ProgressPercentage * m_rate / 100));
                }
            }
        }
    }
}
