/*
 * Parses an XML string of e2event elements into clsService objects and collects them in a list
 * held by the instance. Each event's child elements are scanned in document order, and a service
 * is built when the e2eventservicename child is reached, using only values read before it. Because
 * the list is a field, repeated calls on one instance append to and return the same list.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace DreamboxManagerSuite.Classes
{
    /// <summary>
    /// Used for holding a list of services
    /// </summary>
    class clsServiceList
    {
        /// <summary>
        /// Shared by every call to getServiceList, so results accumulate rather than reset per
        /// call.
        /// </summary>
        private List<clsService> Servicelist;

        /// <summary>
        /// Constructor
        /// </summary>
        public clsServiceList()
        {
            Servicelist = new List<clsService>();
        }

        /// <summary>
        /// Gets a List of Services
        /// </summary>
        public List<clsService> getServiceList(string xmlstring)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, no external resources referenced by the XML are fetched while
            // loading.
            doc.XmlResolver = null;

            try
            {
                doc.LoadXml(xmlstring);
            }
            catch
            {
                // Malformed XML yields null rather than an empty list, so callers must check for
                // null.
                return null;
            }

            XmlNodeList nodeList = doc.GetElementsByTagName("e2event");

            for (int i = 0; i < nodeList.Count; i++)
            {
                int? eventstart = null;
                int? eventduration = null;
                string eventtitle = "";
                string eventservicereference = "";
                string eventservicename = "";
                // The extended description is not read from this XML and is always passed as an
                // empty string.
                string eventdescriptionextended = "";
                string eventdescription = "";

                // Order of children matters: a title after the service name is not included,
                // leaving that service's title empty.
                for (int j = 0; j < nodeList[i].ChildNodes.Count; j++)
                {
                    if (nodeList[i].ChildNodes[j].Name == "e2eventstart")
                        try
                        {
                            // Non-numeric, empty or out-of-range text makes Convert.ToInt32 throw,
                            // so the value becomes null instead.
                            eventstart = Convert.ToInt32(nodeList[i].ChildNodes[j].InnerText);
                            
                        }
                        catch
                        {
                            eventstart = null;
                        }

                    if (nodeList[i].ChildNodes[j].Name == "e2eventduration")
                        try
                        {
                            eventduration = Convert.ToInt32(nodeList[i].ChildNodes[j].InnerText);
                            
                        }
                        catch
                        {
                            eventduration = null;
                        }

                    if (nodeList[i].ChildNodes[j].Name == "e2eventtitle")
                        eventtitle = nodeList[i].ChildNodes[j].InnerText;

                    if (nodeList[i].ChildNodes[j].Name == "e2eventdescription")
                        eventdescription = nodeList[i].ChildNodes[j].InnerText;

                    if (nodeList[i].ChildNodes[j].Name == "e2eventservicereference")
                        eventservicereference = nodeList[i].ChildNodes[j].InnerText;

                    if (nodeList[i].ChildNodes[j].Name == "e2eventservicename")
                    {
                        eventservicename = nodeList[i].ChildNodes[j].InnerText;
                        // Each e2eventservicename child adds one service, so an event with two
                        // adds two, and one with none adds nothing.
                        clsService NewService = new clsService(eventservicereference, eventservicename, eventstart, eventduration, eventtitle, eventdescriptionextended, eventdescription);
                        Servicelist.Add(NewService);
                    }
                }
                
            }

            return Servicelist;

        }
    }
}
