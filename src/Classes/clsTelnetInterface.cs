/*
 * Runs shell commands on a remote device over a raw telnet TCP session and reports the results
 * through three events. DoWork starts an asynchronous connect. Connected then begins a chain of
 * reads: each ReadCallback pass decodes one chunk, looks at the prompt it ends with, answers it
 * (user name, password or next command), and starts the next read unless it closed the socket. The
 * state field, the shared buffer and the queued CommandList carry the session between callbacks.
 * Output streams the lines as they arrive, CommandCompleted delivers each command's full reply,
 * and Finished ends the session with a success or error result.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Text;

namespace DreamboxManagerSuite.Classes
{
    /// <summary>
    /// Read-only result carrier shared by all three events; the values are fixed at construction.
    /// </summary>
    class TelnetInterfaceEventArgs : EventArgs
    {
        private TelnetInterfaceResultState resultState;
        private string resultString;
        /// <summary>
        /// Position of the command being answered: -1 before any command has been sent, 0 for the
        /// first command, then counting up.
        /// </summary>
        private int commandIndex;

        public TelnetInterfaceEventArgs(TelnetInterfaceResultState ResultState, string ResultString, int CommandIndex)
        {
            resultState = ResultState;
            resultString = ResultString;
            commandIndex = CommandIndex;
        }

        public string ResultString { get { return resultString; } }
        public TelnetInterfaceResultState ResultState { get { return resultState; } }
        public int CommandIndex { get { return commandIndex; } }
    }

    class clsTelnetInterface
    {
        /// <summary>
        /// Login-dialog progress, advanced only inside ReadCallback as prompts are recognised.
        /// </summary>
        enum TelnetInterfaceState
        {
            WaitingForConnection,
            Connected,
            Login,
            Passwort,
            CommandSent
        }

        public delegate void CommandCompletedEventHandler(object sender, TelnetInterfaceEventArgs e);
        public delegate void WorkingEventHandler(object sender, TelnetInterfaceEventArgs e);
        public delegate void FinishedEventHandler(object sender, TelnetInterfaceEventArgs e);
        public event CommandCompletedEventHandler CommandCompleted;
        public event WorkingEventHandler Output;
        public event FinishedEventHandler Finished;

        protected void OnFinished(TelnetInterfaceEventArgs e)
        {
            if (Finished != null)
                Finished(this, e);
        }

        protected void OnTelnetOutput(TelnetInterfaceEventArgs e)
        {
            if (Output != null)
                Output(this, e);
        }

        protected void OnCommandCompleted(TelnetInterfaceEventArgs e)
        {
            if (CommandCompleted != null)
                CommandCompleted(this, e);
        }

        /// <summary>
        /// Commands still waiting to be sent; each one is removed from the front as it is written,
        /// so an empty list means the last command is running or done.
        /// </summary>
        List<string> CommandList;
        /// <summary>
        /// Accumulates every chunk read while a command is running, including the closing prompt
        /// chunk, and is cleared after CommandCompleted.
        /// </summary>
        string returnvalue;
        TelnetInterfaceState state;

        TcpClient tcpSocket;
        /// <summary>
        /// One receive buffer for the whole session; only one read is pending at a time because the
        /// next BeginRead starts at the end of ReadCallback.
        /// </summary>
        private byte[] buffer = new byte[4096];

        clsProfile cProfile;
        int CommandWorkIndex;

        public clsTelnetInterface(clsProfile Profile, string Command, bool unused)
        {
            cProfile = Profile;
            CommandWorkIndex = -1;

            CommandList = new List<string>();
            CommandList.Add(Command);
            state = TelnetInterfaceState.WaitingForConnection;
            returnvalue = "";

            tcpSocket = new TcpClient(AddressFamily.InterNetwork);
        }

        /// <summary>
        /// The command type picks the queue: one given command, three package-list commands, or
        /// update then upgrade; a type not listed leaves the queue empty, and the session then
        /// finishes with Success right after login.
        /// </summary>
        public clsTelnetInterface(clsProfile Profile, TelnetInterfaceCommandType CommandType, string Command)
        {
            cProfile = Profile;
            CommandWorkIndex = -1;

            CommandList = new List<string>();

            switch(CommandType)
            {
                case TelnetInterfaceCommandType.SingleCommand:
                    CommandList.Add(Command);
                    break;
                case TelnetInterfaceCommandType.PluginList:
                    CommandList.Add("ipkg update");
                    CommandList.Add("ipkg list");
                    CommandList.Add("ipkg list_installed");
                    break;
                case TelnetInterfaceCommandType.Upgrade:
                    CommandList.Add("ipkg update");
                    CommandList.Add("ipkg upgrade");
                    break;
            }
            state = TelnetInterfaceState.WaitingForConnection;
            returnvalue = "";

            tcpSocket = new TcpClient(AddressFamily.InterNetwork);
        }

        /// <summary>
        /// Returns at once; all results arrive through the events, raised on the thread that
        /// completes the socket I/O. TelnetPort.Value throws here, synchronously, if the profile
        /// has no port.
        /// </summary>
        public void DoWork()
        {
            tcpSocket.BeginConnect(cProfile.IP, cProfile.TelnetPort.Value, new AsyncCallback(Connected), tcpSocket);
        }

        /// <summary>
        /// Completes the connect; a failure is reported as ErrorConnecting through Finished and no
        /// read is started.
        /// </summary>
        private void Connected(IAsyncResult iar)
        {
            TcpClient tcp = (TcpClient)iar.AsyncState;
            try
            {
                tcp.EndConnect(iar);

                state = TelnetInterfaceState.Connected;

                OnTelnetOutput(new TelnetInterfaceEventArgs(TelnetInterfaceResultState.Working, string.Format("{0}\n", string.Format(clsLanguage.GetString("Connected to {0}"), cProfile.IP)), CommandWorkIndex));

                NetworkStream stream = tcp.GetStream();
                // The socket's stream goes along as state so every later callback reads and writes
                // the same stream.
                stream.BeginRead(buffer, 0, buffer.Length, new AsyncCallback(ReadCallback), stream);
            }
            catch (Exception exc)
            {
                OnFinished(new TelnetInterfaceEventArgs(TelnetInterfaceResultState.ErrorConnecting, exc.Message, CommandWorkIndex));
            }
        }

        /// <summary>
        /// Main step of the dialog: one call per received chunk. Prompts are recognised only by how
        /// this single chunk ends once trailing whitespace is trimmed.
        /// </summary>
        private void ReadCallback(IAsyncResult iar)
        {
            NetworkStream stream = (NetworkStream)iar.AsyncState;
            int bytesRead;
            string error = null;
            try
            {
                bytesRead = stream.EndRead(iar);
            }
            catch (Exception exc)
            {
                bytesRead = 0;
                error = exc.Message;
            }
            // Nothing read means the receiver closed or dropped the connection: the session ends.
            if (bytesRead == 0)
            {
                tcpSocket.Close();
                tcpSocket = null;
                OnFinished(new TelnetInterfaceEventArgs(TelnetInterfaceResultState.ErrorConnecting, error ?? string.Format(clsLanguage.GetString("Connection to {0} closed."), cProfile.IP), CommandWorkIndex));
                return;
            }
            // ASCII decoding turns any byte above 127 into '?'.
            string returndata = Encoding.ASCII.GetString(buffer, 0, bytesRead);

            if (state == TelnetInterfaceState.CommandSent)
                returnvalue += returndata;

            // A login prompt in the Connected state asks for the user name. Seen again after the
            // password was sent, it means the login was refused. In any other state it is ignored.
            if (returndata.TrimEnd().EndsWith("login:"))
            {
                if (state == TelnetInterfaceState.Connected)
                {
                    state = TelnetInterfaceState.Login;

                    string PrepareSend = string.Format("{0}\n", cProfile.Username);
                    byte[] sendBuffer = Encoding.ASCII.GetBytes(PrepareSend.Replace("\0xFF", "\0xFF\0xFF"));

                    stream.BeginWrite(sendBuffer, 0, sendBuffer.Length, new AsyncCallback(WriteCallback), stream);
                }
                else if (state == TelnetInterfaceState.Passwort)
                {
                    tcpSocket.Close();
                    tcpSocket = null;
                    OnFinished(new TelnetInterfaceEventArgs(TelnetInterfaceResultState.ErrorLogin, returndata, CommandWorkIndex));
                }
            }
            else if (returndata.TrimEnd().EndsWith("Password:"))
            {
                // The password is sent whenever this prompt appears, whatever the previous state.
                state = TelnetInterfaceState.Passwort;

                string PrepareSend = string.Format("{0}\n", cProfile.Password);
                byte[] sendBuffer = Encoding.ASCII.GetBytes(PrepareSend.Replace("\0xFF", "\0xFF\0xFF"));

                stream.BeginWrite(sendBuffer, 0, sendBuffer.Length, new AsyncCallback(WriteCallback), stream);
            }
            else if (returndata.TrimEnd().EndsWith("#"))
            {
                // A shell prompt right after the login or password step means the login succeeded
                // and the first queued command can go out.
                if ((state == TelnetInterfaceState.Login) || (state == TelnetInterfaceState.Passwort))
                {
                    if (CommandList.Count > 0)
                    {
                        string command = CommandList[0];
                        CommandList.RemoveAt(0);
                        // Numbering starts at 0 here; later commands add one to it.
                        CommandWorkIndex = 0;

                        string PrepareSend = string.Format("{0}\n", command);
                        byte[] sendBuffer = Encoding.ASCII.GetBytes(PrepareSend.Replace("\0xFF", "\0xFF\0xFF"));

                        stream.BeginWrite(sendBuffer, 0, sendBuffer.Length, new AsyncCallback(WriteCallback), stream);
                        state = TelnetInterfaceState.CommandSent;
                    }
                    else
                    {
                        tcpSocket.Close();
                        tcpSocket = null;
                        OnFinished(new TelnetInterfaceEventArgs(TelnetInterfaceResultState.Success, "", CommandWorkIndex));
                    }
                }
                else if (state == TelnetInterfaceState.CommandSent)
                {
                    // The chunk ends with the prompt, so the last split piece is the prompt line
                    // and is not forwarded. For example, "ok\r\nroot#" gives ["ok", "root#"] and
                    // only "ok\n" is emitted.
                    string[] lines = returndata.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    if (lines.Length > 0)
                    {
                        for (int i = 0; i < (lines.Length - 1); i++)
                        {
                            OnTelnetOutput(new TelnetInterfaceEventArgs(TelnetInterfaceResultState.Working, string.Format("{0}\n", lines[i]), CommandWorkIndex));
                        }
                    }

                    // Fires with the whole reply gathered since the command was sent, not just
                    // this last chunk.
                    OnCommandCompleted(new TelnetInterfaceEventArgs(TelnetInterfaceResultState.Success, returnvalue, CommandWorkIndex));

                    returnvalue = "";

                    if (CommandList.Count > 0)
                    {
                        string command = CommandList[0];
                        CommandList.RemoveAt(0);
                        // The index moves to the command about to be written, so events from its
                        // output carry the new number.
                        CommandWorkIndex++;

                        string PrepareSend = string.Format("{0}\n", command);
                        byte[] sendBuffer = Encoding.ASCII.GetBytes(PrepareSend.Replace("\0xFF", "\0xFF\0xFF"));

                        stream.BeginWrite(sendBuffer, 0, sendBuffer.Length, new AsyncCallback(WriteCallback), stream);
                        state = TelnetInterfaceState.CommandSent;
                    }
                    else
                    {
                        tcpSocket.Close();
                        tcpSocket = null;
                        // After the last command the session closes itself: a closing notice on
                        // Output, then Success on Finished with an empty string.
                        OnTelnetOutput(new TelnetInterfaceEventArgs(TelnetInterfaceResultState.Working, string.Format("{0}\n", string.Format(clsLanguage.GetString("Connection to {0} closed."), cProfile.IP)), CommandWorkIndex));
                        OnFinished(new TelnetInterfaceEventArgs(TelnetInterfaceResultState.Success, "", CommandWorkIndex));
                    }
                }
            }
            else if (state == TelnetInterfaceState.CommandSent)
            {
                // A chunk without a prompt is mid-command output and is forwarded as it is, with
                // no line splitting.
                OnTelnetOutput(new TelnetInterfaceEventArgs(TelnetInterfaceResultState.Working, string.Format("{0}", returndata), CommandWorkIndex));
            }
            // A null socket means this pass already closed the session and raised Finished, so the
            // read chain stops here.
            if (tcpSocket != null)
                stream.BeginRead(buffer, 0, buffer.Length, new AsyncCallback(ReadCallback), stream);
        }

        /// <summary>
        /// Only ends the write; the reply is handled by the read chain, not here.
        /// </summary>
        private void WriteCallback(IAsyncResult iar)
        {
            NetworkStream stream = (NetworkStream)iar.AsyncState;
            // The last command's prompt may come back and close the socket before this runs, and
            // a dropped connection is reported by the next read.
            try
            {
                stream.EndWrite(iar);
            }
            catch (ObjectDisposedException) { }
            catch (System.IO.IOException) { }
        }

    }
}
