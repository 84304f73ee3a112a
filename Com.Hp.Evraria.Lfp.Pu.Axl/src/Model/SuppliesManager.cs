/*
 * Turns printer supply reports into the application's Ink, Printhead and InkSysKit objects along
 * three paths. The LEDM path reads an XML document, from a file through LoadXmlFile or from a
 * string through ParseXmlTree, and stores one Supplies record per consumable label in the instance
 * dictionary. UpdateInks, UpdatePrintheads and CountSuppliesNumber later read that stored
 * dictionary, so a parse must run before them. The static SDK methods pass an XML string to the
 * SDK2 parser classes and map each parsed item straight to a model object, without touching
 * instance state. The static FromHostIO methods copy fields from HostIO objects and cast their
 * enums by numeric value. On every path a dash marks a missing text field, -1 a missing number,
 * and a fixed early date a missing expiration.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Com.Hp.Evraria.Lfp.HostIO;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    /// <summary>
    /// Parse and create the total inks list
    /// </summary>
    public class SuppliesManager
    {
        /// <summary>
        /// Gets or sets SuppliesData
        /// </summary>
        private Dictionary<string, Supplies> SuppliesData
        {
            // Holds the records from the last parse that reached its end, keyed by label code; it
            // is replaced as a whole there, never merged into.
            get;
            set;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SuppliesManager()
        {
            // Starts empty, so UpdateInks, UpdatePrintheads and CountSuppliesNumber return empty
            // results instead of failing when they are called before any parse.
            this.SuppliesData = new Dictionary<string, Supplies>();
        }

        /// <summary>
        /// LoadXmlFile
        /// </summary>
        /// <param name="xmlFile">Xml File</param>
        /// <returns>a dictionary (List) with the SUUplies orderd by Color</returns>
        public Dictionary<string, Supplies> LoadXmlFile(string xmlFile)
        {
            // Opening and reading sit in a try with only a finally, so a missing or unreadable
            // path throws to the caller instead of producing an empty result.
            FileStream fileStream = null;
            StreamReader streamReader = null;

            // Starts empty, so an empty file reaches ParseXmlTree as an empty string, which fails
            // as malformed XML and gives an empty dictionary.
            string xmlBuffer = string.Empty;
            string nuevaLinea;

            try
            {
                fileStream = new FileStream(xmlFile, FileMode.Open, FileAccess.Read);

                if (fileStream != null)
                {
                    streamReader = new StreamReader(fileStream);

                    // Lines are appended without their line breaks, so the two lines <a> and </a>
                    // become <a></a>. Markup is unaffected, but text that spans several lines is
                    // joined with no separator.
                    while ((nuevaLinea = streamReader.ReadLine()) != null)
                    {
                        xmlBuffer = xmlBuffer + nuevaLinea;
                    }
                }
            }
            finally
            {
                // Closing the reader also closes the stream under it, so the stream is closed
                // directly only when the reader was never created.
                if (streamReader != null)
                {
                    streamReader.Close();
                }
                else if (fileStream != null)
                {
                    fileStream.Close();
                }
            }

            // Runs after the finally block, so the file is already closed while its text is
            // parsed.
            return ParseXmlTree(xmlBuffer);
        }

        /// <summary>
        /// ParseXmlTree
        /// </summary>
        /// <param name="xmlBuffer">xml buffer</param>
        /// <returns>a dictionary (List) with the SUUplies orderd by Color</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Return exception as statuscode")]
        public Dictionary<string, Supplies> ParseXmlTree(string xmlBuffer)
        {
            // The ccdc namespace holds the container, the ConsumableInfo elements and
            // ConsumableUniqueID; dd holds every other field read below. A tag looked up under the
            // wrong namespace is reported as not found and stays a dash.
            var ccdc = (XNamespace)"http://www.hp.com/schemas/imaging/con/ledm/consumableconfigdyn/2007/11/19";
            var dd = (XNamespace)"http://www.hp.com/schemas/imaging/con/dictionaries/1.0/";

            // Built locally and stored in SuppliesData only after the loop completes. A parse that
            // throws therefore leaves the previous SuppliesData in place, while the caller still
            // gets whatever was added before the failure.
            Dictionary<string, Supplies> suppliesList = new Dictionary<string, Supplies>();

            try
            {
                // DTDs are ignored and no resolver is set, so the reader fetches no external
                // entities or schemas. An empty or malformed buffer raises XmlException during
                // Load; the first catch handles it and the method returns an empty dictionary.
                var readerSettings = new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Ignore, XmlResolver = null };
                XDocument doc;
                using (var xmlReader = System.Xml.XmlReader.Create(new StringReader(xmlBuffer), readerSettings))
                {
                    doc = XDocument.Load(xmlReader);
                }

                // Only the first ConsumableConfigDyn is read, and only its direct ConsumableInfo
                // children. Each field below is found with Descendants, so it may sit at any depth
                // inside its ConsumableInfo, and the first match in document order wins.
                if (doc.Descendants(ccdc + "ConsumableConfigDyn").Any())
                {
                    foreach (var elementsConsume1 in doc.Descendants(ccdc + "ConsumableConfigDyn").First().Elements(ccdc + "ConsumableInfo"))
                    {
                        // Every field starts as a dash, so a tag missing from the report reads as
                        // a dash downstream, where UpdateInks and UpdatePrintheads test for it.
                        var supplie = new Supplies();
                        string labelInk = "-", consumableState = "-", brand = "-", expirationDate = "-", warrantyStatus = "-", productNumber = "-", selectibility = "-", percentageLevelRemaining = "-", maxCapacity = "-", unitCapacity = "-",
                        consumableFamilyName = "-", serialNumber = "-", isMeasuredQuantityState = "-", consumableUniqueID = "-", consumableKeyingDescriptor = "-", consumableTypeEnum = "-", installDate = "-";

                        // mandatory
                        if (elementsConsume1.Descendants(dd + "ConsumableLabelCode").Any())
                        {
                            // The label text becomes the dictionary key. A second ConsumableInfo
                            // with the same label makes Add throw; the general catch logs it,
                            // parsing stops there and SuppliesData is not replaced.
                            labelInk = elementsConsume1.Descendants(dd + "ConsumableLabelCode").First().Value;
                            // The empty record is added now and filled at the end of the loop
                            // body. Because Supplies is a class, filling it through the indexer
                            // changes the object the dictionary holds.
                            suppliesList.Add(labelInk, supplie);
                        }
                        else
                        {
                            // Without a label the entry is never added. Its fields are still read
                            // below, but they are discarded because labelInk stays a dash.
                            HPDesignjetUtilityLogger.Logger.Debug("XML Item <dd:ConsumableLabelCode> Not Found");
                        }

                        // optional
                        selectibility = ReadXMLTag(dd, elementsConsume1, labelInk, "ConsumableSelectibilityNumber");

                        // State and Brand are read from inside the first ConsumableLifeState. A
                        // Manufacturer name found later replaces this Brand.
                        if (elementsConsume1.Descendants(dd + "ConsumableLifeState").Any())
                        {
                            if (elementsConsume1.Descendants(dd + "ConsumableLifeState").First().Descendants(dd + "ConsumableState").Any())
                            {
                                consumableState = elementsConsume1.Descendants(dd + "ConsumableLifeState").First().Descendants(dd + "ConsumableState").First().Value;
                            }
                            else
                            {
                                HPDesignjetUtilityLogger.Logger.Debug("XML Item <dd:ConsumableLifeState><dd:ConsumableState> Not Found for" + labelInk);
                            }

                            if (elementsConsume1.Descendants(dd + "ConsumableLifeState").First().Descendants(dd + "Brand").Any())
                            {
                                brand = elementsConsume1.Descendants(dd + "ConsumableLifeState").First().Descendants(dd + "Brand").First().Value;
                            }
                            else
                            {
                                HPDesignjetUtilityLogger.Logger.Debug("XML Item <dd:ConsumableLifeState><dd:Brand> Not Found for" + labelInk);
                            }
                        }
                        else
                        {
                            HPDesignjetUtilityLogger.Logger.Debug("XML Item <dd:ConsumableLifeState> Not Found for" + labelInk);
                        }

                        // Kept as text. UpdateInks later accepts it only when every character is a
                        // digit.
                        percentageLevelRemaining = ReadXMLTag(dd, elementsConsume1, labelInk, "ConsumablePercentageLevelRemaining");

                        // Expiration date and warranty status are looked for only when a Warranty
                        // element exists. Otherwise both stay dashes, which UpdateInks turns into
                        // the fixed early date and WarrantyStatus.Unknown.
                        if (elementsConsume1.Descendants(dd + "Warranty").Any())
                        {
                            if (elementsConsume1.Descendants(dd + "Warranty").First().Descendants(dd + "ExpirationDate").Any())
                            {
                                expirationDate = elementsConsume1.Descendants(dd + "ExpirationDate").First().Value;
                            }

                            if (elementsConsume1.Descendants(dd + "Warranty").First().Descendants(dd + "WarrantyStatus").Any())
                            {
                                warrantyStatus = elementsConsume1.Descendants(dd + "WarrantyStatus").First().Value;
                            }
                        }
                        else
                        {
                            HPDesignjetUtilityLogger.Logger.Debug("XML Item <dd:Warranty>[<dd:ExpirationDate>/<dd:WarrantyStatus>] Not Found for" + labelInk);
                        }

                        productNumber = ReadXMLTag(dd, elementsConsume1, labelInk, "ProductNumber");

                        // Capacity yields both the maximum and its unit. A Capacity without
                        // MaxCapacity keeps the dash, which UpdateInks turns into -1.
                        if (elementsConsume1.Descendants(dd + "Capacity").Any())
                        {
                            if (elementsConsume1.Descendants(dd + "Capacity").First().Descendants(dd + "MaxCapacity").Any())
                            {
                                maxCapacity = elementsConsume1.Descendants(dd + "Capacity").First().Descendants(dd + "MaxCapacity").First().Value;
                            }

                            if (elementsConsume1.Descendants(dd + "Capacity").First().Descendants(dd + "Unit").Any())
                            {
                                unitCapacity = elementsConsume1.Descendants(dd + "Capacity").First().Descendants(dd + "Unit").First().Value;
                            }
                        }
                        else
                        {
                            HPDesignjetUtilityLogger.Logger.Debug("XML Item <dd:Capacity><dd:MaxCapacity> Not Found for" + labelInk);
                        }

                        consumableFamilyName = ReadXMLTag(dd, elementsConsume1, labelInk, "ConsumableFamilyName");
                        serialNumber = ReadXMLTag(dd, elementsConsume1, labelInk, "SerialNumber");
                        // Unlike the tags around it, this one is looked up in the ccdc namespace.
                        consumableUniqueID = ReadXMLTag(ccdc, elementsConsume1, labelInk, "ConsumableUniqueID");
                        isMeasuredQuantityState = ReadXMLTag(dd, elementsConsume1, labelInk, "MeasuredQuantityState");
                        consumableKeyingDescriptor = ReadXMLTag(dd, elementsConsume1, labelInk, "ConsumableKeyingDescriptor");
                        // The type text decides whether UpdateInks ("ink") or UpdatePrintheads
                        // ("printhead") picks up this record; any other value is counted but never
                        // converted.
                        consumableTypeEnum = ReadXMLTag(dd, elementsConsume1, labelInk, "ConsumableTypeEnum");

                        // When Installation exists without a Date, installDate stays a dash and
                        // nothing is logged.
                        if (elementsConsume1.Descendants(dd + "Installation").Any())
                        {
                            if (elementsConsume1.Descendants(dd + "Installation").First().Descendants(dd + "Date").Any())
                            {
                                installDate = elementsConsume1.Descendants(dd + "Installation").First().Descendants(dd + "Date").First().Value;
                            }
                        }
                        else
                        {
                            HPDesignjetUtilityLogger.Logger.Debug("XML Item <dd:Installation><dd:Date> Not Found for" + labelInk);
                        }

                        // Runs after the ConsumableLifeState read, so when both are present the
                        // Manufacturer name replaces the earlier Brand value.
                        if (elementsConsume1.Descendants(dd + "Manufacturer").Any())
                        {
                            if (elementsConsume1.Descendants(dd + "Manufacturer").First().Descendants(dd + "Name").Any())
                            {
                                brand = elementsConsume1.Descendants(dd + "Manufacturer").First().Descendants(dd + "Name").First().Value;
                            }
                            else
                            {
                                HPDesignjetUtilityLogger.Logger.Debug("XML Item <dd:Manufacturer><Name> Not Found for" + labelInk);
                            }
                        }
                        else
                        {
                            HPDesignjetUtilityLogger.Logger.Debug("XML Item <dd:Manufacturer> Not Found for" + labelInk);
                        }

                        // Skipped for unlabelled entries, which were never added to the dictionary
                        // and would make the indexer throw.
                        if (labelInk != "-")
                        {
                            suppliesList[labelInk].ConsumableLabelCode = labelInk;
                            suppliesList[labelInk].ConsumableTypeEnum = consumableTypeEnum;
                            suppliesList[labelInk].ConsumableFamilyName = consumableFamilyName;
                            suppliesList[labelInk].ConsumableKeyingDescriptor = consumableKeyingDescriptor;
                            suppliesList[labelInk].ConsumableState = consumableState;
                            suppliesList[labelInk].MeasuredQuantityState = isMeasuredQuantityState;
                            suppliesList[labelInk].Brand = brand;
                            suppliesList[labelInk].ConsumablePercentageLevelRemaining = percentageLevelRemaining;
                            suppliesList[labelInk].ConsumableSelectibilityNumber = selectibility;
                            suppliesList[labelInk].SerialNumber = serialNumber;
                            suppliesList[labelInk].ExpirationDate = expirationDate;
                            suppliesList[labelInk].WarrantyStatus = warrantyStatus;
                            suppliesList[labelInk].ProductNumber = productNumber;
                            suppliesList[labelInk].ConsumableUniqueId = consumableUniqueID;
                            suppliesList[labelInk].MaxCapacity = maxCapacity;
                            suppliesList[labelInk].UnitCapacity = unitCapacity;
                            suppliesList[labelInk].InstallationDate = installDate;
                        }
                    }
                }
                else
                {
                    // The dictionary stays empty here, and the assignment after this branch still
                    // runs, so SuppliesData is cleared.
                    HPDesignjetUtilityLogger.Logger.Error("WRONG LEDM TREE in SuppliesManager: ccdyn:ConsumableConfigDyn NOT exist -->xmlBuffer:\n" + xmlBuffer + "\n");
                }

                this.SuppliesData = suppliesList;
            }
            catch (System.Xml.XmlException expt)
            {
                // XmlException can only come from Load, before any record is added, so this path
                // always returns an empty dictionary; the whole buffer is logged for diagnosis.
                HPDesignjetUtilityLogger.Logger.Error("XML Exception: Parsing LEDM Response:" + expt.Message);
                HPDesignjetUtilityLogger.Logger.Error("SuppliesManager:-->xmlBuffer:\n" + xmlBuffer + "\n");
            }
            catch (Exception expt)
            {
                // Any other failure, such as a duplicate label, ends the loop early. The records
                // added before it, already filled, are still returned.
                HPDesignjetUtilityLogger.Logger.Error("GENERAL EXCEPTION Parsing LEDM Response:" + expt.Message);
            }

            return suppliesList;
        }

        /// <summary>
        /// ReadXMLTag
        /// </summary>
        /// <param name="nameSpace">data services</param>
        /// <param name="element">x element</param>
        /// <param name="labelInk">label ink</param>
        /// <param name="tag">tag</param>
        /// <returns>data</returns>
        private static string ReadXMLTag(XNamespace nameSpace, XElement element, string labelInk, string tag)
        {
            // Returns the text of the first matching descendant at any depth, or a dash when there
            // is none; the label is used only in the debug message. XElement.Value joins the text
            // of all nested elements, so a tag with children returns their texts run together.
            string value = "-";
            if (element.Descendants(nameSpace + tag).Any())
            {
                value = element.Descendants(nameSpace + tag).First().Value;
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Debug("XML Item <" + nameSpace + ":" + tag + "> Not Found for" + labelInk);
            }

            return value;
        }

        /// <summary>
        /// Get the list of inks related to the current contents of supplies
        /// </summary>
        /// <returns>list of inks</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Detecting Exception")]
        public ICollection<Ink> UpdateInks()
        {
            // Reads the SuppliesData stored by the last completed ParseXmlTree, so it returns an
            // empty collection until a parse has run.
            ICollection<Ink> inksData = new Collection<Ink>();
            Ink ink;

            foreach (KeyValuePair<string, Supplies> supplie in this.SuppliesData)
            {
                ink = new Ink();
                // Only records whose type text is exactly "ink", matched case-sensitively, become
                // Ink objects; all others are skipped.
                if (supplie.Value.ConsumableTypeEnum == "ink")
                {
                    // The label code goes through the colour table; an unlisted or dash code gives
                    // SuppliesColors.Unknown.
                    ink.Label = TranslateLEDMColorToSuppliesColor(supplie.Value.ConsumableLabelCode);

                    string intTemp = supplie.Value.ConsumablePercentageLevelRemaining;

                    // Only digit strings are converted: "85" becomes 85, while a dash, "-5" or
                    // "85.5" take the else branch and give -1. An empty string passes the digit
                    // test, because All is true when there are no characters, and then fails in
                    // Convert. So do digit strings too large for Int32 and non-ASCII digits; the
                    // catch logs them and Level keeps the Ink's default.
                    if (intTemp != "-" && IsAllNumbers(intTemp))
                    {
                        try
                        {
                            ink.Level = Convert.ToInt32(intTemp, CultureInfo.InvariantCulture);
                        }
                        catch (Exception exceptMem)
                        {
                            HPDesignjetUtilityLogger.Logger.Error("####### Supplies Manager - UpdateInks ---> Exception in MaxCapacity #######-->[" + exceptMem.Message + "]");
                            HPDesignjetUtilityLogger.Logger.Error("####### Supplies Manager - UpdateInks ---> Exception in MaxCapacity #######-->[" + exceptMem.Source + "]");
                            HPDesignjetUtilityLogger.Logger.Error("####### Supplies Manager - UpdateInks ---> StackTrace #######-->");
                            HPDesignjetUtilityLogger.Logger.Error(exceptMem.StackTrace);
                            HPDesignjetUtilityLogger.Logger.Error("####### Supplies Manager - UpdateInks ---> StackTrace ENDED #######-->");

                            if (supplie.Value.MaxCapacity != null)
                            {
                                HPDesignjetUtilityLogger.Logger.Error("####### Supplies Manager - UpdateInks --->[" + supplie.Value.ConsumablePercentageLevelRemaining + "]");
                            }
                            else
                            {
                                HPDesignjetUtilityLogger.Logger.Error("####### Supplies Manager - UpdateInks --->[supplie.Value.ConsumablePercentageLevelRemaining IS NULL !!!!]");
                            }
                        }
                    }
                    else
                    {
                        HPDesignjetUtilityLogger.Logger.Error("####### Supplies Manager - UpdateInks---> WRONG INK INFO: ConsumablePercentageLevelRemaining  --->[" + intTemp + "]");
                        // The -1 is the same marker the SDK and HostIO converters use for an
                        // unknown level.
                        ink.Level = -1;
                    }

                    ink.ProductNumber = supplie.Value.ProductNumber;

                    // A dash state, from a missing ConsumableState, gives InkStatus.Unknown.
                    ink.Status = TranslateLEDMInkStatus(supplie.Value.ConsumableState);

                    if (supplie.Value.ExpirationDate != "-")
                    {
                        // A dash means no warranty date was reported. Any other text must parse,
                        // because a FormatException here is not caught and leaves UpdateInks.
                        ink.ExpirationDate = DateTime.Parse(supplie.Value.ExpirationDate, CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        ink.ExpirationDate = DateTime.Parse("1001-01-01", CultureInfo.InvariantCulture);
                    }

                    // Only "expired" and "active" map to a known status; a dash gives Unknown.
                    ink.WarrantyStatus = TranslateLEDMWarrantyStatus(supplie.Value.WarrantyStatus);

                    // The selectibility number becomes the display name only when Brand equals the
                    // literal checked here; every other brand, a dash included, gets a dash.
                    if (supplie.Value.Brand == "HP" && supplie.Value.ConsumableSelectibilityNumber != "-")
                    {
                        ink.Name = supplie.Value.ConsumableSelectibilityNumber;
                    }
                    else
                    {
                        ink.Name = "-";
                    }

                    string maxCapacity = supplie.Value.MaxCapacity;
                    // Same digit rule as the level: "500" becomes 500, a dash or non-digit text
                    // gives -1, and empty or oversized digit strings are logged and leave
                    // MaxCapacity at its default.
                    if (maxCapacity != "-" && IsAllNumbers(maxCapacity))
                    {
                        try
                        {
                            ink.MaxCapacity = Convert.ToInt32(maxCapacity, CultureInfo.InvariantCulture);
                        }
                        catch (Exception exceptMem)
                        {
                            HPDesignjetUtilityLogger.Logger.Error("####### Supplies Manager - UpdateInks ---> Exception in MaxCapacity #######-->[" + exceptMem.Message + "]");
                            HPDesignjetUtilityLogger.Logger.Error("####### Supplies Manager - UpdateInks ---> Exception in MaxCapacity #######-->[" + exceptMem.Source + "]");
                            HPDesignjetUtilityLogger.Logger.Error("####### Supplies Manager - UpdateInks ---> StackTrace #######-->");
                            HPDesignjetUtilityLogger.Logger.Error(exceptMem.StackTrace);
                            HPDesignjetUtilityLogger.Logger.Error("####### Supplies Manager - UpdateInks ---> StackTrace ENDED #######-->");

                            if (supplie.Value.MaxCapacity != null)
                            {
                                HPDesignjetUtilityLogger.Logger.Error("####### Supplies Manager - UpdateInks --->[" + supplie.Value.MaxCapacity + "]");
                            }
                            else
                            {
                                HPDesignjetUtilityLogger.Logger.Error("####### Supplies Manager - UpdateInks --->[ supplie.Value.MaxCapacity IS NULL !!!!]");
                            }
                        }
                    }
                    else
                    {
                        HPDesignjetUtilityLogger.Logger.Error("####### Supplies Manager - UpdateInks---> WRONG INK INFO:  MaxCapacity  --->[" + maxCapacity + "]");
                        ink.MaxCapacity = -1;
                    }

                    // Copied as text with no check, so it is a dash when the report had no
                    // Capacity unit.
                    ink.UnitCapacity = supplie.Value.UnitCapacity;

                    inksData.Add(ink);
                }
            }

            return inksData;
        }

        /// <summary>
        /// Update printheads
        /// </summary>
        /// <returns>collection of printheads</returns>
        public ICollection<Printhead> UpdatePrintheads()
        {
            // Like UpdateInks, reads the stored SuppliesData, but takes only records whose type is
            // exactly "printhead"; no level or capacity is set.
            ICollection<Printhead> printheadsData = new Collection<Printhead>();

            foreach (KeyValuePair<string, Supplies> supplie in this.SuppliesData)
            {
                Printhead printhead = new Printhead();

                if (supplie.Value.ConsumableTypeEnum == "printhead")
                {
                    // Printhead labels may be multi-colour codes such as CMYK, which the colour
                    // table turns into combined flags.
                    printhead.Label = TranslateLEDMColorToSuppliesColor(supplie.Value.ConsumableLabelCode);

                    // Keeps only the text inside parentheses; a product number of "AB (XY12)"
                    // becomes "XY12", and a dash stays a dash.
                    printhead.ProductNumber = GetInsideParenthesis(supplie.Value.ProductNumber);

                    // Uses the printhead status table, which names some results differently from
                    // the ink table.
                    printhead.Status = TranslateLEDMPrintHeadStatus(supplie.Value.ConsumableState);

                    if (supplie.Value.ExpirationDate != "-")
                    {
                        // As for inks, a non-dash date that fails to parse throws out of this
                        // method.
                        printhead.ExpirationDate = DateTime.Parse(supplie.Value.ExpirationDate, CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        printhead.ExpirationDate = DateTime.Parse("1001-01-01", CultureInfo.InvariantCulture);
                    }

                    printhead.WarrantyStatus = TranslateLEDMWarrantyStatus(supplie.Value.WarrantyStatus);

                    // Three cases: a matching brand with a selectibility number uses that number,
                    // a matching brand without one falls back to the fixed name literal, and any
                    // other brand, a dash included, gets a dash.
                    if (supplie.Value.Brand == "HP" && supplie.Value.ConsumableSelectibilityNumber != "-")
                    {
                        printhead.Name = supplie.Value.ConsumableSelectibilityNumber;
                    }
                    else if (supplie.Value.Brand == "HP" && supplie.Value.ConsumableSelectibilityNumber == "-")
                    {
                        printhead.Name = "711";
                    }
                    else
                    {
                        printhead.Name = "-";
                    }

                    printheadsData.Add(printhead);
                }
            }

            return printheadsData;
        }

        /// <summary>
        /// Update SDK inks from SDKxml file
        /// </summary>
        /// <param name="sdkXmlInfo">sdkXmlInfo</param>
        /// <returns>Collection of inks</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Detecting Exception")]
        public static ICollection<Ink> UpdateSDKInksFromXml(string sdkXmlInfo)
        {
            // Static and independent of SuppliesData: the SDK2 parser reads the XML string, and
            // each parsed item becomes one Ink in the order the parser returns.
            ICollection<Ink> inksData = new Collection<Ink>();

            List<SDK2Ink> sdk2Inks = SDK2GetInksParser.ParseXml(sdkXmlInfo);

            foreach (SDK2Ink sdk2Ink in sdk2Inks)
            {
                Ink ink = new Ink();

                // Every item is tagged as an ink cartridge, whatever it contains.
                ink.ConsumableType = SupplyType.InkCartridge;

                ink.Label = SDK2GetInksParser.TranslateSDKColorToSuppliesColor(sdk2Ink.Label);

                ink.Status = SDK2GetInksParser.TranslateSDKInkStatus(sdk2Ink.Status);

                // The refill flag comes from the same SDK status string as Status, so both stay
                // consistent.
                ink.IsRefilled = SDK2GetInksParser.TranslateSDKInkStatusIsRefilled(sdk2Ink.Status);

                // For NotPresent, Reseat and IncompatibleConsumable the reported values are
                // ignored, and the numeric, text, date and warranty fields are set to -1, empty,
                // the fixed early date or Unknown.
                if (IsValueChangedToDash(ink.Status))
                {
                    ink.ExpirationDate = DateTime.Parse("1001-01-01", CultureInfo.InvariantCulture);
                    ink.ProductNumber = string.Empty;
                    ink.Level = -1;
                    ink.MaxCapacity = -1;
                    ink.WarrantyStatus = WarrantyStatus.Unknown;
                }
                else
                {
                    // Null or empty means no date. Other text must parse, or a FormatException
                    // leaves this method, since only the two conversions below are guarded.
                    if (!string.IsNullOrEmpty(sdk2Ink.ExpirationDate))
                    {
                        ink.ExpirationDate = DateTime.Parse(sdk2Ink.ExpirationDate, CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        ink.ExpirationDate = DateTime.Parse("1001-01-01", CultureInfo.InvariantCulture);
                    }

                    ink.ProductNumber = sdk2Ink.ProductNumber;

                    try
                    {
                        // A null level converts to 0 without failing. Bad text or overflow is
                        // logged and leaves Level at the Ink's default.
                        ink.Level = Convert.ToInt32(sdk2Ink.Level, CultureInfo.InvariantCulture);
                    }
                    catch (FormatException fexc)
                    {
                        HPDesignjetUtilityLogger.Logger.Error(
                            "Supplies Manager - UpdateSdkInks ---> LevelPercentage: format EXCEPTION:" + fexc.Message);
                    }
                    catch (OverflowException oexc)
                    {
                        HPDesignjetUtilityLogger.Logger.Error(
                            "Supplies Manager - UpdateSdkInks ---> LevelPercentage: overflow EXCEPTION:" + oexc.Message);
                    }

                    // string unit-in milliliters
                    try
                    {
                        // The capacity is divided by 10^9 and rounded to the nearest integer, with
                        // halves going to the even neighbour: "2500000000" gives 2.5 and then 2,
                        // while "3500000000" gives 4. Null converts to 0. Unparseable text or a
                        // result beyond Int32 is logged and MaxCapacity keeps its default.
                        ink.MaxCapacity = Convert.ToInt32(Convert.ToDouble(sdk2Ink.MaxCapacity, CultureInfo.InvariantCulture) / Math.Pow(10, 9), CultureInfo.InvariantCulture);
                    }
                    catch (FormatException fexc)
                    {
                        HPDesignjetUtilityLogger.Logger.Error(
                            "Supplies Manager - UpdateSdkInks ---> Capacity: format EXCEPTION:" + fexc.Message);
                    }
                    catch (OverflowException oexc)
                    {
                        HPDesignjetUtilityLogger.Logger.Error(
                            "Supplies Manager - UpdateSdkInks ---> Capacity: overflow EXCEPTION:" + oexc.Message);
                    }

                    // Set on every non-blanked SDK ink; blanked inks keep the Ink's default unit.
                    ink.UnitCapacity = "milliliters";

                    // Only the exact text "false" yields NotOnWarranty.
                    ink.WarrantyStatus = ConvertToWarrantyStatus(sdk2Ink.WarrantyStatus);
                }

                inksData.Add(ink);
            }

            return inksData;
        }

        /// <summary>
        /// True for exactly three statuses, NotPresent, Reseat and IncompatibleConsumable; for
        /// these the SDK and HostIO ink converters discard the reported values and blank the Ink.
        /// </summary>
        public static bool IsValueChangedToDash(InkStatus status)
        {
            bool ret = false;
            if (InkStatus.NotPresent == status
                || InkStatus.Reseat == status
                || InkStatus.IncompatibleConsumable == status)
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Anything other than the exact lowercase "false", such as "False", "true", an empty
        /// string or null, gives OnWarranty.
        /// </summary>
        private static WarrantyStatus ConvertToWarrantyStatus(string sdkInWarranty)
        {
            var status = WarrantyStatus.OnWarranty;
            if (sdkInWarranty == "false")
            {
                status = WarrantyStatus.NotOnWarranty;
            }
            return status;
        }

        /// <summary>
        /// Update the printheads
        /// </summary>
        /// <param name="xmlDoc">xml doc of the printheads</param>
        /// <returns>a collection of printheads</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Detecting Exception")]
        public static ICollection<Printhead> UpdateSDKPrintheads(string xmlDoc)
        {
            // Static like the SDK ink path; each parsed printhead becomes one Printhead, and
            // FamilyName is always empty.
            ICollection<Printhead> printheadsData = new Collection<Printhead>();

            ICollection<SDK2Printhead> sdk2Printheads = SDK2GetPrintheadsParser.ParseXml(xmlDoc);

            foreach (SDK2Printhead sdk2Printhead in sdk2Printheads)
            {
                Printhead printhead = new Printhead();

                printhead.FamilyName = string.Empty;

                // The label is built by the parser from the printhead's colour list rather than
                // from a single colour code.
                printhead.Label = SDK2GetPrintheadsParser.GetColorsPrintheadLabel(sdk2Printhead.Colors);

                printhead.Status = SDK2GetPrintheadsParser.GetStatusPrinthead(sdk2Printhead.Status);

                // A printhead counts as absent when IsPresent is exactly "false" or its status
                // maps to NotPresent. In both cases Status is forced to NotPresent and the other
                // fields are blanked.
                if (sdk2Printhead.IsPresent == "false" || printhead.Status == PrintHeadStatus.NotPresent)
                {
                    printhead.Status = PrintHeadStatus.NotPresent;
                    printhead.WarrantyStatus = WarrantyStatus.Unknown;
                    printhead.Name = string.Empty;
                    printhead.ProductNumber = string.Empty;
                    printhead.PersistentMarkerState = PrintheadPersistentMarkerState.Unknown;
                    printhead.ExpirationDate = DateTime.Parse("1001-01-01", CultureInfo.InvariantCulture);
                }
                else
                {
                    // Warranty status and persistent marker state both take the NonHpInkUsed and
                    // ExpiredInkUsed flags; the warranty also takes IsInWarranty.
                    printhead.WarrantyStatus = SDK2GetPrintheadsParser.GetWarrantyStatusPrinthead(sdk2Printhead.IsInWarranty, sdk2Printhead.NonHpInkUsed, sdk2Printhead.ExpiredInkUsed);

                    // OrderNumber becomes the display name, the role the selectibility number
                    // plays on the LEDM path.
                    printhead.Name = sdk2Printhead.OrderNumber;

                    printhead.ProductNumber = sdk2Printhead.PartNumber;

                    printhead.PersistentMarkerState = SDK2GetPrintheadsParser.GetPersistentMarkerStatePrinthead(sdk2Printhead.NonHpInkUsed, sdk2Printhead.ExpiredInkUsed);

                    // Taken directly as a DateTime, with no parsing and no fallback date.
                    printhead.ExpirationDate = sdk2Printhead.WarrantyExpirationDate;
                }

                printheadsData.Add(printhead);
            }

            return printheadsData;
        }

        /// <summary>
        /// Update the other supplies
        /// </summary>
        /// <param name="xmlDoc">xml doc of the other supplies</param>
        /// <returns>a collection of InkSysKit</returns>
        public static ICollection<InkSysKit> UpdateSDKOtherSupplies(string xmlDoc)
        {
            // Maps each maintenance supply from the SDK2 parser to an InkSysKit. There is no catch
            // here, so a failure in parsing or conversion reaches the caller.
            ICollection<InkSysKit> otherSuppliesData = new Collection<InkSysKit>();

            ICollection<SDK2MaintenanceSupply> sdk2MaintenanceSupplies = SDK2GetPrinterMaintenanceSystemParser.ParseXml(xmlDoc);

            foreach (SDK2MaintenanceSupply sdk2MaintenanceSupply in sdk2MaintenanceSupplies)
            {
                InkSysKit inkSysKit = new InkSysKit();

                inkSysKit.InkType = SDK2GetPrinterMaintenanceSystemParser.GetSupplyType(sdk2MaintenanceSupply.Name);

                inkSysKit.Status = SDK2GetPrinterMaintenanceSystemParser.GetInkStatus(sdk2MaintenanceSupply.Status);

                // Absent supplies get empty text, NotPresent, and -1 for level and capacity.
                if (sdk2MaintenanceSupply.IsPresent == "false" || inkSysKit.Status == InkStatus.NotPresent)
                {
                    inkSysKit.ProductNumber = string.Empty;
                    inkSysKit.Status = InkStatus.NotPresent;
                    inkSysKit.Level = -1;
                    inkSysKit.UnitCapacity = string.Empty;
                    inkSysKit.MaxCapacity = -1;
                }
                else
                {
                    inkSysKit.ProductNumber = sdk2MaintenanceSupply.PartNumber;

                    // Copied as given, with no range check.
                    inkSysKit.Level = sdk2MaintenanceSupply.RemainingPercentage;

                    inkSysKit.UnitCapacity = sdk2MaintenanceSupply.UnitCapacity;

                    // An empty or null capacity becomes -1; other text is parsed as a double with
                    // the invariant culture, so "1.5" gives 1.5 and non-numeric text throws
                    // FormatException to the caller.
                    inkSysKit.MaxCapacity = !string.IsNullOrEmpty(sdk2MaintenanceSupply.Capacity) ? Convert.ToDouble(sdk2MaintenanceSupply.Capacity, CultureInfo.InvariantCulture) : -1;
                }

                otherSuppliesData.Add(inkSysKit);
            }

            return otherSuppliesData;
        }

        /// <summary>
        /// Returns the text between the first "(" and the first ")". A dash comes back unchanged,
        /// text lacking either bracket comes back whole, and "()" gives an empty string. If the
        /// first ")" comes before the first "(", the length goes negative and Substring throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static string GetInsideParenthesis(string textComplete)
        {
            string text = string.Empty;

            if (string.Compare(textComplete, "-", StringComparison.OrdinalIgnoreCase) == 0)
            {
                text = "-";
            }
            else if (textComplete.IndexOf("(", StringComparison.OrdinalIgnoreCase) == -1 || textComplete.IndexOf(")", StringComparison.OrdinalIgnoreCase) == -1)
            {
                text = textComplete;
            }
            else
            {
                // The +1 skips the "(" itself: for "AB (XY12)" the start is 4 and the end is 8, so
                // Substring takes 4 characters, "XY12".
                int intParenthesisStart = textComplete.IndexOf("(", StringComparison.OrdinalIgnoreCase) + 1;
                int intParenthesisEnd = textComplete.IndexOf(")", StringComparison.OrdinalIgnoreCase);

                text = textComplete.Substring(intParenthesisStart, intParenthesisEnd - intParenthesisStart);
            }

            return text;
        }

        /// <summary>
        /// Get the number of printheads or cartridgest that we have in the printer
        /// </summary>
        /// <returns>number of elements in the array</returns>
        public int CountSuppliesNumber()
        {
            // Counts every stored record from the last completed parse, whatever its type, so
            // inks, printheads and other consumables are all included. Before any parse, or after
            // a report without the container element, it returns 0.
            return this.SuppliesData.Count();
        }

        /// <summary>
        /// IsAllNumbers
        /// </summary>
        /// <param name="s">check if a string have only number or not</param>
        /// <returns>true if all are numbers</returns>
        private static bool IsAllNumbers(string s)
        {
            // char.IsDigit is true for any Unicode decimal digit, not only 0 to 9, and All is true
            // for an empty string, so UpdateInks still wraps the conversion in a catch.
            return s.All(char.IsDigit);
        }

        /// <summary>
        /// converts Hostio Ink to Axis Ink
        /// </summary>
        /// <param name="hostIOInk">objecto ink from PI</param>
        /// <param name="skuIsSirius">whether the printer is a Sirius model; used to map the Sirius ink color</param>
        /// <returns>inkk from Axis</returns>
        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1119:StatementMustNotUseUnnecessaryParenthesis", Justification = "It's more clear with the parenthesis.")]
        [CLSCompliant(false)]
        public static Ink FromHostIOink(Cartridge hostIOInk, bool skuIsSirius)
        {
            // Returns null for a null input; otherwise every field is copied or derived from the
            // HostIO cartridge.
            Ink ret = null;

            if (hostIOInk != null)
            {
                ret = new Ink();

                if (ret != null)
                {
                    // This cast and the later ones map by numeric value, so the HostIO enums and
                    // these model enums must keep the same numbering. Status is set first because
                    // it decides whether warranty, level and capacity are used or blanked.
                    ret.Status = (InkStatus)hostIOInk.Status;

                    if (IsValueChangedToDash(ret.Status))
                    {
                        ret.ExpirationDate = DateTime.Parse("1001-01-01", CultureInfo.InvariantCulture);
                        ret.ProductNumber = string.Empty;
                        ret.Level = -1;
                        ret.MaxCapacity = -1;
                        ret.WarrantyStatus = WarrantyStatus.Unknown;
                    }
                    else
                    {
                        DateTime newDate;
                        // The test parse and the real parse both use the invariant culture, so a
                        // date accepted by one is accepted by the other.
                        if (DateTime.TryParse(hostIOInk.Data.EndWarrantyDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out newDate))
                        {
                            ret.ExpirationDate = DateTime.Parse(hostIOInk.Data.EndWarrantyDate, CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            ret.ExpirationDate = DateTime.Parse("1001-01-01", CultureInfo.InvariantCulture);
                        }

                        // Level is the percentage remaining: with Consumed 250 and Capacity 1000,
                        // 25 percent is consumed, giving 75. Consumed of -1 marks an unknown
                        // amount, and a Capacity of zero or less is excluded before dividing; both
                        // give -1.
                        if (hostIOInk.Consumed == -1 || hostIOInk.Capacity <= 0)
                        {
                            ret.Level = -1;
                        }
                        else
                        {
                            // Math.Round sends halves to the even neighbour, so 12.5 percent
                            // consumed rounds to 12 and the level becomes 88.
                            ret.Level = 100 - (Convert.ToInt32(Math.Round(((double)hostIOInk.Consumed * 1.0 / ((double)hostIOInk.Capacity * 1.0) * 100.0), 0)));
                        }

                        if (hostIOInk.Capacity < 0)
                        {
                            ret.MaxCapacity = -1;
                        }
                        else
                        {
                            // Scaled down by 1000, so 775000 becomes 775; a Capacity of exactly
                            // zero passes the test above and gives 0.
                            ret.MaxCapacity = hostIOInk.Capacity / 1000;
                        }

                        ret.ProductNumber = hostIOInk.Data.PartNumber;

                        // The HostIO warranty value is cast by number, like Status.
                        ret.WarrantyStatus = (WarrantyStatus)hostIOInk.Data.WarrantyStatus;
                    }

                    // The Sirius colour becomes Gray only when the caller says the printer is a
                    // Sirius model; otherwise the colour is cast unchanged, Sirius included.
                    ret.Label = (SuppliesColors)hostIOInk.Data.Color == SuppliesColors.Sirius && skuIsSirius ? SuppliesColors.Gray : (SuppliesColors)hostIOInk.Data.Color;

                    // This field and the ones after it are set even for blanked cartridges, so a
                    // not-present cartridge still carries its label, name, station, type and
                    // brand.
                    ret.Name = hostIOInk.Data.ClassNumber;

                    ret.LevelStatus = (InkStatus)hostIOInk.LevelStatus;

                    ret.UnitCapacity = "milliliters";

                    ret.ConsumableType = (SupplyType)hostIOInk.ConsumableType;

                    ret.Station = hostIOInk.Data.Station;

                    ret.FamilyName = hostIOInk.Data.FamilyName;

                    ret.IsRefilled = hostIOInk.isRefilled;

                    ret.Brand = (ManufacturerType)hostIOInk.Brand;
                }
            }

            return ret;
        }

        /// <summary>
        /// converts Hosio printhead to axis printheads
        /// </summary>
        /// <param name="hostIOPrinthead">ojects from PI</param>
        /// <param name="communicationMode">comunication mode, LEDM or SOAP</param>
        /// <returns>printheads from axis</returns>
        [CLSCompliant(false)]
        public static Printhead FromHostIOPrinthead(Com.Hp.Evraria.Lfp.HostIO.Printhead hostIOPrinthead, CommunicationMode communicationMode)
        {
            // Null in, null out. Unlike the ink converter there is no blanking by status, so every
            // field is copied as reported.
            Printhead ret = null;

            if (hostIOPrinthead != null)
            {
                ret = new Printhead();

                if (ret != null)
                {
                    ret.Label = (SuppliesColors)hostIOPrinthead.Data.Color;

                    DateTime newDate;
                    // A missing or unparseable end-of-warranty date becomes the fixed early date
                    // instead of throwing.
                    if (DateTime.TryParse(hostIOPrinthead.Data.EndWarrantyDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out newDate))
                    {
                        ret.ExpirationDate = DateTime.Parse(hostIOPrinthead.Data.EndWarrantyDate, CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        ret.ExpirationDate = DateTime.Parse("1001-01-01", CultureInfo.InvariantCulture);
                    }

                    ret.Name = hostIOPrinthead.Data.ClassNumber;

                    ret.ProductNumber = hostIOPrinthead.Data.PartNumber;

                    ret.Status = (PrintHeadStatus)hostIOPrinthead.Status;

                    ret.WarrantyStatus = (WarrantyStatus)hostIOPrinthead.Data.WarrantyStatus;

                    ret.FamilyName = hostIOPrinthead.Data.FamilyName;

                    // The marker state is taken from the HostIO object only in LEDM mode; any
                    // other mode reports Unknown.
                    if (communicationMode == CommunicationMode.LEDM)
                    {
                        ret.PersistentMarkerState = (PrintheadPersistentMarkerState)hostIOPrinthead.PersistentMarkerState;
                    }
                    else // CommnuuctionMode.SOAP.
                    {
                        ret.PersistentMarkerState = PrintheadPersistentMarkerState.Unknown;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Converts Hostio InkSysKit to Axis other supply
        /// </summary>
        /// <param name="hostIOInkSysKit">object ink from PI</param>
        /// <returns>other supply from Axis</returns>
        [CLSCompliant(false)]
        public static InkSysKit FromHostIOinkSysKit(Com.Hp.Evraria.Lfp.HostIO.InkSysKit hostIOInkSysKit)
        {
            // Null in, null out. Converts a HostIO maintenance supply much like the ink converter,
            // but with no status-based blanking and no percentage calculation.
            InkSysKit ret = null;

            if (hostIOInkSysKit != null)
            {
                ret = new InkSysKit();

                if (ret != null)
                {
                    ret.InkType = (SupplyType)hostIOInkSysKit.ConsumableType;

                    DateTime newDate;
                    if (DateTime.TryParse(hostIOInkSysKit.Data.EndWarrantyDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out newDate))
                    {
                        ret.ExpirationDate = DateTime.Parse(hostIOInkSysKit.Data.EndWarrantyDate, CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        ret.ExpirationDate = DateTime.Parse("1001-01-01", CultureInfo.InvariantCulture);
                    }

                    // The HostIO level is copied directly, so -1 stays -1 and any other value
                    // passes through unchanged.
                    if (hostIOInkSysKit.Level == -1)
                    {
                        ret.Level = -1;
                    }
                    else
                    {
                        ret.Level = hostIOInkSysKit.Level;
                    }

                    // Negative capacities become -1; others are divided by 1000, as for inks, so
                    // 450000 becomes 450.
                    if (hostIOInkSysKit.Capacity < 0)
                    {
                        ret.MaxCapacity = -1;
                    }
                    else
                    {
                        ret.MaxCapacity = hostIOInkSysKit.Capacity / 1000;
                    }

                    // The manufacturer is cast by number, so both enums must keep the same
                    // numbering.
                    ret.Manufacturer = (ManufacturerType)hostIOInkSysKit.Data.Manufacturer;

                    ret.ProductNumber = hostIOInkSysKit.Data.PartNumber;

                    ret.Status = (InkStatus)hostIOInkSysKit.Status;

                    ret.LevelStatus = (InkStatus)hostIOInkSysKit.LevelStatus;

                    // The unit is fixed text, whatever the HostIO object reports.
                    ret.UnitCapacity = "milliliters";

                    ret.WarrantyStatus = (WarrantyStatus)hostIOInkSysKit.Data.WarrantyStatus;

                    ret.Station = hostIOInkSysKit.Data.Station;

                    ret.FamilyName = hostIOInkSysKit.Data.FamilyName;
                }
            }

            return ret;
        }

        /// <summary>
        /// Translate the LEDM color to SuppliesColor
        /// </summary>
        /// <param name="labelColor">label Color</param>
        /// <returns>info the status</returns>
        private static SuppliesColors TranslateLEDMColorToSuppliesColor(string labelColor)
        {
            // Matches exact, case-sensitive codes; anything else, including a dash, null or
            // lowercase letters, gives Unknown.
            SuppliesColors status = SuppliesColors.Unknown;

            switch (labelColor)
            {
                case "C":
                    {
                        status = SuppliesColors.Cyan;
                        break;
                    }

                case "M":
                    {
                        status = SuppliesColors.Magenta;
                        break;
                    }

                case "Y":
                    {
                        status = SuppliesColors.Yellow;
                        break;
                    }

                case "K":
                    {
                        status = SuppliesColors.Black;
                        break;
                    }

                case "G":
                    {
                        status = SuppliesColors.Gray;
                        break;
                    }

                case "MK":
                    {
                        status = SuppliesColors.MatteBlack;
                        break;
                    }

                case "PK":
                    {
                        status = SuppliesColors.PhotoBlack;
                        break;
                    }

                // Multi-letter codes combine single-colour flags with bitwise OR, so CMYK yields
                // Cyan, Magenta, Yellow and Black set together.
                case "CMYK":
                    {
                        status = SuppliesColors.Cyan | SuppliesColors.Magenta | SuppliesColors.Yellow | SuppliesColors.Black;
                        break;
                    }

                case "CMYPKMKG":
                    {
                        // This combination has Gray, PhotoBlack and MatteBlack but not the plain
                        // Black flag.
                        status = SuppliesColors.Cyan | SuppliesColors.Magenta | SuppliesColors.Yellow | SuppliesColors.Gray | SuppliesColors.PhotoBlack | SuppliesColors.MatteBlack;
                        break;
                    }

                case "B1":
                    {
                        status = SuppliesColors.B1;
                        break;
                    }

                case "B2":
                    {
                        status = SuppliesColors.B2;
                        break;
                    }

                case "BBBK":
                    {
                        // Includes the Blue flag, which no single code in this table produces on
                        // its own.
                        status = SuppliesColors.Black | SuppliesColors.Blue | SuppliesColors.B1 | SuppliesColors.B2;
                        break;
                    }

                default:
                    {
                        status = SuppliesColors.Unknown;
                        break;
                    }
            }

            return status;
        }

        /// <summary>
        /// Translates the ink status from LEDM to PP status.
        /// </summary>
        /// <param name="status">The status from the LEDM attribute.</param>
        /// <returns>State of Ink.</returns>
        private static InkStatus TranslateLEDMInkStatus(string status)
        {
            // Exact, case-sensitive matches on the LEDM state text; a dash from a missing
            // ConsumableState, or any unlisted value, gives Unknown.
            InkStatus inkStatus = InkStatus.Unknown;

            switch (status)
            {
                case "ok":
                    inkStatus = InkStatus.Working;
                    break;
                case "failed":
                    inkStatus = InkStatus.Error;
                    break;
                case "incompatibleConsumable":
                    inkStatus = InkStatus.IncompatibleConsumable;
                    break;
                case "inWrongSlot":
                    inkStatus = InkStatus.InWrongSlot;
                    break;
                case "missing":
                    // "missing" maps to NotPresent, one of the statuses for which
                    // IsValueChangedToDash returns true.
                    inkStatus = InkStatus.NotPresent;
                    break;
                case "antiTheftEnabledSupport":
                    inkStatus = InkStatus.AntiTheftEnabledSupport;
                    break;
                case "upgradableSupply":
                    inkStatus = InkStatus.UpgradableSupply;
                    break;
                case "supplyUpgradeSuccess":
                    inkStatus = InkStatus.SupplyUpgradeSuccess;
                    break;
                case "supplyUpgradeFailed":
                    inkStatus = InkStatus.SupplyUpgradeFailed;
                    break;
                case "shaidFailure":
                    inkStatus = InkStatus.ShaidFailure;
                    break;
                case "nonHP":
                    inkStatus = InkStatus.NonHP;
                    break;
                case "newGenuineHP":
                    inkStatus = InkStatus.NewGenuineHP;
                    break;
                case "refilledBlack":
                    inkStatus = InkStatus.RefilledBlack;
                    break;
                case "refilledColor":
                    inkStatus = InkStatus.RefilledColor;
                    break;
                case "used":
                    inkStatus = InkStatus.Used;
                    break;
                case "low":
                    inkStatus = InkStatus.LowLevel;
                    break;
                case "veryLow":
                    inkStatus = InkStatus.VeryLowLevel;
                    break;
                case "inkLowToStartUp":
                    inkStatus = InkStatus.InkLowToStartUp;
                    break;
                case "misinstalled":
                    inkStatus = InkStatus.MisInstalled;
                    break;
                case "reservedMode":
                    inkStatus = InkStatus.ReservedMode;
                    break;
                default:
                    inkStatus = InkStatus.Unknown;
                    break;
            }

            return inkStatus;
        }

        /// <summary>
        /// Translates the PH warranty status from LEDM to PP.
        /// </summary>
        /// <param name="warrantyStatus">LEDM warranty status.</param>
        /// <returns>PP Warranty.</returns>
        private static WarrantyStatus TranslateLEDMWarrantyStatus(string warrantyStatus)
        {
            // Only "expired" and "active" are recognised; a dash for a missing WarrantyStatus, or
            // any other text, gives Unknown.
            WarrantyStatus status = WarrantyStatus.Unknown;

            switch (warrantyStatus)
            {
                case "expired":
                    status = WarrantyStatus.NotOnWarranty;
                    break;
                case "active":
                    status = WarrantyStatus.OnWarranty;
                    break;
                default:
                    status = WarrantyStatus.Unknown;
                    break;
            }

            return status;
        }

        /// <summary>
        /// Translates the printhead status LEDM to PP status.
        /// </summary>
        /// <param name="status">The status from the LEDM attribute.</param>
        /// <returns>State of PrintHead.</returns>
        private static PrintHeadStatus TranslateLEDMPrintHeadStatus(string status)
        {
            // Accepts the same state strings as the ink table, but "failed" maps to Failed rather
            // than Error, and "low" and "veryLow" map to Low and VeryLow.
            PrintHeadStatus inkStatus = PrintHeadStatus.Unknown;

            switch (status)
            {
                case "ok":
                    inkStatus = PrintHeadStatus.Working;
                    break;
                case "failed":
                    inkStatus = PrintHeadStatus.Failed;
                    break;
                case "incompatibleConsumable":
                    inkStatus = PrintHeadStatus.IncompatibleConsumable;
                    break;
                case "inWrongSlot":
                    inkStatus = PrintHeadStatus.InWrongSlot;
                    break;
                case "missing":
                    inkStatus = PrintHeadStatus.NotPresent;
                    break;
                case "antiTheftEnabledSupport":
                    inkStatus = PrintHeadStatus.AntiTheftEnabledSupport;
                    break;
                case "upgradableSupply":
                    inkStatus = PrintHeadStatus.UpgradableSupply;
                    break;
                case "supplyUpgradeSuccess":
                    inkStatus = PrintHeadStatus.SupplyUpgradeSuccess;
                    break;
                case "supplyUpgradeFailed":
                    inkStatus = PrintHeadStatus.SupplyUpgradeFailed;
                    break;
                case "shaidFailure":
                    inkStatus = PrintHeadStatus.ShaidFailure;
                    break;
                case "nonHP":
                    inkStatus = PrintHeadStatus.NonHP;
                    break;
                case "newGenuineHP":
                    inkStatus = PrintHeadStatus.NewGenuineHP;
                    break;
                case "refilledBlack":
                    inkStatus = PrintHeadStatus.RefilledBlack;
                    break;
                case "refilledColor":
                    inkStatus = PrintHeadStatus.RefilledColor;
                    break;
                case "used":
                    inkStatus = PrintHeadStatus.Used;
                    break;
                case "low":
                    inkStatus = PrintHeadStatus.Low;
                    break;
                case "veryLow":
                    inkStatus = PrintHeadStatus.VeryLow;
                    break;
                case "inkLowToStartUp":
                    inkStatus = PrintHeadStatus.InkLowToStartUp;
                    break;
                case "misinstalled":
                    inkStatus = PrintHeadStatus.MisInstalled;
                    break;
                case "reservedMode":
                    inkStatus = PrintHeadStatus.ReservedMode;
                    break;
                default:
                    inkStatus = PrintHeadStatus.Unknown;
                    break;
            }

            return inkStatus;
        }
    }
}
