using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace dorbevo.TemplateGallery.Util
{
    public static partial class EncryptionUtil
    {
        // The counterpart of Decrypt(byte[], byte[], byte[]).
        private static byte[] Encrypt(string plainText, byte[] key, byte[] iv)
        {
            using (var rijAlg = new AesManaged())
            {
                // AesManaged accepts 16, 24 or 32 byte keys and a 16 byte IV. Other sizes throw.
                rijAlg.Key = key;
                rijAlg.IV = iv;
                using (var encryptor = rijAlg.CreateEncryptor(rijAlg.Key, rijAlg.IV))
                using (var msEncrypt = new MemoryStream())
                {
                    // The writer and CryptoStream must be disposed before ToArray so the final
                    // padded block reaches msEncrypt. ToArray still works after the stream is
                    // closed.
                    using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    using (var swEncrypt = new StreamWriter(csEncrypt, Encoding.UTF8))
                        swEncrypt.Write(plainText);
                    return msEncrypt.ToArray();
                }
            }
        }
    }
}
