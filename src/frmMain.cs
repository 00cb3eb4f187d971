/*
 * Declares the instance state and the Windows Forms controls of the main window as fields. The
 * state fields cover a timer list and a plugin list, a VLC instance and media player, the current
 * profile, boolean flags, two grid row indices, background workers for an FTP movie download and
 * an update check, drag-and-drop bookkeeping, the active panel, and a saved window size and
 * location. The control fields are the menus, toolbars, grids, split containers, file dialogs,
 * trackbars and timers that make up the window. The class is partial, so every other part of
 * frmMain shares these fields and can read or replace them.
 */
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using DreamboxManagerSuite.Classes;
using System.Threading;
using System.ComponentModel;
using Microsoft.Win32;

namespace DreamboxManagerSuite
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Starts as null, so any read before the list is assigned must check for null first.
        /// </summary>
        clsE2TimerList Timerlist = null;
        /// <summary>
        /// Also starts as null and needs the same check as Timerlist before use.
        /// </summary>
        clsPluginList Pluginlist = null;
        private VlcInstance instance;
        private VlcMediaPlayer player;
        /// <summary>
        /// Null until a profile is assigned, so code that uses profile settings before then must
        /// check for null.
        /// </summary>
        private clsProfile cProfile = null; 

        /// <summary>
        /// All three flags start false, so each state they track counts as not yet reached until
        /// code sets it.
        /// </summary>
        private bool boolGotAudioTracks = false;
        private bool boolMuteVLC = false;
        private bool boolEPGSearch = false;

        /// <summary>
        /// Both indices start at -1. DataGridView row indices begin at 0, so -1 matches no row
        /// until a real index is stored.
        /// </summary>
        private int intChannelListGridRowRefresh = -1;
        private int intChannelListGridRow = -1;

        /// <summary>
        /// Null until a worker is created, so calls such as cancellation must check for null first.
        /// boolCancelAllDownloads starts false.
        /// </summary>
        private BackgroundWorker bgDownloadFTPMovieFileWorker = null;
        private bool boolCancelAllDownloads = false;

        private FTPDefaultAction FTPdefaultAction; 
        /// <summary>
        /// Null until a grid row is stored, so it must not be dereferenced before that.
        /// </summary>
        private DataGridViewRow FTPRow = null;

        /// <summary>
        /// The drag-and-drop values start as false and null, meaning no dragged movie is pending.
        /// </summary>
        private bool DragDropMovieForDownload = false;
        private string DragDropMovieTempFilename = null;
        private string DragDropMoviePathAddToDownloadlist = null;

        /// <summary>
        /// Starts at the TV panel, the one the window shows first.
        /// </summary>
        private SuitePanel ActivePanel = SuitePanel.Television; 

        /// <summary>
        /// Null until a worker is created, like bgDownloadFTPMovieFileWorker.
        /// </summary>
        private BackgroundWorker bgCheckForUpdate = null;

        /// <summary>
        /// Size and Point are value types. Assigning the form's Size or Location here stores a
        /// copy, and that copy stays the same when the window later moves or resizes. Both start at
        /// zero.
        /// </summary>
        private Size OldSize = new Size(0, 0); 
        private Point OldLocation = new Point(0, 0);

        /// <summary>
        /// A System.ComponentModel container. Components added to it are disposed when the
        /// container itself is disposed.
        /// </summary>
        private IContainer components;
        private MenuStrip menuStripMain;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItemClose;
        private ToolStripMenuItem extrasToolStripMenuItem;
        private ToolStripMenuItem profilesToolStripMenuItem1;
        private Panel panelVLC;
        private ToolStrip toolStripVLCBar;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStrip toolStripMain;
        private ToolStripButton toolStripButtonTV;
        private ToolStripButton toolStripButtonMovies;
        private ToolStripButton toolStripButtonTimerlist;
        private ToolStripButton toolStripButtonPlugins;
        private ToolStripButton toolStripButtonVCLPlay;
        private ToolStrip toolStrip2;
        private ToolStripButton toolStripButtonEPGListAddTimer;
        private ToolStripTextBox toolStripTextBoxEPGSearch;
        private ToolStripLabel toolStripLabel1;
        private ToolStrip toolStrip3;
        private ToolStripComboBox toolStripComboBoxSelectionMode;
        private ToolStripComboBox toolStripComboBoxSelectionDisplay;
        private ToolStripComboBox toolStripComboBoxSelectionType;
        /// <summary>
        /// Fully qualified because System.Threading is also imported and has its own Timer type,
        /// which would make a plain Timer ambiguous.
        /// </summary>
        private System.Windows.Forms.Timer timerServiceListChange;
        private ToolStripButton toolStripButtonVLCStop;
        /// <summary>
        /// This is a ToolStripSeparator, not a button, despite its name.
        /// </summary>
        private ToolStripSeparator toolStripButton1;
        private TrackBar trackBarVLCVolume;
        /// <summary>
        /// A combo box in a tool strip, separate from the menu, and declared next to
        /// boolGotAudioTracks.
        /// </summary>
        private ToolStripComboBox toolStripComboBoxTVAudioTracks;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripComboBox toolStripComboBoxProfiles;
        private SplitContainer splitContainerTV;
        private SplitContainer splitContainerVLC;
        private ContextMenuStrip contextMenuStripChannelList;
        private ToolStripMenuItem switchToolStripMenuSwitchService;
        private ToolStripMenuItem startStreamingToolStripMenuItemStartStreaming;
        private ContextMenuStrip contextMenuStripEPGList;
        private ToolStripMenuItem addToTimerToolStripMenuItem;
        private ToolStripMenuItem searchForTitleToolStripMenuItem;
        /// <summary>
        /// A split button rather than a plain button, so clicking its main part and opening its
        /// drop-down are separate actions.
        /// </summary>
        private ToolStripSplitButton toolStripButtonEPGSearch;
        private ToolStripMenuItem clearEPGSearchResultsToolStripMenuItem;
        private ToolStripButton toolStripButtonVLCMute;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem switchVLCEPGListPositionToolStripMenuItem;
        private ToolStripMenuItem showStatusbarToolStripMenuItem;
        private ToolStripMenuItem radioVisualizationToolStripMenuItem;
        private ToolStripMenuItem deactivateToolStripMenuItem;
        private ToolStripMenuItem spectrumToolStripMenuItem;
        private ToolStripMenuItem scopeToolStripMenuItem;
        private ToolStripMenuItem spectrometerToolStripMenuItem;
        private ToolStripMenuItem goomToolStripMenuItem;
        private ToolStripMenuItem deinterlaceToolStripMenuItem;
        private ToolStripMenuItem deactivateToolStripMenuItem1;
        private ToolStripMenuItem discardToolStripMenuItem;
        private ToolStripMenuItem blendToolStripMenuItem;
        private ToolStripMenuItem meanToolStripMenuItem;
        private ToolStripMenuItem bobToolStripMenuItem;
        private ToolStripMenuItem linearToolStripMenuItem;
        private ToolStripMenuItem xToolStripMenuItem;
        /// <summary>
        /// Unlike most fields named toolStripMenuItemN, this one is a real menu item.
        /// </summary>
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripButton toolStripButtonRefreshChannelList;
        private ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// Several fields named toolStripMenuItemN, including this one, are ToolStripSeparator
        /// instances that only draw a divider line.
        /// </summary>
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem refreshChannelListToolStripMenuItem;
        private ToolStripMenuItem editTimerToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private SplitContainer splitContainerTimerlist;
        private ToolStrip toolStripTimerlist;
        private ToolStripButton toolStripButtonTimerAdd;
        private ToolStripButton toolStripButtonTimerDelete;
        private ToolStripButton toolStripButtonRefreshTimerlist;
        private ToolStripSeparator toolStripSeparator1Timerlist;
        private ToolStripButton toolStripButtonTimerEdit;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButtonTimerCleanup;
        private ToolStripButton toolStripButtonTimerDisable;
        private ToolStripSeparator toolStripSeparator5;
        private ContextMenuStrip contextMenuStripTimerlist;
        private ToolStripMenuItem addnewTimerToolStripMenuItem;
        private ToolStripMenuItem editTimerToolStripMenuItem1;
        private ToolStripMenuItem deleteTimerToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem disableTimerToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem cleanupTimerlistToolStripMenuItem;
        private SplitContainer splitContainerMovielist;
        private ToolStrip toolStripMovielist;
        private SplitContainer splitContainerDownloadMovies;
        private ToolStripComboBox toolStripComboBoxLocations;
        private ToolStripLabel toolStripLabel2;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton toolStripButtonMovieDelete;
        private ToolStripButton toolStripButtonReloadMovieList;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStrip toolStripDownload;
        /// <summary>
        /// Declared as clsCustomDataGridView rather than the stock DataGridView, as are the EPG,
        /// timer list, movie list, movie download and plugin grids.
        /// </summary>
        private clsCustomDataGridView dataGridViewChannelList;
        private clsCustomDataGridView dataGridViewEPG;
        private clsCustomDataGridView dataGridViewTimerlist;
        private clsCustomDataGridView dataGridViewMovielist;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton toolStripButtonAddMovieToDownloadList;
        /// <summary>
        /// A folder picker. The SaveFileDialog below picks a single file path.
        /// </summary>
        private FolderBrowserDialog folderBrowserDialogSaveMovie;
        private SaveFileDialog saveFileDialogMovieFile;
        private ToolStripButton toolStripButtonCancelCurrentDownload;
        private ToolStripButton toolStripButtonCancelAllDownloads;
        private ToolStripButton toolStripButtonRemoveFromDownloadList;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton toolStripButtonSaveDownloadList;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton toolStripButtonCleanupMovieDownloadList;
        private clsCustomDataGridView dataGridViewMovieDownload;
        private ToolStripButton toolStripButtonUpload;
        private ToolStripSeparator toolStripSeparator9;
        /// <summary>
        /// A file picker, separate from the two other OpenFileDialog fields declared further down
        /// in this class.
        /// </summary>
        private OpenFileDialog openFileDialogMovieFile;
        private LinkLabel linkLabelHomepage;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem showFTPLogToolStripMenuItem;
        /// <summary>
        /// A split container that holds the FTP log text box together with other content.
        /// </summary>
        private SplitContainer splitContainerErrorFTPDownload;
        private RichTextBox richTextBoxFTPLog;
        /// <summary>
        /// A toolbar button whose name matches the processAllItemsInList menu entry declared
        /// further down.
        /// </summary>
        private ToolStripButton toolStripButtonProcessAllItems;
        private ToolStripSeparator toolStripSeparator12;
        private ContextMenuStrip contextMenuStripMovielist;
        private ToolStripMenuItem downloadToolStripMenuItem;
        private ToolStripMenuItem uploadToCurrentLocationToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem streamMovieToolStripMenuItem;
        /// <summary>
        /// A trackbar next to the streamMovie menu entry. It is distinct from trackBarVLCVolume.
        /// </summary>
        private TrackBar trackBarMoviePosition;
        private SplitContainer splitContainerPlugin;
        private clsCustomDataGridView clsCustomDataGridViewPlugins;
        private ToolStrip toolStripPluginlist;
        private ToolStripButton toolStripButtonReloadPluginlist;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripComboBox toolStripComboBoxViewPluginlist;
        /// <summary>
        /// One of five PictureBox fields, one for each of the plugin, movie, channel list, EPG and
        /// timer list views.
        /// </summary>
        private PictureBox pictureBoxLoadingPlugins;
        private PictureBox pictureBoxLoadingMovies;
        private PictureBox pictureBoxLoadingChannellist;
        private PictureBox pictureBoxLoadingEPG;
        private PictureBox pictureBoxLoadingTimerlist;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripButton toolStripButtonImageUpgrade;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripButton toolStripButtonInstallPackage;
        private ToolStripButton toolStripButtonUninstallPackage;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripButton toolStripButtonInstallPackageFromLocalFile;
        /// <summary>
        /// A file picker of its own, separate from openFileDialogMovieFile and
        /// openFileDialogLocalTSFile.
        /// </summary>
        private OpenFileDialog openFileDialogIPK;
        private ToolStripButton toolStripButtonRefreshEPGData;
        private ToolStripSeparator toolStripSeparator17;
        private ContextMenuStrip contextMenuStripPlugins;
        private ToolStripMenuItem upgradeImageToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem installPackageToolStripMenuItem;
        private ToolStripMenuItem installPackageFromLocalFileToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItemSep;
        private ToolStripMenuItem uninstallPackageToolStripMenuItem;
        private ToolStripTextBox toolStripTextBoxSearchPlugin;
        private ToolStripLabel toolStripLabel3;
        private ToolStripButton toolStripButtonVLCPlayLocalFile;
        /// <summary>
        /// A third OpenFileDialog. Each dialog keeps its own filter and last folder between uses.
        /// </summary>
        private OpenFileDialog openFileDialogLocalTSFile;
        private ContextMenuStrip contextMenuStripFTPList;
        private ToolStripMenuItem processAllItemsInListToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripMenuItem cancelCurrentFTPActionToolStripMenuItem;
        private ToolStripMenuItem cancelAllFTPActionsToolStripMenuItem;
        private ToolStripMenuItem removeItemFromFTPActionListToolStripMenuItem;
        private ToolStripMenuItem searchForUpdatesToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripMenuItem languageToolStripMenuItem;
        private ToolStripMenuItem englishToolStripMenuItem;
        private ToolStripMenuItem germanToolStripMenuItem;
        private ToolStripButton toolStripButtonFullWindowsScreen;
        /// <summary>
        /// Another ToolStripSeparator despite its button-style name.
        /// </summary>
        private ToolStripSeparator toolStripButton2;
        private ToolStripButton toolStripButtonTopMost;
        private ToolStripButton toolStripButtonPreviousChannel;
        /// <summary>
        /// Fully qualified for the same reason as timerServiceListChange: it avoids a clash with
        /// System.Threading.Timer.
        /// </summary>
        private System.Windows.Forms.Timer timerPreviousNextChannelSelectionUsed;
        private ToolStripButton toolStripButtonNextChannel;
        private ToolStripSeparator toolStripButtonSepMovePreviousNext;
        private ToolStripButton toolStripButton4;
        private ToolStripMenuItem maintoolbarToolStripMenuItem;
        private ToolStripMenuItem showMainToolbarToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem10;
        private ToolStripMenuItem styleToolStripMenuItem;
        private ToolStripMenuItem symbolsToolStripMenuItem;
        private ToolStripMenuItem symbolsAndTextToolStripMenuItem;
        private ToolStripMenuItem textToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem11;
        private ToolStripMenuItem smallSymbolsToolStripMenuItem;
        /// <summary>
        /// A toolbar button declared next to toolStripComboBoxLocations in the movie list area.
        /// </summary>
        private ToolStripButton toolStripButtonAddMovieLocation;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripSeparator toolStripMenuItem12;
        /// <summary>
        /// The parent menu for the standby, deep standby, reboot and restart entries that follow.
        /// </summary>
        private ToolStripMenuItem boxControlToolStripMenuItem;
        private ToolStripMenuItem toggleStandbyToolStripMenuItem;
        private ToolStripMenuItem deepstandbyToolStripMenuItem;
        private ToolStripMenuItem rebootToolStripMenuItem;
        private ToolStripMenuItem restartEnigma2ToolStripMenuItem;
        /// <summary>
        /// Both closing fields are ToolStripSeparator instances despite their menu-item names.
        /// </summary>
        private ToolStripSeparator toolStripMenuItem14;
        private ToolStripSeparator toolStripMenuItem13;
    }
}
