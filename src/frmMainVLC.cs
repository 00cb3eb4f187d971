/*
 * Plays TV and radio streams in an embedded VLC player and handles the player controls for
 * stopping, seeking, volume, mute and audio tracks. Each playService call first rebuilds the
 * VlcInstance through InitializeVLC, which turns the checked deinterlace or radio visualisation
 * menu item into VLC command-line options. It then creates a player for the URL and draws it into
 * panelVLC. Changing either menu item stores the choice in the settings and, for the mode being
 * played, calls playTVRadioService again, because the options are only read when a new instance is
 * created. The instance, player, mute flag and boolGotAudioTracks are shared across all the
 * handlers, and each handler checks for null before using them.
 */
#region Import
using System;
using System.Windows.Forms;
using System.Drawing;


using DreamboxManagerSuite.Classes;
using DreamboxManagerSuite.Forms;
#endregion


namespace DreamboxManagerSuite
{
    public partial class frmMain
    {
        private void playService(bool tvMode, string url)
        {
            // A new instance is built for every stream, so the current menu choices apply each
            // time.
            InitializeVLC(tvMode);

            // A null instance means InitializeVLC could not create VLC.
            if (this.instance != null)
            {
                // Cleared for the new stream; it is also checked by the menu handlers before they
                // restart playback.
                boolGotAudioTracks = false;

                using (var media = new VlcMedia(this.instance, url))
                {
                    if (this.player != null)
                    {
                        // Any player left over is stopped and released before the new one replaces
                        // it.
                        this.player.Stop();
                        this.player.Dispose();
                        this.player = null;
                    }

                    this.player = new VlcMediaPlayer(media);
                    // When muted, the stream starts at volume 0; otherwise it starts at the volume
                    // slider's value.
                    if (this.boolMuteVLC == true)
                    {
                        this.player.setVolume(this.instance, 0);
                    }
                    else
                    {
                        this.player.setVolume(this.instance, this.trackBarVLCVolume.Value);
                    }

                    this.player.PositionChanged += VlcPlayer_PositionChanged;
                    this.player.StateChanged += VlcPlayer_StateChanged;
                }

                // The drawable handle is set before Play so the video renders inside panelVLC.
                this.player.Drawable = this.panelVLC.Handle;
                this.player.Play();
            }
            else
            {
                MessageBox.Show(clsLanguage.GetString("Could not find VLC-Player. Streaming is disabled."), "DreamboxManagerSuite", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void trackBarMoviePosition_Scroll(object sender, EventArgs e)
        {
            if (this.player != null)
            {
                // The slider value is passed to the player as the new position.
                this.player.setPosition(this.trackBarMoviePosition.Value);
            }
        }

        private void toolStripButtonVLCStop_Click(object sender, EventArgs e)
        {
            if ((this.instance != null) && (this.player != null))
            {
                this.player.Stop();
                this.player.Dispose();
                // Setting the player to null makes the other handlers' null checks skip it until a
                // new stream starts.
                this.player = null;
            }
        }

        private void trackBarVLCVolume_ValueChanged(object sender, EventArgs e)
        {
            // Ignored while muted; the slider value is applied when the player is unmuted.
            if ((this.boolMuteVLC == false) && (this.instance != null) && (this.player != null))
            {
                this.player.setVolume(this.instance, this.trackBarVLCVolume.Value);
            }
        }

        
        private void toolStripComboBoxTVAudioTracks_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, so it is only passed on when it is 0
            // or greater.
            if ((this.instance != null) && (this.player != null) && (this.toolStripComboBoxTVAudioTracks.SelectedIndex >= 0))
            {
                this.player.SetAudioTrack(this.toolStripComboBoxTVAudioTracks.SelectedIndex);
            }
        }

        private void dataGridViewChannelList_DoubleClick(object sender, EventArgs e)
        {
            playTVRadioService();
        }

        private void toolStripButtonVLCMute_Click(object sender, EventArgs e)
        {
            // Volume stays 0 on the muting path and takes the slider value only when unmuting.
            var volume = 0;

            if (this.boolMuteVLC)
            {
                this.boolMuteVLC = false;
                this.toolStripButtonVLCMute.Image = Properties.Resources.Sound;
                volume = this.trackBarVLCVolume.Value;
            }
            else
            {
                this.boolMuteVLC = true;
                this.toolStripButtonVLCMute.Image = Properties.Resources.SoundMute;
            }

            if (this.instance != null && this.player != null)
            {
                this.player.setVolume(this.instance, volume);
            }
        }

        /// <summary>
        /// tvMode is true for TV and false for radio; the choice selects between the deinterlace and
        /// visualisation option sets.
        /// </summary>
        private void InitializeVLC(bool tvMode)
        {
            // Any existing player is stopped and released before its instance is released.
            if (this.instance != null)
            {
                if (this.player != null)
                {
                    this.player.Stop();
                    this.player.Dispose();
                    this.player = null;
                }
                this.instance.Dispose();
                this.instance = null;
            }

            var VLCPath = VlcHelpers.QueryVlcInstallPath;
            string[] VLCOptions;
            if (tvMode)
            {
                // Each entry matches the menu item at the same position. Entry 0 means no
                // deinterlacing.
                var cDeinterlace = new[] { "",
                                           "discard",
                                           "blend",
                                           "mean",
                                           "bob",
                                           "linear",
                                           "x"
                };

                //Determine active Deinterleace
                var iIndex = 0;
                // Only the first checked item counts. If none is checked, the index stays 0 and no
                // filter is set.
                for (int item = 0; item < this.deinterlaceToolStripMenuItem.DropDownItems.Count; item++)
                {
                    var toolStripMenuItem = (ToolStripMenuItem)this.deinterlaceToolStripMenuItem.DropDownItems[item];

                    if (toolStripMenuItem.Checked == true)
                    {
                        iIndex = item;
                        break;
                    }
                }

                // VLCPath is passed both as the first argument and as the plugin path. With index
                // 0 the last two options are empty strings.
                VLCOptions = new[] { VLCPath,
                                     ":no-one-instance",
                                     "--ignore-config",
                                     ":no-video-title-show",
                                     "--plugin-path",
                                     VLCPath,
                                     iIndex != 0 ? "--vout-filter=deinterlace" : "",
                                     iIndex != 0 ? "--deinterlace-mode=" + cDeinterlace[iIndex] : ""
                };
            }
            else
            {
                // Index 4 uses the goom visual. Indexes 1 to 3 use the visual module with the
                // matching effect from cEffects.
                var cVisual = new[] { "",
                                      "--audio-visual=visual",
                                      "--audio-visual=visual",
                                      "--audio-visual=visual",
                                      "--audio-visual=goom"
                };

                // Index 0 gives empty visual and effect options, and so does index 4 for the
                // effect.
                var cEffects = new[] { "",
                                       "--effect-list=spectrum",
                                       "--effect-list=scope",
                                       "--effect-list=spectrometer",
                                       ""
                };

                //Determine active visualization
                var iIndex = 0;
                for (int item = 0; item < this.radioVisualizationToolStripMenuItem.DropDownItems.Count; item++)
                {
                    var toolStripMenuItem = (ToolStripMenuItem)this.radioVisualizationToolStripMenuItem.DropDownItems[item];

                    if (toolStripMenuItem.Checked == true)
                    {
                        iIndex = item;
                        break;
                    }
                }
                // Radio streams use bob deinterlacing except with item 4.
                VLCOptions = new[] { VLCPath,
                                     ":no-one-instance",
                                     "--ignore-config",
                                     ":no-video-title-show",
                                     "--plugin-path",
                                     VLCPath,
                                     iIndex != 4 ? "--vout-filter=deinterlace" : "",
                                     iIndex != 4 ? "--deinterlace-mode=bob" : "",
                                     cVisual[iIndex],
                                     cEffects[iIndex],
                };
            }

            try
            {
                // If VlcInstance throws, instance stays null, which makes playService show its
                // not-found message.
                this.instance = new VlcInstance(VLCOptions);
            }
            catch (Exception ex)
            {
                this.instance = null;
                MessageBox.Show(string.Format("{0}\n{1}{2}", clsLanguage.GetString("Could not find VLC-Player. Streaming is disabled."), clsLanguage.GetString("Error Text:"), ex.Message), "DreamboxManagerSuite", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void DeinterlacerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tSMenuItem = (ToolStripMenuItem)sender;
            // The Tag carries the item's position as a number, which is stored in the settings and
            // used to check the matching item.
            Properties.Settings.Default.VLCDeinterlace = Convert.ToInt32(tSMenuItem.Tag);
            selectDeinterlacer(Convert.ToInt32(tSMenuItem.Tag));
        }

        private void VisualizationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tSMenuItem = (ToolStripMenuItem)sender;
            // The Tag carries the item's position, stored in the settings and used to check the
            // matching item.
            Properties.Settings.Default.RadioVisualizations = Convert.ToInt32(tSMenuItem.Tag);
            selectRadioVisuItem(Convert.ToInt32(tSMenuItem.Tag));
        }

        private void selectDeinterlacer(int index)
        {
            for (int item = 0; item < deinterlaceToolStripMenuItem.DropDownItems.Count; item++)
            {
                var toolStripMenuItem = (ToolStripMenuItem)deinterlaceToolStripMenuItem.DropDownItems[item];

                // Exactly one item ends up checked: the one at index.
                if (item != index)
                    toolStripMenuItem.Checked = false;
                else
                    toolStripMenuItem.Checked = true;
            }

            // Replays only when mode 0 is selected and boolGotAudioTracks is set. The new choice
            // is read when InitializeVLC builds the next instance.
            if (toolStripComboBoxSelectionMode.SelectedIndex == 0 && boolGotAudioTracks)
                playTVRadioService();
        }

        private void selectRadioVisuItem(int index)
        {
            for (int item = 0; item < radioVisualizationToolStripMenuItem.DropDownItems.Count; item++)
            {
                var toolStripMenuItem = (ToolStripMenuItem)radioVisualizationToolStripMenuItem.DropDownItems[item];

                // Exactly one item ends up checked: the one at index.
                if (item != index)
                    toolStripMenuItem.Checked = false;
                else
                    toolStripMenuItem.Checked = true;
            }

            // Replays only when mode 1 is selected and boolGotAudioTracks is set.
            if (toolStripComboBoxSelectionMode.SelectedIndex == 1 && boolGotAudioTracks)
                playTVRadioService();
        }
    }   
}
