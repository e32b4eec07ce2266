/*
 * Treats every argument before an optional --tray marker as a host, and prints whether each is
 * valid along with its looked-up host name. It then prints the paths and flags that a new settings
 * object loaded. When two values follow --tray, they become the minimize and close tray flags, and
 * the result of Save is printed.
 */
using System;
using NetworkUtilities.BusinessObjects;
using NetworkUtilities.Settings;

namespace NetworkUtilities.Example
{
    /// <summary>
    /// Checks each host argument and looks up its host name, prints the settings read from
    /// App.config and, after --tray minimize close, saves the two tray flags.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            // IndexOf gives -1 without the marker, so all arguments are hosts; for "a b --tray
            // true false" hosts is 2.
            int tray = Array.IndexOf(args, "--tray");
            int hosts = tray < 0 ? args.Length : tray;
            Utilities utilities = new Utilities();
            for (int i = 0; i < hosts; i++)
            {
                Console.WriteLine("{0}: valid host {1}, host name '{2}'", args[i],
                    Utilities.IsValidHost(args[i]), utilities.GetHostNameByIpAddress(args[i]));
            }

            NetworkUtilitySettings settings = new NetworkUtilitySettings();
            Console.WriteLine("PingFile={0} TraceFile={1} IPFile={2} PacketFile={3}",
                settings.PingFile, settings.TraceFile, settings.IPFile, settings.PacketsFile);
            Console.WriteLine("LogPing={0} LogTrace={1} LogIP={2} LogPackets={3} MinToTray={4} CloseToTray={5}",
                settings.LogPing, settings.LogTrace, settings.LogIP, settings.LogPackets,
                settings.MinimizeToTray, settings.CloseToTray);

            // With "--tray true" alone, tray + 2 equals args.Length, so nothing is changed or
            // saved.
            if (tray >= 0 && tray + 2 < args.Length)
            {
                // Convert.ToBoolean accepts only true or false text, ignoring case, and throws
                // FormatException for anything else before Save runs.
                settings.MinimizeToTray = Convert.ToBoolean(args[tray + 1]);
                settings.CloseToTray = Convert.ToBoolean(args[tray + 2]);
                Console.WriteLine("Saved: {0}", settings.Save());
            }
        }
    }
}
