/*
 * Looks up strings by index in a byte table loaded once from an embedded assembly resource when
 * the type is first used. Each entry is a length prefix followed by Base64 text, which is decoded
 * to UTF-8, interned and optionally cached by position. The two attribute classes carry no data or
 * behaviour.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
namespace App.Strings {
internal class StringResources {
	private static readonly string cacheSetting = "0";
	private static readonly string offsetSetting = "96";
	private static readonly byte[] data;
	private static readonly Hashtable cache;
	private static readonly bool cacheEnabled;
	private static readonly int offset;
	public static string GetString(int index) {
		// Callers pass positions shifted by offset, so with offset 96 an index of 100 reads from
		// data[4].
		index = index - offset;
		if (cacheEnabled) {
			string cached = (string)cache[index];
			if (cached != null) {
				return cached;
			}
		}
		int position = index;
		int length = data[position++];
		// A clear high bit means the byte is the length itself, and zero gives an empty string. 10
		// in the top bits joins six bits with the next byte: 0x81,0x02 gives (1<<8)+2 = 258. 11
		// joins five bits with three more bytes.
		if ((length & 0x80) == 0) {
			if (length == 0) {
				return string.Empty;
			}
		} else if ((length & 0x40) == 0) {
			length = ((length & 0x3F) << 8) + data[position++];
		} else {
			length = ((length & 0x1F) << 24) + (data[position++] << 16) + (data[position++] << 8) + data[position++];
		}
		try {
			byte[] decoded = Convert.FromBase64String(Encoding.UTF8.GetString(data, position, length));
			string result = string.Intern(Encoding.UTF8.GetString(decoded, 0, decoded.Length));
			if (cacheEnabled) {
				try {
					// Add throws if another caller already stored this index, and the error is
					// ignored because the stored value is the same string.
					cache.Add(index, result);
				} catch {
				}
			}
			return result;
		} catch {
			// Any out-of-range read or malformed Base64 yields null rather than an exception.
			return null;
		}
	}
	static StringResources() {
		// Only "1" turns caching on; otherwise cache stays null and every call decodes again.
		if (cacheSetting == "1") {
			cacheEnabled = true;
			cache = new Hashtable();
		}
		offset = Convert.ToInt32(offsetSetting);
		Assembly assembly = Assembly.GetExecutingAssembly();
		Stream stream = assembly.GetManifestResourceStream("{8d88544d-539e-4cf9-81e7-2f3fee0b4d24}");
		try {
			// The whole resource is read into data in one step during type initialisation.
			int size = Convert.ToInt32(stream.Length);
			data = new byte[size];
			stream.Read(data, 0, size);
			stream.Close();
		} finally {
			if (stream != null) {
				stream.Dispose();
			}
		}
	}
}
}
namespace App.Strings {
	/// <summary>
	/// Empty marker attribute allowed on almost any target.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Assembly | System.AttributeTargets.Module | System.AttributeTargets.Class | System.AttributeTargets.Struct | System.AttributeTargets.Enum | System.AttributeTargets.Constructor | System.AttributeTargets.Method | System.AttributeTargets.Property | System.AttributeTargets.Field | System.AttributeTargets.Event | System.AttributeTargets.Interface | System.AttributeTargets.Parameter | System.AttributeTargets.Delegate)]
	internal sealed class TagAttribute : System.Attribute {
		public TagAttribute() {
		}
	}
	[System.AttributeUsage(System.AttributeTargets.Method)]
	internal class MethodTagAttribute : System.Attribute {
		public MethodTagAttribute() {
		}
	}
}
