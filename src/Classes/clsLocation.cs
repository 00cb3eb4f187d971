/*
 * Wraps one recording folder path from /web/getlocations in an object whose path is set once by
 * the constructor and then only read.
 */
namespace DreamboxManagerSuite.Classes
{
    /// <summary>
    /// One recording folder of /web/getlocations.
    /// </summary>
    public class clsLocation
    {
        private string e2location;

        public clsLocation(string location)
        {
            e2location = location;
        }

        public string E2Location
        {
            get { return e2location; }
        }
    }
}
