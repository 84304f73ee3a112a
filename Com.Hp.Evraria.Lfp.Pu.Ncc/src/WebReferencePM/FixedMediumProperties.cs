namespace Com.Hp.Evraria.Lfp.Pu.Ncc.WebReferencePM {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://engine.example/EngineOperations")]
    public class FixedMediumProperties {
        
        private bool glossEnhancerSupportedField;
        
        private bool glossEnhancerSupportedFieldSpecified;
        
        private bool maxDetailSupportedField;
        
        private bool maxDetailSupportedFieldSpecified;
        
        private bool scanningSupportedField;
        
        private bool scanningSupportedFieldSpecified;
        
        private bool clonationSupportedField;
        
        private bool clonationSupportedFieldSpecified;
        
        private bool variablePenToRibSupportedField;
        
        private bool variablePenToRibSupportedFieldSpecified;
        
        private bool profilingSupportedField;
        
        private bool profilingSupportedFieldSpecified;
        
        private bool extraPassesField;
        
        private bool extraPassesFieldSpecified;
        
        private bool borderlessField;
        
        private bool borderlessFieldSpecified;
        
        private bool cutterCanChangeField;
        
        private bool cutterCanChangeFieldSpecified;
        
        private bool vacuumCanChangeField;
        
        private bool vacuumCanChangeFieldSpecified;
        
        private int reducedDryingPresetField;
        
        private bool reducedDryingPresetFieldSpecified;
        
        private int extendedDryingPresetField;
        
        private bool extendedDryingPresetFieldSpecified;
        
        private bool manualDryingOptionSupportedField;
        
        private bool manualDryingOptionSupportedFieldSpecified;
        
        private System.Xml.XmlElement extensionField;
        
        private bool cutterSupportedField;
        
        private bool cutterSupportedFieldSpecified;
        
        private bool erasableField;
        
        private bool erasableFieldSpecified;
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        public bool GlossEnhancerSupported {
            get {
                return this.glossEnhancerSupportedField;
            }
            set {
                this.glossEnhancerSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GlossEnhancerSupportedSpecified {
            get {
                return this.glossEnhancerSupportedFieldSpecified;
            }
            set {
                this.glossEnhancerSupportedFieldSpecified = value;
            }
        }
        
        public bool MaxDetailSupported {
            get {
                return this.maxDetailSupportedField;
            }
            set {
                this.maxDetailSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxDetailSupportedSpecified {
            get {
                return this.maxDetailSupportedFieldSpecified;
            }
            set {
                this.maxDetailSupportedFieldSpecified = value;
            }
        }
        
        public bool ScanningSupported {
            get {
                return this.scanningSupportedField;
            }
            set {
                this.scanningSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScanningSupportedSpecified {
            get {
                return this.scanningSupportedFieldSpecified;
            }
            set {
                this.scanningSupportedFieldSpecified = value;
            }
        }
        
        public bool ClonationSupported {
            get {
                return this.clonationSupportedField;
            }
            set {
                this.clonationSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClonationSupportedSpecified {
            get {
                return this.clonationSupportedFieldSpecified;
            }
            set {
                this.clonationSupportedFieldSpecified = value;
            }
        }
        
        public bool VariablePenToRibSupported {
            get {
                return this.variablePenToRibSupportedField;
            }
            set {
                this.variablePenToRibSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VariablePenToRibSupportedSpecified {
            get {
                return this.variablePenToRibSupportedFieldSpecified;
            }
            set {
                this.variablePenToRibSupportedFieldSpecified = value;
            }
        }
        
        public bool ProfilingSupported {
            get {
                return this.profilingSupportedField;
            }
            set {
                this.profilingSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProfilingSupportedSpecified {
            get {
                return this.profilingSupportedFieldSpecified;
            }
            set {
                this.profilingSupportedFieldSpecified = value;
            }
        }
        
        public bool ExtraPasses {
            get {
                return this.extraPassesField;
            }
            set {
                this.extraPassesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExtraPassesSpecified {
            get {
                return this.extraPassesFieldSpecified;
            }
            set {
                this.extraPassesFieldSpecified = value;
            }
        }
        
        public bool Borderless {
            get {
                return this.borderlessField;
            }
            set {
                this.borderlessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BorderlessSpecified {
            get {
                return this.borderlessFieldSpecified;
            }
            set {
                this.borderlessFieldSpecified = value;
            }
        }
        
        public bool CutterCanChange {
            get {
                return this.cutterCanChangeField;
            }
            set {
                this.cutterCanChangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CutterCanChangeSpecified {
            get {
                return this.cutterCanChangeFieldSpecified;
            }
            set {
                this.cutterCanChangeFieldSpecified = value;
            }
        }
        
        public bool yCutterCanChange { get; set; }
        
        public bool VacuumCanChange {
            get {
                return this.vacuumCanChangeField;
            }
            set {
                this.vacuumCanChangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VacuumCanChangeSpecified {
            get {
                return this.vacuumCanChangeFieldSpecified;
            }
            set {
                this.vacuumCanChangeFieldSpecified = value;
            }
        }
        
        public int ReducedDryingPreset {
            get {
                return this.reducedDryingPresetField;
            }
            set {
                this.reducedDryingPresetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReducedDryingPresetSpecified {
            get {
                return this.reducedDryingPresetFieldSpecified;
            }
            set {
                this.reducedDryingPresetFieldSpecified = value;
            }
        }
        
        public int ExtendedDryingPreset {
            get {
                return this.extendedDryingPresetField;
            }
            set {
                this.extendedDryingPresetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExtendedDryingPresetSpecified {
            get {
                return this.extendedDryingPresetFieldSpecified;
            }
            set {
                this.extendedDryingPresetFieldSpecified = value;
            }
        }
        
        public bool ManualDryingOptionSupported {
            get {
                return this.manualDryingOptionSupportedField;
            }
            set {
                this.manualDryingOptionSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ManualDryingOptionSupportedSpecified {
            get {
                return this.manualDryingOptionSupportedFieldSpecified;
            }
            set {
                this.manualDryingOptionSupportedFieldSpecified = value;
            }
        }
        
        public System.Xml.XmlElement Extension {
            get {
                return this.extensionField;
            }
            set {
                this.extensionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool cutterSupported {
            get {
                return this.cutterSupportedField;
            }
            set {
                this.cutterSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cutterSupportedSpecified {
            get {
                return this.cutterSupportedFieldSpecified;
            }
            set {
                this.cutterSupportedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool erasable {
            get {
                return this.erasableField;
            }
            set {
                this.erasableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool erasableSpecified {
            get {
                return this.erasableFieldSpecified;
            }
            set {
                this.erasableFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }
}
