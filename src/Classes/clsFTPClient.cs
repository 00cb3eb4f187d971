using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Sockets;

namespace DreamboxManagerSuite.Classes
{
    /// <summary>
    /// Transfers of the FTP queue, run inside DoWork of the worker it is given: the log goes out
    /// as clsFTPTransferMessages and the progress as clsFTPProgressChanged through ReportProgress.
    /// </summary>
    public class clsFTPClient : clsFTPConnection
    {
        public clsFTPClient(clsProfile Profile, BackgroundWorker Worker)
            : base(Profile, Worker)
        {
        }

        /// <summary>
        /// resumeOffset above 0 appends from there (REST + RETR) to the local file; 0 overwrites it.
        /// </summary>
        public clsFTPResult Download(string localFile, string remoteFile, long resumeOffset)
        {
            return Transfer(localFile, remoteFile, resumeOffset, false);
        }

        /// <summary>
        /// resumeOffset above 0 sends the local file from there with APPE; 0 overwrites (STOR).
        /// </summary>
        public clsFTPResult Upload(string localFile, string remoteFile, long resumeOffset)
        {
            return Transfer(localFile, remoteFile, resumeOffset, true);
        }

        /// <summary>
        /// The size the receiver gives for the file, -1 when it is missing or cannot be asked.
        /// </summary>
        public static long GetFTPFileSize(string remoteFile, clsProfile profile)
        {
            clsFTPClient ftp = new clsFTPClient(profile, null);
            long size = ftp.Open() ? ftp.Size(remoteFile) : -1;
            ftp.Close();
            return size;
        }

        public static bool FTPDeleteFile(string remoteFile, clsProfile profile)
        {
            string reply;
            clsFTPClient ftp = new clsFTPClient(profile, null);
            bool deleted = ftp.Open() && ftp.TryCommand("DELE " + remoteFile, out reply) == 250;
            ftp.Close();
            return deleted;
        }

        private long Size(string remoteFile)
        {
            string reply;
            long size;
            return (TryCommand("SIZE " + remoteFile, out reply) == 213 && long.TryParse(reply.Substring(4).Trim(), out size)) ? size : -1;
        }

        /// <summary>
        /// Never throws: any failure is Error. A cancel keeps the partial file for a later resume,
        /// and an offset with nothing left to send is Success.
        /// </summary>
        private clsFTPResult Transfer(string localFile, string remoteFile, long offset, bool upload)
        {
            FTPResult result = FTPResult.Error;
            try
            {
                if (Open())
                {
                    string reply;
                    long total = upload ? new FileInfo(localFile).Length : Size(remoteFile);
                    if (offset > 0 && total >= 0 && offset >= total)
                    {
                        result = FTPResult.Success;
                    }
                    else
                    {
                        using (TcpClient data = OpenData())
                        {
                            if (upload || offset == 0 || Command("REST " + offset, out reply) == 350)
                            {
                                int code = Command((upload ? (offset > 0 ? "APPE " : "STOR ") : "RETR ") + remoteFile, out reply);
                                if (code == 150 || code == 125)
                                {
                                    // The local file is opened only once the receiver sends, so a
                                    // failed RETR leaves it as it was.
                                    using (FileStream file = upload ? File.OpenRead(localFile) : new FileStream(localFile, offset > 0 ? FileMode.Append : FileMode.Create))
                                    using (NetworkStream stream = data.GetStream())
                                    {
                                        if (upload)
                                            file.Seek(offset, SeekOrigin.Begin);
                                        result = Copy(upload ? (Stream)file : stream, upload ? (Stream)stream : file, offset, total);
                                    }
                                    // Closing the data connection ends an upload; its 226 follows.
                                    if (result == FTPResult.Success && GetReply(out reply) != 226)
                                        result = FTPResult.Error;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log(ex.GetBaseException().Message, Color.Red);
                result = FTPResult.Error;
            }
            Close();
            return new clsFTPResult(result);
        }

        /// <summary>
        /// Copies in chunks of Settings FTPBuffer bytes, checks for a cancel after each chunk and
        /// reports the progress at most four times a second, plus once at the end.
        /// </summary>
        private FTPResult Copy(Stream source, Stream target, long offset, long total)
        {
            byte[] buffer = new byte[Properties.Settings.Default.FTPBuffer];
            Stopwatch watch = Stopwatch.StartNew();
            long done = offset;
            long reported = 0;
            int read;
            while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                target.Write(buffer, 0, read);
                done += read;
                if (bgWorker.CancellationPending)
                {
                    Log(clsLanguage.GetString("User aborted"), Color.Red);
                    return FTPResult.Abort;
                }
                if (watch.ElapsedMilliseconds - reported >= 250)
                {
                    reported = watch.ElapsedMilliseconds;
                    Progress(done, offset, total, watch.Elapsed);
                }
            }
            Progress(done, offset, total, watch.Elapsed);
            return FTPResult.Success;
        }

        private void Progress(long done, long offset, long total, TimeSpan elapsed)
        {
            double speed = (done - offset) / Math.Max(elapsed.TotalSeconds, 0.001);
            int percent = total > 0 ? (int)Math.Min(100, done * 100 / total) : 0;
            clsFTPProgressChanged progress = new clsFTPProgressChanged();
            progress.ElapsedTime = elapsed.ToString(@"hh\:mm\:ss");
            progress.RemainTime = TimeSpan.FromSeconds(speed > 0 ? Math.Max(0, total - done) / speed : 0).ToString(@"hh\:mm\:ss");
            progress.DownloadSpeed = string.Format("{0}/s", speed.ToFileSize());
            progress.DownloadedBytes = string.Format("{0} / {1}", ((double)done).ToFileSize(), ((double)total).ToFileSize());
            progress.DownloadedPercent = percent;
            bgWorker.ReportProgress(percent, progress);
        }

        protected override void Log(string text, Color color)
        {
            if (bgWorker != null && bgWorker.IsBusy)
            {
                clsFTPTransferMessages message = new clsFTPTransferMessages();
                message.TextColor = color;
                message.MessageText = text + "\n";
                bgWorker.ReportProgress(0, message);
            }
        }
    }
}
