using System;
using System.IO;
using System.Reflection;
using CyreLin.Config;
using log4net;
using log4net.Config;
using log4net.Repository;

namespace CyreLin.Utility
{
    /// <summary>
    /// The log4net back end: one named log4net logger. The container builds it for LogWrapper,
    /// named after the class that logs.
    /// </summary>
    [ImplementsInjectionInterface(typeof(ILogImplementation))]
    public class Log4NetLogImplementation : ILogImplementation, ILogger
    {
        private static readonly Assembly LibraryAssembly = typeof(Log4NetLogImplementation).Assembly;

        private readonly ILog _log;

        /// <summary>
        /// Logs under the name "CyreLin".
        /// </summary>
        public Log4NetLogImplementation()
            : this("CyreLin")
        {
        }

        /// <summary>
        /// Configures log4net with the library's file first if nothing has configured it yet.
        /// </summary>
        public Log4NetLogImplementation(string name)
        {
            if (!LogManager.GetRepository(LibraryAssembly).Configured)
            {
                ConfigureWithDefaults(false);
            }
            _log = LogManager.GetLogger(LibraryAssembly, name);
        }

        /// <summary>
        /// Replaces the log4net configuration with the one in Log4NetLogSettings' updater or
        /// library file, looked up beside the library assembly; without that file, messages go to
        /// the console (BasicConfigurator).
        /// </summary>
        public static void ConfigureWithDefaults(bool isUpdater)
        {
            string fileName = isUpdater ? Log4NetLogSettings.UpdaterLogFileName : Log4NetLogSettings.LogFileName;
            // CodeBase, not Location: a host that shadow-copies the library (as test runners do)
            // loads it from a copy that has no configuration file beside it.
            var configFile = new FileInfo(Path.Combine(Path.GetDirectoryName(new Uri(LibraryAssembly.CodeBase).LocalPath), fileName));

            ILoggerRepository repository = LogManager.GetRepository(LibraryAssembly);
            // Resetting first keeps repeated calls from adding appenders twice.
            repository.ResetConfiguration();
            if (configFile.Exists)
            {
                XmlConfigurator.Configure(repository, configFile);
            }
            else
            {
                BasicConfigurator.Configure(repository);
            }
        }

        public bool IsErrorEnabled
        {
            get { return _log.IsErrorEnabled; }
        }

        public void Error(string message)
        {
            _log.Error(message);
        }

        public void ErrorFormat(string format, params object[] args)
        {
            _log.ErrorFormat(format, args);
        }

        public bool IsInfoEnabled
        {
            get { return _log.IsInfoEnabled; }
        }

        public void Info(string message)
        {
            _log.Info(message);
        }

        public void InfoFormat(string format, params object[] args)
        {
            _log.InfoFormat(format, args);
        }

        public bool IsDebugEnabled
        {
            get { return _log.IsDebugEnabled; }
        }

        public void Debug(string message)
        {
            _log.Debug(message);
        }

        public void DebugFormat(string format, params object[] args)
        {
            _log.DebugFormat(format, args);
        }
    }
}
