/*
 * Collects machine and build values through WMI, the registry, a Win32 volume call and the calling
 * assembly's PE header, and writes some of them as attributes of one XML element. Each lookup
 * catches its own exceptions and returns the value from c.u.cp(188) instead, so BuildIdentifiers
 * still produces output when a source fails.
 */
using System;
using System.IO;
using System.Management;
using System.Xml;
using BitConverter = System.BitConverter;
using DateTime = System.DateTime;
using Exception = System.Exception;

namespace d {
	internal static class MachineIdentity {
		private static readonly string firstSetting;
		private static readonly string secondSetting;
		private static bool? cachedResult;


		[System.Runtime.InteropServices.DllImport( "kernel32.dll", EntryPoint = "GetVolumeInformationA", CharSet = System.Runtime.InteropServices.CharSet.Ansi )]
		private static extern int GetVolumeInformation( string rootPathName, string volumeNameBuffer, int volumeNameSize, ref uint volumeSerialNumber, int maximumComponentLength, int fileSystemFlags, string fileSystemNameBuffer, int fileSystemNameSize );

		/// <summary>
		/// Scans every adapter instance and keeps the address of the last one whose flag property
		/// is true; any exception discards a found value and returns the fallback.
		/// </summary>
		private static string GetAdapterAddress() {
			string address = c.u.cp( 188 );

			try {
				ManagementClass adapters = new ManagementClass( c.u.cp( 308 ) );

				ManagementObjectCollection instances = adapters.GetInstances();

				foreach ( ManagementObject adapter in instances )
					if ( ( bool ) adapter.GetPropertyValue( c.u.cp( 353 ) ) )
						address = adapter.GetPropertyValue( c.u.cp( 366 ) ).ToString();
			} catch {
				address = c.u.cp( 188 );
			}

			return address;
		}


		/// <summary>
		/// Every processor instance overwrites the result, so on multi-processor machines the last
		/// instance returned wins.
		/// </summary>
		private static string GetProcessorId() {
			string processorId = c.u.cp( 188 );

			try {
				ManagementClass processors = new ManagementClass( c.u.cp( 383 ) );
				ManagementObjectCollection instances = processors.GetInstances();

				foreach ( ManagementObject processor in instances )
					processorId = processor.GetPropertyValue( c.u.cp( 404 ) ).ToString();
			} catch {
				processorId = c.u.cp( 188 );
			}

			return processorId;
		}


		private static string GetProductId() {
			string uuid = c.u.cp( 188 );

			try {
				ManagementObjectSearcher searcher = new ManagementObjectSearcher( c.u.cp( 421 ) );

				ManagementObjectCollection results = searcher.Get();

				foreach ( ManagementObject product in results )
					uuid = product.GetPropertyValue( c.u.cp( 189 ) ).ToString();
			} catch {
				uuid = c.u.cp( 188 );
			}

			return uuid;
		}


		/// <summary>
		/// Reads a path from a LocalMachine registry value and keeps it up to and including the
		/// first separator from c.u.cp(536); if the separator is at index 2, root is the first
		/// three characters.
		/// </summary>
		private static string GetVolumeSerial() {
			uint serial = 0;
			int componentLength = 0;
			string fileSystemName = null;
			int flags = 0;

			try {
				fileSystemName = c.u.cp( 188 );

				Microsoft.Win32.RegistryKey machine = Microsoft.Win32.Registry.LocalMachine;
				string keyPath = c.u.cp( 470 );
				bool writable = false;

				Microsoft.Win32.RegistryKey key = machine.OpenSubKey( keyPath, writable );
				string path = key.GetValue( c.u.cp( 519 ) ).ToString();
				key.Close();
				string root = path.Substring( 0, path.IndexOf( c.u.cp( 536 ) ) + 1 );
				// The serial arrives through the ref argument; a positive return means the call
				// succeeded, otherwise the fallback is returned.
				int result = GetVolumeInformation( root, root, 256, ref serial, componentLength, flags, fileSystemName, 256 );

				if ( result > 0 )
					return serial.ToString();
			} catch {
			}

			return c.u.cp( 188 );
		}


		/// <summary>
		/// The uuid argument and three computed values share one element; the volume, product and
		/// timestamp lookups run in attribute order each time this is called.
		/// </summary>
		private static string BuildIdentifiers( string uuid ) {
			StringWriter output = new StringWriter();
			XmlTextWriter writer = new XmlTextWriter( output );

			writer.WriteStartElement( c.u.cp( 541 ) );

			writer.WriteAttributeString( c.u.cp( 189 ), uuid );
			writer.WriteAttributeString( c.u.cp( 558 ), c.u.cp( 188 ) );
			writer.WriteAttributeString( c.u.cp( 563 ), c.u.cp( 188 ) );
			writer.WriteAttributeString( c.u.cp( 584 ), GetVolumeSerial() );
			writer.WriteAttributeString( c.u.cp( 605 ), GetProductId() );
			writer.WriteAttributeString( c.u.cp( 626 ), c.u.cp( 639 ) );
			writer.WriteAttributeString( c.u.cp( 224 ), GetLinkerTimestamp().ToFileTimeUtc().ToString() );

			writer.WriteEndElement();
			writer.Flush();
			writer.Close();

			return output.ToString();
		}


		/// <summary>
		/// Reads the first 2048 bytes of the calling assembly's file, then follows the PE layout:
		/// offset 60 holds the header offset, and 8 bytes past it sits the link time in seconds
		/// since 1970.
		/// </summary>
		private static DateTime GetLinkerTimestamp() {
			byte[] header;

			Stream stream = null;

			try {
				string location = System.Reflection.Assembly.GetCallingAssembly().Location;
				int size = 2048;

				byte[] buffer = new byte[ size ];
				stream = new FileStream( location, FileMode.Open, FileAccess.Read );

				stream.Read( buffer, 0, 2048 );

				header = buffer;
			} finally {
				if ( stream != null ) stream.Close();
			}

			// If headerOffset is 128, the timestamp is read from bytes 136 to 139, so the header
			// must lie within the 2048 bytes read.
			int headerOffset = BitConverter.ToInt32( header, 60 );
			int secondsSinceEpoch = BitConverter.ToInt32( header, headerOffset + 8 );
			DateTime timestamp = new DateTime( 1970, 1, 1, 0, 0, 0 );

			timestamp = timestamp.AddSeconds( secondsSinceEpoch );
			// Only the whole-hour part of the local offset is added; at +5:30, five hours are
			// added.
			timestamp = timestamp.AddHours( TimeZone.CurrentTimeZone.GetUtcOffset( timestamp ).Hours );

			return timestamp;
		}

		static MachineIdentity() {
			firstSetting = c.u.cp( 680 );
			secondSetting = c.u.cp( 761 );
			cachedResult = null;
		}
	}
}
