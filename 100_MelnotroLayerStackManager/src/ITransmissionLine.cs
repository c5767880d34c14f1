/*
 * Adds an impedance calculator configuration and two nullable electric layer counts to
 * transmission line data.
 */
using Melnotro.ImpedanceCalculator;

namespace Melnotro.LayerStackManager
{
    public interface ITransmissionLine : ITransmissionLineData
    {
        TLConfig TLConfig { get; }

        int? ElectricLayersToTopRef { get; }

        int? ElectricLayersToBottomRef { get; }
    }
}
