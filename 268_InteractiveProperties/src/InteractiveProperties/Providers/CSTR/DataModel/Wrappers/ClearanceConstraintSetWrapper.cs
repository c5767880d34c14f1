/*
 * Wraps a clearance constraint set entity, reading its name, board validity and set type on each
 * access. It also holds a wrapper for each of the entity's per-layer entries, built once by the
 * constructor.
 */
using System.Collections.ObjectModel;
using Melnotro.Designer.InteractiveProperties.DataModel;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.Integration.IPP.Features;
using ConstraintsManager.Contracts.Integration.IPP.Pages;


namespace InteractiveProperties.Providers.CSTR.DataModel.Wrappers;

internal class ClearanceConstraintSetWrapper : BaseWrapper, IClearanceConstraintSetWrapper
{
    /// <summary>
    /// Starts empty, so the string constructor and any wrapped object of another type leave no
    /// per-layer rows.
    /// </summary>
    private ObservableCollection<IClearanceByLayerWrapper> clearanceByLayerWrappers=[];
    public ClearanceConstraintSetWrapper(object wrappedObject) : base(wrappedObject)
    {
        if(wrappedObject is IClearanceConstraintSetEntity clearanceConstraintSetEntity)
        {
            // For a count of 3 this adds wrappers for indices 0, 1 and 2 in that order; layers
            // added to the entity later are not picked up.
            for (int i=0; i < clearanceConstraintSetEntity.GetClearanceByLayerCount();++i )
            {
                IClearanceByLayerEntity byLayerEntity=clearanceConstraintSetEntity.GetClearanceByLayer(i);
                clearanceByLayerWrappers.Add(new ClearanceByLayerWrapper(byLayerEntity));
            }
        }
    }

    public ClearanceConstraintSetWrapper(string emptyValue) : base(emptyValue)
    {
    }

    public IClearanceConstraintSetEntity WrappedObject => base.WrappedObject as IClearanceConstraintSetEntity;
    public string Name => WrappedObject?.GetName();
    /// <summary>
    /// Unlike Name and SetType, this calls the entity directly and so needs one wrapped.
    /// </summary>
    public bool IsValidForCurrentBoard => WrappedObject.IsValidForCurrentBoard();
    /// <summary>
    /// Reports Clearance when no clearance constraint set entity is wrapped.
    /// </summary>
    public ConstraintSetType SetType => WrappedObject?.GetSetType() ?? ConstraintSetType.Clearance;
    public ObservableCollection<IClearanceByLayerWrapper> ClearanceByLayerWrappers => clearanceByLayerWrappers;
    /// <summary>
    /// ClearanceDataObject.RemoveConstraintSet pattern-matches this result, so a wrapper without an
    /// entity removes nothing.
    /// </summary>
    public object GetSourceObject() => WrappedObject;
}
