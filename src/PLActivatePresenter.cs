/*
 * Shows an activation-code dialog. The constructor puts localized text on the view and subscribes
 * to its events. When the activate button is clicked, the entered code is sent to the model
 * together with UserName and Password. If the model accepts it, EActivatedSuccessfully is raised
 * and the view closes; otherwise a localized message box appears and the dialog stays open.
 * UserName and Password are read only at click time, so they must be set before the user clicks.
 */
using GenericGUI;
using CyreLin.Models;
using CyreLin.Utility;
using CyreLin.Views;
using XRite.Localization;
using XRite.Utility;

namespace CyreLin
{
    public class PLActivatePresenter : IPLActivatePresenter
    {
        private readonly IPLActivateModel _model;
        private readonly IPLActivateView _view;
        private readonly Shower _shower;
        private readonly ResourceBundle _resourceBundle;

        /// <summary>
        /// Raised before _view.Close() is called, so subscribers run while this dialog is still
        /// open.
        /// </summary>
        public event GenericEventHandler EActivatedSuccessfully;
        
        public string UserName { get; set; }
        public string Password { get; set; }

        public PLActivatePresenter(IPLActivateModel model, IPLActivateView view, Shower shower, ResourceBundle resourceBundle)
        {
            _model = model;
            _view = view;
            _shower = shower;
            _resourceBundle = resourceBundle;

            _view.Title = _resourceBundle.GetString("ActivationTitle");
            _view.ActivationCodeLabel = _resourceBundle.GetString("ActivationCodeLabel");

            InitView();
            AttachListeners();
        }

        public void ShowDialog()
        {
            _view.ShowDialog();

        }

        private void InitView()
        { 
        }

        private void AttachListeners()
        {
            _view.EActivateButtonClicked += OnActivateButtonClicked;
            _view.EOnLoadView += OnLoadView;
        }

        private void OnLoadView()
        {
        }

        private void OnActivateButtonClicked()
        {
            var activationCode = _view.GetActivationCode();

            // A null or empty code is ignored: the model is not called and no message is shown.
            if (!activationCode.IsNullOrEmpty())
            {
                if (_model.Activate(UserName, Password, activationCode))
                {
                    FireOnActivatedSuccessfully();
                    _view.Close();
                }
                else
                {
                    _shower.PopupMessageBoxWithTitle(_resourceBundle.GetString("PLInvalidActivationCodeMessage"), _resourceBundle.GetString("PLInvalidActivationCodeTitle"));
                }
            }
        }

        private void FireOnActivatedSuccessfully()
        {
            EActivatedSuccessfully?.Invoke();
        }
    }
}
