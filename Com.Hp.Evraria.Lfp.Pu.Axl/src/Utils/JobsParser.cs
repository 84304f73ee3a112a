namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    #region

    using System;
    using System.IO;
    using System.Xml;

    #endregion

    /// <summary>
    ///     parses strings to find for available information
    /// </summary>
    public class JobsParser
    {


        #region Attributes - members of the class

        /// <summary>
        ///     Owns the job status
        /// </summary>
        private string jobStatus;

        /// <summary>
        ///     Owns the calibration status
        /// </summary>
        private string calibrationStatus;

        /// <summary>
        ///     Initializes a new instance of JobsParser class
        /// </summary>
        public JobsParser()
        {
            jobStatus = null;
            calibrationStatus = null;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets the job status
        /// </summary>
        public string JobStatus
        {
            get { return jobStatus; }

            protected set { jobStatus = value; }
        }

        /// <summary>
        ///     Gets the calibration state
        /// </summary>
        public string CalibrationStatus
        {
            get { return calibrationStatus; }

            protected set { calibrationStatus = value; }
        }

        #endregion

        /// <summary>
        ///     Parse xml Response, to look for particular information, in this case the JobStatus and the CalibrationStatus
        /// </summary>
        /// <param name='xmlBuffer'>xml Response String buffer.</param>
        public void ParseXmlJobResponse(string xmlBuffer)
        {
            if (!string.IsNullOrEmpty(xmlBuffer))
            {
                XmlTextReader xmlReader = null;
                StringReader bufferReader = null;
                try
                {
                    bufferReader = new StringReader(xmlBuffer);

                    xmlReader = new XmlTextReader(bufferReader);
                    // DTDs are ignored and external resolution is off, so no external entities are
                    // fetched.
                    xmlReader.DtdProcessing = DtdProcessing.Ignore;
                    xmlReader.XmlResolver = null;

                    bool jobStatusTag = false;
                    bool calibrationStateTag = false;

                    while (xmlReader.Read())
                    {
                        switch (xmlReader.NodeType)
                        {
                            case XmlNodeType.Element:
                                // Names are compared with their literal prefix, so only the "j:"
                                // prefix matches for the job state.
                                if (xmlReader.Name == "j:JobState")
                                {
                                    jobStatusTag = true; //next node.value is the job state
                                }
                                else if (xmlReader.Name == "CalibrationState")
                                {
                                    calibrationStateTag = true; //next node.value is the calibration state
                                }
                                break;
                            case XmlNodeType.Text:
                                // When the tags are nested, the job state takes priority, and a
                                // later text node overwrites an earlier one.
                                if (jobStatusTag)
                                {
                                    JobStatus = xmlReader.Value;
                                }
                                else if(calibrationStateTag)
                                {
                                    CalibrationStatus = xmlReader.Value;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                // The non-short-circuit '&' makes no difference here because both
                                // sides are plain values.
                                if ((xmlReader.Name == "j:JobState") & jobStatusTag)
                                {
                                    jobStatusTag = false; //finished reading the job status
                                } else if((xmlReader.Name == "CalibrationState") & calibrationStateTag)
                                {
                                    calibrationStateTag = false; //finished reading the calibration state;
                                }
                                break;
                        }
                    }
                }
                catch (XmlException e)
                {
                    HPDesignjetUtilityLogger.Logger.Error("Error Parsing Job LEDM Response:" + e.Message);
                }
                finally
                {
                    // Disposing the string reader is enough because it holds no unmanaged
                    // resource; the XML reader is closed only when the buffer reader was never
                    // created.
                    if (bufferReader != null)
                    {
                        bufferReader.Dispose();
                    }
                    else if (xmlReader != null)
                    {
                        xmlReader.Close();
                    }
                }
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Error("ParseXmlJobResponse parameter, is NULL or Empty");
            }
        }
    }
}
