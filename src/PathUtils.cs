using System.IO;
using System.Linq;

namespace UndoIt
{
    public static class PathUtils
    {
        /// <summary>
        /// Replaces each character that a file name may not hold with an underscore.
        /// </summary>
        public static string MakeFileNameValid(string _name)
        {
            char[] invalid = Path.GetInvalidFileNameChars();
            return new string(_name.Select(c => invalid.Contains(c) ? '_' : c).ToArray());
        }
    }
}
