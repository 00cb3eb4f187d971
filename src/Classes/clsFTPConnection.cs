using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace DreamboxManagerSuite.Classes
{
    /// <summary>
    /// One FTP session with port 21 of the profile's IP, as frmMovieLocation browses with it.
    /// The control channel is written and read in Encoding.Default: callers pass remote names as
    /// UTF-8 bytes decoded with that code page, so the original bytes go on the wire. Every
    /// method answers false instead of throwing, as an exception in DoWork breaks e.Result.
    /// </summary>
    public class clsFTPConnection
    {
        protected const int Timeout = 10000;

        protected clsProfile cProfile;
        protected BackgroundWorker bgWorker;
        private TcpClient controlClient;
        private NetworkStream controlStream;
        private StreamReader controlReader;

        public clsFTPConnection(clsProfile Profile, BackgroundWorker Worker)
        {
            cProfile = Profile;
            bgWorker = Worker;
        }

        public bool isConnected
        {
            get { return controlClient != null && controlClient.Connected; }
        }

        /// <summary>
        /// Connects and logs in with the profile's user and password, in binary mode.
        /// </summary>
        public bool Open()
        {
            try
            {
                string reply;
                controlClient = Connect(21);
                controlStream = controlClient.GetStream();
                controlReader = new StreamReader(controlStream, Encoding.Default);
                if (GetReply(out reply) == 220)
                {
                    int code = Command("USER " + cProfile.Username, out reply);
                    if (code == 331)
                        code = Command("PASS " + cProfile.Password, out reply);
                    if (code == 230 && Command("TYPE I", out reply) == 200)
                        return true;
                }
            }
            catch (Exception ex)
            {
                Log(ex.GetBaseException().Message, Color.Red);
            }
            Close();
            return false;
        }

        public void Close()
        {
            string reply;
            if (isConnected)
                TryCommand("QUIT", out reply);
            if (controlClient != null)
                controlClient.Close();
            controlClient = null;
        }

        public bool SetCurrentDirectory(string path)
        {
            string reply;
            return TryCommand("CWD " + path, out reply) == 250;
        }

        public bool changeToParentDir()
        {
            string reply;
            int code = TryCommand("CDUP", out reply);
            return code == 250 || code == 200;
        }

        /// <summary>
        /// The path of the 257 reply, without a trailing slash except for "/".
        /// </summary>
        public bool printCurrentDirectory(ref string dir)
        {
            string reply;
            Match m = Regex.Match(TryCommand("PWD", out reply) == 257 ? reply : "", "\"(.*)\"");
            if (m.Success)
                dir = m.Groups[1].Value.Length > 1 ? m.Groups[1].Value.TrimEnd('/') : m.Groups[1].Value;
            return m.Success;
        }

        /// <summary>
        /// Lists the current directory, led by ".." below the root. The flag is not used.
        /// </summary>
        public bool Dir(ref List<clsFTPItem> list, bool flag)
        {
            string dir = "";
            if (!printCurrentDirectory(ref dir))
                return false;
            try
            {
                string reply;
                string line;
                List<clsFTPItem> items = new List<clsFTPItem>();
                using (TcpClient data = OpenData())
                {
                    int code = Command("LIST", out reply);
                    if (code != 150 && code != 125)
                        return false;
                    StreamReader reader = new StreamReader(data.GetStream(), Encoding.Default);
                    while ((line = reader.ReadLine()) != null)
                    {
                        clsFTPItem item = clsFTPItem.Parse(line, dir);
                        if (item != null)
                            items.Add(item);
                    }
                }
                if (GetReply(out reply) != 226)
                    return false;
                if (dir != "/")
                    list.Add(new clsFTPItem() { FileName = "..", isDirectory = true });
                list.AddRange(items);
                return true;
            }
            catch (Exception ex)
            {
                Log(ex.GetBaseException().Message, Color.Red);
                return false;
            }
        }

        /// <summary>
        /// A connection with the receiver's timeouts; throws when it cannot be made.
        /// </summary>
        private TcpClient Connect(int port)
        {
            TcpClient client = new TcpClient();
            client.ReceiveTimeout = client.SendTimeout = Timeout;
            if (!client.ConnectAsync(cProfile.IP, port).Wait(Timeout))
            {
                client.Close();
                throw new TimeoutException(string.Format("{0}:{1}", cProfile.IP, port));
            }
            return client;
        }

        /// <summary>
        /// PASV and the data connection to the port it names, at the profile's IP.
        /// </summary>
        protected TcpClient OpenData()
        {
            string reply;
            Match m = Regex.Match(Command("PASV", out reply) == 227 ? reply : "", @"\d+,\d+,\d+,\d+,(\d+),(\d+)");
            if (!m.Success)
                throw new IOException(reply);
            return Connect(int.Parse(m.Groups[1].Value) * 256 + int.Parse(m.Groups[2].Value));
        }

        protected int Command(string command, out string reply)
        {
            Log(command.StartsWith("PASS ") ? "PASS ****" : command, Color.Blue);
            byte[] buffer = Encoding.Default.GetBytes(command + "\r\n");
            controlStream.Write(buffer, 0, buffer.Length);
            return GetReply(out reply);
        }

        /// <summary>
        /// Command for the callers that must not throw: -1 when the session fails.
        /// </summary>
        protected int TryCommand(string command, out string reply)
        {
            reply = "";
            try
            {
                return Command(command, out reply);
            }
            catch (Exception ex)
            {
                Log(ex.GetBaseException().Message, Color.Red);
                return -1;
            }
        }

        /// <summary>
        /// The code of the next reply; a multi-line reply "123-..." ends with its "123 " line.
        /// </summary>
        protected int GetReply(out string reply)
        {
            reply = ReadLine();
            if (reply.Length > 3 && reply[3] == '-')
            {
                string last = reply.Substring(0, 3) + " ";
                while (!reply.StartsWith(last))
                    reply = ReadLine();
            }
            return int.Parse(reply.Substring(0, 3));
        }

        private string ReadLine()
        {
            string line = controlReader.ReadLine();
            if (line == null)
                throw new IOException(string.Format(clsLanguage.GetString("Connection to {0} closed."), cProfile.IP));
            Log(line, (line.StartsWith("4") || line.StartsWith("5")) ? Color.Red : Color.Green);
            return line;
        }

        /// <summary>
        /// Logs only while the worker runs: ReportProgress throws once it has completed, e.g. for
        /// Close from FormClosing.
        /// </summary>
        protected virtual void Log(string text, Color color)
        {
            if (bgWorker != null && bgWorker.IsBusy)
                bgWorker.ReportProgress(0, text);
        }
    }
}
