using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DreamboxManagerSuite;
using Xunit;

namespace DreamboxManagerSuite.Tests
{
    public class VlcTests : IDisposable
    {
        // The option arrays InitializeVLC (frmMainVLC.cs) builds; VLCPath is null on Linux.
        static string[] TVOptions(string mode)
        {
            return new[] { VlcHelpers.QueryVlcInstallPath, ":no-one-instance", "--ignore-config", ":no-video-title-show", "--plugin-path", VlcHelpers.QueryVlcInstallPath,
                           mode != "" ? "--vout-filter=deinterlace" : "", mode != "" ? "--deinterlace-mode=" + mode : "" };
        }

        static string[] RadioOptions(string visual, string effects)
        {
            return new[] { VlcHelpers.QueryVlcInstallPath, ":no-one-instance", "--ignore-config", ":no-video-title-show", "--plugin-path", VlcHelpers.QueryVlcInstallPath,
                           visual != "--audio-visual=goom" ? "--vout-filter=deinterlace" : "", visual != "--audio-visual=goom" ? "--deinterlace-mode=bob" : "", visual, effects };
        }

        readonly Form form = new Form();
        readonly Panel panel = new Panel { Dock = DockStyle.Fill };
        readonly ConcurrentQueue<VlcState> states = new ConcurrentQueue<VlcState>();
        int positionEvents;
        VlcInstance instance;
        VlcMediaPlayer player;

        public VlcTests()
        {
            form.Controls.Add(panel);
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            if (player != null) player.Dispose();
            if (instance != null) instance.Dispose();
            form.Dispose();
        }

        // As playService does it: the media is released right after the player is made from it.
        void Start(string mrl)
        {
            instance = new VlcInstance(TVOptions(""));
            using (var media = new VlcMedia(instance, mrl))
            {
                player = new VlcMediaPlayer(media);
                player.setVolume(instance, 0);
                player.StateChanged += (s, e) => states.Enqueue(e.NewState);
                player.PositionChanged += (s, e) => Interlocked.Increment(ref positionEvents);
            }
            player.Drawable = panel.Handle;
            player.Play();
        }

        static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(15))
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.True(condition());
        }

        static bool StandInStreams()
        {
            try { using (new TcpClient("127.0.0.1", 8001)) return true; }
            catch (SocketException) { return false; }
        }

        // An MPEG-TS like the receiver sends: MPEG-2 video and one mp2 audio track, 6 s.
        static string MakeLocalTS()
        {
            var file = Path.Combine(Path.GetTempPath(), "vlctests-" + Guid.NewGuid().ToString("N") + ".ts");
            var ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg", "-loglevel error -f lavfi -i testsrc=size=320x240:rate=25 -f lavfi -i sine -t 6 -c:v mpeg2video -c:a mp2 -f mpegts " + file) { UseShellExecute = false });
            ffmpeg.WaitForExit();
            return file;
        }

        [Fact]
        public void PlaysChannelStreamIntoPanelAndStops()
        {
            string file = null;
            Start(StandInStreams() ? "http://user:pass@127.0.0.1:8001/1:0:19:283D:3FB:1:C00000:0:0:0:" : (file = MakeLocalTS()));
            try
            {
                WaitFor(() => states.Contains(VlcState.Playing) && positionEvents > 0);
                player.Stop();
                // Stopped is raised inside Stop(), on the calling thread.
                Assert.Equal(VlcState.Stopped, states.Last());
                // Buffering only between Opening and Playing: a later one would hide the position bar.
                var seen = states.ToArray();
                Assert.Equal(new[] { VlcState.Opening, VlcState.Buffering, VlcState.Playing }, seen.Take(3).ToArray());
                Assert.DoesNotContain(VlcState.Buffering, seen.Skip(3));
            }
            finally
            {
                if (file != null) File.Delete(file);
            }
        }

        [Fact]
        public void RecordingPositionAudioTracksAndPause()
        {
            var file = MakeLocalTS();
            try
            {
                Start(file);
                WaitFor(() => states.Contains(VlcState.Playing) && player.TrackCount() > 0);
                Assert.Equal(1, player.isSeekable());

                player.setPosition(5000);
                WaitFor(() => Math.Abs(player.getPosition() - 5000) < 1000);

                // Combo index 0 is "Deactivate" (id -1), index 1 the first audio track, whose id is
                // its ES id (the TS PID 0x101), not 1.
                Assert.Equal(2, player.TrackCount());
                player.SetAudioTrack(0);
                Assert.Equal(-1, LibVlc.libvlc_audio_get_track(player.Handle));
                player.SetAudioTrack(1);
                Assert.Equal(0x101, LibVlc.libvlc_audio_get_track(player.Handle));

                player.Pause();
                WaitFor(() => player.IsPaused && states.Last() == VlcState.Paused);
                player.Play();
                WaitFor(() => !player.IsPaused && states.Last() == VlcState.Playing);
                player.Stop();
                // libvlc answers -1 once nothing plays; the position bar only takes 0..10000.
                Assert.Equal(0, player.getPosition());
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void MenuOptionArraysMakeAnInstanceAndFailureThrows()
        {
            var arrays = new[] { TVOptions(""), TVOptions("x"),
                                 RadioOptions("", ""), RadioOptions("--audio-visual=visual", "--effect-list=spectrum"), RadioOptions("--audio-visual=visual", "--effect-list=scope"),
                                 RadioOptions("--audio-visual=visual", "--effect-list=spectrometer"), RadioOptions("--audio-visual=goom", "") };
            foreach (var options in arrays)
            {
                new VlcInstance(options).Dispose();
            }
            // InitializeVLC catches this and leaves streaming off.
            Assert.ThrowsAny<Exception>(() => new VlcInstance(new[] { "", "--no-such-option" }));
        }
    }
}
