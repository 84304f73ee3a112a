using System;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;
using System.Security;
using System.Security.Permissions;

using System.IO;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using IXVEVO.ProactiveServices.DataAdaptors.Exceptions;

namespace IXVEVO.ProactiveServices.DataAdaptors
{
    ///<summary>Provides access to secific registry value or key.
    ///     <para>The XPath support is limited and only following XPaths are supported:</para>
    ///     <list type = "bullet">
    ///         <item>/root[@key][@*|descendant-or-self::node()]/key[@name][@* | child::key[@name]* | descendant-or-self::node()]/value[@name | @type] </item>
    ///         <item>attribute = value, the value of key or value</item>
    ///         <item>Data elements are /root/key | /root/key/key | /root/key/key/key | /root/key/value </item>
    ///     </list>
    /// </summary>
    public class Registry : IDataAdaptor
    {
        #region Constant Fields
        /// <summary>
        /// Element name the first XPath step must use; GetRootKey rejects any other root step, and
        /// the root element is written with the step's own text.
        /// </summary>
        private const string rootElementConstant = "root";

        /// <summary>
        /// Element name for registry keys, both in accepted XPath steps and in the XML written for
        /// subkeys; a key step with no predicate is handled like '*'.
        /// </summary>
        private const string keyElementConstant = "key";

        /// <summary>
        /// Element name for registry values; every value element written carries name and type
        /// attributes and the value data as text.
        /// </summary>
        private const string valueElementConstant = "value";

        private const string rootAttributeConstant = "key";

        /// <summary>
        /// Attribute that selects a key or value by name in a step; it is also written on every key
        /// and value element produced.
        /// </summary>
        private const string nameAttributeConstant = "name";

        /// <summary>
        /// Attribute holding the type text returned by RegistryApi.GetValue; a value step may
        /// filter on it instead of on the name.
        /// </summary>
        private const string typeAttributeConstant = "type";

        /// <summary>
        /// Predefined root-key handle values, held as negative ints through unchecked casts because
        /// they exceed int.MaxValue; GetRootKey wraps the chosen one in an IntPtr and passes it to
        /// RegistryApi as the parent key.
        /// </summary>
        private const int hkeyClassesRoot = unchecked((int)0x80000000);

        private const int hkeyCurrentUser = unchecked((int)0x80000001);

        private const int hkeyLocalMachine = unchecked((int)0x80000002);

        private const int hkeyUsers = unchecked((int)0x80000003);

        private const int hkeyCurrentConfig = unchecked((int)0x80000005);
        #endregion

        #region Private Fields
        /// <summary>
        /// True during a GetDocument build; then a path ending on a key lists that key's whole
        /// subtree, and a trailing single wildcard is not limited to one level.
        /// </summary>
        bool m_isGettingDocument = false;

        /// <summary>
        /// Set when a value element is written; keys alone never set it, so a build that finds only
        /// keys still counts as having retrieved nothing.
        /// </summary>
        bool m_hasDataRetrieved = false;

        //Indicate whether there is access permission issue for certain registry key.
        bool m_hasSecurityIssue = false;
        #endregion

        #region IDataAdaptor Members
        ///<summary>Ignored. Use this member only if you want to know if the entire feed is valid or not. Getter will throw an exception.</summary>
        public string Location
        {
            // A location has no meaning for this adaptor, so reading always throws.
            get
            {
                throw new LocationMeaningLessException();
            }
            set
            {
                // Parameter metadata supplies the argument name for the exception messages; index
                // 0 is the setter's implicit value parameter.
                ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
                if (value == null)
                {
                    throw new ArgumentNullException(parameters[0].Name);
                }
                if (value.Length == 0)
                {
                    throw new ArgumentOutOfRangeException(parameters[0].Name);
                }

                // Even a non-empty location is rejected; the checks above only decide which
                // exception a bad argument gets.
                throw new LocationMeaningLessException();
            }
        }

        ///<summary><para>Translates an input value to an XPath to be used by the data adaptor.
        ///       </para></summary>
        ///<param name = "inputValue">The input value to be translated to an XPath. </param>
        ///<returns>An XPath based on the input string.</returns>
        public string GetXpath(string inputValue)
        {
            ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
            if (inputValue == null)
            {
                throw new ArgumentNullException(parameters[0].Name);
            }
            if (inputValue.Length == 0)
            {
                throw new ArgumentOutOfRangeException(parameters[0].Name);
            }
            // No input is ever translated: null and empty strings get argument exceptions and
            // every other string ends here.
            throw new MeaninglessXPathTranslationException();
        }

        ///<summary>Retrieves a list of XML nodes based on an XPath expression. 
        ///</summary>
        ///<param name="rha">The IRadarHostingApplicationFacade reference. Not used. </param>
        ///<param name = "xPath">The XPath used to retrieve the specific XML nodes from the document. </param>
        ///<param name="type">Specifies the type of adaptor data returned. Not support. </param>
        ///<param name="device">The device to be processed.</param>
        ///<returns>The list of XML nodes.</returns>
        public XmlNodeList GetData(IRadarHostingApplicationFacade rha, string xPath, AtomDataType type, Device device)
        {
            // Create a new XPathDocument from the XML information attained.
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            /// Get  the XML string
            string xmlDocStr = CreateDocumentFromXpath(xPath, type, false);
            // The root step always yields a root element or an exception, so this text always has
            // a document element; the original XPath is then evaluated over the pruned XML, which
            // is where trailing attribute steps skipped by the walk are resolved.
            xmldoc.LoadXml(xmlDocStr);

            /// Evaluate the XPath expression against the XmlDoc
            XmlNodeList mylist = xmldoc.SelectNodes(xPath);

            return mylist;
        }

        ///<summary>Retrieves the document in string format based on an XPath expression. 
        ///</summary>
        ///<param name="rha">The IRadarHostingApplicationFacade reference. Not used. </param>
        ///<param name = "xPath">The XPath used to retrieve the specific XML nodes from the document. </param>
        ///<param name="type">Specifies the type of adaptor data returned. Not support. </param>
        ///<param name="device">The device to be processed.</param>
        ///<returns>The document in string format.</returns>
        public string GetDocument(IRadarHostingApplicationFacade rha, string xPath, AtomDataType type, Device device)
        {
            // Passing true makes a path that ends on a key or wildcard expand into the full
            // subtree of keys and values, which GetData does not do.
            return CreateDocumentFromXpath(xPath, type, true);
        }
        #endregion

        #region Internal functions

        /// <summary>
        /// Validates the arguments, parses the XPath into steps, resets the per-build flags and
        /// writes the XML for the whole path into a string by starting CreateXmlFromRegistry at
        /// step 0. The output has no XML declaration because WriteStartDocument is never called.
        /// </summary>
        private string CreateDocumentFromXpath(string xPath, AtomDataType type, bool isGettingDocument)
        {
            ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
            if (xPath == null)
            {
                throw new ArgumentNullException(parameters[1].Name);
            }
            if (xPath.Length == 0)
            {
                throw new ArgumentOutOfRangeException(parameters[1].Name);
            }
            // type must be a named member of AtomDataType and not its zero value; apart from this
            // check it does not affect the output.
            if (!Enum.IsDefined(typeof(AtomDataType), type))
            {
                throw new ArgumentOutOfRangeException(parameters[2].Name);
            }
            if (type == default(AtomDataType))
            {
                throw new ArgumentOutOfRangeException(parameters[2].Name);
            }

            RegistryXPathParser xpathParser = new RegistryXPathParser();
            // Step 0 is the root step; each following step is a key, value, wildcard, descendant
            // or attribute step.
            XPathStepCollection xpathNodes = xpathParser.Parse(xPath);

            StringWriter stringWriter = new StringWriter(CultureInfo.InvariantCulture);
            XmlTextWriter writer = new XmlTextWriter(stringWriter);

            // These flags are instance state that the whole recursive walk reads and sets, so they
            // are reset before it starts.
            m_isGettingDocument = isGettingDocument;
            m_hasDataRetrieved = false;
            m_hasSecurityIssue = false;

            // The zero key is not used: at index 0 CreateXmlFromRegistry replaces it with the hive
            // handle from GetRootKey.
            CreateXmlFromRegistry(writer, xpathNodes, 0, IntPtr.Zero);

            // Closing the XmlTextWriter flushes its buffered text into stringWriter, which has to
            // happen before ToString reads it.
            writer.Close();
            stringWriter.Close();

            return stringWriter.ToString();
        }

        private void CreateXmlFromRegistry(XmlTextWriter writer, XPathStepCollection xpathNodes, int curIndex, IntPtr key)
        {
            ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
            if (writer == null)
            {
                throw new ArgumentNullException(parameters[0].Name);
            }
            if (xpathNodes == null)
            {
                throw new ArgumentNullException(parameters[1].Name);
            }
            // curIndex may equal Count, which means every step has been consumed and key is the
            // key the path ended on.
            if (curIndex < 0 || curIndex > xpathNodes.Count)
            {
                throw new ArgumentOutOfRangeException(parameters[2].Name);
            }

            XPathStep curNode = null;

            string nameTest = null;
            string attributeExpr = null;
            string primaryExpr = null;

            if (curIndex < xpathNodes.Count)
            {
                curNode = xpathNodes[curIndex];
                nameTest = curNode.NameTest;
                attributeExpr = curNode.AttributeExpr;
                primaryExpr = curNode.PrimaryExpr;
            }

            // The root step needs no parent key; whatever key was passed in is replaced by the
            // hive handle.
            if (curIndex == 0)
            {
                //handling root node
                //the root node should be HK.. plus key=""
                key = GetRootKey(xpathNodes[curIndex]);
                //ignore attributes
                m_hasDataRetrieved = false;
                m_hasSecurityIssue = false;

                //handling if root is root
                if (IntPtr.Zero != key)
                {
                    // The root element copies the step's own attribute and hive text, so an XPath
                    // written as [@key='HKCU'] still matches this element when GetData evaluates
                    // it later.
                    writer.WriteStartElement(nameTest);
                    writer.WriteAttributeString(attributeExpr, primaryExpr);
                    CreateXmlFromRegistry(writer, xpathNodes, curIndex + 1, key);
                    writer.WriteEndElement();
                    // The hive handle is closed only after every element below it has been
                    // written.
                    RegistryApi.Close(key);
                }

                //Throw SecurityException if there are one or more Unauthorized exceptions and no data are retrieved.
                //This would indicate user has no permission to access this registry.
                if (m_hasDataRetrieved == false && m_hasSecurityIssue == true)
                {
                    // Example: if every key along the path opens but each value read raises
                    // SecurityException, no value is written and the build ends here even though
                    // key elements were produced.
                    throw new ErrorGettingDataException();
                }
            }
            else
            {
                // Past the last step, only GetDocument adds content, listing every subkey and
                // value below key recursively; GetData relies on the element the caller already
                // wrote.
                if (curIndex < xpathNodes.Count)
                {
                    if (curNode.IsDescendantOrSelfLocationPath) //descendant-or-self::node()
                    {
                        CreateXmlForWildcardElement(writer, xpathNodes, curIndex, key);
                        return;
                    }

                    // A key step without a predicate selects any key, so GetNextMatchIndex counts
                    // it as one more level of depth, exactly like '*'.
                    if (("*" == nameTest) || (keyElementConstant == nameTest && attributeExpr == null))
                    {
                        //wildcard node
                        CreateXmlForWildcardElement(writer, xpathNodes, curIndex, key);
                        return;
                    }

                    // Reached only with a predicate; CreateXmlForKeyElement then requires it to be
                    // @name with a non-empty value.
                    if (keyElementConstant == nameTest)
                    {
                        CreateXmlForKeyElement(writer, xpathNodes, curIndex, key);
                        return;
                    }

                    if (valueElementConstant == nameTest)
                    {
                        CreateXmlForValueElement(writer, xpathNodes, curIndex, key);
                        return;
                    }

                    // An attribute step such as @name or @type is accepted only as the last step
                    // and without a value. Nothing is written for it; GetData's SelectNodes picks
                    // the attribute from the element written for the previous step.
                    if (nameTest.Length == 0)
                    {
                        if (typeAttributeConstant == attributeExpr ||
                            nameAttributeConstant == attributeExpr)
                        {
                            if (primaryExpr == null && curIndex == xpathNodes.Count - 1)
                            {
                                return;
                            }
                        }
                    }

                    // Any other element name, a non-final attribute step, or an attribute step
                    // with a value falls outside the supported dialect.
                    throw new UnsupportedXPathException();
                }

                //Call EnumerateKey to list subkeys and values.
                if (m_isGettingDocument)
                {
                    //Bit set to true when GetDocument is called.
                    EnumerateKey(writer, key, false);
                }
            }
            return;
        }

        /// <summary>
        /// Searches below key for the step at nextMatchIndex. Each subkey is opened and passed to
        /// CreateXmlCheckingKeyMatch, which descends or tests it. Then, if the step is a value step
        /// and the required depth is reached, this key's own values are tested. wildcardLevel is
        /// the number of key levels still to descend, or -1 for any depth; pendingPath holds
        /// traversed key names not yet written; isMatched is set when anything below key was
        /// written.
        /// </summary>
        private void CreateXmlWithWildcard(XmlTextWriter writer, XPathStepCollection xpathNodes, IntPtr key, int wildcardLevel, int nextMatchIndex,
                                           ref Stack<string> pendingPath, ref bool isMatched)
        {
            ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
            if (writer == null)
            {
                throw new ArgumentNullException(parameters[0].Name);
            }
            if (xpathNodes == null)
            {
                throw new ArgumentNullException(parameters[1].Name);
            }
            if (pendingPath == null)
            {
                throw new ArgumentNullException(parameters[5].Name);
            }
            // The search always starts from an open key: the hive or the key written for the step
            // before the wildcard.
            if (IntPtr.Zero == key)
            {
                throw new ArgumentOutOfRangeException(parameters[2].Name);
            }
            if (wildcardLevel > xpathNodes.Count)
            {
                throw new ArgumentOutOfRangeException(parameters[3].Name);
            }
            if (nextMatchIndex < 0 || nextMatchIndex > xpathNodes.Count)
            {
                throw new ArgumentOutOfRangeException(parameters[4].Name);
            }

            string nameTest = xpathNodes[nextMatchIndex].NameTest;
            string attributeExpr = xpathNodes[nextMatchIndex].AttributeExpr;
            string primaryExpr = xpathNodes[nextMatchIndex].PrimaryExpr;

            // Both name lists are read before any subkey is searched, so the value scan below uses
            // the names as they were when this key was entered.
            string[] subKeyNames = RegistryApi.GetSubKeyNames(key);
            string[] valueNames = RegistryApi.GetValueNames(key);

            IntPtr subKey = IntPtr.Zero;
            foreach (string subKeyName in subKeyNames)
            {
                try
                {
                    // A zero handle skips the subkey without output; a SecurityException skips it
                    // too but marks the build as denied.
                    subKey = RegistryApi.OpenSubKey(key, subKeyName);
                    if (IntPtr.Zero != subKey)
                    {
                        CreateXmlCheckingKeyMatch(writer, xpathNodes, wildcardLevel, nextMatchIndex, ref pendingPath,
                                              ref isMatched, subKey, subKeyName);
                        RegistryApi.Close(subKey);
                    }

                }
                catch (SecurityException)
                {
                    m_hasSecurityIssue = true;
                }
            }

            if (valueElementConstant == nameTest && 0 >= wildcardLevel)
            {
                string valName, valType, valData;
                // found is cleared after the first matching value, which ends the loop.
                bool found = true;
                for (int i = 0; i < (valueNames.Length) && found != false; i++)
                {
                    valName = valueNames[i];
                    try
                    {
                        // Only a zero status from RegistryApi.GetValue counts as a readable value;
                        // any other status skips the value silently.
                        if (0 == RegistryApi.GetValue(key, valName, out valData, out valType))
                        {
                            // No predicate matches any value; @name and @type compare the step's
                            // text ordinally with the value's name or type.
                            if (null == attributeExpr ||
                                (nameAttributeConstant == attributeExpr && primaryExpr == valName) ||
                                (typeAttributeConstant == attributeExpr && primaryExpr == valType))
                            {
                                //write start elements for pending elements here.
                                WriteStartPendingKeys(writer, pendingPath);
                                // The value step goes back to the dispatcher on the same key, so
                                // CreateXmlForValueElement writes every value of the key that
                                // matches the step's own predicate; stopping the loop afterwards
                                // keeps those values from being written twice.
                                CreateXmlFromRegistry(writer, xpathNodes, nextMatchIndex, key);
                                isMatched = true;
                                // The pending keys are now open elements, so the stack is emptied;
                                // the callers in CreateXmlCheckingKeyMatch then find it empty,
                                // skip their pop and close their element instead.
                                pendingPath.Clear();
                                //Each time the GetValues for subkey, the default value would be the first element in returned String[].
                                //Only the first default value after match is needed and the other default values should be ignored.
                                found = false;
                            }
                        }
                    }
                    catch (SecurityException)
                    {
                        m_hasSecurityIssue = true;
                    }
                }
            }
        }


        /// <summary>
        /// Writes the contents of key as XML: one key element with a name attribute per subkey,
        /// then one value element with name, type and data text per readable value. With isOneLevel
        /// false, each key element also holds that subkey's contents recursively; with true, the
        /// key elements stay empty. Example: a key with subkey A and value v gives an element for A
        /// followed by a value element named v.
        /// </summary>
        private void EnumerateKey(XmlTextWriter writer, IntPtr key, bool isOneLevel)
        {
            ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
            if (writer == null)
            {
                throw new ArgumentNullException(parameters[0].Name);
            }
            if (IntPtr.Zero == key)
            {
                throw new ArgumentOutOfRangeException(parameters[1].Name);
            }

            IntPtr subKey;
            string valType, valData;

            string[] subKeyNames = RegistryApi.GetSubKeyNames(key);
            string[] valueNames = RegistryApi.GetValueNames(key);

            foreach (string subKeyName in subKeyNames)
            {
                // The key element is opened before the subkey is and closed after, so a subkey
                // that cannot be opened or is denied still appears as an empty key element.
                writer.WriteStartElement(keyElementConstant);
                writer.WriteAttributeString(nameAttributeConstant, subKeyName);

                if (!isOneLevel)
                {
                    try
                    {
                        subKey = RegistryApi.OpenSubKey(key, subKeyName);

                        if (IntPtr.Zero != subKey)
                        {
                            EnumerateKey(writer, subKey, isOneLevel);
                            RegistryApi.Close(subKey);
                        }
                    }
                    catch (SecurityException)
                    {
                        m_hasSecurityIssue = true;
                    }
                }
                writer.WriteEndElement();
            }

            // Values follow all subkey elements, so each level lists its keys first.
            foreach (string valueName in valueNames)
            {
                try
                {
                    if (0 == RegistryApi.GetValue(key, valueName, out valData, out valType))
                    {
                        writer.WriteStartElement(valueElementConstant);
                        writer.WriteAttributeString(nameAttributeConstant, valueName);
                        writer.WriteAttributeString(typeAttributeConstant, valType);
                        writer.WriteString(valData);
                        writer.WriteEndElement();

                        // Writing a value is what marks the build as having retrieved data.
                        m_hasDataRetrieved = true;
                    }
                }
                catch (SecurityException)
                {
                    m_hasSecurityIssue = true;
                }

            }
        }

        private void GetNextMatchIndex(XPathStepCollection xpathNodes, int curIndex, ref int wildcardLevel, ref int nextMactchIndex)
        {
            ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
            if (xpathNodes == null)
            {
                throw new ArgumentNullException(parameters[0].Name);
            }
            if (curIndex < 0 || curIndex > xpathNodes.Count)
            {
                throw new ArgumentOutOfRangeException(parameters[1].Name);
            }
            if (curIndex < xpathNodes.Count)
            {
                string nameTest = xpathNodes[curIndex].NameTest;
                string attributeExpr = xpathNodes[curIndex].AttributeExpr;
                string primaryExpr = xpathNodes[curIndex].PrimaryExpr;
                if (xpathNodes[curIndex].IsDescendantOrSelfLocationPath) //descendant-or-self::node()
                {
                    // -1 overrides any count gathered so far and stays for the rest of the walk.
                    wildcardLevel = -1;
                    GetNextMatchIndex(xpathNodes, curIndex + 1, ref wildcardLevel, ref nextMactchIndex);
                    return;
                }
                if (nameTest == "*" || (nameTest == "key" && attributeExpr == null))
                {
                    if ((-1 == wildcardLevel))
                    {
                        GetNextMatchIndex(xpathNodes, curIndex + 1, ref wildcardLevel,
                                                      ref nextMactchIndex);
                    }
                    else
                    {
                        wildcardLevel = wildcardLevel + 1;
                        GetNextMatchIndex(xpathNodes, curIndex + 1, ref wildcardLevel,
                                                      ref nextMactchIndex);
                    }
                }
                else
                {
                    // A key or value step with a predicate, a bare value step or an attribute step
                    // stops the walk here.
                    nextMactchIndex = curIndex;
                    return;
                }
            }
            else
            {
                // All remaining steps were wildcards; Count tells CreateXmlForWildcardElement to
                // list the key instead of searching.
                nextMactchIndex = curIndex;
                return;
            }
        }

        private static IntPtr GetRootKey(XPathStep rootNode)
        {
            ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
            if (rootNode == null)
            {
                throw new ArgumentNullException(parameters[0].Name);
            }

            IntPtr rootKeyHandle = IntPtr.Zero;

            if ((rootElementConstant != rootNode.NameTest) || (rootAttributeConstant != rootNode.AttributeExpr))
            {
                throw new UnsupportedXPathException();
            }

            if ("HKEY_CLASSES_ROOT" == rootNode.PrimaryExpr || "HKCR" == rootNode.PrimaryExpr)
            {
                rootKeyHandle = new IntPtr(hkeyClassesRoot);
            }
            else if ("HKEY_CURRENT_USER" == rootNode.PrimaryExpr || "HKCU" == rootNode.PrimaryExpr)
            {
                rootKeyHandle = new IntPtr(hkeyCurrentUser);
            }
            else if ("HKEY_LOCAL_MACHINE" == rootNode.PrimaryExpr || "HKLM" == rootNode.PrimaryExpr)
            {
                rootKeyHandle = new IntPtr(hkeyLocalMachine);
            }
            else if ("HKEY_USERS" == rootNode.PrimaryExpr || "HKU" == rootNode.PrimaryExpr)
            {
                rootKeyHandle = new IntPtr(hkeyUsers);
            }
            else if ("HKEY_CURRENT_CONFIG" == rootNode.PrimaryExpr || "HKCC" == rootNode.PrimaryExpr)
            {
                rootKeyHandle = new IntPtr(hkeyCurrentConfig);
            }
            else
            {
                throw new UnsupportedXPathException();
            }
            return rootKeyHandle;
        }

        //curIndex point to the node having wildcard.
        //Enum Value node for Subkeys ,when wildcard reaches the level where node is Value,has the following rules:
        //      case 1, there are subkeys, only return the first found subkey.
        //      case 2, there are no more subkeys, return the value specified by the Xpath.
        //      case 3, no value is found, return the first value.
        private void CreateXmlForWildcardElement(XmlTextWriter writer, XPathStepCollection xpathNodes, int curIndex, IntPtr key)
        {
            ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
            if (writer == null)
            {
                throw new ArgumentNullException(parameters[0].Name);
            }
            if (xpathNodes == null)
            {
                throw new ArgumentNullException(parameters[1].Name);
            }
            // curIndex must point at a real step after the root.
            if (curIndex <= 0 || curIndex >= xpathNodes.Count)
            {
                throw new ArgumentOutOfRangeException(parameters[2].Name);
            }
            if (IntPtr.Zero == key)
            {
                throw new ArgumentOutOfRangeException(parameters[3].Name);
            }

            // Counting starts at zero levels and at the wildcard step itself; GetNextMatchIndex
            // advances both.
            int wildcardLevel = 0;
            int nextMatchIndex = curIndex;

            //Get the level of wildcard which is lead by two '/' characters. 
            GetNextMatchIndex(xpathNodes, curIndex, ref wildcardLevel, ref nextMatchIndex);

            // A concrete step remains after the wildcards, so the subtree is searched for it.
            if (nextMatchIndex < xpathNodes.Count)
            {
                // Each wildcard expansion starts with an empty pending stack, because the element
                // for key itself was already written by the caller.
                Stack<string> pendingPath = new Stack<string>();
                bool isMatched = false;

                try
                {
                    CreateXmlWithWildcard(writer, xpathNodes, key, wildcardLevel, nextMatchIndex,
                                          ref pendingPath, ref isMatched);
                }
                catch (SecurityException)
                {
                    // A denial raised while searching is recorded and ends the search for this
                    // step.
                    m_hasSecurityIssue = true;
                }

            }
            else
            {
                EnumerateKey(writer, key, (1 == wildcardLevel && !m_isGettingDocument) ? true : false);
            }
        }

        private void CreateXmlForKeyElement(XmlTextWriter writer, XPathStepCollection xpathNodes, int curIndex, IntPtr key)
        {
            ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
            if (writer == null)
            {
                throw new ArgumentNullException(parameters[0].Name);
            }
            if (xpathNodes == null)
            {
                throw new ArgumentNullException(parameters[1].Name);
            }
            if (curIndex <= 0 || curIndex >= xpathNodes.Count)
            {
                throw new ArgumentOutOfRangeException(parameters[2].Name);
            }
            if (IntPtr.Zero == key)
            {
                throw new ArgumentOutOfRangeException(parameters[3].Name);
            }

            string nameTest = xpathNodes[curIndex].NameTest;
            string attributeExpr = xpathNodes[curIndex].AttributeExpr;
            string primaryExpr = xpathNodes[curIndex].PrimaryExpr;

            //Only name="x" are supported in xPath
            if (nameAttributeConstant == attributeExpr && !String.IsNullOrEmpty(primaryExpr))
            {
                try
                {
                    IntPtr subKey = RegistryApi.OpenSubKey(key, primaryExpr);

                    if (IntPtr.Zero != subKey)
                    {
                        writer.WriteStartElement(nameTest);
                        writer.WriteAttributeString(attributeExpr, primaryExpr);
                        CreateXmlFromRegistry(writer, xpathNodes, curIndex + 1, subKey);
                        writer.WriteEndElement();
                        RegistryApi.Close(subKey);
                    }
                }
                catch (SecurityException)
                {
                    // A denied subkey is recorded and produces no element.
                    m_hasSecurityIssue = true;
                }
            }
            else
            {
                // Other predicates, such as key[@type=...] or an empty name, fall outside the
                // dialect.
                throw new UnsupportedXPathException();
            }
        }

        private void CreateXmlForValueElement(XmlTextWriter writer, XPathStepCollection xpathNodes, int curIndex, IntPtr key)
        {
            ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
            if (writer == null)
            {
                throw new ArgumentNullException(parameters[0].Name);
            }
            if (xpathNodes == null)
            {
                throw new ArgumentNullException(parameters[1].Name);
            }
            if (curIndex <= 0 || curIndex >= xpathNodes.Count)
            {
                throw new ArgumentOutOfRangeException(parameters[2].Name);
            }
            if (IntPtr.Zero == key)
            {
                throw new ArgumentOutOfRangeException(parameters[3].Name);
            }

            string nameTest = xpathNodes[curIndex].NameTest;
            string attributeExpr = xpathNodes[curIndex].AttributeExpr;
            string primaryExpr = xpathNodes[curIndex].PrimaryExpr;

            XPathStep node;
            // Example: value[@name='v']/@type is accepted, while value[@name='v']/key[@name='x']
            // or two steps after the value step throw.
            if (curIndex < xpathNodes.Count - 1)
            {
                if (curIndex == xpathNodes.Count - 2)
                {
                    node = xpathNodes[xpathNodes.Count - 1];
                    if (!String.IsNullOrEmpty(node.NameTest) || String.IsNullOrEmpty(node.AttributeExpr) || !String.IsNullOrEmpty(node.PrimaryExpr))
                    {
                        throw new UnsupportedXPathException();
                    }
                }
                else
                {
                    throw new UnsupportedXPathException();
                }
            }

            string valType, valData;

            // Reads only the named value; if the read fails, nothing is written and no error is
            // raised.
            if (nameAttributeConstant == attributeExpr)
            {
                //name="ValueName"
                try
                {
                    if (0 == RegistryApi.GetValue(key, primaryExpr, out valData, out valType))
                    {
                        writer.WriteStartElement(nameTest);
                        writer.WriteAttributeString(attributeExpr, primaryExpr);
                        writer.WriteAttributeString(typeAttributeConstant, valType);
                        writer.WriteString(valData);
                        writer.WriteEndElement();
                        m_hasDataRetrieved = true;
                    }
                }
                catch (SecurityException)
                {
                    m_hasSecurityIssue = true;
                }
            }
            else if ((typeAttributeConstant == attributeExpr) || (attributeExpr == null))
            {
                //type="ValueType"
                try
                {
                    string[] valueNames = RegistryApi.GetValueNames(key);
                    foreach (string valName in valueNames)
                    {
                        if (0 == RegistryApi.GetValue(key, valName, out valData, out valType))
                        {
                            if (null == attributeExpr || ((typeAttributeConstant == attributeExpr) && (valType == primaryExpr)))
                            {
                                writer.WriteStartElement(nameTest);
                                writer.WriteAttributeString(nameAttributeConstant, valName);
                                writer.WriteAttributeString(typeAttributeConstant, valType);
                                writer.WriteString(valData);
                                writer.WriteEndElement();
                                m_hasDataRetrieved = true;
                            }
                        }
                    }
                }
                catch (SecurityException)
                {
                    // The try covers the whole scan, so a denial stops it and values after the
                    // denied one are not written.
                    m_hasSecurityIssue = true;
                }
            }
            else
            {
                throw new UnsupportedXPathException();
            }
        }

        //To write all pending key elements  when full Xpath matched.
        private static void WriteStartPendingKeys(XmlTextWriter writer, Stack<string> pendingPath)
        {
            ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
            if (writer == null)
            {
                throw new ArgumentNullException(parameters[0].Name);
            }
            if (pendingPath == null)
            {
                throw new ArgumentNullException(parameters[1].Name);
            }

            // Stack.ToArray lists the most recently pushed name first, so the loop runs backward
            // to open the outermost key first. Example: pushes A then B give [B, A], which writes
            // A and then B nested inside it.
            string[] keyNames = pendingPath.ToArray();
            for (int i = keyNames.Length - 1; i >= 0; i--)
            {
                string keyName = keyNames[i];
                // The elements are left open; each CreateXmlCheckingKeyMatch level that pushed a
                // name closes its own element once it sees the match.
                writer.WriteStartElement(keyElementConstant);
                writer.WriteAttributeString(nameAttributeConstant, keyName);
            }

        }

        /// <summary>
        /// Decides what a subkey found during a wildcard search contributes. At level -1 the subkey
        /// is compared with a key step by name, and if it does not match it is searched further at
        /// unbounded depth. At a positive level the search descends one level without testing, and
        /// at level 0 the subkey is only tested. Names pushed on pendingPath become open key
        /// elements only when something below matches, and this method closes the element for
        /// keyName once its local matched flag is set.
        /// </summary>
        private void CreateXmlCheckingKeyMatch(XmlTextWriter writer, XPathStepCollection xpathNodes, int wildcardLevel,
                                               int nextMatchIndex, ref Stack<string> pendingPath,
                                               ref bool isMatched, IntPtr key, string keyName)
        {
            ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
            if (writer == null)
            {
                throw new ArgumentNullException(parameters[0].Name);
            }
            if (xpathNodes == null)
            {
                throw new ArgumentNullException(parameters[1].Name);
            }
            if (pendingPath == null)
            {
                throw new ArgumentNullException(parameters[4].Name);
            }
            if (keyName == null)
            {
                throw new ArgumentNullException(parameters[7].Name);
            }
            if (keyName.Length == 0)
            {
                throw new ArgumentOutOfRangeException(parameters[7].Name);
            }
            if (IntPtr.Zero == key)
            {
                throw new ArgumentOutOfRangeException(parameters[6].Name);
            }
            if (wildcardLevel > xpathNodes.Count)
            {
                throw new ArgumentOutOfRangeException(parameters[2].Name);
            }
            if (nextMatchIndex < 0 || nextMatchIndex > xpathNodes.Count)
            {
                throw new ArgumentOutOfRangeException(parameters[3].Name);
            }

            //the nextMatchIndex should not exceed X3, that is 1,2,3
            Debug.Assert(nextMatchIndex <= xpathNodes.Count);

            string nameTest = xpathNodes[nextMatchIndex].NameTest;
            string primaryExpr = xpathNodes[nextMatchIndex].PrimaryExpr;

            // Kept apart from isMatched so that only a match inside this subkey closes this
            // subkey's element; isMatched then reports the match up to the caller.
            bool matched = false;

            if (-1 == wildcardLevel)
            {
                //There are no nodes before this node.
                //There are endless wildcard levels which are not specified explicitly, marked by -1.
                //Should keep finding until a key match the xpath node, if found then start writing and matching remaining Xpath nodes against the paths.
                if (keyElementConstant == nameTest && keyName == primaryExpr)
                //if the nameTest variable is "key", need to check further for the primaryExpr variable
                {
                    //write start elements for pending elements here.
                    WriteStartPendingKeys(writer, pendingPath);
                    // The matched subkey and the step at nextMatchIndex go back to
                    // CreateXmlFromRegistry, which handles that step and the ones after it against
                    // this subkey.
                    CreateXmlFromRegistry(writer, xpathNodes, nextMatchIndex, key);
                    isMatched = true;
                    pendingPath.Clear();
                }
                else
                {
                    //pendingPath collect subkeys which not match the Xpath expression. 
                    //Those pending subKeys should be written only if all the pended Xpath nodes matched .
                    pendingPath.Push(keyName); //Record the current key which didn't match.

                    // The level stays -1, so the search continues at every depth below this
                    // subkey.
                    CreateXmlWithWildcard(writer, xpathNodes, key, wildcardLevel, nextMatchIndex,
                                      ref pendingPath, ref matched);
                    if (pendingPath.Count > 0)
                    {
                        //After code executed in CreateXmlWithWildcard, if current subkeys matched, then the key is removed
                        //from pendingPath stack; if current key brunch not match the Xpath, current key is removed. Anyway, 
                        //only exists subkeys in pendingPath which match the Xpath are wanted. Hence, pops them out if is not 
                        //removed.
                        pendingPath.Pop();
                    }

                    if (matched)
                    {
                        isMatched = true;
                        // Closes the key element for keyName that WriteStartPendingKeys opened
                        // from the stack when the match below was written.
                        writer.WriteEndElement();
                    }
                }
            }
            else if (wildcardLevel > 0)
            {
                // Example: with level 2 at the hive, subkey S is pushed and searched with level 1,
                // and its subkey T is pushed and searched with level 0, where T's values are
                // tested.
                pendingPath.Push(keyName);
                CreateXmlWithWildcard(writer, xpathNodes, key, wildcardLevel - 1, nextMatchIndex, ref pendingPath, ref matched);

                if (pendingPath.Count > 0)
                {
                    pendingPath.Pop();
                }

                if (matched)
                {
                    isMatched = true;
                    writer.WriteEndElement();
                }
            }
            //there is at least one node before this node key, that's because wildcardLevel 0
            else if (keyElementConstant == nameTest && keyName == primaryExpr)
            {
                //write start elements for pending elements here.
                WriteStartPendingKeys(writer, pendingPath);
                CreateXmlFromRegistry(writer, xpathNodes, nextMatchIndex, key);
                isMatched = true;
                pendingPath.Clear();
            }
        }
        #endregion
    }
}
