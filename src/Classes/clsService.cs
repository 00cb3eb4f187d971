/*
 * Holds one service with an optional current event: a reference and name, plus the event's start,
 * duration, title and descriptions. Start and duration are nullable, so the display properties
 * check both and give an empty string when either is missing. Times are formatted through
 * clsUnixTimeStamp.
 */
using System;

namespace DreamboxManagerSuite.Classes
{
    public class clsService
    {
        protected string e2eventservicereference;
        protected string e2eventservicename;
        /// <summary>
        /// Start is a timestamp passed to clsUnixTimeStamp; duration is in the same seconds and is
        /// added to it for the end. Both are null when no event is known.
        /// </summary>
        protected int? e2eventstart;
        protected int? e2eventduration;
        protected string e2eventtitle;
        protected string e2eventdescriptionextended;
        protected string e2eventdescription;

        public clsService(
            string reference,
            string name,
            int? start,
            int? duration,
            string title,
            string description_extended,
            string description)
        {
            this.e2eventservicename = name;
            this.e2eventservicereference = reference;
            this.e2eventstart = start;
            this.e2eventduration = duration;
            this.e2eventtitle = title;
            this.e2eventdescriptionextended = description_extended;
            this.e2eventdescription = description;
        }

        /// <summary>
        /// A service alone: every event field is null, so both readable time spans return empty
        /// strings.
        /// </summary>
        public clsService(
            string reference,
            string name)
        {
            this.e2eventservicename = name;
            this.e2eventservicereference = reference;
            this.e2eventstart = null;
            this.e2eventduration = null;
            this.e2eventtitle = null;
            this.e2eventdescriptionextended = null;
            this.e2eventdescription = null;
        }

        public clsService()
        {
            this.e2eventservicename = null;
            this.e2eventservicereference = null;
            this.e2eventstart = null;
            this.e2eventduration = null;
            this.e2eventtitle = null;
            this.e2eventdescriptionextended = null;
            this.e2eventdescription = null;
        }

        public int? E2EventStart
        {
            get { return e2eventstart; }
            set { e2eventstart = value; }
        }

        public int? E2EventDuration
        {
            get { return e2eventduration; }
            set { e2eventduration = value; }
        }

        public string E2EventTitle
        {
            get { return e2eventtitle; }
            set { e2eventtitle = value; }
        }

        public string E2EventServiceReference
        {
            get
            { return e2eventservicereference; }
            set { e2eventservicereference = value; }
        }

        public string E2EventServiceName
        {
            get { return e2eventservicename; }
            set { e2eventservicename = value; }
        }

        public string E2EventDescriptionExtended
        {
            get { return e2eventdescriptionextended; }
            set { e2eventdescriptionextended = value; }
        }

        public string E2EventDescription
        {
            get
            { return e2eventdescription; }
            set { e2eventdescription = value; }
        }

        public string Readable_Timespan
        {
            get
            {
                // The end is start plus duration, so start 72000 and duration 3600 give an end
                // timestamp of 75600. The null checks make sure Convert.ToInt32 only gets values
                // that are set.
                if (e2eventstart != null && e2eventduration != null)
                    return clsUnixTimeStamp.Timestamp2TimeString(Convert.ToInt32(e2eventstart)) + " - " +
                           clsUnixTimeStamp.Timestamp2TimeString(Convert.ToInt32(e2eventstart + e2eventduration));
                return "";
            }
        }

        public string ChannelandDescription
        {
            get
            {
                // Uses the title, not the description; a null name or title prints as empty on its
                // side of the colon.
                return string.Format("{0}: {1}", e2eventservicename, e2eventtitle);
            }
        }

        public string Readable_DateTimeSpan
        {
            get
            {
                // The same span as Readable_Timespan, with the start date in front.
                if (e2eventstart != null && e2eventduration != null)
                    return string.Format("{0}: {1} - {2}", clsUnixTimeStamp.Timestamp2DateString(Convert.ToInt32(e2eventstart)),
                        clsUnixTimeStamp.Timestamp2TimeString(Convert.ToInt32(e2eventstart)), clsUnixTimeStamp.Timestamp2TimeString(Convert.ToInt32(e2eventstart + e2eventduration)));
                else
                    return "";
            }
        }
    }
}
