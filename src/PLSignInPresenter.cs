/*
 * Drives the sign-in dialog and what follows a failed sign-in. One handler, OnSignInButtonClicked,
 * toggles between sign-in and log-out. It is called by the button, by the constructor when
 * validateOnLoad is set, and by SilentLogin. The _silent and _validatedOnLoad flags decide which
 * hourglass and popups it shows. A failure is routed by the model's LastErrorCode to an
 * offline-cache setup, to the activation presenter, or to an invalid-credentials message. After a
 * successful activation, the presenter reconnects with the view's credentials and closes the
 * dialog.
 */
using GenericGUI;
using CyreLin.Models;
using CyreLin.Utility;
using CyreLin.Views;
using System;
using XRite.Localization;
using XRite.Utility;

namespace CyreLin
{
    public class PLSignInPresenter : IPLSignInPresenter
    {
        private readonly IPLSignInModel _model;
        private readonly IPLSignInView _view;
        private readonly Shower _shower;
        private readonly IPLActivatePresenter _activatePresenter;
        /// <summary>
        /// True only from the constructor's sign-in attempt until that attempt succeeds or fails at
        /// a non-silent check.
        /// </summary>
        private bool _validatedOnLoad;
        /// <summary>
        /// Set false by ShowDialog and true by SilentLogin, and kept until the other is called.
        /// While true, the handler never turns the hourglass on and shows no popup, whether the
        /// attempt succeeds or fails.
        /// </summary>
        private bool _silent;
        private readonly ResourceBundle _resourceBundle;
        

        public PLSignInPresenter(IPLSignInModel model, IPLSignInView view, Shower shower, IPLActivatePresenter activatePresenter, ResourceBundle resourceBundle, bool validateOnLoad)
        {
            _model = model;
            _view = view;
            _shower = shower;
            _activatePresenter = activatePresenter;
            _resourceBundle = resourceBundle;

            _view.Title = _resourceBundle.GetString("SignInTitle");
            _view.UserIdLabel = _resourceBundle.GetString("UserIDLabel");
            _view.PasswordLabel = _resourceBundle .GetString("PasswordLabel");
            _view.SignInText = _resourceBundle.GetString("SignInButton");
            _view.LogOutText = _resourceBundle.GetString("LogOutButton");
            _view.ChangeCacheFolderButton = _resourceBundle.GetString("ChangeCacheFolderButton");
            _view.WorkOfflineLabel = _resourceBundle.GetString("WorkOfflineLabel");

            InitView();
            AttachListeners();

            // Runs a sign-in attempt during construction; _validatedOnLoad suppresses the success
            // popup for this attempt only, and any failure or success clears it.
            if (validateOnLoad)
            {
                _validatedOnLoad = true;
                OnSignInButtonClicked();
            }
        }

        public void ShowDialog()
        {
            _silent = false;
            _view.ShowDialog();
        }

        public void SilentLogin()
        {
            _silent = true;
            OnSignInButtonClicked();
        }

        private void InitView()
        {
            // Fills the fields from the model because every sign-in attempt, including the on-load
            // and silent ones, reads the credentials back from the view.
            _view.SetUserName(_model.UserName);
            _view.SetPassword(_model.Password);
            _view.SetIslandMode(_model.IslandMode);
        }

        private void AttachListeners()
        {
            _view.SignInButtonClicked += OnSignInButtonClicked;
            _view.WorkOfflineClicked += OnWorkOfflineClicked;
            _view.ChangeCacheFolderButtonClicked += OnChangeCacheFolderButtonClicked;
            _view.EOnLoadView += OnLoadView;
        }

        private void OnLoadView()
        {
        }

        private void OnSignInButtonClicked()
        {
            // Reset first so the status stays false after log-out and every failure. It becomes
            // true only after ConnectWithCredentials succeeds.
            _view.SetLoggedInStatus(false);

            // When already signed in, the same button logs out and clears the password field
            // instead of signing in.
            if (_model.IsSignedIn)
            {
                _model.LogOut();
                _view.SetPassword(string.Empty);
                return;
            }

            var userId = _view.GetUserName();
            var password = _view.GetPassword();
            
            
            if (!_silent)
            {
                _shower.HourglassVisible = true;
            }
            // Two steps: the built-in credentials must connect before the user's credentials are
            // tried. If the built-in connection fails, control falls through to the error handling
            // below.
            if (_model.ConnectWithBuiltInCredentials())
            {
                // Continues if either field has text. With both empty, a successful built-in
                // connection is followed by LogOut and a return, and no message is shown.
                if (!userId.IsNullOrEmpty() || !password.IsNullOrEmpty())
                {
                    // If this connection fails, control also falls through to the error handling
                    // below.
                    if (_model.ConnectWithCredentials(userId, password))
                    {
                        _shower.HourglassVisible = false;
                        _view.SetLoggedInStatus(true);


                        if (_silent)
                        {
                            return;
                        }
                        if (!_validatedOnLoad)
                        {
                            _shower.PopupMessageBoxWithTitle(_resourceBundle.GetString("PLSignedInSuccessfullyMessage"), _resourceBundle.GetString("PLSignedInSuccessfullyTitle"));
                            
                        }
                        _validatedOnLoad = false;
                        return;
                    }
                }
                else
                {
                    _model.LogOut();
                    _shower.HourglassVisible = false;
                    return;
                }
            }
            

            _shower.HourglassVisible = false;

            // Silent failures end here without any dialog, and _validatedOnLoad is left unchanged.
            if (_silent)
            {
                return;
            }
            _validatedOnLoad = false;

            switch (_model.LastErrorCode)
            {
                case PLSDKError.PL_ERR_NO_CACHE:
                    _shower.PopupMessageBoxWithTitle(_resourceBundle.GetString("OfflineCacheNotPopulatedMessage"), _resourceBundle.GetString("OfflineCacheNotPopulatedTitle"));
                    break;
                case PLSDKError.PL_ERR_NETWORK_INIT:
                case PLSDKError.PL_ERR_DNS:
                case PLSDKError.PL_ERR_CONNECT:
                case PLSDKError.PL_ERR_PROXY:
                case PLSDKError.PL_ERR_SSL_HANDSHAKE:
                case PLSDKError.PL_ERR_NET_SEND_RECEIVE:
                case PLSDKError.PL_ERR_NETWORK_GENERIC:
                    // Every network-type error offers offline mode. If the user says Yes and picks
                    // a folder, island requests are created for these credentials, island mode is
                    // shown in the view, the folder is named in a confirmation, and the
                    // credentials are saved. No, or no folder chosen, turns island mode off in
                    // both model and view.
                    if (_shower.PopupYesNoMessageBox(_resourceBundle.GetString("PLNetworkFailErrorMessage"),
                            _resourceBundle.GetString("PLNetworkFailErrorTitle")))
                    {
                        var folder = ChooseCacheFolder();

                        if (!folder.IsNullOrEmpty())
                        {
                            _model.CreateIslandRequests(userId, password, folder);
                            _view.SetIslandMode(true);

                            _shower.PopupMessageBoxWithTitle(
                                string.Format(_resourceBundle.GetString("OfflineCacheFileCreatedMessage"), folder),
                                _resourceBundle.GetString("OfflineCacheFileCreatedTitle"));

                            _model.SaveCredentials(userId, password);
                        }
                        else
                        {
                            _model.IslandMode = false;
                            _view.SetIslandMode(false);
                        }
                    }
                    else
                    {
                        _model.IslandMode = false;
                        _view.SetIslandMode(false);
                    }

                    break;
                case PLSDKError.PL_ERR_WS_13_NO_LICENSE:

                    if (_shower.PopupYesNoMessageBox(_resourceBundle.GetString("PLNoLicenseMessage"),
                         _resourceBundle.GetString("PLNoLicenseTitle")))
                    {
                        // Subscribes before opening the activation dialog so
                        // OnActivatedSuccessfully runs once activation succeeds. The dialog
                        // receives the credentials that just failed.
                        _activatePresenter.EActivatedSuccessfully += OnActivatedSuccessfully;
                        _activatePresenter.UserName = userId;
                        _activatePresenter.Password = password;
                        _activatePresenter.ShowDialog();
                    }

                    break;
                default:
                    _shower.PopupMessageBoxWithTitle(_resourceBundle.GetString("PLInvalidCredentialsMessage"),
                        _resourceBundle.GetString("PLInvalidCredentialsTitle"));
                    break;
            }
        }

        private void OnWorkOfflineClicked()
        {
            // Same effect as declining the offline offer: island mode off in both model and view.
            _model.IslandMode = false;
            _view.SetIslandMode(false);
        }

        private void OnChangeCacheFolderButtonClicked()
        {
            // The returned folder is not used here. Choosing one only updates the model's
            // CacheFolder.
            ChooseCacheFolder();
        }

        /// <summary>
        /// Opens the folder dialog at the model's current cache folder. The model is updated only
        /// for a non-empty result; a null or empty result leaves the old folder in place and is
        /// returned as is.
        /// </summary>
        private string ChooseCacheFolder()
        {
            var result = _shower.PopupFolderDialog(_model.CacheFolder, _resourceBundle.GetString("OfflineCacheInstructionsMessage"));
            
            if (!result.IsNullOrEmpty())
            {
                _model.CacheFolder = result;
            }

            return result;
        }

        /// <summary>
        /// Reads the credentials from this view again rather than from the activation presenter. If
        /// the reconnect fails, it throws an Exception instead of showing a message.
        /// </summary>
        private void OnActivatedSuccessfully()
        {
            var userId = _view.GetUserName();
            var password = _view.GetPassword();
            
            if (_model.ConnectWithCredentials(userId, password))
            {
                _shower.PopupMessageBoxWithTitle(_resourceBundle.GetString("PLActivatedSuccessfullyMessage"), _resourceBundle.GetString("PLActivatedSuccessfullyTitle"));
                _view.Close();
                return;
            }
            throw new Exception("This shouldn't happen!");
        }
    }
}
