/*
 * A standard that adds an integer status and a user identifier to AbstractStandard.
 */
namespace CyreLin
{
    public class MasterStandard : AbstractStandard, IMasterStandard
    {
        public int MasterStandardStatus { get; set; }
        public string UserID { get; set; }
    }
}
