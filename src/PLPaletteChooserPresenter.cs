/*
 * Lets the user choose palette subscriptions from a list that five optional filters can narrow. On
 * load, the view is filled with the model's palettes and the saved subscriptions. Select and
 * deselect events then edit SelectedPalettes in memory, and Save writes that list through the
 * model and closes the view. Each filter has its own object-chooser presenter, whose
 * SelectedObject is the filter state: choosing an object sets it and unchecking the filter sets it
 * to null. Both paths call ApplyFilter, which rebuilds the visible list using every chooser that
 * currently holds a selection.
 */
using GenericGUI;
using CyreLin.Models;
using CyreLin.Views;
using System.Collections.Generic;
using System.Linq;
using XRite.Utility;

namespace CyreLin
{
    public class PLPaletteChooserPresenter : IPLPaletteChooserPresenter
    {
        private readonly IPLPaletteChooserModel _model;
        private readonly IPLPaletteChooserView _view;
        private readonly IErrorShower _shower;
        private readonly IPLObjectChooserPresenter _brandOwnerChooserPresenter;
        private readonly IPLObjectChooserPresenter _substrateChooserPresenter;
        private readonly IPLObjectChooserPresenter _finishChooserPresenter;
        private readonly IPLObjectChooserPresenter _printProcessChooserPresenter;
        private readonly IPLObjectChooserPresenter _workflowChooserPresenter;

        /// <summary>
        /// Edited in place by the select and deselect handlers and written by Save. OnLoadView
        /// replaces it with the model's stored subscriptions.
        /// </summary>
        public IList<string> SelectedPalettes { get; set; }

        public PLPaletteChooserPresenter(IPLPaletteChooserModel model, IPLPaletteChooserView view, IErrorShower shower, IPLObjectChooserPresenter brandOwnerChooserPresenter, IPLObjectChooserPresenter substrateChooserPresenter, IPLObjectChooserPresenter finishChooserPresenter, IPLObjectChooserPresenter printProcessChooserPresenter, IPLObjectChooserPresenter workflowChooserPresenter, IList<string> selectedPalettes = null)
        {
            _model = model;
            _view = view;
            _shower = shower;
            _brandOwnerChooserPresenter = brandOwnerChooserPresenter;
            _substrateChooserPresenter = substrateChooserPresenter;
            _finishChooserPresenter = finishChooserPresenter;
            _printProcessChooserPresenter = printProcessChooserPresenter;
            _workflowChooserPresenter = workflowChooserPresenter;

            // A null argument becomes an empty list, so the Add and Remove handlers always have a
            // list to work on.
            SelectedPalettes = selectedPalettes ?? new List<string>();

            AttachListeners();
        }

        public void ShowDialog()
        {
            _view.ShowDialog();
        }

        private void AttachListeners()
        {
            _view.SaveButtonClicked += OnSaveButtonClicked;
            _view.PaletteSelected += OnPLPaletteSelected;
            _view.PaletteDeselected += OnPLPaletteDeselected;
            _view.BrandOwnerFilterClicked += OnBrandOwnerFilterClicked;
            _view.BrandOwnerFilteredCheckedChanged += OnBrandOwnerFilteredCheckedChanged;
            _view.SubstrateFilterClicked += OnSubstrateFilterClicked;
            _view.SubstrateFilteredCheckedChanged += OnSubstrateFilteredCheckedChanged;
            _view.FinishFilterClicked += OnFinishFilterClicked;
            _view.FinishFilteredCheckedChanged += OnFinishFilteredCheckedChanged;
            _view.PrintProcessFilterClicked += OnPrintProcessFilterClicked;
            _view.PrintProcessFilteredCheckedChanged += OnPrintProcessFilteredCheckedChanged;
            _view.WorkflowFilterClicked += OnWorkflowFilterClicked;
            _view.WorkflowFilteredCheckedChanged += OnWorkflowFilteredCheckedChanged;
            _view.EOnLoadView += OnLoadView;
        }

        private void OnLoadView()
        {
            _view.SetPLPalettes(_model.GetPalettes());
            // Discards any list passed to the constructor. From here on, the view and Save use the
            // model's stored subscriptions plus the user's edits.
            SelectedPalettes = _model.LoadSubscriptions();
            _view.SetSelectedPLPalettes(SelectedPalettes);
        }

        private void OnSaveButtonClicked()
        {
            // Writes the whole list as edited, including selections that the current filters hide.
            _model.SaveSubscriptions(SelectedPalettes);
            _view.Close();
        }

        private void OnPLPaletteSelected(string selectedPalette)
        {
            SelectedPalettes.Add(selectedPalette);
        }

        private void OnPLPaletteDeselected(string selectedPalette)
        {
            SelectedPalettes.Remove(selectedPalette);
        }

        private void OnBrandOwnerFilterClicked()
        {
            // Subscribes first and then opens the chooser. OnBrandOwnerChosen reads the chooser's
            // SelectedObject once it raises EOnObjectChosen.
            _brandOwnerChooserPresenter.EOnObjectChosen += OnBrandOwnerChosen;
            _brandOwnerChooserPresenter.ShowDialog();
        }

        private void OnBrandOwnerChosen()
        {
            // The cast requires the brand-owner chooser to hold an IBrandOwner; any other type
            // throws InvalidCastException.
            _view.SetBrandOwnerFilter((IBrandOwner)_brandOwnerChooserPresenter.SelectedObject);
            ApplyFilter();
        }

        private void OnBrandOwnerFilteredCheckedChanged(bool checkedValue)
        {
            // Checking the box does nothing here. A filter becomes active only when an object is
            // chosen in its chooser, and only unchecking removes it.
            if (checkedValue)
            {
                return;
            }

            _view.ClearBrandOwnerFilter();
            // Setting SelectedObject to null is what drops this filter in ApplyFilter. Clearing
            // the view alone would leave the list filtered.
            _brandOwnerChooserPresenter.SelectedObject = null;
            ApplyFilter();
        }

        private void OnSubstrateFilterClicked()
        {
            _substrateChooserPresenter.EOnObjectChosen += OnSubstrateChosen;
            _substrateChooserPresenter.ShowDialog();
        }

        private void OnSubstrateChosen()
        {
            _view.SetSubstrateFilter((ISubstrate)_substrateChooserPresenter.SelectedObject);
            ApplyFilter();
        }

        private void OnSubstrateFilteredCheckedChanged(bool checkedValue)
        {
            if (checkedValue)
            {
                return;
            }

            _view.ClearSubstrateFilter();
            _substrateChooserPresenter.SelectedObject = null;
            ApplyFilter();
        }

        private void OnFinishFilterClicked()
        {
            _finishChooserPresenter.EOnObjectChosen += OnFinishChosen;
            _finishChooserPresenter.ShowDialog();
        }

        private void OnFinishChosen()
        {
            _view.SetFinishFilter((IFinish)_finishChooserPresenter.SelectedObject);
            ApplyFilter();
        }

        private void OnFinishFilteredCheckedChanged(bool checkedValue)
        {
            if (checkedValue)
            {
                return;
            }

            _view.ClearFinishFilter();
            _finishChooserPresenter.SelectedObject = null;
            ApplyFilter();
        }

        private void OnPrintProcessFilterClicked()
        {
            _printProcessChooserPresenter.EOnObjectChosen += OnPrintProcessChosen;
            _printProcessChooserPresenter.ShowDialog();
        }

        private void OnPrintProcessChosen()
        {
            // The print-process chooser holds an IPrintingCondition, and ApplyFilter matches its
            // ID against each condition's PrintingConditionOID.
            _view.SetPrintProcessFilter((IPrintingCondition)_printProcessChooserPresenter.SelectedObject);
            ApplyFilter();
        }

        private void OnPrintProcessFilteredCheckedChanged(bool checkedValue)
        {
            if (checkedValue)
            {
                return;
            }

            _view.ClearPrintProcessFilter();
            _printProcessChooserPresenter.SelectedObject = null;
            ApplyFilter();
        }

        private void OnWorkflowFilterClicked()
        {
            _workflowChooserPresenter.EOnObjectChosen += OnWorkflowChosen;
            _workflowChooserPresenter.ShowDialog();
        }

        private void OnWorkflowChosen()
        {
            _view.SetWorkflowFilter((IWorkflow)_workflowChooserPresenter.SelectedObject);
            ApplyFilter();
        }

        private void OnWorkflowFilteredCheckedChanged(bool checkedValue)
        {
            if (checkedValue)
            {
                return;
            }

            _view.ClearWorkflowFilter();
            _workflowChooserPresenter.SelectedObject = null;
            ApplyFilter();
        }

        /// <summary>
        /// Starts from the model's full list every time, so removing one filter widens the result
        /// while the other active filters still apply. Active filters combine as AND: with brand
        /// owner ID 5 and substrate ID 2 selected, only palettes with BrandOwnerID 5 and
        /// SubstrateID 2 remain.
        /// </summary>
        private void ApplyFilter()
        {
            var result = _model.GetPalettes();

            if (_brandOwnerChooserPresenter.SelectedObject != null)
            {
                // ToList evaluates the filter immediately against the chooser's current
                // SelectedObject, so later chooser changes do not affect this result.
                result = result.Where(m => m.BrandOwnerID == _brandOwnerChooserPresenter.SelectedObject.ID).ToList();
            }

            if (_substrateChooserPresenter.SelectedObject != null)
            {
                result = result.Where(m => m.SubstrateID == _substrateChooserPresenter.SelectedObject.ID).ToList();
            }

            if (_finishChooserPresenter.SelectedObject != null)
            {
                var dependentStandardConditions = _model.GetDependentStandardConditions();
                // Finish is not a field of the palette itself. Each palette is inner-joined to the
                // dependent standard conditions where its DSConditionCode equals the condition's
                // Code, and kept if that condition's FinishOID equals the chosen ID. A palette
                // with no matching condition is dropped.
                result = result.Join(dependentStandardConditions, p => p.DSConditionCode, dsc => dsc.Code, (p, dsc) => new { p, dsc })
                .Where(e => e.dsc.FinishOID == _finishChooserPresenter.SelectedObject.ID).Select(e => e.p).ToList();
            }

            if (_printProcessChooserPresenter.SelectedObject != null)
            {
                // The conditions are fetched again for each active join filter. Each join narrows
                // the list left by the earlier steps.
                var dependentStandardConditions = _model.GetDependentStandardConditions();
                result = result.Join(dependentStandardConditions, p => p.DSConditionCode, dsc => dsc.Code, (p, dsc) => new { p, dsc })
                .Where(e => e.dsc.PrintingConditionOID == _printProcessChooserPresenter.SelectedObject.ID).Select(e => e.p).ToList();
            }

            if (_workflowChooserPresenter.SelectedObject != null)
            {
                var dependentStandardConditions = _model.GetDependentStandardConditions();
                result = result.Join(dependentStandardConditions, p => p.DSConditionCode, dsc => dsc.Code, (p, dsc) => new { p, dsc })
                .Where(e => e.dsc.WorkflowOID == _workflowChooserPresenter.SelectedObject.ID).Select(e => e.p).ToList();
            }

            _view.SetPLPalettes(result);
            // Marks the selection again after the list is replaced, so selected palettes that pass
            // the filter still appear selected. SelectedPalettes itself is not reduced to the
            // filtered set.
            _view.SetSelectedPLPalettes(SelectedPalettes);
        }
    }
}
