/*
 * Holds one pair of service reference and service name; the parameterless constructor starts both
 * as empty strings rather than null.
 */
namespace DreamboxManagerSuite.Classes
{
    class clsBouquet
    {
        private string e2servicereference;
        private string e2servicename;

        /// <summary>
        /// The arguments come reference first and name second.
        /// </summary>
        public clsBouquet(string ServiceReference, string ServiceName)
        {
            e2servicename = ServiceName;
            e2servicereference = ServiceReference;
        }

        public clsBouquet()
        {
            e2servicename = "";
            e2servicereference = "";
        }

        public string E2ServiceReference
        {
            get { return e2servicereference; }
            set { e2servicereference = value; }
        }

        public string E2ServiceName
        {
            get { return e2servicename; }
            set { e2servicename = value; }
        }
    
    }
}
