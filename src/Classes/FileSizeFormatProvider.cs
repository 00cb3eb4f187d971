/*
 * Formats byte counts for composite formatting: GetFormat returns this object as the custom
 * formatter, and Format scales the value by 1024 per unit step.
 */
using System;

namespace DreamboxManagerSuite.Classes
{
    /// <summary>
    /// Formats a byte count with the "fs" format (optionally "fsN" for N decimals) as B, KB, MB, GB or TB.
    /// </summary>
    public class FileSizeFormatProvider : IFormatProvider, ICustomFormatter
    {
        private static readonly string[] units = { "B", "KB", "MB", "GB", "TB" };

        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            // Any other format, or an argument that is not IConvertible, falls back to the
            // argument's own formatting, so ordinary placeholders still work with this provider.
            if (format == null || !format.StartsWith("fs") || !(arg is IConvertible))
                return arg is IFormattable ? ((IFormattable)arg).ToString(format, System.Globalization.CultureInfo.CurrentCulture) : Convert.ToString(arg);
            int decimals = format.Length > 2 ? int.Parse(format.Substring(2)) : 2;
            double size = Convert.ToDouble(arg);
            int unit = 0;
            // Example: 1536 with "fs" divides once to 1.5, unit KB, and gives "1.50 KB"; sizes
            // beyond TB stay in TB.
            while (size >= 1024 && unit < units.Length - 1)
            {
                size /= 1024;
                unit++;
            }
            return size.ToString("N" + decimals) + " " + units[unit];
        }
    }
}
