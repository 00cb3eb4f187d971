using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DreamboxManagerSuite.Classes;
using DreamboxManagerSuite.Forms;
using Xunit;

namespace DreamboxManagerSuite.Tests
{
    /// <summary>
    /// Timer jobs against the receiver stand-in (127.0.0.1:80). Every test removes the timers it
    /// adds; each uses its own begin time so tests running side by side do not collide.
    /// </summary>
    public class TimerTests
    {
        static readonly clsProfile P = new clsProfile { IP = "127.0.0.1", HTTPPort = 80, Username = "root", Password = "dreambox" };
        const string ZDF = "1:0:19:2B66:3F3:1:C00000:0:0:0:";
        static readonly int Day = (int)(DateTime.UtcNow.AddDays(20).Date - new DateTime(1970, 1, 1)).TotalSeconds;

        static List<clsE2Timer> Timers()
        {
            return new clsE2TimerList().getTimerlist(new clsWebDreamboxClient(P, "/web/timerlist").DownloadData());
        }

        static clsE2Timer Find(string name)
        {
            return Timers().FirstOrDefault(t => t.Name == name);
        }

        static clsE2Timer Add(string name, int begin, bool disabled = false, string service = ZDF)
        {
            var t = new clsE2Timer { ServiceReference = service, Name = name, Description = "d", TimeBegin = begin, TimeEnd = begin + 3600,
                DirName = "/media/usb/movie/", JustPlay = 0, AfterEvent = 1, EventID = 0, Disabled = disabled };
            Assert.True(t.AddTimer(P), t.GetTimerAddResultString);
            return Find(name);
        }

        static void Remove(string name)
        {
            foreach (var t in Timers().Where(t => t.Name == name))
                t.RemoveTimer(P);
        }

        [Fact]
        public void TimerListShowsEachTimersState()
        {
            var list = Timers();
            var zap = list.First(t => t.ServiceReference == "1:0:19:283E:3FB:1:C00000:0:0:0:");
            Assert.Equal("", zap.DirName);
            Assert.EndsWith(clsLanguage.GetString(" (ZAP)"), zap.TimeActionString);
            var weekly = list.First(t => t.Repeated == 31);
            Assert.True(weekly.Disabled);
            Assert.Equal(clsLanguage.GetString("disabled"), weekly.StateString);
            Assert.StartsWith(clsLanguage.GetString("Mo-Fr") + ", ", weekly.TimeActionString);
            Assert.Equal(clsLanguage.GetString("Standby"), weekly.AfterEventString);
        }

        [Fact]
        public void AddTimerSendsEscapedTextAndLocation()
        {
            try
            {
                var t = Add("Tatort & Co: 100%", Day + 600);
                Assert.Equal(ZDF, t.ServiceReference);
                Assert.Equal("/media/usb/movie/", t.DirName);
                Assert.Equal(Day + 4200, t.TimeEnd);
                Assert.Equal(1, t.AfterEvent);
            }
            finally { Remove("Tatort & Co: 100%"); }
        }

        [Fact]
        public void ChangeTimerReplacesTheOldOne()
        {
            try
            {
                var old = Add("change-me", Day + 1200);
                var t = new clsE2Timer { ServiceReference = ZDF, Name = "changed", Description = "", TimeBegin = Day + 1200, TimeEnd = Day + 9000, JustPlay = 1, AfterEvent = 0 };
                Assert.True(t.ChangeTimer(P, old.ServiceReference, old.TimeBegin, old.TimeEnd), t.GetTimerAddResultString);
                Assert.Null(Find("change-me"));
                var changed = Find("changed");
                Assert.Equal(Day + 9000, changed.TimeEnd);
                Assert.Equal(1, changed.JustPlay);
            }
            finally { Remove("change-me"); Remove("changed"); }
        }

        [Fact]
        public void DeleteTimerRemovesItAndReportsAMissingOne()
        {
            try
            {
                var t = Add("delete-me", Day + 1800);
                Assert.True(t.RemoveTimer(P), t.GetTimerAddResultString);
                Assert.Null(Find("delete-me"));
                // A second delete finds nothing: false with the receiver's text; a receiver that
                // does not answer gives false with the error message.
                Assert.False(t.RemoveTimer(P));
                Assert.Equal("No matching Timer found", t.GetTimerAddResultString);
                Assert.False(t.RemoveTimer(new clsProfile { IP = "127.0.0.1", HTTPPort = 9 }));
                Assert.NotEmpty(t.GetTimerAddResultString);
                // A stream reference keeps its percent signs and spaces on the way to the receiver.
                var stream = Add("delete-stream", Day + 1900, service: "4097:0:1:0:0:0:0:0:0:0:http%3a//127.0.0.1%3a8001/x:Live Stream");
                Assert.True(stream.RemoveTimer(P), stream.GetTimerAddResultString);
                Assert.Null(Find("delete-stream"));
            }
            finally { Remove("delete-me"); Remove("delete-stream"); }
        }

        [Fact]
        public void DisableAndEnableTimerAsTheListDoes()
        {
            try
            {
                foreach (bool disabled in new[] { true, false })
                {
                    var t = Find("toggle-me") ?? Add("toggle-me", Day + 2400);
                    t.Disabled = !t.Disabled;
                    Assert.True(t.ChangeTimer(P, t.ServiceReference, t.TimeBegin, t.TimeEnd), t.GetTimerAddResultString);
                    Assert.Equal(disabled, Find("toggle-me").Disabled);
                }
            }
            finally { Remove("toggle-me"); }
        }

        [Fact]
        public void CleanupRemovesEndedTimers()
        {
            var ended = Timers().Where(t => t.State == (int)TimerState.StateEnded).ToList();
            try
            {
                Add("ended", Day - 40 * 86400);
                var result = new clsE2SimpleXMLResult(new clsWebDreamboxClient(P, "/web/timercleanup?cleanup=1").DownloadData());
                Assert.True(result.State, result.StateText);
                Assert.Null(Find("ended"));
                Assert.DoesNotContain(Timers(), t => t.State == (int)TimerState.StateEnded);
            }
            finally
            {
                Remove("ended");
                // Put the stand-in's own ended timers back for other tests.
                foreach (var t in ended)
                    if (!Timers().Any(x => x.Name == t.Name && x.TimeBegin == t.TimeBegin)) t.AddTimer(P);
            }
        }

        [Fact]
        public void TimerListParseErrors()
        {
            Assert.Null(new clsE2TimerList().getTimerlist("<e2timerlist>"));
            // A timer is kept only once its last child, e2toggledisabledimg, is read.
            var list = new clsE2TimerList().getTimerlist("<e2timerlist><e2timer><e2name>a</e2name><e2disabled></e2disabled><e2toggledisabledimg/></e2timer>"
                + "<e2timer><e2name>b</e2name></e2timer></e2timerlist>");
            Assert.Equal("a", list.Single().Name);
            Assert.True(list[0].Disabled);
        }

        /// <summary>
        /// The EPG switches "Add to timer" into "Remove timer" (frmMain.TVAndPlayer.cs) when isInTimerList
        /// finds a timer and getTimerType accepts it. Stand-in timers run from 5 minutes before
        /// their event to 10 minutes after it, so they overlap both neighbours.
        /// </summary>
        [Fact]
        public void EPGOverlapDecidesAddOrRemove()
        {
            var timers = new clsE2TimerList();
            timers.getTimerlist(new clsWebDreamboxClient(P, "/web/timerlist").DownloadData());
            var timer = timers.getTimerlist().First(t => t.ServiceReference == ZDF && t.Repeated == 0 && t.EventID > 0);
            var epg = new clsEPGList().getEPGList(new clsWebDreamboxClient(P, "/web/epgservice?sRef=" + Uri.EscapeDataString(ZDF)).DownloadData());
            int i = epg.FindIndex(e => e.E2EventID == timer.EventID);
            Func<clsEPGData, bool> remove = e =>
            {
                var found = timers.isInTimerList(Convert.ToInt32(e.E2EventStart), Convert.ToInt32(e.E2EventStart + e.E2EventDuration), e.E2EventServiceReference, Convert.ToInt32(e.E2EventID));
                return found != null && timers.getTimerType(Convert.ToInt32(e.E2EventStart), Convert.ToInt32(e.E2EventStart + e.E2EventDuration), e.E2EventServiceReference, Convert.ToInt32(e.E2EventID), found);
            };
            Assert.True(remove(epg[i]));
            Assert.False(remove(epg[i - 1]));
            Assert.False(remove(epg[i + 1]));
            Assert.False(remove(epg[i + 3]));

            // Same span on another service, and a broadcast wholly inside the timer without its event id.
            Assert.Null(timers.isInTimerList(timer.TimeBegin, timer.TimeEnd, "1:0:19:283D:3FB:1:C00000:0:0:0:", 0));
            Assert.True(timers.getTimerType(timer.TimeBegin + 600, timer.TimeEnd - 900, ZDF, 0, timer));

            // Repeated timers match by weekday and time of day (Monday 20:00-21:00, bit 0).
            var weekly = new clsE2TimerList();
            int monday = (int)(new DateTime(2026, 1, 5, 20, 0, 0) - new DateTime(1970, 1, 1)).TotalSeconds;
            weekly.getTimerlist("<l><e2timer><e2servicereference>" + ZDF + "</e2servicereference><e2timebegin>" + monday + "</e2timebegin><e2timeend>" + (monday + 3600)
                + "</e2timeend><e2repeated>1</e2repeated><e2toggledisabledimg/></e2timer></l>");
            Assert.NotNull(weekly.isInTimerList(monday + 7 * 86400 + 900, monday + 7 * 86400 + 2700, ZDF, 0));
            Assert.Null(weekly.isInTimerList(monday + 8 * 86400 + 900, monday + 8 * 86400 + 2700, ZDF, 0));
        }

        [Fact]
        public void ServicePickerFollowsModeAndNeedsAService()
        {
            using (var pick = new frmSelectService(P))
            {
                pick.Show();
                var list = MainWindowTests.Field<ListBox>(pick, "listBoxServices");
                list.SelectedIndex = -1;
                MainWindowTests.Field<Button>(pick, "btnOK").PerformClick();
                Assert.NotEqual(DialogResult.OK, pick.DialogResult);
                MainWindowTests.Field<ComboBox>(pick, "comboBoxMode").SelectedIndex = 1;
                Assert.Equal("Favourites (Radio)", MainWindowTests.Field<ComboBox>(pick, "comboBoxBouquet").Text);
                list.SelectedIndex = 0;
                MainWindowTests.Field<Button>(pick, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, pick.DialogResult);
                Assert.Equal("1:0:2:6F37:44D:1:C00000:0:0:0:", pick.ServiceReference);
                Assert.Equal("Bayern 3", pick.ServiceName);
            }
        }

        /// <summary>
        /// Runs a dialog the way the main window does, answering the service picker with the
        /// second service and closing every message box.
        /// </summary>
        static void Save(frmAddTimer frm, Action<frmAddTimer> fill)
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    var pick = f as frmSelectService;
                    if (pick != null)
                    {
                        MainWindowTests.Field<ListBox>(pick, "listBoxServices").SelectedIndex = 1;
                        MainWindowTests.Field<Button>(pick, "btnOK").PerformClick();
                    }
                    else if (f.GetType().Name.Contains("MessageBox") && !f.InvokeRequired) f.Close();
                }
            };
            timer.Start();
            frm.Show();
            var save = MainWindowTests.Field<Button>(frm, "btnSave");
            MainWindowTests.PumpUntil(() => save.Enabled, 5);
            fill(frm);
            save.PerformClick();
            timer.Stop();
            frm.Close();
        }

        [Fact]
        public void AddDialogPicksServiceAndEndsAfterMidnight()
        {
            var date = DateTime.Today.AddDays(30);
            try
            {
                var frm = new frmAddTimer(P);
                Assert.Equal(clsLanguage.GetString("Add new timer"), frm.Text);
                Save(frm, f =>
                {
                    typeof(frmAddTimer).GetMethod("pictureBoxSelectServiceButton_MouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, null });
                    Assert.Equal("ZDF HD", MainWindowTests.Field<TextBox>(f, "txtServiceName").Text);
                    MainWindowTests.Field<TextBox>(f, "textBoxName").Text = "late show";
                    MainWindowTests.Field<DateTimePicker>(f, "dateTimePickerDate").Value = date;
                    MainWindowTests.Field<DateTimePicker>(f, "dateTimePickerStart").Value = date.AddHours(23.5);
                    MainWindowTests.Field<DateTimePicker>(f, "dateTimePickerEnd").Value = date.AddMinutes(45);
                });
                Assert.True(frm.SavedSuccessfully);
                var t = Find("late show");
                Assert.Equal(ZDF, t.ServiceReference);
                Assert.Equal(date.AddHours(23.5), t.E2EventStartDate);
                Assert.Equal(date.AddDays(1).AddMinutes(45), t.E2EventEndDate);
            }
            finally { Remove("late show"); }
        }

        [Fact]
        public void EditDialogKeepsATimerDisabled()
        {
            try
            {
                var frm = new frmAddTimer(P, Add("keep-disabled", Day + 3000, true));
                Save(frm, f => MainWindowTests.Field<TextBox>(f, "textBoxName").Text = "still-disabled");
                Assert.True(frm.SavedSuccessfully);
                Assert.True(Find("still-disabled").Disabled);
            }
            finally { Remove("keep-disabled"); Remove("still-disabled"); }
        }
    }
}
