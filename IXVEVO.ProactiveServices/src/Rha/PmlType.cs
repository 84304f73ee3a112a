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
		V3EndOfMibView			= 0x82,
		// The names below are the ones the data adaptors use.
		/// <summary>Same as <see cref="AsnInteger"/></summary>
		Int						= AsnInteger,
		/// <summary>Same as <see cref="AsnOctetString"/></summary>
		OctString				= AsnOctetString,
		/// <summary>Same as <see cref="AsnOid"/></summary>
		Oid						= AsnOid,
		/// <summary>Same as <see cref="AsnBits"/></summary>
		Bits					= AsnBits,
		/// <summary>Same as <see cref="AsnIPAddress"/></summary>
		IpAddress				= AsnIPAddress,
		/// <summary>Same as <see cref="AsnCounter"/></summary>
		Counter					= AsnCounter,
		/// <summary>Same as <see cref="AsnGauge"/></summary>
		Gauge					= AsnGauge,
		/// <summary>Same as <see cref="AsnTimeticks"/></summary>
		Ticks					= AsnTimeticks,
		/// <summary>Same as <see cref="AsnOpaque"/></summary>
		Opaque					= AsnOpaque,
		/// <summary>An ASN_NULL value</summary>
		Null					= 0x05,
		/// <summary>A UTF-8 string</summary>
		StrUtf8					= 0x0C,
		/// <summary>A PML binary value</summary>
		Binary					= 0x68,
		/// <summary>A PML primitive value</summary>
		Primitive				= 0x69,
		/// <summary>A PML constructed value</summary>
		Constructed				= 0x6A
	}
}
