/*
 * Holds one EPG event as a service entry plus its event id, turning the inherited start and
 * duration into dates and merging the two description texts for display.
 */
using System;

namespace DreamboxManagerSuite.Classes
{
    /// <summary>
    /// One event of /web/epgservice or /web/epgsearch: a service event with its event id.
    /// </summary>
    public class clsEPGData : clsService
    {
        private int? e2eventid;

        public clsEPGData(string servicereference, string servicename, int? start, int? duration, string title, string descriptionextended, string description, int? eventid)
            : base(servicereference, servicename, start, duration, title, descriptionextended, description)
        {
            e2eventid = eventid;
        }

        public int? E2EventID
        {
            get { return e2eventid; }
        }

        public DateTime E2EventStartDate
        {
            get { return clsUnixTimeStamp.Timestamp2Date(Convert.ToInt32(e2eventstart)); }
        }

        public DateTime E2EventEndDate
        {
            // The end timestamp is the start plus the duration, so a start of 1000 and a duration
            // of 1800 give 2800.
            get { return clsUnixTimeStamp.Timestamp2Date(Convert.ToInt32(e2eventstart + e2eventduration)); }
        }

        /// <summary>
        /// The text drawn under the title: description and extended description, each once.
        /// </summary>
        public string DisplayDescription
        {
            get
            {
                // A missing or duplicate extended text shows the description alone, which may
                // itself be empty; with only the extended text present it stands alone; otherwise
                // both are shown, separated by a newline.
                if (string.IsNullOrEmpty(e2eventdescriptionextended) || e2eventdescriptionextended == e2eventdescription)
                    return e2eventdescription;
                if (string.IsNullOrEmpty(e2eventdescription))
                    return e2eventdescriptionextended;
                return e2eventdescription + "\n" + e2eventdescriptionextended;
            }
        }
    }
}
