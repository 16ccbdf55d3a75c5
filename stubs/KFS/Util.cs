// Stand-in for the KFS disk library: path and extension tests that the scanners share.
using System;

namespace KFS.Util
{
    public static class PathUtil
    {
        /// <summary>
        /// True where path lies in folder, such as C:\Docs\report.doc in C:\Docs or in C:\. An
        /// empty folder holds every path.
        /// </summary>
        public static bool IsUnder(string path, string folder)
        {
            if (string.IsNullOrEmpty(folder)) return true;
            return path.StartsWith(folder.TrimEnd('\\') + "\\", StringComparison.OrdinalIgnoreCase);
        }
    }
}

namespace KFS.ExtData
{
    public static class Extension
    {
        /// <summary>
        /// True where the file name ends in the extension, such as report.DOC for doc.
        /// </summary>
        public static bool Matches(string fileName, string extension)
        {
            return fileName.EndsWith("." + extension, StringComparison.OrdinalIgnoreCase);
        }
    }
}
