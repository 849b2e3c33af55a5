/*
 * Holds sign-in credentials, and saving and clearing each report success as a bool.
 */
namespace CyreLin.Models
{
    public interface IPLCredentialsModel
    {
        string UserName { get; set; }
        string Password { get; set; }
        bool SaveCredentials(string userId, string password);
        bool ClearPassword();
    }
}
