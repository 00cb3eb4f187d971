/*
 * Starts the Windows Forms app after matching the user settings to the running assembly version.
 * When the stored ApplicationVersion differs, the settings from the previous version are upgraded,
 * stamped with the current version and saved, so the upgrade runs once for each new version.
 */
using System;
using System.Windows.Forms;

namespace DreamboxManagerSuite
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            string AppVersionStr = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            try
            {
                if (Properties.Settings.Default.ApplicationVersion != AppVersionStr)
                {
                    Properties.Settings.Default.Upgrade();
                    Properties.Settings.Default.ApplicationVersion = AppVersionStr;
                    Properties.Settings.Default.Save();
                }
            }
            catch (Exception ex)
            {
                // Any exception while reading, upgrading or saving the settings shows this message
                // and exits before the main form opens.
                MessageBox.Show("There is a problem with your DreamboxManagerSuite config file.\nPlease contact www.support.example\nError Message:" + ex.Message);
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
