/*
 * Builds an XML header string for a product key, tagging it with machine identifiers and the
 * calling assembly's link time. ExtractHeader writes one productkey element, calling GetOsInfo for
 * a volume serial, GetPdSerialNumber for a disk serial and RetrieveLinkerTimestamp for the build
 * time. Each hardware helper catches its own exceptions and returns an empty string, so a header
 * is still produced when WMI, the registry or the volume call fails.
 */
using System.Runtime.InteropServices;
using System;
using System.Management;
using System.Xml;
using System.IO;

namespace dorbevo.Modelling.UseCases
{
    static class ProductHeader
    {
        static readonly string kernelLibrary
            = "kernel32.dll";
        static readonly string versionLibrary
            = "VERSION.dll";
        static bool? cachedResult
            = null;


        /// <summary>
        /// Retrieves information about the file system and volume associated with the specified root directory.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetVolumeInformationA")]
        private static extern int GetVolumeInformationA(string RootPathName,
         string VolumeNameBuffer, int VolumeNameSize, ref uint VolumeSerialNumber,
         int MaximumComponentLength, int FileSystemFlags,
         string FileSystemNameBuffer, int FileSystemNameSize);

        #region Methods for getting motherboard information

        /// <summary>
        /// Gets the motherboard manufacturer
        /// </summary>
        private static string GetMBManufacturer()
        {
            try
            {
                ManagementClass mc = new ManagementClass("Win32_baseboard");
                ManagementObjectCollection moc = mc.GetInstances();
                string manufacturer = "";
                foreach (ManagementObject mo in moc)
                {
                    // Only a board flagged as hosting board sets the result; if several are
                    // flagged the last one wins, and if none are it stays empty.
                    if ((bool)mo.GetPropertyValue("HostingBoard"))
                    {
                        manufacturer = mo.GetPropertyValue("Manufacturer").ToString();
                    }
                }
                return manufacturer;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Gets the motherboard model
        /// </summary>
        private static string GetMBModel()
        {
            try
            {
                ManagementClass mc = new ManagementClass("Win32_baseboard");
                ManagementObjectCollection moc = mc.GetInstances();
                string model = "";
                foreach (ManagementObject mo in moc)
                {
                    // Every instance overwrites model, so the last baseboard enumerated decides
                    // the result; with no instances it stays empty.
                    model = mo.GetPropertyValue("Model").ToString();
                }
                return model;
            }
            catch
            {
                return "";
            }
        }

        #endregion

        #region Methods for getting the OS's information

        /// <summary>
        /// Gets the serial number of the volume that holds the first entry of the system path
        /// </summary>
        private static string GetOsInfo()
        {
            uint VolSerial = 0;
            int re;
            string nea = "";

            try
            {
                string subKey = "SYSTEM\\CurrentControlSet\\Control\\Session Manager\\Environment";
                Microsoft.Win32.RegistryKey HKLM = Microsoft.Win32.Registry.LocalMachine;
                // A missing key or Path value leads to a null dereference below, which the catch
                // turns into an empty result.
                Microsoft.Win32.RegistryKey Reg = HKLM.OpenSubKey(subKey, false);

                string obj = Reg.GetValue("Path").ToString();
                Reg.Close();

                // Keeps the Path text up to and including its first backslash, so
                // "C:\Windows\system32;..." gives "C:\", the root the volume call expects; with no
                // backslash IndexOf is -1 and the root is empty.
                string starting = obj.Substring(0, obj.IndexOf("\\") + 1);

                re = GetVolumeInformationA(starting, starting, 0x100,
                    ref VolSerial, 0, 0, nea, 0x100);

                // Only the serial number is used; a zero return means failure and falls through to
                // the empty result.
                if (re > 0)
                    return (VolSerial.ToString());
            }
            catch { }
            return "";
        }
        #endregion
        #region Method for getting the physical disk's serial number

        /// <summary>
        /// Gets the physical disk's serial number
        /// </summary>
        private static string GetPdSerialNumber()
        {
            try
            {
                String serial = "";
                ManagementObjectSearcher moSearcher = new ManagementObjectSearcher("Select * from Win32_DiskDrive");
                ManagementObjectCollection moCollection = moSearcher.Get();
                foreach (ManagementObject mo in moCollection)
                {
                    // Each drive overwrites serial, so the last one enumerated wins; a drive whose
                    // SerialNumber is null makes ToString throw and the method returns empty.
                    serial = mo.GetPropertyValue("SerialNumber").ToString();
                }
                return (serial);
            }
            catch
            {
                return "";
            }
        }
        #endregion

        private static string ExtractHeader(string productkey)
        {

            // The element is built in memory; Flush and Close must run before ToString so the
            // closing tag is included.
            StringWriter stringWriter = new StringWriter();
            XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter);
            xmlWriter.WriteStartElement("productkey");

            xmlWriter.WriteAttributeString("SerialNumber", productkey);
            xmlWriter.WriteAttributeString("cpuserial", "");
            xmlWriter.WriteAttributeString("diskserial", "");
            // motherboardserial receives the volume serial and motherboardmodel the disk serial,
            // while cpuserial and diskserial stay empty and motherboardmanufacturer is fixed to
            // "---".
            xmlWriter.WriteAttributeString("motherboardserial", GetOsInfo());
            xmlWriter.WriteAttributeString("motherboardmodel", GetPdSerialNumber());
            xmlWriter.WriteAttributeString("motherboardmanufacturer", "---");
            // The link time is stored as a Windows file time, a count of 100-nanosecond ticks
            // since 1601.
            xmlWriter.WriteAttributeString("proddate", RetrieveLinkerTimestamp().ToFileTimeUtc().ToString());
            xmlWriter.WriteEndElement();
            xmlWriter.Flush();
            xmlWriter.Close();

            return stringWriter.ToString();
        }





        static DateTime RetrieveLinkerTimestamp()
        {

            byte[] filebuffer;
            int locationhit;
            int time;
            DateTime epv;

            string filePath = System.Reflection.Assembly.GetCallingAssembly().Location;

            // Only the first 2048 bytes are read, so the header fields below must lie inside that
            // range.
            filebuffer = new byte[2048];

            using (var s = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                s.Read(filebuffer, 0, 2048);
            }

            // In the PE file layout, offset 60 holds the position of the PE header, and 8 bytes
            // past its start lies the link time in seconds since 1970.
            locationhit = BitConverter.ToInt32(filebuffer, 60);
            time = BitConverter.ToInt32(filebuffer, locationhit + 8);

            epv = new DateTime(1970, 1, 1, 0, 0, 0);
            epv = epv.AddSeconds(time);
            // Only the whole-hour part of the local offset is added, so an offset of +5:30 shifts
            // the time by 5 hours.
            epv = epv.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(epv).Hours);

            return epv;
        }
    }
}
