/*
 * Extends the common constraint set view with an observable list of per-layer clearance entries.
 */
using System.Collections.ObjectModel;

namespace InteractiveProperties.Providers.CSTR.DataModel.Wrappers
{
    public interface IClearanceConstraintSetWrapper : IConstraintSetWrapper
    {
        ObservableCollection<IClearanceByLayerWrapper> ClearanceByLayerWrappers { get; }
    }
}
