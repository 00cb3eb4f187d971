/*
 * Wires the main window's TV view to the receiver's web interface and keeps the UI responsive
 * while requests run. Choosing a mode (TV or radio) fills the type combo, a type selects either a
 * bouquet list or the channel list directly, and a bouquet then loads its channels with current
 * events. Moving through the channel grid starts a short timer, and when it fires the EPG for that
 * channel is downloaded. Several handlers share the fields intChannelListGridRow,
 * intChannelListGridRowRefresh, boolEPGSearch and cProfile. The same file also handles custom row
 * painting, language switching, the update check and saving settings on close.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;
using DreamboxManagerSuite.Classes;
using DreamboxManagerSuite.Forms;
using DreamboxManagerSuite.Properties;

namespace DreamboxManagerSuite
{
    public partial class frmMain : Form
    {
        #region "Designer Functions"
        private void InitializeCaptions()
        {
            // Captions are refreshed first for the control tree and then for the non-visual
            // components, which are not reachable through Controls.
            clsLanguage.InitializeControl(this.Controls);
            //refresh captions of components
            clsLanguage.InitializeComponents(components);
        }
        private void LanguageChanged(object sender, EventArgs e)
        {
            // The old language is read before SetCulture runs below, because after that call the
            // comparison with the new tag would always be equal.
            string oldLanguage = clsLanguage.GetCulture().TwoLetterISOLanguageName;

            ToolStripMenuItem language = (ToolStripMenuItem)sender;
            Settings.Default.Language = language.Tag.ToString();
            language.Checked = true;

            // Items whose Tag is not the same object as the clicked item's Tag are unchecked,
            // which keeps the language menu working like a radio group.
            for (int i = 0; i < this.languageToolStripMenuItem.DropDownItems.Count; i++)
            {
                ToolStripMenuItem singleToolStripItem = (ToolStripMenuItem)this.languageToolStripMenuItem.DropDownItems[i];
                if (singleToolStripItem.Tag != language.Tag)
                {
                    singleToolStripItem.Checked = false;
                }
            }

            // set current culture
            clsLanguage.SetCulture(language.Tag.ToString());
            // The restart notice only appears when the chosen tag differs from the previous
            // culture's two-letter name, so clicking the language already in use shows nothing.
            if (oldLanguage != language.Tag.ToString())
            {
                MessageBox.Show(clsLanguage.GetString("You have to restart DreamboxManagerSuite to use new selected language!"), "DreamboxManagerSuite", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }
        #endregion

        #region "OnlineUpdateChecker"
        private void searchForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmUpdate frm = new frmUpdate() ;
            frm.Show(this);
        }

        /// <summary>
        /// Runs on a worker thread. The checker object is returned through e.Result so that
        /// bgCheckForUpdate_WorkerCompleted can read it on the UI thread.
        /// </summary>
        private void bgCheckForUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            clsOnlineUpdateChecker OnlineUpdateChecker = new clsOnlineUpdateChecker();
            OnlineUpdateChecker.getUpdateInformation();

            // Cancellation is only checked after the download has finished, so a CancelAsync
            // during the request still waits for it and the result is then thrown away.
            e.Cancel = bgCheckForUpdate.CancellationPending;
            e.Result = OnlineUpdateChecker;
        }

        /// <summary>
        /// No update window is opened when the check was cancelled, for example by
        /// frmMain_FormClosing, or when the checker reports nothing newer.
        /// </summary>
        private void bgCheckForUpdate_WorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled == false)
            {
                clsOnlineUpdateChecker OnlineUpdateChecker = (clsOnlineUpdateChecker)e.Result;
                if (OnlineUpdateChecker.Updatable == true)
                {
                    frmUpdate frm = new frmUpdate(OnlineUpdateChecker);
                    frm.Show(this);
                }
            }
        }

        /// <summary>
        /// The check starts from Shown rather than Load, so the window is already visible, and the
        /// IsBusy test stops a second RunWorkerAsync, which would throw while a run is in progress.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
             //update search
            if (Settings.Default.AutomaticallyCheckForUpdates == true && bgCheckForUpdate.IsBusy == false)
            {
                bgCheckForUpdate.RunWorkerAsync();
            }
        }
        #endregion

        #region "Helpers - dragDownEvent_SetCursorInContainer"

        delegate void SetCursorInContainerCallback(System.Windows.Forms.Control control, System.Windows.Forms.Cursor value);

        /// <summary>
        /// Only the direct children of the container get the cursor; the container itself and
        /// deeper descendants keep theirs. Calls made from another thread are re-posted through
        /// this form's Invoke and run again on the UI thread.
        /// </summary>
        private void SetCursorInContainer(System.Windows.Forms.Control control, System.Windows.Forms.Cursor value)
        {
            if (control.InvokeRequired)
            {
                SetCursorInContainerCallback InvokeCallback = new SetCursorInContainerCallback(SetCursorInContainer);
                this.Invoke(InvokeCallback, new object[] { control, value });
            }
            else
            {
                foreach (System.Windows.Forms.Control childControl in control.Controls)
                {
                    childControl.Cursor = value;
                }
            }
        }
        delegate void SetLoadingImageVisibleCallback(System.Windows.Forms.Control pictureBox, bool value);

        /// <summary>
        /// Can be called from any thread: when the control needs marshalling, the call is routed
        /// through this form's Invoke and repeated on the UI thread.
        /// </summary>
        private void SetLoadingImageVisible(Control control, bool value)
        {
            if (control.InvokeRequired)
            {
                SetLoadingImageVisibleCallback InvokeCallback = new SetLoadingImageVisibleCallback(SetLoadingImageVisible);
                this.Invoke(InvokeCallback, new object[] { control, value });
            }
            else
            {
                control.Visible = value;
            }
        }

        /// <summary>
        /// All five grid Resize handlers below keep their loading picture positioned over their own
        /// grid.
        /// </summary>
        private void dataGridViewTimerlist_Resize(object sender, EventArgs e)
        {
            ResizeLoadingPicture(pictureBoxLoadingTimerlist);
        }

        private void clsCustomDataGridViewPlugins_Resize(object sender, EventArgs e)
        {
            ResizeLoadingPicture(pictureBoxLoadingPlugins);
        }

        private void dataGridViewMovielist_Resize(object sender, EventArgs e)
        {
            ResizeLoadingPicture(pictureBoxLoadingMovies);
        }

        private void dataGridViewChannelList_Resize(object sender, EventArgs e)
        {
            ResizeLoadingPicture(pictureBoxLoadingChannellist);
        }

        private void dataGridViewEPG_Resize(object sender, EventArgs e)
        {
            ResizeLoadingPicture(pictureBoxLoadingEPG);
        }

        /// <summary>
        /// Centres the picture horizontally in its parent. Vertically it is centred only when the
        /// parent has at least 30 px more height than the picture. Example: a 64 px picture in a
        /// 200 px parent gets Top (200-64)/2 = 68, while in an 80 px parent (less than 94) it is
        /// pinned at Top 20.
        /// </summary>
        private void ResizeLoadingPicture(Control pct)
        {
            pct.Left = (pct.Parent.Width - pct.Width) / 2;
            if (pct.Parent.Height < pct.Height + 30)
            {
                pct.Top = 20;
            }
            else
            {
                pct.Top = (pct.Parent.Height - pct.Height) / 2;
            }
            // Brings the picture in front of the grid, so it is not hidden behind it after a
            // resize.
            pct.BringToFront();
        }

        private void linkLabelHomepage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Any failure to start the default URL handler is swallowed, so a click never brings
            // up an error.
            try
            {
                System.Diagnostics.Process.Start("http://www.homepage.example");
            }
            catch (Exception)
            {
            }
        }

        #endregion
        #region "TV-Functions"
        #region "TV-Control-Functions"
        #region "EPG-LIst"
        /// <summary>
        /// Draws each EPG row's description into the row's bottom padding, sets the row height to
        /// fit it and adds a clock icon when the event overlaps a timer.
        /// dataGridView_RowHeightChanged turns each new height back into padding, and the next
        /// paint uses that padding.
        /// </summary>
        private void dataGridViewEPG_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {

            // The width covers only the part of the visible columns that is scrolled into view, so
            // the focus rectangle and the clock icon stay at the visible right edge.
            Rectangle rectRowBounds = new Rectangle(0, e.RowBounds.Top, dataGridViewEPG.VisibleColumnsWidth() - dataGridViewEPG.HorizontalScrollingOffset, e.RowBounds.Height);

            SolidBrush b1 = null;
            SolidBrush b2 = null;
            
            
            try
            {
                if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                {
                    // Mono leaves the inherited selection colour empty in this event.
                    b1 = new SolidBrush(e.InheritedRowStyle.SelectionForeColor.IsEmpty ? dataGridViewEPG.DefaultCellStyle.SelectionForeColor : e.InheritedRowStyle.SelectionForeColor);
                    // For a selected row the title and description share one brush, so the
                    // description also takes the selection colour. Unselected rows draw the
                    // description in blue.
                    b2 = b1;
                }
                else
                {
                    b1 = new SolidBrush(e.InheritedRowStyle.ForeColor);
                    b2 = new SolidBrush(Color.Blue);
                }

                // Cell 2 holds the description. Rows without one get no description, height change
                // or timer icon, only the focus rectangle.
                object cellEPGDescriptionValue = dataGridViewEPG.Rows[e.RowIndex].Cells[2].Value;
                if (cellEPGDescriptionValue != null)
                {
                    string e2eventdescription = cellEPGDescriptionValue.ToString();
                    using (Font descriptionFont = new Font(this.Font.Name, 9F, FontStyle.Regular))
                    {

                        Rectangle rect = rectRowBounds;
                        rect.X -= dataGridViewEPG.HorizontalScrollingOffset;
                        // The text area starts off-screen by the scroll offset and gets that much
                        // wider, so the text scrolls with the columns. It also loses 50 px on the
                        // right, which leaves room for the clock icon drawn at Width-20.
                        rect.Width += dataGridViewEPG.HorizontalScrollingOffset - 50;
                        // Moves the area down to where the bottom padding begins, so its height
                        // equals Padding.Bottom. Example: row height 100 with padding 60 gives Y =
                        // Top+40 and Height 60.
                        rect.Y = rect.Y + (rectRowBounds.Height - e.InheritedRowStyle.Padding.Bottom);
                        rect.Height = rect.Height - (rectRowBounds.Height - e.InheritedRowStyle.Padding.Bottom);
                        // Rounds the height down to whole lines so no half-cut line is drawn. With
                        // a 15 px font, 60 stays 60 (4 lines) and 50 becomes 45 (3 lines).
                        rect.Height = (rect.Height / descriptionFont.Height) * descriptionFont.Height;

                        // calculate the clip area; the area the text will be drawn in
                        RectangleF clip = rect;
                        // rect.X is minus the scroll offset, so subtracting -X takes the offset
                        // off the width again. With an offset of 30, rect.X is -30, and the clip
                        // becomes 30 narrower and starts at 0, covering only the visible part.
                        clip.Width -= -clip.X;
                        clip.X = 0;

                        // save the graphics clipping bounds
                        RectangleF region = e.Graphics.ClipBounds;

                        // draw the string
                        e.Graphics.SetClip(clip); // only draw in clip rect
                        e.Graphics.DrawString(e2eventdescription, descriptionFont, b2, rect);
                        e.Graphics.SetClip(region); // restore clipping region

                        // dynamically adjust height of row if necessary
                        SizeF maxSize = new SizeF(rect.Width, rect.Height);
                        SizeF size = e.Graphics.MeasureString(e2eventdescription, descriptionFont, maxSize);
                        // The measured text height plus 40 px for the title line becomes the new
                        // row height. Setting it raises RowHeightChanged, which recalculates the
                        // padding used on the next paint.
                        dataGridViewEPG.Rows[e.RowIndex].Height = (int)size.Height + 40;

                        // check if in Timerlist
                        object cellEventStartValue = dataGridViewEPG.Rows[e.RowIndex].Cells[3].Value;
                        // Cells 3 to 6 hold the event start, duration, service reference and event
                        // id. A missing value becomes -1 or an empty string instead of throwing.
                        int e2eventstart = cellEventStartValue == null ? -1 : Convert.ToInt32(cellEventStartValue);
                        object cellEventDurationValue = dataGridViewEPG.Rows[e.RowIndex].Cells[4].Value;
                        int e2eventduration = cellEventDurationValue == null ? -1 : Convert.ToInt32(cellEventDurationValue);
                        object cellEventServicereferenceValue = dataGridViewEPG.Rows[e.RowIndex].Cells[5].Value;
                        string e2eventservicereference = cellEventServicereferenceValue == null ? "" : cellEventServicereferenceValue.ToString();
                        object cellEventIDValue = dataGridViewEPG.Rows[e.RowIndex].Cells[6].Value;
                        int e2eventid = cellEventIDValue == null ? -1 : Convert.ToInt32(cellEventIDValue);
                        if (Timerlist != null)
                        {
                            // Looks up a timer for the span start to start+duration on this
                            // service. The icon is only drawn once Timerlist has been loaded.
                            clsE2Timer foundE2Timer = Timerlist.isInTimerList(e2eventstart, e2eventstart + e2eventduration, e2eventservicereference, 0);
                            if (foundE2Timer != null)
                            {
                                e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                                // The 16x16 clock sits 20 px in from the visible right edge and 3
                                // px below the row top, in the 50 px strip kept free above.
                                e.Graphics.DrawImage(Timerlist.getClockPixmap(e2eventstart, e2eventstart + e2eventduration, e2eventservicereference, e2eventid, foundE2Timer), rectRowBounds.Width - 20, rectRowBounds.Top + 3, 16, 16);
                            }
                        }
                    }

                }

            }
            finally
            {
                // Both brushes are disposed whichever branch created them. In the selected case b1
                // and b2 are the same brush.
                b1.Dispose();
                b2.Dispose();
            }
            if (dataGridViewEPG.CurrentCellAddress.Y == e.RowIndex)
            {
                // Draws the focus across the whole visible row width. RowPrePaint has removed the
                // default per-cell focus.
                e.DrawFocus(rectRowBounds, true);
            }
        }

        /// <summary>
        /// Shares a row's height between content and bottom padding. The description drawn in
        /// dataGridViewEPG_RowPostPaint uses the padding part.
        /// </summary>
        private void dataGridView_RowHeightChanged(object sender, DataGridViewRowEventArgs e)
        {
            // DataGridView object automatically sets the
           // height of a row; preferred height is set to display
            // all cells correctly; that includes row padding if present
           // for this reason we set padding here to height of the
           // row as given by parameter e minus the preferred height
            // (Mono's preferred height leaves the padding out, so nothing is taken off there)
            int BaseHeight = e.Row.GetPreferredHeight(e.Row.Index, DataGridViewAutoSizeRowMode.AllCellsExceptHeader, true) - (Type.GetType("Mono.Runtime") == null ? e.Row.DefaultCellStyle.Padding.Bottom : 0);
            Padding newPadding = e.Row.DefaultCellStyle.Padding;
            newPadding.Bottom = e.Row.Height - BaseHeight;
            e.Row.DefaultCellStyle.Padding = newPadding;
        }

        private void dataGridView_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // do not allow to paint the focus rectangle
            e.PaintParts &= ~DataGridViewPaintParts.Focus;
        }
        #endregion
        #region "EPG/Channellist"
        /// <summary>
        /// Shared post-paint for grids without a description: it only draws the full-width focus
        /// rectangle on the current row, using the same bounds as the EPG painter.
        /// </summary>
        private void dataGrid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView dataGrid = (DataGridView)sender;
            Rectangle rectRowBounds = new Rectangle(0, e.RowBounds.Top, dataGrid.VisibleColumnsWidth() - dataGrid.HorizontalScrollingOffset, e.RowBounds.Height);
            if (dataGrid.CurrentCellAddress.Y == e.RowIndex)
            {
                e.DrawFocus(rectRowBounds, true);
            }
        }
        #endregion
        #region "Channellist-Functions"
        #region "Load servicelist"
        /// <summary>
        /// Handles the getservices reply started for a non-"All" selection type and fills the
        /// bouquet combo.
        /// </summary>
        private void WebClient_DownloadServiceListe_Complete(object sender, DownloadStringCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                clsBouquetList cBouquetList = new clsBouquetList();
                var selectionDisplayComboBoxControl = (ComboBox)toolStripComboBoxSelectionDisplay.Control;
                // The display and value members are set before DataSource, so the combo binds with
                // them already in place.
                selectionDisplayComboBoxControl.DisplayMember = "e2servicename";
                selectionDisplayComboBoxControl.ValueMember = "e2servicereference";
                selectionDisplayComboBoxControl.DataSource = cBouquetList.getBouquetList(e.Result);
            }
            else
            {
                // Only the error path clears the wait cursor and loading picture here; the success
                // path leaves them unchanged.
                SetCursorInContainer(splitContainerTV.Panel1, System.Windows.Forms.Cursors.Default);
                SetLoadingImageVisible(pictureBoxLoadingChannellist, false);
                MessageBox.Show(e.Error.Message);
                return;
            }
        }
        #endregion
        #region "Load programmes in servicelist"
        /// <summary>
        /// Debounces EPG loading: each change of row restarts the timer, so scrolling quickly
        /// through channels only sends a request for the row where the user stops. A change of
        /// column within the loaded row is ignored.
        /// </summary>
        private void dataGridViewChannelList_CurrentCellChanged(object sender, EventArgs e)
        {
            if ((dataGridViewChannelList.CurrentCell != null) && (intChannelListGridRow != dataGridViewChannelList.CurrentCell.RowIndex))
            {
                timerServiceListChange.Stop();
                timerServiceListChange.Start();
            }
        }

        private void timerServiceListChange_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer fire once per restart.
            this.timerServiceListChange.Stop();
            if ((dataGridViewChannelList.CurrentCell != null) && (intChannelListGridRow != dataGridViewChannelList.CurrentCell.RowIndex))
            {
                dataGridViewEPG.DataSource = null;
                // Leaving search mode binds column 1 back to the plain event title instead of the
                // channel-plus-description text.
                if (boolEPGSearch == true)
                {
                    boolEPGSearch = false;
                    dataGridViewEPG.Columns[1].DataPropertyName = "E2EventTitle";
                }
                SetCursorInContainer(splitContainerTV.Panel1, System.Windows.Forms.Cursors.WaitCursor);
                SetLoadingImageVisible(pictureBoxLoadingEPG, true);
                SetCursorInContainer(splitContainerVLC.Panel1, System.Windows.Forms.Cursors.WaitCursor);
                // The row is recorded before the request, so further cell changes on the same row
                // do not start a second download while this one runs.
                intChannelListGridRow = dataGridViewChannelList.CurrentCell.RowIndex;
                clsService cService = (clsService)dataGridViewChannelList.CurrentRow.DataBoundItem;
                // The service reference is URL-escaped because it is sent as a query value.
                clsWebDreamboxClient WebClient = new clsWebDreamboxClient(this.cProfile, "/web/epgservice?sRef=" + Uri.EscapeDataString(cService.E2EventServiceReference));
                WebClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler(WebClient_DownloadEPGList_Complete);
                WebClient.DownloadStringAsync();
            }
        }

        /// <summary>
        /// Shared by the single-channel EPG request and the EPG search. Cursors and the loading
        /// picture are reset whether or not the request failed.
        /// </summary>
        private void WebClient_DownloadEPGList_Complete(object sender, DownloadStringCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                clsEPGList cEPGList = new clsEPGList();
                dataGridViewEPG.DataSource = cEPGList.getEPGList(e.Result);
            }
            else
            {
                MessageBox.Show(e.Error.Message);
            }
            SetCursorInContainer(splitContainerTV.Panel1, System.Windows.Forms.Cursors.Default);
            SetCursorInContainer(splitContainerVLC.Panel1, System.Windows.Forms.Cursors.Default);
            SetLoadingImageVisible(pictureBoxLoadingEPG, false);
        }
        #endregion
        #endregion
        #endregion
        #region "Form-Events"
        /// <summary>
        /// Persists window and layout settings on close, but first stops background work. A running
        /// movie download can veto closing.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            //abort checkupdate if busy
            if (bgCheckForUpdate.IsBusy == true)
            {
                // Only requests cancellation. bgCheckForUpdate_DoWork sees it after its request
                // finishes, and bgCheckForUpdate_WorkerCompleted then skips showing the update
                // form.
                bgCheckForUpdate.CancelAsync();
            }

            if (bgDownloadFTPMovieFileWorker.IsBusy == true)
            {
                if (MessageBox.Show(string.Format("{0}\n{1}", clsLanguage.GetString("Movie-Downloading in progress!"), clsLanguage.GetString("Do you really want to exit?")), "DreamboxManagerSuite", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    boolCancelAllDownloads = true;
                    bgDownloadFTPMovieFileWorker.CancelAsync();
                    // BackgroundWorker clears IsBusy in its completion callback, which is posted
                    // to the UI thread. DoEvents pumps those messages, and without it this loop
                    // could not end.
                    while (bgDownloadFTPMovieFileWorker.IsBusy == true)
                    {
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
                else
                {
                    // Declining cancels the close and returns before any settings are saved.
                    e.Cancel = true;
                    return;
                }
            }
            // Stops the debounce timer so its tick cannot start a request against a closing form.
            timerServiceListChange.Stop();
            if (this.player != null)
            {
                this.player.Stop();
                this.player.Dispose();
            }

            if (this.instance != null)
            {
                instance.Dispose();
            }
            Settings.Default.VLCTVVolume = this.trackBarVLCVolume.Value;
            Settings.Default.SplitterDistanceEPGList = this.splitContainerVLC.SplitterDistance;
            Settings.Default.SplitterDistanceChannelList = this.splitContainerTV.SplitterDistance;
            Settings.Default.SplitterDistanceTimerlist = this.splitContainerTimerlist.SplitterDistance;
            Settings.Default.SplitterDistancePluginlist = this.splitContainerPlugin.SplitterDistance;
            Settings.Default.SplitterDistanceMovieList = splitContainerMovielist.SplitterDistance;
            Settings.Default.SplitterDistanceDownloadList = this.splitContainerDownloadMovies.SplitterDistance;
            Settings.Default.SplitterDistanceFTPLog = this.splitContainerErrorFTPDownload.SplitterDistance;
            Settings.Default.MainFormWindowState = (int)WindowState;
            // Bounds are only saved for a non-maximized window. With full-window video on, the
            // bounds from before full-window are stored as the form's and the current bounds as
            // the video window's.
            if (WindowState != System.Windows.Forms.FormWindowState.Maximized)
            {
                Settings.Default.MainFormLocationX = toolStripButtonFullWindowsScreen.Checked ? OldLocation.X : Location.X;
                Settings.Default.MainFormLocationY = toolStripButtonFullWindowsScreen.Checked ? OldLocation.Y : Location.Y;
                Settings.Default.MainFormHeight = toolStripButtonFullWindowsScreen.Checked ? OldSize.Height : Height;
                Settings.Default.MainFormWidth = toolStripButtonFullWindowsScreen.Checked ? OldSize.Width : Width;
                if (toolStripButtonFullWindowsScreen.Checked)
                {
                    Settings.Default.VLCWindowLocation = Location;
                    Settings.Default.VLCWindowSize = Size;
                }
            }
            Settings.Default.ShowStatusbar = this.showStatusbarToolStripMenuItem.Checked;
            Settings.Default.SwitchTVEPGListPosition = this.switchVLCEPGListPositionToolStripMenuItem.Checked;
            // The index of the checked item is saved. If several are checked the last one wins,
            // and if none is checked the old setting stays.
            for (int i = 0; i < this.deinterlaceToolStripMenuItem.DropDownItems.Count; i++)
            {
                ToolStripMenuItem singleToolStripItem = (ToolStripMenuItem)this.deinterlaceToolStripMenuItem.DropDownItems[i];
                if (singleToolStripItem.Checked == true)
                {
                    Settings.Default.VLCDeinterlace = i;
                }
            }
            for (int i = 0; i < this.radioVisualizationToolStripMenuItem.DropDownItems.Count; i++)
            {
                ToolStripMenuItem singleToolStripItem = (ToolStripMenuItem)this.radioVisualizationToolStripMenuItem.DropDownItems[i];
                if (singleToolStripItem.Checked == true)
                {
                    Settings.Default.RadioVisualizations = i;
                }
            }
            Settings.Default.LastUsedProfile = toolStripComboBoxProfiles.SelectedIndex;
            // Every setting is written in this single Save call, so nothing above is persisted if
            // the method returns early.
            Settings.Default.Save();

        }
        #region "SelectionMode"
        /// <summary>
        /// Loads the channels, with their current events, for the chosen bouquet.
        /// </summary>
        private void toolStripComboBoxSelectionDisplay_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((toolStripComboBoxSelectionDisplay.SelectedItem != null) && (cProfile != null))
            {
                // intChannelListGridRowRefresh is -1 when no refresh is pending. During a refresh
                // the old rows stay visible until the new list is bound, so the selection can be
                // restored.
                if (intChannelListGridRowRefresh == -1)
                {
                    dataGridViewChannelList.DataSource = null;
                }
                SetCursorInContainer(splitContainerTV.Panel1, System.Windows.Forms.Cursors.WaitCursor);
                SetLoadingImageVisible(pictureBoxLoadingChannellist, true);
                // Resetting the loaded row makes the next current-cell change fetch the EPG even
                // if the row index is the same as before.
                intChannelListGridRow = -1;
                clsBouquet cSelectedBouquet = (clsBouquet)toolStripComboBoxSelectionDisplay.SelectedItem;
                clsWebDreamboxClient WebClient = new clsWebDreamboxClient(this.cProfile, "/web/epgnow?bRef=" + Uri.EscapeDataString(cSelectedBouquet.E2ServiceReference));
                WebClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler(WebClient_DownloadChannelList_Complete);
                WebClient.DownloadStringAsync();
            }
        }

        /// <summary>
        /// Binds the channel list and, when a refresh is pending, reselects the remembered row and
        /// scrolls to it before clearing the marker.
        /// </summary>
        private void WebClient_DownloadChannelList_Complete(object sender, DownloadStringCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                clsServiceList cServiceList = new clsServiceList();
                dataGridViewChannelList.DataSource = cServiceList.getServiceList(e.Result);
            }
            else
            {
                MessageBox.Show(e.Error.Message);
            }
            SetCursorInContainer(splitContainerTV.Panel1, System.Windows.Forms.Cursors.Default);
            SetLoadingImageVisible(pictureBoxLoadingChannellist, false);
            if (intChannelListGridRowRefresh != -1)
            {
                dataGridViewChannelList.CurrentCell.Selected = false;
                dataGridViewChannelList.Rows[intChannelListGridRowRefresh].Selected = true;
                // Setting CurrentCell raises CurrentCellChanged, and with intChannelListGridRow
                // reset to -1 that restarts the debounce timer, so the EPG for the restored row is
                // loaded again.
                dataGridViewChannelList.CurrentCell = dataGridViewChannelList.Rows[intChannelListGridRowRefresh].Cells[0]; dataGridViewChannelList.FirstDisplayedScrollingRowIndex = intChannelListGridRowRefresh;
                intChannelListGridRowRefresh = -1;
            }
        }
        #endregion
        #region "SelectionType"
        /// <summary>
        /// Chooses between two paths. "All" requests the channel list at once, using the mode and
        /// type references joined together. Any other type first loads bouquets into the display
        /// combo through getservices.
        /// </summary>
        private void toolStripComboBoxSelectionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((this.toolStripComboBoxSelectionType.SelectedItem != null) && (cProfile != null))
            {
                SetCursorInContainer(this.splitContainerTV.Panel1, System.Windows.Forms.Cursors.WaitCursor);
                SetLoadingImageVisible(pictureBoxLoadingChannellist, true);
                intChannelListGridRow = -1;
                clsService cSelectedServiceType = (clsService)this.toolStripComboBoxSelectionType.SelectedItem;
                if (cSelectedServiceType != null)
                {
                    if (intChannelListGridRowRefresh == -1)
                    {
                        dataGridViewChannelList.DataSource = null;
                    }
                    var selectionDisplayComboBoxControl = (ComboBox)toolStripComboBoxSelectionDisplay.Control;
                    // The display combo's binding is removed before its items are cleared, because
                    // Items cannot be changed while a DataSource is set.
                    selectionDisplayComboBoxControl.DataSource = null;
                    toolStripComboBoxSelectionDisplay.Items.Clear();
                    clsService cSelectedServiceTypeMode = (clsService)toolStripComboBoxSelectionMode.SelectedItem;
                    if (cSelectedServiceType.E2EventServiceName.Equals("All"))
                    {
                        intChannelListGridRow = -1;
                        clsWebDreamboxClient WebClient = new clsWebDreamboxClient(this.cProfile, string.Format("/web/epgnow?bRef={0}{1}", Uri.EscapeDataString(cSelectedServiceTypeMode.E2EventServiceReference), Uri.EscapeDataString(cSelectedServiceType.E2EventServiceReference)));
                        WebClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler(WebClient_DownloadChannelList_Complete);
                        WebClient.DownloadStringAsync();
                    }
                    else
                    {
                        clsWebDreamboxClient WebClient = new clsWebDreamboxClient(this.cProfile, string.Format("/web/getservices?sRef={0}{1}", Uri.EscapeDataString(cSelectedServiceTypeMode.E2EventServiceReference), Uri.EscapeDataString(cSelectedServiceType.E2EventServiceReference)));
                        WebClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler(WebClient_DownloadServiceListe_Complete);
                        WebClient.DownloadStringAsync();
                    }
                }
            }
        }
        #endregion
        #region "SelectionType-Data"
        private void toolStripComboBoxSelectionMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The mode combo and a profile change both reset the TV view through
            // getDreamboxTVData.
            getDreamboxTVData();
        }

        /// <summary>
        /// Empties the channel and EPG grids and both dependent combos, then binds the type combo
        /// to TV or radio service types based on the mode's name. The type combo's change handler
        /// carries on from there.
        /// </summary>
        private void getDreamboxTVData()
        {
            if ((toolStripComboBoxSelectionMode.SelectedItem != null) && (cProfile != null))
            {
                SetCursorInContainer(splitContainerTV.Panel1, System.Windows.Forms.Cursors.WaitCursor);
                SetLoadingImageVisible(pictureBoxLoadingChannellist, true);
                intChannelListGridRow = -1;
                dataGridViewChannelList.DataSource = null;
                dataGridViewChannelList.Rows.Clear();
                dataGridViewEPG.DataSource = null;
                dataGridViewEPG.Rows.Clear();
                var selectionDisplayComboBoxControl = (ComboBox)toolStripComboBoxSelectionDisplay.Control;
                selectionDisplayComboBoxControl.DataSource = null;
                toolStripComboBoxSelectionDisplay.Items.Clear();
                var itemComboBoxControl = (ComboBox)toolStripComboBoxSelectionType.Control;
                itemComboBoxControl.DataSource = null;
                // The members are set while DataSource is null, so the new binding takes them
                // straight away.
                itemComboBoxControl.DisplayMember = "E2EventServiceName";
                itemComboBoxControl.ValueMember = "E2EventServiceReference";
                clsService cSelectedServiceTypeMode = (clsService)toolStripComboBoxSelectionMode.SelectedItem;
                if (cSelectedServiceTypeMode.E2EventServiceName == "TV")
                {
                    itemComboBoxControl.DataSource = clsServiceType.ServiceTypeTV();
                }
                else
                {
                    itemComboBoxControl.DataSource = clsServiceType.ServiceTypeRadio();
                }
            }
        }

        #endregion
        #region "EPG-Contextmenue"
        #region "EPG-Search"
        private void toolStripButtonEPGSearch_Click(object sender, EventArgs e)
        {
            startEPGSearch();
        }

        /// <summary>
        /// Enter ('\r') starts the search. Any other key is typed into the box as normal.
        /// </summary>
        private void toolStripTextBoxEPGSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter starts the search. The text is selected so the next typed query
            // replaces it, and marking the key handled stops it from being processed further.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                toolStripTextBoxEPGSearch.SelectionStart = 0;
                toolStripTextBoxEPGSearch.SelectionLength = toolStripTextBoxEPGSearch.Text.Length;
                startEPGSearch();
            }
        }
        /// <summary>
        /// A non-empty query switches column 1 to the channel-and-description property and sends
        /// the escaped text to the receiver's epgsearch. The reply is bound by the same handler as
        /// single-channel EPG. An empty query clears the search results instead.
        /// </summary>
        private void startEPGSearch()
        {
            string searchString = toolStripTextBoxEPGSearch.Text;
            if (searchString.Length > 0)
            {
                dataGridViewEPG.DataSource = null;
                if (boolEPGSearch == false)
                {
                    boolEPGSearch = true;
                    dataGridViewEPG.Columns[1].DataPropertyName = "ChannelandDescription";
                }
                SetCursorInContainer(splitContainerTV.Panel1, System.Windows.Forms.Cursors.WaitCursor);
                SetCursorInContainer(splitContainerVLC.Panel1, System.Windows.Forms.Cursors.WaitCursor);
                SetLoadingImageVisible(pictureBoxLoadingEPG, true);
                clsWebDreamboxClient WebClient = new clsWebDreamboxClient(this.cProfile, string.Format("/web/epgsearch?search={0}", Uri.EscapeDataString(searchString)));
                WebClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler(WebClient_DownloadEPGList_Complete);
                WebClient.DownloadStringAsync();
            }
            else
            {
                clearEPGSearchResultsToolStripMenuItem_Click(null, null);
            }
        }
        #endregion
        #endregion
        #region "Main-Contextmenue"

        private void closeToolStripMenuItemClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The profile dialog is modal, so the profile combo is only rebound after it closes.
        /// Nulling DataSource first makes the combo re-read Settings.Default.Profile.
        /// </summary>
        private void profilesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Form frmProfile = new frmProfiles();
            frmProfile.ShowDialog();
            var profileComboBoxControl = (ComboBox)toolStripComboBoxProfiles.Control;
            profileComboBoxControl.DataSource = null;
            profileComboBoxControl.DisplayMember = "ProfileName";
            profileComboBoxControl.ValueMember = "ProfileName";
            profileComboBoxControl.DataSource = Settings.Default.Profile;
        }
        #endregion

        #endregion
        #endregion
        /// <summary>
        /// Switching receiver clears every list tied to the old profile. Panels that are not
        /// visible are only cleared, not reloaded, while the TV data and the timer list are always
        /// fetched again.
        /// </summary>
        private void toolStripComboBoxProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (toolStripComboBoxProfiles.SelectedItem != null)
            {
                this.cProfile = ((clsProfile)toolStripComboBoxProfiles.SelectedItem);
                dataGridViewTimerlist.DataSource = null;
                var selectionDisplayComboBoxControl = (ComboBox)this.toolStripComboBoxLocations.Control;
                // The locations handler is detached while the combo is unbound, so clearing it
                // does not start a location change against the new profile. It is attached again
                // right after.
                this.toolStripComboBoxLocations.SelectedIndexChanged -= new System.EventHandler(toolStripComboBoxLocations_SelectedIndexChanged);
                selectionDisplayComboBoxControl.DataSource = null;
                this.toolStripComboBoxLocations.SelectedIndexChanged += new System.EventHandler(toolStripComboBoxLocations_SelectedIndexChanged);
                this.dataGridViewMovielist.DataSource = null;
                if (ActivePanel == SuitePanel.Movie)
                {
                    getMovieLocations();
                }
                clsCustomDataGridViewPlugins.DataSource = null;
                // A new list for the new receiver, so the filter change below shows none of the old
                // receiver's packages and the panel reads the new one's.
                Pluginlist = new clsPluginList(cProfile);
                toolStripTextBoxSearchPlugin.Text = "";
                // Resetting the filter here means any plugin view shown next reads the new
                // profile's list.
                toolStripComboBoxViewPluginlist.SelectedIndex = 0;
                if (ActivePanel == SuitePanel.Plugin)
                {
                    toolStripButtonReloadPluginlist_Click(sender, e);
                }
                // getDreamboxTVData runs last, after cProfile has been set, because it does
                // nothing without a profile.
                getDreamboxTVData();
                GetTimerList();
            }
        }

    }
}
