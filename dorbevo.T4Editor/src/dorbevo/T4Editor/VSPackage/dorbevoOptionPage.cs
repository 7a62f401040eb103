/*
 * Exposes proxy connection settings and the running assembly version on a Visual Studio options
 * page, and keeps the proxy password encrypted only while it is being persisted. Each save
 * override encrypts the Password property in place, lets the base DialogPage write it, then
 * decrypts it again. Each load override decrypts whatever the base class read back. The string
 * Encrypt and Decrypt helpers take their key from Support.StringResolver and pass it to the
 * string-and-key overloads, while the byte-array overloads run the Rijndael transform.
 */
using System;
using System.Web;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;
using System.IO;
using Microsoft.VisualStudio.Shell.Interop;
using System.Windows.Forms;
using System.Web.Services.Protocols;

namespace dorbevo.T4Editor.VSPackage
{
    [ClassInterface(ClassInterfaceType.AutoDual),
     ComVisible(true),
     Guid("2918FE8D-F18E-437B-8D1D-487C4DF8BC0D")]
    public partial class dorbevoOptionPage : DialogPage
    {
        /// <summary>
        /// Encrypt, save, decrypt must stay in this order. Without the final decrypt the property
        /// grid would show ciphertext, and the next save would encrypt it a second time.
        /// </summary>
        public override void SaveSettingsToStorage()
        {
            // A null or empty password is stored as is, so it never reaches the cipher.
            if (!String.IsNullOrEmpty(this.Password))
                this.Password = Encrypt(this.Password);
            base.SaveSettingsToStorage();
            if (!String.IsNullOrEmpty(this.Password))
                this.Password = Decrypt(this.Password);
        }
        public override void SaveSettingsToXml(IVsSettingsWriter writer)
        {
            if (!String.IsNullOrEmpty(this.Password))
                this.Password = Encrypt(this.Password);
            base.SaveSettingsToXml(writer);
            if (!String.IsNullOrEmpty(this.Password))
                this.Password = Decrypt(this.Password);
        }

        /// <summary>
        /// The base class fills Password with the stored ciphertext, so it is decrypted afterwards
        /// to give the grid plain text.
        /// </summary>
        public override void LoadSettingsFromStorage()
        {
            base.LoadSettingsFromStorage();
            if (!String.IsNullOrEmpty(this.Password))
                this.Password = Decrypt(this.Password);
        }
        /// <summary>
        /// Uses the same decrypt-after-load step for settings imported from XML, so they must have
        /// been exported by SaveSettingsToXml.
        /// </summary>
        public override void LoadSettingsFromXml(IVsSettingsReader reader)
        {
            base.LoadSettingsFromXml(reader);
            if (!String.IsNullOrEmpty(this.Password))
                this.Password = Decrypt(this.Password);
        }

        string proxy;
        [Category("Proxy"),
         DisplayName("Proxy"),
         Description(@"Address of the proxy you are using to connect to the internet. (e.g. host.domain.com:8080)")]
        public string Proxy { get { return proxy; } set { proxy = value; } }

        string username;
        [Category("Proxy"),
         DisplayName("Username"),
         Description(@"Username, if your proxy requires authentication.")]
        public string Username { get { return username; } set { username = value; } }

        string password;
        [Category("Proxy"),
         DisplayName("Password"),
         Description(@"Password, if your proxy requires authentication. Will be stored encrypted."),
         PasswordPropertyText(true)]
        public string Password { get { return password; } set { password = value; } }


        string domain;
        [Category("Proxy"),
         DisplayName("Domain"),
         Description(@"Optional domain, if your proxy requires authentication.")]
        public string Domain { get { return domain; } set { domain = value; } }

        [Category("General"),
         DisplayName("Version"),
         Description("Current T4 Editor version.")]
        public string Version
        {
            get
            {
                var asm = System.Reflection.Assembly.GetExecutingAssembly();
                var name = asm.GetName();
                var version = name.Version;
                return version.ToString();
            }
        }

        static string Encrypt(string clearText)
        {
            // Encrypt and Decrypt resolve the same identifier, so stored passwords decrypt only
            // while that resolved key is unchanged.
            string encryptionKey = Support.StringResolver.ResolveString(102131);
            return Encrypt(clearText, encryptionKey);
        }

        static string Decrypt(string cipherText)
        {
            string encryptionKey = Support.StringResolver.ResolveString(102131);
            return Decrypt(cipherText, encryptionKey);
        }

        /// <summary>
        /// Rijndael.Create defaults to CBC mode with PKCS7 padding. The key must be 16, 24 or 32
        /// bytes and the IV 16 bytes, or the setters throw.
        /// </summary>
        static byte[] Encrypt(byte[] clearData, byte[] key, byte[] iv)
        {
            MemoryStream ms = new MemoryStream();
            System.Security.Cryptography.Rijndael alg = System.Security.Cryptography.Rijndael.Create();
            alg.Key = key;
            alg.IV = iv;
            System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms,
                alg.CreateEncryptor(), System.Security.Cryptography.CryptoStreamMode.Write);
            cs.Write(clearData, 0, clearData.Length);
            // Closing the CryptoStream flushes the final padded block into ms. Calling ToArray
            // before it would lose the last block.
            cs.Close();
            return ms.ToArray();
        }

        /// <summary>
        /// Decryption needs the same key and IV used for encryption. Wrong values or truncated data
        /// fail when padding is checked at Close.
        /// </summary>
        static byte[] Decrypt(byte[] cipherData, byte[] key, byte[] iv)
        {
            MemoryStream ms = new MemoryStream();
            System.Security.Cryptography.Rijndael alg = System.Security.Cryptography.Rijndael.Create();
            alg.Key = key;
            alg.IV = iv;
            System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms,
                alg.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Write);
            cs.Write(cipherData, 0, cipherData.Length);
            cs.Close();
            return ms.ToArray();
        }
    }

}
