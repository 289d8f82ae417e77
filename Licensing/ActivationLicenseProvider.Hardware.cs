/*
 * Builds machine-identity strings from WMI classes, the network interface list and a native call,
 * and wraps native entry reads and writes, RSA signature checks and whole-file reads and writes.
 * Each Get… identity method keeps its result in static fields behind a static bool flag, so its
 * queries run at most once per process and later calls return the stored string. Most of them
 * catch every exception and fall back to an empty string, so callers get "" for missing hardware
 * data instead of an error. The primary address lookup falls back to the adapter lookup, and that
 * one tries the native buffer read in GetSmBiosUuid before any WMI query. The Safe… wrappers turn
 * native failures into 0 or "".
 */
namespace Licensing
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Text;

    internal partial class ActivationLicenseProvider : System.ComponentModel.LicenseProvider
    {
        private uint stateValue = 1;

        public ActivationLicenseProvider()
        {
        }

        /// <summary>
        /// Passes the arguments to ProcessNativeBytes in a different order (data first) and turns
        /// any exception, including the Win32Exception it throws, into 0; a caller cannot tell a
        /// failure from a real result of 0.
        /// </summary>
        internal static uint SafeProcessUInt(string basePath, string entryName, string data)
        {
            try
            {
                return ProcessNativeBytes(data, basePath, entryName);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns "" whenever ReadNativeString throws, including its own exception for a failed
        /// open, so an empty string means either no data or an error.
        /// </summary>
        internal static string SafeReadNativeString(string basePath, string entryName)
        {
            try
            {
                return ReadNativeString(basePath, entryName);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// The key size goes to the constructor before the XML key is loaded; the XML string has to
        /// match what ManagedRsa.FromXmlString accepts, and any exception from it reaches the
        /// caller.
        /// </summary>
        internal static ManagedRsa CreateRsaFromXml(string xmlKey, int keySize)
        {
            ManagedRsa rsa = new ManagedRsa(keySize);
            rsa.FromXmlString(xmlKey);
            return rsa;
        }

        /// <summary>
        /// Only forwards to ManagedRsa.VerifyData; how the data is hashed and compared is decided
        /// by that type, not here.
        /// </summary>
        internal static bool VerifySignature(ManagedRsa rsa, byte[] data, byte[] signature)
        {
            return rsa.VerifyData(data, signature);
        }

        /// <summary>
        /// Reads a whole file into one array sized from the stream length taken once after opening;
        /// FileShare.Read lets other readers keep the file open but blocks writers while it is
        /// read.
        /// </summary>
        internal static byte[] ReadAllBytesFromFile(string path)
        {
            byte[] numArray;
            using (System.IO.FileStream stream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
            {
                int offset = 0;
                long length = stream.Length;
                // The long length is cast to int, so the file has to fit in one byte array.
                int count = (int)length;
                numArray = new byte[count];
                // Stream.Read may return fewer bytes than asked, so the loop advances offset and
                // lowers count until the whole length is filled; a 10-byte file read as 6 then 4
                // ends with offset 10 and count 0.
                while (count > 0)
                {
                    int num4 = stream.Read(numArray, offset, count);
                    offset += num4;
                    count -= num4;
                }
            }
            return numArray;
        }

        /// <summary>
        /// FileMode.Create makes a new file or truncates an existing one, so earlier contents are
        /// replaced, not appended to.
        /// </summary>
        public static void WriteAllBytesToFile(string path, byte[] data)
        {
            using (System.IO.FileStream stream = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Read))
            {
                stream.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Joins basePath and entryName with the separator string from table entry 3662, opens it
        /// through the native call, sizes a buffer from a second native call, fills it, releases
        /// the handle, and decodes the buffer as ASCII.
        /// </summary>
        private static string ReadNativeString(string basePath, string entryName)
        {
            uint num = YfLodHtwHo(basePath + Strings.StringTable.ULUGnLrtrt(3662) + entryName, YL0o7VnbFq, 1, System.IntPtr.Zero, 3, 0, System.IntPtr.Zero);
            // uint.MaxValue is the value this code treats as a failed open; any other value is
            // used as a handle for the following calls.
            if (num != uint.MaxValue)
            {
                // The size the native call returns decides the buffer length, and the whole buffer
                // is decoded afterwards.
                uint num2 = JMRoBOhj1q(num, System.IntPtr.Zero);
                byte[] buffer = new byte[num2];
                uint num3 = 0;
                k90oTsUG91(num, buffer, num2, ref num3, System.IntPtr.Zero);
                // The handle is released before decoding, so later code only works with the
                // managed copy.
                u8pomBpfey(num);
                return Encoding.ASCII.GetString(buffer, 0, buffer.Length);
            }
            // The exception carries only basePath as its message; SafeReadNativeString catches it
            // and returns "".
            throw new Exception(basePath);
        }

        /// <summary>
        /// Writes the ASCII bytes of data to the same kind of joined path that ReadNativeString
        /// reads, opened with different arguments, and returns the count value the write call
        /// stores in pcbDataEncrypted.
        /// </summary>
        private static uint ProcessNativeBytes(string data, string basePath, string entryName)
        {
            // Encoding.ASCII turns every character above 127 into '?', so non-ASCII data is not
            // written as given.
            byte[] numArray = Encoding.ASCII.GetBytes(data);
            uint pcbDataEncrypted = 0;
            // The open result is not compared with uint.MaxValue here; a failed open shows up
            // through the write call's false result.
            uint hKey = YfLodHtwHo(basePath + Strings.StringTable.ULUGnLrtrt(3662) + entryName, rA5oFlBYCe, 2, System.IntPtr.Zero, 2, 0, System.IntPtr.Zero);
            bool flag = yueoDf70wO(hKey, numArray, (uint)numArray.Length, ref pcbDataEncrypted, System.IntPtr.Zero);
            // The handle is released before the result is checked, so it is closed on both the
            // success and the failure path.
            u8pomBpfey(hKey);
            if (!flag)
            {
                // Reports the last Win32 error code as a Win32Exception; SafeProcessUInt turns it
                // into 0.
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            }
            return pcbDataEncrypted;
        }

        /// <summary>
        /// Returns the first non-empty value of one property across the instances of one WMI class,
        /// computed once and then served from FaU1b9bLES.
        /// </summary>
        private static string GetFirstInstanceProperty()
        {
            if (!Ybn1UfGJOb)
            {
                try
                {
                    string str = string.Empty;
                    System.Management.ManagementClass class2 = new System.Management.ManagementClass(Strings.StringTable.ULUGnLrtrt(6006));
                    // An instance whose property is missing or has a null Value throws inside the
                    // inner try and is skipped, so the loop goes on to the next instance.
                    foreach (System.Management.ManagementObject obj2 in class2.GetInstances())
                    {
                        if (str == string.Empty)
                        {
                            try
                            {
                                // A non-empty value ends the loop; an empty one leaves str empty
                                // so the next instance is tried.
                                str = obj2.Properties[Strings.StringTable.ULUGnLrtrt(6040)].Value.ToString();
                                if (str.Length == 0)
                                {
                                    str = string.Empty;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    // This assignment runs only when the WMI query completes; if it throws,
                    // FaU1b9bLES keeps whatever it held before.
                    FaU1b9bLES = str;
                }
                catch
                {
                }
                // The flag is set after the try, even on failure, so a failed query is not retried
                // on later calls.
                Ybn1UfGJOb = true;
            }
            if (FaU1b9bLES == string.Empty)
            {
                FaU1b9bLES = "";
            }
            return FaU1b9bLES;
        }

        /// <summary>
        /// Joins the first values of three properties read from one set of WMI instances; the
        /// result is stored in mEy16R6qlJ.
        /// </summary>
        private static string GetSystemProductInfo()
        {
            if (!FpW1YgUMcx)
            {
                // The flag is set before the query, so even a query that throws counts as done and
                // the stored value is returned from then on.
                FpW1YgUMcx = true;
                try
                {
                    System.Management.ManagementObjectCollection minsts;
                    minsts = QueryWmiClass(Strings.StringTable.ULUGnLrtrt(6066));
                    // Each GetFirstPropertyValue call walks the same collection again and
                    // contributes "" when its property cannot be read, so the result is the three
                    // values concatenated with no separator.
                    mEy16R6qlJ = GetFirstPropertyValue(minsts, Strings.StringTable.ULUGnLrtrt(6100)) + GetFirstPropertyValue(minsts, Strings.StringTable.ULUGnLrtrt(6118)) + GetFirstPropertyValue(minsts, Strings.StringTable.ULUGnLrtrt(6146));
                }
                catch
                {
                }
                if (mEy16R6qlJ == string.Empty)
                {
                    mEy16R6qlJ = "";
                }
            }
            return mEy16R6qlJ;
        }

        /// <summary>
        /// Prefers the string from GetSmBiosUuid; only when that is empty does it scan a WMI class
        /// for the first instance whose boolean property is true and whose string property is
        /// non-empty.
        /// </summary>
        private static string GetAdapterMacAddress()
        {
            if (!a0G1Hryj8p)
            {
                try
                {
                    // GetSmBiosUuid catches its own errors and returns "" on failure, which is
                    // what sends control into the WMI fallback.
                    string str = GetSmBiosUuid();
                    if (str.Length == 0)
                    {
                        str = string.Empty;
                        // A loop is left at the top of the next pass once str holds a value, so
                        // the first qualifying instance wins.
                        System.Management.ManagementClass class2 = new System.Management.ManagementClass(Strings.StringTable.ULUGnLrtrt(6174));
                        foreach (System.Management.ManagementObject obj2 in class2.GetInstances())
                        {
                            if (str != string.Empty)
                            {
                                break;
                            }
                            try
                            {
                                // Both properties are null-checked before the cast and ToString,
                                // and an instance whose property is not a bool throws inside the
                                // inner try and is skipped.
                                if (((obj2[Strings.StringTable.ULUGnLrtrt(6244)] != null) && ((bool)obj2[Strings.StringTable.ULUGnLrtrt(6244)])) && ((obj2[Strings.StringTable.ULUGnLrtrt(6266)] != null) && (obj2[Strings.StringTable.ULUGnLrtrt(6266)].ToString().Length > 0)))
                                {
                                    str = obj2[Strings.StringTable.ULUGnLrtrt(6266)].ToString().ToUpper();
                                    // The value is upper-cased and every occurrence of the
                                    // separator string from table entry 3662 is removed, so the
                                    // stored form has no separators.
                                    str = str.Replace(Strings.StringTable.ULUGnLrtrt(3662), "");
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    // Reached only if neither GetSmBiosUuid nor the WMI enumeration threw; the
                    // flag below is set either way, so the lookup runs once.
                    xOk1vLWXBv = str;
                }
                catch
                {
                }
                a0G1Hryj8p = true;
            }
            if (xOk1vLWXBv == string.Empty)
            {
                xOk1vLWXBv = "";
            }
            return xOk1vLWXBv;
        }

        /// <summary>
        /// Chooses one wired adapter address by matching WMI results against the .NET network
        /// interface list, formats it in pairs, and falls back to GetAdapterMacAddress when nothing
        /// matches or anything throws.
        /// </summary>
        private static string GetPrimaryMacAddress()
        {
            if (!h431ZNvroO)
            {
                try
                {
                    List<string> list = new List<string>();
                    // Collects the address property of every result whose other property contains
                    // a fixed substring, with the separator from entry 3662 removed so the values
                    // can be compared with PhysicalAddress.ToString output.
                    System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(Strings.StringTable.ULUGnLrtrt(6290));
                    System.Management.ManagementObjectCollection objects = searcher.Get();
                    foreach (System.Management.ManagementObject obj2 in objects)
                    {
                        // A result whose checked property is null throws on ToString, which jumps
                        // to the outer catch and the fallback.
                        if (obj2[Strings.StringTable.ULUGnLrtrt(6518)].ToString().Contains(Strings.StringTable.ULUGnLrtrt(6544)))
                        {
                            string item = obj2[Strings.StringTable.ULUGnLrtrt(6556)].ToString().Replace(Strings.StringTable.ULUGnLrtrt(3662), "");
                            list.Add(item);
                        }
                    }
                    string selectedAddress = "";
                    // Starts at int.MaxValue so that the first matching interface with IPv4
                    // properties always has a lower index and is taken.
                    int index = 0x7fffffff;
                    foreach (System.Net.NetworkInformation.NetworkInterface interface2 in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                    {
                        // Only the three Ethernet interface types are considered; wireless,
                        // loopback and tunnel interfaces never qualify.
                        if (((interface2.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ethernet) || (interface2.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.FastEthernetFx)) || (interface2.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.FastEthernetT))
                        {
                            if (interface2.Supports(System.Net.NetworkInformation.NetworkInterfaceComponent.IPv4))
                            {
                                // An address counts only when it is in the WMI list, so the two
                                // sources have to agree on the exact string.
                                string str5 = interface2.GetPhysicalAddress().ToString();
                                if (list.Contains(str5))
                                {
                                    System.Net.NetworkInformation.IPv4InterfaceProperties iPv4Properties = interface2.GetIPProperties().GetIPv4Properties();
                                    // Among the matches, the interface with the lowest IPv4 index
                                    // wins; a tie keeps the one found first.
                                    if ((iPv4Properties != null) && (iPv4Properties.Index < index))
                                    {
                                        index = iPv4Properties.Index;
                                        selectedAddress = str5;
                                    }
                                }
                            }
                        }
                    }
                    string str6 = "";
                    if (selectedAddress.Length > 0)
                    {
                        // Splits the address into two-character groups joined by the string from
                        // entry 4186; a 12-character address such as 001122334455 gives six
                        // groups. With an odd length the last character is dropped.
                        for (int i = 0; i < (selectedAddress.Length / 2); i++)
                        {
                            if (i > 0)
                            {
                                str6 = str6 + Strings.StringTable.ULUGnLrtrt(4186);
                            }
                            str6 = str6 + selectedAddress.Substring(i * 2, 2);
                        }
                        zeF12GL04A = str6;
                    }
                    else
                    {
                        // No matching interface, so the identity comes from GetAdapterMacAddress,
                        // which runs its own cached lookup.
                        zeF12GL04A = GetAdapterMacAddress();
                    }
                }
                catch
                {
                    zeF12GL04A = GetAdapterMacAddress();
                }
                // Set after the try and catch, so a failure is stored as the fallback value and
                // not retried.
                h431ZNvroO = true;
                if (zeF12GL04A == string.Empty)
                {
                    zeF12GL04A = "";
                }
            }
            return zeF12GL04A;
        }

        /// <summary>
        /// Returns the first instance's property value as a string; an instance whose read throws,
        /// for example on a null value, is skipped for the next one.
        /// </summary>
        internal static string GetWmiPropertyValue(string className, string propertyName)
        {
            string result = "";
            try
            {
                System.Management.ManagementClass class2 = new System.Management.ManagementClass(className);
                System.Management.ManagementObjectCollection objects = class2.GetInstances();
                foreach (System.Management.ManagementObject obj2 in objects)
                {
                    if (result == "")
                    {
                        try
                        {
                            // The loop stops at the first instance whose read does not throw, even
                            // when its value converts to an empty string.
                            result = obj2[propertyName].ToString();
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
                // Errors from creating the class or enumerating its instances, such as an unknown
                // class name, give "".
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Same first-readable-instance rule as GetWmiPropertyValue, applied to a collection the
        /// caller already fetched so several properties can be read from one query.
        /// </summary>
        internal static string GetFirstPropertyValue(System.Management.ManagementObjectCollection instances, string propertyName)
        {
            string result = "";
            try
            {
                foreach (System.Management.ManagementObject obj2 in instances)
                {
                    if (result == "")
                    {
                        try
                        {
                            result = obj2[propertyName].ToString();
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
            return result;
        }

        /// <summary>
        /// Catches nothing; an unknown class name or a failed query throws to the caller, and both
        /// callers here wrap it in try.
        /// </summary>
        internal static System.Management.ManagementObjectCollection QueryWmiClass(string className)
        {
            System.Management.ManagementClass class2 = new System.Management.ManagementClass(className);
            System.Management.ManagementObjectCollection instances = class2.GetInstances();
            return instances;
        }

        /// <summary>
        /// Joins four property values of the first readable instances of one WMI class and stores
        /// the result in hMV1y5QaHM.
        /// </summary>
        private static string GetBaseBoardSerial()
        {
            if (!L4g10ZEqqZ)
            {
                try
                {
                    // Set first inside the try, so a query that throws still marks the lookup as
                    // done and the catch stores "".
                    L4g10ZEqqZ = true;
                    System.Management.ManagementObjectCollection minsts;
                    minsts = QueryWmiClass(Strings.StringTable.ULUGnLrtrt(6580));
                    // Any property that cannot be read adds "", so the result can be a partial
                    // concatenation with no separators.
                    hMV1y5QaHM = (((GetFirstPropertyValue(minsts, Strings.StringTable.ULUGnLrtrt(6118)) + GetFirstPropertyValue(minsts, Strings.StringTable.ULUGnLrtrt(6604))) + GetFirstPropertyValue(minsts, Strings.StringTable.ULUGnLrtrt(6642))) + GetFirstPropertyValue(minsts, Strings.StringTable.ULUGnLrtrt(6668)));
                }
                catch
                {
                    hMV1y5QaHM = "";
                }
            }
            return hMV1y5QaHM;
        }

        /// <summary>
        /// Reads one property of one WMI class through GetWmiPropertyValue, once per process, and
        /// stores it in h0B1evjQmk.
        /// </summary>
        private static string GetDiskSerial()
        {
            if (!FA61r9xTJt)
            {
                try
                {
                    FA61r9xTJt = true;
                    h0B1evjQmk = GetWmiPropertyValue(Strings.StringTable.ULUGnLrtrt(6686), Strings.StringTable.ULUGnLrtrt(6146));
                }
                catch
                {
                    h0B1evjQmk = "";
                }
            }
            return h0B1evjQmk;
        }

        /// <summary>
        /// Links two WMI queries by a shared identifier and returns the trimmed value from the
        /// second query for the first identifier that has a usable value.
        /// </summary>
        private static string GetMatchedDeviceSerial()
        {
            // The flag is set and LIb1QwqyyP cleared before any query, so later calls return ""
            // when this first call finds nothing or fails.
            if (L8Y1nR3Nqt)
            {
                return LIb1QwqyyP;
            }
            L8Y1nR3Nqt = true;
            LIb1QwqyyP = "";
            try
            {
                System.Collections.ArrayList list;
                string strThisDevice;
                System.Management.ManagementObjectSearcher searcher;
                System.Management.ManagementObjectCollection objects;
                list = new System.Collections.ArrayList();
                searcher = new System.Management.ManagementObjectSearcher(Strings.StringTable.ULUGnLrtrt(6732));
                foreach (System.Management.ManagementObject device in searcher.Get())
                {
                    // An identifier is kept only when it is present and the filter property is
                    // present and differs from both excluded values taken from entries 6844 and
                    // 6854.
                    if ((((device[Strings.StringTable.ULUGnLrtrt(6794)] != null) && (device[Strings.StringTable.ULUGnLrtrt(6814)] != null)) && (device[Strings.StringTable.ULUGnLrtrt(6814)].ToString() != Strings.StringTable.ULUGnLrtrt(6844))) && (device[Strings.StringTable.ULUGnLrtrt(6814)].ToString() != Strings.StringTable.ULUGnLrtrt(6854)))
                    {
                        list.Add(device[Strings.StringTable.ULUGnLrtrt(6794)].ToString());
                    }
                }
                searcher = new System.Management.ManagementObjectSearcher(Strings.StringTable.ULUGnLrtrt(6866));
                objects = searcher.Get();
                // Identifiers are tried in the order the first query returned them, and each one
                // is compared with every object of the second query.
                foreach (string str3 in list)
                {
                    foreach (System.Management.ManagementObject obj2 in objects)
                    {
                        if (obj2[Strings.StringTable.ULUGnLrtrt(6936)] != null)
                        {
                            strThisDevice = obj2[Strings.StringTable.ULUGnLrtrt(6936)].ToString();
                            if ((strThisDevice == str3) && (obj2[Strings.StringTable.ULUGnLrtrt(6146)] != null))
                            {
                                object obj3 = obj2[Strings.StringTable.ULUGnLrtrt(6146)];
                                // A value that is empty or starts with character 0x1f stops the
                                // search for this identifier only; the outer loop goes on to the
                                // next one.
                                if (((obj3 == null) || (obj3.ToString() == string.Empty)) || (obj3.ToString()[0] == System.Convert.ToChar((int)0x1f)))
                                {
                                    break;
                                }
                                // The trimmed value is stored before returning, so later calls get
                                // it from LIb1QwqyyP.
                                LIb1QwqyyP = obj3.ToString().Trim();
                                return LIb1QwqyyP;
                            }
                        }
                    }
                }
            }
            catch
            {
                LIb1QwqyyP = "";
            }
            // Returns "" when no identifier produced a value, and LIb1QwqyyP already holds "" from
            // the reset above.
            return "";
        }

        /// <summary>
        /// Takes the value from the first query instead of the second: identifiers that pass the
        /// same filter are paired with their non-blank trimmed value, and the second query only
        /// confirms the identifier.
        /// </summary>
        private static string GetMatchedDeviceSerialCached()
        {
            if (muk13ZSNWO)
            {
                return Drq1Jjb3OC;
            }
            muk13ZSNWO = true;
            Drq1Jjb3OC = "";
            try
            {
                System.Collections.ArrayList list;
                System.Collections.Generic.Dictionary<string, string> dictionary;
                string strThisDevice;
                System.Management.ManagementObjectSearcher searcher;
                System.Management.ManagementObjectCollection objects;
                list = new System.Collections.ArrayList();
                dictionary = new System.Collections.Generic.Dictionary<string, string>();
                searcher = new System.Management.ManagementObjectSearcher(Strings.StringTable.ULUGnLrtrt(6732));
                foreach (System.Management.ManagementObject device in searcher.Get())
                {
                    if ((((device[Strings.StringTable.ULUGnLrtrt(6794)] != null) && (device[Strings.StringTable.ULUGnLrtrt(6814)] != null)) && (device[Strings.StringTable.ULUGnLrtrt(6814)].ToString() != Strings.StringTable.ULUGnLrtrt(6844))) && (device[Strings.StringTable.ULUGnLrtrt(6814)].ToString() != Strings.StringTable.ULUGnLrtrt(6854)))
                    {
                        list.Add(device[Strings.StringTable.ULUGnLrtrt(6794)].ToString());
                        // An identifier goes into the list even with a blank value, but only
                        // non-blank values reach the dictionary, so such an identifier can never
                        // be returned.
                        if ((device[Strings.StringTable.ULUGnLrtrt(6146)] != null) && (device[Strings.StringTable.ULUGnLrtrt(6146)].ToString().Trim().Length > 0))
                        {
                            // The indexer overwrites, so for a repeated identifier the value from
                            // its last occurrence is kept.
                            dictionary[device[Strings.StringTable.ULUGnLrtrt(6794)].ToString()] = device[Strings.StringTable.ULUGnLrtrt(6146)].ToString().Trim();
                        }
                    }
                }
                searcher = new System.Management.ManagementObjectSearcher(Strings.StringTable.ULUGnLrtrt(6866));
                objects = searcher.Get();
                foreach (string str3 in list)
                {
                    foreach (System.Management.ManagementObject obj2 in objects)
                    {
                        if (obj2[Strings.StringTable.ULUGnLrtrt(6936)] != null)
                        {
                            strThisDevice = obj2[Strings.StringTable.ULUGnLrtrt(6936)].ToString();
                            // The first listed identifier that also appears in the second query
                            // and has a stored value decides the result.
                            if ((strThisDevice == str3) && dictionary.ContainsKey(strThisDevice))
                            {
                                Drq1Jjb3OC = dictionary[strThisDevice];
                                return Drq1Jjb3OC;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Takes the first usable value of one property across a WMI class's instances and keeps
        /// only the text after its last backslash, stored in Q2w15NCgPH.
        /// </summary>
        private static string GetPathLeafName()
        {
            if (!Ytw1KcVDF3)
            {
                Ytw1KcVDF3 = true;
                try
                {
                    string str2;
                    str2 = string.Empty;
                    System.Management.ManagementClass class2 = new System.Management.ManagementClass(Strings.StringTable.ULUGnLrtrt(6946));
                    foreach (System.Management.ManagementObject obj2 in class2.GetInstances())
                    {
                        try
                        {
                            // Only instances with a non-null property value are looked at, and
                            // only while no usable value has been found.
                            if (((str2 == string.Empty) && (obj2.Properties[Strings.StringTable.ULUGnLrtrt(6980)] != null)) && (obj2.Properties[Strings.StringTable.ULUGnLrtrt(6980)].Value != null))
                            {
                                str2 = obj2.Properties[Strings.StringTable.ULUGnLrtrt(6980)].Value.ToString();
                                // A value containing the substring from entry 7006 is dropped, so
                                // the next instance is tried.
                                if ((str2.Length > 0) && (str2.IndexOf(Strings.StringTable.ULUGnLrtrt(7006)) >= 0))
                                {
                                    str2 = "";
                                }
                                // The same two excluded filter values used by the device lookups
                                // also drop an instance here.
                                if ((obj2.Properties[Strings.StringTable.ULUGnLrtrt(6814)] != null) && (obj2.Properties[Strings.StringTable.ULUGnLrtrt(6814)].Value != null))
                                {
                                    if (obj2.Properties[Strings.StringTable.ULUGnLrtrt(6814)].Value.ToString() == Strings.StringTable.ULUGnLrtrt(6844))
                                    {
                                        str2 = "";
                                    }
                                    if (obj2.Properties[Strings.StringTable.ULUGnLrtrt(6814)].Value.ToString() == Strings.StringTable.ULUGnLrtrt(6854))
                                    {
                                        str2 = "";
                                    }
                                }
                                if (str2.Length == 0)
                                {
                                    str2 = string.Empty;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    if (str2 == string.Empty)
                    {
                        str2 = "";
                    }
                    Q2w15NCgPH = str2;
                    if (Q2w15NCgPH.Length > 0)
                    {
                        string[] strArray;
                        // Split on '\\' and keep the last segment: A\B\C gives C, and a value
                        // without a backslash is kept whole.
                        strArray = Q2w15NCgPH.Split('\\');
                        Q2w15NCgPH = strArray[strArray.Length - 1];
                    }
                }
                catch
                {
                    Q2w15NCgPH = "";
                }
            }
            return Q2w15NCgPH;
        }

        /// <summary>
        /// Fills unmanaged memory through the native call, reads the first ProcessEntryRecord from
        /// it and formats ProcessId bytes of its Reserved array with the format string from entry
        /// 5788, joined without separators.
        /// </summary>
        internal static string GetSmBiosUuid()
        {
            string str = string.Empty;
            try
            {
                // The first call uses a buffer of one record's size; size is passed by ref so the
                // native call can write back the size it needs.
                long size = Marshal.SizeOf(typeof(ProcessEntryRecord));
                System.IntPtr destination = Marshal.AllocHGlobal(new System.IntPtr(size));
                int num2 = w4Ro0mSClq(destination, ref size);
                // When the call returns 0x6f, the buffer is resized to the size written back and
                // the call is made a second time; any other non-zero result skips straight to
                // freeing the buffer.
                if (num2 == 0x6f)
                {
                    destination = Marshal.ReAllocHGlobal(destination, new System.IntPtr(size));
                    num2 = w4Ro0mSClq(destination, ref size);
                }
                if (num2 == 0)
                {
                    System.IntPtr ptr = destination;
                    ProcessEntryRecord record = (ProcessEntryRecord)Marshal.PtrToStructure(ptr, typeof(ProcessEntryRecord));
                    // ProcessId sets how many Reserved bytes are formatted; if it is 0, the result
                    // stays empty and "" is returned.
                    for (int i = 0; i < record.ProcessId; i++)
                    {
                        str = str + record.Reserved[i].ToString(Strings.StringTable.ULUGnLrtrt(5788));
                    }
                    // Freed on both the success and the failure branch before returning.
                    Marshal.FreeHGlobal(destination);
                }
                else
                {
                    Marshal.FreeHGlobal(destination);
                }
            }
            catch
            {
            }
            if (str == string.Empty)
            {
                str = "";
            }
            return str;
        }

        /// <summary>
        /// The six GetFlag methods return fixed values and read no state.
        /// </summary>
        internal static bool GetFlagTrueOne()
        {
            return true;
        }

        internal static bool GetFlagFalseOne()
        {
            return false;
        }

        internal static bool GetFlagTrueTwo()
        {
            return true;
        }

        internal static bool GetFlagFalseTwo()
        {
            return false;
        }

        internal static bool GetFlagTrueThree()
        {
            return true;
        }

        internal static bool GetFlagFalseThree()
        {
            return false;
        }

        /// <summary>
        /// Forty strings taken from the string table during type initialization, in order from
        /// LookupString01 to LookupString40, and shared by all users of the nested class.
        /// </summary>
        internal class LookupStrings
        {
            internal static string LookupString01 = Strings.StringTable.ULUGnLrtrt(7024);
            internal static string LookupString02 = Strings.StringTable.ULUGnLrtrt(7070);
            internal static string LookupString03 = Strings.StringTable.ULUGnLrtrt(7086);
            internal static string LookupString04 = Strings.StringTable.ULUGnLrtrt(7136);
            internal static string LookupString05 = Strings.StringTable.ULUGnLrtrt(7176);
            internal static string LookupString06 = Strings.StringTable.ULUGnLrtrt(7214);
            internal static string LookupString07 = Strings.StringTable.ULUGnLrtrt(7246);
            internal static string LookupString08 = Strings.StringTable.ULUGnLrtrt(7284);
            internal static string LookupString09 = Strings.StringTable.ULUGnLrtrt(7326);
            internal static string LookupString10 = Strings.StringTable.ULUGnLrtrt(7368);
            internal static string LookupString11 = Strings.StringTable.ULUGnLrtrt(7406);
            internal static string LookupString12 = Strings.StringTable.ULUGnLrtrt(7444);
            internal static string LookupString13 = Strings.StringTable.ULUGnLrtrt(7490);
            internal static string LookupString14 = Strings.StringTable.ULUGnLrtrt(7524);
            internal static string LookupString15 = Strings.StringTable.ULUGnLrtrt(7586);
            internal static string LookupString16 = Strings.StringTable.ULUGnLrtrt(7618);
            internal static string LookupString17 = Strings.StringTable.ULUGnLrtrt(7644);
            internal static string LookupString18 = Strings.StringTable.ULUGnLrtrt(7674);
            internal static string LookupString19 = Strings.StringTable.ULUGnLrtrt(7698);
            internal static string LookupString20 = Strings.StringTable.ULUGnLrtrt(7736);
            internal static string LookupString21 = Strings.StringTable.ULUGnLrtrt(7768);
            internal static string LookupString22 = Strings.StringTable.ULUGnLrtrt(7810);
            internal static string LookupString23 = Strings.StringTable.ULUGnLrtrt(7846);
            internal static string LookupString24 = Strings.StringTable.ULUGnLrtrt(7884);
            internal static string LookupString25 = Strings.StringTable.ULUGnLrtrt(7918);
            internal static string LookupString26 = Strings.StringTable.ULUGnLrtrt(7954);
            internal static string LookupString27 = Strings.StringTable.ULUGnLrtrt(7982);
            internal static string LookupString28 = Strings.StringTable.ULUGnLrtrt(7988);
            internal static string LookupString29 = Strings.StringTable.ULUGnLrtrt(7994);
            internal static string LookupString30 = Strings.StringTable.ULUGnLrtrt(8000);
            internal static string LookupString31 = Strings.StringTable.ULUGnLrtrt(8006);
            internal static string LookupString32 = Strings.StringTable.ULUGnLrtrt(8012);
            internal static string LookupString33 = Strings.StringTable.ULUGnLrtrt(8018);
            internal static string LookupString34 = Strings.StringTable.ULUGnLrtrt(8024);
            internal static string LookupString35 = Strings.StringTable.ULUGnLrtrt(8030);
            internal static string LookupString36 = Strings.StringTable.ULUGnLrtrt(8036);
            internal static string LookupString37 = Strings.StringTable.ULUGnLrtrt(8042);
            internal static string LookupString38 = Strings.StringTable.ULUGnLrtrt(8048);
            internal static string LookupString39 = Strings.StringTable.ULUGnLrtrt(8054);
            internal static string LookupString40 = Strings.StringTable.ULUGnLrtrt(8062);
        }
    }
}
