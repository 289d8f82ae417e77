/*
 * Implements RSA over LargeInteger, with PKCS#1 version 1.5 block formatting for encryption and
 * signatures. The key parts are LargeInteger fields set by ImportParameters and cleared by
 * Dispose. Encryption and signature checking build or inspect a block of exactly KeySizeBytes and
 * pass through RawPublicTransform, while decryption and signing pass through RawPrivateTransform.
 * Both transforms refuse inputs not smaller than Modulus and left-pad their results to the key
 * length. OAEP is rejected, and the by-name and by-algorithm entry points accept only MD5 and
 * SHA-1.
 */
namespace Licensing {
	using System;
	using System.ComponentModel;
	using System.Security.Cryptography;
	using System.Xml;

	internal partial class DecryptingLicenseProvider : LicenseProvider {	    
		internal partial class PkcsRsaAlgorithm : RSA {
			/// <summary>
			/// Modulus and Exponent are always converted. Each private component is kept only when
			/// present and otherwise set to null, so a public-only key leaves all of them null.
			/// </summary>
			public override void ImportParameters(RSAParameters parameters)
			{
				Modulus = new LargeInteger(parameters.Modulus);
				Exponent = new LargeInteger(parameters.Exponent);

				PrimeP = (object.ReferenceEquals(parameters.P, null) != true) ? new LargeInteger(parameters.P) : null;
				PrimeQ = (object.ReferenceEquals(parameters.Q, null) != true) ? new LargeInteger(parameters.Q) : null;
				ExponentP = (object.ReferenceEquals(parameters.DP, null) != true) ? new LargeInteger(parameters.DP) : null;
				ExponentQ = (object.ReferenceEquals(parameters.DQ, null) != true) ? new LargeInteger(parameters.DQ) : null;
				Coefficient = (object.ReferenceEquals(parameters.InverseQ, null) != true) ? new LargeInteger(parameters.InverseQ) : null;
				PrivateExponent = (object.ReferenceEquals(parameters.D, null) != true) ? new LargeInteger(parameters.D) : null;
			}

			/// <summary>
			/// Passing true requires a key imported with every private component, because each one
			/// is dereferenced directly.
			/// </summary>
			public override RSAParameters ExportParameters(bool includePrivateParameters)
			{
				RSAParameters result = new RSAParameters();
				result.Modulus = Modulus.ToByteArray();
				result.Exponent = Exponent.ToByteArray();				

				if (includePrivateParameters == true) {
					result.P = PrimeP.ToByteArray();
					result.Q = PrimeQ.ToByteArray();
					result.DP = ExponentP.ToByteArray();
					result.DQ = ExponentQ.ToByteArray();
					result.InverseQ = Coefficient.ToByteArray();
					result.D = PrivateExponent.ToByteArray();
				}

				return result;
			}

			public byte[] RawPublicTransform(byte[] block)
			{
				// Callers must supply a full key-sized block, since shorter inputs are not padded
				// here.
				if (block.Length != KeySizeBytes) {
			    	throw new ArgumentException(Messages.StringPool.Get(9554));
				}

				if (object.ReferenceEquals(Modulus, null) == true) {
			    	throw new ArgumentException(Messages.StringPool.Get(9626));
				}
				
				LargeInteger value = new LargeInteger(block);
				// Values at or above Modulus would be reduced by ModPow and lose information, so
				// they are refused.
				if (value >= Modulus) {
			    	throw new ArgumentException(Messages.StringPool.Get(9652));
				}

				value = value.ModPow(Exponent, Modulus);
				byte[] bytes = value.ToByteArray();
				// PadToLength left-pads with zeros whenever the result bytes are shorter than the
				// key, so 127 bytes for a 128-byte key get one leading zero.
				return PadToLength(bytes, KeySizeBytes);
			}

			public byte[] RawPrivateTransform(byte[] block)
			{
				if (block.Length != KeySizeBytes) {
			    	throw new ArgumentException(Messages.StringPool.Get(9698));
				}
				
				// Only the private exponent is required, because this transform does not use the
				// prime-based components.
				if (object.ReferenceEquals(PrivateExponent, null) == true) {
			    	throw new ArgumentException(Messages.StringPool.Get(9770));
				}

				LargeInteger value = new LargeInteger(block);
				if (value >= Modulus) {
			    	throw new ArgumentException(Messages.StringPool.Get(9812));
				}
				
				value = value.ModPow(PrivateExponent, Modulus);
				byte[] bytes = value.ToByteArray();
				return PadToLength(bytes, KeySizeBytes);
			}

			public bool IsValidKey()
			{
				// Checks that Modulus equals PrimeP times PrimeQ and that Exponent is coprime to
				// (p-1)(q-1). Both primes must have been imported for this check.
				LargeInteger product = PrimeP * PrimeQ;
				if (product != Modulus) {
					return false;
				}

				LargeInteger pMinusOne = PrimeP - 1;
				LargeInteger qMinusOne = PrimeQ - 1;
				LargeInteger phi = pMinusOne * qMinusOne;
				LargeInteger gcd = Exponent.Gcd(phi);
				if (gcd != 1) {
					return false;
				}

				return true;
			}

			static PkcsRsaAlgorithm()
			{
				// The MD5 header is 18 bytes (0x12) and the SHA-1 header is 15 bytes (0x0F), which
				// are the lengths SignPkcs1 copies and VerifyPkcs1 compares.
				DigestInfoHeaderMd5 = new byte[] { 0x30, 0x20, 0x30, 0x0C, 0x06, 0x08, 0x2A,
						    0x86, 0x48, 0x86, 0xF7, 0x0D, 0x02, 0x00, 0x05, 0x00, 0x04, 0x10 };
				DigestInfoHeaderSha1 = new byte[] { 0x30, 0x21, 0x30, 0x09, 0x06, 0x05,
						    0x2B, 0x0E, 0x03, 0x02, 0x1A, 0x05, 0x00, 0x04, 0x14 };
			}
			
			public byte[] EncryptPkcs1(byte[] data, bool useOaep)
			{
				if (useOaep == true) {
					throw new ArgumentException(Messages.StringPool.Get(9858));
				}

				int dataLength = data.Length;
				// The block layout is 00 02, padding, 00, data, so the padding takes what is left
				// after the three fixed bytes. A 128-byte key with 20 bytes of data leaves 105
				// padding bytes.
				int paddingLength = (KeySizeBytes - 3 - dataLength); // The size of the padding string

				// Check length
				if (paddingLength < 8) {
			    	// At least 8 padding bytes are required, which limits data to KeySizeBytes -
			    	// 11 bytes.
			    	throw new ArgumentException(Messages.StringPool.Get(9928));
				}

				byte[] block = new byte[KeySizeBytes];
				block[0] = 0x00;
				block[1] = 0x02;

				// Build padding string
				byte[] padding = new byte[paddingLength];
				RNGCryptoServiceProvider random = new RNGCryptoServiceProvider();
				random.GetBytes(padding);

				// A zero byte would be read as the separator. Each random zero is replaced by the
				// low byte of its index, and at indices whose low byte is 0 (0, 256, ...) the byte
				// is forced to 0x01, so the finished padding holds no zero bytes.
				for (int i = 0; i < paddingLength; i++)
				{	
			    	if (padding[i] == 0) {
						padding[i] = (byte)i;
			    	}

			    	if ((byte)i == 0)
			    	{
						padding[i] = 0x01;
			    	}
				}

				Array.Copy(padding, 0, block, 2, paddingLength);
				block[paddingLength + 2] = 0x00;

				Array.Copy(data, 0, block, paddingLength + 3, dataLength);
				return RawPublicTransform(block);
			}

			public byte[] DecryptPkcs1(byte[] data, bool useOaep)
			{
				if (useOaep == true) {
					throw new ArgumentException(Messages.StringPool.Get(9960));
				}

				byte[] block = RawPrivateTransform(data);

				// Check format
				int invalid = block[0] | (block[1] ^ 0x02);

				// Find the actual message 
				int blockLength = block.Length;
				// The search visits every byte without an early exit. zeroMask is -1 only when
				// block[i] is 0, since only then is block[i] - 1 negative. notFoundMask is -1 only
				// while separator is still 0. separator therefore ends as the index of the first
				// zero after the header, or 0 if none occurs before the last byte.
				int separator = 0;
				for (int i = 2; i < blockLength - 1; i++) {
					int zeroMask = (block[i] - 1) >> 31;
					int notFoundMask = (separator - 1) >> 31;
					separator |= i & zeroMask & notFoundMask;
				}

				// The separator must follow at least 8 bytes of padding
				if ((invalid | (((separator - 10) >> 31) & 1)) != 0) {
					// separator - 10 is negative when no zero was found or when fewer than 8
					// padding bytes (indices 2 to 9) come before it, so 10 is the smallest
					// accepted index. invalid is nonzero unless the block starts 00 02.
					throw new ArgumentException(Messages.StringPool.Get(10030));
				}

				// The search stops before the last byte, so the message after the separator is at
				// least one byte long.
				int start = separator + 1; // skip the separator
				int messageLength = blockLength - start;
				byte[] message = new byte[messageLength];
				Array.Copy(block, start, message, 0, messageLength);
				return message;
			}
			
			/// <summary>
			/// For MD2, MD4 and MD5 the value is written into byte 13 of the shared digest header,
			/// so one header serves all three. The sha1 and raw values are never written into a
			/// block.
			/// </summary>
			public enum DigestKind
			{
				raw = 0,
				sha1 = 1,
				md2 = 2,
				md4 = 4,
				md5 = 5
			}

			public DigestKind MapHashName(string hashOid)
			{
				// The given OID is compared case-insensitively with the OIDs CryptoConfig gives
				// for two pool names. Any other OID throws, so MD2 and MD4 cannot be reached by
				// name.
				if (String.Compare(hashOid, CryptoConfig.MapNameToOID(Messages.StringPool.Get(10114)), true) == 0) {
					return DigestKind.md5;
				} else if (String.Compare(hashOid, CryptoConfig.MapNameToOID(Messages.StringPool.Get(10124)), true) == 0) {
					return DigestKind.sha1;
            	} else {
					throw new ArgumentException(Messages.StringPool.Get(10136));
            	}
			}

			public byte[] SignHashByName(byte[] hash, string hashOid)
			{
				DigestKind kind = MapHashName(hashOid);
				return SignPkcs1(hash, kind);
			}

			public byte[] SignPkcs1(byte[] hash, DigestKind kind)
			{
				// Calculate length of padding
				int hashLength = hash.Length;
				// A kind outside the enum matches no case, leaves paddingLength at 0 and fails the
				// length check below.
				int paddingLength = 0;
				switch (kind)
				{
			    	case DigestKind.raw:
						paddingLength = (KeySizeBytes - 3 - hashLength);
						break;
			    	case DigestKind.md2:
			    	case DigestKind.md4:
			    	case DigestKind.md5:
						if (hashLength != 16) {
				    		throw new ArgumentException(Messages.StringPool.Get(10192));
						}

						// 0x22 is 34 bytes, made of 18 header bytes and 16 hash bytes. 0x23 for
						// SHA-1 is 15 plus 20, so a 128-byte key with SHA-1 gets 128 - 3 - 35 = 90
						// padding bytes.
						paddingLength = (KeySizeBytes - 3 - 0x22);
						break;
			    	case DigestKind.sha1:
						if (hashLength != 20) {
				    		throw new ArgumentException(Messages.StringPool.Get(10260));
						}

						paddingLength = (KeySizeBytes - 3 - 0x23);
						break;
				}

				// Check length
				if (paddingLength < 8) {
			    	throw new ArgumentException(Messages.StringPool.Get(10330));
				}
				
				// Build padding string
				byte[] block = new byte[KeySizeBytes];
				block[0] = 0x00;
				// Block type 01 uses constant 0xFF padding instead of random bytes, so the same
				// hash always gives the same signature.
				block[1] = 0x01;

				for (int i = 0; i < paddingLength; i++) {
					block[i + 2] = 0xff;
				}
							
				block[paddingLength + 2] = 0x00;

				switch (kind)
				{
			    	case DigestKind.raw: // No ID
						Array.Copy(hash, 0, block, paddingLength + 3, hashLength);
						break;
			    	case DigestKind.md2:
			    	case DigestKind.md4:
			    	case DigestKind.md5:
						Array.Copy(DigestInfoHeaderMd5, 0, block, paddingLength + 3, 0x12);
						// Header byte 13 is overwritten with the kind value (2, 4 or 5), which
						// keeps the stored header shared across the three digests.
						block[paddingLength + 3 + 13] = (byte)kind;

						Array.Copy(hash, 0, block, paddingLength + 3 + 0x12, hashLength);
						break;
			    	case DigestKind.sha1:
						Array.Copy(DigestInfoHeaderSha1, 0, block, paddingLength + 3, 0x0F);
						Array.Copy(hash, 0, block, paddingLength + 3 + 0x0F, hashLength);
						break;
				}

				return RawPrivateTransform(block);
			}

			public bool VerifyHashByName(byte[] hash, string hashOid, byte[] signature)
			{
				DigestKind kind = MapHashName(hashOid);
				return VerifyPkcs1(hash, signature, kind);
			}

			public bool VerifyPkcs1(byte[] hash, byte[] signature, DigestKind kind)
			{
				// Check length
				int signatureLength = signature.Length;
				// A wrong length returns false instead of throwing. RawPublicTransform can still
				// throw for a signature not below Modulus.
				if (signatureLength != KeySizeBytes) {
					return false;
				}

				byte[] block = RawPublicTransform(signature);

				// Check format
				if (block[0] != 0x00 || block[1] != 0x01) {
					return false;
				}

				// Find the actual message 
				int blockLength = block.Length;
				// Skips 0xFF padding until the 00 separator, and any other byte ends the scan with
				// false.
				for (int i = 2; i < blockLength - 1; i++) {

					byte current = block[i];

					// Found the separator
			    	if (current == 0x00) {
						i++; // skip the separator
						int remaining = blockLength - i;

						// MD2/MD4/MD5
						if (remaining == 0x22) {
				    		// The kind byte is checked on its own first. It is then set to zero in
				    		// this local block before the 18 header bytes are compared.
				    		if (block[i + 13] != (byte)kind) {
								return false;
				    		}

				    		// Clear ID length
				    		block[i + 13] = (byte)0;

							// Check ID
							if (MatchesRange(block, i, DigestInfoHeaderMd5, 0, 0x12) == false) {
								return false;
							}

							// Check hash
							return MatchesRange(block, i + 0x12, hash, 0, 16);
						} 
						// SHA1
						else if (remaining == 0x23 && kind == DigestKind.sha1) {
							// This branch also requires kind to be sha1, while the MD branch
							// relies on the kind byte check.
							if (MatchesRange(block, i, DigestInfoHeaderSha1, 0, 15) == false) {
								return false;
							}

				    		return MatchesRange(block, i + 15, hash, 0, 20);
						} 
						// No ID
						else if (remaining == hash.Length && kind == DigestKind.raw) {
							return MatchesRange(block, i, hash, 0, remaining);
						}

						return false;
			    	} else if (current != 0xFF) { 
						break;
		    		}
				}

				return false;
			}

			public byte[] SignDataWithHash(byte[] data, HashAlgorithm hashAlgorithm)
			{
				// The kind is fixed by the algorithm object's exact type before hashing, so an
				// unsupported algorithm throws without computing a hash.
				DigestKind kind = GetDigestKind(hashAlgorithm);
				byte[] hash = hashAlgorithm.ComputeHash(data);
				return SignPkcs1(hash, kind);
			}

			public bool VerifyDataWithHash(byte[] data, HashAlgorithm hashAlgorithm, byte[] signature)
			{
				DigestKind kind = GetDigestKind(hashAlgorithm);
				byte[] hash = hashAlgorithm.ComputeHash(data);
				return VerifyPkcs1(hash, signature, kind);
			}

			// Encrypt or Verify
			public override byte[] EncryptValue(byte[] rgb)
			{
				// Maps the base RSA entry points to the raw transforms, with no padding added or
				// checked.
				return RawPublicTransform(rgb);
			}

			// Decrypt or Sign
			public override byte[] DecryptValue(byte[] rgb)
			{
				return RawPrivateTransform(rgb);
			}

			public override string KeyExchangeAlgorithm
			{
				get {
					return Messages.StringPool.Get(10362);
				}
			}

			public override string SignatureAlgorithm
			{
				get {
					return Messages.StringPool.Get(10396);
				}
			}

			public override int KeySize
			{
				get {
					// The size derives from KeySizeBytes, and the setter always throws, so the
					// size cannot be changed through this property.
					return (KeySizeBytes * 8);
				}

				set {
					throw new ArgumentException();
				}
			}

			protected override void Dispose(bool disposing) 
			{
				LargeInteger empty = null;
				// With every key reference dropped, a later RawPublicTransform fails its Modulus
				// null check.
				this.Modulus = this.Exponent = this.PrimeP = this.PrimeQ = this.ExponentP = 
					this.ExponentQ = this.Coefficient = this.PrivateExponent = empty;
			}

			private bool MatchesRange(byte[] source, int sourceOffset, byte[] target, int targetOffset, int count)
			{
				// Stops at the first differing byte, and callers must keep both ranges in bounds.
				for (int i = 0; i < count; i++) {
					if (source[i + sourceOffset] != target[i + targetOffset]) {
							return false;
					}
				}

				return true;
			}

			// Extend 'data' with zero to be the same length of RSA key
			private byte[] PadToLength(byte[] data, int length)
			{
				int dataLength = data.Length;
				// Data of equal or greater length is returned as is, neither copied nor truncated.
				if (dataLength >= length) return data;

				byte[] result = new byte[length];
				// The zeros go in front, so the number's value is unchanged: 126 bytes padded to
				// 128 get two leading zeros.
				int offset = length - dataLength;

				for (int i = 0; i < offset; i++) {
					result[i] = 0;
				}

				Array.Copy(data, 0, result, offset, dataLength);
				return result;
			}

			private string ToBase64(LargeInteger value) 
			{
				byte[] bytes = value.ToByteArray();
				return Convert.ToBase64String(bytes);
			}

			private bool ReadXmlValue(XmlReader reader, string elementName, string expectedName, ref LargeInteger value)
			{
				// Element names compare case-insensitively. On a mismatch value is left untouched,
				// and false tells the caller to try another name.
				if (String.Compare(elementName, expectedName, true) != 0) {
					return false;
				}

				string text = reader.ReadString();
				// The text is base64 of a big-endian byte string, which the byte-array constructor
				// reads.
				byte[] bytes = Convert.FromBase64String(text);
				LargeInteger result = new LargeInteger(bytes);
				value = result;

				return true;
			}

			private DigestKind GetDigestKind(HashAlgorithm hashAlgorithm)
			{
				Type type = hashAlgorithm.GetType();
				// Exact runtime types are compared, so subclasses and other MD5 or SHA-1
				// implementations throw.
				if (object.ReferenceEquals(type, typeof(MD5CryptoServiceProvider)) == true) {
					return DigestKind.md5;
				} else if (object.ReferenceEquals(type, typeof(SHA1Managed)) == true) {
					return DigestKind.sha1;
				} else {
					throw new ArgumentException(Messages.StringPool.Get(10484));
				}
			}
		}
	}
}
