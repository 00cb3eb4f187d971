#region Import
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

using Microsoft.Win32;
#endregion


namespace DreamboxManagerSuite
{
    /// <summary>
    /// Same values as libvlc_state_t, so libvlc_media_player_get_state can be cast to it.
    /// </summary>
    public enum VlcState
    {
        NothingSpecial = 0,
        Opening = 1,
        Buffering = 2,
        Playing = 3,
        Paused = 4,
        Stopped = 5,
        Ended = 6,
        Error = 7
    }

    public class PositionChangedEventArgs : EventArgs
    {
        public float NewPosition { get; private set; }

        public PositionChangedEventArgs(float newPosition)
        {
            NewPosition = newPosition;
        }
    }

    public class StateChangedEventArgs : EventArgs
    {
        public VlcState NewState { get; private set; }

        public StateChangedEventArgs(VlcState newState)
        {
            NewState = newState;
        }
    }

    public static class VlcHelpers
    {
        /// <summary>
        /// VLC's install folder from the registry on Windows; null where there is none (Linux,
        /// where libvlc finds its plugins itself).
        /// </summary>
        public static string QueryVlcInstallPath
        {
            get
            {
                using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\VideoLAN\VLC"))
                {
                    return key == null ? null : key.GetValue("InstallDir") as string;
                }
            }
        }
    }

    /// <summary>
    /// The libvlc 3 calls the wrapper uses. "libvlc" is mapped to libvlc.so.5 by the dllmap in
    /// App.config; on Windows it is libvlc.dll.
    /// </summary>
    internal static class LibVlc
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void EventCallback(IntPtr ev, IntPtr userData);

        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr libvlc_new(int argc, string[] argv);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void libvlc_release(IntPtr instance);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr libvlc_media_new_location(IntPtr instance, byte[] mrl);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr libvlc_media_new_path(IntPtr instance, byte[] path);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void libvlc_media_release(IntPtr media);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr libvlc_media_player_new_from_media(IntPtr media);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void libvlc_media_player_release(IntPtr player);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr libvlc_media_player_event_manager(IntPtr player);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int libvlc_event_attach(IntPtr eventManager, int type, EventCallback callback, IntPtr userData);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void libvlc_event_detach(IntPtr eventManager, int type, EventCallback callback, IntPtr userData);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void libvlc_media_player_set_xwindow(IntPtr player, uint drawable);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void libvlc_media_player_set_hwnd(IntPtr player, IntPtr drawable);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void libvlc_video_set_mouse_input(IntPtr player, uint on);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void libvlc_video_set_key_input(IntPtr player, uint on);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int libvlc_media_player_play(IntPtr player);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void libvlc_media_player_set_pause(IntPtr player, int pause);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void libvlc_media_player_stop(IntPtr player);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int libvlc_media_player_get_state(IntPtr player);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int libvlc_audio_set_volume(IntPtr player, int volume);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern float libvlc_media_player_get_position(IntPtr player);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void libvlc_media_player_set_position(IntPtr player, float position);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int libvlc_media_player_is_seekable(IntPtr player);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int libvlc_audio_get_track_count(IntPtr player);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr libvlc_audio_get_track_description(IntPtr player);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void libvlc_track_description_list_release(IntPtr list);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int libvlc_audio_set_track(IntPtr player, int trackId);
        [DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int libvlc_audio_get_track(IntPtr player);

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        internal static extern bool SetDllDirectory(string path);

        internal static bool IsUnix
        {
            get { return Environment.OSVersion.Platform == PlatformID.Unix; }
        }

        /// <summary>
        /// libvlc takes UTF-8, whatever the system code page is.
        /// </summary>
        internal static byte[] Utf8(string text)
        {
            return Encoding.UTF8.GetBytes(text + "\0");
        }
    }

    public class VlcInstance : IDisposable
    {
        internal IntPtr Handle { get; private set; }

        /// <summary>
        /// Takes the option array InitializeVLC builds for the old VLC API and passes libvlc 3
        /// what it still understands: argv[0], the plugin path and empty slots are dropped,
        /// ":x" becomes "--x", and the gone "--vout-filter=deinterlace" becomes "--deinterlace=1"
        /// (without it deinterlacing is switched off, as the "Deactivate" item means).
        /// </summary>
        public VlcInstance(string[] options)
        {
            // On Windows libvlc.dll is loaded from VLC's install folder, the path passed first.
            if (!LibVlc.IsUnix && !string.IsNullOrEmpty(options[0]))
            {
                LibVlc.SetDllDirectory(options[0]);
            }

            var args = new List<string>();
            foreach (var option in options)
            {
                if (string.IsNullOrEmpty(option)) continue;
                var arg = option.StartsWith(":") ? "--" + option.Substring(1) : option;
                if (!arg.StartsWith("--") || arg == "--plugin-path") continue;
                args.Add(arg == "--vout-filter=deinterlace" ? "--deinterlace=1" : arg);
            }
            if (!args.Contains("--deinterlace=1")) args.Add("--deinterlace=0");
            // Mono's WinForms uses Xlib without XInitThreads; VLC's Xlib outputs would clash with it.
            if (LibVlc.IsUnix) args.Add("--no-xlib");

            Handle = LibVlc.libvlc_new(args.Count, args.ToArray());
            if (Handle == IntPtr.Zero)
            {
                throw new Exception("libvlc_new failed: " + string.Join(" ", args));
            }
        }

        public void Dispose()
        {
            if (Handle != IntPtr.Zero)
            {
                LibVlc.libvlc_release(Handle);
                Handle = IntPtr.Zero;
            }
        }
    }

    public class VlcMedia : IDisposable
    {
        internal IntPtr Handle { get; private set; }

        /// <summary>
        /// An mrl with "://" is a location (the receiver's stream or file URL), anything else a
        /// local file path.
        /// </summary>
        public VlcMedia(VlcInstance instance, string mrl)
        {
            Handle = mrl.Contains("://")
                ? LibVlc.libvlc_media_new_location(instance.Handle, LibVlc.Utf8(mrl))
                : LibVlc.libvlc_media_new_path(instance.Handle, LibVlc.Utf8(mrl));
        }

        /// <summary>
        /// The player keeps its own reference, so the media may be released right after the
        /// player was made from it.
        /// </summary>
        public void Dispose()
        {
            if (Handle != IntPtr.Zero)
            {
                LibVlc.libvlc_media_release(Handle);
                Handle = IntPtr.Zero;
            }
        }
    }

    public class VlcMediaPlayer : IDisposable
    {
        // libvlc event types and the states they stand for.
        private const int EventPositionChanged = 268;
        private static readonly Dictionary<int, VlcState> EventStates = new Dictionary<int, VlcState>
        {
            { 258, VlcState.Opening },
            { 259, VlcState.Buffering },
            { 260, VlcState.Playing },
            { 261, VlcState.Paused },
            { 262, VlcState.Stopped },
            { 265, VlcState.Ended },
            { 266, VlcState.Error },
        };

        private IntPtr eventManager;
        // Held in a field: libvlc keeps only the native pointer, and the GC must not collect it.
        private readonly LibVlc.EventCallback callback;
        private VlcState lastState = VlcState.NothingSpecial;

        internal IntPtr Handle { get; private set; }

        /// <summary>
        /// Raised on libvlc's thread; the handlers pass it on to the UI thread themselves.
        /// </summary>
        public event EventHandler<PositionChangedEventArgs> PositionChanged;
        /// <summary>
        /// Raised on libvlc's thread, except Stopped, which libvlc raises inside Stop().
        /// </summary>
        public event EventHandler<StateChangedEventArgs> StateChanged;

        public VlcMediaPlayer(VlcMedia media)
        {
            Handle = LibVlc.libvlc_media_player_new_from_media(media.Handle);
            callback = OnEvent;
            eventManager = LibVlc.libvlc_media_player_event_manager(Handle);
            LibVlc.libvlc_event_attach(eventManager, EventPositionChanged, callback, IntPtr.Zero);
            foreach (var type in EventStates.Keys)
            {
                LibVlc.libvlc_event_attach(eventManager, type, callback, IntPtr.Zero);
            }
        }

        private void OnEvent(IntPtr ev, IntPtr userData)
        {
            var type = Marshal.ReadInt32(ev);
            if (type == EventPositionChanged)
            {
                // libvlc_event_t: int type, void* p_obj, then the union with float new_position.
                var position = new float[1];
                Marshal.Copy(new IntPtr(ev.ToInt64() + 2 * IntPtr.Size), position, 0, 1);
                PositionChanged?.Invoke(this, new PositionChangedEventArgs(position[0]));
                return;
            }
            var state = EventStates[type];
            // libvlc keeps sending Buffering while it plays; the form takes every state but Playing
            // and Paused as "not playing", so only the Buffering that follows Opening is passed on.
            if (state == VlcState.Buffering && lastState != VlcState.Opening) return;
            lastState = state;
            StateChanged?.Invoke(this, new StateChangedEventArgs(state));
        }

        /// <summary>
        /// The window the video is drawn into: an X window id under Mono on Linux, a HWND on Windows.
        /// </summary>
        public IntPtr Drawable
        {
            set
            {
                if (LibVlc.IsUnix)
                {
                    LibVlc.libvlc_media_player_set_xwindow(Handle, (uint)value.ToInt64());
                    // Without these the video window takes the clicks, and the panel never sees them.
                    LibVlc.libvlc_video_set_mouse_input(Handle, 0);
                    LibVlc.libvlc_video_set_key_input(Handle, 0);
                }
                else
                {
                    LibVlc.libvlc_media_player_set_hwnd(Handle, value);
                }
            }
        }

        public bool IsPaused
        {
            get { return LibVlc.libvlc_media_player_get_state(Handle) == (int)VlcState.Paused; }
        }

        /// <summary>
        /// Starts playback, or resumes it when paused.
        /// </summary>
        public void Play()
        {
            LibVlc.libvlc_media_player_play(Handle);
        }

        public void Pause()
        {
            LibVlc.libvlc_media_player_set_pause(Handle, 1);
        }

        public void Stop()
        {
            LibVlc.libvlc_media_player_stop(Handle);
        }

        /// <summary>
        /// volume is 0..100, 0 mutes. The instance is not needed by libvlc 3.
        /// </summary>
        public void setVolume(VlcInstance instance, int volume)
        {
            LibVlc.libvlc_audio_set_volume(Handle, volume);
        }

        /// <summary>
        /// pos is the position bar's value, 0..10000.
        /// </summary>
        public void setPosition(int pos)
        {
            LibVlc.libvlc_media_player_set_position(Handle, pos / 10000f);
        }

        /// <summary>
        /// 0..10000 for the position bar; libvlc gives -1 while nothing plays, which the bar would
        /// refuse.
        /// </summary>
        public int getPosition()
        {
            var position = (int)(LibVlc.libvlc_media_player_get_position(Handle) * 10000);
            return Math.Max(0, Math.Min(10000, position));
        }

        /// <summary>
        /// 1 when the media can be sought, 0 when not (a live stream).
        /// </summary>
        public int isSeekable()
        {
            return LibVlc.libvlc_media_player_is_seekable(Handle);
        }

        /// <summary>
        /// Number of entries of the audio track combo: libvlc counts the "Disable" entry too, so a
        /// stream with one audio track gives 2. -1 (no media yet) gives 0.
        /// </summary>
        public int TrackCount()
        {
            return Math.Max(0, LibVlc.libvlc_audio_get_track_count(Handle));
        }

        /// <summary>
        /// index is the combo index: 0 = "Disable", i = audio track i. libvlc 3 selects a track by
        /// its ES id, so the id is looked up in the track description list at that index.
        /// </summary>
        public void SetAudioTrack(int index)
        {
            var list = LibVlc.libvlc_audio_get_track_description(Handle);
            var entry = list;
            for (int i = 0; i < index && entry != IntPtr.Zero; i++)
            {
                // libvlc_track_description_t: int i_id, char* psz_name, next.
                entry = Marshal.ReadIntPtr(entry, 2 * IntPtr.Size);
            }
            if (entry != IntPtr.Zero)
            {
                LibVlc.libvlc_audio_set_track(Handle, Marshal.ReadInt32(entry));
            }
            LibVlc.libvlc_track_description_list_release(list);
        }

        public void Dispose()
        {
            if (Handle != IntPtr.Zero)
            {
                LibVlc.libvlc_event_detach(eventManager, EventPositionChanged, callback, IntPtr.Zero);
                foreach (var type in EventStates.Keys)
                {
                    LibVlc.libvlc_event_detach(eventManager, type, callback, IntPtr.Zero);
                }
                LibVlc.libvlc_media_player_release(Handle);
                Handle = IntPtr.Zero;
            }
        }
    }
}
