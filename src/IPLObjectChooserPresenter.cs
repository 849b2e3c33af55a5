/*
 * Presenter contract for a chooser dialog that exposes the chosen named object and raises an event
 * when one is chosen.
 */
using XRite.Utility;

namespace CyreLin
{
	public interface IPLObjectChooserPresenter
	{
		event GenericEventHandler EOnObjectChosen;

		void ShowDialog();

		ICyreLinNamedIdentifiedBaseObject SelectedObject { get; set; }
	}
}
