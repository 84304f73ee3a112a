/*
 * Reads LEDM media-handling XML from a file or a string and turns each OutputBin element into a
 * PrinterOutputBinStatus, mapping its bin-name and state text to enum values. LoadXmlFile only
 * gathers the file text and passes it to ParseXmlTree. ParseXmlTree returns the new collection
 * and, when parsing finishes without an exception, also stores it in OutputBins. UpdateOutputBins
 * and CountOutputBinNumber read that stored collection, so they show the result of the most recent
 * successful parse.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    #region Using directives

    #endregion Using directives

    /// <summary>
    /// Class which handles the Output Bins requests and hold the result of these actions.
    /// </summary>
    public class OutputBinsManager
    {
        /// <summary>
        /// Only the constructor and ParseXmlTree assign this, and both assign a new non-null
        /// collection, so readers never see null. A failed parse leaves the previous collection in
        /// place.
        /// </summary>
        private ICollection<PrinterOutputBinStatus> OutputBins { get; set; }

        /// <summary>
        /// Constructor that Initialize the OutputBins, and that's all.
        /// </summary>
        public OutputBinsManager()
        {
            OutputBins = new Collection<PrinterOutputBinStatus>();
        }

        /// <summary>
        /// Just load the text in XML file and calls <see cref="ParseXmlTree"/> to do the job.
        /// </summary>
        /// <param name="xmlFile">the full path name of the XML file.</param>
        /// <returns>the Collection of output bins.</returns>
        public ICollection<PrinterOutputBinStatus> LoadXmlFile(string xmlFile)
        {
            FileStream fsOpen = null;
            StreamReader readerXmlFile = null;
            // Lines are appended without their line terminators, because ReadLine strips them. For
            // example, "<a>" and "<b>" on two lines become "<a><b>".
            string XMLtext = string.Empty;
            try
            {
                string lineData = string.Empty;

                // This throws if the file cannot be opened. With only a finally block, the
                // exception reaches the caller of LoadXmlFile.
                fsOpen = new FileStream(xmlFile, FileMode.Open, FileAccess.Read);
                if (fsOpen != null)
                {
                    readerXmlFile = new StreamReader(fsOpen);

                    while ((lineData = readerXmlFile.ReadLine()) != null)
                    {
                        XMLtext += lineData;
                    }
                }
            }
            finally
            {
                // Closing the StreamReader also closes the FileStream under it, so the stream is
                // closed directly only when the reader was never created.
                if (readerXmlFile != null)
                {
                    readerXmlFile.Close();
                }
                else if (fsOpen != null)
                {
                    fsOpen.Close();
                }
            }

            // An empty file gives empty text here. ParseXmlTree then logs the XmlException from
            // loading and returns an empty collection.
            return ParseXmlTree(XMLtext);
        }

        /// <summary>
        /// Parses the Outputbins LEDM response XML
        /// </summary>
        /// <param name="xmlBuffer">buffer with LEDM response data</param>
        /// <returns>a collection of output bins parsed.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Return exception as statuscode")]
        public ICollection<PrinterOutputBinStatus> ParseXmlTree(string xmlBuffer)
        {
            PrinterOutputBinStatus printerOutBin = null;
            ICollection<PrinterOutputBinStatus> outputBinStatusList = new Collection<PrinterOutputBinStatus>();
            XNamespace ddns = "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/";
            XNamespace mhdynns = "http://www.hp.com/schemas/imaging/con/ledm/mediahandlingdyn/2007/11/21";

            try
            {
                string hpOutputBinStr = "-";
                string stateStr = "-";
                XDocument outputbinsXml;
                // With DtdProcessing.Prohibit, a document that contains a DTD raises an
                // XmlException, which is handled by the first catch below.
                using (XmlReader reader = XmlReader.Create(new StringReader(xmlBuffer), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, IgnoreWhitespace = true }))
                {
                    outputbinsXml = XDocument.Load(reader);
                }

                if (outputbinsXml.Descendants(mhdynns + "MediaHandlingDyn").Any())
                {
                    // Only the direct OutputBin children of the first MediaHandlingDyn element are
                    // read.
                    foreach (XElement item in outputbinsXml.Descendants(mhdynns + "MediaHandlingDyn").First().Elements(mhdynns + "OutputBin"))
                    {
                        printerOutBin = new PrinterOutputBinStatus();
                        // Both strings are reset for each bin so that values from the previous bin
                        // cannot carry over. "-" marks "not found".
                        hpOutputBinStr = "-";
                        stateStr = "-";

                        // now geth the details
                        //    <dd:HPOutputBin>MediaFolder_1</dd:HPOutputBin>
                        if (item.Descendants(ddns + "HPOutputBin").Any())
                        {
                            hpOutputBinStr = item.Descendants(ddns + "HPOutputBin").First().Value;
                        }
                        else
                        {
                            HPDesignjetUtilityLogger.Logger.Debug("<< OutputBinsManager--->ParseXmlTree >> :XML Item <dd:HPOutputBin> Not Found");
                        }

                        // these lines are used to allow GYM to parse the dd from LEDM GET and the mhdyn from firmware Request
                        // -<dd:State>
                        //    <dd:HPOutputBin>MediaFolder_1</dd:HPOutputBin>
                        //    <dd:State>Ready</dd:State>
                        //   </dd:State>
                        if (stateStr.Equals("-") && item.Descendants(mhdynns + "State").Any())
                        {
                            // Because stateStr was just reset, these checks only set an order of
                            // preference: an mhdyn State is used before a dd State.
                            stateStr = item.Descendants(mhdynns + "State").First().Value;
                        }
                        else if (stateStr.Equals("-") && item.Descendants(ddns + "State").Any())
                        {
                            stateStr = item.Descendants(ddns + "State").First().Value;
                        }
                        else
                        {
                            HPDesignjetUtilityLogger.Logger.Debug("<< OutputBinsManager--->ParseXmlTree >> :XML Item <mhdyn:State>/<dd:State> Not Found");
                        }

                        // add it if one output bin found
                        if (!hpOutputBinStr.Equals("-"))
                        {
                            // Bins without an HPOutputBin value are skipped, even when a state was
                            // found.
                            printerOutBin.Status = TranslateLEDMOutputBinStatus(stateStr);
                            // Type matching is exact and case-sensitive. For example,
                            // "MediaFolder" gives Folder, but "MediaFolder_1" falls to Unknown.
                            printerOutBin.TypeOutputBin = TranslateLEDMOutputBinType(hpOutputBinStr);

                            outputBinStatusList.Add(printerOutBin);
                        }
                    }
                }
                else
                {
                    HPDesignjetUtilityLogger.Logger.Error("WRONG LEDM TREE in outputBinManager: mhdyn:MediaHandlingDyn NOT exist -->xmlBuffer:\n" + xmlBuffer + "\n");
                }

                // This is reached only when no exception was thrown, so a failed parse keeps the
                // earlier stored collection.
                OutputBins = outputBinStatusList;
            }
            catch (XmlException xmlEx)
            {
                HPDesignjetUtilityLogger.Logger.Error("XML Exception: Parsing LEDM Response:" + xmlEx.Message);
                HPDesignjetUtilityLogger.Logger.Error("OutputBinsManager:-->xmlBuffer:\n" + xmlBuffer + "\n");
            }
            catch (Exception ex)
            {
                HPDesignjetUtilityLogger.Logger.Error("GENERAL EXCEPTION Parsing LEDM Response in OutputBinsManager:" + ex.Message);
            }

            // On an exception, this returns whatever was added before the failure. If loading
            // itself failed, the list is empty.
            return outputBinStatusList;
        }

        /// <summary>
        /// Returns the protected variable as the nested class.
        /// </summary>
        /// <returns>Collection of PrinterOutputBinStatus</returns>
        public ICollection<PrinterOutputBinStatus> UpdateOutputBins()
        {
            // This returns the stored collection itself, not a copy, so changes made by the caller
            // are visible to later calls.
            return OutputBins;
        }

        /// <summary>
        /// Returns the items count of the Collection protected variable.
        /// </summary>
        /// <returns>number of elements in the collection<see cref="OutputBins"/></returns>
        public int CountOutputBinNumber()
        {
            // OutputBins is never null, so this cannot throw. On an ICollection, the LINQ Count()
            // uses the collection's own Count property.
            return OutputBins.Count();
        }

        private static OutputBinStatus TranslateLEDMOutputBinStatus(string outputBinStatus)
        {
            OutputBinStatus statusTranslated = OutputBinStatus.None;

            // Matching is case-sensitive and only "open" has a capitalized variant. For example,
            // "Ready" or the "-" placeholder maps to None.
            switch (outputBinStatus)
            {
                case "ready":
                    statusTranslated = OutputBinStatus.Ready;
                    break;

                case "error":
                    statusTranslated = OutputBinStatus.Error;
                    break;

                case "full":
                    statusTranslated = OutputBinStatus.Full;
                    break;

                case "attended":
                    statusTranslated = OutputBinStatus.Attended;
                    break;

                case "closed":
                    statusTranslated = OutputBinStatus.Closed;
                    break;
                case "open":
                case "Open":
                    statusTranslated = OutputBinStatus.Open;
                    break;
                default:
                    statusTranslated = OutputBinStatus.None;
                    break;
            }

            return statusTranslated;
        }

        private static OutputBinType TranslateLEDMOutputBinType(string outputBinType)
        {
            OutputBinType typeTranslated = OutputBinType.Unknown;

            // Two spellings, "Folder" and "MediaFolder", map to Folder. "ExternalStacker" maps to
            // HighCapacityStacker and "Other" maps to GenericAccessory. Any other text, including
            // the "-" placeholder, maps to Unknown.
            switch (outputBinType)
            {
                case "Stacker":
                    typeTranslated = OutputBinType.Stacker;
                    break;
                case "Basket":
                    typeTranslated = OutputBinType.Basket;
                    break;
                case "Folder":
                case "MediaFolder":
                    typeTranslated = OutputBinType.Folder;
                    break;
                case "ExternalStacker":
                    typeTranslated = OutputBinType.HighCapacityStacker;
                    break;
                case "Other":
                    typeTranslated = OutputBinType.GenericAccessory;
                    break;
                default:
                    typeTranslated = OutputBinType.Unknown;
                    break;
            }

            return typeTranslated;
        }
    }
}
