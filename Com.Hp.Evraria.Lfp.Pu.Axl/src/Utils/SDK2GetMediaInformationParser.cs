/*
 * Reads the media name from a GetMediaInformation XML reply in the EngineOperations namespace and
 * returns it only for custom media. GetMediaInformationFromXml parses the string and checks the
 * first Medium's CategoryId. When it is "CUSTOM", the method takes the Name from that Medium's
 * first Localization. In every other case, including the parse errors it catches, it returns an
 * empty string.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    #region

    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Xml.Linq;

    #endregion 

    /// <summary>
    /// Parser class for GetMediaInformation SDK2 operation
    /// </summary>
    public static class SDK2GetMediaInformationParser
    {
        /// <summary>
        /// Get media name from GetMediaInformation xml
        /// </summary>
        /// <param name="xmlDoc">The xml document.</param>
        /// <returns>media name</returns>
        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules", 
            "SA1650:ElementDocumentationMustBeSpelledCorrectly", 
            Justification = "sdk has been reviewed. It is OK")]
        public static string GetMediaInformationFromXml(string xmlDoc)
        {
            // An empty string is the result for non-custom media and for every caught failure.
            string mediaName = string.Empty;
            // Every element name below is qualified with this namespace; unqualified names would
            // match nothing in the reply.
            XNamespace ns = "http://www.bpo.hp.com/EngineOperations";
            HPDesignjetUtilityLogger.Logger.Info(" " + "<****_***>" + "  START SDK2GetMediaInformationParser.GetMediaInformationFromXml (SDK2)");

            try 
            { 
                // Null input throws ArgumentNullException and empty or malformed text throws
                // XmlException; both are caught below.
                var rootxElement = XDocument.Parse(xmlDoc);
                // Only the first Medium's first CategoryId is checked. If there is no MediumList
                // or CategoryId, FirstOrDefault returns null, the string cast yields null and
                // the check fails.
                if ((string)rootxElement.Descendants(ns + "MediumList")
                    .Select(x => x.Elements(ns + "Medium").Elements(ns + "CategoryId").FirstOrDefault()).FirstOrDefault()
                    == "CUSTOM")
                {
                    // Within each MediumList, the first Localization under its Medium elements is
                    // selected, and the text of the first Name beneath those becomes the result.
                    mediaName =
                        rootxElement.Descendants(ns + "MediumList")
                            .Select(x => x.Elements(ns + "Medium").Elements(ns + "Localization").FirstOrDefault()).Elements(
                                ns + "Name")
                            .FirstOrDefault()
                            .Value;
                }
            }
            catch (ArgumentException ex)
            {
                HPDesignjetUtilityLogger.Logger.Error("SDK2GetMediaInformationParser.GetMediaInformationFromXml: " + ex.Message);
            }
            catch (System.Xml.XmlException ex)
            {
                HPDesignjetUtilityLogger.Logger.Error("SDK2GetMediaInformationParser.GetMediaInformationFromXml: " + ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                HPDesignjetUtilityLogger.Logger.Error("SDK2GetMediaInformationParser.GetMediaInformationFromXml: " + ex.Message);
            }
            
            HPDesignjetUtilityLogger.Logger.Debug((" " + "<****_***>" + "  END SUCCESSFULLY SDK2GetMediaInformationParser.GetMediaInformationFromXml (SDK2).").TrimStart());
            return mediaName;
        }
    } 
}
