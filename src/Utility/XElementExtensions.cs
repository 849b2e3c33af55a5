using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace CyreLin.Utility
{
    /// <summary>
    /// Reads the value of a direct child element, found by local name. A missing child, or text
    /// that does not parse, gives the type's empty value instead of throwing.
    /// </summary>
    public static class XElementExtensions
    {
        /// <summary>
        /// The child's text, or string.Empty when there is no such child.
        /// </summary>
        public static string ChildString(this XElement element, string childName)
        {
            XElement child = element.Elements().FirstOrDefault(e => e.Name.LocalName == childName);
            return child == null ? string.Empty : child.Value;
        }

        /// <summary>
        /// Guid.Empty when missing or not a GUID.
        /// </summary>
        public static Guid ChildGuid(this XElement element, string childName)
        {
            Guid value;
            return Guid.TryParse(element.ChildString(childName).Trim(), out value) ? value : Guid.Empty;
        }

        /// <summary>
        /// 0 when missing or not an invariant integer.
        /// </summary>
        public static int ChildInt(this XElement element, string childName)
        {
            int value;
            return int.TryParse(element.ChildString(childName).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// Accepts "true"/"false" in any case and the XML forms "1"/"0"; anything else is false.
        /// </summary>
        public static bool ChildBool(this XElement element, string childName)
        {
            string text = element.ChildString(childName).Trim();
            bool value;
            return text == "1" || (bool.TryParse(text, out value) && value);
        }

        /// <summary>
        /// The service sends dates as seconds since 1970, as it does the palette expiry. They are
        /// converted as the expiry is (the 1970 origin taken to local time, plus the seconds), so
        /// both compare alike. DateTime.MinValue when missing, not a number or out of range.
        /// </summary>
        public static DateTime ChildDate(this XElement element, string childName)
        {
            long seconds;
            if (long.TryParse(element.ChildString(childName).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out seconds))
            {
                try
                {
                    return new DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime().AddSeconds(seconds);
                }
                catch (ArgumentOutOfRangeException)
                {
                }
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Accepts the status name ("Live") or its number ("1"); ObjectStatuses.NotSet when
        /// missing or not a defined status.
        /// </summary>
        public static ObjectStatuses ChildStatus(this XElement element, string childName)
        {
            ObjectStatuses value;
            string text = element.ChildString(childName).Trim();
            if (Enum.TryParse(text, true, out value) && Enum.IsDefined(typeof(ObjectStatuses), value))
            {
                return value;
            }
            return ObjectStatuses.NotSet;
        }
    }
}
