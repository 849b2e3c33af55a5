/*
 * Builds the CyreLin objects a host needs from its ini file: two SDK wrappers that share one
 * logger and one web-service factory, a credentials model, and a sign-in model over both wrappers.
 * The constructor copies island mode and the cache folder from the sign-in model into both
 * wrappers, so that model must exist first. The Create methods then build presenters on these same
 * instances. Each call makes new presenters and models, and new dialogs unless a view is passed
 * in.
 */
using ATSIICore;
using CyreLin.Models;
using CyreLin.Utility;
using CyreLin.Views;
using GenericGUI;
using XRite.Utility;

namespace CyreLin
{
    /// <summary>
    /// Entry point for a host: connects the two SDK wrappers (built-in and personal account) and
    /// the sign-in model to the host's settings, and builds the dialogs on those same wrappers, so
    /// the palette chooser lists what the sign-in reached.
    /// </summary>
    public class PLDialogs
    {
        private readonly ATS2IniFile _ats2IniFile;

        public PLDialogs(ATS2IniFile ats2IniFile)
        {
            _ats2IniFile = ats2IniFile;
            var logger = new Log4NetLogImplementation();
            var factory = new CyreLinWebServiceObjectFactory();

            BuiltInPLSDKWrapper = new PLSDKWrapper(logger, factory) { ShouldLogErrorDetails = true };
            PLSDKWrapper = new PLSDKWrapper(logger, factory) { ShouldLogErrorDetails = true };
            CredentialsModel = new PLCredentialsModel(logger);
            SignInModel = new PLSignInModel(BuiltInPLSDKWrapper, PLSDKWrapper, CredentialsModel, ats2IniFile);

            // These lines read SignInModel, so it must be built before them; the values are
            // assigned once here and are not bound to it.
            PLSDKWrapper.IslandMode = SignInModel.IslandMode;
            PLSDKWrapper.CacheFolder = SignInModel.CacheFolder;
            BuiltInPLSDKWrapper.IslandMode = SignInModel.IslandMode;
            BuiltInPLSDKWrapper.CacheFolder = SignInModel.CacheFolder;
        }

        public PLSDKWrapper BuiltInPLSDKWrapper { get; }
        public PLSDKWrapper PLSDKWrapper { get; }
        public PLCredentialsModel CredentialsModel { get; }
        public PLSignInModel SignInModel { get; }

        public IPLSignInPresenter CreateSignInPresenter(Shower shower, DlgPLSignIn view = null)
        {
            var resourceBundle = ResourceBundleCyreLin.GetResourceBundle();
            var activatePresenter = new PLActivatePresenter(new PLActivateModel(PLSDKWrapper), new DlgPLActivate(), shower, resourceBundle);
            // A null view gets a new dialog; the activate presenter works on the personal wrapper,
            // not the built-in one.
            return new PLSignInPresenter(SignInModel, view ?? new DlgPLSignIn(), shower, activatePresenter, resourceBundle, false);
        }

        public IPLPaletteChooserPresenter CreatePaletteChooserPresenter(IErrorShower shower, DlgPLPaletteChooser view = null)
        {
            var model = new PLPaletteChooserModel(BuiltInPLSDKWrapper, PLSDKWrapper, _ats2IniFile, new ProcessFactory());
            return new PLPaletteChooserPresenter(model, view ?? new DlgPLPaletteChooser(), shower,
                CreateObjectChooserPresenter<IBrandOwner>(), CreateObjectChooserPresenter<ISubstrate>(),
                CreateObjectChooserPresenter<IFinish>(), CreateObjectChooserPresenter<IPrintingCondition>(),
                CreateObjectChooserPresenter<IWorkflow>());
        }

        private IPLObjectChooserPresenter CreateObjectChooserPresenter<T>() where T : ICyreLinNamedIdentifiedBaseObject
        {
            // Each chooser gets its own model and a new dialog on the personal wrapper, one for
            // each of the five object kinds the palette chooser is given.
            return new PLObjectChooserPresenter<T>(new PLObjectChooserModel(PLSDKWrapper), new DlgPLObjectChooser(), ResourceBundleCyreLin.GetResourceBundle());
        }
    }
}
