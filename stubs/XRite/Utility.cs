// Stand-in for the maker's utility library (XRite.Utility): event delegate and process starting.
using System;
using System.Diagnostics;
using System.IO;

namespace XRite.Utility
{
    /// <summary>
    /// Handler for view events that carry no arguments.
    /// </summary>
    public delegate void GenericEventHandler();

    /// <summary>
    /// A process that can be given its start information and started.
    /// </summary>
    public interface IProcess
    {
        ProcessStartInfo StartInfo { get; set; }

        bool Start();
    }

    /// <summary>
    /// Creates processes and start information for programs installed beside the application.
    /// </summary>
    public interface IProcessFactory
    {
        IProcess Create();

        ProcessStartInfo CreateStartInfo(string fileName);
    }

    /// <summary>
    /// Starts real system processes. Programs are looked up in the application's folder (the
    /// AppDomain base folder); on Unix a .exe is run through mono, as Mono cannot start it itself.
    /// </summary>
    public class ProcessFactory : IProcessFactory
    {
        public IProcess Create()
        {
            return new SystemProcess();
        }

        public ProcessStartInfo CreateStartInfo(string fileName)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            bool unix = Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX;
            if (unix && string.Equals(Path.GetExtension(path), ".exe", StringComparison.OrdinalIgnoreCase))
            {
                return new ProcessStartInfo("mono", "\"" + path + "\"") { UseShellExecute = false };
            }
            return new ProcessStartInfo(path);
        }

        /// <summary>
        /// Process already has StartInfo and Start with the shapes IProcess asks for.
        /// </summary>
        private class SystemProcess : Process, IProcess
        {
        }
    }
}
