using System;

namespace CyreLin.Utility
{
    /// <summary>
    /// Abstraction over the clock so time can be supplied by tests.
    /// </summary>
    public interface IDateTimeUtility
    {
        DateTime Now { get; }

        DateTime NowUtc { get; }

        /// <summary>
        /// Current time formatted for use in directory names.
        /// </summary>
        string NowDirFormat { get; }

        DateTime Today { get; }

        string NowLongDirFormat { get; }

        DateTime LastDateTimeToday { get; }

        /// <summary>
        /// Local offset from UTC; may be negative west of Greenwich.
        /// </summary>
        TimeSpan OffsetFromUtc { get; }

        bool IsTimeSpanNegative(TimeSpan timeSpan);

        /// <param name="dateTimeValue">A local time expressed as an invariant (i.e. U.S.) datetime string with patterns: M/d/yy G, MM/dd/yyyy G, yyyy-MM-dd G. </param>
        /// <returns>Returns a UTC representing the local time.</returns>
        /// <remarks>Used when parsing the start/end times on a license.</remarks>
        DateTime ParseLocalDateStringToUtc(string dateTimeValue);
    }
}
