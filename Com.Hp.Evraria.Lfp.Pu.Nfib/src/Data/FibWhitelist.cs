using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ServiceModel;

using Com.Hp.Evraria.Lfp.Pu.Nfib.Interfaces;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Data
{
    /// <summary>
    /// Represents the whitelist data contract list.
    /// </summary>
    [DataContract]
    [KnownType(typeof(FibWhitelistDefault))]
    public class FibWhitelist
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FibWhitelist"/> class.
        /// </summary>
        public FibWhitelist()
        {
            // Starting with an empty array means readers never meet a null list when none is
            // supplied.
            this.DataWhitelist = new string[] { };
        }

        /// <summary>
        /// Gets or sets the Fibonacci core version.
        /// </summary>
        [DataMember(Name = "fibonacci-core-version", Order = 1)]
        public string FibCoreVersion { get; set; }

        /// <summary>
        /// Gets or sets the Server time stamp.
        /// </summary>
        [DataMember(Name = "server-datetime-stamp", Order = 2)]
        public string ServerTimestamp { get; set; }

        /// <summary>
        /// Gets or sets the printers whitelist
        /// </summary>
        [SuppressMessage(
            "Microsoft.Performance",
           "CA1819:PropertiesShouldNotReturnArrays",
            Justification = "It has to return an array of strings instead a collection.")]
        [DataMember(Name = "printers-white-list", Order = 3)]
        public string[] DataWhitelist { get; set; }
    }
}
