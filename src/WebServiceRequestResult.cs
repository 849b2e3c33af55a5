/*
 * Web request outcome, with NotSet at -1 so that zero means Success.
 */
namespace CyreLin
{
    public enum WebServiceRequestResult
    {
        NotSet = -1,
        Success = 0,
        Failure = 1,
        ServerUnreachable = 2
    }
}
