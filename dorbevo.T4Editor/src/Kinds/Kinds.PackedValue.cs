/*
 * A value type that holds one unsigned 32-bit field, Bits.
 */
namespace Kinds
{
	internal struct PackedValue
	{
		public uint Bits;
	}
}
