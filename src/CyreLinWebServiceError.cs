/*
 * Web-service error numbers. Each number matches the last two digits of a PL_ERR_WS_ code in
 * PLSDKError, e.g. LicenseKeyNotRegistered 13 pairs with PL_ERR_WS_13_NO_LICENSE 25413.
 */
namespace CyreLin
{
    public enum CyreLinWebServiceError
    {
        NotSet = 0,
        GenericError = 1,
        ErrorEncodingPassword = 2,
        DatabaseConnectionError = 3,
        UserRequiresPasswordChange = 4,
        UserRegistrationNotApproved = 5,
        UserLockedOut = 6,
        InvalidUserIdPassword = 7,
        NotAuthorized = 8,
        /// <summary>
        /// Values 9, 12 and 14 have no PL_ERR_WS_ counterpart in PLSDKError.
        /// </summary>
        Unused = 9,
        IncorrectEntitySpecified = 10,
        NoDataFound = 11,
        RequiredSingleSelectionNotFound = 12,
        LicenseKeyNotRegistered = 13,
        MachineIdNotRecognised = 14,
        InvalidActivationKey = 15,
        ActivationKeyAssigned = 16,
        InvalidApplication = 17,
        ApplicationActivationMismatch = 18,
        MissingMachineId = 19,
    }
}
