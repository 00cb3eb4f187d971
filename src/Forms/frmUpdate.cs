/*
 * Checks online for a newer program version and shows the outcome. The parameterless constructor
 * starts the check on a BackgroundWorker: DoWork creates and runs a clsOnlineUpdateChecker, and
 * RunWorkerCompleted hands it to showResult on the UI thread. The other constructor receives a
 * checker that has already run and shows its result at once. showResult shows one of three
 * outcomes: an error text, a message that the latest version is installed, or the update group box
 * with a link that opens the download address.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using DreamboxManagerSuite.Classes;

namespace DreamboxManagerSuite.Forms
{
    /// <summary>
    /// Shows the result of the online update check: the error, that there is no update, or the new
    /// version with a link to its download
    /// </summary>
    public class frmUpdate : Form
    {
        #region customForm

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelInstalledVersion;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.GroupBox groupBoxUpdate;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.LinkLabel linkLabelDownload;
        private System.Windows.Forms.Button btnClose;
        private System.ComponentModel.BackgroundWorker bgCheckForUpdate;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelInstalledVersion = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.groupBoxUpdate = new System.Windows.Forms.GroupBox();
            this.labelName = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelDate = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.linkLabelDownload = new System.Windows.Forms.LinkLabel();
            this.btnClose = new System.Windows.Forms.Button();
            this.bgCheckForUpdate = new System.ComponentModel.BackgroundWorker();
            this.groupBoxUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelInstalledVersion
            // 
            this.labelInstalledVersion.AutoSize = true;
            this.labelInstalledVersion.Location = new System.Drawing.Point(12, 12);
            this.labelInstalledVersion.Name = "labelInstalledVersion";
            this.labelInstalledVersion.TabIndex = 0;
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new System.Drawing.Point(12, 34);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(400, 40);
            this.labelStatus.TabIndex = 1;
            this.labelStatus.Text = "Searching for updates...";
            // 
            // groupBoxUpdate
            // 
            this.groupBoxUpdate.Controls.Add(this.labelName);
            this.groupBoxUpdate.Controls.Add(this.labelVersion);
            this.groupBoxUpdate.Controls.Add(this.labelDate);
            this.groupBoxUpdate.Controls.Add(this.labelDescription);
            this.groupBoxUpdate.Controls.Add(this.textBoxDescription);
            this.groupBoxUpdate.Controls.Add(this.linkLabelDownload);
            this.groupBoxUpdate.Location = new System.Drawing.Point(12, 77);
            this.groupBoxUpdate.Name = "groupBoxUpdate";
            this.groupBoxUpdate.Size = new System.Drawing.Size(400, 220);
            this.groupBoxUpdate.TabIndex = 2;
            this.groupBoxUpdate.TabStop = false;
            this.groupBoxUpdate.Text = "Update";
            this.groupBoxUpdate.Visible = false;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(6, 20);
            this.labelName.Name = "labelName";
            this.labelName.TabIndex = 0;
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(6, 40);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.TabIndex = 1;
            // 
            // labelDate
            // 
            this.labelDate.AutoSize = true;
            this.labelDate.Location = new System.Drawing.Point(6, 60);
            this.labelDate.Name = "labelDate";
            this.labelDate.TabIndex = 2;
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(6, 82);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.TabIndex = 3;
            this.labelDescription.Text = "Description:";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(9, 100);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ReadOnly = true;
            this.textBoxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDescription.Size = new System.Drawing.Size(382, 88);
            this.textBoxDescription.TabIndex = 4;
            // 
            // linkLabelDownload
            // 
            this.linkLabelDownload.AutoSize = true;
            this.linkLabelDownload.Location = new System.Drawing.Point(6, 196);
            this.linkLabelDownload.Name = "linkLabelDownload";
            this.linkLabelDownload.TabIndex = 5;
            this.linkLabelDownload.TabStop = true;
            this.linkLabelDownload.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDownload_LinkClicked);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(337, 307);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // bgCheckForUpdate
            // 
            this.bgCheckForUpdate.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgCheckForUpdate_DoWork);
            this.bgCheckForUpdate.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgCheckForUpdate_RunWorkerCompleted);
            // 
            // frmUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(424, 342);
            this.Controls.Add(this.labelInstalledVersion);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.groupBoxUpdate);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUpdate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Check for updates";
            this.groupBoxUpdate.ResumeLayout(false);
            this.groupBoxUpdate.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region constructors
        /// <summary>
        /// constructor for a check started by the user: the form runs the check itself
        /// </summary>
        public frmUpdate()
        {
            // Must come first, because InitializeComponent wires the worker's DoWork and
            // RunWorkerCompleted handlers.
            Initialize();
            // The download blocks, so it runs off the UI thread; the form shows it is searching
            // until the result arrives.
            bgCheckForUpdate.RunWorkerAsync();
        }

        /// <summary>
        /// constructor for an update the automatic check has already found
        /// </summary>
        /// <param name="OnlineUpdateChecker">the finished check</param>
        public frmUpdate(clsOnlineUpdateChecker OnlineUpdateChecker)
        {
            Initialize();
            // No background work in this path; the labels are filled before the form is shown.
            showResult(OnlineUpdateChecker);
        }
        #endregion

        private void Initialize()
        {
            InitializeComponent();
            clsLanguage.InitializeControl(this.Controls);
            this.Text = clsLanguage.GetString("Check for updates");
            labelInstalledVersion.Text = String.Format("{0}: {1}", clsLanguage.GetString("Installed Version"), Assembly.GetExecutingAssembly().GetName().Version);
        }

        /// <summary>
        /// Shows the error, that there is no update, or the new version
        /// </summary>
        private void showResult(clsOnlineUpdateChecker OnlineUpdateChecker)
        {
            if (OnlineUpdateChecker.Error)
            {
                // The "\n" puts the message on a second line, which fits in the 40-pixel-high
                // status label.
                labelStatus.Text = String.Format("{0}!\n{1}", clsLanguage.GetString("Error"), OnlineUpdateChecker.ErrorMessage);
            }
            else if (OnlineUpdateChecker.Updatable == false)
            {
                labelStatus.Text = clsLanguage.GetString("You are using the latest version.");
            }
            else
            {
                labelStatus.Text = clsLanguage.GetString("A new version is available.");
                labelName.Text = String.Format("{0} {1}", clsLanguage.GetString("Name:"), OnlineUpdateChecker.Name);
                labelVersion.Text = String.Format("{0} {1}", clsLanguage.GetString("Version:"), OnlineUpdateChecker.Version);
                labelDate.Text = String.Format("{0} {1}", clsLanguage.GetString("Date:"), OnlineUpdateChecker.Date);
                textBoxDescription.Text = OnlineUpdateChecker.Description;
                linkLabelDownload.Text = OnlineUpdateChecker.DownloadURL;
                // The group box starts hidden, so only this branch ever shows it.
                groupBoxUpdate.Visible = true;
            }
        }

        private void bgCheckForUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            clsOnlineUpdateChecker OnlineUpdateChecker = new clsOnlineUpdateChecker();
            OnlineUpdateChecker.getUpdateInformation();
            // Passed on to RunWorkerCompleted; an exception thrown in this method arrives there as
            // e.Error instead of ending the program.
            e.Result = OnlineUpdateChecker;
        }

        /// <summary>
        /// BackgroundWorker raises this event on the thread that started it, here the UI thread, so
        /// the labels can be set directly.
        /// </summary>
        private void bgCheckForUpdate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A version string that is no version makes the check throw; its message is shown
            // like any other error.
            if (e.Error != null)
                labelStatus.Text = String.Format("{0}!\n{1}", clsLanguage.GetString("Error"), e.Error.Message);
            else
                showResult((clsOnlineUpdateChecker)e.Result);
        }

        private void linkLabelDownload_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Mono cannot open a URL through the shell, so there the desktop's xdg-open opens it.
            try { Process.Start(linkLabelDownload.Text); }
            catch (Win32Exception) { Process.Start("xdg-open", linkLabelDownload.Text); }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Esc does the same, because btnClose is the form's CancelButton.
            this.Close();
        }
    }
}
