/*
 * Declares shell32 interop: flag and attribute constants, the SHFILEINFO structure that
 * SHGetFileInfo fills, and a helper that asks the shell for the type name of a file extension.
 * GetFileTypeName sets SHGFI_USEFILEATTRIBUTES, so the shell answers from the name and attributes
 * it is given instead of looking for a file on disk.
 */
using System;
using System.Runtime.InteropServices;

namespace DreamboxManagerSuite.Classes
{
    public class Shell32
    {
        public const uint SHGFI_ICON = 0x000000100; // get icon
        public const uint SHGFI_SELECTED = 0x00010000; // show icon in selected state
        public const uint SHGFI_LARGEICON = 0x000000000; // get large icon
        public const uint SHGFI_SMALLICON = 0x000000001; // get small icon

        public const uint SHGFI_OPENICON = 0x000000002; // get open icon

        /// <summary>
        /// With this flag the path need not exist; the shell uses the dwFileAttributes passed in
        /// instead of reading the file.
        /// </summary>
        public const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;

        public const uint FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
        public const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;

        public const uint SHGFI_TYPENAME = 0x000000400; // get type name

        /// <summary>
        /// The field order and the fixed string sizes define the layout the native call writes
        /// into, and callers pass Marshal.SizeOf of this struct as cbSizeFileInfo.
        /// </summary>
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        };

        [DllImport("shell32.dll")]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes,
                ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

        public static string GetFileTypeName(string extension)
        {
            SHFILEINFO shfi = new SHFILEINFO();
            uint flags = Shell32.SHGFI_TYPENAME | Shell32.SHGFI_USEFILEATTRIBUTES;
            uint attributes = FILE_ATTRIBUTE_NORMAL;

            // The return value is not checked; the result is read straight from szTypeName.
            Shell32.SHGetFileInfo(extension, attributes, ref shfi, (uint)Marshal.SizeOf(shfi), flags);
            return shfi.szTypeName;
        }
    }
}
