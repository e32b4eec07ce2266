/*
 * Drives the settings class through the appSettings section of the test run's exe config. Each
 * test rewrites that section with WriteConfig, constructs the settings, which read it, and then
 * checks loaded values, created log files or Save's result. A complete config should give the
 * stored flags and a file per path under a new temp folder. A missing path key or an unparseable
 * flag should leave log flags false, paths empty and the folder absent. Save should write both
 * tray flags, and it returns false when a tray key is missing.
 */
using System;
using System.Configuration;
using System.IO;
using NetworkUtilities.Settings;
using Xunit;

namespace NetworkUtilities.Tests
{
    /// <summary>
    /// The settings tests share the test run's exe config, so they stay in this one class and run
    /// one after another.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// Writes the ten keys into the test run's exe config, log paths under a fresh temp folder
        /// and every flag True, then replaces the given key's value or, when it is null, drops it.
        /// </summary>
        /// <returns> Returns the folder of the log files </returns>
        private static string WriteConfig(string key, string value)
        {
            // A fresh GUID parent means the folder never exists beforehand, so a later
            // Directory.Exists check shows whether loading created it.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Logs");
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Clearing drops keys left by an earlier test, so each test starts from exactly these
            // ten keys.
            config.AppSettings.Settings.Clear();
            foreach (string file in new[] { NetworkUtilityConstants.PING_FILE, NetworkUtilityConstants.TRACE_FILE, NetworkUtilityConstants.IP_FILE, NetworkUtilityConstants.PACKET_FILE })
            {
                config.AppSettings.Settings.Add(file, Path.Combine(folder, file + ".log"));
            }
            foreach (string flag in new[] { NetworkUtilityConstants.LOG_PING, NetworkUtilityConstants.LOG_TRACE, NetworkUtilityConstants.LOG_IP, NetworkUtilityConstants.LOG_PACKET, NetworkUtilityConstants.MINIMIZE_TO_TRAY, NetworkUtilityConstants.CLOSE_TO_TRAY })
            {
                config.AppSettings.Settings.Add(flag, "True");
            }
            // Removing then adding replaces the value; with null the key stays out, so
            // WriteConfig("PacketFile", null) saves nine keys.
            config.AppSettings.Settings.Remove(key);
            if (value != null)
            {
                config.AppSettings.Settings.Add(key, value);
            }
            config.Save(ConfigurationSaveMode.Modified);
            return folder;
        }

        [Fact]
        public void LoadReadsTheKeysAndCreatesTheLogFiles()
        {
            string folder = WriteConfig(NetworkUtilityConstants.LOG_IP, "False");

            NetworkUtilitySettings settings = new NetworkUtilitySettings();

            Assert.True(settings.LogPing && settings.LogTrace && settings.LogPackets && settings.MinimizeToTray && settings.CloseToTray);
            Assert.False(settings.LogIP);
            string[] files = { settings.PingFile, settings.TraceFile, settings.IPFile, settings.PacketsFile };
            // WriteConfig names each file after its key, so this checks every path property reads
            // its own key, including PacketsFile reading "PacketFile".
            Assert.Equal("PingFile TraceFile IPFile PacketFile", string.Join(" ", Array.ConvertAll(files, Path.GetFileNameWithoutExtension)));
            foreach (string file in files)
            {
                Assert.True(File.Exists(file) && Path.GetDirectoryName(file) == folder, file);
            }
        }

        [Theory]
        [InlineData("PacketFile", null)]
        [InlineData("CloseToTray", "yes")]
        public void LoadGivesDefaultsAndNoFilesForABadConfig(string key, string value)
        {
            string folder = WriteConfig(key, value);

            NetworkUtilitySettings settings = new NetworkUtilitySettings();

            Assert.False(settings.LogPing || settings.LogTrace || settings.LogIP || settings.LogPackets);
            // The concatenation is empty only if all four paths are empty or null, since null
            // concatenates as nothing.
            Assert.Equal(string.Empty, settings.PingFile + settings.TraceFile + settings.IPFile + settings.PacketsFile);
            Assert.False(Directory.Exists(folder));
        }

        [Fact]
        public void SaveWritesBothTrayFlagsBack()
        {
            WriteConfig(NetworkUtilityConstants.CLOSE_TO_TRAY, "False");
            NetworkUtilitySettings settings = new NetworkUtilitySettings();
            // Both values differ from what was loaded (minimize True, close False), so the
            // reopened file matches only if Save wrote both keys.
            settings.MinimizeToTray = false;
            settings.CloseToTray = true;

            Assert.True(settings.Save());

            // Reopening reads the saved file rather than the instance the settings object used.
            KeyValueConfigurationCollection saved = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings;
            Assert.Equal("False", saved[NetworkUtilityConstants.MINIMIZE_TO_TRAY].Value);
            Assert.Equal("True", saved[NetworkUtilityConstants.CLOSE_TO_TRAY].Value);
        }

        [Fact]
        public void SaveReturnsFalseWhenATrayKeyIsMissing()
        {
            // Only the minimize key goes; the close key stays, so a single missing tray key should
            // make Save fail.
            WriteConfig(NetworkUtilityConstants.MINIMIZE_TO_TRAY, null);

            Assert.False(new NetworkUtilitySettings().Save());
        }
    }
}
