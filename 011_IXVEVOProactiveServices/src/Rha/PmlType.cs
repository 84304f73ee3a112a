namespace IXVEVO.ProactiveServices.Rha
{
	/// <summary>
	/// Possible types for a given OIDs value
	/// </summary>
	public enum PmlType
	{
		/// <summary>
		/// Sentinel value
		/// </summary>
		None					= 0,
		/// <summary>
		/// An ASN_INTEGER values
		/// </summary>
		AsnInteger				= 0x02,
		/// <summary>
		/// An ASN_STRING values
		/// </summary>
		AsnOctetString			= 0x04,
		/// <summary>
		/// An ASN_OID value
		/// </summary>
		AsnOid					= 0x06,
		/// <summary>
		/// An ASN_BITS value
		/// </summary>
		AsnBits					= 0x03,
		/// <summary>
		/// An IP_ADDRESS value
		/// </summary>
		AsnIPAddress			= 0x40,
		/// <summary>
		/// An ASN_COUNTER32 value
		/// </summary>
		AsnCounter				= 0x41,
		/// <summary>
		/// An ASN_GAUGE32 value
		/// </summary>
		AsnGauge				= 0x42,
		/// <summary>
		/// An ASN_TIMETICKS value
		/// </summary>
		AsnTimeticks			= 0x43,
		/// <summary>
		/// An ASN_OPAQUE value
		/// </summary>
		AsnOpaque				= 0x44,
		/// <summary>
		/// An unknown_tag=0x67 value
		/// </summary>
		AsnOther				= 0x67,
		/// <summary>
		/// An NO_SUCH_OBJECT value
		/// </summary>
		V3NoSuchObject			= 0x80,
		/// <summary>
		/// An NO_SUCH_INSTANCE value
		/// </summary>
		V3NoSuchInstance		= 0x81,
		/// <summary>
		/// An END_OF_MIB_VIEW value
		/// </summary>
		V3EndOfMibView			= 0x82
	}
}
