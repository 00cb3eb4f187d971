/*
 * Holds one receiver timer and turns it into web interface requests. Values come from the full
 * constructor or from AddTimer, which converts a local date and start and end times into Unix
 * seconds. AddTimer and ChangeTimer build their query from the fields through SetWebRefAddTimer,
 * while RemoveTimer uses service, begin and end. Every request goes through sendCommandToDreambox,
 * which returns the reply's success flag and keeps its message, or an exception text, for
 * GetTimerAddResultString. The string properties render the fields for display through
 * clsLanguage.
 */
using System;

namespace DreamboxManagerSuite.Classes
{
    public class clsE2Timer
    {
        #region | VARIABLES |

        string e2servicereference;
        string e2name;
        string e2description;
        int e2timebegin;
        int e2timeend;
        int e2justplay; // Zappen
        int e2afterevent; // 0 = Nothing, 1 = Standby, 2 = Deepstandby, 3 = Auto
        string e2location; //HDD Location
        string e2servicename;
        int e2eit; // EventID
        string e2descriptionextended;
        bool e2disabled;
        int e2duration;
        int e2startprepare;
        string e2tags;
        int e2state; // Status
        /// <summary>
        /// TimeActionString reads this as a bitmask, with bit 0 for Monday through bit 6 for
        /// Sunday, so 31 sets Monday to Friday and 127 sets all seven days.
        /// </summary>
        byte e2repeated; // Where timer is repeated: 0 = don't repeat, 1 = Mon .. 7 = Sun, (31 = Mon-Fri, 127 = every day)
        bool e2cancled;
        int e2toggledisabled;
        string e2toggledisabledimg;
        string e2logentries;
        string e2filename;
        int e2backoff;
        int e2nextactivation;
        bool e2firsttryprepare;
        int e2dontsave;

        /// <summary>
        /// Unix epoch in UTC; AddTimer subtracts it from UTC times to get the second counts stored
        /// in e2timebegin and e2timeend.
        /// </summary>
        private readonly DateTime JAN_01_1970 = DateTime.SpecifyKind(new DateTime(1970, 1, 1, 0, 0, 0), DateTimeKind.Utc);

        /// <summary>
        /// Reply text or exception message from the last command of any kind, not only an add.
        /// </summary>
        string xmlresultstring;

        #endregion

        #region | PROPERTIES |

        public string ServiceReference
        {
            get
            { return e2servicereference; }
            set { e2servicereference = value; }
        }

        public string Description
        {
            get { return e2description; }
            set { e2description = value; }
        }

        public string DirName
        {
            get
            {
                // Zap timers record nothing, so they report no directory; an empty location falls
                // back to "/hdd/movie/".
                if (e2justplay == 1)
                    return String.Empty;
                else if (e2location.Length == 0)
                    return "/hdd/movie/";
                else
                    return e2location;
            }
            set { e2location = value; }
        }

        public int JustPlay
        {
            get
            { return this.e2justplay; }
            set
            { e2justplay = value; }
        }

        public int AfterEvent
        {
            get { return e2afterevent; }
            set { e2afterevent = value; }
        }

        public string Name
        {
            get
            { return e2name; }
            set { e2name = value; }
        }

        /// <summary>
        /// Read-only; only the full constructor sets it.
        /// </summary>
        public string ServiceName
        {
            get
            { return e2servicename; }
        }

        public int TimeBegin
        {
            get
            { return e2timebegin; }
            set { e2timebegin = value; }
        }

        public int TimeEnd
        {
            get
            { return e2timeend; }
            set { e2timeend = value; }
        }

        public byte Repeated
        {
            get
            { return e2repeated; }
            set { e2repeated = value; }
        }

        public int EventID
        {
            get { return e2eit; }
            set { e2eit = value; }
        }

        public bool Disabled
        {
            get { return e2disabled; }
            set { e2disabled = value; }
        }

        public int State
        {
            get
            { return e2state; }
        }

        public string StateString
        {
            get
            {
                string state = "";

                // e2state holds the receiver's numeric state cast to TimerState; the -1 from the
                // parameterless constructor, or any other unmatched value, gives "<unknown>".
                switch ((TimerState)e2state)
                {
                    case TimerState.StateWaiting:
                        state = clsLanguage.GetString("waiting");
                        break;
                    case TimerState.StatePrepared:
                        state = clsLanguage.GetString("about to start");
                        break;
                    case TimerState.StateRunning:
                        // A running timer is either recording or, when JustPlay is 1, has only
                        // switched channel.
                        if (e2justplay == 0)
                            state = clsLanguage.GetString("recording...");
                        else
                            state = clsLanguage.GetString("zapped");
                        break;
                    case TimerState.StateEnded:
                        state = clsLanguage.GetString("done!");
                        break;
                    default:
                        state = clsLanguage.GetString("<unknown>");
                        break;
                }
                // The disabled label replaces whatever state text was chosen above.
                if (e2disabled)
                    state = clsLanguage.GetString("disabled");
                return state;
            }
        }

        public string TimeActionString
        {
            get
            {
                string timeEventLength = "";
                string timeEvent = "";

                // One-off timers show the full start date; repeating ones show their weekdays
                // instead, and both show start and end times.
                if (e2repeated == 0)
                    timeEvent = String.Format("{0}, {1} ... {2}", clsUnixTimeStamp.Timestamp2LongDateString(e2timebegin),
                    clsUnixTimeStamp.Timestamp2TimeString(e2timebegin),
                    clsUnixTimeStamp.Timestamp2TimeString(e2timeend));
                else
                {
                    string repeated = "";

                    // Only exactly 31 or 127 get a short label; any other mask, such as 30 for
                    // Tuesday to Friday, is listed day by day.
                    if (e2repeated == 31)
                        repeated = clsLanguage.GetString("Mo-Fr");
                    else if (e2repeated == 127)
                        repeated = clsLanguage.GetString("Daily");
                    else
                    {
                        string[] days = new string[] {clsLanguage.GetString("Mo"), clsLanguage.GetString("Tu"), clsLanguage.GetString("We"),
                             clsLanguage.GetString("Th"), clsLanguage.GetString("Fr"), clsLanguage.GetString("Sa"), clsLanguage.GetString("Su")};

                        byte repeatedByte = e2repeated;
                        int repeatedCount = 0;
                        int repeatedOne = 0;
                        System.Collections.Generic.List<int> repeatList = new System.Collections.Generic.List<int>();

                        // Shifts the mask right once per day, so bit i maps to days[i] and bits
                        // above the seventh are ignored. Example: 5 (binary 101) adds Mo at i=0
                        // and We at i=2, which gives "Mo, We".
                        for (int i = 0; i < 7; i++)
                        {
                            // The shifted byte equals 1 only when the current bit is the highest
                            // one set, so with a single day this records its index: 4 reaches 1 at
                            // i=2, which gives "We".
                            if (repeatedByte == 1)
                                repeatedOne = i;

                            if ((repeatedByte & 1) == 1)
                            {
                                repeatList.Add(i);
                                repeatedCount++;
                            }
                            repeatedByte = Convert.ToByte(repeatedByte >> 1);
                        }

                        if (repeatedCount == 1)
                            repeated = days[repeatedOne];
                        else
                        {
                            for (int i = 0; i < repeatList.Count; i++)
                            {
                                if (i > 0)
                                    repeated += ", ";
                                repeated += days[repeatList[i]];
                            }
                        }
                    }

                    timeEvent = String.Format("{0}, {1} ... {2}", repeated, clsUnixTimeStamp.Timestamp2TimeString(e2timebegin),
                       clsUnixTimeStamp.Timestamp2TimeString(e2timeend));
                }

                // Zap timers show a label instead of a length; otherwise the minutes come from
                // integer division, so begin 72000 and end 77400 give 5400 s, shown as " (90
                // min)".
                if (e2justplay == 1)
                    timeEventLength = String.Format(" {0}", clsLanguage.GetString(" (ZAP)"));
                else
                    timeEventLength = String.Format(" ({0} {1})", (e2timeend - TimeBegin) / 60, clsLanguage.GetString("min"));

                return string.Format("{0}{1}", timeEvent, timeEventLength);

            }
        }

        public string AfterEventString
        {
            get
            {
                // Any value other than 0 to 3, including the -1 default, gives an empty string.
                switch (e2afterevent)
                {
                    case 0:
                        return clsLanguage.GetString("Nothing");
                    case 1:
                        return clsLanguage.GetString("Standby");
                    case 2:
                        return clsLanguage.GetString("Deepstandby");
                    case 3:
                        return clsLanguage.GetString("Auto");
                    default:
                        return "";
                }
            }
        }

        public DateTime E2EventStartDate
        {
            get { return clsUnixTimeStamp.Timestamp2Date(e2timebegin); }
        }

        public DateTime E2EventEndDate
        {
            get { return clsUnixTimeStamp.Timestamp2Date(e2timeend); }
        }

        public string GetTimerAddResultString
        {
            get { return xmlresultstring; }
        }

        #endregion


        #region | CONSTRUCTOR |

        /// <summary>
        /// Initalizes a new instance of clsE2Timer
        /// </summary>
        public clsE2Timer(string ServiceReference, string Name, string Description, int TimeBegin, int TimeEnd, int JustPlay, int AfterEvent,
            string Location, string ServiceName, int EIT, string DescriptionExtended, bool Disabled, int Duration, int StatePrepare, string Tags,
            int State, byte Repeated, bool Cancled, int ToggleDisabled, string ToggleDisabledImg, string LogEntries, string FileName, int BackOff,
            int NextActivation, bool FirstPrepare, int DontSave)
        {
            e2servicereference = ServiceReference;
            e2name = Name;
            e2description = Description;
            e2timebegin = TimeBegin;
            e2timeend = TimeEnd;
            e2justplay = JustPlay;
            e2afterevent = AfterEvent;
            e2location = Location;
            e2servicename = ServiceName;
            e2eit = EIT;
            e2descriptionextended = DescriptionExtended;
            e2disabled = Disabled;
            e2duration = Duration;
            e2startprepare = StatePrepare;
            e2tags = Tags;
            e2state = State;
            e2repeated = Repeated;
            e2cancled = Cancled;
            e2toggledisabled = ToggleDisabled;
            e2toggledisabledimg = ToggleDisabledImg;
            e2logentries = LogEntries;
            e2filename = FileName;
            e2backoff = BackOff;
            e2nextactivation = NextActivation;
            e2firsttryprepare = FirstPrepare;
            e2dontsave = DontSave;
        }

        /// <summary>
        /// Initalizes a new instance of clsE2Timer
        /// </summary>
        public clsE2Timer()
        {
            // Strings start empty and numbers at -1, so until AddTimer or the setters fill them,
            // StateString reports unknown and DirName the default movie folder.
            e2servicereference = "";
            e2name = "";
            e2description = "";
            e2timebegin = -1;
            e2timeend = -1;
            e2justplay = -1;
            e2afterevent = -1;
            e2location = "";
            e2servicename = "";
            e2eit = -1;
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
        }

        #endregion

        #region | PUBLIC FUNCTIONS |

        /// <summary>
        /// Remove a Timer from Dreambox
        /// </summary>
        /// <param name="Profile">Profile to use</param>
        public bool RemoveTimer(clsProfile Profile)
        {
            // The receiver identifies the timer by service, begin and end, and all three must
            // match its stored values exactly; the reference is escaped as in the add and change paths.
            string webref = String.Format("/web/timerdelete?sRef={0}&begin={1}&end={2}", Uri.EscapeDataString(e2servicereference), e2timebegin, e2timeend);
            return sendCommandToDreambox(Profile, webref);
        }

        /// <summary>
        /// Add a Timer to Dreambox
        /// </summary>
        /// <param name="ServiceReference">Service Reference to use</param>
        /// <param name="Date">Start date in shortdatestring</param>
        /// <param name="Start">Start time in shorttimestring</param>
        /// <param name="End">End time in shorttimestring</param>
        /// <param name="Name">Timer name</param>
        /// <param name="Description">Timer description</param>
        /// <param name="Profile">Profile to use</param>
        /// <param name="DirName">Timer target directory</param>
        /// <param name="Justplay">Timer is zap</param>
        /// <param name="AfterEventDo">Action after event (0 = Nothing, 1 = Standby, 2 = Deepstandby, 3 = Auto</param>
        /// <param name="EventID">E2 Event ID</param>
        /// <param name="Repeated">Where timer is repeated: 0 = don't repeat, 1 = Mon .. 7 = Sun, (31 = Mon-Fri, 127 = every day)</param>
        public bool AddTimer(clsProfile Profile, string ServiceReference, string Date, string Start, string End, string Name, string Description,
            string DirName, int Justplay, int AfterEventDo, int EventID, byte Repeated)
        {
            // Convert.ToDateTime parses with the current culture, so Date, Start and End must use
            // that culture's formats. The result is local time, and ToUniversalTime turns it into
            // UTC before the epoch is subtracted.
            DateTime d = Convert.ToDateTime(Date + " " + Start);
            var timeStart = d.ToUniversalTime();
            TimeSpan ts = timeStart.Subtract(JAN_01_1970);
            var timeDifference = (Convert.ToDateTime(Date + " " + End)).ToUniversalTime() - timeStart;
            TimeSpan te;

            DateTime timeEnd;

            // end time before start time: end is on the next day
            if (timeDifference.TotalSeconds < 0)
            {
                // Example: Start 23:30 and End 01:15 give a negative difference, so End is parsed
                // on the following date and the timer spans midnight. Equal times are not negative
                // and give a zero-length timer.
                timeEnd = Convert.ToDateTime(Convert.ToDateTime(Date).AddDays(1).ToShortDateString() + " " + End).ToUniversalTime();
                te = timeEnd.Subtract(JAN_01_1970);
            }
            else
                te = Convert.ToDateTime(Date + " " + End).ToUniversalTime().Subtract(JAN_01_1970);

            e2servicereference = ServiceReference;
            // Truncated to whole seconds; RemoveTimer and ChangeTimer later send these same values
            // back to identify the timer.
            e2timebegin = Convert.ToInt32(ts.TotalSeconds);
            e2timeend = Convert.ToInt32(te.TotalSeconds);
            e2name = Name;
            e2description = Description;
            e2location = DirName;
            e2justplay = Justplay;
            e2afterevent = AfterEventDo;
            e2eit = EventID;
            e2repeated = Repeated;
            // Timers added through this overload are always sent enabled.
            e2disabled = false;

            // The fields are set first because the query is built from them.
            return AddTimer(Profile);
        }

        /// <summary>
        /// Add a Timer to Dreambox
        /// </summary>
        /// <param name="Profile">Profile to use</param>
        public bool AddTimer(clsProfile Profile)
        {
            string webref = String.Format("/web/timeradd?{0}", SetWebRefAddTimer());
            return sendCommandToDreambox(Profile, webref);
        }

        /// <summary>
        /// Change a Timer on Dreambox
        /// </summary>
        /// <param name="Profile">Profile to use</param>
        public bool ChangeTimer(clsProfile Profile, string OldServiceReference, int OldTimeBegin, int OldTimeEnd)
        {
            // The old service, begin and end must be the values from before the edit; they are
            // appended after the new values that SetWebRefAddTimer produces.
            string webrefchange = String.Format("&channelOld={0}&beginOld={1}&endOld={2}&deleteOldOnSave=1", Uri.EscapeDataString(OldServiceReference), OldTimeBegin, OldTimeEnd);
            string webref = String.Format("/web/timerchange?{0}{1}", SetWebRefAddTimer(), webrefchange);
            return sendCommandToDreambox(Profile, webref);
        }

        #endregion

        #region | PRIVATE FUNCTIONS |

        /// <summary>
        /// Set the WebRef for Adding or Changing Timers
        /// </summary>
        private string SetWebRefAddTimer()
        {
            // Clearing the location changes the object itself, so a zap timer keeps an empty
            // location after the query is built.
            if (e2justplay == 1)
                e2location = "";

            // Free-text values go through EscapeDataString so spaces, ampersands and non-ASCII
            // characters survive the query; numbers are written as they are and Disabled as 1 or
            // 0.
            return string.Format("sRef={0}&repeated={1}&begin={2}&end={3}&name={4}&description={5}&dirname={6}&eit={7}&disabled={8}&justplay={9}&afterevent={10}",
                    Uri.EscapeDataString(e2servicereference), e2repeated, e2timebegin, e2timeend,
                    Uri.EscapeDataString(e2name), Uri.EscapeDataString(e2description), e2justplay == 0 ? Uri.EscapeDataString(e2location) : "",
                    e2eit, e2disabled ? 1 : 0, e2justplay, e2afterevent);
        }

        /// <summary>
        /// Send a web interface command to Dreambox
        /// </summary>
        /// <param name="Profile">Profile</param>
        /// <param name="webref">/web/pagename?param....</param>
        private bool sendCommandToDreambox(clsProfile Profile, string webref)
        {
            bool ret = false;

            // The client combines the profile's address, port and login with this path.
            clsWebDreamboxClient connectSocket = new clsWebDreamboxClient(Profile, webref);

            try
            {
                // Any failure, whether in the network call or in parsing the reply, ends in the
                // catch: the result stays false and the exception message replaces the result
                // text.
                string rettemp = connectSocket.DownloadData();
                clsE2SimpleXMLResult parser = new clsE2SimpleXMLResult(rettemp);

                // The parser supplies the success flag and message taken from the reply.
                ret = parser.State;
                xmlresultstring = parser.StateText;
            }
            catch (Exception e)
            {
                xmlresultstring = e.Message;
            }

            return ret;
        }

        #endregion
    }
}
