/*
 * Ways an update check or download can start, with NotSet as the zero default.
 */
namespace CyreLin
{
    public enum CyreLinUpdateMode
    {
        NotSet = 0,
        BackgroundCheck = 1,
        ScheduledCheck = 2,
        ManualCheck = 3,
        ManualCheckFromLocalFile = 4,
        EasyExportCheck = 5,
        EasyExportDownload = 6
    }
}
