/*
 * Runs the form's FTP transfer queue, a grid of downloads and uploads that one BackgroundWorker
 * works through one row at a time. Rows come from the toolbar button, from a movie dropped on the
 * grid, or from a movie dragged out to Explorer. In that last case an empty marker file and
 * per-drive FileSystemWatchers reveal the folder it was dropped in. startFTPClient takes the first
 * waiting row from GetFTPItem, which also settles clashes with existing target files, and starts
 * the worker. RunWorkerCompleted records the result and starts the next row, so the queue runs
 * until it is empty or cancel-all is set. Shared state is FTPRow, the row in transfer, plus the
 * cancel flag, the default clash action and the drag-and-drop fields.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using DreamboxManagerSuite.Classes;
using DreamboxManagerSuite.Forms;


namespace DreamboxManagerSuite
{
    public partial class frmMain : Form
    {
        #region FTP-Clients

        #region Download FTP-Client

        #region Normal Movielist (Download)
        /// <summary>
        /// Draws transfer details under a row whose progress cell holds a progress object: elapsed
        /// and remaining time, a 150-pixel progress bar with its percentage, and the byte count
        /// with speed, laid out left to right. Rows without progress get the template height back,
        /// so rows that stop transferring shrink again.
        /// </summary>
        private void dataGridViewMovieDownload_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // The row rectangle spans only the visible columns, shortened by the horizontal scroll
            // offset, so the focus frame and the text offsets below follow the scrolled view.
            Rectangle rectRow = new Rectangle(0,
                                            e.RowBounds.Top,
                                            dataGridViewMovieDownload.VisibleColumnsWidth() - dataGridViewMovieDownload.HorizontalScrollingOffset,
                                            e.RowBounds.Height);

            // Mono leaves the inherited selection colour unset in this event.
            if (e.InheritedRowStyle.SelectionForeColor.IsEmpty) e.InheritedRowStyle.SelectionForeColor = dataGridViewMovieDownload.DefaultCellStyle.SelectionForeColor;
            // The three brushes are disposed together at the end of the block; timebrush paints
            // the detail text of unselected rows in blue.
            using (SolidBrush forecolorbrush = new SolidBrush(e.InheritedRowStyle.ForeColor), forecolorbrushSelected = new SolidBrush(e.InheritedRowStyle.SelectionForeColor), timebrush = new SolidBrush(Color.Blue))
            {
                SolidBrush rowforebrush;

                // Selected rows draw their detail text in the selection fore colour so it stays
                // readable on the highlight.
                if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                {
                    rowforebrush = forecolorbrushSelected;
                }
                else
                {
                    rowforebrush = timebrush;
                }

                // The painter reads the progress object from the row's third cell; it is null when
                // no transfer is shown for the row, which selects the else branch below.
                Object progressValue = dataGridViewMovieDownload.Rows[e.RowIndex].Cells[2].Value;
                if (progressValue != null)
                {
                    clsFTPProgressChanged ftpprogresschanged = (clsFTPProgressChanged)progressValue;

                    string timestring_elapsed = string.Format("{0} {1}", ftpprogresschanged.ElapsedTime, clsLanguage.GetString("elapsed"));

                    string timestring_remain = string.Format("{0} {1}", ftpprogresschanged.RemainTime, clsLanguage.GetString("remain"));

                    string speedstring = ftpprogresschanged.DownloadSpeed;

                    string downloadedstring = string.Format("{0} ({1})", ftpprogresschanged.DownloadedBytes, speedstring);
                    
                    int percent = ftpprogresschanged.DownloadedPercent;

                    using (Font timefont = new Font(Font.Name, 9, FontStyle.Regular))
                    {
                        // The incoming clip is saved because each text piece sets its own clip; it
                        // is restored once all pieces are drawn.
                        RectangleF clipBounds = e.Graphics.ClipBounds;

                        int timespace = 5;
                        int spacestart = rectRow.Height - e.InheritedRowStyle.Padding.Bottom + 10;
                        // offstart is a running negative X: each piece's X becomes 0 minus
                        // offstart, so with no scrolling the first piece starts at X 50. Example:
                        // scroll offset 0 and an elapsed text 80 pixels wide put elapsed at X 50
                        // and remaining at X 50 + 80 + 5 = 135.
                        int offstart = dataGridViewMovieDownload.HorizontalScrollingOffset - 50;

                        SizeF elapsedsize = e.Graphics.MeasureString(timestring_elapsed, timefont);
                        Rectangle elapsedrect = rectRow;

                        elapsedrect.X -= offstart;

                        // One extra pixel of width keeps the rounding of the measured width from
                        // cutting off the last character.
                        elapsedrect.Width = Convert.ToInt32(elapsedsize.Width) + 1;

                        elapsedrect.Y += spacestart;
                        elapsedrect.Height = timefont.Height + 1;

                        RectangleF elapsedclip = elapsedrect;
                        // Subtracting the negative X widens the clip by X, then the clip is moved
                        // to 0, so it runs from the row's left edge to the text's right edge; with
                        // X 50 and width 80 it covers 0 to 130.
                        elapsedclip.Width -= -elapsedclip.X;
                        elapsedclip.X = 0;

                        e.Graphics.SetClip(elapsedclip);
                        e.Graphics.DrawString(timestring_elapsed, timefont, rowforebrush, elapsedrect);
                        
                        // The next piece starts after this one plus the gap.
                        offstart -= elapsedrect.Width + timespace;

                        SizeF remainsize = e.Graphics.MeasureString(timestring_remain, timefont);
                        Rectangle remainrect = rectRow;

                        remainrect.X -= offstart;

                        remainrect.Width = Convert.ToInt32(remainsize.Width) + 1;
                        remainrect.Y += spacestart;
                        remainrect.Height = timefont.Height + 1;

                        RectangleF remainclip = remainrect;
                        remainclip.Width -= -remainclip.X;
                        remainclip.X = 0;
                        
                        e.Graphics.SetClip(remainclip);
                        e.Graphics.DrawString(timestring_remain, timefont, rowforebrush, remainrect);
                        
                        offstart -= remainrect.Width + timespace;

                        // The progress bar has a fixed 150 by 13 pixel box, whatever the widths of
                        // the texts around it.
                        Rectangle percentrect = rectRow;

                        percentrect.X -= offstart;
                        percentrect.Width = 150;
                        percentrect.Y += spacestart;
                        percentrect.Height = 13;

                        String percentstring = String.Format("{0} %", percent);
                        Rectangle progressrect = percentrect;

                        // Create gradient effect for the inner height of the rectangle
                        GraphicsPath clippath = new GraphicsPath();
                        clippath.AddRectangle(progressrect);

                        // The whole bar is first filled green; the unfinished part is then painted
                        // over in grey, so only the done share stays green.
                        using (LinearGradientBrush greenbrush = new LinearGradientBrush(progressrect, Color.MediumSeaGreen, Color.LightGreen, LinearGradientMode.Vertical))
                        {
                            // A triangular blend at 0.5 puts the second colour in the middle of
                            // the height, giving a raised look.
                            greenbrush.SetBlendTriangularShape(0.5f);
                            e.Graphics.SetClip(new RectangleF(progressrect.X, progressrect.Y, progressrect.Width, progressrect.Height));
                            e.Graphics.FillPath(greenbrush, clippath);
                            e.Graphics.ResetClip();
                        }

                        if (percent != 100)
                        {
                            using (LinearGradientBrush whitebrush = new LinearGradientBrush(progressrect, Color.LightGray, Color.WhiteSmoke, LinearGradientMode.Vertical))
                            {
                                whitebrush.SetBlendTriangularShape(0.5f);
                                // The grey part starts at the done fraction of the width. Example:
                                // width 150 and 40 percent give a grey clip starting at X + 60 and
                                // 90 pixels wide.
                                RectangleF donepart = new RectangleF(progressrect.X + ((float)progressrect.Width * percent / 100),
                                                            progressrect.Y,
                                                            ((float)progressrect.Width * (100 - percent) / 100),
                                                            progressrect.Height);
                                e.Graphics.SetClip(donepart);
                                e.Graphics.FillPath(whitebrush, clippath);
                                e.Graphics.ResetClip();
                            }
                        }
                        using (Pen forepen = new Pen(Color.Gray, 1))
                        {
                            
                            if (percent != 100)
                            {
                                // Two grey lines mark the boundary between done and open parts and
                                // the bar's right end, each shifted by half a pixel.
                                float xseperator = progressrect.X + ((float)progressrect.Width * percent / 100) - 0.5f;
                                float xseperatorend = progressrect.X + ((float)progressrect.Width * 100 / 100) - 0.5f;
                                e.Graphics.SetClip(clippath);
                                e.Graphics.DrawLine(forepen, xseperator, progressrect.Y - 0.5f, xseperator, progressrect.Y + progressrect.Height - 0.5f);
                                e.Graphics.DrawLine(forepen, xseperatorend, progressrect.Y - 0.5f, xseperatorend, progressrect.Y + progressrect.Height - 0.5f);
                                e.Graphics.ResetClip();
                            }
                            
                            // The outline path is moved a tenth of a pixel up and left before it
                            // is drawn; the matrix is disposed right after use.
                            Matrix m = new Matrix();
                            m.Translate(-0.1f, -0.1f);
                            clippath.Transform(m);
                            m.Dispose();
                            e.Graphics.DrawPath(forepen, clippath);
                        }
                        clippath.Dispose();
                        SizeF percentsize = e.Graphics.MeasureString(percentstring, timefont);
                        // The percentage text is centred in the bar, offset by one pixel right and
                        // down.
                        RectangleF percentrectangle = new RectangleF(progressrect.X + 1 + (float)progressrect.Width / 2 - percentsize.Width / 2,
                                                            progressrect.Y + 1 + (float)progressrect.Height / 2 - percentsize.Height / 2,
                                                            percentsize.Width,
                                                            percentsize.Height);
                        e.Graphics.DrawString(percentstring, timefont, Brushes.Black, percentrectangle);
                        
                        offstart -= percentrect.Width + timespace;

                        SizeF speedsize = e.Graphics.MeasureString(downloadedstring, timefont);
                        Rectangle speedrect = rectRow;

                        speedrect.X -= offstart;

                        speedrect.Width = Convert.ToInt32(speedsize.Width) + 1;
                        speedrect.Y += spacestart;
                        speedrect.Height = timefont.Height + 1;

                        RectangleF speedclip = speedrect;
                        speedclip.Width -= -speedclip.X;
                        speedclip.X = 0;

                        e.Graphics.SetClip(speedclip);
                        e.Graphics.DrawString(downloadedstring, timefont, rowforebrush, speedrect);
                        
                        // The row height is set to one text line plus 40 pixels so the details
                        // below the cells have room; measuring any string yields the font's line
                        // height.
                        SizeF rowheight = e.Graphics.MeasureString("dummy", timefont);
                        dataGridViewMovieDownload.Rows[e.RowIndex].Height = (int)rowheight.Height + 40;
                        
                        // Restores the clip saved at the start so later grid painting is not cut
                        // to the last text piece.
                        e.Graphics.SetClip(clipBounds);
                    }
                }
                else
                {
                    // Rows whose progress RunWorkerCompleted cleared fall back to the normal
                    // height.
                    dataGridViewMovieDownload.Rows[e.RowIndex].Height = dataGridViewMovieDownload.RowTemplate.Height;
                }
            }
            // The focus frame is drawn only for the current row, over the visible-columns
            // rectangle.
            if (dataGridViewMovieDownload.CurrentCellAddress.Y == e.RowIndex)
            {
                e.DrawFocus(rectRow, true);
            }
        }
        #endregion

        #region FileSystemWatcher-Configuration
        /// <summary>
        /// creates FTP-filesystemwatchers
        /// </summary>
        private void InitializeFTPFileSystemWatchers()
        {
            // One watcher is created per existing logical drive, because the folder Explorer drops
            // into can be on any drive.
            // Only the Windows shell's drop creates the marker file; elsewhere the logical drives are
            // mount points such as /proc, which cannot be watched.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;
            // Drives whose root does not exist as a directory, for example an empty removable
            // drive, are skipped, since a watcher needs an existing path.
            String[] drives = Environment.GetLogicalDrives();

            foreach (String dr in drives)
            {
                if (Directory.Exists(dr))
                {
                    // Each watcher reports only file creations whose names end in the marker
                    // suffix, in the drive root and every folder below it, and hands them to
                    // ftpFileSystemWatcher_FileCreated.
                    System.IO.FileSystemWatcher ftpFileSystemWatcher = new System.IO.FileSystemWatcher(dr);
                    ftpFileSystemWatcher.Created += new System.IO.FileSystemEventHandler(ftpFileSystemWatcher_FileCreated);
                    ftpFileSystemWatcher.Filter = "*_dbmstempfile.dbms";
                    ftpFileSystemWatcher.IncludeSubdirectories = true;
                    ftpFileSystemWatcher.EnableRaisingEvents = true;
                    ftpFileSystemWatcher.NotifyFilter = (System.IO.NotifyFilters.FileName);
                }
            }
        }

        /// <summary>
        /// if a drag-drop-file is created by windows explorer, remember the target folder
        /// </summary>
        /// <param name="sender">filesystemWatcher</param>
        /// <param name="e">filesystem event</param>
        private void ftpFileSystemWatcher_FileCreated(object sender, System.IO.FileSystemEventArgs e)
        {
            // The handler acts only while a movie drag started in this form is running; marker
            // files created at other times are ignored.
            if (DragDropMovieForDownload)
            {
                // The target path is cleared first, so a copy that cannot be deleted leaves no
                // folder recorded.
                DragDropMoviePathAddToDownloadlist = "";

                string filename = e.FullPath;

                // The drag source marker itself is left for Explorer to copy; only its copy is removed.
                if (!DragDropMovieTempFilename.Equals(filename) && File.Exists(filename))
                {
                    bool deleted = false;
                    int counter = 0;
                    // Explorer may still hold the new copy open, so deletion is retried with a 1
                    // ms pause, up to 101 tries (counter 1 to 101); a file that never gets deleted
                    // is not taken as the drop target.
                    while (!deleted && counter <= 100)
                    {
                        counter++;
                        try
                        {
                            File.Delete(filename);
                            deleted = true;
                        }
                        catch {
                            System.Threading.Thread.Sleep(1);
                        }
                    }

                    // Only a copy whose file name equals the marker's own name counts, so marker
                    // files of other drags with the same suffix do not set the folder.
                    if (deleted)
                        if (Path.GetFileName(DragDropMovieTempFilename).Equals(Path.GetFileName(filename)))
                        {
                            // The copy's folder is where the user dropped;
                            // dataGridViewMovielist_MouseMove reads it after DoDragDrop returns.
                            DragDropMoviePathAddToDownloadlist = Path.GetDirectoryName(filename);
                        }
                }

                
            }
        }
        #endregion

        #region FTPWorker
        /// <summary>
        /// Dieser Handler wird aufgerufen, wenn wir einen Fortschrittsbericht erhalten. Er verarbeitet die Ereignisdaten.
        /// </summary>
        /// <param name="sender">FTP-Worker</param>
        /// <param name="e">contains changes in progressbar</param>
        private void bgDownloadFTPMovieFileWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The worker reports two kinds of state: log messages, appended to the FTP log in
            // their own colour, and progress objects, stored in the running row.
            if (e.UserState.GetType() == typeof(clsFTPTransferMessages))
            {
                clsFTPTransferMessages message = (clsFTPTransferMessages)e.UserState;
                this.richTextBoxFTPLog.SelectionColor = message.TextColor;
                this.richTextBoxFTPLog.AppendText(message.MessageText);
                this.richTextBoxFTPLog.ScrollToCaret();
            }
            else
            {
                // With no running row there is nothing to attach the progress to, and the report
                // is dropped.
                if (FTPRow != null)
                {
                    clsFTPProgressChanged progress = (clsFTPProgressChanged)e.UserState;
                    // Storing the object and invalidating the row makes RowPostPaint redraw the
                    // bar and details with the new values.
                    FTPRow.Cells["DownloadProgress"].Value = progress;
                    dataGridViewMovieDownload.InvalidateRow(FTPRow.Index);
                }
            }
        }

        /// <summary>
        /// This event handler deals with the results of the background operation.
        /// </summary>
        /// <param name="sender">FTP-Worker</param>
        /// <param name="e">contains the result of the ftp-transfer</param>
        private void bgDownloadFTPMovieFileWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after DoWork ends; FTPRow is still the row DoWork transferred.
            bool deleteitem = false;
            // e.Result holds the FTPResult code that DoWork stored.
            FTPResult result = (FTPResult)e.Result;

            switch (result)
            {
                case (FTPResult.Success):
                    FTPRow.Cells["Status"].Value = DownloadStatus.Finished;
                    FTPRow.Cells["DisplayStatus"].Value = clsLanguage.GetString("Finished");
                    FTPRow.Cells["DisplayStatus"].Style.ForeColor = Color.Green;
                    // With this setting on, finished rows leave the list instead of staying as
                    // Finished.
                    if (DreamboxManagerSuite.Properties.Settings.Default.DeleteItemsFromFTPList)
                    {
                        deleteitem = true;
                    }
                    break;
                case (FTPResult.Abort):
                    // A row the user asked to remove during its transfer was marked
                    // DeleteAfterAborted before cancelling; the mark must be read before Status is
                    // overwritten with Aborted, or the row would stay in the list.
                    if ((DownloadStatus)FTPRow.Cells["Status"].Value == DownloadStatus.DeleteAfterAborted)
                    {
                        deleteitem = true;
                    }
                    FTPRow.Cells["Status"].Value = DownloadStatus.Aborted;
                    FTPRow.Cells["DisplayStatus"].Value = clsLanguage.GetString("User aborted");
                    FTPRow.Cells["DisplayStatus"].Style.ForeColor = Color.Red;
                    break;
                case (FTPResult.Error):
                    FTPRow.Cells["Status"].Value = DownloadStatus.Error;
                    FTPRow.Cells["DisplayStatus"].Value = clsLanguage.GetString("Error!");
                    FTPRow.Cells["DisplayStatus"].Style.ForeColor = Color.Red;
                    break;
            }
            // Rows that stay have their progress cleared, which makes the painter hide the bar and
            // restore the normal row height.
            if (deleteitem)
            {
                dataGridViewMovieDownload.Rows.RemoveAt(FTPRow.Index);
            }
            else
            {
                FTPRow.Cells["DownloadProgress"].Value = null;
                dataGridViewMovieDownload.InvalidateRow(FTPRow.Index);
            }

            // Unless cancel-all was pressed, the next waiting row is picked and the worker
            // restarted, chaining the transfers; GetFTPItem may show dialogs here. With
            // cancel-all, FTPRow is cleared and the queue stops until startFTPClient runs again.
            if (!boolCancelAllDownloads)
            {
                FTPRow = GetFTPItem();

                if (FTPRow != null)
                    bgDownloadFTPMovieFileWorker.RunWorkerAsync(FTPRow);
            }
            else
            {
                FTPRow = null;
            }
        }

        /// <summary>
        /// dowork event handler. transfers the file of the given row
        /// </summary>
        /// <param name="sender">FTP-Worker</param>
        /// <param name="e">info container, includes filenames</param>
        private void bgDownloadFTPMovieFileWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and reads the cells of the row passed as argument.
            DataGridViewRow thisdownloadrow = (DataGridViewRow)e.Argument;

            string loc_filename = (string)thisdownloadrow.Cells["LocalFilename"].Value;
            string rem_filename = (string)thisdownloadrow.Cells["RemoteFilename"].Value;

            clsFTPClient ftpclient = new clsFTPClient(this.cProfile, this.bgDownloadFTPMovieFileWorker);
            
            FTPType ftptype = (FTPType)thisdownloadrow.Cells["Type"].Value;
            clsFTPResult result;

            if (ftptype == FTPType.Download)
            {
                // Resume is 1 when GetFTPItem chose to continue an existing target, else 0.
                int res = (int)thisdownloadrow.Cells["Resume"].Value;
                long resumesize = 0;

                // For a resumed download the local file's current length is the start offset; if
                // the file is gone the download starts at 0.
                if (res == 1)
                {
                    FileInfo fi = new FileInfo(loc_filename);

                    try
                    {
                        resumesize = fi.Length;
                    }
                    catch (FileNotFoundException)
                    {
                        resumesize = 0;
                    }
                    
                }
                
                result = ftpclient.Download(loc_filename, rem_filename, resumesize);
            }
            else // must be upload
            {
                int res = (int)thisdownloadrow.Cells["Resume"].Value;
                long resumesize = 0;

                if (res == 1)
                {
                    // For a resumed upload the remote file's size is the start offset; a size of
                    // -1 means the remote file does not exist and becomes offset 0.
                    resumesize = clsFTPClient.GetFTPFileSize(rem_filename, this.cProfile);
                }

                result = ftpclient.Upload(loc_filename, rem_filename, resumesize == -1 ? 0 : resumesize);
            }

            // Only the FTPResult code is passed on to RunWorkerCompleted.
            e.Result = result.Result;
        }
        #endregion

        #region DownloadPanel - Listmanagement
        /// <summary>
        /// Queues the selected movie for download to a file picked in a save dialog, then starts
        /// the queue if it is idle.
        /// </summary>
        private void toolStripButtonAddMovieToDownloadList_Click(object sender, EventArgs e)
        {
            if (dataGridViewMovielist.CurrentCell != null)
            {
                clsMovie movie = (clsMovie)dataGridViewMovielist.CurrentRow.DataBoundItem;

                // The part of the remote path after the last slash becomes the suggested local
                // name; with no slash LastIndexOf gives -1 and the whole name is used.
                string filename = movie.FileName.Substring(movie.FileName.LastIndexOf("/") + 1);

                saveFileDialogMovieFile.FileName = filename;
                saveFileDialogMovieFile.Title = clsLanguage.GetString("Download movie");

                if (saveFileDialogMovieFile.ShowDialog() == DialogResult.OK)
                {
                    // seems to fix a problem with missing umlauts while transfering
                    byte[] filenameoutput = System.Text.Encoding.UTF8.GetBytes(movie.FileName); // in remote filesystem

                    // The UTF-8 bytes of the remote name are read back with the system default
                    // encoding, so a non-ASCII character turns into the characters of its UTF-8
                    // bytes; ü, two bytes in UTF-8, becomes two characters under a single-byte
                    // code page.
                    AddToDownloadList(saveFileDialogMovieFile.FileName, System.Text.Encoding.Default.GetString(filenameoutput), FTPType.Download);

                     // startFTPClient does nothing while a transfer runs; the new rows are then
                     // picked up when the running one completes.
                     startFTPClient();
                }
            }
        }

        /// <summary>
        /// get next download file
        /// </summary>
        /// <returns></returns>
        private DataGridViewRow GetFTPItem()
        {
            
            // Returns the first Waiting row after settling any clash with an existing target, and
            // marks it as transferring. Rows the user cancels in a dialog are removed, and the
            // search goes on with the next row. Returns null when no waiting row is left.
            DataGridViewRow retval = null;

            // A copy of the rows, because a cancelled row is removed while they are walked.
            foreach (DataGridViewRow row in dataGridViewMovieDownload.Rows.Cast<DataGridViewRow>().ToList())
            {
                // Finished, Aborted, Error and running rows are skipped; startFTPClient turns
                // Aborted and Error back into Waiting.
                if ((DownloadStatus)row.Cells["Status"].Value == DownloadStatus.Waiting)
                {
                    FTPType transfertype = (FTPType)row.Cells["Type"].Value;
                    string loc_filename = (string)row.Cells["LocalFilename"].Value;
                    string rem_filename = (string)row.Cells["RemoteFilename"].Value;

                    // A clash exists when the target already exists: the local file for a
                    // download, or, for an upload, a remote file whose size query does not return
                    // -1.
                    if (transfertype == FTPType.Download ? File.Exists(loc_filename) : clsFTPClient.GetFTPFileSize(rem_filename, this.cProfile) != -1)
                    {

                        // FTPdefaultAction holds a choice made for all files in this run;
                        // startFTPClient resets it to AskUser.
                        switch (FTPdefaultAction)
                        {
                            case (FTPDefaultAction.AskUser):

                                frmFTPFileExistOption frmFTPFileExistOption = new frmFTPFileExistOption(loc_filename, rem_filename, clsLanguage.GetString("Target file already exists"), (transfertype == FTPType.Download ? 1 : 2), this.cProfile);

                                if (frmFTPFileExistOption.ShowDialog() == DialogResult.OK)
                                {
                                    // Action 1 means resume; any other action starts the transfer
                                    // from the beginning.
                                    row.Cells["Resume"].Value = (frmFTPFileExistOption.GetAction == 1 ? 1 : 0);

                                    if (frmFTPFileExistOption.DoActionForAll)
                                    {
                                        // When the user ticked the option for all files, actions
                                        // 0, 1 and 2 become Overwrite, Resume and EditName for
                                        // later clashes; any other value keeps asking.
                                        switch (frmFTPFileExistOption.GetAction)
                                        {
                                            case (0):
                                                FTPdefaultAction = FTPDefaultAction.Overwrite;
                                                break;
                                            case (1):
                                                FTPdefaultAction = FTPDefaultAction.Resume;
                                                break;
                                            case (2):
                                                FTPdefaultAction = FTPDefaultAction.EditName;
                                                break;
                                            default:
                                                FTPdefaultAction = FTPDefaultAction.AskUser;
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        FTPdefaultAction = FTPDefaultAction.AskUser;
                                    }

                                    // The dialog returns a file name, possibly changed, which
                                    // replaces the row's target: the local name for downloads, the
                                    // remote name for uploads.
                                    if (transfertype == FTPType.Download)
                                    {
                                        loc_filename = frmFTPFileExistOption.GetFileName;
                                        row.Cells["LocalFilename"].Value = loc_filename;
                                    }
                                    else
                                    {
                                        rem_filename = frmFTPFileExistOption.GetFileName;
                                        row.Cells["RemoteFilename"].Value = rem_filename;
                                    }
                                }
                                else // abort  has been clicked
                                {
                                    // The row is removed and the loop moves on to the next rows,
                                    // which the copied list allows.
                                    dataGridViewMovieDownload.Rows.RemoveAt(row.Index);
                                    continue;
                                }
                                break;

                            case (FTPDefaultAction.Resume):
                                // Resumes without a dialog; the target names stay as they are.
                                row.Cells["Resume"].Value = 1;
                                break;

                            // Overwrite leaves the row unchanged, so the transfer starts with the
                            // Resume value the row already holds.
                            case (FTPDefaultAction.Overwrite):
                                break;

                            // This branch serves EditName and asks for new names until one is
                            // free.
                            default:
                                {
                                    //ask user.. do the old way...
                                    string filenamecheck = (transfertype == FTPType.Download ? (string)row.Cells["LocalFilename"].Value : (string)row.Cells["RemoteFilename"].Value);
                                    bool confirm = false;
                                    bool cancel = false;

                                    // The loop ends when the entered name does not exist as a
                                    // target or the user cancels; a name that exists shows the
                                    // input box again, prefilled from the new name.
                                    while (!confirm)
                                    {
                                        string filename = "";
                                        string path = "";

                                        if (transfertype == FTPType.Download) //check local-filename
                                        {
                                            filename = Path.GetFileName(filenamecheck);
                                            // A local path keeps its folder, with the directory
                                            // separator appended. Remote paths split at the last slash.
                                            path = Path.GetDirectoryName(filenamecheck) + Path.DirectorySeparatorChar;
                                        }
                                        else
                                        {
                                            // Remote paths split at the last slash:
                                            // "/hdd/movie/a.ts" gives file "a.ts" and path
                                            // "/hdd/movie/".
                                            filename = filenamecheck.Substring(filenamecheck.LastIndexOf("/") + 1);
                                            path = filenamecheck.Substring(0, filenamecheck.LastIndexOf("/") + 1);
                                        }

                                        frmInputBox input = new frmInputBox(String.Format(clsLanguage.GetString("{0} already exists."), filenamecheck), clsLanguage.GetString("Enter new name:"), clsLanguage.GetString("Rename file"), filename);

                                        if (input.ShowDialog() == DialogResult.OK)
                                        {
                                            // The new name is joined to the kept folder, so the
                                            // user can rename the target but not move it.
                                            filenamecheck = String.Format("{0}{1}", path, input.getText);

                                            if (transfertype == FTPType.Download ? !File.Exists(filenamecheck) : clsFTPClient.GetFTPFileSize(filenamecheck, this.cProfile) == -1)
                                            {
                                                confirm = true;
                                            }
                                        }
                                        else
                                        {
                                            // Cancel ends the loop and leads to removal of the row
                                            // below.
                                            confirm = cancel = true;
                                        }
                                    }
                                    if (!cancel)
                                    {
                                        if (transfertype == FTPType.Download)
                                        {
                                            row.Cells["LocalFilename"].Value = filenamecheck;
                                        }
                                        else
                                        {
                                            row.Cells["RemoteFilename"].Value = filenamecheck;
                                        }
                                        // A renamed target is a new file, so the transfer starts
                                        // at offset 0.
                                        row.Cells["Resume"].Value = 0;
                                    }
                                    else
                                    {
                                        dataGridViewMovieDownload.Rows.RemoveAt(row.Index);
                                        continue;
                                    }

                                }
                                break;
                        }

                    }

                    // Blue status text marks the row that is in transfer.
                    row.Cells["DisplayStatus"].Style.ForeColor = Color.Blue;

                    if (((FTPType)row.Cells["Type"].Value) == FTPType.Download)
                    {
                        row.Cells["Status"].Value = DownloadStatus.Downloading;
                        row.Cells["DisplayStatus"].Value = clsLanguage.GetString("downloading");
                    }
                    else
                    {
                        row.Cells["DisplayStatus"].Value = clsLanguage.GetString("uploading");
                        row.Cells["Status"].Value = DownloadStatus.Uploading;
                    }

                    // Only one row is marked per call; the break ends the search after it.
                    dataGridViewMovieDownload.InvalidateRow(row.Index);

                    retval = row;
                    break;
                }
            }
            
            return retval;
        }

        /// <summary>
        /// try to transfer waiting downloads
        /// </summary>
        private void startFTPClient()
        {
            
            // Only an idle worker is started; a running queue picks up new Waiting rows by itself
            // through RunWorkerCompleted.
            if (!bgDownloadFTPMovieFileWorker.IsBusy)
            {
                // Each start clears cancel-all and resets the clash action to asking, so a choice
                // made for all files lasts one run.
                boolCancelAllDownloads = false;
                FTPdefaultAction = FTPDefaultAction.AskUser;

                foreach (DataGridViewRow row in dataGridViewMovieDownload.Rows)
                {
                    DownloadStatus status = (DownloadStatus)row.Cells["Status"].Value;

                    // Aborted and failed rows are queued again, so starting the queue retries
                    // them.
                    if (status == DownloadStatus.Aborted || status == DownloadStatus.Error)
                    {
                        row.Cells["Status"].Value = DownloadStatus.Waiting;
                        row.Cells["DisplayStatus"].Value = clsLanguage.GetString("waiting");
                        dataGridViewMovieDownload.InvalidateRow(row.Index);
                    }
                }

                FTPRow = GetFTPItem();
                if (FTPRow != null)
                {
                    bgDownloadFTPMovieFileWorker.RunWorkerAsync(FTPRow);
                }
            }
        }

        private void toolStripButtonCancelAllDownloads_Click(object sender, EventArgs e)
        {
            if (bgDownloadFTPMovieFileWorker.IsBusy)
            {
                // The flag is set before CancelAsync so RunWorkerCompleted sees it and stops
                // instead of starting the next row.
                boolCancelAllDownloads = true;
                bgDownloadFTPMovieFileWorker.CancelAsync();
            }
        }

        private void toolStripButtonCancelCurrentDownload_Click(object sender, EventArgs e)
        {
            if (bgDownloadFTPMovieFileWorker.IsBusy)
            {
                // Only cancellation is requested; RunWorkerCompleted then goes on with the next
                // waiting row.
                bgDownloadFTPMovieFileWorker.CancelAsync();
            }
        }

        private void toolStripButtonRemoveFromDownloadList_Click(object sender, EventArgs e)
        {
            if (dataGridViewMovieDownload.CurrentCell != null)
            {
                int rowIndex = dataGridViewMovieDownload.CurrentRow.Index;

                // The row in transfer is not removed at once, because RunWorkerCompleted still
                // writes to FTPRow; it is marked DeleteAfterAborted and cancelled, and removed
                // when the Abort result arrives.
                if (dataGridViewMovieDownload.CurrentRow == this.FTPRow)
                {
                    DialogResult ask = MessageBox.Show(String.Format("{0}\n{1}", clsLanguage.GetString("Movie is transferring currently."), clsLanguage.GetString("Do you really want to cancel and delete it from FTP-Grid?")), "DreamboxManagerSuite", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (ask == DialogResult.Yes)
                    {
                        if (FTPRow != null)
                        {
                            FTPRow.Cells["Status"].Value = DownloadStatus.DeleteAfterAborted;
                            this.toolStripButtonCancelCurrentDownload_Click(sender, e);
                        }
                    }
                }
                else
                {
                    // Rows not in transfer are removed at once, whatever their status.
                    dataGridViewMovieDownload.Rows.RemoveAt(rowIndex);
                }
            }

        }
        #endregion

        #region DownloadPanel - Drag&Drop

        /// <summary>
        /// Drags the selected movie with the left button. The drag offers an empty hidden marker
        /// file, which Explorer copies into the drop folder. The watcher finds the copy and records
        /// that folder, and after the drop the movie is queued for download there.
        /// </summary>
        private void dataGridViewMovielist_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo hit = dataGridViewMovielist.HitTest(e.X, e.Y);

                if (hit.RowIndex != -1 && dataGridViewMovielist.CurrentCell != null)
                {
                    //create temporary filename...
                    string temppath = Path.GetTempPath();
                    // A new GUID makes the marker name unique to this drag, which lets the watcher
                    // tell its copy from other marker files; the suffix matches the watcher
                    // filter.
                    Guid tempguid = Guid.NewGuid();
                    string tempfilename = String.Format(".{0}{1}", tempguid, "_dbmstempfile.dbms");
                    this.DragDropMovieTempFilename = Path.Combine(temppath, tempfilename);

                    // create temp-file
                    using (StreamWriter sw = File.CreateText(DragDropMovieTempFilename))
                    {
                        sw.Close();
                    }

                    FileInfo filehide = new FileInfo(DragDropMovieTempFilename);
                    filehide.Attributes = FileAttributes.Hidden;

                    // we do not want a filename because we could run in security exceptions
                    string[] filestodrop = new string[] { DragDropMovieTempFilename };

                    // Cleared before the drag so a path left from an earlier drop cannot be
                    // reused.
                    DragDropMoviePathAddToDownloadlist = "";

                    DataObject data = new DataObject();

                    data.SetData(DataFormats.FileDrop, filestodrop);

                    // store movie-information in same container
                    clsMovie moviedata = (clsMovie)dataGridViewMovielist.CurrentRow.DataBoundItem;

                    // The movie object travels under its type name, which the download grid's
                    // DragEnter and DragDrop check for.
                    data.SetData(moviedata);
                    
                    // The flag enables the watcher handler and keeps the movie list from accepting
                    // its own drag; DoDragDrop blocks until the drop ends, so the flag is set only
                    // during the drag.
                    DragDropMovieForDownload = true;
                    
                    this.DoDragDrop(data, DragDropEffects.Copy);

                    DragDropMovieForDownload = false;

                    // A non-empty path means the watcher saw the marker copied and deleted its
                    // copy.
                    if (DragDropMoviePathAddToDownloadlist != "")
                    {

                        // seems to fix a problem with missing umlauts while transfering
                        byte[] filenameoutput = System.Text.Encoding.UTF8.GetBytes(moviedata.FileName); // in remote filesystem

                        string filename = moviedata.FileName.Substring(moviedata.FileName.LastIndexOf("/") + 1);

                        // Example: dropping movie "/hdd/movie/a.ts" into folder D:\Films queues
                        // D:\Films\a.ts.
                        string localfilename = Path.Combine(DragDropMoviePathAddToDownloadlist, filename);

                        AddToDownloadList(localfilename, System.Text.Encoding.Default.GetString(filenameoutput), FTPType.Download);

                        startFTPClient();

                        this.DragDropMoviePathAddToDownloadlist = "";
                    }

                    //remove temporary file...
                    File.Delete(DragDropMovieTempFilename);
                    // Cleared so the watcher no longer skips the old marker path.
                    DragDropMovieTempFilename = "";
                }
            }
        }

        /// <summary>
        /// Adds one row per file to transfer: the movie itself and, when included files are on, the
        /// sidecar files chosen by bits of FTPItemsIncludedTypes. A row is added only when the
        /// source exists, which is the remote file for downloads and the local file for uploads.
        /// New rows start as Waiting with Resume 0.
        /// </summary>
        private void AddToDownloadList(string localfilename, string remotefilename, FTPType ftptype)
        {
            // With included files six steps run: step 0 is the movie file, steps 1 to 5 are the
            // sidecars.
            int items = (DreamboxManagerSuite.Properties.Settings.Default.FTPItemsIncluded ? 6 : 1);
            // Bit 0 selects .eit, bit 1 .ap, bit 2 .cuts, bit 3 .meta and bit 4 .sc; each step
            // tests the lowest bit, and the value is shifted right after it.
            byte filteritem = DreamboxManagerSuite.Properties.Settings.Default.FTPItemsIncludedTypes;

            for (int i = 0; i < items; i++)
            {
                string local = "";
                string remote = "";

                switch (i)
                {
                    case (0): // movie file
                        local = localfilename;
                        remote = remotefilename;
                        break;

                    case (1): // eit
                        // The .eit name replaces the last three characters, so "a.ts" gives
                        // "a.eit"; names of three characters or fewer are skipped so Substring
                        // gets no negative length.
                        if ((filteritem & 1) == 1 && localfilename.Length > 3 && remotefilename.Length > 3)
                        {
                            local = String.Format("{0}.eit", localfilename.Substring(0, localfilename.Length - 3));
                            remote = String.Format("{0}.eit", remotefilename.Substring(0, remotefilename.Length - 3));
                        }
                        break;

                    case (2): // ap
                        if ((filteritem & 1) == 1)
                        {
                            // The remaining sidecars are appended to the full name, so "a.ts"
                            // gives "a.ts.ap".
                            local = String.Format("{0}.ap", localfilename);
                            remote = String.Format("{0}.ap", remotefilename);
                        }
                        break;

                    case (3): // cuts
                        if ((filteritem & 1) == 1)
                        {
                            local = String.Format("{0}.cuts", localfilename);
                            remote = String.Format("{0}.cuts", remotefilename);
                        }
                        break;

                    case (4):
                        if ((filteritem & 1) == 1)
                        {
                            local = String.Format("{0}.meta", localfilename);
                            remote = String.Format("{0}.meta", remotefilename);
                        }
                        break; // meta

                    case (5):
                        if ((filteritem & 1) == 1)
                        {
                            local = String.Format("{0}.sc", localfilename);
                            remote = String.Format("{0}.sc", remotefilename);
                        }
                        break; // sc
                }

                // An empty name means the step was filtered out.
                if (local.Length > 0 && remote.Length > 0)
                {
                    bool fileexist = false;
                    if (ftptype == FTPType.Download)
                    {
                        fileexist = clsFTPClient.GetFTPFileSize(remote, this.cProfile) != -1;
                    }
                    else
                    {
                        fileexist = File.Exists(local);
                    }

                    if (fileexist)
                    {

                        int rowid = dataGridViewMovieDownload.Rows.Add();

                        dataGridViewMovieDownload.Rows[rowid].Cells["LocalFilename"].Value = local;
                        dataGridViewMovieDownload.Rows[rowid].Cells["RemoteFilename"].Value = remote;
                        dataGridViewMovieDownload.Rows[rowid].Cells["DownloadProgress"].Value = null;
                        dataGridViewMovieDownload.Rows[rowid].Cells["Status"].Value = DownloadStatus.Waiting;
                        dataGridViewMovieDownload.Rows[rowid].Cells["DisplayStatus"].Value = clsLanguage.GetString("waiting");
                        dataGridViewMovieDownload.Rows[rowid].Cells["Type"].Value = ftptype;
                        dataGridViewMovieDownload.Rows[rowid].Cells["Resume"].Value = 0;
                    }
                }

                // No shift follows the movie step, so sidecar steps 1 to 5 test bits 0 to 4.
                // Example: value 5 (binary 101) queues .eit, shifts to 2, skips .ap, shifts to 1
                // and queues .cuts, with nothing after.
                if (i != 0)
                {
                    filteritem = Convert.ToByte(filteritem >> 1);
                }

            }
        }
        
        /// <summary>
        /// Accepts a movie dragged from the list, recognised by its type name, or files from
        /// Explorer.
        /// </summary>
        private void dataGridViewMovieDownload_DragEnter(object sender, DragEventArgs e)
        {
            
            if (e.Data.GetDataPresent("DreamboxManagerSuite.Classes.clsMovie") || e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.All;
            }
        }

        private void dataGridViewMovieDownload_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("DreamboxManagerSuite.Classes.clsMovie"))
            {
                // A dropped movie is downloaded under its remote file name into a folder picked in
                // a dialog.
                clsMovie moviedata = (clsMovie)e.Data.GetData("DreamboxManagerSuite.Classes.clsMovie");

                folderBrowserDialogSaveMovie.Description = clsLanguage.GetString("Download movie");

                if (folderBrowserDialogSaveMovie.ShowDialog() == DialogResult.OK)
                {

                    // seems to fix a problem with missing umlauts while transfering
                    byte[] filenameoutput = System.Text.Encoding.UTF8.GetBytes(moviedata.FileName); // in remote filesystem

                    string filename = moviedata.FileName.Substring(moviedata.FileName.LastIndexOf("/") + 1);

                    string localfilename = Path.Combine(folderBrowserDialogSaveMovie.SelectedPath, filename);

                    AddToDownloadList(localfilename, System.Text.Encoding.Default.GetString(filenameoutput), FTPType.Download);

                    startFTPClient();
                }
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Dropped files go to the movie list's drop handler.
                dataGridViewMovielist_DragDrop(sender, e);
            }

        }


        private void dataGridViewMovielist_DragEnter(object sender, DragEventArgs e)
        {
            // During a movie drag started by this form the list offers no drop effect, so a movie
            // cannot be dropped back onto its own list.
            if (!DragDropMovieForDownload)
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    e.Effect = DragDropEffects.All;
                }
            }
        }



        #endregion

        #endregion

        #endregion
    }
}
