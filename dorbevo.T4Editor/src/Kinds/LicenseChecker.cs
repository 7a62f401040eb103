using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Management;
using System.Security.Cryptography;
using System.Xml;
using Microsoft.VisualBasic;
using dorbevo.Common.HomeServer;
using System.Net;
using System.Net.NetworkInformation;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace Kinds
{
	/// <summary>
	/// Requests and returns the node-locked license of this machine.
	/// </summary>
    internal static partial class LicenseChecker
    {
	    /// <summary>
	    /// These two fields and the flag below are not read by any method in this file.
	    /// </summary>
	    private static readonly string plainTextSerial = Support.StringResolver.ResolveString(97589);
	    private static readonly string plainTextSerialCompany = Support.StringResolver.ResolveString(97670);
	    private static Boolean? nfsPrsnlPrsnl = null;

	    [DllImport("kernel32.dll", EntryPoint = "GetVolumeInformationA")]
	    private static extern int GetVolumeInformation(string rootPathName, StringBuilder volumeNameBuffer, int volumeNameSize, ref uint volumeSerialNumber, int maximumComponentLength, int fileSystemFlags, StringBuilder fileSystemNameBuffer, int fileSystemNameSize);

		/// <summary>
		/// Returns the node-locked license of this machine to the license server after the user confirmed it.
		/// </summary>
		/// <param name="wp">Proxy used for the web service call</param>
		/// <param name="c">Credentials used for the web service call</param>
		/// <returns>True if the license was returned and removed locally.</returns>
		public static bool ActivateLicense(System.Net.WebProxy wp = null, System.Net.NetworkCredential c = null)
		{
			// A missing or unreadable license file is not an error here. It ends up as null and
			// leads to a plain false below, with no prompt.
			byte[] fileBytes = null;
			try
			{
				byte[] fileData = ReadLicenseFile();
				fileBytes = fileData;
			}
			catch { }

			// There is nothing to hand back, so the user is never asked and the server is never
			// called.
			if (fileBytes == null || fileBytes.Length == 0)
				return false;

			// Any answer other than Yes stops the process before any network traffic, and the
			// local file is kept.
			if (Interaction.MsgBox(Support.StringResolver.ResolveString(96557), MsgBoxStyle.Question | MsgBoxStyle.YesNo | MsgBoxStyle.SystemModal, Support.StringResolver.ResolveString(501))
				!= MsgBoxResult.Yes)
				return false;

			Interaction.MsgBox(Support.StringResolver.ResolveString(96634), MsgBoxStyle.Information | MsgBoxStyle.SystemModal, Support.StringResolver.ResolveString(501));

			var dorbevoLicenseServer = new dorbevoLicenseServer();

			// The proxy gets its own cookie container so that cookies set by the first call are
			// sent with the second call in the same session.
			dorbevoLicenseServer.CookieContainer = new CookieContainer();

			if (wp != null)

			dorbevoLicenseServer.Proxy = wp;

			if (c != null)

			dorbevoLicenseServer.Credentials = c;

			// Every failure in this block, including network errors, is shown to the user. The
			// method then returns false.
			try
			{
				// The stored bytes are turned back into license text before encryption. The server
				// receives the license itself, not the file bytes.
				String activationLicenseFile = LicenseCrypto.ReadLicenseText(fileBytes);

				// Create an RSA Crypto Service Provider for our use

				RSACryptoServiceProvider rsaServer = new RSACryptoServiceProvider();

				// Import the server public key into the provider

				rsaServer.FromXmlString(dorbevoLicenseServer.GetServerPublicKey());

				// Encrypt our license with the server's public key

				var activationLicenseFileE = LicenseCrypto.Encrypt(activationLicenseFile, rsaServer);

				// A refusal from the server is raised as an exception so the outer catch reports
				// it. The local file stays in place.
				if (!dorbevoLicenseServer.ReturnNodeLockedLicense(activationLicenseFileE))
				{
					throw new Exception(Support.StringResolver.ResolveString(96844));
				}

				// The local file is deleted only after the server has accepted the return. If
				// deletion fails, the user sees the error and the method returns false, even
				// though the server has already taken the license back.
				try
				{
					DeleteLicenseFile();
					return true;
				}
				catch (Exception ex)
				{
					Interaction.MsgBox(Support.StringResolver.ResolveString(96869) + ex.ToString(), MsgBoxStyle.Critical | MsgBoxStyle.SystemModal, Support.StringResolver.ResolveString(501));
				}
			}
			catch (Exception ex)
			{
				// Display an error message, can be caused by the web service call
				Interaction.MsgBox(Support.StringResolver.ResolveString(96910) + ex.ToString(), MsgBoxStyle.Critical | MsgBoxStyle.SystemModal, Support.StringResolver.ResolveString(501));
			}

			// This is reached on any path that did not both return the license and delete the
			// file.
			return false;
		}

		/// <summary>
		/// Requests a node-locked license for this machine from the license server and writes it to disk.
		/// </summary>
		/// <param name="licenseKey">The license key</param>
		/// <param name="cookie">Returns the session cookie</param>
		/// <param name="proxy">Proxy used for the web service call</param>
		/// <param name="credentials">Credentials used for the web service call</param>
		/// <returns>True if successful</returns>
		public static bool TryRequestLicense(string licenseKey, out string cookie, System.Net.WebProxy proxy = null, System.Net.NetworkCredential credentials = null)
		{

			// The cookie is set to null first so that it is defined on every return path,
			// including the catch.
			cookie = null;

			try
			{

				// Build the license request document

				String licenseRequest = BuildDocumentXML(licenseKey);

				byte[] licensekeyEncrypt = null;

				byte[] licenseEncrypted = null;

				// Create the RSA Crypto Service Providers for our own key pair and the server public key

				RSACryptoServiceProvider rsaClient = new RSACryptoServiceProvider();

				// rsaClient holds a key pair generated only for this call. Only its public half is
				// sent, so only this instance can decrypt the reply.
				RSACryptoServiceProvider rsaProvider = new RSACryptoServiceProvider();

				// Create a new proxy server instance

				var dorbevoLicenseServer = new dorbevoLicenseServer();

				dorbevoLicenseServer.CookieContainer = new CookieContainer();

				// Set the optional web proxy

				if (proxy != null)

					dorbevoLicenseServer.Proxy = proxy;

				// Set the optional credentials

				if (credentials != null)

					dorbevoLicenseServer.Credentials = credentials;

				// Import the server public key into the provider

				rsaProvider.FromXmlString(dorbevoLicenseServer.GetServerPublicKey());

				// Encrypt the request with the server's public key

				licensekeyEncrypt = LicenseCrypto.Encrypt(licenseRequest, rsaProvider);

				// The container is replaced after GetServerPublicKey. The cookies read below
				// therefore come only from the request call.
				dorbevoLicenseServer.CookieContainer = new CookieContainer();

				// Call the web service to process the node-lock license request

				licenseEncrypted = dorbevoLicenseServer.RequestNodeLockedLicense(rsaClient.ToXmlString(false), licensekeyEncrypt);

				CookieCollection cookies = dorbevoLicenseServer.CookieContainer.GetCookies(new Uri(dorbevoLicenseServer.Url));

				if (cookies.Count > 0)

				{

					// If cookies exist but none has this name, the indexer gives null. Reading
					// Value then throws, and the catch returns false.
					cookie = cookies[Support.StringResolver.ResolveString(97120)].Value;

				}

				// An empty reply means no license was issued. The session cookie found above is
				// still passed out.
				if (licenseEncrypted == null || licenseEncrypted.Length == 0)

				{

					return false;

				}

				// Decrypt the license with our private key

				String licenseDecrypted = LicenseCrypto.Decrypt(licenseEncrypted, rsaClient);

				// The decrypted text is turned into the bytes that are stored on disk.
				byte[] licenseBytes = LicenseCrypto.GetLicenseBytes(licenseDecrypted);

				// Write the license file to disk

				WriteLicenseFile(licenseBytes);

				return true;

			}

			catch

			{

				// Any failure, from building the request to writing the file, gives false. The
				// cookie may already have been set by then.
				return false;

			}

		}

		/// <summary>
		/// Retrieves the hard drive serial number
		/// </summary>
		/// <returns>Serial number or empty string</returns>
	    private static string GetHardDiskSerialNumber()
	    {
		    // This fallback is returned when WMI fails or no instance matches the condition.
		    string hardDiskSerialNo = Support.StringResolver.ResolveString(107);
		    try
		    {
			    var managementClass = new ManagementClass(Support.StringResolver.ResolveString(97222));
			    ManagementClass managementClass2 = managementClass;
			    ManagementObjectCollection instances = managementClass2.GetInstances();

			    foreach (ManagementObject @object in instances)
			    {
				    // Each instance is tested against the condition, and the last instance that
				    // passes wins.
				    if ((bool)@object.GetPropertyValue(Support.StringResolver.ResolveString(97267)))
				    {
					    hardDiskSerialNo = @object.GetPropertyValue(Support.StringResolver.ResolveString(97280)).ToString();
				    }
			    }
		    }
		    catch
		    {
			    hardDiskSerialNo = Support.StringResolver.ResolveString(107);
		    }
		    return hardDiskSerialNo;
	    }

		/// <summary>
		/// Retrieves the CPU serial number
		/// </summary>
		/// <returns>CPU serial number</returns>
	    private static string GetCPUSerialNumber()
	    {
		    string result = Support.StringResolver.ResolveString(107);
		    try
		    {
			    var managementClass = new ManagementClass(Support.StringResolver.ResolveString(97297));
			    ManagementClass managementClass2 = managementClass;
			    ManagementObjectCollection instances = managementClass2.GetInstances();

			    foreach (ManagementObject @object in instances)
			    {
				    // With several instances, the value from the last one enumerated wins.
				    result = @object.GetPropertyValue(Support.StringResolver.ResolveString(97318)).ToString();
			    }
		    }
		    catch
		    {
			    result = Support.StringResolver.ResolveString(107);
		    }
		    return result;
	    }

		/// <summary>
		/// Retrieves the motherboard serial number
		/// </summary>
		/// <returns>Motherboard serial number</returns>
	    private static string GetMotherBoardID()
	    {
		    string result = Support.StringResolver.ResolveString(107);
		    try
		    {
			    var managementObjectSearcher = new ManagementObjectSearcher(Support.StringResolver.ResolveString(97335));
			    ManagementObjectSearcher managementObjectSearcher2 = managementObjectSearcher;
			    ManagementObjectCollection managementObjectCollection = managementObjectSearcher2.Get();

			    foreach (ManagementObject @object in managementObjectCollection)
			    {
				    // The last object returned by the query wins, and no results means the
				    // fallback is returned.
				    result = @object.GetPropertyValue(Support.StringResolver.ResolveString(97137)).ToString();
			    }
		    }
		    catch
		    {
			    result = Support.StringResolver.ResolveString(107);
		    }
		    return result;
	    }

		/// <summary>
		/// Retrieves the volume serial number of the drive read from the registry
		/// </summary>
		/// <returns>The volume serial number</returns>
	    private static string GetWindowsID()
	    {
		    uint num = 0u;
		    int num2 = 0;
		    int num3 = 0;
		    try
		    {
			    Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
			    string name = Support.StringResolver.ResolveString(97384);
			    bool writable = false;
			    // If the key is missing, OpenSubKey returns null. The next call then throws, and
			    // the catch returns the fallback.
			    Microsoft.Win32.RegistryKey registryKey = localMachine.OpenSubKey(name, writable);
			    object value = registryKey.GetValue(Support.StringResolver.ResolveString(97433));
			    string text = value.ToString();
			    registryKey.Close();
			    // This keeps the text up to and including the first separator, giving a root path
			    // for the volume call. If the separator is absent, IndexOf is -1 and the path
			    // becomes empty.
			    string text2 = text.Substring(0, text.IndexOf(Support.StringResolver.ResolveString(3746)) + 1);
			    string path = text2;
			    StringBuilder volumeName = new StringBuilder(256);
			    StringBuilder text3 = new StringBuilder(256);
			    // The Win32 call returns non-zero on success. Only then has num been filled with
			    // the volume serial.
			    long num4 = GetVolumeInformation(path, volumeName, 256, ref num, num2, num3, text3, 256);
			    if (num4 > 0L)
			    {
				    // The serial is written in decimal, for example 0x1A2B3C4D becomes
				    // "439041101".
				    return num.ToString();
			    }
		    }
		    catch
		    {
		    }
		    return Support.StringResolver.ResolveString(107);
		}

		/// <summary>
		/// Builds the xml document with the license request information
		/// </summary>
		/// <param name="licenseKey">The license key</param>
		/// <returns>The xml document</returns>
	    private static string BuildDocumentXML(string licenseKey)
	    {
		    StringWriter stringWriter = new StringWriter();
		    var xmlTextWriter = new XmlTextWriter(stringWriter);
		    XmlTextWriter xmlTextWriter2 = xmlTextWriter;
		    // Several attributes are built from this machine, so the same machine with the same
		    // build produces the same request.
		    xmlTextWriter2.WriteStartElement(Support.StringResolver.ResolveString(97450));
		    xmlTextWriter2.WriteAttributeString(Support.StringResolver.ResolveString(97137), licenseKey);
		    xmlTextWriter2.WriteAttributeString(Support.StringResolver.ResolveString(97467), Support.StringResolver.ResolveString(107));
		    xmlTextWriter2.WriteAttributeString(Support.StringResolver.ResolveString(97472), Support.StringResolver.ResolveString(107));
		    xmlTextWriter2.WriteAttributeString(Support.StringResolver.ResolveString(97493), GetWindowsID());
		    xmlTextWriter2.WriteAttributeString(Support.StringResolver.ResolveString(97514), GetMotherBoardID());
		    xmlTextWriter2.WriteAttributeString(Support.StringResolver.ResolveString(97535), Support.StringResolver.ResolveString(97548));
		    // The build time is sent as a Windows file time in UTC, written as a decimal number of
		    // 100 ns ticks.
		    xmlTextWriter2.WriteAttributeString(Support.StringResolver.ResolveString(97163), GetLastWriteTime().ToFileTimeUtc().ToString());
		    xmlTextWriter2.WriteEndElement();
		    xmlTextWriter2.Flush();
		    xmlTextWriter2.Close();
		    return stringWriter.ToString();
	    }

		/// <summary>
		/// Gets the link time stamp from the PE header of the calling assembly
		/// </summary>
		/// <returns>Date time of the link time stamp</returns>
	    private static DateTime GetLastWriteTime()
	    {
		    // GetCallingAssembly depends on who calls this method. The header read is that of the
		    // caller's file.
		    System.Reflection.Assembly assembly = System.Reflection.Assembly.GetCallingAssembly();
		    string location = assembly.Location;
		    string fileName = location;
		    byte[] array = new byte[2048];
		    byte[] buffer = array;
		    Stream fileStream = null;
		    try
		    {
			    FileStream fileStream2 = new FileStream(fileName, FileMode.Open, FileAccess.Read);
			    fileStream = fileStream2;
			    // Only the first 2048 bytes are read, so both header fields below must lie within
			    // them.
			    fileStream.Read(buffer, 0, 2048);
		    }
		    finally
		    {
			    if (fileStream != null)
			    {
				    fileStream.Close();
			    }
		    }
		    // Offset 60 in the DOS header holds the file offset of the PE signature.
		    int index3 = BitConverter.ToInt32(buffer, 60);
		    // The signature takes 4 bytes, and Machine and NumberOfSections take 2 bytes each. The
		    // link timestamp therefore starts 8 bytes past the signature and counts seconds since
		    // 1970-01-01 UTC.
		    int num8 = BitConverter.ToInt32(buffer, index3 + 8);
		    DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0);
		    // For example, a stamp of 86400 gives 1970-01-02 00:00.
		    dateTime = dateTime.AddSeconds((double)num8);
		    // Only whole hours of the local offset are added, so a +5:30 zone shifts the result by
		    // 5 hours.
		    dateTime = dateTime.AddHours((double)TimeZone.CurrentTimeZone.GetUtcOffset(dateTime).Hours);
		    return dateTime;
	    }
    }
}
