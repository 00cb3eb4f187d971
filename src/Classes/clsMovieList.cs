using System;
using System.Collections.Generic;
using System.Xml;

namespace DreamboxManagerSuite.Classes
{
    class clsMovieList
    {
        public clsMovieList()
        {

        }

        /// <summary>
        /// Returns null for malformed XML; every call builds a new list, so parsing the same
        /// answer twice does not show a movie twice.
        /// </summary>
        public List<clsMovie> getMovieList(string xmlstring)
        {
            List<clsMovie> retval = new List<clsMovie>();
            XmlDocument mydoc = new XmlDocument();
            try
            {
                mydoc.LoadXml(xmlstring);
            }
            catch
            {
                return null;
            }

            XmlNodeList nodelist = mydoc.GetElementsByTagName("e2movie");
            for (int i = 0; i < nodelist.Count; i++)
            {
                // Text fields default to empty, so the description painter always has a value.
                Dictionary<string, string> e2 = new Dictionary<string, string>();
                foreach (XmlNode child in nodelist[i].ChildNodes)
                {
                    e2[child.Name] = child.InnerText;
                }
                Func<string, string> text = name => e2.ContainsKey(name) ? e2[name] : "";

                int time;
                long filesize;
                retval.Add(new clsMovie(text("e2servicereference"),
                                        text("e2title"),
                                        text("e2description"),
                                        text("e2descriptionextended"),
                                        text("e2servicename"),
                                        int.TryParse(text("e2time"), out time) ? time : (int?)null,
                                        text("e2length"),
                                        long.TryParse(text("e2filesize"), out filesize) ? filesize : 0,
                                        text("e2filename")));
            }
            return retval;
        }
    }
}
