/*
 * Checks a license blob against an RSA key that is decrypted once from an embedded resource and
 * cached in CachedKey for later calls. On first use the resource bytes are CBC-decrypted, and
 * ReadBlock pulls successive numbers from the result through a shared offset to fill the public
 * part and, if bytes remain, the private part. The input is then split into a length-prefixed
 * block and the remaining bytes, which go to VerifySignature. Exceptions are turned into a false
 * result.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;

namespace Licensing
{
    internal partial class ActivationLicenseProvider : LicenseProvider
    {
        internal partial class LicenseDecoder
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool VerifyLicenseData(byte[] e)
            {
                try
                {
                    try
                    {
                        // The key is built only while CachedKey is null. Errors during loading are
                        // swallowed by the inner catch, so verification still runs with whatever
                        // CachedKey holds.
                        if (CachedKey == null)
                        {
                            BinaryReader s = new BinaryReader(Type.GetTypeFromHandle(ResourceHost.ResourceTable.GetTypeHandle(33554451)).Assembly.GetManifestResourceStream(Strings.StringTable.GetString(10616)));
                            s.BaseStream.Position = 0x00;
                            byte[] k = s.ReadBytes((int)s.BaseStream.Length);
                            byte[] key = new byte[32]; // key placeholder
                            byte[] iv = new byte[16]; // IV placeholder
                            SymmetricAlgorithm des = Strings.StringTable.CreateAlgorithm();
                            des.Mode = CipherMode.CBC;
                            ICryptoTransform ct = des.CreateDecryptor(key, iv);
                            MemoryStream ms = new MemoryStream();
                            CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
                            cs.Write(k, 0x00, k.Length);
                            // FlushFinalBlock makes the decryptor process the last block and its
                            // padding before ms.ToArray reads the output.
                            cs.FlushFinalBlock();
                            byte[] data = ms.ToArray();
                            ms.Close();
                            cs.Close();
                            s.Close();
                            CachedKey = new ManagedRsa(1024);
                            // Each ReadBlock call advances o, so the read order must match the
                            // layout of the decrypted data.
                            int o = 0x00;
                            CachedKey.Modulus = new BigNumber(ReadBlock(ref o, data));
                            CachedKey.Exponent = new BigNumber(ReadBlock(ref o, data));
                            // Private components are read only if more than one byte remains. For
                            // example, with 300 bytes of data and o at 299, reading stops.
                            if (o < data.Length - 0x01)
                            {
                                CachedKey.PrimeP = new BigNumber(ReadBlock(ref o, data));
                                CachedKey.PrimeQ = new BigNumber(ReadBlock(ref o, data));
                                CachedKey.ExponentP = new BigNumber(ReadBlock(ref o, data));
                                CachedKey.ExponentQ = new BigNumber(ReadBlock(ref o, data));
                                CachedKey.Coefficient = new BigNumber(ReadBlock(ref o, data));
                                CachedKey.PrivateExponent = new BigNumber(ReadBlock(ref o, data));
                            }
                        }
                    }
                    catch { }

                    if (e == null)
                        return false;
                    MemoryStream rawdata = new MemoryStream(e);
                    BinaryReader br = new BinaryReader(rawdata);
                    rawdata.Position = 0x00;
                    // Input layout is a 4-byte Int32 length n, then n bytes into k1, then the rest
                    // into rr. For example, 100 bytes with n = 40 gives 100 - 4 - 40 = 56 bytes in
                    // rr.
                    byte[] k1 = br.ReadBytes(br.ReadInt32());
                    byte[] rr = br.ReadBytes((int)(rawdata.Length - 0x04 - k1.Length));
                    br.Close();
                    return VerifySignature(CachedKey, rr, k1) ? true : false;
                }
                catch
                {
                    // Any exception from splitting or verifying is reported as false rather than
                    // thrown.
                    return false;
                }
            }
        }
    }
}
