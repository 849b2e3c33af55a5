/*
 * Reports a generated file's status and percentage progress. Progress starts at the NoProgress
 * value of -1 until it is set, and the text form reads as the status followed by the percentage in
 * brackets.
 */
using System;

namespace CyreLin
{
    public class CyreLinFileGenerationInfo
    {
        public const double NoProgress = -1;
        public const double CompletedProgress = 100;

        public CyreLinFileGenerationInfo()
        {
            Progress = NoProgress;
        }

        public CyreLinFileGenerationStatus Status { get; set; }

        public double Progress { get; set; }

        public override string ToString()
        {
            return String.Format("{0} ({1}%)", Status, Progress);
        }
    }
}
