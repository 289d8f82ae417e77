/*
 * Builds a license key from six segments. Each segment takes two bytes of an MD5 hash of one
 * machine-ID part when its flag is set. When the flag is clear, the first segment uses a fixed
 * pooled string, and the others hash the key built so far. Because those fallbacks hash everything
 * before them, the segments must be built in this order.
 */
using System.ComponentModel;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using Messages;

namespace Licensing
{
	internal partial class DecryptingLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// The flags are not in segment order: the fifth argument controls the first segment and
		/// the sixth controls the last.
		/// </summary>
		internal static string BuildLicenseKey(bool usePart2, bool usePart3, bool usePart4, bool usePart5, bool usePart1, bool usePart6)
		{
			string key;  MD5 md5;
			// The whole build runs under ResourceLock, so concurrent calls finish one at a time.
			lock(ResourceLock)
			{
				 key = "";    md5 = new MD5CryptoServiceProvider();
				// With this flag clear, the key starts from a pooled string. Later fallback
				// segments then hash that string.
				if (usePart1)
				{
					byte[] hash = md5.ComputeHash(Encoding.Unicode.GetBytes(GetMachineIdPart1()));

					key = hash[3].ToString(StringPool.Get(1874));
					key = key + hash[11].ToString(StringPool.Get(1882)) + StringPool.Get(1890);
				}
				else key = StringPool.Get(1896);

				if (usePart2)
				{
					byte[] hash = md5.ComputeHash(Encoding.Unicode.GetBytes(GetMachineIdPart2()));

					key = key + hash[3].ToString(StringPool.Get(1910));
					key = key + hash[11].ToString(StringPool.Get(1918))+ StringPool.Get(1926);
				}
				else
				{
					// This fallback hashes the key so far and takes bytes 6 and 7, so it changes
					// whenever segment one changes.
					byte[] hash = md5.ComputeHash(Encoding.Unicode.GetBytes(key));
					
					key = key + hash[6].ToString(StringPool.Get(1932));
					key = key + hash[7].ToString(StringPool.Get(1940)) + StringPool.Get(1948);
				}

				if (usePart3)
				{
					byte[] hash = md5.ComputeHash(Encoding.Unicode.GetBytes(GetMachineIdPart3()));

					key = key + hash[3].ToString(StringPool.Get(1954));
					key = key + hash[11].ToString(StringPool.Get(1962)) + StringPool.Get(1970);
				}
				else
				{
					byte[] hash = md5.ComputeHash(Encoding.Unicode.GetBytes(key));

					key = key + hash[15].ToString(StringPool.Get(1976));
					key = key + hash[7].ToString(StringPool.Get(1984)) + StringPool.Get(1992);
				}

				if (usePart4)
				{
					byte[] hash = md5.ComputeHash(Encoding.Unicode.GetBytes(GetMachineIdPart4()));

					key = key + hash[3].ToString(StringPool.Get(1998));
					key = key + hash[11].ToString(StringPool.Get(2006)) + StringPool.Get(2014);
				}
				else
				{
					byte[] hash = md5.ComputeHash(Encoding.Unicode.GetBytes(key));

					key = key + hash[2].ToString(StringPool.Get(2020));
					key = key + hash[14].ToString(StringPool.Get(2028)) + StringPool.Get(2036);
				}

				if (usePart5)
				{
					byte[] hash = md5.ComputeHash(Encoding.Unicode.GetBytes(GetMachineIdPart5()));
					
					key = key + hash[3].ToString(StringPool.Get(2042));
					key = key + hash[11].ToString(StringPool.Get(2050)) + StringPool.Get(2058);
				}
				else
				{
					byte[] hash = md5.ComputeHash(Encoding.Unicode.GetBytes(key));

					key = key + hash[1].ToString(StringPool.Get(2064));
					key = key + hash[9].ToString(StringPool.Get(2072)) + StringPool.Get(2080);
				}

				// The final segment appends no trailing pooled string, unlike the five before it.
				if (usePart6)
				{
					byte[] hash = md5.ComputeHash(Encoding.Unicode.GetBytes(GetMachineIdPart6()));

					key = key + hash[3].ToString(StringPool.Get(2086));
					key = key + hash[11].ToString(StringPool.Get(2094));
				}
				else
				{
					byte[] hash = md5.ComputeHash(Encoding.Unicode.GetBytes(key));

					key = key + hash[6].ToString(StringPool.Get(2102));
					key = key + hash[8].ToString(StringPool.Get(2110));
				}

				return key;
			}
		}
	} 
}
