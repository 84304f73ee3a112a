namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Helper
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Xml;
    using System.Xml.XPath;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Interfaces;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Logger;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Utils;

    /// <summary>
    /// Helper class to support LEDM
    /// </summary>
    public class NFiboHelperLEDM : IFiboHelper
    {
        /// <summary>
        /// Start Device Content
        /// </summary>
        private const string StartDeviceContentTag = "<ledm:Device>";

        /// <summary>
        /// End Device Content
        /// </summary>
        private const string EndDeviceContentTag = "</ledm:Device>";

        /// <summary>
        /// Tag prefix
        /// </summary>
        private const string StartTagCharacter = "<";

        /// <summary>
        /// Tag suffix
        /// </summary>
        private const string EndTagCharacter = ">";

        /// <summary>
        /// Tag suffix
        /// </summary>
        private const string SlashTagCharacter = "/";

        /// <summary>
        /// Represents a tag to found in the document.
        /// </summary>
        private const string TagToGetAnonymousValue = "dd:UUID";

        /// <summary>
        /// Represents a tag to make anonymous.
        /// </summary>
        private const string TagToMakeAnonymous = "dd:SerialNumber";

        /// <summary>
        /// Represents the data senders.
        /// </summary>
        private NFiboConfiguratorInfoItemFile fiboConfiguratorInfoItemFile;

        /// <summary>
        /// Represents a configuration Type.
        /// </summary>
        private FiboHelperConfigurationType configType;

        /// <summary>
        /// Gets or sets Configuration type (XDM or LEDM)
        /// </summary>
        public FiboHelperConfigurationType ConfigurationType
        {
            get
            {
                return this.configType;
            }

            set
            {
                this.configType = value;
            }
        }

        /// <summary>
        /// Gets the list of elements to anonymize
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Exception is required because it must be a List.")]
        public List<string> GetFiboAnonymousModeHashElements
        {
            get
            {
                // Returns a new copy, so callers can extend it, as AnonymousUsageData does,
                // without changing the loaded configuration. Only the first data sender is read.
                // InitializeFiboHelper must have run first, or the configuration file object is
                // null.
                return new List<string>(this.fiboConfiguratorInfoItemFile.JsonConfigurationSettings.DataSenders[0].AnonymousModeHashElements);
            }
        }

        /// <summary>
        /// Gets the list of elements to remove
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Exception is required because it must be a List.")]
        public List<string> GetFiboAnonymousModeRemoveElements
        {
            get
            {
                // Same copy rule as the anonymous hash list.
                return new List<string>(this.fiboConfiguratorInfoItemFile.JsonConfigurationSettings.DataSenders[0].AnonymousModeRemoveElements);
            }
        }

        /// <summary>
        /// Gets the list of elements to anonymize
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Exception is required because it must be a List.")]
        public List<string> GetFiboPiiModeHashElements
        {
            get
            {
                return new List<string>(this.fiboConfiguratorInfoItemFile.JsonConfigurationSettings.DataSenders[0].PIIModeHashElements);
            }
        }

        /// <summary>
        /// Gets the list of elements to remove
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Exception is required because it must be a List.")]
        public List<string> GetFiboPiiModeRemoveElements
        {
            get
            {
                return new List<string>(this.fiboConfiguratorInfoItemFile.JsonConfigurationSettings.DataSenders[0].PIIModeRemoveElements);
            }
        }

        /// <summary>
        /// Creates a namespace manager for a document.
        /// </summary>
        /// <param name="sourceDocument">Source document to add namespaces.</param>
        /// <returns>Returns a namespace manager.</returns>
        [SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", MessageId = "System.Xml.XmlNode", Justification = "Exception is required because we must use XDocument.")]
        public static XmlNamespaceManager CreateNamespaceMgrForDocument(XmlDocument sourceDocument)
        {
            // A null document gives a null manager.
            XmlNamespaceManager manager = null;

            if (sourceDocument != null)
            {
                manager = new XmlNamespaceManager(sourceDocument.NameTable);
                // Only prefixed namespace declarations on the root element are registered. A
                // default xmlns declaration and declarations on deeper elements are not, so XPath
                // expressions may only use prefixes declared on the root. The document must have a
                // root element.
                foreach (XmlAttribute attr in sourceDocument.SelectSingleNode("/*").Attributes)
                {
                    if (attr.Prefix == "xmlns")
                    {
                        manager.AddNamespace(attr.LocalName, attr.Value);
                    }
                }
            }

            return manager;
        }

        /// <summary>
        /// Apply the SHA1 algorithm in the elements of a document.
        /// </summary>
        /// <param name="doc">XML Document.</param>
        /// <param name="pathExpression">Path expression.</param>
        [SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", MessageId = "System.Xml.XmlNode", Justification = "Exception is required because we cannot use IXPathNavigable.")]
        public static void ApplySHAHashElements(XmlDocument doc, string pathExpression)
        {
            if (doc != null)
            {
                // Select throws XPathException if the expression uses a prefix that the manager
                // does not know.
                XPathNodeIterator nodesFound = doc.CreateNavigator().Select(pathExpression, CreateNamespaceMgrForDocument(doc));
                if (nodesFound.Count == 0)
                {
                    // A missing path is only logged as a warning, and the document is left as is.
                    NFiboLogger.Log4NetLogger.Warn("NFiboHelperLEDM:ApplySHAHashElements() - The node '" + pathExpression + "' does not exist.");
                    return;
                }

                // Matches are copied out first so the document changes only after selection has
                // finished; editing while the iterator is still moving could disturb it.
                List<XPathNavigator> nodesToModify = new List<XPathNavigator>();
                foreach (XPathNavigator node in nodesFound)
                {
                    nodesToModify.Add(node);
                }

                foreach (XPathNavigator node in nodesToModify)
                {
                    // SetValue replaces the node's whole content with the hash of its string
                    // value. A matched element with children ends up holding only the hash text.
                    node.SetValue(NFiboSecureAlgorithms.ConvertToSHAHash(node.Value));
                }
            }
        }

        /// <summary>
        /// Remove nodes in a document according with the path expression.
        /// </summary>
        /// <param name="doc">XML Document.</param>
        /// <param name="pathExpression">Path expression.</param>
        [SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", MessageId = "System.Xml.XmlNode", Justification = "Exception is required because we cannot use IXPathNavigable.")]
        public static void RemoveHashElements(XmlDocument doc, string pathExpression)
        {
            if (doc != null)
            {
                XPathNodeIterator nodesFound = doc.CreateNavigator().Select(pathExpression, CreateNamespaceMgrForDocument(doc));
                if (nodesFound.Count == 0)
                {
                    NFiboLogger.Log4NetLogger.Warn("NFiboHelperLEDM:RemoveHashElements() - The node '" + pathExpression + "' does not exist.");
                    return;
                }

                List<XPathNavigator> nodesToModify = new List<XPathNavigator>();
                foreach (XPathNavigator node in nodesFound)
                {
                    nodesToModify.Add(node);
                }

                foreach (XPathNavigator node in nodesToModify)
                {
                    // DeleteSelf removes the matched node together with all of its descendants.
                    node.DeleteSelf();
                }
            }
        }

        /// <summary>
        /// Initialize a Fibo Helper
        /// </summary>
        /// <param name="productNumber">Product Identifier</param>
        /// <param name="serialNumber">Serial number</param>
        /// <param name="firmwareVersion">firmware version</param>
        public void InitializeFiboHelper(string productNumber, string serialNumber, string firmwareVersion)
        {
            // Must run before the list getters, GetFiboSources, or AnonymousUsageData with null
            // lists, since all of them read this file.
            this.fiboConfiguratorInfoItemFile = new NFiboConfiguratorInfoItemFile(productNumber, serialNumber, firmwareVersion);
            // ConfigurationType is passed into the load, so it has to be set before this call.
            this.fiboConfiguratorInfoItemFile.LoadConfiguration("HP DesignJet Utility", FiboFormatFile.Json, this.ConfigurationType);
        }

        /// <summary>
        /// Apply anonymization algorithms and remove information according with the configuration profile.
        /// </summary>
        /// <param name="doc">XML Document.</param>
        /// <param name="keyTree">Key to identify if the HASH or Remove elements are related with a LEDM document.</param>
        /// <param name="elementsToAnonymize">List of elements to anonymize; if null all elements in the Json file are used.</param>
        /// <param name="elementsToRemove">List of elements to remove; if null all elements in the Json file are used.</param>
        /// <returns>Returns the new xml document.</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Anonymize, reviewed. It is OK")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "List element is required instead Collection.")]
        public XmlDocument AnonymousUsageData(XmlDocument doc, string keyTree, List<string> elementsToAnonymize, List<string> elementsToRemove)
        {
            // Null means the configured lists are used: anonymous entries followed by PII entries
            // not already present. Example: anonymous [A, B] and PII [B, C] give [A, B, C].
            // Duplicates already inside the anonymous list are kept.
            if (elementsToAnonymize == null)
            {
                elementsToAnonymize = this.GetFiboAnonymousModeHashElements;
                elementsToAnonymize.AddRange(
                    from p2 in this.GetFiboPiiModeHashElements
                    where elementsToAnonymize.All(p1 => p1 != p2)
                    select p2);
            }

            foreach (string hashElement in elementsToAnonymize)
            {
                // Under LEDM only expressions containing keyTree are applied, and keyTree must not
                // be null there. Under XDM every expression applies and keyTree is ignored.
                if ((this.ConfigurationType == FiboHelperConfigurationType.LEDM && hashElement.Contains(keyTree)) || this.ConfigurationType == FiboHelperConfigurationType.XDM)
                {
                    // Hashing runs before removal, so an element on both lists is hashed and then
                    // removed.
                    ApplySHAHashElements(doc, hashElement);
                }
            }

            // Same merge as for the hash lists, using the anonymous and PII remove lists.
            if (elementsToRemove == null)
            {
                elementsToRemove = this.GetFiboAnonymousModeRemoveElements;
                elementsToRemove.AddRange(
                    from p2 in this.GetFiboPiiModeRemoveElements
                    where elementsToRemove.All(p1 => p1 != p2)
                    select p2);
            }

            foreach (string removeElement in elementsToRemove)
            {
                if ((this.ConfigurationType == FiboHelperConfigurationType.LEDM && removeElement.Contains(keyTree)) || this.ConfigurationType == FiboHelperConfigurationType.XDM)
                {
                    RemoveHashElements(doc, removeElement);
                }
            }

            return doc;
        }

        /// <summary>
        /// Removed confidential information applying a XMl and tag patterns.
        /// </summary>
        /// <param name="content">Xml content.</param>
        /// <param name="replaceSerialNumberByUUID">Indica si se anonimiza el serial del mensaje con UUID.</param>
        /// <returns>Returns a new XML string without confidential information.</returns>
        public string RemoveConfidentialInformation(string content, bool replaceSerialNumberByUUID)
        {
            // Null or empty content is returned unchanged.
            string newContent = content;
            if (!string.IsNullOrEmpty(newContent))
            {
                if (replaceSerialNumberByUUID)
                {
                    // Reads the text after the first "<dd:UUID>" up to the next "</". If there is
                    // no UUID, the serial number is left as it is.
                    string id = GetTagContentValue(newContent, TagToGetAnonymousValue, PositioningSearchType.Finalize, true);
                    if (!string.IsNullOrEmpty(id))
                    {
                        // Replacement swaps every occurrence of the serial number's text in the
                        // document, not only the one inside the tag.
                        newContent = ReplaceTagContentValue(content, TagToMakeAnonymous, id, PositioningSearchType.Finalize, true);
                    }
                }

                // The UUID element is removed whether or not the serial number was replaced.
                newContent = this.RemoveCompleteTag(newContent, TagToGetAnonymousValue);
            }

            return newContent;
        }

        /// <summary>
        /// Gets all Fibo Sources
        /// </summary>
        /// <returns>Returns the fibo server</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Exception is required because it cannot be a property.")]
        public System.Collections.ObjectModel.Collection<string> GetFiboSources()
        {
            // Only the first data sender's sources are returned.
            return new System.Collections.ObjectModel.Collection<string>(this.fiboConfiguratorInfoItemFile.JsonConfigurationSettings.DataSenders[0].HttpSources);
        }

        /// <summary>
        /// Removes Complete tag and tag content from an input document.
        /// </summary>
        /// <param name="document">Source document to be processed.</param>
        /// <param name="tag">Represents the tag to be removed.</param>
        /// <returns>Returns a new document.</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1307:SpecifyStringComparison", MessageId = "System.String.IndexOf(System.String,System.Int32)", Justification = "This string content is always independient of the current culture.")]
        public string RemoveCompleteTag(string document, string tag)
        {
            string newDocument = document;
            int idxTagBeginInitPosition = -1;
            int idxTagEndFinalPosition = -1;

            if (!string.IsNullOrEmpty(document))
            {
                // The start is the "<" of the opening tag, and the end is just past the closing
                // tag. Example: "a<dd:UUID>x</dd:UUID>b" gives 1 and 21, so the result is "ab".
                // The opening tag must be written exactly as "<tag>", with no attributes.
                idxTagBeginInitPosition = GetFirstTagContentPosition(document, tag, PositioningSearchType.Initiate, true);
                idxTagEndFinalPosition = GetFirstTagContentPosition(document, tag, PositioningSearchType.Finalize, false);

                if (idxTagBeginInitPosition > -1 && idxTagEndFinalPosition > -1)
                {
                    string tagFound = document.Substring(idxTagBeginInitPosition, idxTagEndFinalPosition - idxTagBeginInitPosition);
                    // Replace removes every identical copy of the found element text, not only the
                    // first.
                    newDocument = document.Replace(tagFound, string.Empty);
                }
            }

            return newDocument;
        }

        /// <summary>
        /// Gets the position in the document of first tag.
        /// </summary>
        /// <param name="document">Source document.</param>
        /// <param name="tag">Represents a tag to be searched into a document.</param>
        /// <param name="searchType">Represents search type</param>
        /// <param name="isBeginTag">Indicates if the tag is a begin o end</param>
        /// <returns>Returns the position. (-1 if the tag is not found)</returns>
        protected static int GetFirstTagContentPosition(string document, string tag, PositioningSearchType searchType, bool isBeginTag)
        {
            return GetNextTagContentPosition(0, document, tag, searchType, isBeginTag);
        }

        /// <summary>
        /// Gets the next position of tag in a document using a specific position indicated as parameter (0 for the first tag position).
        /// </summary>
        /// <param name="position">Source document start position.</param>
        /// <param name="document">Source document.</param>
        /// <param name="tag">Represents a tag to be searched into a document.</param>
        /// <param name="searchType">Represents search type</param>
        /// <param name="isBeginTag">Indicates if the tag is a begin o end</param>
        /// <returns>Returns the position of the tag. (-1 if the tag is not found)</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1307:SpecifyStringComparison", MessageId = "System.String.IndexOf(System.String,System.Int32)", Justification = "This string content is always independient of the current culture.")]
        protected static int GetNextTagContentPosition(int position, string document, string tag, PositioningSearchType searchType, bool isBeginTag)
        {
            int idxTagPosition = -1;
            string selectedTag = string.Empty;

            // Returns -1 for an empty document or tag.
            if (!string.IsNullOrEmpty(document) && !string.IsNullOrEmpty(tag))
            {
                switch (searchType)
                {
                    case PositioningSearchType.Initiate:
                        selectedTag = CompleteBracesIfIsNecessary(tag, isBeginTag);
                        idxTagPosition = document.IndexOf(selectedTag, position);
                        break;

                    case PositioningSearchType.Finalize:
                        selectedTag = CompleteBracesIfIsNecessary(tag, isBeginTag);

                        int tagTempPosition = document.IndexOf(selectedTag, position);
                        if (tagTempPosition >= 0)
                        {
                            // Finalize returns the index just past the tag, which for an opening
                            // tag is where its content starts. Initiate and Undefined return the
                            // index of the tag itself.
                            idxTagPosition = tagTempPosition + selectedTag.Length;
                        }

                        break;

                    case PositioningSearchType.Undefined:
                    default:
                        selectedTag = CompleteBracesIfIsNecessary(tag, isBeginTag);
                        idxTagPosition = document.IndexOf(selectedTag, position);
                        break;
                }
            }

            return idxTagPosition;
        }

        /// <summary>
        /// Gets tag content value in a document from a position.
        /// </summary>
        /// <param name="position">Tag position in the document</param>
        /// <param name="document">Source document</param>
        /// <returns>Returns the tag content value</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1307:SpecifyStringComparison", MessageId = "System.String.IndexOf(System.String,System.Int32)", Justification = "This string content is always independient of the current culture.")]
        protected static string GetTagContentValue(int position, string document)
        {
            string tagContentValue = string.Empty;
            // -1 is the not-found result from the position search, and gives empty content.
            if (!string.IsNullOrEmpty(document) && position != -1)
            {
                // Content runs to the next "</" after the position, so for a tag with nested
                // elements it stops at the first inner closing tag. Example: "<a>1</a>" from
                // position 3 gives "1".
                int finalTagValue = document.IndexOf(StartTagCharacter + SlashTagCharacter, position);
                // An element that closes immediately yields empty content.
                if (finalTagValue > position)
                {
                    int lenContent = finalTagValue - position;
                    tagContentValue = document.Substring(position, lenContent);
                }
            }

            return tagContentValue;
        }

        /// <summary>
        /// Gets tag content value in a document for a tag own first occurrence position.
        /// </summary>
        /// <param name="document">Source document.</param>
        /// <param name="tag">Represents a tag to be searched into a document.</param>
        /// <param name="searchType">Represents search type</param>
        /// <param name="isBeginTag">Indicates if the tag is a begin o end</param>
        /// <returns>Returns the tag content value. Empty is the tag is not found</returns>
        protected static string GetTagContentValue(string document, string tag, PositioningSearchType searchType, bool isBeginTag)
        {
            return GetTagContentValue(GetFirstTagContentPosition(document, tag, searchType, isBeginTag), document);
        }

        /// <summary>
        /// Adds a begin/end to the tag if it is necessary.
        /// </summary>
        /// <param name="tag">Tag content in input value</param>
        /// <param name="isBeginTag">Indicates if the tag is a begin o end</param>
        /// <returns>Returns the complete tag</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1307:SpecifyStringComparison", MessageId = "System.String.IndexOf(System.String)", Justification = "This string content is always independient of the current culture.")]
        protected static string CompleteBracesIfIsNecessary(string tag, bool isBeginTag)
        {
            // Null or empty input gives null.
            string tagSelected = null;

            if (!string.IsNullOrEmpty(tag))
            {
                tagSelected = tag;
                // A tag that already starts with "<" is kept as is, so a closing tag passed that
                // way must already include the "/". Otherwise "<" or "</" is prefixed, e.g.
                // "dd:UUID" becomes "<dd:UUID>" or "</dd:UUID>".
                if (tagSelected.IndexOf(StartTagCharacter) != 0 & isBeginTag)
                {
                    tagSelected = StartTagCharacter + tagSelected;
                }
                else if (tagSelected.IndexOf(StartTagCharacter) != 0 && !isBeginTag)
                {
                    tagSelected = StartTagCharacter + SlashTagCharacter + tagSelected;
                }

                // ">" is appended unless the tag already ends with it.
                if (tagSelected.IndexOf(EndTagCharacter) != tagSelected.Length - 1)
                {
                    tagSelected = tagSelected + EndTagCharacter;
                }
            }

            return tagSelected;
        }

        /// <summary>
        /// Replace the content of an xml tag.
        /// </summary>
        /// <param name="document">Source Document.</param>
        /// <param name="tagToReplace">Tag to replace.</param>
        /// <param name="anonymousValue">Value to be used to replace.</param>
        /// <param name="searchType">Represents search type</param>
        /// <param name="isBeginTag">Indica si es un tag de inicio o fin</param>
        /// <returns>Returns a new string document.</returns>
        protected static string ReplaceTagContentValue(string document, string tagToReplace, string anonymousValue, PositioningSearchType searchType, bool isBeginTag)
        {
            string newDocument = document;
            if (!string.IsNullOrEmpty(document))
            {
                string oldValue = GetTagContentValue(document, tagToReplace, searchType, isBeginTag);
                // Empty content leaves the document unchanged; string.Replace would throw
                // ArgumentException on an empty old value.
                if (!string.IsNullOrEmpty(oldValue))
                {
                    newDocument = document.Replace(oldValue, anonymousValue);
                }
            }

            return newDocument;
        }
    }
}
