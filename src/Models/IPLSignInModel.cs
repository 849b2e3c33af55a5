/*
 * Sign-in contract with three ways to connect: the parameterless overload, built-in credentials,
 * or an explicit user name and password. The connect calls and LogOut return success as a bool,
 * LastErrorCode carries the SDK code, and built-in sign-in has its own status flag.
 */
namespace CyreLin.Models
{
    public interface IPLSignInModel
    {
        bool ConnectWithCredentials();
        bool ConnectWithBuiltInCredentials();
        bool ConnectWithCredentials(string userName, string password); 
        void CreateIslandRequests(string userName, string password, string folder);
        bool SaveCredentials(string userName, string password);
        bool LogOut();
        bool IsBuiltInSignedIn { get; }
        bool IsSignedIn { get; }
        string UserName { get; set; }
        string Password { get; set; }
        bool IslandMode { get; set; }
        string CacheFolder { get; set; } 
        PLSDKError LastErrorCode { get; }

    }
}
