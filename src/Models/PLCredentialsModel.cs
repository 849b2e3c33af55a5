/*
 * Keeps one credential object in memory and loads it once at construction. Setters change only
 * that object, and changes reach the store only when SaveCredentials or ClearPassword calls Save.
 */
namespace CyreLin.Models
{
    using CredentialManagement;
    using Utility;

    /// <summary>
    /// Wraps the system credential entry under the fixed target "CYRELIN". Getters return empty
    /// strings when no entry exists.
    /// </summary>
    public class PLCredentialsModel : IPLCredentialsModel
    {
        private readonly ILogger _logger;

        private Credential _credential;

        public PLCredentialsModel(ILogger logger)
        {
            _logger = logger;
            
            _credential = new Credential {Target = "CYRELIN"};
            // Loading here lets the getters return a stored entry without any further call.
            _credential.Load();
        }

        public string UserName
        {
            get
            {
                if (!_credential.Exists()) return string.Empty;
                return _credential.Username;
            }
            // The setter does not save. SaveCredentials replaces the object, which drops any
            // setter change that was never saved.
            set { _credential.Username = value; }
        }

        public string Password
        {
            get
            {
                if (!_credential.Exists()) return string.Empty;
                return _credential.Password;
            }

            set { _credential.Password = value; }
        }

        public bool SaveCredentials(string userId, string password)
        {
            // If either value is null or empty, the stored entry is deleted instead of saved, and
            // the result of Delete is returned.
            if (userId.IsNullOrEmpty() || password.IsNullOrEmpty())
            {
                return _credential.Delete();
            }

            _credential = new Credential {Target = "CYRELIN", PersistanceType = PersistanceType.Enterprise, Username = userId, Password = password};

           
            return _credential.Save();
        }

        public bool ClearPassword()
        {
            // Only the password is blanked and saved; the user name stays stored.
            _credential.Password = string.Empty;
            return _credential.Save();
        }
    }
}
