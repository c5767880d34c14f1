/*
 * Registers paired converters between the module's high-speed rule data objects and the PCB rule
 * interfaces. For each data type, a writer copies data values onto a PCB rule and a reader fills
 * the data back from that rule. Lengths are written with PcbHelper.ToPCBCoords and read back with
 * CoordToMils multiplied by Length.Mil. Delays are exchanged as raw picosecond numbers. Readers
 * also copy the rule priority into InternalPriority. Each lambda casts its constraint argument to
 * one specific rule interface, so a constraint of another kind fails with an InvalidCastException.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.DataProviders;
using Melnotro.ConstraintsManager.Implementation.Constants;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Rules.SignalIntegrity;
using Melnotro.ConstraintsManager.Module.PcbIntegrations.Constants;
using Melnotro.Data.Dimensional;
using RT_PCB;
using Length = Melnotro.Data.Dimensional.Length;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations.Mapping
{
    public partial class PcbIntegrationMapper
    {
        /// <summary>
        /// Registers one writer and one reader for each of eight data types: back drilling,
        /// parallel segments, length, matched lengths, via count, stub length, vias under SMD and
        /// return path.
        /// </summary>
        private static void CreateHighSpeedRuleTypeMapping()
        {
            RegisterDataToPcbMapping<BackDrillingData>((data, constraint, provider) =>
            {
                // The cast needs a back-drilling rule. Any other constraint object throws here
                // before any state is written.
                IPCB_BackDrillingRule backDrillRule = (IPCB_BackDrillingRule)constraint;
                backDrillRule.SetState_UseTopLayer(data.UseTopLayer);
                backDrillRule.SetState_UseBottomLayer(data.UseBottomLayer);
                backDrillRule.SetState_MaxStubLength(PcbHelper.ToPCBCoords(data.StubLength));
                // The rule holds twice the data's OverSize, and the reader halves it again. For
                // example, an OverSize of 4 mil is written as the coordinates of 8 mil, and
                // reading divides that coordinate value by 2 before converting, which gives 4 mil
                // back.
                backDrillRule.SetState_BackDrillOverSize(PcbHelper.ToPCBCoords(data.OverSize) * 2);
                backDrillRule.SetState_BackDrillOverSizePositiveTolerance(PcbHelper.ToPCBCoords(data.TolerancePlus));
                backDrillRule.SetState_BackDrillOverSizeNegativeTolerance(PcbHelper.ToPCBCoords(data.ToleranceMinus));
            });

            RegisterPcbToDataMapping<BackDrillingData>((constraint, data, provider) =>
            {
                IPCB_BackDrillingRule backDrillRule = (IPCB_BackDrillingRule)constraint;
                data.InternalPriority = (uint)backDrillRule.Priority();
                data.UseTopLayer = backDrillRule.GetState_UseTopLayer();
                data.UseBottomLayer = backDrillRule.GetState_UseBottomLayer();
                // Coordinates are turned into a mil count and then scaled by Length.Mil, so the
                // data holds a dimensional Length rather than a bare number.
                data.StubLength = (CoordToMils(backDrillRule.GetState_MaxStubLength())) * Length.Mil;
                data.OverSize = (CoordToMils(backDrillRule.GetState_BackDrillOverSize() / 2)) * Length.Mil;
                data.TolerancePlus = (CoordToMils(backDrillRule.GetState_BackDrillOverSizePositiveTolerance())) * Length.Mil;
                data.ToleranceMinus = (CoordToMils(backDrillRule.GetState_BackDrillOverSizeNegativeTolerance())) * Length.Mil;
            });

            RegisterDataToPcbMapping<ParallelSegmentData>((data, constraint, provider) =>
            {
                IPCB_ParallelSegmentConstraint parallelSegmentConstraint = (IPCB_ParallelSegmentConstraint)constraint;
                // Only Adjacent and SameLayer are mapped. Any other CheckingType leaves the rule's
                // layer kind as it already was.
                switch (data.CheckingType)
                {
                    case LayerCheckingType.Adjacent:
                        parallelSegmentConstraint.SetState_LayerKind(TRuleLayerKind.eRuleAdjacentLayers);
                        break;
                    case LayerCheckingType.SameLayer:
                        parallelSegmentConstraint.SetState_LayerKind(TRuleLayerKind.eRuleSameLayers);
                        break;
                }
                // Gap and Limit are both lengths converted to PCB coordinates. The reader below
                // converts them back in the opposite order, with no effect on the values.
                parallelSegmentConstraint.SetState_Gap(PcbHelper.ToPCBCoords(data.Gap));
                parallelSegmentConstraint.SetState_Limit(PcbHelper.ToPCBCoords(data.Limit));
            });

            RegisterPcbToDataMapping<ParallelSegmentData>((constraint, data, provider) =>
            {
                IPCB_ParallelSegmentConstraint parallelSegmentConstraint = (IPCB_ParallelSegmentConstraint)constraint;
                // The reverse mapping accepts only the two layer kinds the writer can produce. Any
                // other layer kind on the rule throws ArgumentOutOfRangeException and stops the
                // read.
                data.CheckingType = parallelSegmentConstraint.GetState_LayerKind() switch
                {
                    TRuleLayerKind.eRuleAdjacentLayers => LayerCheckingType.Adjacent,
                    TRuleLayerKind.eRuleSameLayers => LayerCheckingType.SameLayer,
                    _ => throw new ArgumentOutOfRangeException()
                };
                data.InternalPriority = (uint)parallelSegmentConstraint.Priority();
                data.Limit = (CoordToMils(parallelSegmentConstraint.GetState_Limit())) * Length.Mil;
                data.Gap = (CoordToMils(parallelSegmentConstraint.GetState_Gap())) * Length.Mil;
            });

            RegisterDataToPcbMapping<LengthData>((data, constraint, provider) =>
            {
                IPCB_MaxMinLengthConstraint lengthConstraint = (IPCB_MaxMinLengthConstraint)constraint;
                lengthConstraint.SetState_MinLimit(PcbHelper.ToPCBCoords(data.Minimum));
                lengthConstraint.SetState_MaxLimit(PcbHelper.ToPCBCoords(data.Maximum));
                // Length limits and delay limits are both written whatever UseDelayUnits is set
                // to, so the rule keeps both sets of values next to the flag.
                lengthConstraint.SetState_UseDelayUnits(data.UseDelayUnits);
                // Delays are converted to picoseconds and passed as a bare number. The reader
                // relies on that unit when it rebuilds the TimeValue.
                lengthConstraint.SetState_MaxDelay(data.MaximumDelay.ConvertTo(TimeUnit.Picosecond).Value);
                lengthConstraint.SetState_MinDelay(data.MinimumDelay.ConvertTo(TimeUnit.Picosecond).Value);
            });

            RegisterPcbToDataMapping<LengthData>((constraint, data, provider) =>
            {
                IPCB_MaxMinLengthConstraint lengthConstraint = (IPCB_MaxMinLengthConstraint)constraint;
                data.InternalPriority = (uint)lengthConstraint.Priority();
                data.Minimum = (CoordToMils(lengthConstraint.GetState_MinLimit())) * Length.Mil;
                data.Maximum = (CoordToMils(lengthConstraint.GetState_MaxLimit())) * Length.Mil;
                data.UseDelayUnits = lengthConstraint.GetState_UseDelayUnits();
                // The stored number is wrapped as a picosecond TimeValue and then converted to
                // TimePicosecondValue, which matches the unit used on write.
                data.MaximumDelay = (TimePicosecondValue)new TimeValue(lengthConstraint.GetState_MaxDelay(), TimeUnit.Picosecond);
                data.MinimumDelay = (TimePicosecondValue)new TimeValue(lengthConstraint.GetState_MinDelay(), TimeUnit.Picosecond);
            });

            RegisterDataToPcbMapping<MatchedLengthsData>((data, constraint, provider) =>
            {
                IPCB_MatchedNetLengthsConstraint matchedNetLengthsConstraint = (IPCB_MatchedNetLengthsConstraint)constraint;
                // Tolerance is a length written in PCB coordinates. The delay tolerance on the
                // next lines is a separate value in picoseconds.
                matchedNetLengthsConstraint.SetState_Tolerance(PcbHelper.ToPCBCoords(data.Tolerance));
                matchedNetLengthsConstraint.SetState_UseDelayUnits(data.UseDelayUnits);
                matchedNetLengthsConstraint.SetState_DelayTolerance(data.Delay.ConvertTo(TimeUnit.Picosecond).Value);
                matchedNetLengthsConstraint.SetState_TargetSourceName(data.SourceTarget);
                // The two check flags are always set as opposites of each other.
                // WithinDiffPairLength set to true means checking nets within a pair, and false
                // means checking pair against pair.
                if (data.WithinDiffPairLength)
                {
                    matchedNetLengthsConstraint.Set_CheckNetsInDiffPair(true);
                    matchedNetLengthsConstraint.Set_CheckDiffPairVsDiffPair(false);
                }
                else
                {
                    matchedNetLengthsConstraint.Set_CheckNetsInDiffPair(false);
                    matchedNetLengthsConstraint.Set_CheckDiffPairVsDiffPair(true);
                }
            });

            RegisterPcbToDataMapping<MatchedLengthsData>((constraint, data, provider) =>
            {
                IPCB_MatchedNetLengthsConstraint matchedNetLengthsConstraint = (IPCB_MatchedNetLengthsConstraint)constraint;
                data.InternalPriority = (uint)matchedNetLengthsConstraint.Priority();
                data.Tolerance = (CoordToMils(matchedNetLengthsConstraint.GetState_Tolerance())) * Length.Mil;
                // Only CheckNetsInDiffPair is read back. A rule whose two flags were both set, or
                // both cleared, elsewhere maps to whatever this single flag says.
                data.WithinDiffPairLength = matchedNetLengthsConstraint.Get_CheckNetsInDiffPair();
                data.UseDelayUnits = matchedNetLengthsConstraint.GetState_UseDelayUnits();
                data.Delay = (TimePicosecondValue)new TimeValue(matchedNetLengthsConstraint.GetState_DelayTolerance(), TimeUnit.Picosecond);
                data.SourceTarget = matchedNetLengthsConstraint.GetState_TargetSourceName();
            });

            RegisterDataToPcbMapping<MaximumViaCountData>((data, constraint, provider) =>
            {
                IPCB_MaximumViaCountRule viaCountRule = (IPCB_MaximumViaCountRule)constraint;
                // The via count is a plain number, so it is passed through with no unit
                // conversion.
                viaCountRule.SetState_Limit(data.ViaCount);
            });

            RegisterPcbToDataMapping<MaximumViaCountData>((constraint, data, provider) =>
            {
                IPCB_MaximumViaCountRule viaCountRule = (IPCB_MaximumViaCountRule)constraint;
                data.InternalPriority = (uint)viaCountRule.Priority();
                // The limit read from the rule goes straight into ViaCount, again with no
                // conversion.
                data.ViaCount = viaCountRule.GetState_Limit();
            });

            RegisterDataToPcbMapping<StubLengthData>((data, constraint, provider) =>
            {
                IPCB_DaisyChainStubLengthConstraint stubLengthConstraint = (IPCB_DaisyChainStubLengthConstraint)constraint;
                // The stub length limit is a length and goes through the same coordinate
                // conversion as the other length fields.
                stubLengthConstraint.SetState_Limit(PcbHelper.ToPCBCoords(data.Length));
            });

            RegisterPcbToDataMapping<StubLengthData>((constraint, data, provider) =>
            {
                IPCB_DaisyChainStubLengthConstraint stubLengthConstraint = (IPCB_DaisyChainStubLengthConstraint)constraint;
                data.InternalPriority = (uint)stubLengthConstraint.Priority();
                // This reverses the write above: coordinates become mils, then a Length.
                data.Length = (CoordToMils(stubLengthConstraint.GetState_Limit())) * Length.Mil;
            });

            RegisterDataToPcbMapping<ViasUnderSMDData>((data, constraint, provider) =>
            {
                IPCB_ViasUnderSMDConstraint viasUnderSmdConstraint = (IPCB_ViasUnderSMDConstraint)constraint;
                // Allow maps straight onto the rule's boolean state.
                viasUnderSmdConstraint.SetState_Allowed(data.Allow);
            });

            RegisterPcbToDataMapping<ViasUnderSMDData>((constraint, data, provider) =>
            {
                IPCB_ViasUnderSMDConstraint viasUnderSmdConstraint = (IPCB_ViasUnderSMDConstraint)constraint;
                data.InternalPriority = (uint)viasUnderSmdConstraint.Priority();
                data.Allow = viasUnderSmdConstraint.GetState_Allowed();
            });

            RegisterDataToPcbMapping<ReturnPathData>((data, constraint, provider) =>
            {
                IPCB_ReturnPathRule returnPathRule = (IPCB_ReturnPathRule)constraint;
                returnPathRule.SetState_GapLimit(PcbHelper.ToPCBCoords(data.Gap));
                returnPathRule.SetState_UseAntiPads(data.ExcludePadOrViasVoids);
                // With no impedance selected, the rule's existing profile id is left unchanged
                // rather than cleared.
                if (data.Impedance != null) {
                    // The profile id is stored on the rule as a string. The reader turns it back
                    // into a Guid with PcbHelper.ToGuid for matching.
                    returnPathRule.SetState_ImpedanceProfileId(PcbHelper.ToPCBString(data.Impedance.Id));
                }
            });

            // Like the other readers, this one copies the rule priority into the data.
            RegisterPcbToDataMapping<ReturnPathData>((constraint, data, dataProvider) =>
            {
                IPCB_ReturnPathRule returnPathRule = (IPCB_ReturnPathRule)constraint;
                data.InternalPriority = (uint)returnPathRule.Priority();
                data.Gap = (CoordToMils(returnPathRule.GetState_GapLimit())) * Length.Mil;
                data.ExcludePadOrViasVoids = returnPathRule.GetState_UseAntiPads();
                // Impedances is refilled with the provider's whole impedance list, materialized
                // with ToList, so that the lookup below can pick the selected entry from it.
                data.Impedances = dataProvider.GetImpedances().ToList();
                string impedanceId = returnPathRule.GetState_ImpedanceProfileId();
                // A null profile id leaves data.Impedance as it was before the read.
                if (impedanceId != null)
                {
                    // The stored id is converted and compared against each entry's Id. If nothing
                    // matches, FirstOrDefault sets Impedance to null.
                    data.Impedance = data.Impedances?.FirstOrDefault(x => x.Id == PcbHelper.ToGuid(impedanceId));
                }
            });
        }
    }
}
