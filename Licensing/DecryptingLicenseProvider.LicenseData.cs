using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Collections;

namespace Licensing
{
    partial class DecryptingLicenseProvider : System.ComponentModel.LicenseProvider
    {
        partial class LicenseState
        {
            internal string LicenseText = "";
            internal System.Collections.ArrayList Features = new System.Collections.ArrayList();
            internal bool IsValid = true;
            internal bool IsActive = true;
            internal bool AllowOffline, AllowExport, AllowImport;
            internal string Notes = "";
            internal bool ShowBanner;
            internal bool CanUpgrade = true;
            internal bool AllowUpdate, ChecksEnabled;
            internal bool IsTrial = true;
            internal bool LogEnabled, IsCommercial;
            internal string Vendor = "";
            internal bool HasSupport = true;
            internal bool AllowNetwork, AllowLocal;
            internal string ProductName = Messages.StringPool.GetString(4616), KeyName = DecryptingLicenseProvider.LicenseStrings.ConfigFileName;
            internal int GraceDays = 5, WarningDays;
            internal bool IsExpired, IsLocked;
            internal int MaxDevices = 31;
            internal bool AllowTransfer;
            internal DateTime ExpiresOn = DateTime.Now.AddDays(1.0);
            internal bool AllowPrint;
            internal int RetryLimit = 20;
            internal bool AllowSync;
            internal int PollSeconds = 10;
            internal bool AllowBeta;
            internal int TimeoutSeconds = 60;
            internal bool AllowPlugins;
            internal int MinVersion = 1;
            internal bool AllowDebug, AllowTrace = true, AllowCache = true, AllowRetry = true;
            internal bool AllowProxy = true, AllowHeartbeat = true, AllowTelemetry = true, AllowBackup = true, AllowRestore = true, AllowMigrate = true, AllowExtend = true;
            internal bool AllowReset = true, AllowRevoke = true, AllowAudit;
            internal string ServerUrl = Messages.StringPool.GetString(4634), FallbackUrl = Messages.StringPool.GetString(4946), SupportUrl = Messages.StringPool.GetString(5168), SupportPhone = Messages.StringPool.GetString(5596), BillingAddress = Messages.StringPool.GetString(5866), ContactName = Messages.StringPool.GetString(6040), TermsUrl = Messages.StringPool.GetString(6374), PrivacyUrl = Messages.StringPool.GetString(6428), Signature = "", HelpUrl = Messages.StringPool.GetString(6590);
            internal System.Collections.Hashtable Attributes = new System.Collections.Hashtable();
            /// <summary>
            /// Blob layout is a 4-byte little-endian Int32 length, that many signature bytes, then
            /// the signed data. For a 100-byte blob with length 64, the data is the last 100 - 4 -
            /// 64 = 32 bytes.
            /// </summary>
            internal bool TryVerify(byte[] e)
            {
                try
                {
                    MemoryStream n = new MemoryStream(e);
                    BinaryReader o = new BinaryReader(n);
                    n.Position = 0;
                    // A negative length makes ReadBytes throw, which the catch turns into false. A
                    // length past the end returns fewer bytes, and the next line sizes the data
                    // from what was actually read.
                    byte[] p = o.ReadBytes(o.ReadInt32());
                    byte[] q = o.ReadBytes((int)(n.Length - 4 - p.Length));
                    o.Close();
                    // The trailing data and the leading block are checked against the public key
                    // built from the pooled string.
                    if (DecryptingLicenseProvider.VerifyData(DecryptingLicenseProvider.GetPublicKey(Messages.StringPool.GetString(6612)), q, p)) return true;
                    return false;
                }
                catch
                {
                    return false;
                }
            }
        }
        internal partial class LicenseStrings
        {
            /// <summary>
            /// Runs once per AppDomain before LicenseStrings is first used. LicenseState's KeyName
            /// initialiser depends on ConfigFileName being set here.
            /// </summary>
            static LicenseStrings()
            {
                HeaderKey = Messages.StringPool.GetString(3604);
                AuthBlockName = Messages.StringPool.GetString(3654);
                CustomerIdKey = Messages.StringPool.GetString(3670);
                FeatureKey = Messages.StringPool.GetString(3708);
                CompanyName = Messages.StringPool.GetString(3740);
                ModuleKey = Messages.StringPool.GetString(3778);
                exBdEUfap = Messages.StringPool.GetString(3820);
                ActivationUrl = Messages.StringPool.GetString(3862);
                StartDateKey = Messages.StringPool.GetString(3900);
                EndDateKey = Messages.StringPool.GetString(3938);
                LicenseTypeTag = Messages.StringPool.GetString(3984);
                ConfigFileName = Messages.StringPool.GetString(4018);
                EditionTag = Messages.StringPool.GetString(4080);
                CipherName = Messages.StringPool.GetString(4112);
                ErrorMessage = Messages.StringPool.GetString(4138);
                UpgradeKey = Messages.StringPool.GetString(4168);
                etet4O0me = Messages.StringPool.GetString(4192);
                ChecksumKey = Messages.StringPool.GetString(4230);
                FeatureListKey = Messages.StringPool.GetString(4262);
                EmailKey = Messages.StringPool.GetString(4304);
                DefaultSettingName = Messages.StringPool.GetString(4340);
                ProcessNameText = Messages.StringPool.GetString(4378);
                DomainNameText = Messages.StringPool.GetString(4412);
                ActivationKey = Messages.StringPool.GetString(4448);
                ResourceNameText = Messages.StringPool.GetString(4476);
                eX9Fhegr2 = Messages.StringPool.GetString(4482);
                CounterName = Messages.StringPool.GetString(4488);
                QuantityKey = Messages.StringPool.GetString(4494);
                RetryName = Messages.StringPool.GetString(4500);
                ExtensionName = Messages.StringPool.GetString(4506);
                ExpiryDateKey = Messages.StringPool.GetString(4512);
                EncodingName = Messages.StringPool.GetString(4518);
                SaltText = Messages.StringPool.GetString(4524);
                ExpiryCheckKey = Messages.StringPool.GetString(4532);
            }
        }
        internal class LicenseData
        {
            /// <summary>
            /// Both dates start as today with the time part zero, so an unset date compares equal
            /// to any other date-only value for today.
            /// </summary>
            internal DateTime IssueDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day), ExpiryDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            internal int Version, ProductCode, Edition = 1;
            internal ulong Serial;
            internal int Quantity;
            internal string Owner = "";
            string buffer = "";
            /// <summary>
            /// Base64 decoding and decryption happen outside the try, so a bad string, wrong key or
            /// IV, or bad padding throws instead of returning false. Only field parsing failures
            /// return false.
            /// </summary>
            internal bool TryParseLicense(string e, byte[] n, byte[] o)
            {
                byte[] p = Convert.FromBase64String(e);
                RijndaelManaged q = new RijndaelManaged();
                q.Mode = CipherMode.CBC;
                ICryptoTransform r = q.CreateDecryptor(n, o);
                MemoryStream s = new MemoryStream();
                CryptoStream t = new CryptoStream(s, r, CryptoStreamMode.Write);
                t.Write(p, 0, p.Length);
                t.FlushFinalBlock();
                byte[] u = s.ToArray();
                s.Close();
                t.Close();
                // Must stay UTF-16 to match the encoding EncryptLicense uses.
                e = Encoding.Unicode.GetString(u, 0, u.Length);
                try
                {
                    // The text is key|value|key|value. "A|1|B|2" gives 4 items and 2 pairs. A
                    // trailing unpaired item is ignored because of the integer division below.
                    string[] v = e.Split("|".ToCharArray());
                    // Unknown keys are skipped, missing keys keep their defaults, and a repeated
                    // key takes its last value.
                    for (int w = 0; w < v.Length / 2; w++)
                        if (v[w * 2] == DecryptingLicenseProvider.LicenseStrings.ResourceNameText) Version = ParseInt(v[w * 2 + 1]);
                        else if (v[w * 2] == DecryptingLicenseProvider.LicenseStrings.eX9Fhegr2) ProductCode = ParseInt(v[w * 2 + 1]);
                        else if (v[w * 2] == DecryptingLicenseProvider.LicenseStrings.CounterName) Edition = ParseInt(v[w * 2 + 1]);
                        else if (v[w * 2] == DecryptingLicenseProvider.LicenseStrings.QuantityKey) Quantity = ParseInt(v[w * 2 + 1]);
                        else if (v[w * 2] == DecryptingLicenseProvider.LicenseStrings.RetryName) Serial = ParseULong(v[w * 2 + 1]);
                        else if (v[w * 2] == DecryptingLicenseProvider.LicenseStrings.ExtensionName) IssueDate = ParseDate(v[w * 2 + 1]);
                        else if (v[w * 2] == DecryptingLicenseProvider.LicenseStrings.ExpiryDateKey) ExpiryDate = ParseDate(v[w * 2 + 1]);
                        else if (v[w * 2] == DecryptingLicenseProvider.LicenseStrings.EncodingName) Owner = v[w * 2 + 1];
                }
                catch
                {
                    return false;
                }
                return true;
            }
            internal bool IsTrialLicense(string e)
            {
                if (e == Messages.StringPool.GetString(4538)) return true;
                return false;
            }
            /// <summary>
            /// Convert.ToInt32 returns 0 for null and throws on non-numeric or out-of-range text.
            /// Inside TryParseLicense those exceptions become false.
            /// </summary>
            internal int ParseInt(string e)
            {
                return Convert.ToInt32(e);
            }
            internal ulong ParseULong(string e)
            {
                return Convert.ToUInt64(e);
            }
            /// <summary>
            /// Expects at least 8 characters: year at 0-3, month at 4-5, day at 6-7. A shorter
            /// string or an impossible month or day throws.
            /// </summary>
            internal DateTime ParseDate(string e)
            {
                string n = e.Substring(0, 4);
                string o = e.Substring(4, 2);
                string p = e.Substring(6, 2);
                return new DateTime(Convert.ToInt32(n), Convert.ToInt32(o), Convert.ToInt32(p));
            }
            /// <summary>
            /// The first argument is the AES key and the second the IV. CreateEncryptor throws if
            /// their sizes are not valid for the algorithm. The Base64 result is also left in
            /// buffer.
            /// </summary>
            internal string EncryptLicense(byte[] e, byte[] n)
            {
                buffer = "";
                // All eight fields are always written. The parser matches by key, so their order
                // here does not affect reading back.
                AppendKey(DecryptingLicenseProvider.LicenseStrings.ResourceNameText); AppendValue(Version);
                AppendKey(DecryptingLicenseProvider.LicenseStrings.eX9Fhegr2); AppendValue(ProductCode);
                AppendKey(DecryptingLicenseProvider.LicenseStrings.CounterName); AppendValue(Edition);
                AppendKey(DecryptingLicenseProvider.LicenseStrings.QuantityKey); AppendValue(Quantity);
                AppendKey(DecryptingLicenseProvider.LicenseStrings.RetryName); AppendValue(Serial);
                AppendKey(DecryptingLicenseProvider.LicenseStrings.ExtensionName); AppendValue(IssueDate);
                AppendKey(DecryptingLicenseProvider.LicenseStrings.ExpiryDateKey); AppendValue(ExpiryDate);
                AppendKey(DecryptingLicenseProvider.LicenseStrings.EncodingName); AppendValue(Owner);
                byte[] o = Encoding.Unicode.GetBytes(buffer);
                RijndaelManaged p = new RijndaelManaged();
                p.Mode = CipherMode.CBC;
                ICryptoTransform q = p.CreateEncryptor(e, n);
                MemoryStream r = new MemoryStream();
                CryptoStream s = new CryptoStream(r, q, CryptoStreamMode.Write);
                s.Write(o, 0, o.Length);
                s.FlushFinalBlock();
                byte[] t = r.ToArray();
                r.Close();
                s.Close();
                buffer = Convert.ToBase64String(t);
                return buffer;
            }
            internal void AppendKey(string e)
            {
                // Pairs are separated only between entries, so the output never starts with a
                // separator.
                if (buffer.Length > 0) buffer += Messages.StringPool.GetString(4544);
                buffer += e;
            }
            /// <summary>
            /// Only int, DateTime, ulong and string are accepted, and anything else throws. Each
            /// check matches the exact boxed type, so an int is never formatted as a ulong.
            /// </summary>
            internal void AppendValue(object e)
            {
                buffer += Messages.StringPool.GetString(4550);
                if (e is int)
                {
                    buffer += ((int)e).ToString();
                    return;
                }
                // Year, month and day are appended with no separator between them, which is what
                // ParseDate's fixed positions rely on.
                if (e is DateTime) { buffer = buffer + ((DateTime)e).Year.ToString(Messages.StringPool.GetString(4556)) + ((DateTime)e).Month.ToString(Messages.StringPool.GetString(4564)) + ((DateTime)e).Day.ToString(Messages.StringPool.GetString(4572)); return; }
                if (e is ulong) { buffer += ((ulong)e).ToString(); return; }
                if (e is string) { buffer += e.ToString(); return; }
                throw new Exception(Messages.StringPool.GetString(4580));
            }
        }
    }
}
