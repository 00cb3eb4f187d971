namespace DreamboxManagerSuite.Classes
{
    /// <summary>
    /// One ipkg package, a row of the package grid.
    /// </summary>
    class clsPlugin
    {
        public string Name { get; set; }
        /// <value>Version offered by the feed</value>
        public string Version { get; set; }
        /// <value>Installed version, empty when not installed</value>
        public string InstalledVersion { get; set; }
        public string Description { get; set; }
        public PluginStatus Status { get; set; }

        /// <value>Status text shown in the grid; an update names the feed version</value>
        public string Pluginstatus
        {
            get
            {
                switch (Status)
                {
                    case PluginStatus.NotInstalled:
                        return clsLanguage.GetString("Not installed");
                    case PluginStatus.Updatable:
                        return string.Format("{0} ({1})", clsLanguage.GetString("Updatable"), Version);
                    default:
                        return clsLanguage.GetString("Installed");
                }
            }
        }
    }
}
