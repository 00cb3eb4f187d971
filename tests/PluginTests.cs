using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DreamboxManagerSuite.Classes;
using DreamboxManagerSuite.Forms;
using Xunit;

namespace DreamboxManagerSuite.Tests
{
    public class PluginTests
    {
        static clsProfile Profile(int telnetPort = 23)
        {
            return new clsProfile { ProfileName = "test", IP = "127.0.0.1", HTTPPort = 80, TelnetPort = telnetPort, Username = "root", Password = "dreambox" };
        }

        static PluginListEventArgs Fill(clsPluginList list)
        {
            PluginListEventArgs result = null;
            var done = new ManualResetEventSlim();
            // Subscribed before the fill starts, so an early completion is not missed; the event
            // stays set for Wait.
            list.PluginListFilledCompleted += (s, e) => { result = e; done.Set(); };
            list.fillPluginList();
            // Timeout is 20000 ms.
            Assert.True(done.Wait(20000), "PluginListFilledCompleted not raised");
            return result;
        }

        static clsPlugin Package(clsPluginList list, string name)
        {
            // Order 0, column 0 is ascending by name. SingleOrDefault throws if a name appears
            // twice and gives null when it is absent.
            return list.getAvailablePlugins(0, 0).SingleOrDefault(p => p.Name == name);
        }

        // One telnet session: a login prompt, then either a refused login or a reply per command.
        static int FakeTelnet(bool refuseLogin, string list = "", string listInstalled = "")
        {
            // Replies are keyed by the exact command line; an unknown command throws inside the
            // task and ends the session.
            var replies = new Dictionary<string, string> { { "ipkg update", "Downloading feed.\r\n" }, { "ipkg list", list }, { "ipkg list_installed", listInstalled } };
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    // Stopped after the first accept, so only one session is served.
                    listener.Stop();
                    NetworkStream stream = client.GetStream();
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    // text.Length works as the byte count because ASCII gives one byte per
                    // character.
                    Action<string> send = text => stream.Write(Encoding.ASCII.GetBytes(text), 0, text.Length);
                    // Prompts end without a newline; ReadLine consumes the client's answer.
                    send("dm800 login: "); reader.ReadLine();
                    send("Password: "); reader.ReadLine();
                    if (refuseLogin)
                    {
                        // A refused login sends the error and a new login prompt, reads one more
                        // line, then drops the connection.
                        send("\r\nLogin incorrect\r\ndm800 login: ");
                        reader.ReadLine();
                        return;
                    }
                    send("root@dm800:~# ");
                    // Each reply echoes the command, then its output, then a new prompt. The loop
                    // ends when the client closes and ReadLine returns null.
                    for (string cmd; (cmd = reader.ReadLine()) != null; )
                        send(cmd + "\r\n" + replies[cmd] + "root@dm800:~# ");
                }
            });
            // Already listening, so a client connecting after this returns is queued.
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        static clsPluginList RulesList()
        {
            // Lines read "name - version - description", and a description may itself contain " -
            // ". pkg-b and pkg-c appear twice; the higher version must win whichever comes first.
            // The trailer line is not a package.
            string list = "pkg-a - 1.0 - Alpha plugin\r\n"
                + "pkg-b - 1.0 - Beta - the second\r\npkg-b - 2.0 - Beta - the second\r\n"
                + "pkg-c - 3.1 - Gamma\r\npkg-c - 3.0 - Gamma\r\n"
                + "pkg-d - 0.9 - Delta tool\r\nSuccessfully terminated.\r\n";
            // Installed lines carry no description. pkg-e is installed but not in the feed.
            string installed = "pkg-a - 1.0\r\npkg-b - 1.0\r\npkg-c - 3.0\r\npkg-e - 0.1\r\n";
            var plugins = new clsPluginList(Profile(FakeTelnet(false, list, installed)));
            Assert.Equal(TelnetInterfaceResultState.Success, Fill(plugins).ResultState);
            return plugins;
        }

        // Runs one ipkg command through the IPKG dialog as frmMain does, until its Close button is enabled.
        static bool RunIPKG(string command)
        {
            using (var f = new frmIPKG(Profile(), TelnetInterfaceCommandType.SingleCommand, command))
            {
                f.Show();
                Control close = f.Controls.Find("btnClose", false)[0];
                // Close is enabled once the command has finished; messages are pumped for up to 20
                // seconds.
                for (DateTime end = DateTime.Now.AddSeconds(20); !close.Enabled && DateTime.Now < end; Thread.Sleep(20))
                    Application.DoEvents();
                f.Close();
                // ReturnValue is read after Close; the form is disposed only when using ends.
                return f.ReturnValue;
            }
        }

        static string PowerState()
        {
            // Port 80 on the same host as Profile().
            using (var wc = new WebClient())
                return wc.DownloadString("http://127.0.0.1:80/web/powerstate");
        }

        [Fact]
        public void PackageListFromReceiverHasStatuses()
        {
            var plugins = new clsPluginList(Profile());
            var result = Fill(plugins);

            Assert.Equal(TelnetInterfaceResultState.Success, result.ResultState);
            clsPlugin enigma = Package(plugins, "enigma2");
            Assert.Equal(PluginStatus.Updatable, enigma.Status);
            Assert.Equal("2.8.0-r10", enigma.InstalledVersion);
            Assert.Equal("2.8.0-r12", enigma.Version);
            Assert.Equal(PluginStatus.Installed, Package(plugins, "enigma2-plugin-extensions-webinterface").Status);
            clsPlugin epg = Package(plugins, "enigma2-plugin-extensions-graphmultiepg");
            Assert.Equal(PluginStatus.NotInstalled, epg.Status);
            Assert.Equal("Graphical multi EPG - shows the EPG of many channels", epg.Description);
            Assert.Equal(PluginStatus.InstalledButNotFromServer, Package(plugins, "enigma2-plugin-extensions-localtool").Status);
        }

        [Fact]
        public void InstallAndRemoveChangeInstalledPackages()
        {
            const string name = "enigma2-plugin-skins-simplegray";
            var plugins = new clsPluginList(Profile());
            try
            {
                // The package name is quoted for the receiver's shell.
                Assert.True(RunIPKG("ipkg install '" + name + "'"));
                Fill(plugins);
                Assert.Equal(PluginStatus.Installed, Package(plugins, name).Status);
                Assert.Equal("1.0-r1", Package(plugins, name).InstalledVersion);
            }
            finally
            {
                // Runs in finally so the package does not stay installed when an assertion fails.
                Assert.True(RunIPKG("ipkg remove '" + name + "'"));
            }
            Fill(plugins);
            Assert.Equal(PluginStatus.NotInstalled, Package(plugins, name).Status);
        }

        [Fact]
        public void UploadedPackageIsInstalledAndItsFileDeleted()
        {
            string local = Path.Combine(Path.GetTempPath(), "dbms-test-local_0.2_mipsel.ipk");
            const string remote = "/tmp/dbms-test-local_0.2_mipsel.ipk";
            File.WriteAllText(local, "ipk");
            var plugins = new clsPluginList(Profile());
            try
            {
                // As frmMain.UploadAndInstallPackage: upload, install, then delete the uploaded file
                var upload = new frmUploadingFile(local, remote, Profile());
                upload.ShowDialog();
                Assert.Equal(FTPResult.Success, upload.FTPResult);
                Assert.True(RunIPKG("ipkg install '" + remote + "'"));
                clsFTPClient.FTPDeleteFile(remote, Profile());

                Fill(plugins);
                Assert.Equal(PluginStatus.InstalledButNotFromServer, Package(plugins, "dbms-test-local").Status);
                // -1 means the remote file no longer exists.
                Assert.Equal(-1, clsFTPClient.GetFTPFileSize(remote, Profile()));
            }
            finally
            {
                RunIPKG("ipkg remove 'dbms-test-local'");
                File.Delete(local);
            }
        }

        [Fact]
        public void PowerCommandTogglesStandby()
        {
            bool before = PowerState().Contains("<e2instandby>true");
            // Mode 0 toggles standby, so a second run restores the starting state.
            new frmEnigma2Restart(Profile(), 0).ShowDialog();
            Assert.Equal(!before, PowerState().Contains("<e2instandby>true"));
            new frmEnigma2Restart(Profile(), 0).ShowDialog();
            Assert.Equal(before, PowerState().Contains("<e2instandby>true"));
            // Without a profile the dialog closes at once
            new frmEnigma2Restart(null, 2).ShowDialog();
        }

        [Fact]
        public void StatusComesFromInstalledAgainstFeedVersion()
        {
            var plugins = RulesList();

            Assert.Equal(PluginStatus.Installed, Package(plugins, "pkg-a").Status);
            clsPlugin b = Package(plugins, "pkg-b");
            Assert.Equal(PluginStatus.Updatable, b.Status);
            Assert.Equal("2.0", b.Version);
            Assert.Equal("1.0", b.InstalledVersion);
            Assert.Equal("Beta - the second", b.Description);
            Assert.Equal("3.1", Package(plugins, "pkg-c").Version);
            Assert.Equal(PluginStatus.Updatable, Package(plugins, "pkg-c").Status);
            Assert.Equal(PluginStatus.NotInstalled, Package(plugins, "pkg-d").Status);
            Assert.Equal("", Package(plugins, "pkg-d").InstalledVersion);
            Assert.Equal(PluginStatus.InstalledButNotFromServer, Package(plugins, "pkg-e").Status);
            // pkg-a to pkg-e: duplicates merge and the trailer line adds no package.
            Assert.Equal(5, plugins.getAvailablePlugins(0, 0).Count);
        }

        [Fact]
        public void FilterSearchAndSortSelectPackages()
        {
            var plugins = RulesList();
            Func<int, int, string> names = (order, column) => string.Join(",", plugins.getAvailablePlugins(order, column).Select(p => p.Name));

            Assert.Equal("pkg-a,pkg-b,pkg-c,pkg-d,pkg-e", names(0, 0));
            // Order 1 reverses the name order.
            Assert.Equal("pkg-e,pkg-d,pkg-c,pkg-b,pkg-a", names(1, 0));
            List<string> status = plugins.getAvailablePlugins(1, 2).Select(p => p.Pluginstatus).ToList();
            // Column 2 sorts by status text, compared case-insensitively in the current culture.
            Assert.Equal(status.OrderByDescending(s => s, StringComparer.CurrentCultureIgnoreCase), status);

            plugins.FilterPluginStatus = PluginStatus.Installed;
            // Installed also takes Updatable and InstalledButNotFromServer packages.
            Assert.Equal("pkg-a,pkg-b,pkg-c,pkg-e", names(0, 0));
            plugins.FilterPluginStatus = PluginStatus.Updatable;
            Assert.Equal("pkg-b,pkg-c", names(0, 0));
            plugins.FilterPluginStatus = PluginStatus.NotInstalled;
            Assert.Equal("pkg-d", names(0, 0));

            // Status filter reset so it does not narrow the search.
            plugins.FilterPluginStatus = PluginStatus.None;
            // Search ignores case and matches the description "Gamma".
            plugins.FilterString = "GAMMA";
            Assert.Equal("pkg-c", names(0, 0));

            // Clearing drops only the packages; the filter stays for the next fill
            plugins.FilterPluginStatus = PluginStatus.Updatable;
            plugins.ClearPluginlist();
            Assert.Empty(plugins.getAvailablePlugins(0, 0));
            Assert.Equal(PluginStatus.Updatable, plugins.FilterPluginStatus);
        }

        [Fact]
        public void FailedTelnetLoginOrConnectIsReported()
        {
            var login = Fill(new clsPluginList(Profile(FakeTelnet(true))));
            Assert.Equal(TelnetInterfaceResultState.ErrorLogin, login.ResultState);
            Assert.Contains(clsLanguage.GetString("Login incorrect!"), login.ResultString);

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            // Stopping frees the port, so connecting to it is refused.
            listener.Stop();
            Assert.Equal(TelnetInterfaceResultState.ErrorConnecting, Fill(new clsPluginList(Profile(closedPort))).ResultState);

            // A receiver that drops the session after its login prompt ends it as a connect error.
            var dropping = new TcpListener(IPAddress.Loopback, 0);
            dropping.Start();
            int droppingPort = ((IPEndPoint)dropping.LocalEndpoint).Port;
            Task.Run(() =>
            {
                using (TcpClient client = dropping.AcceptTcpClient())
                {
                    dropping.Stop();
                    // 13 is the byte length of "dm800 login: "; using closes the connection right
                    // after.
                    client.GetStream().Write(Encoding.ASCII.GetBytes("dm800 login: "), 0, 13);
                }
            });
            Assert.Equal(TelnetInterfaceResultState.ErrorConnecting, Fill(new clsPluginList(Profile(droppingPort))).ResultState);
        }
    }
}
