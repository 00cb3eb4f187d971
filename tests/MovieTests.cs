using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DreamboxManagerSuite.Classes;
using DreamboxManagerSuite.Forms;
using Xunit;

namespace DreamboxManagerSuite.Tests
{
    /// <summary>
    /// Recordings and the FTP queue against the receiver stand-in (stubs/receiver.py), whose
    /// recordings are copies of stubs/sample.ts.
    /// </summary>
    public class MovieTests : IDisposable
    {
        static readonly clsProfile Box = new clsProfile { ProfileName = "standin", IP = "127.0.0.1", HTTPPort = 80, TelnetPort = 23, Username = "root", Password = "dreambox" };
        static readonly string Sample = Path.Combine(Path.GetDirectoryName(SourceFile()), "../stubs/sample.ts");
        const string Seeded = "/hdd/movie/Urlaub 2023.ts";

        readonly string dir = Path.Combine(Path.GetTempPath(), "movietests-" + Guid.NewGuid().ToString("N"));
        readonly string remote = "/hdd/movie/dbms test " + Guid.NewGuid().ToString("N") + ".ts";
        readonly byte[] sample;

        public MovieTests()
        {
            Directory.CreateDirectory(dir);
            sample = File.ReadAllBytes(Sample);
        }

        public void Dispose()
        {
            clsFTPClient.FTPDeleteFile(remote, Box);
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Runs a transfer inside DoWork of a real worker, as the queue does; cancelFirst
        /// cancels before it starts, so it stops after the first buffer.
        /// </summary>
        static FTPResult Run(Func<clsFTPClient, clsFTPResult> transfer, bool cancelFirst = false, List<object> reports = null)
        {
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            FTPResult result = FTPResult.Error;
            System.Threading.ManualResetEvent done = new System.Threading.ManualResetEvent(false);
            worker.DoWork += (s, e) => { if (cancelFirst) worker.CancelAsync(); e.Result = transfer(new clsFTPClient(Box, worker)).Result; };
            worker.ProgressChanged += (s, e) => { if (reports != null) lock (reports) reports.Add(e.UserState); };
            worker.RunWorkerCompleted += (s, e) => { result = (FTPResult)e.Result; done.Set(); };
            worker.RunWorkerAsync();
            Assert.True(done.WaitOne(30000));
            return result;
        }

        static string SourceFile([System.Runtime.CompilerServices.CallerFilePath] string path = "")
        {
            return path;
        }

        static List<clsMovie> MovieList(string location)
        {
            return new clsMovieList().getMovieList(new clsWebDreamboxClient(Box, "/web/movielist?dirname=" + location).DownloadData());
        }

        [Fact]
        public void MovieListShowsEachRecordingOnce()
        {
            string xml = new clsWebDreamboxClient(Box, "/web/movielist?dirname=/hdd/movie/").DownloadData();
            clsMovieList list = new clsMovieList();
            list.getMovieList(xml);
            List<clsMovie> movies = list.getMovieList(xml);

            Assert.Equal(System.Text.RegularExpressions.Regex.Matches(xml, "<e2movie>").Count, movies.Count);
            clsMovie m = movies.Single(x => x.Title == "Tagesschau");
            Assert.Equal("/hdd/movie/20240112 2000 - Das Erste HD - Tagesschau.ts", m.FileName);
            Assert.Equal("Tagesschau (Das Erste HD)", m.GridTitle);
            Assert.Equal("Nachrichten", m.Description);
            Assert.Equal("Die wichtigsten Nachrichten des Tages.", m.DescriptionExtended);
            Assert.Equal("0:04", m.Length);
            Assert.Equal(((double)sample.Length).ToFileSize(), m.FileSizeMB);
            Assert.Contains(clsUnixTimeStamp.Timestamp2TimeString(1705086000), m.DateTimeString);
            Assert.Equal("", movies.Single(x => x.FileName == Seeded).DescriptionExtended);
            Assert.Null(list.getMovieList("<e2movielist><e2movie>"));
        }

        [Fact]
        public void UploadedRecordingIsListedAndDeleted()
        {
            File.WriteAllBytes(Path.Combine(dir, "up.ts"), sample);
            Assert.Equal(FTPResult.Success, Run(c => c.Upload(Path.Combine(dir, "up.ts"), remote, 0)));
            clsMovie m = MovieList("/hdd/movie/").Single(x => x.FileName == remote);

            string answer = new clsWebDreamboxClient(Box, "/web/moviedelete?sRef=" + Uri.EscapeDataString(m.ServiceReference)).DownloadData();

            Assert.True(new clsE2SimpleXMLResult(answer).State);
            Assert.DoesNotContain(MovieList("/hdd/movie/"), x => x.FileName == remote);
            Assert.Equal(-1, clsFTPClient.GetFTPFileSize(remote, Box));
        }

        [Fact]
        public void DownloadAndUploadAreByteExactAndReportThroughTheWorker()
        {
            string local = Path.Combine(dir, "down.ts");
            File.WriteAllBytes(local, new byte[sample.Length * 2]);     // overwrite truncates
            List<object> reports = new List<object>();
            Assert.Equal(FTPResult.Success, Run(c => c.Download(local, Seeded, 0), false, reports));
            Assert.Equal(sample, File.ReadAllBytes(local));
            Assert.Contains(reports.OfType<clsFTPTransferMessages>(), x => x.MessageText.StartsWith("RETR ") && x.MessageText.EndsWith("\n"));
            Assert.Equal(100, reports.OfType<clsFTPProgressChanged>().Last().DownloadedPercent);
            Assert.All(reports, x => Assert.True(x is clsFTPTransferMessages || x is clsFTPProgressChanged));

            Assert.Equal(FTPResult.Success, Run(c => c.Upload(local, remote, 0)));
            Assert.Equal(sample.Length, clsFTPClient.GetFTPFileSize(remote, Box));
            Assert.Equal(FTPResult.Success, Run(c => c.Download(Path.Combine(dir, "back.ts"), remote, 0)));
            Assert.Equal(sample, File.ReadAllBytes(Path.Combine(dir, "back.ts")));
        }

        [Fact]
        public void ResumeContinuesAPartialFileBothWays()
        {
            string local = Path.Combine(dir, "part.ts");
            File.WriteAllBytes(local, sample.Take(100000).ToArray());
            Assert.Equal(FTPResult.Success, Run(c => c.Download(local, Seeded, new FileInfo(local).Length)));
            Assert.Equal(sample, File.ReadAllBytes(local));
            // Nothing left to fetch is not an error, and leaves the file alone.
            Assert.Equal(FTPResult.Success, Run(c => c.Download(local, Seeded, sample.Length)));
            Assert.Equal(sample.Length, new FileInfo(local).Length);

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
            Assert.Equal(FTPResult.Abort, Run(c => c.Download(local, Seeded, 0), true));
            long length = new FileInfo(local).Length;
            Assert.InRange(length, 1, sample.Length - 1);

            Assert.Equal(FTPResult.Success, Run(c => c.Download(local, Seeded, length)));
            Assert.Equal(sample, File.ReadAllBytes(local));
        }

        [Fact]
        public void FailuresAreResultsNotExceptions()
        {
            Assert.Equal(-1, clsFTPClient.GetFTPFileSize("/hdd/movie/missing.ts", Box));
            Assert.Equal(sample.Length, clsFTPClient.GetFTPFileSize(Seeded, Box));
            Assert.False(clsFTPClient.FTPDeleteFile("/hdd/movie/missing.ts", Box));

            string local = Path.Combine(dir, "keep.ts");
            File.WriteAllBytes(local, new byte[] { 1, 2, 3 });
            Assert.Equal(FTPResult.Error, Run(c => c.Download(local, "/hdd/movie/missing.ts", 0)));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(local));
            Assert.Equal(FTPResult.Error, Run(c => c.Upload(Path.Combine(dir, "none.ts"), remote, 0)));

            Assert.Equal(-1, clsFTPClient.GetFTPFileSize(Seeded, new clsProfile { IP = "127.0.0.2" }));
        }

        [Fact]
        public void ConnectionBrowsesFoldersAndLinks()
        {
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            clsFTPConnection ftp = new clsFTPConnection(Box, worker);
            string cwd = "";
            List<clsFTPItem> root = new List<clsFTPItem>();
            Assert.True(ftp.Open() && ftp.isConnected);
            Assert.True(ftp.printCurrentDirectory(ref cwd) && ftp.Dir(ref root, false));
            Assert.Equal("/", cwd);
            clsFTPItem hdd = root.Single(x => x.DisplayName == "hdd");
            Assert.True(hdd.isDirectory && hdd.isLink);
            Assert.Equal("/hdd", hdd.FileName);
            Assert.Equal("/media/hdd", hdd.LinkFileName);
            Assert.DoesNotContain(root, x => x.FileName == "..");

            List<clsFTPItem> movies = new List<clsFTPItem>();
            Assert.True(ftp.SetCurrentDirectory(hdd.LinkFileName + "/movie") && ftp.printCurrentDirectory(ref cwd) && ftp.Dir(ref movies, false));
            Assert.Equal("/media/hdd/movie", cwd);
            Assert.Equal("..", movies[0].FileName);
            clsFTPItem ts = movies.Single(x => x.FileName == "/media/hdd/movie/Urlaub 2023.ts");
            Assert.False(ts.isDirectory);
            Assert.Equal("Urlaub 2023.ts", ts.DisplayName);
            Assert.Equal(((double)sample.Length).ToFileSize(), ts.FileSize);
            Assert.StartsWith("-rw", ts.Permission);

            Assert.True(ftp.changeToParentDir() && ftp.printCurrentDirectory(ref cwd));
            Assert.Equal("/media/hdd", cwd);
            Assert.False(ftp.SetCurrentDirectory("/no/such/dir"));
            ftp.Close();
            Assert.False(ftp.isConnected);
        }

        [Fact]
        public void MovieLocationFormOpensAndListsTheRoot()
        {
            using (frmMovieLocation form = new frmMovieLocation(Box))
            {
                form.Show();
                TreeView tree = (TreeView)form.Controls.Find("treeViewFTP", true)[0];
                DateTime until = DateTime.Now.AddSeconds(20);
                while (tree.Nodes.Count == 0 && DateTime.Now < until)
                    Application.DoEvents();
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
                form.ShowDialog();
                Assert.Equal(FTPResult.Success, form.FTPResult);
            }
            Assert.Equal(sample.Length, clsFTPClient.GetFTPFileSize(remote, Box));
            Assert.True(clsFTPClient.FTPDeleteFile(remote, Box));
            Assert.Equal(-1, clsFTPClient.GetFTPFileSize(remote, Box));
        }

        [Fact]
        public void ExistOptionRenameGivesTheFullTargetPath()
        {
            string local = Path.Combine(dir, "exists.ts");
            File.WriteAllBytes(local, new byte[10]);
            foreach (int direction in new[] { 1, 2 })
            {
                using (frmFTPFileExistOption form = new frmFTPFileExistOption(local, Seeded, "Target file already exists", direction, Box))
                {
                    form.Shown += (s, e) =>
                    {
                        ((RadioButton)form.Controls.Find("radioButtonRename", true)[0]).Checked = true;
                        form.Controls.Find("textBoxFileName", true)[0].Text = "renamed.ts";
                        ((Button)form.Controls.Find("btnOK", true)[0]).PerformClick();
                    };
                    Assert.Equal(DialogResult.OK, form.ShowDialog());
                    Assert.Equal(2, form.GetAction);
                    Assert.Equal(direction == 1 ? Path.Combine(dir, "renamed.ts") : "/hdd/movie/renamed.ts", form.GetFileName);
                }
            }
            using (frmFTPFileExistOption form = new frmFTPFileExistOption(local, Seeded, "Target file already exists", 1, Box))
            {
                form.Shown += (s, e) => ((Button)form.Controls.Find("btnOK", true)[0]).PerformClick();
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal(0, form.GetAction);
                Assert.Equal(local, form.GetFileName);
            }
        }
    }
}
