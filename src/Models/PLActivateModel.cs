/*
 * Runs one activation attempt through the SDK wrapper and records its progress in PLSignInStatus.
 * The status is Started during the call, Completed on success, and back to NotStarted on failure.
 */
namespace CyreLin.Models
{
    public class PLActivateModel : IPLActivateModel
    {
        private readonly IPLSDKWrapper _sdkTarget;

        public PLActivateModel(IPLSDKWrapper sdkTarget)
        {
            PLSignInStatus = OperationStatuses.NotStarted;
            
            _sdkTarget = sdkTarget;
        }

        /// <summary>
        /// Reads straight through to the wrapper, so it reports the wrapper's most recent call, not
        /// necessarily Activate.
        /// </summary>
        public PLSDKError LastErrorCode => _sdkTarget.LastErrorCode;

        public OperationStatuses PLSignInStatus { get; private set; }

        public bool Activate(string userName, string password, string activationCode)
        {
            PLSignInStatus = OperationStatuses.Started;
            // The handle is reset before the activation call, so every attempt starts without the
            // wrapper's previous handle.
            _sdkTarget.PLResetHandle();

            if (_sdkTarget.ActivateUser(userName, password, activationCode, "<APPLICATION_ID>"))
            {
                PLSignInStatus = OperationStatuses.Completed;
                return true;
            }

            PLSignInStatus = OperationStatuses.NotStarted;
            return false;

        }
    }
}
