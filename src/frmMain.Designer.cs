using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace DreamboxManagerSuite
{
public partial class frmMain : Form
{
  private void InitializeComponent()
  {
    this.components = new System.ComponentModel.Container();
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DreamboxManagerSuite.frmMain));
    this.menuStripMain = new System.Windows.Forms.MenuStrip();
    this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.closeToolStripMenuItemClose = new System.Windows.Forms.ToolStripMenuItem();
    this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.showStatusbarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.switchVLCEPGListPositionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.showFTPLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.maintoolbarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.showMainToolbarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
    this.styleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.symbolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.symbolsAndTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.textToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
    this.smallSymbolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.extrasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.germanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.profilesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
    this.deinterlaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.deactivateToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
    this.discardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.blendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.meanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.bobToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.linearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.xToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.radioVisualizationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.deactivateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.spectrumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.scopeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.spectrometerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.goomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
    this.searchForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
    this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.toolStrip3 = new System.Windows.Forms.ToolStrip();
    this.toolStripButtonRefreshChannelList = new System.Windows.Forms.ToolStripButton();
    this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripComboBoxSelectionMode = new System.Windows.Forms.ToolStripComboBox();
    this.toolStripComboBoxSelectionType = new System.Windows.Forms.ToolStripComboBox();
    this.toolStripComboBoxSelectionDisplay = new System.Windows.Forms.ToolStripComboBox();
    this.toolStrip2 = new System.Windows.Forms.ToolStrip();
    this.toolStripButtonRefreshEPGData = new System.Windows.Forms.ToolStripButton();
    this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripButtonEPGListAddTimer = new System.Windows.Forms.ToolStripButton();
    this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
    this.toolStripTextBoxEPGSearch = new System.Windows.Forms.ToolStripTextBox();
    this.toolStripButtonEPGSearch = new System.Windows.Forms.ToolStripSplitButton();
    this.clearEPGSearchResultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.toolStripVLCBar = new System.Windows.Forms.ToolStrip();
    this.toolStripButtonVCLPlay = new System.Windows.Forms.ToolStripButton();
    this.toolStripButtonVLCStop = new System.Windows.Forms.ToolStripButton();
    this.toolStripButton1 = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripComboBoxTVAudioTracks = new System.Windows.Forms.ToolStripComboBox();
    this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripButtonVLCMute = new System.Windows.Forms.ToolStripButton();
    this.toolStripButtonVLCPlayLocalFile = new System.Windows.Forms.ToolStripButton();
    this.toolStripButton2 = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripButtonFullWindowsScreen = new System.Windows.Forms.ToolStripButton();
    this.toolStripButtonTopMost = new System.Windows.Forms.ToolStripButton();
    this.toolStripButtonSepMovePreviousNext = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripButtonNextChannel = new System.Windows.Forms.ToolStripButton();
    this.toolStripButtonPreviousChannel = new System.Windows.Forms.ToolStripButton();
    this.panelVLC = new System.Windows.Forms.Panel();
    this.trackBarVLCVolume = new System.Windows.Forms.TrackBar();
    this.statusStrip1 = new System.Windows.Forms.StatusStrip();
    this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
    this.toolStripMain = new System.Windows.Forms.ToolStrip();
    this.toolStripButtonTV = new System.Windows.Forms.ToolStripButton();
    this.toolStripButtonMovies = new System.Windows.Forms.ToolStripButton();
    this.toolStripButtonTimerlist = new System.Windows.Forms.ToolStripButton();
    this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
    this.toolStripButtonPlugins = new System.Windows.Forms.ToolStripButton();
    this.toolStripComboBoxProfiles = new System.Windows.Forms.ToolStripComboBox();
    this.timerServiceListChange = new System.Windows.Forms.Timer(this.components);
    this.splitContainerTV = new System.Windows.Forms.SplitContainer();
    this.pictureBoxLoadingChannellist = new System.Windows.Forms.PictureBox();
    this.splitContainerVLC = new System.Windows.Forms.SplitContainer();
    this.pictureBoxLoadingEPG = new System.Windows.Forms.PictureBox();
    this.contextMenuStripChannelList = new System.Windows.Forms.ContextMenuStrip(this.components);
    this.switchToolStripMenuSwitchService = new System.Windows.Forms.ToolStripMenuItem();
    this.startStreamingToolStripMenuItemStartStreaming = new System.Windows.Forms.ToolStripMenuItem();
    this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
    this.refreshChannelListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.contextMenuStripEPGList = new System.Windows.Forms.ContextMenuStrip(this.components);
    this.addToTimerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.editTimerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
    this.searchForTitleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.splitContainerTimerlist = new System.Windows.Forms.SplitContainer();
    this.pictureBoxLoadingTimerlist = new System.Windows.Forms.PictureBox();
    this.toolStripTimerlist = new System.Windows.Forms.ToolStrip();
    this.toolStripButtonRefreshTimerlist = new System.Windows.Forms.ToolStripButton();
    this.toolStripSeparator1Timerlist = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripButtonTimerAdd = new System.Windows.Forms.ToolStripButton();
    this.toolStripButtonTimerEdit = new System.Windows.Forms.ToolStripButton();
    this.toolStripButtonTimerDelete = new System.Windows.Forms.ToolStripButton();
    this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripButtonTimerDisable = new System.Windows.Forms.ToolStripButton();
    this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripButtonTimerCleanup = new System.Windows.Forms.ToolStripButton();
    this.contextMenuStripTimerlist = new System.Windows.Forms.ContextMenuStrip(this.components);
    this.addnewTimerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.editTimerToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
    this.deleteTimerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
    this.disableTimerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
    this.cleanupTimerlistToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.splitContainerMovielist = new System.Windows.Forms.SplitContainer();
    this.pictureBoxLoadingMovies = new System.Windows.Forms.PictureBox();
    this.toolStripMovielist = new System.Windows.Forms.ToolStrip();
    this.toolStripButtonReloadMovieList = new System.Windows.Forms.ToolStripButton();
    this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
    this.toolStripComboBoxLocations = new System.Windows.Forms.ToolStripComboBox();
    this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripButtonAddMovieLocation = new System.Windows.Forms.ToolStripButton();
    this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripButtonMovieDelete = new System.Windows.Forms.ToolStripButton();
    this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripButtonAddMovieToDownloadList = new System.Windows.Forms.ToolStripButton();
    this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripButtonUpload = new System.Windows.Forms.ToolStripButton();
    this.splitContainerDownloadMovies = new System.Windows.Forms.SplitContainer();
    this.splitContainerErrorFTPDownload = new System.Windows.Forms.SplitContainer();
    this.toolStripDownload = new System.Windows.Forms.ToolStrip();
    this.toolStripButtonSaveDownloadList = new System.Windows.Forms.ToolStripButton();
    this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripButtonProcessAllItems = new System.Windows.Forms.ToolStripButton();
    this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripButtonCancelCurrentDownload = new System.Windows.Forms.ToolStripButton();
    this.toolStripButtonCancelAllDownloads = new System.Windows.Forms.ToolStripButton();
    this.toolStripButtonRemoveFromDownloadList = new System.Windows.Forms.ToolStripButton();
    this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripButtonCleanupMovieDownloadList = new System.Windows.Forms.ToolStripButton();
    this.richTextBoxFTPLog = new System.Windows.Forms.RichTextBox();
    this.trackBarMoviePosition = new System.Windows.Forms.TrackBar();
    this.folderBrowserDialogSaveMovie = new System.Windows.Forms.FolderBrowserDialog();
    this.saveFileDialogMovieFile = new System.Windows.Forms.SaveFileDialog();
    this.openFileDialogMovieFile = new System.Windows.Forms.OpenFileDialog();
    this.linkLabelHomepage = new System.Windows.Forms.LinkLabel();
    this.contextMenuStripMovielist = new System.Windows.Forms.ContextMenuStrip(this.components);
    this.downloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.uploadToCurrentLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
    this.streamMovieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.splitContainerPlugin = new System.Windows.Forms.SplitContainer();
    this.pictureBoxLoadingPlugins = new System.Windows.Forms.PictureBox();
    this.toolStripPluginlist = new System.Windows.Forms.ToolStrip();
    this.toolStripButtonReloadPluginlist = new System.Windows.Forms.ToolStripButton();
    this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripComboBoxViewPluginlist = new System.Windows.Forms.ToolStripComboBox();
    this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripButtonImageUpgrade = new System.Windows.Forms.ToolStripButton();
    this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripButtonInstallPackage = new System.Windows.Forms.ToolStripButton();
    this.toolStripButtonInstallPackageFromLocalFile = new System.Windows.Forms.ToolStripButton();
    this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripButtonUninstallPackage = new System.Windows.Forms.ToolStripButton();
    this.toolStripTextBoxSearchPlugin = new System.Windows.Forms.ToolStripTextBox();
    this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
    this.openFileDialogIPK = new System.Windows.Forms.OpenFileDialog();
    this.contextMenuStripPlugins = new System.Windows.Forms.ContextMenuStrip(this.components);
    this.upgradeImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
    this.installPackageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.installPackageFromLocalFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.toolStripMenuItemSep = new System.Windows.Forms.ToolStripSeparator();
    this.uninstallPackageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.openFileDialogLocalTSFile = new System.Windows.Forms.OpenFileDialog();
    this.contextMenuStripFTPList = new System.Windows.Forms.ContextMenuStrip(this.components);
    this.processAllItemsInListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
    this.cancelCurrentFTPActionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.cancelAllFTPActionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.removeItemFromFTPActionListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.timerPreviousNextChannelSelectionUsed = new System.Windows.Forms.Timer(this.components);
    this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
    this.boxControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.toggleStandbyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.deepstandbyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.rebootToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.restartEnigma2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
    this.clsCustomDataGridViewPlugins = new DreamboxManagerSuite.Classes.clsCustomDataGridView();
    this.dataGridViewTimerlist = new DreamboxManagerSuite.Classes.clsCustomDataGridView();
    this.dataGridViewMovielist = new DreamboxManagerSuite.Classes.clsCustomDataGridView();
    this.dataGridViewMovieDownload = new DreamboxManagerSuite.Classes.clsCustomDataGridView();
    this.dataGridViewChannelList = new DreamboxManagerSuite.Classes.clsCustomDataGridView();
    this.dataGridViewEPG = new DreamboxManagerSuite.Classes.clsCustomDataGridView();
    this.menuStripMain.SuspendLayout();
    this.toolStrip3.SuspendLayout();
    this.toolStrip2.SuspendLayout();
    this.toolStripVLCBar.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.trackBarVLCVolume)).BeginInit();
    this.statusStrip1.SuspendLayout();
    this.toolStripMain.SuspendLayout();
    this.splitContainerTV.Panel1.SuspendLayout();
    this.splitContainerTV.Panel2.SuspendLayout();
    this.splitContainerTV.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoadingChannellist)).BeginInit();
    this.splitContainerVLC.Panel1.SuspendLayout();
    this.splitContainerVLC.Panel2.SuspendLayout();
    this.splitContainerVLC.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoadingEPG)).BeginInit();
    this.contextMenuStripChannelList.SuspendLayout();
    this.contextMenuStripEPGList.SuspendLayout();
    this.splitContainerTimerlist.Panel1.SuspendLayout();
    this.splitContainerTimerlist.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoadingTimerlist)).BeginInit();
    this.toolStripTimerlist.SuspendLayout();
    this.contextMenuStripTimerlist.SuspendLayout();
    this.splitContainerMovielist.Panel1.SuspendLayout();
    this.splitContainerMovielist.Panel2.SuspendLayout();
    this.splitContainerMovielist.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoadingMovies)).BeginInit();
    this.toolStripMovielist.SuspendLayout();
    this.splitContainerDownloadMovies.Panel1.SuspendLayout();
    this.splitContainerDownloadMovies.Panel2.SuspendLayout();
    this.splitContainerDownloadMovies.SuspendLayout();
    this.splitContainerErrorFTPDownload.Panel1.SuspendLayout();
    this.splitContainerErrorFTPDownload.Panel2.SuspendLayout();
    this.splitContainerErrorFTPDownload.SuspendLayout();
    this.toolStripDownload.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.trackBarMoviePosition)).BeginInit();
    this.contextMenuStripMovielist.SuspendLayout();
    this.splitContainerPlugin.Panel1.SuspendLayout();
    this.splitContainerPlugin.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoadingPlugins)).BeginInit();
    this.toolStripPluginlist.SuspendLayout();
    this.contextMenuStripPlugins.SuspendLayout();
    this.contextMenuStripFTPList.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.clsCustomDataGridViewPlugins)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTimerlist)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMovielist)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMovieDownload)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.dataGridViewChannelList)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEPG)).BeginInit();
    this.SuspendLayout();
    // 
    // menuStripMain
    // 
    this.menuStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
    this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.fileToolStripMenuItem,
      this.viewToolStripMenuItem,
      this.extrasToolStripMenuItem,
      this.toolStripMenuItem1});
    this.menuStripMain.Location = new System.Drawing.Point(0, 0);
    this.menuStripMain.Name = "menuStripMain";
    this.menuStripMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
    this.menuStripMain.Size = new System.Drawing.Size(1101, 24);
    this.menuStripMain.TabIndex = 5;
    this.menuStripMain.Text = "menuStrip1";
    // 
    // fileToolStripMenuItem
    // 
    this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.closeToolStripMenuItemClose});
    this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
    this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
    this.fileToolStripMenuItem.Text = "&File";
    // 
    // closeToolStripMenuItemClose
    // 
    this.closeToolStripMenuItemClose.Name = "closeToolStripMenuItemClose";
    this.closeToolStripMenuItemClose.Size = new System.Drawing.Size(111, 22);
    this.closeToolStripMenuItemClose.Text = "&Close";
    this.closeToolStripMenuItemClose.Click += new System.EventHandler(this.closeToolStripMenuItemClose_Click);
    // 
    // viewToolStripMenuItem
    // 
    this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.showStatusbarToolStripMenuItem,
      this.switchVLCEPGListPositionToolStripMenuItem,
      this.showFTPLogToolStripMenuItem,
      this.maintoolbarToolStripMenuItem});
    this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
    this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
    this.viewToolStripMenuItem.Text = "&View";
    // 
    // showStatusbarToolStripMenuItem
    // 
    this.showStatusbarToolStripMenuItem.CheckOnClick = true;
    this.showStatusbarToolStripMenuItem.Name = "showStatusbarToolStripMenuItem";
    this.showStatusbarToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
    this.showStatusbarToolStripMenuItem.Text = "Show &Statusbar";
    this.showStatusbarToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.showStatusbarToolStripMenuItem_CheckStateChanged);
    // 
    // switchVLCEPGListPositionToolStripMenuItem
    // 
    this.switchVLCEPGListPositionToolStripMenuItem.CheckOnClick = true;
    this.switchVLCEPGListPositionToolStripMenuItem.Name = "switchVLCEPGListPositionToolStripMenuItem";
    this.switchVLCEPGListPositionToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
    this.switchVLCEPGListPositionToolStripMenuItem.Text = "Switch VLC - EPGList &Position";
    this.switchVLCEPGListPositionToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.switchVLCEPGListPositionToolStripMenuItem_CheckStateChanged);
    // 
    // showFTPLogToolStripMenuItem
    // 
    this.showFTPLogToolStripMenuItem.CheckOnClick = true;
    this.showFTPLogToolStripMenuItem.Name = "showFTPLogToolStripMenuItem";
    this.showFTPLogToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
    this.showFTPLogToolStripMenuItem.Text = "Show &FTP Log";
    this.showFTPLogToolStripMenuItem.CheckedChanged += new System.EventHandler(this.showFTPLogToolStripMenuItem_Click);
    // 
    // maintoolbarToolStripMenuItem
    // 
    this.maintoolbarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.showMainToolbarToolStripMenuItem,
      this.toolStripMenuItem10,
      this.styleToolStripMenuItem});
    this.maintoolbarToolStripMenuItem.Name = "maintoolbarToolStripMenuItem";
    this.maintoolbarToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
    this.maintoolbarToolStripMenuItem.Text = "Main-Toolbar";
    // 
    // showMainToolbarToolStripMenuItem
    // 
    this.showMainToolbarToolStripMenuItem.Checked = true;
    this.showMainToolbarToolStripMenuItem.CheckOnClick = true;
    this.showMainToolbarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
    this.showMainToolbarToolStripMenuItem.Name = "showMainToolbarToolStripMenuItem";
    this.showMainToolbarToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
    this.showMainToolbarToolStripMenuItem.Text = "Show Main-Toolbar";
    this.showMainToolbarToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.showMainToolbarToolStripMenuItem_CheckStateChanged);
    // 
    // toolStripMenuItem10
    // 
    this.toolStripMenuItem10.Name = "toolStripMenuItem10";
    this.toolStripMenuItem10.Size = new System.Drawing.Size(173, 6);
    // 
    // styleToolStripMenuItem
    // 
    this.styleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.symbolsToolStripMenuItem,
      this.symbolsAndTextToolStripMenuItem,
      this.textToolStripMenuItem,
      this.toolStripMenuItem11,
      this.smallSymbolsToolStripMenuItem});
    this.styleToolStripMenuItem.Name = "styleToolStripMenuItem";
    this.styleToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
    this.styleToolStripMenuItem.Text = "Style";
    // 
    // symbolsToolStripMenuItem
    // 
    this.symbolsToolStripMenuItem.Name = "symbolsToolStripMenuItem";
    this.symbolsToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
    this.symbolsToolStripMenuItem.Tag = "0";
    this.symbolsToolStripMenuItem.Text = "Symbols";
    this.symbolsToolStripMenuItem.Click += new System.EventHandler(this.symbolsToolStripMenuItem_Click);
    // 
    // symbolsAndTextToolStripMenuItem
    // 
    this.symbolsAndTextToolStripMenuItem.Name = "symbolsAndTextToolStripMenuItem";
    this.symbolsAndTextToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
    this.symbolsAndTextToolStripMenuItem.Tag = "1";
    this.symbolsAndTextToolStripMenuItem.Text = "Symbols and text";
    this.symbolsAndTextToolStripMenuItem.Click += new System.EventHandler(this.symbolsToolStripMenuItem_Click);
    // 
    // textToolStripMenuItem
    // 
    this.textToolStripMenuItem.Name = "textToolStripMenuItem";
    this.textToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
    this.textToolStripMenuItem.Tag = "2";
    this.textToolStripMenuItem.Text = "Text";
    this.textToolStripMenuItem.Click += new System.EventHandler(this.symbolsToolStripMenuItem_Click);
    // 
    // toolStripMenuItem11
    // 
    this.toolStripMenuItem11.Name = "toolStripMenuItem11";
    this.toolStripMenuItem11.Size = new System.Drawing.Size(165, 6);
    // 
    // smallSymbolsToolStripMenuItem
    // 
    this.smallSymbolsToolStripMenuItem.CheckOnClick = true;
    this.smallSymbolsToolStripMenuItem.Name = "smallSymbolsToolStripMenuItem";
    this.smallSymbolsToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
    this.smallSymbolsToolStripMenuItem.Text = "Small symbols";
    this.smallSymbolsToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.smallSymbolsToolStripMenuItem_CheckStateChanged);
    // 
    // extrasToolStripMenuItem
    // 
    this.extrasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.languageToolStripMenuItem,
      this.toolStripMenuItem14,
      this.profilesToolStripMenuItem1,
      this.deinterlaceToolStripMenuItem,
      this.radioVisualizationToolStripMenuItem,
      this.toolStripMenuItem12,
      this.boxControlToolStripMenuItem,
      this.toolStripMenuItem13,
      this.optionsToolStripMenuItem});
    this.extrasToolStripMenuItem.Name = "extrasToolStripMenuItem";
    this.extrasToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
    this.extrasToolStripMenuItem.Text = "&Extras";
    // 
    // languageToolStripMenuItem
    // 
    this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.englishToolStripMenuItem,
      this.germanToolStripMenuItem});
    this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
    this.languageToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
    this.languageToolStripMenuItem.Text = "Languages";
    // 
    // englishToolStripMenuItem
    // 
    this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
    this.englishToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
    this.englishToolStripMenuItem.Tag = "en";
    this.englishToolStripMenuItem.Text = "English";
    this.englishToolStripMenuItem.Click += new System.EventHandler(this.LanguageChanged);
    // 
    // germanToolStripMenuItem
    // 
    this.germanToolStripMenuItem.Name = "germanToolStripMenuItem";
    this.germanToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
    this.germanToolStripMenuItem.Tag = "de";
    this.germanToolStripMenuItem.Text = "German";
    this.germanToolStripMenuItem.Click += new System.EventHandler(this.LanguageChanged);
    // 
    // profilesToolStripMenuItem1
    // 
    this.profilesToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("profilesToolStripMenuItem1.Image")));
    this.profilesToolStripMenuItem1.Name = "profilesToolStripMenuItem1";
    this.profilesToolStripMenuItem1.Size = new System.Drawing.Size(205, 22);
    this.profilesToolStripMenuItem1.Text = "&Profiles";
    this.profilesToolStripMenuItem1.Visible = false;
    this.profilesToolStripMenuItem1.Click += new System.EventHandler(this.profilesToolStripMenuItem1_Click);
    // 
    // deinterlaceToolStripMenuItem
    // 
    this.deinterlaceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.deactivateToolStripMenuItem1,
      this.discardToolStripMenuItem,
      this.blendToolStripMenuItem,
      this.meanToolStripMenuItem,
      this.bobToolStripMenuItem,
      this.linearToolStripMenuItem,
      this.xToolStripMenuItem});
    this.deinterlaceToolStripMenuItem.Name = "deinterlaceToolStripMenuItem";
    this.deinterlaceToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
    this.deinterlaceToolStripMenuItem.Text = "Deinterlace";
    // 
    // deactivateToolStripMenuItem1
    // 
    this.deactivateToolStripMenuItem1.Name = "deactivateToolStripMenuItem1";
    this.deactivateToolStripMenuItem1.Size = new System.Drawing.Size(137, 22);
    this.deactivateToolStripMenuItem1.Tag = "0";
    this.deactivateToolStripMenuItem1.Text = "Deactivate";
    this.deactivateToolStripMenuItem1.Click += new System.EventHandler(this.DeinterlacerToolStripMenuItem_Click);
    // 
    // discardToolStripMenuItem
    // 
    this.discardToolStripMenuItem.Name = "discardToolStripMenuItem";
    this.discardToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
    this.discardToolStripMenuItem.Tag = "1";
    this.discardToolStripMenuItem.Text = "Discard";
    this.discardToolStripMenuItem.Click += new System.EventHandler(this.DeinterlacerToolStripMenuItem_Click);
    // 
    // blendToolStripMenuItem
    // 
    this.blendToolStripMenuItem.Name = "blendToolStripMenuItem";
    this.blendToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
    this.blendToolStripMenuItem.Tag = "2";
    this.blendToolStripMenuItem.Text = "Blend";
    this.blendToolStripMenuItem.Click += new System.EventHandler(this.DeinterlacerToolStripMenuItem_Click);
    // 
    // meanToolStripMenuItem
    // 
    this.meanToolStripMenuItem.Name = "meanToolStripMenuItem";
    this.meanToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
    this.meanToolStripMenuItem.Tag = "3";
    this.meanToolStripMenuItem.Text = "Mean";
    this.meanToolStripMenuItem.Click += new System.EventHandler(this.DeinterlacerToolStripMenuItem_Click);
    // 
    // bobToolStripMenuItem
    // 
    this.bobToolStripMenuItem.Name = "bobToolStripMenuItem";
    this.bobToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
    this.bobToolStripMenuItem.Tag = "4";
    this.bobToolStripMenuItem.Text = "Bob";
    this.bobToolStripMenuItem.Click += new System.EventHandler(this.DeinterlacerToolStripMenuItem_Click);
    // 
    // linearToolStripMenuItem
    // 
    this.linearToolStripMenuItem.Name = "linearToolStripMenuItem";
    this.linearToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
    this.linearToolStripMenuItem.Tag = "5";
    this.linearToolStripMenuItem.Text = "Linear";
    this.linearToolStripMenuItem.Click += new System.EventHandler(this.DeinterlacerToolStripMenuItem_Click);
    // 
    // xToolStripMenuItem
    // 
    this.xToolStripMenuItem.Name = "xToolStripMenuItem";
    this.xToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
    this.xToolStripMenuItem.Tag = "6";
    this.xToolStripMenuItem.Text = "X";
    this.xToolStripMenuItem.Click += new System.EventHandler(this.DeinterlacerToolStripMenuItem_Click);
    // 
    // radioVisualizationToolStripMenuItem
    // 
    this.radioVisualizationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.deactivateToolStripMenuItem,
      this.spectrumToolStripMenuItem,
      this.scopeToolStripMenuItem,
      this.spectrometerToolStripMenuItem,
      this.goomToolStripMenuItem});
    this.radioVisualizationToolStripMenuItem.Name = "radioVisualizationToolStripMenuItem";
    this.radioVisualizationToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
    this.radioVisualizationToolStripMenuItem.Text = "Radio visualizations";
    // 
    // deactivateToolStripMenuItem
    // 
    this.deactivateToolStripMenuItem.Name = "deactivateToolStripMenuItem";
    this.deactivateToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
    this.deactivateToolStripMenuItem.Tag = "0";
    this.deactivateToolStripMenuItem.Text = "Deactivate";
    this.deactivateToolStripMenuItem.Click += new System.EventHandler(this.VisualizationToolStripMenuItem_Click);
    // 
    // spectrumToolStripMenuItem
    // 
    this.spectrumToolStripMenuItem.Name = "spectrumToolStripMenuItem";
    this.spectrumToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
    this.spectrumToolStripMenuItem.Tag = "1";
    this.spectrumToolStripMenuItem.Text = "Spectrum";
    this.spectrumToolStripMenuItem.Click += new System.EventHandler(this.VisualizationToolStripMenuItem_Click);
    // 
    // scopeToolStripMenuItem
    // 
    this.scopeToolStripMenuItem.Name = "scopeToolStripMenuItem";
    this.scopeToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
    this.scopeToolStripMenuItem.Tag = "2";
    this.scopeToolStripMenuItem.Text = "Scope";
    this.scopeToolStripMenuItem.Click += new System.EventHandler(this.VisualizationToolStripMenuItem_Click);
    // 
    // spectrometerToolStripMenuItem
    // 
    this.spectrometerToolStripMenuItem.Name = "spectrometerToolStripMenuItem";
    this.spectrometerToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
    this.spectrometerToolStripMenuItem.Tag = "3";
    this.spectrometerToolStripMenuItem.Text = "Spectrometer";
    this.spectrometerToolStripMenuItem.Click += new System.EventHandler(this.VisualizationToolStripMenuItem_Click);
    // 
    // goomToolStripMenuItem
    // 
    this.goomToolStripMenuItem.Name = "goomToolStripMenuItem";
    this.goomToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
    this.goomToolStripMenuItem.Tag = "4";
    this.goomToolStripMenuItem.Text = "Goom";
    this.goomToolStripMenuItem.Click += new System.EventHandler(this.VisualizationToolStripMenuItem_Click);
    // 
    // optionsToolStripMenuItem
    // 
    this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
    this.optionsToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
    this.optionsToolStripMenuItem.Text = "&Options";
    this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
    // 
    // toolStripMenuItem1
    // 
    this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.searchForUpdatesToolStripMenuItem,
      this.toolStripMenuItem9,
      this.aboutToolStripMenuItem});
    this.toolStripMenuItem1.Name = "toolStripMenuItem1";
    this.toolStripMenuItem1.Size = new System.Drawing.Size(24, 20);
    this.toolStripMenuItem1.Text = "?";
    // 
    // searchForUpdatesToolStripMenuItem
    // 
    this.searchForUpdatesToolStripMenuItem.Name = "searchForUpdatesToolStripMenuItem";
    this.searchForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
    this.searchForUpdatesToolStripMenuItem.Text = "Check for updates...";
    this.searchForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.searchForUpdatesToolStripMenuItem_Click);
    // 
    // toolStripMenuItem9
    // 
    this.toolStripMenuItem9.Name = "toolStripMenuItem9";
    this.toolStripMenuItem9.Size = new System.Drawing.Size(182, 6);
    // 
    // aboutToolStripMenuItem
    // 
    this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
    this.aboutToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
    this.aboutToolStripMenuItem.Text = "&About";
    this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
    //
    // toolStrip3
    // 
    this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.toolStripButtonRefreshChannelList,
      this.toolStripSeparator3,
      this.toolStripComboBoxSelectionMode,
      this.toolStripComboBoxSelectionType,
      this.toolStripComboBoxSelectionDisplay});
    this.toolStrip3.Location = new System.Drawing.Point(0, 0);
    this.toolStrip3.Name = "toolStrip3";
    this.toolStrip3.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
    this.toolStrip3.Size = new System.Drawing.Size(642, 25);
    this.toolStrip3.TabIndex = 5;
    this.toolStrip3.Text = "toolStrip3";
    // 
    // toolStripButtonRefreshChannelList
    // 
    this.toolStripButtonRefreshChannelList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonRefreshChannelList.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRefreshChannelList.Image")));
    this.toolStripButtonRefreshChannelList.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonRefreshChannelList.Name = "toolStripButtonRefreshChannelList";
    this.toolStripButtonRefreshChannelList.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonRefreshChannelList.Text = "Refresh";
    this.toolStripButtonRefreshChannelList.Click += new System.EventHandler(this.toolStripButtonRefreshChannelList_Click);
    // 
    // toolStripSeparator3
    // 
    this.toolStripSeparator3.Name = "toolStripSeparator3";
    this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
    // 
    // toolStripComboBoxSelectionMode
    // 
    this.toolStripComboBoxSelectionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.toolStripComboBoxSelectionMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.toolStripComboBoxSelectionMode.Name = "toolStripComboBoxSelectionMode";
    this.toolStripComboBoxSelectionMode.Size = new System.Drawing.Size(121, 25);
    this.toolStripComboBoxSelectionMode.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxSelectionMode_SelectedIndexChanged);
    // 
    // toolStripComboBoxSelectionType
    // 
    this.toolStripComboBoxSelectionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.toolStripComboBoxSelectionType.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.toolStripComboBoxSelectionType.Name = "toolStripComboBoxSelectionType";
    this.toolStripComboBoxSelectionType.Size = new System.Drawing.Size(121, 25);
    this.toolStripComboBoxSelectionType.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxSelectionType_SelectedIndexChanged);
    // 
    // toolStripComboBoxSelectionDisplay
    // 
    this.toolStripComboBoxSelectionDisplay.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
    this.toolStripComboBoxSelectionDisplay.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
    this.toolStripComboBoxSelectionDisplay.DropDownHeight = 200;
    this.toolStripComboBoxSelectionDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.toolStripComboBoxSelectionDisplay.DropDownWidth = 200;
    this.toolStripComboBoxSelectionDisplay.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.toolStripComboBoxSelectionDisplay.IntegralHeight = false;
    this.toolStripComboBoxSelectionDisplay.Name = "toolStripComboBoxSelectionDisplay";
    this.toolStripComboBoxSelectionDisplay.Size = new System.Drawing.Size(200, 25);
    this.toolStripComboBoxSelectionDisplay.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxSelectionDisplay_SelectedIndexChanged);
    // 
    // toolStrip2 -> controls for EPG
    // 
    this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.toolStripButtonRefreshEPGData,
      this.toolStripSeparator17,
      this.toolStripButtonEPGListAddTimer,
      this.toolStripSeparator2,
      this.toolStripLabel1,
      this.toolStripTextBoxEPGSearch,
      this.toolStripButtonEPGSearch});
    this.toolStrip2.Location = new System.Drawing.Point(0, 0);
    this.toolStrip2.Name = "toolStrip2";
    this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
    this.toolStrip2.Size = new System.Drawing.Size(433, 25);
    this.toolStrip2.TabIndex = 1;
    this.toolStrip2.Text = "toolStrip2";
    // 
    // toolStripButtonRefreshEPGData
    // 
    this.toolStripButtonRefreshEPGData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonRefreshEPGData.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRefreshEPGData.Image")));
    this.toolStripButtonRefreshEPGData.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonRefreshEPGData.Name = "toolStripButtonRefreshEPGData";
    this.toolStripButtonRefreshEPGData.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonRefreshEPGData.Text = "Refresh EPG Data for selected service";
    this.toolStripButtonRefreshEPGData.Click += new System.EventHandler(this.clearEPGSearchResultsToolStripMenuItem_Click);
    // 
    // toolStripSeparator17
    // 
    this.toolStripSeparator17.Name = "toolStripSeparator17";
    this.toolStripSeparator17.Size = new System.Drawing.Size(6, 25);
    // 
    // toolStripButtonEPGListAddTimer
    // 
    this.toolStripButtonEPGListAddTimer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonEPGListAddTimer.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonEPGListAddTimer.Image")));
    this.toolStripButtonEPGListAddTimer.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonEPGListAddTimer.Name = "toolStripButtonEPGListAddTimer";
    this.toolStripButtonEPGListAddTimer.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonEPGListAddTimer.Tag = "1";
    this.toolStripButtonEPGListAddTimer.Text = "Add selected event to timerlist";
    this.toolStripButtonEPGListAddTimer.Click += new System.EventHandler(this.addToTimerToolStripMenuItem_Click);
    // 
    // toolStripSeparator2
    // 
    this.toolStripSeparator2.Name = "toolStripSeparator2";
    this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
    // 
    // toolStripLabel1
    // 
    this.toolStripLabel1.Name = "toolStripLabel1";
    this.toolStripLabel1.Size = new System.Drawing.Size(66, 22);
    this.toolStripLabel1.Text = "EPG Search:";
    // 
    // toolStripTextBoxEPGSearch
    // 
    this.toolStripTextBoxEPGSearch.Name = "toolStripTextBoxEPGSearch";
    this.toolStripTextBoxEPGSearch.Size = new System.Drawing.Size(200, 25);
    this.toolStripTextBoxEPGSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripTextBoxEPGSearch_KeyPress);
    // 
    // toolStripButtonEPGSearch
    // 
    this.toolStripButtonEPGSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonEPGSearch.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.clearEPGSearchResultsToolStripMenuItem});
    this.toolStripButtonEPGSearch.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonEPGSearch.Image")));
    this.toolStripButtonEPGSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonEPGSearch.Name = "toolStripButtonEPGSearch";
    this.toolStripButtonEPGSearch.Size = new System.Drawing.Size(32, 22);
    this.toolStripButtonEPGSearch.Text = "Start EPG-Search";
    this.toolStripButtonEPGSearch.ButtonClick += new System.EventHandler(this.toolStripButtonEPGSearch_ButtonClick);
    // 
    // clearEPGSearchResultsToolStripMenuItem
    // 
    this.clearEPGSearchResultsToolStripMenuItem.Name = "clearEPGSearchResultsToolStripMenuItem";
    this.clearEPGSearchResultsToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
    this.clearEPGSearchResultsToolStripMenuItem.Text = "clear EPG search results";
    this.clearEPGSearchResultsToolStripMenuItem.Click += new System.EventHandler(this.clearEPGSearchResultsToolStripMenuItem_Click);
    // 
    // toolStripVLCBar
    // 
    this.toolStripVLCBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.toolStripButtonVCLPlay,
      this.toolStripButtonVLCStop,
      this.toolStripButton1,
      this.toolStripComboBoxTVAudioTracks,
      this.toolStripSeparator1,
      this.toolStripButtonVLCMute,
      this.toolStripButtonVLCPlayLocalFile,
      this.toolStripButton2,
      this.toolStripButtonFullWindowsScreen,
      this.toolStripButtonTopMost,
      this.toolStripButtonSepMovePreviousNext,
      this.toolStripButtonNextChannel,
      this.toolStripButtonPreviousChannel});
    this.toolStripVLCBar.Location = new System.Drawing.Point(0, 0);
    this.toolStripVLCBar.Name = "toolStripVLCBar";
    this.toolStripVLCBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
    this.toolStripVLCBar.Size = new System.Drawing.Size(433, 25);
    this.toolStripVLCBar.TabIndex = 1;
    this.toolStripVLCBar.Text = "toolStrip1";
    // 
    // toolStripButtonVCLPlay
    // 
    this.toolStripButtonVCLPlay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonVCLPlay.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonVCLPlay.Image")));
    this.toolStripButtonVCLPlay.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonVCLPlay.Name = "toolStripButtonVCLPlay";
    this.toolStripButtonVCLPlay.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonVCLPlay.Tag = "0";
    this.toolStripButtonVCLPlay.Text = "Play selected channel from channellist";
    this.toolStripButtonVCLPlay.Click += new System.EventHandler(this.toolStripButtonVCLPlay_Click);
    // 
    // toolStripButtonVLCStop
    // 
    this.toolStripButtonVLCStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonVLCStop.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonVLCStop.Image")));
    this.toolStripButtonVLCStop.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonVLCStop.Name = "toolStripButtonVLCStop";
    this.toolStripButtonVLCStop.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonVLCStop.Text = "Stop VLC";
    this.toolStripButtonVLCStop.Click += new System.EventHandler(this.toolStripButtonVLCStop_Click);
    // 
    // toolStripButton1
    // 
    this.toolStripButton1.Name = "toolStripButton1";
    this.toolStripButton1.Size = new System.Drawing.Size(6, 25);
    // 
    // toolStripComboBoxTVAudioTracks
    // 
    this.toolStripComboBoxTVAudioTracks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.toolStripComboBoxTVAudioTracks.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.toolStripComboBoxTVAudioTracks.Name = "toolStripComboBoxTVAudioTracks";
    this.toolStripComboBoxTVAudioTracks.Size = new System.Drawing.Size(121, 25);
    this.toolStripComboBoxTVAudioTracks.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxTVAudioTracks_SelectedIndexChanged);
    // 
    // toolStripSeparator1
    // 
    this.toolStripSeparator1.Name = "toolStripSeparator1";
    this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
    // 
    // toolStripButtonVLCMute
    // 
    this.toolStripButtonVLCMute.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonVLCMute.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonVLCMute.Image")));
    this.toolStripButtonVLCMute.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
    this.toolStripButtonVLCMute.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonVLCMute.Name = "toolStripButtonVLCMute";
    this.toolStripButtonVLCMute.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonVLCMute.Text = "Toggle Sound - Mute state";
    this.toolStripButtonVLCMute.Click += new System.EventHandler(this.toolStripButtonVLCMute_Click);
    // 
    // toolStripButtonVLCPlayLocalFile
    // 
    this.toolStripButtonVLCPlayLocalFile.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
    this.toolStripButtonVLCPlayLocalFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonVLCPlayLocalFile.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonVLCPlayLocalFile.Image")));
    this.toolStripButtonVLCPlayLocalFile.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonVLCPlayLocalFile.Name = "toolStripButtonVLCPlayLocalFile";
    this.toolStripButtonVLCPlayLocalFile.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonVLCPlayLocalFile.Text = "Play local movie-file";
    this.toolStripButtonVLCPlayLocalFile.Click += new System.EventHandler(this.toolStripButtonVLCPlayLocalFile_Click);
    // 
    // toolStripButton2
    // 
    this.toolStripButton2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
    this.toolStripButton2.Name = "toolStripButton2";
    this.toolStripButton2.Size = new System.Drawing.Size(6, 25);
    // 
    // toolStripButtonFullWindowsScreen
    // 
    this.toolStripButtonFullWindowsScreen.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
    this.toolStripButtonFullWindowsScreen.CheckOnClick = true;
    this.toolStripButtonFullWindowsScreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonFullWindowsScreen.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFullWindowsScreen.Image")));
    this.toolStripButtonFullWindowsScreen.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonFullWindowsScreen.Name = "toolStripButtonFullWindowsScreen";
    this.toolStripButtonFullWindowsScreen.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonFullWindowsScreen.Text = "Use whole window for VLC";
    this.toolStripButtonFullWindowsScreen.CheckStateChanged += new System.EventHandler(this.toolStripButtonFullWindowsScreen_CheckStateChanged);
    // 
    // toolStripButtonTopMost
    // 
    this.toolStripButtonTopMost.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
    this.toolStripButtonTopMost.CheckOnClick = true;
    this.toolStripButtonTopMost.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonTopMost.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonTopMost.Image")));
    this.toolStripButtonTopMost.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonTopMost.Name = "toolStripButtonTopMost";
    this.toolStripButtonTopMost.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonTopMost.Text = "Set topmost";
    this.toolStripButtonTopMost.CheckStateChanged += new System.EventHandler(this.toolStripButtonTopMost_CheckStateChanged);
    // 
    // toolStripButtonSepMovePreviousNext
    // 
    this.toolStripButtonSepMovePreviousNext.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
    this.toolStripButtonSepMovePreviousNext.Name = "toolStripButtonSepMovePreviousNext";
    this.toolStripButtonSepMovePreviousNext.Size = new System.Drawing.Size(6, 25);
    this.toolStripButtonSepMovePreviousNext.Visible = false;
    // 
    // toolStripButtonNextChannel
    // 
    this.toolStripButtonNextChannel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
    this.toolStripButtonNextChannel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonNextChannel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonNextChannel.Image")));
    this.toolStripButtonNextChannel.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonNextChannel.Name = "toolStripButtonNextChannel";
    this.toolStripButtonNextChannel.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonNextChannel.Text = "Play next service from channelist";
    this.toolStripButtonNextChannel.Visible = false;
    this.toolStripButtonNextChannel.Click += new System.EventHandler(this.toolStripButtonNextChannel_Click);
    // 
    // toolStripButtonPreviousChannel
    // 
    this.toolStripButtonPreviousChannel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
    this.toolStripButtonPreviousChannel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonPreviousChannel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPreviousChannel.Image")));
    this.toolStripButtonPreviousChannel.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonPreviousChannel.Name = "toolStripButtonPreviousChannel";
    this.toolStripButtonPreviousChannel.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonPreviousChannel.Text = "Play previous service from channelist";
    this.toolStripButtonPreviousChannel.Visible = false;
    this.toolStripButtonPreviousChannel.Click += new System.EventHandler(this.toolStripButtonPreviousChannel_Click);
    // 
    // panelVLC
    // 
    this.panelVLC.BackColor = System.Drawing.Color.Black;
    this.panelVLC.Dock = System.Windows.Forms.DockStyle.Fill;
    this.panelVLC.Location = new System.Drawing.Point(0, 25);
    this.panelVLC.Name = "panelVLC";
    this.panelVLC.Size = new System.Drawing.Size(433, 8);
    this.panelVLC.TabIndex = 0;
    this.panelVLC.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelVLC_DragDrop);
    this.panelVLC.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelVLC_DragEnter);
    // 
    // trackBarVLCVolume
    // 
    this.trackBarVLCVolume.AutoSize = false;
    this.trackBarVLCVolume.Location = new System.Drawing.Point(209, -2);
    this.trackBarVLCVolume.Name = "trackBarVLCVolume";
    this.trackBarVLCVolume.Size = new System.Drawing.Size(87, 24);
    this.trackBarVLCVolume.TabIndex = 1;
    this.trackBarVLCVolume.TickStyle = System.Windows.Forms.TickStyle.None;
    this.trackBarVLCVolume.Scroll += new System.EventHandler(this.trackBarVLCVolume_ValueChanged);
    // 
    // statusStrip1
    // 
    this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
    this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
    this.statusStrip1.Location = new System.Drawing.Point(0, 530);
    this.statusStrip1.Name = "statusStrip1";
    this.statusStrip1.Size = new System.Drawing.Size(1101, 22);
    this.statusStrip1.TabIndex = 8;
    this.statusStrip1.Text = "statusStrip1";
    // 
    // toolStripStatusLabel1
    // 
    this.toolStripStatusLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
    this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
    this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
    this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
    //
    // toolStripMain
    //
    this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonTV,
            this.toolStripButtonMovies,
            this.toolStripButtonTimerlist,
            this.toolStripButton4,
            this.toolStripButtonPlugins,
            this.toolStripComboBoxProfiles});
    this.toolStripMain.Location = new System.Drawing.Point(0, 24);
    this.toolStripMain.Name = "toolStripMain";
    this.toolStripMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
    this.toolStripMain.Size = new System.Drawing.Size(1101, 63);
    this.toolStripMain.TabIndex = 9;
    this.toolStripMain.Text = "toolStrip1";
    // 
    // toolStripButtonTV
    // 
    this.toolStripButtonTV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonTV.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonTV.Image")));
    this.toolStripButtonTV.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
    this.toolStripButtonTV.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonTV.Name = "toolStripButtonTV";
    this.toolStripButtonTV.Size = new System.Drawing.Size(66, 60);
    this.toolStripButtonTV.Text = "TV";
    this.toolStripButtonTV.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
    this.toolStripButtonTV.Click += new System.EventHandler(this.toolStripButtonTV_Click);
    // 
    // toolStripButtonMovies
    // 
    this.toolStripButtonMovies.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonMovies.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonMovies.Image")));
    this.toolStripButtonMovies.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
    this.toolStripButtonMovies.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonMovies.Name = "toolStripButtonMovies";
    this.toolStripButtonMovies.Size = new System.Drawing.Size(66, 60);
    this.toolStripButtonMovies.Text = "Movies";
    this.toolStripButtonMovies.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
    this.toolStripButtonMovies.Click += new System.EventHandler(this.toolStripButtonMovies_Click);
    // 
    // toolStripButtonTimerlist
    // 
    this.toolStripButtonTimerlist.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonTimerlist.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonTimerlist.Image")));
    this.toolStripButtonTimerlist.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
    this.toolStripButtonTimerlist.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonTimerlist.Name = "toolStripButtonTimerlist";
    this.toolStripButtonTimerlist.Size = new System.Drawing.Size(66, 60);
    this.toolStripButtonTimerlist.Text = "Timer";
    this.toolStripButtonTimerlist.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
    this.toolStripButtonTimerlist.Click += new System.EventHandler(this.toolStripButtonTimerlist_Click);
    // 
    // toolStripButton4
    // 
    this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
    this.toolStripButton4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
    this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButton4.Name = "toolStripButton4";
    this.toolStripButton4.Size = new System.Drawing.Size(66, 60);
    this.toolStripButton4.Text = "Screenshots";
    this.toolStripButton4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
    this.toolStripButton4.Visible = false;
    // 
    // toolStripButtonPlugins
    // 
    this.toolStripButtonPlugins.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonPlugins.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPlugins.Image")));
    this.toolStripButtonPlugins.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
    this.toolStripButtonPlugins.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonPlugins.Name = "toolStripButtonPlugins";
    this.toolStripButtonPlugins.Size = new System.Drawing.Size(66, 60);
    this.toolStripButtonPlugins.Text = "Packages";
    this.toolStripButtonPlugins.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
    this.toolStripButtonPlugins.Click += new System.EventHandler(this.toolStripButtonPlugins_Click);
    // 
    // toolStripComboBoxProfiles
    // 
    this.toolStripComboBoxProfiles.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
    this.toolStripComboBoxProfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.toolStripComboBoxProfiles.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.toolStripComboBoxProfiles.Name = "toolStripComboBoxProfiles";
    this.toolStripComboBoxProfiles.Size = new System.Drawing.Size(121, 63);
    this.toolStripComboBoxProfiles.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxProfiles_SelectedIndexChanged);
    // 
    // timerServiceListChange
    // 
    this.timerServiceListChange.Interval = 1000;
    this.timerServiceListChange.Tick += new System.EventHandler(this.timerServiceListChange_Tick);
    // 
    // splitContainerTV
    // 
    this.splitContainerTV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
    this.splitContainerTV.Location = new System.Drawing.Point(14, 101);
    this.splitContainerTV.Name = "splitContainerTV";
    // 
    // splitContainerTV.Panel1
    // 
    this.splitContainerTV.Panel1.Controls.Add(this.pictureBoxLoadingChannellist);
    this.splitContainerTV.Panel1.Controls.Add(this.dataGridViewChannelList);
    this.splitContainerTV.Panel1.Controls.Add(this.toolStrip3);
    this.splitContainerTV.Panel1MinSize = 500;
    // 
    // splitContainerTV.Panel2
    // 
    this.splitContainerTV.Panel2.Controls.Add(this.splitContainerVLC);
    this.splitContainerTV.Size = new System.Drawing.Size(1087, 88);
    this.splitContainerTV.SplitterDistance = 646;
    this.splitContainerTV.TabIndex = 10;
    // 
    // pictureBoxLoadingChannellist
    // 
    this.pictureBoxLoadingChannellist.ErrorImage = null;
    this.pictureBoxLoadingChannellist.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLoadingChannellist.Image")));
    this.pictureBoxLoadingChannellist.InitialImage = null;
    this.pictureBoxLoadingChannellist.Location = new System.Drawing.Point(223, 10);
    this.pictureBoxLoadingChannellist.Name = "pictureBoxLoadingChannellist";
    this.pictureBoxLoadingChannellist.Size = new System.Drawing.Size(64, 64);
    this.pictureBoxLoadingChannellist.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
    this.pictureBoxLoadingChannellist.TabIndex = 17;
    this.pictureBoxLoadingChannellist.TabStop = false;
    this.pictureBoxLoadingChannellist.Visible = false;
    // 
    // splitContainerVLC
    // 
    this.splitContainerVLC.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
    this.splitContainerVLC.Dock = System.Windows.Forms.DockStyle.Fill;
    this.splitContainerVLC.Location = new System.Drawing.Point(0, 0);
    this.splitContainerVLC.Name = "splitContainerVLC";
    this.splitContainerVLC.Orientation = System.Windows.Forms.Orientation.Horizontal;
    // 
    // splitContainerVLC.Panel1
    // 
    this.splitContainerVLC.Panel1.Controls.Add(this.dataGridViewEPG);
    this.splitContainerVLC.Panel1.Controls.Add(this.pictureBoxLoadingEPG);
    this.splitContainerVLC.Panel1.Controls.Add(this.toolStrip2);
    // 
    // splitContainerVLC.Panel2
    // 
    this.splitContainerVLC.Panel2.Controls.Add(this.panelVLC);
    this.splitContainerVLC.Panel2.Controls.Add(this.trackBarVLCVolume);
    this.splitContainerVLC.Panel2.Controls.Add(this.toolStripVLCBar);
    this.splitContainerVLC.Size = new System.Drawing.Size(437, 88);
    this.splitContainerVLC.SplitterDistance = 47;
    this.splitContainerVLC.TabIndex = 0;
    // 
    // pictureBoxLoadingEPG
    // 
    this.pictureBoxLoadingEPG.ErrorImage = null;
    this.pictureBoxLoadingEPG.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLoadingEPG.Image")));
    this.pictureBoxLoadingEPG.InitialImage = null;
    this.pictureBoxLoadingEPG.Location = new System.Drawing.Point(139, -11);
    this.pictureBoxLoadingEPG.Name = "pictureBoxLoadingEPG";
    this.pictureBoxLoadingEPG.Size = new System.Drawing.Size(64, 64);
    this.pictureBoxLoadingEPG.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
    this.pictureBoxLoadingEPG.TabIndex = 18;
    this.pictureBoxLoadingEPG.TabStop = false;
    this.pictureBoxLoadingEPG.Visible = false;
    // 
    // contextMenuStripChannelList
    // 
    this.contextMenuStripChannelList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.switchToolStripMenuSwitchService,
            this.startStreamingToolStripMenuItemStartStreaming,
            this.toolStripMenuItem2,
            this.refreshChannelListToolStripMenuItem});
    this.contextMenuStripChannelList.Name = "contextMenuStripChannelList";
    this.contextMenuStripChannelList.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
    this.contextMenuStripChannelList.Size = new System.Drawing.Size(160, 76);
    // 
    // switchToolStripMenuSwitchService
    // 
    this.switchToolStripMenuSwitchService.Name = "switchToolStripMenuSwitchService";
    this.switchToolStripMenuSwitchService.Size = new System.Drawing.Size(159, 22);
    this.switchToolStripMenuSwitchService.Text = "Switch";
    this.switchToolStripMenuSwitchService.Click += new System.EventHandler(this.switchToolStripMenuSwitchService_Click);
    // 
    // startStreamingToolStripMenuItemStartStreaming
    // 
    this.startStreamingToolStripMenuItemStartStreaming.Name = "startStreamingToolStripMenuItemStartStreaming";
    this.startStreamingToolStripMenuItemStartStreaming.Size = new System.Drawing.Size(159, 22);
    this.startStreamingToolStripMenuItemStartStreaming.Text = "Start streaming";
    this.startStreamingToolStripMenuItemStartStreaming.Click += new System.EventHandler(this.startStreamingToolStripMenuItem_Click);
    // 
    // toolStripMenuItem2
    // 
    this.toolStripMenuItem2.Name = "toolStripMenuItem2";
    this.toolStripMenuItem2.Size = new System.Drawing.Size(156, 6);
    // 
    // refreshChannelListToolStripMenuItem
    // 
    this.refreshChannelListToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("refreshChannelListToolStripMenuItem.Image")));
    this.refreshChannelListToolStripMenuItem.Name = "refreshChannelListToolStripMenuItem";
    this.refreshChannelListToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
    this.refreshChannelListToolStripMenuItem.Text = "Refresh";
    this.refreshChannelListToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonRefreshChannelList_Click);
    // 
    // contextMenuStripEPGList
    // 
    this.contextMenuStripEPGList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToTimerToolStripMenuItem,
            this.editTimerToolStripMenuItem,
            this.toolStripMenuItem3,
            this.searchForTitleToolStripMenuItem});
    this.contextMenuStripEPGList.Name = "contextMenuStripEPGList";
    this.contextMenuStripEPGList.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
    this.contextMenuStripEPGList.Size = new System.Drawing.Size(157, 76);
    // 
    // addToTimerToolStripMenuItem
    // 
    this.addToTimerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addToTimerToolStripMenuItem.Image")));
    this.addToTimerToolStripMenuItem.Name = "addToTimerToolStripMenuItem";
    this.addToTimerToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
    this.addToTimerToolStripMenuItem.Tag = "1";
    this.addToTimerToolStripMenuItem.Text = "Add to timer";
    this.addToTimerToolStripMenuItem.Click += new System.EventHandler(this.addToTimerToolStripMenuItem_Click);
    // 
    // editTimerToolStripMenuItem
    // 
    this.editTimerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("editTimerToolStripMenuItem.Image")));
    this.editTimerToolStripMenuItem.Name = "editTimerToolStripMenuItem";
    this.editTimerToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
    this.editTimerToolStripMenuItem.Text = "Edit timer";
    this.editTimerToolStripMenuItem.Visible = false;
    this.editTimerToolStripMenuItem.Click += new System.EventHandler(this.editTimerToolStripMenuItem_Click);
    // 
    // toolStripMenuItem3
    // 
    this.toolStripMenuItem3.Name = "toolStripMenuItem3";
    this.toolStripMenuItem3.Size = new System.Drawing.Size(153, 6);
    // 
    // searchForTitleToolStripMenuItem
    // 
    this.searchForTitleToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("searchForTitleToolStripMenuItem.Image")));
    this.searchForTitleToolStripMenuItem.Name = "searchForTitleToolStripMenuItem";
    this.searchForTitleToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
    this.searchForTitleToolStripMenuItem.Text = "Search for title";
    this.searchForTitleToolStripMenuItem.Click += new System.EventHandler(this.searchForTitleToolStripMenuItem_Click);
    // 
    // splitContainerTimerlist
    // 
    this.splitContainerTimerlist.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
    this.splitContainerTimerlist.Location = new System.Drawing.Point(16, 350);
    this.splitContainerTimerlist.Name = "splitContainerTimerlist";
    this.splitContainerTimerlist.Orientation = System.Windows.Forms.Orientation.Horizontal;
    // 
    // splitContainerTimerlist.Panel1
    // 
    this.splitContainerTimerlist.Panel1.Controls.Add(this.pictureBoxLoadingTimerlist);
    this.splitContainerTimerlist.Panel1.Controls.Add(this.dataGridViewTimerlist);
    this.splitContainerTimerlist.Panel1.Controls.Add(this.toolStripTimerlist);
    this.splitContainerTimerlist.Size = new System.Drawing.Size(992, 80);
    this.splitContainerTimerlist.SplitterDistance = 47;
    this.splitContainerTimerlist.TabIndex = 11;
    // 
    // pictureBoxLoadingTimerlist
    // 
    this.pictureBoxLoadingTimerlist.ErrorImage = null;
    this.pictureBoxLoadingTimerlist.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLoadingTimerlist.Image")));
    this.pictureBoxLoadingTimerlist.InitialImage = null;
    this.pictureBoxLoadingTimerlist.Location = new System.Drawing.Point(37, 25);
    this.pictureBoxLoadingTimerlist.Name = "pictureBoxLoadingTimerlist";
    this.pictureBoxLoadingTimerlist.Size = new System.Drawing.Size(64, 64);
    this.pictureBoxLoadingTimerlist.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
    this.pictureBoxLoadingTimerlist.TabIndex = 18;
    this.pictureBoxLoadingTimerlist.TabStop = false;
    this.pictureBoxLoadingTimerlist.Visible = false;
    // 
    // toolStripTimerlist
    // 
    this.toolStripTimerlist.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonRefreshTimerlist,
            this.toolStripSeparator1Timerlist,
            this.toolStripButtonTimerAdd,
            this.toolStripButtonTimerEdit,
            this.toolStripButtonTimerDelete,
            this.toolStripSeparator4,
            this.toolStripButtonTimerDisable,
            this.toolStripSeparator5,
            this.toolStripButtonTimerCleanup});
    this.toolStripTimerlist.Location = new System.Drawing.Point(0, 0);
    this.toolStripTimerlist.Name = "toolStripTimerlist";
    this.toolStripTimerlist.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
    this.toolStripTimerlist.Size = new System.Drawing.Size(988, 25);
    this.toolStripTimerlist.TabIndex = 0;
    this.toolStripTimerlist.Text = "toolStrip1";
    // 
    // toolStripButtonRefreshTimerlist
    // 
    this.toolStripButtonRefreshTimerlist.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonRefreshTimerlist.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRefreshTimerlist.Image")));
    this.toolStripButtonRefreshTimerlist.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonRefreshTimerlist.Name = "toolStripButtonRefreshTimerlist";
    this.toolStripButtonRefreshTimerlist.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonRefreshTimerlist.Text = "Reload timerlist";
    this.toolStripButtonRefreshTimerlist.Click += new System.EventHandler(this.toolStripButtonRefreshTimerlist_Click);
    // 
    // toolStripSeparator1Timerlist
    // 
    this.toolStripSeparator1Timerlist.Name = "toolStripSeparator1Timerlist";
    this.toolStripSeparator1Timerlist.Size = new System.Drawing.Size(6, 25);
    // 
    // toolStripButtonTimerAdd
    // 
    this.toolStripButtonTimerAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonTimerAdd.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonTimerAdd.Image")));
    this.toolStripButtonTimerAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonTimerAdd.Name = "toolStripButtonTimerAdd";
    this.toolStripButtonTimerAdd.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonTimerAdd.Text = "Add new timer";
    this.toolStripButtonTimerAdd.Click += new System.EventHandler(this.toolStripButtonTimerAdd_Click);
    // 
    // toolStripButtonTimerEdit
    // 
    this.toolStripButtonTimerEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonTimerEdit.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonTimerEdit.Image")));
    this.toolStripButtonTimerEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonTimerEdit.Name = "toolStripButtonTimerEdit";
    this.toolStripButtonTimerEdit.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonTimerEdit.Text = "Edit timer";
    this.toolStripButtonTimerEdit.Click += new System.EventHandler(this.toolStripButtonTimerEdit_Click);
    // 
    // toolStripButtonTimerDelete
    // 
    this.toolStripButtonTimerDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonTimerDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonTimerDelete.Image")));
    this.toolStripButtonTimerDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonTimerDelete.Name = "toolStripButtonTimerDelete";
    this.toolStripButtonTimerDelete.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonTimerDelete.Text = "Delete timer";
    this.toolStripButtonTimerDelete.Click += new System.EventHandler(this.toolStripButtonTimerDelete_Click);
    // 
    // toolStripSeparator4
    // 
    this.toolStripSeparator4.Name = "toolStripSeparator4";
    this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
    // 
    // toolStripButtonTimerDisable
    // 
    this.toolStripButtonTimerDisable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonTimerDisable.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonTimerDisable.Image")));
    this.toolStripButtonTimerDisable.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonTimerDisable.Name = "toolStripButtonTimerDisable";
    this.toolStripButtonTimerDisable.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonTimerDisable.Text = "Disable timer";
    this.toolStripButtonTimerDisable.Click += new System.EventHandler(this.toolStripButtonTimerDisable_Click);
    // 
    // toolStripSeparator5
    // 
    this.toolStripSeparator5.Name = "toolStripSeparator5";
    this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
    // 
    // toolStripButtonTimerCleanup
    // 
    this.toolStripButtonTimerCleanup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonTimerCleanup.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonTimerCleanup.Image")));
    this.toolStripButtonTimerCleanup.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonTimerCleanup.Name = "toolStripButtonTimerCleanup";
    this.toolStripButtonTimerCleanup.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonTimerCleanup.Text = "Cleanup timerlist";
    this.toolStripButtonTimerCleanup.Click += new System.EventHandler(this.toolStripButtonTimerCleanup_Click);
    // 
    // contextMenuStripTimerlist
    // 
    this.contextMenuStripTimerlist.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addnewTimerToolStripMenuItem,
            this.editTimerToolStripMenuItem1,
            this.deleteTimerToolStripMenuItem,
            this.toolStripMenuItem4,
            this.disableTimerToolStripMenuItem,
            this.toolStripMenuItem5,
            this.cleanupTimerlistToolStripMenuItem});
    this.contextMenuStripTimerlist.Name = "contextMenuStripTimerlist";
    this.contextMenuStripTimerlist.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
    this.contextMenuStripTimerlist.Size = new System.Drawing.Size(165, 126);
    // 
    // addnewTimerToolStripMenuItem
    // 
    this.addnewTimerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addnewTimerToolStripMenuItem.Image")));
    this.addnewTimerToolStripMenuItem.Name = "addnewTimerToolStripMenuItem";
    this.addnewTimerToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
    this.addnewTimerToolStripMenuItem.Text = "Add new timer";
    this.addnewTimerToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonTimerAdd_Click);
    // 
    // editTimerToolStripMenuItem1
    // 
    this.editTimerToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("editTimerToolStripMenuItem1.Image")));
    this.editTimerToolStripMenuItem1.Name = "editTimerToolStripMenuItem1";
    this.editTimerToolStripMenuItem1.Size = new System.Drawing.Size(164, 22);
    this.editTimerToolStripMenuItem1.Text = "Edit timer";
    this.editTimerToolStripMenuItem1.Click += new System.EventHandler(this.toolStripButtonTimerEdit_Click);
    // 
    // deleteTimerToolStripMenuItem
    // 
    this.deleteTimerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("deleteTimerToolStripMenuItem.Image")));
    this.deleteTimerToolStripMenuItem.Name = "deleteTimerToolStripMenuItem";
    this.deleteTimerToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
    this.deleteTimerToolStripMenuItem.Text = "Delete timer";
    this.deleteTimerToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonTimerDelete_Click);
    // 
    // toolStripMenuItem4
    // 
    this.toolStripMenuItem4.Name = "toolStripMenuItem4";
    this.toolStripMenuItem4.Size = new System.Drawing.Size(161, 6);
    // 
    // disableTimerToolStripMenuItem
    // 
    this.disableTimerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("disableTimerToolStripMenuItem.Image")));
    this.disableTimerToolStripMenuItem.Name = "disableTimerToolStripMenuItem";
    this.disableTimerToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
    this.disableTimerToolStripMenuItem.Text = "Disable timer";
    this.disableTimerToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonTimerDisable_Click);
    // 
    // toolStripMenuItem5
    // 
    this.toolStripMenuItem5.Name = "toolStripMenuItem5";
    this.toolStripMenuItem5.Size = new System.Drawing.Size(161, 6);
    // 
    // cleanupTimerlistToolStripMenuItem
    // 
    this.cleanupTimerlistToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("cleanupTimerlistToolStripMenuItem.Image")));
    this.cleanupTimerlistToolStripMenuItem.Name = "cleanupTimerlistToolStripMenuItem";
    this.cleanupTimerlistToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
    this.cleanupTimerlistToolStripMenuItem.Text = "Cleanup timerlist";
    this.cleanupTimerlistToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonTimerCleanup_Click);
    // 
    // splitContainerMovielist
    // 
    this.splitContainerMovielist.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
    this.splitContainerMovielist.Location = new System.Drawing.Point(14, 206);
    this.splitContainerMovielist.Name = "splitContainerMovielist";
    // 
    // splitContainerMovielist.Panel1
    // 
    this.splitContainerMovielist.Panel1.Controls.Add(this.pictureBoxLoadingMovies);
    this.splitContainerMovielist.Panel1.Controls.Add(this.dataGridViewMovielist);
    this.splitContainerMovielist.Panel1.Controls.Add(this.toolStripMovielist);
    this.splitContainerMovielist.Panel1MinSize = 321;
    // 
    // splitContainerMovielist.Panel2
    // 
    this.splitContainerMovielist.Panel2.Controls.Add(this.splitContainerDownloadMovies);
    this.splitContainerMovielist.Size = new System.Drawing.Size(994, 138);
    this.splitContainerMovielist.SplitterDistance = 594;
    this.splitContainerMovielist.TabIndex = 12;
    // 
    // pictureBoxLoadingMovies
    // 
    this.pictureBoxLoadingMovies.ErrorImage = null;
    this.pictureBoxLoadingMovies.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLoadingMovies.Image")));
    this.pictureBoxLoadingMovies.InitialImage = null;
    this.pictureBoxLoadingMovies.Location = new System.Drawing.Point(22, 46);
    this.pictureBoxLoadingMovies.Name = "pictureBoxLoadingMovies";
    this.pictureBoxLoadingMovies.Size = new System.Drawing.Size(64, 64);
    this.pictureBoxLoadingMovies.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
    this.pictureBoxLoadingMovies.TabIndex = 16;
    this.pictureBoxLoadingMovies.TabStop = false;
    this.pictureBoxLoadingMovies.Visible = false;
    // 
    // toolStripMovielist
    // 
    this.toolStripMovielist.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonReloadMovieList,
            this.toolStripSeparator7,
            this.toolStripLabel2,
            this.toolStripComboBoxLocations,
            this.toolStripSeparator6,
            this.toolStripButtonAddMovieLocation,
            this.toolStripSeparator18,
            this.toolStripButtonMovieDelete,
            this.toolStripSeparator8,
            this.toolStripButtonAddMovieToDownloadList,
            this.toolStripSeparator9,
            this.toolStripButtonUpload});
    this.toolStripMovielist.Location = new System.Drawing.Point(0, 0);
    this.toolStripMovielist.Name = "toolStripMovielist";
    this.toolStripMovielist.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
    this.toolStripMovielist.Size = new System.Drawing.Size(590, 25);
    this.toolStripMovielist.TabIndex = 0;
    this.toolStripMovielist.Text = "toolStrip1";
    // 
    // toolStripButtonReloadMovieList
    // 
    this.toolStripButtonReloadMovieList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonReloadMovieList.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonReloadMovieList.Image")));
    this.toolStripButtonReloadMovieList.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonReloadMovieList.Name = "toolStripButtonReloadMovieList";
    this.toolStripButtonReloadMovieList.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonReloadMovieList.Text = "Reload movielist";
    this.toolStripButtonReloadMovieList.Click += new System.EventHandler(this.toolStripButtonReloadMovieList_Click);
    // 
    // toolStripSeparator7
    // 
    this.toolStripSeparator7.Name = "toolStripSeparator7";
    this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
    // 
    // toolStripLabel2
    // 
    this.toolStripLabel2.Name = "toolStripLabel2";
    this.toolStripLabel2.Size = new System.Drawing.Size(56, 22);
    this.toolStripLabel2.Text = "Locations:";
    // 
    // toolStripComboBoxLocations
    // 
    this.toolStripComboBoxLocations.DropDownHeight = 200;
    this.toolStripComboBoxLocations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.toolStripComboBoxLocations.DropDownWidth = 200;
    this.toolStripComboBoxLocations.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.toolStripComboBoxLocations.IntegralHeight = false;
    this.toolStripComboBoxLocations.Name = "toolStripComboBoxLocations";
    this.toolStripComboBoxLocations.Size = new System.Drawing.Size(200, 25);
    this.toolStripComboBoxLocations.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxLocations_SelectedIndexChanged);
    // 
    // toolStripSeparator6
    // 
    this.toolStripSeparator6.Name = "toolStripSeparator6";
    this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
    this.toolStripSeparator6.Visible = false;
    // 
    // toolStripButtonAddMovieLocation
    // 
    this.toolStripButtonAddMovieLocation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonAddMovieLocation.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAddMovieLocation.Image")));
    this.toolStripButtonAddMovieLocation.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonAddMovieLocation.Name = "toolStripButtonAddMovieLocation";
    this.toolStripButtonAddMovieLocation.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonAddMovieLocation.Text = "toolStripButton3";
    this.toolStripButtonAddMovieLocation.Visible = false;
    this.toolStripButtonAddMovieLocation.Click += new System.EventHandler(this.toolStripButtonAddMovieLocation_Click);
    // 
    // toolStripSeparator18
    // 
    this.toolStripSeparator18.Name = "toolStripSeparator18";
    this.toolStripSeparator18.Size = new System.Drawing.Size(6, 25);
    // 
    // toolStripButtonMovieDelete
    // 
    this.toolStripButtonMovieDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonMovieDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonMovieDelete.Image")));
    this.toolStripButtonMovieDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonMovieDelete.Name = "toolStripButtonMovieDelete";
    this.toolStripButtonMovieDelete.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonMovieDelete.Text = "Delete selected movie";
    this.toolStripButtonMovieDelete.Click += new System.EventHandler(this.toolStripButtonMovieDelete_Click);
    // 
    // toolStripSeparator8
    // 
    this.toolStripSeparator8.Name = "toolStripSeparator8";
    this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
    // 
    // toolStripButtonAddMovieToDownloadList
    // 
    this.toolStripButtonAddMovieToDownloadList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonAddMovieToDownloadList.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAddMovieToDownloadList.Image")));
    this.toolStripButtonAddMovieToDownloadList.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonAddMovieToDownloadList.Name = "toolStripButtonAddMovieToDownloadList";
    this.toolStripButtonAddMovieToDownloadList.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonAddMovieToDownloadList.Text = "Download selected movie";
    this.toolStripButtonAddMovieToDownloadList.Click += new System.EventHandler(this.toolStripButtonAddMovieToDownloadList_Click);
    // 
    // toolStripSeparator9
    // 
    this.toolStripSeparator9.Name = "toolStripSeparator9";
    this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
    // 
    // toolStripButtonUpload
    // 
    this.toolStripButtonUpload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonUpload.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonUpload.Image")));
    this.toolStripButtonUpload.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonUpload.Name = "toolStripButtonUpload";
    this.toolStripButtonUpload.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonUpload.Text = "Upload movie to current selected location";
    this.toolStripButtonUpload.Click += new System.EventHandler(this.toolStripButtonUpload_Click);
    // 
    // splitContainerDownloadMovies
    // 
    this.splitContainerDownloadMovies.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
    this.splitContainerDownloadMovies.Dock = System.Windows.Forms.DockStyle.Fill;
    this.splitContainerDownloadMovies.Location = new System.Drawing.Point(0, 0);
    this.splitContainerDownloadMovies.Name = "splitContainerDownloadMovies";
    this.splitContainerDownloadMovies.Orientation = System.Windows.Forms.Orientation.Horizontal;
    // 
    // splitContainerDownloadMovies.Panel1
    // 
    this.splitContainerDownloadMovies.Panel1.Controls.Add(this.splitContainerErrorFTPDownload);
    // 
    // splitContainerDownloadMovies.Panel2
    // 
    this.splitContainerDownloadMovies.Panel2.Controls.Add(this.trackBarMoviePosition);
    this.splitContainerDownloadMovies.Size = new System.Drawing.Size(396, 138);
    this.splitContainerDownloadMovies.SplitterDistance = 67;
    this.splitContainerDownloadMovies.TabIndex = 0;
    // 
    // splitContainerErrorFTPDownload
    // 
    this.splitContainerErrorFTPDownload.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
    this.splitContainerErrorFTPDownload.Dock = System.Windows.Forms.DockStyle.Fill;
    this.splitContainerErrorFTPDownload.Location = new System.Drawing.Point(0, 0);
    this.splitContainerErrorFTPDownload.Name = "splitContainerErrorFTPDownload";
    this.splitContainerErrorFTPDownload.Orientation = System.Windows.Forms.Orientation.Horizontal;
    // 
    // splitContainerErrorFTPDownload.Panel1
    // 
    this.splitContainerErrorFTPDownload.Panel1.Controls.Add(this.dataGridViewMovieDownload);
    this.splitContainerErrorFTPDownload.Panel1.Controls.Add(this.toolStripDownload);
    // 
    // splitContainerErrorFTPDownload.Panel2
    // 
    this.splitContainerErrorFTPDownload.Panel2.Controls.Add(this.richTextBoxFTPLog);
    this.splitContainerErrorFTPDownload.Size = new System.Drawing.Size(396, 67);
    this.splitContainerErrorFTPDownload.SplitterDistance = 38;
    this.splitContainerErrorFTPDownload.TabIndex = 0;
    // 
    // toolStripDownload
    // 
    this.toolStripDownload.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSaveDownloadList,
            this.toolStripSeparator11,
            this.toolStripButtonProcessAllItems,
            this.toolStripSeparator12,
            this.toolStripButtonCancelCurrentDownload,
            this.toolStripButtonCancelAllDownloads,
            this.toolStripButtonRemoveFromDownloadList,
            this.toolStripSeparator10,
            this.toolStripButtonCleanupMovieDownloadList});
    this.toolStripDownload.Location = new System.Drawing.Point(0, 0);
    this.toolStripDownload.Name = "toolStripDownload";
    this.toolStripDownload.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
    this.toolStripDownload.Size = new System.Drawing.Size(392, 25);
    this.toolStripDownload.TabIndex = 0;
    this.toolStripDownload.Text = "toolStrip1";
    // 
    // toolStripButtonSaveDownloadList
    // 
    this.toolStripButtonSaveDownloadList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonSaveDownloadList.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSaveDownloadList.Image")));
    this.toolStripButtonSaveDownloadList.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonSaveDownloadList.Name = "toolStripButtonSaveDownloadList";
    this.toolStripButtonSaveDownloadList.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonSaveDownloadList.Text = "Save download list";
    this.toolStripButtonSaveDownloadList.ToolTipText = "Save movie download list";
    this.toolStripButtonSaveDownloadList.Visible = false;
    // 
    // toolStripSeparator11
    // 
    this.toolStripSeparator11.Name = "toolStripSeparator11";
    this.toolStripSeparator11.Size = new System.Drawing.Size(6, 25);
    this.toolStripSeparator11.Visible = false;
    // 
    // toolStripButtonProcessAllItems
    // 
    this.toolStripButtonProcessAllItems.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonProcessAllItems.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonProcessAllItems.Image")));
    this.toolStripButtonProcessAllItems.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonProcessAllItems.Name = "toolStripButtonProcessAllItems";
    this.toolStripButtonProcessAllItems.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonProcessAllItems.Text = "Process all items in list";
    this.toolStripButtonProcessAllItems.Click += new System.EventHandler(this.toolStripButtonProcessAllItems_Click);
    // 
    // toolStripSeparator12
    // 
    this.toolStripSeparator12.Name = "toolStripSeparator12";
    this.toolStripSeparator12.Size = new System.Drawing.Size(6, 25);
    // 
    // toolStripButtonCancelCurrentDownload
    // 
    this.toolStripButtonCancelCurrentDownload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonCancelCurrentDownload.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCancelCurrentDownload.Image")));
    this.toolStripButtonCancelCurrentDownload.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonCancelCurrentDownload.Name = "toolStripButtonCancelCurrentDownload";
    this.toolStripButtonCancelCurrentDownload.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonCancelCurrentDownload.Text = "Cancel current FTP action";
    this.toolStripButtonCancelCurrentDownload.Click += new System.EventHandler(this.toolStripButtonCancelCurrentDownload_Click);
    // 
    // toolStripButtonCancelAllDownloads
    // 
    this.toolStripButtonCancelAllDownloads.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonCancelAllDownloads.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCancelAllDownloads.Image")));
    this.toolStripButtonCancelAllDownloads.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonCancelAllDownloads.Name = "toolStripButtonCancelAllDownloads";
    this.toolStripButtonCancelAllDownloads.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonCancelAllDownloads.Text = "Cancel all FTP actions";
    this.toolStripButtonCancelAllDownloads.Click += new System.EventHandler(this.toolStripButtonCancelAllDownloads_Click);
    // 
    // toolStripButtonRemoveFromDownloadList
    // 
    this.toolStripButtonRemoveFromDownloadList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonRemoveFromDownloadList.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRemoveFromDownloadList.Image")));
    this.toolStripButtonRemoveFromDownloadList.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonRemoveFromDownloadList.Name = "toolStripButtonRemoveFromDownloadList";
    this.toolStripButtonRemoveFromDownloadList.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonRemoveFromDownloadList.Text = "Remove from FTP action list";
    this.toolStripButtonRemoveFromDownloadList.Click += new System.EventHandler(this.toolStripButtonRemoveFromDownloadList_Click);
    // 
    // toolStripSeparator10
    // 
    this.toolStripSeparator10.Name = "toolStripSeparator10";
    this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
    this.toolStripSeparator10.Visible = false;
    // 
    // toolStripButtonCleanupMovieDownloadList
    // 
    this.toolStripButtonCleanupMovieDownloadList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonCleanupMovieDownloadList.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCleanupMovieDownloadList.Image")));
    this.toolStripButtonCleanupMovieDownloadList.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonCleanupMovieDownloadList.Name = "toolStripButtonCleanupMovieDownloadList";
    this.toolStripButtonCleanupMovieDownloadList.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonCleanupMovieDownloadList.Text = "Cleanup movie downloadlist";
    this.toolStripButtonCleanupMovieDownloadList.ToolTipText = "Cleanup movie download list";
    this.toolStripButtonCleanupMovieDownloadList.Visible = false;
    // 
    // richTextBoxFTPLog
    // 
    this.richTextBoxFTPLog.AcceptsTab = true;
    this.richTextBoxFTPLog.BackColor = System.Drawing.SystemColors.Window;
    this.richTextBoxFTPLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
    this.richTextBoxFTPLog.Dock = System.Windows.Forms.DockStyle.Fill;
    this.richTextBoxFTPLog.Location = new System.Drawing.Point(0, 0);
    this.richTextBoxFTPLog.Name = "richTextBoxFTPLog";
    this.richTextBoxFTPLog.ReadOnly = true;
    this.richTextBoxFTPLog.Size = new System.Drawing.Size(392, 21);
    this.richTextBoxFTPLog.TabIndex = 0;
    this.richTextBoxFTPLog.Text = "";
    // 
    // trackBarMoviePosition
    // 
    this.trackBarMoviePosition.AutoSize = false;
    this.trackBarMoviePosition.Dock = System.Windows.Forms.DockStyle.Bottom;
    this.trackBarMoviePosition.LargeChange = 500;
    this.trackBarMoviePosition.Location = new System.Drawing.Point(0, 39);
    this.trackBarMoviePosition.Maximum = 10000;
    this.trackBarMoviePosition.Name = "trackBarMoviePosition";
    this.trackBarMoviePosition.Size = new System.Drawing.Size(392, 24);
    this.trackBarMoviePosition.SmallChange = 100;
    this.trackBarMoviePosition.TabIndex = 2;
    this.trackBarMoviePosition.TickStyle = System.Windows.Forms.TickStyle.None;
    this.trackBarMoviePosition.Visible = false;
    this.trackBarMoviePosition.Scroll += new System.EventHandler(this.trackBarMoviePosition_Scroll);
    // 
    // folderBrowserDialogSaveMovie
    // 
    this.folderBrowserDialogSaveMovie.Description = "Download Movie";
    // 
    // linkLabelHomepage
    // 
    this.linkLabelHomepage.AutoSize = true;
    this.linkLabelHomepage.BackColor = System.Drawing.Color.Transparent;
    this.linkLabelHomepage.Location = new System.Drawing.Point(427, 5);
    this.linkLabelHomepage.Name = "linkLabelHomepage";
    this.linkLabelHomepage.Size = new System.Drawing.Size(125, 13);
    this.linkLabelHomepage.TabIndex = 13;
    this.linkLabelHomepage.TabStop = true;
    this.linkLabelHomepage.Text = "www.receiver-manager.example";
    this.linkLabelHomepage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelHomepage_LinkClicked);
    // 
    // contextMenuStripMovielist
    // 
    this.contextMenuStripMovielist.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.downloadToolStripMenuItem,
            this.uploadToCurrentLocationToolStripMenuItem,
            this.toolStripMenuItem6,
            this.streamMovieToolStripMenuItem});
    this.contextMenuStripMovielist.Name = "contextMenuStripMovielist";
    this.contextMenuStripMovielist.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
    this.contextMenuStripMovielist.Size = new System.Drawing.Size(210, 76);
    // 
    // downloadToolStripMenuItem
    // 
    this.downloadToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("downloadToolStripMenuItem.Image")));
    this.downloadToolStripMenuItem.Name = "downloadToolStripMenuItem";
    this.downloadToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
    this.downloadToolStripMenuItem.Text = "Download";
    this.downloadToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonAddMovieToDownloadList_Click);
    // 
    // uploadToCurrentLocationToolStripMenuItem
    // 
    this.uploadToCurrentLocationToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("uploadToCurrentLocationToolStripMenuItem.Image")));
    this.uploadToCurrentLocationToolStripMenuItem.Name = "uploadToCurrentLocationToolStripMenuItem";
    this.uploadToCurrentLocationToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
    this.uploadToCurrentLocationToolStripMenuItem.Text = "Upload to current location";
    this.uploadToCurrentLocationToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonUpload_Click);
    // 
    // toolStripMenuItem6
    // 
    this.toolStripMenuItem6.Name = "toolStripMenuItem6";
    this.toolStripMenuItem6.Size = new System.Drawing.Size(206, 6);
    // 
    // streamMovieToolStripMenuItem
    // 
    this.streamMovieToolStripMenuItem.Name = "streamMovieToolStripMenuItem";
    this.streamMovieToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
    this.streamMovieToolStripMenuItem.Text = "Stream movie";
    this.streamMovieToolStripMenuItem.Click += new System.EventHandler(this.streamMovieToolStripMenuItem_Click);
    // 
    // splitContainerPlugin
    // 
    this.splitContainerPlugin.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
    this.splitContainerPlugin.Location = new System.Drawing.Point(16, 436);
    this.splitContainerPlugin.Name = "splitContainerPlugin";
    this.splitContainerPlugin.Orientation = System.Windows.Forms.Orientation.Horizontal;
    // 
    // splitContainerPlugin.Panel1
    // 
    this.splitContainerPlugin.Panel1.Controls.Add(this.pictureBoxLoadingPlugins);
    this.splitContainerPlugin.Panel1.Controls.Add(this.clsCustomDataGridViewPlugins);
    this.splitContainerPlugin.Panel1.Controls.Add(this.toolStripPluginlist);
    this.splitContainerPlugin.Size = new System.Drawing.Size(992, 78);
    this.splitContainerPlugin.SplitterDistance = 45;
    this.splitContainerPlugin.TabIndex = 14;
    // 
    // pictureBoxLoadingPlugins
    // 
    this.pictureBoxLoadingPlugins.ErrorImage = null;
    this.pictureBoxLoadingPlugins.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLoadingPlugins.Image")));
    this.pictureBoxLoadingPlugins.InitialImage = null;
    this.pictureBoxLoadingPlugins.Location = new System.Drawing.Point(68, 3);
    this.pictureBoxLoadingPlugins.Name = "pictureBoxLoadingPlugins";
    this.pictureBoxLoadingPlugins.Size = new System.Drawing.Size(64, 64);
    this.pictureBoxLoadingPlugins.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
    this.pictureBoxLoadingPlugins.TabIndex = 15;
    this.pictureBoxLoadingPlugins.TabStop = false;
    this.pictureBoxLoadingPlugins.Visible = false;
    // 
    // toolStripPluginlist
    // 
    this.toolStripPluginlist.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonReloadPluginlist,
            this.toolStripSeparator13,
            this.toolStripComboBoxViewPluginlist,
            this.toolStripSeparator14,
            this.toolStripButtonImageUpgrade,
            this.toolStripSeparator16,
            this.toolStripButtonInstallPackage,
            this.toolStripButtonInstallPackageFromLocalFile,
            this.toolStripSeparator15,
            this.toolStripButtonUninstallPackage,
            this.toolStripTextBoxSearchPlugin,
            this.toolStripLabel3});
    this.toolStripPluginlist.Location = new System.Drawing.Point(0, 0);
    this.toolStripPluginlist.Name = "toolStripPluginlist";
    this.toolStripPluginlist.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
    this.toolStripPluginlist.Size = new System.Drawing.Size(988, 25);
    this.toolStripPluginlist.TabIndex = 0;
    this.toolStripPluginlist.Text = "toolStripPluginlist";
    // 
    // toolStripButtonReloadPluginlist
    // 
    this.toolStripButtonReloadPluginlist.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonReloadPluginlist.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonReloadPluginlist.Image")));
    this.toolStripButtonReloadPluginlist.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonReloadPluginlist.Name = "toolStripButtonReloadPluginlist";
    this.toolStripButtonReloadPluginlist.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonReloadPluginlist.Text = "Reload pluginlist";
    this.toolStripButtonReloadPluginlist.Click += new System.EventHandler(this.toolStripButtonReloadPluginlist_Click);
    // 
    // toolStripSeparator13
    // 
    this.toolStripSeparator13.Name = "toolStripSeparator13";
    this.toolStripSeparator13.Size = new System.Drawing.Size(6, 25);
    // 
    // toolStripComboBoxViewPluginlist
    // 
    this.toolStripComboBoxViewPluginlist.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.toolStripComboBoxViewPluginlist.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.toolStripComboBoxViewPluginlist.Name = "toolStripComboBoxViewPluginlist";
    this.toolStripComboBoxViewPluginlist.Size = new System.Drawing.Size(121, 25);
    this.toolStripComboBoxViewPluginlist.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxViewPluginlist_SelectedIndexChanged);
    // 
    // toolStripSeparator14
    // 
    this.toolStripSeparator14.Name = "toolStripSeparator14";
    this.toolStripSeparator14.Size = new System.Drawing.Size(6, 25);
    // 
    // toolStripButtonImageUpgrade
    // 
    this.toolStripButtonImageUpgrade.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonImageUpgrade.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonImageUpgrade.Image")));
    this.toolStripButtonImageUpgrade.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonImageUpgrade.Name = "toolStripButtonImageUpgrade";
    this.toolStripButtonImageUpgrade.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonImageUpgrade.Text = "Upgrade image";
    this.toolStripButtonImageUpgrade.Click += new System.EventHandler(this.toolStripButtonImageUpgrade_Click);
    // 
    // toolStripSeparator16
    // 
    this.toolStripSeparator16.Name = "toolStripSeparator16";
    this.toolStripSeparator16.Size = new System.Drawing.Size(6, 25);
    // 
    // toolStripButtonInstallPackage
    // 
    this.toolStripButtonInstallPackage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonInstallPackage.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonInstallPackage.Image")));
    this.toolStripButtonInstallPackage.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonInstallPackage.Name = "toolStripButtonInstallPackage";
    this.toolStripButtonInstallPackage.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonInstallPackage.Text = "Install package";
    this.toolStripButtonInstallPackage.Click += new System.EventHandler(this.toolStripButtonInstallPackage_Click);
    // 
    // toolStripButtonInstallPackageFromLocalFile
    // 
    this.toolStripButtonInstallPackageFromLocalFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonInstallPackageFromLocalFile.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonInstallPackageFromLocalFile.Image")));
    this.toolStripButtonInstallPackageFromLocalFile.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonInstallPackageFromLocalFile.Name = "toolStripButtonInstallPackageFromLocalFile";
    this.toolStripButtonInstallPackageFromLocalFile.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonInstallPackageFromLocalFile.Text = "Install package from local file";
    this.toolStripButtonInstallPackageFromLocalFile.Click += new System.EventHandler(this.toolStripButtonInstallPackageFromLocalFile_Click);
    // 
    // toolStripSeparator15
    // 
    this.toolStripSeparator15.Name = "toolStripSeparator15";
    this.toolStripSeparator15.Size = new System.Drawing.Size(6, 25);
    // 
    // toolStripButtonUninstallPackage
    // 
    this.toolStripButtonUninstallPackage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    this.toolStripButtonUninstallPackage.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonUninstallPackage.Image")));
    this.toolStripButtonUninstallPackage.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButtonUninstallPackage.Name = "toolStripButtonUninstallPackage";
    this.toolStripButtonUninstallPackage.Size = new System.Drawing.Size(23, 22);
    this.toolStripButtonUninstallPackage.Text = "Uninstall package";
    this.toolStripButtonUninstallPackage.Click += new System.EventHandler(this.toolStripButtonUninstallPackage_Click);
    // 
    // toolStripTextBoxSearchPlugin
    // 
    this.toolStripTextBoxSearchPlugin.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
    this.toolStripTextBoxSearchPlugin.Name = "toolStripTextBoxSearchPlugin";
    this.toolStripTextBoxSearchPlugin.Size = new System.Drawing.Size(200, 25);
    this.toolStripTextBoxSearchPlugin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripTextBoxSearchPlugin_KeyPress);
    // 
    // toolStripLabel3
    // 
    this.toolStripLabel3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
    this.toolStripLabel3.Name = "toolStripLabel3";
    this.toolStripLabel3.Size = new System.Drawing.Size(35, 22);
    this.toolStripLabel3.Text = "Filter:";
    // 
    // openFileDialogIPK
    // 
    this.openFileDialogIPK.Filter = "IPK-Files|*.ipk";
    // 
    // contextMenuStripPlugins
    // 
    this.contextMenuStripPlugins.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.upgradeImageToolStripMenuItem,
            this.toolStripMenuItem7,
            this.installPackageToolStripMenuItem,
            this.installPackageFromLocalFileToolStripMenuItem,
            this.toolStripMenuItemSep,
            this.uninstallPackageToolStripMenuItem});
    this.contextMenuStripPlugins.Name = "contextMenuStripPlugins";
    this.contextMenuStripPlugins.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
    this.contextMenuStripPlugins.Size = new System.Drawing.Size(224, 104);
    // 
    // upgradeImageToolStripMenuItem
    // 
    this.upgradeImageToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("upgradeImageToolStripMenuItem.Image")));
    this.upgradeImageToolStripMenuItem.Name = "upgradeImageToolStripMenuItem";
    this.upgradeImageToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
    this.upgradeImageToolStripMenuItem.Text = "Upgrade image";
    this.upgradeImageToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonImageUpgrade_Click);
    // 
    // toolStripMenuItem7
    // 
    this.toolStripMenuItem7.Name = "toolStripMenuItem7";
    this.toolStripMenuItem7.Size = new System.Drawing.Size(220, 6);
    // 
    // installPackageToolStripMenuItem
    // 
    this.installPackageToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("installPackageToolStripMenuItem.Image")));
    this.installPackageToolStripMenuItem.Name = "installPackageToolStripMenuItem";
    this.installPackageToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
    this.installPackageToolStripMenuItem.Text = "Install package";
    this.installPackageToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonInstallPackage_Click);
    // 
    // installPackageFromLocalFileToolStripMenuItem
    // 
    this.installPackageFromLocalFileToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("installPackageFromLocalFileToolStripMenuItem.Image")));
    this.installPackageFromLocalFileToolStripMenuItem.Name = "installPackageFromLocalFileToolStripMenuItem";
    this.installPackageFromLocalFileToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
    this.installPackageFromLocalFileToolStripMenuItem.Text = "Install package from local file";
    this.installPackageFromLocalFileToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonInstallPackageFromLocalFile_Click);
    // 
    // toolStripMenuItemSep
    // 
    this.toolStripMenuItemSep.Name = "toolStripMenuItemSep";
    this.toolStripMenuItemSep.Size = new System.Drawing.Size(220, 6);
    // 
    // uninstallPackageToolStripMenuItem
    // 
    this.uninstallPackageToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("uninstallPackageToolStripMenuItem.Image")));
    this.uninstallPackageToolStripMenuItem.Name = "uninstallPackageToolStripMenuItem";
    this.uninstallPackageToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
    this.uninstallPackageToolStripMenuItem.Text = "Uninstall package";
    this.uninstallPackageToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonUninstallPackage_Click);
    // 
    // openFileDialogLocalTSFile
    // 
    this.openFileDialogLocalTSFile.FileName = "Open local Movie-File";
    this.openFileDialogLocalTSFile.Filter = "Movie-Files|*.ts;*.avi;*.vob;*.xvid;*.mpg;*.mpeg2;*.m2ts|TS-Files|*.ts";
    // 
    // contextMenuStripFTPList
    // 
    this.contextMenuStripFTPList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.processAllItemsInListToolStripMenuItem,
            this.toolStripMenuItem8,
            this.cancelCurrentFTPActionToolStripMenuItem,
            this.cancelAllFTPActionsToolStripMenuItem,
            this.removeItemFromFTPActionListToolStripMenuItem});
    this.contextMenuStripFTPList.Name = "contextMenuStripFTPList";
    this.contextMenuStripFTPList.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
    this.contextMenuStripFTPList.Size = new System.Drawing.Size(242, 98);
    // 
    // processAllItemsInListToolStripMenuItem
    // 
    this.processAllItemsInListToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("processAllItemsInListToolStripMenuItem.Image")));
    this.processAllItemsInListToolStripMenuItem.Name = "processAllItemsInListToolStripMenuItem";
    this.processAllItemsInListToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
    this.processAllItemsInListToolStripMenuItem.Text = "Process all items in list";
    this.processAllItemsInListToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonProcessAllItems_Click);
    // 
    // toolStripMenuItem8
    // 
    this.toolStripMenuItem8.Name = "toolStripMenuItem8";
    this.toolStripMenuItem8.Size = new System.Drawing.Size(238, 6);
    // 
    // cancelCurrentFTPActionToolStripMenuItem
    // 
    this.cancelCurrentFTPActionToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("cancelCurrentFTPActionToolStripMenuItem.Image")));
    this.cancelCurrentFTPActionToolStripMenuItem.Name = "cancelCurrentFTPActionToolStripMenuItem";
    this.cancelCurrentFTPActionToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
    this.cancelCurrentFTPActionToolStripMenuItem.Text = "Cancel current FTP action";
    this.cancelCurrentFTPActionToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonCancelCurrentDownload_Click);
    // 
    // cancelAllFTPActionsToolStripMenuItem
    // 
    this.cancelAllFTPActionsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("cancelAllFTPActionsToolStripMenuItem.Image")));
    this.cancelAllFTPActionsToolStripMenuItem.Name = "cancelAllFTPActionsToolStripMenuItem";
    this.cancelAllFTPActionsToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
    this.cancelAllFTPActionsToolStripMenuItem.Text = "Cancel all FTP actions";
    this.cancelAllFTPActionsToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonCancelAllDownloads_Click);
    // 
    // removeItemFromFTPActionListToolStripMenuItem
    // 
    this.removeItemFromFTPActionListToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("removeItemFromFTPActionListToolStripMenuItem.Image")));
    this.removeItemFromFTPActionListToolStripMenuItem.Name = "removeItemFromFTPActionListToolStripMenuItem";
    this.removeItemFromFTPActionListToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
    this.removeItemFromFTPActionListToolStripMenuItem.Text = "Remove item from FTP action list";
    this.removeItemFromFTPActionListToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonRemoveFromDownloadList_Click);
    // 
    // timerPreviousNextChannelSelectionUsed
    // 
    this.timerPreviousNextChannelSelectionUsed.Interval = 1000;
    this.timerPreviousNextChannelSelectionUsed.Tick += new System.EventHandler(this.timerPreviousNextChannelSelectionUsed_Tick);
    //
    // toolStripMenuItem12
    //
    this.toolStripMenuItem12.Name = "toolStripMenuItem12";
    this.toolStripMenuItem12.Size = new System.Drawing.Size(202, 6);
    // 
    // boxControlToolStripMenuItem
    // 
    this.boxControlToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.toggleStandbyToolStripMenuItem,
      this.deepstandbyToolStripMenuItem,
      this.rebootToolStripMenuItem,
      this.restartEnigma2ToolStripMenuItem});
    this.boxControlToolStripMenuItem.Name = "boxControlToolStripMenuItem";
    this.boxControlToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
    this.boxControlToolStripMenuItem.Text = "Dreambox Power Control";
    // 
    // toggleStandbyToolStripMenuItem
    // 
    this.toggleStandbyToolStripMenuItem.Name = "toggleStandbyToolStripMenuItem";
    this.toggleStandbyToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
    this.toggleStandbyToolStripMenuItem.Text = "Toggle Standby";
    this.toggleStandbyToolStripMenuItem.Click += new System.EventHandler(this.toggleStandbyToolStripMenuItem_Click);
    // 
    // deepstandbyToolStripMenuItem
    // 
    this.deepstandbyToolStripMenuItem.Name = "deepstandbyToolStripMenuItem";
    this.deepstandbyToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
    this.deepstandbyToolStripMenuItem.Text = "Deepstandby";
    this.deepstandbyToolStripMenuItem.Click += new System.EventHandler(this.deepstandbyToolStripMenuItem_Click);
    // 
    // rebootToolStripMenuItem
    // 
    this.rebootToolStripMenuItem.Name = "rebootToolStripMenuItem";
    this.rebootToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
    this.rebootToolStripMenuItem.Text = "Reboot";
    this.rebootToolStripMenuItem.Click += new System.EventHandler(this.rebootToolStripMenuItem_Click);
    // 
    // restartEnigma2ToolStripMenuItem
    // 
    this.restartEnigma2ToolStripMenuItem.Name = "restartEnigma2ToolStripMenuItem";
    this.restartEnigma2ToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
    this.restartEnigma2ToolStripMenuItem.Text = "Restart Enigma2";
    this.restartEnigma2ToolStripMenuItem.Click += new System.EventHandler(this.restartEnigma2ToolStripMenuItem_Click);
    // 
    // toolStripMenuItem13
    // 
    this.toolStripMenuItem13.Name = "toolStripMenuItem13";
    this.toolStripMenuItem13.Size = new System.Drawing.Size(202, 6);
    // 
    // toolStripMenuItem14
    // 
    this.toolStripMenuItem14.Name = "toolStripMenuItem14";
    this.toolStripMenuItem14.Size = new System.Drawing.Size(202, 6);
    // 
    // clsCustomDataGridViewPlugins
    // 
    this.clsCustomDataGridViewPlugins.AllowUserToAddRows = false;
    this.clsCustomDataGridViewPlugins.AllowUserToDeleteRows = false;
    this.clsCustomDataGridViewPlugins.BackgroundColor = System.Drawing.SystemColors.Window;
    this.clsCustomDataGridViewPlugins.BorderStyle = System.Windows.Forms.BorderStyle.None;
    this.clsCustomDataGridViewPlugins.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    this.clsCustomDataGridViewPlugins.Dock = System.Windows.Forms.DockStyle.Fill;
    this.clsCustomDataGridViewPlugins.Location = new System.Drawing.Point(0, 25);
    this.clsCustomDataGridViewPlugins.Name = "clsCustomDataGridViewPlugins";
    this.clsCustomDataGridViewPlugins.ReadOnly = true;
    this.clsCustomDataGridViewPlugins.Size = new System.Drawing.Size(988, 16);
    this.clsCustomDataGridViewPlugins.TabIndex = 5;
    this.clsCustomDataGridViewPlugins.Tag = "4";
    this.clsCustomDataGridViewPlugins.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.clsCustomDataGridViewPlugins_ColumnHeaderMouseClick);
    this.clsCustomDataGridViewPlugins.MouseUp += new System.Windows.Forms.MouseEventHandler(this.clsCustomDataGridViewPlugins_MouseUp);
    this.clsCustomDataGridViewPlugins.DragEnter += new System.Windows.Forms.DragEventHandler(this.clsCustomDataGridViewPlugins_DragEnter);
    this.clsCustomDataGridViewPlugins.CurrentCellChanged += new System.EventHandler(this.clsCustomDataGridViewPlugins_CurrentCellChanged);
    this.clsCustomDataGridViewPlugins.Resize += new System.EventHandler(this.clsCustomDataGridViewPlugins_Resize);
    this.clsCustomDataGridViewPlugins.DragDrop += new System.Windows.Forms.DragEventHandler(this.clsCustomDataGridViewPlugins_DragDrop);
    // 
    // dataGridViewTimerlist
    // 
    this.dataGridViewTimerlist.AllowUserToAddRows = false;
    this.dataGridViewTimerlist.AllowUserToDeleteRows = false;
    this.dataGridViewTimerlist.BackgroundColor = System.Drawing.SystemColors.Window;
    this.dataGridViewTimerlist.BorderStyle = System.Windows.Forms.BorderStyle.None;
    this.dataGridViewTimerlist.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    this.dataGridViewTimerlist.Dock = System.Windows.Forms.DockStyle.Fill;
    this.dataGridViewTimerlist.Location = new System.Drawing.Point(0, 25);
    this.dataGridViewTimerlist.Name = "dataGridViewTimerlist";
    this.dataGridViewTimerlist.ReadOnly = true;
    this.dataGridViewTimerlist.Size = new System.Drawing.Size(988, 18);
    this.dataGridViewTimerlist.TabIndex = 5;
    this.dataGridViewTimerlist.Tag = "3";
    this.dataGridViewTimerlist.DoubleClick += new System.EventHandler(this.toolStripButtonTimerEdit_Click);
    this.dataGridViewTimerlist.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridViewTimerlist_MouseUp);
    this.dataGridViewTimerlist.CurrentCellChanged += new System.EventHandler(this.dataGridViewTimerlist_CurrentCellChanged);
    this.dataGridViewTimerlist.Resize += new System.EventHandler(this.dataGridViewTimerlist_Resize);
    // 
    // dataGridViewMovielist
    // 
    this.dataGridViewMovielist.AllowUserToAddRows = false;
    this.dataGridViewMovielist.AllowUserToDeleteRows = false;
    this.dataGridViewMovielist.BackgroundColor = System.Drawing.SystemColors.Window;
    this.dataGridViewMovielist.BorderStyle = System.Windows.Forms.BorderStyle.None;
    this.dataGridViewMovielist.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    this.dataGridViewMovielist.Dock = System.Windows.Forms.DockStyle.Fill;
    this.dataGridViewMovielist.Location = new System.Drawing.Point(0, 25);
    this.dataGridViewMovielist.Name = "dataGridViewMovielist";
    this.dataGridViewMovielist.ReadOnly = true;
    this.dataGridViewMovielist.Size = new System.Drawing.Size(590, 109);
    this.dataGridViewMovielist.TabIndex = 6;
    this.dataGridViewMovielist.Tag = "2";
    this.dataGridViewMovielist.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridViewMovielist_MouseMove);
    this.dataGridViewMovielist.DoubleClick += new System.EventHandler(this.streamMovieToolStripMenuItem_Click);
    this.dataGridViewMovielist.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridViewMovielist_MouseUp);
    this.dataGridViewMovielist.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridViewMovielist_DragEnter);
    this.dataGridViewMovielist.Resize += new System.EventHandler(this.dataGridViewMovielist_Resize);
    this.dataGridViewMovielist.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewMovielist_DragDrop);
    // 
    // dataGridViewMovieDownload
    // 
    this.dataGridViewMovieDownload.AllowUserToAddRows = false;
    this.dataGridViewMovieDownload.AllowUserToDeleteRows = false;
    this.dataGridViewMovieDownload.BackgroundColor = System.Drawing.SystemColors.Window;
    this.dataGridViewMovieDownload.BorderStyle = System.Windows.Forms.BorderStyle.None;
    this.dataGridViewMovieDownload.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    this.dataGridViewMovieDownload.Dock = System.Windows.Forms.DockStyle.Fill;
    this.dataGridViewMovieDownload.Location = new System.Drawing.Point(0, 25);
    this.dataGridViewMovieDownload.Name = "dataGridViewMovieDownload";
    this.dataGridViewMovieDownload.ReadOnly = true;
    this.dataGridViewMovieDownload.Size = new System.Drawing.Size(392, 9);
    this.dataGridViewMovieDownload.TabIndex = 7;
    this.dataGridViewMovieDownload.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridViewMovieDownload_MouseUp);
    this.dataGridViewMovieDownload.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridViewMovieDownload_DragEnter);
    this.dataGridViewMovieDownload.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewMovieDownload_DragDrop);
    // 
    // dataGridViewChannelList
    // 
    this.dataGridViewChannelList.AllowUserToAddRows = false;
    this.dataGridViewChannelList.AllowUserToDeleteRows = false;
    this.dataGridViewChannelList.BackgroundColor = System.Drawing.SystemColors.Window;
    this.dataGridViewChannelList.BorderStyle = System.Windows.Forms.BorderStyle.None;
    this.dataGridViewChannelList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    this.dataGridViewChannelList.Dock = System.Windows.Forms.DockStyle.Fill;
    this.dataGridViewChannelList.Location = new System.Drawing.Point(0, 25);
    this.dataGridViewChannelList.Name = "dataGridViewChannelList";
    this.dataGridViewChannelList.ReadOnly = true;
    this.dataGridViewChannelList.Size = new System.Drawing.Size(642, 59);
    this.dataGridViewChannelList.TabIndex = 4;
    this.dataGridViewChannelList.Tag = "0";
    this.dataGridViewChannelList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridViewChannelList_MouseMove);
    this.dataGridViewChannelList.DoubleClick += new System.EventHandler(this.dataGridViewChannelList_DoubleClick);
    this.dataGridViewChannelList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridViewChannelList_MouseUp);
    this.dataGridViewChannelList.CurrentCellChanged += new System.EventHandler(this.dataGridViewChannelList_CurrentCellChanged);
    this.dataGridViewChannelList.Resize += new System.EventHandler(this.dataGridViewChannelList_Resize);
    // 
    // dataGridViewEPG
    // 
    this.dataGridViewEPG.AllowUserToAddRows = false;
    this.dataGridViewEPG.AllowUserToDeleteRows = false;
    this.dataGridViewEPG.BackgroundColor = System.Drawing.SystemColors.Window;
    this.dataGridViewEPG.BorderStyle = System.Windows.Forms.BorderStyle.None;
    this.dataGridViewEPG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    this.dataGridViewEPG.Dock = System.Windows.Forms.DockStyle.Fill;
    this.dataGridViewEPG.Location = new System.Drawing.Point(0, 25);
    this.dataGridViewEPG.Name = "dataGridViewEPG";
    this.dataGridViewEPG.ReadOnly = true;
    this.dataGridViewEPG.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
    this.dataGridViewEPG.Size = new System.Drawing.Size(433, 18);
    this.dataGridViewEPG.TabIndex = 0;
    this.dataGridViewEPG.Tag = "1";
    this.dataGridViewEPG.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridViewEPG_MouseUp);
    this.dataGridViewEPG.CurrentCellChanged += new System.EventHandler(this.dataGridViewEPG_CurrentCellChanged);
    this.dataGridViewEPG.Resize += new System.EventHandler(this.dataGridViewEPG_Resize);
    // 
    // frmMain
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(1101, 552);
    this.Controls.Add(this.splitContainerPlugin);
    this.Controls.Add(this.splitContainerTimerlist);
    this.Controls.Add(this.splitContainerMovielist);
    this.Controls.Add(this.splitContainerTV);
    this.Controls.Add(this.linkLabelHomepage);
    this.Controls.Add(this.toolStripMain);
    this.Controls.Add(this.statusStrip1);
    this.Controls.Add(this.menuStripMain);
    this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
    this.MainMenuStrip = this.menuStripMain;
    this.Name = "frmMain";
    this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
    this.Text = "DreamboxManagerSuite";
    this.Load += new System.EventHandler(this.frmMain_Load);
    this.Shown += new System.EventHandler(this.frmMain_Shown);
    this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
    this.menuStripMain.ResumeLayout(false);
    this.menuStripMain.PerformLayout();
    this.toolStrip3.ResumeLayout(false);
    this.toolStrip3.PerformLayout();
    this.toolStrip2.ResumeLayout(false);
    this.toolStrip2.PerformLayout();
    this.toolStripVLCBar.ResumeLayout(false);
    this.toolStripVLCBar.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)(this.trackBarVLCVolume)).EndInit();
    this.statusStrip1.ResumeLayout(false);
    this.statusStrip1.PerformLayout();
    this.toolStripMain.ResumeLayout(false);
    this.toolStripMain.PerformLayout();
    this.splitContainerTV.Panel1.ResumeLayout(false);
    this.splitContainerTV.Panel1.PerformLayout();
    this.splitContainerTV.Panel2.ResumeLayout(false);
    this.splitContainerTV.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoadingChannellist)).EndInit();
    this.splitContainerVLC.Panel1.ResumeLayout(false);
    this.splitContainerVLC.Panel1.PerformLayout();
    this.splitContainerVLC.Panel2.ResumeLayout(false);
    this.splitContainerVLC.Panel2.PerformLayout();
    this.splitContainerVLC.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoadingEPG)).EndInit();
    this.contextMenuStripChannelList.ResumeLayout(false);
    this.contextMenuStripEPGList.ResumeLayout(false);
    this.splitContainerTimerlist.Panel1.ResumeLayout(false);
    this.splitContainerTimerlist.Panel1.PerformLayout();
    this.splitContainerTimerlist.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoadingTimerlist)).EndInit();
    this.toolStripTimerlist.ResumeLayout(false);
    this.toolStripTimerlist.PerformLayout();
    this.contextMenuStripTimerlist.ResumeLayout(false);
    this.splitContainerMovielist.Panel1.ResumeLayout(false);
    this.splitContainerMovielist.Panel1.PerformLayout();
    this.splitContainerMovielist.Panel2.ResumeLayout(false);
    this.splitContainerMovielist.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoadingMovies)).EndInit();
    this.toolStripMovielist.ResumeLayout(false);
    this.toolStripMovielist.PerformLayout();
    this.splitContainerDownloadMovies.Panel1.ResumeLayout(false);
    this.splitContainerDownloadMovies.Panel2.ResumeLayout(false);
    this.splitContainerDownloadMovies.ResumeLayout(false);
    this.splitContainerErrorFTPDownload.Panel1.ResumeLayout(false);
    this.splitContainerErrorFTPDownload.Panel1.PerformLayout();
    this.splitContainerErrorFTPDownload.Panel2.ResumeLayout(false);
    this.splitContainerErrorFTPDownload.ResumeLayout(false);
    this.toolStripDownload.ResumeLayout(false);
    this.toolStripDownload.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)(this.trackBarMoviePosition)).EndInit();
    this.contextMenuStripMovielist.ResumeLayout(false);
    this.splitContainerPlugin.Panel1.ResumeLayout(false);
    this.splitContainerPlugin.Panel1.PerformLayout();
    this.splitContainerPlugin.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoadingPlugins)).EndInit();
    this.toolStripPluginlist.ResumeLayout(false);
    this.toolStripPluginlist.PerformLayout();
    this.contextMenuStripPlugins.ResumeLayout(false);
    this.contextMenuStripFTPList.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.clsCustomDataGridViewPlugins)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTimerlist)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMovielist)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMovieDownload)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.dataGridViewChannelList)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEPG)).EndInit();
    this.ResumeLayout(false);
    this.PerformLayout();

  }
}
}
