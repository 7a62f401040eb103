using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Kinds
{
    internal static partial class LicenseChecker
    {
        /// <summary>
        /// The licence check itself is not part of the project, so the product always counts as
        /// not licensed.
        /// </summary>
        internal static bool IsLicensed()
        {
            return false;
        }

        private static string LicenseFilePath
        {
            get { return Path.Combine(Controls.AppDataLocation.AppDataFolder, "license.dat"); }
        }

        /// <summary>
        /// Returns null when there is no licence file.
        /// </summary>
        private static byte[] ReadLicenseFile()
        {
            return File.Exists(LicenseFilePath) ? File.ReadAllBytes(LicenseFilePath) : null;
        }

        private static void WriteLicenseFile(byte[] licenseBytes)
        {
            Directory.CreateDirectory(Controls.AppDataLocation.AppDataFolder);
            File.WriteAllBytes(LicenseFilePath, licenseBytes);
        }

        private static void DeleteLicenseFile()
        {
            File.Delete(LicenseFilePath);
        }
    }

    /// <summary>
    /// Turns licence text into the stored bytes and back, and encrypts it block by block with RSA.
    /// </summary>
    internal static class LicenseCrypto
    {
        internal static string ReadLicenseText(byte[] licenseBytes)
        {
            return Encoding.UTF8.GetString(licenseBytes);
        }

        internal static byte[] GetLicenseBytes(string licenseText)
        {
            return Encoding.UTF8.GetBytes(licenseText);
        }

        // PKCS#1 v1.5 padding takes 11 bytes of each block.
        internal static byte[] Encrypt(string text, RSACryptoServiceProvider rsa)
        {
            return Transform(Encoding.UTF8.GetBytes(text), rsa.KeySize / 8 - 11, block => rsa.Encrypt(block, false));
        }

        internal static string Decrypt(byte[] data, RSACryptoServiceProvider rsa)
        {
            return Encoding.UTF8.GetString(Transform(data, rsa.KeySize / 8, block => rsa.Decrypt(block, false)));
        }

        private static byte[] Transform(byte[] data, int blockSize, Func<byte[], byte[]> transform)
        {
            var result = new List<byte>();
            for (int offset = 0; offset < data.Length; offset += blockSize)
            {
                var block = new byte[Math.Min(blockSize, data.Length - offset)];
                Array.Copy(data, offset, block, 0, block.Length);
                result.AddRange(transform(block));
            }
            return result.ToArray();
        }
    }
}
