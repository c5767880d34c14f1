/*
 * Exposes one per-layer clearance entry as a layer name and a value for binding, reading both from
 * the wrapped entity on every access.
 */
using Melnotro.Designer.InteractiveProperties.DataModel;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.Integration.IPP.Features;
using ConstraintsManager.Contracts.Integration.IPP.Pages;

namespace InteractiveProperties.Providers.CSTR.DataModel.Wrappers;

internal class ClearanceByLayerWrapper : BaseWrapper, IClearanceByLayerWrapper
{
    public ClearanceByLayerWrapper(object wrappedObject) : base(wrappedObject)
    {
    }

    public ClearanceByLayerWrapper(string emptyValue) : base(emptyValue)
    {
    }

    /// <summary>
    /// The as cast gives null for any other wrapped object, so LayerName and Value then both return
    /// null.
    /// </summary>
    public IClearanceByLayerEntity WrappedObject => base.WrappedObject as IClearanceByLayerEntity;
    public string LayerName => WrappedObject?.GetLayerName();
    public string Value => WrappedObject?.GetValue();
}
