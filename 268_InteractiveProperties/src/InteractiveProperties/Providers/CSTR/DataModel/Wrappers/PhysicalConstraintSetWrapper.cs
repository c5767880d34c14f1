/*
 * Wraps a physical constraint set entity for binding. It exposes name, set type, board validity,
 * the width, diff-pair and gap triples, via style, polygon connect, same-net clearance and
 * neck-down, each read from the entity on every access.
 */
using Melnotro.Designer.InteractiveProperties.DataModel;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.Integration.IPP.Features;
using ConstraintsManager.Contracts.Integration.IPP.Pages;

namespace InteractiveProperties.Providers.CSTR.DataModel.Wrappers;

public class PhysicalConstraintSetWrapper : BaseWrapper, IPhysicalConstraintSetWrapper
{
    public PhysicalConstraintSetWrapper(object wrappedObject) : base(wrappedObject)
    {
    }

    public PhysicalConstraintSetWrapper(string emptyValue) : base(emptyValue)
    {
    }

    public IPhysicalConstraintSetEntity WrappedObject => base.WrappedObject as IPhysicalConstraintSetEntity;
    public string Name => WrappedObject?.GetName();
    /// <summary>
    /// Name and SetType tolerate a missing entity, and SetType then reports Physical; the
    /// properties below call the entity directly and require it.
    /// </summary>
    public ConstraintSetType SetType => WrappedObject?.GetSetType() ?? ConstraintSetType.Physical;
    /// <summary>
    /// Returns null when the wrapped object is some other type.
    /// </summary>
    public object GetSourceObject() => WrappedObject;
    public bool IsValidForCurrentBoard => WrappedObject.IsValidForCurrentBoard();

    public string MinWidth => WrappedObject.MinWidth();
    public string PrefWidth => WrappedObject.PrefWidth();
    public string MaxWidth => WrappedObject.MaxWidth();

    public string MinDiffPair => WrappedObject.MinDiffPair();
    public string PrefDiffPair => WrappedObject.PrefDiffPair();
    public string MaxDiffPair => WrappedObject.MaxDiffPair();

    public string MinDiffPairGap => WrappedObject.MinDiffPairGap();
    public string PrefDiffPairGap => WrappedObject.PrefDiffPairGap();
    public string MaxDiffPairGap => WrappedObject.MaxDiffPairGap();

    public string ViaStyle => WrappedObject.ViaStyle();
    public string PolygonConnect => WrappedObject.PolygonConnect();
    public string SameNetClearance => WrappedObject.SameNetClearance();
    public string NeckDown => WrappedObject.NeckDown();
}
