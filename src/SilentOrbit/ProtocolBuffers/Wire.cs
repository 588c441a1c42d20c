using SilentOrbit.ProtocolBuffers;

namespace SilentOrbit.ProtocolBuffers
{
	/// <summary>
	/// The wire type is the low three bits of a field key, key = (field &lt;&lt; 3) | wire. For
	/// example, field 1 as LengthDelimited gives key (1 &lt;&lt; 3) | 2 = 10. Values 3 and 4 are
	/// the protocol-buffer group markers and have no member here.
	/// </summary>
	public enum Wire
	{
		/// <summary>
		/// int32, int64, uint32, uint64, sint32, sint64, bool, enum
		/// </summary>
		Varint = 0,
		/// <summary>
		/// fixed64, sfixed64, double
		/// </summary>
		Fixed64 = 1,
		/// <summary>
		/// string, bytes, embedded messages, packed repeated fields
		/// </summary>
		LengthDelimited = 2,
		/// <summary>
		/// fixed32, sfixed32, float
		/// </summary>
		Fixed32 = 5,
	}
}
