using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace dorbevo.Modelling.StateDiagrams
{
    /// <summary>
    /// Provides the strings kept in the embedded string table.
    /// </summary>
    internal static class StringTable
    {
        private const string ResourceName = "{0b202909-5760-4450-a6f0-633d2370056f}";
        private const int Offset = 13;

        private static readonly byte[] data;

        static StringTable()
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourceName))
            {
                int length = Convert.ToInt32(stream.Length);
                data = new byte[length];
                stream.Read(data, 0, length);
            }
        }

        /// <summary>
        /// Gets the string stored under the given id.
        /// </summary>
        /// <param name="id">Id of the string.</param>
        /// <returns>The string, or null if it cannot be read.</returns>
        public static string Get(int id)
        {
            // Ids are byte positions in the table shifted by Offset; for example id 20 reads from
            // byte 7.
            int index = id - Offset;
            int length;
            int first = data[index++];
            // The first byte gives the length: high bit clear means a length of 0 to 127 in one
            // byte; bits 10 mean 14 bits over two bytes; bits 11 mean 29 bits over four bytes.
            if ((first & 0x80) == 0)
            {
                length = first;
                if (length == 0)
                    return string.Empty;
            }
            else if ((first & 0x40) == 0)
            {
                // For example the bytes 0x81 0x02 give (1 << 8) + 2 = 258.
                length = ((first & 0x3F) << 8) + data[index++];
            }
            else
            {
                length = ((first & 0x1F) << 24) + (data[index++] << 16) + (data[index++] << 8) + data[index++];
            }

            try
            {
                // The stored text is Base64 of UTF-8. A decode failure gives null, and Intern
                // makes repeated lookups share one instance.
                byte[] bytes = Convert.FromBase64String(Encoding.UTF8.GetString(data, index, length));
                return string.Intern(Encoding.UTF8.GetString(bytes, 0, bytes.Length));
            }
            catch
            {
                return null;
            }
        }
    }
}
