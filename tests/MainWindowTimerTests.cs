/*
 * Exercises the main window's timer list: adding, editing, deleting and disabling timers through
 * its buttons and the guide's context menu, and how the list paints its rows. Timers, Add and
 * Remove talk to the receiver's web interface directly, so a test can prepare a timer, drive the
 * window and then check the receiver's own list apart from the grid. Open gives a fresh window
 * already showing the timer list; Select refreshes it and picks a row; Run calls a handler that
 * opens modal windows and answers them from a UI timer until the list is reloaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DreamboxManagerSuite.Classes;
using DreamboxManagerSuite.Forms;
using DreamboxManagerSuite.Properties;
using Xunit;
using static DreamboxManagerSuite.Tests.MainWindowTests;

namespace DreamboxManagerSuite.Tests
{
    /// <summary>
    /// The timer jobs of the main window, driven the way the user does against the stand-in. Each
    /// test removes the timers it adds; the cleanup job is left to TimerTests, since the stand-in
    /// cannot get an ended timer's extended description back.
    /// </summary>
    public class MainWindowTimerTests
    {
        /// <summary>
        /// Service reference used for every timer the tests add.
        /// </summary>
        const string ZDF = "1:0:19:2B66:3F3:1:C00000:0:0:0:";
        /// <summary>
        /// Midnight UTC 27 days from now as Unix seconds, computed once when the class loads;
        /// Add("mw-reload", Day + 600) therefore begins ten minutes after that midnight, and each
        /// test uses its own offset.
        /// </summary>
        static readonly int Day = (int)(DateTime.UtcNow.AddDays(27).Date - new DateTime(1970, 1, 1)).TotalSeconds;

        static List<clsE2Timer> Timers()
        {
            // Fetches and parses the receiver's timer list directly, without the window.
            return new clsE2TimerList().getTimerlist(new clsWebDreamboxClient(StandIn(), "/web/timerlist").DownloadData());
        }

        static void Remove(Func<clsE2Timer, bool> which)
        {
            // Removes every timer the filter matches, so leftovers of an earlier failed run with
            // the same name go as well.
            foreach (var t in Timers().Where(which)) t.RemoveTimer(StandIn());
        }

        static void Add(string name, int begin)
        {
            // Each timer lasts 1800 seconds, half an hour, and adding it must succeed.
            Assert.True(new clsE2Timer { ServiceReference = ZDF, Name = name, Description = "d", TimeBegin = begin, TimeEnd = begin + 1800, DirName = "/hdd/movie/" }.AddTimer(StandIn()));
        }

        static frmMain Open()
        {
            Settings.Default.Reset();
            Settings.Default.Profile = new ArrayList { StandIn() };
            Settings.Default.LastUsedProfile = 0;
            var form = new frmMain();
            form.Show();
            Started(form);
            // The button shows the timer tab; the wait needs at least one timer on the receiver
            // and otherwise fails after 20 seconds.
            Call(form, "toolStripButtonTimerlist_Click");
            Assert.True(PumpUntil(() => Field<DataGridView>(form, "dataGridViewTimerlist").Rows.Count > 0), "timer list stays empty");
            return form;
        }

        static void Call(object o, string handler)
        {
            // Handlers get the (null, EventArgs.Empty) pair of a plain click.
            o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        static DataGridView Grid(frmMain form) { return Field<DataGridView>(form, "dataGridViewTimerlist"); }

        static List<clsE2Timer> Rows(frmMain form)
        {
            // Bound items in grid order, so an index into this list is also a grid row index.
            return Grid(form).Rows.Cast<DataGridViewRow>().Select(r => (clsE2Timer)r.DataBoundItem).ToList();
        }

        /// <summary>Reloads the list and makes the named timer's row the current one.</summary>
        static void Select(frmMain form, string name)
        {
            // Refreshing first makes a timer added directly on the receiver appear in the grid.
            Call(form, "toolStripButtonRefreshTimerlist_Click");
            Assert.True(PumpUntil(() => Rows(form).Any(t => t.Name == name)), name + " not listed");
            var grid = Grid(form);
            grid.CurrentCell = grid.Rows[Rows(form).FindIndex(t => t.Name == name)].Cells[0];
        }

        /// <summary>
        /// Runs a handler that opens modal windows: each timer dialog is filled and saved, each
        /// message box answered Yes. Returns once the list has been reloaded.
        /// </summary>
        static void Run(frmMain form, Action handler, Action<frmAddTimer> fill = null)
        {
            // Dialogs already filled, so each one is saved only once even though it stays open
            // over several ticks.
            var done = new HashSet<Form>();
            // A UI timer, so its ticks run inside the message loops of the modal windows the
            // handler opens.
            var timer = new Timer { Interval = 150 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    var dialog = f as frmAddTimer;
                    // Message boxes are recognised by their type name; setting DialogResult on a
                    // modal window closes it with that answer.
                    if (f.GetType().Name.Contains("MessageBox")) f.DialogResult = DialogResult.Yes;
                    else if (dialog != null && Field<Button>(dialog, "btnSave").Enabled && done.Add(dialog))
                    {
                        // A dialog is filled only once Save is enabled; a null fill leaves the
                        // dialog's own values.
                        fill?.Invoke(dialog);
                        // The click is posted to run after this tick returns, inside the dialog's
                        // loop, instead of closing the dialog from within the tick.
                        dialog.BeginInvoke((Action)(() => Field<Button>(dialog, "btnSave").PerformClick()));
                    }
                }
            };
            timer.Start();
            try
            {
                // Blocks while the handler's modal windows are open; the ticks answer them in the
                // meantime.
                handler();
                PumpUntil(() => Field<clsE2TimerList>(form, "Timerlist") != null);
            }
            finally { timer.Stop(); }
        }

        [Fact]
        public void TimerListLoadsAtStartAndPaintsEachRowBesideTheScrollbar()
        {
            var form = Open();
            try
            {
                // The grid must list the receiver's timers by name and in the same order.
                Assert.Equal(Timers().Select(t => t.Name), Rows(form).Select(t => t.Name));
                var grid = Grid(form);
                // The panel is drawn as the user sees it, once it is laid out with its scrollbar.
                PumpUntil(() => false, 1);
                // Cleared so the first row is drawn in normal colours rather than the selection
                // colour.
                grid.ClearSelection();
                var row = grid.GetRowDisplayRectangle(0, false);
                var bmp = new Bitmap(grid.Width, grid.Height);
                grid.DrawToBitmap(bmp, new Rectangle(0, 0, grid.Width, grid.Height));
                // Dark pixels in the cell text band and in the painted band, plus the rightmost
                // dark column seen.
                int ink = 0, name = 0, right = 0;
                for (int y = row.Top + 1; y < row.Bottom - 1; y++)
                    for (int x = 0; x < row.Width; x++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        // A pixel counts as ink only when red, green and blue sum below 300; for
                        // example, grey (100,100,100) sums to exactly 300 and is skipped.
                        if (c.R + c.G + c.B >= 300) continue;
                        // The bottom 49 pixels of the row hold the painted timer details;
                        // everything above them is the cell itself.
                        if (y < row.Bottom - 49) name++; else ink++;
                        right = Math.Max(right, x);
                    }
                // The grid's own vertical scrollbar; Single fails if there is none or more than
                // one.
                var bar = grid.Controls.OfType<VScrollBar>().Single();
                Assert.True(name > 20, "no service name in the row's cell");
                Assert.True(ink > 100, "no timer details painted under the row's cells");
                Assert.True(bar.Visible && right < bar.Left, "timer details run under the scrollbar");

                // In the narrowest window the after-event text still ends where the state below it does.
                int width = form.Width;
                // A width of 0 leaves the form at the smallest width it allows.
                form.Width = 0;
                PumpUntil(() => false, 1);
                row = grid.GetRowDisplayRectangle(0, false);
                grid.DrawToBitmap(bmp, new Rectangle(0, 0, grid.Width, grid.Height));
                // The width is restored right after drawing, before the bitmap is scanned.
                form.Width = width;
                var ends = new List<int>();
                // Scans the 49-pixel detail band line by line: consecutive lines with ink form one
                // text line, whose end is its rightmost ink, and a blank line closes it. For
                // example, ink lines ending at 200 and 210 followed by a blank line give the end
                // 210.
                for (int y = row.Bottom - 49, end = -1; y < row.Bottom; y++)
                {
                    int last = -1;
                    for (int x = 0; x < row.Width; x++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        if (c.R + c.G + c.B < 300) last = x;
                    }
                    if (last >= 0) end = Math.Max(end, last);
                    else if (end >= 0) { ends.Add(end); end = -1; }
                }
                // At least three text lines must close, and the second and third must end within 3
                // pixels of each other; ends 250, 180, 182 pass, while 250, 180, 190 fail.
                Assert.True(ends.Count >= 3 && Math.Abs(ends[1] - ends[2]) <= 3, "line ends " + string.Join(", ", ends));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void ReloadShowsATimerAddedElsewhere()
        {
            var form = Open();
            try
            {
                // Added on the receiver directly, so only the refresh can bring it into the grid.
                Add("mw-reload", Day + 600);
                Call(form, "toolStripButtonRefreshTimerlist_Click");
                Assert.True(PumpUntil(() => Rows(form).Any(t => t.Name == "mw-reload")));
            }
            finally { form.Close(); Remove(t => t.Name == "mw-reload"); }
        }

        [Fact]
        public void AddButtonSavesTheDialogAndReloads()
        {
            var form = Open();
            try
            {
                // The timer runs from 9:00 to 10:00 local time, 27 days ahead.
                var date = DateTime.Today.AddDays(27);
                Run(form, () => Call(form, "toolStripButtonTimerAdd_Click"), f =>
                {
                    // The service reference is a private field of the dialog and is set by
                    // reflection.
                    typeof(frmAddTimer).GetField("ServiceReference", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, ZDF);
                    Field<TextBox>(f, "textBoxName").Text = "mw-add";
                    Field<DateTimePicker>(f, "dateTimePickerDate").Value = date;
                    Field<DateTimePicker>(f, "dateTimePickerStart").Value = date.AddHours(9);
                    Field<DateTimePicker>(f, "dateTimePickerEnd").Value = date.AddHours(10);
                });
                Assert.Contains(Rows(form), t => t.Name == "mw-add" && t.ServiceReference == ZDF);
            }
            finally { form.Close(); Remove(t => t.Name == "mw-add"); }
        }

        [Fact]
        public void EditOnDoubleClickChangesTheSelectedTimer()
        {
            var form = Open();
            try
            {
                Add("mw-edit", Day + 1200);
                Select(form, "mw-edit");
                // The edit dialog only gets a new name, and the start time must stay as it was
                // added.
                Run(form, () => Call(form, "toolStripButtonTimerEdit_Click"), f => Field<TextBox>(f, "textBoxName").Text = "mw-edited");
                Assert.Contains(Timers(), t => t.Name == "mw-edited" && t.TimeBegin == Day + 1200);
                Assert.Contains(Rows(form), t => t.Name == "mw-edited");
            }
            finally { form.Close(); Remove(t => t.Name.StartsWith("mw-edit")); }
        }

        [Fact]
        public void DeleteButtonRemovesTheSelectedTimer()
        {
            var form = Open();
            try
            {
                Add("mw-delete", Day + 1800);
                Select(form, "mw-delete");
                // Run answers the delete question with Yes.
                Run(form, () => Call(form, "toolStripButtonTimerDelete_Click"));
                Assert.DoesNotContain(Timers(), t => t.Name == "mw-delete");
                Assert.DoesNotContain(Rows(form), t => t.Name == "mw-delete");
            }
            finally { form.Close(); Remove(t => t.Name == "mw-delete"); }
        }

        [Fact]
        public void DisableButtonTogglesTheSelectedTimer()
        {
            var form = Open();
            try
            {
                Add("mw-disable", Day + 2400);
                Select(form, "mw-disable");
                Run(form, () => Call(form, "toolStripButtonTimerDisable_Click"));
                Assert.True(Timers().Single(t => t.Name == "mw-disable").Disabled);
                // Reselecting reloads the list; the menu then offers to enable the timer that is
                // now disabled.
                Select(form, "mw-disable");
                Assert.Equal(clsLanguage.GetString("Enable timer"), Field<ToolStripMenuItem>(form, "disableTimerToolStripMenuItem").Text);
                // The same button toggles the timer back.
                Run(form, () => Call(form, "toolStripButtonTimerDisable_Click"));
                Assert.False(Timers().Single(t => t.Name == "mw-disable").Disabled);
            }
            finally { form.Close(); Remove(t => t.Name == "mw-disable"); }
        }

        [Fact]
        public void EpgEventIsAddedEditedAndRemovedAgain()
        {
            var form = Open();
            clsEPGData ev = null;
            try
            {
                var epg = Field<DataGridView>(form, "dataGridViewEPG");
                Assert.True(PumpUntil(() => epg.Rows.Count > 0), "EPG stays empty");
                // The last guide row becomes current, and its event is the one turned into a
                // timer.
                epg.CurrentCell = epg.Rows[epg.Rows.Count - 1].Cells[0];
                ev = (clsEPGData)epg.CurrentRow.DataBoundItem;
                // First item of the guide's context menu; its text tells whether the current event
                // already has a timer.
                var item = Field<ContextMenuStrip>(form, "contextMenuStripEPGList").Items[0];
                Assert.Equal(clsLanguage.GetString("Add to timer"), item.Text);
                // The dialog is saved with the values it opened with, since no fill is given.
                Run(form, () => Call(form, "addToTimerToolStripMenuItem_Click"));
                Assert.Contains(Timers(), t => t.EventID == ev.E2EventID && t.Name == ev.E2EventTitle);
                Assert.Equal(clsLanguage.GetString("Remove timer"), item.Text);
                Run(form, () => Call(form, "editTimerToolStripMenuItem_Click"), f => Field<TextBox>(f, "textBoxName").Text = "mw-epg");
                Assert.Contains(Timers(), t => t.EventID == ev.E2EventID && t.Name == "mw-epg");
                // Called again, the same handler removes the timer, as the menu text announced.
                Run(form, () => Call(form, "addToTimerToolStripMenuItem_Click"));
                Assert.DoesNotContain(Timers(), t => t.EventID == ev.E2EventID);
                Assert.Equal(clsLanguage.GetString("Add to timer"), item.Text);
            }
            finally { form.Close(); if (ev != null) Remove(t => t.EventID == ev.E2EventID && t.ServiceReference == ev.E2EventServiceReference); }
        }
    }
}
