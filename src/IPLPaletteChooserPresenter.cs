/*
 * Presenter contract for a chooser dialog whose selected palettes are a settable list of strings.
 */
using System.Collections.Generic;

namespace CyreLin
{
	public interface IPLPaletteChooserPresenter
	{
		void ShowDialog();

		IList<string> SelectedPalettes { get; set; }
	}
}
