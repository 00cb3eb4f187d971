/*
 * Conflict dialog for one transfer. The constructor shows source and target with their sizes,
 * taking the local size from the file system and the remote size from clsFTPClient.GetFTPFileSize,
 * and fills in the target's bare name for a rename. After OK, the caller reads GetAction,
 * DoActionForAll and GetFileName. btnOK_Click sets DialogResult only after a chosen new name
 * passes the existence check, so GetFileName holds a renamed path only in that case.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DreamboxManagerSuite.Classes;

namespace DreamboxManagerSuite.Forms
{
    /// <summary>
    /// Asks what to do when the target of a transfer exists: overwrite it, resume it, or write to
    /// a new name, for this file or for all. direction 1 is a download (the target is the local
    /// file), 2 an upload (the target is the remote file).
    /// </summary>
    public class frmFTPFileExistOption : Form
    {
        private clsProfile cProfile;
        private bool isDownload;
        /// <summary>
        /// The side being written, local for a download and remote otherwise; replaced by the new
        /// full path after an accepted rename.
        /// </summary>
        private string targetFile;

        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Label labelSource;
        private System.Windows.Forms.Label labelSourceFile;
        private System.Windows.Forms.Label labelTarget;
        private System.Windows.Forms.Label labelTargetFile;
        private System.Windows.Forms.RadioButton radioButtonOverwrite;
        private System.Windows.Forms.RadioButton radioButtonResume;
        private System.Windows.Forms.RadioButton radioButtonRename;
        private System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.CheckBox checkBoxForAll;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public frmFTPFileExistOption(string localFile, string remoteFile, string message, int direction, clsProfile profile)
        {
            InitializeComponent();
            clsLanguage.InitializeControl(this.Controls);

            cProfile = profile;
            isDownload = (direction == 1);
            targetFile = isDownload ? localFile : remoteFile;

            // -1 stands for a missing local file, the same way btnOK_Click reads -1 from
            // GetFTPFileSize.
            long localsize = new FileInfo(localFile).Exists ? new FileInfo(localFile).Length : -1;
            long remotesize = clsFTPClient.GetFTPFileSize(remoteFile, profile);

            this.Text = message;
            labelMessage.Text = message;
            labelSourceFile.Text = string.Format("{0} ({1})", isDownload ? remoteFile : localFile, ((double)(isDownload ? remotesize : localsize)).ToFileSize());
            labelTargetFile.Text = string.Format("{0} ({1})", targetFile, ((double)(isDownload ? localsize : remotesize)).ToFileSize());
            // Local names go through Path; remote paths are split at the last '/', e.g.
            // "/hdd/movie/a.ts" gives "a.ts".
            textBoxFileName.Text = isDownload ? Path.GetFileName(targetFile) : targetFile.Substring(targetFile.LastIndexOf("/") + 1);
        }

        /// <summary>
        /// 0 overwrite, 1 resume, 2 new name.
        /// </summary>
        public int GetAction
        {
            // Overwrite is the result whenever neither of the other buttons is checked, which
            // matches its initial Checked state.
            get { return radioButtonResume.Checked ? 1 : (radioButtonRename.Checked ? 2 : 0); }
        }

        public bool DoActionForAll
        {
            get { return checkBoxForAll.Checked; }
        }

        /// <summary>
        /// The full target path: the new one after a rename, else the one given.
        /// </summary>
        public string GetFileName
        {
            get { return targetFile; }
        }

        private void radioButtonRename_CheckedChanged(object sender, EventArgs e)
        {
            textBoxFileName.Enabled = radioButtonRename.Checked;
        }

        /// <summary>
        /// A new name is taken only when no file of that name exists on the target side; the
        /// queue does not check it again.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (radioButtonRename.Checked)
            {
                // The new name keeps the target's folder: Path.Combine for a local file,
                // everything up to the last '/' for a remote one, e.g. "/hdd/movie/" plus "b.ts".
                string newfile = isDownload ? Path.Combine(Path.GetDirectoryName(targetFile), textBoxFileName.Text)
                                            : targetFile.Substring(0, targetFile.LastIndexOf("/") + 1) + textBoxFileName.Text;

                if (isDownload ? File.Exists(newfile) : clsFTPClient.GetFTPFileSize(newfile, cProfile) != -1)
                {
                    MessageBox.Show(string.Format(clsLanguage.GetString("{0} already exists."), newfile), "DreamboxManagerSuite", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Returns without setting DialogResult, so the dialog stays open for another
                    // name.
                    return;
                }
                targetFile = newfile;
            }
            // btnOK has no DialogResult of its own, so only this line closes the dialog with OK.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelSource = new System.Windows.Forms.Label();
            this.labelSourceFile = new System.Windows.Forms.Label();
            this.labelTarget = new System.Windows.Forms.Label();
            this.labelTargetFile = new System.Windows.Forms.Label();
            this.radioButtonOverwrite = new System.Windows.Forms.RadioButton();
            this.radioButtonResume = new System.Windows.Forms.RadioButton();
            this.radioButtonRename = new System.Windows.Forms.RadioButton();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.checkBoxForAll = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.labelMessage.Location = new System.Drawing.Point(12, 9);
            this.labelMessage.Name = "labelMessage";
            // 
            // labelSource
            // 
            this.labelSource.AutoSize = true;
            this.labelSource.Location = new System.Drawing.Point(12, 36);
            this.labelSource.Name = "labelSource";
            this.labelSource.Text = "Source:";
            // 
            // labelSourceFile
            // 
            this.labelSourceFile.AutoEllipsis = true;
            this.labelSourceFile.Location = new System.Drawing.Point(80, 36);
            this.labelSourceFile.Name = "labelSourceFile";
            this.labelSourceFile.Size = new System.Drawing.Size(430, 15);
            // 
            // labelTarget
            // 
            this.labelTarget.AutoSize = true;
            this.labelTarget.Location = new System.Drawing.Point(12, 58);
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Text = "Target:";
            // 
            // labelTargetFile
            // 
            this.labelTargetFile.AutoEllipsis = true;
            this.labelTargetFile.Location = new System.Drawing.Point(80, 58);
            this.labelTargetFile.Name = "labelTargetFile";
            this.labelTargetFile.Size = new System.Drawing.Size(430, 15);
            // 
            // radioButtonOverwrite
            // 
            this.radioButtonOverwrite.AutoSize = true;
            this.radioButtonOverwrite.Checked = true;
            this.radioButtonOverwrite.Location = new System.Drawing.Point(15, 86);
            this.radioButtonOverwrite.Name = "radioButtonOverwrite";
            this.radioButtonOverwrite.Text = "Overwrite";
            // 
            // radioButtonResume
            // 
            this.radioButtonResume.AutoSize = true;
            this.radioButtonResume.Location = new System.Drawing.Point(15, 109);
            this.radioButtonResume.Name = "radioButtonResume";
            this.radioButtonResume.Text = "Resume";
            // 
            // radioButtonRename
            // 
            this.radioButtonRename.AutoSize = true;
            this.radioButtonRename.Location = new System.Drawing.Point(15, 132);
            this.radioButtonRename.Name = "radioButtonRename";
            this.radioButtonRename.Text = "Rename";
            this.radioButtonRename.CheckedChanged += new System.EventHandler(this.radioButtonRename_CheckedChanged);
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.Enabled = false;
            this.textBoxFileName.Location = new System.Drawing.Point(120, 131);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new System.Drawing.Size(390, 20);
            // 
            // checkBoxForAll
            // 
            this.checkBoxForAll.AutoSize = true;
            this.checkBoxForAll.Location = new System.Drawing.Point(15, 165);
            this.checkBoxForAll.Name = "checkBoxForAll";
            this.checkBoxForAll.Text = "Do this for all files";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(354, 195);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(435, 195);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "&Cancel";
            // 
            // frmFTPFileExistOption
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(522, 230);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.labelSource);
            this.Controls.Add(this.labelSourceFile);
            this.Controls.Add(this.labelTarget);
            this.Controls.Add(this.labelTargetFile);
            this.Controls.Add(this.radioButtonOverwrite);
            this.Controls.Add(this.radioButtonResume);
            this.Controls.Add(this.radioButtonRename);
            this.Controls.Add(this.textBoxFileName);
            this.Controls.Add(this.checkBoxForAll);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFTPFileExistOption";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
