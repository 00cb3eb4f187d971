namespace DreamboxManagerSuite.Classes
{
    /// <summary>
    /// Install state of an ipkg package. None is only used as the "show all" filter.
    /// </summary>
    enum PluginStatus
    {
        None,
        Installed,
        NotInstalled,
        Updatable,
        InstalledButNotFromServer
    }
}
