/*
 * Holds one recording of /web/movielist in fields that the constructor sets once and that are
 * never changed after that. Its properties build display strings from those fields: the title with
 * its channel, a local date and time from Unix seconds, and a formatted file size. The class is
 * marked Serializable, so its objects can be stored or carried as serialized data.
 */
using System;

namespace DreamboxManagerSuite.Classes
{
    /// <summary>
    /// One recording of /web/movielist. Its full type name is the drag format of the movie list.
    /// </summary>
    [Serializable]
    public class clsMovie
    {
        private string e2servicereference;
        private string e2title;
        private string e2description;
        private string e2descriptionextended;
        private string e2servicename;
        /// <summary>
        /// Null when the receiver sent no time that could be parsed; DateTimeString then returns an
        /// empty string instead of a date.
        /// </summary>
        private int? e2time;
        private string e2length;
        private long e2filesize;
        private string e2filename;

        public clsMovie(string servicereference, string title, string description, string descriptionextended, string servicename, int? time, string length, long filesize, string filename)
        {
            e2servicereference = servicereference;
            e2title = title;
            e2description = description;
            e2descriptionextended = descriptionextended;
            e2servicename = servicename;
            e2time = time;
            e2length = length;
            e2filesize = filesize;
            e2filename = filename;
        }

        public string ServiceReference
        {
            get { return e2servicereference; }
        }

        public string Title
        {
            get { return e2title; }
        }

        /// <summary>
        /// The title with the channel it was recorded from.
        /// </summary>
        public string GridTitle
        {
            // An empty channel name leaves the plain title; e.g. title "News" and channel "ZDF"
            // give "News (ZDF)".
            get { return e2servicename.Length > 0 ? string.Format("{0} ({1})", e2title, e2servicename) : e2title; }
        }

        public string Description
        {
            get { return e2description; }
        }

        public string DescriptionExtended
        {
            get { return e2descriptionextended; }
        }

        public string DateTimeString
        {
            get
            {
                if (!e2time.HasValue)
                    return "";
                // Joins the long local date and the short local time, both converted through
                // clsUnixTimeStamp from the same seconds value.
                return string.Format("{0} {1}", clsUnixTimeStamp.Timestamp2LongDateString(e2time.Value), clsUnixTimeStamp.Timestamp2TimeString(e2time.Value));
            }
        }

        public string Length
        {
            get { return e2length; }
        }

        public string FileSizeMB
        {
            // Cast to double so the size can go through the ToFileSize extension; the displayed
            // unit and format come from that method.
            get { return ((double)e2filesize).ToFileSize(); }
        }

        /// <summary>
        /// The full path on the receiver, e.g. "/hdd/movie/20090101 2000 - ZDF - X.ts".
        /// </summary>
        public string FileName
        {
            get { return e2filename; }
        }
    }
}
