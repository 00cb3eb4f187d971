using System;
using System.Windows.Forms;
using System.Net;

using DreamboxManagerSuite.Classes;

namespace DreamboxManagerSuite.Forms
{
	/// <summary>
	/// Dialog to show working of upgrade or IPKG command
	/// </summary>
	public partial class frmIPKG : Form
	{
		#region Private member variables
		
		private clsProfile cProfile;
		private TelnetInterfaceResultState returnValue;
        private TelnetInterfaceCommandType commandType;
		private string commandText;

		#endregion
		
		#region Getter for the return value of the command.		
		
		/// <value>Return value from the upgrade command</value>
		public bool ReturnValue
		{
			get
			{
				// Any state other than Success reads as false, including ErrorConnecting and
				// ErrorLogin, and also the default before the finish event fires.
				if( returnValue != TelnetInterfaceResultState.Success)
					return false;
				else
					return true;
			}
		}
		
		#endregion

		#region Thread safe functions
		
		/// <value>Callback for the SetCursor function</value>
		private delegate void SetCursorCallback(Cursor value);
		/// <value>Callback for the SetText function</value>
		private delegate void SetTextCallback(string Text);
		/// <value>Callback for the EnabledCloseButton function</value>
		private delegate void EnabledCloseButtonCallback(bool value);
		/// <value>Callback for the SetProgressValue function</value>
		private delegate void SetProgressValueCallback(int value);

		/// <summary>
		/// Threadsave SetCursor
		/// </summary>
		/// <param name="value">The cursor to use</param>
		private void SetCursor(Cursor value)
		{
			// The finish and output events can arrive off the UI thread, so every control update
			// is marshalled back through Invoke.
			if (this.InvokeRequired)
			{
				SetCursorCallback d = new SetCursorCallback(SetCursor);
				this.Invoke(d, new object[] { value});
			}
			else
			{
				this.Cursor = value;
			}
		}

		/// <summary>
		/// Threadsave SetText
		/// </summary>
		/// <param name="Text">The text to update</param>
		private void SetText(string Text)
		{
			if (this.richTextBoxUpgradeLog.InvokeRequired)
			{
				SetTextCallback d = new SetTextCallback(SetText);
				// Invoke blocks until the UI thread runs the append, so log lines stay in the
				// order they arrived.
				this.Invoke(d, new object[] 
						{ 
							Text
						});
			}
			else
			{
				this.richTextBoxUpgradeLog.AppendText(Text);
				// Keeps the newest output visible as the log grows.
				this.richTextBoxUpgradeLog.ScrollToCaret();
			}
		}

		/// <summary>
		/// Threadsave button EnabledCloseButton
		/// </summary>
		/// <param name="value"></param>
		private void EnabledCloseButton(bool value)
		{
			if (this.btnClose.InvokeRequired)
			{
				EnabledCloseButtonCallback d = new EnabledCloseButtonCallback(EnabledCloseButton);
				this.Invoke(d, new object[] { value});
			}
			else
			{
				this.btnClose.Enabled = value;
			}
		}

		/// <summary>
		/// Threadsave progressbarvalue
		/// </summary>
		/// <param name="value"></param>
		private void SetProgressValue(int value)
		{
			if (this.progressBarUpgradeStatus.InvokeRequired)
			{
				SetProgressValueCallback d = new SetProgressValueCallback(SetProgressValue);
				this.Invoke(d, new object[] { value});
			}
			else
			{
				// ProgressBar throws if the value is outside 0 to Maximum; the callers pass
				// CommandIndex + 1 and Maximum, so with Maximum 3 the command index must stay
				// within 0 to 2.
				this.progressBarUpgradeStatus.Value = value;
			}
		}
		
		#endregion
		
		/// <summary>
		/// Create
		/// </summary>
		/// <param name="Profile">The profile to use</param>
        /// <param name="commandtype">Upgrade or IPKG command</param>
        /// <param name="commandtext">The IPKG command to run</param>
        public frmIPKG(clsProfile Profile, TelnetInterfaceCommandType commandtype, string commandtext)
		{
			InitializeComponent();
			clsLanguage.InitializeControl(this.Controls);
			
			cProfile = Profile;
            commandType = commandtype;
            commandText = commandtext;

			// Both command types use three progress steps; the branch only picks the window title.
			if(commandtype == TelnetInterfaceCommandType.Upgrade)
			{
				this.Text = clsLanguage.GetString("Upgrading image...");
				this.progressBarUpgradeStatus.Maximum = 3;
            }
            else
            {
                this.Text = clsLanguage.GetString("IPKG command");
                this.progressBarUpgradeStatus.Maximum = 3;
            }
			
		}

		/// <summary>
		/// Upgrade process completed		
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e">The exit code</param>
		private void TelnetInterface_IPKGCompleted(object sender, TelnetInterfaceEventArgs e)
		{
			// Stored before any message box is shown, so ReturnValue reflects the outcome even if
			// the dialog is closed early.
			returnValue = e.ResultState;

			switch (returnValue)
			{
				case TelnetInterfaceResultState.ErrorConnecting:
					MessageBox.Show(string.Format("{0}!\n{1}",clsLanguage.GetString("Error"),e.ResultString), 
					                "DreamboxManagerSuite", 
					                MessageBoxButtons.OK, 
					                MessageBoxIcon.Error);
					break;
				case TelnetInterfaceResultState.ErrorLogin:
					MessageBox.Show(string.Format("{0}!\n{1}",clsLanguage.GetString("Error"),clsLanguage.GetString("Login incorrect!")), 
					                "DreamboxManagerSuite", 
					                MessageBoxButtons.OK, 
					                MessageBoxIcon.Error);
					break;
				case TelnetInterfaceResultState.Success:
					SetProgressValue(e.CommandIndex + 1);
					break;
			}

			// Only on success does the dialog move on to the web refresh; that handler re-enables
			// Close and resets the cursor, so neither is done here on this path.
			if (returnValue == TelnetInterfaceResultState.Success)
			{
				SetText(string.Format("{0}\n{1} {2}...\n",
				                      clsLanguage.GetString("Refreshing pluginlist via webinterface") , 
				                      clsLanguage.GetString("Connecting to") , 
				                      cProfile.IP));

				// Asking the web interface to re-read the plugin list makes packages installed by
				// the command show up without restarting the receiver.
				clsWebDreamboxClient wc = new clsWebDreamboxClient(cProfile, "/web/pluginlistread");
				wc.DownloadStringCompleted += new DownloadStringCompletedEventHandler(PluginlistReadCompletedEventHandler_Complete);
				wc.DownloadStringAsync();
			}
			else
			{
				//Something went wrong, setting cursor back
				SetCursor(Cursors.Default);
				EnabledCloseButton(true);
			}
			
		}

		/// <summary>
		/// Called after the web interface has been used to refresh plugin list. This 
		/// forces the Enigma2 receiver to re-read the plugin list rather than wait for
		/// the next restart.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PluginlistReadCompletedEventHandler_Complete(object sender, DownloadStringCompletedEventArgs e)
		{
			// A failed web request is only logged; the command itself already succeeded, so the
			// closing messages below still report success.
			if(e.Error == null)
			{
				clsE2SimpleXMLResult rs = new clsE2SimpleXMLResult(e.Result);
				if (rs.State)
				{
					SetText(string.Format("{0}{1}\n",
					                      clsLanguage.GetString("Webinterface response:"), 
					                      rs.StateText));
				}
				else
				{
					SetText(clsLanguage.GetString("Weird, you should not see this... :-)\n"));
				}
			}
			else
			{
				SetText(string.Format("{0}{1}\n",
					                      clsLanguage.GetString("Webinterface response:"), 
					                      e.Error.Message));
			}

			// This line and the ones after run whether or not the plugin list refresh worked.
			SetText(string.Format(
				clsLanguage.GetString("Connection to {0} closed."),
				cProfile.IP) + "\n");

			if(this.commandType == TelnetInterfaceCommandType.Upgrade)
			{
				SetText(clsLanguage.GetString("Upgrade command was processed successfully.\n"));
			}
			else
			{
				SetText(clsLanguage.GetString("IPKG command was processed successfully.\n"));
			}

			SetCursor(Cursors.Default);
			EnabledCloseButton(true);
			// Fills the bar to the end even if fewer output steps were reported.
			SetProgressValue(progressBarUpgradeStatus.Maximum);
		}
		
		/// <summary>
		/// IPKG process working
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e">The exit code</param>
		private void IPKGWorking(object sender, TelnetInterfaceEventArgs e)
		{	
			// ResultString is appended as is; line breaks must come from the remote output.
			SetText(e.ResultString);
			SetProgressValue( e.CommandIndex + 1 );
		}

		/// <summary>
		/// Close button pressed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// The form has been loaded, start the upgrading
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmIPKG_Shown(object sender, System.EventArgs e)
		{
			//Force waitcursor on startup
			this.Cursor = Cursors.WaitCursor;

			//Start upgrade thread
            clsTelnetInterface ti = new clsTelnetInterface(cProfile, commandType, commandText);
			ti.Finished += new clsTelnetInterface.FinishedEventHandler(TelnetInterface_IPKGCompleted);
			ti.Output += new clsTelnetInterface.WorkingEventHandler(IPKGWorking);
			ti.DoWork();
			
		}

		private void buttonRestartEnigma2_Click(object sender, EventArgs e)
		{
			// Do not allow to restart Enigma2 while a command is being sent to the receiver
			if(this.Cursor == Cursors.Default)
			{
				// Shown modally, so this dialog stays blocked until the restart dialog closes.
				using (frmEnigma2Restart frmRestart = new frmEnigma2Restart(cProfile, 3))
					frmRestart.ShowDialog();
			}
		}
	}
}
