using System;

namespace DreamboxManagerSuite.Classes
{
    public static class ExtensionMethods
    {
        public static string ToFileSize(this double source)
        {
            // The fs format text is interpreted by FileSizeFormatProvider, not by standard double
            // formatting.
            return String.Format(new FileSizeFormatProvider(), "{0:fs}", source);
        }
    }
}
