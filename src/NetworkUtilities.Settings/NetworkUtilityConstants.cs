/*
 * Holds the appSettings key names under which NetworkUtilitySettings reads its file paths and its
 * logging and tray flags.
 */
namespace NetworkUtilities.Settings
{
    public class NetworkUtilityConstants
    {
        public NetworkUtilityConstants()
        { }

        /// <summary>
        /// A key that is absent from the config file makes its lookup fail.
        /// </summary>
        public static string PING_FILE = "PingFile";
        public static string TRACE_FILE = "TraceFile";
        public static string IP_FILE = "IPFile";
        public static string PACKET_FILE = "PacketFile";

        public static string LOG_PING = "LogPing";
        public static string LOG_TRACE = "LogTrace";
        public static string LOG_IP = "LogIP";
        public static string LOG_PACKET = "LogPackets";
        public static string MINIMIZE_TO_TRAY = "MinToTray";
        public static string CLOSE_TO_TRAY = "CloseToTray";
    }
}
