/*
 * Read-only view of an electrical nets constraint set: topology, impedance, length and delay
 * limits, via and stub limits, routing layers and tolerances as strings, plus unit and layer
 * flags.
 */
namespace InteractiveProperties.Providers.CSTR.DataModel.Wrappers
{
    public interface IElectricalNetsConstraintSetWrapper
    {
        string Topology { get; }

        string MinImpedance { get; }

        string MaxImpedance { get; }

        string MinTotalLength { get; }

        string MaxTotalLength { get; }

        string MinTotalDelay { get; }

        string MaxTotalDelay { get; }

        bool UseLengthDelayUnits { get; }

        string MaxViaCount { get; }

        string MaxStubLength { get; }

        string RoutingLayers { get; }

        string MaxViaStubLength { get; }

        string BackDrillOverSize { get; }

        string MinusTolerance { get; }

        string PlusTolerance { get; }

        bool UseTopLayer { get; }

        bool UseBotLayer { get; }

        /// <summary>
        /// ElectricalNetsDataObject.RemoveConstraintSet casts this result to
        /// IElectricalNetsConstraintSetEntity, and any other type makes the removal do nothing.
        /// </summary>
        object GetSourceObject();
    }
}
