/*
 * Exposes an IStackup through the IStackupData interface. Type, IsSymmetric and the five
 * collections read through to the wrapped stackup on every access. The roughness, copper, plating
 * and temperature settings and RealisticRatio are copied once when the adapter is built, and can
 * then be changed on the adapter without touching the stackup.
 */
using System;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Extensions;
using Melnotro.LayerStackManager;

namespace Melnotro.LayerStackManager.Module.IppIntegration.Adapters;

public class StackupAdapter(IStackup stackup) : IStackupData
{
    public StackupType Type => stackup.Type;
    public bool IsSymmetric => stackup?.IsSymmetric ?? false;
    /// <summary>
    /// Property initializers run at construction, so later changes to the stackup are not seen by
    /// these settings.
    /// </summary>
    public RoughnessModelType RoughnessModelType { get; set; } = stackup.RoughnessModelType;
    public LengthValue RoughnessFactorModelSR { get; set; } = stackup.RoughnessFactorModelSR;
    public RelativePercentValue RoughnessFactorModelRF { get; set; } = stackup.RoughnessFactorModelRF;
    public bool RealisticRatio { get; set; } = stackup.RealisticRatio;
    public ElectricResistanceValue CopperResistance { get; set; } = stackup.CopperResistance;
    public LengthValue ViaPlatingThickness { get; set; } = stackup.ViaPlatingThickness;
    public TemperatureValue AmbientTemperature { get; set; } = stackup.AmbientTemperature;
    public TemperatureValue TemperatureRise { get; set; } = stackup.TemperatureRise;
    /// <summary>
    /// Each access wraps the stackup's Guid-keyed collection again, presenting its ILayerStack
    /// items as ILayerStackData.
    /// </summary>
    public IReadOnlyHashedList<Guid, ILayerStackData> Stacks => stackup.Stacks.AsGeneralizedReadOnlyHashedList<Guid, ILayerStack, ILayerStackData>();
    public IReadOnlyHashedList<Guid, IImpedanceProfileData> ImpedanceProfiles => stackup.ImpedanceProfiles.AsGeneralizedReadOnlyHashedList<Guid, IImpedanceProfile, IImpedanceProfileData>();
    public IReadOnlyHashedList<Guid, IBranchData> Branches => stackup.Branches.AsGeneralizedReadOnlyHashedList<Guid, IBranch, IBranchData>();
    public IReadOnlyHashedList<Guid, ILayerStackData> StackTemplates => stackup.StackTemplates.AsGeneralizedReadOnlyHashedList<Guid, ILayerStack, ILayerStackData>();
    public IReadOnlyHashedCollection<TransmissionLineId, ITransmissionLineData> TransmissionLines => stackup.TransmissionLines.AsGeneralizedReadOnlyHashedCollection<TransmissionLineId, ITransmissionLine, ITransmissionLineData>();
}
