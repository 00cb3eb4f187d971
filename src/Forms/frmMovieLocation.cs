/*
 * Browses a remote directory tree over FTP, with a tree of folders, a grid of the current folder's
 * entries and a log pane. Every FTP operation is wrapped in a clsFTPCommandsBGWorker, run on the
 * single BackgroundWorker through the shared connection, and its outputs are collected in that
 * object's Results list. RunWorkerCompleted then reads those results on the UI thread to bind the
 * grid, grow the tree and update the path combo box. Tree nodes are keyed by full path, and image
 * index 1 marks a folder not yet listed while index 0 marks one whose listing is cached in its
 * Tag. Each user action checks IsBusy first, so only one command runs at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using DreamboxManagerSuite.Classes;

namespace DreamboxManagerSuite.Forms
{
	public partial class frmMovieLocation : System.Windows.Forms.Form
	{
        
        #region members

        /// <summary>
        /// The only worker that runs FTP commands; any handler that finds it busy does nothing, so
        /// commands never overlap on the connection.
        /// </summary>
        private BackgroundWorker bgFTPWorker;
        private clsProfile cProfile;
        /// <summary>
        /// Used only from DoWork while a command runs, and closed in FormClosing once the worker
        /// has finished.
        /// </summary>
        private clsFTPConnection ftpConnection;
        
     #endregion

        #region constructor

        public frmMovieLocation(clsProfile Profile)
        {
            InitializeComponent();
            comboBoxServer.Top = 0;
            // Centers the caption in the header strip using the strip's designer height, so it
            // must run before the strip is resized; e.g. strip 24 and label 13 give (24 - 13) / 2
            // = 5 with integer division.
            labelServerCaption.Top = (pictureBoxTreeView.Height - labelServerCaption.Height) / 2;
            pictureBoxTreeView.Height = comboBoxServer.Height;


            // Kept only to build the FTP connection below.
            cProfile = Profile;

            // setup the datagrid
            dataGridViewFTP.Columns.Clear();                                // Clear current bindings
            dataGridViewFTP.AllowUserToAddRows = false;                     // don`t let user add rows
            dataGridViewFTP.CellBorderStyle = DataGridViewCellBorderStyle.None;

            dataGridViewFTP.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dataGridViewFTP.AllowUserToResizeRows = false;



            // Columns are defined by hand, so only the six DataPropertyName mappings below show
            // values from the bound clsFTPItem objects.
            dataGridViewFTP.AutoGenerateColumns = false;                    // create columns
            dataGridViewFTP.ColumnCount = 6;                                // set number of columns
            // A transparent selection colour keeps the default painting from covering the
            // selection fill that RowPrePaint draws itself.
            dataGridViewFTP.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.Transparent;

            // column 0
            this.dataGridViewFTP.Columns[0].Name = "Filename";
            dataGridViewFTP.Columns[0].HeaderText = clsLanguage.GetString("Filename");
            this.dataGridViewFTP.Columns[0].DataPropertyName = "DisplayName";
            this.dataGridViewFTP.Columns[0].DefaultCellStyle.Font = new Font(this.Font.Name, 9, FontStyle.Regular);
            this.dataGridViewFTP.Columns[0].Visible = true;
            dataGridViewFTP.Columns[0].Width = 600;
            // The 18 pixel left padding leaves room for the 16 pixel icon that RowPostPaint draws
            // at x + 2.
            dataGridViewFTP.Columns[0].DefaultCellStyle.Padding = new Padding(18, 0, 0, 0);


            // column 1
            this.dataGridViewFTP.Columns[1].Name = "FileSize";
            dataGridViewFTP.Columns[1].HeaderText = clsLanguage.GetString("Filesize");
            this.dataGridViewFTP.Columns[1].DataPropertyName = "FileSize";
            this.dataGridViewFTP.Columns[1].DefaultCellStyle.Font = new Font(this.Font.Name, 9, FontStyle.Regular);

            // column 2
            this.dataGridViewFTP.Columns[2].Name = "Filetype";
            dataGridViewFTP.Columns[2].HeaderText = clsLanguage.GetString("FileType");
            this.dataGridViewFTP.Columns[2].DataPropertyName = "FileType";
            this.dataGridViewFTP.Columns[2].DefaultCellStyle.Font = new Font(this.Font.Name, 9, FontStyle.Regular);

            // column 3
            this.dataGridViewFTP.Columns[3].Name = "Lastmodified";
            dataGridViewFTP.Columns[3].HeaderText = clsLanguage.GetString("Last modified");
            this.dataGridViewFTP.Columns[3].DataPropertyName = "TimeStamp";
            this.dataGridViewFTP.Columns[3].DefaultCellStyle.Font = new Font(this.Font.Name, 9, FontStyle.Regular);

            // column 4
            this.dataGridViewFTP.Columns[4].Name = "isDirectory";
            dataGridViewFTP.Columns[4].HeaderText = clsLanguage.GetString("isDirectory");
            this.dataGridViewFTP.Columns[4].DataPropertyName = "isDirectory";
            this.dataGridViewFTP.Columns[4].DefaultCellStyle.Font = new Font(this.Font.Name, 9, FontStyle.Regular);
            // Hidden but still bound, because RowPostPaint reads Cells[4] to choose between the
            // folder and file icon, so the column order must not change.
            this.dataGridViewFTP.Columns[4].Visible = false;

            // column 5
            this.dataGridViewFTP.Columns[5].Name = "Permission";
            dataGridViewFTP.Columns[5].HeaderText = clsLanguage.GetString("Permission");
            this.dataGridViewFTP.Columns[5].DataPropertyName = "Permission";
            this.dataGridViewFTP.Columns[5].DefaultCellStyle.Font = new Font(this.Font.Name, 9, FontStyle.Regular);

            dataGridViewFTP.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewFTP.RowHeadersVisible = false;
            dataGridViewFTP.MultiSelect = false;

            // attach paint event handlers
            dataGridViewFTP.RowPrePaint += new DataGridViewRowPrePaintEventHandler(dataGridView_RowPrePaint);
            // The pre-paint handler draws the selection band and the post-paint handler draws the
            // icon and focus rectangle; together they replace the grid's own selection and focus
            // painting.
            dataGridViewFTP.RowPostPaint += new DataGridViewRowPostPaintEventHandler(dataGridView_RowPostPaint);


            // setup the bg worker
            bgFTPWorker = new BackgroundWorker();
            // ProgressChanged only fires when this is true; the connection gets the worker below,
            // and string progress reports on it end up in the log pane.
            bgFTPWorker.WorkerReportsProgress = true;
            bgFTPWorker.WorkerSupportsCancellation = true;

            bgFTPWorker.DoWork += new DoWorkEventHandler(bgFTPWorker_DoWork);
            bgFTPWorker.ProgressChanged += new ProgressChangedEventHandler(bgFTPWorker_ProgressChanged);
            bgFTPWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgFTPWorker_RunWorkerCompleted);

            // One connection per form, opened on demand by DoWork and reused by every later
            // command.
            ftpConnection = new clsFTPConnection(cProfile, bgFTPWorker);

            // create images for treeview
            // create folder image open
            this.imageListTreeView.Images.Add(clsIconReader.GetFolderIcon(clsIconReader.IconSize.Small, clsIconReader.FolderType.Closed, false));

            // create ? image
            Bitmap bm = new Bitmap(16, 16);
            using (Graphics gr = Graphics.FromImage(bm))
            {
                gr.DrawIcon(clsIconReader.GetFolderIcon(clsIconReader.IconSize.Small, clsIconReader.FolderType.Closed, false), 0, 0);
                using (Font f = new Font(this.Font.Name, 10, FontStyle.Bold))
                {
                    SizeF size = gr.MeasureString("?", f);
                    using (Brush b = new SolidBrush(Color.Black))
                    {
                        gr.DrawString("?", f, b, (16 - size.Width) / 2, (16 - size.Height) / 2);
                    }
                }
            }
            // The order of these two Add calls fixes the meaning of image indexes 0 and 1 used
            // throughout the tree code.
            this.imageListTreeView.Images.Add(bm);
        }

        #endregion
        #region Events

        #region drawing events

        /// <summary>
        /// For selected rows, paints the selection colour itself from x = 18 to the right edge of
        /// the visible columns and fills the 18 pixel icon gutter with the grid background, so the
        /// icon area never looks highlighted.
        /// </summary>
        private void dataGridView_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // The focus rectangle is stripped here because the post-paint handler draws its own,
            // shifted past the icon gutter.
            e.PaintParts &= ~DataGridViewPaintParts.Focus;
            if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
            {
                // Mono paints the cell background over this fill when the selection colour is
                // transparent, which hides the selected row's text.
                e.PaintParts &= ~DataGridViewPaintParts.Background;
                // With VisibleColumnsWidth 618 and no horizontal scroll this gives x = 18 and
                // width 618 - 0 + 1 - 18 = 601.
                Rectangle rect = new Rectangle(18, e.RowBounds.Top, dataGridViewFTP.VisibleColumnsWidth() - dataGridViewFTP.HorizontalScrollingOffset + 1 - 18, e.RowBounds.Height);
                using (Brush backbrush = new SolidBrush(dataGridViewFTP.DefaultCellStyle.SelectionBackColor))
                {
                    e.Graphics.FillRectangle(backbrush, rect);
                }


                // Fills the icon gutter with the grid background.
                rect = new Rectangle(0, e.RowBounds.Top, 18, e.RowBounds.Height);
                using (Brush backbrush = new SolidBrush(dataGridViewFTP.BackgroundColor))
                {
                    e.Graphics.FillRectangle(backbrush, rect);
                }
            }
        }
        /// <summary>
        /// Draws a focus rectangle only on the row holding the current cell, starting 18 pixels in
        /// so it skips the icon gutter; it works on whichever grid raised the event.
        /// </summary>
        private void dataGrid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            Rectangle rect = new Rectangle(0, e.RowBounds.Top,
                dataGridView.VisibleColumnsWidth() -
                dataGridView.HorizontalScrollingOffset,
                e.RowBounds.Height);

            if (dataGridView.CurrentCellAddress.Y == e.RowIndex)
            {
                rect.X = rect.X + 18;
                rect.Width = rect.Width - 18;
                e.DrawFocus(rect, true);
            }


        }
        /// <summary>
        /// Draws the file or folder icon in the gutter of each row, using the selected variant when
        /// the row is selected, and then the shifted focus rectangle on the current row.
        /// </summary>
        private void dataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle rect = new Rectangle(0, e.RowBounds.Top, dataGridViewFTP.VisibleColumnsWidth() - dataGridViewFTP.HorizontalScrollingOffset, e.RowBounds.Height);
           
            // check if we are selected
            bool isSelected = false;
            if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
            {
                isSelected = true;
            }


            // get the value
            object filenameobj =dataGridViewFTP.Rows[e.RowIndex].Cells[0].Value;
            // Index 4 is the hidden isDirectory column, and index 0 holds the display name that
            // GetFileIcon receives; if either value is missing no icon is drawn.
            object isDirectoryobj = dataGridViewFTP.Rows[e.RowIndex].Cells[4].Value;
            if (filenameobj != null && isDirectoryobj != null)
            {
                // The icon is squeezed to the cell width when the first column is narrower than 16
                // pixels, e.g. a 10 pixel cell draws it 10 wide and 16 high.
                int iWidth = 16;
                Size s = dataGridViewFTP.Rows[e.RowIndex].Cells[0].Size;
                if (s.Width < 16)
                    iWidth = dataGridViewFTP.Rows[e.RowIndex].Cells[0].Size.Width;


                string filename = filenameobj.ToString();
                // The cast requires the bound isDirectory property to be a bool.
                if ((bool)isDirectoryobj)
                {
                    // draw folder
                    using (Icon icon = clsIconReader.GetFolderIcon(clsIconReader.IconSize.Small, clsIconReader.FolderType.Closed, isSelected))
                    using (Bitmap bm = icon.ToBitmap())
                        e.Graphics.DrawImage(bm, rect.X + 2, rect.Y + ((rect.Height - 16) / 2),iWidth, 16);
                }
                else
                {
                    // draw file
                    using (Bitmap bm = clsIconReader.GetFileIcon(filename, clsIconReader.IconSize.Small, isSelected))
                        e.Graphics.DrawImage(bm, rect.X + 2, rect.Y + ((rect.Height - 16) / 2), iWidth, 16);
                }
            }

            // Focus follows the current cell's row, not the Selected state checked above.
            if (dataGridViewFTP.CurrentCellAddress.Y == e.RowIndex)
            {
                rect.X = rect.X + 18;
                rect.Width = rect.Width - 18;
                e.DrawFocus(rect, true);
            }
        }

        #endregion

        #region FTP events

        /// <summary>
        /// Runs on the worker thread: opens the connection if needed, performs the command in the
        /// argument and appends its outputs to that argument's Results; any failure sets e.Cancel
        /// so the completion handler ignores the whole command.
        /// </summary>
        private void bgFTPWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // make we are connected first
            bool success = true;
            // The connection is opened lazily on the first command and stays open between
            // commands.
            if (!ftpConnection.isConnected)
            {
                success = ftpConnection.Open();
            }

            if (success)
            {
                // Every caller in this form passes a clsFTPCommandsBGWorker as the argument.
                clsFTPCommandsBGWorker c_FTPData = e.Argument as clsFTPCommandsBGWorker;
                // Reset so that a command type not handled by the switch ends up cancelled.
                success = false;

                switch (c_FTPData.FTPCommandtype)
                {
                    #region SetCurrentDirectory
                    case FTPCommandType.SetCurrentDirectory:

                        // The ".." entry is sent as a parent-directory change; for links, the link
                        // target name is what gets entered.
                        if (c_FTPData.FTPItem.FileName == "..")
                            success = ftpConnection.changeToParentDir();
                        else
                            success = ftpConnection.SetCurrentDirectory(c_FTPData.FTPItem.isLink ? c_FTPData.FTPItem.LinkFileName : c_FTPData.FTPItem.FileName);

                        // The server's reported path is returned instead of the requested name, so
                        // tree keys always use the server's form of the path.
                        if (success)
                        {
                            string currdir = string.Empty;
                            // The assignment keeps success in step with the last FTP call, so a
                            // failed pwd after a successful cwd still cancels the result.
                            if (success = ftpConnection.printCurrentDirectory(ref currdir))
                            {
                                // send result to caller
                                c_FTPData.Results.Add(new clsFTPCommandsBGWorkerResult(currdir, FTPCommandType.GetCurrentDirectory));
                            }
                        }

                        break;
                    #endregion
                    #region ListDirectory
                    // Changes directory, reads back the path, then lists it, giving a path string
                    // followed by the listing in Results when all three calls succeed.
                    case FTPCommandType.ListDirectory:

                        if (c_FTPData.FTPItem.FileName != "..")
                            success = ftpConnection.SetCurrentDirectory(c_FTPData.FTPItem.isLink ? c_FTPData.FTPItem.LinkFileName : c_FTPData.FTPItem.FileName);
                        else
                            success = ftpConnection.changeToParentDir();

                        if (success)
                        {
                            string currdir = string.Empty;
                            if (success = ftpConnection.printCurrentDirectory(ref currdir))
                            {
                                // send result to caller
                                c_FTPData.Results.Add(new clsFTPCommandsBGWorkerResult(currdir, FTPCommandType.GetCurrentDirectory));
                                
                                List<clsFTPItem> ftplist = new List<clsFTPItem>();
                                // A failed listing cancels the whole command even though the path
                                // result was already added.
                                if (success = ftpConnection.Dir(ref ftplist, false))
                                {
                                    // send result to caller
                                    c_FTPData.Results.Add(new clsFTPCommandsBGWorkerResult(ftplist, FTPCommandType.ListDirectory));
                                }
                            }
                        }
                        break;
                    #endregion
                    #region GetCurrentDirectory
                    // Only reads the server's current path; no directory change is made.
                    case FTPCommandType.GetCurrentDirectory:
                        string currentdir = string.Empty;
                        if (success = ftpConnection.printCurrentDirectory(ref currentdir))
                        {
                            // send result to caller
                            c_FTPData.Results.Add(new clsFTPCommandsBGWorkerResult(currentdir, FTPCommandType.GetCurrentDirectory));
                        }
                        break;
                    #endregion
                }

                // e.Result is set only on success, so the completion handler finds a result
                // whenever the command was not cancelled.
                if (success)
                    e.Result = c_FTPData;

                e.Cancel = !success;
                
            }
            else
            {
                // The connection could not be opened, so nothing was run.
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Runs on the UI thread; each UserState reported on the worker must be a string, which is
        /// appended as a log line and scrolled into view.
        /// </summary>
        private void bgFTPWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string line = (string)e.UserState;
            richTextBoxFTPLog.AppendText(line + "\r\n");
            richTextBoxFTPLog.ScrollToCaret();
        }
        /// <summary>
        /// Runs on the UI thread after each command: binds any listing to the grid, merges it into
        /// the tree under the reported path and records that path in the combo box; the cursor is
        /// reset whatever the outcome.
        /// </summary>
        private void bgFTPWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // With Cancelled or Error set, e.Result is never read, since reading it would rethrow
            // the worker exception.
            if (!e.Cancelled && e.Error == null)
            {
                // Empty defaults mean a command that returned only a path, such as
                // SetCurrentDirectory, skips the tree update and only refreshes the combo box.
                List<clsFTPItem> c_DirectoryList = new List<clsFTPItem>();
                string c_CurrentDir = string.Empty;

                // get the result
                clsFTPCommandsBGWorker c_FTPResult = e.Result as clsFTPCommandsBGWorker;

                // process result, checking for returned items, and the current dir
                for (int i = 0; i < c_FTPResult.Results.Count; i++)
                {
                    // Results are told apart by exact runtime type and then by command type; if a
                    // later path result appears it overrides an earlier one.
                    if (c_FTPResult.Results[i].Result.GetType() == typeof(List<clsFTPItem>))
                    {
                        if (c_FTPResult.Results[i].FTPCommandtype == FTPCommandType.ListDirectory)
                        {
                            // the current directory listing
                            c_DirectoryList = (List<clsFTPItem>)c_FTPResult.Results[i].Result;

                            // update the gridview
                            dataGridViewFTP.DataSource = c_DirectoryList;
                        }
                    }
                    else if (c_FTPResult.Results[i].Result.GetType() == typeof(string))
                    {
                        if (c_FTPResult.Results[i].FTPCommandtype == FTPCommandType.GetCurrentDirectory || c_FTPResult.Results[i].FTPCommandtype == FTPCommandType.SetCurrentDirectory)
                        {
                            // the new current dir
                            c_CurrentDir = (string)c_FTPResult.Results[i].Result;
                        }
                    }
                }



                // add the directory listing to the tree.

                if (c_DirectoryList.Count != 0 && c_CurrentDir.Length != 0)
                {
                    // block updates
                    treeViewFTP.BeginUpdate();
                    // Stays false for nodes created here, so newly built nodes end up collapsed.
                    bool wasExpanded = false;

                    // get root
                    TreeNode root;
                    // The root is keyed "/" and looked up only among top-level nodes.
                    TreeNode[] nodes = treeViewFTP.Nodes.Find("/", false);
                    if (nodes.GetLength(0) == 0)
                    {
                        root = treeViewFTP.Nodes.Add("/", "/");
                        // Created on the first completed listing; it shows the "?" image unless
                        // that first listing was the root itself.
                        root.Tag = c_DirectoryList;

                        // change icon for root
                        if (c_CurrentDir != "/")
                            root.SelectedImageIndex = root.ImageIndex = 1;
                        
                    }
                    else
                    {
                        root = nodes.First();
                    }

                    // get path
                    TreeNode curdir = new TreeNode();
                    // Searches the whole tree by key, which is the full server path.
                    nodes = treeViewFTP.Nodes.Find(c_CurrentDir, true);
                    if (nodes.GetLength(0) != 0)
                    {
                        curdir = nodes.First();
                        // A node that now has a listing switches from the "?" image to the plain
                        // folder.
                        curdir.SelectedImageIndex = curdir.ImageIndex = 0;

                        wasExpanded = curdir.IsExpanded;
                    }
                    else
                    {
                        // Builds missing nodes along the path; e.g. "/hdd/movie" splits into "",
                        // "hdd", "movie", the empty part is skipped, and keys "/hdd" then
                        // "/hdd/movie" are looked up or created, with only the last getting image
                        // 0.
                        TreeNode node = root;
                        string[] ChildNodes = c_CurrentDir.Split(new char[] { '/' });
                        string childpath = string.Empty;
                        for (int i = 0; i < ChildNodes.Length; i++)
                        {
                            if (ChildNodes[i].Length != 0)
                            {
                                childpath += "/" + ChildNodes[i];
                                TreeNode[] childnodes = node.Nodes.Find(childpath, false);

                                if (childnodes.GetLength(0) != 0)
                                {
                                    node = childnodes.First();
                                }
                                else
                                {
                                    int imageindex = (childpath == c_CurrentDir) ? 0 : 1;
                                    node = node.Nodes.Add(childpath, ChildNodes[i], imageindex, imageindex);
                                }
                            }
                        }
                        curdir = node;
                    }
                    // The cached listing replaces any clsFTPItem tag; updateFTPData later uses
                    // this List tag to show the folder without a server round trip.
                    curdir.Tag = c_DirectoryList;



                    // add childitems
                    foreach (clsFTPItem ftp in c_DirectoryList)
                    {
                        // Adds each subdirectory as an unlisted child; ".." is skipped so the
                        // parent is not nested under its own child.
                        if (ftp.isDirectory && ftp.FileName != "..")
                        {
                            // Child keys are the FileName, which clsFTPItem holds as the full
                            // path, so Find on a full path matches them.
                            TreeNode[] nodes2 = curdir.Nodes.Find(ftp.FileName, true);
                            if (nodes2.GetLength(0) == 0)
                            {
                                TreeNode node = new TreeNode();
                                node.Name = ftp.FileName;
                                node.Text = ftp.DisplayName;
                                node.SelectedImageIndex = node.ImageIndex = 1;
                                // Tagging the clsFTPItem lets a later listing of this node use its
                                // link target name.
                                node.Tag = ftp;

                                // add to the parent
                                curdir.Nodes.Add(node);
                            }
                        }
                    }

                    // sort and select curdir
                    treeViewFTP.Sort();
                    // Selecting from code raises AfterSelect with an Unknown action, which that
                    // handler ignores, so this does not start another command.
                    treeViewFTP.SelectedNode = curdir;

                    // Collapsing unless the node was already expanded keeps newly added children
                    // hidden until the user opens the node.
                    if (!wasExpanded)
                        treeViewFTP.SelectedNode.Collapse();

                    treeViewFTP.SelectedNode.EnsureVisible();
                    // resume updates
                    treeViewFTP.EndUpdate();
                }


                // update server combobox

                // if we have a server name
                if (c_CurrentDir.Length != 0)
                {
                    // search items for existing entry
                    bool foundmatch = false;
                    // Entries are compared as strings so each path appears once in the list.
                    foreach (var items in comboBoxServer.Items)
                    {
                        string item = items as string;
                        if (item == c_CurrentDir)
                        {
                            foundmatch = true;
                        }

                    }
                    // if doesn't exist add it to items
                    if (!foundmatch)
                        comboBoxServer.Items.Add(c_CurrentDir);

                    // change text in combobox
                    comboBoxServer.SelectedIndexChanged -= comboBoxServer_SelectedIndexChanged;
                    // The handler is detached while the text is set so the change cannot trigger
                    // another navigation, and reattached afterwards.
                    comboBoxServer.Text = c_CurrentDir;
                    // Places the caret after the path text.
                    comboBoxServer.SelectionStart = c_CurrentDir.Length + 1;
                    comboBoxServer.SelectedIndexChanged += comboBoxServer_SelectedIndexChanged;

                }

            }
            // Runs for cancelled and failed commands too, so the wait cursor set by a command
            // starter always ends here.
            SetCursor(false);
        }

        #endregion
        #region buttons


        /// <summary>
        /// Starts a command built from the fixed path string when the worker is idle.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (!bgFTPWorker.IsBusy)
            {
                SetCursor(true);
                bgFTPWorker.RunWorkerAsync(new clsFTPCommandsBGWorker(@"/hdd/movie"));
            }
        }
        /// <summary>
        /// Double-clicking a directory row lists it; the ".." row is sent as a parent-directory
        /// change by DoWork.
        /// </summary>
        private void dataGridViewFTP_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (dataGridViewFTP.CurrentRow != null)
            {
                // The grid is always bound to a List of clsFTPItem, so the bound row item is one.
                clsFTPItem ftpitem = (clsFTPItem)dataGridViewFTP.CurrentRow.DataBoundItem;
                if (ftpitem.isDirectory && !bgFTPWorker.IsBusy)
                {
                    SetCursor(true);
                    bgFTPWorker.RunWorkerAsync(new clsFTPCommandsBGWorker(ftpitem, FTPCommandType.ListDirectory));
                }
            }
        }

        /// <summary>
        /// Pumps messages until the worker stops, because the worker's IsBusy flag is only cleared
        /// when its completion message is processed on this thread; the connection is then closed.
        /// </summary>
        private void frmMovieLocation_FormClosing(object sender, FormClosingEventArgs e)
        {
            // first cancel background worker
            while (bgFTPWorker.IsBusy)
            {
                Application.DoEvents();
            }

            try
            {
                // A second close while waiting for the worker has already closed the connection.
                if (ftpConnection != null && ftpConnection.isConnected)
                    ftpConnection.Close();
            }
            finally
            {
                // Cleared even if Close throws, so no later code reuses a half-closed connection.
                ftpConnection = null;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Lists the selected node again; see RefreshFTPDirectory.
            RefreshFTPDirectory();
        }
        #endregion
        #region TreeView
        private void treeViewFTP_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only user-driven selections load data; code-driven ones such as in
            // RunWorkerCompleted report an Unknown action.
            if (e.Action != TreeViewAction.Unknown)
            {
                updateFTPData(e.Node);
            }
        }
        /// <summary>
        /// A node with the "?" image has never been listed, so a ListDirectory command is started;
        /// a listed node instead shows its cached listing at once and sends SetCurrentDirectory so
        /// the server's directory matches the tree.
        /// </summary>
        private void updateFTPData(TreeNode Node)
        {
            // if the node is a folder ie a filenode=1 get the filesnodes list tree itemm from the node belwo it.
            if (Node.SelectedImageIndex == 1)
            {
                // this is a folder do an ftp we need information from the folder tree item
                clsFTPItem ftpItem;
                if (Node.Tag != null && Node.Tag.GetType() == typeof(clsFTPItem))
                {
                    ftpItem = Node.Tag as clsFTPItem;
                }
                else
                {
                    // Nodes built from a path, including the root, carry no clsFTPItem, so one is
                    // made from the node key, which is the full path.
                    ftpItem = new clsFTPItem();
                    ftpItem.FileName = Node.Name;
                    ftpItem.isDirectory = true;
                }

                if (!bgFTPWorker.IsBusy)
                {
                    SetCursor(true);
                    bgFTPWorker.RunWorkerAsync(new clsFTPCommandsBGWorker( ftpItem, FTPCommandType.ListDirectory));
                }

            }
            else
            {
                // A listed node without a cached List tag is left unchanged.
                if (Node.Tag != null && Node.Tag.GetType() == typeof(List<clsFTPItem>))
                {
                    List<clsFTPItem> ftpitems = (List<clsFTPItem>)Node.Tag;
                    dataGridViewFTP.DataSource = ftpitems;

                    clsFTPItem ftpItem = new clsFTPItem();
                    ftpItem.FileName = Node.Name;
                    ftpItem.isDirectory = true;

                    if (!bgFTPWorker.IsBusy)
                    {
                        SetCursor(true);
                        // This command returns only a path, so completion skips the tree and just
                        // updates the combo box.
                        bgFTPWorker.RunWorkerAsync(new clsFTPCommandsBGWorker( ftpItem, FTPCommandType.SetCurrentDirectory));
                    }
                    
                }
            }

        }
        /// <summary>
        /// Relists the selected node whatever its image, using its clsFTPItem tag or a directory
        /// item made from its key; the completion handler resets the cursor afterwards.
        /// </summary>
        private void RefreshFTPDirectory()
        {
                TreeNode currentnode = treeViewFTP.SelectedNode;
                if (currentnode != null)
                {
                    clsFTPItem ftpItem;
                    if (currentnode.Tag != null && currentnode.Tag.GetType() == typeof(clsFTPItem))
                    {
                        ftpItem = currentnode.Tag as clsFTPItem;
                    }
                    else
                    {
                        ftpItem = new clsFTPItem();
                        ftpItem.FileName = currentnode.Name;
                        ftpItem.isDirectory = true;
                    }

                    if (!bgFTPWorker.IsBusy)
                    {
                        bgFTPWorker.RunWorkerAsync(new clsFTPCommandsBGWorker(ftpItem, FTPCommandType.ListDirectory));
                    }

                }
        }
        /// <summary>
        /// Blocks user selection changes while a command runs, so the tree and grid cannot move
        /// ahead of the pending result.
        /// </summary>
        private void treeViewFTP_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // if not action unknown (ie action from code the node has been programmed to expand for some reason when manualy expanded this
            if (e.Action != TreeViewAction.Unknown)
            {
                if (bgFTPWorker.IsBusy)
                {
                    // don't change whilst busy processing
                    e.Cancel = true;
                }
            }
        }

        #endregion
        #region mouse cursor handling

        private void SetCursor(bool value)
        {
            // One chained assignment keeps the form, grid and tree cursors identical.
            this.Cursor = dataGridViewFTP.Cursor = treeViewFTP.Cursor = value ? Cursors.WaitCursor : Cursors.Default;
        }
        #endregion
        
        /// <summary>
        /// Starts a command for the root path as soon as the form loads.
        /// </summary>
        private void frmMovieLocation_Load(object sender, EventArgs e)
        {
            if (!bgFTPWorker.IsBusy)
            {
                SetCursor(true);
                // Processes pending messages so the wait cursor can take effect before the worker
                // starts.
                Application.DoEvents();
                bgFTPWorker.RunWorkerAsync(new clsFTPCommandsBGWorker(@"/"));
            }
        }
        /// <summary>
        /// Shared by the form and several panel resize events; stretches the combo box from its
        /// left edge to the header strip's right edge, e.g. strip 618 wide and combo at x = 50
        /// gives width 568.
        /// </summary>
        private void splitContainer3_Panel1_Resize(object sender, EventArgs e)
        {
            // resize combo box width to fit panel width
            comboBoxServer.Width = pictureBoxTreeView.Width - comboBoxServer.Location.X;
        }
        /// <summary>
        /// Navigates to the chosen path only if it is already a tree node and the worker is idle;
        /// updateFTPData is called directly because the code-driven selection is ignored by
        /// AfterSelect.
        /// </summary>
        private void comboBoxServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bgFTPWorker.IsBusy)
            {
                string filepath = comboBoxServer.Text;
                TreeNode[] nodes = treeViewFTP.Nodes.Find(filepath, true);
                if (nodes.GetLength(0) != 0)
                {
                    treeViewFTP.SelectedNode = nodes[0];
                    updateFTPData(nodes[0]);
                }


            }
        }

        #endregion
        
        /// <summary>
        /// Enter runs a command built from the typed text; marking the key handled stops the
        /// control's default handling of it.
        /// </summary>
        private void comboBoxServer_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;

                if (!bgFTPWorker.IsBusy)
                {
                    bgFTPWorker.RunWorkerAsync(new clsFTPCommandsBGWorker(comboBoxServer.Text));

                }

            }
        }
	}
}
