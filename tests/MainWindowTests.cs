using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using DreamboxManagerSuite.Classes;
using DreamboxManagerSuite.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DreamboxManagerSuite.Tests
{
    public class MainWindowTests
    {
        internal static clsProfile StandIn()
        {
            return new clsProfile { ProfileName = "Stand-in", IP = "127.0.0.1", HTTPPort = 80, TelnetPort = 23, Username = "root", Password = "dreambox" };
        }

        internal static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        internal static bool PumpUntil(Func<bool> done, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>
        /// Waits until the requests a start sends are answered and the channel and timer lists are
        /// loaded. A window closed before that leaves its requests open; they keep their connections
        /// to the stand-in, and the tests after it wait in vain for a free one.
        /// </summary>
        internal static void Started(frmMain form)
        {
            Assert.True(PumpUntil(() => Field<DataGridView>(form, "dataGridViewChannelList").Rows.Count > 0 && Field<clsE2TimerList>(form, "Timerlist") != null), "channel or timer list stays empty");
        }

        static int[] Splits()
        {
            Settings s = Settings.Default;
            return new[] { s.SplitterDistanceEPGList, s.SplitterDistanceChannelList, s.SplitterDistanceTimerlist, s.SplitterDistanceMovieList, s.SplitterDistancePluginlist, s.SplitterDistanceDownloadList, s.SplitterDistanceFTPLog };
        }

        [Fact]
        public void StartsWithTheStandInProfileFillsTheChannelListAndClosesSavingSettings()
        {
            Settings.Default.Reset();
            Settings.Default.Profile = new ArrayList { StandIn() };
            Settings.Default.LastUsedProfile = 0;
            Settings.Default.MainFormWidth = 1000;
            Settings.Default.ShowStatusbar = Settings.Default.ShowMainToolbar = false;
            Func<frmMain> start = () =>
            {
                var started = new frmMain();
                started.Show();
                Started(started);
                return started;
            };
            frmMain form = start();
            form.Width = 1050;
            form.Close();
            Assert.Equal(1050, Settings.Default.MainFormWidth);
            Settings.Default.Reload();
            Assert.Equal(1050, Settings.Default.MainFormWidth);
            Assert.Equal("Stand-in", ((clsProfile)Settings.Default.Profile[0]).ProfileName);

            // A start and a close with nothing changed give back the same splitter distances.
            int[] splits = Splits();
            start().Close();
            Assert.Equal(splits, Splits());
        }
    }
}
