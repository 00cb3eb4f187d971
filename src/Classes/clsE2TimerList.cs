/*
 * Parses timer XML made of e2timer elements into clsE2Timer objects kept in one list, then answers
 * questions about that list for a given event window. getTimerlist(string) fills the list.
 * isInTimerList searches it by service reference and time overlap, comparing weekly repeating
 * timers by minute of the week. getClockType classifies how an event relates to one timer, and
 * getClockPixmap and getTimerType turn that class into an image or a flag. The list must be filled
 * before searching gives useful results, and it grows with each parse because nothing here clears
 * it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace DreamboxManagerSuite.Classes
{
    class clsE2TimerList
    {
        /// <summary>
        /// Result of getClockType; in this class it is only read by the switches below, so only the
        /// names matter.
        /// </summary>
        private enum ClockType
        {
            Clock = 0x00,
            AddClock = 0x01,
            PreClock = 0x02,
            PostClock = 0x03,
            PrePost = 0x04
        }

        /// <summary>
        /// Shared by every method: filled by getTimerlist(string), read by the others, and handed
        /// out by reference, so callers see later additions.
        /// </summary>
        private List<clsE2Timer> Timerlist;

        public clsE2TimerList()
        {
            Timerlist = new List<clsE2Timer>();
        }

        /// <summary>
        /// Returns null if the text is not well-formed XML. Otherwise it appends timers from the
        /// e2timer elements to the shared list and returns that list, which still holds entries
        /// from earlier calls.
        /// </summary>
        public List<clsE2Timer> getTimerlist(string xmlstring)
        {

            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(xmlstring);
            }
            catch
            {
                return null;
            }
            // Matches e2timer elements at any depth, not only direct children of the root.
            XmlNodeList E2TimerList = doc.GetElementsByTagName("e2timer");

            int i;
            string e2servicereference;
            string e2name;
            string e2description;
            int e2timebegin;
            int e2timeend;
            int e2justplay;
            int e2afterevent;
            string e2location;
            string e2servicename;
            int e2eit;
            string e2descriptionextended;
            bool e2disabled;
            int e2duration;
            int e2startprepare;
            string e2tags;
            int e2state;
            byte e2repeated;
            bool e2cancled;
            int e2toggledisabled;
            string e2toggledisabledimg;
            string e2logentries;
            string e2filename;
            int e2backoff;
            int e2nextactivation;
            bool e2firsttryprepare;
            int e2dontsave;

            for (i = 0; i < E2TimerList.Count; i++)
            {
                // Defaults are reset for each element so a missing child never carries a value
                // over from the previous timer; numeric fields default to -1 except e2eit and
                // e2repeated, which start at 0.
                e2servicereference = "";
                e2name = "";
                e2description = "";
                e2timebegin = -1;
                e2timeend = -1;
                e2justplay = -1;
                e2afterevent = -1;
                e2location = "";
                e2servicename = "";
                e2eit = 0;
                e2descriptionextended = "";
                e2disabled = false;
                e2duration = -1;
                e2startprepare = -1;
                e2tags = "";
                e2state = -1;
                e2repeated = 0;
                e2cancled = false;
                e2toggledisabled = -1;
                e2toggledisabledimg = "";
                e2logentries = "";
                e2filename = "";
                e2backoff = -1;
                e2nextactivation = -1;
                e2firsttryprepare = false;
                e2dontsave = -1;

                    // Children are matched by exact name in document order; a repeated child name
                    // overwrites the earlier value.
                    for (int j = 0; j < E2TimerList[i].ChildNodes.Count; j++)
                    {
                        if (E2TimerList[i].ChildNodes[j].Name == "e2servicereference"){e2servicereference = E2TimerList[i].ChildNodes[j].InnerText;}
                        if (E2TimerList[i].ChildNodes[j].Name == "e2servicename" ) { e2servicename = E2TimerList[i].ChildNodes[j].InnerText; }
                        // Empty text gives -1 for numeric fields; non-numeric text makes
                        // Convert.ToInt32 throw, and the exception propagates to the caller.
                        if (E2TimerList[i].ChildNodes[j].Name == "e2eit") { e2eit = (E2TimerList[i].ChildNodes[j].InnerText.Length > 0) ? Convert.ToInt32(E2TimerList[i].ChildNodes[j].InnerText) : -1; }
                        if (E2TimerList[i].ChildNodes[j].Name == "e2name"){e2name = E2TimerList[i].ChildNodes[j].InnerText;}
                        if (E2TimerList[i].ChildNodes[j].Name == "e2description"){e2description = E2TimerList[i].ChildNodes[j].InnerText;}
                        if (E2TimerList[i].ChildNodes[j].Name == "e2descriptionextended") { e2descriptionextended = E2TimerList[i].ChildNodes[j].InnerText; }
                        // Any text other than exactly "0", including empty text, counts as true;
                        // e2firsttryprepare and e2cancled follow the same rule.
                        if (E2TimerList[i].ChildNodes[j].Name == "e2disabled") { e2disabled = !E2TimerList[i].ChildNodes[j].InnerText.Equals("0"); }
                        if (E2TimerList[i].ChildNodes[j].Name == "e2timebegin"){e2timebegin = (E2TimerList[i].ChildNodes[j].InnerText.Length > 0 ) ? Convert.ToInt32(E2TimerList[i].ChildNodes[j].InnerText) : -1;}
                        if (E2TimerList[i].ChildNodes[j].Name == "e2timeend"){e2timeend=(E2TimerList[i].ChildNodes[j].InnerText.Length>0)? Convert.ToInt32(E2TimerList[i].ChildNodes[j].InnerText) : -1;}
                        if (E2TimerList[i].ChildNodes[j].Name == "e2duration") { e2duration = (E2TimerList[i].ChildNodes[j].InnerText.Length > 0) ? Convert.ToInt32(E2TimerList[i].ChildNodes[j].InnerText) : -1; }
                        // Only this field is guarded: unparsable text yields 0, while empty text
                        // still yields -1.
                        if (E2TimerList[i].ChildNodes[j].Name == "e2startprepare") { try { e2startprepare = (E2TimerList[i].ChildNodes[j].InnerText.Length > 0) ? Convert.ToInt32(E2TimerList[i].ChildNodes[j].InnerText) : -1; }
                        catch { e2startprepare = 0; }
                        }
                        if (E2TimerList[i].ChildNodes[j].Name == "e2justplay") { e2justplay = (E2TimerList[i].ChildNodes[j].InnerText.Length > 0) ? Convert.ToInt32(E2TimerList[i].ChildNodes[j].InnerText) : -1; }
                        if (E2TimerList[i].ChildNodes[j].Name == "e2afterevent") { e2afterevent = (E2TimerList[i].ChildNodes[j].InnerText.Length > 0) ? Convert.ToInt32(E2TimerList[i].ChildNodes[j].InnerText) : -1; }
                        if (E2TimerList[i].ChildNodes[j].Name == "e2location"){e2location=E2TimerList[i].ChildNodes[j].InnerText;}
                        if (E2TimerList[i].ChildNodes[j].Name == "e2tags") { e2tags = E2TimerList[i].ChildNodes[j].InnerText; }
                        if (E2TimerList[i].ChildNodes[j].Name == "e2logentries") { e2logentries = E2TimerList[i].ChildNodes[j].InnerText; }
                        if (E2TimerList[i].ChildNodes[j].Name == "e2filename") { e2filename = E2TimerList[i].ChildNodes[j].InnerText; }
                        if (E2TimerList[i].ChildNodes[j].Name == "e2tags") { e2tags = E2TimerList[i].ChildNodes[j].InnerText; }
                        if (E2TimerList[i].ChildNodes[j].Name == "e2backoff") { e2backoff = (E2TimerList[i].ChildNodes[j].InnerText.Length > 0) ? Convert.ToInt32(E2TimerList[i].ChildNodes[j].InnerText) : -1; }
                        if (E2TimerList[i].ChildNodes[j].Name == "e2nextactivation") { e2nextactivation = (E2TimerList[i].ChildNodes[j].InnerText.Length > 0) ? Convert.ToInt32(E2TimerList[i].ChildNodes[j].InnerText) : -1; }
                        if (E2TimerList[i].ChildNodes[j].Name == "e2firsttryprepare") { e2firsttryprepare = !E2TimerList[i].ChildNodes[j].InnerText.Equals("0"); }
                        if (E2TimerList[i].ChildNodes[j].Name == "e2state") { e2state = (E2TimerList[i].ChildNodes[j].InnerText.Length > 0) ? Convert.ToInt32(E2TimerList[i].ChildNodes[j].InnerText) : -1; }
                        // Byte.Parse accepts only 0 to 255; the value is the weekday bitmask that
                        // isInTimerList reads.
                        if (E2TimerList[i].ChildNodes[j].Name == "e2repeated"){e2repeated = (E2TimerList[i].ChildNodes[j].InnerText.Length > 0) ? Byte.Parse(E2TimerList[i].ChildNodes[j].InnerText) : Convert.ToByte(0);}
                        if (E2TimerList[i].ChildNodes[j].Name == "e2dontsave") { e2dontsave = (E2TimerList[i].ChildNodes[j].InnerText.Length > 0) ? Convert.ToInt32(E2TimerList[i].ChildNodes[j].InnerText) : -1; }
                        if (E2TimerList[i].ChildNodes[j].Name == "e2cancled") { e2cancled = !E2TimerList[i].ChildNodes[j].InnerText.Equals("0");}
                        if (E2TimerList[i].ChildNodes[j].Name == "e2toggledisabled"){e2toggledisabled = (E2TimerList[i].ChildNodes[j].InnerText.Length > 0) ? Convert.ToInt32(E2TimerList[i].ChildNodes[j].InnerText) : -1;}
                        // The timer is built and appended only when the e2toggledisabledimg child
                        // is reached, so it holds the values read up to that point; children after
                        // it are parsed but not stored, and an element without this child adds no
                        // timer.
                        if (E2TimerList[i].ChildNodes[j].Name == "e2toggledisabledimg") { e2toggledisabledimg = E2TimerList[i].ChildNodes[j].InnerText; Timerlist.Add(new clsE2Timer(e2servicereference, e2name, e2description, e2timebegin, e2timeend, e2justplay, e2afterevent, e2location, e2servicename, e2eit, e2descriptionextended, e2disabled, e2duration, e2startprepare, e2tags, e2state, e2repeated, e2cancled, e2toggledisabled, e2toggledisabledimg, e2logentries, e2filename, e2backoff, e2nextactivation, e2firsttryprepare,e2dontsave));}
                    }
                
            }
            return Timerlist;
        }

        /// <summary>
        /// Returns the list from earlier parses without reparsing; it is empty until
        /// getTimerlist(string) has added timers.
        /// </summary>
        public List<clsE2Timer> getTimerlist()
        { return Timerlist; }

        /// <summary>
        /// Returns the first timer on the same service whose window overlaps the event, or null;
        /// times are seconds since the Unix epoch.
        /// </summary>
        public clsE2Timer isInTimerList(int TimeBegin,int TimeEnd,string ServiceReference,int EventID)
        {
            // Not reset per timer, but the method returns as soon as it becomes nonzero, so in
            // effect each timer is tested on its own overlap.
            long MaxDifference = 0;
            long difference;
            long difference2;
            foreach (clsE2Timer rq in Timerlist)
            {
                if (rq.ServiceReference.Equals(ServiceReference))
                {
                    if (rq.Repeated == 0)
                    {
                        // Example: an event from 1000 to 2000 and a timer starting at 1500 give
                        // 500, a match; a timer starting exactly at 2000 gives 0 and does not
                        // count.
                        if ((TimeBegin <= rq.TimeBegin) && (rq.TimeBegin <= TimeEnd))
                        {
                            difference = (TimeEnd - rq.TimeBegin);
                            if (MaxDifference < difference) { MaxDifference = difference; }
                        }
                        else if ((rq.TimeBegin <= TimeBegin) && (TimeBegin <= rq.TimeEnd))
                        {
                            // The event starts inside the timer: a timer from 900 to 1200 and an
                            // event from 1000 give 200.
                            difference2 = (rq.TimeEnd - TimeBegin);
                            if (MaxDifference < difference2) { MaxDifference = difference2; }
                        }
                    }
                    else
                    {

                        // Repeating timers are compared by minute of the week, with Sunday as 0 as
                        // in DayOfWeek. The epoch seconds are used with no time zone conversion,
                        // and integer division drops leftover seconds.
                        var start = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                        var bTime = start.AddSeconds(TimeBegin);
                        int bDOW = Convert.ToInt32(bTime.DayOfWeek) * 1440 + (bTime.Hour * 60 + bTime.Minute);

                        var eTime = bDOW + ((TimeEnd - TimeBegin) / 60);
                        var rTime = start.AddSeconds(rq.TimeBegin);
                        for (int j = 0; j < 7; j++)
                        {
                            // Bit 0 is Monday through bit 5 Saturday, and bit 6 (value 64) is
                            // Sunday, so rdow follows the DayOfWeek numbering.
                            int x = rq.Repeated & (1 << j);
                            if (x != 0)
                            {

                                if (rq.TimeBegin <= TimeBegin || (TimeBegin <= rq.TimeBegin) && (rq.TimeBegin <= TimeEnd))
                                {
                                    int rdow = (j + 1);
                                    if (x == 64) rdow = 0;
                                    int rDOW = rdow * 1440 + (rTime.Hour * 60 + rTime.Minute);
                                    // Example: an event on Tuesday at 20:00 for 60 minutes gives
                                    // bDOW 4080 and eTime 4140. A timer with bit 1 set, starting
                                    // at 19:30 for 90 minutes, gives rDOW 4050, so 4050 <= 4080 <
                                    // 4140 and MaxDifference becomes 3600. Both windows are plain
                                    // minute ranges within one week, with no wrap from Saturday to
                                    // Sunday.
                                    if ((rDOW <= bDOW) && (bDOW < (rDOW + ((rq.TimeEnd - rq.TimeBegin) / 60))))
                                    {
                                        //Tmin = bDOW & Tmax = (rDOW + ((rq.TimeEnd - rq.TimeBegin) / 60)
                                        MaxDifference = ((rDOW + ((rq.TimeEnd - rq.TimeBegin) / 60) - bDOW) * 60);
                                    }
                                    else if (bDOW <= rDOW && rDOW < eTime)
                                    {
                                        //Tmin = rDOW & Tmax = eTime
                                        MaxDifference = ((eTime - rDOW) * 60);
                                    }
                                }
                            }
                        }
                    }

                    // A nonzero overlap from either branch ends the search with this timer.
                    if (MaxDifference != 0)
                    {
                        return rq;
                    }
                }
            }
            return null;
        }

        private ClockType getClockType(int TimeBegin, int TimeEnd, string ServiceReference, int EventID, clsE2Timer E2Timer)
        {
            int status = 0;

            int PRE = 1;
            int POST = 2;

            // A matching nonzero EventID decides the result at once; otherwise only the time
            // boundaries count.
            if((EventID != 0) && E2Timer.EventID == EventID )
                return ClockType.Clock;

            // PRE: the event starts strictly inside the timer and ends after it. POST: it starts
            // before the timer and ends strictly inside it. Example: with a timer from 100 to 200,
            // an event from 150 to 250 gives PreClock, 50 to 150 gives PostClock, and 120 to 180,
            // or one sharing a boundary such as 100 to 250, gives AddClock.
            if ((TimeBegin > E2Timer.TimeBegin) && (TimeBegin < E2Timer.TimeEnd) && (TimeEnd > E2Timer.TimeEnd))
				status |= PRE;
            else if ((TimeBegin < E2Timer.TimeBegin) && (TimeEnd > E2Timer.TimeBegin ) && (TimeEnd < E2Timer.TimeEnd))
                status |= POST;

            // Status 0 also covers events that do not overlap the timer at all, so they get
            // AddClock too.
            if (status == 0)
                return ClockType.AddClock;
            else if (status == PRE)
                return ClockType.PreClock;
            else if (status == POST)
                return ClockType.PostClock;
            else
                return ClockType.PrePost;
        }

        /// <summary>
        /// Picks the resource image for the classification; the default branch throws only for a
        /// ClockType value that has no case here.
        /// </summary>
        public Image getClockPixmap (int TimeBegin,int TimeEnd,string ServiceReference,int EventID, clsE2Timer E2Timer)
        {
            ClockType type = getClockType(TimeBegin, TimeEnd, ServiceReference, EventID, E2Timer);
            switch (type)
            {
                case ClockType.Clock: return global::DreamboxManagerSuite.Properties.Resources.Time;
                case ClockType.AddClock: return global::DreamboxManagerSuite.Properties.Resources.TimeAdd;
                case ClockType.PreClock: return global::DreamboxManagerSuite.Properties.Resources.TimePre;
                case ClockType.PostClock: return global::DreamboxManagerSuite.Properties.Resources.TimePost;
                case ClockType.PrePost: return global::DreamboxManagerSuite.Properties.Resources.TimePrePost;
                default: throw new Exception();
            }
        }
        /// <summary>
        /// Returns false only when the event partly overlaps the timer at one end (PreClock or
        /// PostClock); otherwise true.
        /// </summary>
        public bool getTimerType(int TimeBegin, int TimeEnd, string ServiceReference, int EventID, clsE2Timer E2Timer)
        {
            ClockType type = getClockType(TimeBegin, TimeEnd, ServiceReference, EventID, E2Timer);
            switch (type)
            {
                case ClockType.Clock: return true;
				case ClockType.AddClock: return true;
				case ClockType.PreClock: return false;
				case ClockType.PostClock: return false;
				case ClockType.PrePost: return true;
                default: throw new Exception();
            }
        }
    }
}
