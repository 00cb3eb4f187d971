/*
 * Edits the application's user settings: the constructor loads every control from
 * Settings.Default, OK copies them back and saves, and closing any other way writes nothing from
 * the controls. The profile editor opened here stores its own edits, so the constructor keeps the
 * saved profile list and FormClosed puts it back unless the dialog ended with OK. The five
 * side-file check boxes share one bit mask, FTPItemsIncludedTypes, through the
 * checkBoxFTPItemTypes array, which load and save both walk by index.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DreamboxManagerSuite.Classes;
using DreamboxManagerSuite.Properties;

namespace DreamboxManagerSuite.Forms
{
    /// <summary>
    /// Options dialog: OK writes the settings and saves them, Cancel leaves them as they were
    /// </summary>
    public class frmOptions : Form
    {
        /// <summary>
        /// Set as soon as frmProfiles has been opened, even if nothing in it was changed. Read by
        /// ProfileChanged and FormClosed.
        /// </summary>
        private bool profileChanged;
        // The saved profile list from before frmProfiles was opened, restored by Cancel.
        private ArrayList oldProfiles;
        // In the bit order of Settings.FTPItemsIncludedTypes: bit 0 eit, 1 ap, 2 cuts, 3 meta, 4 sc.
        private CheckBox[] checkBoxFTPItemTypes;

        /// <summary>
        /// True when the profiles were edited, so the caller rebinds its profile list
        /// </summary>
        public bool ProfileChanged
        {
            get { return profileChanged; }
        }

        #region customForm

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxVLC;
        private System.Windows.Forms.Label labelDeinterlace;
        private System.Windows.Forms.ComboBox comboBoxDeinterlace;
        private System.Windows.Forms.Label labelRadioVisualizations;
        private System.Windows.Forms.ComboBox comboBoxRadioVisualizations;
        private System.Windows.Forms.GroupBox groupBoxFTP;
        private System.Windows.Forms.Label labelFTPBuffer;
        private System.Windows.Forms.NumericUpDown numericUpDownFTPBuffer;
        private System.Windows.Forms.CheckBox checkBoxFTPItemsIncluded;
        private System.Windows.Forms.CheckBox checkBoxEit;
        private System.Windows.Forms.CheckBox checkBoxAp;
        private System.Windows.Forms.CheckBox checkBoxCuts;
        private System.Windows.Forms.CheckBox checkBoxMeta;
        private System.Windows.Forms.CheckBox checkBoxSc;
        private System.Windows.Forms.CheckBox checkBoxDeleteItemsFromFTPList;
        private System.Windows.Forms.CheckBox checkBoxShowFTPLog;
        private System.Windows.Forms.CheckBox checkBoxAutomaticallyCheckForUpdates;
        private System.Windows.Forms.Button btnProfiles;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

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
            this.groupBoxVLC = new System.Windows.Forms.GroupBox();
            this.labelDeinterlace = new System.Windows.Forms.Label();
            this.comboBoxDeinterlace = new System.Windows.Forms.ComboBox();
            this.labelRadioVisualizations = new System.Windows.Forms.Label();
            this.comboBoxRadioVisualizations = new System.Windows.Forms.ComboBox();
            this.groupBoxFTP = new System.Windows.Forms.GroupBox();
            this.labelFTPBuffer = new System.Windows.Forms.Label();
            this.numericUpDownFTPBuffer = new System.Windows.Forms.NumericUpDown();
            this.checkBoxFTPItemsIncluded = new System.Windows.Forms.CheckBox();
            this.checkBoxEit = new System.Windows.Forms.CheckBox();
            this.checkBoxAp = new System.Windows.Forms.CheckBox();
            this.checkBoxCuts = new System.Windows.Forms.CheckBox();
            this.checkBoxMeta = new System.Windows.Forms.CheckBox();
            this.checkBoxSc = new System.Windows.Forms.CheckBox();
            this.checkBoxDeleteItemsFromFTPList = new System.Windows.Forms.CheckBox();
            this.checkBoxShowFTPLog = new System.Windows.Forms.CheckBox();
            this.checkBoxAutomaticallyCheckForUpdates = new System.Windows.Forms.CheckBox();
            this.btnProfiles = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBoxVLC.SuspendLayout();
            this.groupBoxFTP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFTPBuffer)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxVLC
            // 
            this.groupBoxVLC.Controls.Add(this.labelDeinterlace);
            this.groupBoxVLC.Controls.Add(this.comboBoxDeinterlace);
            this.groupBoxVLC.Controls.Add(this.labelRadioVisualizations);
            this.groupBoxVLC.Controls.Add(this.comboBoxRadioVisualizations);
            this.groupBoxVLC.Location = new System.Drawing.Point(12, 12);
            this.groupBoxVLC.Name = "groupBoxVLC";
            this.groupBoxVLC.Size = new System.Drawing.Size(360, 78);
            this.groupBoxVLC.TabIndex = 0;
            this.groupBoxVLC.TabStop = false;
            this.groupBoxVLC.Text = "VLC";
            // 
            // labelDeinterlace
            // 
            this.labelDeinterlace.AutoSize = true;
            this.labelDeinterlace.Location = new System.Drawing.Point(6, 22);
            this.labelDeinterlace.Name = "labelDeinterlace";
            this.labelDeinterlace.TabIndex = 0;
            this.labelDeinterlace.Text = "Deinterlace";
            // 
            // comboBoxDeinterlace
            // 
            this.comboBoxDeinterlace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDeinterlace.Location = new System.Drawing.Point(180, 19);
            this.comboBoxDeinterlace.Name = "comboBoxDeinterlace";
            this.comboBoxDeinterlace.Size = new System.Drawing.Size(170, 21);
            this.comboBoxDeinterlace.TabIndex = 1;
            // 
            // labelRadioVisualizations
            // 
            this.labelRadioVisualizations.AutoSize = true;
            this.labelRadioVisualizations.Location = new System.Drawing.Point(6, 49);
            this.labelRadioVisualizations.Name = "labelRadioVisualizations";
            this.labelRadioVisualizations.TabIndex = 2;
            this.labelRadioVisualizations.Text = "Radio visualizations";
            // 
            // comboBoxRadioVisualizations
            // 
            this.comboBoxRadioVisualizations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRadioVisualizations.Location = new System.Drawing.Point(180, 46);
            this.comboBoxRadioVisualizations.Name = "comboBoxRadioVisualizations";
            this.comboBoxRadioVisualizations.Size = new System.Drawing.Size(170, 21);
            this.comboBoxRadioVisualizations.TabIndex = 3;
            // 
            // groupBoxFTP
            // 
            this.groupBoxFTP.Controls.Add(this.labelFTPBuffer);
            this.groupBoxFTP.Controls.Add(this.numericUpDownFTPBuffer);
            this.groupBoxFTP.Controls.Add(this.checkBoxFTPItemsIncluded);
            this.groupBoxFTP.Controls.Add(this.checkBoxEit);
            this.groupBoxFTP.Controls.Add(this.checkBoxAp);
            this.groupBoxFTP.Controls.Add(this.checkBoxCuts);
            this.groupBoxFTP.Controls.Add(this.checkBoxMeta);
            this.groupBoxFTP.Controls.Add(this.checkBoxSc);
            this.groupBoxFTP.Controls.Add(this.checkBoxDeleteItemsFromFTPList);
            this.groupBoxFTP.Controls.Add(this.checkBoxShowFTPLog);
            this.groupBoxFTP.Location = new System.Drawing.Point(12, 96);
            this.groupBoxFTP.Name = "groupBoxFTP";
            this.groupBoxFTP.Size = new System.Drawing.Size(360, 150);
            this.groupBoxFTP.TabIndex = 1;
            this.groupBoxFTP.TabStop = false;
            this.groupBoxFTP.Text = "FTP";
            // 
            // labelFTPBuffer
            // 
            this.labelFTPBuffer.AutoSize = true;
            this.labelFTPBuffer.Location = new System.Drawing.Point(6, 22);
            this.labelFTPBuffer.Name = "labelFTPBuffer";
            this.labelFTPBuffer.TabIndex = 0;
            this.labelFTPBuffer.Text = "Buffer size (bytes):";
            // 
            // numericUpDownFTPBuffer
            // 
            this.numericUpDownFTPBuffer.Increment = new decimal(new int[] { 1024, 0, 0, 0 });
            this.numericUpDownFTPBuffer.Location = new System.Drawing.Point(180, 19);
            this.numericUpDownFTPBuffer.Maximum = new decimal(new int[] { 1048576, 0, 0, 0 });
            this.numericUpDownFTPBuffer.Minimum = new decimal(new int[] { 1024, 0, 0, 0 });
            this.numericUpDownFTPBuffer.Name = "numericUpDownFTPBuffer";
            this.numericUpDownFTPBuffer.Size = new System.Drawing.Size(100, 20);
            this.numericUpDownFTPBuffer.TabIndex = 1;
            this.numericUpDownFTPBuffer.Value = new decimal(new int[] { 32768, 0, 0, 0 });
            // 
            // checkBoxFTPItemsIncluded
            // 
            this.checkBoxFTPItemsIncluded.AutoSize = true;
            this.checkBoxFTPItemsIncluded.Location = new System.Drawing.Point(9, 47);
            this.checkBoxFTPItemsIncluded.Name = "checkBoxFTPItemsIncluded";
            this.checkBoxFTPItemsIncluded.TabIndex = 2;
            this.checkBoxFTPItemsIncluded.Text = "Transfer these side files with a movie:";
            this.checkBoxFTPItemsIncluded.UseVisualStyleBackColor = true;
            // 
            // checkBoxEit
            // 
            this.checkBoxEit.AutoSize = true;
            this.checkBoxEit.Location = new System.Drawing.Point(27, 70);
            this.checkBoxEit.Name = "checkBoxEit";
            this.checkBoxEit.TabIndex = 3;
            this.checkBoxEit.Text = ".eit";
            this.checkBoxEit.UseVisualStyleBackColor = true;
            // 
            // checkBoxAp
            // 
            this.checkBoxAp.AutoSize = true;
            this.checkBoxAp.Location = new System.Drawing.Point(87, 70);
            this.checkBoxAp.Name = "checkBoxAp";
            this.checkBoxAp.TabIndex = 4;
            this.checkBoxAp.Text = ".ap";
            this.checkBoxAp.UseVisualStyleBackColor = true;
            // 
            // checkBoxCuts
            // 
            this.checkBoxCuts.AutoSize = true;
            this.checkBoxCuts.Location = new System.Drawing.Point(147, 70);
            this.checkBoxCuts.Name = "checkBoxCuts";
            this.checkBoxCuts.TabIndex = 5;
            this.checkBoxCuts.Text = ".cuts";
            this.checkBoxCuts.UseVisualStyleBackColor = true;
            // 
            // checkBoxMeta
            // 
            this.checkBoxMeta.AutoSize = true;
            this.checkBoxMeta.Location = new System.Drawing.Point(207, 70);
            this.checkBoxMeta.Name = "checkBoxMeta";
            this.checkBoxMeta.TabIndex = 6;
            this.checkBoxMeta.Text = ".meta";
            this.checkBoxMeta.UseVisualStyleBackColor = true;
            // 
            // checkBoxSc
            // 
            this.checkBoxSc.AutoSize = true;
            this.checkBoxSc.Location = new System.Drawing.Point(267, 70);
            this.checkBoxSc.Name = "checkBoxSc";
            this.checkBoxSc.TabIndex = 7;
            this.checkBoxSc.Text = ".sc";
            this.checkBoxSc.UseVisualStyleBackColor = true;
            // 
            // checkBoxDeleteItemsFromFTPList
            // 
            this.checkBoxDeleteItemsFromFTPList.AutoSize = true;
            this.checkBoxDeleteItemsFromFTPList.Location = new System.Drawing.Point(9, 96);
            this.checkBoxDeleteItemsFromFTPList.Name = "checkBoxDeleteItemsFromFTPList";
            this.checkBoxDeleteItemsFromFTPList.TabIndex = 8;
            this.checkBoxDeleteItemsFromFTPList.Text = "Remove finished items from the FTP list";
            this.checkBoxDeleteItemsFromFTPList.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowFTPLog
            // 
            this.checkBoxShowFTPLog.AutoSize = true;
            this.checkBoxShowFTPLog.Location = new System.Drawing.Point(9, 121);
            this.checkBoxShowFTPLog.Name = "checkBoxShowFTPLog";
            this.checkBoxShowFTPLog.TabIndex = 9;
            this.checkBoxShowFTPLog.Text = "Show FTP log at start";
            this.checkBoxShowFTPLog.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutomaticallyCheckForUpdates
            // 
            this.checkBoxAutomaticallyCheckForUpdates.AutoSize = true;
            this.checkBoxAutomaticallyCheckForUpdates.Location = new System.Drawing.Point(21, 256);
            this.checkBoxAutomaticallyCheckForUpdates.Name = "checkBoxAutomaticallyCheckForUpdates";
            this.checkBoxAutomaticallyCheckForUpdates.TabIndex = 2;
            this.checkBoxAutomaticallyCheckForUpdates.Text = "Check for updates at start";
            this.checkBoxAutomaticallyCheckForUpdates.UseVisualStyleBackColor = true;
            // 
            // btnProfiles
            // 
            this.btnProfiles.Location = new System.Drawing.Point(12, 285);
            this.btnProfiles.Name = "btnProfiles";
            this.btnProfiles.Size = new System.Drawing.Size(100, 23);
            this.btnProfiles.TabIndex = 3;
            this.btnProfiles.Text = "&Profiles";
            this.btnProfiles.UseVisualStyleBackColor = true;
            this.btnProfiles.Click += new System.EventHandler(this.btnProfiles_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(216, 285);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(297, 285);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmOptions
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 320);
            this.Controls.Add(this.groupBoxVLC);
            this.Controls.Add(this.groupBoxFTP);
            this.Controls.Add(this.checkBoxAutomaticallyCheckForUpdates);
            this.Controls.Add(this.btnProfiles);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmOptions_FormClosed);
            this.groupBoxVLC.ResumeLayout(false);
            this.groupBoxVLC.PerformLayout();
            this.groupBoxFTP.ResumeLayout(false);
            this.groupBoxFTP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFTPBuffer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public frmOptions()
        {
            InitializeComponent();
            clsLanguage.InitializeControl(this.Controls);
            this.Text = clsLanguage.GetString("Options");

            // Same order as the Deinterlace and Radio visualizations menus of the main form, whose
            // positions the settings store.
            foreach (string item in new string[] { "Deactivate", "Discard", "Blend", "Mean", "Bob", "Linear", "X" })
                comboBoxDeinterlace.Items.Add(clsLanguage.GetString(item));
            foreach (string item in new string[] { "Deactivate", "Spectrum", "Scope", "Spectrometer", "Goom" })
                comboBoxRadioVisualizations.Items.Add(clsLanguage.GetString(item));
            // Index i in this array is bit i of the mask, both when loading below and in
            // btnOK_Click.
            checkBoxFTPItemTypes = new CheckBox[] { checkBoxEit, checkBoxAp, checkBoxCuts, checkBoxMeta, checkBoxSc };

            // Setting SelectedIndex throws ArgumentOutOfRangeException when the stored value is
            // outside the list. For example, 7 fails because the deinterlace list holds indexes 0
            // to 6.
            comboBoxDeinterlace.SelectedIndex = Settings.Default.VLCDeinterlace;
            comboBoxRadioVisualizations.SelectedIndex = Settings.Default.RadioVisualizations;
            checkBoxAutomaticallyCheckForUpdates.Checked = Settings.Default.AutomaticallyCheckForUpdates;
            // Value throws ArgumentOutOfRangeException if the stored buffer lies outside the
            // control's range of 1024 to 1048576.
            numericUpDownFTPBuffer.Value = Settings.Default.FTPBuffer;
            checkBoxFTPItemsIncluded.Checked = Settings.Default.FTPItemsIncluded;
            for (int i = 0; i < checkBoxFTPItemTypes.Length; i++)
                checkBoxFTPItemTypes[i].Checked = (Settings.Default.FTPItemsIncludedTypes & (1 << i)) != 0;
            checkBoxDeleteItemsFromFTPList.Checked = Settings.Default.DeleteItemsFromFTPList;
            checkBoxShowFTPLog.Checked = Settings.Default.ShowFTPLog;

            profileChanged = false;
            // Taken before any profile editing can happen, so that FormClosed can restore it.
            oldProfiles = Settings.Default.Profile;
        }

        private void btnProfiles_Click(object sender, EventArgs e)
        {
            frmProfiles frm = new frmProfiles();
            frm.ShowDialog(this);
            // Set however frmProfiles was closed, so Cancel on this dialog restores oldProfiles
            // after any visit to the profile editor.
            profileChanged = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Settings.Default.VLCDeinterlace = comboBoxDeinterlace.SelectedIndex;
            Settings.Default.RadioVisualizations = comboBoxRadioVisualizations.SelectedIndex;
            Settings.Default.AutomaticallyCheckForUpdates = checkBoxAutomaticallyCheckForUpdates.Checked;
            // The control's range of 1024 to 1048576 fits in an int.
            Settings.Default.FTPBuffer = (int)numericUpDownFTPBuffer.Value;
            Settings.Default.FTPItemsIncluded = checkBoxFTPItemsIncluded.Checked;
            // The mask is rebuilt from zero, so a bit above bit 4 from the old value is dropped.
            // For example, .ap and .sc checked gives 2 | 16 = 18.
            byte types = 0;
            for (int i = 0; i < checkBoxFTPItemTypes.Length; i++)
            {
                if (checkBoxFTPItemTypes[i].Checked)
                    types |= (byte)(1 << i);
            }
            Settings.Default.FTPItemsIncludedTypes = types;
            Settings.Default.DeleteItemsFromFTPList = checkBoxDeleteItemsFromFTPList.Checked;
            Settings.Default.ShowFTPLog = checkBoxShowFTPLog.Checked;
            // This handler runs before the dialog closes, so FormClosed then sees DialogResult OK
            // and keeps the profiles as they are saved.
            Settings.Default.Save();
        }

        private void frmOptions_FormClosed(object sender, FormClosedEventArgs e)
        {
            // frmProfiles saves its changes at once; without OK the caller does not rebind its
            // profile list, so the saved list is put back as well.
            if (this.DialogResult != DialogResult.OK && profileChanged)
            {
                Settings.Default.Profile = oldProfiles;
                Settings.Default.Save();
            }
        }
    }
}
