namespace Com.Hp.Evraria.Lfp.Pu.Ncc.WebReferencePM47 {
    using Com.Hp.Evraria.Lfp.Pu.Ncc.WebReferencePM;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PaperManagementService47", Namespace="http://www.bpo.hp.com/PaperManagementService47")]
    public class PaperManagementService47 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private System.Threading.SendOrPostCallback getServiceVersionOperationCompleted;

        private System.Threading.SendOrPostCallback getSupportedPrintmodesOperationCompleted;

        private System.Threading.SendOrPostCallback newCustomMediumOperationCompleted;

        private System.Threading.SendOrPostCallback deleteCustomMediumOperationCompleted;

        private System.Threading.SendOrPostCallback setMediumPropertiesOperationCompleted;

        private System.Threading.SendOrPostCallback getMediumListOperationCompleted;

        private System.Threading.SendOrPostCallback getMediumCategoryListOperationCompleted;

        private System.Threading.SendOrPostCallback getMediumListVersionOperationCompleted;

        private System.Threading.SendOrPostCallback getProfileOperationCompleted;

        private System.Threading.SendOrPostCallback setProfileOperationCompleted;

        private System.Threading.SendOrPostCallback deleteProfileOperationCompleted;

        private System.Threading.SendOrPostCallback getCurrentLoadedMediaOperationCompleted;

        private System.Threading.SendOrPostCallback getCurrentICCProfilerStatusOperationCompleted;

        private System.Threading.SendOrPostCallback restoreICCProfileOperationCompleted;

        private System.Threading.SendOrPostCallback setDefaultPaperPresetOperationCompleted;

        private System.Threading.SendOrPostCallback setIdentificationPropertiesOperationCompleted;

        private System.Threading.SendOrPostCallback getIdentificationPropertiesOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        public PaperManagementService47() {
            this.Url = global::Com.Hp.Evraria.Lfp.Pu.Ncc.Properties.Settings.Default.FenvoRa_WebReferencePM_Juno_Jaguar_PaperManagementService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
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
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public event getServiceVersionCompletedEventHandler getServiceVersionCompleted;

        public event getSupportedPrintmodesCompletedEventHandler getSupportedPrintmodesCompleted;

        public event newCustomMediumCompletedEventHandler newCustomMediumCompleted;

        public event deleteCustomMediumCompletedEventHandler deleteCustomMediumCompleted;

        public event setMediumPropertiesCompletedEventHandler setMediumPropertiesCompleted;

        public event getMediumListCompletedEventHandler getMediumListCompleted;

        public event getMediumCategoryListCompletedEventHandler getMediumCategoryListCompleted;

        public event getMediumListVersionCompletedEventHandler getMediumListVersionCompleted;

        public event getProfileCompletedEventHandler getProfileCompleted;

        public event setProfileCompletedEventHandler setProfileCompleted;

        public event deleteProfileCompletedEventHandler deleteProfileCompleted;

        public event getCurrentLoadedMediaCompletedEventHandler getCurrentLoadedMediaCompleted;

        public event getCurrentICCProfilerStatusCompletedEventHandler getCurrentICCProfilerStatusCompleted;

        public event restoreICCProfileCompletedEventHandler restoreICCProfileCompleted;

        public event setDefaultPaperPresetCompletedEventHandler setDefaultPaperPresetCompleted;

        public event setIdentificationPropertiesCompletedEventHandler setIdentificationPropertiesCompleted;

        public event getIdentificationPropertiesCompletedEventHandler getIdentificationPropertiesCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/getServiceVersion", RequestElementName="GET-SERVICE-VERSION-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="GET-SERVICE-VERSION-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("VersionMajor")]
        public int getServiceVersion(ref System.Xml.XmlElement Extension, [System.Xml.Serialization.XmlAnyAttributeAttribute()] ref System.Xml.XmlAttribute[] AnyAttr, out int VersionMinor, [System.Xml.Serialization.XmlAttributeAttribute()] out Outcome outcome) {
            object[] results = this.Invoke("getServiceVersion", new object[] {
                        Extension,
                        AnyAttr});
            Extension = ((System.Xml.XmlElement)(results[1]));
            AnyAttr = ((System.Xml.XmlAttribute[])(results[2]));
            VersionMinor = ((int)(results[3]));
            outcome = ((Outcome)(results[4]));
            return ((int)(results[0]));
        }

        public void getServiceVersionAsync(System.Xml.XmlElement Extension, System.Xml.XmlAttribute[] AnyAttr) {
            this.getServiceVersionAsync(Extension, AnyAttr, null);
        }

        public void getServiceVersionAsync(System.Xml.XmlElement Extension, System.Xml.XmlAttribute[] AnyAttr, object userState) {
            if ((this.getServiceVersionOperationCompleted == null)) {
                this.getServiceVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetServiceVersionOperationCompleted);
            }
            this.InvokeAsync("getServiceVersion", new object[] {
                        Extension,
                        AnyAttr}, this.getServiceVersionOperationCompleted, userState);
        }

        private void OngetServiceVersionOperationCompleted(object arg) {
            if ((this.getServiceVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getServiceVersionCompleted(this, new getServiceVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/getSupportedPrintmodes", RequestElementName="GET-SUPPORTED-PRINTMODES-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="GET-SUPPORTED-PRINTMODES-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("mediumPmodesList")]
        public mediumPmodesList getSupportedPrintmodes([System.Xml.Serialization.XmlAttributeAttribute()] string MediaKey, [System.Xml.Serialization.XmlAnyAttributeAttribute()] ref System.Xml.XmlAttribute[] AnyAttr, out System.Xml.XmlElement Extension, [System.Xml.Serialization.XmlAttributeAttribute()] out Outcome outcome, [System.Xml.Serialization.XmlAttributeAttribute()] out string version) {
            object[] results = this.Invoke("getSupportedPrintmodes", new object[] {
                        MediaKey,
                        AnyAttr});
            AnyAttr = ((System.Xml.XmlAttribute[])(results[1]));
            Extension = ((System.Xml.XmlElement)(results[2]));
            outcome = ((Outcome)(results[3]));
            version = ((string)(results[4]));
            return ((mediumPmodesList)(results[0]));
        }

        public void getSupportedPrintmodesAsync(string MediaKey, System.Xml.XmlAttribute[] AnyAttr) {
            this.getSupportedPrintmodesAsync(MediaKey, AnyAttr, null);
        }

        public void getSupportedPrintmodesAsync(string MediaKey, System.Xml.XmlAttribute[] AnyAttr, object userState) {
            if ((this.getSupportedPrintmodesOperationCompleted == null)) {
                this.getSupportedPrintmodesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSupportedPrintmodesOperationCompleted);
            }
            this.InvokeAsync("getSupportedPrintmodes", new object[] {
                        MediaKey,
                        AnyAttr}, this.getSupportedPrintmodesOperationCompleted, userState);
        }

        private void OngetSupportedPrintmodesOperationCompleted(object arg) {
            if ((this.getSupportedPrintmodesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSupportedPrintmodesCompleted(this, new getSupportedPrintmodesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/newCustomMedium", RequestElementName="NEW-CUSTOM-MEDIUM-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="NEW-CUSTOM-MEDIUM-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Medium")]
        public Medium newCustomMedium([System.Xml.Serialization.XmlElementAttribute("Localizations")] MediumLocalization[] Localizations, ref System.Xml.XmlElement Extension, [System.Xml.Serialization.XmlAttributeAttribute()] string donorId, [System.Xml.Serialization.XmlAnyAttributeAttribute()] ref System.Xml.XmlAttribute[] AnyAttr, [System.Xml.Serialization.XmlAttributeAttribute()] out Outcome outcome) {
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

        public void newCustomMediumAsync(MediumLocalization[] Localizations, System.Xml.XmlElement Extension, string donorId, System.Xml.XmlAttribute[] AnyAttr) {
            this.newCustomMediumAsync(Localizations, Extension, donorId, AnyAttr, null);
        }

        public void newCustomMediumAsync(MediumLocalization[] Localizations, System.Xml.XmlElement Extension, string donorId, System.Xml.XmlAttribute[] AnyAttr, object userState) {
            if ((this.newCustomMediumOperationCompleted == null)) {
                this.newCustomMediumOperationCompleted = new System.Threading.SendOrPostCallback(this.OnnewCustomMediumOperationCompleted);
            }
            this.InvokeAsync("newCustomMedium", new object[] {
                        Localizations,
                        Extension,
                        donorId,
                        AnyAttr}, this.newCustomMediumOperationCompleted, userState);
        }

        private void OnnewCustomMediumOperationCompleted(object arg) {
            if ((this.newCustomMediumCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.newCustomMediumCompleted(this, new newCustomMediumCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/deleteCustomMedium", RequestElementName="DELETE-CUSTOM-MEDIUM-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="DELETE-CUSTOM-MEDIUM-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlAttributeAttribute("outcome")]
        public Outcome deleteCustomMedium(string MediumId, ref System.Xml.XmlElement Extension, [System.Xml.Serialization.XmlAnyAttributeAttribute()] ref System.Xml.XmlAttribute[] AnyAttr) {
            object[] results = this.Invoke("deleteCustomMedium", new object[] {
                        MediumId,
                        Extension,
                        AnyAttr});
            Extension = ((System.Xml.XmlElement)(results[1]));
            AnyAttr = ((System.Xml.XmlAttribute[])(results[2]));
            return ((Outcome)(results[0]));
        }

        public void deleteCustomMediumAsync(string MediumId, System.Xml.XmlElement Extension, System.Xml.XmlAttribute[] AnyAttr) {
            this.deleteCustomMediumAsync(MediumId, Extension, AnyAttr, null);
        }

        public void deleteCustomMediumAsync(string MediumId, System.Xml.XmlElement Extension, System.Xml.XmlAttribute[] AnyAttr, object userState) {
            if ((this.deleteCustomMediumOperationCompleted == null)) {
                this.deleteCustomMediumOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteCustomMediumOperationCompleted);
            }
            this.InvokeAsync("deleteCustomMedium", new object[] {
                        MediumId,
                        Extension,
                        AnyAttr}, this.deleteCustomMediumOperationCompleted, userState);
        }

        private void OndeleteCustomMediumOperationCompleted(object arg) {
            if ((this.deleteCustomMediumCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteCustomMediumCompleted(this, new deleteCustomMediumCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/setMediumProperties", RequestElementName="SET-MEDIUM-PROPERTIES-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="SET-MEDIUM-PROPERTIES-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlAttributeAttribute("outcome")]
        public Outcome setMediumProperties(string MediumId, VariableMediumProperties Properties, ref System.Xml.XmlElement Extension, [System.Xml.Serialization.XmlAnyAttributeAttribute()] ref System.Xml.XmlAttribute[] AnyAttr) {
            object[] results = this.Invoke("setMediumProperties", new object[] {
                        MediumId,
                        Properties,
                        Extension,
                        AnyAttr});
            Extension = ((System.Xml.XmlElement)(results[1]));
            AnyAttr = ((System.Xml.XmlAttribute[])(results[2]));
            return ((Outcome)(results[0]));
        }

        public void setMediumPropertiesAsync(string MediumId, VariableMediumProperties Properties, System.Xml.XmlElement Extension, System.Xml.XmlAttribute[] AnyAttr) {
            this.setMediumPropertiesAsync(MediumId, Properties, Extension, AnyAttr, null);
        }

        public void setMediumPropertiesAsync(string MediumId, VariableMediumProperties Properties, System.Xml.XmlElement Extension, System.Xml.XmlAttribute[] AnyAttr, object userState) {
            if ((this.setMediumPropertiesOperationCompleted == null)) {
                this.setMediumPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetMediumPropertiesOperationCompleted);
            }
            this.InvokeAsync("setMediumProperties", new object[] {
                        MediumId,
                        Properties,
                        Extension,
                        AnyAttr}, this.setMediumPropertiesOperationCompleted, userState);
        }

        private void OnsetMediumPropertiesOperationCompleted(object arg) {
            if ((this.setMediumPropertiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setMediumPropertiesCompleted(this, new setMediumPropertiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/getMediumList", RequestElementName="GET-MEDIUM-LIST-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="GET-MEDIUM-LIST-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("MediumList")]
        public MediumList getMediumList(ref System.Xml.XmlElement Extension, [System.Xml.Serialization.XmlAttributeAttribute()] string mediumId, [System.Xml.Serialization.XmlAttributeAttribute()] Language language, [System.Xml.Serialization.XmlAttributeAttribute()] [System.Xml.Serialization.XmlIgnoreAttribute()] bool languageSpecified, [System.Xml.Serialization.XmlAnyAttributeAttribute()] ref System.Xml.XmlAttribute[] AnyAttr, [System.Xml.Serialization.XmlAttributeAttribute()] out Outcome outcome) {
            object[] results = this.Invoke("getMediumList", new object[] {
                        Extension,
                        mediumId,
                        language,
                        languageSpecified,
                        AnyAttr});
            Extension = ((System.Xml.XmlElement)(results[1]));
            AnyAttr = ((System.Xml.XmlAttribute[])(results[2]));
            outcome = ((Outcome)(results[3]));
            return ((MediumList)(results[0]));
        }

        public void getMediumListAsync(System.Xml.XmlElement Extension, string mediumId, Language language, bool languageSpecified, System.Xml.XmlAttribute[] AnyAttr) {
            this.getMediumListAsync(Extension, mediumId, language, languageSpecified, AnyAttr, null);
        }

        public void getMediumListAsync(System.Xml.XmlElement Extension, string mediumId, Language language, bool languageSpecified, System.Xml.XmlAttribute[] AnyAttr, object userState) {
            if ((this.getMediumListOperationCompleted == null)) {
                this.getMediumListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMediumListOperationCompleted);
            }
            this.InvokeAsync("getMediumList", new object[] {
                        Extension,
                        mediumId,
                        language,
                        languageSpecified,
                        AnyAttr}, this.getMediumListOperationCompleted, userState);
        }

        private void OngetMediumListOperationCompleted(object arg) {
            if ((this.getMediumListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getMediumListCompleted(this, new getMediumListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/getMediumCategoryList", RequestElementName="GET-MEDIUM-CATEGORY-LIST-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="GET-MEDIUM-CATEGORY-LIST-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Category")]
        public CategoryLocalization[] getMediumCategoryList(ref System.Xml.XmlElement Extension, [System.Xml.Serialization.XmlAttributeAttribute()] Language language, [System.Xml.Serialization.XmlAttributeAttribute()] [System.Xml.Serialization.XmlIgnoreAttribute()] bool languageSpecified, [System.Xml.Serialization.XmlAnyAttributeAttribute()] ref System.Xml.XmlAttribute[] AnyAttr, [System.Xml.Serialization.XmlAttributeAttribute()] out Outcome outcome) {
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

        public void getMediumCategoryListAsync(System.Xml.XmlElement Extension, Language language, bool languageSpecified, System.Xml.XmlAttribute[] AnyAttr) {
            this.getMediumCategoryListAsync(Extension, language, languageSpecified, AnyAttr, null);
        }

        public void getMediumCategoryListAsync(System.Xml.XmlElement Extension, Language language, bool languageSpecified, System.Xml.XmlAttribute[] AnyAttr, object userState) {
            if ((this.getMediumCategoryListOperationCompleted == null)) {
                this.getMediumCategoryListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMediumCategoryListOperationCompleted);
            }
            this.InvokeAsync("getMediumCategoryList", new object[] {
                        Extension,
                        language,
                        languageSpecified,
                        AnyAttr}, this.getMediumCategoryListOperationCompleted, userState);
        }

        private void OngetMediumCategoryListOperationCompleted(object arg) {
            if ((this.getMediumCategoryListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getMediumCategoryListCompleted(this, new getMediumCategoryListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/getMediumListVersion", RequestElementName="GET-MEDIUM-LIST-VERSION-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="GET-MEDIUM-LIST-VERSION-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Version")]
        public string getMediumListVersion(ref System.Xml.XmlElement Extension, [System.Xml.Serialization.XmlAnyAttributeAttribute()] ref System.Xml.XmlAttribute[] AnyAttr, [System.Xml.Serialization.XmlAttributeAttribute()] out Outcome outcome) {
            object[] results = this.Invoke("getMediumListVersion", new object[] {
                        Extension,
                        AnyAttr});
            Extension = ((System.Xml.XmlElement)(results[1]));
            AnyAttr = ((System.Xml.XmlAttribute[])(results[2]));
            outcome = ((Outcome)(results[3]));
            return ((string)(results[0]));
        }

        public void getMediumListVersionAsync(System.Xml.XmlElement Extension, System.Xml.XmlAttribute[] AnyAttr) {
            this.getMediumListVersionAsync(Extension, AnyAttr, null);
        }

        public void getMediumListVersionAsync(System.Xml.XmlElement Extension, System.Xml.XmlAttribute[] AnyAttr, object userState) {
            if ((this.getMediumListVersionOperationCompleted == null)) {
                this.getMediumListVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMediumListVersionOperationCompleted);
            }
            this.InvokeAsync("getMediumListVersion", new object[] {
                        Extension,
                        AnyAttr}, this.getMediumListVersionOperationCompleted, userState);
        }

        private void OngetMediumListVersionOperationCompleted(object arg) {
            if ((this.getMediumListVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getMediumListVersionCompleted(this, new getMediumListVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/getProfile", RequestElementName="GET-PROFILE-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="GET-PROFILE-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ProfileContents", DataType="base64Binary")]
        public byte[] getProfile(string MediumId, ProfilingKey Key, ref System.Xml.XmlElement Extension, [System.Xml.Serialization.XmlAttributeAttribute()] PublicIccEnum profileId, [System.Xml.Serialization.XmlAttributeAttribute()] [System.Xml.Serialization.XmlIgnoreAttribute()] bool profileIdSpecified, [System.Xml.Serialization.XmlAnyAttributeAttribute()] ref System.Xml.XmlAttribute[] AnyAttr, [System.Xml.Serialization.XmlAttributeAttribute()] out Outcome outcome) {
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
            return ((byte[])(results[0]));
        }

        public void getProfileAsync(string MediumId, ProfilingKey Key, System.Xml.XmlElement Extension, PublicIccEnum profileId, bool profileIdSpecified, System.Xml.XmlAttribute[] AnyAttr) {
            this.getProfileAsync(MediumId, Key, Extension, profileId, profileIdSpecified, AnyAttr, null);
        }

        public void getProfileAsync(string MediumId, ProfilingKey Key, System.Xml.XmlElement Extension, PublicIccEnum profileId, bool profileIdSpecified, System.Xml.XmlAttribute[] AnyAttr, object userState) {
            if ((this.getProfileOperationCompleted == null)) {
                this.getProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetProfileOperationCompleted);
            }
            this.InvokeAsync("getProfile", new object[] {
                        MediumId,
                        Key,
                        Extension,
                        profileId,
                        profileIdSpecified,
                        AnyAttr}, this.getProfileOperationCompleted, userState);
        }

        private void OngetProfileOperationCompleted(object arg) {
            if ((this.getProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getProfileCompleted(this, new getProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/setProfile", RequestElementName="SET-PROFILE-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="SET-PROFILE-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlAttributeAttribute("outcome")]
        public Outcome setProfile(string MediumId, ProfilingTicket ProfilingTicket, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] ProfileContents, ref System.Xml.XmlElement Extension, [System.Xml.Serialization.XmlAnyAttributeAttribute()] ref System.Xml.XmlAttribute[] AnyAttr) {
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

        public void setProfileAsync(string MediumId, ProfilingTicket ProfilingTicket, byte[] ProfileContents, System.Xml.XmlElement Extension, System.Xml.XmlAttribute[] AnyAttr) {
            this.setProfileAsync(MediumId, ProfilingTicket, ProfileContents, Extension, AnyAttr, null);
        }

        public void setProfileAsync(string MediumId, ProfilingTicket ProfilingTicket, byte[] ProfileContents, System.Xml.XmlElement Extension, System.Xml.XmlAttribute[] AnyAttr, object userState) {
            if ((this.setProfileOperationCompleted == null)) {
                this.setProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetProfileOperationCompleted);
            }
            this.InvokeAsync("setProfile", new object[] {
                        MediumId,
                        ProfilingTicket,
                        ProfileContents,
                        Extension,
                        AnyAttr}, this.setProfileOperationCompleted, userState);
        }

        private void OnsetProfileOperationCompleted(object arg) {
            if ((this.setProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setProfileCompleted(this, new setProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/deleteProfile", RequestElementName="DELETE-PROFILE-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="DELETE-PROFILE-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlAttributeAttribute("outcome")]
        public Outcome deleteProfile(string MediumId, ProfilingKey Key, ref System.Xml.XmlElement Extension, [System.Xml.Serialization.XmlAnyAttributeAttribute()] ref System.Xml.XmlAttribute[] AnyAttr) {
            object[] results = this.Invoke("deleteProfile", new object[] {
                        MediumId,
                        Key,
                        Extension,
                        AnyAttr});
            Extension = ((System.Xml.XmlElement)(results[1]));
            AnyAttr = ((System.Xml.XmlAttribute[])(results[2]));
            return ((Outcome)(results[0]));
        }

        public void deleteProfileAsync(string MediumId, ProfilingKey Key, System.Xml.XmlElement Extension, System.Xml.XmlAttribute[] AnyAttr) {
            this.deleteProfileAsync(MediumId, Key, Extension, AnyAttr, null);
        }

        public void deleteProfileAsync(string MediumId, ProfilingKey Key, System.Xml.XmlElement Extension, System.Xml.XmlAttribute[] AnyAttr, object userState) {
            if ((this.deleteProfileOperationCompleted == null)) {
                this.deleteProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteProfileOperationCompleted);
            }
            this.InvokeAsync("deleteProfile", new object[] {
                        MediumId,
                        Key,
                        Extension,
                        AnyAttr}, this.deleteProfileOperationCompleted, userState);
        }

        private void OndeleteProfileOperationCompleted(object arg) {
            if ((this.deleteProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteProfileCompleted(this, new deleteProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/getCurrentLoadedMedia", RequestElementName="GET-CURRENT-LOADED-MEDIA-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="GET-CURRENT-LOADED-MEDIA-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("LoadedMedia")]
        public string getCurrentLoadedMedia([System.Xml.Serialization.XmlAnyAttributeAttribute()] ref System.Xml.XmlAttribute[] AnyAttr, out string MediaID, [System.Xml.Serialization.XmlAttributeAttribute()] out Outcome outcome) {
            object[] results = this.Invoke("getCurrentLoadedMedia", new object[] {
                        AnyAttr});
            AnyAttr = ((System.Xml.XmlAttribute[])(results[1]));
            MediaID = ((string)(results[2]));
            outcome = ((Outcome)(results[3]));
            return ((string)(results[0]));
        }

        public void getCurrentLoadedMediaAsync(System.Xml.XmlAttribute[] AnyAttr) {
            this.getCurrentLoadedMediaAsync(AnyAttr, null);
        }

        public void getCurrentLoadedMediaAsync(System.Xml.XmlAttribute[] AnyAttr, object userState) {
            if ((this.getCurrentLoadedMediaOperationCompleted == null)) {
                this.getCurrentLoadedMediaOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCurrentLoadedMediaOperationCompleted);
            }
            this.InvokeAsync("getCurrentLoadedMedia", new object[] {
                        AnyAttr}, this.getCurrentLoadedMediaOperationCompleted, userState);
        }

        private void OngetCurrentLoadedMediaOperationCompleted(object arg) {
            if ((this.getCurrentLoadedMediaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCurrentLoadedMediaCompleted(this, new getCurrentLoadedMediaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/getCurrentICCProfilerStatus", RequestElementName="GET-CURRENT-ICC-PROFILR-STATUS-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="GET-CURRENT-ICC-PROFILR-STATUS-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("strICCStatus")]
        public string getCurrentICCProfilerStatus([System.Xml.Serialization.XmlAnyAttributeAttribute()] ref System.Xml.XmlAttribute[] AnyAttr, [System.Xml.Serialization.XmlAttributeAttribute()] out Outcome outcome) {
            object[] results = this.Invoke("getCurrentICCProfilerStatus", new object[] {
                        AnyAttr});
            AnyAttr = ((System.Xml.XmlAttribute[])(results[1]));
            outcome = ((Outcome)(results[2]));
            return ((string)(results[0]));
        }

        public void getCurrentICCProfilerStatusAsync(System.Xml.XmlAttribute[] AnyAttr) {
            this.getCurrentICCProfilerStatusAsync(AnyAttr, null);
        }

        public void getCurrentICCProfilerStatusAsync(System.Xml.XmlAttribute[] AnyAttr, object userState) {
            if ((this.getCurrentICCProfilerStatusOperationCompleted == null)) {
                this.getCurrentICCProfilerStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCurrentICCProfilerStatusOperationCompleted);
            }
            this.InvokeAsync("getCurrentICCProfilerStatus", new object[] {
                        AnyAttr}, this.getCurrentICCProfilerStatusOperationCompleted, userState);
        }

        private void OngetCurrentICCProfilerStatusOperationCompleted(object arg) {
            if ((this.getCurrentICCProfilerStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCurrentICCProfilerStatusCompleted(this, new getCurrentICCProfilerStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/restoreICCProfile", RequestElementName="RESTORE-ICC-PROFILE-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="RESTORE-ICC-PROFILE-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement restoreICCProfile([System.Xml.Serialization.XmlAnyAttributeAttribute()] System.Xml.XmlAttribute[] AnyAttr, [System.Xml.Serialization.XmlAttributeAttribute()] out Outcome outcome, [System.Xml.Serialization.XmlAnyAttributeAttribute()] out System.Xml.XmlAttribute[] AnyAttr1) {
            object[] results = this.Invoke("restoreICCProfile", new object[] {
                        AnyAttr});
            outcome = ((Outcome)(results[1]));
            AnyAttr1 = ((System.Xml.XmlAttribute[])(results[2]));
            return ((System.Xml.XmlElement)(results[0]));
        }

        public void restoreICCProfileAsync(System.Xml.XmlAttribute[] AnyAttr) {
            this.restoreICCProfileAsync(AnyAttr, null);
        }

        public void restoreICCProfileAsync(System.Xml.XmlAttribute[] AnyAttr, object userState) {
            if ((this.restoreICCProfileOperationCompleted == null)) {
                this.restoreICCProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrestoreICCProfileOperationCompleted);
            }
            this.InvokeAsync("restoreICCProfile", new object[] {
                        AnyAttr}, this.restoreICCProfileOperationCompleted, userState);
        }

        private void OnrestoreICCProfileOperationCompleted(object arg) {
            if ((this.restoreICCProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.restoreICCProfileCompleted(this, new restoreICCProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/setDefaultPaperPreset", RequestElementName="SET-DEFAULT-PAPER-PRESET-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="SET-DEFAULT-PAPER-PRESET-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement setDefaultPaperPreset(string MediumId, [System.Xml.Serialization.XmlAnyAttributeAttribute()] System.Xml.XmlAttribute[] AnyAttr, [System.Xml.Serialization.XmlAttributeAttribute()] out Outcome outcome, [System.Xml.Serialization.XmlAnyAttributeAttribute()] out System.Xml.XmlAttribute[] AnyAttr1) {
            object[] results = this.Invoke("setDefaultPaperPreset", new object[] {
                        MediumId,
                        AnyAttr});
            outcome = ((Outcome)(results[1]));
            AnyAttr1 = ((System.Xml.XmlAttribute[])(results[2]));
            return ((System.Xml.XmlElement)(results[0]));
        }

        public void setDefaultPaperPresetAsync(string MediumId, System.Xml.XmlAttribute[] AnyAttr) {
            this.setDefaultPaperPresetAsync(MediumId, AnyAttr, null);
        }

        public void setDefaultPaperPresetAsync(string MediumId, System.Xml.XmlAttribute[] AnyAttr, object userState) {
            if ((this.setDefaultPaperPresetOperationCompleted == null)) {
                this.setDefaultPaperPresetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetDefaultPaperPresetOperationCompleted);
            }
            this.InvokeAsync("setDefaultPaperPreset", new object[] {
                        MediumId,
                        AnyAttr}, this.setDefaultPaperPresetOperationCompleted, userState);
        }

        private void OnsetDefaultPaperPresetOperationCompleted(object arg) {
            if ((this.setDefaultPaperPresetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setDefaultPaperPresetCompleted(this, new setDefaultPaperPresetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/setIdentificationProperties", RequestElementName="SET-IDENTIFICATION-PROPERTIES-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="SET-IDENTIFICATION-PROPERTIES-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement setIdentificationProperties(string mediumId, IdentifierProperties IdentifierProperties, [System.Xml.Serialization.XmlAnyAttributeAttribute()] System.Xml.XmlAttribute[] AnyAttr, [System.Xml.Serialization.XmlAttributeAttribute()] out Outcome outcome, [System.Xml.Serialization.XmlAnyAttributeAttribute()] out System.Xml.XmlAttribute[] AnyAttr1) {
            object[] results = this.Invoke("setIdentificationProperties", new object[] {
                        mediumId,
                        IdentifierProperties,
                        AnyAttr});
            outcome = ((Outcome)(results[1]));
            AnyAttr1 = ((System.Xml.XmlAttribute[])(results[2]));
            return ((System.Xml.XmlElement)(results[0]));
        }

        public void setIdentificationPropertiesAsync(string mediumId, IdentifierProperties IdentifierProperties, System.Xml.XmlAttribute[] AnyAttr) {
            this.setIdentificationPropertiesAsync(mediumId, IdentifierProperties, AnyAttr, null);
        }

        public void setIdentificationPropertiesAsync(string mediumId, IdentifierProperties IdentifierProperties, System.Xml.XmlAttribute[] AnyAttr, object userState) {
            if ((this.setIdentificationPropertiesOperationCompleted == null)) {
                this.setIdentificationPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetIdentificationPropertiesOperationCompleted);
            }
            this.InvokeAsync("setIdentificationProperties", new object[] {
                        mediumId,
                        IdentifierProperties,
                        AnyAttr}, this.setIdentificationPropertiesOperationCompleted, userState);
        }

        private void OnsetIdentificationPropertiesOperationCompleted(object arg) {
            if ((this.setIdentificationPropertiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setIdentificationPropertiesCompleted(this, new setIdentificationPropertiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.bpo.hp.com/PaperManagement/getIdentificationProperties", RequestElementName="GET-IDENTIFICATION-PROPERTIES-REQUEST", RequestNamespace="http://www.bpo.hp.com/PaperManagement", ResponseElementName="GET-IDENTIFICATION-PROPERTIES-RESPONSE", ResponseNamespace="http://www.bpo.hp.com/PaperManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("IdentifierProperties")]
        public IdentifierProperties getIdentificationProperties(string mediumId, [System.Xml.Serialization.XmlAnyAttributeAttribute()] ref System.Xml.XmlAttribute[] AnyAttr, [System.Xml.Serialization.XmlAttributeAttribute()] out Outcome outcome) {
            object[] results = this.Invoke("getIdentificationProperties", new object[] {
                        mediumId,
                        AnyAttr});
            AnyAttr = ((System.Xml.XmlAttribute[])(results[1]));
            outcome = ((Outcome)(results[2]));
            return ((IdentifierProperties)(results[0]));
        }

        public void getIdentificationPropertiesAsync(string mediumId, System.Xml.XmlAttribute[] AnyAttr) {
            this.getIdentificationPropertiesAsync(mediumId, AnyAttr, null);
        }

        public void getIdentificationPropertiesAsync(string mediumId, System.Xml.XmlAttribute[] AnyAttr, object userState) {
            if ((this.getIdentificationPropertiesOperationCompleted == null)) {
                this.getIdentificationPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetIdentificationPropertiesOperationCompleted);
            }
            this.InvokeAsync("getIdentificationProperties", new object[] {
                        mediumId,
                        AnyAttr}, this.getIdentificationPropertiesOperationCompleted, userState);
        }

        private void OngetIdentificationPropertiesOperationCompleted(object arg) {
            if ((this.getIdentificationPropertiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getIdentificationPropertiesCompleted(this, new getIdentificationPropertiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }

        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
