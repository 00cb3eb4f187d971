namespace DreamboxManagerSuite.Classes
{
    /// <summary>
    /// The e2state values of /web/timerlist.
    /// </summary>
    public enum TimerState
    {
        StateWaiting = 0,
        StatePrepared = 1,
        StateRunning = 2,
        StateEnded = 3
    }
}
