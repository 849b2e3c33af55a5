/*
 * Dialog contract for choosing one named, identified object. The list and the current selection
 * are pushed in, and the choice comes back through EObjectSelected.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using XRite.ColorEnumerations;
using XRite.Utility;

namespace CyreLin.Views
{
    public interface IPLObjectChooserView
    {
        /// <summary>
        /// The delegate type is nested in DlgPLObjectChooser, which ties this contract to that
        /// class.
        /// </summary>
        event DlgPLObjectChooser.PLObjectSelected EObjectSelected;
        event GenericEventHandler EOnLoadView;
        DialogResult ShowDialog();
        DialogResult DialogResult { get; set; }
        string Label { set; }
        string Instructions { set; }
        string Title { set; }
        void Close();
        void SetPLObjects(IEnumerable<ICyreLinNamedIdentifiedBaseObject> plObjects);
        void SetSelectedPLObject(ICyreLinNamedIdentifiedBaseObject plObject);
    }
}
