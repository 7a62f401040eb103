/*
 * Looks up strings by integer key in an embedded resource, loaded once by the static constructor
 * into a byte array. The key minus a fixed offset is a byte position where an entry starts: a
 * length prefix, then Base64 text whose decoded bytes are UTF-8. DecodeString reads the prefix,
 * decodes and interns the string, and caches it only when caching is enabled, which it is not as
 * configured here.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Reflection;

namespace Resources
{
	internal class StringTable
	{
        /// <summary>
        /// Configuration kept as text and parsed in the static constructor.
        /// </summary>
        private static readonly string cachingFlag, offsetText;
		private static readonly byte[] data;

		/// <summary>
		/// Created only when caching is enabled; otherwise it stays null and is never read.
		/// </summary>
		private static readonly Hashtable cache;
        
        /// <summary>
        /// Indicates if decoded string caching is turned on.
        /// </summary>
        private static readonly bool cachingEnabled;

        /// <summary>
        /// Offset that is subtracted from every passed key.
        /// </summary>
        private static readonly int offset;

        /// <summary>
        /// Returns the decoded string that corresponds to the integer value passed.
        /// </summary>
        /// <param name="id">the integer key</param>
        /// <returns>the decoded string</returns>
        public static string DecodeString(int id)
		{
            // After this subtraction the key is a byte position in data; with an offset of 8, key
            // 20 reads from position 12.
            id = id - offset;

            if (cachingEnabled)
            {
                object o = cache[id];
                string cached = (string)o;

                if (cached != null)
                    return cached;
            }

            int i = 0;
            int length, p;
            p = id;

            int lead = data[p++];

            // Prefix forms: high bit clear means one byte holding a length of 0 to 127; bits 10
            // mean a 14-bit length over two bytes; bits 11 mean a four-byte length using the low 5
            // bits of the lead. Example: lead 0x81 then 0x02 gives (0x01 << 8) | 0x02 = 258.
            if ((lead & 0x80) == 0)
            {
                length = lead;
                if (length == 0)
                    return String.Empty;
            }
            else if ((lead & 0x40) == 0)
            {
                length = ((lead & 0x3F) << 8) | data[p++];
            }
            else
            {
                i = (lead & 0x1F) << 24;
                i |= (int)data[p++] << 16;
                i |= (int)data[p++] << 8;

                length = i | (data[p++]);
            }

            // A failure in the Base64 or UTF-8 step, including a length running past the data,
            // returns null; a key pointing outside the data fails earlier in the prefix read and
            // throws.
            try
            {
                byte[] ba = System.Convert.FromBase64String(Encoding.UTF8.GetString(data, p, length));
                
                string s = String.Intern(Encoding.UTF8.GetString(ba, 0, ba.Length));

                if (cachingEnabled)
                {
                    try
                    {
                        // Add throws on a duplicate key, for example when the same id was cached
                        // by another caller first; the exception is ignored and the string is
                        // still returned.
                        cache.Add(id, s);
                    }
                    catch
                    {
                    }
                }

                return s;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Static constructor. Loads the string data from the assembly manifest.
        /// </summary>
		static StringTable()
		{
            cachingFlag = "0";
            offsetText = "8";
            data = null;
            cache = null;
            cachingEnabled = false;
            offset = 0;

            if (cachingFlag == "1")
            {
                cachingEnabled = true;
                cache = new Hashtable();
            }

            // A non-numeric offset text would throw here and make the whole type unusable.
            offset = System.Convert.ToInt32(offsetText);

            Assembly asm = Assembly.GetExecutingAssembly();

            // If this resource is missing, the type initializer fails and every later DecodeString
            // call throws TypeInitializationException.
            Stream sm = asm.GetManifestResourceStream("{d1d59b22-6fac-4156-a843-1cad8ae4ebf5}");
            if (sm == null)
                throw new NotSupportedException("The string table is not part of the project.");

            try
            {
                int size = System.Convert.ToInt32(sm.Length);
                data = new byte[size];
                // The buffer is sized from the stream length and filled with one Read call.
                sm.Read(data, 0, size);
                sm.Close();
            }
            finally
            {
                // Close has already run on success; Dispose here also releases the stream when
                // reading throws.
                if (sm != null)
                    sm.Dispose();
            }
        }
	}
}
