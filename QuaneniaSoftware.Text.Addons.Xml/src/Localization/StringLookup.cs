/*
 * Reads one manifest resource fully into a byte array in the static constructor, then decodes
 * single strings from it on demand. GetString subtracts size_ from the caller's index to get the
 * byte offset of a length-prefixed record. That record's payload is Base64 text, which decodes to
 * UTF-8 bytes. The resulting string is interned, and it is cached by offset only when optimized_
 * is set.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;

namespace Localization {

	/// <summary>
	/// Provides lookup of strings stored in an embedded resource.
	/// </summary>
	internal class StringLookup {

		#region Private Members

		private static readonly string Data_FilePosition =
			@"0";
		private static readonly string Data_Size =
			@"227";
		private static readonly string EmbeddedResourceName =
			@"{18d39c75-1675-41a1-9e34-9e9c92258164}";

		private static readonly byte[] data_ = null;
		private static readonly Hashtable internedStrings_ = null;
		private static readonly bool optimized_ = Data_FilePosition == "1";
		private static readonly int size_ = Convert.ToInt32(Data_Size);

		#endregion Private Members
		#region Constructor

		/// <summary>
		/// Initializes the <see cref="StringLookup"/> class.
		/// </summary>
		static StringLookup() {
			if (optimized_)
				internedStrings_ = new Hashtable();

			Assembly assembly = Assembly.GetExecutingAssembly();
			using (Stream stream = assembly.GetManifestResourceStream(EmbeddedResourceName)) {
				int length = Convert.ToInt32(stream.Length);
				data_ = new byte[length];
				stream.Read(data_, 0, length);
				stream.Close();
			}
		}

		#endregion Constructor
		#region Public Methods

		/// <summary>
		/// Gets a localized version of the requested message.
		/// </summary>
		/// <param name="index">The index of the message to retrieve.</param>
		/// <returns>The message; or <c>null</c> if it could not be read.</returns>
		public static string GetString(int index) {
			// Example: GetString(5349) reads the record at offset 5349 - 227 = 5122.
			index -= size_;
			if (optimized_) {
				object internedResult = internedStrings_[index];
				string result = internedResult as string;
				if (result != null)
					return result;
			}

			int pos = index;
			byte lengthPrefix = data_[pos++];
			int len;
			// If the high bit is clear, this one byte is the length (0 to 127); bits 10 give a
			// 14-bit length over two bytes (0x81 0x05 gives 261); bits 11 give a 29-bit length
			// over four bytes.
			if ((lengthPrefix & 0x80) == 0) {
				len = lengthPrefix;
				if (len == 0)
					return String.Empty;
			}
			else if ((lengthPrefix & 0x40) == 0)
				len = ((lengthPrefix & 0x3f) << 8) + data_[pos++];
			else
				len = ((lengthPrefix & 0x1f) << 24) + (data_[pos++] << 16) + (data_[pos++] << 8) + data_[pos++];

			// Any decoding failure, including malformed Base64, returns null instead of throwing.
			try {
				byte[] resultBytes = Convert.FromBase64String(Encoding.UTF8.GetString(data_, pos, len));
				string value = String.Intern(Encoding.UTF8.GetString(resultBytes, 0, resultBytes.Length));
				if (optimized_) {
					try {
						// Adding a key that is already present throws; the catch ignores it and
						// the value is still returned.
						internedStrings_.Add(index, value);
					}
					catch {
					}
				}

				return value;
			}
			catch {
				return null;
			}
		}

		#endregion Public Methods

	}
}
