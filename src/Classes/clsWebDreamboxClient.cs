/*
 * WebClient that targets one path on a receiver's web interface, building the URL and login from a
 * profile and returning replies decoded as UTF-8.
 */
using System;
using System.Text;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace DreamboxManagerSuite.Classes
{
    class clsWebDreamboxClient : WebClient
    {
        private Uri weburl;

        public clsWebDreamboxClient(clsProfile cProfile, string url)
        {
            Encoding = Encoding.UTF8;
            this.Credentials = new NetworkCredential(cProfile.Username, cProfile.Password);
            // Plain HTTP; the path follows the port directly, so it must start with "/", as in
            // "/web/timeradd?...".
            this.weburl = new Uri(String.Format("http://{0}:{1}{2}", cProfile.IP, cProfile.HTTPPort, url));
        }

        public void DownloadStringAsync()
        {
            // The result arrives through the base class's DownloadStringCompleted event.
            base.DownloadStringAsync(weburl);
        }

        public string DownloadData()
        {
            Byte[] buffer = base.DownloadData(weburl);
            return System.Text.Encoding.UTF8.GetString(buffer);
        }
    }
}
