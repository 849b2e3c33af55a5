// Stand-in for the system credential store package; the password is kept in a plain file as given.
using System;
using System.IO;

namespace CredentialManagement
{
    public enum PersistanceType
    {
        Session,
        LocalComputer,
        Enterprise
    }

    /// <summary>
    /// A stored user name and password under a target name. Each target is one file, named after
    /// the target, in the folder named by CYRELIN_CREDENTIALS (default: the application data
    /// folder + "/CredentialStore"), holding the user name on its first line and the password on
    /// its second.
    /// </summary>
    public class Credential
    {
        public string Target { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public PersistanceType PersistanceType { get; set; }

        private string FilePath
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("CYRELIN_CREDENTIALS");
                if (string.IsNullOrEmpty(folder))
                {
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CredentialStore");
                }
                return Path.Combine(folder, Target);
            }
        }

        /// <summary>
        /// Reads the target's user name and password; false when none is stored.
        /// </summary>
        public bool Load()
        {
            if (!Exists())
            {
                return false;
            }
            string[] lines = File.ReadAllLines(FilePath);
            Username = lines.Length > 0 ? lines[0] : string.Empty;
            Password = lines.Length > 1 ? lines[1] : string.Empty;
            return true;
        }

        public bool Exists()
        {
            return File.Exists(FilePath);
        }

        public bool Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, new[] { Username ?? string.Empty, Password ?? string.Empty });
            return true;
        }

        /// <summary>
        /// Removes the stored entry; false when there was none.
        /// </summary>
        public bool Delete()
        {
            if (!Exists())
            {
                return false;
            }
            File.Delete(FilePath);
            return true;
        }
    }
}
