/*
 * Builds a formatted machine identifier from hardware serial numbers and supplies file,
 * native-read, signature and framework helpers to the rest of the license provider.
 * ReadMachineFingerprint tries a board serial, then an adapter serial, then a disk serial, appends
 * a fixed suffix, may prefix ePtepMOxH1, passes the text through eJQIT1JsWV, and turns the first
 * 16 bytes of its UTF-16 form into a grouped string. ComputeHardwareKey runs
 * ReadMachineFingerprint first, then applies the same shaping to fixed table text. Each hardware
 * reader keeps its answer in a static field behind a boolean flag, so its WMI or native query runs
 * only on the first call. The Dependencies region wraps framework calls behind object-typed
 * parameters and casts inside each wrapper.
 */
using System;
using System.Runtime;
using System.Timers;
using System.Text;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using System.Threading;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Management;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace HardwareLicensing
{
    internal partial class LicenseKeyProvider : System.ComponentModel.LicenseProvider
    {
        internal static string ComputeHardwareKey()
        {
            ReadMachineFingerprint();
            // Starts from a fixed table string rather than from a hardware value, so the key
            // depends on that string, ePtepMOxH1 and whatever eJQIT1JsWV returns.
            eXheqcGkJ2 = StringTable.StringLookup.eY6TbtaDe(2146);
            if (ePtepMOxH1.Length > 0)
                eXheqcGkJ2 = ePtepMOxH1 + eXheqcGkJ2;
            eXheqcGkJ2 = eJQIT1JsWV(eXheqcGkJ2);

            // The loop below reads exactly 16 bytes, which is 8 UTF-16 characters, so the string
            // from eJQIT1JsWV must be at least 8 characters long or the indexer throws
            // IndexOutOfRangeException.
            byte[] ChByte = System.Text.Encoding.Unicode.GetBytes(eXheqcGkJ2);
            eXheqcGkJ2 = "";
            for (int i = 0; i < 16; i++)
                eXheqcGkJ2 = eXheqcGkJ2 + ChByte[i].ToString(StringTable.StringLookup.eY6TbtaDe(2230));

            // The value is wrapped in a table prefix and suffix before grouping, so the insert
            // offsets below count from the start of that prefix.
            eXheqcGkJ2 = StringTable.StringLookup.eY6TbtaDe(2238) + eXheqcGkJ2 + StringTable.StringLookup.eY6TbtaDe(2244);
            // Each Insert works on the string already lengthened by the previous one, so the
            // offsets 9, 14, 19 and 24 are positions in the growing string. If each separator is
            // one character, they are four source characters apart. The string must be long enough
            // at each step, or Insert throws ArgumentOutOfRangeException.
            eXheqcGkJ2 = eXheqcGkJ2.Insert(9, StringTable.StringLookup.eY6TbtaDe(2250));
            eXheqcGkJ2 = eXheqcGkJ2.Insert(14, StringTable.StringLookup.eY6TbtaDe(2256));
            eXheqcGkJ2 = eXheqcGkJ2.Insert(19, StringTable.StringLookup.eY6TbtaDe(2262));
            eXheqcGkJ2 = eXheqcGkJ2.Insert(24, StringTable.StringLookup.eY6TbtaDe(2268));
            return eXheqcGkJ2;
        }
        internal static string ReadMachineFingerprint()
        {
            // Reset so that a failure in every fallback still leaves a defined empty value before
            // the suffix is added.
            eLJeHQTLnE = "";
            try
            {
                // The fallbacks run only when a reader throws. An empty string returned without an
                // exception is kept, and the next source is not tried.
                eLJeHQTLnE = ReadBoardSerial();
            }
            catch
            {
                try
                {
                    // Reached only if ReadBoardSerial throws outside its own internal try block.
                    eLJeHQTLnE = ReadAdapterSerial();
                }
                catch
                {
                    try
                    {
                        // Last hardware source. If it also throws, the fingerprint is built from
                        // the suffix and optional prefix alone.
                        eLJeHQTLnE = ReadDiskSerial();
                    }
                    catch
                    {
                        eLJeHQTLnE = "";
                    }
                }
            }
            // The fixed suffix guarantees some text even when every hardware source yields
            // nothing.
            eLJeHQTLnE += StringTable.StringLookup.eY6TbtaDe(2274);
            if (ePtepMOxH1.Length > 0)
                eLJeHQTLnE = ePtepMOxH1 + eLJeHQTLnE;
            eLJeHQTLnE = eJQIT1JsWV(eLJeHQTLnE);

            byte[] ChByte = System.Text.Encoding.Unicode.GetBytes(eLJeHQTLnE);
            eLJeHQTLnE = "";
            // Same 16-byte rule as ComputeHardwareKey: the transformed string needs at least 8
            // characters.
            for (int i = 0; i < 16; i++)
                eLJeHQTLnE = eLJeHQTLnE + ChByte[i].ToString(StringTable.StringLookup.eY6TbtaDe(2358));

            // The prefix, suffix and separators come from their own table entries, so this value
            // and the hardware key can differ in format as well as content.
            eLJeHQTLnE = StringTable.StringLookup.eY6TbtaDe(2366) + eLJeHQTLnE + StringTable.StringLookup.eY6TbtaDe(2372);
            eLJeHQTLnE = eLJeHQTLnE.Insert(9, StringTable.StringLookup.eY6TbtaDe(2378));
            eLJeHQTLnE = eLJeHQTLnE.Insert(14, StringTable.StringLookup.eY6TbtaDe(2384));
            eLJeHQTLnE = eLJeHQTLnE.Insert(19, StringTable.StringLookup.eY6TbtaDe(2390));
            eLJeHQTLnE = eLJeHQTLnE.Insert(24, StringTable.StringLookup.eY6TbtaDe(2396));
            return (eLJeHQTLnE);
        }
        /// <summary>
        /// Reorders the arguments for ComputeHashCode, which takes signData first, and turns any
        /// exception into 0. A caller therefore cannot tell a failure from zero bytes reported.
        /// </summary>
        internal static uint ComputeHashCodeSafe(string file, string productId, string signData)
        {
            try
            {
                // The returned number is the byte count reported by the native call in
                // ComputeHashCode, not a digest of signData.
                return (ComputeHashCode(signData, file, productId));
            }
            catch
            {
                return (0);
            }
        }
        /// <summary>
        /// Any exception from ReadNativeString, including the one it throws when the open fails,
        /// becomes an empty string.
        /// </summary>
        internal static string ReadNativeStringSafe(string file, string productName)
        {
            try
            {
                return (ReadNativeString(file, productName));
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Exceptions from FromXmlString, such as those caused by malformed key text, are not
        /// caught here and reach the caller.
        /// </summary>
        internal static LicenseKeyProvider.RsaSignatureKey LoadRsaKey(string strfilestring)
        {
            LicenseKeyProvider.RsaSignatureKey xrsa = new LicenseKeyProvider.RsaSignatureKey();
            xrsa.FromXmlString(strfilestring);
            return xrsa;
        }
        internal static bool VerifySignature(LicenseKeyProvider.RsaSignatureKey xrsa, byte[] Data, byte[] sig)
        {
            // The hash algorithm is created by name from the table. HashAlgorithm.Create returns
            // null for a name it does not recognise, and that null would be passed on to
            // ePfZw7iaXR.
            return xrsa.ePfZw7iaXR(
            Data,
            System.Security.Cryptography.HashAlgorithm.Create(StringTable.StringLookup.eY6TbtaDe(2402)),
            sig);
        }
        internal static byte[] ReadAllBytes(string strFileName)
        {
            byte[] buffer;
            // FileShare.Read lets other readers open the file at the same time but blocks writers
            // while it is being read.
            using (FileStream binaryFile = new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                int offsetPos = 0;
                long BytesToRead = 0;
                BytesToRead = binaryFile.Length;
                // The length is narrowed to int without a check. A file larger than int.MaxValue
                // bytes gives a wrong or negative size, and a negative size makes the array
                // allocation throw.
                int iBytesToRead = (int)BytesToRead;
                buffer = new byte[iBytesToRead];

                int iBytesRead;
                // Stream.Read may return fewer bytes than requested, so the offset advances by
                // each count until the whole length has been filled.
                while (iBytesToRead > 0)
                {
                    iBytesRead = binaryFile.Read(buffer, offsetPos, iBytesToRead);
                    offsetPos = offsetPos + iBytesRead;
                    iBytesToRead = iBytesToRead - iBytesRead;
                }
            }
            return (buffer);
        }
        public static void WriteAllBytes(string strFile, byte[] buffer)
        {
            // FileMode.Create replaces an existing file's contents or creates a new file, and
            // FileShare.Read lets readers open it during the write.
            using (FileStream fs = new FileStream(strFile, FileMode.Create, FileAccess.Write, FileShare.Read))
            {
                fs.Write(buffer, 0, buffer.Length);
            }
        }
        private static string ReadNativeString(string file, string ProductID)
        {
            uint hFile;
            string content;
            // The path is the file name, a table separator and the product id joined together, so
            // each product id addresses its own target under the same file.
            hFile = ecxIcOU8L0(file + StringTable.StringLookup.eY6TbtaDe(2412) + ProductID, eJ8efcbMM1, 1, IntPtr.Zero, 3, 0, IntPtr.Zero);
            // A handle of 0xffffffff is treated as failure, and the file name is thrown as the
            // exception message.
            if (hFile != 0xffffffff)
            {
                uint BufferSize;
                uint dwNumberOfByteRead = 0;
                // The buffer is sized from the value ecdIxK6Sas reports for the open handle before
                // reading.
                BufferSize = ecdIxK6Sas(hFile, IntPtr.Zero);
                byte[] ByteArray = new byte[BufferSize];
                eWwIBSGZZq(hFile, ByteArray, BufferSize, ref dwNumberOfByteRead, IntPtr.Zero);
                e4qISIf8w1(hFile);
                // Decodes the whole buffer as ASCII rather than only dwNumberOfByteRead bytes; any
                // byte above 127 becomes '?'.
                content = System.Text.Encoding.ASCII.GetString(ByteArray, 0, ByteArray.Length);
                return (content);
            }
            else
                throw new System.Exception(file);
        }
        private static uint ComputeHashCode(string SignData, string file, string ProductID)
        {
            byte[] tmpByteArray;
            uint dwBytesWritten = 0;

            // SignData is encoded as ASCII, so characters outside that range are written as '?'.
            tmpByteArray = System.Text.Encoding.ASCII.GetBytes(SignData);
            uint hFile = ecxIcOU8L0(file + StringTable.StringLookup.eY6TbtaDe(2418) + ProductID, e9oe591Afu, 2, IntPtr.Zero, 2, 0, IntPtr.Zero);

            bool result = eFbIfjtFni(hFile, tmpByteArray, (uint)tmpByteArray.Length, ref dwBytesWritten, IntPtr.Zero);

            // The handle is released before the result is checked, so it is closed on both the
            // success and the failure path.
            e4qISIf8w1(hFile);
            // A false result becomes a Win32Exception, which ComputeHashCodeSafe turns into 0.
            if (!result) throw new System.ComponentModel.Win32Exception(System.Runtime.InteropServices.Marshal.GetLastWin32Error());
            return (dwBytesWritten);
        }
        private static string ReadDiskSerial()
        {
            // The flag is set only after the query block, but that block swallows its own
            // exceptions, so a failed first attempt is not retried.
            if (e19erH9kBq == false)
            {
                try
                {
                    string tmpStr1 = string.Empty;

                    System.Management.ManagementClass mc = new System.Management.ManagementClass(StringTable.StringLookup.eY6TbtaDe(2424));
                    System.Management.ManagementObjectCollection moc = mc.GetInstances();
                    foreach (System.Management.ManagementObject mo in moc)
                    {
                        // Instances are checked in WMI order until one gives a non-empty property
                        // value. An instance whose property is missing or null throws inside the
                        // inner try and is skipped.
                        if (tmpStr1 == string.Empty)
                        {
                            try
                            {
                                tmpStr1 = mo.Properties[StringTable.StringLookup.eY6TbtaDe(2458)].Value.ToString();

                                if (tmpStr1.Length == 0)
                                    tmpStr1 = string.Empty;
                                else
                                    break;
                            }
                            catch
                            {
                            }
                        }
                    }
                    // Stored even when empty, so later calls return the same empty result without
                    // querying again.
                    eupeX5w928 = tmpStr1;
                }
                catch
                {
                }

                e19erH9kBq = true;
            }

            if (eupeX5w928 == string.Empty)
                eupeX5w928 = "";
            return eupeX5w928;
        }
        private static string ReadBoardSerial()
        {
            if (eqreE06t8s == false)
            {
                // The flag is set before the query, so a query that throws is never retried, and
                // e09ekKAKhl keeps whatever value it had before.
                eqreE06t8s = true;
                try
                {
                    System.Management.ManagementObjectCollection moc4 = GetWmiInstances(StringTable.StringLookup.eY6TbtaDe(2484));
                    // The WMI class is queried once, and three properties are read from that
                    // single collection. Each property comes from the first instance that yields
                    // it, and the parts are joined with no separator.
                    e09ekKAKhl = ReadFirstProperty(moc4, StringTable.StringLookup.eY6TbtaDe(2518)) + ReadFirstProperty(moc4, StringTable.StringLookup.eY6TbtaDe(2536)) + ReadFirstProperty(moc4, StringTable.StringLookup.eY6TbtaDe(2564));
                }
                catch
                {
                }

                if (e09ekKAKhl == string.Empty)
                    e09ekKAKhl = "";
            }
            return e09ekKAKhl;
        }
        private static string ReadMacAddress()
        {
            if (eeMelMpn7e == false)
            {
                // Using System.Management to get MAC Serial Number
                try
                {
                    // The native adapter query is tried first, and WMI is consulted only when it
                    // returns an empty string.
                    string tmpStrResult = ReadHardwareInfoBlock();
                    if (tmpStrResult.Length == 0)
                    {
                        tmpStrResult = string.Empty;

                        System.Management.ManagementClass mc = new System.Management.ManagementClass(StringTable.StringLookup.eY6TbtaDe(2592));
                        System.Management.ManagementObjectCollection moc = mc.GetInstances();
                        foreach (System.Management.ManagementObject mo in moc)
                        {
                            // Stops at the first instance that produced a value, so only one
                            // adapter contributes.
                            if (tmpStrResult != string.Empty)
                                break;

                            try
                            {
                                // An instance is used only if its flag property is present and
                                // true and its value property is non-empty. Instances that throw
                                // during these checks, for example on a failed bool cast, are
                                // skipped.
                                if (mo[StringTable.StringLookup.eY6TbtaDe(2662)] != null && (bool)mo[StringTable.StringLookup.eY6TbtaDe(2684)]
                                    && mo[StringTable.StringLookup.eY6TbtaDe(2706)] != null && mo[StringTable.StringLookup.eY6TbtaDe(2730)].ToString().Length > 0)
                                {
                                    // The value is upper-cased and a table substring is removed,
                                    // so the same adapter always gives the same text regardless of
                                    // its original case.
                                    tmpStrResult = mo[StringTable.StringLookup.eY6TbtaDe(2754)].ToString().ToUpper();
                                    tmpStrResult = tmpStrResult.Replace(StringTable.StringLookup.eY6TbtaDe(2778), "");
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    eByevSUjyt = tmpStrResult;
                }
                catch
                {
                }

                // Marked done even if nothing was found, so a failed lookup is not repeated.
                eeMelMpn7e = true;
            }

            if (eByevSUjyt == string.Empty)
                eByevSUjyt = "";
            return eByevSUjyt;
        }
        // WMI operation		common function
        internal static string QueryWmiProperty(string strWin32ClassName, string strPropertyName)
        {
            string result = "";
            try
            {
                System.Management.ManagementClass mc = new System.Management.ManagementClass(strWin32ClassName);
                System.Management.ManagementObjectCollection moc = mc.GetInstances();
                foreach (System.Management.ManagementObject mo in moc)
                {
                    if (result == "")
                    {
                        try
                        {
                            result = mo[strPropertyName].ToString();
                            break;
                        }
                        catch
                        {
                            result = "";
                        }
                    }
                }
            }
            catch
            {
                result = "";
            }
            return (result);
        }
        // WMI operation		common function
        internal static string ReadFirstProperty(System.Management.ManagementObjectCollection moc, string strPropertyName)
        {
            string result = "";
            try
            {
                foreach (System.Management.ManagementObject mo in moc)
                {
                    if (result == "")
                    {
                        try
                        {
                            result = mo[strPropertyName].ToString();
                            break;
                        }
                        catch
                        {
                            result = "";
                        }
                    }
                }
            }
            catch
            {
                result = "";
            }
            return (result);
        }
        // WMI operation		common function
        internal static System.Management.ManagementObjectCollection GetWmiInstances(string strWin32ClassName)
        {
            System.Management.ManagementClass mc = new System.Management.ManagementClass(strWin32ClassName);
            return (mc.GetInstances());
        }
        private static string ReadProcessorSignature()
        {
            if (eATeGHwO6y == false)
            {
                try
                {
                    // The flag is set as the first step inside the try, so even a failing query is
                    // attempted only once.
                    eATeGHwO6y = true;

                    System.Management.ManagementObjectCollection moc4 = GetWmiInstances(StringTable.StringLookup.eY6TbtaDe(2784));
                    // Four properties are read from one processor query and joined without
                    // separators. A property that cannot be read adds nothing, so the result's
                    // shape shifts when one is missing.
                    eAVeotQEMm = ReadFirstProperty(moc4, StringTable.StringLookup.eY6TbtaDe(2808)) + ReadFirstProperty(moc4, StringTable.StringLookup.eY6TbtaDe(2836)) + ReadFirstProperty(moc4, StringTable.StringLookup.eY6TbtaDe(2874)) + ReadFirstProperty(moc4, StringTable.StringLookup.eY6TbtaDe(2900));
                }
                catch
                {
                    eAVeotQEMm = "";
                }
            }
            return (eAVeotQEMm);
        }
        private static string ReadSystemUuid()
        {
            if (ev6eyVPaTD == false)
            {
                try
                {
                    ev6eyVPaTD = true;
                    // QueryWmiProperty catches its own errors and returns an empty string, so a
                    // failure is cached as an empty UUID.
                    eLbeb6NuAT = QueryWmiProperty(StringTable.StringLookup.eY6TbtaDe(2918), StringTable.StringLookup.eY6TbtaDe(2964));
                }
                catch
                {
                    eLbeb6NuAT = "";
                }
            }
            return (eLbeb6NuAT);
        }
        private static string ReadAdapterSerial()
        {
            // After the first call, only the cached field is returned. That field is set only on a
            // match or on an exception, so a run that finds no match keeps its earlier value on
            // later calls.
            if (eCZeMJCW87 == true) return (e5wesvOBIT);
            eCZeMJCW87 = true;
            try
            {
                System.Collections.ArrayList al = new System.Collections.ArrayList();
                // First pass: collects, in query order, a key value from every object that passes
                // the presence and inequality checks.
                System.Management.ManagementObjectSearcher query = new System.Management.ManagementObjectSearcher(StringTable.StringLookup.eY6TbtaDe(2992));
                foreach (System.Management.ManagementObject mo in query.Get())
                {
                    if (mo[StringTable.StringLookup.eY6TbtaDe(3054)] != null && mo[StringTable.StringLookup.eY6TbtaDe(3074)] != null && mo[StringTable.StringLookup.eY6TbtaDe(3104)].ToString() != StringTable.StringLookup.eY6TbtaDe(3134) && mo[StringTable.StringLookup.eY6TbtaDe(3144)].ToString() != StringTable.StringLookup.eY6TbtaDe(3174))
                        al.Add(mo[StringTable.StringLookup.eY6TbtaDe(3186)].ToString());
                }
                query = new System.Management.ManagementObjectSearcher(StringTable.StringLookup.eY6TbtaDe(3206));
                System.Management.ManagementObjectCollection queryCollection = query.Get();
                // Second pass: for each collected key in order, scans the second query's results
                // for an object with the same key and returns its trimmed value from the first
                // match.
                foreach (string tmpSerialNo in al)
                {
                    foreach (System.Management.ManagementObject mo in queryCollection)
                    {
                        if (mo[StringTable.StringLookup.eY6TbtaDe(3276)] != null)
                        {
                            string strTmp = mo[StringTable.StringLookup.eY6TbtaDe(3286)].ToString();
                            if (strTmp == tmpSerialNo)
                            {
                                if (mo[StringTable.StringLookup.eY6TbtaDe(3296)] != null)
                                {
                                    object objTmp = mo[StringTable.StringLookup.eY6TbtaDe(3324)];
                                    // An empty value, or one that starts with the character 0x1f,
                                    // ends the scan for the current key, and the loop moves on to
                                    // the next collected key.
                                    if (objTmp == null || objTmp.ToString() == string.Empty || objTmp.ToString()[0] == System.Convert.ToChar(0x1f))
                                        break;
                                    else
                                    {
                                        e5wesvOBIT = objTmp.ToString().Trim();
                                        return (e5wesvOBIT);
                                    }
                                }
                            }

                        }
                    }
                }
            }
            catch
            {
                e5wesvOBIT = "";
            }
            // Returned when no key produced a usable value or when an exception occurred.
            return ("");
        }
        private static string ReadDiskDeviceId()
        {
            if (erwenY0Ibo == false)
            {
                // The flag is set before the query, so one attempt is made per process whether or
                // not it succeeds.
                erwenY0Ibo = true;

                try
                {
                    string tmpStr1 = string.Empty;

                    System.Management.ManagementClass mc = new System.Management.ManagementClass(StringTable.StringLookup.eY6TbtaDe(3352));
                    System.Management.ManagementObjectCollection moc = mc.GetInstances();
                    foreach (System.Management.ManagementObject mo in moc)
                    {
                        try
                        {
                            // Only the first instance with a non-null value for the property is a
                            // candidate. Once a candidate is accepted, the loop breaks.
                            if (tmpStr1 == string.Empty && mo.Properties[StringTable.StringLookup.eY6TbtaDe(3386)] != null && mo.Properties[StringTable.StringLookup.eY6TbtaDe(3412)].Value != null)
                            {
                                tmpStr1 = mo.Properties[StringTable.StringLookup.eY6TbtaDe(3438)].Value.ToString();
                                // A candidate containing the table substring is discarded, and the
                                // loop continues with the next instance.
                                if (tmpStr1.Length > 0 && tmpStr1.IndexOf(StringTable.StringLookup.eY6TbtaDe(3464)) >= 0)
                                    tmpStr1 = "";

                                if (mo.Properties[StringTable.StringLookup.eY6TbtaDe(3482)] != null && mo.Properties[StringTable.StringLookup.eY6TbtaDe(3512)].Value != null)
                                {
                                    // Two further property values can also reject the candidate
                                    // when they equal specific table strings.
                                    if (mo.Properties[StringTable.StringLookup.eY6TbtaDe(3542)].Value.ToString() == StringTable.StringLookup.eY6TbtaDe(3572))
                                        tmpStr1 = "";
                                    if (mo.Properties[StringTable.StringLookup.eY6TbtaDe(3582)].Value.ToString() == StringTable.StringLookup.eY6TbtaDe(3612))
                                        tmpStr1 = "";
                                }

                                if (tmpStr1.Length == 0)
                                    tmpStr1 = string.Empty;
                                else
                                    break;
                            }
                        }
                        catch
                        {
                        }
                    }

                    if (tmpStr1 == string.Empty)
                        tmpStr1 = "";
                    eD2eLyjf1F = tmpStr1;

                    if (eD2eLyjf1F.Length > 0)
                    {
                        // Keeps only the text after the last backslash. For example, "A\B\C"
                        // becomes "C", and a value with no backslash is unchanged.
                        string[] aryParts = eD2eLyjf1F.Split('\\');
                        eD2eLyjf1F = aryParts[aryParts.Length - 1];
                    }
                }
                catch
                {
                    eD2eLyjf1F = "";
                }
            }
            return (eD2eLyjf1F);
        }
        internal static string ReadHardwareInfoBlock()
        {
            string strMacAddress = string.Empty;
            try
            {
                // Starts with a buffer sized for one structure, and eC0IDsyPr4 writes the size it
                // needs back into lSize.
                long lSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(LicenseKeyProvider.HardwareInfoBlock));
                IntPtr pAdapterInfo = System.Runtime.InteropServices.Marshal.AllocHGlobal(new System.IntPtr(lSize));
                int nRet = eC0IDsyPr4(pAdapterInfo, ref lSize);
                // Return code 111 is handled by growing the buffer to the size reported in lSize
                // and calling again once. A return of 0 is treated as success.
                if (nRet == 111)
                {
                    pAdapterInfo = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(pAdapterInfo, new System.IntPtr(lSize));
                    nRet = eC0IDsyPr4(pAdapterInfo, ref lSize);
                }
                if (nRet == 0)
                {
                    IntPtr p1 = pAdapterInfo;
                    // Only the first structure in the buffer is read, so a single adapter
                    // contributes to the result.
                    LicenseKeyProvider.HardwareInfoBlock adapterInfo = (LicenseKeyProvider.HardwareInfoBlock)System.Runtime.InteropServices.Marshal.PtrToStructure(p1, typeof(LicenseKeyProvider.HardwareInfoBlock));
                    // Appends euQC33Vd2j bytes of eNKCuJ2nTx, each formatted with the table format
                    // string. A count larger than the array throws, and the catch block below then
                    // leaves the result empty.
                    for (int i = 0; i < (long)adapterInfo.euQC33Vd2j; i++)
                        strMacAddress += adapterInfo.eNKCuJ2nTx[i].ToString(StringTable.StringLookup.eY6TbtaDe(3624));
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(pAdapterInfo);
                }
                else
                {
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(pAdapterInfo);
                }
            }
            catch
            {
            }

            if (strMacAddress == string.Empty)
                strMacAddress = "";
            return (strMacAddress);
        }
        private uint revision = 1;
        public LicenseKeyProvider()
        {
        }
        internal static bool AlwaysTrue()
        {
            return true;
        }
        internal static bool AlwaysFalse()
        {
            return false;
        }
        #region Dependencies

        /// <summary>
        /// Each wrapper below takes plain object arguments and casts them to the framework type, so
        /// an argument of the wrong type throws InvalidCastException inside the wrapper. NoInlining
        /// keeps every wrapper as its own call frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetCurrentTime()
        {
            return (System.DateTime.Now);
        }

        /// <summary>
        /// Each call adds another subscription, so calling it twice with the same handler makes
        /// that handler run twice per tick.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTimerElapsed(object e, object n)
        {
            ((System.Timers.Timer)e).Elapsed +=
            (System.Timers.ElapsedEventHandler)n;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTimerEnabled(object e, bool n)
        {
            ((System.Timers.Timer)e).Enabled = (bool)n;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAssemblyFullName(object e)
        {
            return (((System.Reflection.Assembly)e).FullName);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSortedListValue(object e, object n)
        {
            // SortedList returns null for a missing key, so null here can mean either an absent
            // key or a stored null.
            return (((System.Collections.SortedList)e)[n]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle e)
        {
            return (System.Type.GetTypeFromHandle(e));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReferencedAssemblies2(object e)
        {
            return (((System.Reflection.Assembly)e).
            GetReferencedAssemblies());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAssemblyName(object e)
        {
            return (((System.Reflection.Assembly)e).GetName());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAssemblyNameFullName(object e)
        {
            return (((System.Reflection.AssemblyName)e).FullName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object e, object n)
        {
            // Uses string equality, which compares the characters ordinally. Two null references
            // compare equal, and a non-string argument throws on the cast.
            return ((string)e == (string)n);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetManifestResourceStream2(object e, object n)
        {
            return (((System.Reflection.Assembly)e).
            GetManifestResourceStream((string)n));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReaderBaseStream(object e)
        {
            return (((System.IO.BinaryReader)e).BaseStream);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStreamPosition(object e, long n)
        {
            ((System.IO.Stream)e).Position = (long)n;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetStreamLength(object e)
        {
            return (((System.IO.Stream)e).Length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadBytesFromReader(object e, int n)
        {
            // BinaryReader.ReadBytes returns fewer than n bytes when the stream ends first, so
            // callers should check the array length.
            return (((System.IO.BinaryReader)e).ReadBytes((int)n));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFolderPath(Environment.SpecialFolder e)
        {
            return (System.Environment.GetFolderPath(e));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object e, object n)
        {
            // C# string concatenation treats a null operand as empty, so only a non-string
            // argument fails here.
            return ((string)e + (string)n);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DirectoryExists(object e)
        {
            // Returns false for a null, empty or invalid path instead of throwing.
            return (System.IO.Directory.Exists((string)e));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDirectory(object e)
        {
            // Returns the existing directory's info if it is already present, so repeated calls
            // are harmless.
            return (Directory.CreateDirectory((string)e));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHardwareKey()
        {
            return (LicenseKeyProvider.ComputeHardwareKey());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckLicense()
        {
            // Passes the result of etbMR5SXh through unchanged.
            return (LicenseKeyProvider.etbMR5SXh());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object OpenRegistrySubKey(object e, object n, bool o)
        {
            // Returns null when the subkey does not exist; the bool argument asks for write
            // access.
            return (((Microsoft.Win32.RegistryKey)e).OpenSubKey((string)n,
            (bool)o));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRegistryValue(object e, object n)
        {
            // Returns null when the named value is absent from the key.
            return (((Microsoft.Win32.RegistryKey)e).GetValue((string)n));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool VerifyWithProvider(object e, object n, object o, object p)
        {
            return (((LicenseKeyProvider.RsaCipherProvider)e).eV6dPxRgbo((string)n,
            (byte[])o, (byte[])p));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecodeValue(object e)
        {
            return
            (StringTable.StringLookup.eFGd68rWB(e));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object e)
        {
            // A null argument throws NullReferenceException because the length is read directly.
            return (((string)e).Length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object e)
        {
            // Like DirectoryExists, returns false for a null or invalid path instead of throwing.
            return (System.IO.File.Exists((string)e));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDirectoryName(object e)
        {
            // Returns null for a root path such as "C:\".
            return (System.IO.Path.GetDirectoryName((string)e));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadNativeStringBoxed(object e, object n)
        {
            // Goes through the Safe wrapper, so a failed read gives an empty string rather than an
            // exception.
            return (LicenseKeyProvider.ReadNativeStringSafe((string)e, (string)n));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThreeStrings(object e, object n,
        object o)
        {
            return ((string)e + (string)n + (string)o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUnicodeEncoding()
        {
            return (System.Text.Encoding.Unicode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadAllBytesBoxed(object e)
        {
            return (LicenseKeyProvider.ReadAllBytes((string)e));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEncodingString(object e, object n)
        {
            return (((System.Text.Encoding)e).GetString((byte[])n));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTickCount()
        {
            // Environment.TickCount is a signed 32-bit millisecond counter that wraps to negative
            // values after about 24.9 days of system uptime, so elapsed-time arithmetic should
            // subtract values rather than compare them.
            return (Environment.TickCount);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateRegistrySubKey(object e, object n)
        {
            // Opens the subkey if it exists or creates it, and returns null only when the key
            // cannot be opened for writing.
            return (((Microsoft.Win32.RegistryKey)e).CreateSubKey((string)n));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EncryptWithProvider(object e, object n,
        object o)
        {
            return (((LicenseKeyProvider.RsaCipherProvider)e).eh6dpyo0du((byte[])n,
            (byte[])o));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRegistryValue(object e, object n, object o)
        {
            ((Microsoft.Win32.RegistryKey)e).SetValue((string)n, o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseRegistryKey(object e)
        {
            ((Microsoft.Win32.RegistryKey)e).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint ComputeHashCodeBoxed(object e, object n, object o)
        {
            // Arguments are passed in the order file, product id, sign data, and a failure is
            // reported as 0.
            return (LicenseKeyProvider.ComputeHashCodeSafe((string)e, (string)n,
            (string)o));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEncodingBytes(object e, object n)
        {
            return (((System.Text.Encoding)e).GetBytes((string)n));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteStreamBytes(object e, object n, int o, int p)
        {
            ((System.IO.Stream)e).Write((byte[])n, (int)o, (int)p);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseStream(object e)
        {
            ((System.IO.Stream)e).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCipherMode(object e, System.Security.Cryptography.CipherMode n)
        {
            ((System.Security.Cryptography.SymmetricAlgorithm)e).Mode = n;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateEncryptor2(object e, object n,
        object o)
        {
            // The key and IV arrays must have lengths the algorithm accepts, or CreateEncryptor
            // throws.
            return (((System.Security.Cryptography.SymmetricAlgorithm)e).CreateEncryptor((byte[])n,
            (byte[])o));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAsciiEncoding()
        {
            return (System.Text.Encoding.ASCII);
        }

        #endregion
    }
}
