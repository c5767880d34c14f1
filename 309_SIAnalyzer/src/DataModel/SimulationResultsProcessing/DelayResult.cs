/*
 * Holds the signal delay of one result section: its own delay, the delay accumulated before it,
 * and whether the signal runs reversed. Each section-type constructor derives the own delay from
 * the section's L and C values and builds the matching section key. The copy constructor shifts
 * the start time so that sections can be chained along a path.
 */
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.SectionKeys;
using SIAnalyzer.DataModel.SimulationResultsProcessing.Interfaces;
using SIAnalyzer.Engine.Keysight.SectionKeys;
using System;

namespace SIAnalyzer.DataModel.SimulationResultsProcessing;

class DelayResult : IDelayResultInternal
{
	[JsonConstructor]
	public DelayResult(double startDelaySec, double ownDelaySec, bool signalDirectionIsReversed, IResultSectionKey resultSectionKey)
	{
		StartDelaySec = startDelaySec;
		OwnDelaySec = ownDelaySec;
		SignalDirectionIsReversed = signalDirectionIsReversed;
		ResultSectionKey = resultSectionKey;
	}

	/// <summary>
	/// The value named characteristicImpedance is 1/sqrt(L*C), so dividing the length by it gives
	/// length*sqrt(L*C). For example, L=2.5e-7 and C=1e-10 give a square root of 5e-9, and a length
	/// of 0.1 gives 5e-10. StartDelaySec and SignalDirectionIsReversed keep their defaults of 0 and
	/// false, as in the other section constructors.
	/// </summary>
	public DelayResult(ILineSection lineSection, ISimulationResult simResult)
	{
		double characteristicImpedance = 1 / (Math.Sqrt(lineSection.LineSectionResult.L * lineSection.LineSectionResult.C));
		double length = lineSection.LineSectionModel.Length;
		OwnDelaySec = length / characteristicImpedance;
		ResultSectionKey = new ResultSectionKeyBase(lineSection, simResult);
	}

	/// <summary>
	/// isNegative selects the second line's length and marks the key for that leg; otherwise the
	/// first line's length is used.
	/// </summary>
	public DelayResult(ICoupledLineSection coupledLineSection, bool isNegative, ISimulationResult simResult)
	{
		var rlgc = coupledLineSection.CoupledLineSectionResult.Rlgc2;
		var l = rlgc.L0 - rlgc.L1;  // Convert L_eff to equivalent single line form
		var c = rlgc.C0 - rlgc.C1;  // Convert C_eff to equivalent single line form

		var characteristicImpedance = 1 / (Math.Sqrt(l * c));
		var length = isNegative
			? coupledLineSection.CoupledLineSectionModel.LineLength2
			: coupledLineSection.CoupledLineSectionModel.LineLength1;
		OwnDelaySec = length / characteristicImpedance;
		ResultSectionKey = new ResultSectionKeyCoupled(coupledLineSection, isNegative, simResult);
	}

	/// <summary>
	/// Unlike the line sections, no length factor is applied: the delay is sqrt(L*C) of the via
	/// result itself.
	/// </summary>
	public DelayResult(IViaSubSection viaSubSection, ISimulationResult simResult)
	{
		OwnDelaySec = Math.Sqrt(viaSubSection.ViaSectionResult.L * viaSubSection.ViaSectionResult.C); // sqrt(L * C)
		ResultSectionKey = new ResultSectionKeyViaSub(viaSubSection, simResult);
	}

	/// <summary>
	/// Only the start moves; own delay, direction and key are taken over, so EndDelaySec moves by
	/// the same amount.
	/// </summary>
	public DelayResult(DelayResult other, double additionalStartDelay)
	{
		StartDelaySec = other.StartDelaySec + additionalStartDelay;
		OwnDelaySec = other.OwnDelaySec;
		SignalDirectionIsReversed = other.SignalDirectionIsReversed;
		ResultSectionKey = other.ResultSectionKey;
	}

	public double StartDelaySec { get; internal set; }
	/// <summary>
	/// This value is derived from the other two and is not serialized; the JSON constructor takes
	/// only the start and own delays.
	/// </summary>
	[JsonIgnore]
	public double EndDelaySec => StartDelaySec + OwnDelaySec;
	public double OwnDelaySec { get; }
	public bool SignalDirectionIsReversed { get; set; }
	public IResultSectionKey ResultSectionKey { get; }
}
