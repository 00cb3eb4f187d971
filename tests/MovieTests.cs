using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DreamboxManagerSuite.Classes;
using DreamboxManagerSuite.Forms;
using DreamboxManagerSuite.Properties;
using Xunit;

namespace DreamboxManagerSuite.Tests
{
    /// <summary>
    /// Recordings and the FTP queue against the receiver stand-in (stubs/receiver.py), whose
    /// recordings are copies of stubs/sample.ts.
    /// </summary>
    public class MovieTests : IDisposable
    {
        /// <summary>
        /// Profile of the local receiver, shared by all tests.
        /// </summary>
        static readonly clsProfile Box = new clsProfile { ProfileName = "standin", IP = "127.0.0.1", HTTPPort = 80, TelnetPort = 23, Username = "root", Password = "dreambox" };
        /// <summary>
        /// Located beside the test sources through the compile-time path of this file, so the
        /// source tree must be present where the tests run.
        /// </summary>
        static readonly string Sample = Path.Combine(Path.GetDirectoryName(SourceFile()), "../stubs/sample.ts");
        /// <summary>
        /// Recordings the byte comparisons below expect to hold exactly the sample's bytes.
        /// </summary>
        const string Seeded = "/hdd/movie/Urlaub 2023.ts";
        const string News = "/hdd/movie/20240112 2000 - Das Erste HD - Tagesschau.ts";
        const string Cities = "/hdd/movie/20240114 2015 - arte HD - Städte am Meer.ts";

        /// <summary>
        /// Fresh temp folder per test instance, deleted together with its files in Dispose.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "movietests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Unique upload target per test; the name contains a space, which every transfer to it has
        /// to carry through.
        /// </summary>
        readonly string remote = "/hdd/movie/dbms test " + Guid.NewGuid().ToString("N") + ".ts";
        readonly byte[] sample;

        public MovieTests()
        {
            Directory.CreateDirectory(dir);
            sample = File.ReadAllBytes(Sample);
        }

        public void Dispose()
        {
            // Deleted whether or not the test created it, and the result is ignored.
            clsFTPClient.FTPDeleteFile(remote, Box);
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// A transfer inside DoWork of a real worker; cancelFirst stops it after one buffer.
        /// </summary>
        static FTPResult Run(Func<clsFTPClient, clsFTPResult> transfer, bool cancelFirst = false, List<object> reports = null)
        {
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            // Error remains the result only if completion never runs, and the wait then fails
            // anyway.
            FTPResult result = FTPResult.Error;
            System.Threading.ManualResetEvent done = new System.Threading.ManualResetEvent(false);
            // CancelAsync inside DoWork sets CancellationPending before the transfer starts, so
            // the client meets the cancel at its first check.
            worker.DoWork += (s, e) => { if (cancelFirst) worker.CancelAsync(); e.Result = transfer(new clsFTPClient(Box, worker)).Result; };
            // Progress events can be raised on a thread-pool thread, so additions to the list are
            // locked.
            worker.ProgressChanged += (s, e) => { if (reports != null) lock (reports) reports.Add(e.UserState); };
            // Stores the transfer's result and releases the waiting test thread.
            worker.RunWorkerCompleted += (s, e) => { result = (FTPResult)e.Result; done.Set(); };
            worker.RunWorkerAsync();
            // Waits at most 30 seconds for the transfer.
            Assert.True(done.WaitOne(30000));
            return result;
        }

        /// <summary>
        /// The compiler fills in this source file's path as the default argument.
        /// </summary>
        static string SourceFile([System.Runtime.CompilerServices.CallerFilePath] string path = "") => path;

        static List<clsMovie> MovieList(string location)
        {
            // Fetches and parses the movie list of one folder; callers pass locations ending in a
            // slash.
            return new clsMovieList().getMovieList(new clsWebDreamboxClient(Box, "/web/movielist?dirname=" + location).DownloadData());
        }

        [Fact]
        public void MovieListShowsEachRecordingOnce()
        {
            string xml = new clsWebDreamboxClient(Box, "/web/movielist?dirname=/hdd/movie/").DownloadData();
            clsMovieList list = new clsMovieList();
            list.getMovieList(xml);
            // Parsing a second time with the same instance must not add to the first result, so
            // the count has to equal the number of movie elements in the answer.
            List<clsMovie> movies = list.getMovieList(xml);

            Assert.Equal(System.Text.RegularExpressions.Regex.Matches(xml, "<e2movie>").Count, movies.Count);
            clsMovie m = movies.Single(x => x.Title == "Tagesschau");
            Assert.Equal(News, m.FileName);
            Assert.Equal("Tagesschau (Das Erste HD)", m.GridTitle);
            Assert.Equal("Nachrichten\nDie wichtigsten Nachrichten des Tages.", m.Description + "\n" + m.DescriptionExtended);
            Assert.Equal("0:04", m.Length);
            // The size text is the sample's length formatted by the same extension method.
            Assert.Equal(((double)sample.Length).ToFileSize(), m.FileSizeMB);
            Assert.Contains(clsUnixTimeStamp.Timestamp2TimeString(1705086000), m.DateTimeString);
            // Truncated XML yields null rather than a partial list.
            Assert.Null(list.getMovieList("<e2movielist><e2movie>"));
        }

        [Fact]
        public void UploadedRecordingIsListedAndDeleted()
        {
            File.WriteAllBytes(Path.Combine(dir, "up.ts"), sample);
            Assert.Equal(FTPResult.Success, Run(c => c.Upload(Path.Combine(dir, "up.ts"), remote, 0)));
            clsMovie m = MovieList("/hdd/movie/").Single(x => x.FileName == remote);

            // Deletion goes through the web interface, with the recording's service reference
            // escaped for the query string.
            string answer = new clsWebDreamboxClient(Box, "/web/moviedelete?sRef=" + Uri.EscapeDataString(m.ServiceReference)).DownloadData();

            Assert.True(new clsE2SimpleXMLResult(answer).State);
            Assert.DoesNotContain(MovieList("/hdd/movie/"), x => x.FileName == remote);
            // A size of -1 shows the file is gone from FTP as well.
            Assert.Equal(-1, clsFTPClient.GetFTPFileSize(remote, Box));
        }

        [Fact]
        public void DownloadAndUploadAreByteExactAndReportThroughTheWorker()
        {
            string local = Path.Combine(dir, "down.ts");
            // Zeros twice the sample's length; the byte comparison below fails if any of them
            // remain.
            File.WriteAllBytes(local, new byte[sample.Length * 2]);     // overwrite truncates
            List<object> reports = new List<object>();
            Assert.Equal(FTPResult.Success, Run(c => c.Download(local, Seeded, 0), false, reports));
            Assert.Equal(sample, File.ReadAllBytes(local));
            // The transfer messages include the RETR command line, ending in a newline.
            Assert.Contains(reports.OfType<clsFTPTransferMessages>(), x => x.MessageText.StartsWith("RETR ") && x.MessageText.EndsWith("\n"));
            Assert.Equal(100, reports.OfType<clsFTPProgressChanged>().Last().DownloadedPercent);
            // The worker reports nothing but these two message types.
            Assert.All(reports, x => Assert.True(x is clsFTPTransferMessages || x is clsFTPProgressChanged));

            // Round trip: the downloaded file goes up under the unique name and must come back
            // unchanged.
            Assert.Equal(FTPResult.Success, Run(c => c.Upload(local, remote, 0)));
            Assert.Equal(FTPResult.Success, Run(c => c.Download(Path.Combine(dir, "back.ts"), remote, 0)));
            Assert.Equal(sample, File.ReadAllBytes(Path.Combine(dir, "back.ts")));
        }

        [Fact]
        public void ResumeContinuesAPartialFileBothWays()
        {
            string local = Path.Combine(dir, "part.ts");
            // The local file holds the first 100000 bytes; passing its length as the offset makes
            // the download fetch only the rest and append it.
            File.WriteAllBytes(local, sample.Take(100000).ToArray());
            Assert.Equal(FTPResult.Success, Run(c => c.Download(local, Seeded, new FileInfo(local).Length)));
            Assert.Equal(sample, File.ReadAllBytes(local));
            // Nothing left to fetch is not an error, and leaves the file alone.
            Assert.Equal(FTPResult.Success, Run(c => c.Download(local, Seeded, sample.Length)));
            Assert.Equal(sample.Length, new FileInfo(local).Length);

            // Uploading the first 70000 bytes and then the full file with the remote size as the
            // offset must leave the whole sample on the receiver; with a remote size of 70000,
            // sending starts at byte 70000 of the local file.
            File.WriteAllBytes(Path.Combine(dir, "head.ts"), sample.Take(70000).ToArray());
            Assert.Equal(FTPResult.Success, Run(c => c.Upload(Path.Combine(dir, "head.ts"), remote, 0)));
            Assert.Equal(FTPResult.Success, Run(c => c.Upload(local, remote, clsFTPClient.GetFTPFileSize(remote, Box))));
            Assert.Equal(FTPResult.Success, Run(c => c.Download(Path.Combine(dir, "back.ts"), remote, 0)));
            Assert.Equal(sample, File.ReadAllBytes(Path.Combine(dir, "back.ts")));
        }

        [Fact]
        public void CancelKeepsThePartialFileAndAborts()
        {
            string local = Path.Combine(dir, "cancel.ts");
            // Cancelled before its first check, the download returns Abort and keeps what it had
            // written.
            Assert.Equal(FTPResult.Abort, Run(c => c.Download(local, Seeded, 0), true));
            long length = new FileInfo(local).Length;
            // At least one byte, but not the whole file.
            Assert.InRange(length, 1, sample.Length - 1);

            // Resuming at the kept length completes the file.
            Assert.Equal(FTPResult.Success, Run(c => c.Download(local, Seeded, length)));
            Assert.Equal(sample, File.ReadAllBytes(local));
        }

        [Fact]
        public void FailuresAreResultsNotExceptions()
        {
            // A missing file gives size -1, and deleting it returns false rather than throwing.
            Assert.Equal(-1, clsFTPClient.GetFTPFileSize("/hdd/movie/missing.ts", Box));
            Assert.Equal(sample.Length, clsFTPClient.GetFTPFileSize(Seeded, Box));
            Assert.False(clsFTPClient.FTPDeleteFile("/hdd/movie/missing.ts", Box));

            string local = Path.Combine(dir, "keep.ts");
            File.WriteAllBytes(local, new byte[] { 1, 2, 3 });
            // A failed download leaves an existing local file as it was.
            Assert.Equal(FTPResult.Error, Run(c => c.Download(local, "/hdd/movie/missing.ts", 0)));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(local));
            // A missing local file makes the upload end with Error.
            Assert.Equal(FTPResult.Error, Run(c => c.Upload(Path.Combine(dir, "none.ts"), remote, 0)));

            // A profile at another loopback address with only an IP set also gives -1.
            Assert.Equal(-1, clsFTPClient.GetFTPFileSize(Seeded, new clsProfile { IP = "127.0.0.2" }));
        }

        [Fact]
        public void ConnectionBrowsesFoldersAndLinks()
        {
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            // Opened directly, with a worker that only reports progress.
            clsFTPConnection ftp = new clsFTPConnection(Box, worker);
            string cwd = "";
            List<clsFTPItem> root = new List<clsFTPItem>();
            Assert.True(ftp.Open() && ftp.isConnected);
            Assert.True(ftp.printCurrentDirectory(ref cwd) && ftp.Dir(ref root, false));
            Assert.Equal("/", cwd);
            clsFTPItem hdd = root.Single(x => x.DisplayName == "hdd");
            // The root's hdd entry is a directory link: FileName holds its path and LinkFileName
            // its target.
            Assert.True(hdd.isDirectory && hdd.isLink && hdd.FileName == "/hdd" && hdd.LinkFileName == "/media/hdd");

            List<clsFTPItem> movies = new List<clsFTPItem>();
            // After changing into the link target's movie folder, the working directory reports
            // the target path rather than /hdd.
            Assert.True(ftp.SetCurrentDirectory(hdd.LinkFileName + "/movie") && ftp.printCurrentDirectory(ref cwd) && ftp.Dir(ref movies, false));
            Assert.Equal("/media/hdd/movie", cwd);
            // The listing starts with a parent entry; file entries carry full paths in FileName
            // and bare names in DisplayName.
            Assert.Equal("..", movies[0].FileName);
            clsFTPItem ts = movies.Single(x => x.FileName == "/media/hdd/movie/Urlaub 2023.ts");
            Assert.True(!ts.isDirectory && ts.DisplayName == "Urlaub 2023.ts");

            Assert.True(ftp.changeToParentDir() && ftp.printCurrentDirectory(ref cwd));
            Assert.Equal("/media/hdd", cwd);
            // Changing into a missing folder returns false.
            Assert.False(ftp.SetCurrentDirectory("/no/such/dir"));
            ftp.Close();
        }

        [Fact]
        public void MovieLocationFormOpensAndListsTheRoot()
        {
            using (frmMovieLocation form = new frmMovieLocation(Box))
            {
                // Shown without blocking, so the tree fills while messages are pumped.
                form.Show();
                TreeView tree = (TreeView)form.Controls.Find("treeViewFTP", true)[0];
                Assert.True(MainWindowTests.PumpUntil(() => tree.Nodes.Count > 0));
                // The root node is named /, and its children are keyed by their full paths.
                Assert.Equal("/", tree.Nodes[0].Name);
                Assert.Contains(tree.Nodes[0].Nodes.Cast<TreeNode>(), x => x.Name == "/hdd" && x.Text == "hdd");
                Assert.NotEmpty(((DataGridView)form.Controls.Find("dataGridViewFTP", true)[0]).Rows);
                form.Close();
            }
        }

        [Fact]
        public void UploadingFormUploadsAndReportsItsResult()
        {
            File.WriteAllBytes(Path.Combine(dir, "plugin.ipk"), sample);
            using (frmUploadingFile form = new frmUploadingFile(Path.Combine(dir, "plugin.ipk"), remote, Box))
            {
                // ShowDialog returns once the form closes, and FTPResult then holds how the upload
                // ended.
                form.ShowDialog();
                Assert.Equal(FTPResult.Success, form.FTPResult);
            }
            Assert.Equal(sample.Length, clsFTPClient.GetFTPFileSize(remote, Box));
            Assert.True(clsFTPClient.FTPDeleteFile(remote, Box));
            Assert.Equal(-1, clsFTPClient.GetFTPFileSize(remote, Box));
        }

        /// <summary>
        /// The main window on the stand-in with the given side-file bits; Done restores them
        /// before the window saves the settings on close.
        /// </summary>
        static frmMain Window(byte sideFiles)
        {
            // Reset first, so only the settings listed here differ from the defaults.
            Settings.Default.Reset();
            Settings.Default.Profile = new System.Collections.ArrayList { Box };
            Settings.Default.LastUsedProfile = 0;
            // English texts for the window and its dialogs.
            Settings.Default.Language = "en";
            // The side-file bits decide which companion files AddToDownloadList queues next to a
            // recording.
            Settings.Default.FTPItemsIncludedTypes = sideFiles;
            // Finished rows stay in the queue, where QueueDone and the row checks read them after
            // the transfers.
            Settings.Default.DeleteItemsFromFTPList = false;
            frmMain form = new frmMain();
            form.Show();
            MainWindowTests.Started(form);
            return form;
        }

        static void Done(frmMain form)
        {
            // Set back to 31 before Close, because closing saves the settings.
            Settings.Default.FTPItemsIncludedTypes = 31;
            form.Close();
        }

        static void Call(frmMain form, string method, params object[] args)
        {
            // Arguments are passed as given, so their number and types must match the method.
            typeof(frmMain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        static List<DataGridViewRow> Queue(frmMain form)
        {
            return MainWindowTests.Field<DataGridView>(form, "dataGridViewMovieDownload").Rows.Cast<DataGridViewRow>().ToList();
        }

        static bool QueueDone(frmMain form)
        {
            // True once every queue row is Finished within 20 seconds; an empty queue passes at
            // once.
            return MainWindowTests.PumpUntil(() => Queue(form).All(r => (DownloadStatus)r.Cells["Status"].Value == DownloadStatus.Finished));
        }

        /// <summary>
        /// Answers each dialog the queue opens, as it comes up.
        /// </summary>
        static Timer Answer(Action<Form> answer)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The first visible existing-file dialog or input box that has not been tagged
                // yet.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => (f is frmFTPFileExistOption || f is frmInputBox) && f.Visible && f.Tag == null);
                if (dialog != null)
                {
                    // Tagged before it is answered, so later ticks skip it while it closes.
                    dialog.Tag = "answered";
                    answer(dialog);
                }
            };
            timer.Start();
            // The caller disposes the timer, which stops it.
            return timer;
        }

        static void Click(Form form, string control, string text = null)
        {
            // Searched by name through all nested controls, and the first match is used.
            Control c = form.Controls.Find(control, true)[0];
            if (c is Button) ((Button)c).PerformClick();
            else if (c is TextBox) c.Text = text;
            else if (c is RadioButton) ((RadioButton)c).Checked = true;
            else ((CheckBox)c).Checked = true;
        }

        [Fact]
        public void MoviesButtonListsLocationsAndRecordings()
        {
            frmMain form = Window(31);
            try
            {
                Call(form, "toolStripButtonMovies_Click", null, EventArgs.Empty);
                DataGridView grid = MainWindowTests.Field<DataGridView>(form, "dataGridViewMovielist");
                Assert.True(MainWindowTests.PumpUntil(() => grid.Rows.Count > 0));
                // Two locations are offered.
                Assert.Equal(2, MainWindowTests.Field<ToolStripComboBox>(form, "toolStripComboBoxLocations").Items.Count);
                List<string> files = grid.Rows.Cast<DataGridViewRow>().Select(r => ((clsMovie)r.DataBoundItem).FileName).ToList();
                Assert.Contains(News, files);
                // No file may be listed twice.
                Assert.Equal(files.Distinct().Count(), files.Count);
            }
            finally
            {
                Done(form);
            }
        }

        [Fact]
        public void QueueFetchesTheRecordingWithTheChosenSideFilesAndSendsThemBack()
        {
            string local = Path.Combine(dir, "news.ts");
            frmMain form = Window(5);     // eit and cuts
            try
            {
                Call(form, "AddToDownloadList", local, News, FTPType.Download);
                // A download of news.ts queues three rows, both locally and on the receiver: the
                // recording, its eit with the extension replaced, and its cuts with .cuts
                // appended.
                Assert.Equal(new[] { local, Path.Combine(dir, "news.eit"), local + ".cuts" }, Queue(form).Select(r => (string)r.Cells["LocalFilename"].Value));
                Assert.Equal(new[] { News, News.Replace(".ts", ".eit"), News + ".cuts" }, Queue(form).Select(r => (string)r.Cells["RemoteFilename"].Value));
                // An umlaut in the name, passed on as the Download button does; it has no eit or cuts.
                Call(form, "AddToDownloadList", Path.Combine(dir, "cities.ts"), System.Text.Encoding.Default.GetString(System.Text.Encoding.UTF8.GetBytes(Cities)), FTPType.Download);
                Call(form, "startFTPClient");
                Assert.True(QueueDone(form));
                Assert.Equal(sample, File.ReadAllBytes(local));
                Assert.Equal(sample, File.ReadAllBytes(Path.Combine(dir, "cities.ts")));

                // Uploading the recording back also sends the eit and cuts files downloaded next
                // to it, so deleting them on the receiver must succeed.
                Call(form, "AddToDownloadList", local, remote, FTPType.Upload);
                Call(form, "startFTPClient");
                Assert.True(QueueDone(form));
                Assert.Equal(sample.Length, clsFTPClient.GetFTPFileSize(remote, Box));
                Assert.True(clsFTPClient.FTPDeleteFile(remote.Replace(".ts", ".eit"), Box) && clsFTPClient.FTPDeleteFile(remote + ".cuts", Box));
            }
            finally
            {
                Done(form);
            }
        }

        [Fact]
        public void ExistingTargetsAreResumedForAllAfterOneQuestion()
        {
            string local = Path.Combine(dir, "news.ts");
            string eitFile = Path.Combine(dir, "news.eit");
            // The real eit is fetched and then cut to 5 bytes, and the recording to 100000, so
            // both targets partly exist.
            Assert.Equal(FTPResult.Success, Run(c => c.Download(eitFile, News.Replace(".ts", ".eit"), 0)));
            byte[] eit = File.ReadAllBytes(eitFile);
            File.WriteAllBytes(eitFile, eit.Take(5).ToArray());
            File.WriteAllBytes(local, sample.Take(100000).ToArray());
            int asked = 0;
            // With these side-file bits an eit row is queued next to the recording, as the final
            // eit comparison requires.
            frmMain form = Window(1);
            // Each dialog is counted and answered with Resume, for all, OK.
            using (Answer(d => { asked++; Click(d, "radioButtonResume"); Click(d, "checkBoxForAll"); Click(d, "btnOK"); }))
            {
                try
                {
                    Call(form, "AddToDownloadList", local, News, FTPType.Download);
                    Call(form, "startFTPClient");
                    Assert.True(QueueDone(form));
                }
                finally
                {
                    Done(form);
                }
            }
            // One question covered both targets, and both ended up complete.
            Assert.Equal(1, asked);
            Assert.Equal(sample, File.ReadAllBytes(local));
            Assert.Equal(eit, File.ReadAllBytes(eitFile));
        }

        [Fact]
        public void ExistingTargetsAreRenamedUntilTheNameIsFreeOrDropped()
        {
            string local = Path.Combine(dir, "news.ts");
            // Every target already exists with one byte, so each row meets the existing-file
            // check.
            foreach (string f in new[] { local, Path.Combine(dir, "news.eit"), local + ".cuts" })
                File.WriteAllBytes(f, new byte[1]);
            // The dialog renames the movie for all; the input box's Cancel then drops the eit row,
            // and the cuts row after it is still asked for: a taken name is refused, a free one taken.
            List<string> answers = new List<string> { "renamed.ts", null, "news.ts.cuts", "renamed.cuts" };
            frmMain form = Window(5);
            using (Answer(d =>
            {
                // Answers are used in order, and a null answer means Cancel.
                string name = answers[0];
                answers.RemoveAt(0);
                bool option = d is frmFTPFileExistOption;
                if (option)
                {
                    Click(d, "radioButtonRename");
                    Click(d, "checkBoxForAll");
                }
                Click(d, option ? "textBoxFileName" : "textBoxInput", name);
                Click(d, name == null ? "btnCancel" : "btnOK");
            }))
            {
                try
                {
                    Call(form, "AddToDownloadList", local, News, FTPType.Download);
                    Call(form, "startFTPClient");
                    Assert.True(QueueDone(form));
                    // All four answers were used, so the refused name led to a second question.
                    Assert.Empty(answers);
                    // The dropped eit row is gone, and the other two rows carry their new names.
                    Assert.Equal(new[] { Path.Combine(dir, "renamed.ts"), Path.Combine(dir, "renamed.cuts") }, Queue(form).Select(r => (string)r.Cells["LocalFilename"].Value));
                }
                finally
                {
                    Done(form);
                }
            }
            Assert.Equal(sample, File.ReadAllBytes(Path.Combine(dir, "renamed.ts")));
            // The existing cuts file keeps its single byte.
            Assert.Equal(1, new FileInfo(local + ".cuts").Length);
            Assert.Equal(24, new FileInfo(Path.Combine(dir, "renamed.cuts")).Length);
        }

        /// <summary>
        /// Cancel current stops the running upload as Aborted and keeps the partial file on the
        /// receiver. The row stays drawable: growing it for the progress line and shrinking it
        /// back must not leave a bottom padding that hides its text.
        /// </summary>
        [Fact]
        public void CancelCurrentAbortsTheRunningRowWhichStaysDrawable()
        {
            string local = Path.Combine(dir, "dbms-cancel.ts");
            string usb = "/media/usb/movie/dbms-cancel-" + Guid.NewGuid().ToString("N") + ".ts";
            // 2L << 30 is 2147483648 bytes, that is 2 GiB.
            long total = 2L << 30;
            using (FileStream f = File.Create(local))
                f.SetLength(total);     // sparse: long enough to be cancelled while running
            frmMain form = Window(31);
            // The worker that runs the queue, kept so that finally can wait for it.
            BackgroundWorker worker = MainWindowTests.Field<BackgroundWorker>(form, "bgDownloadFTPMovieFileWorker");
            try
            {
                Call(form, "toolStripButtonMovies_Click", null, EventArgs.Empty);
                DataGridView queue = MainWindowTests.Field<DataGridView>(form, "dataGridViewMovieDownload");
                Call(form, "AddToDownloadList", local, usb, FTPType.Upload);
                Call(form, "startFTPClient");
                DataGridViewRow row = queue.Rows[0];
                // Progress in the row shows that the upload is running.
                Assert.True(MainWindowTests.PumpUntil(() => row.Cells["DownloadProgress"].Value != null), "no progress reported");
                // Painted once while the row is grown for its progress line.
                queue.Refresh();
                Call(form, "toolStripButtonCancelCurrentDownload_Click", null, EventArgs.Empty);
                Assert.True(MainWindowTests.PumpUntil(() => (DownloadStatus)row.Cells["Status"].Value == DownloadStatus.Aborted));
                queue.Refresh();
                // After the abort the row is back at the template height.
                Assert.Equal(queue.RowTemplate.Height, row.Height);
                // The bottom padding must leave room for one line of the grid's font; a row height
                // of 22 with a font height of 15 allows 0 to 7.
                Assert.InRange(row.DefaultCellStyle.Padding.Bottom, 0, row.Height - queue.Font.Height);
                // The partial upload is kept: at least one byte and fewer than the whole file.
                Assert.InRange(clsFTPClient.GetFTPFileSize(usb, Box), 1, total - 1);
            }
            finally
            {
                // A busy worker would make closing ask first.
                Call(form, "toolStripButtonCancelAllDownloads_Click", null, EventArgs.Empty);
                // Waits for the worker to stop before the window closes.
                MainWindowTests.PumpUntil(() => !worker.IsBusy);
                Done(form);
                clsFTPClient.FTPDeleteFile(usb, Box);
            }
        }
    }
}
