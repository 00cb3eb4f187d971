/*
 * Holds what a background FTP job needs to run and what it produces. One worker object carries the
 * command type and the target FTP item, plus a list of result entries; each entry pairs a returned
 * object with the command type that produced it. The path-only constructor builds a
 * directory-listing request by placing the path in a new item's FileName.
 */
using System.Collections.Generic;

namespace DreamboxManagerSuite.Classes
{
    public class clsFTPCommandsBGWorkerResult
    {
        FTPCommandType commandType;
        /// <summary>
        /// Untyped so one entry class can carry whatever any command returns; readers must cast it
        /// according to FTPCommandtype.
        /// </summary>
        object result;

        public object Result
        {
            get { return result; }
            set { result = value; }
        }

        public FTPCommandType FTPCommandtype
        {
            get { return commandType; }
            set { commandType = value; }
        }

        public clsFTPCommandsBGWorkerResult(object ftpresult, FTPCommandType type)
        {
            result = ftpresult;
            commandType = type;
        }
    }

    class clsFTPCommandsBGWorker
    {
        FTPCommandType commandType;
        List<clsFTPCommandsBGWorkerResult> results;
        clsFTPItem ftpItem;

        public List<clsFTPCommandsBGWorkerResult> Results
        {
            get { return results; }
            set { results = value; }
        }
        public clsFTPItem FTPItem
        {
            get { return ftpItem; }
            set { ftpItem = value; }
        }

        public FTPCommandType FTPCommandtype
        {
            get { return commandType; }
            set { commandType = value; }
        }

        public clsFTPCommandsBGWorker(clsFTPItem item, FTPCommandType type)
        {
            commandType = type;
            ftpItem = item;
            // Starts empty rather than null, so results can be added straight away.
            results = new List<clsFTPCommandsBGWorkerResult>();
        }

        public clsFTPCommandsBGWorker(string path)
        {
            // Only FileName is set on the new item; its other fields keep their defaults.
            commandType = FTPCommandType.ListDirectory;
            ftpItem = new clsFTPItem();
            ftpItem.FileName = path;
            results = new List<clsFTPCommandsBGWorkerResult>();
        }
    }
}
