/*
 * Builds the package grid's data from the output of telnet commands. fillPluginList clears the
 * stored outputs and starts the telnet interface. TelnetInterface_CommandCompleted keeps the
 * outputs of commands 1 and 2. On success, TelnetInterface_Finished merges them in ParsePackages
 * into the plugins list and then raises PluginListFilledCompleted. getAvailablePlugins filters and
 * sorts that list on every call without changing it, so filters can be changed and applied again
 * without another telnet run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DreamboxManagerSuite.Classes
{
    /// <summary>
    /// The receiver's ipkg packages, read over telnet (ipkg update, ipkg list, ipkg list_installed).
    /// </summary>
    class clsPluginList
    {
        public delegate void PluginListFilledCompletedEventHandler(object sender, PluginListEventArgs e);
        public event PluginListFilledCompletedEventHandler PluginListFilledCompleted;

        private clsProfile cProfile;
        private List<clsPlugin> plugins;
        /// <summary>
        /// Raw feed and installed listings, reset at the start of each run so that output from an
        /// earlier run is not mixed in.
        /// </summary>
        private string feedOutput;
        private string installedOutput;

        /// <value>Text searched in name and description, empty for all</value>
        public string FilterString { get; set; }
        /// <value>None shows all, Installed every installed package</value>
        public PluginStatus FilterPluginStatus { get; set; }
        /// <value>Row frmMain selects again after a reload</value>
        public int RowIndex { get; set; }

        public clsPluginList(clsProfile Profile)
        {
            cProfile = Profile;
            plugins = new List<clsPlugin>();
            FilterString = "";
        }

        public void ClearPluginlist()
        {
            plugins.Clear();
        }

        /// <summary>
        /// Starts reading the packages; PluginListFilledCompleted follows on the telnet thread.
        /// </summary>
        public void fillPluginList()
        {
            feedOutput = installedOutput = "";

            clsTelnetInterface ti = new clsTelnetInterface(cProfile, TelnetInterfaceCommandType.PluginList, "");
            ti.CommandCompleted += new clsTelnetInterface.CommandCompletedEventHandler(TelnetInterface_CommandCompleted);
            ti.Finished += new clsTelnetInterface.FinishedEventHandler(TelnetInterface_Finished);
            ti.DoWork();
        }

        private void TelnetInterface_CommandCompleted(object sender, TelnetInterfaceEventArgs e)
        {
            // Command 0 is ipkg update, 1 ipkg list, 2 ipkg list_installed
            if (e.CommandIndex == 1)
                feedOutput = e.ResultString;
            else if (e.CommandIndex == 2)
                installedOutput = e.ResultString;
        }

        private void TelnetInterface_Finished(object sender, TelnetInterfaceEventArgs e)
        {
            string message = "";

            // Only a successful run replaces the list; after a failure the previous packages stay
            // and only the message is filled in.
            if (e.ResultState == TelnetInterfaceResultState.Success)
                plugins = ParsePackages(feedOutput, installedOutput);
            else if (e.ResultState == TelnetInterfaceResultState.ErrorLogin)
                message = string.Format("{0}!\n{1}", clsLanguage.GetString("Error"), clsLanguage.GetString("Login incorrect!"));
            else
                message = string.Format("{0}!\n{1}", clsLanguage.GetString("Error"), e.ResultString);

            // On success the message passed to handlers is empty.
            if (PluginListFilledCompleted != null)
                PluginListFilledCompleted(this, new PluginListEventArgs(e.ResultState, message));
        }

        /// <summary>
        /// Lines "name - version[ - description]" of an ipkg output, split into at most three fields.
        /// </summary>
        private static IEnumerable<string[]> PackageLines(string output)
        {
            foreach (string line in output.Split('\n'))
            {
                // Lines without " - " are skipped; the limit of three fields keeps further
                // separators in the description, e.g. "foo - 1.0 - a - b" gives "foo", "1.0", "a -
                // b".
                if (line.Contains(" - "))
                    yield return line.TrimEnd('\r').Split(new string[] { " - " }, 3, StringSplitOptions.None);
            }
        }

        private static List<clsPlugin> ParsePackages(string feed, string installed)
        {
            // Maps each name to its installed version; if a name appears twice, the later line
            // wins.
            Dictionary<string, string> installedVersions = new Dictionary<string, string>();
            foreach (string[] fields in PackageLines(installed))
                installedVersions[fields[0].Trim()] = fields[1].Trim();

            Dictionary<string, clsPlugin> packages = new Dictionary<string, clsPlugin>();
            foreach (string[] fields in PackageLines(feed))
            {
                string name = fields[0].Trim();
                clsPlugin plugin;
                // The first line for a name creates the entry, with its installed version or an
                // empty string.
                if (!packages.TryGetValue(name, out plugin))
                {
                    string installedVersion;
                    installedVersions.TryGetValue(name, out installedVersion);
                    plugin = new clsPlugin() { Name = name, InstalledVersion = installedVersion ?? "", Description = "" };
                    packages.Add(name, plugin);
                }

                // ipkg may list a package once per version (installed and feed): a version other
                // than the installed one is the update.
                if (plugin.Version == null || plugin.Version == plugin.InstalledVersion)
                    plugin.Version = fields[1].Trim();
                // Only the first description found for a name is kept.
                if (fields.Length > 2 && plugin.Description.Length == 0)
                    plugin.Description = fields[2].Trim();
            }

            // Example: installed 1.0, and the feed lists 1.0 then 1.1. The first line sets Version
            // to 1.0. That equals InstalledVersion, so the second line replaces it with 1.1. The
            // status therefore becomes Updatable.
            foreach (clsPlugin plugin in packages.Values)
            {
                if (plugin.InstalledVersion.Length == 0)
                    plugin.Status = PluginStatus.NotInstalled;
                else if (plugin.Version == plugin.InstalledVersion)
                    plugin.Status = PluginStatus.Installed;
                else
                    plugin.Status = PluginStatus.Updatable;
            }

            List<clsPlugin> list = packages.Values.ToList();
            // Installed packages that the feed does not list are added with an empty Version, so
            // they still appear in the grid.
            foreach (KeyValuePair<string, string> package in installedVersions)
            {
                if (!packages.ContainsKey(package.Key))
                    list.Add(new clsPlugin() { Name = package.Key, Version = "", InstalledVersion = package.Value, Description = "", Status = PluginStatus.InstalledButNotFromServer });
            }
            return list;
        }

        /// <summary>
        /// A new list of the packages passing FilterPluginStatus and FilterString, sorted.
        /// </summary>
        /// <param name="sortOrder">0 ascending, 1 descending</param>
        /// <param name="sortColumn">Grid column: 2 sorts by status, any other by name</param>
        public List<clsPlugin> getAvailablePlugins(int sortOrder, int sortColumn)
        {
            // With the Installed filter, every status except NotInstalled passes. An empty
            // FilterString matches every package, because IndexOf of an empty string returns 0.
            IEnumerable<clsPlugin> list = plugins.Where(p =>
                (FilterPluginStatus == PluginStatus.None || p.Status == FilterPluginStatus ||
                 (FilterPluginStatus == PluginStatus.Installed && p.Status != PluginStatus.NotInstalled)) &&
                (p.Name.IndexOf(FilterString, StringComparison.OrdinalIgnoreCase) >= 0 ||
                 p.Description.IndexOf(FilterString, StringComparison.OrdinalIgnoreCase) >= 0));

            // The status column sorts by its translated text, so the order follows the display
            // language.
            Func<clsPlugin, string> key = p => (sortColumn == 2) ? p.Pluginstatus : p.Name;
            IOrderedEnumerable<clsPlugin> sorted = (sortOrder == 1)
                ? list.OrderByDescending(key, StringComparer.CurrentCultureIgnoreCase)
                : list.OrderBy(key, StringComparer.CurrentCultureIgnoreCase);

            // Ties, e.g. two packages with the same status, fall back to ascending name even when
            // sortOrder is 1.
            return sorted.ThenBy(p => p.Name, StringComparer.CurrentCultureIgnoreCase).ToList();
        }
    }
}
