namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    #region

    using System;
    using System.Globalization;

    #endregion

    /// <summary>
    ///     Parser for HTTP headers
    /// </summary>
    public class HeadersParser
    {


        #region  attributes - members of the class

        /// <summary>
        ///     owns the status code of the response
        ///     it can be 200 OK, 401 Unauthorized, 500 Internal Server Error
        /// </summary>
        private string responseStatus;

        /// <summary>
        ///     owns the transaction URL
        /// </summary>
        private string location;

        /// <summary>
        ///     owns the contents length to be read from the stream
        /// </summary>
        private int contentLength;

        /// <summary>
        ///     owns the server type
        /// </summary>
        private string server;

        /// <summary>
        ///     owns the LEDM tree of transactions
        /// </summary>
        private string ledmTree;

        /// <summary>
        ///     owns the cache control data
        /// </summary>
        private string cacheControl;

        /// <summary>
        ///     owns the server pragma request type
        /// </summary>
        private string pragma;

        /// <summary>
        ///     owns the content type sent in the response
        /// </summary>
        private string contentType;

        /// <summary>
        ///     owns the server transfer encoding
        /// </summary>
        private string transferEncoding;

        /// <summary>
        ///     Initializes a new instance of httpHeadersParser class
        /// </summary>
        public HeadersParser()
        {
            responseStatus = null;
            location = null;
            // -1 means no Content-Length header has been seen.
            contentLength = -1;
            server = null;
            ledmTree = null;
            cacheControl = null;
            pragma = null;
            contentType = null;
            transferEncoding = null;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     gets the status code of the response
        /// </summary>
        public string ResponseStatus
        {
            get { return responseStatus; }

            protected set { responseStatus = value; }
        }

        /// <summary>
        ///     gets the transaction url to be read
        /// </summary>
        public string Location
        {
            get { return location; }

            protected set { location = value; }
        }

        /// <summary>
        ///     gets the content length in bytes of the payload to be read from stream
        /// </summary>
        public int ContentLength
        {
            get { return contentLength; }

            protected set { contentLength = value; }
        }

        /// <summary>
        ///     gets the server type
        /// </summary>
        public string Server
        {
            get { return server; }

            protected set { server = value; }
        }

        /// <summary>
        ///     gets the transaction ledm tree branches
        /// </summary>
        public string LEDMTree
        {
            get { return ledmTree; }

            protected set { ledmTree = value; }
        }

        /// <summary>
        ///     gets the pragma of the request type
        /// </summary>
        public string Pragma
        {
            get { return pragma; }

            protected set { pragma = value; }
        }

        /// <summary>
        ///     gets the cache control to use
        /// </summary>
        public string CacheControl
        {
            get { return cacheControl; }

            protected set { cacheControl = value; }
        }

        /// <summary>
        ///     gets the type of transfer
        /// </summary>
        public string TransferEncoding
        {
            get { return transferEncoding; }

            protected set { transferEncoding = value; }
        }

        /// <summary>
        ///     gets the content type
        /// </summary>
        public string ContentType
        {
            get { return contentType; }

            protected set { contentType = value; }
        }

        #endregion

        #region private Methods

        /// <summary>
        ///     gets the info of header after start char ':' (dots)
        /// </summary>
        /// <param name='headerLine'>Header line buffer</param>
        /// <returns>String value of header filed</returns>
        private static string GetHeaderField(string headerLine)
        {
            string returnedHeader = null;

            // Lines without ':' give null.
            if (headerLine.IndexOf(':') != -1)
            {
                // skip the static char ':' that is always neccessary
                returnedHeader = headerLine.Substring(headerLine.IndexOf(':') + 1);

                // trim blank spaces in front
                returnedHeader = returnedHeader.TrimStart(' ');

                // trim the carrier return // new line characters
                returnedHeader = returnedHeader.TrimEnd('\r');
            }

            return returnedHeader;
        }

        #endregion

        /// <summary>
        ///     Parses an HTTP response header and stores the known header fields
        /// </summary>
        /// <param name='xmlBuffer'>HTTP header String buffer.</param>
        public void ParseHeader(string xmlBuffer)
        {
            if (!string.IsNullOrEmpty(xmlBuffer))
            {
                var lineSeparators = new[] {'\n'};
                // Splits only on '\n'; the trailing '\r' is removed for each field afterwards.
                string[] arrLines = xmlBuffer.Split(lineSeparators);

                foreach (string line in arrLines)
                {
                    // Header names are matched case-sensitively at the start of the line.
                    if (line.StartsWith("Location:", StringComparison.Ordinal))
                    {
                        string locationDir = GetHeaderField(line);
                        Location = locationDir;

                        // retrieve ledm tree
                        int slashIndex = 0;
                        int slashCounter = 0;
                        bool breakFor = false;

                        for (int i = 0; (i < locationDir.Length) && !breakFor; i++)
                        {
                            if (locationDir[i] == '/')
                            {
                                ++slashCounter;
                                if (slashCounter == 3)
                                {
                                    slashIndex = i;
                                    breakFor = true;
                                }
                            }
                        }

                        LEDMTree = locationDir.Substring(slashIndex);
                    }
                    else
                    {
                        if (line.StartsWith("HTTP", StringComparison.Ordinal))
                        {
                            if (line.IndexOf(' ') != -1)
                            {
                                // Everything after the first space. Example: "HTTP/1.1 200 OK"
                                // gives "200 OK".
                                ResponseStatus = line.Substring(line.IndexOf(' ') + 1).TrimEnd('\r');
                            }
                        }
                        else
                        {
                            if (line.StartsWith("Server:", StringComparison.Ordinal))
                            {
                                Server = GetHeaderField(line);
                            }
                            else
                            {
                                if (line.StartsWith("Content-Length:", StringComparison.Ordinal))
                                {
                                    // A value that is not a number throws FormatException out of
                                    // ParseHeader.
                                    ContentLength = Convert.ToInt32(
                                        GetHeaderField(line),
                                        CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    if (line.StartsWith("Cache-Control:", StringComparison.Ordinal))
                                    {
                                        CacheControl = GetHeaderField(line);
                                    }
                                    else
                                    {
                                        if (line.StartsWith("Pragma:", StringComparison.Ordinal))
                                        {
                                            Pragma = GetHeaderField(line);
                                        }
                                        else
                                        {
                                            if (line.StartsWith("Content-Type:", StringComparison.Ordinal))
                                            {
                                                ContentType = GetHeaderField(line);
                                            }
                                            else
                                            {
                                                if (line.StartsWith("Transfer-Encoding:", StringComparison.Ordinal))
                                                {
                                                    TransferEncoding = GetHeaderField(line);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Error("ParsePostHeaderResponse parameter, is NULL or Empty");
            }
        }
    }
}
