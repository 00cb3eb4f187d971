/*
 * Drives the main form's movie and plugin panels by turning toolbar, menu, grid and drag-and-drop
 * events into requests to the receiver. Movie locations are fetched once into the locations combo,
 * and each change of that combo fetches the movie list for the chosen directory into the grid;
 * uploads and drops only queue transfers and then start the transfer client. Plugin work goes
 * through the shared Pluginlist field: its filter, search text and saved row are set before
 * fillPluginList runs, and its completion event binds the filtered, sorted list to the grid.
 * Package installs, removals and image upgrades run as commands in a modal frmIPKG dialog, and a
 * successful run reloads the plugin list.
 */
#region Using directives

using DreamboxManagerSuite.Properties;

using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Web;
using System.Windows.Forms;

using DreamboxManagerSuite.Classes;
using DreamboxManagerSuite.Forms;
using System.Net;
using System.Text;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace DreamboxManagerSuite
{
    public partial class frmMain : Form
    {
        #region Dragging over form from explorer
        /// <summary>
        /// Queues each file dropped from the file manager for upload into the directory shown in
        /// the locations combo, then starts the transfer client once for the whole batch.
        /// </summary>
        private void dataGridViewMovielist_DragDrop(object sender, DragEventArgs e)
        {
            // Drops are handled only while DragDropMovieForDownload is false and the data carries
            // a file list.
            if (!DragDropMovieForDownload && e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // The location text is used directly as a prefix, so it needs its trailing slash:
                // "/hdd/movie/" plus "a.ts" gives "/hdd/movie/a.ts". With an empty location,
                // nothing is queued.
                string dir = toolStripComboBoxLocations.Text;

                if (dir.Length != 0)
                {
                    string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

                    for (int i = 0; i < files.Length; i++)
                    {
                        string ftpFileName = dir + Path.GetFileName(files[i]);

                        string localFile = files[i];

                        // The path's UTF-8 bytes are read back as text in the system default
                        // encoding. ASCII names pass through unchanged, while each non-ASCII
                        // character becomes the characters its UTF-8 bytes map to in that
                        // encoding.
                        byte[] b = Encoding.UTF8.GetBytes(ftpFileName);

                        AddToDownloadList(localFile, Encoding.Default.GetString(b), FTPType.Upload);
                    }

                    // Called once after the loop, so every dropped file is already in the list
                    // when transfers begin.
                    startFTPClient();
                }
            }
        }
        #endregion

        #region Upload Movie
        /// <summary>
        /// Lets the user choose one local file and queues it for upload into the current location.
        /// It only works when a location is set.
        /// </summary>
        private void toolStripButtonUpload_Click(object sender, EventArgs e)
        {
            string currentDir = toolStripComboBoxLocations.Text;

            if (currentDir.Length != 0)
            {
                // Clearing the name keeps the dialog from suggesting the file picked last time.
                openFileDialogMovieFile.FileName = "";
                openFileDialogMovieFile.Title = clsLanguage.GetString("Upload movie to dreambox");

                if (openFileDialogMovieFile.ShowDialog() == DialogResult.OK)
                {
                    string localFile = openFileDialogMovieFile.FileName;

                    string ftpFileName = string.Format("{0}{1}",
                                            currentDir,
                                            Path.GetFileName(localFile));

                    // The same UTF-8-to-default-encoding step as for dropped files, so both paths
                    // queue remote names in the same form.
                    byte[] b = Encoding.UTF8.GetBytes(ftpFileName);

                    AddToDownloadList(localFile, Encoding.Default.GetString(b), FTPType.Upload);

                    startFTPClient();
                }
            }
        }
        #endregion

        #region Movies menu paint
        /// <summary>
        /// Switches to the movie panel. On the first visit it also starts loading the receiver's
        /// recording locations.
        /// </summary>
        private void toolStripButtonMovies_Click(object sender, EventArgs e)
        {
            ActivePanel = SuitePanel.Movie;
            setPanelControls();

            getMovieLocations();
        }
        #endregion

        #region Load movie locations
        /// <summary>
        /// Sends an asynchronous "/web/getlocations" request, which fills the combo once the
        /// request completes. It needs a profile, and it never runs again once the combo has items.
        /// </summary>
        private void getMovieLocations()
        {
            //Get Locations only one time when Movie menu selected for the first time
            if (toolStripComboBoxLocations.Items.Count == 0 && cProfile != null)
            {
                clsWebDreamboxClient WebClient = new clsWebDreamboxClient(cProfile, "/web/getlocations");
                WebClient.DownloadStringCompleted += new System.Net.DownloadStringCompletedEventHandler(DownloadLocationsCompletedEventHandler);
                WebClient.DownloadStringAsync();
            }
        }
        #region Download completed
        /// <summary>
        /// Binds the parsed locations to the combo, using E2Location both as display text and as
        /// value. If the parser returns null, it falls back to a single "/hdd/movie/" entry. On an
        /// error, it shows only the message and leaves the combo empty, so the next visit to the
        /// panel asks again.
        /// </summary>
        private void DownloadLocationsCompletedEventHandler(object sender, System.Net.DownloadStringCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                clsLocationList locationList = new clsLocationList();

                ComboBox locationComboBoxControl = (ComboBox)toolStripComboBoxLocations.Control;
                locationComboBoxControl.DisplayMember = "E2Location";
                locationComboBoxControl.ValueMember = "E2Location";
                locationComboBoxControl.DataSource = locationList.getLocationList(e.Result);

                //Default
                if (locationComboBoxControl.DataSource == null)
                {
                    List<clsLocation> loc = new List<clsLocation>();
                    loc.Add(new Classes.clsLocation("/hdd/movie/"));
                    locationComboBoxControl.DataSource = loc;
                }
            }
            else
            {
                MessageBox.Show(e.Error.Message);
            }
        }
        #endregion
        #endregion

        #region Download MovieList
        /// <summary>
        /// Binds the parsed movie list to the grid when the request succeeds. The loading image and
        /// wait cursor are reset in both the success and the error case, which ends the busy state
        /// that getMovieList started.
        /// </summary>
        private void WebClient_Movielist_Complete(object sender, System.Net.DownloadStringCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                clsMovieList mlist = new clsMovieList();
                dataGridViewMovielist.DataSource = mlist.getMovieList(e.Result);
            }
            else
            {
                MessageBox.Show(e.Error.Message);
            }

            pictureBoxLoadingMovies.Visible = false;
            SetCursorInContainer(splitContainerMovielist.Panel1, Cursors.Default);
        }


        #endregion

        #region Locations/Directories

        /// <summary>
        /// Any change of location reloads the movie list. The delete handler also calls this after
        /// a successful delete, passing null event arguments.
        /// </summary>
        private void toolStripComboBoxLocations_SelectedIndexChanged(object sender, EventArgs e)
        {
            getMovieList();
        }

        /// <summary>
        /// Starts an asynchronous movie-list request for the selected location, or for
        /// "/hdd/movie/" when nothing is selected. EscapeDataString also encodes slashes, so
        /// "/hdd/movie/" is sent as "dirname=%2Fhdd%2Fmovie%2F".
        /// </summary>
        private void getMovieList()
        {
            if (cProfile != null)
            {
                SetCursorInContainer(splitContainerMovielist.Panel1, Cursors.WaitCursor);
                pictureBoxLoadingMovies.Visible = true;

                string directory = "/hdd/movie/";

                if (toolStripComboBoxLocations.SelectedItem != null)
                {
                    clsLocation loc = (clsLocation)toolStripComboBoxLocations.SelectedItem;
                    directory = loc.E2Location;
                }

                // The old rows are cleared before the request, so the grid stays empty until the
                // new list arrives.
                dataGridViewMovielist.DataSource = null;
                clsWebDreamboxClient WebClient = new clsWebDreamboxClient(cProfile, string.Format("/web/movielist?dirname={0}", Uri.EscapeDataString(directory)));
                WebClient.DownloadStringCompleted += new System.Net.DownloadStringCompletedEventHandler(WebClient_Movielist_Complete);
                WebClient.DownloadStringAsync();
            }
        }

        #endregion

        #region Delete Movie
        /// <summary>
        /// Asks for confirmation, then sends "/web/moviedelete" with the escaped service reference
        /// of the current row's movie.
        /// </summary>
        private void toolStripButtonMovieDelete_Click(object sender, EventArgs e)
        {
            if (dataGridViewMovielist.CurrentCell != null)
            {
                // The bound item is cast directly to clsMovie, so the grid's DataSource must hold
                // clsMovie objects.
                clsMovie m = (clsMovie)dataGridViewMovielist.CurrentRow.DataBoundItem;

                if (MessageBox.Show(string.Format(clsLanguage.GetString("Do you really want to delete the movie '{0}'?"), m.Title), "DreamboxManagerSuite", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SetCursorInContainer(splitContainerMovielist.Panel1, Cursors.WaitCursor);
                    clsWebDreamboxClient WebClient = new clsWebDreamboxClient(cProfile, string.Format("/web/moviedelete?sRef={0}", Uri.EscapeDataString(m.ServiceReference)));
                    WebClient.DownloadStringCompleted += new System.Net.DownloadStringCompletedEventHandler(WebClient_DeleteMovie_Complete);
                    WebClient.DownloadStringAsync();
                }
            }
        }

        #region Download DeleteMovie completed
        /// <summary>
        /// Shows the web interface's state text in every successful case. The movie list is
        /// reloaded only when that state is true.
        /// </summary>
        private void WebClient_DeleteMovie_Complete(object sender, System.Net.DownloadStringCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                clsE2SimpleXMLResult result = new clsE2SimpleXMLResult(e.Result);

                MessageBox.Show(string.Format("{0}\n\n{1}",
                                clsLanguage.GetString("Webinterface response:"),
                                result.StateText),
                                "DreamboxManagerSuite",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);

                // On success, the cursor is reset only after the message box has been closed.
                SetCursorInContainer(splitContainerMovielist.Panel1, Cursors.Default);

                if (result.State)
                {
                    toolStripComboBoxLocations_SelectedIndexChanged(sender, null);
                }
            }
            else
            {
                SetCursorInContainer(splitContainerMovielist.Panel1, Cursors.Default);
                MessageBox.Show(e.Error.Message);
            }
        }

        #endregion
        #endregion

        #region Reload movieList

        private void toolStripButtonReloadMovieList_Click(object sender, EventArgs e)
        {
            getMovieList();
        }

        #endregion

        #region  Options menu

        /// <summary>
        /// Compares the deinterlace and radio visualization settings before and after the options
        /// dialog, and updates the matching menus only for values that changed.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmOptions Options = new frmOptions();

            int prevDeinterlacing = Settings.Default.VLCDeinterlace;
            int prevRadioVisu = Settings.Default.RadioVisualizations;

            if (Options.ShowDialog() == DialogResult.OK)
            {
                if (Settings.Default.VLCDeinterlace != prevDeinterlacing)
                {
                    ToolStripMenuItem menuItem;

                    // The stored setting is used as an index into the drop-down items. The old
                    // entry is unchecked and the new one checked, so exactly one stays marked, and
                    // the new item's Tag, converted to an int, is what gets applied.
                    menuItem = (ToolStripMenuItem)deinterlaceToolStripMenuItem.DropDownItems[prevDeinterlacing];
                    menuItem.Checked = false;

                    menuItem = (ToolStripMenuItem)deinterlaceToolStripMenuItem.DropDownItems[Settings.Default.VLCDeinterlace];
                    menuItem.Checked = true;

                    selectDeinterlacer(Convert.ToInt32(menuItem.Tag));
                }

                if (Settings.Default.RadioVisualizations != prevRadioVisu)
                {
                    ToolStripMenuItem menuItem;

                    menuItem = (ToolStripMenuItem)radioVisualizationToolStripMenuItem.DropDownItems[prevRadioVisu];
                    menuItem.Checked = false;

                    menuItem = (ToolStripMenuItem)radioVisualizationToolStripMenuItem.DropDownItems[Settings.Default.RadioVisualizations];
                    menuItem.Checked = true;

                    selectRadioVisuItem(Convert.ToInt32(menuItem.Tag));
                }

                if (Options.ProfileChanged)
                {
                    ComboBox profileComboBoxControl = (ComboBox)toolStripComboBoxProfiles.Control;

                    // Clearing the source before reassigning it makes the combo rebind to the
                    // current profile collection and its ProfileName members.
                    profileComboBoxControl.DataSource = null;
                    profileComboBoxControl.DisplayMember = "ProfileName";
                    profileComboBoxControl.ValueMember = "ProfileName";
                    profileComboBoxControl.DataSource = Settings.Default.Profile;
                }
            }
        }

        /// <summary>
        /// The log panel is collapsed whenever the menu item is unchecked.
        /// </summary>
        private void showFTPLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            splitContainerErrorFTPDownload.Panel2Collapsed = !showFTPLogToolStripMenuItem.Checked;
        }
        #endregion

        private void toolStripButtonProcessAllItems_Click(object sender, EventArgs e)
        {
            startFTPClient();
        }

        #region Movielist ContextMenu
        /// <summary>
        /// On a right click over a grid row, moves the selection and the current cell to the first
        /// cell of that row before opening the context menu. A click outside any row gives RowIndex
        /// -1 and opens no menu.
        /// </summary>
        private void dataGridViewMovielist_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                DataGridView.HitTestInfo TestInfo = dataGridViewMovielist.HitTest(e.X, e.Y);

                if (TestInfo.RowIndex != -1)
                {
                    // Select row when right clicked on
                    if (dataGridViewMovielist.RowCount != 0)
                    {
                        dataGridViewMovielist.CurrentCell.Selected = false;
                        dataGridViewMovielist.Rows[TestInfo.RowIndex].Cells[0].Selected = true;

                        dataGridViewMovielist.CurrentCell = dataGridViewMovielist.SelectedCells[0];
                    }
                    else
                    {
                        // With no rows, the download and stream entries are hidden before the menu
                        // opens.
                        contextMenuStripMovielist.Items["downloadToolStripMenuItem"].Visible = false;
                        contextMenuStripMovielist.Items["streamMovieToolStripMenuItem"].Visible = false;
                    }

                    contextMenuStripMovielist.Show(dataGridViewMovielist, new Point(e.X, e.Y));
                }
            }
        }
        #endregion

        #region Streammovie
        private void streamMovieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            playMovieService();
        }
        #endregion



        #region DownloadList ContextMenu
        /// <summary>
        /// The same right-click selection as the movie grid, for the transfer list. Here the menu
        /// opens only when rows exist and the click hits one of them.
        /// </summary>
        private void dataGridViewMovieDownload_MouseUp(object sender, MouseEventArgs e)
        {
            if (dataGridViewMovieDownload.RowCount != 0 && e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                DataGridView.HitTestInfo TestInfo = dataGridViewMovieDownload.HitTest(e.X, e.Y);

                if (TestInfo.RowIndex != -1)
                {
                    // Select row when right clicked on

                    dataGridViewMovieDownload.CurrentCell.Selected = false;
                    dataGridViewMovieDownload.Rows[TestInfo.RowIndex].Cells[0].Selected = true;

                    dataGridViewMovieDownload.CurrentCell = dataGridViewMovieDownload.SelectedCells[0];

                    contextMenuStripFTPList.Show(dataGridViewMovieDownload, new Point(e.X, e.Y));
                }
            }
        }
        #endregion

        #region Plugin Drawing
        /// <summary>
        /// Draws each plugin's description (column 3) under its row and grows the row to fit the
        /// measured text. It then draws the focus rectangle on the current row.
        /// </summary>
        void DataGridViewPlugins_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Spans from the left edge to the visible width of the columns, minus the horizontal
            // scroll offset.
            var boundsRect = new Rectangle(0,
                                     e.RowBounds.Top,
                                     clsCustomDataGridViewPlugins.VisibleColumnsWidth() -
                                     clsCustomDataGridViewPlugins.HorizontalScrollingOffset,
                                     e.RowBounds.Height);

            SolidBrush colour = null;
            SolidBrush highlight = null;
            // Mono leaves the inherited selection colour unset in this event.
            if (e.InheritedRowStyle.SelectionForeColor.IsEmpty) e.InheritedRowStyle.SelectionForeColor = clsCustomDataGridViewPlugins.DefaultCellStyle.SelectionForeColor;

            try
            {
                //Choose this colour
                if ((e.State & DataGridViewElementStates.Selected) ==
                    DataGridViewElementStates.Selected)
                {
                    // A selected row draws its description in the selection text colour. Other
                    // rows draw it in blue.
                    colour = new SolidBrush(e.InheritedRowStyle.SelectionForeColor);
                    highlight = colour;
                }
                else
                {
                    colour = new SolidBrush(e.InheritedRowStyle.ForeColor);
                    highlight = new SolidBrush(Color.Blue);
                }

                object descriptionValue = clsCustomDataGridViewPlugins.Rows[e.RowIndex].Cells[3].Value;

                if (descriptionValue != null)
                {
                    string value = descriptionValue.ToString();

                    //Change this font
                    using (var helperFont = new Font(Font.Name, 9, FontStyle.Regular))
                    {
                        var textBounds = boundsRect;

                        // Shifts the text to X = 20 − offset and widens it by offset − 20, so its
                        // right edge stays at boundsRect.Width whatever the scroll offset is.
                        textBounds.X -= clsCustomDataGridViewPlugins.HorizontalScrollingOffset - 20;
                        textBounds.Width += clsCustomDataGridViewPlugins.HorizontalScrollingOffset - 20;
                        // For example, with a row height of 100 and a bottom padding of 40, the
                        // text starts 65 pixels below the row top, and its height first becomes 40
                        // + 5 = 45.
                        textBounds.Y = textBounds.Y + (boundsRect.Height - e.InheritedRowStyle.Padding.Bottom + 5);

                        // subtract header line, bottom padding and some pixels for own linebreaks
                        textBounds.Height = textBounds.Height - (boundsRect.Height - e.InheritedRowStyle.Padding.Bottom - 5);
                        //Calc amount of possible rows
                        textBounds.Height = (textBounds.Height / helperFont.Height) * helperFont.Height - 5;

                        //Workaround
                        RectangleF clip = textBounds;
                        // Width plus X is the text's right edge, so the clip runs from x = 0 to
                        // that edge. With offset 0, X is 20 and the width is W − 20, which gives a
                        // clip from 0 to W.
                        clip.Width -= -clip.X;
                        clip.X = 0;
                        // The previous clip is restored after drawing, so later painting in this
                        // event is not limited to the description area.
                        var oldClip = e.Graphics.ClipBounds;
                        e.Graphics.SetClip(clip);
                        e.Graphics.DrawString(value, helperFont, highlight, textBounds);
                        e.Graphics.SetClip(oldClip);

                        SizeF sizeOfControl = new SizeF(textBounds.Width, textBounds.Height);
                        SizeF neededSize = e.Graphics.MeasureString(value, helperFont, sizeOfControl);

                        // The row height becomes the measured description height plus 35. For
                        // example, text measured at 30 pixels gives a 65-pixel row.
                        clsCustomDataGridViewPlugins.Rows[e.RowIndex].Height = (int)neededSize.Height + 35;

                    }
                }
            }
            finally
            {
                colour.Dispose();
                highlight.Dispose();
            }


            // The focus rectangle is drawn only on the row that holds the current cell.
            if (clsCustomDataGridViewPlugins.CurrentCellAddress.Y == e.RowIndex)
                e.DrawFocus(boundsRect, true);
        }
        #endregion

        #region Plugin Functions
        /// <summary>
        /// Switches to the plugin panel and, when a profile exists, loads the package list from the
        /// receiver.
        /// </summary>
        private void toolStripButtonPlugins_Click(object sender, EventArgs e)
        {
            ActivePanel = SuitePanel.Plugin;
            setPanelControls();

            if (cProfile != null)
            {
                // A new plugin list is created and filled only when the grid is still empty, so the
                // rows shown stay backed by their list.
                if (clsCustomDataGridViewPlugins.RowCount == 0)
                {
                    Pluginlist = new clsPluginList(cProfile);
                    FillPluginList();
                }
            }
        }
        /// <summary>
        /// Resets the shared list, copies the current search text and view filter into it, and
        /// starts the fill. The grid is updated later by PluginListFilledCompleted.
        /// </summary>
        private void FillPluginList()
        {
            SetCursorInContainer(splitContainerPlugin.Panel1, Cursors.WaitCursor);
            SetLoadingImageVisible(pictureBoxLoadingPlugins, true);

            Pluginlist.ClearPluginlist();
            Pluginlist.FilterString = toolStripTextBoxSearchPlugin.Text;

            // The combo index maps to a status filter: 0 all, 1 installed, 2 not installed, 3
            // updatable. Any other index, such as -1, keeps the previous filter.
            switch (toolStripComboBoxViewPluginlist.SelectedIndex)
            {
                case 0:
                    //Show all
                    Pluginlist.FilterPluginStatus = PluginStatus.None;
                    break;

                case 1:
                    //Show already installed
                    Pluginlist.FilterPluginStatus = PluginStatus.Installed;
                    break;

                case 2:
                    //Show not installed
                    Pluginlist.FilterPluginStatus = PluginStatus.NotInstalled;
                    break;

                case 3:
                    //Show installed, but with update
                    Pluginlist.FilterPluginStatus = PluginStatus.Updatable;
                    break;
            }

            // The handler is attached once per list object before the fill starts.
            Pluginlist.PluginListFilledCompleted -= new clsPluginList.PluginListFilledCompletedEventHandler(PluginListFilledCompleted);
            Pluginlist.PluginListFilledCompleted += new clsPluginList.PluginListFilledCompletedEventHandler(PluginListFilledCompleted);
            Pluginlist.fillPluginList();
        }
        /// <summary>
        /// Called when the fill finishes. It ends the busy state, then either shows the list sorted
        /// by column 0 ascending or shows the error text.
        /// </summary>
        private void PluginListFilledCompleted(object sender, PluginListEventArgs e)
        {
            SetLoadingImageVisible(pictureBoxLoadingPlugins, false);
            SetCursorInContainer(splitContainerPlugin.Panel1, Cursors.Default);

            if (e.ResultState == TelnetInterfaceResultState.Success)
            {
                DataGridViewPluginsDataSource(Pluginlist.getAvailablePlugins(0, 0));
            }
            else
            {
                MessageBox.Show(e.ResultString, "DreamboxManagerSuite", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Lets DataGridViewPluginsDataSource re-invoke itself on the thread that owns the grid.
        /// </summary>
        delegate void SetDataGridViewPluginsDataSourceCallback(List<clsPlugin> list);
        /// <summary>
        /// Binds the list on the grid's thread, marshalling through Invoke when called from another
        /// thread. Any exception from Invoke is discarded, and the list is then not shown.
        /// </summary>
        private void DataGridViewPluginsDataSource(List<clsPlugin> list)
        {
            if (clsCustomDataGridViewPlugins.InvokeRequired)
            {
                SetDataGridViewPluginsDataSourceCallback d = new SetDataGridViewPluginsDataSourceCallback(DataGridViewPluginsDataSource);
                try
                {
                    this.Invoke(d, new object[] { list });
                }
                catch { }
            }
            else
            {
                clsCustomDataGridViewPlugins.DataSource = list;

                //Find old row, select it and set first displayed row to selected row
                if (Pluginlist.RowIndex != 0 && list.Count > Pluginlist.RowIndex)
                {
                    clsCustomDataGridViewPlugins.CurrentCell.Selected = false;
                    clsCustomDataGridViewPlugins.Rows[Pluginlist.RowIndex].Selected = true;
                    // The row's own cell, as under Mono SelectedCells[0] may still be in the old row.
                    clsCustomDataGridViewPlugins.CurrentCell = clsCustomDataGridViewPlugins.Rows[Pluginlist.RowIndex].Cells[0];
                    clsCustomDataGridViewPlugins.FirstDisplayedScrollingRowIndex = Pluginlist.RowIndex;
                    // Reset after use, so later fills do not jump back to this row.
                    Pluginlist.RowIndex = 0;
                }

                //Update Sortdir
                clsCustomDataGridViewPlugins.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
            }
        }

        /// <summary>
        /// Only columns 0 and 2 sort. A click toggles the clicked column between the first argument
        /// 1 with a descending glyph and 0 with an ascending glyph, and clears the other column's
        /// glyph.
        /// </summary>
        private void clsCustomDataGridViewPlugins_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == 0 || e.ColumnIndex == 2)
            {
                clsCustomDataGridViewPlugins.Columns[(e.ColumnIndex == 0) ? 2 : 0].HeaderCell.SortGlyphDirection = SortOrder.None;

                if (clsCustomDataGridViewPlugins.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection == SortOrder.Ascending)
                {
                    clsCustomDataGridViewPlugins.DataSource = Pluginlist.getAvailablePlugins(1, e.ColumnIndex);
                    clsCustomDataGridViewPlugins.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                else
                {
                    clsCustomDataGridViewPlugins.DataSource = Pluginlist.getAvailablePlugins(0, e.ColumnIndex);
                    clsCustomDataGridViewPlugins.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
            }

            // Repaints the whole grid, including the descriptions drawn in row post-paint.
            clsCustomDataGridViewPlugins.Invalidate();

        }
        #region Viewmodes
        /// <summary>
        /// Applies the chosen filter and the current search text to the already loaded list and
        /// rebinds it. No new request is sent to the receiver.
        /// </summary>
        private void toolStripComboBoxViewPluginlist_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Do nothing when pluginlist is not initialized to connection
            if (Pluginlist != null)
            {

                switch (toolStripComboBoxViewPluginlist.SelectedIndex)
                {
                    case 0:
                        //Show all
                        Pluginlist.FilterPluginStatus = PluginStatus.None;
                        break;

                    case 1:
                        //Show already installed
                        Pluginlist.FilterPluginStatus = PluginStatus.Installed;
                        break;

                    case 2:
                        //Show not installed
                        Pluginlist.FilterPluginStatus = PluginStatus.NotInstalled;
                        break;

                    case 3:
                        //Show installed, but with update
                        Pluginlist.FilterPluginStatus = PluginStatus.Updatable;
                        break;
                }

                Pluginlist.FilterString = toolStripTextBoxSearchPlugin.Text;
                clsCustomDataGridViewPlugins.DataSource = Pluginlist.getAvailablePlugins(0, 0);
            }
        }
        #endregion

        /// <summary>
        /// With a real sender (the button), a new list replaces the old one and the search and view
        /// are reset. With a null sender (after an install, removal or upgrade), the current filter
        /// is kept, and in the "all" view the current row is remembered.
        /// </summary>
        private void toolStripButtonReloadPluginlist_Click(object sender, EventArgs e)
        {
            if (cProfile != null)
            {
                //Clear (a profile chosen on a first start finds no list yet)
                if (Pluginlist == null) Pluginlist = new clsPluginList(cProfile);
                Pluginlist.ClearPluginlist();
                Pluginlist.RowIndex = 0;

                //Clear FilterString and set "all" when reload button clicked and sender not null
                if(sender != null)
                {
                    // A new list object, so a profile change reloads from the newly selected receiver.
                    Pluginlist = new clsPluginList(cProfile);
                    toolStripTextBoxSearchPlugin.Text = "";
                    // Setting index 0 can raise the view combo's change handler against the new,
                    // still empty list before FillPluginList runs.
                    toolStripComboBoxViewPluginlist.SelectedIndex = 0;
                }
                //Try to select selected item when view is "show all" and pluginlist is reloaded
                else if(Pluginlist.FilterPluginStatus == PluginStatus.None)
                {
                    try
                    {
                        // Throws when there is no current row, and then the saved index falls back
                        // to 0.
                        Pluginlist.RowIndex = clsCustomDataGridViewPlugins.CurrentRow.Index;
                    }
                    catch
                    {
                        Pluginlist.RowIndex = 0;
                    }
                }

                // Unbinding first keeps the grid from showing the cleared list while the fill
                // runs.
                clsCustomDataGridViewPlugins.DataSource = null;
                FillPluginList();
            }
        }

        #region Install/remove Package

        /// <summary>
        /// Wraps the value in single quotes and replaces each embedded quote with '\'', closing and
        /// reopening the quoted part. For example, O'Brien becomes 'O'\''Brien', and null becomes
        /// ''.
        /// </summary>
        private static string QuoteShellArgument(string value)
        {
            return "'" + (value ?? "").Replace("'", "'\\''") + "'";
        }

        private void toolStripButtonImageUpgrade_Click(object sender, EventArgs e)
        {
            IPKGUpGrade();
        }

        /// <summary>
        /// Runs an upgrade command after confirmation. On success it reloads with a null sender, so
        /// the current filter and row are kept.
        /// </summary>
        private void IPKGUpGrade()
        {
            if (MessageBox.Show(clsLanguage.GetString("Do you really want to upgrade your image?"), "DreamboxManagerSuite", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                frmIPKG IPKG = new frmIPKG(cProfile, TelnetInterfaceCommandType.Upgrade, "");

                IPKG.ShowDialog();

                if (IPKG.ReturnValue)
                {
                    toolStripButtonReloadPluginlist_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Allowed only for packages that are not installed or that have an update. Both cases run
        /// the same "ipkg install" command, and only the confirmation text differs.
        /// </summary>
        private void toolStripButtonInstallPackage_Click(object sender, EventArgs e)
        {
            if (clsCustomDataGridViewPlugins.CurrentCell != null)
            {
                clsPlugin currentPlugin = (clsPlugin)clsCustomDataGridViewPlugins.CurrentRow.DataBoundItem;

                if (currentPlugin.Status == PluginStatus.NotInstalled || currentPlugin.Status == PluginStatus.Updatable)
                {
                    string query = "";

                    if (currentPlugin.Status == PluginStatus.NotInstalled)
					{
						query = string.Format(clsLanguage.GetString("Do you really want to install the package\n\n{0}?"), currentPlugin.Name);
					}
					else
					{
						query = string.Format(clsLanguage.GetString("Do you really want to update the package\n\n{0}?"), currentPlugin.Name);
					}

                    if (MessageBox.Show(query, "DreamboxManagerSuite", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The name is quoted, so spaces or quotes in it stay one argument.
                        string pCommand = string.Format("ipkg install {0}", QuoteShellArgument(currentPlugin.Name));

                        frmIPKG IPKG = new frmIPKG(cProfile, TelnetInterfaceCommandType.SingleCommand, pCommand);

                        IPKG.ShowDialog();

                        if (IPKG.ReturnValue)
                        {
                            toolStripButtonReloadPluginlist_Click(null, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removal is offered for every status except NotInstalled, including packages installed
        /// but not from the server.
        /// </summary>
        private void toolStripButtonUninstallPackage_Click(object sender, EventArgs e)
        {
            if (clsCustomDataGridViewPlugins.CurrentCell != null)
            {
                clsPlugin currentPlugin = (clsPlugin)clsCustomDataGridViewPlugins.CurrentRow.DataBoundItem;

                if (currentPlugin.Status != PluginStatus.NotInstalled)
                {
                    if (MessageBox.Show(string.Format(clsLanguage.GetString("Do you really want to remove the package\n\n{0}?"), currentPlugin.Name), "DreamboxManagerSuite", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        string pCommand = string.Format("ipkg remove {0}", QuoteShellArgument(currentPlugin.Name));

                        frmIPKG IPKG = new frmIPKG(cProfile, TelnetInterfaceCommandType.SingleCommand, pCommand);

                        IPKG.ShowDialog();

                        if (IPKG.ReturnValue)
                        {
                            toolStripButtonReloadPluginlist_Click(null, null);
                        }
                    }
                }
            }
        }

        private void toolStripButtonInstallPackageFromLocalFile_Click(object sender, EventArgs e)
        {
            openFileDialogIPK.FileName = "";
            openFileDialogIPK.Title = clsLanguage.GetString("Install IPK-File");

            if (openFileDialogIPK.ShowDialog() == DialogResult.OK)
            {
                UploadAndInstallPackage(openFileDialogIPK.FileName);
            }
        }

        /// <summary>
        /// Uploads a local .ipk to /tmp through a modal upload dialog, then installs it from there.
        /// The uploaded file is deleted only after a successful install, and it stays in /tmp
        /// otherwise.
        /// </summary>
        private void UploadAndInstallPackage(string localfile)
        {
            // Keeps only the file name of the local path (C:\pkgs\foo.ipk on Windows,
            // /home/u/foo.ipk under mono), so it becomes /tmp/foo.ipk.
            string ftpRemoteFile = string.Format("/tmp/{0}", Path.GetFileName(localfile));
            // The same UTF-8-to-default-encoding step used for movie uploads is applied to the
            // remote path.
            byte[] b = Encoding.UTF8.GetBytes(ftpRemoteFile);

            frmUploadingFile fU = new frmUploadingFile(localfile, Encoding.Default.GetString(b), cProfile);
            fU.ShowDialog();

            if (fU.FTPResult == FTPResult.Success)
            {
                string pCommand = string.Format("ipkg install {0}", QuoteShellArgument(ftpRemoteFile));

                frmIPKG IPKG = new frmIPKG(cProfile, TelnetInterfaceCommandType.SingleCommand, pCommand);

                IPKG.ShowDialog();

                if (IPKG.ReturnValue)
                {
                    clsFTPClient.FTPDeleteFile(ftpRemoteFile, cProfile);
                    toolStripButtonReloadPluginlist_Click(null, null);
                }
            }
        }
        #endregion

        /// <summary>
        /// Accepts the drag only when the first file ends in ".ipk". The check is case-sensitive,
        /// so "a.IPK" leaves the effect at None.
        /// </summary>
        private void clsCustomDataGridViewPlugins_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

                if (files.Length != 0 && files[0].EndsWith(".ipk"))
                {
                    e.Effect = DragDropEffects.All;
                }
            }
        }
        /// <summary>
        /// Only the first dropped file is used, and it must pass the same ".ipk" check and a
        /// confirmation before the upload and install.
        /// </summary>
        private void clsCustomDataGridViewPlugins_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

                if (files.Length != 0)
                {
                    string file = files[0];

                    if (file.EndsWith(".ipk") &&
                        MessageBox.Show(string.Format(clsLanguage.GetString("Do you really want to install the package\n\n{0}?"), file), "DreamboxManagerSuite", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        UploadAndInstallPackage(file);
                    }
                }
            }
        }

        #region Evaluate status

        /// <summary>
        /// Shows or hides the install, update and remove commands to match the current package's
        /// status. Statuses with no case here, such as None, leave the controls unchanged.
        /// </summary>
        private void clsCustomDataGridViewPlugins_CurrentCellChanged(object sender, EventArgs e)
        {
            if (clsCustomDataGridViewPlugins.CurrentCell != null)
            {
                clsPlugin currentPlugin = (clsPlugin)clsCustomDataGridViewPlugins.CurrentRow.DataBoundItem;

                switch (currentPlugin.Status)
                {
                    case PluginStatus.Installed:
                    case PluginStatus.InstalledButNotFromServer:
                        // Chained assignments set the toolbar button and the menu item to the same
                        // value, so the two always agree.
                        installPackageToolStripMenuItem.Visible = toolStripButtonInstallPackage.Enabled = false;
                        toolStripButtonUninstallPackage.Enabled = toolStripMenuItemSep.Visible = uninstallPackageToolStripMenuItem.Visible = true;
                        installPackageToolStripMenuItem.Text = toolStripButtonInstallPackage.ToolTipText = clsLanguage.GetString("Install package");
                        break;

                    case PluginStatus.NotInstalled:
                        toolStripButtonUninstallPackage.Enabled = toolStripMenuItemSep.Visible = uninstallPackageToolStripMenuItem.Visible = false;
                        toolStripButtonInstallPackage.ToolTipText = installPackageToolStripMenuItem.Text = clsLanguage.GetString("Install package");
                        toolStripButtonInstallPackage.Enabled = installPackageToolStripMenuItem.Visible = true;
                        break;

                    case PluginStatus.Updatable:
                        installPackageToolStripMenuItem.Visible = toolStripButtonInstallPackage.Enabled = true;
                        toolStripButtonUninstallPackage.Enabled = toolStripMenuItemSep.Visible = uninstallPackageToolStripMenuItem.Visible = true;
                        toolStripButtonInstallPackage.ToolTipText = installPackageToolStripMenuItem.Text = clsLanguage.GetString("Update package");
                        break;
                }
            }
        }



        #endregion

        /// <summary>
        /// On a right click over a row, moves the selection and the current cell to that row's
        /// first cell and opens the plugin context menu. The current-cell change then updates which
        /// package commands are shown.
        /// </summary>
        private void clsCustomDataGridViewPlugins_MouseUp(object sender, MouseEventArgs e)
        {
            if (clsCustomDataGridViewPlugins.RowCount != 0 && e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                DataGridView.HitTestInfo TestInfo = clsCustomDataGridViewPlugins.HitTest(e.X, e.Y);

                if (TestInfo.RowIndex != -1)
                {
                    clsCustomDataGridViewPlugins.CurrentCell.Selected = false;
                    clsCustomDataGridViewPlugins.Rows[TestInfo.RowIndex].Cells[0].Selected = true;

                    // The clicked cell itself, as under Mono SelectedCells[0] may still be in the old row.
                    clsCustomDataGridViewPlugins.CurrentCell = clsCustomDataGridViewPlugins.Rows[TestInfo.RowIndex].Cells[0];

                    contextMenuStripPlugins.Show(clsCustomDataGridViewPlugins, new Point(e.X, e.Y));
                }
            }
        }
        #endregion
    }
}
