using System;
using System.Net;

namespace NetworkUtilities.BusinessObjects
{
    public class Utilities
    {
        /// <summary> Checks whether the host can be resolved through DNS </summary>
        /// <returns> Returns boolean based on success </returns>
        public static bool IsValidHost(string host)
        {
            try
            {
                var entry = Dns.GetHostEntry(host);
                // Indexing element 0 makes a resolved entry with an empty address list throw, so a
                // name that resolves to no addresses is reported invalid.
                var address = entry.AddressList[0];
            }
            catch (Exception)
            {
                // Any failure, including null or unknown host, yields false.
                return false;
            }

            return true;
        }

        /// <summary> Parses the text into an address and looks up its host name </summary>
        /// <returns> Returns the host name, or string.Empty on any failure </returns>
        public string GetHostNameByIpAddress(string IPAddress)
        {
            try
            {
                return GetHostNameByIpAddress(System.Net.IPAddress.Parse(IPAddress));
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary> Looks up the host name of the address through DNS </summary>
        /// <returns> Returns the host name, or string.Empty on any failure </returns>
        public string GetHostNameByIpAddress(System.Net.IPAddress IPAddress)
        {
            try
            {
                return Dns.GetHostEntry(IPAddress).HostName;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
