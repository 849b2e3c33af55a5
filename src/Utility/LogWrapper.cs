/*
 * Forwards error, info and debug messages to a log implementation resolved lazily on first use,
 * either by constructing a static default type or by a container lookup keyed on the calling
 * type's name. Each forwarding call is skipped while logging is paused or when no implementation
 * was found. The start and end debug methods share one start timestamp taken from a
 * container-supplied date-time utility, so a start call must come before its end call, and without
 * a container both throw.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using CyreLin.Config;

namespace CyreLin.Utility
{
    [ImplementsInjectionInterface(typeof(ILogger))]
    public class LogWrapper:
        ILogWrapper, ILogger
    {
        private readonly IInjectionContainer _injectionContainer;
        private readonly IDateTimeUtility _dateTimeUtility;
        private ILogImplementation _logImplementation;
        /// <summary>
        /// One field per instance, so a second start call before the first end call overwrites the
        /// earlier start time.
        /// </summary>
        private DateTime _timeStarted;
        
        public static ILogWrapper CreateLogWrapper()
        {
            return InjectionContainerHolder.GetInstance<ILogWrapper>();
        }

        public LogWrapper(IInjectionContainer injectionContainer)
        {
            _injectionContainer = injectionContainer;

            // A null container is accepted, but then the date-time utility stays null and only the
            // timed debug methods fail.
            if (_injectionContainer != null)
                _dateTimeUtility = _injectionContainer.GetInstance<IDateTimeUtility>();
        }

        /// <summary>
        /// Static and read only while no implementation is cached, so it must be set before an
        /// instance first logs. The type needs a public parameterless constructor, or
        /// GetConstructor returns null and the Invoke call fails.
        /// </summary>
        public static Type DefaultLogImplementationType { get; set; }

        private ILogImplementation LogImplementation
        {
            get
            {
                if (_logImplementation == null)
                {
                    if (DefaultLogImplementationType != null)
                    {
                        _logImplementation =
                             (ILogImplementation)DefaultLogImplementationType.GetConstructor(new Type[] { }).Invoke(new object[] { });
                    }
                    else
                    {
                        string defaultLogName = GetDefaultLogName();
                        // With a null container nothing is found. A null result is cached as
                        // null, so lookup is retried on every call until one is found.
                        _logImplementation = _injectionContainer?.TryGetInstance<ILogImplementation, string>(defaultLogName);
                    }
                }
                return _logImplementation;
            }
        }

        private string  GetDefaultLogName()
        {
            string  defaultLogName = null;
            try
            {
                // Frame 0 is this method itself, so the first frame declared outside LogWrapper is
                // the code that logged; a call from OrderService gives the name "OrderService". If
                // every frame is LogWrapper, the name stays null.
                StackTrace  stackTrace  = new StackTrace();
                
                /* Go up the stack trace to find the caller that isn't LogWrapper */
                for (int frameN=0; frameN<stackTrace.FrameCount; frameN++)
                {
                    MethodBase  method  = stackTrace.GetFrame(frameN).GetMethod();
                    string      caller  = method.DeclaringType.Name;

                    if (caller != "LogWrapper")
                    {
                        defaultLogName  = caller;
                        break;
                    }
                }
            }
            catch
            {
                // Reached when walking the frames throws, such as a frame whose method has no
                // declaring type.
                defaultLogName  = "Unnamed Logger";
            }

            return defaultLogName;
        }

        public void SetLogImplementation(ILogImplementation value)
        {
            // Replaces any cached or resolved implementation; passing null makes the next log call
            // resolve again.
            _logImplementation = value;
        }

        public bool IsErrorEnabled
        {
            // Ignores IsLoggingPaused, so this can report true while messages are being dropped.
            get { return LogImplementation != null && LogImplementation.IsErrorEnabled; }
        }

        public void Error(string message)
        {
            // Paused messages are discarded, not buffered for later.
            if (LogImplementation != null & !IsLoggingPaused)
                LogImplementation.Error(message);
        }

        public void ErrorFormat(string format, params object[] args)
        {
            if (LogImplementation != null & !IsLoggingPaused)
                LogImplementation.ErrorFormat(format, args);
        }

        public bool IsInfoEnabled
        {
            get { return LogImplementation != null && LogImplementation.IsInfoEnabled; }
        }

        public void Info(string message)
        {
            if (LogImplementation != null & !IsLoggingPaused)
                LogImplementation.Info(message);
        }

        public void InfoFormat(string format, params object[] args)
        {
            if (LogImplementation != null & !IsLoggingPaused)
                LogImplementation.InfoFormat(format, args);
        }

        public bool IsDebugEnabled
        {
            get { return LogImplementation != null && LogImplementation.IsDebugEnabled; }
        }

        public void Debug(string message)
        {
            if (LogImplementation != null & !IsLoggingPaused)
                LogImplementation.Debug(message);
        }

        public void DebugFormat(string format, params object[] args)
        {
            if (LogImplementation != null & !IsLoggingPaused)
                LogImplementation.DebugFormat(format, args);
        }

        public bool IsLoggingPaused { get; set; }

        public void DebugStartFormat(string format, params object[] args)
        {
            if (_dateTimeUtility == null)
                throw new ApplicationException("Cannot use this method when initializing logger without injection.");

            // Records the start that the next DebugEndFormat measures from.
            _timeStarted = _dateTimeUtility.Now;

            DebugFormat(format, args);
        }

        public void DebugEndFormat(string format, params object[] args)
        {
            if (_dateTimeUtility == null)
                throw new ApplicationException("Cannot use this method when initializing logger without injection.");

            // Whole minutes include the hours, so an operation of 1 h 2 min 5 s shows as "62:05
            // min (3725.00 sec)".
            TimeSpan    howLong = _dateTimeUtility.Now - _timeStarted;
            // Whole minutes come from TotalMinutes and seconds from the Seconds component, so 90.5
            // seconds shows as "1:30 min (90.50 sec)".
            string      suffix  = string.Format(" (completed in {0}:{1:00} min ({2:0.00} sec)", (int)howLong.TotalMinutes, howLong.Seconds, howLong.TotalSeconds);

            // The suffix holds no braces, so the caller's placeholders still line up with args.
            DebugFormat(format + suffix, args);
        }

        public void DebugTimedFormat(string format, bool isStarting, params object[] args)
        {
            // Routes to the start or end form, so callers pair a true call with a later false
            // call.
            if (isStarting)
                DebugStartFormat(format, args);
            else
                DebugEndFormat(format, args);
        }
    }
}
