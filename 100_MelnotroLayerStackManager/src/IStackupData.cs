/*
 * Stackup-wide data: read-only realistic-ratio, type and symmetry flags, and a settable roughness
 * model with its two factors, copper resistance, via plating thickness, ambient temperature and
 * temperature rise. It also holds read-only Guid-keyed lists of stacks, impedance profiles,
 * branches and stack templates, plus transmission lines keyed by TransmissionLineId.
 */
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.LayerStackManager
{
    public interface IStackupData
    {
        bool RealisticRatio { get; }

        StackupType Type { get; }

        bool IsSymmetric { get; }

        RoughnessModelType RoughnessModelType { get; set; }

        LengthValue RoughnessFactorModelSR { get; set; }

        RelativePercentValue RoughnessFactorModelRF { get; set; }

        ElectricResistanceValue CopperResistance { get; set; }

        LengthValue ViaPlatingThickness { get; set; }

        TemperatureValue AmbientTemperature { get; set; }

        TemperatureValue TemperatureRise { get; set; }

        IReadOnlyHashedList<System.Guid, ILayerStackData> Stacks { get; }

        IReadOnlyHashedList<System.Guid, IImpedanceProfileData> ImpedanceProfiles { get; }

        IReadOnlyHashedList<System.Guid, IBranchData> Branches { get; }

        IReadOnlyHashedList<System.Guid, ILayerStackData> StackTemplates { get; }

        IReadOnlyHashedCollection<TransmissionLineId, ITransmissionLineData> TransmissionLines { get; }
    }
}
