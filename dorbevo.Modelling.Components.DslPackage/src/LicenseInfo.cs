/*
 * Builds a one-element XML string describing the machine and the assembly, for licensing use.
 * CreateInfoXml fills its attributes from a volume serial number, a WMI query result and the build
 * time read from the assembly file's PE header. Each probe catches its own failures and falls back
 * to the value of a.h.ai(116), so a missing value never stops the XML from being built.
 * GetBuildDate catches nothing, so its errors reach the caller.
 */
namespace dorbevo.Modelling.Components.DslPackage
{
    using System;
    using System.IO;
    using System.Management;
    using System.Runtime.InteropServices;
    using System.Xml;
    using Microsoft.Win32;

    internal static class LicenseInfo
    {
        private static readonly string firstLicenseText = a.h.ai(608);
        private static readonly string secondLicenseText = a.h.ai(689);
        private static bool? cachedLicenseState;

        /// <summary>
        /// Win32 ANSI export; it returns nonzero on success and writes the serial number through
        /// the ref argument.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetVolumeInformationA")]
        private static extern int GetVolumeInformation(string rootPathName, string volumeNameBuffer, int volumeNameSize, ref uint volumeSerialNumber, int maximumComponentLength, int fileSystemFlags, string fileSystemNameBuffer, int fileSystemNameSize);

        /// <summary>
        /// Walks every instance of a WMI class and keeps the property of the last instance whose
        /// boolean property is true. Any exception, including a failed cast, resets the result to
        /// the fallback.
        /// </summary>
        static string GetEnabledInstanceValue()
        {
            string result = a.h.ai(116);
            try
            {
                foreach (ManagementObject instance in new ManagementClass(a.h.ai(236)).GetInstances())
                {
                    if ((bool)instance.GetPropertyValue(a.h.ai(281)))
                    {
                        result = instance.GetPropertyValue(a.h.ai(294)).ToString();
                    }
                }
            }
            catch
            {
                result = a.h.ai(116);
            }
            return result;
        }

        /// <summary>
        /// Keeps the property of the last instance enumerated, so with several instances only the
        /// final one counts.
        /// </summary>
        static string GetInstanceValue()
        {
            string result = a.h.ai(116);
            try
            {
                foreach (ManagementObject instance in new ManagementClass(a.h.ai(311)).GetInstances())
                {
                    result = instance.GetPropertyValue(a.h.ai(332)).ToString();
                }
            }
            catch
            {
                result = a.h.ai(116);
            }
            return result;
        }

        /// <summary>
        /// Runs a WQL query and, as above, returns the property of the last returned object.
        /// </summary>
        static string GetQueryValue()
        {
            string result = a.h.ai(116);
            try
            {
                foreach (ManagementObject instance in new ManagementObjectSearcher(a.h.ai(349)).Get())
                {
                    result = instance.GetPropertyValue(a.h.ai(117)).ToString();
                }
            }
            catch
            {
                result = a.h.ai(116);
            }
            return result;
        }

        static string GetVolumeSerialNumber()
        {
            uint serialNumber = 0;
            int maximumComponentLength = 0;
            string fileSystemName = a.h.ai(116);
            int result = 0;
            try
            {
                RegistryKey localMachine = Registry.LocalMachine;
                // If the subkey is absent, key is null and the next line throws, which the catch
                // turns into the fallback.
                RegistryKey key = localMachine.OpenSubKey(a.h.ai(398), false);
                string path = key.GetValue(a.h.ai(447)).ToString();
                key.Close();
                // Cuts the registry path just after the first occurrence of the separator, keeping
                // the separator, to form the volume root.
                string root = path.Substring(0, path.IndexOf(a.h.ai(464)) + 1);
                result = GetVolumeInformation(root, root, 256, ref serialNumber, maximumComponentLength, result, fileSystemName, 256);
                if (result > 0)
                {
                    return serialNumber.ToString();
                }
            }
            catch { }
            return a.h.ai(116);
        }

        static string CreateInfoXml(string identifier)
        {
            StringWriter stringWriter = new StringWriter();
            XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter);
            xmlWriter.WriteStartElement(a.h.ai(469));
            xmlWriter.WriteAttributeString(a.h.ai(117), identifier);
            xmlWriter.WriteAttributeString(a.h.ai(486), a.h.ai(116));
            xmlWriter.WriteAttributeString(a.h.ai(491), a.h.ai(116));
            // Each probe is called once per XML build, so WMI and the registry are queried again
            // on every call.
            xmlWriter.WriteAttributeString(a.h.ai(512), GetVolumeSerialNumber());
            xmlWriter.WriteAttributeString(a.h.ai(533), GetQueryValue());
            xmlWriter.WriteAttributeString(a.h.ai(554), a.h.ai(567));
            // Written as a Windows file time, a count of 100-nanosecond ticks since 1601, in
            // decimal.
            xmlWriter.WriteAttributeString(a.h.ai(152), GetBuildDate().ToFileTimeUtc().ToString());
            xmlWriter.WriteEndElement();
            xmlWriter.Flush();
            xmlWriter.Close();
            return stringWriter.ToString();
        }

        static DateTime GetBuildDate()
        {
            byte[] buffer = null;
            {
                string location = System.Reflection.Assembly.GetCallingAssembly().Location;
                // 2048 bytes is assumed to cover the DOS header and the start of the PE header.
                int headerOffset = 2048;
                { buffer = new byte[headerOffset]; }
                Stream stream = null;
                try
                {
                    stream = new FileStream(location, FileMode.Open, FileAccess.Read);
                    stream.Read(buffer, 0, 2048);
                }
                finally
                {
                    if (stream != null) { stream.Close(); }
                }
                // Offset 60 holds the PE header offset; a value too large for the buffer makes the
                // next read throw.
                headerOffset = BitConverter.ToInt32(buffer, 60);
                // The timestamp sits 8 bytes into the PE header, after the 4-byte signature,
                // machine and section count.
                int secondsSince1970 = BitConverter.ToInt32(buffer, headerOffset + 8);
                DateTime buildDate = new DateTime(1970, 01, 01, 0, 0, 0);
                buildDate = buildDate.AddSeconds(secondsSince1970);
                // Only whole hours of the local offset are added, so 86400 seconds in a +05:30
                // zone gives 2 Jan 1970 05:00.
                buildDate = buildDate.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(buildDate).Hours);
                return buildDate;
            }
        }
    }
}
