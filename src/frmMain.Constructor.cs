/*
 * Sets up the main window once, before it is shown. It first picks the interface language: the
 * saved setting if there is one, otherwise the operating system's culture. It ticks the matching
 * menu entry and applies the culture before any caption or column header text is looked up. It
 * then resets the form's state fields and builds six data grids column by column. In each grid the
 * column Name is the key for addressing a column, and the DataPropertyName, where set, ties the
 * column to a property of the bound objects. It also creates two BackgroundWorkers, restores the
 * saved profile list, and places a volume trackbar and a homepage link into the tool strips.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace DreamboxManagerSuite
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Created together with the form, so it is already a non-null, empty list when the form's
        /// other members first read it; nothing in this constructor adds to it.
        /// </summary>
        private List<Classes.clsMovie> MovieDownloadList = new List<Classes.clsMovie>();

        /// <summary>
        /// The order of steps matters. Controls must exist first, the culture must be set before
        /// any GetString call, and each grid's columns are cleared and rebuilt before its handlers
        /// are attached.
        /// </summary>
        public frmMain()
        {
            // This is the designer-generated method that creates every control used below. Any
            // line above it that touched a menu item, grid or tool strip would hit a null
            // reference.
            InitializeComponent();

            ////Loading Language Settings
            string language = Properties.Settings.Default.Language;
            // An empty saved language means no choice has been stored yet, so the operating
            // system's culture decides which menu entry is ticked.
            if (language.Length == 0)
            {
                
                // CurrentCulture is the culture of the thread that builds the form; its two-letter
                // code drops the region. For example, de-AT and de-CH both become "de".
                System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CurrentCulture;
                language = ci.TwoLetterISOLanguageName;
                // Only "de" gets its own menu entry here. Any other code, such as "fr", ticks
                // English, but language keeps "fr", and that value, not "en", is what SetCulture
                // receives below.
                switch (language)
                {
                    case "de":        //German language
                        this.germanToolStripMenuItem.Checked = true;
                        break;
                    default:          //Englisch language = default language
                        this.englishToolStripMenuItem.Checked = true;
                        break;
                }

            }
            else
            {
                // For a stored language, every entry in the language menu is ticked or unticked by
                // comparing its Tag text with the stored code. Each drop-down entry must therefore
                // be a ToolStripMenuItem with a non-null Tag, or the cast or the ToString call
                // throws.
                for (int i = 0; i < languageToolStripMenuItem.DropDownItems.Count; i++)
                {
                  
                    ToolStripMenuItem item;
                    item = (ToolStripMenuItem)this.languageToolStripMenuItem.DropDownItems[i];
                    if (item.Tag.ToString() != language) item.Checked = false;
                    else item.Checked = true;
                }
            }

            // This runs on both paths and comes before InitializeCaptions and every GetString call
            // below. If it ran later, the captions and column headers would resolve in whatever
            // culture was active before.
            Classes.clsLanguage.SetCulture(language);

            //Load GUI Language
            this.InitializeCaptions();

            ////Initialize Required object variables
            this.FTPRow = null;
            // Lets the video panel act as a drop target; the two fields below start with no drag
            // in progress and an empty, not null, temporary filename.
            this.panelVLC.AllowDrop = true;
            this.DragDropMovieForDownload = false;
            this.DragDropMovieTempFilename = "";

            //Initialize FileSystemWatcher for Drag and Drop in Movie download Tab
            this.InitializeFTPFileSystemWatchers();

            //Init values
            this.Timerlist = null;
            // Null lists mean nothing has been loaded yet. The value -1 is below every valid row
            // index, which starts at 0, so it cannot be mistaken for a real row.
            this.Pluginlist = null;
            this.intChannelListGridRow = -1;

            ////Design Channellist Grid
            this.dataGridViewChannelList.Columns.Clear();
            // Adding the picture box to the grid's Controls collection makes the grid its parent.
            // The picture box then sits inside the grid's area and moves with it.
            this.dataGridViewChannelList.Controls.Add(this.pictureBoxLoadingChannellist);
            this.dataGridViewChannelList.AllowUserToAddRows = false;
            this.dataGridViewChannelList.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dataGridViewChannelList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewChannelList.AllowUserToResizeRows = false;
            // With automatic columns off, binding a data source only fills the columns declared
            // here. Otherwise the grid would add a column for every public property of the bound
            // objects. Setting ColumnCount to 3 on the empty grid creates three plain text
            // columns.
            this.dataGridViewChannelList.AutoGenerateColumns = false;
            this.dataGridViewChannelList.ColumnCount = 3;
            this.dataGridViewChannelList.Columns[0].Name = "Channel";
            this.dataGridViewChannelList.Columns[0].HeaderText = Classes.clsLanguage.GetString("Channel");
            // The DataPropertyName must match a property name of the bound items exactly; if it
            // does not, the column stays blank without any error.
            this.dataGridViewChannelList.Columns[0].DataPropertyName = "E2EventServiceName";
            // Each column gets its own new Font built from the form's font family, with only the
            // size changed; this is repeated for the columns of every grid below.
            this.dataGridViewChannelList.Columns[0].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.Name, 9F);
            this.dataGridViewChannelList.Columns[1].Name = "Time";
            this.dataGridViewChannelList.Columns[1].HeaderText = Classes.clsLanguage.GetString("Time");
            this.dataGridViewChannelList.Columns[1].DataPropertyName = "Readable_Timespan";
            this.dataGridViewChannelList.Columns[1].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.Name, 9F);
            this.dataGridViewChannelList.Columns[2].Name = "Description";
            this.dataGridViewChannelList.Columns[2].HeaderText = Classes.clsLanguage.GetString("Description");
            this.dataGridViewChannelList.Columns[2].DataPropertyName = "E2EventTitle";
            this.dataGridViewChannelList.Columns[2].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.Name, 9F);
            // Fill mode shares the grid's full width among the three columns, so resizing the
            // window never leaves empty space or a horizontal scrollbar.
            this.dataGridViewChannelList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewChannelList.RowHeadersVisible = false;
            this.dataGridViewChannelList.MultiSelect = false;
            // dataGridView_RowPrePaint is shared by all six grids in this constructor. The
            // post-paint handler differs per grid, and this channel grid is the only one without a
            // RowHeightChanged handler.
            this.dataGridViewChannelList.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.dataGridView_RowPrePaint);
            this.dataGridViewChannelList.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dataGrid_RowPostPaint);

            ////Design EPG Grid
            this.dataGridViewEPG.Columns.Clear();
            // Adds the EPG loading picture box as a child of the grid, in the same way as for the
            // channel list.
            this.dataGridViewEPG.Controls.Add(this.pictureBoxLoadingEPG);
            this.dataGridViewEPG.AllowUserToAddRows = false;
            this.dataGridViewEPG.AllowUserToResizeRows = false;
            this.dataGridViewEPG.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dataGridViewEPG.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewEPG.AutoGenerateColumns = false;
            // Only columns 0 and 1 are visible. Columns 2 to 6 are hidden but still bound, so each
            // row carries the long description, start, duration, service reference and event ID,
            // and these can be read from its cells by column name.
            this.dataGridViewEPG.ColumnCount = 7;
            this.dataGridViewEPG.Columns[0].Name = "Time";
            this.dataGridViewEPG.Columns[0].HeaderText = Classes.clsLanguage.GetString("Time");
            this.dataGridViewEPG.Columns[0].DataPropertyName = "Readable_DateTimeSpan";
            // Column 0 has a fixed width of 150 that does not auto-size, while column 1 below uses
            // Fill and takes whatever width is left.
            this.dataGridViewEPG.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewEPG.Columns[0].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.Name, 9F);
            this.dataGridViewEPG.Columns[0].Width = 150;
            this.dataGridViewEPG.Columns[1].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.Name, 10F);
            this.dataGridViewEPG.Columns[1].Name = "Description";
            this.dataGridViewEPG.Columns[1].HeaderText = Classes.clsLanguage.GetString("Description");
            this.dataGridViewEPG.Columns[1].DataPropertyName = "E2EventTitle";
            this.dataGridViewEPG.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewEPG.Columns[2].Name = "LongDescription";
            // This column is bound to DisplayDescription, not to a property named LongDescription.
            // The Name and the bound property differ, so code that looks up the cell must use the
            // Name.
            this.dataGridViewEPG.Columns[2].DataPropertyName = "DisplayDescription";
            this.dataGridViewEPG.Columns[2].Visible = false;
            this.dataGridViewEPG.Columns[2].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.Name, 8F);
            this.dataGridViewEPG.Columns[3].Name = "E2EventStart";
            this.dataGridViewEPG.Columns[3].DataPropertyName = "E2EventStart";
            this.dataGridViewEPG.Columns[3].Visible = false;
            this.dataGridViewEPG.Columns[4].Name = "E2EventDuration";
            this.dataGridViewEPG.Columns[4].DataPropertyName = "E2EventDuration";
            this.dataGridViewEPG.Columns[4].Visible = false;
            this.dataGridViewEPG.Columns[5].Name = "E2EventServiceReference";
            this.dataGridViewEPG.Columns[5].DataPropertyName = "E2EventServiceReference";
            this.dataGridViewEPG.Columns[5].Visible = false;
            this.dataGridViewEPG.Columns[6].Name = "E2EventID";
            this.dataGridViewEPG.Columns[6].DataPropertyName = "E2EventID";
            this.dataGridViewEPG.Columns[6].Visible = false;
            this.dataGridViewEPG.RowHeadersVisible = false;
            this.dataGridViewEPG.MultiSelect = false;
            // The EPG grid gets its own post-paint handler, and the row-height and pre-paint
            // handlers shared with the other grids.
            this.dataGridViewEPG.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dataGridViewEPG_RowPostPaint);
            this.dataGridViewEPG.RowHeightChanged += new DataGridViewRowEventHandler(this.dataGridView_RowHeightChanged);
            this.dataGridViewEPG.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.dataGridView_RowPrePaint);
            // Mono lays out a ToolStripTextBox with no width; this keeps the designer's 200.
            this.toolStripTextBoxEPGSearch.Control.MinimumSize = new System.Drawing.Size(200, 0);

            ////Design Timerlist grid
            this.dataGridViewTimerlist.MultiSelect = false;
            // The timer list uses neither row headers nor multi-selection, like the other grids.
            this.dataGridViewTimerlist.RowHeadersVisible = false;
            this.dataGridViewTimerlist.Columns.Clear();
            this.dataGridViewTimerlist.Controls.Add(this.pictureBoxLoadingTimerlist);
            this.dataGridViewTimerlist.AllowUserToResizeRows = false;
            // The bottom padding and the extra row height are both 49, so the padded space fits
            // inside the taller row. Changing one without the other squeezes or stretches the area
            // under the text. Mono needs 3 px more than Windows for the cell text, so there the
            // row is that much taller.
            this.dataGridViewTimerlist.RowTemplate.DefaultCellStyle.Padding = new Padding(0, 1, 0, 49);
            // Type.GetType returns null when no type with that name is loaded, so the extra 3 px
            // is added only under Mono. The new height builds on the template's current height.
            // For example, a height of 22 becomes 71 on .NET and 74 under Mono. It also means this
            // line must run only once.
            this.dataGridViewTimerlist.RowTemplate.Height = this.dataGridViewTimerlist.RowTemplate.Height + 49 + (System.Type.GetType("Mono.Runtime") == null ? 0 : 3);
            this.dataGridViewTimerlist.AllowUserToAddRows = false;
            // Unlike the borderless channel, EPG and movie grids, the timer rows are separated by
            // sunken horizontal lines, as in the plugin grid below.
            this.dataGridViewTimerlist.CellBorderStyle = DataGridViewCellBorderStyle.SunkenHorizontal;
            this.dataGridViewTimerlist.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewTimerlist.AutoGenerateColumns = false;
            // Of the seven columns, only column 0 (ServiceName) is shown, and it fills the width.
            // The other six are hidden, so what a row shows is column 0's text plus the padded
            // space beneath it.
            this.dataGridViewTimerlist.ColumnCount = 7;
            this.dataGridViewTimerlist.Columns[0].Name = "Timerlist";
            this.dataGridViewTimerlist.Columns[0].HeaderText = Classes.clsLanguage.GetString("Timerlist");
            this.dataGridViewTimerlist.Columns[0].DataPropertyName = "ServiceName";
            this.dataGridViewTimerlist.Columns[0].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.Name, 10F);
            this.dataGridViewTimerlist.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTimerlist.Columns[1].Name = "Name";
            // Each hidden column below is bound with its Name equal to its DataPropertyName, so a
            // value can be fetched by the same string that names the property.
            this.dataGridViewTimerlist.Columns[1].DataPropertyName = "Name";
            this.dataGridViewTimerlist.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTimerlist.Columns[1].Visible = false;
            this.dataGridViewTimerlist.Columns[2].Name = "Description";
            this.dataGridViewTimerlist.Columns[2].DataPropertyName = "Description";
            this.dataGridViewTimerlist.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTimerlist.Columns[2].Visible = false;
            this.dataGridViewTimerlist.Columns[3].Name = "TimeActionString";
            this.dataGridViewTimerlist.Columns[3].DataPropertyName = "TimeActionString";
            this.dataGridViewTimerlist.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTimerlist.Columns[3].Visible = false;
            this.dataGridViewTimerlist.Columns[4].Name = "StateString";
            this.dataGridViewTimerlist.Columns[4].DataPropertyName = "StateString";
            this.dataGridViewTimerlist.Columns[4].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTimerlist.Columns[4].Visible = false;
            this.dataGridViewTimerlist.Columns[5].Name = "DirName";
            this.dataGridViewTimerlist.Columns[5].DataPropertyName = "DirName";
            this.dataGridViewTimerlist.Columns[5].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTimerlist.Columns[5].Visible = false;
            this.dataGridViewTimerlist.Columns[6].Name = "AfterEventString";
            this.dataGridViewTimerlist.Columns[6].DataPropertyName = "AfterEventString";
            this.dataGridViewTimerlist.Columns[6].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTimerlist.Columns[6].Visible = false;
            this.dataGridViewTimerlist.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.dataGridView_RowPrePaint);
            // The timer grid's own post-paint handler is attached, along with the shared pre-paint
            // and row-height handlers.
            this.dataGridViewTimerlist.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dataGridViewTimerlist_RowPostPaint);
            this.dataGridViewTimerlist.RowHeightChanged += new DataGridViewRowEventHandler(this.dataGridView_RowHeightChanged);

            ////Design Movielist Grid
            this.dataGridViewMovielist.Columns.Clear();
            // Adds the movie-loading picture box as a child of the grid, like the other loading
            // indicators.
            this.dataGridViewMovielist.Controls.Add(this.pictureBoxLoadingMovies);
            this.dataGridViewMovielist.AllowUserToAddRows = false;
            this.dataGridViewMovielist.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dataGridViewMovielist.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewMovielist.AllowUserToResizeRows = false;
            this.dataGridViewMovielist.AutoGenerateColumns = false;
            // Of the seven columns, 0 to 3 are shown and 4 to 6 are hidden but bound. AllowDrop
            // makes the grid accept drag-and-drop.
            this.dataGridViewMovielist.ColumnCount = 7;
            this.dataGridViewMovielist.AllowDrop = true;
            this.dataGridViewMovielist.Columns[0].Name = "Date";
            this.dataGridViewMovielist.Columns[0].HeaderText = Classes.clsLanguage.GetString("Date");
            this.dataGridViewMovielist.Columns[0].DataPropertyName = "DateTimeString";
            // NotSortable is set on every movie column, so clicking a header never re-orders the
            // rows; the displayed order is the order of the bound list.
            this.dataGridViewMovielist.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewMovielist.Columns[0].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.Name, 9F);
            this.dataGridViewMovielist.Columns[0].Visible = true;
            // Column 0 keeps its fixed width of 225, and column 3 below is fixed at 80 with
            // AutoSizeMode None, while the title column fills the rest.
            this.dataGridViewMovielist.Columns[0].Width = 225;
            this.dataGridViewMovielist.Columns[1].Name = "Title";
            this.dataGridViewMovielist.Columns[1].HeaderText = Classes.clsLanguage.GetString("Title");
            this.dataGridViewMovielist.Columns[1].DataPropertyName = "GridTitle";
            this.dataGridViewMovielist.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewMovielist.Columns[1].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.Name, 10F);
            this.dataGridViewMovielist.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewMovielist.Columns[2].Name = "Length";
            this.dataGridViewMovielist.Columns[2].HeaderText = Classes.clsLanguage.GetString("Length");
            this.dataGridViewMovielist.Columns[2].DataPropertyName = "Length";
            this.dataGridViewMovielist.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewMovielist.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewMovielist.Columns[2].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.Name, 9F);
            this.dataGridViewMovielist.Columns[2].Visible = true;
            this.dataGridViewMovielist.Columns[2].Width = 60;
            this.dataGridViewMovielist.Columns[3].Name = "Size";
            this.dataGridViewMovielist.Columns[3].HeaderText = Classes.clsLanguage.GetString("Size");
            // The Size column shows the FileSizeMB property, so the value appears exactly as that
            // property formats it.
            this.dataGridViewMovielist.Columns[3].DataPropertyName = "FileSizeMB";
            this.dataGridViewMovielist.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewMovielist.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewMovielist.Columns[3].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.Name, 9F);
            this.dataGridViewMovielist.Columns[3].Visible = true;
            this.dataGridViewMovielist.Columns[3].Width = 80;
            this.dataGridViewMovielist.Columns[4].Name = "Description";
            this.dataGridViewMovielist.Columns[4].DataPropertyName = "Description";
            this.dataGridViewMovielist.Columns[4].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewMovielist.Columns[4].Visible = false;
            this.dataGridViewMovielist.Columns[5].Name = "DescriptionExtended";
            this.dataGridViewMovielist.Columns[5].DataPropertyName = "DescriptionExtended";
            this.dataGridViewMovielist.Columns[5].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewMovielist.Columns[5].Visible = false;
            this.dataGridViewMovielist.Columns[6].Name = "ServiceReference";
            this.dataGridViewMovielist.Columns[6].DataPropertyName = "ServiceReference";
            this.dataGridViewMovielist.Columns[6].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewMovielist.Columns[6].Visible = false;
            this.dataGridViewMovielist.RowHeadersVisible = false;
            this.dataGridViewMovielist.MultiSelect = false;
            this.dataGridViewMovielist.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.dataGridView_RowPrePaint);
            this.dataGridViewMovielist.RowHeightChanged += new DataGridViewRowEventHandler(this.dataGridView_RowHeightChanged);
            // The movie grid gets its own post-paint handler, alongside the shared pre-paint and
            // row-height handlers.
            this.dataGridViewMovielist.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dataGridViewMovielist_RowPostPaint);

            ////Design Moviedownload Grid
            this.dataGridViewMovieDownload.Columns.Clear();
            // This is the only grid here with no loading picture box. None of its seven columns
            // has a DataPropertyName, so its cells are filled by code that writes to them rather
            // than by data binding.
            this.dataGridViewMovieDownload.AllowUserToAddRows = false;
            this.dataGridViewMovieDownload.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dataGridViewMovieDownload.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewMovieDownload.AllowUserToResizeRows = false;
            this.dataGridViewMovieDownload.AutoGenerateColumns = false;
            this.dataGridViewMovieDownload.RowHeadersVisible = false;
            this.dataGridViewMovieDownload.MultiSelect = false;
            this.dataGridViewMovieDownload.ColumnCount = 7;
            this.dataGridViewMovieDownload.AllowDrop = true;
            // Columns are addressed by Name elsewhere, so renaming one here changes which cell
            // that code reads or writes.
            this.dataGridViewMovieDownload.Columns[0].Name = "LocalFilename";
            this.dataGridViewMovieDownload.Columns[0].HeaderText = Classes.clsLanguage.GetString("Local filename");
            this.dataGridViewMovieDownload.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewMovieDownload.Columns[0].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.Name, 9F);
            this.dataGridViewMovieDownload.Columns[0].Visible = true;
            this.dataGridViewMovieDownload.Columns[0].Width = 405;
            this.dataGridViewMovieDownload.Columns[1].Name = "RemoteFilename";
            this.dataGridViewMovieDownload.Columns[1].HeaderText = Classes.clsLanguage.GetString("Remote filename");
            this.dataGridViewMovieDownload.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewMovieDownload.Columns[1].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.Name, 9F);
            this.dataGridViewMovieDownload.Columns[1].Visible = true;
            this.dataGridViewMovieDownload.Columns[1].Width = 405;
            this.dataGridViewMovieDownload.Columns[2].Name = "DownloadProgress";
            this.dataGridViewMovieDownload.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewMovieDownload.Columns[2].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.Name, 9F);
            // DownloadProgress, Status, Type and Resume are hidden columns that hold per-row
            // values. The visible column with the header "Status" is DisplayStatus, a different
            // column from the hidden one named Status.
            this.dataGridViewMovieDownload.Columns[2].Visible = false;
            this.dataGridViewMovieDownload.Columns[3].Name = "Status";
            this.dataGridViewMovieDownload.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewMovieDownload.Columns[3].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.Name, 9F);
            this.dataGridViewMovieDownload.Columns[3].Visible = false;
            this.dataGridViewMovieDownload.Columns[4].Name = "DisplayStatus";
            this.dataGridViewMovieDownload.Columns[4].HeaderText = Classes.clsLanguage.GetString("Status");
            this.dataGridViewMovieDownload.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewMovieDownload.Columns[4].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.Name, 9F);
            this.dataGridViewMovieDownload.Columns[4].Visible = true;
            this.dataGridViewMovieDownload.Columns[4].Width = 205;
            this.dataGridViewMovieDownload.Columns[5].Name = "Type";
            this.dataGridViewMovieDownload.Columns[5].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewMovieDownload.Columns[5].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.Name, 9F);
            this.dataGridViewMovieDownload.Columns[5].Visible = false;
            this.dataGridViewMovieDownload.Columns[6].Name = "Resume";
            this.dataGridViewMovieDownload.Columns[6].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewMovieDownload.Columns[6].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.Name, 9F);
            this.dataGridViewMovieDownload.Columns[6].Visible = false;
            // The grid-level Fill mode is set after the explicit widths, so all visible columns
            // share the grid's width instead of keeping exactly 405, 405 and 205.
            this.dataGridViewMovieDownload.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewMovieDownload.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.dataGridView_RowPrePaint);
            this.dataGridViewMovieDownload.RowHeightChanged += new DataGridViewRowEventHandler(this.dataGridView_RowHeightChanged);
            // The download grid gets its own post-paint handler, alongside the shared pre-paint
            // and row-height handlers.
            this.dataGridViewMovieDownload.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dataGridViewMovieDownload_RowPostPaint);

            //Design Plugin List grid
            this.clsCustomDataGridViewPlugins.Columns.Clear();
            // The plugin grid accepts drops, shows a loading picture box inside it, and uses
            // sunken horizontal row separators like the timer list.
            this.clsCustomDataGridViewPlugins.AllowDrop = true;
            this.clsCustomDataGridViewPlugins.Controls.Add(this.pictureBoxLoadingPlugins);
            this.clsCustomDataGridViewPlugins.AllowUserToAddRows = false;
            this.clsCustomDataGridViewPlugins.CellBorderStyle = DataGridViewCellBorderStyle.SunkenHorizontal;
            this.clsCustomDataGridViewPlugins.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.clsCustomDataGridViewPlugins.AllowUserToResizeRows = false;
            this.clsCustomDataGridViewPlugins.AutoGenerateColumns = false;
            // Of the five columns, 0 to 2 are shown, and 3 and 4 are hidden but bound.
            this.clsCustomDataGridViewPlugins.ColumnCount = 5;
            this.clsCustomDataGridViewPlugins.Columns[0].Name = "Name";
            this.clsCustomDataGridViewPlugins.Columns[0].HeaderText = Classes.clsLanguage.GetString("Name");
            this.clsCustomDataGridViewPlugins.Columns[0].DataPropertyName = "Name";
            this.clsCustomDataGridViewPlugins.Columns[0].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.Name, 9F);
            // Programmatic sorting means a header click does not sort by itself; code has to
            // re-order the rows and set the sort glyph. The Ascending glyph set next is only an
            // indicator and does not sort anything.
            this.clsCustomDataGridViewPlugins.Columns[0].SortMode = DataGridViewColumnSortMode.Programmatic;
            this.clsCustomDataGridViewPlugins.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
            // This column Name contains a space, so a lookup by name must use "Installed Version"
            // exactly.
            this.clsCustomDataGridViewPlugins.Columns[1].Name = "Installed Version";
            this.clsCustomDataGridViewPlugins.Columns[1].HeaderText = Classes.clsLanguage.GetString("Installed Version");
            this.clsCustomDataGridViewPlugins.Columns[1].DataPropertyName = "InstalledVersion";
            this.clsCustomDataGridViewPlugins.Columns[1].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.Name, 9F);
            this.clsCustomDataGridViewPlugins.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clsCustomDataGridViewPlugins.Columns[2].Name = "Status";
            this.clsCustomDataGridViewPlugins.Columns[2].HeaderText = Classes.clsLanguage.GetString("Status");
            // The names cross over here. The visible column named Status is bound to Pluginstatus,
            // while the hidden column named Installstatus below is bound to the property Status.
            this.clsCustomDataGridViewPlugins.Columns[2].DataPropertyName = "Pluginstatus";
            this.clsCustomDataGridViewPlugins.Columns[2].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.Name, 9F);
            this.clsCustomDataGridViewPlugins.Columns[2].SortMode = DataGridViewColumnSortMode.Programmatic;
            // No glyph is shown on Status, so at start only Name shows a sort direction.
            this.clsCustomDataGridViewPlugins.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.None;
            this.clsCustomDataGridViewPlugins.Columns[3].Name = "Description";
            this.clsCustomDataGridViewPlugins.Columns[3].DataPropertyName = "Description";
            this.clsCustomDataGridViewPlugins.Columns[3].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.Name, 9F);
            this.clsCustomDataGridViewPlugins.Columns[3].Visible = false;
            this.clsCustomDataGridViewPlugins.Columns[4].Name = "Installstatus";
            this.clsCustomDataGridViewPlugins.Columns[4].DataPropertyName = "Status";
            // This hidden column has no font of its own, unlike the other plugin columns.
            this.clsCustomDataGridViewPlugins.Columns[4].Visible = false;
            this.clsCustomDataGridViewPlugins.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.clsCustomDataGridViewPlugins.RowHeadersVisible = false;
            this.clsCustomDataGridViewPlugins.MultiSelect = false;
            this.clsCustomDataGridViewPlugins.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.DataGridViewPlugins_RowPostPaint);
            this.clsCustomDataGridViewPlugins.RowHeightChanged += new DataGridViewRowEventHandler(this.dataGridView_RowHeightChanged);
            // The plugin grid is wired to its own post-paint handler and to the shared row-height
            // and pre-paint handlers.
            this.clsCustomDataGridViewPlugins.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.dataGridView_RowPrePaint);

            //Init Plugin Select ComboBox
            ComboBox cboViewPluginlist = (ComboBox)this.toolStripComboBoxViewPluginlist.Control;
            // The four entries are added in a fixed order: 0 All, 1 Installed, 2 Not installed, 3
            // Updatable. The texts depend on the active culture, but the index positions do not.
            cboViewPluginlist.Items.Add(Classes.clsLanguage.GetString("All"));
            cboViewPluginlist.Items.Add(Classes.clsLanguage.GetString("Installed"));
            cboViewPluginlist.Items.Add(Classes.clsLanguage.GetString("Not installed"));
            cboViewPluginlist.Items.Add(Classes.clsLanguage.GetString("Updatable"));
            // Selecting index 0 shows all plugins at start. Setting SelectedIndex raises
            // SelectedIndexChanged for any handler already attached.
            cboViewPluginlist.SelectedIndex = 0;
            // Mono lays out a ToolStripTextBox with no width; this keeps the designer's 200.
            this.toolStripTextBoxSearchPlugin.Control.MinimumSize = new System.Drawing.Size(200, 0);

            ////BackgroundWorkers
            //Used for Checking for Updates
            this.bgCheckForUpdate = new System.ComponentModel.BackgroundWorker();
            // This worker supports cancellation but does not report progress; calling
            // ReportProgress on it would throw an InvalidOperationException.
            this.bgCheckForUpdate.WorkerSupportsCancellation = true;
            this.bgCheckForUpdate.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgCheckForUpdate_DoWork);
            this.bgCheckForUpdate.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgCheckForUpdate_WorkerCompleted);

            //Used for Downloading Files
            this.bgDownloadFTPMovieFileWorker = new System.ComponentModel.BackgroundWorker();
            // This worker reports progress and can be cancelled. When it is started from the UI
            // thread, its ProgressChanged and RunWorkerCompleted handlers run back on that thread,
            // so they can update controls directly.
            this.bgDownloadFTPMovieFileWorker.WorkerReportsProgress = true;
            this.bgDownloadFTPMovieFileWorker.WorkerSupportsCancellation = true;
            this.bgDownloadFTPMovieFileWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgDownloadFTPMovieFileWorker_DoWork);
            this.bgDownloadFTPMovieFileWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgDownloadFTPMovieFileWorker_ProgressChanged);
            this.bgDownloadFTPMovieFileWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgDownloadFTPMovieFileWorker_RunWorkerCompleted);

            // Starts with no request to cancel all downloads; the flag is a field, so it stays set
            // until code clears it again.
            this.boolCancelAllDownloads = false;

            ////Init Profile 
            FTPdefaultAction = FTPDefaultAction.AskUser;
            cProfile = null;
            System.Collections.ArrayList list = Properties.Settings.Default.Profile;
            // The saved profile list can be null when it was never stored, or empty. In either
            // case the profile combo keeps the contents it already has.
            if (list != null)
            {
                if (list.Count != 0)
                {
                    //Restore last used profile
                    this.toolStripComboBoxProfiles.Items.Clear();
                    ComboBox cbo = (ComboBox)this.toolStripComboBoxProfiles.Control;
                    cbo.DisplayMember = "ProfileName";
                    cbo.ValueMember = "ProfileName";
                    cbo.DataSource = list;
                    int lastprofile = Properties.Settings.Default.LastUsedProfile;
                    // A stored index past the end throws ArgumentOutOfRangeException, and the
                    // first profile is used instead. For example, with three profiles and a stored
                    // index of 5, profile 0 is selected. A stored -1 does not throw; it leaves
                    // nothing selected.
                    try { cbo.SelectedIndex = lastprofile; }
                    catch { cbo.SelectedIndex = 0; }
                }
            }

            //Initialize VLC player
            this.InitializeVLC(true);
            this.player = null;

            // The value -1 again means that no channel-list row is marked for refresh.
            this.intChannelListGridRowRefresh = -1;

            //Init ComboBox in TVlist Top Menu
            ComboBox cboSelectionMode = (ComboBox)this.toolStripComboBoxSelectionMode.Control;
            // Display and value members are set before DataSource, so the list shows service names
            // while SelectedValue gives the matching service reference.
            cboSelectionMode.DisplayMember = "E2EventServiceName";
            cboSelectionMode.ValueMember = "E2EventServiceReference";
            cboSelectionMode.DataSource = Classes.clsServiceType.ServiceMode();
            // The chained assignment gives both timers the same 1000 ms interval.
            this.timerServiceListChange.Interval = this.timerPreviousNextChannelSelectionUsed.Interval = 1000;
            this.timerServiceListChange.Enabled = this.timerPreviousNextChannelSelectionUsed.Enabled = true;
            // Setting Enabled to true and then calling Stop leaves both timers stopped, because
            // Stop has the same effect as setting Enabled to false. Neither timer ticks until it
            // is started again.
            this.timerServiceListChange.Stop();
            this.timerPreviousNextChannelSelectionUsed.Stop();

            //Init Trackbar
            this.trackBarVLCVolume.Minimum = 0;
            // Minimum and Maximum are set before Value. The saved volume must lie between 0 and
            // 100, or setting Value throws ArgumentOutOfRangeException.
            this.trackBarVLCVolume.Maximum = 100;
            this.trackBarVLCVolume.Value = Properties.Settings.Default.VLCTVVolume;
            this.trackBarVLCVolume.Width = 90;
            this.trackBarVLCVolume.Height = 24;
            // The trackbar is wrapped in a host under the key "volumebar", which the next lines
            // use to find it. Turning AutoSize off keeps the host at the 90 by 24 size set above.
            ToolStripControlHost volumeHost = new ToolStripControlHost(this.trackBarVLCVolume, "volumebar");
            this.toolStripVLCBar.Items.Add(volumeHost);
            this.toolStripVLCBar.Items["volumebar"].AutoSize = false;
            // The VLC audio starts unmuted.
            this.boolMuteVLC = false;

            //restore splitcontainer
            this.splitContainerTV.Dock = DockStyle.Fill;
            this.splitContainerTimerlist.Dock = DockStyle.Fill;
            this.splitContainerMovielist.Dock = DockStyle.Fill;
            this.splitContainerPlugin.Dock = DockStyle.Fill;

            //Add Homepage linklabel to the main menu strip
            ToolStripControlHost homepageHost = new ToolStripControlHost(linkLabelHomepage, "linkLabelHomepage");
            // Hosting the link label under the key "linkLabelHomepage" lets it sit in the menu
            // strip. Right alignment pushes it to the far end, away from the menus.
            this.menuStripMain.Items.Add(homepageHost);
            this.menuStripMain.Items["linkLabelHomepage"].AutoSize = true;
            this.menuStripMain.Items["linkLabelHomepage"].Alignment = ToolStripItemAlignment.Right;
        }
    }
}
