using System;
using System.Linq;
using System.ComponentModel;
using System.Text;
using System.IO;
using System.Security.Principal;
using System.Management;
using System.Security.Cryptography;
using zFNPB6mF8vUVynt9I1;

namespace Licensing
{
    // обеспечение привязки компонентов к лицензии
    partial class LicenseHelper : LicenseProvider
    {
        // формирование ключа
        internal static string ComposeKeyMaterial(bool useCpu, bool useDisk, bool useBoard, bool useNetBios, bool usePrefix, bool useComputer, bool useStoredKey)
        {
            // (27.10.2015 - блокировка вызова)
            lock (CacheLock)
            {
                string extendedKey; // расширенный ключ
                byte[] hash;

                if (useStoredKey && BM7Q65cB9e != null && BM7Q65cB9e.Length >= 29)
                {
                    return uIhFiL5ZO8(BM7Q65cB9e, useCpu, useDisk, useBoard, useNetBios, usePrefix, useComputer);
                }

                // (27.10.2015 - добавлено искусственное затруднение для фиксированного ключа)
                extendedKey = "";
                if (usePrefix)
                {
                    hash = CryptoHelper.uCC3t4TD9(Encoding.Unicode.GetBytes(BkqFzyoAwf()));
                    extendedKey = hash[3].ToString("X2") + hash[11].ToString("X2") + "-";
                }
                else extendedKey = "1234-";

                // ключ для серийного номера процессора
                if (useCpu)
                {
                    hash = CryptoHelper.uCC3t4TD9(Encoding.Unicode.GetBytes(wPaF0DrRAk()));
                    extendedKey += hash[3].ToString("X2");
                    extendedKey += hash[11].ToString("X2") + "-";
                }
                else
                {
                    hash = CryptoHelper.uCC3t4TD9(Encoding.Unicode.GetBytes(extendedKey));
                    extendedKey += hash[6].ToString("X2");
                    extendedKey += hash[7].ToString("X2") + "-";
                }

                // ключ для основного серийного номера диска
                if (useDisk)
                {
                    hash = CryptoHelper.uCC3t4TD9(Encoding.Unicode.GetBytes(McQFX7yadc()));
                    extendedKey += hash[3].ToString("X2");
                    extendedKey += hash[11].ToString("X2") + "-";
                }
                else {

                    hash = CryptoHelper.uCC3t4TD9(Encoding.Unicode.GetBytes(extendedKey));
                    extendedKey += hash[15].ToString("X2");
                    extendedKey += hash[7].ToString("X2") + "-";
                }

                // ключ для серийного номера материнской платы
                if (useBoard)
                {
                    hash = CryptoHelper.uCC3t4TD9(Encoding.Unicode.GetBytes(qdFFbnpFeN()));
                    extendedKey += hash[3].ToString("X2");
                    extendedKey += hash[11].ToString("X2") + "-";
                }
                else
                {
                    hash = CryptoHelper.uCC3t4TD9(Encoding.Unicode.GetBytes(extendedKey));
                    extendedKey += hash[2].ToString("X2");
                    extendedKey += hash[14].ToString("X2") + "-";
                }

                // ключ для netbios
                if (useNetBios)
                {
                    hash = CryptoHelper.uCC3t4TD9(Encoding.Unicode.GetBytes(AEdQQf59ue()));
                    extendedKey += hash[3].ToString("X2");
                    extendedKey += hash[11].ToString("X2") + "-";
                }
                else
                {
                    hash = CryptoHelper.uCC3t4TD9(Encoding.Unicode.GetBytes(extendedKey));
                    extendedKey += hash[1].ToString("X2");
                    extendedKey += hash[9].ToString("X2") + "-";
                }

                // компьютер или пользователь
                if (useComputer)
                {
                    hash = CryptoHelper.uCC3t4TD9(Encoding.Unicode.GetBytes(DtyQD0gKA1()));
                    extendedKey += hash[3].ToString("X2");
                    extendedKey += hash[11].ToString("X2");
                }
                else
                {
                    hash = CryptoHelper.uCC3t4TD9(Encoding.Unicode.GetBytes(extendedKey));
                    extendedKey += hash[6].ToString("X2");
                    extendedKey += hash[8].ToString("X2");
                }

                return extendedKey;
            }
        }

        // ключ шифрования (заполнить)
        private static readonly byte[] EncryptionKey = new byte[32];

        // вектор инициализации (заполнить)
        private static readonly byte[] EncryptionIV = new byte[16];

        // зашифрование строки с выводом в base64
        internal static string EncryptToBase64(string text)
        {
            SymmetricAlgorithm algorithm = CryptoHelper.PdOx9ftha();
            algorithm.Mode = CipherMode.CBC;
            ICryptoTransform encryptor = algorithm.CreateEncryptor(EncryptionKey, EncryptionIV);

            MemoryStream memory = new MemoryStream();
            CryptoStream crypto = new CryptoStream(memory, encryptor, CryptoStreamMode.Write);
            byte[] data = Encoding.Unicode.GetBytes(text);
            crypto.Write(data, 0, data.Length);
            crypto.FlushFinalBlock();
            byte[] result = memory.ToArray();
            memory.Close();
            crypto.Close();

            return Convert.ToBase64String(result);
        }

        // формирование строки лицензии
        internal static string BuildLicenseKey(bool refreshFallback)
        {
            if (refreshFallback) BuildFallbackLicenseKey();

            LicenseKey = "Licensed Control v. 1.0 (c) WELVOLOR";
            if (KeyPrefix.Length > 0) LicenseKey = KeyPrefix + LicenseKey;
            LicenseKey = EncryptToBase64(LicenseKey);

            byte[] bytes = Encoding.Unicode.GetBytes(LicenseKey);
            LicenseKey = "";
            for (int i = 0; i < 16; i++)
                LicenseKey += bytes[i].ToString("X2");

            LicenseKey = "LegalKey: " + LicenseKey + " (v. 1)";   // (27.10.2015 - LegalKey добавлен в начало)
            LicenseKey = LicenseKey.Insert(9, ":");
            LicenseKey = LicenseKey.Insert(14, ":");
            LicenseKey = LicenseKey.Insert(19, ":");
            LicenseKey = LicenseKey.Insert(24, ":");

            return LicenseKey;
        }

        // запись пароля для ключа (26.11.2015)
        internal static string BuildFallbackLicenseKey()
        {
            FallbackLicenseKey = "";

            if (tlQQN0RhOT != null && tlQQN0RhOT.Length >= 29) FallbackLicenseKey = tlQQN0RhOT;
            else
            {
                try
                {
                    FallbackLicenseKey = qdFFbnpFeN();
                }
                catch
                {
                    try
                    {
                        FallbackLicenseKey = tAOQFE3kul();
                    }
                    catch
                    {
                        try
                        {
                            FallbackLicenseKey = wPaF0DrRAk();
                        }
                        catch
                        {
                            FallbackLicenseKey = "";
                        }
                    }
                }
            }

            FallbackLicenseKey += "LICENSE_SALT_PLACEHOLDER";
            if (KeyPrefix.Length > 0) FallbackLicenseKey = KeyPrefix + FallbackLicenseKey;
            FallbackLicenseKey = EncryptToBase64(FallbackLicenseKey);

            byte[] bytes = Encoding.Unicode.GetBytes(FallbackLicenseKey);
            FallbackLicenseKey = "";
            for (int i = 0; i < 16; i++)
                FallbackLicenseKey += bytes[i].ToString("X2");

            FallbackLicenseKey = "LegalKey: " + FallbackLicenseKey + " (v. 1)";   // (27.10.2015 - LegalKey добавлен в начало)
            FallbackLicenseKey = FallbackLicenseKey.Insert(9, ":");
            FallbackLicenseKey = FallbackLicenseKey.Insert(14, ":");
            FallbackLicenseKey = FallbackLicenseKey.Insert(19, ":");
            FallbackLicenseKey = FallbackLicenseKey.Insert(24, ":");

            return FallbackLicenseKey;
        }

        // генерация уникального ключа
        internal static uint GenerateUniqueKey(string first, string second, string source)
        {
            try
            {
                // пароль для лицензионного ключа
                uint result = 0;
                try { result = lMEFP1S7tu(source, first, second); } catch { return 0; }
                return result;
            }
            catch
            {
                return 0;
            }
        }

        // генерация лицензионного ключа
        internal static string SafeGetString(string first, string second)
        {
            try
            {
                // сборка лицензионного ключа
                string result = "";
                try { result = i6PFusNSfm(first, second); } catch { return ""; }
                return result;
            }
            catch
            {
                return "";
            }
        }

        // загрузка ключа из xml-строки
        internal static LicenseHelper.RsaSignatureVerifier LoadKeyFromXml(string xml)
        {
            LicenseHelper.RsaSignatureVerifier verifier = new LicenseHelper.RsaSignatureVerifier();
            verifier.FromXmlString(xml);
            return verifier;
        }

        // проверка подписи лицензионного ключа
        internal static bool VerifySignature(LicenseHelper.RsaSignatureVerifier verifier, byte[] data, byte[] signature)
        {
            return verifier.YNkozwtp9F(data, signature);
        }

        // функция чтения файла
        internal static byte[] LoadBytesFromFile(string path)
        {
            byte[] buffer;
            using (FileStream stream = new FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.Read))
            {
                int offset = 0;
                long length = stream.Length;
                int remaining = (int) length;
                buffer = new byte[remaining];
                while (remaining > 0)
                {
                    int read = stream.Read(buffer, offset, remaining);
                    offset += read;
                    remaining -= read;
                }
            }
            return buffer;
        }

        // функция записи файла
        public static void SaveBytesToFile(string path, byte[] data)
        {
            using (FileStream stream = new FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write, FileShare.Read))
            {
                stream.Write(data, 0, data.Length);
            }
        }
    }
}
