/*
 * Carries the result state and result text of a telnet command to event handlers; both are set
 * once in the constructor and exposed read-only.
 */
using System;

namespace DreamboxManagerSuite.Classes
{
    class PluginListEventArgs : EventArgs
    {
        private TelnetInterfaceResultState resultState;
        private string resultString;

        /// <summary>
        /// ResultString is stored as given, with no null check.
        /// </summary>
        public PluginListEventArgs(TelnetInterfaceResultState ResultState, string ResultString)
        {
            resultState = ResultState;
            resultString = ResultString;
        }

        public TelnetInterfaceResultState ResultState { get { return resultState; } }
        public string ResultString { get { return resultString; } }
    }
}
