/*
 * ILogger gives error, info and debug levels, each with an enabled check and a format variant.
 * ILogWrapper adds a swappable implementation, a pause switch and paired start and end debug
 * messages.
 */
namespace CyreLin.Utility
{
    public interface ILogWrapper : ILogger
    {
        void SetLogImplementation(ILogImplementation value);
        bool IsLoggingPaused { get; set; }
        void DebugStartFormat(string format, params object[] args);
        void DebugEndFormat(string format, params object[] args);
        void DebugTimedFormat(string format, bool isStarting, params object[] args);
    }

    public interface ILogger
    {
        bool IsErrorEnabled { get; }
        void Error(string message);
        /// <summary>
        /// StringFormatMethod lets JetBrains tooling check the format against args at call sites,
        /// and it has no runtime effect.
        /// </summary>
        [JetBrains.Annotations.StringFormatMethod("format")]
        void ErrorFormat(string format, params object[] args);
        bool IsInfoEnabled { get; }
        void Info(string message);
        [JetBrains.Annotations.StringFormatMethod("format")]
        void InfoFormat(string format, params object[] args);
        bool IsDebugEnabled { get; }
        void Debug(string message);
        [JetBrains.Annotations.StringFormatMethod("format")]
        void DebugFormat(string format, params object[] args);
    }
}
