/*
 * Looks up an extension's type name and small icon. The type name comes through the registry's
 * two-step class lookup; the icon comes from the shell, taken by name alone.
 */
using Microsoft.Win32;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace UndoIt
{
    /// <summary>
    /// What Windows knows of a file extension: its type name and icon. SystemName is empty for a
    /// name without an extension.
    /// </summary>
    public class ExtensionInfo
    {
        public string SystemName { get; private set; }
        public string FriendlyName { get; private set; }
        public ImageSource Image { get; private set; }
        public bool UnrecognisedExtension { get; private set; }

        public ExtensionInfo(string _extension)
        {
            // Drops any leading dots and upper-cases the rest, so ".jpg" becomes "JPG"; an empty
            // result leaves every other property unset.
            SystemName = _extension.TrimStart('.').ToUpperInvariant();
            if (SystemName.Length == 0)
            {
                return;
            }
            // The extension is used as given, so ".jpg" is looked up under HKEY_CLASSES_ROOT\.jpg;
            // that key's default value names a second key, whose default value is the type name.
            string progId = Registry.ClassesRoot.OpenSubKey(_extension)?.GetValue("") as string;
            string typeName = progId == null ? null : Registry.ClassesRoot.OpenSubKey(progId)?.GetValue("") as string;
            // A missing key or value at either step marks the extension unrecognised, and the name
            // falls back to, for example, "JPG File".
            UnrecognisedExtension = typeName == null;
            FriendlyName = typeName ?? SystemName + " File";
            Image = GetIcon(_extension);
        }

        /// <summary>
        /// The layout and the two fixed string lengths mirror the shell's SHFILEINFO, whose size is
        /// passed in alongside it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        private const uint SHGFI_ICON = 0x100, SHGFI_SMALLICON = 0x1, SHGFI_USEFILEATTRIBUTES = 0x10, FILE_ATTRIBUTE_NORMAL = 0x80;

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// The shell's small icon for the extension.
        /// </summary>
        private static ImageSource GetIcon(string _extension)
        {
            var info = new SHFILEINFO();
            // With SHGFI_USEFILEATTRIBUTES the shell answers from the name and the normal-file
            // attribute, without any file on disk.
            SHGetFileInfo(_extension, FILE_ATTRIBUTE_NORMAL, ref info, (uint)Marshal.SizeOf(info), SHGFI_ICON | SHGFI_SMALLICON | SHGFI_USEFILEATTRIBUTES);
            if (info.hIcon == IntPtr.Zero)
            {
                return null;
            }
            BitmapSource icon = Imaging.CreateBitmapSourceFromHIcon(info.hIcon, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            // The icon handle belongs to the caller, so it is destroyed once the bitmap has been
            // made from it.
            DestroyIcon(info.hIcon);
            // Freezing makes the bitmap usable from threads other than the one that created it.
            icon.Freeze();
            return icon;
        }
    }
}
