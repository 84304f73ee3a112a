/*
 * Answers XPath queries over the local file system by building an XML view of only the part of the
 * disk that the query can reach. GetData and GetDocument check their arguments, set the shared
 * m_isGettingDocument flag, parse the XPath into steps and clean those steps with
 * ReBuildXPathNodeCol. They then start the recursive walk GetXmlDocByXPath at step 0 with an empty
 * path. The walk hands each step to a drive/name handler, a star handler or a double-slash
 * handler, and these add one nested child element per directory or file, carrying name, type,
 * time, flag and version attributes. Each element is hung under its parent's element, which is
 * found by turning the parent path back into an XPath with GetXpath, so parents must be added
 * before their contents. GetData then runs the caller's XPath against the built document, while
 * GetDocument returns the whole document as text.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Globalization;
using System.Diagnostics;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using IXVEVO.ProactiveServices.DataAdaptors.Exceptions;

namespace IXVEVO.ProactiveServices.DataAdaptors
{
    /// <summary>
    /// Implements IDataAdaptor for file-system data; its only instance state is the
    /// m_isGettingDocument flag, which each entry point overwrites before using it.
    /// </summary>
    public class FileSystem : IDataAdaptor
    {
        /// <summary>
        /// Attribute names written on child elements; drives, directories and files each write a
        /// different subset of them, so a query cannot assume every element carries every
        /// attribute.
        /// </summary>
        struct attributeName
        {
            internal const string name = "name";
            internal const string extension = "extension";
            internal const string readOnly = "readOnly";
            internal const string creationTime = "creationTime";
            internal const string size = "size";
            internal const string type = "type";
            internal const string lastWriteTime = "lastWriteTime";
            internal const string lastAccessTime = "lastAccessTime";
            internal const string archive = "archive";
            internal const string system = "system";
            internal const string hidden = "hidden";
            internal const string compressed = "compressed";
            internal const string encrypted = "encrypted";
            internal const string normal = "normal";
            internal const string reparsePoint = "reparsePoint";
            internal const string offline = "offline";
            internal const string sparseFile = "sparseFile";
            internal const string temporary = "temporary";
            internal const string fileVersion = "fileVersion";
            internal const string productVersion = "productVersion";
        }

        /// <summary>
        /// Values of the type attribute, also used by GetTargetObjectInfo to choose which attribute
        /// builder runs and whether the element becomes the document root.
        /// </summary>
        struct fileObjectType
        {
            internal const string Drive = "Drive";
            internal const string Directory = "Directory";
            internal const string Regular = "Regular";
        }

        #region private const variable
        /// <summary>
        /// Element name of every node in the built document, and the only name test
        /// ReBuildXPathNodeCol lets through after a double-slash step.
        /// </summary>
        private const string cChild = "child";
        private const string cFalse = "false";
        private const string cTrue = "true";
        /// <summary>
        /// Format for all timestamp attributes: second precision, no fractional part and no zone
        /// marker, although every value written with it is a UTC time.
        /// </summary>
        private const string cTimeFormat = "yyyy-MM-ddTHH:mm:ss";
        #endregion

        #region private variable
        /// <summary>
        /// Set by GetData to false and by GetDocument to true before ReBuildXPathNodeCol runs; when
        /// true, the rebuilt steps end in a double-slash step so the whole subtree under the target
        /// is written.
        /// </summary>
        private bool m_isGettingDocument;
        #endregion

        #region public property
        /// <summary>
        /// Not supported by this adaptor: reading always throws LocationMeaningLessException, and
        /// writing throws it too once the value has passed the null and empty checks.
        /// </summary>
        public string Location
        {
            get
            {
                throw new LocationMeaningLessException();
            }
            set
            {
                // A property setter has one parameter, the implicit value, so index 0 gives the
                // name reported in the argument exceptions.
                System.Reflection.ParameterInfo[] parameterInfo = System.Reflection.MethodBase.GetCurrentMethod().GetParameters();
                if (value == null)
                {
                    throw new System.ArgumentNullException(parameterInfo[0].Name);
                }
                if (value.Length == 0)
                {
                    throw new System.ArgumentOutOfRangeException(parameterInfo[0].Name);
                }
                throw new LocationMeaningLessException();
            }
        }
        #endregion


        #region public method
        public string GetXpath(string inputValue)
        {
            System.Reflection.ParameterInfo[] parameterInfo = System.Reflection.MethodBase.GetCurrentMethod().GetParameters();
            if (inputValue == null)
            {
                throw new System.ArgumentNullException(parameterInfo[0].Name);
            }
            if (inputValue.Length == 0)
            {
                throw new System.ArgumentOutOfRangeException(parameterInfo[0].Name);
            }
            string input = inputValue;
            // Both separator characters are split on, so paths written with / or \ give the same
            // steps; a leading separator yields an empty first segment that adds nothing.
            string[] words = input.Split(new char[2] { System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar });
            System.Text.StringBuilder sb = new StringBuilder();
            sb.Append("/");
            string lastOneWord = string.Empty;
            // if user type something like abc//**//**, GetXmlDocByXPath will treat it same as abc//* or abc//
            // if inputpath is *, then user needs to use /*, otherwise it will be invalid xpath
            for (int wordsIndex = 0; wordsIndex < words.Length; wordsIndex++)
            {
                // Empty segments at the very start or end are ignored, as in the trailing one from
                // C:\; only inner empty segments mean a double slash.
                if (wordsIndex != 0 && wordsIndex != words.Length - 1 && words[wordsIndex].Length == 0)
                {
                    sb.Append("//");
                }
                else if (words[wordsIndex].Length != 0)
                {
                    // The separating slash is written only after a non-empty segment, because the
                    // // branch above already ends in a slash.
                    if (lastOneWord.Length != 0)
                    {
                        sb.Append("/");
                    }
                    if (words[wordsIndex] == "*")
                    {
                        sb.Append("*");
                    }
                    else
                    {
                        // The segment is inserted as it stands between double quotes, matching the
                        // name attribute that the attribute builders write for directories and
                        // files.
                        sb.Append("child[@name=\"" + words[wordsIndex] + "\"]");
                    }
                }
                lastOneWord = words[wordsIndex];
            }
            return sb.ToString();
        }

        /// <summary>
        /// Checks the parsed steps and shapes them for the recursive walk. A step whose PrimaryExpr
        /// holds a character not allowed in a file name throws UnsupportedXPathException, except
        /// for a colon in step 0, which is how a drive such as D: is written. Steps are copied in
        /// order, but after a kept double-slash step the following steps are dropped until one
        /// whose NameTest is child appears. Step 0 is always kept, so the result is non-empty
        /// whenever the input is, and the last-step check below needs that.
        /// </summary>
        private XPathStepCollection ReBuildXPathNodeCol(XPathStepCollection inputXPathStepCol)
        {
            string[] invalidChar = {  "/", "\\", "<", ">", ":", "*", "?", "\"", "|" };
            XPathStepCollection newXPathStepCol = new XPathStepCollection();
            // Holds whether the last kept step was a double-slash step; it starts false so that
            // step 0 is always kept.
            bool prevLocPath = false;
            for (int count = 0; count <= inputXPathStepCol.Count - 1; count++)
            {
                if (!string.IsNullOrEmpty(inputXPathStepCol[count].PrimaryExpr))
                {
                    for (int charIndex = 0; charIndex < invalidChar.Length; charIndex++)
                    {
                        if (inputXPathStepCol[count].PrimaryExpr.Contains(invalidChar[charIndex]))
                        {
                            // dirive like D:\, it can be the only existing case that colon can in the primaryexpr
                            if (!(count == 0 && invalidChar[charIndex] == ":"))
                            {
                                throw new UnsupportedXPathException();
                            }
                        }
                    }

                }
                //e.g, if user input abc//**//**, after parser, there will be 4 stepexpr. Since we do not support descculditionsor self locationpath more than 1 like in the xpath example abc//**//**, the second LocationPath need to be eleminanted  
                if (!prevLocPath || (inputXPathStepCol[count].NameTest != null && inputXPathStepCol[count].NameTest == cChild))
                {
                    newXPathStepCol.Add(inputXPathStepCol[count]);
                    // Only kept steps update the flag, so a run of dropped steps still counts as
                    // following the same double slash.
                    prevLocPath = inputXPathStepCol[count].IsDescendantOrSelfLocationPath;
                }
            }
            // when user configure something like abcd//*, declare it as descendant or self locationpath so that, we know user wants to capture abcd or all its child and sub folder.
            if (m_isGettingDocument && !newXPathStepCol[newXPathStepCol.Count-1].IsDescendantOrSelfLocationPath)
            {
                // A bare step with only the double-slash flag set and NameTest, AttributeExpr and
                // PrimaryExpr left null; as the last step it makes GetDoubleSlashNode list the
                // whole subtree.
                XPathStep starNodeAftrDoubleSlash = new XPathStep();
                starNodeAftrDoubleSlash.IsDescendantOrSelfLocationPath = true;
                newXPathStepCol.Add(starNodeAftrDoubleSlash);
            }
            return newXPathStepCol;
        }

        /// <summary>
        /// Builds the file-system document for the steps of xPath and then evaluates that same
        /// xPath against it, so the walk only has to produce a superset of the matches and
        /// XmlDocument.SelectNodes does the final selection. A drive that does not exist leaves the
        /// document empty, which gives an empty list rather than an error.
        /// </summary>
        public XmlNodeList GetData(IRadarHostingApplicationFacade rha, string xPath, AtomDataType type, Device device)
        {
            // Index 1 is xPath and index 2 is type, matching the declared parameter order, so the
            // exceptions report the real parameter names.
            System.Reflection.ParameterInfo[] parameterInfo = System.Reflection.MethodBase.GetCurrentMethod().GetParameters();
            if (xPath == null)
            {
                throw new System.ArgumentNullException(parameterInfo[1].Name);
            }
            if (xPath.Length == 0)
            {
                throw new System.ArgumentOutOfRangeException(parameterInfo[1].Name);
            }
            // defensive programming
            if (!Enum.IsDefined(typeof(AtomDataType), type))
            {
                throw new System.ArgumentOutOfRangeException(parameterInfo[2].Name);
            }

            // None passes the IsDefined check but names no data type, so it is rejected on its
            // own.
            if (type == AtomDataType.None)
            {
                throw new System.ArgumentOutOfRangeException(parameterInfo[2].Name);
            }

            // Must be set before ReBuildXPathNodeCol, which reads it; false keeps the steps as
            // written, with no subtree step added.
            m_isGettingDocument = false;
            FileSystemXPathParser xPathParser = new FileSystemXPathParser();
            // use FileSystemXPathParser to get all path with last path steup that indicate what kind of information to retireve
            XPathStepCollection xPathStepCol = xPathParser.Parse(xPath);
            XmlDocument fileXmlDoc = new XmlDocument();
            // check each point , if illegal, throw unsupporte xepressioon exception, else return a new XpathStepCollection that easy to retrive info recursively
            xPathStepCol = ReBuildXPathNodeCol(xPathStepCol);
            // The walk starts at step 0 with an empty path, and GetNormalNode turns a named step 0
            // into the drive root; a star or double-slash step 0 would pass this empty path to
            // GetXpath, which throws ArgumentOutOfRangeException.
            GetXmlDocByXPath(xPathStepCol, 0, fileXmlDoc, string.Empty);
            return fileXmlDoc.SelectNodes(xPath);
        }

        /// <summary>
        /// Runs the same pipeline as GetData with m_isGettingDocument set, so the target and
        /// everything under it is written, and returns the whole built document as XML text instead
        /// of querying it; an empty document yields an empty string.
        /// </summary>
        public string GetDocument(IRadarHostingApplicationFacade rha, string xPath, AtomDataType type, Device device)
        {
            System.Reflection.ParameterInfo[] parameterInfo = System.Reflection.MethodBase.GetCurrentMethod().GetParameters();
            if (xPath == null)
            {
                throw new System.ArgumentNullException(parameterInfo[1].Name);
            }
            if (xPath.Length == 0)
            {
                throw new System.ArgumentOutOfRangeException(parameterInfo[1].Name);
            }
            // Only ReBuildXPathNodeCol reads this flag, so setting it before the type checks has
            // no effect when they throw.
            m_isGettingDocument = true;
            // defensive programming
            if (!Enum.IsDefined(typeof(AtomDataType), type))
            {
                throw new System.ArgumentOutOfRangeException(parameterInfo[2].Name);
            }

            if (type == AtomDataType.None)
            {
                throw new System.ArgumentOutOfRangeException(parameterInfo[2].Name);
            }
            FileSystemXPathParser xPathParser = new FileSystemXPathParser();
            XPathStepCollection xPathStepCol = xPathParser.Parse(xPath);
            XmlDocument fileXmlDoc = new XmlDocument();
            xPathStepCol = ReBuildXPathNodeCol(xPathStepCol);
            GetXmlDocByXPath(xPathStepCol, 0, fileXmlDoc, string.Empty);
            // The text holds the single drive root element and its descendants, with no XML
            // declaration, since the document was created empty.
            return fileXmlDoc.InnerXml;
        }
        #endregion

        /// <summary>
        /// Creates the attribute through the owning document, since an XmlElement only accepts
        /// attributes from its own document.
        /// </summary>
        private static void AppendXmlAttrib(XmlElement xmlElem, XmlDocument xmlDoc, string attrName, string attrValue)
        {
            XmlAttribute xa = xmlDoc.CreateAttribute(attrName);
            xa.Value = attrValue;
            xmlElem.Attributes.Append(xa);
        }

        /// <summary>
        /// Writes the attributes of the drive root. The name is the first two characters of the
        /// path, such as C: from C:\ or C:. A shorter path throws ArgumentOutOfRangeException,
        /// which GetNormalNode catches as an ArgumentException before any element is attached.
        /// Time, size and extension are written empty and readOnly is always false.
        /// </summary>
        private static void GetDriverObjectInfo(string curFilePath, XmlElement xmlElem, XmlDocument xmlDoc)
        {
            DirectoryInfo di = new DirectoryInfo(curFilePath);
            AppendXmlAttrib(xmlElem, xmlDoc, attributeName.name, curFilePath.Substring(0, 2));
            AppendXmlAttrib(xmlElem, xmlDoc, attributeName.extension, string.Empty);
            AppendXmlAttrib(xmlElem, xmlDoc, attributeName.readOnly, cFalse);
            AppendXmlAttrib(xmlElem, xmlDoc, attributeName.creationTime, string.Empty);
            AppendXmlAttrib(xmlElem, xmlDoc, attributeName.size, string.Empty);
            AppendXmlAttrib(xmlElem, xmlDoc, attributeName.lastWriteTime, string.Empty);
            AppendXmlAttrib(xmlElem, xmlDoc, attributeName.type, fileObjectType.Drive);
        }

        /// <summary>
        /// Writes the attributes of a directory element. Each FileAttributes flag is tested with a
        /// bitwise AND and written as true or false, and, unlike files, directories get no
        /// extension, size or version attributes.
        /// </summary>
        private static void GetDirectoryObjectInfo(string curFilePath, XmlElement xmlElem, XmlDocument xmlDoc)
        {
            DirectoryInfo di = new DirectoryInfo(curFilePath);
            // DirectoryInfo.Name is the last path segment, which is the same text GetXpath later
            // uses to find this element when it becomes a parent.
            AppendXmlAttrib(xmlElem, xmlDoc, attributeName.name, di.Name);
            if ((di.Attributes & FileAttributes.ReadOnly) == 0)
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.readOnly, cFalse);
            }
            else
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.readOnly, cTrue);
            }
            // UTC values and the invariant culture keep the text independent of the machine's time
            // zone and locale.
            AppendXmlAttrib(xmlElem, xmlDoc, attributeName.creationTime, di.CreationTimeUtc.ToString(cTimeFormat, CultureInfo.InvariantCulture));
            AppendXmlAttrib(xmlElem, xmlDoc, attributeName.lastAccessTime, di.LastAccessTimeUtc.ToString(cTimeFormat, CultureInfo.InvariantCulture));
            AppendXmlAttrib(xmlElem, xmlDoc, attributeName.lastWriteTime, di.LastWriteTimeUtc.ToString(cTimeFormat, CultureInfo.InvariantCulture));

            if ((di.Attributes & FileAttributes.Archive) == 0)
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.archive, cFalse);
            }
            else
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.archive, cTrue);
            }
            if ((di.Attributes & FileAttributes.System) == 0)
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.system, cFalse);
            }
            else
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.system, cTrue);
            }
            if ((di.Attributes & FileAttributes.Hidden) == 0)
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.hidden, cFalse);
            }
            else
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.hidden, cTrue);
            }
            if ((di.Attributes & FileAttributes.Compressed) == 0)
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.compressed, cFalse);
            }
            else
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.compressed, cTrue);
            }
            if ((di.Attributes & FileAttributes.Encrypted) == 0)
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.encrypted, cFalse);
            }
            else
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.encrypted, cTrue);
            }
            // Normal is written like any other flag, although the file system reports it only when
            // no other attribute is set.
            if ((di.Attributes & FileAttributes.Normal) == 0)
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.normal, cFalse);
            }
            else
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.normal, cTrue);
            }
            if ((di.Attributes & FileAttributes.ReparsePoint) == 0)
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.reparsePoint, cFalse);
            }
            else
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.reparsePoint, cTrue);
            }
            if ((di.Attributes & FileAttributes.Offline) == 0)
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.offline, cFalse);
            }
            else
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.offline, cTrue);
            }
            if ((di.Attributes & FileAttributes.SparseFile) == 0)
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.sparseFile, cFalse);
            }
            else
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.sparseFile, cTrue);
            }
            if ((di.Attributes & FileAttributes.Temporary) == 0)
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.temporary, cFalse);
            }
            else
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.temporary, cTrue);
            }
            AppendXmlAttrib(xmlElem, xmlDoc, attributeName.type, fileObjectType.Directory);
        }

        /// <summary>
        /// Writes the attributes of a regular file: the same flags and UTC times as a directory,
        /// plus extension, size in bytes and the file and product version strings.
        /// </summary>
        private static void GetFileObjectInfo(string curFilePath, XmlElement xmlElem, XmlDocument xmlDoc)
        {
            // get all file atrribute
            FileInfo fi = new FileInfo(curFilePath);
            AppendXmlAttrib(xmlElem, xmlDoc, attributeName.name, fi.Name);
            // The extension includes the leading dot, for example .txt for report.txt, and is
            // empty for a name that has none.
            AppendXmlAttrib(xmlElem, xmlDoc, attributeName.extension, fi.Extension);
            if ((fi.Attributes & FileAttributes.ReadOnly) == 0)
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.readOnly, cFalse);
            }
            else
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.readOnly, cTrue);
            }
            AppendXmlAttrib(xmlElem, xmlDoc, attributeName.creationTime, fi.CreationTimeUtc.ToString(cTimeFormat, CultureInfo.InvariantCulture));
            // An empty format string gives the general format, so a 1024-byte file is written as
            // 1024 with no group separators.
            AppendXmlAttrib(xmlElem, xmlDoc, attributeName.size, fi.Length.ToString(string.Empty, CultureInfo.InvariantCulture));
            AppendXmlAttrib(xmlElem, xmlDoc, attributeName.lastAccessTime, fi.LastAccessTimeUtc.ToString(cTimeFormat, CultureInfo.InvariantCulture));
            AppendXmlAttrib(xmlElem, xmlDoc, attributeName.lastWriteTime, fi.LastWriteTimeUtc.ToString(cTimeFormat, CultureInfo.InvariantCulture));
            if ((fi.Attributes & FileAttributes.Archive) == 0)
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.archive, cFalse);
            }
            else
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.archive, cTrue);
            }
            if ((fi.Attributes & FileAttributes.System) == 0)
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.system, cFalse);
            }
            else
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.system, cTrue);
            }
            if ((fi.Attributes & FileAttributes.Hidden) == 0)
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.hidden, cFalse);
            }
            else
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.hidden, cTrue);
            }
            if ((fi.Attributes & FileAttributes.Compressed) == 0)
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.compressed, cFalse);
            }
            else
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.compressed, cTrue);
            }
            if ((fi.Attributes & FileAttributes.Encrypted) == 0)
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.encrypted, cFalse);
            }
            else
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.encrypted, cTrue);
            }
            if ((fi.Attributes & FileAttributes.Normal) == 0)
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.normal, cFalse);
            }
            else
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.normal, cTrue);
            }
            if ((fi.Attributes & FileAttributes.ReparsePoint) == 0)
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.reparsePoint, cFalse);
            }
            else
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.reparsePoint, cTrue);
            }
            if ((fi.Attributes & FileAttributes.Offline) == 0)
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.offline, cFalse);
            }
            else
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.offline, cTrue);
            }
            if ((fi.Attributes & FileAttributes.SparseFile) == 0)
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.sparseFile, cFalse);
            }
            else
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.sparseFile, cTrue);
            }
            if ((fi.Attributes & FileAttributes.Temporary) == 0)
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.temporary, cFalse);
            }
            else
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.temporary, cTrue);
            }
            // Version data comes from the file's embedded version resource; a file without one
            // yields null versions, which are written as empty attributes.
            var myFileVersionInfo = FileVersionInfo.GetVersionInfo(curFilePath);
            if (myFileVersionInfo.FileVersion == null)
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.fileVersion, string.Empty);
            }
            else
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.fileVersion, myFileVersionInfo.FileVersion.ToString());
            }
            if (myFileVersionInfo.ProductVersion == null)
            {        
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.productVersion, string.Empty); 
            }
            else
            {
                AppendXmlAttrib(xmlElem, xmlDoc, attributeName.productVersion, myFileVersionInfo.ProductVersion.ToString()); 
            }
            AppendXmlAttrib(xmlElem, xmlDoc, attributeName.type, fileObjectType.Regular);
        }

        /// <summary>
        /// Creates one child element for curFilePath and attaches it. A drive becomes the
        /// document's root element, and a document can hold only one root, so one walk can add only
        /// one drive. Any other entry is appended under the node that xPath selects, and that node
        /// must already exist, so a parent path has to be written before its contents. A type
        /// outside the three known values still gets a child element, but with no attributes.
        /// </summary>
        private static void GetTargetObjectInfo(XmlDocument xmlDoc, string xPath, string curFilePath, string fileObjType)
        {
            XmlElement xmlElem;
            if (fileObjType == fileObjectType.Drive)
            {
                XmlNode nodeObj = xmlDoc;
                xmlElem = xmlDoc.CreateElement(cChild);
                GetDriverObjectInfo(curFilePath, xmlElem, xmlDoc);
                nodeObj.AppendChild(xmlElem);
            }
            else
            {
                // SelectSingleNode takes the first match, so if two elements share the same name
                // path the new entry goes under the first one.
                XmlNode nodeObj = xmlDoc.SelectSingleNode(xPath);
                xmlElem = xmlDoc.CreateElement(cChild);
                switch (fileObjType)
                {
                    case fileObjectType.Directory:
                        GetDirectoryObjectInfo(curFilePath, xmlElem, xmlDoc);
                        break;
                    case fileObjectType.Regular:
                        GetFileObjectInfo(curFilePath, xmlElem, xmlDoc);
                        break;
                    default:
                        break;
                }
                nodeObj.AppendChild(xmlElem);
            }
        }


        #region Private Methods
        // whole process : XpathField statements from ReBuildXPathNodeCol will be used in GetXmldocByXpath.
        // string.empty is for to avoid null string in the GetXmlDocByXPath at first time when called
        private void GetXmlDocByXPath(XPathStepCollection xPathStepCol, int curDepth, XmlDocument fileXmlDoc, string tmpCurFilePath)
        {
            // Recursion ends once curDepth passes the last step; the handlers call back here with
            // the same depth to go deeper under a double slash, or with a larger depth to move on.
            if (curDepth <= xPathStepCol.Count - 1)
            {
                // The double-slash flag is checked before the name test, so the synthetic step
                // with a null NameTest always goes to GetDoubleSlashNode; any step that is neither
                // // nor * is handled as a named step.
                if (xPathStepCol[curDepth].IsDescendantOrSelfLocationPath)
                {
                    GetDoubleSlashNode(xPathStepCol, curDepth, fileXmlDoc, tmpCurFilePath);
                }
                else if (xPathStepCol[curDepth].NameTest == "*")
                {
                    GetStarNode(xPathStepCol, curDepth, fileXmlDoc, tmpCurFilePath);
                }
                else
                {
                    GetNormalNode(xPathStepCol, curDepth, fileXmlDoc, tmpCurFilePath);
                }
            }
        }

        // This method has three sub method to do the detail of match what kind of key to get the certain combine strings 
        
        /// <summary>
        /// Get File and Directory info like name, type, and create time, handle prediacte condition
        /// </summary>
        /// <param name="xPathStepCol">input xpath step collection</param>
        /// <param name="curDepth">index of the current step in xPathStepCol</param>
        /// <param name="fileXmlDoc">output the xmldocuement to store all file record</param>
        /// <param name="tmpCurFilePath">current file path which is generated recursively</param>
        private void GetDoubleSlashNode(XPathStepCollection xPathStepCol, int curDepth, XmlDocument fileXmlDoc, string tmpCurFilePath)
        {
            // indicate all casescan be processed
            bool accessRight = true;
            // if no access dirs leading to nowhere, no need to combine xml
            bool hasData = false;
            // XPath of the current directory's element, under which every entry found at this
            // level is attached.
            string xPath = GetXpath(tmpCurFilePath);
            try
            {
                // When a step follows the double slash, a directory is kept only if that step
                // names it or has its name somewhere below it, found by a full-depth
                // CheckSubFolderIncluded search.
                if (curDepth <= xPathStepCol.Count - 2)
                {
                    string[] dirList = Directory.GetDirectories(tmpCurFilePath);
                    foreach (string oneDir in dirList)
                    {
                        DirectoryInfo oneDirInfo = new DirectoryInfo(oneDir);
                        // For the steps C:, // and x at C:\a, a subfolder b that holds b\c\x
                        // passes the subtree search, while a subfolder named x passes by name.
                        if (oneDirInfo.Name == xPathStepCol[curDepth + 1].PrimaryExpr ||
                            CheckSubFolderIncluded(oneDirInfo.FullName, xPathStepCol[curDepth + 1], false))
                        {
                            GetTargetObjectInfo(fileXmlDoc, xPath, oneDir, fileObjectType.Directory);
                            hasData = true;
                            // A directory that still has the next name somewhere below it is
                            // searched again at the same depth, which keeps the double slash
                            // active; otherwise it matched by name only, so the next step is used
                            // up and the walk goes on at curDepth + 2. A next step without a name
                            // attribute always takes the same-depth branch.
                            if (CheckSubFolderIncluded(oneDirInfo.FullName, xPathStepCol[curDepth + 1], false))
                            {
                                GetXmlDocByXPath(xPathStepCol, curDepth, fileXmlDoc, oneDirInfo.FullName);
                            }
                            else
                            {
                                GetXmlDocByXPath(xPathStepCol, curDepth + 2, fileXmlDoc, oneDirInfo.FullName);
                            }
                        }
                    }
                    // Files are added only when the step after the double slash is the last step,
                    // because only then can a file be the final match; a * name test takes every
                    // file.
                    if (curDepth == xPathStepCol.Count - 2)
                    {
                        string[] fileList = Directory.GetFiles(tmpCurFilePath);
                        foreach (string oneFile in fileList)
                        {
                            FileInfo oneFileInfo = new FileInfo(oneFile);
                            if (xPathStepCol[curDepth + 1].NameTest == "*" || oneFileInfo.Name == xPathStepCol[curDepth + 1].PrimaryExpr)
                            {
                                GetTargetObjectInfo(fileXmlDoc, xPath, oneFile, fileObjectType.Regular);
                                hasData = true;
                            }
                        }
                    }
                }
                else
                {
                    // The double slash is the last step, so every directory is added and searched
                    // again at the same depth, and every file is added, writing the whole subtree.
                    // Each directory is added before its recursive call so that its element exists
                    // when its contents are attached.
                    string[] dirList = Directory.GetDirectories(tmpCurFilePath);
                    foreach (string oneDir in dirList)
                    {
                        GetTargetObjectInfo(fileXmlDoc, xPath, oneDir, fileObjectType.Directory);
                        hasData = true;
                        DirectoryInfo oneDirInfo = new DirectoryInfo(oneDir);
                        GetXmlDocByXPath(xPathStepCol, curDepth, fileXmlDoc, oneDirInfo.FullName);
                    }
                    string[] fileList = Directory.GetFiles(tmpCurFilePath);
                    foreach (string oneFile in fileList)
                    {
                        GetTargetObjectInfo(fileXmlDoc, xPath, oneFile, fileObjectType.Regular);
                        hasData = true;
                    }
                }
            }
            // if detect any follders no priviledge to enter, do nothing
            catch (System.UnauthorizedAccessException )
            {
                // The loop stops at the first listing that fails, but elements already added stay
                // in the document.
                accessRight = false;
            }
            catch (System.Security.SecurityException )
            {
                accessRight = false;
            }
            catch (System.ArgumentException)
            {
                // An ArgumentException clears hasData without marking an access failure, so on its
                // own it never leads to the exception below.
                hasData = false;
            }

            // ErrorGettingDataException is raised only when access was denied and nothing was
            // added at this level; a denial after some entries were written, or an empty
            // directory, passes without an error.
            if (!hasData && !accessRight)
            {
                throw new ErrorGettingDataException();
            }
        }

        /// <summary>
        /// Get the directories and files matched by a star step. When the star step is not the last step,
        /// the matching sub directories are processed recursively with the next step.
        /// </summary>
        /// <param name="xPathStepCol">input xpath step collection</param>
        /// <param name="curDepth">index of the current step in xPathStepCol</param>
        /// <param name="fileXmlDoc">output the xmldocuement to store all file record</param>
        /// <param name="tmpCurFilePath">current file path which is generated recursively</param>
        private void GetStarNode(XPathStepCollection xPathStepCol, int curDepth, XmlDocument fileXmlDoc, string tmpCurFilePath)
        {
            bool accessRight = true;
            // for error handling 
            bool hasData = false;
            string xPath = GetXpath(tmpCurFilePath);
            try
            {
                //curdepth == 0 is the first legal step of star node, because drive can't be star
                if (curDepth <= xPathStepCol.Count - 2)
                {
                    // Each directory is kept when the following step is a double slash or a star,
                    // when that step has no name attribute, or when the directory directly holds
                    // an entry with the following step's name, because checkOneLayerOnly true
                    // looks only one level down.
                    string[] dirList = Directory.GetDirectories(tmpCurFilePath);
                    foreach (string oneDir in dirList)
                    {
                        // only current layer
                        if (xPathStepCol[curDepth + 1].IsDescendantOrSelfLocationPath ||
                            (xPathStepCol[curDepth + 1].NameTest != null &&
                            (xPathStepCol[curDepth + 1].NameTest == "*" || CheckSubFolderIncluded(oneDir, xPathStepCol[curDepth + 1], true))))
                        {
                            GetTargetObjectInfo(fileXmlDoc, xPath, oneDir, fileObjectType.Directory);
                            hasData = true;
                            // The star uses up exactly one directory level, so the recursion
                            // applies the next step inside each kept directory.
                            GetXmlDocByXPath(xPathStepCol, curDepth + 1, fileXmlDoc, oneDir);
                        }
                    }
                }
                else// star node is the last step and not the first step, fill all firrectory and files info
                {
                    // As the last step, the star lists every directory and file directly inside
                    // the current directory without descending.
                    string[] dirList = Directory.GetDirectories(tmpCurFilePath);
                    foreach (string oneDir in dirList)
                    {
                        GetTargetObjectInfo(fileXmlDoc, xPath, oneDir, fileObjectType.Directory);
                        hasData = true;
                    }
                    string[] fileList = Directory.GetFiles(tmpCurFilePath);
                    foreach (string oneFile in fileList)
                    {
                        GetTargetObjectInfo(fileXmlDoc, xPath, oneFile, fileObjectType.Regular);
                        hasData = true;
                    }
                }
            }
            catch (System.UnauthorizedAccessException )
            {
                accessRight = false;
            }
            catch (System.Security.SecurityException )
            {
                accessRight = false;
            }
            catch (System.ArgumentException)
            {
                hasData = false;
            }

            // Same rule as in GetDoubleSlashNode: only a denied listing with nothing added raises
            // ErrorGettingDataException.
            if (!hasData && !accessRight)
            {
                throw new ErrorGettingDataException();
            }
        }
        /// <summary>
        /// Get the drive, directory or file named by the current step and continue with the next step.
        /// There is no parsed node with '/' at the depth 0 that we can get the drive name, so we need to create it specifically
        /// </summary>
        /// <param name="xPathStepCol">input xpath step collection</param>
        /// <param name="curDepth">index of the current step in xPathStepCol</param>
        /// <param name="fileXmlDoc">output the xmldocuement to store all file record</param>
        /// <param name="tmpCurFilePath">current file path which is generated recursively</param>
        private void GetNormalNode(XPathStepCollection xPathStepCol, int curDepth, XmlDocument fileXmlDoc, string tmpCurFilePath)
        {
            DirectoryInfo dirInfo;
            FileInfo fileInfo;
            // Cleared when the path for this step does not exist, which stops the walk from
            // descending into it.
            bool currentRightHandled = true;
            // Cleared when a security or access error is caught; together with hasData still
            // false, it raises ErrorGettingDataException at the end.
            bool overAllRightHandled = true;
            bool hasData = false;
            string xPath;
            string curFilePath;
            // only get driver, we should make it different with tater layer
            if (curDepth == 0)
            {
                xPath = string.Empty;
                // At step 0 the PrimaryExpr is the drive itself, for example C:, and it becomes
                // both the path and, through GetDriverObjectInfo, the root element's name.
                curFilePath = xPathStepCol[curDepth].PrimaryExpr;
                // don't refactor it
                try
                {
                    // if it's existing, create it and others continually
                    dirInfo = new DirectoryInfo(curFilePath);
                    if (dirInfo.Exists)
                    {
                        // A missing drive adds nothing and clears currentRightHandled, so the walk
                        // ends with an empty document rather than an error.
                        GetTargetObjectInfo(fileXmlDoc, xPath, curFilePath, fileObjectType.Drive);
                        hasData = true;
                    }
                    else
                    {
                        currentRightHandled = false;
                    }
                }
                catch (System.Security.SecurityException )
                {
                    overAllRightHandled = false;
                }
                catch (System.IO.PathTooLongException)
                {
                    // A path that is too long adds nothing but leaves currentRightHandled true, so
                    // the walk still moves on to the next step.
                    ;
                }
                catch (System.ArgumentException)
                {
                    hasData = false;
                }
            }
            else // 1.it's not an inherited layer start from 2st status (0 is driver);2. attribute is not last level
            {
                // Parent XPath, computed from the path before this step's name is appended.
                xPath = GetXpath(tmpCurFilePath);
                // Only a step with a name attribute adds a path segment: tmpCurFilePath C:\a with
                // name b gives C:\a\b. A step without one leaves the path unchanged, so the next
                // step applies to the same directory.
                if (xPathStepCol[curDepth].AttributeExpr == "name")
                {
                    curFilePath = tmpCurFilePath + @"\" + xPathStepCol[curDepth].PrimaryExpr;
                }
                else
                {
                    curFilePath = tmpCurFilePath;
                }
                // When this is not the last step, the name must be a directory to descend into; a
                // file of that name makes DirectoryInfo report it as missing and ends the branch.
                if (curDepth < xPathStepCol.Count - 1)
                {
                    if (xPathStepCol[curDepth].AttributeExpr == "name")
                    {
                        try
                        {
                            dirInfo = new DirectoryInfo(curFilePath);
                            if (dirInfo.Exists)
                            {
                                currentRightHandled = true;
                                GetTargetObjectInfo(fileXmlDoc, xPath, curFilePath, fileObjectType.Directory);
                                hasData = true;
                            }
                            else
                            {
                                currentRightHandled = false;
                            }
                        }
                        catch (System.Security.SecurityException )
                        {
                            overAllRightHandled = false;
                        }
                        catch (System.IO.PathTooLongException)
                        {
                            ;
                        }
                        catch (System.ArgumentException)
                        {
                            hasData = false;
                        }
                    }
                    else
                    {
                        // almost the same with star node but not the last one, in other words, parsing recursively beyond here
                        try
                        {
                            // A non-last step without a name adds every subdirectory of the
                            // current directory but does not descend into them, and the next step
                            // runs against the unchanged current path. Only
                            // UnauthorizedAccessException is caught here.
                            string[] dirList = Directory.GetDirectories(tmpCurFilePath);
                            foreach (string oneDir in dirList)
                            {
                                GetTargetObjectInfo(fileXmlDoc, xPath, oneDir, fileObjectType.Directory);
                                hasData = true;
                            }
                        }
                        catch (System.UnauthorizedAccessException)
                        {
                            overAllRightHandled = false;
                        }

                    }
                }
                else
                {
                    // On the last step, a named entry is tried first as a file and then as a
                    // directory; if neither exists, nothing is added and no error is raised.
                    try
                    {
                        if (xPathStepCol[curDepth].AttributeExpr == "name")
                        {
                            fileInfo = new FileInfo(curFilePath);
                            if (fileInfo.Exists)
                            {
                                GetTargetObjectInfo(fileXmlDoc, xPath, curFilePath, fileObjectType.Regular);
                                hasData = true;
                            }
                            else
                            {
                                dirInfo = new DirectoryInfo(curFilePath);
                                if (dirInfo.Exists)
                                {
                                    currentRightHandled = true;
                                    GetTargetObjectInfo(fileXmlDoc, xPath, curFilePath, fileObjectType.Directory);
                                    hasData = true;
                                }
                                else
                                {
                                    currentRightHandled = false;
                                }
                            }
                        }
                        else
                        {
                            // A last step without a name lists everything directly inside the
                            // current directory.
                            string[] dirList = Directory.GetDirectories(tmpCurFilePath);
                            foreach (string oneDir in dirList)
                            {
                                GetTargetObjectInfo(fileXmlDoc, xPath, oneDir, fileObjectType.Directory);
                                hasData = true;
                            }

                            string[] fileList = Directory.GetFiles(tmpCurFilePath);
                            foreach (string oneFile in fileList)
                            {
                                GetTargetObjectInfo(fileXmlDoc, xPath, oneFile, fileObjectType.Regular);
                                hasData = true;
                            }
                        }
                    }
                    catch (System.Security.SecurityException )
                    {
                        overAllRightHandled = false;
                    }
                    catch (System.IO.PathTooLongException)
                    {
                        ;
                    }
                    catch (System.ArgumentException)
                    {
                        hasData = false;
                    }
                }
            }

            // A missing entry on its own never throws here, because overAllRightHandled stays true
            // unless a security or access error was caught.
            if (!hasData && !overAllRightHandled)
            {
                throw new ErrorGettingDataException();
            }

            // This is the only place the handler recurses, after the element for curFilePath was
            // attached, so the next step can find its parent node.
            if (curDepth < xPathStepCol.Count - 1)
            {
                if (currentRightHandled)
                {
                    GetXmlDocByXPath(xPathStepCol, curDepth + 1, fileXmlDoc, curFilePath);
                }
            }
        }

        #endregion

        /// <summary>
        /// Tells whether sourceDir holds an entry named by nextXPath. Files directly in sourceDir
        /// are compared by name, then subdirectories by full path, and unless checkOneLayerOnly is
        /// set each subdirectory is searched recursively; the loops stop at the first hit. A step
        /// without a name attribute matches anything. Comparisons use ordinal string equality, so
        /// they are case-sensitive, and listing exceptions are not caught here but reach the
        /// calling handler's catch blocks.
        /// </summary>
        private bool CheckSubFolderIncluded(string sourceDir, XPathStep nextXPath, bool checkOneLayerOnly)
        {
            bool flag = false;
            if (nextXPath.AttributeExpr == "name")
            {
                // *.* is the usual pattern for all files, so every file in sourceDir is compared.
                string[] fileEntries = Directory.GetFiles(sourceDir, "*.*");
                for (int fileEntriesIndex = 0; fileEntriesIndex < fileEntries.Length && !flag; fileEntriesIndex++)
                {
                    FileInfo fileName = new FileInfo(fileEntries[fileEntriesIndex]);
                    if (fileName.Name == nextXPath.PrimaryExpr)
                    {
                        flag = true;
                    }
                }
                string[] dirEntries = Directory.GetDirectories(sourceDir);
                // With sourceDir C:\a and name x, a folder C:\a\x matches directly; with C:\a\b\x,
                // C:\a\b fails the path test and the recursive call finds x inside it.
                for (int dirIndex = 0; dirIndex < dirEntries.Length && !flag; dirIndex++)
                {
                    // The expected path is built with a backslash, so it matches only when
                    // GetDirectories returns paths joined the same way.
                    if (dirEntries[dirIndex] == sourceDir + "\\" + nextXPath.PrimaryExpr)
                    {
                        flag = true;
                    }
                    if (!flag && !checkOneLayerOnly)
                    {
                        flag = CheckSubFolderIncluded(dirEntries[dirIndex], nextXPath, false);
                    }
                }
            }
            else
            {
                flag = true;
            }
            return flag;
        }

    }

    /// <summary>
    /// One parsed location step as the walk uses it: NameTest is compared with * and child,
    /// AttributeExpr with name, and PrimaryExpr with file and directory names, while
    /// IsDescendantOrSelfLocationPath marks a double-slash step. Every field starts as null, zero
    /// or false, which is the state of the synthetic step added by ReBuildXPathNodeCol.
    /// </summary>
    class XPathStep
    {
        string m_nameTest;
        string m_attributeExpr;
        string m_primaryExpr;
        int m_level;
        bool m_isDescendantOrSelfLocationPath;

        internal XPathStep()
        {
        }

        internal string NameTest { get { return m_nameTest; } set { m_nameTest = value; } }
        internal string AttributeExpr { get { return m_attributeExpr; } set { m_attributeExpr = value; } }
        /// <summary>
        /// For step 0 this holds the drive, and it is the only step allowed to contain a colon.
        /// </summary>
        internal string PrimaryExpr { get { return m_primaryExpr; } set { m_primaryExpr = value; } }
        internal int Level { get { return m_level; } set { m_level = value; } }
        internal bool IsDescendantOrSelfLocationPath { get { return m_isDescendantOrSelfLocationPath; } set { m_isDescendantOrSelfLocationPath = value; } }
    }
}
