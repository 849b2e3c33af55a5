/*
 * Logging helper for container classes. It resolves its logger lazily through the subclass's
 * TryGetInstance and uses StartupLog until that lookup succeeds. Once found, the logger is cached
 * and StartupLog is cleared; a failed lookup is retried on the next log call. If neither logger is
 * available, the message is dropped.
 */
namespace CyreLin.Config
{
	public abstract class InjectionLoggingBase
	{
		private CyreLin.Utility.ILogger _log;

		public CyreLin.Utility.ILogger StartupLog
		{
			get;
			set;
		}

		private CyreLin.Utility.ILogger Log
		{
			get
			{
				if (_log == null) {
					_log = TryGetInstance<CyreLin.Utility.ILogWrapper>();

					if (_log != null) {
						// We've successfully resolved the logger, so we don't need the startup log any more.
						StartupLog = null;
					}
				}
				return _log;
			}
		}
		
		protected void LogErrorFormat(string format, params object[] args)
		{
			CyreLin.Utility.ILogger loggerToUse = Log ?? StartupLog;
			if (loggerToUse == null) {
				return;
			}

			loggerToUse.ErrorFormat(format, args);
		}

		protected void LogDebug(string message)
		{
			CyreLin.Utility.ILogger loggerToUse = Log ?? StartupLog;
			if (loggerToUse == null) {
				return;
			}

			loggerToUse.Debug(message);
		}

		protected void LogDebugFormat(string format, params object[] args)
		{
			CyreLin.Utility.ILogger loggerToUse = Log ?? StartupLog;
			if (loggerToUse == null) {
				return;
			}

			loggerToUse.DebugFormat(format, args);
		}

		public abstract T TryGetInstance<T>();
	}
}
