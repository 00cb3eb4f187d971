/*
 * Drives frmMain through its non-public handlers and fields, reached by reflection, to check the
 * packages panel, profile switching, the options dialog, the language menu and the update check at
 * start. Open writes the per-user Settings, shows the window and switches to the packages panel,
 * and OpenPackages then waits until the package grid has rows. Tests that change a persisted
 * setting read it first, then write it back and Save it in finally. Timers on the UI thread deal
 * with windows that appear while a handler runs.
 */
using System;
using System.Collections;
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
    /// The package, profile and options jobs of the main window, driven the way the user does
    /// against the stand-in. None of them changes the stand-in's packages.
    /// </summary>
    public class MainWindowPackageTests
    {
        /// <summary>
        /// Looks up a non-public instance method by name and invokes it. With no extra arguments it
        /// passes null and EventArgs.Empty as sender and event arguments. Passing null, null, as
        /// the reload call does, gives an array of length 2, which is used as it stands. A misspelt
        /// name makes GetMethod return null, so Invoke throws.
        /// </summary>
        static object Call(object o, string handler, params object[] args)
        {
            return o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args.Length == 0 ? new object[] { null, EventArgs.Empty } : args);
        }

        static DataGridView Grid(frmMain form) { return Field<DataGridView>(form, "clsCustomDataGridViewPlugins"); }

        /// <summary>
        /// Rows must be bound to clsPlugin objects, or the cast fails.
        /// </summary>
        static clsPlugin Row(frmMain form, int i) { return (clsPlugin)Grid(form).Rows[i].DataBoundItem; }

        static frmMain Open(ArrayList profiles)
        {
            Settings.Default.Profile = profiles;
            Settings.Default.LastUsedProfile = 0;
            // This is kept off because the last test shows that, with it on, an frmUpdate window
            // opens at start.
            Settings.Default.AutomaticallyCheckForUpdates = false;
            var form = new frmMain();
            form.Show();
            // With null profiles Started is skipped, but the packages panel is still opened.
            if (profiles != null) Started(form);
            Call(form, "toolStripButtonPlugins_Click");
            return form;
        }

        static frmMain OpenPackages()
        {
            frmMain form = Open(new ArrayList { StandIn() });
            Assert.True(PumpUntil(() => Grid(form).Rows.Count > 0), "package list stays empty");
            return form;
        }

        [Fact]
        public void ProfileCreatedOnFirstStartWhilePackagesAreShownLoadsPackagesAndChannels()
        {
            frmMain form = Open(null);
            try
            {
                // As Options OK does after a profile was added in frmProfiles
                ComboBox profiles = (ComboBox)Field<ToolStripComboBox>(form, "toolStripComboBoxProfiles").Control;
                profiles.DisplayMember = "ProfileName";
                profiles.DataSource = new ArrayList { StandIn() };
                Assert.True(PumpUntil(() => Grid(form).Rows.Count > 0), "package list stays empty");
                Started(form);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void RightClickedPackageIsTheOneActedOnAndStaysSelectedAfterAReload()
        {
            frmMain form = OpenPackages();
            try
            {
                DataGridView grid = Grid(form);
                // Searching from index 1 keeps the target off the first row, so the CurrentRow
                // check cannot pass merely because the first row is current. With 5 rows the
                // candidates are 1 to 4, and First throws if none is NotInstalled.
                int target = Enumerable.Range(1, grid.Rows.Count - 1).First(i => Row(form, i).Status == PluginStatus.NotInstalled);
                var cell = grid.GetCellDisplayRectangle(0, target, false);
                // The point is 5 pixels inside the top-left corner of the target's first cell. The
                // context menu is closed straight after, so it does not stay open over the later
                // steps.
                Call(form, "clsCustomDataGridViewPlugins_MouseUp", grid, new MouseEventArgs(MouseButtons.Right, 1, cell.X + 5, cell.Y + 5, 0));
                Field<ContextMenuStrip>(form, "contextMenuStripPlugins").Close();
                Assert.Equal(target, grid.CurrentRow.Index);
                Assert.True(Field<ToolStripButton>(form, "toolStripButtonInstallPackage").Enabled);
                Assert.False(Field<ToolStripButton>(form, "toolStripButtonUninstallPackage").Enabled);

                // As after an install: the list reloads and the row is selected again
                string name = Row(form, target).Name;
                Call(form, "toolStripButtonReloadPluginlist_Click", null, null);
                // Waiting for more than target rows makes the reloaded list long enough to index.
                // The check then compares names, not indexes, so the selection must follow the
                // package itself.
                Assert.True(PumpUntil(() => grid.Rows.Count > target), "package list stays empty");
                Assert.Equal(name, ((clsPlugin)grid.CurrentRow.DataBoundItem).Name);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void PackageRowsShowTheirDescriptionUnderTheName()
        {
            frmMain form = OpenPackages();
            try
            {
                DataGridView grid = Grid(form);
                // The result is not checked, since the condition never holds; the call only lets
                // time pass before the grid is drawn.
                PumpUntil(() => false, 1);
                using (var bmp = new Bitmap(grid.Width, grid.Height))
                {
                    grid.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                    // Counts pixels of one colour in the left half of the bitmap, from row top to
                    // bottom-1; for a 400-pixel-wide grid, x runs from 0 to 199. Colours are
                    // compared by ToArgb because Color equality also compares names, so a named
                    // colour and the same ARGB value would differ.
                    Func<int, int, Color, int> count = (top, bottom, colour) => Enumerable.Range(0, bmp.Width / 2)
                        .Sum(x => Enumerable.Range(top, bottom - top).Count(y => bmp.GetPixel(x, y).ToArgb() == colour.ToArgb()));
                    Assert.True(count(0, bmp.Height, Color.Blue) > 20, "no description drawn");
                    // The selected row draws its description in the selection text colour
                    Rectangle row = grid.GetRowDisplayRectangle(grid.CurrentRow.Index, false);
                    // Only the lower half of the current row, minus 4 pixels at the bottom, is
                    // searched, since the description sits under the name.
                    Assert.True(count(row.Top + row.Height / 2, row.Bottom - 4, grid.DefaultCellStyle.SelectionForeColor) > 20, "no description in the selected row");
                }
            }
            finally { form.Close(); }
        }

        [Fact]
        public void SearchBoxAndStatusHeaderWorkAfterGoingBackToThePackagesPanel()
        {
            frmMain form = OpenPackages();
            try
            {
                Call(form, "toolStripButtonTV_Click");
                Call(form, "toolStripButtonPlugins_Click");
                ToolStripTextBox search = Field<ToolStripTextBox>(form, "toolStripTextBoxSearchPlugin");
                Assert.True(search.Control.Width >= 100, "the search box has no room to type in");
                search.Text = "extensions";
                // Enter arrives as the character '\r'. After the search, every row's Name must
                // contain the term, and string Contains compares case-sensitively.
                Call(form, "toolStripTextBoxSearchPlugin_KeyPress", search, new KeyPressEventArgs('\r'));
                DataGridView grid = Grid(form);
                Assert.NotEqual(0, grid.Rows.Count);
                Assert.All(Enumerable.Range(0, grid.Rows.Count), i => Assert.Contains("extensions", Row(form, i).Name));

                // Column index 2 with row index -1 is a click on that column's header. The rows
                // must then be in case-insensitive current-culture order of Pluginstatus, and
                // NotInstalled packages must still be listed.
                Call(form, "clsCustomDataGridViewPlugins_ColumnHeaderMouseClick", grid, new DataGridViewCellMouseEventArgs(2, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                var texts = Enumerable.Range(0, grid.Rows.Count).Select(i => Row(form, i).Pluginstatus).ToList();
                Assert.Equal(texts.OrderBy(t => t, StringComparer.CurrentCultureIgnoreCase), texts);
                Assert.Contains(PluginStatus.NotInstalled, Enumerable.Range(0, grid.Rows.Count).Select(i => Row(form, i).Status));

                // A profile chosen away from the panel with a filter set keeps none of the old
                // receiver's packages; the panel then reads the chosen receiver's.
                Field<ToolStripComboBox>(form, "toolStripComboBoxViewPluginlist").SelectedIndex = 1;
                Call(form, "toolStripButtonTV_Click");
                Call(form, "toolStripComboBoxProfiles_SelectedIndexChanged");
                // The grid is emptied as soon as the profile changes, before Started runs for the
                // new receiver.
                Assert.Equal(0, grid.Rows.Count);
                Started(form);
                Call(form, "toolStripButtonPlugins_Click");
                Assert.True(PumpUntil(() => grid.Rows.Count > 0), "package list stays empty");
            }
            finally { form.Close(); }
        }

        [Fact]
        public void OptionsOKMovesTheDeinterlaceCheckMark()
        {
            int before = Settings.Default.VLCDeinterlace;
            frmMain form = Open(new ArrayList { StandIn() });
            try
            {
                // Picks an index that differs from the current setting, so the check mark must
                // move; for example, 2 becomes 3 and 0 becomes 2.
                int chosen = before == 2 ? 3 : 2;
                var timer = new Timer { Interval = 200 };
                // The timer starts before the menu handler runs, so its ticks can reach the
                // options window while the handler is still in progress. It stops on the first
                // tick that finds the window, sets the index and presses OK.
                timer.Tick += (s, e) =>
                {
                    frmOptions options = Application.OpenForms.OfType<frmOptions>().FirstOrDefault();
                    if (options == null) return;
                    timer.Stop();
                    Field<ComboBox>(options, "comboBoxDeinterlace").SelectedIndex = chosen;
                    Field<Button>(options, "btnOK").PerformClick();
                };
                timer.Start();
                Call(form, "optionsToolStripMenuItem_Click");
                timer.Dispose();

                ToolStripItemCollection items = Field<ToolStripMenuItem>(form, "deinterlaceToolStripMenuItem").DropDownItems;
                // Exactly one drop-down item may be checked, and its index must equal the combo
                // box index chosen.
                Assert.Equal(new[] { chosen }, Enumerable.Range(0, items.Count).Where(i => ((ToolStripMenuItem)items[i]).Checked));
            }
            finally
            {
                form.Close();
                // The setting is saved per user, so it is restored and saved even when an
                // assertion fails.
                Settings.Default.VLCDeinterlace = before;
                Settings.Default.Save();
            }
        }

        [Fact]
        public void GermanChosenFromTheMenuShowsGermanCaptionsAfterTheRestart()
        {
            string before = Settings.Default.Language;
            frmMain form = Open(null);
            try
            {
                // The restart notice is closed as soon as it shows
                var timer = new Timer { Interval = 200 };
                // Every 200 ms, any open window other than frmMain is closed. ToList copies the
                // collection first, because closing a form changes Application.OpenForms during
                // the loop.
                timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmMain == false).ToList()) f.Close(); };
                timer.Start();
                Field<ToolStripMenuItem>(form, "germanToolStripMenuItem").PerformClick();
                timer.Dispose();
                form.Close();
                Assert.Equal("de", Settings.Default.Language);

                form = Open(null);
                Assert.Equal("&Datei", Field<ToolStripMenuItem>(form, "fileToolStripMenuItem").Text);
                Assert.Equal("Installierte Version", Grid(form).Columns[1].HeaderText);
            }
            finally
            {
                form.Close();
                Settings.Default.Language = before;
                Settings.Default.Save();
                // An empty saved language, which is the default, is applied as culture en.
                clsLanguage.SetCulture(before.Length == 0 ? "en" : before);
            }
        }

        [Fact]
        public void AutomaticUpdateCheckAtStartShowsTheNewVersionAndItsLinkOpens()
        {
            bool before = Settings.Default.AutomaticallyCheckForUpdates;
            // Reset returns every setting to its declared default before the profile and the
            // update check are set.
            Settings.Default.Reset();
            Settings.Default.Profile = new ArrayList { StandIn() };
            Settings.Default.AutomaticallyCheckForUpdates = true;
            frmMain form = new frmMain();
            try
            {
                form.Show();
                Started(form);
                Assert.True(PumpUntil(() => Application.OpenForms.OfType<frmUpdate>().Any()), "no update window at start");
                frmUpdate update = Application.OpenForms.OfType<frmUpdate>().First();
                Assert.Contains("9.9.9.9", Field<Label>(update, "labelVersion").Text);
                LinkLabel link = Field<LinkLabel>(update, "linkLabelDownload");
                // The event carries no link object, so the handler is exercised without one.
                Call(update, "linkLabelDownload_LinkClicked", link, new LinkLabelLinkClickedEventArgs(null));
                update.Close();
            }
            finally
            {
                form.Close();
                Settings.Default.AutomaticallyCheckForUpdates = before;
                Settings.Default.Save();
            }
        }
    }
}
