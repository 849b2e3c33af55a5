using System;

namespace CyreLin.Utility
{
    /// <summary>
    /// Null-safe helpers for strings passed to and from the SDK.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Extension form of string.IsNullOrEmpty, so it can be called on a null reference.
        /// </summary>
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// The GUID as text, or null when there is none, so the SDK is passed no GUID.
        /// </summary>
        public static string ToOptionalString(this Guid? value)
        {
            return value?.ToString();
        }
    }
}
