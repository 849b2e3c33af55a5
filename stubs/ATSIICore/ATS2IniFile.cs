// Stand-in for the host application's ini file (CyreLin settings), kept in the host data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ATSIICore
{
    /// <summary>
    /// The host data folder shared by the host and CyreLinUpdater.exe: the environment variable
    /// CYRELIN_HOST_DATA, or the current working folder when it is not set.
    /// </summary>
    internal static class HostData
    {
        public static string PathOf(string fileName)
        {
            string folder = Environment.GetEnvironmentVariable("CYRELIN_HOST_DATA");
            return Path.Combine(string.IsNullOrEmpty(folder) ? Directory.GetCurrentDirectory() : folder, fileName);
        }

        /// <summary>
        /// Lines of a data file, none when the file is not there yet.
        /// </summary>
        public static List<string> ReadLines(string fileName)
        {
            string path = PathOf(fileName);
            return File.Exists(path) ? File.ReadAllLines(path).Where(l => l.Length > 0).ToList() : new List<string>();
        }

        public static void WriteLines(string fileName, IEnumerable<string> lines)
        {
            string path = PathOf(fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
        }
    }

    /// <summary>
    /// CyreLin settings of the host: subscribed palette ids, island mode and cache folder.
    /// </summary>
    public interface IATS2IniFile
    {
        IList<string> GetCyreLinSubscriptions();
        void SetCyreLinSubscriptions(IList<string> subscriptions);
        bool IsCyreLinIslandModeActive();
        void SetCyreLinIslandMode(bool active);
        string GetCyreLinCacheFolder();
        void SetCyreLinCacheFolder(string folder);
    }

    /// <summary>
    /// Keeps the settings as key=value lines under [CyreLin] in ATS2.ini of the host data folder.
    /// Every get reads the file and every set writes it, so two processes see the same values.
    /// </summary>
    public class ATS2IniFile : IATS2IniFile
    {
        private const string FileName = "ATS2.ini";

        public IList<string> GetCyreLinSubscriptions()
        {
            return Get("Subscriptions").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        public void SetCyreLinSubscriptions(IList<string> subscriptions)
        {
            Set("Subscriptions", string.Join(",", subscriptions));
        }

        public bool IsCyreLinIslandModeActive()
        {
            return Get("IslandMode") == "1";
        }

        public void SetCyreLinIslandMode(bool active)
        {
            Set("IslandMode", active ? "1" : "0");
        }

        public string GetCyreLinCacheFolder()
        {
            return Get("CacheFolder");
        }

        public void SetCyreLinCacheFolder(string folder)
        {
            Set("CacheFolder", folder ?? string.Empty);
        }

        private static Dictionary<string, string> Read()
        {
            return HostData.ReadLines(FileName).Where(l => l.Contains("="))
                .Select(l => l.Split(new[] { '=' }, 2)).ToDictionary(kv => kv[0], kv => kv[1]);
        }

        private static string Get(string key)
        {
            string value;
            return Read().TryGetValue(key, out value) ? value : string.Empty;
        }

        private static void Set(string key, string value)
        {
            Dictionary<string, string> values = Read();
            values[key] = value;
            HostData.WriteLines(FileName, new[] { "[CyreLin]" }.Concat(values.Select(kv => kv.Key + "=" + kv.Value)));
        }
    }
}
