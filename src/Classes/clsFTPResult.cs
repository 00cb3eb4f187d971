using System.Drawing;

namespace DreamboxManagerSuite.Classes
{
    /// <summary>
    /// What Download and Upload of clsFTPClient return.
    /// </summary>
    public class clsFTPResult
    {
        private FTPResult result;

        public clsFTPResult(FTPResult ftpresult)
        {
            result = ftpresult;
        }

        public FTPResult Result
        {
            get { return result; }
        }
    }

    /// <summary>
    /// Progress of the running transfer, reported as UserState and painted under its grid row.
    /// </summary>
    public class clsFTPProgressChanged
    {
        public string ElapsedTime { get; set; }
        public string RemainTime { get; set; }
        public string DownloadSpeed { get; set; }
        public string DownloadedBytes { get; set; }
        public int DownloadedPercent { get; set; }
    }

    /// <summary>
    /// One line of the FTP log: a command, a reply or an error, with its colour. MessageText
    /// ends with "\n" because it is appended as it is.
    /// </summary>
    public class clsFTPTransferMessages
    {
        public Color TextColor { get; set; }
        public string MessageText { get; set; }
    }
}
