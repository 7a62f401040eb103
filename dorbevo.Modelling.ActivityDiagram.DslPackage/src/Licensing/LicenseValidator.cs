/*
 * Gathers machine identifiers through WMI, the registry and the Win32 volume API, and packs some
 * of them, with a build timestamp read from the calling assembly's file, into a one-element XML
 * string. Each identifier helper catches its own exceptions and then yields an empty string, so a
 * missing WMI class or registry key leaves a blank value instead of throwing. The only non-private
 * member reads the cached nullable flag and is true only when that field holds true.
 */
using System;
using System.Text;

namespace dorbevo.Modelling.ActivityDiagram.Licensing
{
	internal static class LicenseValidator
	{
		private static readonly string licenseDate =  "9. 12. 2011.";
		private static readonly string salt = "<salt>";
		/// <summary>
		/// Null means no check has run; IsLicensedInformation treats null and false alike.
		/// </summary>
		private static Boolean? isValidated = null;

		//Imported functions from KERNEL32
		[System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetVolumeInformationA")]
		private static extern Int32 GetVolumeInformation(System.String rootPathName, StringBuilder volumeNameBuffer, System.Int32 volumeNameSize, ref System.UInt32 volumeSerialNumber, System.Int32 maximumComponentLength, System.Int32 fileSystemFlags, StringBuilder fileSystemNameBuffer, System.Int32 fileSystemNameSize);


		//Getting hard drive ID through WMI
		static private string GetHDid()
		{
			String hardDriveID = "";
			try
			{
				System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_LogicalDisk");

				foreach (System.Management.ManagementObject mo in mc.GetInstances())
				{
					// Each match overwrites hardDriveID, so only the last disk enumerated
					// survives.
					if ((bool)mo.GetPropertyValue("Caption")) hardDriveID = mo.GetPropertyValue("VolumeSerialNumber").ToString();
				}
			}
			catch { hardDriveID = ""; }
			return hardDriveID;
		}

        static private string GetCPUID()
        {
            try
            {
                System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_Processor");
                System.Management.ManagementObjectCollection moc = mc.GetInstances();

                string hardDriveID = "";

                // With several processors, the ID of the last one enumerated is the one returned.
                foreach (System.Management.ManagementObject mo in moc)
                {
                    hardDriveID = mo.GetPropertyValue("ProcessorID").ToString();
                }
                return hardDriveID;
            }
            catch { return ""; }
        }

		static private string GetBIOSid()
		{

			try
			{
				System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher("Win32_BIOS");
				System.Management.ManagementObjectCollection moc = searcher.Get();

                string motherboardID = "";
                foreach (System.Management.ManagementObject mo in moc)
				{
                        motherboardID = mo.GetPropertyValue("IdentificationCode").ToString();
                }
                return motherboardID;
            }
            catch { return ""; }
        }


		static private string GetHardwareID()
		{
            try
            {
                uint serNum = 0;
                int maxCompLen = 0;
                int fileSystemFlags = 0;
                StringBuilder volumeName = new StringBuilder(256);
                StringBuilder fileSystemName = new StringBuilder(256);

                Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey sk = localMachine.OpenSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0", false);
                string value = sk.GetValue(@"ProcessorNameString").ToString();
                sk.Close();
                // Keeps the text up to and including the first backslash; with none, IndexOf gives
                // -1 and the root path becomes empty.
                string rootPath = value.Substring(0, value.IndexOf(@"\") + 1);

                // A nonzero return means success and leaves the volume serial in serNum; zero
                // falls through to the empty result.
                int retVal = GetVolumeInformation(rootPath, volumeName, 256, ref serNum, maxCompLen, fileSystemFlags, fileSystemName, 256);
                if(retVal > 0) return serNum.ToString();

            }
            catch
            {
            }

            return "";
		}


		static private string GetHWInfo(string licensedTo)
		{
			System.IO.StringWriter sw = new System.IO.StringWriter();
			System.Xml.XmlTextWriter Info = new System.Xml.XmlTextWriter(sw);

			Info.WriteStartElement("EditLicenseData");

			Info.WriteAttributeString("IdentificationCode", licensedTo);
			Info.WriteAttributeString("ComputerName", "");
			Info.WriteAttributeString("UserName", "");
			Info.WriteAttributeString("HardwareID", GetHardwareID());
			Info.WriteAttributeString("BIOSid", GetBIOSid());
			Info.WriteAttributeString("Version", "");
			// The build time is written as a Windows file time, the count of 100-nanosecond ticks
			// since 1601 UTC.
			Info.WriteAttributeString("CodeSignatureID", GetCodeSignatureTime().ToFileTimeUtc().ToString());
			Info.WriteEndElement();
			// Flushing pushes all buffered output into the StringWriter before its text is taken.
			Info.Flush();
			Info.Close();

			return sw.ToString();
		}

		private static DateTime GetCodeSignatureTime()
		{
			System.Reflection.Assembly assembly = System.Reflection.Assembly.GetCallingAssembly();
			String location = assembly.Location;

			const int n = 0x800;
			byte[] b = new byte[n];

			System.IO.FileStream fileStream = null;

			try
			{
				fileStream = new System.IO.FileStream(location, System.IO.FileMode.Open, System.IO.FileAccess.Read);
				// Only the first 2048 bytes are read, so the PE header pointer and the timestamp
				// it leads to must both fall inside them.
				fileStream.Read(b, 0, 2048);
			}

			finally
			{
				if (fileStream != null)
				{
					fileStream.Close();
				}
			}

			// Offset 0x3C of the DOS header holds the file offset of the PE signature.
			int i = BitConverter.ToInt32(b, 0x3C);

			// The COFF TimeDateStamp sits 8 bytes past the signature, after the 4-byte signature,
			// 2-byte machine field and 2-byte section count; a header at 0x80 puts it at 0x88,
			// counted in seconds since 1970 UTC.
			int secondsSince1970 = BitConverter.ToInt32(b, i + 8);

            DateTime compilationTime = new DateTime(1970, 1, 1, 0, 0, 0);
			compilationTime = compilationTime.AddSeconds(secondsSince1970);

			// Only the whole-hour part of the local offset is added, so a zone at UTC+5:30 shifts
			// the time by 5 hours.
			compilationTime = compilationTime.AddHours(System.TimeZone.CurrentTimeZone.GetUtcOffset(compilationTime).Hours);

			return compilationTime;
		}

		static LicenseValidator()
		{
		}

		/// <summary>
		/// Whether a validated licence is present. Nothing here validates one, so this answers not licensed.
		/// </summary>
		internal static bool IsLicensedInformation
		{
			get { return isValidated == true; }
		}
	}
}
