/*
 * Implements the main form's television, EPG, timer and player handlers. It restores the layout
 * from saved settings, keeps the channel, EPG and timer grids in step, and starts playback of live
 * services, recordings or local files in the embedded player. Requests to the box go through
 * clsWebDreamboxClient asynchronously, and their completion handlers refresh the affected grid.
 * Timerlist is shared state: it is null while the timer list is loading, and the EPG handlers skip
 * timer lookups until it has been parsed. The play button's Tag ("0" start, "1" pause/resume) is
 * set by the player state handler and read by the click handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Net;
using System.IO;
using System.Threading;
using System.Text;
using System.Reflection;
using System.Xml.Schema;
using System.Media;
using System.Web;
using System.Timers;
using DreamboxManagerSuite.Classes;

namespace DreamboxManagerSuite {
    public partial class frmMain : Form {
        /// <summary>
        /// Restores window geometry, toolbar options and splitter positions from the application
        /// settings, then shows the television split container and hides the other panels.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e) {
            // The saved location and size are applied before WindowState, so a restored window
            // comes back at its last normal bounds.
            DesktopLocation = new Point(DreamboxManagerSuite.Properties.Settings.Default.MainFormLocationX, DreamboxManagerSuite.Properties.Settings.Default.MainFormLocationY);
            Height = DreamboxManagerSuite.Properties.Settings.Default.MainFormHeight;
            Width =DreamboxManagerSuite.Properties.Settings.Default.MainFormWidth;
            WindowState = (FormWindowState)DreamboxManagerSuite.Properties.Settings.Default.MainFormWindowState;

            smallSymbolsToolStripMenuItem.Checked = DreamboxManagerSuite.Properties.Settings.Default.SmallImagesMainToolbar;
            setSymboleTextToolStripMain(DreamboxManagerSuite.Properties.Settings.Default.SymboleTextToolStripMain);
            setMainToolbarImageSize(DreamboxManagerSuite.Properties.Settings.Default.SmallImagesMainToolbar);
            toolStripMain.Visible = showMainToolbarToolStripMenuItem.Checked = DreamboxManagerSuite.Properties.Settings.Default.ShowMainToolbar;
            // The bars are shown or hidden before the splitter distances are set, so that hiding
            // them does not resize the split containers and scale the distances.
            showStatusbarToolStripMenuItem.Checked = statusStrip1.Visible = DreamboxManagerSuite.Properties.Settings.Default.ShowStatusbar;
            // The EPG grid and the player controls are placed into their split panels before the
            // saved splitter distance is applied to splitContainerVLC.
            switchVLCEPGListPositionToolStripMenuItem.Checked = DreamboxManagerSuite.Properties.Settings.Default.SwitchTVEPGListPosition;
            switchTVEPGListPosition(DreamboxManagerSuite.Properties.Settings.Default.SwitchTVEPGListPosition);
            splitContainerVLC.SplitterDistance = DreamboxManagerSuite.Properties.Settings.Default.SplitterDistanceEPGList;
            splitContainerTV.SplitterDistance = DreamboxManagerSuite.Properties.Settings.Default.SplitterDistanceChannelList;
            splitContainerTimerlist.SplitterDistance = DreamboxManagerSuite.Properties.Settings.Default.SplitterDistanceTimerlist;
            splitContainerMovielist.SplitterDistance = DreamboxManagerSuite.Properties.Settings.Default.SplitterDistanceMovieList;
            splitContainerPlugin.SplitterDistance = DreamboxManagerSuite.Properties.Settings.Default.SplitterDistancePluginlist;
            splitContainerDownloadMovies.SplitterDistance = DreamboxManagerSuite.Properties.Settings.Default.SplitterDistanceDownloadList;
            splitContainerErrorFTPDownload.SplitterDistance = DreamboxManagerSuite.Properties.Settings.Default.SplitterDistanceFTPLog;

            // The saved setting is an index into the drop-down items, so it must lie within the
            // item count; the matching item is then checked.
            ToolStripMenuItem menuitem = (ToolStripMenuItem)radioVisualizationToolStripMenuItem.DropDownItems[DreamboxManagerSuite.Properties.Settings.Default.RadioVisualizations];
            menuitem.Checked = true;
            // The deinterlace setting is an index into its submenu in the same way as the
            // visualization setting above.
            ToolStripMenuItem menuitemDeinterlace = (ToolStripMenuItem)deinterlaceToolStripMenuItem.DropDownItems[DreamboxManagerSuite.Properties.Settings.Default.VLCDeinterlace];
            menuitemDeinterlace.Checked = true;

            showFTPLogToolStripMenuItem.Checked = DreamboxManagerSuite.Properties.Settings.Default.ShowFTPLog;
            // The FTP log panel is collapsed when the log is switched off, so the menu check and
            // the panel stay in agreement.
            splitContainerErrorFTPDownload.Panel2Collapsed = !DreamboxManagerSuite.Properties.Settings.Default.ShowFTPLog;

            Assembly assemblyInfo = Assembly.GetExecutingAssembly();
            Version version = assemblyInfo.GetName().Version;
            // The caption shows the executing assembly's version, read from its AssemblyName.
            Text = String.Format("DreamboxManagerSuite E2 <Build Version {0}> by Sam Sample", version.ToString());

            splitContainerTV.Visible = true;
            splitContainerTimerlist.Visible = false;
            splitContainerMovielist.Visible = false;
            splitContainerPlugin.Visible = false;

            // The helper is given this form and then attached to the player panel's window handle;
            // reading panelVLC.Handle creates that handle if it does not exist yet.
            panelVLCHandle = new vlcPanelHandle { mainForm = this };
            panelVLCHandle.AssignHandle(panelVLC.Handle);
        }

        /// <summary>
        /// On a right click over a row, that row is selected before the context menu opens, so the
        /// menu acts on the clicked channel and not the previous one.
        /// </summary>
        private void dataGridViewChannelList_MouseUp(object sender, MouseEventArgs e) {
            if (dataGridViewChannelList.RowCount != 0 && e.Button == MouseButtons.Right) {
                DataGridView.HitTestInfo hit = dataGridViewChannelList.HitTest(e.X, e.Y);
                if (hit.RowIndex != -1) {
                    // The old selection is cleared first; otherwise two cells would stay selected
                    // and SelectedCells[0] might not be the clicked row.
                    dataGridViewChannelList.CurrentCell.Selected = false;
                    dataGridViewChannelList.Rows[hit.RowIndex].Cells[0].Selected = true;
                    dataGridViewChannelList.CurrentCell = dataGridViewChannelList.SelectedCells[0];
                    if (dataGridViewChannelList.CurrentCell != null) {
                        // Only a change of row restarts the debounce timer; Stop followed by Start
                        // resets its countdown, so rapid clicks load the EPG once, after the last
                        // one.
                        if (intChannelListGridRow != dataGridViewChannelList.CurrentCell.RowIndex) {
                            timerServiceListChange.Stop();
                            timerServiceListChange.Start();
                        }
                    }
                    contextMenuStripChannelList.Show(dataGridViewChannelList, new Point(e.X, e.Y));
                }
            }
        }

        /// <summary>
        /// Asks the box to switch to the selected service; the service reference is escaped because
        /// it is passed as a query string value.
        /// </summary>
        private void switchToolStripMenuSwitchService_Click(object sender, EventArgs e) {
            if (dataGridViewChannelList.CurrentCell != null) {
                clsService Service = (clsService)dataGridViewChannelList.CurrentRow.DataBoundItem;
                clsWebDreamboxClient wc = new clsWebDreamboxClient(cProfile, String.Format("/web/zap?sRef={0}", System.Uri.EscapeDataString(Service.E2EventServiceReference)));
                wc.DownloadStringCompleted += new DownloadStringCompletedEventHandler(WebClient_Zap_Complete);
                wc.DownloadStringAsync();
            }
        }

        /// <summary>
        /// Shows a wait cursor for one second, then reloads the channel list.
        /// intChannelListGridRowRefresh is set first so the reload can bring the selection back to
        /// the same row.
        /// </summary>
        private void WebClient_Zap_Complete(Object sender, DownloadStringCompletedEventArgs e) {
            SetCursorInContainer(splitContainerTV.Panel1, Cursors.WaitCursor);
            // The sleep blocks whatever thread runs this completion handler for the full second.
            Thread.Sleep(1000);
            SetCursorInContainer(splitContainerTV.Panel1 , Cursors.Default);
            intChannelListGridRowRefresh = intChannelListGridRow;
            toolStripComboBoxSelectionDisplay_SelectedIndexChanged(sender, null);
        }

        private void startStreamingToolStripMenuItem_Click(object sender, EventArgs e) {
            playTVRadioService();
        }

        /// <summary>
        /// Works like the channel list handler: a right click first selects the row under the
        /// pointer, but no debounce is involved here.
        /// </summary>
        private void dataGridViewEPG_MouseUp(object sender, MouseEventArgs e) {
            if (dataGridViewEPG.RowCount != 0 && e.Button == MouseButtons.Right) {
                DataGridView.HitTestInfo hit = dataGridViewEPG.HitTest(e.X, e.Y);
                if (hit.RowIndex != -1) {
                    dataGridViewEPG.CurrentCell.Selected = false;
                    dataGridViewEPG.Rows[hit.RowIndex].Cells[0].Selected = true;
                    dataGridViewEPG.CurrentCell = dataGridViewEPG.SelectedCells[0];
                    contextMenuStripEPGList.Show(dataGridViewEPG, new Point(e.X, e.Y));
                }
            }
        }

        /// <summary>
        /// Copies the selected event's title into the search box, selects the whole text, and runs
        /// the search with that title.
        /// </summary>
        private void searchForTitleToolStripMenuItem_Click(object sender, EventArgs e) {
            clsEPGData EPG = (clsEPGData)dataGridViewEPG.CurrentRow.DataBoundItem;
            toolStripTextBoxEPGSearch.Text = EPG.E2EventTitle;
            toolStripTextBoxEPGSearch.Focus();
            toolStripTextBoxEPGSearch.SelectionStart = 0;
            toolStripTextBoxEPGSearch.SelectionLength = toolStripTextBoxEPGSearch.Text.Length;
            startEPGSearch();
        }

        /// <summary>
        /// Fills the audio track combo from the player's track count. Track 0 is listed as
        /// "Deactivate" and the others as numbered tracks. With three tracks the items are
        /// "Deactivate", "Audio track 1", "Audio track 2", and index 1 is selected.
        /// </summary>
        private void GetAudioStreams() {
            int count = player.TrackCount();
            // Items are only appended here; the list is cleared by the state handler on Ended,
            // Stopped or Error, so each playback fills it once.
            for (int i = 0; i < count; i++) {
                if (i == 0)
                    toolStripComboBoxTVAudioTracks.Items.Add(clsLanguage.GetString("Deactivate"));
                else
                    toolStripComboBoxTVAudioTracks.Items.Add(String.Format("{0} {1}", clsLanguage.GetString("Audio track"), i.ToString()));
            }
            if (count > 1) toolStripComboBoxTVAudioTracks.SelectedIndex = 1;
        }

        private void toolStripButtonEPGSearch_ButtonClick(object sender, EventArgs e) {
            startEPGSearch();
        }

        private void clearEPGSearchResultsToolStripMenuItem_Click(object sender, EventArgs e) {
            // The remembered channel row is reset to -1 and the search text is emptied before the
            // tick handler is called directly, without waiting for the timer.
            intChannelListGridRow = -1;
            toolStripTextBoxEPGSearch.Text = "";
            timerServiceListChange_Tick(sender, e);
        }

        private void toolStripButtonTV_Click(object sender, EventArgs e) {
            ActivePanel = SuitePanel.Television;
            setPanelControls();
        }

        /// <summary>
        /// Clears both panels and re-adds the EPG grid with its toolbar on one side and the player
        /// panel, volume bar, player toolbar and position bar on the other. True puts the player in
        /// Panel1, false puts the EPG there.
        /// </summary>
        private void switchTVEPGListPosition(bool value) {
            splitContainerVLC.Panel1.Controls.Clear();
            splitContainerVLC.Panel2.Controls.Clear();
            if (value) {
                // Controls are added in this order on purpose; for docked controls the order
                // decides which one takes the remaining space.
                splitContainerVLC.Panel2.Controls.Add(dataGridViewEPG);
                splitContainerVLC.Panel2.Controls.Add(toolStrip2);
                splitContainerVLC.Panel1.Controls.Add(panelVLC);
                splitContainerVLC.Panel1.Controls.Add(trackBarVLCVolume);
                splitContainerVLC.Panel1.Controls.Add(toolStripVLCBar);
                splitContainerVLC.Panel1.Controls.Add(trackBarMoviePosition);
            } else {
                splitContainerVLC.Panel1.Controls.Add(dataGridViewEPG);
                splitContainerVLC.Panel1.Controls.Add(toolStrip2);
                splitContainerVLC.Panel2.Controls.Add(panelVLC);
                splitContainerVLC.Panel2.Controls.Add(trackBarVLCVolume);
                splitContainerVLC.Panel2.Controls.Add(toolStripVLCBar);
                splitContainerVLC.Panel2.Controls.Add(trackBarMoviePosition);
            }
        }

        private void showStatusbarToolStripMenuItem_CheckStateChanged(object sender, EventArgs e) {
            statusStrip1.Visible = showStatusbarToolStripMenuItem.Checked;
        }

        private void switchVLCEPGListPositionToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            // The layout is only rebuilt while the television panel is active.
            if (ActivePanel == SuitePanel.Television)
                switchTVEPGListPosition(switchVLCEPGListPositionToolStripMenuItem.Checked);
        }

        /// <summary>
        /// Works as a toggle. If the selected event already has a matching timer, the user is asked
        /// whether to delete it; otherwise the add timer dialog opens. Choosing No at the delete
        /// prompt does nothing, because AddTimer is already false.
        /// </summary>
        private void addToTimerToolStripMenuItem_Click(object sender, EventArgs e) {
            if (dataGridViewEPG.CurrentCell != null) {
                clsEPGData EPG = (clsEPGData)dataGridViewEPG.CurrentRow.DataBoundItem;
                if (EPG != null) {
                    bool AddTimer = true;
                    clsE2Timer Timer = null;
                    if (Timerlist != null) {
                        // Lookup is by the event's start, its end (E2EventStart +
                        // E2EventDuration), the service reference and the event ID, each converted
                        // to int; Convert.ToInt32 throws OverflowException if a value lies outside
                        // the int range.
                        Timer = Timerlist.isInTimerList(Convert.ToInt32(EPG.E2EventStart), Convert.ToInt32(EPG.E2EventStart + EPG.E2EventDuration), EPG.E2EventServiceReference, Convert.ToInt32(EPG.E2EventID));
                        if (Timer != null) {
                            if (Timerlist.getTimerType(Convert.ToInt32(EPG.E2EventStart), Convert.ToInt32(EPG.E2EventStart + EPG.E2EventDuration), EPG.E2EventServiceReference, Convert.ToInt32(EPG.E2EventID), Timer)) {
                                AddTimer = false;
                                if (MessageBox.Show(String.Format(clsLanguage.GetString("Do you really want to delete the timer\n{0}?"), Timer.Name), "DreamboxManagerSuite", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                                    // The timer list is reloaded only after a successful removal;
                                    // the box's reply text is shown in either case.
                                    bool boolReturn = Timer.RemoveTimer(cProfile);
                                    MessageBox.Show(String.Format("{0}\n\n{1}", clsLanguage.GetString("Webinterface response:"), Timer.GetTimerAddResultString), "DreamboxManagerSuite", MessageBoxButtons.OK, boolReturn ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
                                    if (boolReturn) GetTimerList();
                                }
                            }
                        }
                    }
                    if (AddTimer) {
                        Forms.frmAddTimer frm = new Forms.frmAddTimer(cProfile, EPG);
                        frm.ShowDialog();
                        // The timer list is reloaded only if the dialog reports a successful save.
                        if (frm.SavedSuccessfully) GetTimerList();
                    }
                }
            }
        }

        /// <summary>
        /// Starts an asynchronous reload of the timer list for the current profile; without a
        /// profile it does nothing.
        /// </summary>
        private void GetTimerList() {
            if (cProfile != null) {
                // Timerlist is set to null for the duration of the download, so the EPG handlers
                // skip timer lookups until the new list is parsed.
                Timerlist = null;
                dataGridViewTimerlist.DataSource = null;
                SetLoadingImageVisible(pictureBoxLoadingTimerlist, true);
                SetCursorInContainer(splitContainerTimerlist.Panel1, Cursors.WaitCursor);
                clsWebDreamboxClient wc = new clsWebDreamboxClient(cProfile, "/web/timerlist");
                wc.DownloadStringCompleted += new DownloadStringCompletedEventHandler(WebClient_DownloadTimerlist_Complete);
                wc.DownloadStringAsync();
            }
        }

        /// <summary>
        /// Parses the downloaded XML into a new list and binds it. It then repaints the EPG grid
        /// and reruns the current cell handler so the add/remove timer button matches the new list.
        /// On error only the message is shown; the loading indicator and cursor are reset in both
        /// cases.
        /// </summary>
        private void WebClient_DownloadTimerlist_Complete(Object sender, DownloadStringCompletedEventArgs e) {
            if (e.Error == null) {
                Timerlist = new clsE2TimerList();
                Timerlist.getTimerlist(e.Result);
                dataGridViewTimerlist.DataSource = Timerlist.getTimerlist();
                dataGridViewEPG.Invalidate();
                dataGridViewEPG_CurrentCellChanged(sender, null);
            } else MessageBox.Show(e.Error.Message);
            SetLoadingImageVisible(pictureBoxLoadingTimerlist, false);
            SetCursorInContainer(splitContainerTimerlist.Panel1, Cursors.Default);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e) {
            Form frm = new Forms.frmAboutBox();
            frm.ShowDialog();
        }

        private void toolStripButtonRefreshChannelList_Click(object sender, EventArgs e) {
            intChannelListGridRowRefresh = intChannelListGridRow;
            toolStripComboBoxSelectionDisplay_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Decides whether the selected event has a timer and switches the toolbar button and the
        /// first context menu entry between add and remove. If no timer list is loaded yet, it
        /// requests one, and that request's completion calls this handler again.
        /// </summary>
        private void dataGridViewEPG_CurrentCellChanged(object sender, EventArgs e) {
            if (dataGridViewEPG.CurrentCell != null) {
                bool Timer = false;
                clsEPGData EPG = (clsEPGData)dataGridViewEPG.CurrentRow.DataBoundItem;
                if (Timerlist != null) {
                    clsE2Timer T = Timerlist.isInTimerList(Convert.ToInt32(EPG.E2EventStart), Convert.ToInt32(EPG.E2EventStart + EPG.E2EventDuration), EPG.E2EventServiceReference, Convert.ToInt32(EPG.E2EventID));
                    if (T != null) {
                        if (Timerlist.getTimerType(Convert.ToInt32(EPG.E2EventStart), Convert.ToInt32(EPG.E2EventStart + EPG.E2EventDuration), EPG.E2EventServiceReference, Convert.ToInt32(EPG.E2EventID), T))
                            Timer = true;
                    }
                } else GetTimerList();
                editTimerToolStripMenuItem.Visible = Timer;
                if (Timer) {
                    // The Tag remembers the mode currently shown ("0" remove, "1" add), so images
                    // and texts are only replaced when the mode changes. Tag must already hold a
                    // value before the first call.
                    if (toolStripButtonEPGListAddTimer.Tag.ToString() != "0") {
                        toolStripButtonEPGListAddTimer.Image = DreamboxManagerSuite.Properties.Resources.TimeDelete;
                        toolStripButtonEPGListAddTimer.Tag = "0";
                        contextMenuStripEPGList.Items[0].Text = clsLanguage.GetString("Remove timer");
                        contextMenuStripEPGList.Items[0].Image = DreamboxManagerSuite.Properties.Resources.TimeDelete;
                        toolStripButtonEPGListAddTimer.ToolTipText = clsLanguage.GetString("Remove selected event from timerlist");
                    }
                } else {
                    if (toolStripButtonEPGListAddTimer.Tag.ToString() != "1") {
                        toolStripButtonEPGListAddTimer.Image = DreamboxManagerSuite.Properties.Resources.TimerAdd;
                        toolStripButtonEPGListAddTimer.Tag = "1";
                        contextMenuStripEPGList.Items[0].Text = clsLanguage.GetString("Add to timer");
                        contextMenuStripEPGList.Items[0].Image = DreamboxManagerSuite.Properties.Resources.TimeAdd;
                        toolStripButtonEPGListAddTimer.ToolTipText = clsLanguage.GetString("Add selected event to timerlist");
                    }
                }
            }
        }

        /// <summary>
        /// Opens the timer dialog with the existing timer found for the selected event; the menu
        /// entry is only made visible when the current cell handler has found such a timer.
        /// </summary>
        private void editTimerToolStripMenuItem_Click(object sender, EventArgs e) {
            if (dataGridViewEPG.CurrentCell != null) {
                clsEPGData EPG = (clsEPGData)dataGridViewEPG.CurrentRow.DataBoundItem;
                if (Timerlist != null) {
                    clsE2Timer Timer = Timerlist.isInTimerList(Convert.ToInt32(EPG.E2EventStart), Convert.ToInt32(EPG.E2EventStart + EPG.E2EventDuration), EPG.E2EventServiceReference, Convert.ToInt32(EPG.E2EventID));
                    if (Timer != null) {
                        Forms.frmAddTimer frm = new Forms.frmAddTimer(cProfile, Timer);
                        frm.ShowDialog();
                        if (frm.SavedSuccessfully) GetTimerList();
                    }
                }
            }
        }

        /// <summary>
        /// Only drags that carry a recording or a channel are accepted onto the player panel.
        /// </summary>
        private void panelVLC_DragEnter(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(typeof(clsMovie)) || e.Data.GetDataPresent(typeof(clsService))) e.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// A recording is checked for first, so if both kinds are present the movie is played.
        /// </summary>
        private void panelVLC_DragDrop(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(typeof(clsMovie))) {
                clsMovie Movie = (clsMovie)e.Data.GetData(typeof(clsMovie));
                playMovieService(Movie);
            } else if (e.Data.GetDataPresent(typeof(clsService))) {
                clsService Service = (clsService)e.Data.GetData(typeof(clsService));
                playTVRadioService(Service);
            }
        }

        /// <summary>
        /// Dragging with the left button starts a copy drag of the current row's service, checked
        /// against the hit test so drags from outside the rows are ignored. DoDragDrop blocks until
        /// the drop ends.
        /// </summary>
        private void dataGridViewChannelList_MouseMove(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                DataGridView.HitTestInfo hit = dataGridViewChannelList.HitTest(e.X, e.Y);
                if (hit.RowIndex != -1) {
                    if (dataGridViewChannelList.CurrentCell != null) {
                        DataObject data = new DataObject();
                        clsService Service = (clsService)dataGridViewChannelList.CurrentRow.DataBoundItem;
                        data.SetData(Service);
                        DoDragDrop(data, DragDropEffects.Copy);
                    }
                }
            }
        }

        private void toolStripButtonVLCPlayLocalFile_Click(object sender, EventArgs e) {
            if (player != null) player.Stop();
            // The file name is cleared so the dialog does not offer the last chosen file again.
            openFileDialogLocalTSFile.FileName = "";
            if (openFileDialogLocalTSFile.ShowDialog() == DialogResult.OK) playService(true, openFileDialogLocalTSFile.FileName);
        }

        private void toolStripButtonStop_Click(object sender, EventArgs e) {
            if (player != null) player.Stop();
        }

        /// <summary>
        /// Player events may arrive on another thread, so the handler re-posts itself to the UI
        /// thread with BeginInvoke and returns.
        /// </summary>
        private void VlcPlayer_PositionChanged(object sender, PositionChangedEventArgs e) {
            if (this.InvokeRequired) {
                BeginInvoke(new EventHandler<PositionChangedEventArgs>(VlcPlayer_PositionChanged), sender, e);
                return;
            }
            // Audio tracks are read on the first position event of a playback, when the track
            // count is available. The flag stops this from repeating until a stop, end or error
            // resets it.
            if (!boolGotAudioTracks) {
                boolGotAudioTracks = true;
                GetAudioStreams();
            }
            // The position bar is only visible for seekable media, so live streams never update
            // it.
            if (trackBarMoviePosition.Visible) {
                trackBarMoviePosition.Value = player.getPosition();
            }
        }

        /// <summary>
        /// Marshalled to the UI thread like the position handler. It sets the status text per
        /// state, then adjusts the play button. Tag "1" means a click pauses or resumes, "0" means
        /// a click starts new playback.
        /// </summary>
        private void VlcPlayer_StateChanged(object sender, StateChangedEventArgs e) {
            if (this.InvokeRequired) {
                BeginInvoke(new EventHandler<StateChangedEventArgs>(VlcPlayer_StateChanged), sender, e);
                return;
            }
            switch (e.NewState) {
                case VlcState.Ended:
                    toolStripStatusLabel1.Text = clsLanguage.GetString("VLC Player ended...");
                    toolStripComboBoxTVAudioTracks.Items.Clear();
                    boolGotAudioTracks = false;
                    break;
                case VlcState.Opening:
                    toolStripStatusLabel1.Text = clsLanguage.GetString("VLC Player is trying to start...");
                    break;
                case VlcState.Paused:
                    toolStripStatusLabel1.Text = clsLanguage.GetString("VLC PLayer paused...");
                    break;
                case VlcState.Stopped:
                    toolStripStatusLabel1.Text = clsLanguage.GetString("VLC Player stopped...");
                    toolStripComboBoxTVAudioTracks.Items.Clear();
                    boolGotAudioTracks = false;
                    break;
                case VlcState.Error:
                    toolStripStatusLabel1.Text = clsLanguage.GetString("VLC Player occurs an error...");
                    toolStripComboBoxTVAudioTracks.Items.Clear();
                    boolGotAudioTracks = false;
                    break;
                case VlcState.Buffering:
                    toolStripStatusLabel1.Text = clsLanguage.GetString("VLC is buffering...");
                    break;
                case VlcState.Playing:
                    toolStripStatusLabel1.Text = clsLanguage.GetString("VLC is playing...");
                    // Seekable media can pause, so the button becomes a pause button. A live
                    // stream keeps a play button with Tag "0", so clicking it starts the selection
                    // again.
                    if (player.isSeekable() == 1) {
                        toolStripButtonVCLPlay.Image = DreamboxManagerSuite.Properties.Resources.PlayerPause;
                        toolStripButtonVCLPlay.ToolTipText = clsLanguage.GetString("Pause");
                        toolStripButtonVCLPlay.Tag = "1";
                        trackBarMoviePosition.Visible = true;
                    } else {
                        toolStripButtonVCLPlay.Tag = "0";
                        toolStripButtonVCLPlay.ToolTipText = (ActivePanel == SuitePanel.Movie ? clsLanguage.GetString("Play selected movie from movielist") : clsLanguage.GetString("Play selected channel from channellist"));
                        toolStripButtonVCLPlay.Image = DreamboxManagerSuite.Properties.Resources.PlayerPlay;
                        trackBarMoviePosition.Visible = false;
                    }
                    break;
            }
            // When paused, the Tag stays "1", so the next click calls Play and resumes instead of
            // restarting.
            if (e.NewState == VlcState.Paused) {
                toolStripButtonVCLPlay.Image = DreamboxManagerSuite.Properties.Resources.PlayerPlay;
                toolStripButtonVCLPlay.ToolTipText = clsLanguage.GetString("Continue playing");
                return;
            }
            // Every state other than Playing and Paused hides the position bar and returns the
            // button to start mode. This also covers Opening and Buffering.
            if (e.NewState != VlcState.Playing) {
                trackBarMoviePosition.Visible = false;
                toolStripButtonVCLPlay.Tag = "0";
                toolStripButtonVCLPlay.Image = DreamboxManagerSuite.Properties.Resources.PlayerPlay;
                toolStripButtonVCLPlay.ToolTipText = (ActivePanel == SuitePanel.Movie ? clsLanguage.GetString("Play selected movie from movielist") : clsLanguage.GetString("Play selected channel from channellist"));
            }
        }

        /// <summary>
        /// With Tag "0", plays the selection from the movie list when the movie panel is active,
        /// and from the channel list otherwise. With Tag "1", it toggles pause on the running
        /// player.
        /// </summary>
        private void toolStripButtonVCLPlay_Click(object sender, EventArgs e) {
            if (toolStripButtonVCLPlay.Tag.ToString() == "0") {
                if (ActivePanel == SuitePanel.Movie) playMovieService();
                else playTVRadioService();
            } else {
                if (player != null) {
                    if (!player.IsPaused) player.Pause();
                    else player.Play();
                }
            }
        }

        private void playTVRadioService() {
            if (dataGridViewChannelList.CurrentCell != null) {
                clsService Service = (clsService)dataGridViewChannelList.CurrentRow.DataBoundItem;
                playTVRadioService(Service);
            }
        }

        private void playTVRadioService(clsService Service) {
            // Builds the stream URL from the profile's credentials and IP on port 8001, followed
            // by the service reference, which is not escaped here. The first argument to
            // playService is true only when selection mode index 0 is chosen.
            string URL = String.Format("http://{0}:{1}@{2}:8001/{3}", cProfile.Username, cProfile.Password, cProfile.IP, Service.E2EventServiceReference);
            playService(toolStripComboBoxSelectionMode.SelectedIndex == 0, URL);
        }

        private void playMovieService() {
            if (dataGridViewMovielist.CurrentCell != null) {
                clsMovie Movie = (clsMovie)dataGridViewMovielist.CurrentRow.DataBoundItem;
                playMovieService(Movie);
            }
        }

        /// <summary>
        /// Splits the recording path at the last "/" and escapes only the file name part. For
        /// "/hdd/movie/a b.ts" the folder is "/hdd/movie/" and the file becomes "a%20b.ts". A path
        /// without "/" gives an empty folder and the whole name as the file.
        /// </summary>
        private void playMovieService(clsMovie Movie) {
            string Folder = Movie.FileName.Substring(0, Movie.FileName.LastIndexOf("/") + 1);
            string File = Movie.FileName.Substring(Movie.FileName.LastIndexOf("/") + 1);
            string URL = String.Format("http://{0}:{1}@{2}/file?file={3}{4}", cProfile.Username, cProfile.Password, cProfile.IP, Folder, System.Uri.EscapeDataString(File));
            playService(true, URL);
        }
    }
}
