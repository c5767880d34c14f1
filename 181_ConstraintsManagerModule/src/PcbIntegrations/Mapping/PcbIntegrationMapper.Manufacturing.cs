/*
 * Registers paired converters between the module's manufacturing and mask rule data models and the
 * PCB editor's rule objects, as part of the PcbIntegrationMapper partial class. For each rule
 * type, a data-to-PCB handler writes the data object's values onto the PCB rule and a PCB-to-data
 * handler reads them back into the data object. Most handlers are lambdas that cast the constraint
 * to one specific PCB rule interface and call its SetState_ or GetState_ members. Lengths go out
 * through PcbHelper.ToPcbCoords and come back as a mil count multiplied by Length.Mil, while
 * angles, percents and flags are cast or copied directly. The two Create methods only register
 * delegates; no conversion happens until a registered handler is invoked.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Clearance;
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules.PCBSpecific;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Repositories.Rules;
using ConstraintsManager.Contracts.Repositories.Stackup;
using ConstraintsManager.Module.DataModels.Rules;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Rules.Clearance;
using ConstraintsManager.Module.DataModels.Rules.Layer;
using ConstraintsManager.Module.DataModels.Rules.Manufacturing;
using ConstraintsManager.Module.DataModels.Rules.Mask;
using ConstraintsManager.Module.DataModels.Rules.PCBSpecific;
using ConstraintsManager.Module.DataModels.Rules.RoutingTopology;
using ConstraintsManager.Module.DataModels.Rules.SMD;
using ConstraintsManager.Module.DataModels.Stackup;
using ConstraintsManager.Module.PcbIntegrations.Queries;
using ConstraintsManager.Module.PcbIntegrations.Repositories.Rules.Routing;
using ConstraintsManager.Module.Services;
using PcbInterfaces = PCBInterfaces;

namespace ConstraintsManager.Module.PcbIntegrations.Mapping
{
    // provide mapping functions that define how to transform PCB rule type data into DataModel data and vice versa
    internal partial class PcbIntegrationMapper
    {
        // create mappings for manufacturing rules
        private static void CreateManufacturingRuleTypeMapping()
        {
            // acute angle
            RegisterDataToPcbMapping<AcuteAngleData>((data, constraint, provider) =>
            {
                // The direct cast throws InvalidCastException if the constraint passed in is not
                // an acute angle rule, so this handler depends on being picked only for
                // AcuteAngleData; every other handler here makes the same kind of cast.
                var rule = (RT_PCB.IPCB_AcuteAngle)constraint;

                // The angle goes to the PCB as a plain double, and the read handler turns that
                // double back into an AngleDegreeValue by casting.
                rule.SetState_Minimum((double)data.MinimumAngle);
                rule.SetState_CheckTracksOnly(data.CheckTracksOnly);

                (rule as RT_PCB.IPCB_Rule1)?.SetState_Priority(data.Priority);
            });

            RegisterPcbToDataMapping<AcuteAngleData>((constraint, data, provider) =>
            {
                var rule = (RT_PCB.IPCB_AcuteAngle)constraint;

                // Priority is read straight from the rule, but the write handler sets it only when
                // the rule also implements IPCB_Rule1; otherwise the as-cast yields null and the
                // priority write is skipped without error.
                data.Priority = rule.Priority();
                data.MinimumAngle = (AngleDegreeValue)rule.GetState_Minimum();
                data.CheckTracksOnly = rule.GetState_CheckTracksOnly();
            });

            // minimum annular ring
            RegisterDataToPcbMapping<MinimumAnnularRingData>((data, constraint, provider) =>
            {
                var rule = (RT_PCB.IPCB_MinimumAnnularRing)constraint;

                // ToPcbCoords turns the Length into the PCB's internal coordinate value stored as
                // the ring minimum.
                rule.SetState_Minimum(PcbHelper.ToPcbCoords(data.Thickness));

                (rule as RT_PCB.IPCB_Rule1)?.SetState_Priority(data.Priority);
            });

            RegisterPcbToDataMapping<MinimumAnnularRingData>((constraint, data, provider) =>
            {
                var rule = (RT_PCB.IPCB_MinimumAnnularRing)constraint;

                data.Priority = rule.Priority();
                // The stored coordinate is first expressed in mils and then scaled by Length.Mil;
                // for example, a minimum that CoordToMils reports as 10 becomes 10 * Length.Mil in
                // the data object.
                data.Thickness = PcbHelper.CoordToMils(rule.GetState_Minimum()) * Length.Mil;
            });

            // hole size
            RegisterDataToPcbMapping<HoleSizeData>((data, constraint, provider) =>
            {
                var rule = (RT_PCB.IPCB_MaxMinHoleSizeConstraintEx)constraint;

                // Only the limit pair for the chosen method is written, so the other pair on the
                // PCB rule keeps whatever value it already held.
                if (data.MeasurementMethod == HoleSizeMeasurementMethod.Absolute)
                {
                    rule.SetState_MinLimit(PcbHelper.ToPcbCoords(data.Minimum));
                    rule.SetState_MaxLimit(PcbHelper.ToPcbCoords(data.Maximum));
                    // The AbsoluteValues flag is what the read handler tests to decide which pair
                    // to load, so it has to match the pair written just above.
                    rule.SetState_AbsoluteValues(true);
                }
                else
                {
                    // The percent values are narrowed to float for the PCB setter.
                    rule.SetState_MinPercent((float)data.MinimumPercents.Value);
                    rule.SetState_MaxPercent((float)data.MaximumPercents.Value);
                    rule.SetState_AbsoluteValues(false);
                }
                (rule as RT_PCB.IPCB_Rule1)?.SetState_Priority(data.Priority);
            });

            RegisterPcbToDataMapping<HoleSizeData>((constraint, data, provider) =>
            {
                var rule = (RT_PCB.IPCB_MaxMinHoleSizeConstraintEx)constraint;

                // Only the active pair is copied into the data object; the fields of the other
                // pair keep the values they had before this call.
                if (rule.GetState_AbsoluteValues())
                {
                    data.Minimum = PcbHelper.CoordToMils(rule.GetState_MinLimit()) * Length.Mil;
                    data.Maximum = PcbHelper.CoordToMils(rule.GetState_MaxLimit()) * Length.Mil;
                    data.MeasurementMethod = HoleSizeMeasurementMethod.Absolute;
                }
                else
                {
                    data.MinimumPercents = (RelativePercentValue)rule.GetState_MinPercent();
                    data.MaximumPercents = (RelativePercentValue)rule.GetState_MaxPercent();
                    data.MeasurementMethod = HoleSizeMeasurementMethod.Relative;
                }
                data.Priority = rule.Priority();
            });

            // hole to hole
            RegisterDataToPcbMapping<HoleToHoleClearanceData>((data, constraint, provider) =>
            {
                var rule = (RT_PCB.IPCB_HoleToHoleClearanceRule)constraint;

                rule.SetState_Gap(PcbHelper.ToPcbCoords(data.Clearance));
                // The stacked micro via flag is copied as a plain boolean, with no conversion in
                // either direction.
                rule.SetState_AllowStackedMicroVias(data.AllowStackedMicroVia);

                (rule as RT_PCB.IPCB_Rule1)?.SetState_Priority(data.Priority);
            });

            RegisterPcbToDataMapping<HoleToHoleClearanceData>((constraint, data, provider) =>
            {
                var rule = (RT_PCB.IPCB_HoleToHoleClearanceRule)constraint;

                data.Priority = rule.Priority();
                data.Clearance = PcbHelper.CoordToMils(rule.GetState_Gap()) * Length.Mil;
                data.AllowStackedMicroVia = rule.GetState_AllowStackedMicroVias();
            });

            // minimum solder mask sliver
            RegisterDataToPcbMapping<MinimumSolderMaskSliverData>((data, constraint, provider) =>
            {
                var rule = (RT_PCB.IPCB_MinimumSolderMaskSliverRule)constraint;
                
                // The sliver width is converted to PCB coordinates the same way as the other
                // length rules in this method.
                rule.SetState_MinSolderMaskSliver(PcbHelper.ToPcbCoords(data.Sliver));

                (rule as RT_PCB.IPCB_Rule1)?.SetState_Priority(data.Priority);
            });

            RegisterPcbToDataMapping<MinimumSolderMaskSliverData>((constraint, data, provider) =>
            {
                var rule = (RT_PCB.IPCB_MinimumSolderMaskSliverRule)constraint;

                data.Priority = rule.Priority();
                data.Sliver = PcbHelper.CoordToMils(rule.GetState_MinSolderMaskSliver()) * Length.Mil;
            });

            // silk to solder mask clearance
            RegisterDataToPcbMapping<SilkToSolderMaskClearanceData>((data, constraint, provider) =>
            {
                var rule = (RT_PCB.IPCB_SilkToSolderMaskClearanceRule)constraint;

                rule.SetState_SilkToMaskGap(PcbHelper.ToPcbCoords(data.Clearance));
                // The PCB keeps only a boolean, so any mode other than ExposedCopper is written as
                // false.
                rule.SetState_IsClearanceToExposedCopper(data.Mode == ClearanceCheckingMode.ExposedCopper);

                (rule as RT_PCB.IPCB_Rule1)?.SetState_Priority(data.Priority);
            });

            RegisterPcbToDataMapping<SilkToSolderMaskClearanceData>((constraint, data, provider) =>
            {
                var rule = (RT_PCB.IPCB_SilkToSolderMaskClearanceRule)constraint;

                data.Priority = rule.Priority();
                data.Clearance = PcbHelper.CoordToMils(rule.GetState_SilkToMaskGap()) * Length.Mil;
                // Because the flag has two states, a mode written as anything other than
                // ExposedCopper reads back as SolderMask.
                data.Mode = rule.GetState_IsClearanceToExposedCopper()
                    ? ClearanceCheckingMode.ExposedCopper
                    : ClearanceCheckingMode.SolderMask;
            });

            // silk to silk clearance
            RegisterDataToPcbMapping<SilkToSilkClearanceData>((data, constraint, provider) =>
            {
                var rule = (RT_PCB.IPCB_SilkToSilkClearanceRule)constraint;

                // The silk to silk gap is a single length with no mode or side flags.
                rule.SetState_SilkToSilkClearance(PcbHelper.ToPcbCoords(data.Clearance));

                (rule as RT_PCB.IPCB_Rule1)?.SetState_Priority(data.Priority);
            });

            RegisterPcbToDataMapping<SilkToSilkClearanceData>((constraint, data, provider) =>
            {
                var rule = (RT_PCB.IPCB_SilkToSilkClearanceRule)constraint;

                data.Priority = rule.Priority();
                data.Clearance = PcbHelper.CoordToMils(rule.GetState_SilkToSilkClearance()) * Length.Mil;
            });

            // net antennae data
            RegisterDataToPcbMapping<NetAntennaeData>((data, constraint, provider) =>
            {
                var rule = (RT_PCB.IPCB_CheckNetAntennaeRule)constraint;

                // The antenna tolerance is a length, converted to PCB coordinates like the
                // clearances above.
                rule.SetState_NetAntennaeTolerance(PcbHelper.ToPcbCoords(data.Tolerance));

                (rule as RT_PCB.IPCB_Rule1)?.SetState_Priority(data.Priority);
            });

            RegisterPcbToDataMapping<NetAntennaeData>((constraint, data, provider) =>
            {
                var rule = (RT_PCB.IPCB_CheckNetAntennaeRule)constraint;

                data.Priority = rule.Priority();
                data.Tolerance = PcbHelper.CoordToMils(rule.GetState_NetAntennaeTolerance()) * Length.Mil;
            });

            // board outline clearance data
            // The two bodies are PcbIntegrationMapper.Clearance's, under that file's names (this file's
            // names, MapBoardOutlineClearanceRuleToData and MapDataToBoardOutlineClearanceRule,
            // are another version's for the same pair).
            RegisterDataToPcbMapping<BoardOutlineClearanceData>(MapBoardToBoardOutlineClearanceConstraint);
            // This pair is registered with named methods instead of inline lambdas, keeping the
            // same data-to-PCB then PCB-to-data order as every other pair in this method.
            RegisterPcbToDataMapping<BoardOutlineClearanceData>(MapBoardOutlineClearanceConstraintToBoard);

            // layer pairs data
            RegisterDataToPcbMapping<LayerPairsData>((data, constraint, provider) =>
            {
                var rule = (RT_PCB.IPCB_LayerPairsRule)constraint;

                // Only the enforce flag is mapped for layer pairs.
                rule.SetState_EnforceLayerPairs(data.EnforceLayerPairSettings);

                (rule as RT_PCB.IPCB_Rule1)?.SetState_Priority(data.Priority);
            });

            RegisterPcbToDataMapping<LayerPairsData>((constraint, data, provider) =>
            {
                var rule = (RT_PCB.IPCB_LayerPairsRule)constraint;

                data.Priority = rule.Priority();
                data.EnforceLayerPairSettings = rule.GetState_EnforceLayerPairs();
            });
        }

        // create mappings for mask rules
        private static void CreateMaskRuleTypeMapping()
        {
            // Paste mask expansion can be held either as a fixed length or as a percentage, and
            // the UsePercents flag selects which one applies.
            RegisterDataToPcbMapping<PasteMaskExpansionData>((data, constraint, provider) =>
            {
                var rule = (RT_PCB.IPCB_PasteMaskExpansionRule)constraint;

                rule.SetState_UsePaste(data.UsePaste);
                // The percent flag is written whatever the mode, so the PCB rule always knows
                // which of the two values below is active.
                rule.SetState_UsePercent(data.UsePercents);
                rule.SetState_THPadUseTopPaste(data.UseTopPaste);
                rule.SetState_THPadUseBottomPaste(data.UseBottomPaste);
                // Only one of Percent or Expansion is written, so the inactive value on the PCB
                // rule keeps its earlier setting.
                if (data.UsePercents)
                {
                    rule.SetState_Percent(data.Percents.Value);
                }
                else
                {
                    rule.SetState_Expansion(PcbHelper.ToPcbCoords(data.Expansion));
                }

                (rule as RT_PCB.IPCB_Rule1)?.SetState_Priority(data.Priority);
            });

            RegisterPcbToDataMapping<PasteMaskExpansionData>((constraint, data, provider) =>
            {
                var rule = (RT_PCB.IPCB_PasteMaskExpansionRule)constraint;

                data.Priority = rule.Priority();
                // Unlike the write side, both the expansion and the percent are read no matter
                // what UsePercents says, so the data object always holds both values.
                data.Expansion = PcbHelper.CoordToMils(rule.GetState_Expansion()) * Length.Mil;
                data.UsePaste = rule.GetState_UsePaste();
                data.UsePercents = rule.GetState_UsePercent();
                data.Percents = (RelativePercentValue)rule.GetState_Percent();
                data.UseTopPaste = rule.GetState_THPadUseTopPaste();
                data.UseBottomPaste = rule.GetState_THPadUseBottomPaste();
            });

            RegisterDataToPcbMapping<SolderMaskExpansionData>((data, constraint, provider) =>
            {
                var rule = (RT_PCB.IPCB_SolderMaskExpansionRule)constraint;

                // Top and bottom expansions are both written even when they are linked, so the
                // bottom value on the PCB always follows data.Bottom.
                rule.SetState_Expansion(PcbHelper.ToPcbCoords(data.Top));
                rule.SetState_ExpansionBottom(PcbHelper.ToPcbCoords(data.Bottom));
                rule.SetState_FromHoleEdge(data.FromHoleEdge);
                rule.SetState_IsTenting_Top(data.TentingTop);
                rule.SetState_IsTenting_Bottom(data.TentingBottom);
                // The data model records whether the sides are linked, while the PCB records
                // whether they are separate, so the flag is inverted on the way out.
                rule.SetState_UseSeparateExpansions(!data.TopAndBottomLinked);

                (rule as RT_PCB.IPCB_Rule1)?.SetState_Priority(data.Priority);
            });

            RegisterPcbToDataMapping<SolderMaskExpansionData>((constraint, data, provider) =>
            {
                var rule = (RT_PCB.IPCB_SolderMaskExpansionRule)constraint;

                data.Priority = rule.Priority();
                data.Top = PcbHelper.CoordToMils(rule.GetState_Expansion()) * Length.Mil;
                data.Bottom = PcbHelper.CoordToMils(rule.GetState_ExpansionBottom()) * Length.Mil;
                data.FromHoleEdge = rule.GetState_FromHoleEdge();
                data.TentingTop = rule.GetState_IsTenting_Top();
                data.TentingBottom = rule.GetState_IsTenting_Bottom();
                // The same inversion in reverse: separate expansions on the PCB mean
                // TopAndBottomLinked is false.
                data.TopAndBottomLinked = !rule.GetState_UseSeparateExpansions();
            });
        }
    }
}
