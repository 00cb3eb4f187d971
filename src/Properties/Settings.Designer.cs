//------------------------------------------------------------------------------
// Settings of the program, saved per user (Settings.settings lists the same).
//------------------------------------------------------------------------------

namespace DreamboxManagerSuite.Properties {
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ApplicationVersion {
            get {
                return ((string)(this["ApplicationVersion"]));
            }
            set {
                this["ApplicationVersion"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Language {
            get {
                return ((string)(this["Language"]));
            }
            set {
                this["Language"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.Binary)]
        public System.Collections.ArrayList Profile {
            get {
                return ((System.Collections.ArrayList)(this["Profile"]));
            }
            set {
                this["Profile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int LastUsedProfile {
            get {
                return ((int)(this["LastUsedProfile"]));
            }
            set {
                this["LastUsedProfile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int VLCTVVolume {
            get {
                return ((int)(this["VLCTVVolume"]));
            }
            set {
                this["VLCTVVolume"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutomaticallyCheckForUpdates {
            get {
                return ((bool)(this["AutomaticallyCheckForUpdates"]));
            }
            set {
                this["AutomaticallyCheckForUpdates"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int MainFormLocationX {
            get {
                return ((int)(this["MainFormLocationX"]));
            }
            set {
                this["MainFormLocationX"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int MainFormLocationY {
            get {
                return ((int)(this["MainFormLocationY"]));
            }
            set {
                this["MainFormLocationY"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("590")]
        public int MainFormHeight {
            get {
                return ((int)(this["MainFormHeight"]));
            }
            set {
                this["MainFormHeight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1117")]
        public int MainFormWidth {
            get {
                return ((int)(this["MainFormWidth"]));
            }
            set {
                this["MainFormWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MainFormWindowState {
            get {
                return ((int)(this["MainFormWindowState"]));
            }
            set {
                this["MainFormWindowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SmallImagesMainToolbar {
            get {
                return ((bool)(this["SmallImagesMainToolbar"]));
            }
            set {
                this["SmallImagesMainToolbar"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SymboleTextToolStripMain {
            get {
                return ((int)(this["SymboleTextToolStripMain"]));
            }
            set {
                this["SymboleTextToolStripMain"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowMainToolbar {
            get {
                return ((bool)(this["ShowMainToolbar"]));
            }
            set {
                this["ShowMainToolbar"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public int SplitterDistanceEPGList {
            get {
                return ((int)(this["SplitterDistanceEPGList"]));
            }
            set {
                this["SplitterDistanceEPGList"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("646")]
        public int SplitterDistanceChannelList {
            get {
                return ((int)(this["SplitterDistanceChannelList"]));
            }
            set {
                this["SplitterDistanceChannelList"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public int SplitterDistanceTimerlist {
            get {
                return ((int)(this["SplitterDistanceTimerlist"]));
            }
            set {
                this["SplitterDistanceTimerlist"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("594")]
        public int SplitterDistanceMovieList {
            get {
                return ((int)(this["SplitterDistanceMovieList"]));
            }
            set {
                this["SplitterDistanceMovieList"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public int SplitterDistancePluginlist {
            get {
                return ((int)(this["SplitterDistancePluginlist"]));
            }
            set {
                this["SplitterDistancePluginlist"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("150")]
        public int SplitterDistanceDownloadList {
            get {
                return ((int)(this["SplitterDistanceDownloadList"]));
            }
            set {
                this["SplitterDistanceDownloadList"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int SplitterDistanceFTPLog {
            get {
                return ((int)(this["SplitterDistanceFTPLog"]));
            }
            set {
                this["SplitterDistanceFTPLog"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowStatusbar {
            get {
                return ((bool)(this["ShowStatusbar"]));
            }
            set {
                this["ShowStatusbar"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SwitchTVEPGListPosition {
            get {
                return ((bool)(this["SwitchTVEPGListPosition"]));
            }
            set {
                this["SwitchTVEPGListPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RadioVisualizations {
            get {
                return ((int)(this["RadioVisualizations"]));
            }
            set {
                this["RadioVisualizations"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int VLCDeinterlace {
            get {
                return ((int)(this["VLCDeinterlace"]));
            }
            set {
                this["VLCDeinterlace"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowFTPLog {
            get {
                return ((bool)(this["ShowFTPLog"]));
            }
            set {
                this["ShowFTPLog"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100, 100")]
        public System.Drawing.Point VLCWindowLocation {
            get {
                return ((System.Drawing.Point)(this["VLCWindowLocation"]));
            }
            set {
                this["VLCWindowLocation"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("640, 480")]
        public System.Drawing.Size VLCWindowSize {
            get {
                return ((System.Drawing.Size)(this["VLCWindowSize"]));
            }
            set {
                this["VLCWindowSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DeleteItemsFromFTPList {
            get {
                return ((bool)(this["DeleteItemsFromFTPList"]));
            }
            set {
                this["DeleteItemsFromFTPList"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FTPItemsIncluded {
            get {
                return ((bool)(this["FTPItemsIncluded"]));
            }
            set {
                this["FTPItemsIncluded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("31")]
        public byte FTPItemsIncludedTypes {
            get {
                return ((byte)(this["FTPItemsIncludedTypes"]));
            }
            set {
                this["FTPItemsIncludedTypes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("32768")]
        public int FTPBuffer {
            get {
                return ((int)(this["FTPBuffer"]));
            }
            set {
                this["FTPBuffer"] = value;
            }
        }
    }
}
