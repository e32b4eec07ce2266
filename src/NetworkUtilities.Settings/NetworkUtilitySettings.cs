/*
 * Loads logging and tray options from the executable's appSettings, makes sure each configured log
 * file and its folder exist, and writes the tray options back. The constructor reads all ten keys
 * first and then calls BuildFiles, which needs the four paths already set. Callers read or change
 * values through the properties. Save persists only MinimizeToTray and CloseToTray, so changes to
 * other properties last only for the object's lifetime.
 */
using System;
using System.Configuration;
using System.IO;

namespace NetworkUtilities.Settings
{
    public class NetworkUtilitySettings
    {
        #region Private Variables
        private bool _logPing = false;
        private bool _logTrace = false;
        private bool _logIP = false;
        private bool _logPackets = false;
        private bool _minimizeToTray = false;
        private bool _closeToTray = false;

        private string _pingFile = string.Empty;
        private string _traceFile = string.Empty;
        private string _ipFile = string.Empty;
        private string _packetsFile = string.Empty;
        #endregion

        #region Public Properties
        public bool LogPing
        {
            get { return _logPing; }
            set { _logPing = value; }
        }
        public bool LogTrace
        {
            get { return _logTrace; }
            set { _logTrace = value; }
        }
        public bool LogIP
        {
            get { return _logIP; }
            set { _logIP = value; }
        }
        public bool LogPackets
        {
            get { return _logPackets; }
            set { _logPackets = value; }
        }
        public string PingFile
        {
            get { return _pingFile; }
            set { _pingFile = value; }
        }
        public string TraceFile
        {
            get { return _traceFile; }
            set { _traceFile = value; }
        }
        public string IPFile
        {
            get { return _ipFile; }
            set { _ipFile = value; }
        }
        public string PacketsFile
        {
            get { return _packetsFile; }
            set { _packetsFile = value; }

        }
        public bool MinimizeToTray
        {
            get { return _minimizeToTray; }
            set { _minimizeToTray = value; }
        }

        public bool CloseToTray
        {
            get { return _closeToTray; }
            set { _closeToTray = value; }
        }
        #endregion

        #region Constructor
        public NetworkUtilitySettings()
        {
            try
            {
                // ConfigurationUserLevel.None opens the application's own configuration file
                // rather than a per-user one.
                System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

                // A missing key gives a null entry, so .Value throws and the catch below runs.
                // Convert.ToBoolean accepts "true" or "False" in any case, while text such as
                // "yes" throws FormatException.
                _logIP = Convert.ToBoolean(config.AppSettings.Settings[NetworkUtilityConstants.LOG_IP].Value);
                _logPackets = Convert.ToBoolean(config.AppSettings.Settings[NetworkUtilityConstants.LOG_PACKET].Value);
                _logPing = Convert.ToBoolean(config.AppSettings.Settings[NetworkUtilityConstants.LOG_PING].Value);
                _logTrace = Convert.ToBoolean(config.AppSettings.Settings[NetworkUtilityConstants.LOG_TRACE].Value);
                _ipFile = config.AppSettings.Settings[NetworkUtilityConstants.IP_FILE].Value;
                _packetsFile = config.AppSettings.Settings[NetworkUtilityConstants.PACKET_FILE].Value;
                _pingFile = config.AppSettings.Settings[NetworkUtilityConstants.PING_FILE].Value;
                _traceFile = config.AppSettings.Settings[NetworkUtilityConstants.TRACE_FILE].Value;
                _closeToTray = Convert.ToBoolean(config.AppSettings.Settings[NetworkUtilityConstants.CLOSE_TO_TRAY].Value);
                _minimizeToTray = Convert.ToBoolean(config.AppSettings.Settings[NetworkUtilityConstants.MINIMIZE_TO_TRAY].Value);
                // Runs last inside the try, so a failure there also sends control to the catch,
                // for example an empty path that FileInfo rejects.
                this.BuildFiles();
            }
            catch (Exception)
            {
                // Turns logging off and clears every path. The tray flags are not reset, so each
                // keeps false or whatever value was read before the failure.
                _logIP = false;
                _logPackets = false;
                _logPing = false;
                _logTrace = false;
                _ipFile = string.Empty;
                _packetsFile = string.Empty;
                _pingFile = string.Empty;
                _traceFile = string.Empty;
            }
        }
        #endregion

        #region Manage Settings
        /// <summary>
        /// Returns true when the two tray flags were written to the config file, and false on any
        /// exception, such as a missing key or a write error.
        /// </summary>
        public bool Save()
        {
            try
            {
                System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

                #region Build Config App Settings
                // bool.ToString yields "True" or "False", which the constructor's
                // Convert.ToBoolean reads back.
                config.AppSettings.Settings[NetworkUtilityConstants.CLOSE_TO_TRAY].Value = _closeToTray.ToString();
                config.AppSettings.Settings[NetworkUtilityConstants.MINIMIZE_TO_TRAY].Value = _minimizeToTray.ToString();
                #endregion

                // ConfigurationSaveMode.Full writes every property of the configuration, not only
                // the changed ones.
                config.Save(ConfigurationSaveMode.Full);

                return true;

            }
            catch (Exception) { return false; }
        }
        #endregion

        #region Utilities
        /// <summary>
        /// For each of the four paths, creates the parent folder and an empty file when missing and
        /// leaves existing files untouched. A relative path is resolved against the current
        /// directory.
        /// </summary>
        private void BuildFiles()
        {
            FileInfo info = new FileInfo(_pingFile);
            if (!Directory.Exists(info.DirectoryName))
            {
                Directory.CreateDirectory(info.DirectoryName);
            }
            if (!File.Exists(_pingFile))
            {
                // File.Create returns an open FileStream, and closing it at once releases the
                // handle so later writers can open the file.
                File.Create(_pingFile).Close();
            }

            info = new FileInfo(_traceFile);
            if (!Directory.Exists(info.DirectoryName))
            {
                Directory.CreateDirectory(info.DirectoryName);
            }
            if (!File.Exists(_traceFile))
            {
                File.Create(_traceFile).Close();
            }

            info = new FileInfo(_ipFile);
            if (!Directory.Exists(info.DirectoryName))
            {
                Directory.CreateDirectory(info.DirectoryName);
            }
            if (!File.Exists(_ipFile))
            {
                File.Create(_ipFile).Close();
            }

            info = new FileInfo(_packetsFile);
            if (!Directory.Exists(info.DirectoryName))
            {
                Directory.CreateDirectory(info.DirectoryName);
            }
            if (!File.Exists(_packetsFile))
            {
                File.Create(_packetsFile).Close();
            }
        }
        #endregion
    }
}
