/*
 * Derives a key string from up to six machine-reading methods, each enabled by one Boolean
 * argument of ComputeLicenseKey. For an enabled source, its string is MD5-hashed as UTF-16 bytes
 * and digest bytes 3 and 11 are formatted and appended. For a disabled source, the key built so
 * far is hashed instead and two other digest bytes are appended. Because those fallback segments
 * hash the preceding text, each one depends on every earlier flag and value, so reordering the
 * blocks changes every later segment. All formats and separators come from StringLookup.eY6TbtaDe.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using StringTable;
 
namespace HardwareLicensing
{
    internal partial class LicenseKeyProvider : System.ComponentModel.LicenseProvider
    {
        internal static String ComputeLicenseKey(Boolean e, Boolean n, Boolean o, Boolean p, Boolean q, Boolean r)
        {
            // Holds SyncRoot for the whole computation, so concurrent callers run one at a time;
            // the MD5 instance is created per call inside the lock and is not shared.
            lock (SyncRoot)
            {
                String str1 = "";
                System.Security.Cryptography.MD5 CryptoTransform = new System.Security.Cryptography.MD5CryptoServiceProvider();
                // q decides the first segment: either two digest bytes of ReadProcessorSignature's
                // string, or a single lookup string, which then becomes the input of the self-hash
                // used when e is false.
                if (q)
                {
                    Byte[] initvect = CryptoTransform.ComputeHash(System.Text.Encoding.Unicode.GetBytes(ReadProcessorSignature()));
                    str1 = initvect[3].ToString(StringLookup.eY6TbtaDe(1902));
                    str1 = str1 + initvect[11].ToString(StringLookup.eY6TbtaDe(1910)) + StringLookup.eY6TbtaDe(1918);
                }
                else
                    str1 = StringLookup.eY6TbtaDe(1924);
                if (e)
                {
                    Byte[] t = CryptoTransform.ComputeHash(System.Text.Encoding.Unicode.GetBytes(ReadDiskSerial()));
                    str1 += t[3].ToString(StringLookup.eY6TbtaDe(1938));
                    str1 = str1 + t[11].ToString(StringLookup.eY6TbtaDe(1946)) + StringLookup.eY6TbtaDe(1954);
                }
                else
                {
                    // Hashes the key text so far rather than a device value and takes bytes 6 and
                    // 7, so this segment varies only with what the first segment produced.
                    Byte[] selfHash = CryptoTransform.ComputeHash(System.Text.Encoding.Unicode.GetBytes(str1));
                    str1 += selfHash[6].ToString(StringLookup.eY6TbtaDe(1960));
                    str1 = str1 + selfHash[7].ToString(StringLookup.eY6TbtaDe(1968)) + StringLookup.eY6TbtaDe(1976);
                }
                if (n)
                {
                    Byte[] t = CryptoTransform.ComputeHash(System.Text.Encoding.Unicode.GetBytes(ReadMacAddress()));
                    str1 += t[3].ToString(StringLookup.eY6TbtaDe(1982));
                    str1 = str1 + t[11].ToString(StringLookup.eY6TbtaDe(1990)) + StringLookup.eY6TbtaDe(1998);
                }
                else
                {
                    // Same self-hash fallback, here with bytes 15 and 7; its input now also
                    // includes the second segment.
                    Byte[] selfHash = CryptoTransform.ComputeHash(System.Text.Encoding.Unicode.GetBytes(str1));
                    str1 += selfHash[15].ToString(StringLookup.eY6TbtaDe(2004));
                    str1 = str1 + selfHash[7].ToString(StringLookup.eY6TbtaDe(2012)) + StringLookup.eY6TbtaDe(2020);
                }
                if (o)
                {
                    Byte[] t = CryptoTransform.ComputeHash(System.Text.Encoding.Unicode.GetBytes(ReadBoardSerial()));
                    str1 += t[3].ToString(StringLookup.eY6TbtaDe(2026));
                    str1 = str1 + t[11].ToString(StringLookup.eY6TbtaDe(2034)) + StringLookup.eY6TbtaDe(2042);
                }
                else
                {
                    // Self-hash fallback with bytes 2 and 14, covering the first three segments.
                    Byte[] selfHash = CryptoTransform.ComputeHash(System.Text.Encoding.Unicode.GetBytes(str1));
                    str1 += selfHash[2].ToString(StringLookup.eY6TbtaDe(2048));
                    str1 = str1 + selfHash[14].ToString(StringLookup.eY6TbtaDe(2056)) + StringLookup.eY6TbtaDe(2064);
                }
                if (p)
                {
                    Byte[] t = CryptoTransform.ComputeHash(System.Text.Encoding.Unicode.GetBytes(ReadAdapterSerial()));
                    str1 += t[3].ToString(StringLookup.eY6TbtaDe(2070));
                    str1 = str1 + t[11].ToString(StringLookup.eY6TbtaDe(2078)) + StringLookup.eY6TbtaDe(2086);
                }
                else
                {
                    // Self-hash fallback with bytes 1 and 9, covering the first four segments.
                    Byte[] selfHash = CryptoTransform.ComputeHash(System.Text.Encoding.Unicode.GetBytes(str1));
                    str1 += selfHash[1].ToString(StringLookup.eY6TbtaDe(2092));
                    str1 = str1 + selfHash[9].ToString(StringLookup.eY6TbtaDe(2100)) + StringLookup.eY6TbtaDe(2108);
                }
                // The final segment appends no trailing lookup string after its second byte,
                // unlike the five segments before it.
                if (r)
                {
                    Byte[] t = CryptoTransform.ComputeHash(System.Text.Encoding.Unicode.GetBytes(ReadSystemUuid()));
                    str1 += t[3].ToString(StringLookup.eY6TbtaDe(2114));
                    str1 += t[11].ToString(StringLookup.eY6TbtaDe(2122));
                }
                else
                {
                    Byte[] selfHash = CryptoTransform.ComputeHash(System.Text.Encoding.Unicode.GetBytes(str1));
                    str1 += selfHash[6].ToString(StringLookup.eY6TbtaDe(2130));
                    str1 += selfHash[8].ToString(StringLookup.eY6TbtaDe(2138));
                }
                return (str1);
            }
        }
    }
}
