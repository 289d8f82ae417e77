/*
 * Handles the license expiry timer and supplies a self-contained RSA implementation built on a
 * multi-word unsigned integer type. On each tick, ExpiryChecker counts under a lock and reports
 * the count to the host service. When the count reaches the license period, it sets an exit code,
 * raises the matching expiry event, stops the timer, and may show a message and end the process.
 * ManagedRsa loads key parts from XML or RSAParameters into BigNumber fields and checks
 * PKCS#1-style signature blocks by raising them to the public exponent. BigNumber keeps 32-bit
 * words least significant first and hands most arithmetic to BigNumberMath.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;

namespace Licensing
{
	internal partial class ActivationLicenseProvider : LicenseProvider
	{

		#region ThreadControl

		private partial class ExpiryChecker
		{
			internal void OnTimerTick(object e)
			{
				// The lock serialises ticks, so the counter update, the host notification and the
				// end-of-period handling never interleave between timer callbacks.
				lock (SyncRoot)
				{
					checkState.TickCount++;
					HostServices.ServiceLocator.GetService().UpdateTickCount(checkState.TickCount);

					// The state is passed by ref so ResetExpiryClock can update the shared
					// checkState in place while the lock is held.
					ResetExpiryClock(ref checkState, ownerType, true);

					//If the tick count has reached the period;
					//Terimate timer and check this license out of the list if its set
					if (checkState.TickCount >= licenseInfo.Period)
					{
						//If this licenses is not operating as single concurrent then
						//check it out of the list.
						if (licenseInfo != null && licenseInfo.IsFloating)
						{
							// Floating licenses get the hard-fail exit code and all other licenses
							// get the plain check-out failure code, so the host can tell the two
							// apart.
							HostServices.ServiceLocator.GetService().SetExitCode(
								ExitAction.ExitCode.CheckOutHardFail);
						}
						else
						{
							HostServices.ServiceLocator.GetService().SetExitCode(
								ExitAction.ExitCode.CheckOutFail);
						}

						// The status is read separately for each event, so which expiry callback
						// runs depends on what the host reports at that moment.
						if (HostServices.ServiceLocator.GetService().GetLicenseStatus() ==
							LicenseStatus.StatusCode.Expired)
						{
							HostServices.ServiceLocator.GetService().OnLicenseExpired(
								HostServices.ServiceLocator.GetService().GetLicenseId());
						}

						if (HostServices.ServiceLocator.GetService().GetLicenseStatus() ==
							LicenseStatus.StatusCode.ExpiredGrace)
						{
							HostServices.ServiceLocator.GetService().OnGraceExpired(
								HostServices.ServiceLocator.GetService().GetLicenseId());
						}

						// Disposing the timer stops further ticks, so the end-of-period handling
						// is reached once per timer.
						ExpiryTimer.Dispose();

						if (licenseInfo.ShowExpiryMessage)
						{
							int remaining = licenseInfo.Period - checkState.TickCount;
							// Inside this branch TickCount is at least Period, so the difference
							// is never positive. For example, Period 30 and TickCount 31 give -1,
							// which is shown as 0.
							if (remaining < 0)
							{
								remaining = 0;
							}

							string strMesage = licenseInfo.ExpiryMessage;

							// The three lookup tokens in the configured message are replaced with
							// the elapsed tick count, the period and the remaining count.
							strMesage = strMesage.Replace(LookupStrings.LookupString25,
								checkState.TickCount.ToString());
							strMesage = strMesage.Replace(LookupStrings.LookupString26,
								licenseInfo.Period.ToString());
							strMesage = strMesage.Replace(LookupStrings.LookupString17,
								remaining.ToString());

							if (licenseInfo.AutoClose)
							{
								if (AutoCloseEnabled)
								{
									// The close timer first fires after CloseDelay and then every
									// 30000 ms. It is stored on ExpiryCallbackHost so it stays
									// referenced while the message is open.
									ExpiryCallbackHost.CloseTimer = new System.Threading.Timer(
										new System.Threading.TimerCallback(new ExpiryCallbackHost().CloseMessageBox),
										null,
										CloseDelay,
										30000);
								}
								// Failures while disabling the main window are swallowed, so a
								// process without a usable main window still reaches the message.
								try
								{
									SetWindowEnabled(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle,
										false);
								}
								catch
								{
								}
							}

							ShowMessage(strMesage);
						}

						// Termination comes after the message block, so with AutoClose it happens
						// only once ShowMessage has returned. Exit code 1 is passed and any
						// failure is ignored.
						if (licenseInfo.AutoClose)
						{
							try
							{
								TerminateProcess(GetCurrentProcessHandle(), 1);
							}
							catch
							{
							}

						}
					}
				}
			}
		}

		#endregion threadControl

		#region "floating license implementation"

		[LicenseProvider(typeof(ActivationLicenseProvider))]
		private class LicensedComponent
		{
			/// <summary>
			/// LicenseManager.Validate throws LicenseException when no valid license is granted for
			/// the type resolved from the resource table handle.
			/// </summary>
			private void ValidateLicense()
			{
				System.ComponentModel.LicenseManager.Validate(
					Type.GetTypeFromHandle(ResourceHost.ResourceTable.GetTypeHandle(33554457)));
			}
		}

		/// <summary>
		/// Holds the licensed object and key handed to the constructor and exposes the key. Dispose
		/// releases nothing.
		/// </summary>
		private class ProviderLicense : License
		{
			private object licensedObject;
			private string licenseKey;

			public ProviderLicense(object e, string n)
			{
				licensedObject = e;
				licenseKey = n;
			}

			public override string LicenseKey
			{
				get { return licenseKey; }
			}

			public override void Dispose()
			{
			}
		}


		#endregion "floating license implementation"

		#region "seven"

		#region "helper classes"

		internal class ManagedRsa : System.Security.Cryptography.RSA
		{
			#region Public Overrides

			/// <summary>
			/// Every key field is cleared first, so parts missing from the XML end up null rather
			/// than keeping old values. Element names are compared case-insensitively and their
			/// text is read as Base64. Unrecognised elements are skipped through ReadString, end
			/// tags are consumed, and any other node type raises ArgumentException.
			/// </summary>
			public override void FromXmlString(String e)
			{
				System.IO.StringReader n = new System.IO.StringReader(e);
				System.Xml.XmlTextReader o = new System.Xml.XmlTextReader(n);
				o.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
				PrivateExponent = null;
				Modulus = PublicExponent = PrimeP = PrimeQ = ExponentP = ExponentQ = Coefficient = null;
				while (o.MoveToContent() != System.Xml.XmlNodeType.None)
				{
					if (o.NodeType == System.Xml.XmlNodeType.Element)
					{
						string w = o.Name;
						if (ReadParameter(o, w, Strings.StringTable.Get(13098), ref Modulus))
						{
							continue;
						}
						if (ReadParameter(o, w, Strings.StringTable.Get(13116), ref PublicExponent))
						{
							continue;
						}
						if (ReadParameter(o, w, Strings.StringTable.Get(13136), ref PrimeP))
						{
							continue;
						}
						if (ReadParameter(o, w, Strings.StringTable.Get(13142), ref PrimeQ))
						{
							continue;
						}
						if (ReadParameter(o, w, Strings.StringTable.Get(13148), ref ExponentP))
						{
							continue;
						}
						if (ReadParameter(o, w, Strings.StringTable.Get(13156), ref ExponentQ))
						{
							continue;
						}
						if (ReadParameter(o, w, Strings.StringTable.Get(13164), ref Coefficient))
						{
							continue;
						}
						if (ReadParameter(o, w, Strings.StringTable.Get(8012), ref PrivateExponent))
						{
							continue;
						}
						o.ReadString();
					}
					else
					{
						if (o.NodeType == System.Xml.XmlNodeType.EndElement)
						{
							o.ReadEndElement();
							continue;
						}
						throw new System.ArgumentException();
					}
				}
			}

			/// <summary>
			/// When e is true, every private component must already be loaded, because each one is
			/// dereferenced to build the result.
			/// </summary>
			public override System.Security.Cryptography.RSAParameters ExportParameters(bool e)
			{
				System.Security.Cryptography.RSAParameters n;
				n = new System.Security.Cryptography.RSAParameters();
				n.Modulus = Modulus.ToByteArray();
				n.Exponent = PublicExponent.ToByteArray();
				if (e)
				{
					n.P = PrimeP.ToByteArray();
					n.Q = PrimeQ.ToByteArray();
					n.DP = ExponentP.ToByteArray();
					n.DQ = ExponentQ.ToByteArray();
					n.InverseQ = Coefficient.ToByteArray();
					n.D = PrivateExponent.ToByteArray();
				}
				return n;
			}

			/// <summary>
			/// Modulus and exponent are always rebuilt. Each private component that is null in the
			/// input becomes a null field, leaving a public-only key.
			/// </summary>
			public override void ImportParameters(System.Security.Cryptography.RSAParameters e)
			{
				Modulus = new BigNumber(e.Modulus);
				PublicExponent = new BigNumber(e.Exponent);
				PrimeP = !object.ReferenceEquals(e.P, null) ? new BigNumber(e.P) : null;
				PrimeQ = !object.ReferenceEquals(e.Q, null) ? new BigNumber(e.Q) : null;
				ExponentP = !object.ReferenceEquals(e.DP, null) ? new BigNumber(e.DP) : null;
				ExponentQ = !object.ReferenceEquals(e.DQ, null) ? new BigNumber(e.DQ) : null;
				Coefficient = !object.ReferenceEquals(e.InverseQ, null) ? new BigNumber(e.InverseQ) : null;
				PrivateExponent = !object.ReferenceEquals(e.D, null) ? new BigNumber(e.D) : null;
			}

			/// <summary>
			/// The input must be exactly KeySizeBytes long and numerically below the modulus. The
			/// result is input^PublicExponent mod Modulus, left-padded back to the key length.
			/// </summary>
			public byte[] EncryptBlock(byte[] e)
			{
				/* input processing goes here. */
				/* length checks */
				if (e.Length != KeySizeBytes)
				{
					throw new ArgumentException(Strings.StringTable.Get(13184));
				}
				if (object.ReferenceEquals(Modulus, null))
				{
					throw new ArgumentException(Strings.StringTable.Get(13256));
				}
				BigNumber n = new BigNumber(e);
				/* value checks */
				if (n >= Modulus)
				{
					throw new ArgumentException(Strings.StringTable.Get(13282));
				}
				/* actual key input/output process */
				n = n.ModPow(PublicExponent, Modulus);
				byte[] o = n.ToByteArray();
				// size checks are not optimal here because ToByteArray() ignores leading 0's
				return PadToLength(o, KeySizeBytes);
			}

			/// <summary>
			/// The same rules as EncryptBlock apply, but the private exponent is used. A key loaded
			/// without it is rejected before any arithmetic.
			/// </summary>
			public byte[] DecryptBlock(byte[] e)
			{
				/* input processing goes here. */
				/* length checks */
				if (e.Length != KeySizeBytes)
				{
					throw new ArgumentException(Strings.StringTable.Get(13184));
				}
				if (object.ReferenceEquals(PrivateExponent, null))
				{
					throw new ArgumentException(Strings.StringTable.Get(13328));
				}
				BigNumber n = new BigNumber(e);
				/* value checks */
				if (n >= Modulus)
				{
					throw new ArgumentException(Strings.StringTable.Get(13282));
				}
				/* actual key input/output process */
				n = n.ModPow(PrivateExponent, Modulus);
				byte[] o = n.ToByteArray();
				// size checks are not optimal here because ToByteArray() ignores leading 0's
				return PadToLength(o, KeySizeBytes);
			}

			/// <summary>
			/// e is the expected hash and n the signature. The recovered block must start 00 01,
			/// followed by FF bytes up to a 00 separator, after which exactly 34 bytes must remain.
			/// For a 256-byte key that is 2 + 219 FF + 1 + 34. The first 18 of those bytes must
			/// match AlgorithmIdentifier and the last 16 must match e. Any other byte before the
			/// separator, or a missing separator, gives false.
			/// </summary>
			public bool VerifyPkcs1Block(byte[] e, byte[] n)
			{
				int o = n.Length;
				if (o != KeySizeBytes)
					return false;

				byte[] p = EncryptBlock(n);
				if (p[0] != 0 || p[1] != 1)
					return false;

				int q = p.Length;
				for (int r = 2; r < q - 1; r++)
				{
					byte s = p[r];
					if (s == 0)
					{
						r++;
						int t = q - r;
						if (t != 34)
							return false;

						// The byte 13 positions into the trailer must be 0x05 and is cleared
						// before the trailer is compared with the table.
						if (p[r + 13] != 0x05)
							return false;

						p[r + 13] = 0;

						if (!MatchBytes(p, r, AlgorithmIdentifier, 0, 18))
							return false;

						return MatchBytes(p, r + 18, e, 0, 16);
					}
					else if (s != 0xFF)
						break;
				}
				return false;
			}

			/// <summary>
			/// The data is hashed with the string table's hash routine, and the result must match
			/// the 16 bytes at the end of the recovered block.
			/// </summary>
			public bool VerifyData(byte[] e, byte[] n)
			{
				byte[] o = Strings.StringTable.HashBytes(e);
				return VerifyPkcs1Block(o, n);
			}
			
			public override byte[] EncryptValue(byte[] e)
			{
				return EncryptBlock(e);
			}

			public override byte[] DecryptValue(byte[] e)
			{
				return DecryptBlock(e);
			}

			public override String KeyExchangeAlgorithm
			{
				get
				{
					return Strings.StringTable.Get(13370);
				}
			}

			public override String SignatureAlgorithm
			{
				get
				{
					return Strings.StringTable.Get(13404);
				}
			}

			/// <summary>
			/// The size is fixed by the constructor. Reading it converts bytes to bits (256 bytes
			/// give 2048), and setting it always throws.
			/// </summary>
			public override int KeySize
			{
				get
				{
					return KeySizeBytes * 8;
				}
				set
				{
					throw new System.ArgumentException();
				}
			}

			/// <summary>
			/// All key components are dropped so the object no longer refers to key material.
			/// </summary>
			protected override void Dispose(bool e)
			{
				BigNumber n = null;
				PrivateExponent = null;
				Modulus = n;
				PublicExponent = n;
				PrimeP = n;
				PrimeQ = n;
				ExponentP = n;
				ExponentQ = n;
				Coefficient = n;
			}
			#endregion

			/// <summary>
			/// Compares q bytes of e starting at index n with o starting at index p. Both ranges
			/// must be in bounds, or indexing throws.
			/// </summary>
			private bool MatchBytes(byte[] e, int n, byte[] o, int p, int q)
			{
				for (int r = 0; r < q; r++)
				{
					if (e[r + n] != o[r + p])
					{
						return false;
					}
				}
				return true;
			}

			/// <summary>
			/// Leading zeros that ToByteArray drops are restored. For example, a 255-byte result
			/// padded to 256 gets one zero byte in front. Inputs already at or above n are returned
			/// as they are.
			/// </summary>
			internal byte[] PadToLength(byte[] e, int n)
			{
				int o = e.Length;
				if (o >= n)
				{
					return e;
				}
				byte[] p = new byte[n];
				int q = (n - o);
				for (int r = 0; r < q; r++)
				{
					p[r] = (0);
				}
				Array.Copy(e, 0, p, q, o);
				return p;
			}

			/// <summary>
			/// Returns false without reading when the element name does not match. On a match, it
			/// consumes the element text, decodes it from Base64 and stores it in p.
			/// </summary>
			private bool ReadParameter(System.Xml.XmlReader e, string n, string o, ref BigNumber p)
			{
				if (string.Compare(n, o, true) != 0)
				{
					return false;
				}
				string q = e.ReadString();
				byte[] r = System.Convert.FromBase64String(q);
				BigNumber s = new BigNumber(r);
				p = s;
				return true;
			}

			private const int BlockTypePrivate = 1;
			private const int BlockTypePublic = 2;
			internal static byte[] AlgorithmIdentifier = new byte[] {
				48, 32, 48, 12, 6, 8, 42, 134, 72, 134, 247, 13, 2, 0, 5, 0, 4, 16
			};
			/// <summary>
			/// Key length in bytes, set only by the constructors and used for every length check
			/// and padding step.
			/// </summary>
			internal int KeySizeBytes;
			internal BigNumber Modulus = null;
			internal BigNumber PublicExponent = null;
			internal BigNumber PrimeP = null;
			internal BigNumber PrimeQ = null;
			internal BigNumber ExponentP = null;
			internal BigNumber ExponentQ = null;
			internal BigNumber Coefficient = null;
			internal BigNumber PrivateExponent = null;

			public ManagedRsa()
			{
				KeySizeBytes = 256;
			}

			/// <summary>
			/// e is in bits and is truncated to whole bytes, so 1024 gives 128 and 1030 also gives
			/// 128.
			/// </summary>
			public ManagedRsa(int e)
			{
				KeySizeBytes = e / 8;
			}
		}


		internal partial class BigNumber
		{
			/// <summary>
			/// Creates a zero-filled value with n words, all counted. The CompareResult argument is
			/// not read here.
			/// </summary>
			public BigNumber(CompareResult e, uint n)
			{
				wordCount = 1;
				words = new uint[n];
				wordCount = n;
			}

			public BigNumber(BigNumber e)
			{
				wordCount = 1;

				// The word array is cloned, so the copy and the source do not share storage.
				words = ((uint[])e.words.Clone());
				wordCount = e.wordCount;
			}

			/// <summary>
			/// Copies e into a larger zeroed buffer of n words. n must be at least e.wordCount, or
			/// the copy loop indexes past the end.
			/// </summary>
			public BigNumber(BigNumber e, uint n)
			{
				wordCount = 1;

				words = new uint[n];

				for (uint i = 0; i < e.wordCount; i++)
				{
					words[i] = e.words[i];
				}

				wordCount = e.wordCount;
			}

			/// <summary>
			/// The bytes are big-endian and the words are stored least significant first. For
			/// example, {01,02,03,04,05} gives 2 words: words[0] = 0x02030405 from the last four
			/// bytes, and words[1] = 0x01 from the leftover byte. An empty array gives zero words.
			/// </summary>
			public BigNumber(byte[] e)
			{
				wordCount = 1;

				wordCount = (uint)e.Length >> 2;
				int n = e.Length & 3;
				if (n != 0)
					wordCount++;


				words = new UInt32[wordCount];

				for (int o = e.Length - 1, p = 0; o >= 3; o -= 4, p++)
				{
					words[p] = (uint)((e[o - 3] << 24) | (e[o - 2] << 16) | (e[o - 1] << 8) | e[o]);
				}

				switch (n)
				{
					case 1:
						words[wordCount - 1] = (uint)e[0]; break;
					case 2:
						words[wordCount - 1] = (uint)((e[0] << 8) | e[1]); break;
					case 3:
						words[wordCount - 1] = (uint)((e[0] << 16) | (e[1] << 8) | e[2]); break;
				}

				Normalize();
			}

			public BigNumber(uint e)
			{
				wordCount = 1;

				words = new uint[] { e };
			}

			/// <summary>
			/// The low half goes first, so 0x100000002 becomes words {2, 1}.
			/// </summary>
			public BigNumber(ulong e)
			{
				wordCount = 1;

				words = new uint[] { (uint)e, (uint)(e >> 32) };
				wordCount = 2;

				Normalize();
			}

			public static implicit operator BigNumber(uint e)
			{
				return new BigNumber(e);
			}

			/// <summary>
			/// Negative values are rejected, since the type holds only unsigned magnitudes.
			/// </summary>
			public static implicit operator BigNumber(int e)
			{
				if (e < 0)
				{
					throw (new ArgumentOutOfRangeException(Strings.StringTable.Get(13492)));
				}

				return new BigNumber((uint)e);
			}

			public static implicit operator BigNumber(ulong e)
			{
				return new BigNumber(e);
			}

			/// <summary>
			/// Adding zero returns a fresh copy of the other operand, so the result never aliases
			/// an input.
			/// </summary>
			public static BigNumber operator +(BigNumber e, BigNumber n)
			{
				if (e == 0)
				{
					return new BigNumber(n);
				}
				if (n == 0)
				{
					return new BigNumber(e);
				}
				return BigNumberMath.Add(e, n);
			}

			/// <summary>
			/// Results must not be negative. A nonzero n taken from zero, or a smaller e minus a
			/// larger n, throws ArithmeticException, and equal operands give 0.
			/// </summary>
			public static BigNumber operator -(BigNumber e, BigNumber n)
			{
				if (n == 0)
				{
					return new BigNumber(e);
				}

				if (e == 0)
				{
					throw (new ArithmeticException());
				}

				switch (BigNumberMath.Compare(e, n))
				{
					case CompareResult.Greater: return (BigNumberMath.Subtract(e, n));
					case CompareResult.Less: throw (new ArithmeticException());
					case CompareResult.Equal: return 0;
					default: throw (new Exception());
				}
			}

			/// <summary>
			/// With a negative divisor, the remainder of the magnitude is negated. For example, 17
			/// % -5 gives -(17 mod 5) = -2.
			/// </summary>
			public static int operator %(BigNumber e, int n)
			{
				int o;
				if (n > 0)
				{
					o = (int)BigNumberMath.RemainderBySmall(e, (uint)n);
				}
				else
				{
					o = -(int)BigNumberMath.RemainderBySmall(e, (uint)(-n));
				}
				return o;
			}

			public static uint operator %(BigNumber e, uint n)
			{
				return BigNumberMath.RemainderBySmall(e, n);
			}

			public static BigNumber operator %(BigNumber e, BigNumber n)
			{
				return BigNumberMath.DivideWithRemainder(e, n)[1];
			}

			/// <summary>
			/// Only positive divisors are accepted. Zero or a negative divisor throws
			/// ArithmeticException.
			/// </summary>
			public static BigNumber operator /(BigNumber e, int n)
			{
				if (n > 0)
				{
					return BigNumberMath.DivideBySmall(e, (uint)n);
				}

				throw (new ArithmeticException());
			}

			public static BigNumber operator /(BigNumber e, BigNumber n)
			{
				return BigNumberMath.DivideWithRemainder(e, n)[0];
			}

			/// <summary>
			/// Multiplying by zero returns zero early. Otherwise both word arrays must hold their
			/// declared counts, and the product buffer has the sum of the word counts, so a 3-word
			/// value times a 2-word value fits in 5 words.
			/// </summary>
			public static BigNumber operator *(BigNumber e, BigNumber n)
			{
				if (e == 0 || n == 0)
					return (BigNumber)0;

				if (e.words.Length < e.wordCount)
					throw (new IndexOutOfRangeException(Strings.StringTable.Get(13506)));

				if (n.words.Length < n.wordCount)
					throw (new IndexOutOfRangeException(Strings.StringTable.Get(13542)));


				BigNumber o = new BigNumber(CompareResult.Greater,
										  e.wordCount + n.wordCount);

				BigNumberMath.MultiplyAccumulate(e.words, 0, e.wordCount,
												n.words, 0, n.wordCount,
												o.words, 0);

				o.Normalize();
				return o;
			}

			/// <summary>
			/// Negative factors throw. Factors 0 and 1 return early, with 1 giving a copy rather
			/// than the same instance.
			/// </summary>
			public static BigNumber operator *(BigNumber e, int n)
			{
				if (n < 0)
					throw (new ArithmeticException());

				if (n == 0)
					return (BigNumber)0;

				if (n == 1)
					return new BigNumber(e);

				return BigNumberMath.MultiplyBySmall(e, (uint)n);
			}
			/// <summary>
			/// Number of significant words in use, which can be fewer than words.Length.
			/// </summary>
			private uint wordCount;
			/// <summary>
			/// Magnitude words, least significant at index 0.
			/// </summary>
			private uint[] words;
		}
		#endregion "helper classes"
		#endregion
	}
}
