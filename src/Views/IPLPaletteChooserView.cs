/*
 * Palette chooser dialog contract with five filters: brand owner, substrate, finish, print process
 * and workflow. Each filter has a click event, a checked-changed event, a label setter and Set and
 * Clear methods. Palettes are pushed in as objects, while selection goes in and out as strings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using XRite.Utility;

namespace CyreLin.Views
{
    public interface IPLPaletteChooserView
    {
        event GenericEventHandler SaveButtonClicked;
        /// <summary>
        /// Selection changes come one string per event, and no event carries the whole selection.
        /// </summary>
        event Action<string> PaletteSelected;
        event Action<string> PaletteDeselected;

        event GenericEventHandler BrandOwnerFilterClicked;
        event Action<bool> BrandOwnerFilteredCheckedChanged;

        event GenericEventHandler SubstrateFilterClicked;
        event Action<bool> SubstrateFilteredCheckedChanged;

        event GenericEventHandler FinishFilterClicked;
        event Action<bool> FinishFilteredCheckedChanged;

        event GenericEventHandler PrintProcessFilterClicked;
        event Action<bool> PrintProcessFilteredCheckedChanged;

        event GenericEventHandler WorkflowFilterClicked;
        event Action<bool> WorkflowFilteredCheckedChanged;

        event GenericEventHandler EOnLoadView;
        DialogResult ShowDialog();
        DialogResult DialogResult { get; set; }
        string Label { set; }
        string Instructions { set; }
        string Title { set; }
        string BrandOwnerLabel { set; }
        string SubstrateLabel { set; }
        string FinishLabel { set; }
        string PrintProcessLabel { set; }
        string WorkflowLabel { set; }
        void SetBrandOwnerFilter(IBrandOwner brandOwner);
        void ClearBrandOwnerFilter();
        void SetSubstrateFilter(ISubstrate substrate);
        void ClearSubstrateFilter();
        void SetFinishFilter(IFinish finish);
        void ClearFinishFilter();
        /// <summary>
        /// The print-process filter takes an IPrintingCondition.
        /// </summary>
        void SetPrintProcessFilter(IPrintingCondition printProcess);
        void ClearPrintProcessFilter();
        void SetWorkflowFilter(IWorkflow workflow);
        void ClearWorkflowFilter();

        void Close();
        void SetPLPalettes(IList<IPLPalette> plPalettes);
        /// <summary>
        /// Selection is given as ID strings, not as the palette objects passed to SetPLPalettes.
        /// </summary>
        void SetSelectedPLPalettes(IList<string> paletteIDs);
    }
}
