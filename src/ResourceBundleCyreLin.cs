/*
 * Provides one shared localization bundle that draws its strings from the ResX location in
 * RESX_LOCATION. The private constructor keeps the static accessor as the only way to get an
 * instance.
 */
using XRite.Localization;

namespace CyreLin
{
    public class ResourceBundleCyreLin : ResourceBundle
    {
        #region Variables
        private static ResourceBundleCyreLin _resourceBundle;
        #endregion Variables

        #region Constructor
        //Hide constructor to prevent public instantiation
        private ResourceBundleCyreLin()
        { }
        #endregion Constructor
        
        #region Internal Methods
        internal static ResourceBundle GetResourceBundle()
        {
            // Creates the bundle on the first call and returns that same instance on later calls.
            return _resourceBundle ?? (_resourceBundle = new ResourceBundleCyreLin());
        }
        #endregion Internal Methods
        
        #region Abstract Method Implementations
        /// <summary>
        /// Base name of the string resources handed to the ResourceBundle base class through
        /// GetResXStringLocation.
        /// </summary>
        const string RESX_LOCATION = "PressToolOptionsEditor.PressToolOptionsEditorStrings";
        protected override string GetResXStringLocation()
        {
            return RESX_LOCATION;
        }
        #endregion Abstract Method Implementations
    }
}
