/*
 * Supplies objects of a requested type and holds the chosen one.
 */
using System.Collections.Generic;

namespace CyreLin.Models
{
    public interface IPLObjectChooserModel
    {
        ICyreLinNamedIdentifiedBaseObject SelectedObject { get; set; }
        IList<T> GetObjects<T>();
    }
}
