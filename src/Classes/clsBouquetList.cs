/*
 * Parses an XML service listing into clsBouquet objects, one for each e2service element that has
 * an e2servicename child, and reads the name and reference from its children. The objects collect
 * in an instance-wide list, so each call on the same instance adds to what earlier calls returned.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace DreamboxManagerSuite.Classes
{
    class clsBouquetList
    {
        List<clsBouquet> Bouquetlist;

        public clsBouquetList()
        {
            Bouquetlist = new List<clsBouquet>();
        }

        public List<clsBouquet> getBouquetList(string xmlstring)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // Nulling the resolver keeps LoadXml from fetching external DTDs or entities.
            xmlDoc.XmlResolver = null;
            try
            {
                xmlDoc.LoadXml(xmlstring);
            }
            catch
            {
                // A parse failure gives null rather than an empty list.
                return null;
            }
            XmlNodeList bouquetNodes = xmlDoc.GetElementsByTagName("e2service");

            clsBouquet bouquet;
            for (int i = 0; i < bouquetNodes.Count; i++)
            {
                bouquet = new clsBouquet();
                for (int j = 0; j < (bouquetNodes[i].ChildNodes.Count); j++)
                {
                    if (bouquetNodes[i].ChildNodes[j].Name == "e2servicename")
                    {
                        bouquet.E2ServiceName = bouquetNodes[i].ChildNodes[j].InnerText;
                        // The object is added as soon as its name is seen; a reference that comes
                        // later in the same element still lands on this same object.
                        Bouquetlist.Add(bouquet);
                    }
                    if (bouquetNodes[i].ChildNodes[j].Name == "e2servicereference")
                    {
                        bouquet.E2ServiceReference = bouquetNodes[i].ChildNodes[j].InnerText;
                    }
                }
            }

            return Bouquetlist;
        }
    }
}
