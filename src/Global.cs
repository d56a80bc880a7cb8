namespace ObtaVan
{
    /// <summary>
    /// Static fields shared by every form; each SettingsDataAccess call overwrites DbFileErrorFlag.
    /// </summary>
    static class Global
    {
        #region Shared settings
        //Path of the Access database file, set by frmMain on load
        public static string DbName;
        //Set when the last database access failed
        public static bool DbFileErrorFlag;
        //Set by frmAdd when a new device was saved
        public static bool NewDeviceFlag;
        //Serial settings last read from or written to a device
        public static string BaudRate;
        public static string Parity;
        #endregion
    }
}
