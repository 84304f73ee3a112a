namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Interfaces
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Xml;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator;

    /// <summary>
    /// Helper Functions to support anonymous data.
    /// </summary>
    public interface IFiboHelper
    {
        /// <summary>
        /// Gets or sets Configuration type (XDM or LEDM)
        /// </summary>
        FiboHelperConfigurationType ConfigurationType { get; set; }

        /// <summary>
        /// Apply anonymization algorithms and remove information according with the configuration profile.
        /// </summary>
        /// <param name="doc">XML Document.</param>
        /// <param name="keyTree">Key to identify if the HASH or Remove elements are related with a LEDM document.</param>
        /// <param name="elementsToAnonymize">List of elements to anonymize; if null all elements in the Json file are used.</param>
        /// <param name="elementsToRemove">List of elements to remove; if null all elements in the Json file are used.</param>
        /// <returns>Returns the new xml document.</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Anonymize, reviewed. It is OK")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Anonymized data", Justification = "Using Anonymized data to get anonymous data.")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "List element is required instead of Collection")]
        [SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", MessageId = "System.Xml.XmlNode", Justification = "Exception is required because we cannot use IXPathNavigable.")]
        XmlDocument AnonymousUsageData(XmlDocument doc, string keyTree, List<string> elementsToAnonymize = null, List<string> elementsToRemove = null);

        /// <summary>
        /// Removes confidential information from a string document.
        /// </summary>
        /// <param name="content">Represents a string document.</param>
        /// <param name="replaceSerialNumberByUUID">Replace serial number by UUID</param>
        /// <returns>Return a content without confidential information.</returns>
        string RemoveConfidentialInformation(string content, bool replaceSerialNumberByUUID);

        /// <summary>
        /// Removes Complete tag and tag content from an input document.
        /// </summary>
        /// <param name="document">Source document to be processed.</param>
        /// <param name="tag">Represents the tag to be removed.</param>
        /// <returns>Returns a new document.</returns>
        string RemoveCompleteTag(string document, string tag);

        /// <summary>
        /// Initialize a Fibo Helper
        /// </summary>
        /// <param name="productNumber">Product Identifier</param>
        /// <param name="serialNumber">Serial number</param>
        /// <param name="firmwareVersion">firmware version</param>
        void InitializeFiboHelper(string productNumber, string serialNumber, string firmwareVersion);

        /// <summary>
        /// Gets all Fibo Sources
        /// </summary>
        /// <returns>Returns the fibo server</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Exception is required because it cannot be a property.")]
        Collection<string> GetFiboSources();
    }
}
