/*
 * Gets file-type and folder icons through shell32's SHGetFileInfo, building the flags from the
 * chosen size and selection state and, for folders, the open state. Both lookups pass
 * SHGFI_USEFILEATTRIBUTES with a fixed attribute, so no real file or folder is touched. When
 * shell32.dll cannot be loaded, DrawIcon paints a simple page or folder instead. Icons from the
 * shell are cloned and their handles freed with DestroyIcon.
 */
using System.Drawing;
using System.Runtime.InteropServices;

namespace DreamboxManagerSuite.Classes
{
    class clsIconReader
    {
        /// <summary>
        /// Open adds SHGFI_OPENICON in GetFolderIcon; Closed adds nothing.
        /// </summary>
        public enum FolderType
        {
            Open,
            Closed
        }

        /// <summary>
        /// Small adds SHGFI_SMALLICON; Large adds SHGFI_LARGEICON, which is zero and so leaves the
        /// flags unchanged.
        /// </summary>
        public enum IconSize
        {
            Large,
            Small
        }

        /// <summary>
        /// name can be any path or just an extension, because with FILE_ATTRIBUTE_NORMAL and
        /// SHGFI_USEFILEATTRIBUTES the shell does not need the file to exist.
        /// </summary>
        public static Bitmap GetFileIcon(string name, IconSize size, bool selected)
        {
            Shell32.SHFILEINFO shfi = new Shell32.SHFILEINFO();
            uint flags = Shell32.SHGFI_ICON | Shell32.SHGFI_TYPENAME | Shell32.SHGFI_USEFILEATTRIBUTES;

            // The flags are combined with += rather than |, which gives the same result only
            // because each added flag is a separate bit not already set. For a small selected
            // icon, 0x510 plus 0x10000 plus 0x1 gives 0x10511.
            if (selected)
                flags += Shell32.SHGFI_SELECTED;

            if (IconSize.Small == size)
                flags += Shell32.SHGFI_SMALLICON;
            else
                flags += Shell32.SHGFI_LARGEICON;

            try
            {
                Shell32.SHGetFileInfo(name,
                    Shell32.FILE_ATTRIBUTE_NORMAL,
                    ref shfi,
                    (uint)Marshal.SizeOf(shfi),
                    flags);
            }
            catch (System.DllNotFoundException)
            {
                // Only a missing DLL falls back to a drawn page icon; other exceptions from the
                // call are not caught here.
                return DrawIcon(size, false).ToBitmap();
            }

            // Clone first so the handle can be destroyed right after while the returned image
            // stays valid; the clone is disposed once the bitmap is made.
            using (Icon icon = (Icon)Icon.FromHandle(shfi.hIcon).Clone())
            {
                User32.DestroyIcon(shfi.hIcon);
                return icon.ToBitmap();
            }
        }

        public static Icon GetFolderIcon(IconSize size, FolderType folderType, bool selected)
        {
            Shell32.SHFILEINFO shfi = new Shell32.SHFILEINFO();
            uint flags = Shell32.SHGFI_ICON | Shell32.SHGFI_USEFILEATTRIBUTES;

            if (selected)
                flags += Shell32.SHGFI_SELECTED;

            if (FolderType.Open == folderType)
                flags += Shell32.SHGFI_OPENICON;

            if (IconSize.Small == size)
                flags += Shell32.SHGFI_SMALLICON;
            else
                flags += Shell32.SHGFI_LARGEICON;

            try
            {
                // A null path with FILE_ATTRIBUTE_DIRECTORY asks for the generic folder icon.
                Shell32.SHGetFileInfo(null,
                    Shell32.FILE_ATTRIBUTE_DIRECTORY,
                    ref shfi,
                    (uint)Marshal.SizeOf(shfi),
                    flags);
            }
            catch (System.DllNotFoundException)
            {
                return DrawIcon(size, true);
            }

            // Copy (clone) the returned icon to a new object, thus allowing us to 
            // call DestroyIcon immediately
            Icon icon = (Icon)Icon.FromHandle(shfi.hIcon).Clone();
            // Unlike in GetFileIcon, the clone is handed to the caller, who then owns its
            // disposal.
            User32.DestroyIcon(shfi.hIcon);
            return icon;
        }

        /// <summary>
        /// Stands in where shell32 is missing (mono off Windows): a plain folder or page.
        /// </summary>
        private static Icon DrawIcon(IconSize size, bool folder)
        {
            // The shapes are drawn on a 16-unit grid and scaled, so at 32 pixels the scale is 2
            // and every coordinate doubles.
            int pixels = (IconSize.Small == size) ? 16 : 32;
            using (Bitmap bm = new Bitmap(pixels, pixels))
            {
                using (Graphics gr = Graphics.FromImage(bm))
                {
                    gr.ScaleTransform(pixels / 16f, pixels / 16f);
                    if (folder)
                    {
                        gr.FillRectangle(Brushes.Goldenrod, 1, 2, 6, 3);
                        gr.FillRectangle(Brushes.Gold, 1, 4, 14, 10);
                        gr.DrawRectangle(Pens.DarkGoldenrod, 1, 4, 14, 10);
                    }
                    else
                    {
                        gr.FillRectangle(Brushes.White, 3, 1, 10, 14);
                        gr.DrawRectangle(Pens.Gray, 3, 1, 10, 14);
                    }
                }
                // The icon wraps the handle from GetHicon, which stays valid after the using block
                // disposes the bitmap.
                return Icon.FromHandle(bm.GetHicon());
            }
        }
    }
}
