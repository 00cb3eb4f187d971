namespace DreamboxManagerSuite.Classes
{
    /// <summary>
    /// Result of a telnet command. Success is not the zero value, so a default reads as not done.
    /// </summary>
    public enum TelnetInterfaceResultState
    {
        Working,
        Success,
        ErrorConnecting,
        ErrorLogin
    }

    public enum TelnetInterfaceCommandType
    {
        SingleCommand,
        PluginList,
        Upgrade
    }
}
