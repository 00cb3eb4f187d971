using DreamboxManagerSuite.Classes;
namespace DreamboxManagerSuite.Forms
{
    partial class frmMovieLocation
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.button2 = new System.Windows.Forms.Button();
            this.treeViewFTP = new System.Windows.Forms.TreeView();
            this.imageListTreeView = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.richTextBoxFTPLog = new System.Windows.Forms.RichTextBox();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.comboBoxServer = new System.Windows.Forms.ComboBox();
            this.labelServerCaption = new System.Windows.Forms.Label();
            this.pictureBoxTreeView = new System.Windows.Forms.PictureBox();
            this.dataGridViewFTP = new DreamboxManagerSuite.Classes.clsCustomDataGridView();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTreeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFTP)).BeginInit();
            this.SuspendLayout();
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(247, 99);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(92, 32);
            this.button2.TabIndex = 7;
            this.button2.Text = "Update View";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // treeViewFTP
            // 
            this.treeViewFTP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewFTP.HideSelection = false;
            this.treeViewFTP.ImageIndex = 0;
            this.treeViewFTP.ImageList = this.imageListTreeView;
            this.treeViewFTP.Location = new System.Drawing.Point(0, 24);
            this.treeViewFTP.Name = "treeViewFTP";
            this.treeViewFTP.PathSeparator = "/";
            this.treeViewFTP.SelectedImageIndex = 0;
            this.treeViewFTP.Size = new System.Drawing.Size(618, 210);
            this.treeViewFTP.TabIndex = 8;
            this.treeViewFTP.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFTP_AfterSelect);
            this.treeViewFTP.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewFTP_BeforeSelect);
            // 
            // imageListTreeView
            // 
            this.imageListTreeView.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListTreeView.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListTreeView.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.richTextBoxFTPLog);
            this.splitContainer1.Panel1.Resize += new System.EventHandler(this.splitContainer3_Panel1_Resize);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1079, 619);
            this.splitContainer1.SplitterDistance = 169;
            this.splitContainer1.TabIndex = 11;
            // 
            // richTextBoxFTPLog
            // 
            this.richTextBoxFTPLog.AcceptsTab = true;
            this.richTextBoxFTPLog.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBoxFTPLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBoxFTPLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxFTPLog.Location = new System.Drawing.Point(0, 0);
            this.richTextBoxFTPLog.Name = "richTextBoxFTPLog";
            this.richTextBoxFTPLog.ReadOnly = true;
            this.richTextBoxFTPLog.Size = new System.Drawing.Size(1075, 165);
            this.richTextBoxFTPLog.TabIndex = 12;
            this.richTextBoxFTPLog.Text = "";
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.button2);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(1079, 446);
            this.splitContainer2.SplitterDistance = 453;
            this.splitContainer2.TabIndex = 0;
            this.splitContainer2.Resize += new System.EventHandler(this.splitContainer3_Panel1_Resize);
            // 
            // splitContainer3
            // 
            this.splitContainer3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.comboBoxServer);
            this.splitContainer3.Panel1.Controls.Add(this.labelServerCaption);
            this.splitContainer3.Panel1.Controls.Add(this.treeViewFTP);
            this.splitContainer3.Panel1.Controls.Add(this.pictureBoxTreeView);
            this.splitContainer3.Panel1.Resize += new System.EventHandler(this.splitContainer3_Panel1_Resize);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.dataGridViewFTP);
            this.splitContainer3.Size = new System.Drawing.Size(622, 446);
            this.splitContainer3.SplitterDistance = 238;
            this.splitContainer3.TabIndex = 0;
            this.splitContainer3.Resize += new System.EventHandler(this.splitContainer3_Panel1_Resize);
            // 
            // comboBoxServer
            // 
            this.comboBoxServer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxServer.FormattingEnabled = true;
            this.comboBoxServer.Location = new System.Drawing.Point(50, 3);
            this.comboBoxServer.Name = "comboBoxServer";
            this.comboBoxServer.Size = new System.Drawing.Size(144, 21);
            this.comboBoxServer.Sorted = true;
            this.comboBoxServer.TabIndex = 10;
            this.comboBoxServer.SelectedIndexChanged += new System.EventHandler(this.comboBoxServer_SelectedIndexChanged);
            this.comboBoxServer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxServer_KeyPress);
            // 
            // labelServerCaption
            // 
            this.labelServerCaption.AutoSize = true;
            this.labelServerCaption.Location = new System.Drawing.Point(3, 8);
            this.labelServerCaption.Name = "labelServerCaption";
            this.labelServerCaption.Size = new System.Drawing.Size(41, 13);
            this.labelServerCaption.TabIndex = 11;
            this.labelServerCaption.Text = "Server:";
            // 
            // pictureBoxTreeView
            // 
            this.pictureBoxTreeView.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBoxTreeView.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxTreeView.Name = "pictureBoxTreeView";
            this.pictureBoxTreeView.Size = new System.Drawing.Size(618, 24);
            this.pictureBoxTreeView.TabIndex = 9;
            this.pictureBoxTreeView.TabStop = false;
            // 
            // dataGridViewFTP
            // 
            this.dataGridViewFTP.AllowUserToAddRows = false;
            this.dataGridViewFTP.AllowUserToDeleteRows = false;
            this.dataGridViewFTP.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewFTP.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewFTP.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFTP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewFTP.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewFTP.Name = "dataGridViewFTP";
            this.dataGridViewFTP.ReadOnly = true;
            this.dataGridViewFTP.Size = new System.Drawing.Size(618, 200);
            this.dataGridViewFTP.TabIndex = 5;
            this.dataGridViewFTP.Tag = "0";
            this.dataGridViewFTP.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewFTP_MouseDoubleClick);
            // 
            // frmMovieLocation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1079, 619);
            this.Controls.Add(this.splitContainer1);
            this.DoubleBuffered = true;
            this.Name = "frmMovieLocation";
            this.Text = "frmMovieLocation";
            this.Load += new System.EventHandler(this.frmMovieLocation_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMovieLocation_FormClosing);
            this.Resize += new System.EventHandler(this.splitContainer3_Panel1_Resize);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTreeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFTP)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private clsCustomDataGridView dataGridViewFTP;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TreeView treeViewFTP;
        private System.Windows.Forms.ImageList imageListTreeView;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.RichTextBox richTextBoxFTPLog;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.Label labelServerCaption;
        private System.Windows.Forms.ComboBox comboBoxServer;
        private System.Windows.Forms.PictureBox pictureBoxTreeView;
    }
}
