/*
 * Extension constants, each written with its leading dot so it can be compared with
 * Path.GetExtension results or appended to a file name directly.
 */
namespace CyreLin.Utility
{
    /// <summary>
    /// These are const, so their values are copied into calling assemblies at compile time and a
    /// change needs those callers rebuilt.
    /// </summary>
    public static class FileExtensions
    {
        public const string FileExtensionSeparator = ".";
        /// <summary>
        /// FileExtensionWildcard + XmlExtension gives the search pattern "*.xml".
        /// </summary>
        public const string FileExtensionWildcard = "*";
        public const string IccExtension = ".icc";
        public const string IcmExtension = ".icm";
        public const string DataExtension = ".data";
        public const string XmlExtension = ".xml";
        public const string LogExtension = ".log";
        public const string PdfExtension = ".pdf";
        public const string BatchExtension = ".bat";
        public const string BackupExtension = ".bak";
        public const string TrialDataExtension = ".trl";
        public const string LicenseExtension = ".lic";

        public const string AcbExtension = ".acb";
        public const string AcoExtension = ".aco";
        public const string AseExtension = ".ase";
        public const string CxfExtension = ".cxf";
        public const string QclExtension = ".qcl";
        public const string TextExtension = ".txt";
        public const string PlistExtension = ".plist";
        public const string ExeExtension = ".exe";

    }
}
