/*
 * Supplies Not, Or, And and Xor for seven primitive types as explicit interface implementations,
 * so each operation can be called only through an IBitwise<T> reference of the matching type. The
 * class holds no state, so one instance can serve every type.
 */
using WelbeVel.Common.Api;

namespace WelbeVel.Common.Impl
{
	public class Bitwise : IBitwise<bool>, IBitwise<byte>, IBitwise<sbyte>, IBitwise<int>, IBitwise<uint>, IBitwise<long>, IBitwise<ulong>, IBitwise
	{
		public Bitwise ()
		{
		}

		#region IBitwise implementation
		bool IBitwise<bool>.Not (bool value)
		{
			return !value;
		}

		bool IBitwise<bool>.Or (bool value1, bool value2)
		{
			return value1 | value2;
		}

		bool IBitwise<bool>.And (bool value1, bool value2)
		{
			return value1 & value2;
		}

		bool IBitwise<bool>.Xor (bool value1, bool value2)
		{
			return value1 ^ value2;
		}

		byte IBitwise<byte>.Not (byte value)
		{
			// C# promotes byte operands to int, so ~ yields an int and the cast keeps only the low
			// 8 bits; for 15, ~15 is -16 as an int, and the cast gives 240 under the default
			// unchecked context.
			return (byte)~value;
		}

		byte IBitwise<byte>.Or (byte value1, byte value2)
		{
			// Or, And and Xor of two bytes never need more than 8 bits, so these casts lose
			// nothing.
			return (byte)(value1 | value2);
		}

		byte IBitwise<byte>.And (byte value1, byte value2)
		{
			return (byte)(value1 & value2);
		}

		byte IBitwise<byte>.Xor (byte value1, byte value2)
		{
			return (byte)(value1 ^ value2);
		}

		sbyte IBitwise<sbyte>.Not (sbyte value)
		{
			// The cast back is needed for the same int promotion; for 5 the result is -6, since ~x
			// equals -x-1 in two's complement.
			return (sbyte)~value;
		}

		sbyte IBitwise<sbyte>.Or (sbyte value1, sbyte value2)
		{
			return (sbyte)(value1 | value2);
		}

		sbyte IBitwise<sbyte>.And (sbyte value1, sbyte value2)
		{
			return (sbyte)(value1 & value2);
		}

		sbyte IBitwise<sbyte>.Xor (sbyte value1, sbyte value2)
		{
			return (sbyte)(value1 ^ value2);
		}

		int IBitwise<int>.Not (int value)
		{
			return ~value;
		}

		int IBitwise<int>.Or (int value1, int value2)
		{
			return value1 | value2;
		}

		int IBitwise<int>.And (int value1, int value2)
		{
			return value1 & value2;
		}

		int IBitwise<int>.Xor (int value1, int value2)
		{
			return value1 ^ value2;
		}

		uint IBitwise<uint>.Not (uint value)
		{
			// uint, long and ulong need no cast because ~, |, & and ^ are defined on them
			// directly; ~0u is 4294967295.
			return ~value;
		}

		uint IBitwise<uint>.Or (uint value1, uint value2)
		{
			return value1 | value2;
		}

		uint IBitwise<uint>.And (uint value1, uint value2)
		{
			return value1 & value2;
		}

		uint IBitwise<uint>.Xor (uint value1, uint value2)
		{
			return value1 ^ value2;
		}

		long IBitwise<long>.Not (long value)
		{
			return ~value;
		}

		long IBitwise<long>.Or (long value1, long value2)
		{
			return value1 | value2;
		}

		long IBitwise<long>.And (long value1, long value2)
		{
			return value1 & value2;
		}

		long IBitwise<long>.Xor (long value1, long value2)
		{
			return value1 ^ value2;
		}

		ulong IBitwise<ulong>.Not (ulong value)
		{
			return ~value;
		}

		ulong IBitwise<ulong>.Or (ulong value1, ulong value2)
		{
			return value1 | value2;
		}

		ulong IBitwise<ulong>.And (ulong value1, ulong value2)
		{
			return value1 & value2;
		}

		ulong IBitwise<ulong>.Xor (ulong value1, ulong value2)
		{
			return value1 ^ value2;
		}
		#endregion
	}
}
