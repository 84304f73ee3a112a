/*
 * Carries a profile's name and integer gloss enhancer setting as read/write properties that
 * XmlSerializer maps to child elements.
 */
using System;
using System.Xml.Serialization;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    [Serializable]
    public class HPCCRegistryProfile
    {
        private int glossEnhancer;
        /// <summary>
        /// Starts empty rather than null, so a new profile's Name reads back non-null until it is
        /// set.
        /// </summary>
        private string name = String.Empty;
        
        [XmlElement] public int GlossEnhancer { get { return glossEnhancer; } set { glossEnhancer = value; } }
        [XmlElement] public string Name { get { return name; } set { name = value; } }
    }
}
