/*
 * Switches the main window between its four list panels and a whole-window video view, and sends
 * power commands to the box. The whole-window toggle hides the menus and panels and moves the
 * shared video controls (panelVLC, the volume and position trackbars, and the VLC toolbar) onto
 * the form itself. It saves the window bounds on entry and restores them on exit. setPanelControls
 * moves those same controls back into the active panel's split container. Previous/next channel
 * clicks wrap around the channel grid and delay playback through a timer, toolbar appearance is
 * stored in Settings, and the box restart commands run in modal dialogs.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Web;

using DreamboxManagerSuite.Classes;
using DreamboxManagerSuite.Forms;
using DreamboxManagerSuite.Properties;

namespace DreamboxManagerSuite {
    public partial class frmMain : Form {
        /// <summary>
        /// setPanelControls compares ActivePanel with these values to choose which split container
        /// is shown and where the video controls go.
        /// </summary>
        private enum SuitePanel { Television, Movie, Timer, Plugin };

        private vlcPanelHandle panelVLCHandle;

        /// <summary>
        /// Called by vlcPanelHandle on a right-click in the video: toggles whole-window mode as the toolbar button does.
        /// </summary>
        public void vlcFullscreen(bool full)
        {
            // Assigning Checked raises CheckStateChanged only when the value actually changes, so
            // the layout switch below runs only on a real toggle.
            toolStripButtonFullWindowsScreen.Checked = full;
        }

        private void startPluginSearch()
        {
            // Detaches the old list first so the grid is bound afresh to the filtered result.
            clsCustomDataGridViewPlugins.DataSource = null;

            this.Pluginlist.FilterString = this.toolStripTextBoxSearchPlugin.Text;
            clsCustomDataGridViewPlugins.DataSource = this.Pluginlist.getAvailablePlugins(0, 0);
            // This sets only the sort arrow on the first column; no sorting is performed here.
            clsCustomDataGridViewPlugins.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
        }

        private void toolStripTextBoxSearchPlugin_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the Enter key ('\r') starts a search; other keys are typed into the box as
            // usual.
            if (e.KeyChar == '\r')
            {
                // Marking the key handled stops the text box from processing Enter itself.
                e.Handled = true;

                // Selects the whole query so the next keystrokes replace it rather than append to
                // it.
                this.toolStripTextBoxSearchPlugin.SelectionStart = 0;
                this.toolStripTextBoxSearchPlugin.SelectionLength = toolStripTextBoxSearchPlugin.Text.Length;

                startPluginSearch();
            }
        }

        private void toolStripButtonFullWindowsScreen_CheckStateChanged(object sender, EventArgs e) {
            // The previous/next channel buttons and their separator are visible only in
            // whole-window mode.
            toolStripButtonPreviousChannel.Visible = toolStripButtonNextChannel.Visible =
                    toolStripButtonSepMovePreviousNext.Visible = toolStripButtonFullWindowsScreen.Checked;
            menuStripMain.Visible = !toolStripButtonFullWindowsScreen.Checked;
            if(toolStripButtonFullWindowsScreen.Checked) {
                toolStripMain.Visible = false;
                // The normal bounds are saved before the stored video-window bounds are applied,
                // so the else branch can restore them.
                OldSize = Size;
                OldLocation = Location;
                Location = Settings.Default.VLCWindowLocation;
                Size = Settings.Default.VLCWindowSize;

                splitContainerTV.Visible = false;
                splitContainerTimerlist.Visible = false;
                splitContainerPlugin.Visible = false;

                // Adding an existing control to Controls takes it out of its current parent, so
                // the video controls leave whichever panel held them.
                Controls.Add(panelVLC);
                Controls.Add(trackBarVLCVolume);
                Controls.Add(toolStripVLCBar);
                Controls.Add(trackBarMoviePosition);
                splitContainerMovielist.Visible = false;
            } else {
                // Shows the toolbar only if the menu option is checked, rather than always.
                toolStripMain.Visible = showMainToolbarToolStripMenuItem.Checked;
                // Stores the whole-window bounds so the next entry into this mode reuses the size
                // and position the user left.
                Settings.Default.VLCWindowLocation = Location;
                Settings.Default.VLCWindowSize = Size;
                // The controls are put back into the active panel before the old size is restored.
                setPanelControls();
                Size = OldSize;
                Location = OldLocation;
            }
        }

        private void setPanelControls() {
            // isPlaying is false only when a player exists and is paused; in that case the play
            // button's tooltip is left unchanged.
            bool isPlaying = true;
            if(player != null && player.IsPaused) {
                isPlaying = false;
            }

            // Each branch hides the other three containers, shows one, and for Movie, Timer and
            // Plugin moves the video controls into that container's Panel2.
            if(ActivePanel == SuitePanel.Television) {
                splitContainerMovielist.Visible = false;
                splitContainerTimerlist.Visible = false;
                splitContainerPlugin.Visible = false;
                // In the Television panel the video controls are placed by switchTVEPGListPosition
                // according to the menu option, not added here.
                switchTVEPGListPosition(switchVLCEPGListPositionToolStripMenuItem.Checked);
                splitContainerTV.Visible = true;
                if(isPlaying) toolStripButtonVCLPlay.ToolTipText = clsLanguage.GetString("Play selected channel from channellist");
            } else if(ActivePanel == SuitePanel.Movie) {
                splitContainerTV.Visible = false;
                splitContainerTimerlist.Visible = false;
                splitContainerPlugin.Visible = false;
                splitContainerDownloadMovies.Panel2.Controls.Add(panelVLC);
                splitContainerDownloadMovies.Panel2.Controls.Add(trackBarVLCVolume);
                splitContainerDownloadMovies.Panel2.Controls.Add(toolStripVLCBar);
                splitContainerDownloadMovies.Panel2.Controls.Add(trackBarMoviePosition);
                splitContainerMovielist.Visible = true;
                if(isPlaying) toolStripButtonVCLPlay.ToolTipText = clsLanguage.GetString("Play selected movie from movielist");
            } else if(ActivePanel == SuitePanel.Timer) {
                splitContainerTV.Visible = false;
                splitContainerMovielist.Visible = false;
                splitContainerPlugin.Visible = false;
                splitContainerTimerlist.Panel2.Controls.Add(panelVLC);
                splitContainerTimerlist.Panel2.Controls.Add(trackBarVLCVolume);
                splitContainerTimerlist.Panel2.Controls.Add(toolStripVLCBar);
                splitContainerTimerlist.Panel2.Controls.Add(trackBarMoviePosition);
                if(isPlaying) toolStripButtonVCLPlay.ToolTipText = clsLanguage.GetString("Play selected channel from channellist");
                splitContainerTimerlist.Visible = true;
            } else if(ActivePanel == SuitePanel.Plugin) {
                splitContainerTV.Visible = false;
                splitContainerMovielist.Visible = false;
                splitContainerTimerlist.Visible = false;
                splitContainerPlugin.Panel2.Controls.Add(panelVLC);
                splitContainerPlugin.Panel2.Controls.Add(trackBarVLCVolume);
                splitContainerPlugin.Panel2.Controls.Add(toolStripVLCBar);
                splitContainerPlugin.Panel2.Controls.Add(trackBarMoviePosition);
                if(isPlaying) toolStripButtonVCLPlay.ToolTipText = clsLanguage.GetString("Play selected channel from channellist");
                splitContainerPlugin.Visible = true;
            }
        }

        private void toolStripButtonTopMost_CheckStateChanged(object sender, EventArgs e) {
            TopMost = toolStripButtonTopMost.Checked;
        }

        private void toolStripButtonPreviousChannel_Click(object sender, EventArgs e) {
            if(dataGridViewChannelList.CurrentCell != null) {
                // Stopping the timer first discards a pending playback from an earlier click.
                timerPreviousNextChannelSelectionUsed.Stop();
                toolStripButtonVLCStop_Click(null, null);
                int rowIndex = dataGridViewChannelList.CurrentCell.RowIndex;
                // Wraps to the end: with 10 rows and row 0 current, rowIndex becomes 10 and the
                // pre-decrement below selects row 9.
                if(rowIndex == 0) rowIndex = dataGridViewChannelList.RowCount;
                dataGridViewChannelList.CurrentCell.Selected = false;
                dataGridViewChannelList.Rows[--rowIndex].Cells[0].Selected = true;
                // CurrentCell is set to the newly selected cell so that the grid's current row
                // matches the highlighted channel (under Mono, SelectedCells[0] may still be in
                // the old row).
                dataGridViewChannelList.CurrentCell = dataGridViewChannelList.Rows[rowIndex].Cells[0];
                // Playback starts only when the timer ticks, so quick repeated clicks skip
                // channels without starting each one.
                timerPreviousNextChannelSelectionUsed.Start();
            }
        }

        private void timerPreviousNextChannelSelectionUsed_Tick(object sender, EventArgs e) {
            // Stopped at once so each burst of clicks starts playback a single time.
            timerPreviousNextChannelSelectionUsed.Stop();
            playTVRadioService();
        }

        private void toolStripButtonNextChannel_Click(object sender, EventArgs e) {
            if(dataGridViewChannelList.CurrentCell != null) {
                timerPreviousNextChannelSelectionUsed.Stop();
                toolStripButtonVLCStop_Click(null, null);
                int rowIndex = dataGridViewChannelList.CurrentCell.RowIndex;
                // Wraps to the start: with 10 rows and row 9 current, rowIndex becomes -1 and the
                // pre-increment selects row 0.
                if(rowIndex == dataGridViewChannelList.RowCount - 1) rowIndex = -1;
                dataGridViewChannelList.CurrentCell.Selected = false;
                dataGridViewChannelList.Rows[++rowIndex].Cells[0].Selected = true;
                // Moves the grid's current row to the new selection, as in the previous-channel
                // handler.
                dataGridViewChannelList.CurrentCell = dataGridViewChannelList.Rows[rowIndex].Cells[0];
                timerPreviousNextChannelSelectionUsed.Start();
            }
        }

        private void showMainToolbarToolStripMenuItem_CheckStateChanged(object sender, EventArgs e) {
            // The chained assignment both stores the choice in Settings and applies it to the
            // toolbar.
            toolStripMain.Visible = Settings.Default.ShowMainToolbar = showMainToolbarToolStripMenuItem.Checked;
        }

        private void setMainToolbarImageSize(bool small) {
            // Passing true picks the smaller icon set (the resources ending in 25).
            toolStripButtonTV.Image = small ? Resources.tv25 : Resources.tv;
            toolStripButtonMovies.Image = small ? Resources.videos25 : Resources.videos;
            toolStripButtonTimerlist.Image = small ? Resources.timer25 : Resources.timer;
            toolStripButtonPlugins.Image = small ? Resources.plugins25 : Resources.plugins;
        }

        private void smallSymbolsToolStripMenuItem_CheckStateChanged(object sender, EventArgs e) {
            Settings.Default.SmallImagesMainToolbar = smallSymbolsToolStripMenuItem.Checked;
            setMainToolbarImageSize(smallSymbolsToolStripMenuItem.Checked);
        }

        /// <summary>
        /// Shared click handler for the three display-style items: all are cleared, then only the
        /// clicked one is checked.
        /// </summary>
        private void symbolsToolStripMenuItem_Click(object sender, EventArgs e) {
            symbolsToolStripMenuItem.Checked = false;
            symbolsAndTextToolStripMenuItem.Checked = false;
            textToolStripMenuItem.Checked = false;
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            menuItem.Checked = true;
            // The style index comes from the item's Tag; Convert.ToInt32 gives 0 for a null Tag
            // and throws for a non-numeric string.
            int tag = Convert.ToInt32(menuItem.Tag);
            setSymboleTextToolStripMain(tag);
            Settings.Default.SymboleTextToolStripMain = tag;
        }

        private void setSymboleTextToolStripMain(int symbolIndex) {
            // Checks the matching item but does not uncheck the others; the click handler clears
            // them beforehand.
            if(symbolIndex == 0) symbolsToolStripMenuItem.Checked = true;
            else if(symbolIndex == 1) symbolsAndTextToolStripMenuItem.Checked = true;
            else textToolStripMenuItem.Checked = true;

            ToolStripItemDisplayStyle displayStyle;
            // Index 0 gives icons only, 1 gives icons and text, and any other value gives text
            // only.
            if(symbolIndex == 0)
                displayStyle = ToolStripItemDisplayStyle.Image;
            else if(symbolIndex == 1)
                displayStyle = ToolStripItemDisplayStyle.ImageAndText;
            else
                displayStyle = ToolStripItemDisplayStyle.Text;

            toolStripButtonTV.DisplayStyle = toolStripButtonMovies.DisplayStyle = toolStripButtonTimerlist.DisplayStyle =
                        toolStripButtonPlugins.DisplayStyle = displayStyle;
        }


        private void toolStripButtonAddMovieLocation_Click(object sender, EventArgs e) {
            // The using block disposes the dialog once ShowDialog returns.
            using (frmMovieLocation f = new frmMovieLocation(cProfile))
                f.ShowDialog();
        }

        private void restartEnigma2ToolStripMenuItem_Click(object sender, EventArgs e) {
            // Each power command passes a different integer (0 to 3) to frmEnigma2Restart, which
            // decides what that value does.
            using (frmEnigma2Restart f = new frmEnigma2Restart(cProfile, 3))
                f.ShowDialog();
            // Re-runs the profile combo's selection handler with null arguments, as if the current
            // profile had been chosen again.
            toolStripComboBoxProfiles_SelectedIndexChanged(null, null);
        }

        private void toggleStandbyToolStripMenuItem_Click(object sender, EventArgs e) {
            using (frmEnigma2Restart f = new frmEnigma2Restart(cProfile, 0))
                f.ShowDialog();
        }

        private void deepstandbyToolStripMenuItem_Click(object sender, EventArgs e) {
            using (frmEnigma2Restart f = new frmEnigma2Restart(cProfile, 1))
                f.ShowDialog();
            // After deep standby the user is asked whether to close the application; answering No
            // leaves it open.
            if(MessageBox.Show(clsLanguage.GetString("Do you really want to exit?"), "DreamboxManagerSuite",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                Close();
            }
        }

        private void rebootToolStripMenuItem_Click(object sender, EventArgs e) {
            using (frmEnigma2Restart f = new frmEnigma2Restart(cProfile, 2))
                f.ShowDialog();
            toolStripComboBoxProfiles_SelectedIndexChanged(null, null);
        }

        protected override void Dispose(bool disposing) {
            // Releases the designer's component container, if one was created, before the base
            // form disposes itself.
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    } // public partial class frmMain : Form
}
