/*
 * Turns the device's XML remote-control reply into a success flag and result text, and separately
 * fetches a screenshot over HTTP and decodes it into an Image. The constructor scans each
 * e2remotecontrol element's children for e2result and e2resulttext. GetScreenshotImage builds a
 * grab URL from the profile, authenticates with its credentials, buffers the whole response in
 * memory and returns null if the request or decoding fails.
 */
using System;
using System.Net;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace DreamboxManagerSuite.Classes
{
    class clsRemoteControl
    {
        #region e2state

        bool e2state;
        string e2statetext;

        public bool State
        {
            get
            {
                return e2state;
            }
        }

        public string StateText
        {
            get
            {
                return e2statetext;
            }
        }

        /// <summary>
        /// State starts false and becomes true only when an e2result child reads exactly "True"
        /// (case-sensitive). With several e2remotecontrol elements, any "True" sets it and the last
        /// e2resulttext seen wins. On malformed XML, State stays false and StateText holds the
        /// parser's error message.
        /// </summary>
        public clsRemoteControl(string xmlstring)
        {
            e2state = false;

            try
            {
                System.Xml.XmlDocument dom = new XmlDocument();
                dom.LoadXml(xmlstring);
                XmlNodeList rcNodelist = dom.GetElementsByTagName("e2remotecontrol");
                for (int i = 0; i < rcNodelist.Count; i++)
                {
                    for (int j = 0; j < rcNodelist[i].ChildNodes.Count; j++)
                    {
                        if ((rcNodelist[i].ChildNodes[j].Name == "e2result") && (rcNodelist[i].ChildNodes[j].InnerText.Equals("True")))
                        {
                            e2state = true;
                        }

                        if (rcNodelist[i].ChildNodes[j].Name == "e2resulttext")
                        {
                            e2statetext = rcNodelist[i].ChildNodes[j].InnerText;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                e2statetext = ex.Message;
            }
        }

        #endregion

        #region screenshot

        public static Image GetScreenshotImage(string options, clsProfile cProfile)
        {
            HttpWebRequest webRequest;
            Image image = null;

            try
            {
                string url = string.Format("http://{0}:{1}/grab?filename=/tmp/dreamboxmanagersuite{2}", cProfile.IP, cProfile.HTTPPort, options);
                webRequest = (HttpWebRequest)WebRequest.Create(new Uri(url));
                webRequest.Credentials = new NetworkCredential(cProfile.Username, cProfile.Password);
                using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
                {
                    long lngLen = webResponse.ContentLength;
                    // The chunk size comes from the FTPBuffer setting. A zero size makes the first
                    // Read return 0, which leaves the stream empty, so decoding fails and null is
                    // returned.
                    int intBuffer = Properties.Settings.Default.FTPBuffer;
                    int intLenRead;
                    Byte[] byteBuffer = new Byte[intBuffer];
                    using (Stream reader = webResponse.GetResponseStream())
                    {
                        using (MemoryStream mstreamIn = new MemoryStream())
                        {
                            // Reading repeats until Read returns 0, because one Read may deliver
                            // fewer bytes than the body holds.
                            intLenRead = reader.Read(byteBuffer, 0, intBuffer);
                            while (intLenRead > 0)
                            {
                                mstreamIn.Write(byteBuffer, 0, intLenRead);
                                intLenRead = reader.Read(byteBuffer, 0, intBuffer);
                            }
                            mstreamIn.Position = 0;
                            // The image keeps a stream of its own, since GDI+ reads its source
                            // again after decoding and mstreamIn is closed below.
                            try { image = Image.FromStream(new MemoryStream(mstreamIn.ToArray())); }
                            catch { image = null; }
                            mstreamIn.Flush();
                            mstreamIn.Close();
                        }
                        reader.Flush();
                        reader.Close();
                    }
                    webResponse.Close();
                }
            }
            catch (Exception ex)
            {
                // Request and network errors are only printed, so the caller just receives null.
                Console.WriteLine(ex.Message);
            }

            webRequest = null;
            return image;
        }

        #endregion

    }
}
