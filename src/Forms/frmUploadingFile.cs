/*
 * Runs one FTP upload on a BackgroundWorker behind a small fixed dialog that shows its progress
 * and closes itself at the end. Showing the form starts the worker. DoWork uploads through
 * clsFTPClient, ProgressChanged updates the bar or status line on the UI thread, and
 * RunWorkerCompleted stores the result before closing. While the worker runs, any close request
 * becomes a cancel request instead.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DreamboxManagerSuite.Classes;

namespace DreamboxManagerSuite.Forms
{
    /// <summary>
    /// Uploads one file with its own progress and closes itself when done; FTPResult tells how it
    /// ended.
    /// </summary>
    public class frmUploadingFile : Form
    {
        private clsProfile cProfile;
        private string localFile;
        private string remoteFile;
        private FTPResult ftpResult;
        private BackgroundWorker bgUploadWorker;

        private System.Windows.Forms.Label labelFile;
        private System.Windows.Forms.ProgressBar progressBarUpload;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Button btnCancel;

        public frmUploadingFile(string LocalFile, string RemoteFile, clsProfile Profile)
        {
            InitializeComponent();
            // This must follow InitializeComponent, because the controls it translates exist only
            // after that call.
            clsLanguage.InitializeControl(this.Controls);
            this.Text = clsLanguage.GetString("Uploading file");

            cProfile = Profile;
            localFile = LocalFile;
            remoteFile = RemoteFile;
            // Until the worker reports, the upload has not happened.
            ftpResult = FTPResult.Error;
            labelFile.Text = string.Format("{0} -> {1}", localFile, remoteFile);

            bgUploadWorker = new BackgroundWorker();
            bgUploadWorker.WorkerReportsProgress = true;
            bgUploadWorker.WorkerSupportsCancellation = true;
            bgUploadWorker.DoWork += new DoWorkEventHandler(bgUploadWorker_DoWork);
            bgUploadWorker.ProgressChanged += new ProgressChangedEventHandler(bgUploadWorker_ProgressChanged);
            bgUploadWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgUploadWorker_RunWorkerCompleted);
        }

        public FTPResult FTPResult
        {
            get { return ftpResult; }
        }

        private void frmUploadingFile_Shown(object sender, EventArgs e)
        {
            // Starting here rather than in the constructor means progress updates and the final
            // Close reach a form that is already on screen.
            bgUploadWorker.RunWorkerAsync();
        }

        private void bgUploadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on the worker thread. The worker is handed to clsFTPClient, which can
            // report progress through it, and the upload's Result goes back through e.Result to
            // RunWorkerCompleted.
            e.Result = new clsFTPClient(cProfile, bgUploadWorker).Upload(localFile, remoteFile, 0).Result;
        }

        private void bgUploadWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState.GetType() == typeof(clsFTPProgressChanged))
            {
                clsFTPProgressChanged progress = (clsFTPProgressChanged)e.UserState;
                // The bar keeps its default range of 0 to 100, so DownloadedPercent must stay
                // within it or the Value setter throws.
                progressBarUpload.Value = progress.DownloadedPercent;
                labelStatus.Text = string.Format("{0} ({1})", progress.DownloadedBytes, progress.DownloadSpeed);
            }
            else
            {
                // Any other state object is taken to be a clsFTPTransferMessages. TrimEnd drops
                // trailing whitespace, such as a closing line break, so the one-line label shows
                // only the text.
                labelStatus.Text = ((clsFTPTransferMessages)e.UserState).MessageText.TrimEnd();
            }
        }

        private void bgUploadWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ftpResult = (FTPResult)e.Result;
            this.Close();
        }

        /// <summary>
        /// Closing while uploading cancels; the form closes when the worker has stopped.
        /// </summary>
        private void frmUploadingFile_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The later Close from RunWorkerCompleted passes this check, because IsBusy is already
            // false when that event is raised.
            if (bgUploadWorker.IsBusy)
            {
                bgUploadWorker.CancelAsync();
                e.Cancel = true;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // CancelAsync only sets CancellationPending, so the dialog stays open until the worker
            // finishes and RunWorkerCompleted closes it.
            bgUploadWorker.CancelAsync();
        }

        private void InitializeComponent()
        {
            this.labelFile = new System.Windows.Forms.Label();
            this.progressBarUpload = new System.Windows.Forms.ProgressBar();
            this.labelStatus = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelFile
            // 
            this.labelFile.AutoEllipsis = true;
            this.labelFile.Location = new System.Drawing.Point(12, 9);
            this.labelFile.Name = "labelFile";
            this.labelFile.Size = new System.Drawing.Size(410, 30);
            // 
            // progressBarUpload
            // 
            this.progressBarUpload.Location = new System.Drawing.Point(12, 45);
            this.progressBarUpload.Name = "progressBarUpload";
            this.progressBarUpload.Size = new System.Drawing.Size(410, 20);
            // 
            // labelStatus
            // 
            this.labelStatus.AutoEllipsis = true;
            this.labelStatus.Location = new System.Drawing.Point(12, 72);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(410, 15);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(347, 95);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmUploadingFile
            // 
            this.ClientSize = new System.Drawing.Size(434, 130);
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this.progressBarUpload);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUploadingFile";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new System.EventHandler(this.frmUploadingFile_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUploadingFile_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
