/*
 * Power-control dialog driven by events. When shown, it sends the mode as newstate to
 * /web/powerstate. PowerstateCompleted then shows the error, closes for modes 0 and 1, or starts a
 * two-second timer for modes 2 and 3. Each tick stops the timer and sends one poll. PollCompleted
 * closes the dialog on the first successful answer and otherwise restarts the timer while the form
 * is visible, so only one poll is pending at a time. FormClosed stops the timer however the dialog
 * is closed.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

using DreamboxManagerSuite.Classes;

namespace DreamboxManagerSuite.Forms
{
    /// <summary>
    /// Sends a power command to the receiver (/web/powerstate?newstate=N) and, for reboot and
    /// restart, waits until the web interface answers again.
    /// </summary>
    public class frmEnigma2Restart : Form
    {
        private clsProfile cProfile;
        /// <summary>
        /// Used both as the index into the title array and as the newstate value sent, so the
        /// titles must stay in the order of the mode numbers.
        /// </summary>
        private int mode;

        private Label labelStatus;
        private ProgressBar progressBarWaiting;
        private Button buttonClose;
        private Timer timerPoll;

        /// <summary>
        /// Create
        /// </summary>
        /// <param name="Profile">The profile to use, may be null</param>
        /// <param name="Mode">0 toggle standby, 1 deep standby, 2 reboot, 3 restart Enigma2</param>
        public frmEnigma2Restart(clsProfile Profile, int Mode)
        {
            cProfile = Profile;
            mode = Mode;

            labelStatus = new Label();
            labelStatus.Location = new Point(12, 9);
            labelStatus.Size = new Size(360, 32);

            progressBarWaiting = new ProgressBar();
            progressBarWaiting.Location = new Point(12, 44);
            progressBarWaiting.Size = new Size(360, 18);
            progressBarWaiting.Style = ProgressBarStyle.Marquee;
            progressBarWaiting.MarqueeAnimationSpeed = 30;

            buttonClose = new Button();
            buttonClose.Location = new Point(297, 72);
            buttonClose.Size = new Size(75, 23);
            buttonClose.Text = "&Close";
            buttonClose.Click += new EventHandler(buttonClose_Click);

            timerPoll = new Timer();
            // Counted from the end of one poll, because the tick stops the timer and only
            // PollCompleted starts it again.
            timerPoll.Interval = 2000;
            timerPoll.Tick += new EventHandler(timerPoll_Tick);

            this.ClientSize = new Size(384, 105);
            this.Controls.Add(labelStatus);
            this.Controls.Add(progressBarWaiting);
            this.Controls.Add(buttonClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.CancelButton = buttonClose;
            // Picks the English title by mode; it is translated after InitializeControl below.
            this.Text = new string[] { "Toggle Standby", "Deepstandby", "Reboot", "Restart Enigma2" }[mode];
            this.Shown += new EventHandler(frmEnigma2Restart_Shown);
            this.FormClosed += new FormClosedEventHandler(frmEnigma2Restart_FormClosed);

            clsLanguage.InitializeControl(this.Controls);
            this.Text = clsLanguage.GetString(this.Text);
        }

        private void frmEnigma2Restart_Shown(object sender, EventArgs e)
        {
            // Without a selected profile there is no receiver to send the command to
            if (cProfile == null)
            {
                this.Close();
                return;
            }

            labelStatus.Text = string.Format("{0} {1}...", clsLanguage.GetString("Connecting to"), cProfile.IP);

            clsWebDreamboxClient wc = new clsWebDreamboxClient(cProfile, string.Format("/web/powerstate?newstate={0}", mode));
            wc.DownloadStringCompleted += new DownloadStringCompletedEventHandler(PowerstateCompleted);
            wc.DownloadStringAsync();
        }

        private void PowerstateCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // Ends the marquee animation so the error does not look like the dialog is still
                // waiting.
                progressBarWaiting.Style = ProgressBarStyle.Continuous;
                labelStatus.Text = string.Format("{0}!\n{1}", clsLanguage.GetString("Error"), e.Error.Message);
            }
            else if (mode < 2)
            {
                // Standby and deep standby need no wait; the dialog closes as soon as the command
                // succeeds.
                this.Close();
            }
            else
            {
                // Reboot and restart: the receiver goes away, the dialog stays until it answers again
                labelStatus.Text = clsLanguage.GetString("Waiting for the receiver to answer again...");
                timerPoll.Start();
            }
        }

        private void timerPoll_Tick(object sender, EventArgs e)
        {
            // Stopped before the request so that a slow answer cannot let further ticks start
            // overlapping polls.
            timerPoll.Stop();

            clsWebDreamboxClient wc = new clsWebDreamboxClient(cProfile, "/web/powerstate");
            wc.DownloadStringCompleted += new DownloadStringCompletedEventHandler(PollCompleted);
            wc.DownloadStringAsync();
        }

        private void PollCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // Any successful answer counts as the web interface being back; the content is not
            // inspected.
            if (e.Error == null)
                this.Close();
            else if (this.Visible)
                timerPoll.Start();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmEnigma2Restart_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Prevents further polls; a request already sent can still complete.
            timerPoll.Stop();
        }
    }
}
