/*
 * Provides a SOAP client for a remote management service that starts calibrations and profiles for
 * a print medium, reports their progress and cancels them. The constructor reads the endpoint from
 * application settings. The Url and UseDefaultCredentials members hide the base ones, so a client
 * aimed at localhost on port 1024 or above sends default credentials until it moves to another
 * endpoint or a caller sets credentials itself. Each operation passes its arguments in order to
 * Invoke and unpacks the returned array: element 0 is the Outcome and later elements fill the out
 * parameters in the order they are declared. newCalibration and newProfile hand back the
 * operationId that getStatus and cancel take.
 */
#pragma warning disable 1591

namespace Com.Hp.Evraria.Lfp.Pu.Ncc.WebReferenceRM {
    using System.Xml.Serialization;

    /// <summary>
    /// SOAP client of the printer's remote management (calibration and profiling) service.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CalibrationsService", Namespace="http://www.bpo.example/CalibrationsService")]
    public class CalibrationsService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Records whether the current UseDefaultCredentials value counts as the caller's choice;
        /// the Url setter clears the credentials automatically only while this is false.
        /// </summary>
        private bool useDefaultCredentialsSetExplicitly;

        public CalibrationsService() {
            this.Url = global::Com.Hp.Evraria.Lfp.Pu.Ncc.Properties.Settings.Default.FenvoRa_WebReferenceRM_CalibrationsService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                // This goes through the hiding setter, which also sets the flag to true.
                this.UseDefaultCredentials = true;
                // Resets the flag that the previous line set, so the localhost default stays
                // automatic and a later move to a remote URL can undo it.
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                // Any other endpoint keeps the base credentials setting and marks it as explicit,
                // so later Url changes leave it alone.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                // Every assignment, even of the current value, makes the choice explicit, and the
                // Url setter stops resetting it from then on.
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.example/RemoteManagement/newCalibration", RequestElementName="NEW-CALIBRATION-REQUEST", RequestNamespace="http://www.bpo.example/RemoteManagement", ResponseElementName="NEW-CALIBRATION-RESPONSE", ResponseNamespace="http://www.bpo.example/RemoteManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlAttributeAttribute("outcome")]
        public Outcome newCalibration(string MediumId, string authId, [System.Xml.Serialization.XmlAttributeAttribute()] System.DateTime timestamp, [System.Xml.Serialization.XmlAttributeAttribute()] [System.Xml.Serialization.XmlIgnoreAttribute()] bool timestampSpecified, out int operationId) {
            // Invoke maps the array by position onto the request's members, so the order must
            // match the parameter list; timestampSpecified follows the XmlSerializer convention of
            // deciding whether the optional timestamp attribute is written.
            object[] results = this.Invoke("newCalibration", new object[] {
                        MediumId,
                        authId,
                        timestamp,
                        timestampSpecified});
            // The operationId returned here is the handle that getStatus and cancel take for this
            // calibration.
            operationId = ((int)(results[1]));
            return ((Outcome)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.example/RemoteManagement/newProfile", RequestElementName="NEW-PROFILE-REQUEST", RequestNamespace="http://www.bpo.example/RemoteManagement", ResponseElementName="NEW-PROFILE-RESPONSE", ResponseNamespace="http://www.bpo.example/RemoteManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlAttributeAttribute("outcome")]
        public Outcome newProfile(string MediumId, ProfilingTicket ProfilingTicket, string authId, [System.Xml.Serialization.XmlAttributeAttribute()] System.DateTime timestamp, [System.Xml.Serialization.XmlAttributeAttribute()] [System.Xml.Serialization.XmlIgnoreAttribute()] bool timestampSpecified, [System.Xml.Serialization.XmlAttributeAttribute()] WorkflowKind workflowKind, [System.Xml.Serialization.XmlAttributeAttribute()] [System.Xml.Serialization.XmlIgnoreAttribute()] bool workflowKindSpecified, [System.Xml.Serialization.XmlAttributeAttribute()] int rollExtension, [System.Xml.Serialization.XmlAttributeAttribute()] [System.Xml.Serialization.XmlIgnoreAttribute()] bool rollExtensionSpecified, out int operationId) {
            // Each optional attribute (timestamp, workflowKind, rollExtension) is followed
            // directly by its Specified flag, and together they mirror the parameter order.
            object[] results = this.Invoke("newProfile", new object[] {
                        MediumId,
                        ProfilingTicket,
                        authId,
                        timestamp,
                        timestampSpecified,
                        workflowKind,
                        workflowKindSpecified,
                        rollExtension,
                        rollExtensionSpecified});
            operationId = ((int)(results[1]));
            return ((Outcome)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.example/RemoteManagement/getStatus", RequestElementName="GET-STATUS-REQUEST", RequestNamespace="http://www.bpo.example/RemoteManagement", ResponseElementName="GET-STATUS-RESPONSE", ResponseNamespace="http://www.bpo.example/RemoteManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlAttributeAttribute("outcome")]
        public Outcome getStatus(int operationId, out Process process, out int percent, out Detail detail, out bool showToUser) {
            object[] results = this.Invoke("getStatus", new object[] {
                        operationId});
            // The response array holds the process step, percent, detail and showToUser after the
            // Outcome, in that order; each cast relies on that layout.
            process = ((Process)(results[1]));
            percent = ((int)(results[2]));
            detail = ((Detail)(results[3]));
            showToUser = ((bool)(results[4]));
            return ((Outcome)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.example/RemoteManagement/cancel", RequestElementName="CANCEL-REQUEST", RequestNamespace="http://www.bpo.example/RemoteManagement", ResponseElementName="CANCEL-RESPONSE", ResponseNamespace="http://www.bpo.example/RemoteManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlAttributeAttribute("outcome")]
        public Outcome cancel(int operationId) {
            // Only the Outcome is read from the response; cancel has no out values.
            object[] results = this.Invoke("cancel", new object[] {
                        operationId});
            return ((Outcome)(results[0]));
        }

        /// <summary>
        /// Null or empty returns false before the Uri constructor, which would throw on them.
        /// </summary>
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            // Any other text that is not an absolute URI makes this constructor throw
            // UriFormatException.
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Every operation returns this value, read from the response's outcome attribute. Members
    /// serialize by their names, and their order gives the underlying values, from 0 for OK up to 9
    /// for NOMEDIUMLOADED.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/RemoteManagement")]
    public enum Outcome {
        OK,
        UNDEFINEDERROR,
        ERRORINPARAMS,
        UNKNOWNOPERATION,
        PRINTERBUSY,
        UNDEFINEDMEDIUM,
        INVALIDMEDIUM,
        MEDIUMMISMATCH,
        BADSIZEMEDIUM,
        NOMEDIUMLOADED,
    }

    /// <summary>
    /// Step of a calibration or profiling operation.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/RemoteManagement")]
    public enum Process {
        STARTING,
        PREPARINGTOPRINT,
        PRINTING,
        DRYING,
        PREPARINGTOSCAN,
        SCANNING,
        CALCULATING,
        FINISHING,
        CANCELING,
        CANCELED,
        FINISHED,
        FAILED,
    }

    /// <summary>
    /// getStatus returns this alongside the process step.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/RemoteManagement")]
    public enum Detail {
        NONE,
        CHARTSEEKFAILURE,
    }

    /// <summary>
    /// Kind of profiling workflow, in the order of HPCCProfileType.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/RemoteManagement")]
    public enum WorkflowKind {
        PRINTONLY,
        SCANONLY,
        PRINTANDSCAN,
    }

    /// <summary>
    /// With one member, BEST is both the default and the only named value for ProfilingKey.Quality.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/RemoteManagement")]
    public enum DEF_PRINT_QUALITY {
        BEST,
    }

    /// <summary>
    /// Has one member only, so OFF is also the default of ProfilingKey.MaximumDetail.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/RemoteManagement")]
    public enum DEF_MAXIMUM_DETAIL {
        OFF,
    }

    /// <summary>
    /// Has one member only, so RGB is also the default of ProfilingKey.ColorSpace.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/RemoteManagement")]
    public enum ColorSpace {
        RGB,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/RemoteManagement")]
    public enum DEF_GLOSS_ENHANCER {
        OFF,
        ON,
    }

    /// <summary>
    /// Passed as the ticket argument of newProfile: a key of print settings, a byte footer and a
    /// profile name written as an attribute.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/RemoteManagement")]
    public class ProfilingTicket {

        public ProfilingKey Key { get; set; }

        /// <summary>
        /// The footer bytes are written as base64 text inside an element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Footer { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string profileName { get; set; }
    }

    /// <summary>
    /// Each setting is paired with a Specified flag that is kept out of the XML and decides whether
    /// the setting is written. All flags start false, so a new key serializes with no settings
    /// until they are set.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/RemoteManagement")]
    public class ProfilingKey {

        public DEF_PRINT_QUALITY Quality { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QualitySpecified { get; set; }

        public DEF_MAXIMUM_DETAIL MaximumDetail { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaximumDetailSpecified { get; set; }

        public ColorSpace ColorSpace { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ColorSpaceSpecified { get; set; }

        public DEF_GLOSS_ENHANCER GlossEnhancer { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GlossEnhancerSpecified { get; set; }
    }
}

#pragma warning restore 1591
