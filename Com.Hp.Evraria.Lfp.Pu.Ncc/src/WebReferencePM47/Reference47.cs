#pragma warning disable 1591

namespace Com.Hp.Evraria.Lfp.Pu.Ncc.WebReferencePM47 {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/ColorSpaces")]
    public enum ColorSpacesEnum {
        
        /// <remarks/>
        UNDEFINED,
        
        /// <remarks/>
        PRINTER_CMYK,
        
        /// <remarks/>
        PRINTER_RGB,
    }
}

#pragma warning restore 1591
