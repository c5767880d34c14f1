/*
 * Wraps a pin-pair constraint set entity, exposing only its name and set type, plus the entity
 * itself through GetSourceObject.
 */
using Melnotro.Designer.InteractiveProperties.DataModel;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.Integration.IPP.Features;
using ConstraintsManager.Contracts.Integration.IPP.Pages;


namespace InteractiveProperties.Providers.CSTR.DataModel.Wrappers;

internal class ElectricalPinPairsConstraintSetWrapper : BaseWrapper, IElectricalPinPairsConstraintSetWrapper
{
    public ElectricalPinPairsConstraintSetWrapper(object wrappedObject) : base(wrappedObject)
    {
    }

    public ElectricalPinPairsConstraintSetWrapper(string emptyValue) : base(emptyValue)
    {
    }

    public IElectricalPinPairsConstraintSetEntity WrappedObject => base.WrappedObject as IElectricalPinPairsConstraintSetEntity;
    public string Name => WrappedObject?.GetName();
    /// <summary>
    /// With no entity of this type, Name is null and SetType falls back to ElectricalPinPairs.
    /// </summary>
    public ConstraintSetType SetType => WrappedObject?.GetSetType() ?? ConstraintSetType.ElectricalPinPairs;
    public object GetSourceObject() => WrappedObject;
}
