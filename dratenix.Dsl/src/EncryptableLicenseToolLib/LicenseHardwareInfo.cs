/*
 * Collects hardware identifiers through WMI, the registry and a kernel32 call, and writes them
 * with a caller-given key into a one-element XML string. BuildLicenseXml drives the path: it calls
 * GetVolumeSerial, GetBiosSerial and GetLinkerTimestamp and stores each result as an attribute of
 * that element. Each hardware reader catches its own failures and falls back to one shared default
 * string, so a missing device or a failed query yields that default instead of an exception.
 * IsLicensed only reads the shared nullable activated flag.
 */
using System;
using System.IO;
using System.Management;
using System.Reflection;
using System.Xml;
using dratenix.Dsl;
using System.Runtime.InteropServices; //The DllImport attribute is inside the System.Runtime.InteropServices namespace

namespace EncryptableLicenseToolLib
{
    public static class LicenseHardwareInfo
    {
        /// <summary>
        /// Three states are possible; IsLicensed treats null the same as false, so only an explicit
        /// true counts.
        /// </summary>
        static System.Nullable<bool> activated = default(System.Nullable<bool>);

        public static bool IsLicensed()
        {
            return activated == true;
        }

        private static readonly string issuedToLabel = a.u.cv(558);
        private static readonly string activationStatusLabel = a.u.cv(639);

        /// <summary>
        /// The entry point is the ANSI variant, so string arguments are marshalled as single-byte
        /// text; a nonzero return means the call succeeded.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetVolumeInformationA")]
        //Returns the serial number for a logical drive
        static extern int GetVolumeInformation(string rootPathName, string volumeNameBuffer, int volumeNameSize, ref uint volumeSerialNumber,
           int maximumComponentLength, int fileSystemFlags, string fileSystemNameBuffer, int fileSystemNameSize);

        private static string GetProcessorId()
        {
            string result = a.u.cv(66);
            try
            {
                //create an instace of the Management class
                ManagementClass managementClass = new ManagementClass(a.u.cv(186));
                ManagementObjectCollection instances = managementClass.GetInstances();

                // When several instances pass the boolean check, the last one enumerated wins; if
                // none pass, the initial default stays.
                foreach (ManagementObject instance in instances)
                {
                    if ((Boolean)instance.GetPropertyValue(a.u.cv(231)))
                    {
                        result = instance.GetPropertyValue(a.u.cv(244)).ToString();
                    }
                }
            }
            catch
            {
                // Any failure, including a null property value whose ToString throws, resets the
                // result to the default.
                result = a.u.cv(66);
            }
            return result;
        }

        private static string GetBaseBoardSerial()
        {
            string result = a.u.cv(66);
            try
            {
                //create an instace of the Management class
                ManagementClass managementClass = new ManagementClass(a.u.cv(261));
                ManagementObjectCollection instances = managementClass.GetInstances();

                // Every instance overwrites result, so with several instances the last one
                // enumerated is returned.
                foreach (ManagementObject instance in instances)
                {
                    result = instance.GetPropertyValue(a.u.cv(282)).ToString();
                }
            }
            catch
            {
                result = a.u.cv(66);
            }
            return result;
        }

        private static string GetBiosSerial()
        {
            string result = a.u.cv(66);
            try
            {
                //create an instace of the ManagementObjectSearcher class
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(a.u.cv(299));
                ManagementObjectCollection instances = searcher.Get();

                // As with the other readers, the last instance enumerated supplies the result.
                foreach (ManagementObject instance in instances)
                {
                    result = instance.GetPropertyValue(a.u.cv(67)).ToString();
                }
            }
            catch
            {
                result = a.u.cv(66);
            }
            return result;
        }

        private static string GetVolumeSerial()
        {
            uint serialNumber = 0;
            int maximumComponentLength = 0;
            string fileSystemName = a.u.cv(66);

            try
            {
                Microsoft.Win32.RegistryKey key;
                Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;

                Microsoft.Win32.RegistryKey root = localMachine;
                string subKeyName = a.u.cv(348);
                bool writable = false;
                // OpenSubKey returns null when the key is absent; the GetValue call then throws,
                // and the empty catch leads to the default return.
                key = root.OpenSubKey(subKeyName, writable);
                string drivePath = key.GetValue(a.u.cv(397)).ToString();
                key.Close();

                // Keeps the text up to and including the first match of the marker, so a match at
                // index 2 keeps 3 characters; no match gives IndexOf -1 and Substring(0, 0) yields
                // an empty path.
                drivePath = drivePath.Substring(0, drivePath.IndexOf(a.u.cv(414)) + 1);

                int succeeded = GetVolumeInformation(drivePath, drivePath, 256, ref serialNumber, maximumComponentLength, 0, fileSystemName, 256);

                // The serial comes back as an unsigned decimal string, for example 305419896.
                if (succeeded > 0)
                    return serialNumber.ToString();

                else
                    return a.u.cv(66);
            }
            catch { }
            return a.u.cv(66); 
        }

        private static string BuildLicenseXml(string key)
        {
            System.IO.StringWriter stringWriter = new System.IO.StringWriter();
            System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(stringWriter);
            string elementName = a.u.cv(419);

            writer.WriteStartElement(elementName);

            System.Xml.XmlTextWriter keyWriter = writer;
            string keyAttributeName = a.u.cv(67);
            string keyValue = key;
            keyWriter.WriteAttributeString(keyAttributeName, keyValue);

            // Attributes are written in this fixed order; these two always get the same default
            // value the readers fall back to, not hardware data.
            writer.WriteAttributeString(a.u.cv(436), a.u.cv(66));
            writer.WriteAttributeString(a.u.cv(441), a.u.cv(66));
            writer.WriteAttributeString(a.u.cv(462), GetVolumeSerial());
            writer.WriteAttributeString(a.u.cv(483), GetBiosSerial());
            writer.WriteAttributeString(a.u.cv(504), a.u.cv(517));
            // The link time is stored as a Windows file time, a count of 100-nanosecond intervals,
            // written in decimal.
            writer.WriteAttributeString(a.u.cv(102), GetLinkerTimestamp().ToFileTimeUtc().ToString());

            // Closing the writer pushes any buffered output, so the StringWriter holds the
            // finished element before it is read.
            writer.WriteEndElement();
            writer.Flush();
            writer.Close();

            return stringWriter.ToString();
        }

        private static DateTime GetLinkerTimestamp()
        {
            // The file read is the one behind the assembly whose code called this method.
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetCallingAssembly();
            string location = assembly.Location;
            // Only the first 2048 bytes are read, so the PE header offset plus 12 must fall within
            // them or BitConverter throws.
            Byte[] buffer = new Byte[2048];
            System.IO.Stream stream = null;

            // A failure to open or read the file propagates to the caller; the finally block only
            // makes sure the stream is closed.
            try
            {
                string path = location;
                System.IO.FileStream fileStream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                stream = fileStream;
                stream.Read(buffer, 0, 2048);
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            // In the PE format, offset 60 of the DOS header holds the file offset of the PE
            // signature; the COFF TimeDateStamp lies 8 bytes later, after the 4-byte signature,
            // the 2-byte machine field and the 2-byte section count.
            int peHeaderOffsetPosition = 60;
            int peHeaderOffset = BitConverter.ToInt32(buffer, peHeaderOffsetPosition);
            int timestampPosition = peHeaderOffset + 8;
            // TimeDateStamp counts seconds since the Unix epoch, which the next lines add to a
            // zero-hour base.
            int secondsSince1970 = BitConverter.ToInt32(buffer, timestampPosition);
            System.DateTime linkTime = new System.DateTime(1970, 1, 1, 0, 0, 0);
            linkTime = linkTime.AddSeconds(secondsSince1970);
            // Only the whole-hour part of the local UTC offset is added: at +5:30 the time moves
            // by 5 hours.
            linkTime = linkTime.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(linkTime).Hours);
            return linkTime;

        }
    }
}
