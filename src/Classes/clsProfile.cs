/*
 * Carries the connection settings of one receiver. A new profile starts with HTTP port 80, telnet
 * port 23 and user root, and ToString returns the profile name, so lists display that name.
 */
using System;

namespace DreamboxManagerSuite.Classes
{
    /// <summary>
    /// One receiver: its address, ports and login. Stored in Settings.Profile (binary serialized).
    /// </summary>
    [Serializable]
    public class clsProfile
    {
        public string ProfileName { get; set; }
        public string IP { get; set; }
        public int HTTPPort { get; set; }
        public int? TelnetPort { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }

        public clsProfile()
        {
            ProfileName = "";
            IP = "";
            HTTPPort = 80;
            TelnetPort = 23;
            Username = "root";
            Password = "";
        }

        public override string ToString()
        {
            return ProfileName;
        }
    }
}
