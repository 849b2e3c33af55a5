// Stand-in for the maker's localization library (XRite.Localization): string bundles over embedded resources.
using System.Resources;

namespace XRite.Localization
{
    /// <summary>
    /// Base of the string bundles. A subclass names its embedded resources (without the
    /// ".resources" suffix); they are read from the subclass's own assembly, in the current UI
    /// culture. An unknown key gives null.
    /// </summary>
    public abstract class ResourceBundle
    {
        private ResourceManager _resourceManager;

        protected abstract string GetResXStringLocation();

        public string GetString(string key)
        {
            _resourceManager ??= new ResourceManager(GetResXStringLocation(), GetType().Assembly);
            return _resourceManager.GetString(key);
        }
    }
}
