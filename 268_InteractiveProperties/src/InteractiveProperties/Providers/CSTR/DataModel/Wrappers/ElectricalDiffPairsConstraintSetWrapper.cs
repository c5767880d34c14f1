/*
 * Wraps a differential-pair constraint set entity for binding: name, set type, board validity,
 * impedance limits, diff-pair and gap triples, uncoupled length and tolerance are each fetched
 * from the entity again on every read. GetSourceObject hands the entity back, which
 * ElectricalDiffPairsDataObject.RemoveConstraintSet matches to remove the set.
 */
using Melnotro.Designer.InteractiveProperties.DataModel;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.Integration.IPP.Features;
using ConstraintsManager.Contracts.Integration.IPP.Pages;


namespace InteractiveProperties.Providers.CSTR.DataModel.Wrappers;

internal class ElectricalDiffPairsConstraintSetWrapper : BaseWrapper, IElectricalDiffPairsConstraintSetWrapper
{
    public ElectricalDiffPairsConstraintSetWrapper(object wrappedObject) : base(wrappedObject)
    {
    }

    public ElectricalDiffPairsConstraintSetWrapper(string emptyValue) : base(emptyValue)
    {
    }

    public IElectricalDiffPairsConstraintSetEntity WrappedObject => base.WrappedObject as IElectricalDiffPairsConstraintSetEntity;
    /// <summary>
    /// Name and SetType tolerate a missing entity, and SetType then falls back to
    /// ElectricalDiffPairs.
    /// </summary>
    public string Name => WrappedObject?.GetName();
    public ConstraintSetType SetType => WrappedObject?.GetSetType() ?? ConstraintSetType.ElectricalDiffPairs;
    public object GetSourceObject() => WrappedObject;
    /// <summary>
    /// This and the value properties below call the entity directly and so need a wrapped entity of
    /// this type.
    /// </summary>
    public bool IsValidForCurrentBoard => WrappedObject.IsValidForCurrentBoard();
    public string MinImpedance => WrappedObject.MinImpedance();
    public string MaxImpedance => WrappedObject.MaxImpedance();
    public string MinDiffPair => WrappedObject.MinDiffPair();
    public string PrefDiffPair => WrappedObject.PrefDiffPair();
    public string MaxDiffPair => WrappedObject.MaxDiffPair();
    public string MinDiffPairGap => WrappedObject.MinDiffPairGap();
    public string PrefDiffPairGap => WrappedObject.PrefDiffPairGap();
    public string MaxDiffPairGap => WrappedObject.MaxDiffPairGap();
    public string MaxUncoupledLength => WrappedObject.MaxUncoupledLength();
    public string Tolerance => WrappedObject.Tolerance();
}
