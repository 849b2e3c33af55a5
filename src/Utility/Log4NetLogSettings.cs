/*
 * Holds two settable static config file names that the static constructor fills with defaults
 * before first access.
 */
namespace CyreLin.Utility
{
    public static class Log4NetLogSettings
    {
        public static string LogFileName { get; set; }

        public static string UpdaterLogFileName { get; set; }

        static Log4NetLogSettings()
        {
            LogFileName = "cyrelinlogging.config";
            UpdaterLogFileName = "cyrelinupdaterlogging.config";

        }
    }
}
