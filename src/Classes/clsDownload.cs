namespace DreamboxManagerSuite.Classes
{
    /// <summary>
    /// Named by the alias CD in frmMain.4.cs only; the queue itself lives in the grid rows.
    /// </summary>
    class clsDownload
    {
    }
}
