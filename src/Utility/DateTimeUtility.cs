using System;
using System.Globalization;

namespace CyreLin.Utility
{
    /// <summary>
    /// The system clock; found by the container through the IDateTimeUtility naming convention.
    /// </summary>
    public class DateTimeUtility : IDateTimeUtility
    {
        public DateTime Now
        {
            get { return DateTime.Now; }
        }

        public DateTime NowUtc
        {
            get { return DateTime.UtcNow; }
        }

        /// <summary>
        /// E.g. "20240131_142501"; sorts by time and holds no characters a path forbids.
        /// </summary>
        public string NowDirFormat
        {
            get { return Now.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture); }
        }

        public DateTime Today
        {
            get { return DateTime.Today; }
        }

        /// <summary>
        /// As NowDirFormat with milliseconds, e.g. "20240131_142501_123".
        /// </summary>
        public string NowLongDirFormat
        {
            get { return Now.ToString("yyyyMMdd_HHmmss_fff", CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// The last tick of today.
        /// </summary>
        public DateTime LastDateTimeToday
        {
            get { return Today.AddDays(1).AddTicks(-1); }
        }

        public TimeSpan OffsetFromUtc
        {
            get { return TimeZoneInfo.Local.GetUtcOffset(Now); }
        }

        public bool IsTimeSpanNegative(TimeSpan timeSpan)
        {
            return timeSpan < TimeSpan.Zero;
        }

        /// <summary>
        /// Throws FormatException when the text is not an invariant date and time.
        /// </summary>
        public DateTime ParseLocalDateStringToUtc(string dateTimeValue)
        {
            return DateTime.Parse(dateTimeValue, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal).ToUniversalTime();
        }
    }
}
