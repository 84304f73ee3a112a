/*
 * Carries the state of one asynchronous HTTP download through HttpCommunication, passed along as
 * the AsyncState object of each Begin call. Save sets SaveStream and Request. ResponseCallback
 * adds Response and ResponseStream. ReadCallback fills BufferRead chunk by chunk, and either
 * callback may store Error before releasing the wait in Save.
 */
using System;
using System.Net;
using System.IO;

namespace IXVEVO.ProactiveServices.ActionHandlers
{
    internal class RequestState
    {
        #region Constants

        /// <summary>
        /// Caps each BeginRead at 1024 bytes, so a 2500-byte response is read as 1024, 1024 and 452
        /// bytes, and then a zero-byte read ends the loop.
        /// </summary>
        private const int bufferSizeConstant = 1024;

        #endregion

        #region Members

        private byte[] bufferRead;
        private HttpWebRequest request;
        private HttpWebResponse response;
        private Stream responseStream;
        private Stream saveStream;
        private Exception error;

        #endregion

        #region Constructors
        internal RequestState()
        {
            bufferRead = new byte[bufferSizeConstant];
        }
        #endregion

        #region Properties

        internal byte[] BufferRead
        {
            get
            {
                return bufferRead;
            }
        }

        internal HttpWebRequest Request
        {
            get
            {
                return request;
            }
            set
            {
                request = value;
            }
        }

        internal HttpWebResponse Response
        {
            get
            {
                return response;
            }
            set
            {
                response = value;
            }
        }

        internal Stream ResponseStream
        {
            get
            {
                return responseStream;
            }
            set
            {
                responseStream = value;
            }
        }

        internal Stream SaveStream
        {
            get
            {
                return saveStream;
            }
            set
            {
                saveStream = value;
            }
        }

        /// <summary>
        /// Save checks this after the wait: a WebException with status RequestCanceled becomes
        /// ExecutionStoppedException, and any other error becomes ActionExecutionFailedException.
        /// </summary>
        internal Exception Error
        {
            get
            {
                return error;
            }
            set
            {
                error = value;
            }
        }

        #endregion
    }
}
