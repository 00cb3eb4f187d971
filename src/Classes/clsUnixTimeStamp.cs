/*
 * Converts receiver timestamps by adding the seconds to the UTC Unix epoch and shifting the result
 * to local time. The string helpers format that local value with the current culture's short or
 * long patterns.
 */
using System;

namespace DreamboxManagerSuite.Classes
{
    /// <summary>
    /// Unix seconds as the receiver sends them, turned into local time.
    /// </summary>
    public static class clsUnixTimeStamp
    {
        public static DateTime Timestamp2Date(int timestamp)
        {
            // E.g. 3600 becomes one hour after the epoch in UTC, then moved to the machine's time
            // zone.
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(timestamp).ToLocalTime();
        }

        public static string Timestamp2TimeString(int timestamp)
        {
            return Timestamp2Date(timestamp).ToShortTimeString();
        }

        public static string Timestamp2DateString(int timestamp)
        {
            return Timestamp2Date(timestamp).ToShortDateString();
        }

        public static string Timestamp2LongDateString(int timestamp)
        {
            return Timestamp2Date(timestamp).ToLongDateString();
        }
    }
}
