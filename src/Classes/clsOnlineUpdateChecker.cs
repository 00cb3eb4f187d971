/*
 * Downloads update information as XML from a fixed address and compares the advertised version
 * with the running assembly's version. Call getUpdateInformation first; until then Error is true
 * and the other properties are empty. The download, the parse and the version comparison fill the
 * fields that the properties read, and failures are recorded in ErrorMessage.
 */
using System;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;

namespace DreamboxManagerSuite.Classes
{
    public class clsOnlineUpdateChecker
    {
        #region | VARIABLES |

        private const string webURLXMLstring = "http://updates.example/DreamboxManagerSuiteE2/updateDBMSE2.php";
        private Uri weburl;

        //class
        private WebClient webClient;

        //variables
        private string name;
        private string updateVersion;
        private string url;
        private string description;
        private string date;

        private bool updatable;

        private string errorMessage;
        /// <summary>
        /// Outcome of the last getUpdateInformation call; it is false before any call, so Error
        /// reports true until a call succeeds.
        /// </summary>
        private bool result;

        #endregion

        #region | PROPERTIES |

        public string ErrorMessage
        {
            get { return errorMessage; }
        }

        public bool Error
        {
            get { return !result; }
        }

        public string DownloadURL
        {
            get { return url; }
        }

        public bool Updatable
        {
            get { return updatable; }
        }

        public string Name
        {
            get { return name; }
        }

        public string Version
        {
            get { return updateVersion; }
        }

        public string Date
        {
            get { return date; }
        }

        public string Description
        {
            get { return description; }
        }

        #endregion

        /// <summary>
        /// Creates a new instance of clsOnlineUpdateChecker
        /// </summary>
        public clsOnlineUpdateChecker()
        {
            weburl = new Uri(webURLXMLstring);
            webClient = new WebClient();
            webClient.Encoding = System.Text.Encoding.UTF8;
            name = "";
            updateVersion = "";
            url = "";
            description = "";
            date = "";
            updatable = false;

            errorMessage = "";
            result = false;
        }

        /// <summary>
        /// Download update information
        /// </summary>
        public bool getUpdateInformation()
        {
            bool _result = true;

            string ret = "";
            try
            {
                // The bytes are decoded as UTF-8 here, so the client's Encoding setting plays no
                // part in this call.
                var buffer = webClient.DownloadData(weburl);
                ret = System.Text.Encoding.UTF8.GetString(buffer);
            }
            catch (Exception e)
            {
                // After a download failure ret stays empty, so the parse below is skipped.
                errorMessage = e.Message;
                _result = false;
            }

            //new information?
            if (ret.Length > 0)
            {
                //yes! so use XML
                XmlDocument XMLFile = new XmlDocument();
                // Keeps LoadXml from fetching external DTDs or entities.
                XMLFile.XmlResolver = null;
                try
                {
                    XMLFile.LoadXml(ret);

                    //transfer it to class
                    XmlNodeList updateVersionNode = XMLFile.GetElementsByTagName("UpdateDBMS_E2");
                    // Every UpdateDBMS_E2 element is read, and matching children overwrite the
                    // fields, so with several elements the last value for each name wins.
                    for (int i = 0; i < updateVersionNode.Count; i++)
                    {
                        for (int j = 0; j < updateVersionNode[i].ChildNodes.Count; j++)
                        {
                            if (updateVersionNode[i].ChildNodes[j].Name == "Name")
                                name = updateVersionNode[i].ChildNodes[j].InnerText;

                            if (updateVersionNode[i].ChildNodes[j].Name == "Version")
                                updateVersion = updateVersionNode[i].ChildNodes[j].InnerText;

                            if (updateVersionNode[i].ChildNodes[j].Name == "Date")
                                date = updateVersionNode[i].ChildNodes[j].InnerText;

                            if (updateVersionNode[i].ChildNodes[j].Name == "URL")
                                url = updateVersionNode[i].ChildNodes[j].InnerText;

                            if (updateVersionNode[i].ChildNodes[j].Name == "Description")
                                description = updateVersionNode[i].ChildNodes[j].InnerText;

                        }
                    }
                }
                catch (Exception e)
                {
                    // A parse error keeps whatever fields were filled before it.
                    _result = false;
                    errorMessage = e.Message;
                }

                //check version string, part by part
                if (updateVersion.Length > 0)
                {
                    Version updatedVersion = new Version(updateVersion);
                    Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
                    // Only a strictly greater version sets Updatable; an equal one leaves it
                    // false.
                    if (updatedVersion > currentVersion)
                        updatable = true;
                }
            }

            result = _result;
            return _result;
        }
    }
}
