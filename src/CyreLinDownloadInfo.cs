/*
 * Holds a download's server and download URLs plus its estimated completion and expiration times,
 * and prints as the completion date in long form.
 */
using System;

namespace CyreLin
{
    public class CyreLinDownloadInfo
    {
        public string ServerUrl { get; set; }
        public string DownloadUrl { get; set; }
        public DateTime EstimatedCompletionDate { get; set; }
        public DateTime ExpirationDate { get; set; }

        public override string ToString()
        {
            return EstimatedCompletionDate.ToLongDateString();
        }
    }
}
