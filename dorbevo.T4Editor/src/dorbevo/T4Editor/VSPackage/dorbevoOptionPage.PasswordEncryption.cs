using System;
using System.Security.Cryptography;
using System.Text;

namespace dorbevo.T4Editor.VSPackage
{
    public partial class dorbevoOptionPage
    {
        /// <summary>
        /// Encrypts the text with a key and initialisation vector derived from the password; the
        /// result is Base64 text.
        /// </summary>
        static string Encrypt(string clearText, string password)
        {
            Rfc2898DeriveBytes derived = DeriveBytes(password);
            return Convert.ToBase64String(Encrypt(Encoding.Unicode.GetBytes(clearText), derived.GetBytes(32), derived.GetBytes(16)));
        }

        static string Decrypt(string cipherText, string password)
        {
            Rfc2898DeriveBytes derived = DeriveBytes(password);
            return Encoding.Unicode.GetString(Decrypt(Convert.FromBase64String(cipherText), derived.GetBytes(32), derived.GetBytes(16)));
        }

        // The salt is taken from the password itself, so both directions derive the same bytes.
        static Rfc2898DeriveBytes DeriveBytes(string password)
        {
            byte[] salt;
            using (SHA256 sha = SHA256.Create())
                salt = sha.ComputeHash(Encoding.UTF8.GetBytes(password));
            return new Rfc2898DeriveBytes(password, salt);
        }
    }
}
