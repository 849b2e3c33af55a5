/*
 * File generation states, with NotSet at -1 so that zero means Initializing.
 */
namespace CyreLin
{
    public enum CyreLinFileGenerationStatus
    {
        NotSet = -1,
        Initializing = 0,
        Running = 1,
        Complete = 2
    }
}
