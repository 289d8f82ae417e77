/*
 * Builds machine-bound license key strings, and also reads assembly metadata, shows messages and
 * finds the running executable's path. A fresh key has six groups, one each for
 * GetBaseBoardSerial, GetProcessorId, GetAdapterMacAddress, GetSystemProductInfo, an extra source
 * and GetDiskSerial. An enabled group takes two bytes from ExecutionProbes.StringTable.HashBytes
 * of that value's UTF-16 bytes. A disabled group takes bytes from a hash of the key built so far,
 * so every later group depends on the earlier ones. The builders share SyncLock and, when allowed,
 * slice a cached key of at least 29 characters through AssembleKeySegments instead of reading the
 * sources again.
 */
using System;
using Microsoft.Win32;
using System.IO;

namespace Licensing
{
    internal partial class ActivationLicenseProvider: System.ComponentModel.LicenseProvider
    {
        /// <summary>
        /// Returns one piece of assembly metadata as text, chosen by attributeType. The six
        /// Assembly*Attribute types read the first such attribute found with inherit set to false.
        /// Version and AssemblyName read the assembly's name instead. An unlisted type gives "". If
        /// the attribute is absent, indexing [0] throws, and the catch turns that into "".
        /// </summary>
        string GetAssemblyAttribute(System.Reflection.Assembly assembly, Type attributeType)
        {
            try
            {
                if (attributeType == typeof(System.Reflection.AssemblyCompanyAttribute))
                {
                    System.Reflection.AssemblyCompanyAttribute companyAttribute = (System.Reflection.AssemblyCompanyAttribute)assembly.GetCustomAttributes(attributeType, false)[0];
                    return companyAttribute.Company.ToString();
                }

                if (attributeType == typeof(System.Reflection.AssemblyCopyrightAttribute))
                {
                    System.Reflection.AssemblyCopyrightAttribute copyrightAttribute = (System.Reflection.AssemblyCopyrightAttribute)assembly.GetCustomAttributes(attributeType, false)[0];
                    return copyrightAttribute.Copyright.ToString();
                }

                if (attributeType == typeof(System.Reflection.AssemblyDescriptionAttribute))
                {
                    System.Reflection.AssemblyDescriptionAttribute descriptionAttribute = (System.Reflection.AssemblyDescriptionAttribute)assembly.GetCustomAttributes(attributeType, false)[0];
                    return descriptionAttribute.Description.ToString();
                }

                if (attributeType == typeof(System.Reflection.AssemblyProductAttribute))
                {
                    System.Reflection.AssemblyProductAttribute productAttribute = (System.Reflection.AssemblyProductAttribute)assembly.GetCustomAttributes(attributeType, false)[0];
                    return productAttribute.Product.ToString();
                }

                if (attributeType == typeof(System.Reflection.AssemblyTitleAttribute))
                {
                    System.Reflection.AssemblyTitleAttribute titleAttribute = (System.Reflection.AssemblyTitleAttribute)assembly.GetCustomAttributes(attributeType, false)[0];
                    return titleAttribute.Title.ToString();
                }

                if (attributeType == typeof(System.Reflection.AssemblyTrademarkAttribute))
                {
                    System.Reflection.AssemblyTrademarkAttribute trademarkAttribute = (System.Reflection.AssemblyTrademarkAttribute)assembly.GetCustomAttributes(attributeType, false)[0];
                    return trademarkAttribute.Trademark.ToString();
                }

                if (attributeType == typeof(System.Version))
                {
                    System.Version version = assembly.GetName().Version;
                    return version.ToString().Replace(".*", "").Replace(".0", "");
                }

                if (attributeType == typeof(System.Reflection.AssemblyName))
                {
                    return assembly.GetName().Name;
                }
            }
            catch
            {
                return "";
            }

            return "";
        }

        /// <summary>
        /// Never throws: every stage is wrapped, and each failure falls through to the next way of
        /// showing the message.
        /// </summary>
        internal static void ShowMessage(string message)
        {
            try
            {
                // Scans every type in this assembly for one carrying an attribute with the fixed
                // full type name. On a match it calls the public static method with the fixed
                // name, passing the message, and stops at the first match without showing a
                // message box.
                try
                {
                    Type[] types = typeof(ActivationLicenseProvider).Assembly.GetTypes();
                    for (int i = 0; i < types.Length; i++)
                    {
                        object[] attributes = types[i].GetCustomAttributes(false);
                        foreach (object attribute in attributes)
                        {
                            if (attribute.GetType().FullName == "CVLnMZGof02625B8qA9.uK2EgBGS17qp1qPkFiJ")
                            {
                                types[i].InvokeMember("pG5GvO2Kf3mSvRcKrG", (System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Static), null, null, new object[] { message });
                                return;
                            }
                        }
                    }
                }
                catch { }

                try
                {
                    // Reached when no matching type was found or the reflection step threw. If the
                    // message box fails too, the text goes to LogFallback with a prefix and a
                    // trailing newline.
                    System.Windows.Forms.MessageBox.Show(message);
                }
                catch
                {
                    LogFallback("[slx] Greška u aplikaciji:" + message + "\n");
                }
            }
            catch { }
        }

        internal static void LogFallback(string message)
        {
        }

        /// <summary>
        /// Returns the executable's path and caches it in executablePath after the first success. A
        /// failure returns "" without caching, so the next call tries again.
        /// </summary>
        static string GetExecutablePath()
        {
            try
            {
                if (executablePath == null)
                {
                    System.Reflection.Assembly entryAssembly = System.Reflection.Assembly.GetEntryAssembly();
                    // With no managed entry assembly, the path comes from GetModuleFileName with a
                    // zero module handle, which on Windows names the current process's executable
                    // file. The 260-character buffer matches MAX_PATH.
                    if (entryAssembly == null)
                    {
                        try
                        {
                            System.Text.StringBuilder moduleFileName;
                            moduleFileName = new System.Text.StringBuilder(260 /* Win32.MAX_PATH */);
                            ActivationLicenseProvider.GetModuleFileName(IntPtr.Zero,
                                moduleFileName,
                                moduleFileName.Capacity);
                            ActivationLicenseProvider.executablePath = Path.GetFullPath(moduleFileName.ToString());
                            return ActivationLicenseProvider.executablePath;
                        }
                        catch
                        {
                            string fallbackCodeBase = entryAssembly.EscapedCodeBase;
                            Uri fallbackUri = new Uri(fallbackCodeBase);
                            if (fallbackUri.Scheme == "file")
                            {
                                ActivationLicenseProvider.executablePath = ToLocalPath(fallbackCodeBase);
                            }
                            else
                            {
                                ActivationLicenseProvider.executablePath = fallbackUri.ToString();
                            }
                            return ActivationLicenseProvider.executablePath;
                        }
                    }
                    string codeBase = entryAssembly.EscapedCodeBase;
                    Uri codeBaseUri = new Uri(codeBase);
                    // Uses a file: code base as a local path through ToLocalPath; any other scheme
                    // is kept as the URI text.
                    if (codeBaseUri.Scheme == "file")
                    {
                        ActivationLicenseProvider.executablePath = ToLocalPath(codeBase);
                    }
                    else
                    {
                        ActivationLicenseProvider.executablePath = codeBaseUri.ToString();
                    }
                }
                return executablePath;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Uri puts text after '#' into Fragment rather than LocalPath, so appending Fragment keeps
        /// a '#' that is part of the path, for example "C:\a#b\x.exe".
        /// </summary>
        internal static string ToLocalPath(string uriString)
        {
            Uri uri = new Uri(uriString);
            return uri.LocalPath + uri.Fragment;
        }

        /// <summary>
        /// Builds a key from live sources, or from the cached AKd1TanTQe when allowCached is true
        /// and it has at least 29 characters. All work runs under SyncLock, so concurrent callers
        /// build one at a time.
        /// </summary>
        internal static string BuildKeyFromFlagsA(bool useProcessor, bool useMacAddress, bool useProductInfo, bool useExtra, bool useBaseBoard, bool useDisk, bool allowCached)
        {
            lock (ActivationLicenseProvider.SyncLock)
            {
                if (allowCached && ActivationLicenseProvider.AKd1TanTQe != null && ActivationLicenseProvider.AKd1TanTQe.Length >= 29)
                {
                    return AssembleKeySegments(AKd1TanTQe, useProcessor, useMacAddress, useProductInfo, useExtra, useBaseBoard, useDisk);
                }

                // ToString("X1") on a byte writes at least one hex digit, so 0x0A gives "A" and
                // 0xA3 gives "A3". Each group from a hash is therefore two to four characters
                // long.
                string key = "";
                if (useBaseBoard)
                {
                    byte[] boardHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(GetBaseBoardSerial()));
                    key = boardHash[3].ToString("X1");
                    key = key + boardHash[11].ToString("X1") + "-";
                }
                else
                {
                    // With the base board disabled, the key starts with the literal "L27F21" and
                    // no dash. The next group then hashes that text.
                    key = "L27F21";
                }

                if (useProcessor)
                {
                    byte[] processorHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(GetProcessorId()));
                    key = key + processorHash[3].ToString("X1");
                    key = key + processorHash[11].ToString("X1") + "-";
                }
                else
                {
                    // The disabled processor group hashes the key so far and takes bytes 6 and 7.
                    // Each disabled group uses its own fixed byte pair, and AssembleKeySegments
                    // must use the same pairs for the two paths to agree.
                    byte[] keyHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(key));
                    key = key + keyHash[6].ToString("X1");
                    key = key + keyHash[7].ToString("X1") + "-";
                }

                if (useMacAddress)
                {
                    byte[] macHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(GetAdapterMacAddress()));
                    key = key + macHash[3].ToString("X1");
                    key = key + macHash[11].ToString("X1") + "-";
                }
                else
                {
                    // Byte 15 is read here, so HashBytes must return at least 16 bytes or an
                    // IndexOutOfRangeException escapes the lock.
                    byte[] keyHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(key));
                    key = key + keyHash[15].ToString("X1");
                    key = key + keyHash[7].ToString("X1") + "-";
                }

                if (useProductInfo)
                {
                    byte[] productHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(GetSystemProductInfo()));
                    key = key + productHash[3].ToString("X1");
                    key = key + productHash[11].ToString("X1") + "-";
                }
                else
                {
                    byte[] keyHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(key));
                    key = key + keyHash[2].ToString("X1");
                    key = key + keyHash[14].ToString("X1") + "-";
                }

                if (useExtra)
                {
                    // In this builder the extra group hashes GetPathLeafName. BuildKeyFromFlagsB
                    // uses GetMatchedDeviceSerial instead.
                    byte[] extraHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(GetPathLeafName()));
                    key = key + extraHash[3].ToString("X1");
                    key = key + extraHash[11].ToString("X1") + "-";
                }
                else
                {
                    byte[] keyHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(key));
                    key = key + keyHash[1].ToString("X1");
                    key = key + keyHash[9].ToString("X1") + "-";
                }

                // The disk group is the last one and adds no trailing dash.
                if (useDisk)
                {
                    byte[] diskHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(GetDiskSerial()));
                    key = key + diskHash[3].ToString("X1");
                    key = key + diskHash[11].ToString("X1");
                }
                else
                {
                    byte[] keyHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(key));
                    key = key + keyHash[6].ToString("X1");
                    key = key + keyHash[8].ToString("X1");
                }

                return key;
            }
        }

        /// <summary>
        /// Returns the same literal that the builders use as the first group when the base board is
        /// disabled.
        /// </summary>
        internal static string GetSeedA()
        {
            return "L27F21";
        }

        internal static string GetSeedB()
        {
            return "LINUX";
        }

        /// <summary>
        /// With GetSeedB returning "LINUX", the "WIN" test is false, so this goes to
        /// BuildKeyFromFlagsC. Both branches pass allowCached as true.
        /// </summary>
        internal static string GetLicenseKey(bool useProcessor, bool useMacAddress, bool useProductInfo, bool useExtra, bool useBaseBoard, bool useDisk)
        {
            if (GetSeedB() == "WIN")
                return BuildKeyFromFlagsB(useProcessor, useMacAddress, useProductInfo, useExtra, useBaseBoard, useDisk, true);
            else
                return BuildKeyFromFlagsC(useProcessor, useMacAddress, useProductInfo, useExtra, useBaseBoard, useDisk, true);
        }

        /// <summary>
        /// Same steps as BuildKeyFromFlagsA, except that its cache is cachedKeyB and its extra
        /// group hashes GetMatchedDeviceSerial. It also holds SyncLock, so it never runs at the
        /// same time as BuildKeyFromFlagsA.
        /// </summary>
        internal static string BuildKeyFromFlagsB(bool useProcessor, bool useMacAddress, bool useProductInfo, bool useExtra, bool useBaseBoard, bool useDisk, bool allowCached)
        {
            lock (ActivationLicenseProvider.SyncLock)
            {
                if (allowCached && ActivationLicenseProvider.cachedKeyB != null && ActivationLicenseProvider.cachedKeyB.Length >= 29)
                {
                    return AssembleKeySegments(cachedKeyB, useProcessor, useMacAddress, useProductInfo, useExtra, useBaseBoard, useDisk);
                }

                string key = "";
                if (useBaseBoard)
                {
                    byte[] boardHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(GetBaseBoardSerial()));
                    key = boardHash[3].ToString("X1");
                    key = key + boardHash[11].ToString("X1") + "-";
                }
                else
                {
                    key = "L27F21";
                }

                if (useProcessor)
                {
                    byte[] processorHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(GetProcessorId()));
                    key = key + processorHash[3].ToString("X1");
                    key = key + processorHash[11].ToString("X1") + "-";
                }
                else
                {
                    byte[] keyHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(key));
                    key = key + keyHash[6].ToString("X1");
                    key = key + keyHash[7].ToString("X1") + "-";
                }

                if (useMacAddress)
                {
                    byte[] macHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(GetAdapterMacAddress()));
                    key = key + macHash[3].ToString("X1");
                    key = key + macHash[11].ToString("X1") + "-";
                }
                else
                {
                    byte[] keyHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(key));
                    key = key + keyHash[15].ToString("X1");
                    key = key + keyHash[7].ToString("X1") + "-";
                }

                if (useProductInfo)
                {
                    byte[] productHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(GetSystemProductInfo()));
                    key = key + productHash[3].ToString("X1");
                    key = key + productHash[11].ToString("X1") + "-";
                }
                else
                {
                    byte[] keyHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(key));
                    key = key + keyHash[2].ToString("X1");
                    key = key + keyHash[14].ToString("X1") + "-";
                }

                if (useExtra)
                {
                    byte[] deviceHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(GetMatchedDeviceSerial()));
                    key = key + deviceHash[3].ToString("X1");
                    key = key + deviceHash[11].ToString("X1") + "-";
                }
                else
                {
                    byte[] keyHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(key));
                    key = key + keyHash[1].ToString("X1");
                    key = key + keyHash[9].ToString("X1") + "-";
                }

                if (useDisk)
                {
                    byte[] diskHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(GetDiskSerial()));
                    key = key + diskHash[3].ToString("X1");
                    key = key + diskHash[11].ToString("X1");
                }
                else
                {
                    byte[] keyHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(key));
                    key = key + keyHash[6].ToString("X1");
                    key = key + keyHash[8].ToString("X1");
                }

                return key;
            }
        }

        /// <summary>
        /// Rebuilds a key from a cached one laid out as six 4-character groups at offsets 0, 5, 10,
        /// 15, 20 and 25, with dashes between them, 29 characters in all. An enabled flag copies
        /// that group. A disabled flag recomputes the group from a hash of the key assembled so
        /// far, with the same byte pairs the builders use. A cachedKey shorter than 29 characters
        /// makes Substring throw, which is why the callers check the length first.
        /// </summary>
        internal static string AssembleKeySegments(string cachedKey, bool useProcessor, bool useMacAddress, bool useProductInfo, bool useExtra, bool useBaseBoard, bool useDisk)
        {
            string key = "";
            if (useBaseBoard)
            {
                key = cachedKey.Substring(0, 4) + "-";
            }
            else
            {
                // A disabled base board gives the same "L27F21" start as the builders. That keeps
                // the hash-derived disabled groups after it equal to those of a fresh build with
                // the same flags, as long as the copied groups also match.
                key = "L27F21";
            }

            if (useProcessor)
            {
                key = key + cachedKey.Substring(5, 4) + "-";
            }
            else
            {
                byte[] keyHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(key));
                key = key + keyHash[6].ToString("X1");
                key = key + keyHash[7].ToString("X1") + "-";
            }

            if (useMacAddress)
            {
                key = key + cachedKey.Substring(10, 4) + "-";
            }
            else
            {
                byte[] keyHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(key));
                key = key + keyHash[15].ToString("X1");
                key = key + keyHash[7].ToString("X1") + "-";
            }

            if (useProductInfo)
            {
                key = key + cachedKey.Substring(15, 4) + "-";
            }
            else
            {
                byte[] keyHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(key));
                key = key + keyHash[2].ToString("X1");
                key = key + keyHash[14].ToString("X1") + "-";
            }

            if (useExtra)
            {
                key = key + cachedKey.Substring(20, 4) + "-";
            }
            else
            {
                byte[] keyHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(key));
                key = key + keyHash[1].ToString("X1");
                key = key + keyHash[9].ToString("X1") + "-";
            }

            // The final group, at offset 25, is copied without a trailing dash, so a key with
            // every flag enabled reproduces the 29-character cached key exactly.
            if (useDisk)
            {
                key = key + cachedKey.Substring(25, 4);
            }
            else
            {
                byte[] keyHash = ExecutionProbes.StringTable.HashBytes(System.Text.Encoding.Unicode.GetBytes(key));
                key = key + keyHash[6].ToString("X1");
                key = key + keyHash[8].ToString("X1");
            }

            return key;
        }
    }
}
