/*
 * Subscriptions load and save as plain strings, while LoadValidSubscriptions and GetPalettes
 * return palette objects and conditions come as their own list.
 */
namespace CyreLin.Models
{
    using System.Collections.Generic;

    public interface IPLPaletteChooserModel
    {
        IList<string> LoadSubscriptions();

        IList<IPLPalette> LoadValidSubscriptions();

        void SaveSubscriptions(IList<string> subscriptions);

        IList<IPLPalette> GetPalettes();
        IList<IDependentStandardCondition> GetDependentStandardConditions();
    }
}
