/*
 * Passes object queries straight to the SDK wrapper and holds the caller's current selection,
 * which this class never reads.
 */
using System.Collections.Generic;

namespace CyreLin.Models
{
    public class PLObjectChooserModel : IPLObjectChooserModel
    {
     
        private readonly IPLSDKWrapper _sdkTarget;

        public PLObjectChooserModel(IPLSDKWrapper sdkTarget)
        {
            _sdkTarget = sdkTarget;
        }

        public IList<T> GetObjects<T>()
        {
            return _sdkTarget.GetObjects<T>();
        }

        public ICyreLinNamedIdentifiedBaseObject SelectedObject { get; set; }
    }
}
