/*
 * Validates a signed solution XML document and turns it into a Solution object model in one pass.
 * CheckXSDNode is the entry point: it requires an XSD root, verifies the XML signature against a
 * cached or server-supplied public key, and reads the root attributes. It then walks the XMD
 * metadata, XRD rule tree, XID information and optional XAD actions in that order. The helpers
 * fill the one Solution instance, and later steps read what earlier ones stored: SchemaVersion
 * gates 2.0-only features, and the XID message table is what action status values must name. Any
 * broken rule stops the parse with a BadSolutionException carrying a reason and a location string
 * built by getXPath.
 */
using System;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.XPath;

using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using System.Collections.Generic;
using System.Collections.Specialized;
using Action = IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Action;

namespace IXVEVO.ProactiveServices.Solutions
{
    /// <summary>
    /// This class is to wrap static method to check solution DOM structure.
    /// </summary>
    static class RadarSolutionParser
    {
        /// <summary>
        /// The method to check solution DOM structure.
        /// </summary>
        /// <param name="xmlDom">xmlfile</param>
        /// <returns>checked solution</returns>
        internal static Solution CheckXSDNode(XmlDocument xmlDom, string applicationName, string appVersion)
        {
            // The Solution starts empty and is filled step by step as each section passes its
            // checks. None of the checks here catch BadSolutionException, so a document that fails
            // anywhere never hands a partly filled Solution back to the caller.
            Solution solution = new Solution();
            XmlElement rootNode = xmlDom.DocumentElement;
            // The signature is verified before any content is read, so a document with a bad or
            // missing signature fails with a signature exception even if its attributes or
            // sections are also invalid. The root name comparison is exact and case-sensitive, so
            // "xsd" is rejected.
            if (rootNode.Name == "XSD")
            {
                CheckXMLSignature(xmlDom, applicationName, appVersion);
            }
            else
            {
                // With a wrong root such as <Foo>, getXPath sees the document as the parent and
                // returns just "Foo", and that becomes the reported location.
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidRoot, getXPath(rootNode));
            }

            XmlAttribute xmlAttribute;
            // The attribute indexer yields null when the attribute is absent. A missing id and an
            // empty id="" both end in MissingSolutionId, reported at "/XSD/@id".
            xmlAttribute = rootNode.Attributes["id"];

            if ((xmlAttribute != null) && !string.IsNullOrEmpty(xmlAttribute.Value))
            {
                solution.Id = xmlAttribute.Value;
            }
            else
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingSolutionId, getXPath(rootNode, "/@id"));
            }

            // Same rule as id: collectionID must be present and non-empty, otherwise
            // MissingCollectionId is reported at "/XSD/@collectionID".
            xmlAttribute = rootNode.Attributes["collectionID"];

            if ((xmlAttribute != null) && !string.IsNullOrEmpty(xmlAttribute.Value))
            {
                solution.CollectionId = xmlAttribute.Value;
            }
            else
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingCollectionId, getXPath(rootNode, "/@collectionID"));
            }

            // A missing solutionDate and one that cannot be parsed are reported with the same
            // reason and location, so the exception alone does not tell the two cases apart.
            xmlAttribute = rootNode.Attributes["solutionDate"];
            if (xmlAttribute != null)
            {
                try
                {
                    // The date must be eight digits in the form yyyyMMdd, for example 20240131,
                    // and it is parsed with the invariant culture's Gregorian calendar. The try block
                    // catches only FormatException.
                    solution.SolutionDate = DateTime.ParseExact(xmlAttribute.Value, "yyyyMMdd", CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                    // A value with separators such as "2024-01-31", or an impossible date such as
                    // month 13 in "20241331", raises FormatException and is turned into the
                    // solution exception here.
                    throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingOrInvalidSolutionDate, getXPath(rootNode, "/@solutionDate"));
                }
            }
            else
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingOrInvalidSolutionDate, getXPath(rootNode, "/@solutionDate"));
            }

            // schemaVersion is compared as exact text, so only "1.0", "1.1" and "2.0" pass, while
            // "2", "2.00" or " 2.0" are rejected. Later branches compare against these same
            // strings to switch on 1.1 and 2.0 features.
            xmlAttribute = rootNode.Attributes["schemaVersion"];
            if (xmlAttribute != null)
            {
                if (xmlAttribute.Value == "1.0" ||
                    xmlAttribute.Value == "1.1" ||
                    xmlAttribute.Value == "2.0")
                {
                    solution.SchemaVersion = xmlAttribute.Value;
                }
                else
                {
                    throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingOrInvalidSchemaVersion, getXPath(rootNode, "/@schemaVersion"));
                }
            }
            else
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingOrInvalidSchemaVersion, getXPath(rootNode, "/@schemaVersion"));
            }

            // The sections are checked in a fixed order: XMD, XRD, XID, XAD. Action status
            // attributes inside XAD are looked up in Information.Messages, which only the XID step
            // fills. Moving XAD ahead of XID would make every non-empty status lookup fail.
            CheckXMDNode(rootNode, solution);

            // Check the XRD
            XmlNodeList xrdNodeList = rootNode.SelectNodes("./XRD");
            // Exactly one XRD element must be a direct child of the root; none or two both give
            // MissingOrInvalidXrd. The XRD element itself is handed to CheckXRDNode, which routes
            // it to CheckXRDChildXRD, so the stored Rule is the XRD's single child element, not a
            // wrapper.
            if (xrdNodeList.Count != 1)
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingOrInvalidXrd, getXPath(rootNode, "/XRD"));
            }
            else
            {
                RuleElement rule = CheckXRDNode(xrdNodeList[0], solution);
                solution.Rule = rule;
            }

            // Check the XID
            CheckXIDNode(rootNode, solution);

            // Check XAD
            CheckXADNode(rootNode, solution);

            // Reached only when the signature, the root attributes and every section have passed.
            return solution;
        }

        /// <summary>
        /// To check solution metadata node
        /// </summary>
        /// <param name="rootElementNode">root node</param>
        /// <param name="solutionVariable">the solution variable for parser cache</param>
        static void CheckXMDNode(XmlNode rootElementNode, Solution solutionVariable)
        {
            // The metadata section must appear exactly once as a direct child. The reported
            // location is the root path "/XSD", not an XMD path.
            XmlNodeList xmdNodeList = rootElementNode.SelectNodes("./XMD");

            if (xmdNodeList.Count != 1)
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingOrInvalidXmd, getXPath(rootElementNode));
            }
            else
            {
                XmlNode xmdNode = xmdNodeList[0];
                // The last argument is the minimum number of Value children. Only Models must list
                // at least one value; the other lists may be empty, but their elements must still
                // exist. Severity takes no Value children, so its minimum is not used.
                CheckXMDChildNode(xmdNode, solutionVariable, "Severity", 0);
                CheckXMDChildNode(xmdNode, solutionVariable, "Languages", 0);
                CheckXMDChildNode(xmdNode, solutionVariable, "Models", 1);
                CheckXMDChildNode(xmdNode, solutionVariable, "Products", 0);
                CheckXMDChildNode(xmdNode, solutionVariable, "OperatingSystems", 0);
                CheckXMDChildNode(xmdNode, solutionVariable, "Targets", 0);

                // Any Attribute children of XMD are validated by the shared attribute checker and
                // stored in MetaData.Attributes; none is required.
                XmlNodeList metaDataAttributesList = xmdNode.SelectNodes("./Attribute");
                CheckAttribsNode(metaDataAttributesList, solutionVariable.MetaData.Attributes, solutionVariable);
            }
        }

        /// <summary>
        /// To check the childnodes of XMD node
        /// </summary>
        /// <param name="xmdNode">xmdNode</param>
        /// <param name="solutionVariable">the solution variable for parser cache</param>
        /// <param name="childNodeName">chidNode name</param>
        /// <param name="valueNumber">the number of the child nodes </param>
        static void CheckXMDChildNode(XmlNode xmdNode, Solution solutionVariable, string childNodeName, int valueNumber)
        {
            XmlNode childNodeValue;
            XmlNodeList childNodeValues;
            StringCollection xmdChildNodeStatus;
            // This start value is always overwritten by the switch below. Each child name selects
            // both the collection to fill and the reason reported when the element is missing.
            BadSolutionException.BadSolutionReason childNodeBadReason = BadSolutionException.BadSolutionReason.MissingModelsValue;

            childNodeValue = xmdNode.SelectSingleNode("./" + childNodeName);

            switch (childNodeName)
            {
                case "Languages":
                    xmdChildNodeStatus = solutionVariable.MetaData.Languages;
                    childNodeBadReason = BadSolutionException.BadSolutionReason.MissingXmdLanguages;
                    break;

                case "Models":
                    xmdChildNodeStatus = solutionVariable.MetaData.Models;
                    childNodeBadReason = BadSolutionException.BadSolutionReason.MissingXmdModels;
                    break;

                case "Products":
                    xmdChildNodeStatus = solutionVariable.MetaData.Products;
                    childNodeBadReason = BadSolutionException.BadSolutionReason.MissingXmdProducts;
                    break;

                case "OperatingSystems":
                    xmdChildNodeStatus = solutionVariable.MetaData.OperatingSystems;
                    childNodeBadReason = BadSolutionException.BadSolutionReason.MissingXmdOperatingSystems;
                    break;

                case "Targets":
                    xmdChildNodeStatus = solutionVariable.MetaData.Targets;
                    childNodeBadReason = BadSolutionException.BadSolutionReason.MissingXmdTargets;
                    break;

                default:
                    // Of the names CheckXMDNode passes, only Severity reaches this branch. It
                    // needs no string collection because its value goes into the MetaData.Severity
                    // enum property, and the Value loop below never runs for it.
                    xmdChildNodeStatus = null;
                    childNodeBadReason = BadSolutionException.BadSolutionReason.MissingOrInvalidSeverity;
                    break;
            }

            // Presence is required for every child, even those with a minimum of zero. For
            // example, an XMD without <Products> fails with MissingXmdProducts at
            // ".../XMD/Products".
            if (childNodeValue == null)
            {
                throw new BadSolutionException(childNodeBadReason, getXPath(xmdNode, "/" + childNodeName));
            }

            if (childNodeName == "Severity")
            {
                // "Non critical" contains a space, so it cannot be an enum member name and is
                // mapped to NonCritical by hand. Every other text goes through Enum.Parse, which
                // matches member names case-sensitively.
                if (childNodeValue.InnerText == "Non critical")
                {
                    solutionVariable.MetaData.Severity = IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Severity.NonCritical;
                }
                else
                {
                    try
                    {
                        solutionVariable.MetaData.Severity = (IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Severity)Enum.Parse(typeof(IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Severity), childNodeValue.InnerText);
                    }
                    catch (ArgumentException)
                    {
                        // Enum.Parse throws ArgumentException for empty or unknown text. That is
                        // turned into the Severity reason, reported at the Severity element's own
                        // path.
                        throw new BadSolutionException(childNodeBadReason, getXPath(childNodeValue));
                    }
                }
            }
            else
            {
                // For Models the minimum is one, so <Models/> has 0 values, 0 < 1, and the parse
                // fails. For the other lists 0 ≥ 0 passes and nothing is added. Each Value's text
                // is added as it stands, including empty text.
                childNodeValues = childNodeValue.SelectNodes("./Value");
                if (childNodeValues.Count >= valueNumber)
                {
                    if (childNodeValues.Count > 0)
                    {
                        foreach (XmlNode node in childNodeValues)
                        {
                            if (node != null)
                            {
                                xmdChildNodeStatus.Add(node.InnerText);
                            }
                        }
                    }
                }
                else
                {
                    // Only Models is called with a minimum above zero, so this branch is reached
                    // only for Models, which matches the fixed MissingModelsValue reason used
                    // here.
                    throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingModelsValue, getXPath(childNodeValue, "/Value"));
                }
            }
        }

        /// <summary>
        /// To check the attribute node
        /// </summary>
        /// <param name="xmlNodeList">attributes node list</param>
        /// <param name="inputAttrDic">attribute collections</param>
        /// <param name="solutionVariable">the solution variable for parser cache</param>
        static void CheckAttribsNode(XmlNodeList xmlNodeList, AttributesDictionary inputAttrDic, Solution solutionVariable)
        {
            // Shared by XMD, XAD and each Action. An empty list leaves the target dictionary
            // untouched. Each Attribute needs a name attribute and at least one non-empty Value;
            // type is optional.
            if (xmlNodeList.Count > 0)
            {
                Attrib inputAttr;
                XmlNode attributeChildNode;
                XmlNodeList attributeValueNodes;

                foreach (XmlNode attributeNode in xmlNodeList)
                {
                    inputAttr = new Attrib();
                    // Selecting "./@name" returns the attribute node or null. Only absence fails,
                    // so name="" is accepted as an empty name.
                    attributeChildNode = attributeNode.SelectSingleNode("./@name");
                    if (attributeChildNode != null)
                    {
                        inputAttr.Name = attributeChildNode.InnerText;
                    }
                    else
                    {
                        throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingAttributeName, getXPath(attributeNode, "/@name"));
                    }

                    attributeChildNode = attributeNode.SelectSingleNode("./@type");
                    if (attributeChildNode != null)
                    {
                        inputAttr.Type = attributeChildNode.InnerText;
                    }

                    attributeValueNodes = attributeNode.SelectNodes("./Value");
                    if (attributeValueNodes.Count > 0)
                    {
                        // For CreateRestorePoint, the first Value must be a key already present in
                        // Information.Messages; further Values are not looked up.
                        if (inputAttr.Name == "CreateRestorePoint")
                        {
                            if (!solutionVariable.Information.Messages.ContainsKey(attributeValueNodes[0].InnerText))
                            {
                                throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidAttributeValueMessage, getXPath(attributeNode, "/Value"));
                            }
                        }
                        else if (inputAttr.Name == "RebootFlag" ||
                                 inputAttr.Name == "AdminFlag"        ||
                                 inputAttr.Name == "NoPrintFlag"      ||
                                 inputAttr.Name == "ConnectedToInternet")
                        {
                            // The four flag attributes take exactly one Value whose text is "0" or
                            // "1". For example, "true", "01" or two Value elements all fail with
                            // InvalidAttributeValue, reported at the attribute's @name.
                            if (attributeValueNodes.Count != 1 || (attributeValueNodes[0].InnerText != "0" && attributeValueNodes[0].InnerText != "1"))
                            {
                                throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidAttributeValue, getXPath(attributeNode, "/@name"));
                            }
                        }
                        
                        // This loop runs for every attribute, including those already checked
                        // above, and rejects any empty Value. So <Value/> fails with
                        // MissingAttributeValue at that Value's own path.
                        foreach (XmlNode valueNode in attributeValueNodes)
                        {
                            if (valueNode.InnerText.Length != 0)
                            {
                                inputAttr.Values.Add(valueNode.InnerText);
                            }
                            else
                            {
                                throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingAttributeValue, getXPath(valueNode));
                            }
                        }
                    }
                    else
                    {
                        throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingAttributeValue, getXPath(attributeNode, "/Value"));
                    }

                    // The attribute is stored in the given dictionary only after all its values
                    // have passed.
                    inputAttrDic.Add(inputAttr);
                }
            }
        }

        /// <summary>
        /// To check information node
        /// </summary>
        /// <param name="rootElementNode">root node</param>
        /// <param name="solutionVariable">the solution variable for parser cache</param>
        static void CheckXIDNode(XmlNode rootElementNode, Solution solutionVariable)
        {
            XmlNodeList xidNodeList;
            XmlNode xidNode;

            xidNodeList = rootElementNode.SelectNodes("./XID");
            // Exactly one XID is required; none or several give MissingOrInvalidXid.
            if (xidNodeList.Count != 1)
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingOrInvalidXid, getXPath(rootElementNode, "/XID"));
            }
            else
            {
                xidNode = xidNodeList[0];
                // The steps run in this order: title, summary, paragraphs, messages,
                // localizations. Messages must be stored before localizations are checked, because
                // each localization is compared against Information.Messages.
                CheckXIDTitleOrSummaryNode("Title", xidNode, solutionVariable);
                CheckXIDTitleOrSummaryNode("Summary", xidNode, solutionVariable);
                // Paragraph Targets are read only when SchemaVersion is neither "1.0" nor "1.1",
                // so the version stored earlier decides which paragraph content is kept.
                CheckParagraph(xidNode, solutionVariable.Information.AllParagraphs, solutionVariable.SchemaVersion);

                //Check message
                CheckXIDMessageNode(xidNode.SelectNodes("./Message"), solutionVariable);

               // Localization elements are ignored for schema 1.0 and checked for 1.1 and 2.0.
               if (solutionVariable.SchemaVersion != "1.0") //check xid localization nodes only schema 1.1 and up
                    CheckXIDLocalizationNode(xidNode.SelectNodes("./Localization"), solutionVariable);
            }
        }

        /// <summary>
        /// To xid Title and summary node.
        /// </summary>
        /// <param name="itemName">the name of xid title or summary node </param>
        /// <param name="xidNode">xid node</param>
        /// <param name="solutionVariable">the solution variable for parser cache</param>
        static void CheckXIDTitleOrSummaryNode(string itemName, XmlNode xidNode, Solution solutionVariable)
        {
            XmlNodeList xidItemNodeList;
            BadSolutionException.BadSolutionReason itemBadSolutionReason;

            // Any itemName other than "Title" is treated as Summary, both for the reason and for
            // the property that is written.
            if (itemName == "Title")
            {
                itemBadSolutionReason = BadSolutionException.BadSolutionReason.MissingOrInvalidXidTitle;
            }
            else
            {
                itemBadSolutionReason = BadSolutionException.BadSolutionReason.MissingOrInvalidXidSummary;
            }

            xidItemNodeList = xidNode.SelectNodes("./" + itemName);
            // The element must occur exactly once, and its InnerText, which joins all descendant
            // text, must be non-empty. A Title holding only child elements with no text fails.
            if (xidItemNodeList.Count != 1)
            {
                throw new BadSolutionException(itemBadSolutionReason, getXPath(xidNode, "/" + itemName));
            }
            else
            {
                XmlNode titleSummaryNode = xidItemNodeList[0];

                if (!string.IsNullOrEmpty(titleSummaryNode.InnerText))
                {
                    if (itemName == "Title")
                    {
                        solutionVariable.Information.Title = titleSummaryNode.InnerText;
                    }
                    else
                    {
                        solutionVariable.Information.Summary = titleSummaryNode.InnerText;
                    }
                }
                else
                {
                    throw new BadSolutionException(itemBadSolutionReason, getXPath(titleSummaryNode));
                }
            }
        }

        /// <summary>
        /// To xid Message nodes.
        /// </summary>
        /// <param name="xidMessageNodeList">xid message nodes</param>
        /// <param name="solutionVariable">the solution variable for parser cache</param>
        static void CheckXIDMessageNode(XmlNodeList xidMessageNodeList, Solution solutionVariable)
        {
            // Each Message needs a Name element, which may be empty, and a Value element with
            // non-empty text. Messages are added in document order to Information.Messages, the
            // table later searched by key for status and CreateRestorePoint values.
            if (xidMessageNodeList.Count > 0)
            {
                XmlNode messageNode;
                Message inputMessage;
                foreach (XmlNode messageChildNode in xidMessageNodeList)
                {
                    inputMessage = new Message();
                    messageNode = messageChildNode.SelectSingleNode("./Name");
                    if (messageNode != null)
                    {
                        inputMessage.Name = messageNode.InnerText;
                    }
                    else
                    {
                        throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingMessageName, getXPath(messageChildNode, "/Name"));
                    }

                    messageNode = messageChildNode.SelectSingleNode("./Value");
                    if ((messageNode != null) && !string.IsNullOrEmpty(messageNode.InnerText))
                    {
                        inputMessage.Value = messageNode.InnerText;
                    }
                    else
                    {
                        throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingMessageValue, getXPath(messageChildNode, "/Value"));
                    }

                    solutionVariable.Information.Messages.Add(inputMessage);
                }
            }
        }

        /// <summary>
        /// To xid Localization nodes.
        /// </summary>
        /// <param name="xidLocalNodeList">Localization nodes</param>
        /// <param name="solutionVariable">the solution variable for parser cache</param>
        static void CheckXIDLocalizationNode(XmlNodeList xidLocalNodeList, Solution solutionVariable)
        {
            // Each Localization needs a Languages element with at least one Value, Title and
            // Summary elements (empty text allowed), at least one Paragraph, and messages covering
            // every main message name. It is stored only after all of these pass.
            if (xidLocalNodeList.Count > 0)
            {
                Localization inputLocalization;
                XmlNode xidChildItemNode;
                XmlNodeList xidLocalLanguagesNodeList;
                XmlNodeList xidLocalMessageNodeList;
                Message inputMessage;

                foreach (XmlNode xidLocalNode in xidLocalNodeList)
                {
                    inputLocalization = new Localization();

                    xidChildItemNode = xidLocalNode.SelectSingleNode("./Languages");
                    if (xidChildItemNode == null)
                    {
                        throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingLocalizationLanguages, getXPath(xidLocalNode, "/Languages"));
                    }

                    xidLocalLanguagesNodeList = xidChildItemNode.SelectNodes("./Value");
                    if (xidLocalLanguagesNodeList.Count > 0)
                    {
                        foreach (XmlNode node in xidLocalLanguagesNodeList)
                        {
                            if (node != null)
                            {
                                inputLocalization.Languages.Add(node.InnerText);
                            }
                        }
                    }
                    else
                    {
                        throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingLocalizationLanguagesValue, getXPath(xidChildItemNode, "/Value"));
                    }

                    xidChildItemNode = xidLocalNode.SelectSingleNode("./Title");
                    if (xidChildItemNode != null)
                    {
                        inputLocalization.Title = xidChildItemNode.InnerText;
                    }
                    else
                    {
                        throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingXidLocalizationTitle, getXPath(xidLocalNode, "/Title"));
                    }

                    xidChildItemNode = xidLocalNode.SelectSingleNode("./Summary");
                    if (xidChildItemNode != null)
                    {
                        inputLocalization.Summary = xidChildItemNode.InnerText;
                    }
                    else
                    {
                        throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingXidLocalizationSummary, getXPath(xidLocalNode, "/Summary"));
                    }

                    CheckParagraph(xidLocalNode, inputLocalization.AllParagraphs, solutionVariable.SchemaVersion);

                    xidLocalMessageNodeList = xidLocalNode.SelectNodes("./Message");
                    // The localized messages must be at least as many as the main ones and must
                    // include each main message name. With three main messages, a localization
                    // with two fails at once; with three where one name differs, the name loop
                    // below fails. Extra localized messages are allowed, and with no main and no
                    // localized messages both checks pass.
                    if (xidLocalMessageNodeList.Count >= solutionVariable.Information.Messages.Count)
                    {
                        if (xidLocalMessageNodeList.Count > 0)
                        {
                            foreach (XmlNode messageLocalNode in xidLocalMessageNodeList)
                            {
                                inputMessage = new Message();
                                xidChildItemNode = messageLocalNode.SelectSingleNode("./Name");
                                if (xidChildItemNode != null)
                                {
                                    inputMessage.Name = xidChildItemNode.InnerText;
                                }
                                else
                                {
                                    throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingMessageName, getXPath(messageLocalNode, "/Name"));
                                }

                                xidChildItemNode = messageLocalNode.SelectSingleNode("./Value");
                                // Unlike main messages, a localized Value may be empty; only its
                                // absence fails.
                                if (xidChildItemNode != null)
                                {
                                    inputMessage.Value = xidChildItemNode.InnerText;
                                }
                                else
                                {
                                    throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingMessageValue, getXPath(messageLocalNode, "./Message"));
                                }

                                inputLocalization.Messages.Add(inputMessage);
                            }

                            // The check looks each main message up by Name among the
                            // localization's messages, so localized messages may appear in any
                            // order.
                            foreach (Message message in solutionVariable.Information.Messages.Values)
                            {
                                if (!inputLocalization.Messages.ContainsKey(message.Name))
                                {
                                    throw new BadSolutionException(BadSolutionException.BadSolutionReason.MessageNotLocalized, getXPath(xidLocalNode, "Message"));
                                }
                            }
                        }
                    }
                    else
                    {
                        throw new BadSolutionException(BadSolutionException.BadSolutionReason.MessageNotLocalized, getXPath(xidLocalNode, "Message"));
                    }
                    solutionVariable.Information.Localizations.Add(inputLocalization);
                }
            }
        }

        /// <summary>
        /// To check paragraph node
        /// </summary>
        /// <param name="xidNode">parent xid node</param>
        /// <param name="paraCol">paragraph collection</param>
        /// <param name="solutionSchemaVersion">solution schema version</param>
        static void CheckParagraph(XmlNode xidNode, ParagraphsCollection paraCol, string solutionSchemaVersion)
        {
            XmlNodeList paragraphNodeList = xidNode.SelectNodes("./Paragraph");

            // Used for both XID and each Localization, so both need at least one Paragraph. Each
            // one becomes a Paragraph object, added in document order.
            if (paragraphNodeList.Count < 1)
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingXidParagraph, getXPath(xidNode, "/Paragraph"));
            }
            else
            {
                foreach (XmlNode paragraphNode in paragraphNodeList)
                {
                    Paragraph newParagraph = new Paragraph();
                    // Head and Body are optional; a missing element leaves the Paragraph's default
                    // value.
                    if (paragraphNode.SelectSingleNode("./Head") != null)
                        newParagraph.Head = paragraphNode.SelectSingleNode("./Head").InnerText;

                    if (paragraphNode.SelectSingleNode("./Body") != null)
                        newParagraph.Body = paragraphNode.SelectSingleNode("./Body").InnerText;

                    if ((solutionSchemaVersion != "1.0") && (solutionSchemaVersion != "1.1")) //check targets nodes for schema 2.0 and up
                        CheckParagraphTargets(paragraphNode.SelectSingleNode("./Targets"), newParagraph);

                    // Check additional informations
                    CheckParagraphAdditionalInformation(paragraphNode.SelectNodes("./AdditionalInformation"), newParagraph);

                    paraCol.Add(newParagraph);
                }
            }
        }

        /// <summary>
        /// To check paragraph Target node
        /// </summary>
        /// <param name="xidParaTargetNode">parent paragraph node</param>
        /// <param name="paragraph">paragraph node</param>
        static void CheckParagraphTargets(XmlNode xidParaTargetNode, Paragraph paragraph)
        {
            // A missing Targets element, or one without Value children, is accepted and leaves
            // Targets empty. Otherwise every Value text is added.
            if (xidParaTargetNode != null &&
                xidParaTargetNode.SelectNodes("./Value").Count > 0)
            {
                foreach (XmlNode node in xidParaTargetNode.SelectNodes("./Value"))
                {
                    if (node != null)
                    {
                        paragraph.Targets.Add(node.InnerText);
                    }
                }
            }
        }

        /// <summary>
        /// To check additional information node
        /// </summary>
        /// <param name="xidParaAddInfNode">parent information node</param>
        /// <param name="paragraph">paragraph node</param>
        static void CheckParagraphAdditionalInformation(XmlNodeList xidParaAddInfNodeList, Paragraph paragraph)
        {
            // Each AdditionalInformation needs URL and Label child elements, though their text may
            // be empty. Entries are appended to the paragraph in document order.
            if (xidParaAddInfNodeList.Count > 0)
            {
                XmlNode xidParaChildItemNode;
                AdditionalInformation additionalInformationTmp;
                foreach (XmlNode node in xidParaAddInfNodeList)
                {
                    additionalInformationTmp = new AdditionalInformation();
                    xidParaChildItemNode = node.SelectSingleNode("./URL");
                    if (xidParaChildItemNode != null)
                    {
                        additionalInformationTmp.Url = xidParaChildItemNode.InnerText;
                    }
                    else
                    {
                        throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingAdditionalInformationUrl, getXPath(node, "/URL"));
                    }

                    xidParaChildItemNode = node.SelectSingleNode("./Label");
                    if (xidParaChildItemNode != null)
                    {
                        additionalInformationTmp.Label = xidParaChildItemNode.InnerText;
                    }
                    else
                    {
                        throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingAdditionalInformationLabel, getXPath(node, "/Label"));
                    }

                    paragraph.AdditionalInformations.Add(additionalInformationTmp);
                }
            }
        }

        /// <summary>
        /// To check action node.
        /// </summary>
        /// <param name="rootElementNode">the root node of the solution</param>
        /// <param name="solutionVariable">the solution variable for parser cache</param>
        static void CheckXADNode(XmlNode rootElementNode, Solution solutionVariable)
        {
            // Check XAD
            XmlNodeList xadNodeList = rootElementNode.SelectNodes("./XAD");
            // XAD is optional. With none, the method returns and the solution has no actions; with
            // two or more, it fails with InvalidXad.
            if (xadNodeList.Count > 1)
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidXad, getXPath(rootElementNode, "/XAD"));
            }
            else if (xadNodeList.Count == 1)
            {
                XmlNode xadNode = xadNodeList[0];
                // For schema 2.0 a Switch can stand in for an Action, so one Switch and no Action
                // passes. For 1.0 and 1.1 at least one Action is required, and Switch elements are
                // not counted.
                if (solutionVariable.SchemaVersion != "1.0" && solutionVariable.SchemaVersion != "1.1") //schema 2.0 XAD can have Switch instead of Action
                {
                    if ((xadNode.SelectNodes("./Action").Count + xadNode.SelectNodes("./Switch").Count) < 1)
                    {
                        throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingXadActionOrSwitch, getXPath(xadNode, "/Action"));
                    }
                }
                else if (xadNode.SelectNodes("./Action").Count < 1) //schemas 1.0 and 1.1 XAD must have Action
                {
                    throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingXadActionOrSwitch, getXPath(xadNode, "/Action"));
                }

                // Exactly one onComplete is required before any child is processed.
                if (xadNode.SelectNodes("./onComplete").Count != 1)
                {
                    throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingOrInvalidXadOnComplete, getXPath(xadNode, "/onComplete"));
                }

                // All element children are walked in document order, so StatementsCollection keeps
                // Actions and Switches in the order they appear.
                XmlNodeList actionChildNodes = xadNode.SelectNodes("./*");

                // Attribute children are read here in one batch, which is why the loop below
                // passes over them.
                CheckAttribsNode(xadNode.SelectNodes("./Attribute"), solutionVariable.SolutionActions.AttributesCollection, solutionVariable);

                //check the action child nodes
                foreach (XmlNode childNode in actionChildNodes)
                {
                    if (childNode != null)
                    {
                        switch (childNode.Name)
                        {
                            case "Attribute":
                                break;

                            case "onComplete":
                                CheckXADonCompleteNode(childNode, solutionVariable);
                                break;

                            case "Action":
                                solutionVariable.SolutionActions.StatementsCollection.Add(CheckActionNode(childNode, solutionVariable));
                                break;

                            // Under schema 1.0 or 1.1 a Switch element is passed over without
                            // being read or rejected.
                            case "Switch":
                                if (solutionVariable.SchemaVersion != "1.1" && solutionVariable.SchemaVersion != "1.0") //Switch is supported as of 2.0
                                    CheckXADSwitchNode(childNode, solutionVariable);
                                break;

                            // Any other child element name, for example <Note>, fails with
                            // InvalidXadChildNode at that element's path.
                            default:
                                throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidXadChildNode, getXPath(childNode));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// To check onCompletion node.
        /// </summary>
        /// <param name="xadOnCompleteNode"> action onComplete node</param>
        /// <param name="solutionVariable">the solution variable for parser cache</param>
        static void CheckXADonCompleteNode(XmlNode xadOnCompleteNode, Solution solutionVariable)
        {
            // onComplete must have at least one Value. Every Value text, empty or not, is appended
            // to SolutionActions.OnComplete.
            XmlNodeList onCompleteNodes = xadOnCompleteNode.SelectNodes("./Value");

            if ((onCompleteNodes.Count) < 1)
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingXadOnCompleteValue, getXPath(xadOnCompleteNode, "/Value"));
            }
            else
            {
                foreach (XmlNode node in onCompleteNodes)
                {
                    if (node != null)
                    {
                        solutionVariable.SolutionActions.OnComplete.Add(node.InnerText);
                    }
                }
            }
        }

        /// <summary>
        /// To check the switch node
        /// </summary>
        /// <param name="xadSwitchNode">the action switch node </param>
        /// <param name="solutionVariable">the solution variable for parser cache</param>
        static void CheckXADSwitchNode(XmlNode xadSwitchNode, Solution solutionVariable)
        {
            // Counts cases marked default="true" in this switch; a second one is rejected.
            int numDefaults = 0;
            XmlNodeList switchCases;
            Case inputCase;
            Switch inputSwitch;
            XmlNodeList caseActions;
            XmlAttribute inputAttr;
            int currentSequenceId;

            //create the new switch
            inputSwitch = new Switch();
            // The Switch goes into the statement list before its own content is checked, and its
            // SequenceId is read only after this Add. If a later check throws, the whole parse is
            // abandoned.
            solutionVariable.SolutionActions.StatementsCollection.Add(inputSwitch);

            //set control attribute
            inputAttr = xadSwitchNode.Attributes["control"];
            if ((inputAttr == null) || string.IsNullOrEmpty(inputAttr.Value))
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingXadSwitchControl, getXPath(xadSwitchNode, "/@control"));
            }
            // control must be present and non-empty; its text is stored unchanged.
            inputSwitch.ControlVariable = inputAttr.Value;

            //check the cases
            switchCases = xadSwitchNode.SelectNodes("./Case");
            // A Switch needs at least one Case.
            if(switchCases.Count < 1)
            {
               throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingXadSwitchCase, getXPath(xadSwitchNode, "/Case")); 
            }

            foreach (XmlNode switchCaseNode in switchCases)
            {
                //generate the base sequence id for this case's statements
                currentSequenceId = inputSwitch.SequenceId + ((inputSwitch.Cases.Count + 1) * 100);
                inputCase = new Case(currentSequenceId);

                //set the value
                inputAttr = switchCaseNode.Attributes["value"];
                // value must contain a non-whitespace character, but the untrimmed text is stored,
                // so " A" and "A" are different case values.
                if ((inputAttr != null) && (!string.IsNullOrEmpty(inputAttr.Value.Trim())))
                {
                    inputCase.CaseValue = inputAttr.Value;
                }
                else
                {
                    throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingXadSwitchCaseValue, getXPath(switchCaseNode, "/@value"));
                }

                //see if it is a default
                inputAttr = switchCaseNode.Attributes["default"];
                // default is optional, and only the exact texts "true" or "false" are accepted.
                // For cases marked true, false, true, the count reaches 2 on the third case and
                // the parse fails.
                if (inputAttr != null)
                {
                    switch (inputAttr.InnerText)
                    {
                        case "true":
                            numDefaults++;
                            if (numDefaults > 1)
                            { //make sure we don't exceed the max of 1
                                throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidXadSwitchCaseDefault, getXPath(switchCaseNode, "/@default"));
                            }
                            inputCase.IsDefault = true;
                            break;

                        case "false":
                            inputCase.IsDefault = false;
                            break;

                        default:
                            throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidXadSwitchCaseDefault, getXPath(switchCaseNode, "/@default"));
                    }
                }

                //check for statements
                caseActions = switchCaseNode.SelectNodes("./Action");
                // Each Case needs at least one Action. Its actions go through the same
                // CheckActionNode rules as top-level actions and are kept in document order.
                if (caseActions.Count < 1)
                {
                    throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingXadSwitchCaseAction, getXPath(switchCaseNode,"/Action"));
                }
                
                foreach(XmlNode caseAction in caseActions)
                {
                    inputCase.Actions.Add(CheckActionNode(caseAction, solutionVariable));
                }
                    
                // A case whose value is already present is not added, though its actions have
                // already been validated, so their errors still stop the parse.
                if (!inputSwitch.Cases.ContainsKey(inputCase.CaseValue))
                {
                    inputSwitch.Cases.Add(inputCase);
                }
            }
        }

        /// <summary>
        /// Check action node.
        /// </summary>
        /// <param name="xadActionNode">xad action node</param>
        /// <param name="solutionVariable">the solution variable for parser cache</param>
        /// <returns>the action</returns>
        static Action CheckActionNode(XmlNode xadActionNode, Solution solutionVariable)
        {
            // Reflection supplies the parameter's name, "xadActionNode", for the
            // ArgumentNullException.
            var parameters = System.Reflection.MethodBase.GetCurrentMethod().GetParameters();

            if (xadActionNode == null)
            {
                throw new ArgumentNullException(parameters[0].Name);
            }

            Action action = new Action();
            // The action's attributes are read first, then its Attribute children, its Type and
            // its Parameters. The status-type pairing check comes last because it needs both Type
            // and StatusType set.
            CheckActionNodeAttributes(xadActionNode, action, solutionVariable);

            XmlNodeList actionAttributesNodeList = xadActionNode.SelectNodes("./Attribute");
            CheckAttribsNode(actionAttributesNodeList, action.Attributes, solutionVariable);

            XmlNode actionNode;
            XmlNodeList actionNodeList = xadActionNode.SelectNodes("./Type");
            // Exactly one Type element is required, and its text must be an ActionType name.
            if (actionNodeList.Count != 1)
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingOrInvalidXadActionType, getXPath(xadActionNode, "/Type"));
            }
            else
            {
                actionNode = actionNodeList[0];
                action.Type = GetActionType(actionNode);
            }

            XmlNodeList actionParameterNodeList = xadActionNode.SelectNodes("./Parameter");

            // At least one Parameter is required.
            if (actionParameterNodeList.Count > 0)
            {
                CheckActionParameterNode(actionParameterNodeList, action);
            }
            else
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingActionParameter, getXPath(xadActionNode, "/Parameter"));
            }

            // Validate ActionType and Action StatusType
            if (!ValidateActionStatusType(action))
            {
                // ValidateActionStatusType returns false when the Type and StatusType pair is not
                // in its table. The error is reported at the action element itself.
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidActionStatusType, getXPath(xadActionNode));
            }

            return action;
        }

        /// <summary>
        /// Check action node attributes.
        /// </summary>
        /// <param name="xadActionNode">the action node</param>
        /// <param name="xadAction">xad action</param>
        /// <param name="solutionVariable">the solution variable for parser cache</param>
        static void CheckActionNodeAttributes(XmlNode xadActionNode, Action xadAction, Solution solutionVariable)
        {
            XmlAttribute actionNodeAttribute;

            // critical is optional. Only "true" or "false" are accepted; "True" or "1" fail.
            actionNodeAttribute = xadActionNode.Attributes["critical"];
            if (actionNodeAttribute != null)
            {
                switch (actionNodeAttribute.Value)
                {
                    case "true":
                        xadAction.IsCritical = true;
                        break;

                    case "false":
                        xadAction.IsCritical = false;
                        break;

                    default:
                        throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidXadActionCritical, getXPath(xadActionNode, "/@critical"));
                }
            }//critical attribute

            // status is required but may be empty or whitespace. The trimmed text is stored, and
            // if it is non-empty, the raw attribute value must be a key in Information.Messages.
            actionNodeAttribute = xadActionNode.Attributes["status"];
            if (actionNodeAttribute != null)
            {
                xadAction.Status = actionNodeAttribute.Value.Trim();
                if (xadAction.Status != String.Empty && !solutionVariable.Information.Messages.ContainsKey(actionNodeAttribute.Value))
                {
                    throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidActionStatusMessage, getXPath(xadActionNode, "/@status"));
                }
            }
            else
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingXadActionStatus, getXPath(xadActionNode, "/@status"));
            }

            // statusType is read only for schema 2.0 and must match a StatusType name. When it is
            // absent, the action keeps whatever StatusType it started with.
            if (solutionVariable.SchemaVersion != "1.1" &&
                solutionVariable.SchemaVersion != "1.0")
            {
                actionNodeAttribute = xadActionNode.Attributes["statusType"];
                if (actionNodeAttribute != null)
                {
                    try
                    {
                        xadAction.StatusType = (StatusType)Enum.Parse(typeof(StatusType), actionNodeAttribute.Value);
                    }
                    catch (ArgumentException)
                    {
                        throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidActionStatusType, getXPath(xadActionNode, "/@statusType"));
                    }
                }
            }
        }

        /// <summary>
        /// Check action parameter node.
        /// </summary>
        /// <param name="xadActionParameterNodeList">action parameter node list</param>
        /// <param name="xadAction">xad action</param>
        static void CheckActionParameterNode(XmlNodeList xadActionParameterNodeList, Action xadAction)
        {
            Parameter inputParameter;
            XmlNodeList xadActionParameterValueNodeList;
            XmlNode xadActionParameterChildNode, xadActionParameterNode, xadActionParameterValueNode;

            // Each Parameter needs a Name element and at least one Value. Every Value text is
            // added in order, and the parameter joins the action only after all its values pass.
            foreach (XmlNode xadActionParameterTmpNode in xadActionParameterNodeList)
            {
                xadActionParameterNode = xadActionParameterTmpNode;
                inputParameter = new Parameter();
                xadActionParameterChildNode = xadActionParameterNode.SelectSingleNode("./Name");

                if (xadActionParameterChildNode != null)
                {
                    inputParameter.Name = xadActionParameterChildNode.InnerText;
                }
                else
                {
                    throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingXadParameterName, getXPath(xadActionParameterNode, "/Name"));
                }

                xadActionParameterValueNodeList = xadActionParameterNode.SelectNodes("./Value");
                if (xadActionParameterValueNodeList.Count < 1)
                {
                    throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingXadParameterValue, getXPath(xadActionParameterNode, "/Value"));
                }
                else
                {
                    foreach (XmlNode xadActionParameterValueChildNode in xadActionParameterValueNodeList)
                    {
                        xadActionParameterValueNode = xadActionParameterValueChildNode;

                        if (xadActionParameterValueNode != null)
                        {
                            inputParameter.Values.Add(xadActionParameterValueNode.InnerText);
                        }

                        //check to see if it's the payload and the appropriate attributes are set
                        if (xadActionParameterValueNode.Equals(xadActionParameterValueNodeList[0])) //check to see if on the first Value node
                        {
                            if (xadActionParameterValueNode.ChildNodes[0] != null)   //Payload is always in first node of Value node
                            {
                                foreach (XmlNode node in xadActionParameterValueNode.ChildNodes)
                                    if (node.NodeType == XmlNodeType.CDATA) //We found the payload
                                    {
                                        inputParameter.IsPayload = true;
                                        //check to see if ascii is set.
                                        if (xadActionParameterValueNode.Attributes["ascii"] != null)
                                        {
                                            if (xadActionParameterValueNode.Attributes["ascii"].Value == "true")
                                            {
                                                inputParameter.IsAscii = true;
                                            }
                                            else if (xadActionParameterValueNode.Attributes["ascii"].Value != "false")  //not a valid ascii value
                                            {
                                                throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingXadParameterValue, getXPath(xadActionParameterNode, "/@ascii"));
                                            }
                                        }
                                    }
                            }
                        }
                    }
                }

                xadAction.Parameters.Add(inputParameter);
            }
        }

        /// <summary>
        /// The procedure to check atom variable node in solution
        /// </summary>
        /// <param name="atomVarNode">atom Variable Node</param>
        /// <param name="inputVar">input variable</param>
        /// <param name="atomDataType">atom dataType</param>
        static void CheckVarNode(XmlNode atomVarNode, Variable inputVar, AtomDataType atomDataType)
        {
            XmlNode atomVarChildNode;
            XmlAttribute atomVarAttr;
            CultureInfo tmpCI = CultureInfo.InvariantCulture;

            // The format is settled first: a default taken from the atom's data type, replaced by
            // the format attribute when one is present.
            inputVar.Format = GetVarDataFormat(atomVarNode, atomDataType);

            // startIndex is optional; when given, it must parse as an int and be zero or more. For
            // example, "3" stores 3, while "-1" and "abc" both fail with InvalidStartIndex at the
            // variable's path.
            atomVarAttr = atomVarNode.Attributes["startIndex"];
            if (atomVarAttr != null)
            {
                int tmpInt = 0;
                if (int.TryParse(atomVarAttr.Value, out tmpInt))
                {
                    inputVar.StartIndex = int.Parse(atomVarAttr.Value, tmpCI);
                    if (inputVar.StartIndex < 0)
                    {
                        throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidStartIndex, getXPath(atomVarNode));
                    }
                }
                else
                {
                    throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidStartIndex, getXPath(atomVarNode));
                }
            }


            // length follows the same rule: optional, an int, and not negative, otherwise
            // InvalidLength.
            atomVarAttr = atomVarNode.Attributes["length"];
            if (atomVarAttr != null)
            {
                int tmpInt = 0;
                if (int.TryParse(atomVarAttr.Value, out tmpInt))
                {
                    inputVar.Length = int.Parse(atomVarAttr.Value, tmpCI);
                    if (inputVar.Length < 0)
                    {
                        throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidLength, getXPath(atomVarNode));
                    }
                }
                else
                {
                    throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidLength, getXPath(atomVarNode));
                }
            }

            // Source and Xpath elements are required and Location is optional. Each text is stored
            // without checking its content, so an empty <Source/> passes.
            atomVarChildNode = atomVarNode.SelectSingleNode("./Source");
            if (atomVarChildNode == null)
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingAtomVarSource, getXPath(atomVarNode, "/Source"));
            }
            inputVar.Source = atomVarChildNode.InnerText;

            atomVarChildNode = atomVarNode.SelectSingleNode("./Location");
            if (atomVarChildNode != null)
            {
                inputVar.Location = atomVarChildNode.InnerText;
            }

            atomVarChildNode = atomVarNode.SelectSingleNode("./Xpath");
            if (atomVarChildNode == null)
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingAtomVarXpath, getXPath(atomVarNode, "/Xpath"));
            }
            inputVar.XPath = atomVarChildNode.InnerText;
        }

        /// <summary>
        /// To check if the XRD node has invalid children
        /// </summary>
        /// <param name="inputXMLNode">the xml node to check</param>
        /// <returns>reason string</returns>
        static BadSolutionException.BadSolutionReason GetInvalidXRDChildNodeReason(XmlNode inputXMLNode)
        {
            // Picks the reason from the parent of an unrecognised rule element, so the error names
            // the construct that holds it. For example, a <Foo> inside <And> gives InvalidXrdAnd;
            // a parent not listed keeps InvalidXrdChildNode.
            BadSolutionException.BadSolutionReason reason = BadSolutionException.BadSolutionReason.InvalidXrdChildNode;

            switch (inputXMLNode.ParentNode.Name)
            {
                case "XRD":
                    reason = BadSolutionException.BadSolutionReason.InvalidXrdChildNode;
                    break;

                case "Atom":
                    reason = BadSolutionException.BadSolutionReason.InvalidAtom;
                    break;

                case "And":
                    reason = BadSolutionException.BadSolutionReason.InvalidXrdAnd;
                    break;

                case "Or":
                    reason = BadSolutionException.BadSolutionReason.InvalidXrdOr;
                    break;

                case "Not":
                    reason = BadSolutionException.BadSolutionReason.InvalidXrdNot;
                    break;

                case "List":
                    reason = BadSolutionException.BadSolutionReason.InvalidXrdList;
                    break;

                default:
                    break;
            }

            return reason;
        }

        /// <summary>
        /// The procedure to check atom in solution
        /// </summary>
        /// <param name="inputXMLNode">the atom node</param>
        /// <param name="solutionVariable">the solution variable for parser cache</param>
        /// <returns>atom element</returns>
        static RuleElement CheckXRDNode(XmlNode inputXMLNode, Solution solutionVariable)
        {
            // The same reflection lookup names the argument for the ArgumentNullException.
            var parameters = System.Reflection.MethodBase.GetCurrentMethod().GetParameters();

            RuleElement checkedElement = null;

            if (inputXMLNode == null)
            {
                throw new ArgumentNullException(parameters[0].Name);
            }

            // Dispatches on the element name. XRD, And, Or, Not and List call back into this
            // method for their children, so the rule tree is validated by recursive descent with
            // Atom as the only leaf. Any other name, such as a stray Var, fails with a reason tied
            // to its parent.
            switch (inputXMLNode.Name)
            {
                case "XRD":
                    checkedElement = CheckXRDChildXRD(inputXMLNode, solutionVariable);
                    break;

                case "Atom":
                    checkedElement = CheckXRDChildAtom(inputXMLNode, solutionVariable);
                    break;

                case "And":
                    checkedElement = CheckXRDChildAnd(inputXMLNode, solutionVariable);
                    break;

                case "Or":
                    checkedElement = CheckXRDChildOr(inputXMLNode, solutionVariable);
                    break;

                case "Not":
                    checkedElement = CheckXRDChildNot(inputXMLNode, solutionVariable);
                    break;

                case "List":
                    checkedElement = CheckXRDChildList(inputXMLNode, solutionVariable);
                    break;

                default:
                    BadSolutionException.BadSolutionReason reason = GetInvalidXRDChildNodeReason(inputXMLNode);
                    throw new BadSolutionException(reason, getXPath(inputXMLNode));
            }//switch

            return checkedElement;
        }

        /// <summary>
        /// The procedure to check XRD in solution
        /// </summary>
        /// <param name="inputXMLNode">the XRD node</param>
        /// <param name="solutionVariable">the solution variable for parser cache</param>
        /// <returns>XRD element</returns>
        static RuleElement CheckXRDChildXRD(XmlNode inputXMLNode, Solution solutionVariable)
        {
            RuleElement result;
            // The XRD must have exactly one element child. That child's parsed element is returned
            // directly, with no wrapper.
            XmlNodeList childNodes = inputXMLNode.SelectNodes("./*");

            //check to see it doesn't have more than 1 child
            if (childNodes.Count != 1)
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidXrdChildNode, getXPath(inputXMLNode));
            }

            //now check the child itself
            result = CheckXRDNode(childNodes[0], solutionVariable);                   
            return result;
        }

        /// <summary>
        /// The procedure to check Atom in solution
        /// </summary>
        /// <param name="inputXMLNode">the Atom node </param>
        /// <param name="solutionVariable">the solution variable for parser cache</param>
        /// <returns>atom element</returns>
        static RuleElement CheckXRDChildAtom(XmlNode inputXMLNode, Solution solutionVariable)
        {
            // type is required. The literal "string" is accepted here because the matching enum
            // member is named String, which GetAtomDataType maps later; other values must parse as
            // an AtomDataType name.
            if(inputXMLNode.Attributes["type"] == null)
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingAtomType, getXPath(inputXMLNode, "/@type"));
            }
            else if(inputXMLNode.Attributes["type"].InnerText != "string")
            {
               //check to see if the type is valid
                try
                {
                    Enum.Parse(typeof(AtomDataType), inputXMLNode.Attributes["type"].InnerText);
                }
                catch (ArgumentException)
                {
                    throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidAtomType, getXPath(inputXMLNode, "/@type")); 
                }
            }

            //check rel
            if (inputXMLNode.SelectNodes("./Rel").Count != 1)
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidAtom, getXPath(inputXMLNode, "/Rel"));
            }

            //validate the operator to Atom type
            if (!ValidateOperatorToAtomType(inputXMLNode))
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidAtomTypeOperator, getXPath(inputXMLNode));
            }

           //above checks on Type and Rel are valid for all Atoms

            //check var
            RuleElement newAtom;
            // One Var and no Ind means a unary atom. Every other shape goes to the binary checker,
            // which rejects the shapes it does not accept, such as an atom with no Var or Ind.
            if ((inputXMLNode.SelectNodes("./Var").Count == 1) && (inputXMLNode.SelectNodes("./Ind").Count == 0))
            {
                newAtom = CheckXRDChildUnaryAtom(inputXMLNode);
                
            }
            else //must be binary operator
            {
                newAtom = CheckXRDChildBinaryAtom(inputXMLNode, solutionVariable);
            }

            return newAtom;
        }

        /// <summary>
        /// To check unary atom node
        /// </summary>
        /// <param name="inputXMLNode">the atom element node</param>
        /// <returns>the atom element</returns>
        static RuleElement CheckXRDChildUnaryAtom(XmlNode inputXMLNode)
        {
            XmlNode atomVarNode;
            AtomUnaryElement newAtomUnary = new AtomUnaryElement();
            // Type and Rel are parsed again into enums, and the Rel must also be a UnaryOperator
            // name, beyond being allowed by the operator table.
            newAtomUnary.Type = GetAtomDataType(inputXMLNode);
            newAtomUnary.Rel = GetUnaryAtomRel(inputXMLNode);
           
            atomVarNode = inputXMLNode.SelectSingleNode("./Var");
            if (atomVarNode == null)
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingAtomVar, getXPath(inputXMLNode, "/Var"));
            }
            // The variable's default format comes from the atom type just parsed.
            CheckVarNode(atomVarNode, newAtomUnary.Var, newAtomUnary.Type);
            return newAtomUnary;
        }

        /// <summary>
        /// To check binary atom node
        /// </summary>
        /// <param name="inputXMLNode">atom element node</param>
        /// <param name="solutionVariable">the solution variable for parser cache</param>
        /// <returns>atom element</returns>
        static RuleElement CheckXRDChildBinaryAtom(XmlNode inputXMLNode, Solution solutionVariable)
        {
            XmlNode atomIndNode;
            AtomBinaryElement newAtomBinary;
          
            // Var plus Ind must total two with at most one Ind, so the accepted shapes are Var
            // with Var or Var with Ind. For example, Ind with Ind (total 2, two Inds) and Var,
            // Var, Ind (total 3) both fail with InvalidAtom.
            if (((inputXMLNode.SelectNodes("./Var").Count +
                inputXMLNode.SelectNodes("./Ind").Count )== 2) &&
                inputXMLNode.SelectNodes("./Ind").Count < 2)
            {
                newAtomBinary = new AtomBinaryElement();
                newAtomBinary.Type = GetAtomDataType(inputXMLNode);
                // The left side is always the first Var in document order, even when the Ind
                // appears before it.
                newAtomBinary.Rel = GetBinaryAtomRel(inputXMLNode, solutionVariable);
                //process left var
                CheckVarNode(inputXMLNode.SelectSingleNode("./Var[1]"), newAtomBinary.LeftVar, newAtomBinary.Type);

                //process the right var
                if(inputXMLNode.SelectNodes("./Var").Count == 2)
                {
                    CheckVarNode(inputXMLNode.SelectSingleNode("./Var[2]"), newAtomBinary.RightVar, newAtomBinary.Type);
                }
                else //have to have one Ind
                {
                    atomIndNode = inputXMLNode.SelectSingleNode("./Ind");
                    // The Ind's format defaults from the atom type and can be overridden by its
                    // own format attribute. It needs at least one Value, and every Value text is
                    // added.
                    newAtomBinary.RightInd.Format = GetVarDataFormat(atomIndNode, newAtomBinary.Type);
                    XmlNodeList valueNodeList = atomIndNode.SelectNodes("./Value");
                    if (valueNodeList.Count < 1)
                    {
                        throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingAtomIndValue, getXPath(atomIndNode, "/Value"));
                    }
                    else
                    {
                        foreach (XmlNode valueNode in valueNodeList)
                        {
                            if (valueNode != null)
                            {
                                newAtomBinary.RightInd.Values.Add(valueNode.InnerText);
                            }
                        }
                    }
                }
            }
            else
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidAtom, getXPath(inputXMLNode));
            }
            return newAtomBinary;
        }
        

        /// <summary>
        /// To check AND node
        /// </summary>
        /// <param name="inputXMLNode">atom element node</param>
        /// <param name="solutionVariable">the solution variable for parser cache</param>
        /// <returns>atom element</returns>
        static RuleElement CheckXRDChildAnd(XmlNode inputXMLNode, Solution solutionVariable)
        {
            RuleElement result;
            // And needs at least two element children and no direct And child, so nested
            // conjunctions must be flattened; an And inside an Or inside an And is allowed.
            // Children are added in document order.
            if ((inputXMLNode.SelectNodes("./*").Count < 2) || (inputXMLNode.SelectNodes("./And").Count > 0))
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidXrdAnd, getXPath(inputXMLNode));
            }

            AndElement andElement = new AndElement();
            foreach (XmlNode andChild in inputXMLNode.SelectNodes("./*"))
            {
                andElement.Elements.Add(CheckXRDNode(andChild, solutionVariable));
            }

            result = andElement;
            return result;
        }

        /// <summary>
        /// To check OR node
        /// </summary>
        /// <param name="inputXMLNode">atom element node</param>
        /// <param name="solutionVariable">the solution variable for parser cache</param>
        /// <returns>atom element</returns>
        static RuleElement CheckXRDChildOr(XmlNode inputXMLNode, Solution solutionVariable)
        {
            RuleElement result;
            // Or follows the same rule as And: at least two element children, none of them an Or.
            if (inputXMLNode.SelectNodes("./*").Count < 2 || inputXMLNode.SelectNodes("./Or").Count > 0)
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidXrdOr, getXPath(inputXMLNode));
            }
            OrElement orElement = new OrElement();
            foreach (XmlNode orChild in inputXMLNode.SelectNodes("./*"))
            {
                orElement.Elements.Add(CheckXRDNode(orChild, solutionVariable));
            }

            result = orElement;
            return result;
        }

        /// <summary>
        /// To check NOT node
        /// </summary>
        /// <param name="inputXMLNode">atom element node</param>
        /// <param name="solutionVariable">the solution variable for parser cache</param>
        /// <returns>atom element</returns>
        static RuleElement CheckXRDChildNot(XmlNode inputXMLNode, Solution solutionVariable)
        {
            RuleElement result;
            // Not needs exactly one element child, and that child may not be another Not, so a
            // double negation is rejected.
            if (inputXMLNode.SelectNodes("./*").Count != 1 || inputXMLNode.SelectNodes("./Not").Count == 1)
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidXrdNot, getXPath(inputXMLNode));
            }
            NotElement notElement = new NotElement();
            notElement.Element = CheckXRDNode(inputXMLNode.SelectNodes("./*")[0], solutionVariable);

            result = notElement;
            return result;
        }

        /// <summary>
        /// To check List node
        /// </summary>
        /// <param name="inputXMLNode">atom element node</param>
        /// <param name="solutionVariable">the solution variable for parser cache</param>
        /// <returns>atom element</returns>
        static RuleElement CheckXRDChildList(XmlNode inputXMLNode, Solution solutionVariable)
        {
            RuleElement result;
            // List needs exactly two element children, exactly one of them a Var, and the rule is
            // always taken from the second child. With Var first and an Atom second this passes.
            // With Atom first and Var second, the Var is parsed as a rule and fails with
            // InvalidXrdList, chosen from its List parent.
            if (inputXMLNode.SelectNodes("./Var").Count != 1 || inputXMLNode.SelectNodes("./*").Count != 2)
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidXrdList, getXPath(inputXMLNode));
            }
            ListElement listElement = new ListElement();
            XmlNode varNode = inputXMLNode.SelectSingleNode("./Var");
            // With AtomDataType.None, the default format is DataFormat.None unless the Var has a
            // format attribute.
            listElement.Var.Format = GetVarDataFormat(varNode, AtomDataType.None);
            CheckVarNode(varNode, listElement.Var, AtomDataType.None);
            listElement.Element = CheckXRDNode(inputXMLNode.SelectNodes("./*")[1], solutionVariable);

            result = listElement;
            return result;
        }

        /// <summary>
        /// To get atom element dataformat attribute
        /// </summary>
        /// <param name="inputXMLNode">node</param>
        /// <returns>the data format from the string</returns>
        static DataFormat GetVarDataFormat(XmlNode inputXMLNode, AtomDataType atomDataType)
        {
            DataFormat result = DataFormat.None;
            XmlAttribute atomFormatAttr = inputXMLNode.Attributes["format"];

            // Defaults by data type: String gives caseInsensitive, version gives ThreeDotVersion,
            // date gives UndelimitedDate, and any other type gives None. For example, a date Var
            // without a format attribute gets UndelimitedDate.
            switch (atomDataType)
            {
                case AtomDataType.String:
                    result = DataFormat.caseInsensitive;
                    break;
                case AtomDataType.version:
                    result = DataFormat.ThreeDotVersion;
                    break;
                case AtomDataType.date:
                    result = DataFormat.UndelimitedDate;
                    break;
                default:
                    result = DataFormat.None;
                    break;
            }
            // A format attribute overrides the default and must be a DataFormat member name;
            // anything else fails with InvalidAtomVarFormat.
            if (atomFormatAttr != null)
            {
                try
                {
                    result = (DataFormat)Enum.Parse(typeof(DataFormat), atomFormatAttr.Value);
                }
                catch (ArgumentException)
                {
                    throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidAtomVarFormat, getXPath(inputXMLNode, "/@format"));
                }
            }
            return result;
        }

        /// <summary>
        /// the procedure to get atom element type attribute
        /// </summary>
        /// <param name="inputXMLNode">atomDataType</param>
        /// <returns>the atom data type from the string</returns>
        static AtomDataType GetAtomDataType(XmlNode inputXMLNode)
        {
            AtomDataType result = AtomDataType.None;
            XmlAttribute atomTypeAttr = inputXMLNode.Attributes["type"];

            // "string" is mapped to AtomDataType.String by hand; other texts must be member names
            // such as "version" or "date".
            if (atomTypeAttr == null)
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingAtomType, getXPath(inputXMLNode, "/@type"));
            }
            else if (atomTypeAttr.Value == "string")
            {
                result = AtomDataType.String;
            }
            else
            {
                try
                {
                    result = (AtomDataType)Enum.Parse(typeof(AtomDataType), atomTypeAttr.Value);
                }
                catch (ArgumentException)
                {
                    throw new BadSolutionException(BadSolutionException.BadSolutionReason.InvalidAtomType, getXPath(inputXMLNode, "/@type"));
                }
            }

            return result;
        }

        /// <summary>
        /// To get unary atom element operation attribute.
        /// </summary>
        /// <param name="inputXMLNode">atom node</param>
        /// <returns>the string of unary operator</returns>
        static UnaryOperator GetUnaryAtomRel(XmlNode inputXMLNode)
        {
            // A missing Rel and an unparsable one give the same reason and location.
            UnaryOperator result = UnaryOperator.None;
            XmlNode atomRelNode;
            atomRelNode = inputXMLNode.SelectSingleNode("./Rel");

            if (atomRelNode == null)
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingOrInvalidAtomRel, getXPath(inputXMLNode, "/Rel"));
            }

            try
            {
                result = (UnaryOperator)Enum.Parse(typeof(UnaryOperator), atomRelNode.InnerText);
            }
            catch (ArgumentException)
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingOrInvalidAtomRel, getXPath(inputXMLNode, "/Rel"));
            }
            return result;
        }

        /// <summary>
        /// To get binary atom element operation attribute.
        /// </summary>
        /// <param name="inputXMLNode">atom node</param>
        /// <param name="solutionVariable">the solution variable for parser cache</param>
        /// <returns>the string of untary operator</returns>
        static BinaryOperator GetBinaryAtomRel(XmlNode inputXMLNode, Solution solutionVariable)
        {
            BinaryOperator result = BinaryOperator.None;
            XmlNode atomRelNode;
            atomRelNode = inputXMLNode.SelectSingleNode("./Rel");

            if (atomRelNode == null)
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingOrInvalidAtomRel, getXPath(inputXMLNode, "/Rel"));
            }

            //schemas 1.0 and 1.1 cannot use the set operator
            if (solutionVariable.SchemaVersion == "1.0" || solutionVariable.SchemaVersion == "1.1")
                if ("set" == atomRelNode.InnerText)
                    throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingOrInvalidAtomRel, getXPath(inputXMLNode, "/Rel")); 

            try
            {
                result = (BinaryOperator)Enum.Parse(typeof(BinaryOperator), atomRelNode.InnerText);
            }
            catch (ArgumentException)
            {
                throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingOrInvalidAtomRel, getXPath(inputXMLNode, "/Rel"));
            }
            return result;
        }

        /// <summary>
        /// the procedure to validate action type
        /// </summary>
        /// <param name="inputXMLNode">action Type</param>
        /// <returns>the action type from string</returns>
        static ActionType GetActionType(XmlNode inputXMLNode)
        {
            ActionType result = ActionType.None;

            // A null node leaves ActionType.None; the only caller passes a node it has already
            // found.
            if (inputXMLNode != null)
            {
                try
                {
                    result = (ActionType)Enum.Parse(typeof(ActionType), inputXMLNode.InnerText);
                }
                catch (ArgumentException)
                {
                    throw new BadSolutionException(BadSolutionException.BadSolutionReason.MissingOrInvalidXadActionType, getXPath(inputXMLNode));
                }
            }
            return result;
        }

        /// <summary>
        /// To validate the operator of the atom element
        /// </summary>
        /// <param name="atomNode">atom Node</param>
        /// <returns>if the operator node is valid</returns>
        static bool ValidateOperatorToAtomType(XmlNode atomNode)
        {
            // The operator table is built on every call and keyed by the raw type attribute text,
            // so a type missing from it makes the result false even when Enum.Parse accepted it.
            // Unary operators such as exists appear only under "any", so type="string" with Rel
            // exists fails, and so does type="number" with Rel matches.
            bool result = false;

            Dictionary<string, StringCollection> allowedOperators = new Dictionary<string, StringCollection>();            
            StringCollection numberOperators = new StringCollection();
            numberOperators.AddRange(new string[] { "equal", "notEqual", "greater", "greaterOrEqual", "inList", "smaller", "smallerOrEqual", "set" });
            StringCollection stringOperators = new StringCollection();
            stringOperators.AddRange(new string[] { "contains","equal","inList","matches","notEqual","notMatches","startsWith", "set", "endsWith" });
            StringCollection binaryOperators = new StringCollection();
            binaryOperators.AddRange(new string[] { "contains", "equal", "inList", "notEqual", "startsWith", "set" });
            StringCollection dateOperators = new StringCollection();
            dateOperators.AddRange(new string[] {"equal","notEqual","greater","greaterOrEqual",
                                                    "lastDays","nextDays","nextMonth","nextWeek",
                                                    "nextYear","previousMonth","previousWeek","previousYear",
                                                    "smaller","smallerOrEqual", "set"});

            StringCollection versionOperators = new StringCollection();
            versionOperators.AddRange(new string[] { "equal", "notEqual", "greater", "greaterOrEqual", "smaller", "smallerOrEqual", "set" });
            StringCollection serialOperators = new StringCollection();
            serialOperators.AddRange(new string[] { "equal", "notEqual", "greater", "greaterOrEqual", "smaller", "smallerOrEqual", "set" });
            StringCollection anyOperators = new StringCollection();
            anyOperators.AddRange(new string[] { "exists", "isEmpty", "isNotEmpty", "isNotNULL", "isNULL" });

            allowedOperators.Add("any",anyOperators);
            allowedOperators.Add("binary", binaryOperators);
            allowedOperators.Add("date", dateOperators);
            allowedOperators.Add("number",numberOperators);
            allowedOperators.Add("serial",serialOperators);
            allowedOperators.Add("string",stringOperators);
            allowedOperators.Add("version", versionOperators);

            XmlNode atomType = atomNode.SelectSingleNode("./@type");
            // Both lookups are exact, case-sensitive string matches.
            if (allowedOperators.ContainsKey(atomType.InnerText))
            {
                if (allowedOperators[atomType.InnerText].Contains(atomNode.SelectSingleNode("./Rel").InnerText))
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// the procedure to validate action type and action status type.
        /// </summary>
        /// <param name="action">action</param>
        /// <returns>if the action type and action status type is valid.</returns>
        static bool ValidateActionStatusType(Action action)
        {
            bool result = false;
            ActionType actionType = action.Type;
            StatusType actionStatusType = action.StatusType;
       
            // Maps each action type to the status types it may report; an action type not in the
            // table is never valid. For example, CopyFile with progress passes, DeleteFile with
            // progress fails, and ShowURL accepts only dataSetAbsent.
            Dictionary<ActionType, StatusType[]> validStatusType = new Dictionary<ActionType, StatusType[]>();
            StatusType[] actionFStatusTypes = { StatusType.dataSetAbsent, StatusType.activity, StatusType.progress};
            StatusType[] actionMStatusTypes = { StatusType.dataSetAbsent, StatusType.activity, StatusType.progress};
            StatusType[] actionSStatusTypes = { StatusType.dataSetAbsent, StatusType.activity, StatusType.progress};
            StatusType[] actionUStatusTypes = { StatusType.dataSetAbsent, StatusType.activity, StatusType.progress};
            StatusType[] actionDStatusTypes = { StatusType.dataSetAbsent, StatusType.activity };
            StatusType[] actionRStatusTypes = { StatusType.dataSetAbsent, StatusType.activity };
            StatusType[] actionIStatusTypes = { StatusType.dataSetAbsent, StatusType.activity };
            StatusType[] actionWStatusTypes = { StatusType.dataSetAbsent, StatusType.activity };
            StatusType[] actionCStatusTypes = { StatusType.dataSetAbsent, StatusType.activity };
            StatusType[] actionHStatusTypes = { StatusType.dataSetAbsent, StatusType.activity };
            StatusType[] actionShuStatusTypes = { StatusType.dataSetAbsent };
            StatusType[] actionMruStatusTypes = { StatusType.dataSetAbsent };
            StatusType[] actionSkvStatusTypes = { StatusType.dataSetAbsent };
            StatusType[] actionUvStatusTypes = { StatusType.dataSetAbsent };
            StatusType[] actionWcStatusTypes = { StatusType.dataSetAbsent, StatusType.activity, StatusType.progress};
            StatusType[] actionPStatusTypes = { StatusType.dataSetAbsent };
            StatusType[] actionSFStatusTypes = { StatusType.dataSetAbsent };
            StatusType[] actionStStatusTypes = { StatusType.dataSetAbsent };
            StatusType[] actionSVStatusTypes = { StatusType.dataSetAbsent };

            validStatusType.Add(ActionType.CopyFile, actionFStatusTypes);

            validStatusType.Add(ActionType.MoveFile, actionMStatusTypes);

            validStatusType.Add(ActionType.SendFile, actionSStatusTypes);

            validStatusType.Add(ActionType.UnCompress, actionUStatusTypes);

            validStatusType.Add(ActionType.DeleteFile, actionDStatusTypes);

            validStatusType.Add(ActionType.RemoveDriver, actionRStatusTypes);

            validStatusType.Add(ActionType.InstallDriver, actionIStatusTypes);

            validStatusType.Add(ActionType.SwapDriver, actionWStatusTypes);

            validStatusType.Add(ActionType.Command, actionCStatusTypes);

            validStatusType.Add(ActionType.HTTP, actionHStatusTypes);

            validStatusType.Add(ActionType.ShowURL, actionShuStatusTypes);

            validStatusType.Add(ActionType.MakeRegKey, actionMruStatusTypes);

            validStatusType.Add(ActionType.SetRegValue, actionSkvStatusTypes);

            validStatusType.Add(ActionType.RemoveRegEntry, actionUvStatusTypes);

            validStatusType.Add(ActionType.Wait, actionWcStatusTypes);

            validStatusType.Add(ActionType.Prompt, actionPStatusTypes);

            validStatusType.Add(ActionType.SetFalse, actionSFStatusTypes);

            validStatusType.Add(ActionType.SetTrue, actionStStatusTypes);

            validStatusType.Add(ActionType.SetDisable, actionSVStatusTypes);

            // The result stays false unless the action's StatusType equals one of the listed
            // values.
            if (validStatusType.ContainsKey(actionType))
            {
                foreach (StatusType sT in validStatusType[actionType])
                {
                    if (sT == actionStatusType)
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// the procedure to check the signature
        /// </summary>
        /// <param name="xmlDom">xmlfile</param>
        private static void CheckXMLSignature(XmlDocument xmlDom, string applicationName, string appVersion)
        {
            // Gets the public key, then requires a Signature element, verifies it, and checks that
            // it covers the whole document. It finally compares the key carried in KeyInfo with
            // the expected public key. Each failure throws its own exception type, and two of them
            // also log a metrics event first.
            string publicKeyString;
            System.Security.Cryptography.Xml.SignedXml signedXml = null;
            XmlDocument tmpPublicXmlDocHolder = null;
            XmlNamespaceManager xmlns = new XmlNamespaceManager(xmlDom.NameTable);
            XmlNode signatureNode = null;
            XmlNode collectionIDNode;
            XmlNode keyInfo;
            string collectionID;
            string keyInfoString;
            // The current culture's two-letter language code is used only in metrics events.
            string localLanguage = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            Mutex prefsMutex;

            // The named mutex serialises access to the cached public key with any other code on
            // the machine that opens a mutex of the same name.
            prefsMutex = new Mutex(false, "Cache Written Protection");
            prefsMutex.WaitOne();
            publicKeyString = IXVEVO.ProactiveServices.Solutions.Cache.SolutionsCache.PublicKey;
            prefsMutex.ReleaseMutex();

            // When no key is cached, one is requested from the server and saved. A reply of
            // another type, or a PreemptiveServerException, leaves the key empty, which surfaces
            // below as MissingPublicKeyException.
            if (String.IsNullOrEmpty(publicKeyString))
            {
                PES.PreemptiveServer pserver = new IXVEVO.ProactiveServices.Solutions.PES.PreemptiveServer(null);
                try
                {
                    PES.Response response = pserver.RequestPublicKey();
                    if (response is PES.ResponseReplyPublicKey)
                    {
                        PES.ResponseReplyPublicKey publicKeyReply = (PES.ResponseReplyPublicKey)response;
                        publicKeyString = publicKeyReply.PublicKey;
                        //save public key
                        prefsMutex = new Mutex(false, "Cache Written Protection");
                        prefsMutex.WaitOne();
                        try
                        {
                            // A DirectoryNotFoundException while saving is ignored, so the fetched
                            // key is still used for this check even when it could not be cached.
                            // The finally block releases the mutex either way.
                            IXVEVO.ProactiveServices.Solutions.Cache.SolutionsCache.SetPublicKey(publicKeyString);
                        }
                        catch (System.IO.DirectoryNotFoundException)
                        { }
                        finally
                        {
                            prefsMutex.ReleaseMutex();
                        }
                    }
                }
                catch (PreemptiveServerException)
                { }
            }

            // The ds prefix is bound to the XML Signature namespace, and the Signature must be a
            // direct child of the XSD root. collectionID is read here, before the root attributes
            // are validated, only to label metrics events, falling back to "unknown".
            xmlns.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");
            signatureNode = xmlDom.SelectSingleNode("/XSD/ds:Signature", xmlns);
            collectionIDNode = xmlDom.SelectSingleNode("XSD/@collectionID");
            collectionID = (collectionIDNode == null) ? "unknown" : collectionIDNode.InnerText;

            // A missing signature is reported before a missing key, so an unsigned document fails
            // with SignatureNotFoundException even when no public key is available.
            if (signatureNode == null)
            {
                throw new SignatureNotFoundException();
            }

            keyInfo = signatureNode.SelectSingleNode("./ds:KeyInfo", xmlns);
            // The KeyInfo text, or an empty string when there is no KeyInfo, is kept for the final
            // comparison with the expected key.
            keyInfoString = (keyInfo == null) ? String.Empty : keyInfo.InnerText;

            if (String.IsNullOrEmpty(publicKeyString))
            {
                throw new MissingPublicKeyException();
            }

            signedXml = new System.Security.Cryptography.Xml.SignedXml(xmlDom);
            signedXml.LoadXml((XmlElement)signatureNode);

            // CheckSignature with no arguments verifies against the key carried in the signature's
            // own KeyInfo. It shows the signed content is intact but not whose key signed it.
            // ReferencesDocumentRoot then requires a reference covering the whole document, and
            // the KeyInfo comparison below ties the key to the expected one.
            if (!signedXml.CheckSignature() || !ReferencesDocumentRoot(signedXml, xmlDom.DocumentElement))
            {
                using (Metrics.MetricsManager mMgr = new IXVEVO.ProactiveServices.Metrics.MetricsManager())
                {
                    // The event is logged before the exception is thrown, and the using block
                    // disposes the metrics manager as the exception leaves it.
                    mMgr.LogEvent("bad_signature", collectionID, "unknown", localLanguage, applicationName, appVersion, null);
                    throw new BadSignatureException();
                }
            }

            // The key comparison ignores case and uses invariant-culture rules.
            StringComparer compareSolutionManifests = StringComparer.Create(CultureInfo.InvariantCulture, true);

            tmpPublicXmlDocHolder = new XmlDocument();
            // With no resolver, loading the key string fetches no external DTDs or entities.
            tmpPublicXmlDocHolder.XmlResolver = null;
            try
            {
                // The public key string must be well-formed XML; otherwise the XmlException is
                // wrapped in BadSignatureException.
                tmpPublicXmlDocHolder.LoadXml(publicKeyString);
            }
            catch (XmlException e)
            {
                throw new BadSignatureException(e.Message, e);
            }

            // Both sides are compared after whitespace is stripped, so KeyInfo text "AbC dE" and
            // key text "abc\nde" compare equal. A mismatch is logged as invalid_signature and
            // rejected.
            if (compareSolutionManifests.Compare(NormalizeString(keyInfoString), NormalizeString(tmpPublicXmlDocHolder.InnerText)) != 0)
            {
                using (Metrics.MetricsManager mMgr = new IXVEVO.ProactiveServices.Metrics.MetricsManager())
                {
                    mMgr.LogEvent("invalid_signature", collectionID, "unknown", localLanguage, applicationName, appVersion, null);
                    throw new BadSignatureException();
                }
            }
        }

        /// <summary>
        /// Determines whether one of the signature references covers the whole solution document.
        /// </summary>
        /// <param name="signedXml">the loaded signature</param>
        /// <param name="root">the document root element</param>
        /// <returns>true if the root element is covered by a reference</returns>
        private static bool ReferencesDocumentRoot(System.Security.Cryptography.Xml.SignedXml signedXml, XmlElement root)
        {
            // GetAttribute returns an empty string when the root has no id, and the length test
            // below then skips the id match.
            string rootId = root.GetAttribute("id");
            foreach (System.Security.Cryptography.Xml.Reference reference in signedXml.SignedInfo.References)
            {
                string uri = reference.Uri;
                if (uri == null)
                {
                    continue;
                }
                // The accepted URIs are the empty string and "#xpointer(/)", both meaning the
                // whole document, or "#" plus the root id; for id="S1" that is "#S1". References
                // without a URI are skipped, and a reference to any other element does not count.
                if (uri.Length == 0 || uri == "#xpointer(/)" || (rootId.Length != 0 && uri == "#" + rootId))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// the procedure to normalize the original strings
        /// </summary>
        /// <param name="original"></param>
        /// <returns>nomalized string</returns>
        private static string NormalizeString(string original)
        {
            // Removes only space, tab, carriage return and line feed; other whitespace characters
            // are kept.
            StringBuilder normalizedBuf = new StringBuilder(256);

            CharEnumerator ce = original.GetEnumerator();
            while (ce.MoveNext())
            {
                char currentChar = ce.Current;
                if ((currentChar != ' ') && (currentChar != '\t') && (currentChar != '\r') && (currentChar != '\n'))
                {
                    normalizedBuf.Append(currentChar);
                }
            }

            return normalizedBuf.ToString();
        }

        /// <summary>
        /// The method create xpath for each node.
        /// </summary>
        /// <param name="tmpNode"></param>
        /// <returns>the xpath of node</returns>
        private static string getXPath(System.Xml.XmlNode tmpNode)
        {
            // Builds a location for error messages. The root gives "/XSD", a direct child of the
            // root gives "/XSD/Name", and deeper nodes add "/Name" to their parent's path, with a
            // 1-based [n] when the parent has more than one child of that name. For example, the
            // second Action under XAD yields "/XSD/XAD/Action[2]".
            string xPath = "";
            XmlNode tmpParent;
            int counter = 0;
            CultureInfo tmpCI = CultureInfo.InvariantCulture;

            if (tmpNode.Name == "XSD")
            {
                xPath = "/XSD";
            }
            else
            {
                try
                {
                    tmpParent = tmpNode.ParentNode;
                    if (!(tmpParent is System.Xml.XmlDocument))
                    {
                        if (tmpParent.Name == "XSD")
                        {
                            //before we go into recursion and add / instead of /XSD, we need to cap it off by adding /XSD/
                            xPath = "/XSD/" + xPath + tmpNode.Name;
                        }
                        else
                        {
                            // The node's name is used as an XPath expression relative to the
                            // parent. If it is not valid XPath, the XPathException is caught and
                            // the whole path becomes empty.
                            if (tmpParent.SelectNodes(tmpNode.Name).Count > 1)
                            {
                                foreach (XmlNode node in tmpParent.SelectNodes(tmpNode.Name))
                                {
                                    counter++;
                                    if (node.Equals(tmpNode))
                                    {
                                        break;
                                    }
                                }
                            }

                            // counter stays 0 when the node is the only child of its name, so no
                            // index is added.
                            if (counter != 0)
                            {
                                xPath = getXPath(tmpParent) + "/" + tmpNode.Name + "[" + Convert.ToString(counter, tmpCI) + "]";
                            }
                            else
                            {
                                xPath = getXPath(tmpParent) + "/" + tmpNode.Name;
                            }
                        }
                    }
                    else
                    {
                        // Reached when the parent is the document, which happens only for a root
                        // not named XSD; the bare name is returned without a leading slash.
                        xPath = tmpNode.Name;
                    }
                }
                catch (XPathException)
                {
                    xPath = string.Empty;
                }
            }

            return xPath;
        }

        /// <summary>
        /// the procedure to creat xpath for each individule error node
        /// </summary>
        /// <param name="tmpNode">temp Node</param>
        /// <param name="postFix">postFix</param>
        /// <returns>the Xpath of the node</returns>
        private static string getXPath(System.Xml.XmlNode tmpNode, string postFix)
        {
            string returnString = "";
            // The postfix is appended exactly as given, which is why callers pass strings such as
            // "/@id" or "/Value" with their own leading slash.
            returnString = getXPath(tmpNode) + postFix;
            return returnString;
        }
    }
}
