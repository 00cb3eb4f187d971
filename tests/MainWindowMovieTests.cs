using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DreamboxManagerSuite.Classes;
using DreamboxManagerSuite.Properties;
using Xunit;

namespace DreamboxManagerSuite.Tests
{
    public class MainWindowMovieTests
    {
        static void Call(frmMain form, string method, params object[] args)
        {
            typeof(frmMain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        /// <summary>
        /// Cancel current stops the running upload as Aborted and keeps the partial file on the
        /// receiver. The row stays drawable: growing it for the progress line and shrinking it
        /// back must not leave a bottom padding that hides its text.
        /// </summary>
        [Fact]
        public void CancelCurrentAbortsTheRunningRowWhichStaysDrawable()
        {
            clsProfile box = MainWindowTests.StandIn();
            string local = Path.Combine(Path.GetTempPath(), "dbms-cancel-" + Guid.NewGuid().ToString("N") + ".ts");
            string remote = "/media/usb/movie/" + Path.GetFileName(local);
            long total = 2L << 30;
            using (FileStream f = File.Create(local))
                f.SetLength(total);     // sparse: long enough to be cancelled while running
            Settings.Default.Reset();
            Settings.Default.Profile = new System.Collections.ArrayList { box };
            Settings.Default.LastUsedProfile = 0;
            frmMain form = new frmMain();
            BackgroundWorker worker = MainWindowTests.Field<BackgroundWorker>(form, "bgDownloadFTPMovieFileWorker");
            try
            {
                form.Show();
                MainWindowTests.Started(form);
                Call(form, "toolStripButtonMovies_Click", null, EventArgs.Empty);
                DataGridView queue = MainWindowTests.Field<DataGridView>(form, "dataGridViewMovieDownload");
                Call(form, "AddToDownloadList", local, remote, FTPType.Upload);
                Call(form, "startFTPClient");
                DataGridViewRow row = queue.Rows[0];
                Assert.True(MainWindowTests.PumpUntil(() => row.Cells["DownloadProgress"].Value != null), "no progress reported");
                queue.Refresh();
                Call(form, "toolStripButtonCancelCurrentDownload_Click", null, EventArgs.Empty);
                Assert.True(MainWindowTests.PumpUntil(() => (DownloadStatus)row.Cells["Status"].Value == DownloadStatus.Aborted));
                queue.Refresh();
                Assert.Equal(queue.RowTemplate.Height, row.Height);
                Assert.InRange(row.DefaultCellStyle.Padding.Bottom, 0, row.Height - queue.Font.Height);
                Assert.InRange(clsFTPClient.GetFTPFileSize(remote, box), 1, total - 1);
            }
            finally
            {
                // A busy worker would make closing ask first.
                Call(form, "toolStripButtonCancelAllDownloads_Click", null, EventArgs.Empty);
                MainWindowTests.PumpUntil(() => !worker.IsBusy);
                form.Close();
                clsFTPClient.FTPDeleteFile(remote, box);
                File.Delete(local);
            }
        }
    }
}
