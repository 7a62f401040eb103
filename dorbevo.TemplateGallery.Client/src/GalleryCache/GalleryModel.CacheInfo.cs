using System;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("dorbevo.Tests")]

namespace GalleryCache
{
    partial class GalleryModel
    {
        /// <summary>
        /// When the catalogue file was last read or written; null before either.
        /// </summary>
        internal DateTime? LastWriteTime { get; private set; }

        /// <summary>
        /// Folder the template files are unpacked to for dragging and adding to a solution.
        /// </summary>
        internal string CachePath { get { return StorageFolder + "Files"; } }
    }
}
