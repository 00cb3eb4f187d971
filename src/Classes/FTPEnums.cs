namespace DreamboxManagerSuite
{
    /// <summary>
    /// What the queue does when a target file exists. AskUser is the zero value, so the
    /// uninitialized field in frmMain starts by asking.
    /// </summary>
    public enum FTPDefaultAction
    {
        AskUser = 0,
        Overwrite,
        Resume,
        EditName
    }
}

namespace DreamboxManagerSuite.Classes
{
    /// <summary>
    /// Direction of a queued transfer (cell "Type" of the FTP grid).
    /// </summary>
    public enum FTPType
    {
        Download,
        Upload
    }

    /// <summary>
    /// State of a queued transfer (cell "Status" of the FTP grid).
    /// </summary>
    public enum DownloadStatus
    {
        Waiting,
        Downloading,
        Uploading,
        Finished,
        Aborted,
        Error,
        DeleteAfterAborted
    }

    /// <summary>
    /// Outcome of one transfer: Abort when the worker was cancelled, Error on any failure.
    /// </summary>
    public enum FTPResult
    {
        Success,
        Abort,
        Error
    }

    /// <summary>
    /// Commands the browser frmMovieLocation runs on its worker.
    /// </summary>
    public enum FTPCommandType
    {
        ListDirectory,
        SetCurrentDirectory,
        GetCurrentDirectory
    }
}
