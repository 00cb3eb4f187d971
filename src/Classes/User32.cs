/*
 * Exposes the user32 DestroyIcon call, which frees icon handles that the shell returns.
 */
using System;
using System.Runtime.InteropServices;

namespace DreamboxManagerSuite.Classes
{
    public class User32
    {
        [DllImport("User32.dll")]
        public static extern int DestroyIcon(IntPtr hIcon);
    }
    
}
