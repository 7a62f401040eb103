using System;
using System.Globalization;
using System.IO;

namespace Controls
{
    internal static partial class AppDataLocation
    {
        /// <summary>
        /// Appends one line, the format filled with the arguments, to the log file in AppDataFolder.
        /// </summary>
        internal static void Log(string format, params object[] args)
        {
            lock (syncRoot)
            {
                if (filePath == null)
                {
                    Directory.CreateDirectory(AppDataFolder);
                    filePath = Path.Combine(AppDataFolder, "T4Editor.log");
                }
                string text = args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args);
                File.AppendAllText(filePath, DateTime.Now.ToString("s", CultureInfo.InvariantCulture) + " " + text + Environment.NewLine);
            }
        }
    }
}
