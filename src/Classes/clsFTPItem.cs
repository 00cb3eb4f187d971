using System.IO;
using System.Text.RegularExpressions;

namespace DreamboxManagerSuite.Classes
{
    /// <summary>
    /// One entry of a directory listing in frmMovieLocation. FileName is the full path, so it
    /// serves as the tree key; ".." stays "..".
    /// </summary>
    public class clsFTPItem
    {
        public string FileName { get; set; }
        public bool isDirectory { get; set; }
        public bool isLink { get; private set; }
        public string LinkFileName { get; private set; }
        public string FileSize { get; private set; }
        public string FileType { get; private set; }
        public string TimeStamp { get; private set; }
        public string Permission { get; private set; }

        public string DisplayName
        {
            get { return FileName == "/" ? FileName : FileName.Substring(FileName.LastIndexOf("/") + 1); }
        }

        /// <summary>
        /// Reads one line of a Unix "ls -l" listing, e.g.
        /// "lrwxrwxrwx 1 root root 10 Jan  1 12:00 hdd -> /media/hdd"; null for other lines.
        /// Links count as directories, so a double-click enters them.
        /// </summary>
        public static clsFTPItem Parse(string line, string directory)
        {
            Match m = Regex.Match(line, @"^([dl-][rwxsStT-]{9})\S*\s+\d+\s+\S+\s+\S+\s+(\d+)\s+(\w{3}\s+\d+\s+[\d:]+)\s(.+?)(?: -> (.+))?$");
            if (!m.Success || m.Groups[4].Value == "." || m.Groups[4].Value == "..")
                return null;

            string dir = directory.TrimEnd('/') + "/";
            clsFTPItem item = new clsFTPItem();
            item.Permission = m.Groups[1].Value;
            item.isDirectory = item.Permission[0] != '-';
            item.isLink = item.Permission[0] == 'l';
            item.FileName = dir + m.Groups[4].Value;
            item.LinkFileName = m.Groups[5].Value.StartsWith("/") ? m.Groups[5].Value : dir + m.Groups[5].Value;
            item.FileSize = item.isDirectory ? "" : double.Parse(m.Groups[2].Value).ToFileSize();
            item.FileType = item.isDirectory ? "" : Path.GetExtension(item.FileName).TrimStart('.').ToUpper();
            item.TimeStamp = Regex.Replace(m.Groups[3].Value, @"\s+", " ");
            return item;
        }
    }
}
