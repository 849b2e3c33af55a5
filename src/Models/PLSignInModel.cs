/*
 * Manages two SDK sessions, a built-in account and the user's account, and tracks a signed-in flag
 * for each plus the last login error. User credentials are read from and saved through the
 * credentials model. Island mode and cache folder values are pushed to both wrappers and the INI
 * file, but are read back only from the INI file. Creating island requests makes the built-in
 * request first, then the user's request when both credentials are present.
 */
namespace CyreLin.Models
{
    using ATSIICore;
    using Utility;
  

    public class PLSignInModel : IPLSignInModel
    {
        private readonly IPLSDKWrapper _sdkBuiltInTarget;
        private readonly IPLSDKWrapper _sdkTarget;
        private readonly IPLCredentialsModel _plCredentialsModel;
        private bool _lastOperationStatus;
        private readonly IATS2IniFile _ats2IniFile;

        public PLSignInModel(IPLSDKWrapper sdkBuiltInTarget, IPLSDKWrapper sdkTarget, IPLCredentialsModel plCredentialsModel, IATS2IniFile ats2IniFile)
        {
            _sdkBuiltInTarget = sdkBuiltInTarget;
            _sdkTarget = sdkTarget;
            _plCredentialsModel = plCredentialsModel;
            _ats2IniFile = ats2IniFile;
        }

        public bool IsBuiltInSignedIn { get; private set; }

        public bool IsSignedIn { get; private set; }
        /// <summary>
        /// Set only when a login fails and never cleared on success, so it can still hold an older
        /// error.
        /// </summary>
        public PLSDKError LastErrorCode { get; private set; }
        public string UserName
        {
            get { return _plCredentialsModel.UserName; }
            set { _plCredentialsModel.UserName = value; }
        }
        public string Password
        {
            get { return _plCredentialsModel.Password; }
            set { _plCredentialsModel.Password = value; }
        }


        public bool IslandMode
        {
            get
            {
                // Reads only the INI file, so a value set directly on a wrapper is not reflected
                // here.
                return _ats2IniFile.IsCyreLinIslandModeActive();
            }

            set
            {
                _sdkBuiltInTarget.IslandMode = value;
                _sdkTarget.IslandMode = value;
                _ats2IniFile.SetCyreLinIslandMode(value);
            }
        }

        public string CacheFolder
        {
            get
            {
                // Returns empty whenever island mode is off, even if a folder is stored.
                return IslandMode ? _ats2IniFile.GetCyreLinCacheFolder() : string.Empty;
            }

            set
            {
                _sdkBuiltInTarget.CacheFolder = value;
                _sdkTarget.CacheFolder = value;
                _ats2IniFile.SetCyreLinCacheFolder(value);
            }
        }

        public bool ConnectWithBuiltInCredentials()
        {
            // Nothing in this class clears IsBuiltInSignedIn, so once the built-in login succeeds,
            // every later call skips it.
            if (IsBuiltInSignedIn)
            {
                return true;
            }

            _sdkBuiltInTarget.PLResetHandle();
            _sdkBuiltInTarget.SetDefaultCacheFlags(PLSDKCacheControlDirective.QUICK_REFRESH);

            if (_sdkBuiltInTarget.Login("<BUILT_IN_USER>", "<BUILT_IN_PASSWORD>", "<APPLICATION_ID>", null, null))
            {
                IsBuiltInSignedIn = true;
            }
            else
            {
                LastErrorCode = _sdkBuiltInTarget.LastErrorCode;
            }

            // The result comes from the wrapper's WasLastOperationOK, not from the Login return
            // value.
            _lastOperationStatus = _sdkBuiltInTarget.WasLastOperationOK;
            return _lastOperationStatus;
        }

        public bool ConnectWithCredentials()
        {
            // The getters return empty when no entry is stored, so with nothing saved this resets
            // the user session and returns false.
            return ConnectWithCredentials(_plCredentialsModel.UserName, _plCredentialsModel.Password);
        }

        /// <summary>
        /// Handle reset and cache flags are applied before the blank check, so a blank call still
        /// clears any existing session handle and sign-in. Credentials are stored only after a
        /// successful login.
        /// </summary>
        public bool ConnectWithCredentials(string userName, string password)
        {
            _sdkTarget.PLResetHandle();
            IsSignedIn = false;
            _sdkTarget.SetDefaultCacheFlags(PLSDKCacheControlDirective.QUICK_REFRESH);

            if (userName.IsNullOrEmpty() || password.IsNullOrEmpty())
            {
                return false;
            }

            if (_sdkTarget.Login(userName, password, "<APPLICATION_ID>", null, null))
            {

                IsSignedIn = true;
                // The save result is not checked, so a failed save does not change the returned
                // result.
                SaveCredentials(userName, password);
            }
            else
            {
                LastErrorCode = _sdkTarget.LastErrorCode;
            }

            _lastOperationStatus = _sdkTarget.WasLastOperationOK;
            return _lastOperationStatus;
        }

        private void CreateBuiltInIslandRequest(string folder)
        {
            _sdkBuiltInTarget.PLResetHandle();

            var path = _sdkBuiltInTarget.CreateIslandModeRequest("<BUILT_IN_USER>", "<BUILT_IN_PASSWORD>", "<APPLICATION_ID>", "<ISLAND_PASSWORD>", folder);
            // Goes through the property, so both wrappers and the INI file switch to island mode,
            // even when no user request follows.
            IslandMode = true;
            BuildOptionsFile(path);
        }

        public void CreateIslandRequests(string userName, string password, string folder)
        {

            // The built-in request always runs first, even when the user credentials are blank.
            CreateBuiltInIslandRequest(folder);
         
            if (!userName.IsNullOrEmpty() && !password.IsNullOrEmpty())
            {
                _sdkTarget.PLResetHandle();
                var path = _sdkTarget.CreateIslandModeRequest(userName, password, "<APPLICATION_ID>", "<ISLAND_PASSWORD>", folder);
                BuildOptionsFile(path);
             }

           
        }


        private static void BuildOptionsFile(string path)
        {

            // No file is created when the returned path is the literal "thepath". A null path
            // makes Path.Combine throw.
            if (path != "thepath")
            {
                // FileMode.Create creates or truncates the file, and it is disposed at once,
                // leaving an empty file in that folder.
                new System.IO.FileStream(System.IO.Path.Combine(path, "options_SolidAndTint"), System.IO.FileMode.Create).Dispose();
            }
        }


        public bool SaveCredentials(string userName, string password)
        {
            return _plCredentialsModel.SaveCredentials(userName, password);
        }

        public bool LogOut()
        {
            // Only the user session is reset; the built-in session and its flag remain. Because
            // the password is cleared while the user name is kept, a later parameterless
            // ConnectWithCredentials fails the blank check.
            _sdkTarget.PLResetHandle();
            IsSignedIn = false;

            return _plCredentialsModel.ClearPassword();
        }
    }
}
