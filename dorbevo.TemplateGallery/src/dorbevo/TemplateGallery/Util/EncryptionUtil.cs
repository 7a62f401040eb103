/*
 * Encrypts and decrypts strings with AES, using the UTF-8 bytes of a caller-supplied key string
 * and a fixed 32-byte array as the initialization vector. Encrypt formats the ciphertext bytes as
 * hex text with BitConverter, then replaces text in it using two strings from StringTable. Decrypt
 * parses hex with SoapHexBinary, decrypts, and reads the plaintext back as UTF-8.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Remoting.Metadata;
using System.Runtime.Remoting.Metadata.W3cXsd2001;

using System.Security.Cryptography;
using System.IO;
using Resources;

namespace dorbevo.TemplateGallery.Util
{
    public static partial class EncryptionUtil
    {
        /// <summary>
        /// Never assigned after creation; passed as the IV in both directions, so encryption and
        /// decryption share it.
        /// </summary>
        private static readonly byte[] Rijndael_Key = new byte[32];

        public static string Encrypt(string data, string key)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(key);
            byte[] input = Encrypt(data, bytes, Rijndael_Key);
            string result = BitConverter.ToString(input).Replace(StringTable.DecodeString(8), StringTable.DecodeString(13));

            return result;
        }

        public static string Decrypt(string data, string key)
        {
            // SoapHexBinary.Parse turns hex digit pairs into bytes, so "0AFF" gives {0x0A, 0xFF}.
            byte[] byteArray = SoapHexBinary.Parse(data).Value; 
            byte[] bytes = Encoding.UTF8.GetBytes(key);
            string clearData = Decrypt(byteArray, bytes, Rijndael_Key);

            return clearData;
        }

        private static string Decrypt(byte[] cipherText, byte[] key, byte[] iv)
        {
            // Check arguments. 
            if (cipherText == null || cipherText.Length <= 0)
                throw new ArgumentNullException(StringTable.DecodeString(13));
            // Each null or empty argument throws, with a parameter name taken from StringTable.
            if (key == null || key.Length <= 0)
                throw new ArgumentNullException(StringTable.DecodeString(14));
            if (iv == null || iv.Length <= 0)
                throw new ArgumentNullException(StringTable.DecodeString(19));

            // Declare the AesManaged object 
            // used to decrypt the data. 
            using (var rijAlg = new System.Security.Cryptography.AesManaged())
            {
                // AesManaged accepts only 16, 24 or 32-byte keys, so the key string must encode to
                // one of those lengths in UTF-8 or this assignment throws.
                rijAlg.Key = key;
                rijAlg.IV = iv;

                // Create a decryptor to perform the stream transform.
                using (var decryptor = rijAlg.CreateDecryptor(rijAlg.Key, rijAlg.IV))
                {
                    // Create the streams used for decryption. 
                    using (var msDecrypt = new MemoryStream(cipherText))
                    {
                        using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                        {
                            // Padding is removed as ReadToEnd reaches the end of the stream; a
                            // wrong key or altered ciphertext usually surfaces here as a
                            // CryptographicException.
                            using (var srDecrypt = new StreamReader(csDecrypt, Encoding.UTF8))
                            {
                                // Read the decrypted bytes from the decrypting stream 
                                // and place them in a string.
                                string plaintext = srDecrypt.ReadToEnd();

                                return plaintext;
                            }
                        }
                    }
                }
            }
        }
    }
}
