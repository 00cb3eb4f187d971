namespace DreamboxManagerSuite.Forms
{
	partial class frmIPKG
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.RichTextBox richTextBoxUpgradeLog;
		private System.Windows.Forms.Label labelLog;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.ProgressBar progressBarUpgradeStatus;
		private System.Windows.Forms.Label labelProgress;
		private System.Windows.Forms.Button buttonRestartEnigma2;

		/// <summary>
		/// Disposes resources used by the form.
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
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIPKG));
			this.richTextBoxUpgradeLog = new System.Windows.Forms.RichTextBox();
			this.labelLog = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.progressBarUpgradeStatus = new System.Windows.Forms.ProgressBar();
			this.labelProgress = new System.Windows.Forms.Label();
			this.buttonRestartEnigma2 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// richTextBoxUpgradeLog
			// 
			this.richTextBoxUpgradeLog.AcceptsTab = true;
			this.richTextBoxUpgradeLog.BackColor = System.Drawing.SystemColors.Window;
			this.richTextBoxUpgradeLog.Location = new System.Drawing.Point(12, 76);
			this.richTextBoxUpgradeLog.Name = "richTextBoxUpgradeLog";
			this.richTextBoxUpgradeLog.ReadOnly = true;
			this.richTextBoxUpgradeLog.Size = new System.Drawing.Size(484, 120);
			this.richTextBoxUpgradeLog.TabIndex = 1;
			this.richTextBoxUpgradeLog.Text = "";
			// 
			// labelLog
			// 
			this.labelLog.AutoSize = true;
			this.labelLog.Location = new System.Drawing.Point(9, 60);
			this.labelLog.Name = "labelLog";
			this.labelLog.Size = new System.Drawing.Size(28, 13);
			this.labelLog.TabIndex = 2;
			this.labelLog.Text = "Log:";
			// 
			// btnClose
			// 
			this.btnClose.Enabled = false;
			this.btnClose.Location = new System.Drawing.Point(421, 204);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 7;
			this.btnClose.Text = "&Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// progressBarUpgradeStatus
			// 
			this.progressBarUpgradeStatus.Location = new System.Drawing.Point(12, 25);
			this.progressBarUpgradeStatus.MarqueeAnimationSpeed = 10;
			this.progressBarUpgradeStatus.Maximum = 3;
			this.progressBarUpgradeStatus.Name = "progressBarUpgradeStatus";
			this.progressBarUpgradeStatus.Size = new System.Drawing.Size(484, 18);
			this.progressBarUpgradeStatus.TabIndex = 8;
			// 
			// labelProgress
			// 
			this.labelProgress.AutoSize = true;
			this.labelProgress.Location = new System.Drawing.Point(9, 9);
			this.labelProgress.Name = "labelProgress";
			this.labelProgress.Size = new System.Drawing.Size(51, 13);
			this.labelProgress.TabIndex = 9;
			this.labelProgress.Text = "Progress:";
			// 
			// buttonRestartEnigma2
			// 
			this.buttonRestartEnigma2.Location = new System.Drawing.Point(12, 204);
			this.buttonRestartEnigma2.Name = "buttonRestartEnigma2";
			this.buttonRestartEnigma2.Size = new System.Drawing.Size(107, 23);
			this.buttonRestartEnigma2.TabIndex = 10;
			this.buttonRestartEnigma2.Text = "&Restart Enigma2";
			this.buttonRestartEnigma2.UseVisualStyleBackColor = true;
			this.buttonRestartEnigma2.Click += new System.EventHandler(this.buttonRestartEnigma2_Click);
			// 
			// frmIPKG
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(505, 239);
			this.ControlBox = false;
			this.Controls.Add(this.buttonRestartEnigma2);
			this.Controls.Add(this.labelProgress);
			this.Controls.Add(this.progressBarUpgradeStatus);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.labelLog);
			this.Controls.Add(this.richTextBoxUpgradeLog);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmIPKG";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Upgrade Image";
			this.Shown += new System.EventHandler(this.frmIPKG_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
