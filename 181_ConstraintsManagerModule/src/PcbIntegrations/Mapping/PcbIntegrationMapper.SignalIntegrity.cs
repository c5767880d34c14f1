/*
 * Registers paired converters between this module's signal-integrity rule data objects and the PCB
 * rule interfaces, with one lambda for each direction of each rule type. Each data-to-PCB lambda
 * casts the constraint to its specific PCB rule interface, converts unit-bearing values to fixed
 * units (nanoseconds, volts or ohms) and writes the raw numbers with SetState_ calls. Each
 * PCB-to-data lambda reads those raw numbers back and wraps them in value types tagged with the
 * same unit. Priority is written only when the constraint also implements IPCB_Rule1, but it is
 * read through Priority() on the specific interface. Every lambda receives a provider argument
 * that none of them uses.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Module.DataModels.Rules.SignalIntegrity;

namespace ConstraintsManager.Module.PcbIntegrations.Mapping
{
	internal partial class PcbIntegrationMapper
	{
		/// <summary>
		/// Makes two registrations per rule type, one in each direction. The explicit interface
		/// casts inside each lambda throw InvalidCastException if a constraint of the wrong rule
		/// kind is passed.
		/// </summary>
		private static void CreateSignalIntegrityRuleTypeMapping()
		{
			RegisterDataToPcbMapping<SignalStimulusData>((data, constraint, provider) =>
			{
				var dynamicConstraint = (RT_PCB.IPCB_SignalStimulus)constraint;

				// Only the three listed kinds are mapped, and there is no default branch. Any
				// other kind writes nothing, so the constraint keeps whatever kind it already had.
				switch (data.Kind)
				{
					case Contracts.DataModels.Rules.SignalIntegrity.StimulusKind.Logic0:
						dynamicConstraint.SetState_Kind(RT_PCB.TStimulusType.TSTIM_0);
						break;
					case Contracts.DataModels.Rules.SignalIntegrity.StimulusKind.Logic1:
						dynamicConstraint.SetState_Kind(RT_PCB.TStimulusType.TSTIM_1);
						break;
					case Contracts.DataModels.Rules.SignalIntegrity.StimulusKind.ClockPosedge:
						dynamicConstraint.SetState_Kind(RT_PCB.TStimulusType.TSTIM_CLK_POS_EDGE);
						break;
				}
				// Any start level other than High is written as LEVEL_LOW.
				dynamicConstraint.SetState_Level(data.StartLevel == Contracts.DataModels.Rules.SignalIntegrity.SignalLevelKind.High
					? RT_PCB.TSignalLevel.LEVEL_HIGH
					: RT_PCB.TSignalLevel.LEVEL_LOW);
				// ConvertTo normalises the time before Value takes the bare number. For example, a
				// start time of 2 microseconds is written as 2000.
				dynamicConstraint.SetState_StartTime(data.StartTime.ConvertTo(TimeUnit.Nanoseconds).Value);
				dynamicConstraint.SetState_StopTime(data.StopTime.ConvertTo(TimeUnit.Nanoseconds).Value);
				dynamicConstraint.SetState_PeriodTime(data.PeriodTime.ConvertTo(TimeUnit.Nanoseconds).Value);
				// If the constraint does not implement IPCB_Rule1, the priority is not written and
				// the PCB rule keeps its existing priority.
				if (constraint is RT_PCB.IPCB_Rule1 constraint1)
					constraint1.SetState_Priority(data.Priority);
			});

			RegisterPcbToDataMapping<SignalStimulusData>((constraint, data, provider) =>
			{
				var dynamicConstraint = (RT_PCB.IPCB_SignalStimulus)constraint;
				// Priority is read from the stimulus interface itself, not through IPCB_Rule1 as
				// on the write path.
				data.Priority = dynamicConstraint.Priority();
				// A PCB kind outside these three cases leaves data.Kind unchanged, so the data
				// object keeps its previous or default kind.
				switch (dynamicConstraint.GetState_Kind())
				{
					case RT_PCB.TStimulusType.TSTIM_0:
						data.Kind = Contracts.DataModels.Rules.SignalIntegrity.StimulusKind.Logic0;
						break;
					case RT_PCB.TStimulusType.TSTIM_1:
						data.Kind = Contracts.DataModels.Rules.SignalIntegrity.StimulusKind.Logic1;
						break;
					case RT_PCB.TStimulusType.TSTIM_CLK_POS_EDGE:
						data.Kind = Contracts.DataModels.Rules.SignalIntegrity.StimulusKind.ClockPosedge;
						break;
				}

				// Any level other than LEVEL_HIGH reads back as Low, which matches the write
				// path's treatment of Low.
				data.StartLevel = dynamicConstraint.GetState_Level() == RT_PCB.TSignalLevel.LEVEL_HIGH
					? Contracts.DataModels.Rules.SignalIntegrity.SignalLevelKind.High
					: Contracts.DataModels.Rules.SignalIntegrity.SignalLevelKind.Low;
				// The PCB's raw numbers are taken as nanoseconds, wrapped in a TimeValue and then
				// explicitly converted to TimeNanosecondValue. A stored 2000 therefore reads back
				// as 2000 ns, which mirrors the write conversion.
				data.StartTime = (TimeNanosecondValue)new TimeValue(dynamicConstraint.GetState_StartTime(), TimeUnit.Nanoseconds);
				data.StopTime = (TimeNanosecondValue)new TimeValue(dynamicConstraint.GetState_StopTime(), TimeUnit.Nanoseconds);
				data.PeriodTime = (TimeNanosecondValue)new TimeValue(dynamicConstraint.GetState_PeriodTime(), TimeUnit.Nanoseconds);

			});

			RegisterDataToPcbMapping<OvershootFallingData>((data, constraint, provider) =>
			{
				// The overshoot, undershoot, signal top and signal base rules all exchange one
				// voltage limit in volts, plus the priority.
				var dynamicConstraint = (RT_PCB.IPCB_MaxOvershootFall)constraint;
				// A maximum given in millivolts is scaled here. For example, 500 mV is written as
				// 0.5.
				dynamicConstraint.SetState_Maximum(data.Maximum.ConvertTo(ElectricVoltageUnit.Volts).Value);
				if (constraint is RT_PCB.IPCB_Rule1 constraint1)
					constraint1.SetState_Priority(data.Priority);
			});

			RegisterPcbToDataMapping<OvershootFallingData>((constraint, data, provider) =>
			{
				var dynamicConstraint = (RT_PCB.IPCB_MaxOvershootFall)constraint;
				data.Priority = dynamicConstraint.Priority();
				// The stored number is interpreted as volts, the same unit used when writing.
				data.Maximum = new ElectricVoltageValue(dynamicConstraint.GetState_Maximum(), ElectricVoltageUnit.Volts);
				if (constraint is RT_PCB.IPCB_Rule1 constraint1)
					constraint1.SetState_Priority(data.Priority);
			});

			RegisterDataToPcbMapping<OvershootRisingData>((data, constraint, provider) =>
			{
				// Mirrors the falling-edge overshoot mapping, but targets the rising-edge
				// interface.
				var dynamicConstraint = (RT_PCB.IPCB_MaxOvershootRise)constraint;
				dynamicConstraint.SetState_Maximum(data.Maximum.ConvertTo(ElectricVoltageUnit.Volts).Value);
				if (constraint is RT_PCB.IPCB_Rule1 constraint1)
					constraint1.SetState_Priority(data.Priority);
			});

			RegisterPcbToDataMapping<OvershootRisingData>((constraint, data, provider) =>
			{
				// Reads back only the priority and the maximum in volts.
				var dynamicConstraint = (RT_PCB.IPCB_MaxOvershootRise)constraint;
				data.Priority = dynamicConstraint.Priority();
				data.Maximum = new ElectricVoltageValue(dynamicConstraint.GetState_Maximum(), ElectricVoltageUnit.Volts);
			});

			RegisterDataToPcbMapping<UndershootFallingData>((data, constraint, provider) =>
			{
				// Undershoot limits are stored as a maximum in volts, the same as the overshoot
				// limits.
				var dynamicConstraint = (RT_PCB.IPCB_MaxUndershootFall)constraint;
				dynamicConstraint.SetState_Maximum(data.Maximum.ConvertTo(ElectricVoltageUnit.Volts).Value);
				if (constraint is RT_PCB.IPCB_Rule1 constraint1)
					constraint1.SetState_Priority(data.Priority);
			});

			RegisterPcbToDataMapping<UndershootFallingData>((constraint, data, provider) =>
			{
				var dynamicConstraint = (RT_PCB.IPCB_MaxUndershootFall)constraint;
				data.Priority = dynamicConstraint.Priority();
				data.Maximum = new ElectricVoltageValue(dynamicConstraint.GetState_Maximum(), ElectricVoltageUnit.Volts);
			});

			RegisterDataToPcbMapping<UndershootRisingData>((data, constraint, provider) =>
			{
				// Rising-edge counterpart of the falling-edge undershoot mapping, with the same
				// volt conversion.
				var dynamicConstraint = (RT_PCB.IPCB_MaxUndershootRise)constraint;
				dynamicConstraint.SetState_Maximum(data.Maximum.ConvertTo(ElectricVoltageUnit.Volts).Value);
				if (constraint is RT_PCB.IPCB_Rule1 constraint1)
					constraint1.SetState_Priority(data.Priority);
			});

			RegisterPcbToDataMapping<UndershootRisingData>((constraint, data, provider) =>
			{
				var dynamicConstraint = (RT_PCB.IPCB_MaxUndershootRise)constraint;
				data.Priority = dynamicConstraint.Priority();
				data.Maximum = new ElectricVoltageValue(dynamicConstraint.GetState_Maximum(), ElectricVoltageUnit.Volts);
			});

			// Impedance Max Min

			RegisterDataToPcbMapping<MaxMinImpedanceData>((data, constraint, provider) =>
			{
				// For impedance, the priority is set before the limits. The other mappings set it
				// after the limit.
				var dynamicConstraint = (RT_PCB.IPCB_RuleMaxMinImpedance)constraint;
				if (constraint is RT_PCB.IPCB_Rule1 constraint1)
					constraint1.SetState_Priority(data.Priority);
				// Both limits are written in ohms. For example, a minimum of 0.05 kilohm becomes
				// 50. Minimum is written before maximum.
				dynamicConstraint.SetState_Minimum(data.Minimum.ConvertTo(ElectricResistanceUnit.Ohm).Value);
				dynamicConstraint.SetState_Maximum(data.Maximum.ConvertTo(ElectricResistanceUnit.Ohm).Value);
			});

			RegisterPcbToDataMapping<MaxMinImpedanceData>((constraint, data, provider) =>
			{
				var dynamicConstraint = (RT_PCB.IPCB_RuleMaxMinImpedance)constraint;
				data.Priority = dynamicConstraint.Priority();
				// Both limits are read as ohms, so values given in other units on the way in come
				// back in ohms.
				data.Minimum = new ElectricResistanceValue(dynamicConstraint.GetState_Minimum(), ElectricResistanceUnit.Ohm);
				data.Maximum = new ElectricResistanceValue(dynamicConstraint.GetState_Maximum(), ElectricResistanceUnit.Ohm);
			});

			RegisterDataToPcbMapping<SignalTopValueData>((data, constraint, provider) =>
			{
				// This rule holds a minimum rather than a maximum. It is the only voltage rule
				// here that uses SetState_Minimum.
				var dynamicConstraint = (RT_PCB.IPCB_RuleMinSignalTopValue)constraint;
				dynamicConstraint.SetState_Minimum(data.Minimum.ConvertTo(ElectricVoltageUnit.Volts).Value);
				if (constraint is RT_PCB.IPCB_Rule1 constraint1)
					constraint1.SetState_Priority(data.Priority);
			});

			RegisterPcbToDataMapping<SignalTopValueData>((constraint, data, provider) =>
			{
				var dynamicConstraint = (RT_PCB.IPCB_RuleMinSignalTopValue)constraint;
				data.Priority = dynamicConstraint.Priority();
				data.Minimum = new ElectricVoltageValue(dynamicConstraint.GetState_Minimum(), ElectricVoltageUnit.Volts);
			});

			RegisterDataToPcbMapping<SignalBaseValueData>((data, constraint, provider) =>
			{
				// The base-value rule stores a maximum in volts, the same as the overshoot limits.
				var dynamicConstraint = (RT_PCB.IPCB_RuleMaxSignalBaseValue)constraint;
				dynamicConstraint.SetState_Maximum(data.Maximum.ConvertTo(ElectricVoltageUnit.Volts).Value);
				if (constraint is RT_PCB.IPCB_Rule1 constraint1)
					constraint1.SetState_Priority(data.Priority);
			});

			RegisterPcbToDataMapping<SignalBaseValueData>((constraint, data, provider) =>
			{
				var dynamicConstraint = (RT_PCB.IPCB_RuleMaxSignalBaseValue)constraint;
				data.Priority = dynamicConstraint.Priority();
				data.Maximum = new ElectricVoltageValue(dynamicConstraint.GetState_Maximum(), ElectricVoltageUnit.Volts);
			});

			RegisterDataToPcbMapping<FlightTimeRisingData>((data, constraint, provider) =>
			{
				// The maximum flight time is exchanged in nanoseconds through the dedicated
				// MaximumFlightTime accessors.
				var dynamicConstraint = (RT_PCB.IPCB_RuleFlightTime_RisingEdge)constraint;
				dynamicConstraint.SetState_MaximumFlightTime(data.Maximum.ConvertTo(TimeUnit.Nanoseconds).Value);
				if (constraint is RT_PCB.IPCB_Rule1 constraint1)
					constraint1.SetState_Priority(data.Priority);
			});

			RegisterPcbToDataMapping<FlightTimeRisingData>((constraint, data, provider) =>
			{
				var dynamicConstraint = (RT_PCB.IPCB_RuleFlightTime_RisingEdge)constraint;
				data.Priority = dynamicConstraint.Priority();
				// The raw flight time is wrapped as nanoseconds and converted to
				// TimeNanosecondValue, the same way as the stimulus times.
				data.Maximum = (TimeNanosecondValue)new TimeValue(dynamicConstraint.GetState_MaximumFlightTime(), TimeUnit.Nanoseconds);
			});

			RegisterDataToPcbMapping<FlightTimeFallingData>((data, constraint, provider) =>
			{
				// Falling-edge counterpart of the rising flight-time mapping, with identical unit
				// handling.
				var dynamicConstraint = (RT_PCB.IPCB_RuleFlightTime_FallingEdge)constraint;
				dynamicConstraint.SetState_MaximumFlightTime(data.Maximum.ConvertTo(TimeUnit.Nanoseconds).Value);
				if (constraint is RT_PCB.IPCB_Rule1 constraint1)
					constraint1.SetState_Priority(data.Priority);
			});

			RegisterPcbToDataMapping<FlightTimeFallingData>((constraint, data, provider) =>
			{
				var dynamicConstraint = (RT_PCB.IPCB_RuleFlightTime_FallingEdge)constraint;
				data.Priority = dynamicConstraint.Priority();
				data.Maximum = (TimeNanosecondValue)new TimeValue(dynamicConstraint.GetState_MaximumFlightTime(), TimeUnit.Nanoseconds);
			});

			RegisterDataToPcbMapping<SlopeRisingData>((data, constraint, provider) =>
			{
				// The slope limit is carried as a time value and written in nanoseconds through
				// SetState_MaxSlope.
				var dynamicConstraint = (RT_PCB.IPCB_RuleMaxSlopeRisingEdge)constraint;
				dynamicConstraint.SetState_MaxSlope(data.Maximum.ConvertTo(TimeUnit.Nanoseconds).Value);
				if (constraint is RT_PCB.IPCB_Rule1 constraint1)
					constraint1.SetState_Priority(data.Priority);
			});

			RegisterPcbToDataMapping<SlopeRisingData>((constraint, data, provider) =>
			{
				var dynamicConstraint = (RT_PCB.IPCB_RuleMaxSlopeRisingEdge)constraint;
				data.Priority = dynamicConstraint.Priority();
				// The slope is read back as a nanosecond time value, which mirrors the conversion
				// on the write path.
				data.Maximum = (TimeNanosecondValue)new TimeValue(dynamicConstraint.GetState_MaxSlope(), TimeUnit.Nanoseconds);
			});

			RegisterDataToPcbMapping<SlopeFallingData>((data, constraint, provider) =>
			{
				// Falling-edge slope mapping, identical to the rising-edge version except for the
				// interface it casts to.
				var dynamicConstraint = (RT_PCB.IPCB_RuleMaxSlopeFallingEdge)constraint;
				dynamicConstraint.SetState_MaxSlope(data.Maximum.ConvertTo(TimeUnit.Nanoseconds).Value);
				if (constraint is RT_PCB.IPCB_Rule1 constraint1)
					constraint1.SetState_Priority(data.Priority);
			});

			RegisterPcbToDataMapping<SlopeFallingData>((constraint, data, provider) =>
			{
				var dynamicConstraint = (RT_PCB.IPCB_RuleMaxSlopeFallingEdge)constraint;
				data.Priority = dynamicConstraint.Priority();
				data.Maximum = (TimeNanosecondValue)new TimeValue(dynamicConstraint.GetState_MaxSlope(), TimeUnit.Nanoseconds);
			});

			RegisterDataToPcbMapping<SupplyNetsData>((data, constraint, provider) =>
			{
				// A supply net carries a single voltage rather than a limit, written in volts.
				var dynamicConstraint = (RT_PCB.IPCB_RuleSupplyNets)constraint;
				dynamicConstraint.SetState_Voltage(data.Voltage.ConvertTo(ElectricVoltageUnit.Volts).Value);
				if (constraint is RT_PCB.IPCB_Rule1 constraint1)
					constraint1.SetState_Priority(data.Priority);
			});

			RegisterPcbToDataMapping<SupplyNetsData>((constraint, data, provider) =>
			{
				var dynamicConstraint = (RT_PCB.IPCB_RuleSupplyNets)constraint;
				data.Priority = dynamicConstraint.Priority();
				// The supply voltage comes back in volts, whatever unit it was supplied in
				// originally.
				data.Voltage = new ElectricVoltageValue(dynamicConstraint.GetState_Voltage(), ElectricVoltageUnit.Volts);
			});
		}
	}

}
