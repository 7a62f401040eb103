/*
 * Strings are pulled by number from one byte table, which the static constructor reads whole from
 * an embedded resource before any call, throwing if the resource is absent. ResolveString shifts
 * the number by a fixed offset and reads a 1-, 2- or 4-byte length prefix. It then takes that many
 * bytes as UTF-8 text, Base64-decodes them and decodes the result as UTF-8 again, interning it.
 * Any failure yields null. A Hashtable cache keyed by the shifted index is used only when the
 * switch text is "1".
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections;

namespace Support
{
	/// <summary>
	/// The embedded string manager class.
	/// </summary>
	internal class StringResolver
	{
		private static readonly string cacheSwitch;
		private static readonly string offsetText;
		private static readonly byte[] data;
		private static readonly Hashtable cache;
		private static readonly bool useCache;
		private static readonly int offset;

		public static string ResolveString(int index)
		{
			// With offset 35, index 40 starts reading at byte 5 of data.
			index = index - offset;
			if (useCache)
			{
				string cached = (string)cache[index];
				if (cached != null)
				{
					return cached;
				}
			}

			int length = 0;
			int position = index;
			int lead = data[position++];
			// Lead byte below 0x80: it is the length itself, 0 to 127.
			if ((lead & 0x80) == 0)
			{
				length = lead;
				if (length == 0)
				{
					return string.Empty;
				}
			}
			else if ((lead & 0x40) == 0)
			{
				// Lead 10xxxxxx gives a 14-bit length: lead 0x81 then 0x10 gives (1 << 8) + 16 =
				// 272.
				length = ((lead & 0x3F) << 8) + data[position++];
			}
			else
			{
				// Lead 11xxxxxx uses its low five bits plus three more bytes, a 29-bit length.
				int high = (lead & 0x1F) << 24;
				high = high + (data[position++] << 16);
				length = high + (data[position++] << 8) + data[position++];
			}

			string result;
			try
			{
				byte[] decoded = Convert.FromBase64String(System.Text.Encoding.UTF8.GetString(data, position, length));
				string value = string.Intern(System.Text.Encoding.UTF8.GetString(decoded, 0, decoded.Length));
				if (useCache)
				{
					try
					{
						// Add throws on an existing key; that is ignored so the value is still
						// returned.
						cache.Add(index, value);
					}
					catch
					{
					}
				}
				result = value;
			}
			catch
			{
				result = null;
			}
			return result;
		}

		static StringResolver()
		{
			cacheSwitch = "0";
			offsetText = "35";
			data = null;
			cache = null;
			useCache = false;
			offset = 0;
			// With the switch text "0", the cache stays off and null.
			if (cacheSwitch == "1")
			{
				useCache = true;
				cache = new Hashtable();
			}
			offset = Convert.ToInt32(offsetText);
			Assembly assembly = Assembly.GetExecutingAssembly();
			Stream stream = assembly.GetManifestResourceStream("{0f50f663-1b3f-4931-b3a3-11452a25c547}");
			if (stream == null)
				throw new NotSupportedException("The string table is not part of the project.");
			try
			{
				int size = Convert.ToInt32(stream.Length);
				data = new byte[size];
				stream.Read(data, 0, size);
				stream.Close();
			}
			finally
			{
				if (stream != null)
				{
					((IDisposable)stream).Dispose();
				}
			}
		}

		public StringResolver()
		{}
	}
}
