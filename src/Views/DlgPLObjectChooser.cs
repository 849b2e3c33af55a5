using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using XRite.UI;
using XRite.UI.Helpers.Transparency;
using XRite.UI.Interfaces;
using XRite.UI.Scalable.Control;
using XRite.UI.Scalable.Migration;
using XRite.UI.TigerStudio;
using XRite.UI.TigerStudio.ListBox;
using XRite.Utility;

namespace CyreLin.Views
{
    /// <summary>
    ///     Provide the ability for the user to select from a list
    ///     all available CyreLin workflows
    /// </summary>
    public class DlgPLObjectChooser : FrmTemplate,
            IPLObjectChooserView
    {
        #region Public Events

        /// <summary>
        /// Handlers receive the domain object mapped to the clicked list item, not the list item
        /// itself.
        /// </summary>
        public delegate void PLObjectSelected(ICyreLinNamedIdentifiedBaseObject plObject);
        /// <summary>
        ///     Event will fire when the user selects an object from the list
        /// </summary>
        public event PLObjectSelected EObjectSelected;

        /// <summary>
        ///     Event will fire when view has successfully loaded
        /// </summary>
        public event GenericEventHandler EOnLoadView;
        #endregion

        #region Private Fields
        /// <summary>
        ///     Objects shown in the list, mapped to their list items
        /// </summary>
        private readonly IDictionary<ICyreLinNamedIdentifiedBaseObject, ListBoxItem> _plObjects =
            new Dictionary<ICyreLinNamedIdentifiedBaseObject, ListBoxItem>();

        /// <summary>
        /// Designer-created list; its ListBoxItemClicked event is wired to OnListBoxItemSelected in
        /// InitializeComponent.
        /// </summary>
        private ScalableListBox _lstbxPLObjects;
        private ScalableLabel m_lblInstructions;
        #endregion

        #region Constructors + Destructor

        /// <summary>
        ///     Instantiate a default instance of DlgPLObjectChooser
        /// </summary>
        public DlgPLObjectChooser()
        {
            // Initialize the ui
            InitializeComponent();

            // Adjust for the current resolution (Valueable at higher resolutions)
            AdjustFormToUsersResolution();

            // Bind the listeners
            AddListeners();
        }

        /// <summary>
        ///     Bind this Views listeners
        /// </summary>
        private void AddListeners()
        {
            Load += OnLoadView;
        }

        /// <summary>
        ///     Overridable method to dispose of any UI components
        /// </summary>
        /// <param name="disposing">
        ///     Indicates if managed objects should be disposed
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_components != null)
                {
                    _components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private readonly Container _components;

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgPLObjectChooser));
            this.m_lblInstructions = new ScalableLabel();
            this._lstbxPLObjects = new ScalableListBox();
            this.SuspendLayout();
            // 
            // m_lblInstructions
            // 
            resources.ApplyResources(this.m_lblInstructions, "m_lblInstructions");
            this.m_lblInstructions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this.m_lblInstructions.BorderColor = System.Drawing.Color.Red;
            this.m_lblInstructions.CausesValidation = false;
            this.m_lblInstructions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this.m_lblInstructions.Name = "m_lblInstructions";
            this.m_lblInstructions.PaintBorder = false;
            this.m_lblInstructions.XRiteFontSize = XRite.UI.EFontSize.Micro10;
            this.m_lblInstructions.XRiteFontType = XRite.UI.EFontType.Base;
            // 
            // _lstbxPLObjects
            // 
            resources.ApplyResources(this._lstbxPLObjects, "_lstbxPLObjects");
            this._lstbxPLObjects.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._lstbxPLObjects.BackGroundImageSelected = null;
            this._lstbxPLObjects.BackGroundImageUnSelected = null;
            this._lstbxPLObjects.Name = "_lstbxPLObjects";
            this._lstbxPLObjects.Selected = false;
            this._lstbxPLObjects.ListBoxItemClicked += new Action<ListBoxItem>(OnListBoxItemSelected);
            // 
            // DlgPLObjectChooser
            // 
            this.CenterPanelVisible = true;
            resources.ApplyResources(this, "$this");
            this.CloseVisible = true;
            this.Controls.Add(this._lstbxPLObjects);
            this.Controls.Add(this.m_lblInstructions);
            this.Name = "DlgPLObjectChooser";
            this.Controls.SetChildIndex(this.m_lblInstructions, 0);
            this.Controls.SetChildIndex(this._lstbxPLObjects, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Public Properties
        /// <summary>
        ///     Set the screen title
        /// </summary>
        public string Label
        {
            set
            {
                _lstbxPLObjects.ListBoxTitle = value;
            }
        }

        /// <summary>
        ///     Set the screen instructions
        /// </summary>
        public string Instructions
        {
            set
            {
                m_lblInstructions.Text = value;
            }
        }

        /// <summary>
        ///     Set the screen title
        /// </summary>
        public string Title
        {
            set
            {
                TitleText = value;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        ///     Set the available workflows for display within the ListBox
        /// </summary>
        /// <param name="plObjects">
        ///     A list of available CyreLin Workflows
        /// </param>
        public void SetPLObjects(IEnumerable<ICyreLinNamedIdentifiedBaseObject> plObjects)
        {
            // Clearing first keeps the dictionary and the list in step, so repeated calls replace
            // the contents rather than append.
            ClearPLObjects();

            foreach (ICyreLinNamedIdentifiedBaseObject plObject in plObjects)
            {
                ListBoxItem listBoxItem = new ListBoxItem(plObject.Name);
                // Dictionary.Add throws on a duplicate key, so the input must not hold two objects
                // that compare equal; with the ID-based equality of the data objects, that means
                // no repeated IDs.
                _plObjects.Add(plObject, listBoxItem);
                _lstbxPLObjects.AddItem(listBoxItem);
            }
        }

        /// <summary>
        ///     Mark the given object as the selected item in the list
        /// </summary>
        /// <param name="plObject">Object to select</param>
        public void SetSelectedPLObject(ICyreLinNamedIdentifiedBaseObject plObject)
        {
            // Marshalled to the thread that created the form, so this may be called from a
            // background thread.
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this,
                 new MethodInvoker(() =>
                 {
                     // A null choice leaves the current selection untouched rather than clearing
                     // it.
                     if (plObject == null)
                         return;

                     // Every item is deselected first so at most one item is shown as selected.
                     foreach (ListBoxItem item in _plObjects.Values)
                     {
                         item.Selected = false;
                     }

                     // An object not in the list leaves every item deselected; matching uses the
                     // key's Equals, so an equal-ID instance is enough.
                     if (_plObjects.ContainsKey(plObject))
                     {
                         _plObjects[plObject].Selected = true;
                     }

                     // Refresh repaints the list so the changed Selected flags become visible.
                     _lstbxPLObjects.Refresh();
                 }));
        }
        #endregion

        #region Private Methods
        /// <summary>
        ///     Remove all ListBoxItems from the view list.
        /// </summary>
        private void ClearPLObjects()
        {
            // The list control and the dictionary are cleared together so no stale mapping
            // survives.
            _lstbxPLObjects.ClearItems();
            _plObjects.Clear();
        }

        /// <summary>
        ///     Handle selecting an item from the list
        /// </summary>
        /// <param name="obj">
        ///     Item selected
        /// </param>
        private void OnListBoxItemSelected(ListBoxItem obj)
        {
            // The lookup goes by item reference, so two objects sharing a name stay apart.
            List<ICyreLinNamedIdentifiedBaseObject> matchingObjects = _plObjects
                .Where(x => x.Value == obj)
                .Select(x => x.Key).ToList();

            // No match raises nothing.
            if (matchingObjects.Any())
            {
                EObjectSelected?.Invoke(matchingObjects.First());
            }
        }

        /// <summary>
        ///     Raise the load event once the view has loaded
        /// </summary>
        private void OnLoadView(object sender,
            EventArgs e)
        {
            // Raised from the form's Load event, so handlers run before the dialog is first shown.
            EOnLoadView?.Invoke();
        }
        #endregion

        #region IPLObjectChooserView Implementation

        /// <summary>
        ///     Show the View as a Dialog
        /// </summary>
        /// <returns>
        ///     DialogResult of window
        /// </returns>
        DialogResult IPLObjectChooserView.ShowDialog()
        {
            // Explicit interface members forward to the form so the view interface can be driven
            // without exposing the Form type.
            return ShowDialog();
        }

        /// <summary>
        ///     Get/Set the Dialog Result for the view
        /// </summary>
        DialogResult IPLObjectChooserView.DialogResult
        {
            get
            {
                return DialogResult;
            }
            set
            {
                DialogResult = value;
            }
        }

        /// <summary>
        ///    Close the view
        /// </summary>
        void IPLObjectChooserView.Close()
        {
            Close();
        }
        #endregion
    }
}
