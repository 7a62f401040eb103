/*
 * Collects identifiers of the running machine through WMI, the Windows registry and a kernel32
 * call, and formats some of them into a single XML element. Each probe starts from the same
 * resource-string default and returns it when its query throws, so a failing probe yields that
 * value rather than an exception. CreateIdentityXml is where the values meet: the caller's
 * identifier, the volume and board serials, fixed values and a timestamp read from the calling
 * assembly's file. The static constructor sets the remaining fields once, before any member runs.
 */
using System;
using System.Text;
using System.Windows.Forms;

using System.IO;
using System.Management;
using System.Reflection;
using Microsoft.Win32;
using System.Xml;
using System.Runtime.InteropServices;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Hardware
{
    internal static class SystemIdentity
    {
        private static readonly string primaryValue;

        private static readonly string secondaryValue;

        private static bool? cachedState;

        /// <summary>
        /// Binds the ANSI entry point; only the serial number, returned through the ref argument,
        /// is used by this class.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetVolumeInformationA")]
        private static extern int GetVolumeInformation(
            string rootPathName,
            StringBuilder volumeNameBuffer,
            int volumeNameSize,
            ref uint volumeSerialNumber,
            int maximumComponentLength,
            int fileSystemFlags,
            StringBuilder fileSystemNameBuffer,
            int fileSystemNameSize);

        /// <summary>
        /// Enumerates every instance of the named WMI class and keeps the value from the last one
        /// whose boolean flag is true, so with two matches the later one wins and with none the
        /// default stays; a null flag makes the cast throw, which also yields the default.
        /// </summary>
        private static string GetAdapterAddress()
        {
            string rtn = ResourceStrings.dl(66);
            try
            {
                string wmiName = ResourceStrings.dl(186);
                ManagementClass mc = new ManagementClass(wmiName);
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    if ((bool)mo.GetPropertyValue(ResourceStrings.dl(231)))
                    {
                        rtn = mo.GetPropertyValue(ResourceStrings.dl(244)).ToString();
                    }
                }
            }
            catch
            {
                rtn = ResourceStrings.dl(66);
            }
            return rtn;
        }

        /// <summary>
        /// Keeps the property of the last instance enumerated; any exception, including ToString on
        /// a null property value, returns the default.
        /// </summary>
        private static string GetProcessorId()
        {
            string rtn = ResourceStrings.dl(66);
            try
            {
                string wmiName = ResourceStrings.dl(261);
                ManagementClass mc = new ManagementClass(wmiName);
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    rtn = mo.GetPropertyValue(ResourceStrings.dl(282)).ToString();
                }
            }
            catch
            {
                rtn = ResourceStrings.dl(66);
            }
            return rtn;
        }

        /// <summary>
        /// Uses a query string instead of a class name, with the same last-instance-wins and
        /// default-on-exception rules.
        /// </summary>
        private static string GetBoardSerial()
        {
            string rtn = ResourceStrings.dl(66);
            try
            {
                string query = ResourceStrings.dl(299);
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
                ManagementObjectCollection moc = searcher.Get();
                foreach (ManagementObject mo in moc)
                {
                    rtn = mo.GetPropertyValue(ResourceStrings.dl(67)).ToString();
                }
            }
            catch
            {
                rtn = ResourceStrings.dl(66);
            }
            return rtn;
        }

        private static string GetVolumeSerial()
        {
            uint serialNumber = 0;
            int maximumComponentLength = 0;
            int fileSystemFlags = 0;
            try
            {
                // A missing key or value throws a NullReferenceException here, which the catch
                // turns into the default.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(ResourceStrings.dl(348), false);
                string systemPath = key.GetValue(ResourceStrings.dl(397)).ToString();
                key.Close();
                // Keeps everything up to and including the first separator; for example, a
                // separator at index 2 gives a root of the first three characters.
                string root = systemPath.Substring(0, systemPath.IndexOf(ResourceStrings.dl(414)) + 1);
                int result = GetVolumeInformation(root, new StringBuilder(256), 256, ref serialNumber, maximumComponentLength, fileSystemFlags, new StringBuilder(256), 256);
                // A zero return from the call means failure, so the code falls through to the
                // default.
                if (result > 0)
                {
                    return serialNumber.ToString();
                }
            }
            catch
            {
            }
            return ResourceStrings.dl(66);
        }

        private static string CreateIdentityXml(string identifier)
        {
            // Attribute order is fixed; two of the attributes always carry the shared default
            // value rather than a probed one.
            StringWriter sw = new StringWriter();
            XmlTextWriter w = new XmlTextWriter(sw);
            w.WriteStartElement(ResourceStrings.dl(419));
            w.WriteAttributeString(ResourceStrings.dl(67), identifier);
            w.WriteAttributeString(ResourceStrings.dl(436), ResourceStrings.dl(66));
            w.WriteAttributeString(ResourceStrings.dl(441), ResourceStrings.dl(66));
            w.WriteAttributeString(ResourceStrings.dl(462), GetVolumeSerial());
            w.WriteAttributeString(ResourceStrings.dl(483), GetBoardSerial());
            w.WriteAttributeString(ResourceStrings.dl(504), ResourceStrings.dl(517));
            // The timestamp is written as the decimal string of a Windows file time.
            w.WriteAttributeString(ResourceStrings.dl(102), GetBuildDate().ToFileTimeUtc().ToString());
            w.WriteEndElement();
            w.Flush();
            w.Close();
            return sw.ToString();
        }

        private static DateTime GetBuildDate()
        {
            // Only the first 2048 bytes of the file are read; the number of bytes actually
            // returned is not checked.
            string filePath = Assembly.GetCallingAssembly().Location;
            byte[] fileBuffer = new byte[2048];
            Stream stream = null;
            try
            {
                stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                stream.Read(fileBuffer, 0, 2048);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }

            // Reads a 32-bit offset at 0x3C, then a 32-bit value 8 bytes past that offset, taken
            // as seconds since 1970; an offset that puts this read beyond the buffer makes
            // BitConverter throw, and nothing here catches it.
            int nextOffset = BitConverter.ToInt32(fileBuffer, 0x3C);
            int second = BitConverter.ToInt32(fileBuffer, nextOffset + 0x08);
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
            dt = dt.AddSeconds((double)second);
            // Only the whole hours of the local UTC offset are added, so an offset of +05:30
            // shifts the time by 5 hours.
            dt = dt.AddHours((double)TimeZone.CurrentTimeZone.GetUtcOffset(dt).Hours);
            return dt;
        }

        /// <summary>
        /// Assigns the readonly values once, before any member of this class is used.
        /// </summary>
        static SystemIdentity()
        {
            primaryValue = ResourceStrings.dl(558);
            secondaryValue = ResourceStrings.dl(639);
            cachedState = null;
        }
    }
}
