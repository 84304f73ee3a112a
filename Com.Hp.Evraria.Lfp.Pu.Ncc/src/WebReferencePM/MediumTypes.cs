/*
 * Describes, for XmlSerializer, the XML shapes of the media, profiles and settings that the paper
 * management calls send and receive. All the types share one XML namespace, so elements from any
 * other namespace do not bind to them. A value-type member paired with a Specified flag is
 * optional on the wire: the serializer writes the member only when its flag is true, and sets the
 * flag when it reads the element. XmlIgnore keeps the flag itself out of the XML. Members without
 * such a flag are always written, even when left at their default.
 */
#pragma warning disable 1591

namespace Com.Hp.Evraria.Lfp.Pu.Ncc.WebReferencePM {
    using System.Xml.Serialization;

    // Data types of the paper management services, shared by the PM 4.0 and PM 4.7 clients.

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/EngineOperations")]
    public class MediumList {

        /// <summary>
        /// Each Medium element sits directly inside the list, with no wrapper element around the
        /// group.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Medium")]
        public Medium[] Medium { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/EngineOperations")]
    public class Medium {

        public string MediumId { get; set; }

        public MediumLocalization Localization { get; set; }

        public string CategoryId { get; set; }

        public CategoryLocalization CategoryLocalization { get; set; }

        public MediumProperties Properties { get; set; }

        public Calibration Calibration { get; set; }

        /// <summary>
        /// Unlike the media list, the tickets sit inside a ProfilingTickets wrapper, with one
        /// ProfilingTicket element per ticket.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("ProfilingTickets")]
        [System.Xml.Serialization.XmlArrayItemAttribute("ProfilingTicket")]
        public ProfilingTicket[] ProfilingTicket { get; set; }

        public string Version { get; set; }

        public string DonorId { get; set; }

        /// <summary>
        /// Visible and Locked have no Specified flag, so they are always written, as false when
        /// never set.
        /// </summary>
        public bool Visible { get; set; }

        public bool Locked { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/EngineOperations")]
    public class MediumLocalization {

        public string Name { get; set; }

        /// <summary>
        /// The language is written as an attribute of the localization, next to its Name element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public Language language { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/EngineOperations")]
    public class CategoryLocalization {

        public string Name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public Language language { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/EngineOperations")]
    public class MediumProperties {

        public FixedMediumProperties Fixed { get; set; }

        public VariableMediumProperties Variable { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/EngineOperations")]
    public class Calibration {

        /// <summary>
        /// The calibration date travels as a raw attribute string. Nothing here parses it or checks
        /// its format.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string date { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool obsolete { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/EngineOperations")]
    public class ProfilingTicket {

        /// <summary>
        /// The key is a child element of the ticket, while iccName, date and uuid are written as
        /// attributes.
        /// </summary>
        public ProfilingKey Key { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string iccName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string date { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dateSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uuid { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/EngineOperations")]
    public class ProfilingKey {

        public string Quality { get; set; }

        public string MaximumDetail { get; set; }

        public string GlossEnhancer { get; set; }

        /// <summary>
        /// ColorSpace is written only when ColorSpaceSpecified is true. If the flag is left false,
        /// the key goes out with no color space at all.
        /// </summary>
        public ColorSpacesEnum ColorSpace { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ColorSpaceSpecified { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/EngineOperations")]
    public class VariableMediumProperties {

        /// <summary>
        /// DryTimeFactor and the other numbers in this class are sent only when their flags are
        /// set. Assigning a value without setting the flag sends nothing.
        /// </summary>
        public int DryTimeFactor { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DryTimeFactorSpecified { get; set; }

        public DryTimePreset DryTimePreset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DryTimePresetSpecified { get; set; }

        public int DryingSeconds { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DryingSecondsSpecified { get; set; }

        public int InkVolume { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InkVolumeSpecified { get; set; }

        public bool Cutter { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CutterSpecified { get; set; }

        public bool yCutter { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yCutterSpecified { get; set; }

        public int ManualAdvanceAdjustment { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ManualAdvanceAdjustmentSpecified { get; set; }

        public int VacuumPreset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VacuumPresetSpecified { get; set; }

        public PenToRib PenToRib { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PenToRibSpecified { get; set; }

        /// <summary>
        /// The two sheet positions have no flag, so they are always written, using the enum's
        /// default when unset. The roll positions below are optional.
        /// </summary>
        public StarWheels StarWheelPosLowerSheet { get; set; }

        public StarWheels StarWheelPosHigherSheet { get; set; }

        public StarWheels StarWheelPosLowerRoll { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StarWheelPosLowerRollSpecified { get; set; }

        public StarWheels StarWheelPosLowerRoll1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StarWheelPosLowerRoll1Specified { get; set; }

        public StarWheels StarWheelPosLowerRoll2 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StarWheelPosLowerRoll2Specified { get; set; }

        public StarWheels StarWheelPosHigherRoll { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StarWheelPosHigherRollSpecified { get; set; }

        public StarWheels StarWheelPosHigherRoll1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StarWheelPosHigherRoll1Specified { get; set; }

        public StarWheels StarWheelPosHigherRoll2 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StarWheelPosHigherRoll2Specified { get; set; }
    }

    /// <summary>
    /// This type declares no members: XmlSerializer builds an empty object and skips any child
    /// elements the reply holds.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/EngineOperations")]
    public class mediumPmodesList {
    }

    /// <summary>
    /// Like mediumPmodesList, this is an empty shape; whatever content it has in the XML is dropped
    /// on read.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bpo.example/EngineOperations")]
    public class IdentifierProperties {
    }
}

#pragma warning restore 1591
