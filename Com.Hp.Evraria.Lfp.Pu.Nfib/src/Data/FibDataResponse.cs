using System.Runtime.Serialization;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Data
{
    /// <summary>
    /// Represents the data response from Fibonacci data service.
    /// </summary>
    [DataContract]
    public class FibDataResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FibDataResponse"/> class.
        /// </summary>
        public FibDataResponse()
        {
        }

        /// <summary>
        /// Gets or sets the body file name
        /// </summary>
        [DataMember(Name = "BodyFileName", Order = 1)]
        public string BodyFileName { get; set; }

        /// <summary>
        /// Gets or sets the body file length
        /// </summary>
        [DataMember(Name = "BodyFileLength", Order = 2)]
        public int BodyFileLength { get; set; }

        /// <summary>
        /// Gets or sets the body hash MD5
        /// </summary>
        [DataMember(Name = "Body-MD5", Order = 3)]
        public string BodyMD5 { get; set; }

        /// <summary>
        /// Gets or sets the header file name
        /// </summary>
        [DataMember(Name = "HeadersFileName", Order = 4)]
        public string HeadersFileName { get; set; }
    }
}
