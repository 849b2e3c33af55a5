using CyreLin.Models;
using CyreLin.Views;
using System.Linq;
using XRite.Localization;
using XRite.Utility;

namespace CyreLin
{
    /// <summary>
    /// Presenter for the object chooser dialog: lists the objects of one kind, marks the current
    /// choice, and closes as soon as the user picks an object.
    /// </summary>
    public class PLObjectChooserPresenter<T> : IPLObjectChooserPresenter where T : ICyreLinNamedIdentifiedBaseObject
    {
        private readonly IPLObjectChooserModel _model;
        private readonly IPLObjectChooserView _view;

        public event GenericEventHandler EOnObjectChosen;

        public PLObjectChooserPresenter(IPLObjectChooserModel model, IPLObjectChooserView view, ResourceBundle resourceBundle)
        {
            _model = model;
            _view = view;

            // The list title is named after the kind, e.g. IBrandOwner reads BrandOwnerLabel.
            _view.Title = resourceBundle.GetString("ObjectChooserTitle");
            _view.Instructions = resourceBundle.GetString("ObjectChooserInstructions");
            _view.Label = resourceBundle.GetString(typeof(T).Name.Substring(1) + "Label");

            _view.EOnLoadView += OnLoadView;
            _view.EObjectSelected += OnObjectSelected;
        }

        /// <summary>
        /// Null clears the choice, as the palette chooser does when a filter is unchecked.
        /// </summary>
        public ICyreLinNamedIdentifiedBaseObject SelectedObject
        {
            get { return _model.SelectedObject; }
            set { _model.SelectedObject = value; }
        }

        public void ShowDialog()
        {
            _view.ShowDialog();
        }

        private void OnLoadView()
        {
            _view.SetPLObjects(_model.GetObjects<T>().Cast<ICyreLinNamedIdentifiedBaseObject>());
            _view.SetSelectedPLObject(SelectedObject);
        }

        private void OnObjectSelected(ICyreLinNamedIdentifiedBaseObject plObject)
        {
            SelectedObject = plObject;
            _view.SetSelectedPLObject(plObject);
            EOnObjectChosen?.Invoke();
            _view.Close();
        }
    }
}
