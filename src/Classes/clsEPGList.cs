/*
 * Parses an XML event list into clsEPGData objects. getEPGList loads the string, walks the
 * children of each e2event element and fills local values from the children by name; numeric
 * values that fail to convert become null. An event is added when its e2eventservicename child is
 * reached, using only the values read before it, so the order of the children matters. Results
 * build up in a list owned by the instance.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace DreamboxManagerSuite.Classes
{
    class clsEPGList
    {
        /// <summary>
        /// Every getEPGList call on this instance shares this list and nothing clears it, so a
        /// second call returns the earlier events plus the new ones, in the same list object.
        /// </summary>
        List<clsEPGData> EPGDataList;

        public clsEPGList()
        {
            EPGDataList = new List<clsEPGData>();
        }

        public List<clsEPGData> getEPGList(string xmlstring)
        {

            XmlDocument mydoc = new XmlDocument();
            try
            {
                mydoc.LoadXml(xmlstring);
            }
            catch
            {
                // Malformed XML returns null rather than an empty list, and the stored list is
                // left unchanged.
                return null;
            }


            XmlNodeList nodelist = mydoc.GetElementsByTagName("e2event");
            for (int i = 0; i < nodelist.Count; i++)
            {
                // These are reset for each e2event, so values from one event never carry into the
                // next.
                Nullable<int> e2eventstart = null;
                Nullable<int> e2eventduration = null;
                string e2eventtitle="";
                string e2eventservicereference="";
                string e2eventservicename = "";
                string e2eventdescriptionextended  = "";
                string e2eventdescription = "";
                Nullable<int> e2eventid = null;
                for (int j = 0; j < nodelist[i].ChildNodes.Count; j++)
                {
                    if (nodelist[i].ChildNodes[j].Name == "e2eventid")
                    {
                        try
                        {
                            // Convert.ToInt32 throws on text that is not numeric or is out of
                            // range, for example "abc" or "3000000000", and the catch turns that
                            // into null.
                            e2eventid = Convert.ToInt32(nodelist[i].ChildNodes[j].InnerText);
                        }
                        catch
                        {
                            e2eventid = null;
                        }
                    }
                    if (nodelist[i].ChildNodes[j].Name == "e2eventstart")
                    {
                        try
                        {
                            e2eventstart = Convert.ToInt32(nodelist[i].ChildNodes[j].InnerText);
                        }
                        catch
                        {
                            e2eventstart =  null;
                        }
                    }

                    if (nodelist[i].ChildNodes[j].Name == "e2eventduration")
                    {
                        try
                        {
                            e2eventduration = Convert.ToInt32(nodelist[i].ChildNodes[j].InnerText);
                        }
                        catch
                        {
                            e2eventduration = null;
                        }
                    }
                    
                    if (nodelist[i].ChildNodes[j].Name == "e2eventtitle")
                    {
                        e2eventtitle = nodelist[i].ChildNodes[j].InnerText;
                    }

                    if (nodelist[i].ChildNodes[j].Name == "e2eventdescription")
                    {
                        e2eventdescription = nodelist[i].ChildNodes[j].InnerText;
                    }

                    if (nodelist[i].ChildNodes[j].Name == "e2eventdescriptionextended")
                    {
                        e2eventdescriptionextended = nodelist[i].ChildNodes[j].InnerText;
                    }
                    if (nodelist[i].ChildNodes[j].Name == "e2eventservicereference")
                    {
                        e2eventservicereference = nodelist[i].ChildNodes[j].InnerText;
                    }

                    if (nodelist[i].ChildNodes[j].Name == "e2eventservicename")
                    {
                        e2eventservicename = nodelist[i].ChildNodes[j].InnerText;
                        // The event is built here, at the service name child. Children that come
                        // after it are left out, an e2event with no service name child adds
                        // nothing, and one with two such children adds two entries.
                        clsEPGData epgdata = new clsEPGData(e2eventservicereference, e2eventservicename, e2eventstart, e2eventduration, e2eventtitle, e2eventdescriptionextended, e2eventdescription, e2eventid);
                        EPGDataList.Add(epgdata);
                    }
                }
            }
            // Returns the field itself, so later calls on this instance change a list the caller
            // already holds.
            return EPGDataList;
        }
    }
}
