/*
 * Turns an XML string into clsLocation objects, one for each e2location element in document order,
 * each built from the element's full inner text.
 */
using System.Collections.Generic;
using System.Xml;

namespace DreamboxManagerSuite.Classes
{
    class clsLocationList
    {
        public clsLocationList()
        {
                  
        }

        public List<clsLocation> getLocationList(string xmlstring)
        {
            List<clsLocation> retval = new List<clsLocation>();
            XmlDocument mydoc = new XmlDocument();
            try
            {
                mydoc.LoadXml(xmlstring);
            }
            catch
            {
                // Malformed XML returns null, while well-formed XML with no e2location elements
                // returns an empty list. Each call builds a new list.
                return null;
            }
            
            XmlNodeList nodelist = mydoc.GetElementsByTagName("e2location");
            for(int i=0; i < nodelist.Count; i++)
            {
                retval.Add(new clsLocation(nodelist[i].InnerText));
            }
            return retval;
        }
    }
}
