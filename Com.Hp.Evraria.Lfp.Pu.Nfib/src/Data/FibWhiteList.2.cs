/*
 * Defines a data-contract payload of a version string, a timestamp string and a string array,
 * serialized in that order under hyphenated names. A subclass fills all three with built-in
 * defaults. The KnownType attribute lets a serializer that expects the base type also handle an
 * instance of the subclass.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Data
{
    [DataContract]
    [KnownType(typeof(FibWhiteListDefault))]
    public class FibWhiteList
    {
        public FibWhiteList()
        {
            // A fresh instance holds an empty array rather than null until the setter replaces it.
            this.DataWhiteList = new string[] { };
        }
        [DataMember(Name = "fibonacci-core-version", Order = 1)]
        public string FibCoreVersion { get; set; }

        [DataMember(Name = "server-datetime-stamp", Order = 2)]
        public string ServerTimestamp { get; set; }

        [DataMember(Name = "printers-white-list", Order = 3)]
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification="It has to return an array of strings instead a collection.")]
        public string[] DataWhiteList { get; set; }
    }

    public class FibWhiteListDefault : FibWhiteList
    {
        public FibWhiteListDefault()
        {
            FibCoreVersion = "1.2";
            // Formats local time from DateTime.Now with the "u" pattern and invariant culture, so
            // the text does not change with the server's culture settings.
            ServerTimestamp = DateTime.Now.ToString("u", CultureInfo.InvariantCulture);
            // Replaces the empty array that the base constructor sets, since the base constructor
            // runs first; each entry ends with an asterisk.
            DataWhiteList = new string[] { "HP Designjet T1100*", "HP Designjet T1120*", "HP Designjet T120*", "HP Designjet T1200*", 
                "HP Designjet T1300*", "HP Designjet T1500*", "HP Designjet T2300*", "HP Designjet T2500*", "HP Designjet T520*", 
                "HP Designjet T610*", "HP Designjet T620*", "HP Designjet T7100*", "HP Designjet T770*", "HP Designjet T790*", 
                "HP Designjet T920*", "HP Designjet Z2100*", "HP Designjet Z3100*", "HP Designjet Z3200*", "HP Designjet Z5200*", 
                "HP Designjet Z5400*", "HP Designjet Z6100*", "HP Designjet Z6200*" };
        }
    }


}
