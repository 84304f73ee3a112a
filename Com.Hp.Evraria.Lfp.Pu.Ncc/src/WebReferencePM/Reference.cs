#pragma warning disable 1591

namespace Com.Hp.Evraria.Lfp.Pu.Ncc.WebReferencePM {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/Languages")]
    public enum Language {
        
        /// <remarks/>
        en_US,
        
        /// <remarks/>
        fr_FR,
        
        /// <remarks/>
        it_IT,
        
        /// <remarks/>
        de_DE,
        
        /// <remarks/>
        es_ES,
        
        /// <remarks/>
        ca_ES,
        
        /// <remarks/>
        pt_PT,
        
        /// <remarks/>
        ja_JP,
        
        /// <remarks/>
        ko_KR,
        
        /// <remarks/>
        zh_CN,
        
        /// <remarks/>
        zh_TW,
        
        /// <remarks/>
        ru_RU,
        
        /// <remarks/>
        pl_PL,
        
        /// <remarks/>
        nl_NL,
        
        /// <remarks/>
        pt_BR,
        
        /// <remarks/>
        sv_SE,
        
        /// <remarks/>
        tr_TR,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/ColorSpaces")]
    public enum ColorSpacesEnum {
        
        /// <remarks/>
        UNDEFINED,
        
        /// <remarks/>
        PRINTER_CMYK,
        
        /// <remarks/>
        PRINTER_RGB,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/EngineOperations")]
    public enum DryTimePreset {
        
        /// <remarks/>
        DT_R,
        
        /// <remarks/>
        DT_E,
        
        /// <remarks/>
        DT_A,
        
        /// <remarks/>
        DT_M,
        
        /// <remarks/>
        DT_N,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/PublicIcc")]
    public enum PublicIccEnum {
        
        /// <remarks/>
        UNDEFINED,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("INK-LIMIT")]
        INKLIMIT,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PRINTER-CMYK")]
        PRINTERCMYK,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PRINTER-RGB")]
        PRINTERRGB,
        
        /// <remarks/>
        PANTONE,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CMYK-PLUS")]
        CMYKPLUS,
        
        /// <remarks/>
        SRGBTOCMYK,
        
        /// <remarks/>
        ADOBERGBTOCMYK,
        
        /// <remarks/>
        DEVICERGBTOCMYK,
        
        /// <remarks/>
        SRGBTODRGB,
        
        /// <remarks/>
        ADOBERGBTODRGB,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PS-EMULATION")]
        PSEMULATION,
        
        /// <remarks/>
        SEPARATION,
        
        /// <remarks/>
        SEPARATION2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SPECIAL-COLORS")]
        SPECIALCOLORS,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CMYK-PROFILING-DATA")]
        CMYKPROFILINGDATA,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RGB-PROFILING-DATA")]
        RGBPROFILINGDATA,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("INK-COVERAGE")]
        INKCOVERAGE,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/EngineOperations")]
    public enum Outcome {
        
        /// <remarks/>
        UNDEFINED,
        
        /// <remarks/>
        OK,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PROFILE-DOESNT-EXIST")]
        PROFILEDOESNTEXIST,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MEDIUM-CANNOT-BE-DELETED")]
        MEDIUMCANNOTBEDELETED,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MEDIUM-DOESNT-EXIST")]
        MEDIUMDOESNTEXIST,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MEDIUM-ALREADY-EXISTS")]
        MEDIUMALREADYEXISTS,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NO-ROOM-FOR-MORE-MEDIA")]
        NOROOMFORMOREMEDIA,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MEDIUM-NOT-CLONABLE")]
        MEDIUMNOTCLONABLE,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PROFILE-CANNOT-BE-DELETED")]
        PROFILECANNOTBEDELETED,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ERROR-IN-PARAMS")]
        ERRORINPARAMS,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NOT-IMPLEMENTED")]
        NOTIMPLEMENTED,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MISSING-MEDIUM-NAME")]
        MISSINGMEDIUMNAME,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MEDIUM-CANNOT-BE-RESET")]
        MEDIUMCANNOTBERESET,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ALREADY-IN-FACTORY-SETTINGS")]
        ALREADYINFACTORYSETTINGS,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NEED-MANUAL-DELETION")]
        NEEDMANUALDELETION,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MEDIUM-IDENTIFIER-PROPERTIES-NOT-SET")]
        MEDIUMIDENTIFIERPROPERTIESNOTSET,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/EngineOperations")]
    public enum PenToRib {
        
        /// <remarks/>
        LOW,
        
        /// <remarks/>
        HIGH,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/EngineOperations")]
    public enum StarWheels {
        
        /// <remarks/>
        LOW,
        
        /// <remarks/>
        MEDIUM,
        
        /// <remarks/>
        HIGH,
    }
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void getSupportedPrintmodesCompletedEventHandler(object sender, getSupportedPrintmodesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void getCurrentLoadedMediaCompletedEventHandler(object sender, getCurrentLoadedMediaCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void getMediumListCompletedEventHandler(object sender, getMediumListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void getMediumCategoryListCompletedEventHandler(object sender, getMediumCategoryListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void setMediumPropertiesCompletedEventHandler(object sender, setMediumPropertiesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void setDefaultPaperPresetCompletedEventHandler(object sender, setDefaultPaperPresetCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void getMediumListVersionCompletedEventHandler(object sender, getMediumListVersionCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void getProfileCompletedEventHandler(object sender, getProfileCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void setProfileCompletedEventHandler(object sender, setProfileCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void newCustomMediumCompletedEventHandler(object sender, newCustomMediumCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void deleteCustomMediumCompletedEventHandler(object sender, deleteCustomMediumCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void deleteProfileCompletedEventHandler(object sender, deleteProfileCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void getIdentificationPropertiesCompletedEventHandler(object sender, getIdentificationPropertiesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void setIdentificationPropertiesCompletedEventHandler(object sender, setIdentificationPropertiesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void getCurrentICCProfilerStatusCompletedEventHandler(object sender, getCurrentICCProfilerStatusCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void restoreICCProfileCompletedEventHandler(object sender, restoreICCProfileCompletedEventArgs e);
}

#pragma warning restore 1591
