/*
 * Drives the profile and options forms by finding their controls by name and pressing buttons,
 * then reloads the stored Settings to check what was actually saved. Each settings test records
 * the values it touches and restores and saves them in finally, because Save writes them to
 * storage and they outlast the test. The update-check tests point clsOnlineUpdateChecker at a
 * local HttpListener by overwriting its private weburl field through reflection, and that listener
 * answers one request with a fixed body. They then read Error, ErrorMessage and Updatable from the
 * checker.
 */
using System;
using System.Collections;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DreamboxManagerSuite.Classes;
using DreamboxManagerSuite.Forms;
using DreamboxManagerSuite.Properties;
using Xunit;

namespace DreamboxManagerSuite.Tests
{
    public class OptionsTests
    {
        /// <summary>
        /// Searches nested child controls too and takes the first match. A missing name throws
        /// IndexOutOfRangeException, and a control of another type throws InvalidCastException.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        // Fills frmProfiles' fields with a profile for the stand-in and presses Add.
        static void AddProfile(Form form, string name)
        {
            Find<TextBox>(form, "textBoxName").Text = name;
            Find<TextBox>(form, "textBoxIP").Text = "127.0.0.1";
            Find<NumericUpDown>(form, "numericUpDownHTTPPort").Value = 80;
            Find<NumericUpDown>(form, "numericUpDownTelnetPort").Value = 23;
            Find<TextBox>(form, "textBoxUsername").Text = "root";
            Find<TextBox>(form, "textBoxPassword").Text = "secret";
            // PerformClick runs the Add handler synchronously, so the profile has been handled by
            // the time this returns.
            Find<Button>(form, "btnAdd").PerformClick();
        }

        /// <summary>
        /// Reload discards the values held in memory and reads them again from storage, so the
        /// lookup sees only what the form saved. It returns null both when the list is null and
        /// when no profile has the name, and with duplicate names the first one wins.
        /// </summary>
        static clsProfile Saved(string name)
        {
            Settings.Default.Reload();
            return Settings.Default.Profile == null ? null : Settings.Default.Profile.Cast<clsProfile>().FirstOrDefault(p => p.ProfileName == name);
        }

        // Runs the update check against a one-shot local server that answers with body, or
        // against url when body is null.
        static clsOnlineUpdateChecker Check(string body, string url = null)
        {
            var checker = new clsOnlineUpdateChecker();
            HttpListener listener = null;
            if (body != null)
            {
                // Port 0 lets the OS choose a free port. The probe is stopped right after its port
                // is read, so that HttpListener can take the same port.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
                probe.Stop();
                listener = new HttpListener();
                listener.Prefixes.Add(url);
                listener.Start();
                // BeginGetContext accepts exactly one request. The callback writes body as UTF-8
                // with the default status and closes the response.
                listener.BeginGetContext(ar =>
                {
                    var ctx = listener.EndGetContext(ar);
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }, null);
            }
            // Overwrites the private weburl instance field before the query, so the checker
            // fetches from url instead of its own address.
            typeof(clsOnlineUpdateChecker).GetField("weburl", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(checker, new Uri(url));
            checker.getUpdateInformation();
            // listener stays null when a url was passed in, so there is nothing to close.
            if (listener != null)
                listener.Close();
            return checker;
        }

        /// <summary>
        /// Builds a minimal, well-formed update document in which only the Version text varies.
        /// </summary>
        static string Doc(string version)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><UpdateDBMS_E2><Name>N</Name><Version>" + version + "</Version></UpdateDBMS_E2>";
        }

        [Fact]
        public void ProfileAddedInFrmProfilesIsKeptAndAddressedByTheWebClient()
        {
            // Keeps the current list reference so that finally can put it back.
            ArrayList before = Settings.Default.Profile;
            try
            {
                using (var form = new frmProfiles())
                {
                    // Show makes the controls visible. PerformClick raises Click only when the
                    // button can be selected, and a hidden form's buttons cannot.
                    form.Show();
                    AddProfile(form, "OptionsTests box");
                }
                // Saved reloads the settings first, so this proves the profile was persisted and
                // not just kept by the form.
                clsProfile profile = Saved("OptionsTests box");
                Assert.NotNull(profile);
                Assert.Equal(new object[] { "127.0.0.1", 80, 23, "root", "secret" }, new object[] { profile.IP, profile.HTTPPort, profile.TelnetPort, profile.Username, profile.Password });
                // Requests /web/timerlist using the saved profile's address and ports, and the
                // response must contain an e2timerlist element.
                Assert.Contains("<e2timerlist>", new clsWebDreamboxClient(profile, "/web/timerlist").DownloadData());

                // Edit and delete act on the selected profile and are saved as well.
                using (var form = new frmProfiles())
                {
                    form.Show();
                    var list = Find<ListBox>(form, "listBoxProfiles");
                    // Selects the last entry, which is expected to be the profile added above.
                    list.SelectedIndex = list.Items.Count - 1;
                    Find<TextBox>(form, "textBoxIP").Text = "127.0.0.2";
                    Find<Button>(form, "btnSave").PerformClick();
                    // Save is checked before Delete, so the delete acts on the edited entry.
                    Assert.Equal("127.0.0.2", Saved("OptionsTests box").IP);
                    Find<Button>(form, "btnDelete").PerformClick();
                    Assert.Null(Saved("OptionsTests box"));
                }
            }
            finally
            {
                // Writing the old list back and saving removes the test profile from storage.
                Settings.Default.Profile = before;
                Settings.Default.Save();
            }
        }

        [Fact]
        public void OptionsOKWritesAndSavesTheSettingsCancelPutsEditedProfilesBack()
        {
            ArrayList profiles = Settings.Default.Profile;
            // Holds eight settings in a fixed order: index 0 is VLCDeinterlace and index 7 is
            // ShowFTPLog, and the assertion and finally rely on these indexes.
            object[] before = { Settings.Default.VLCDeinterlace, Settings.Default.RadioVisualizations, Settings.Default.AutomaticallyCheckForUpdates, Settings.Default.FTPBuffer,
                                Settings.Default.FTPItemsIncluded, Settings.Default.FTPItemsIncludedTypes, Settings.Default.DeleteItemsFromFTPList, Settings.Default.ShowFTPLog };
            try
            {
                // Gives the type checkboxes a known starting mask. Unchecking Eit, Cuts and Meta
                // should leave 18, and 31 − 18 = 13, so those three boxes together cover bits 1, 4
                // and 8.
                Settings.Default.FTPItemsIncludedTypes = 31;
                using (var form = new frmOptions())
                {
                    form.Show();
                    Find<ComboBox>(form, "comboBoxDeinterlace").SelectedIndex = 6;
                    Find<ComboBox>(form, "comboBoxRadioVisualizations").SelectedIndex = 4;
                    // Inverting the current value guarantees a change whatever was stored, so the
                    // assertion cannot pass by accident.
                    Find<CheckBox>(form, "checkBoxAutomaticallyCheckForUpdates").Checked = !Settings.Default.AutomaticallyCheckForUpdates;
                    Find<NumericUpDown>(form, "numericUpDownFTPBuffer").Value = 65536;
                    Find<CheckBox>(form, "checkBoxFTPItemsIncluded").Checked = !Settings.Default.FTPItemsIncluded;
                    foreach (string type in new[] { "checkBoxEit", "checkBoxCuts", "checkBoxMeta" })
                        Find<CheckBox>(form, type).Checked = false;
                    Find<CheckBox>(form, "checkBoxDeleteItemsFromFTPList").Checked = !Settings.Default.DeleteItemsFromFTPList;
                    Find<CheckBox>(form, "checkBoxShowFTPLog").Checked = !Settings.Default.ShowFTPLog;
                    Find<Button>(form, "btnOK").PerformClick();
                }
                // Reload shows that OK saved the values to storage and did not only set them in
                // memory.
                Settings.Default.Reload();
                // 18 is cast to byte because a boxed int does not equal a boxed byte under Equals.
                Assert.Equal(new object[] { 6, 4, !(bool)before[2], 65536, !(bool)before[4], (byte)18, !(bool)before[6], !(bool)before[7] },
                             new object[] { Settings.Default.VLCDeinterlace, Settings.Default.RadioVisualizations, Settings.Default.AutomaticallyCheckForUpdates, Settings.Default.FTPBuffer,
                                            Settings.Default.FTPItemsIncluded, Settings.Default.FTPItemsIncludedTypes, Settings.Default.DeleteItemsFromFTPList, Settings.Default.ShowFTPLog });

                // A profile added through the Profiles button is taken back by Cancel.
                using (var form = new frmOptions())
                {
                    form.Show();
                    // The tick handler runs from the message loop while btnProfiles' click is
                    // still in progress, so it can fill in and close a profiles window that the
                    // click opened. It checks every 100 ms until such a window exists.
                    var timer = new System.Windows.Forms.Timer { Interval = 100 };
                    timer.Tick += (s, e) =>
                    {
                        Form profilesForm = Application.OpenForms.OfType<frmProfiles>().FirstOrDefault();
                        if (profilesForm == null)
                            return;
                        // Stopping first keeps a later tick from adding the profile a second time.
                        timer.Stop();
                        AddProfile(profilesForm, "OptionsTests cancelled");
                        profilesForm.Close();
                    };
                    timer.Start();
                    Find<Button>(form, "btnProfiles").PerformClick();
                    // The profile is already in storage here, so undoing it is left to Cancel.
                    Assert.NotNull(Saved("OptionsTests cancelled"));
                    // This change is never confirmed with OK, so it must not be saved.
                    Find<ComboBox>(form, "comboBoxDeinterlace").SelectedIndex = 1;
                    Find<Button>(form, "btnCancel").PerformClick();
                    form.Close();
                    // ProfileChanged still reports the profile edit even though Cancel was
                    // pressed.
                    Assert.True(form.ProfileChanged);
                }
                Assert.Null(Saved("OptionsTests cancelled"));
                // The value stays at the 6 saved by the earlier OK and not the 1 set before
                // Cancel.
                Assert.Equal(6, Settings.Default.VLCDeinterlace);
            }
            finally
            {
                // Restores in the same index order, with each cast matching the setting's type.
                Settings.Default.VLCDeinterlace = (int)before[0];
                Settings.Default.RadioVisualizations = (int)before[1];
                Settings.Default.AutomaticallyCheckForUpdates = (bool)before[2];
                Settings.Default.FTPBuffer = (int)before[3];
                Settings.Default.FTPItemsIncluded = (bool)before[4];
                Settings.Default.FTPItemsIncludedTypes = (byte)before[5];
                Settings.Default.DeleteItemsFromFTPList = (bool)before[6];
                Settings.Default.ShowFTPLog = (bool)before[7];
                Settings.Default.Profile = profiles;
                Settings.Default.Save();
            }
        }

        [Fact]
        public void UpdateCheckFindsTheStandInsNewerVersionAndFrmUpdateShowsIt()
        {
            var checker = new clsOnlineUpdateChecker();
            // Uses the checker's own address without reflection, and ErrorMessage becomes the
            // failure text.
            Assert.True(checker.getUpdateInformation(), checker.ErrorMessage);
            Assert.False(checker.Error);
            Assert.True(checker.Updatable);

            using (var form = new frmUpdate())
            {
                form.Show();
                var link = Find<LinkLabel>(form, "linkLabelDownload");
                // frmUpdate fills the link after it is shown, so the MainWindowTests helper keeps
                // waiting until the text is non-empty, with a limit of 10.
                MainWindowTests.PumpUntil(() => link.Text != "", 10);
                // The form and the checker must have read the same document.
                Assert.Equal(checker.DownloadURL, link.Text);
                Assert.Contains(checker.Version, Find<Label>(form, "labelVersion").Text);
            }
        }

        [Fact]
        public void UnreachableServerOrBrokenDocumentIsReportedAsError()
        {
            // The first case targets loopback port 1, where no listener runs. The second has no
            // XML declaration and an unclosed root element.
            foreach (var checker in new[] { Check(null, "http://127.0.0.1:1/"), Check("<UpdateDBMS_E2><Version>2.0</Version>") })
            {
                Assert.True(checker.Error);
                Assert.NotEqual("", checker.ErrorMessage);
                Assert.False(checker.Updatable);
            }
        }

        [Fact]
        public void VersionIsNewerOnlyWhenItsPartsAreHigherInOrder()
        {
            Assert.True(Check(Doc("1.0.0.1")).Updatable);
            Assert.True(Check(Doc("2.0")).Updatable);
            // An equal version does not count as newer.
            Assert.False(Check(Doc("1.0.0.0")).Updatable);
            // The last part 10 is larger, but the first part 0 is compared first and is lower, so
            // the version is not newer.
            Assert.False(Check(Doc("0.9.9.10")).Updatable);
        }
    }
}
