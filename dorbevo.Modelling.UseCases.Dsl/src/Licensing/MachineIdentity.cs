/*
 * Builds an XML string describing this machine and build, for licensing, from a supplied serial
 * number, the Windows volume's serial, a WMI baseboard value and the linker timestamp of the
 * calling assembly. Each hardware lookup catches every exception and returns the fallback
 * a.t.cs(143) instead, so the XML is produced even when WMI, the registry or the volume call
 * fails. KeyPath, KeyName and cachedState are set once by the static constructor.
 */
using System;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Management;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace dorbevo.Modelling.UseCases.Licensing {
    internal static class MachineIdentity
    {
        private static readonly string KeyPath;
        private static readonly string KeyName;
        private static bool? cachedState;

        [DllImport("kernel32.dll", EntryPoint = "GetVolumeInformationA")]
        private static extern int GetVolumeInformation(string rootPathName, string volumeNameBuffer, int volumeNameSize, ref uint volumeSerialNumber, int maximumComponentLength, int fileSystemFlags, string fileSystemNameBuffer, int fileSystemNameSize);

        /// <summary>
        /// Scans all instances of the WMI class a.t.cs(263); the last one whose a.t.cs(308) flag is
        /// true supplies the result. Any failure, including a null property value, resets the
        /// result to the fallback.
        /// </summary>
        private static string GetProcessorId()
        {
            string result = a.t.cs(143);
            try
            {
                ManagementClass mc = new ManagementClass(a.t.cs(263));
                ManagementObjectCollection moc = mc.GetInstances();

                foreach (ManagementObject mo in moc)
                {
                    if ((bool)mo.GetPropertyValue(a.t.cs(308)))
                        result = mo.GetPropertyValue(a.t.cs(321)).ToString();
                }
            }
            catch
            {
                result = a.t.cs(143);
            }
            return result;
        }

        /// <summary>
        /// Takes the a.t.cs(359) value of every instance in turn, so the last instance wins; a
        /// single null value throws inside the loop and the whole result becomes the fallback.
        /// </summary>
        private static string GetNetworkAdapterValue()
        {
            string result = a.t.cs(143);
            try
            {
                ManagementClass mc = new ManagementClass(a.t.cs(338));
                ManagementObjectCollection moc = mc.GetInstances();

                foreach (ManagementObject mo in moc)
                {
                    result = mo.GetPropertyValue(a.t.cs(359)).ToString();
                }
            }
            catch
            {
                result = a.t.cs(143);
            }
            return result;
        }

        /// <summary>
        /// Runs the WMI query a.t.cs(376) and keeps the last row's a.t.cs(144) value, falling back
        /// on any exception.
        /// </summary>
        private static string GetBaseBoardSerial()
        {
            string result = a.t.cs(143);
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(a.t.cs(376));
                ManagementObjectCollection collection = searcher.Get();

                foreach (ManagementObject wmi in collection)
                {
                    result = wmi.GetPropertyValue(a.t.cs(144)).ToString();
                }
            }
            catch
            {
                result = a.t.cs(143);
            }
            return result;
        }

        /// <summary>
        /// Reads the Windows directory from the registry, keeps the prefix up to and including the
        /// first a.t.cs(491), and asks GetVolumeInformationA for that volume's serial; a zero
        /// return or any exception gives the fallback.
        /// </summary>
        private static string GetVolumeSerialNumber()
        {
            uint serNum = 0;
            int maxCompLen = 0;
            string VStemType = null;
            try
            {
                int rVal = 0;

                VStemType = a.t.cs(143);
                int fileSystemFlags = rVal;

                RegistryKey hkeyLM;
                RegistryKey hkeySrc;

                hkeyLM = Registry.LocalMachine;

                hkeySrc = hkeyLM.OpenSubKey(a.t.cs(425), false);

                string WindowsDir;
                string volName;

                WindowsDir = hkeySrc.GetValue(a.t.cs(474)).ToString();
                hkeySrc.Close();

                // IndexOf returning -1 yields an empty prefix, which GetVolumeInformationA then
                // receives as the root path.
                volName = WindowsDir.Substring(0, WindowsDir.IndexOf(a.t.cs(491)) + 1);

                rVal = GetVolumeInformation(volName, volName, 256, ref serNum, maxCompLen
                    , fileSystemFlags, VStemType, 256);

                if (rVal > 0)
                    return serNum.ToString();
            }
            catch
            {
            }
            return a.t.cs(143);
        }

        /// <summary>
        /// Writes one element with seven attributes: the given serial, two fallback values, the
        /// volume serial, the baseboard value, the constant a.t.cs(594) and the build timestamp as
        /// a UTC file time.
        /// </summary>
        private static string BuildIdentityXml(string serialNumber)
        {
            StringWriter stringWriter = new StringWriter();

            XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter);

            xmlTextWriter.WriteStartElement(a.t.cs(496));

            xmlTextWriter.WriteAttributeString(a.t.cs(144), serialNumber);
            xmlTextWriter.WriteAttributeString(a.t.cs(513), a.t.cs(143));
            xmlTextWriter.WriteAttributeString(a.t.cs(518), a.t.cs(143));
            xmlTextWriter.WriteAttributeString(a.t.cs(539), GetVolumeSerialNumber());
            xmlTextWriter.WriteAttributeString(a.t.cs(560), GetBaseBoardSerial());
            xmlTextWriter.WriteAttributeString(a.t.cs(581), a.t.cs(594));
            xmlTextWriter.WriteAttributeString(a.t.cs(179), GetLinkerTimestamp().ToFileTimeUtc().ToString());

            xmlTextWriter.WriteEndElement();
            // Flushing before Close makes sure the whole element reaches the StringWriter, whose
            // text can still be read after it is closed.
            xmlTextWriter.Flush();
            xmlTextWriter.Close();

            return stringWriter.ToString();
        }

        /// <summary>
        /// Reads the first 2048 bytes of the calling assembly's file, takes the PE header offset
        /// stored at 0x3C, and reads the four-byte timestamp eight bytes past it. Example: if
        /// offset 60 holds 128, the timestamp comes from bytes 136 to 139.
        /// </summary>
        private static DateTime GetLinkerTimestamp()
        {
            const int c_PeHeaderOffset = 60;  // Convert from Hex 3c
            const int c_LinkerTimestampOffset = 8;
            Byte[] headerBytes;

            string location = Assembly.GetCallingAssembly().Location;

            int o = c_PeHeaderOffset;

            headerBytes = new Byte[2048];

            string filePath = location;

            Stream s = null;
            try
            {
                s = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                s.Read(headerBytes, 0, 2048);

                o = BitConverter.ToInt32(headerBytes, c_PeHeaderOffset);

            }
            finally
            {
                if (s != null)
                    s.Close();
            }

            int secondsSince1970 = BitConverter.ToInt32(
                headerBytes, o + c_LinkerTimestampOffset);

            DateTime time = new DateTime(1970, 1, 1, 0, 0, 0);
            // The value counts seconds since the 1970 epoch, so 86400 advances one day; whole
            // hours of the local UTC offset are then added.
            time = time.AddSeconds(secondsSince1970);
            time = time.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(time).Hours);
            return time;
        }

        /// <summary>
        /// Runs once before first use of the class and sets the registry key path and value name
        /// and an empty cache.
        /// </summary>
        static MachineIdentity()
        {
            KeyPath = a.t.cs(635);
            KeyName = a.t.cs(716);
            cachedState = null;
        }
    }
}
