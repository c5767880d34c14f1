/*
 * Registers paired converters between the module's signal-integrity rule data objects and the
 * matching PCB constraint interfaces. For each rule data type, a data-to-PCB delegate casts the
 * constraint to its specific interface and writes the values, and a PCB-to-data delegate reads
 * them back together with the constraint's priority. Units are fixed where the data crosses: times
 * are in nanoseconds, voltages in volts and impedances in ohms. Priority flows only from the PCB
 * into the data, never the other way.
 */
using Melnotro.ConstraintsManager.Implementation.Rules;
using RT_PCB;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations.Mapping
{
    public partial class PcbIntegrationMapper
    {
        /// <summary>
        /// Only registers delegates and does nothing else; each rule data type gets one write
        /// delegate and one read delegate, and each pair must cast to the same PCB interface so
        /// that a written rule can be read back.
        /// </summary>
        private static void CreateSignalIntegrityRuleTypeMapping()
        {
            // ── Models ──────────────────────────────────────────────────────────────

            RegisterDataToPcbMapping<SignalStimulusData>((data, constraint, provider) =>
            {
                // The cast throws InvalidCastException if the constraint passed with
                // SignalStimulusData is not a signal stimulus, so the caller must pair each data
                // type with its own constraint kind.
                IPCB_SignalStimulus signalStimulus = (IPCB_SignalStimulus)constraint;

                // There is no default case, so a Kind outside these three leaves the constraint's
                // existing kind untouched instead of failing.
                switch (data.Kind)
                {
                    case StimulusKind.NotDriven:
                        signalStimulus.SetState_Kind(TStimulusType.eStimulus_NotDriven);
                        break;
                    case StimulusKind.Pulse:
                        signalStimulus.SetState_Kind(TStimulusType.eStimulus_Pulse);
                        break;
                    case StimulusKind.Periodic:
                        signalStimulus.SetState_Kind(TStimulusType.eStimulus_Periodic);
                        break;
                }

                // Anything other than High, including any further SignalLevelKind value, is
                // written as Low.
                signalStimulus.SetState_Level(
                    data.StartLevel == SignalLevelKind.High ? TSignalLevel.eSigLevel_High : TSignalLevel.eSigLevel_Low);
                // The setters take bare numbers, so each time is first converted to nanoseconds
                // and only its Value is passed; a value already in nanoseconds passes through
                // unchanged.
                signalStimulus.SetState_StartTime(data.StartTime.ConvertTo(TimeUnit.Nanosecond).Value);
                signalStimulus.SetState_StopTime(data.StopTime.ConvertTo(TimeUnit.Nanosecond).Value);
                signalStimulus.SetState_PeriodTime(data.PeriodTime.ConvertTo(TimeUnit.Nanosecond).Value);
            });

            RegisterPcbToDataMapping<SignalStimulusData>((constraint, data, provider) =>
            {
                IPCB_SignalStimulus signalStimulus = (IPCB_SignalStimulus)constraint;

                // Priority is copied into InternalPriority with a cast to uint; the write delegate
                // above never sets it, so priority is owned by the PCB side.
                data.InternalPriority = (uint)signalStimulus.Priority();

                // A stimulus kind other than these three leaves data.Kind at whatever it held
                // before this call.
                switch (signalStimulus.GetState_Kind())
                {
                    case TStimulusType.eStimulus_NotDriven:
                        data.Kind = StimulusKind.NotDriven;
                        break;
                    case TStimulusType.eStimulus_Pulse:
                        data.Kind = StimulusKind.Pulse;
                        break;
                    case TStimulusType.eStimulus_Periodic:
                        data.Kind = StimulusKind.Periodic;
                        break;
                }

                // Mirrors the write side: only High maps to High and every other level becomes
                // Low.
                data.StartLevel = signalStimulus.GetState_Level() == TSignalLevel.eSigLevel_High
                    ? SignalLevelKind.High
                    : SignalLevelKind.Low;
                // The raw numbers are taken to be nanoseconds, wrapped in a TimeValue and then
                // explicitly cast to TimeNanosecondValue, the type assigned to the data's time
                // properties.
                data.StartTime = (TimeNanosecondValue)new TimeValue(signalStimulus.GetState_StartTime(), TimeUnit.Nanosecond);
                data.StopTime = (TimeNanosecondValue)new TimeValue(signalStimulus.GetState_StopTime(), TimeUnit.Nanosecond);
                data.PeriodTime = (TimeNanosecondValue)new TimeValue(signalStimulus.GetState_PeriodTime(), TimeUnit.Nanosecond);
            });

            // Overshoot and undershoot rules each carry a single voltage limit, and all four pairs
            // below follow the same convert-to-volts pattern.
            RegisterDataToPcbMapping<OvershootFallingData>((data, constraint, provider) =>
            {
                IPCB_MaxOvershootFall maxOvershootFall = (IPCB_MaxOvershootFall)constraint;

                ElectricVoltageValue value = data.Maximum;
                // Converting before taking Value means a limit stored in any other voltage unit
                // reaches the PCB as its equivalent in volts.
                value = value.ConvertTo(ElectricVoltageUnit.Volt);
                maxOvershootFall.SetState_Maximum(value.Value);
            });

            RegisterPcbToDataMapping<OvershootFallingData>((constraint, data, provider) =>
            {
                IPCB_MaxOvershootFall maxOvershootFall = (IPCB_MaxOvershootFall)constraint;

                data.InternalPriority = (uint)maxOvershootFall.Priority();

                // Reading back always yields a value in volts, so a write followed by a read keeps
                // the magnitude but normalizes the unit to Volt.
                data.Maximum = new ElectricVoltageValue(maxOvershootFall.GetState_Maximum(),
                    ElectricVoltageUnit.Volt);
            });

            // Same as the falling overshoot pair, but cast to the rising-edge interface; mixing
            // the two interfaces would throw at the cast.
            RegisterDataToPcbMapping<OvershootRisingData>((data, constraint, provider) =>
            {
                IPCB_MaxOvershootRise maxOvershootRise = (IPCB_MaxOvershootRise)constraint;

                ElectricVoltageValue value = data.Maximum;
                value = value.ConvertTo(ElectricVoltageUnit.Volt);
                maxOvershootRise.SetState_Maximum(value.Value);
            });

            RegisterPcbToDataMapping<OvershootRisingData>((constraint, data, provider) =>
            {
                IPCB_MaxOvershootRise maxOvershootRise = (IPCB_MaxOvershootRise)constraint;

                data.InternalPriority = (uint)maxOvershootRise.Priority();

                data.Maximum =
                    new ElectricVoltageValue(maxOvershootRise.GetState_Maximum(), ElectricVoltageUnit.Volt);
            });

            // Undershoot limits are also stored as a Maximum in volts, just like the overshoot
            // ones.
            RegisterDataToPcbMapping<UndershootFallingData>((data, constraint, provider) =>
            {
                IPCB_MaxUndershootFall maxUndershootFall = (IPCB_MaxUndershootFall)constraint;

                ElectricVoltageValue value = data.Maximum;

                value = value.ConvertTo(ElectricVoltageUnit.Volt);
                maxUndershootFall.SetState_Maximum(value.Value);
            });

            RegisterPcbToDataMapping<UndershootFallingData>((constraint, data, provider) =>
            {
                IPCB_MaxUndershootFall maxUndershootFall = (IPCB_MaxUndershootFall)constraint;

                data.InternalPriority = (uint)maxUndershootFall.Priority();

                data.Maximum =
                    new ElectricVoltageValue(maxUndershootFall.GetState_Maximum(), ElectricVoltageUnit.Volt);
            });

            // Rising undershoot: same pattern, with its own interface.
            RegisterDataToPcbMapping<UndershootRisingData>((data, constraint, provider) =>
            {
                IPCB_MaxUndershootRise maxUndershootRise = (IPCB_MaxUndershootRise)constraint;

                ElectricVoltageValue value = data.Maximum;
                value = value.ConvertTo(ElectricVoltageUnit.Volt);
                maxUndershootRise.SetState_Maximum(value.Value);
            });

            RegisterPcbToDataMapping<UndershootRisingData>((constraint, data, provider) =>
            {
                IPCB_MaxUndershootRise maxUndershootRise = (IPCB_MaxUndershootRise)constraint;

                data.InternalPriority = (uint)maxUndershootRise.Priority();

                data.Maximum =
                    new ElectricVoltageValue(maxUndershootRise.GetState_Maximum(), ElectricVoltageUnit.Volt);
            });

            // Impedance carries two limits; one local is reused, first for the minimum and then
            // for the maximum, and nothing here checks that minimum is at most maximum.
            RegisterDataToPcbMapping<MaxMinImpedanceData>((data, constraint, provider) =>
            {
                IPCB_RuleMaxMinImpedance ruleMaxMinImpedance = (IPCB_RuleMaxMinImpedance)constraint;

                ElectricResistanceValue value = data.Minimum;
                // Both limits are converted to ohms independently, so they may arrive in different
                // units and still be written consistently.
                value = value.ConvertTo(ElectricResistanceUnit.Ohm);
                ruleMaxMinImpedance.SetState_Minimum(value.Value);

                value = data.Maximum;
                value = value.ConvertTo(ElectricResistanceUnit.Ohm);
                ruleMaxMinImpedance.SetState_Maximum(value.Value);
            });

            RegisterPcbToDataMapping<MaxMinImpedanceData>((constraint, data, provider) =>
            {
                IPCB_RuleMaxMinImpedance ruleMaxMinImpedance = (IPCB_RuleMaxMinImpedance)constraint;

                data.InternalPriority = (uint)ruleMaxMinImpedance.Priority();

                // Both limits come back in ohms whatever units the data held before.
                data.Minimum = new ElectricResistanceValue(ruleMaxMinImpedance.GetState_Minimum(),
                    ElectricResistanceUnit.Ohm);
                data.Maximum = new ElectricResistanceValue(ruleMaxMinImpedance.GetState_Maximum(),
                    ElectricResistanceUnit.Ohm);
            });

            // The signal top value rule has only a lower bound, stored as Minimum in volts.
            RegisterDataToPcbMapping<SignalTopValueData>((data, constraint, provider) =>
            {
                IPCB_RuleMinSignalTopValue ruleMinSignalTopValue = (IPCB_RuleMinSignalTopValue)constraint;

                ElectricVoltageValue value = data.Minimum;
                value = value.ConvertTo(ElectricVoltageUnit.Volt);
                ruleMinSignalTopValue.SetState_Minimum(value.Value);
            });

            RegisterPcbToDataMapping<SignalTopValueData>((constraint, data, provider) =>
            {
                IPCB_RuleMinSignalTopValue ruleMinSignalTopValue = (IPCB_RuleMinSignalTopValue)constraint;

                data.InternalPriority = (uint)ruleMinSignalTopValue.Priority();

                data.Minimum = new ElectricVoltageValue(ruleMinSignalTopValue.GetState_Minimum(),
                    ElectricVoltageUnit.Volt);
            });

            // The signal base value rule is the counterpart with only an upper bound, stored as
            // Maximum in volts.
            RegisterDataToPcbMapping<SignalBaseValueData>((data, constraint, provider) =>
            {
                IPCB_RuleMaxSignalBaseValue ruleMaxSignalBaseValue = (IPCB_RuleMaxSignalBaseValue)constraint;

                ElectricVoltageValue value = data.Maximum;
                value = value.ConvertTo(ElectricVoltageUnit.Volt);
                ruleMaxSignalBaseValue.SetState_Maximum(value.Value);
            });

            RegisterPcbToDataMapping<SignalBaseValueData>((constraint, data, provider) =>
            {
                IPCB_RuleMaxSignalBaseValue ruleMaxSignalBaseValue = (IPCB_RuleMaxSignalBaseValue)constraint;

                data.InternalPriority = (uint)ruleMaxSignalBaseValue.Priority();

                data.Maximum = new ElectricVoltageValue(ruleMaxSignalBaseValue.GetState_Maximum(),
                    ElectricVoltageUnit.Volt);
            });

            // Written inline with no local variable; the maximum flight time is sent as a
            // nanosecond number.
            RegisterDataToPcbMapping<FlightTimeRisingData>((data, constraint, provider) =>
            {
                ((IPCB_RuleFlightTime_RisingEdge)constraint).SetState_MaximumFlightTime(
                    data.Maximum.ConvertTo(TimeUnit.Nanosecond).Value);
            });

            RegisterPcbToDataMapping<FlightTimeRisingData>((constraint, data, provider) =>
            {
                IPCB_RuleFlightTime_RisingEdge ruleFlightTime_RisingEdge = (IPCB_RuleFlightTime_RisingEdge)constraint;

                data.InternalPriority = (uint)ruleFlightTime_RisingEdge.Priority();

                // The stored number is read as nanoseconds and cast to TimeNanosecondValue, the
                // same way as the stimulus times.
                data.Maximum = (TimeNanosecondValue)new TimeValue(ruleFlightTime_RisingEdge.GetState_MaximumFlightTime(),
                    TimeUnit.Nanosecond);
            });

            // Falling-edge flight time works the same way as the rising one, but uses its own
            // interface.
            RegisterDataToPcbMapping<FlightTimeFallingData>((data, constraint, provider) =>
            {
                ((IPCB_RuleFlightTime_FallingEdge)constraint).SetState_MaximumFlightTime(
                    data.Maximum.ConvertTo(TimeUnit.Nanosecond).Value);
            });

            RegisterPcbToDataMapping<FlightTimeFallingData>((constraint, data, provider) =>
            {
                IPCB_RuleFlightTime_FallingEdge ruleFlightTime_FallingEdge = (IPCB_RuleFlightTime_FallingEdge)constraint;

                data.InternalPriority = (uint)ruleFlightTime_FallingEdge.Priority();

                data.Maximum = (TimeNanosecondValue)new TimeValue(ruleFlightTime_FallingEdge.GetState_MaximumFlightTime(),
                    TimeUnit.Nanosecond);
            });

            // The maximum slope is handled as a time value converted with TimeUnit, not as a
            // voltage-per-time rate, so its number is in nanoseconds on both sides.
            RegisterDataToPcbMapping<SlopeRisingData>((data, constraint, provider) =>
            {
                ((IPCB_RuleMaxSlopeRisingEdge)constraint).SetState_MaxSlope(data.Maximum.ConvertTo(TimeUnit.Nanosecond)
                    .Value);
            });

            RegisterPcbToDataMapping<SlopeRisingData>((constraint, data, provider) =>
            {
                IPCB_RuleMaxSlopeRisingEdge ruleMaxSlopeRisingEdge = (IPCB_RuleMaxSlopeRisingEdge)constraint;

                data.InternalPriority = (uint)ruleMaxSlopeRisingEdge.Priority();

                // Reads the slope back as nanoseconds, the unit the write delegate used, so a
                // round trip keeps the magnitude.
                data.Maximum = (TimeNanosecondValue)new TimeValue(ruleMaxSlopeRisingEdge.GetState_MaxSlope(),
                    TimeUnit.Nanosecond);
            });

            // Falling-edge slope: same nanosecond handling as the rising edge.
            RegisterDataToPcbMapping<SlopeFallingData>((data, constraint, provider) =>
            {
                ((IPCB_RuleMaxSlopeFallingEdge)constraint).SetState_MaxSlope(data.Maximum
                    .ConvertTo(TimeUnit.Nanosecond).Value);
            });

            RegisterPcbToDataMapping<SlopeFallingData>((constraint, data, provider) =>
            {
                IPCB_RuleMaxSlopeFallingEdge ruleMaxSlopeFallingEdge = (IPCB_RuleMaxSlopeFallingEdge)constraint;

                data.InternalPriority = (uint)ruleMaxSlopeFallingEdge.Priority();

                data.Maximum = (TimeNanosecondValue)new TimeValue(ruleMaxSlopeFallingEdge.GetState_MaxSlope(),
                    TimeUnit.Nanosecond);
            });

            // Supply nets carry a single Voltage field rather than a minimum or maximum, converted
            // to volts like the other voltage rules.
            RegisterDataToPcbMapping<SupplyNetsData>((data, constraint, provider) =>
            {
                IPCB_RuleSupplyNets ruleSupplyNets = (IPCB_RuleSupplyNets)constraint;

                ElectricVoltageValue value = data.Voltage;
                value = value.ConvertTo(ElectricVoltageUnit.Volt);
                ruleSupplyNets.SetState_Voltage(value.Value);
            });

            RegisterPcbToDataMapping<SupplyNetsData>((constraint, data, provider) =>
            {
                IPCB_RuleSupplyNets ruleSupplyNets = (IPCB_RuleSupplyNets)constraint;

                data.InternalPriority = (uint)ruleSupplyNets.Priority();

                // The voltage is rebuilt in volts, which matches the unit used by the write
                // delegate above.
                data.Voltage = new ElectricVoltageValue(ruleSupplyNets.GetState_Voltage(),
                    ElectricVoltageUnit.Volt);
            });
        }
    }
}
