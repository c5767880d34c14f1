/*
 * Wraps an electrical-nets constraint set entity for binding. Topology, impedance, length and
 * delay limits, via and stub limits, routing layers, back-drill size, tolerances and the layer
 * flags are each fetched from the entity on every read, with nothing cached.
 */
using Melnotro.Designer.InteractiveProperties.DataModel;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.Integration.IPP.Features;
using ConstraintsManager.Contracts.Integration.IPP.Pages;


namespace InteractiveProperties.Providers.CSTR.DataModel.Wrappers;

internal class ElectricalNetsConstraintSetWrapper : BaseWrapper, IElectricalNetsConstraintSetWrapper
{
    public ElectricalNetsConstraintSetWrapper(object wrappedObject) : base(wrappedObject)
    {
    }

    public ElectricalNetsConstraintSetWrapper(string emptyValue) : base(emptyValue)
    {
    }

    /// <summary>
    /// Yields null when the wrapped object is not an IElectricalNetsConstraintSetEntity.
    /// </summary>
    public IElectricalNetsConstraintSetEntity WrappedObject => base.WrappedObject as IElectricalNetsConstraintSetEntity;
    public bool IsValidForCurrentBoard => WrappedObject.IsValidForCurrentBoard();
    public string Name => WrappedObject?.GetName();
    /// <summary>
    /// Only Name and SetType check for null, and SetType then reports ElectricalNets; the remaining
    /// value properties call the entity directly and need it present.
    /// </summary>
    public ConstraintSetType SetType => WrappedObject?.GetSetType() ?? ConstraintSetType.ElectricalNets;
    public string Topology => WrappedObject.Topology();
    public string MinImpedance => WrappedObject.MinImpedance();
    public string MaxImpedance => WrappedObject.MaxImpedance();
    public string MinTotalLength => WrappedObject.MinTotalLength();
    public string MaxTotalLength => WrappedObject.MaxTotalLength();
    public string MinTotalDelay => WrappedObject.MinTotalDelay();
    public string MaxTotalDelay => WrappedObject.MaxTotalDelay();
    public bool UseLengthDelayUnits => WrappedObject.UseLengthDelayUnits();
    public string MaxViaCount => WrappedObject.MaxViaCount();
    public string MaxStubLength => WrappedObject.MaxStubLength();
    public string RoutingLayers => WrappedObject.RoutingLayers();
    public string MaxViaStubLength => WrappedObject.MaxViaStubLength();
    public string BackDrillOverSize => WrappedObject.BackDrillOverSize();
    public string MinusTolerance => WrappedObject.MinusTolerance();
    public string PlusTolerance => WrappedObject.PlusTolerance();
    public bool UseTopLayer => WrappedObject.UseTopLayer();
    public bool UseBotLayer => WrappedObject.UseBotLayer();
    /// <summary>
    /// Returns the typed entity, or null for a wrapped object of any other type.
    /// </summary>
    public object GetSourceObject() => WrappedObject;
}
