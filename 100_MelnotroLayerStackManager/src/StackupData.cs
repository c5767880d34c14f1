/*
 * The root content of a stackup. It holds the stackup type, calculation settings seeded from
 * StackupDefaultSettings, and keyed collections of stacks, impedance profiles, branches,
 * transmission lines and stack templates. Each public collection is created once and cannot be
 * replaced. The explicit interface members expose the same collections as read-only views typed to
 * the interfaces. Transmission lines are kept in a HashedCollection under a composite key, not in
 * a Guid-keyed list.
 */
using System;

using Melnotro.ImpedanceCalculator;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Extensions;
using Melnotro.LayerStackManager.Services;

using static System.FormattableString;

namespace Melnotro.LayerStackManager
{
	public class StackupData : IStackupData
	{
		public StackupType Type { get; set; }

		[Obsolete("This field using only for backward compatibility")]
		public bool IsSymmetric { get; set; }

		/// <summary>
		/// Defaults to true; the other settings below start from StackupDefaultSettings.
		/// </summary>
		public bool RealisticRatio { get; set; } = true;
		public RoughnessModelType RoughnessModelType { get; set; } = StackupDefaultSettings.RoughnessModelType;
		/// <summary>
		/// A new LengthValue is built from the default's Value and Unit, while
		/// RoughnessFactorModelRF passes the default straight to its constructor.
		/// </summary>
		public Data.Dimensional.LengthValue RoughnessFactorModelSR { get; set; } = new Data.Dimensional.LengthValue(StackupDefaultSettings.MinimumRoughnessFactorModelSR.Value, StackupDefaultSettings.MinimumRoughnessFactorModelSR.Unit);
		public Data.Dimensional.RelativePercentValue RoughnessFactorModelRF { get; set; } = new Data.Dimensional.RelativePercentValue(StackupDefaultSettings.RoughnessFactorModelRF);
		public Data.Dimensional.ElectricResistanceValue CopperResistance { get; set; } = new Data.Dimensional.ElectricResistanceValue(StackupDefaultSettings.CopperResistance.Value, StackupDefaultSettings.CopperResistance.Unit);
		public Data.Dimensional.LengthValue ViaPlatingThickness { get; set; } = new Data.Dimensional.LengthValue(StackupDefaultSettings.ViaPlatingThickness.Value, StackupDefaultSettings.ViaPlatingThickness.Unit);
		public Data.Dimensional.TemperatureValue AmbientTemperature { get; set; } = new Data.Dimensional.TemperatureValue(StackupDefaultSettings.AmbientTemperature.Value, StackupDefaultSettings.AmbientTemperature.Unit);
		public Data.Dimensional.TemperatureValue TemperatureRise { get; set; } = new Data.Dimensional.TemperatureValue(StackupDefaultSettings.TemperatureRise.Value, StackupDefaultSettings.TemperatureRise.Unit);

		//-----------------------------------------------------------------------------------------------------------

		IReadOnlyHashedList<Guid, ILayerStackData>
			IStackupData.Stacks => Stacks.AsGeneralizedReadOnlyHashedList<Guid, LayerStackData, ILayerStackData>();

		IReadOnlyHashedList<Guid, IImpedanceProfileData>
			IStackupData.ImpedanceProfiles =>
			ImpedanceProfiles.AsGeneralizedReadOnlyHashedList<Guid, ImpedanceProfileData, IImpedanceProfileData>();

		IReadOnlyHashedList<Guid, IBranchData> IStackupData.Branches =>
			Branches.AsGeneralizedReadOnlyHashedList<Guid, BranchData, IBranchData>();

		/// <summary>
		/// Each read wraps the live TransmissionLines collection in a read-only view typed to
		/// ITransmissionLineData.
		/// </summary>
		IReadOnlyHashedCollection<TransmissionLineId, ITransmissionLineData> IStackupData.TransmissionLines =>
			TransmissionLines.AsGeneralizedReadOnlyHashedCollection<TransmissionLineId, TransmissionLineData,
				ITransmissionLineData>();

		IReadOnlyHashedList<Guid, ILayerStackData> IStackupData.StackTemplates =>
			StackTemplates.AsGeneralizedReadOnlyHashedList<Guid, LayerStackData, ILayerStackData>();

		//-----------------------------------------------------------------------------------------------------------

		public HashedList<Guid, LayerStackData> Stacks { get; } =
			new HashedList<Guid, LayerStackData>(ls => ls.Id);

		public HashedList<Guid, ImpedanceProfileData> ImpedanceProfiles { get; } =
			new HashedList<Guid, ImpedanceProfileData>(ip => ip.Id);

		public HashedList<Guid, BranchData> Branches { get; } =
			new HashedList<Guid, BranchData>(br => br.Id);

		/// <summary>
		/// Keyed by TransmissionLineId, which combines profile, layer and stack, so the three Ids
		/// together identify an entry.
		/// </summary>
		public HashedCollection<TransmissionLineId, TransmissionLineData> TransmissionLines { get; } =
			new HashedCollection<TransmissionLineId, TransmissionLineData>(tl => tl.Id);

		/// <summary>
		/// Templates use the same LayerStackData type as Stacks but are kept in a separate list.
		/// </summary>
		public HashedList<Guid, LayerStackData> StackTemplates { get; } =
			new HashedList<Guid, LayerStackData>(ls => ls.Id);
	}
}
