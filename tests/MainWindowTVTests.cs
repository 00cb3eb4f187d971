/*
 * Drives the TV tab of a freshly opened main window against the receiver the test profile points
 * at, reaching private fields and handlers by reflection. The constructor resets the settings,
 * starts a 300 ms guard timer and waits until channels and guide are loaded. Each test then
 * selects rows, calls handlers and pumps the message loop with PumpUntil until the grids, the
 * status text or the player field reach the expected state. The guard closes each modal window it
 * finds, or hands it to onModal when a test has set it, and Dispose fails the test if any were
 * closed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DreamboxManagerSuite.Classes;
using DreamboxManagerSuite.Properties;
using Xunit;
using static DreamboxManagerSuite.Tests.MainWindowTests;

namespace DreamboxManagerSuite.Tests
{
    /// <summary>
    /// The TV jobs of the main window against the stand-in: channel list, guide, search, zap and
    /// the player. A modal window that would block a test is closed and fails it.
    /// </summary>
    public class MainWindowTVTests : IDisposable
    {
        /// <summary>
        /// A new window per test, since xunit builds a new instance of the class for each test; it
        /// is closed in Dispose.
        /// </summary>
        frmMain form;
        /// <summary>
        /// A UI timer, so its ticks also fire inside a modal window's message loop, which is how a
        /// blocking dialog is still found and closed.
        /// </summary>
        readonly Timer guard = new Timer { Interval = 300 };
        /// <summary>
        /// Type name and caption of each modal window the guard closed; Dispose requires the list
        /// to be empty.
        /// </summary>
        readonly List<string> modals = new List<string>();
        /// <summary>
        /// When set, this receives every modal window found on a tick instead of the close path; it
        /// runs again on each tick while the window stays open, so a handler clears it first.
        /// </summary>
        Action<Form> onModal;

        public MainWindowTVTests()
        {
            // Reset comes first, so the values set after it are the only ones that differ from the
            // defaults the window loads.
            Settings.Default.Reset();
            Settings.Default.Profile = new ArrayList { StandIn() };
            Settings.Default.LastUsedProfile = 0;
            // Both options start at menu item 0, which Rebuilds also returns to at its end.
            Settings.Default.VLCDeinterlace = Settings.Default.RadioVisualizations = 0;
            // With the position unswitched, the player panel sits in splitContainerVLC's second
            // panel, where the last test expects it after unchecking.
            Settings.Default.SwitchTVEPGListPosition = false;
            guard.Tick += (s, e) =>
            {
                // ToList copies the open forms first, since closing one changes
                // Application.OpenForms while it is being enumerated.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    if (onModal != null) onModal(f); else { modals.Add(f.GetType().Name + " " + f.Text); f.Close(); }
            };
            guard.Start();
            form = new frmMain();
            form.Show();
            Started(form);
            // Started waits only for channels and timers; the first channel's guide arrives after
            // them.
            Assert.True(PumpUntil(() => Guide.Rows.Count > 0), "guide stays empty");
        }

        public void Dispose()
        {
            // The form closes before the guard stops, so a modal raised while closing is still
            // caught; the assert then turns any closed modal into a failure of the test just run.
            form.Close();
            guard.Stop();
            Assert.Empty(modals);
        }

        DataGridView Channels { get { return Field<DataGridView>(form, "dataGridViewChannelList"); } }
        DataGridView Guide { get { return Field<DataGridView>(form, "dataGridViewEPG"); } }
        string Status { get { return Field<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text; } }
        VlcMediaPlayer Player { get { return Field<VlcMediaPlayer>(form, "player"); } }
        /// <summary>
        /// Service reference of a row's bound item, used on both the channel grid and the guide
        /// grid to tell which service a row belongs to.
        /// </summary>
        static string Ref(DataGridViewRow row) { return ((clsService)row.DataBoundItem).E2EventServiceReference; }

        void Call(string handler, params object[] args)
        {
            // With no arguments a handler gets the (null, EventArgs.Empty) pair of a plain click;
            // otherwise the given arguments are passed as they are and must match the handler's
            // signature.
            typeof(frmMain).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args.Length == 0 ? new object[] { null, EventArgs.Empty } : args);
        }

        bool GuideOf(int row)
        {
            // True once the guide has rows and every one of them carries the service reference of
            // the given channel row; an empty guide or rows of another channel keep it waiting for
            // up to 20 seconds.
            return PumpUntil(() => Guide.Rows.Count > 0 && Guide.Rows.Cast<DataGridViewRow>().All(r => Ref(r) == Ref(Channels.Rows[row])));
        }

        /// <summary>
        /// Needs both the status text the player sets and a non-null player field.
        /// </summary>
        bool Playing() { return PumpUntil(() => Status == "VLC is playing..." && Player != null); }

        void Select(int row)
        {
            // Setting the current cell is what makes the window load that channel's guide, so the
            // assert waits for it.
            Channels.CurrentCell = Channels.Rows[row].Cells[0];
            Assert.True(GuideOf(row), "guide of row " + row + " not loaded");
        }

        [Fact]
        public void RadioModeFillsTheListWithRadioServices()
        {
            // Index 1 of the selection mode box switches the list to radio services; the wait ends
            // when a known radio service name shows in the first column.
            Field<ToolStripComboBox>(form, "toolStripComboBoxSelectionMode").SelectedIndex = 1;
            Assert.True(PumpUntil(() => Channels.Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells[0].Value == "Bayern 3")));
            Assert.Equal("Favourites (Radio)", ((clsBouquet)Field<ToolStripComboBox>(form, "toolStripComboBoxSelectionDisplay").SelectedItem).E2ServiceName);
        }

        [Fact]
        public void RightClickOnAnotherChannelLoadsItsGuide()
        {
            // The click point lies 20 pixels into row 2 and halfway down it.
            Rectangle r = Channels.GetRowDisplayRectangle(2, false);
            var click = new MouseEventArgs(MouseButtons.Right, 1, r.X + 20, r.Y + r.Height / 2, 0);
            // OnMouseDown and OnMouseUp are protected, so they are reached by reflection to feed
            // the grid a right click.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Channels, new object[] { click });
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Channels, new object[] { click });
            // The channel list's context menu is closed before the wait; the assert checks only
            // that row 2's guide replaced the first one.
            Field<ContextMenuStrip>(form, "contextMenuStripChannelList").Close();
            Assert.True(GuideOf(2));
        }

        [Fact]
        public void GuideRowsShowTheirDescriptionUnderTheTitle()
        {
            // A condition that is never true makes this a plain one-second pump, letting layout
            // and painting finish before the grid is drawn.
            PumpUntil(() => false, 1);
            // A selected row draws its description in the selection colour, so none is selected.
            Guide.ClearSelection();
            using (var bmp = new Bitmap(Guide.Width, Guide.Height))
            {
                Guide.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                // Counts strongly blue pixels: blue above 200 with red and green below 80. For
                // example, (0,0,255) counts, while black (0,0,0) or grey (128,128,128) does not;
                // more than 20 such pixels stand for the description text.
                int blue = Enumerable.Range(0, bmp.Width * bmp.Height).Select(i => bmp.GetPixel(i % bmp.Width, i / bmp.Width)).Count(c => c.B > 200 && c.R < 80 && c.G < 80);
                Assert.True(blue > 20, "no description drawn in blue");
            }
        }

        [Fact]
        public void RefreshKeepsTheSelectedChannel()
        {
            Select(2);
            object old = Channels.DataSource;
            Field<ToolStripButton>(form, "toolStripButtonRefreshChannelList").PerformClick();
            Assert.True(PumpUntil(() => Channels.DataSource != old && Channels.DataSource != null));
            // Two more seconds of pumping let any later reselection finish before the row index is
            // read.
            PumpUntil(() => false, 2);
            Assert.Equal(2, Channels.CurrentCell.RowIndex);
            Assert.True(GuideOf(2));
        }

        [Fact]
        public void SwitchZapsAndReloadsTheListKeepingTheChannel()
        {
            Select(1);
            object old = Channels.DataSource;
            Call("switchToolStripMenuSwitchService_Click");
            Assert.True(PumpUntil(() => Channels.DataSource != old && Channels.DataSource != null));
            Assert.Equal(1, Channels.CurrentCell.RowIndex);
        }

        [Fact]
        public void EnterSearchesTheGuideAndClearingShowsTheChannelAgain()
        {
            var box = Field<ToolStripTextBox>(form, "toolStripTextBoxEPGSearch");
            box.Text = "tagesschau";
            // '\r' is the character the Enter key sends, passed with the search box as sender.
            Call("toolStripTextBoxEPGSearch_KeyPress", box, new KeyPressEventArgs('\r'));
            // The search typed in lower case must find rows whose column 1 ends with the title in
            // its own case, so during a search column 1 shows a prefixed title.
            Assert.True(PumpUntil(() => Guide.Rows.Count > 0 && Guide.Rows.Cast<DataGridViewRow>().All(r => ((string)r.Cells[1].Value).EndsWith(": Tagesschau"))));
            Call("clearEPGSearchResultsToolStripMenuItem_Click");
            Assert.Equal("", box.Text);
            Assert.True(GuideOf(0));
            // After clearing, column 1 is bound to the event title again.
            Assert.Equal("E2EventTitle", Guide.Columns[1].DataPropertyName);
        }

        [Fact]
        public void SearchForTitleFindsTheSelectedEventOnEveryChannel()
        {
            string title = ((clsEPGData)Guide.CurrentRow.DataBoundItem).E2EventTitle;
            Call("searchForTitleToolStripMenuItem_Click");
            Assert.Equal(title, Field<ToolStripTextBox>(form, "toolStripTextBoxEPGSearch").Text);
            // More than one row is required, so a result holding only the selected event does not
            // pass.
            Assert.True(PumpUntil(() => Guide.Rows.Count > 1 && Guide.Rows.Cast<DataGridViewRow>().All(r => ((clsEPGData)r.DataBoundItem).E2EventTitle == title)));
        }

        [Fact]
        public void DoubleClickStreamsTheChannelAndStopEndsIt()
        {
            Call("dataGridViewChannelList_DoubleClick");
            Assert.True(Playing(), "status: " + Status);
            // The audio track box must fill with more than one item once the stream runs.
            Assert.True(PumpUntil(() => Field<ToolStripComboBox>(form, "toolStripComboBoxTVAudioTracks").Items.Count > 1), "no audio tracks");
            Call("toolStripButtonVLCStop_Click");
            // Checked at once, without pumping: the stop handler has cleared the player field by
            // the time it returns.
            Assert.Null(Player);
            Assert.True(PumpUntil(() => Status == "VLC Player stopped..."));
        }

        [Fact]
        public void DroppingAChannelOnThePlayerStreamsIt()
        {
            var data = new DataObject();
            // SetData(object) stores the service under its type's name as the data format.
            data.SetData((clsService)Channels.Rows[3].DataBoundItem);
            // Key state 0, position (0, 0), every effect allowed and Copy as the effect.
            Call("panelVLC_DragDrop", null, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.Copy));
            Assert.True(Playing(), "status: " + Status);
        }

        [Fact]
        public void LocalFilePlaysWithPauseAndPositionBar()
        {
            string file = Path.Combine(Path.GetTempPath(), "tvtests-" + Guid.NewGuid().ToString("N") + ".ts");
            // ffmpeg from the PATH writes 20 seconds of a 320x240 test picture at 25 frames per
            // second with a sine tone, as MPEG-2 video and MP2 audio in a transport stream;
            // WaitForExit blocks until the file is complete.
            Process.Start(new ProcessStartInfo("ffmpeg", "-loglevel error -f lavfi -i testsrc=size=320x240:rate=25 -f lavfi -i sine -t 20 -c:v mpeg2video -c:a mp2 -f mpegts " + file) { UseShellExecute = false }).WaitForExit();
            try
            {
                // The file dialog is answered as the user does: the name typed, then Open.
                onModal = f =>
                {
                    // Cleared first, so later ticks that still see the open dialog do not run this
                    // handler again.
                    onModal = null;
                    Func<Control, IEnumerable<Control>> all = null;
                    // Flattens the dialog's control tree depth first, each control followed by all
                    // its descendants; the variable is declared null first so the lambda can call
                    // itself.
                    all = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
                    // The name box is the first control of exactly type ComboBox with an editable
                    // drop-down; the exact type check skips derived combo boxes.
                    all(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox)).Text = file;
                    all(f).OfType<Button>().First(b => b.Text == "Open").PerformClick();
                };
                Call("toolStripButtonVLCPlayLocalFile_Click");
                var bar = Field<TrackBar>(form, "trackBarMoviePosition");
                Assert.True(Playing() && PumpUntil(() => bar.Visible), "status: " + Status);
                Call("toolStripButtonVCLPlay_Click");
                Assert.True(PumpUntil(() => Status == "VLC PLayer paused..."));
                // The position is set while playback is paused, and the scroll handler is called
                // by hand because setting Value does not raise Scroll.
                bar.Value = 6000;
                Call("trackBarMoviePosition_Scroll");
                Call("toolStripButtonVCLPlay_Click");
                Assert.True(Playing());
                // After resuming, the bar must reach at least the set value, which shows that the
                // seek took effect.
                Assert.True(PumpUntil(() => bar.Value >= 6000), "position " + bar.Value);
            }
            finally
            {
                // Playback is stopped before the delete, since the player may still hold the file
                // open.
                Call("toolStripButtonVLCStop_Click");
                File.Delete(file);
            }
        }

        [Fact]
        public void WholeWindowPlaysTheNextChannelAndLeavingShowsTheTVPanelAgain()
        {
            var whole = Field<ToolStripButton>(form, "toolStripButtonFullWindowsScreen");
            var panel = Field<Panel>(form, "panelVLC");
            // Setting Checked alone switches to whole-window mode: the TV split container hides
            // and the player panel moves onto the form itself.
            whole.Checked = true;
            Assert.False(Field<SplitContainer>(form, "splitContainerTV").Visible);
            Assert.Same(form, panel.Parent);
            // From row 0, the next-channel button moves to row 1, plays it and loads its guide.
            Call("toolStripButtonNextChannel_Click");
            Assert.Equal(1, Channels.CurrentCell.RowIndex);
            Assert.True(Playing() && GuideOf(1), "status: " + Status);
            whole.Checked = false;
            Assert.True(Field<SplitContainer>(form, "splitContainerTV").Visible);
            // The panel goes back into one of splitContainerVLC's panels, so its grandparent is
            // checked.
            Assert.Same(Field<SplitContainer>(form, "splitContainerVLC"), panel.Parent.Parent);
        }

        // Choosing another item while a stream runs rebuilds the VLC instance with its options and
        // plays again; the last call puts the item back to Deactivate.
        void Rebuilds(string menu, string handler, int item)
        {
            // Streams the current channel and waits until its audio tracks are read, so the option
            // change meets a running stream.
            Call("dataGridViewChannelList_DoubleClick");
            Assert.True(Playing() && PumpUntil(() => Field<bool>(form, "boolGotAudioTracks")), "status: " + Status);
            // The old instance is kept to prove that the handler created a new one.
            object old = Field<VlcInstance>(form, "instance");
            var items = Field<ToolStripMenuItem>(form, menu).DropDownItems;
            // The chosen menu item is passed as sender.
            Call(handler, items[item], EventArgs.Empty);
            Assert.NotSame(old, Field<VlcInstance>(form, "instance"));
            Assert.True(Playing(), "status: " + Status);
            Call(handler, items[0], EventArgs.Empty);
        }

        [Fact]
        public void DeinterlaceRebuildsThePlayer()
        {
            Rebuilds("deinterlaceToolStripMenuItem", "DeinterlacerToolStripMenuItem_Click", 2);
        }

        [Fact]
        public void RadioVisualisationRebuildsThePlayer()
        {
            Field<ToolStripComboBox>(form, "toolStripComboBoxSelectionMode").SelectedIndex = 1;
            Assert.True(PumpUntil(() => Channels.Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells[0].Value == "Bayern 3")));
            // The radio guide is loaded first: xunit waits for a request still open when a test
            // ends, and its answer waits for the window's message loop, which no longer runs.
            Assert.True(GuideOf(0));
            Rebuilds("radioVisualizationToolStripMenuItem", "VisualizationToolStripMenuItem_Click", 1);
        }

        [Fact]
        public void SwitchingTheListPositionMovesThePlayerAcross()
        {
            var item = Field<ToolStripMenuItem>(form, "switchVLCEPGListPositionToolStripMenuItem");
            var split = Field<SplitContainer>(form, "splitContainerVLC");
            // Checking the item puts the player in the first panel and the guide in the second;
            // unchecking moves the player back to the second.
            item.Checked = true;
            Assert.Same(split.Panel1, Field<Panel>(form, "panelVLC").Parent);
            Assert.Same(split.Panel2, Guide.Parent);
            item.Checked = false;
            Assert.Same(split.Panel2, Field<Panel>(form, "panelVLC").Parent);
        }
    }
}
