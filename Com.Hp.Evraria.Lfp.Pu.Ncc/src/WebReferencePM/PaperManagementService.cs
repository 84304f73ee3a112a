/*
 * Calls the printer's paper management SOAP operations synchronously. Each method packs its inputs
 * into an object array, sends it through Invoke, and unpacks the reply array into the return value
 * and the ref and out parameters. In the reply array, index 0 holds the return value, followed by
 * each ref and out parameter in the order the signature declares them. Url and
 * UseDefaultCredentials hide the base properties. This lets the client switch on default
 * credentials for a service on the local machine and switch them off when pointed elsewhere,
 * unless the caller set the credentials itself.
 */
#pragma warning disable 1591

namespace Com.Hp.Evraria.Lfp.Pu.Ncc.WebReferencePM {
    /// <summary>
    /// SOAP client of the printer's paper management service, version 4.0.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PaperManagementService", Namespace="http://www.bpo.hp.com/PaperManagementService")]
    public class PaperManagementService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Set to true once the caller has set credentials, or when the starting URL was not local.
        /// While it is false, the Url setter may turn default credentials back off.
        /// </summary>
        private bool useDefaultCredentialsSetExplicitly;

        public PaperManagementService() {
            // This assignment goes through the hiding Url property, so the setter's
            // local-to-remote check also runs for the starting address.
            this.Url = global::Com.Hp.Evraria.Lfp.Pu.Ncc.Properties.Settings.Default.FenvoRa_WebReferencePM_PaperManagementService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                // This goes through the new UseDefaultCredentials setter, which sets the flag to
                // true. The next line has to follow it to put the flag back to false; otherwise, a
                // later move to a remote URL would leave default credentials on.
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                // A non-local starting URL counts as an explicit choice, so later Url changes
                // never alter the credentials.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public new string Url {
            get {
                return base.Url;
            }
            set {
                // Credentials are cleared only on a move from a local URL to a non-local one, and
                // only if the caller never set them. For example, starting with host localhost on
                // port 8080, default credentials are on. Setting a URL on another host turns them
                // off, while moving to another localhost port of 1024 or above keeps them on.
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                // The check above reads base.Url as the old address, so the new address must be
                // stored only after it.
                base.Url = value;
            }
        }

        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                // Any explicit assignment, true or false, stops the Url setter from changing
                // credentials from then on.
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <summary>
        /// Uses wrapped document/literal style: one request element wraps the parameters, and
        /// parameters marked as XML attributes become attributes of that element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/getMediumList", RequestElementName="GET-MEDIUM-LIST-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="GET-MEDIUM-LIST-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("MediumList")]
        public MediumList getMediumList(ref System.Xml.XmlElement Extension, [System.Xml.Serialization.XmlAttributeAttribute()] Language language, [System.Xml.Serialization.XmlAttributeAttribute()] [System.Xml.Serialization.XmlIgnoreAttribute()] bool languageSpecified, [System.Xml.Serialization.XmlAnyAttributeAttribute()] ref System.Xml.XmlAttribute[] AnyAttr, [System.Xml.Serialization.XmlAttributeAttribute()] out Outcome outcome) {
            // languageSpecified is sent along so the serializer writes the language attribute only
            // when the flag is true.
            object[] results = this.Invoke("getMediumList", new object[] {
                        Extension,
                        language,
                        languageSpecified,
                        AnyAttr});
            // From index 1 on, the entries follow the ref and out order of the signature:
            // Extension, then AnyAttr, then outcome.
            Extension = ((System.Xml.XmlElement)(results[1]));
            AnyAttr = ((System.Xml.XmlAttribute[])(results[2]));
            outcome = ((Outcome)(results[3]));
            // If the reply carries no medium list, this returns null; the cast does not create an
            // empty list.
            return ((MediumList)(results[0]));
        }


        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/getMediumCategoryList", RequestElementName="GET-MEDIUM-CATEGORY-LIST-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="GET-MEDIUM-CATEGORY-LIST-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Category")]
        public CategoryLocalization[] getMediumCategoryList(ref System.Xml.XmlElement Extension, [System.Xml.Serialization.XmlAttributeAttribute()] Language language, [System.Xml.Serialization.XmlAttributeAttribute()] [System.Xml.Serialization.XmlIgnoreAttribute()] bool languageSpecified, [System.Xml.Serialization.XmlAnyAttributeAttribute()] ref System.Xml.XmlAttribute[] AnyAttr, [System.Xml.Serialization.XmlAttributeAttribute()] out Outcome outcome) {
            // Packs the request the same way as getMediumList. The categories come back as
            // repeated Category elements, collected into an array.
            object[] results = this.Invoke("getMediumCategoryList", new object[] {
                        Extension,
                        language,
                        languageSpecified,
                        AnyAttr});
            Extension = ((System.Xml.XmlElement)(results[1]));
            AnyAttr = ((System.Xml.XmlAttribute[])(results[2]));
            outcome = ((Outcome)(results[3]));
            return ((CategoryLocalization[])(results[0]));
        }


        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/setMediumProperties", RequestElementName="SET-MEDIUM-PROPERTIES-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="SET-MEDIUM-PROPERTIES-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlAttributeAttribute("outcome")]
        public Outcome setMediumProperties(string MediumId, VariableMediumProperties Properties, ref System.Xml.XmlElement Extension, [System.Xml.Serialization.XmlAnyAttributeAttribute()] ref System.Xml.XmlAttribute[] AnyAttr) {
            // Here the outcome is the return value at index 0 rather than an out parameter, so
            // only indices 0 to 2 are read back.
            object[] results = this.Invoke("setMediumProperties", new object[] {
                        MediumId,
                        Properties,
                        Extension,
                        AnyAttr});
            Extension = ((System.Xml.XmlElement)(results[1]));
            AnyAttr = ((System.Xml.XmlAttribute[])(results[2]));
            return ((Outcome)(results[0]));
        }


        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/setDefaultPaperPreset", RequestElementName="SET-DEFAULT-PAPER-PRESET-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="SET-DEFAULT-PAPER-PRESET-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement setDefaultPaperPreset(string MediumId, [System.Xml.Serialization.XmlAnyAttributeAttribute()] System.Xml.XmlAttribute[] AnyAttr, [System.Xml.Serialization.XmlAttributeAttribute()] out Outcome outcome, [System.Xml.Serialization.XmlAnyAttributeAttribute()] out System.Xml.XmlAttribute[] AnyAttr1) {
            // AnyAttr is input only here. Attributes from the reply come back in AnyAttr1, at
            // index 2, after outcome at index 1.
            object[] results = this.Invoke("setDefaultPaperPreset", new object[] {
                        MediumId,
                        AnyAttr});
            outcome = ((Outcome)(results[1]));
            AnyAttr1 = ((System.Xml.XmlAttribute[])(results[2]));
            return ((System.Xml.XmlElement)(results[0]));
        }


        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/getMediumListVersion", RequestElementName="GET-MEDIUM-LIST-VERSION-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="GET-MEDIUM-LIST-VERSION-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Version")]
        public string getMediumListVersion(ref System.Xml.XmlElement Extension, [System.Xml.Serialization.XmlAnyAttributeAttribute()] ref System.Xml.XmlAttribute[] AnyAttr, [System.Xml.Serialization.XmlAttributeAttribute()] out Outcome outcome) {
            // No language is sent, so only Extension and AnyAttr go out with the request.
            object[] results = this.Invoke("getMediumListVersion", new object[] {
                        Extension,
                        AnyAttr});
            Extension = ((System.Xml.XmlElement)(results[1]));
            AnyAttr = ((System.Xml.XmlAttribute[])(results[2]));
            outcome = ((Outcome)(results[3]));
            return ((string)(results[0]));
        }


        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/getProfile", RequestElementName="GET-PROFILE-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="GET-PROFILE-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ProfileContents", DataType="base64Binary")]
        public byte[] getProfile(string MediumId, ProfilingKey Key, ref System.Xml.XmlElement Extension, [System.Xml.Serialization.XmlAttributeAttribute()] PublicIccEnum profileId, [System.Xml.Serialization.XmlAttributeAttribute()] [System.Xml.Serialization.XmlIgnoreAttribute()] bool profileIdSpecified, [System.Xml.Serialization.XmlAnyAttributeAttribute()] ref System.Xml.XmlAttribute[] AnyAttr, [System.Xml.Serialization.XmlAttributeAttribute()] out Outcome outcome) {
            // profileIdSpecified decides whether the profileId attribute is written at all.
            object[] results = this.Invoke("getProfile", new object[] {
                        MediumId,
                        Key,
                        Extension,
                        profileId,
                        profileIdSpecified,
                        AnyAttr});
            Extension = ((System.Xml.XmlElement)(results[1]));
            AnyAttr = ((System.Xml.XmlAttribute[])(results[2]));
            outcome = ((Outcome)(results[3]));
            // The serializer has already decoded the base64 ProfileContents element into bytes.
            return ((byte[])(results[0]));
        }


        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/setProfile", RequestElementName="SET-PROFILE-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="SET-PROFILE-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlAttributeAttribute("outcome")]
        public Outcome setProfile(string MediumId, ProfilingTicket ProfilingTicket, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] ProfileContents, ref System.Xml.XmlElement Extension, [System.Xml.Serialization.XmlAnyAttributeAttribute()] ref System.Xml.XmlAttribute[] AnyAttr) {
            // ProfileContents goes out base64-encoded in its own element, alongside the ticket
            // element.
            object[] results = this.Invoke("setProfile", new object[] {
                        MediumId,
                        ProfilingTicket,
                        ProfileContents,
                        Extension,
                        AnyAttr});
            Extension = ((System.Xml.XmlElement)(results[1]));
            AnyAttr = ((System.Xml.XmlAttribute[])(results[2]));
            return ((Outcome)(results[0]));
        }


        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/newCustomMedium", RequestElementName="NEW-CUSTOM-MEDIUM-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="NEW-CUSTOM-MEDIUM-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Medium")]
        public Medium newCustomMedium([System.Xml.Serialization.XmlElementAttribute("Localizations")] MediumLocalization[] Localizations, ref System.Xml.XmlElement Extension, [System.Xml.Serialization.XmlAttributeAttribute()] string donorId, [System.Xml.Serialization.XmlAnyAttributeAttribute()] ref System.Xml.XmlAttribute[] AnyAttr, [System.Xml.Serialization.XmlAttributeAttribute()] out Outcome outcome) {
            // Each localization becomes its own Localizations element, and donorId becomes an
            // attribute of the request.
            object[] results = this.Invoke("newCustomMedium", new object[] {
                        Localizations,
                        Extension,
                        donorId,
                        AnyAttr});
            Extension = ((System.Xml.XmlElement)(results[1]));
            AnyAttr = ((System.Xml.XmlAttribute[])(results[2]));
            outcome = ((Outcome)(results[3]));
            return ((Medium)(results[0]));
        }


        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/deleteCustomMedium", RequestElementName="DELETE-CUSTOM-MEDIUM-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="DELETE-CUSTOM-MEDIUM-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlAttributeAttribute("outcome")]
        public Outcome deleteCustomMedium(string MediumId, ref System.Xml.XmlElement Extension, [System.Xml.Serialization.XmlAnyAttributeAttribute()] ref System.Xml.XmlAttribute[] AnyAttr) {
            // The outcome comes back as the return value; only Extension and AnyAttr are written
            // back.
            object[] results = this.Invoke("deleteCustomMedium", new object[] {
                        MediumId,
                        Extension,
                        AnyAttr});
            Extension = ((System.Xml.XmlElement)(results[1]));
            AnyAttr = ((System.Xml.XmlAttribute[])(results[2]));
            return ((Outcome)(results[0]));
        }


        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/deleteProfile", RequestElementName="DELETE-PROFILE-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="DELETE-PROFILE-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlAttributeAttribute("outcome")]
        public Outcome deleteProfile(string MediumId, ProfilingKey Key, ref System.Xml.XmlElement Extension, [System.Xml.Serialization.XmlAnyAttributeAttribute()] ref System.Xml.XmlAttribute[] AnyAttr) {
            // Takes the same ProfilingKey type that getProfile takes, together with the medium id.
            object[] results = this.Invoke("deleteProfile", new object[] {
                        MediumId,
                        Key,
                        Extension,
                        AnyAttr});
            Extension = ((System.Xml.XmlElement)(results[1]));
            AnyAttr = ((System.Xml.XmlAttribute[])(results[2]));
            return ((Outcome)(results[0]));
        }

        private bool IsLocalFileSystemWebService(string url) {
            // Null or empty URLs count as not local, so no Uri is built from them.
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            // The Uri constructor throws UriFormatException for a relative or malformed URL.
            // Nothing here catches it, so it reaches the constructor or the Url setter.
            System.Uri wsUri = new System.Uri(url);
            // Only the host name localhost matches, compared case-insensitively; a numeric
            // loopback address does not. A URL with no explicit port reports its scheme's default
            // port, so plain http on port 80 is not treated as local.
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}

#pragma warning restore 1591
