using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.IO.Compression;


namespace dorbevo.TemplateGallery.Util
{
    /// <summary>
    /// Text is always converted as UTF-8, so UnzipToString reads back exactly what Zip(string)
    /// produced.
    /// </summary>
    public static class CompressionUtils
    {

        /// <summary>
        /// Convert and make a zip of the given string
        /// </summary>
        /// <param name="str"></param>
        /// <returns>zipped bytes</returns>
        public static Byte[] Zip(string str)
        {
            return Zip(Encoding.UTF8.GetBytes(str));
        }



        /// <summary>
        /// Convert and make a zip of the given bytes
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns>zipped bytes</returns>
        public static Byte[] Zip(Byte[] bytes)
        {
            // A null array throws ArgumentNullException. Empty input still yields a gzip header
            // and footer and unzips back to an empty array.
            using(var msi = new MemoryStream(bytes)) {
                using (var mso = new MemoryStream())
                {
                    using (var gs = new GZipStream(mso, CompressionMode.Compress))
                    {
                        msi.CopyTo(gs);
                    }

                    // ToArray is called only after the GZipStream is disposed, because the footer
                    // is written on dispose. ToArray still works on the MemoryStream the
                    // GZipStream closed.
                    return mso.ToArray();
                }
            }
        }


        /// <summary>
        /// Convert and make a unzip of the given bytes
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns>unzipped string</returns>
        public static string UnzipToString(Byte[] bytes)
        {
            return Encoding.UTF8.GetString(Unzip(bytes));
        }

        /// <summary>
        /// Convert and make a unzip of the given bytes
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns>unzipped bytes</returns>
        public static Byte[] Unzip(Byte[] bytes)
        {
            using (var msi = new MemoryStream(bytes))
            {
                using (var mso = new MemoryStream())
                {
                    using (var gs = new GZipStream(msi, CompressionMode.Decompress))
                    {
                        // Input that is not gzip data throws InvalidDataException.
                        gs.CopyTo(mso);
                    }

                    return mso.ToArray();
                }
            }
        }
    }
}
