/*
 * Lets the user add, change and delete receiver profiles. The constructor copies the saved
 * profiles into a private list and shows it, and selecting an entry fills the input fields from
 * that profile. Add, Save and Delete change the list, reading the fields through readFields, and
 * then call saveProfiles. That method writes the list to the settings, persists it and rebinds the
 * list box with the index that should stay selected. Nothing is written unless one of those three
 * buttons is used.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DreamboxManagerSuite.Classes;
using DreamboxManagerSuite.Properties;

namespace DreamboxManagerSuite.Forms
{
    /// <summary>
    /// Adds, edits and deletes the receiver profiles kept in Settings.Profile
    /// </summary>
    public class frmProfiles : Form
    {
        // A copy of the saved profiles: every change stores this list in Settings.Profile, so the
        // list the main form has bound stays as it was until the main form rebinds.
        private ArrayList profiles;

        #region customForm

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox listBoxProfiles;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelIP;
        private System.Windows.Forms.TextBox textBoxIP;
        private System.Windows.Forms.Label labelHTTPPort;
        private System.Windows.Forms.NumericUpDown numericUpDownHTTPPort;
        private System.Windows.Forms.Label labelTelnetPort;
        private System.Windows.Forms.NumericUpDown numericUpDownTelnetPort;
        private System.Windows.Forms.Label labelUsername;
        private System.Windows.Forms.TextBox textBoxUsername;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnClose;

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
            this.listBoxProfiles = new System.Windows.Forms.ListBox();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelIP = new System.Windows.Forms.Label();
            this.textBoxIP = new System.Windows.Forms.TextBox();
            this.labelHTTPPort = new System.Windows.Forms.Label();
            this.numericUpDownHTTPPort = new System.Windows.Forms.NumericUpDown();
            this.labelTelnetPort = new System.Windows.Forms.Label();
            this.numericUpDownTelnetPort = new System.Windows.Forms.NumericUpDown();
            this.labelUsername = new System.Windows.Forms.Label();
            this.textBoxUsername = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHTTPPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTelnetPort)).BeginInit();
            this.SuspendLayout();
            // 
            // listBoxProfiles
            // 
            this.listBoxProfiles.DisplayMember = "ProfileName";
            this.listBoxProfiles.Location = new System.Drawing.Point(12, 12);
            this.listBoxProfiles.Name = "listBoxProfiles";
            this.listBoxProfiles.Size = new System.Drawing.Size(180, 173);
            this.listBoxProfiles.TabIndex = 0;
            this.listBoxProfiles.SelectedIndexChanged += new System.EventHandler(this.listBoxProfiles_SelectedIndexChanged);
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(205, 15);
            this.labelName.Name = "labelName";
            this.labelName.TabIndex = 1;
            this.labelName.Text = "Name:";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(300, 12);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(160, 20);
            this.textBoxName.TabIndex = 2;
            // 
            // labelIP
            // 
            this.labelIP.AutoSize = true;
            this.labelIP.Location = new System.Drawing.Point(205, 41);
            this.labelIP.Name = "labelIP";
            this.labelIP.TabIndex = 3;
            this.labelIP.Text = "IP address:";
            // 
            // textBoxIP
            // 
            this.textBoxIP.Location = new System.Drawing.Point(300, 38);
            this.textBoxIP.Name = "textBoxIP";
            this.textBoxIP.Size = new System.Drawing.Size(160, 20);
            this.textBoxIP.TabIndex = 4;
            // 
            // labelHTTPPort
            // 
            this.labelHTTPPort.AutoSize = true;
            this.labelHTTPPort.Location = new System.Drawing.Point(205, 67);
            this.labelHTTPPort.Name = "labelHTTPPort";
            this.labelHTTPPort.TabIndex = 5;
            this.labelHTTPPort.Text = "HTTP port:";
            // 
            // numericUpDownHTTPPort
            // 
            this.numericUpDownHTTPPort.Location = new System.Drawing.Point(300, 64);
            this.numericUpDownHTTPPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericUpDownHTTPPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownHTTPPort.Name = "numericUpDownHTTPPort";
            this.numericUpDownHTTPPort.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownHTTPPort.TabIndex = 6;
            this.numericUpDownHTTPPort.Value = new decimal(new int[] { 80, 0, 0, 0 });
            // 
            // labelTelnetPort
            // 
            this.labelTelnetPort.AutoSize = true;
            this.labelTelnetPort.Location = new System.Drawing.Point(205, 93);
            this.labelTelnetPort.Name = "labelTelnetPort";
            this.labelTelnetPort.TabIndex = 7;
            this.labelTelnetPort.Text = "Telnet port:";
            // 
            // numericUpDownTelnetPort
            // 
            this.numericUpDownTelnetPort.Location = new System.Drawing.Point(300, 90);
            this.numericUpDownTelnetPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericUpDownTelnetPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownTelnetPort.Name = "numericUpDownTelnetPort";
            this.numericUpDownTelnetPort.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownTelnetPort.TabIndex = 8;
            this.numericUpDownTelnetPort.Value = new decimal(new int[] { 23, 0, 0, 0 });
            // 
            // labelUsername
            // 
            this.labelUsername.AutoSize = true;
            this.labelUsername.Location = new System.Drawing.Point(205, 119);
            this.labelUsername.Name = "labelUsername";
            this.labelUsername.TabIndex = 9;
            this.labelUsername.Text = "Username:";
            // 
            // textBoxUsername
            // 
            this.textBoxUsername.Location = new System.Drawing.Point(300, 116);
            this.textBoxUsername.Name = "textBoxUsername";
            this.textBoxUsername.Size = new System.Drawing.Size(160, 20);
            this.textBoxUsername.TabIndex = 10;
            this.textBoxUsername.Text = "root";
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(205, 145);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.TabIndex = 11;
            this.labelPassword.Text = "Password:";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(300, 142);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(160, 20);
            this.textBoxPassword.TabIndex = 12;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(12, 196);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(85, 23);
            this.btnAdd.TabIndex = 13;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(103, 196);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 23);
            this.btnSave.TabIndex = 14;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(194, 196);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(85, 23);
            this.btnDelete.TabIndex = 15;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(385, 196);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 16;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // frmProfiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(472, 231);
            this.Controls.Add(this.listBoxProfiles);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelIP);
            this.Controls.Add(this.textBoxIP);
            this.Controls.Add(this.labelHTTPPort);
            this.Controls.Add(this.numericUpDownHTTPPort);
            this.Controls.Add(this.labelTelnetPort);
            this.Controls.Add(this.numericUpDownTelnetPort);
            this.Controls.Add(this.labelUsername);
            this.Controls.Add(this.textBoxUsername);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProfiles";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Profiles";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHTTPPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTelnetPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public frmProfiles()
        {
            InitializeComponent();
            clsLanguage.InitializeControl(this.Controls);
            // The form's own caption is not one of its Controls, so it is translated on its own.
            this.Text = clsLanguage.GetString("Profiles");

            profiles = new ArrayList();
            if (Settings.Default.Profile != null)
            {
                foreach (clsProfile profile in Settings.Default.Profile)
                {
                    // A new object per entry, so readFields on a selected item changes only this
                    // form's list.
                    profiles.Add(new clsProfile { ProfileName = profile.ProfileName, IP = profile.IP, HTTPPort = profile.HTTPPort,
                        TelnetPort = profile.TelnetPort, Username = profile.Username, Password = profile.Password });
                }
            }
            // Selecting index 0 fires SelectedIndexChanged, which fills the fields; with no
            // profiles, -1 leaves the designer defaults (HTTP 80, Telnet 23, user root).
            bindProfiles(profiles.Count > 0 ? 0 : -1);
        }

        /// <summary>
        /// Shows the profile list and selects the entry at index (-1 selects none)
        /// </summary>
        private void bindProfiles(int index)
        {
            // Filled item by item: a DataSource bound to the same list again keeps the old position,
            // which is out of range after a delete.
            listBoxProfiles.Items.Clear();
            // The items are the same object references as in profiles, so editing the selected
            // item edits the list entry.
            listBoxProfiles.Items.AddRange(profiles.ToArray());
            listBoxProfiles.SelectedIndex = index;
        }

        /// <summary>
        /// Stores the profile list in the settings and saves them
        /// </summary>
        private void saveProfiles(int index)
        {
            Settings.Default.Profile = profiles;
            // Without Save the assignment lasts only for this run of the program.
            Settings.Default.Save();
            // Rebinding redraws the names, so a renamed profile shows its new name.
            bindProfiles(index);
        }

        /// <summary>
        /// Copies the input fields into a profile
        /// </summary>
        private void readFields(clsProfile profile)
        {
            profile.ProfileName = textBoxName.Text;
            profile.IP = textBoxIP.Text;
            // Both spinners hold whole numbers from 1 to 65535, so the decimal-to-int cast loses
            // nothing.
            profile.HTTPPort = (int)numericUpDownHTTPPort.Value;
            profile.TelnetPort = (int)numericUpDownTelnetPort.Value;
            profile.Username = textBoxUsername.Text;
            profile.Password = textBoxPassword.Text;
        }

        private void listBoxProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            clsProfile profile = listBoxProfiles.SelectedItem as clsProfile;
            // A null selection (index -1) leaves the fields with whatever they last held; they are
            // not cleared.
            if (profile != null)
            {
                textBoxName.Text = profile.ProfileName;
                textBoxIP.Text = profile.IP;
                numericUpDownHTTPPort.Value = profile.HTTPPort;
                // TelnetPort can be null; such a profile shows 23, the same as the designer
                // default.
                numericUpDownTelnetPort.Value = profile.TelnetPort ?? 23;
                textBoxUsername.Text = profile.Username;
                textBoxPassword.Text = profile.Password;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            clsProfile profile = new clsProfile();
            readFields(profile);
            // ArrayList.Add returns the new item's index, so the added profile becomes the
            // selection; with 3 profiles it returns 3.
            saveProfiles(profiles.Add(profile));
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // With nothing selected Save does nothing; new entries go through Add instead.
            if (listBoxProfiles.SelectedIndex >= 0)
            {
                readFields((clsProfile)listBoxProfiles.SelectedItem);
                saveProfiles(listBoxProfiles.SelectedIndex);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            int index = listBoxProfiles.SelectedIndex;
            if (index >= 0)
            {
                profiles.RemoveAt(index);
                // Keeps the selection on the same position or the new last entry: deleting index 2
                // of 3 leaves 2 profiles and selects 1; deleting the only profile selects -1.
                saveProfiles(Math.Min(index, profiles.Count - 1));
            }
        }
    }
}
