using System.Windows.Forms;

namespace DreamboxManagerSuite
{
    /// <summary>
    /// Hooks the video panel's window so that right-clicks on its child windows reach the main
    /// form.
    /// </summary>
    public class vlcPanelHandle : NativeWindow
    {
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_PARENTNOTIFY = 0x210;
        public frmMain mainForm = null;
        private bool full = false;

        protected override void WndProc(ref Message m)
        {
            // A child window reports its right-button press to this parent as WM_PARENTNOTIFY;
            // that message is consumed here and not passed on.
            if (m.Msg == WM_PARENTNOTIFY)
            {
                if (m.WParam.ToInt32() == WM_RBUTTONDOWN)
                {
                    // Each right-click toggles between full screen and windowed; mainForm must
                    // be set before the first click.
                    full = !full;
                    mainForm.vlcFullscreen(full);
                }
            }
            else { base.WndProc(ref m); }
        }
    }
}
