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
            frmMain form = new frmMain();
            form.Show();
            DataGridView channels = Field<DataGridView>(form, "dataGridViewChannelList");
            Assert.True(PumpUntil(() => channels.Rows.Count > 0), "channel list stays empty");
            form.Width = 1050;
            form.Close();
            Assert.Equal(1050, Settings.Default.MainFormWidth);
            Settings.Default.Reload();
            Assert.Equal(1050, Settings.Default.MainFormWidth);
            Assert.Equal("Stand-in", ((clsProfile)Settings.Default.Profile[0]).ProfileName);

            // A start and a close with nothing changed give back the same splitter distances.
            int[] splits = Splits();
            form = new frmMain();
            form.Show();
            form.Close();
            Assert.Equal(splits, Splits());
        }
    }
}
