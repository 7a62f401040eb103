/*
 * A static constructor fixes the local application data folder once per process, sets filePath to
 * null and gives syncRoot a fresh object.
 */
using Support;
using System;

namespace Controls
{
    internal static partial class AppDataLocation
    {
        internal static string AppDataFolder;

        private static string filePath;

        private static object syncRoot;

        static AppDataLocation()
        {
            // The two parts are joined by plain string concatenation, so the resolved suffix has
            // to supply its own leading path separator.
            AppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + StringResolver.ResolveString(101853);
            filePath = null;
            syncRoot = new object();
        }
    }
}
