/*
 * Turns a restricted XPath made only of node[@oid="n"] steps into a dotted OID, fetches data for
 * it through the hosting facade, and returns the result as a nested XML tree of node elements.
 * CreateXmlFromSNMPML parses the path with MinimalXPathParser and builds one element per step. It
 * then either walks the subtree with PmlWalk, attaching each descendant through AddXmlNodeByOid,
 * or reads one value with PmlGet. PmlValue2String turns each returned value into text according to
 * its PML type. ConvertOid2XPath goes the other way, producing the path shape that
 * CreateXmlFromSNMPML accepts.
 */
using System;
using System.Text;
using System.Xml;
using IXVEVO.ProactiveServices.DataAdaptors.Exceptions;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using System.Globalization;

namespace IXVEVO.ProactiveServices.DataAdaptors
{
    /// <summary>
    /// Holds no state; every member is static and works only on its arguments, so calls can be made
    /// in any order.
    /// </summary>
    internal static class SnmpPmlUtility
    {
        #region private define
        /// <summary>
        /// Character-set codes read big-endian from the first two bytes of a PML string;
        /// PmlChars2String maps each listed code to an Encoding.
        /// </summary>
        private enum PMLCharSet 
        { 
            ePMLLatin1 = 14,    // 0x000E
            ePMLLatin2 = 78,    // 0x004E
            ePMLLatinCyrillic = 334,    // 0x014E
            ePMLLatin5 = 174,   // 0x00AE
            ePMLKana8 = 27,     // 0x001B
            ePMLRoman8 = 277,   // 0x0115
            ePMLUnicode = 590,  // 0x024E
            /// <summary>
            /// The code is matched against the big-endian byte pair, so a string in this set starts
            /// with 0xFD, 0xE8, since (0xFD &lt;&lt; 8) + 0xE8 = 65000.
            /// </summary>
            ePMLUTF8 = 65000    // 0xfde8
        }

        /// <summary>
        /// Compared with the start of the built OID when isSnmpOid is true; a match marks the value
        /// as part of the PML subtree, which changes how octet strings are decoded.
        /// </summary>
        private const string pmlPrefix = "1.3.6.1.4.1.11.2.3.9.4.2";
        /// <summary>
        /// Prefix checked instead when isSnmpOid is false, so any built OID starting with the
        /// character 1 counts as a PML subtree.
        /// </summary>
        private const string pmlBranch = "1";

        /// <summary>
        /// The element and attribute names are shared by the XML builder, ConvertOid2XPath and the
        /// child lookup in AddXmlNodeByOid, so all three stay in step.
        /// </summary>
        private const string nodeName = "node";
        private const string nodeAttributeName = "oid";
       
        #endregion

        #region CreateXmlFromSNMPML
        /// <summary>
        /// isDocument chooses a subtree walk over a single get. isSnmpOid chooses which prefix
        /// marks a PML subtree and is also passed on to the facade.
        /// </summary>
        public static XmlDocument CreateXmlFromSNMPML(IRadarHostingApplicationFacade rha, String xPath,
            AtomDataType type, IXVEVO.ProactiveServices.Rha.Device device, bool isDocument, bool isSnmpOid)
        {
           MinimalXPathParser minimalXPathParser = new MinimalXPathParser();
           XPathStepCollection xPathStepCol = minimalXPathParser.Parse(xPath);

           XmlDocument xmlDoc = new XmlDocument();
           StringBuilder pmlNode = new StringBuilder();
           // Deepest element built so far; after the loop it is the node that receives the value
           // of the requested OID.
           XmlNode parentNode = null;
           // Together these flags decide how octet-string values are turned into text in
           // PmlValue2String.
           bool isPmlSubtree = false;
           bool isBinary = false;
           bool isNumeric = false;

           for (int i = 0; i < xPathStepCol.Count; ++i)
           {
               // Each step needs a name, an attribute and a value, so a bare name, an
               // attribute-only step or a "//" step is rejected with UnsupportedXPathException.
               if ((xPathStepCol[i].NameTest != null)
                   && (xPathStepCol[i].AttributeExpr != null)
                   && (xPathStepCol[i].PrimaryExpr != null))
               {
                   Int32 tempValue;
                   // Only values that parse as Int32 pass, so text such as "abc", or a number
                   // beyond the Int32 range, fails the check below.
                   isNumeric = Int32.TryParse(xPathStepCol[i].PrimaryExpr, out tempValue);

                   // String == is an ordinal, case-sensitive comparison, so a step named "Node" or
                   // an attribute named "OID" is rejected.
                   if (nodeName == xPathStepCol[i].NameTest
                       && nodeAttributeName == xPathStepCol[i].AttributeExpr
                       && isNumeric != false)
                   {
                       // For example, steps 1, 3, 6 give "1.3.6".
                       if (i > 0)
                       {
                           pmlNode.Append(".");
                       }
                       pmlNode.Append(xPathStepCol[i].PrimaryExpr);

                       // Each element is nested inside the previous one, so the steps for 1 then 3
                       // give <node oid="1"><node oid="3"/></node>.
                       XmlElement elm = xmlDoc.CreateElement(nodeName);
                       elm.SetAttribute(nodeAttributeName, xPathStepCol[i].PrimaryExpr);

                       if (parentNode == null)
                       {
                           parentNode = xmlDoc.AppendChild(elm);
                       }
                       else
                       {
                           parentNode = parentNode.AppendChild(elm);
                       }
                   }
                   else
                   {
                       throw new UnsupportedXPathException();
                   }
               }
               else
               {
                   throw new UnsupportedXPathException();
               }
           }

           // This dotted OID is both the request sent to the facade and the prefix used to sort
           // the walk results.
           string pmlString = pmlNode.ToString();
           // With an SNMP OID, the subtree starts with pmlPrefix and its binary type forces hex
           // output; without one, the PML tree starts with "1". Both compare only the prefix
           // length, so "10" also matches "1".
           if (isSnmpOid)
           {
               if (String.Compare(pmlString, 0, pmlPrefix, 0, pmlPrefix.Length, StringComparison.InvariantCulture) == 0)
               {
                   isPmlSubtree = true;
                   // Binary forcing only applies under the SNMP prefix; in PML mode isBinary stays
                   // false, so octet strings are decoded through PmlChars2String.
                   if (type == AtomDataType.binary)
                   {
                       isBinary = true;
                   }
               }
           }
           else
           {
               if (String.Compare(pmlString, 0, pmlBranch, 0, pmlBranch.Length, StringComparison.InvariantCulture) == 0)
               {
                   isPmlSubtree = true;
               }
           }

           // Only RhaErrorGettingDataException is translated here; conversion failures in
           // PmlValue2String already throw ErrorGettingDataException and pass through unchanged.
           try
           {
               if (isDocument)
               {
                   bool pmlWalkOn = true;
                   // The walk is assumed to return the requested OID and its descendants in order;
                   // the first value outside that subtree ends the loop.
                   PmlValue[] pmlValues = rha.PmlWalk(device, pmlString, isSnmpOid);
                   // pmlWalkOn lets the loop end early at the first value outside the requested
                   // subtree, so later entries are never read.
                   for (int i = 0; i < pmlValues.Length && pmlWalkOn != false; ++i)
                   {
                       string oid = pmlValues[i].Oid;
                       if (oid == pmlString)
                       {
                           // The value at the exact OID goes on the innermost node built from the
                           // path. parentNode is null if no step produced a node.
                           parentNode.InnerText = PmlValue2String(pmlValues[i], isBinary, isPmlSubtree);
                       }
                       else if (String.Compare(oid, 0, pmlString + ".", 0, pmlString.Length + 1, StringComparison.InvariantCultureIgnoreCase) == 0)
                       {
                           // The part after the requested OID and its dot becomes nested child
                           // nodes; for example, 1.3.6.2.5 under 1.3.6 gives the sub-OID 2.5.
                           AddXmlNodeByOid(xmlDoc, parentNode, oid.Substring(pmlString.Length + 1), PmlValue2String(pmlValues[i], isBinary, isPmlSubtree));
                       }
                       else
                       {
                           pmlWalkOn = false;
                       }
                   }
               }
               else
               {
                   // With a single get there is exactly one value, and it is written on the
                   // innermost node built from the path.
                   PmlValue pmlValue = rha.PmlGet(device, pmlString, isSnmpOid);
                   parentNode.InnerText = PmlValue2String(pmlValue, isBinary, isPmlSubtree);
               }
           }
           catch (RhaErrorGettingDataException ex)
           {
               // The facade exception is kept as the inner exception, so its details are not lost.
               throw new ErrorGettingDataException(ex.Message,ex);
           }

           // If a walk finds no entries, the document holds only the elements built from the path,
           // with no text in them.
           return xmlDoc;
        }
        #endregion

        #region ConvertOid2XPath
        public static String ConvertOid2XPath(string oid)
        {
            string[] names = oid.Split('.');
            StringBuilder builder = new StringBuilder();

            for (int i = 0; i < names.Length; ++i)
            {
                if (i == 0 && string.IsNullOrEmpty(names[i]))
                {
                    continue;
                }
                // Each part becomes one node step with its value in double quotes, matching the
                // step shape that CreateXmlFromSNMPML checks.
                builder.AppendFormat(CultureInfo.InvariantCulture,"/{0}[@{1}=\"{2}\"]", nodeName, nodeAttributeName, names[i]);
            }

            return builder.ToString();
        }
        #endregion

        #region private define

        /// <summary>
        /// Null and unknown PML types throw ErrorGettingDataException rather than returning an
        /// empty string.
        /// </summary>
        private static string PmlValue2String(PmlValue value, bool forceBinary, bool isPmlSubtree)
        {
            string retStr = string.Empty;

            switch (value.Type)
            {
                case PmlType.Int:
                    retStr = AsnInteger2String(value.Bytes, true);
                    break;
                case PmlType.Oid:
                    retStr = AsnOid2String(value.Bytes);
                    break;
                case PmlType.IpAddress:
                    retStr = AsnIpAddress2String(value.Bytes);
                    break;
                case PmlType.Bits:
                case PmlType.OctString:
                case PmlType.Opaque:
                case PmlType.StrUtf8:
                    // forceBinary and isPmlSubtree only matter for this group of types; every
                    // other case ignores them.
                    retStr = Convert2OctString(value.Bytes, forceBinary, isPmlSubtree);
                    break;
                case PmlType.Counter:
                case PmlType.Gauge:
                case PmlType.Ticks:
                    // These types go through the unsigned path, while Int above uses the signed
                    // one.
                    retStr = AsnInteger2String(value.Bytes, false);
                    break;
                case PmlType.Binary:
                case PmlType.Primitive:
                case PmlType.Constructed:
                    retStr = Binary2String(value.Bytes);
                    break;                
                // The following are not supported.
                case PmlType.Null:
                default:
                    throw new ErrorGettingDataException();
            }
            return retStr;
        }

        /// <summary>
        /// Walks down existing child nodes that match the OID parts, then creates the rest; the
        /// text is set only when at least one new node was made, so an existing leaf keeps its
        /// earlier value.
        /// </summary>
        private static void AddXmlNodeByOid(XmlDocument doc, XmlNode parentNode, string subOid, string text)
        {
            // Current position in the tree; it starts at the node for the requested OID and moves
            // down one level for each OID part.
            XmlNode uppestNode = parentNode;
            XmlNode prevNode = null;
            // Becomes true at the first part with no matching child, and from then on every
            // remaining part is created without a lookup. For example, with 2 already present and
            // 2.5.7 requested, the code enters 2, then creates 5 and then 7.
            bool isNull = false;
            
            string[] names = subOid.Split('.');
            for (int i = 0; i < names.Length; ++i)
            {
                if (!isNull)
                {
                    // Looks only at direct children whose oid attribute equals this part, so a
                    // matching node deeper in the tree is not reused.
                    prevNode = uppestNode.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, "./{0}[@{1}=\"{2}\"]", nodeName, nodeAttributeName, names[i]));
                    if (prevNode != null)
                    {
                        uppestNode = prevNode;
                    }
                    else
                    {
                        isNull = true;
                    }
                }

               if (isNull)
               {
                   XmlElement newNode = doc.CreateElement(nodeName);
                   newNode.SetAttribute(nodeAttributeName, names[i]);
                   // The new element becomes the current position, so the next part is created
                   // beneath it.
                   uppestNode = uppestNode.AppendChild(newNode);
               }
            }

            if (isNull)
            {
                uppestNode.InnerText = text;
            }
        }

        /// <summary>
        /// The first two bytes are a big-endian character-set code; the text starts at offset 2.
        /// Fewer than two bytes give an empty string.
        /// </summary>
        private static string PmlChars2String(byte[] bytes)
        {
            // Its 95 entries cover byte values 0xA1 through 0xFF, so the index bytes[i] - 0xA1
            // stays in range for any byte that passes the check below.
            byte[] chTable =
            {
	            0xC0,   0xC2,   0xC8,   0xCA,   0xCB,   0xCE,   0xCF,   0xB4,
	            0x60,   0x5E,   0xA8,   0x7E,   0xD9,   0xDB,   0xA3,   0xAF,
	            0xDD,   0xFD,   0xB0,   0xC7,   0xE7,   0xD1,   0xF1,   0xA1,
	            0xBF,   0xA4,   0xA3,   0xA5,   0xA7,   0x66,   0xA2,   0xE2,
	            0xEA,   0xF4,   0xFB,   0xE1,   0xE9,   0xF3,   0xFA,   0xE0,
	            0xE8,   0xF2,   0xF9,   0xE4,   0xEB,   0xF6,   0xFC,   0xC5,
	            0xEE,   0xD8,   0xC6,   0xE5,   0xED,   0xF8,   0xE6,   0xC4,
	            0xEC,   0xD6,   0xDC,   0xC9,   0xEF,   0xDF,   0xD4,   0xC1,
	            0xC3,   0xE3,   0xD0,   0xF0,   0xCD,   0xCC,   0xD3,   0xD2,
	            0xD5,   0xF5,   0x53,   0x73,   0xDA,   0xFF,   0xFF,   0xDE,
	            0xFE,   0xB7,   0xB5,   0xB6,   0xBE,   0x5C,   0x2D,   0xBC,
	            0xBD,   0xAA,   0xBA,   0xAB,   0x20,   0xBB,   0xB1
            };

            Encoding srcEncoding;
            if (bytes.Length < 2)
            {
                return string.Empty;
            }
            // For example, the bytes 0x00, 0x0E give 14, which selects the first Latin case.
            int val = (bytes[0] << 8) + bytes[1];
            switch ((PMLCharSet)val)
            {
                case PMLCharSet.ePMLLatin1:
                    srcEncoding = Encoding.GetEncoding(28591);   // ISO-8859-1
                    break;
                case PMLCharSet.ePMLLatin2:
                    srcEncoding = Encoding.GetEncoding(28592);   // ISO-8859-2
                    break;
                case PMLCharSet.ePMLLatinCyrillic:
                    srcEncoding = Encoding.GetEncoding(28595);   // ISO-8859-5
                    break;
                case PMLCharSet.ePMLLatin5:
                    srcEncoding = Encoding.GetEncoding(28599);   // ISO-8859-9
                    break;
                case PMLCharSet.ePMLUnicode:
                    srcEncoding = Encoding.Unicode;
                    break;
                case PMLCharSet.ePMLUTF8:
                    srcEncoding = Encoding.UTF8;
                    break;
                // These two listed codes and any code not listed in PMLCharSet share this branch.
                case PMLCharSet.ePMLKana8:
                case PMLCharSet.ePMLRoman8:
                default:
                    srcEncoding = Encoding.GetEncoding(28591);   // ISO-8859-1
                    // Bytes above 0xA0 are mapped through the table in place, which changes the
                    // caller's array. The table is indexed from 0xA1.
                    for (int i = 2; i < bytes.Length; i++)
                    {
                        //processing IXVEVO Roman8 here
                        if (bytes[i] > 0xa0)
                            bytes[i] = chTable[bytes[i] - 0xa1];
                    }
                    break;
            }

            // Everything is converted to ASCII, so characters outside ASCII are replaced.
            byte[] dstBytes = Encoding.Convert(srcEncoding, Encoding.ASCII, bytes, 2, bytes.Length - 2);
            // Bytes that the ASCII encoder replaced during conversion are read back as they are.
            string str = Encoding.ASCII.GetString(dstBytes);

            return str;
        }

        /// <summary>
        /// Only 4-byte values are accepted; BitConverter reads them in the machine's byte order.
        /// </summary>
        private static string AsnInteger2String(byte[] bytes, bool isSigned)
        {
            string str;
            // Any length other than four, including an empty array, throws
            // ErrorGettingDataException.
            if (bytes.Length == 4)
            {
                if (isSigned)
                {
                    // On a little-endian machine, the bytes 0x01, 0x00, 0x00, 0x00 give "1".
                    int val = BitConverter.ToInt32(bytes, 0);
                    str = val.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    // The bytes 0xFF, 0xFF, 0xFF, 0xFF give "4294967295" here but "-1" through the
                    // signed path above.
                    uint val = BitConverter.ToUInt32(bytes, 0);
                    str = val.ToString(CultureInfo.InvariantCulture);
                }
            }
            else
            {
                throw new ErrorGettingDataException();
            }

            return str;
        }

        /// <summary>
        /// An empty array gives an empty string, since the loop adds no parts.
        /// </summary>
        private static string AsnOid2String(byte[] bytes)
        {
            StringBuilder builder = new StringBuilder();

            for (int i = 0; i < bytes.Length; ++i)
            {
                // Each byte becomes one dotted part, with a leading dot, for example 1,3 gives
                // ".1.3".
                builder.AppendFormat(".{0:d}", bytes[i]);
            }

            return builder.ToString();
        }

        private static string AsnIpAddress2String(byte[] bytes)
        {
            string str;
            bool valid = false;
            if (bytes.Length == 4)
            {
                valid = true;
                for (int i = 0; i < bytes.Length && valid != false; ++i)
                {
                    // A byte is always between 0 and 255, so only the length check can reject
                    // input.
                    if ((bytes[i] < 0) || (bytes[i] > 255))
                    {
                        valid = false;
                    }
                }
            }

            if (valid)
            {
                str = string.Format(CultureInfo.InvariantCulture, "{0:d}.{1:d}.{2:d}.{3:d}", bytes[0], bytes[1], bytes[2], bytes[3]);
            }
            else
            {
                throw new ErrorGettingDataException();
            }

            return str;
        }

        /// <summary>
        /// Outside a PML subtree the bytes are read directly as ASCII, with no charset header.
        /// Inside a subtree, the output is hex when binary is forced; otherwise the first two bytes
        /// choose the charset.
        /// </summary>
        private static string Convert2OctString(byte[] bytes, bool forceBinary, bool isPmlSubtree)
        {
            string str;
            if (isPmlSubtree)
            {
                if (forceBinary) 
                {
                    str = Binary2String(bytes);
                }
                else
                {
                    str = PmlChars2String(bytes);
                }
            }
            else
            {
                str = Encoding.ASCII.GetString(bytes);
            }

            return str;
        }

        private static string Binary2String(byte[] bytes)
        {
            StringBuilder builder = new StringBuilder();

            for (int i = 0; i < bytes.Length; ++i)
            {
                // Writes two lowercase hex digits and a space for each byte; the whole string is
                // uppercased at the end.
                builder.AppendFormat("{0:x2} ", bytes[i]);
            }

            // Removes the trailing space, for example 0x0a,0xff gives "0A FF". An empty array
            // gives an empty string.
            string str = builder.ToString(0, Math.Max(0, builder.Length - 1)).ToUpperInvariant();

            return str;
        }
        #endregion

    }
}
