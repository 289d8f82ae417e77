/*
 * Holds a non-negative integer of any size as an array of 32-bit words, least significant word
 * first, and gives it the arithmetic, shift and bit operators the RSA code uses. Words may be
 * longer than Length, which counts the words in use, so a value can carry spare capacity.
 * Constructors fill Words and Length, most of them then calling Normalize. Operators handle
 * shortcut cases themselves and pass the rest to Kernel. Results that would be negative raise
 * ArithmeticException rather than wrapping.
 */
namespace Licensing {
	using System;
	using System.ComponentModel;
	using System.Security.Cryptography;

	internal partial class DecryptingLicenseProvider : LicenseProvider {	    
		private partial class LargeInteger {
			#region Private Variable

			/// <summary>
			/// The initializer matters: the uint constructor sets only Words, so it relies on
			/// Length starting at 1.
			/// </summary>
			private uint Length = 1;
			private uint[] Words;

			#endregion

			#region Public Construction

			/// <summary>
			/// sign is not stored. The value is all zero words with Length equal to the capacity
			/// until a caller fills the words.
			/// </summary>
			public LargeInteger(Sign sign, uint length) {
				Words = new uint[length];
				Length = length;
			}

			public LargeInteger(LargeInteger other) {
				Words = (uint[])other.Words.Clone();
				Length = other.Length;
			}

			/// <summary>
			/// Only the used words are copied into the larger buffer, so capacity must be at least
			/// other.Length or the copy overruns.
			/// </summary>
			public LargeInteger(LargeInteger other, uint capacity) {
				Words = new uint[capacity];
				for (uint i = 0; i < other.Length; i++) {
					Words[i] = other.Words[i];
				}

				Length = other.Length;
			}

			/// <summary>
			/// Reads data as a big-endian byte string. Full 4-byte groups are taken from the end,
			/// so the last four bytes become Words[0], and 1 to 3 leftover bytes at the front form
			/// the top word. For the bytes 01 02 03 04 05 the words are 0x02030405 and 0x01.
			/// </summary>
			public LargeInteger(byte[] data)
			{
				Length = (uint)(data.Length >> 2);
				int remainder = (data.Length & 3);
				if (remainder != 0) {
					Length++;
				}

				Words = new uint[Length];

				for (int i = data.Length - 1, j = 0; i >= 3; i -= 4, j++) {
					Words[j] = (uint)((data[i - 3] << 24) | (data[i - 2] << 16) | (data[i - 1] << 8) | data[i]);
				}

				switch (remainder) {
					case 1:
				    	Words[Length - 1] = (uint)data[0];
				    	break;
					case 2:
				    	Words[Length - 1] = (uint)((data[0] << 8) | data[1]);
				    	break;
					case 3:
				    	Words[Length - 1] = (uint)((data[0] << 16) | (data[1] << 8) | data[2]);
				    	break;
				}

				Normalize();
			}

			/// <summary>
			/// Length keeps its initializer value of 1.
			/// </summary>
			public LargeInteger(uint value)
			{
				Words = new uint[]{value};
			}

			public LargeInteger(ulong value)
			{
				// The low 32 bits go to Words[0] and the high 32 bits to Words[1], so 0x100000002
				// gives the words 2 and 1.
				Words = new uint[2];
				Words[0] = (uint)value;
				Words[1] = (uint)(value >> 32);
				Length = 2;
				Normalize();
			}

			#endregion

			public static implicit operator LargeInteger(uint value)
			{
				return new LargeInteger(value);
			}

			public static implicit operator LargeInteger(int value)
			{
				// Negative ints have no representation because the type is unsigned.
				if (value < 0) {
					throw new ArgumentOutOfRangeException(Messages.StringPool.Get(10530));
				}

				return new LargeInteger((uint)value);
			}

			public static implicit operator LargeInteger(ulong value)
			{
				return new LargeInteger(value);
			}

			#region Public Static Operators

			public static LargeInteger operator +(LargeInteger left, LargeInteger right)
			{
				if (left == 0U) {
					return new LargeInteger(right);
				}

				if (right == 0U) {
					return new LargeInteger(left);
				}

				return Kernel.Add(left, right);
			}

			public static LargeInteger operator -(LargeInteger left, LargeInteger right)
			{
				if (right == 0U) {
					return new LargeInteger(left);
				}

				// Left is zero and right is not, so the difference would be negative.
				if (left == 0U) {
					throw new ArithmeticException();
				}

				switch (Kernel.Compare(left, right)) {
					case Sign.Zero:
				    	return 0U;
					case Sign.Positive:
				    	return Kernel.Subtract(left, right);
					case Sign.Negative:
				    	throw new ArithmeticException();
					default:
				    	throw new Exception();
				}
			}

			public static int operator %(LargeInteger left, int right)
			{
				if (right > 0) {
					return (int)Kernel.DwordMod(left, (uint)right);
				}

				// A negative divisor uses its magnitude and negates the remainder, so 7 % -3 gives
				// -1.
				return -(int)Kernel.DwordMod(left, (uint)(-right));
			}

			public static uint operator %(LargeInteger left, uint right)
			{
				return Kernel.DwordMod(left, right);
			}

			public static LargeInteger operator %(LargeInteger left, LargeInteger right)
			{
				return Kernel.Divide(left, right)[1];
			}

			public static LargeInteger operator /(LargeInteger left, int right)
			{
				if (right > 0) {
					return Kernel.DwordDivide(left, (uint)right);
				}

				// Zero and negative divisors are both rejected.
				throw new ArithmeticException();
			}

			public static LargeInteger operator /(LargeInteger left, LargeInteger right)
			{
				return Kernel.Divide(left, right)[0];
			}

			public static LargeInteger operator *(LargeInteger left, LargeInteger right)
			{
				if (left == 0U || right == 0U) {
					return 0U;
				}

				if (left.Words.Length < left.Length) throw new IndexOutOfRangeException(Messages.StringPool.Get(10544));
				if (right.Words.Length < right.Length) throw new IndexOutOfRangeException(Messages.StringPool.Get(10580));

				// An n-word by m-word product fits in n+m words, so the buffer is sized once and
				// Kernel.Multiply writes into it directly.
				LargeInteger result = new LargeInteger(Sign.Positive, left.Length + right.Length);
				Kernel.Multiply(left.Words, 0, left.Length, right.Words, 0, right.Length, result.Words, 0);
				result.Normalize();
				return result;
			}

			public static LargeInteger operator *(LargeInteger left, int right)
			{
				if (right < 0) {
					throw new ArithmeticException();
				}
				
				if (right == 0) {
					return 0U;
				}

				if (right == 1) {
					return new LargeInteger(left);
				}
				
				return Kernel.MultiplyByDword(left, (uint)right);
			}

			public static LargeInteger operator <<(LargeInteger value, int shift)
			{
				return Kernel.LeftShift(value, shift);
			}

			public static LargeInteger operator >>(LargeInteger value, int shift)
			{	
				return Kernel.RightShift(value, shift);
			}

			public int BitCount()
			{
				// Normalize runs first so that Words[Length - 1] is the top word examined below.
				Normalize();

				uint value = Words[Length - 1];
				uint mask = GenericReadAccess;
				uint bits = 32;
				// Walks down from the highest masked position and drops bits by one for each zero
				// position, until a set bit is found or bits reaches 0.
				for (; bits > 0 && (value & mask) == 0; bits--, mask >>= 1) {
				}

				// Each lower word adds 32 bits, so with Length 3 this adds 64.
				bits += ((UInt32)Length - 1) << 5;

				return (int)bits;
			}

			public Boolean TestBit(int bitNumber)
			{
			    	if (bitNumber < 0) throw new IndexOutOfRangeException(Messages.StringPool.Get(10616));

				// Bit 37 is bit 5 of Words[1]. The OR leaves the word unchanged only when that bit
				// is already set.
				uint wordIndex = (uint)(bitNumber >> 5);
				byte bitIndex = (byte)(bitNumber & 0x1F);
				uint mask = ((UInt32)0x1) << bitIndex;

				return ((Words[wordIndex] | mask) == Words[wordIndex]);
			}

			public byte[] ToByteArray()
			{
				return GetBytes();
			}

			#endregion
		}
	}
}
