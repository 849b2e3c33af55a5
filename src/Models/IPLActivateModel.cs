/*
 * Activate returns success as a bool, and LastErrorCode exposes the SDK error separately.
 */
namespace CyreLin.Models
{
    public interface IPLActivateModel
    {
        bool Activate(string userName, string password, string activationCode);
        OperationStatuses PLSignInStatus { get; }
        PLSDKError LastErrorCode { get; }

    }
}
