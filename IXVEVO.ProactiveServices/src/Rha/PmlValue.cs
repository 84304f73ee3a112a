namespace IXVEVO.ProactiveServices.Rha
{
    /// <summary>
    /// A value read from a device through PML/SNMP.
    /// </summary>
    public class PmlValue
    {
        /// <summary>Creates a value of the given type holding the given raw bytes.</summary>
        public PmlValue(string oid, PmlType type, byte[] bytes)
        {
            Oid = oid;
            Type = type;
            Bytes = bytes;
        }

        /// <summary>The OID the value was read from.</summary>
        public string Oid { get; private set; }

        /// <summary>The type of the value.</summary>
        public PmlType Type { get; private set; }

        /// <summary>The raw bytes of the value.</summary>
        public byte[] Bytes { get; private set; }
    }
}
