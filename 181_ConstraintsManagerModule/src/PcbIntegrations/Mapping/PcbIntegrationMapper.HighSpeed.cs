/*
 * Registers paired converters between the high-speed rule data objects and the PCB rule
 * interfaces, and fills default values for new rules. For each rule kind, a data-to-PCB lambda
 * casts the constraint to its specific rule interface and writes every field. Lengths go through
 * PcbHelper.ToPcbCoords, and delays are converted to raw picosecond numbers. A matching
 * PCB-to-data lambda reads the fields back, turning coordinates into mils times Length.Mil and
 * wrapping delays as picosecond values. Priority is written through an optional IPCB_Rule1 cast
 * and read with Priority(). The default helpers set return-path and matched-length defaults and
 * build the board-outline clearance matrix.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives.Shapes.Stackup;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Module.DataModels.Rules.HighSpeed;
using ConstraintsManager.Module.DataModels.Rules.Manufacturing;
using ConstraintsManager.Module.DataModels.Rules.Primitives;
using ConstraintsManager.Module.DataModels.Rules.Primitives.Shapes.Stackup;
using ConstraintsManager.Module.Enums.Rules;
using ConstraintsManager.Module.Helpers;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;

namespace ConstraintsManager.Module.PcbIntegrations.Mapping
{
    partial class PcbIntegrationMapper
    {
        /// <summary>
        /// Each region registers one pair of lambdas for a single data type, one per direction. A
        /// field written in one lambda but not read in its partner will not survive a round trip,
        /// so changes must be made to both. The third lambda argument is a data provider, and only
        /// the return-path reader uses it.
        /// </summary>
        private static void CreateHighSpeedRuleTypeMapping()
        {
            #region [ BackDrilling ]
            RegisterDataToPcbMapping<BackDrillingData>((data, constraint, _) =>
            {
                // The direct cast throws InvalidCastException if the constraint given for
                // BackDrillingData is not a back-drilling rule; the same holds for every other
                // pair in this method.
                var pcbData = (IPCB_BackDrillingRule)constraint;

                pcbData.SetState_UseTopLayer(data.UseTopLayer);
                pcbData.SetState_UseBottomLayer(data.UseBottomLayer);
                pcbData.SetState_MaxStubLength(PcbHelper.ToPcbCoords(data.StubLength));

                // The PCB side stores the oversize doubled, and the reader halves it before
                // converting. For example, an oversize of 2 mil is written as the coordinate value
                // of 4 mil, and reading divides that by 2 to get 2 mil back. The tolerances are
                // not doubled.
                pcbData.SetState_BackDrillOverSize(PcbHelper.ToPcbCoords(data.OverSize) * 2);
                pcbData.SetState_BackDrillOverSizePositiveTolerance(PcbHelper.ToPcbCoords(data.TolerancePlus));
                pcbData.SetState_BackDrillOverSizeNegativeTolerance(PcbHelper.ToPcbCoords(data.ToleranceMinus));

                (pcbData as IPCB_Rule1)?.SetState_Priority(data.Priority);
            });

            RegisterPcbToDataMapping<BackDrillingData>((constraint, data, _) =>
            {
                var pcbData = (IPCB_BackDrillingRule)constraint;

                data.Priority = pcbData.Priority();
                data.UseTopLayer = pcbData.GetState_UseTopLayer();
                data.UseBottomLayer = pcbData.GetState_UseBottomLayer();
                // Coordinates are turned into a mil count and then multiplied by Length.Mil to
                // give a dimensioned length; every length read in this method uses this pattern.
                data.StubLength = PcbHelper.CoordToMils(pcbData.GetState_MaxStubLength()) * Length.Mil;

                data.OverSize = PcbHelper.CoordToMils(pcbData.GetState_BackDrillOverSize() / 2) * Length.Mil;
                data.TolerancePlus = PcbHelper.CoordToMils(pcbData.GetState_BackDrillOverSizePositiveTolerance()) * Length.Mil;
                data.ToleranceMinus = PcbHelper.CoordToMils(pcbData.GetState_BackDrillOverSizeNegativeTolerance()) * Length.Mil;
            });
            #endregion

            #region [ ParallelSegment ]
            RegisterDataToPcbMapping<ParallelSegmentData>((data, constraint, _) =>
            {
                var pcbData = (IPCB_ParallelSegmentConstraint)constraint;

                // Only these two checking types are mapped, and any other CheckingType leaves the
                // PCB layer kind as it was.
                switch (data.CheckingType)
                {
                    case LayerCheckingType.SkipLayerCheck:
                        pcbData.SetState_LayerKind(TRuleLayerKind.eRoutingLayerKind_SkipLayerCheck);
                        break;
                    case LayerCheckingType.SkipNonSignalLayersCheck:
                        pcbData.SetState_LayerKind(TRuleLayerKind.eRoutingLayerKind_SkipNonSignalLayersCheck);
                        break;
                }

                pcbData.SetState_Gap(PcbHelper.ToPcbCoords(data.Gap));
                pcbData.SetState_Limit(PcbHelper.ToPcbCoords(data.Limit));

                (pcbData as IPCB_Rule1)?.SetState_Priority(data.Priority);
            });

            RegisterPcbToDataMapping<ParallelSegmentData>((constraint, data, _) =>
            {
                var pcbData = (IPCB_ParallelSegmentConstraint)constraint;

                // The reverse mapping is strict: any layer kind other than these two throws
                // ArgumentOutOfRangeException, which aborts reading the whole rule.
                switch (pcbData.GetState_LayerKind())
                {
                    case TRuleLayerKind.eRoutingLayerKind_SkipLayerCheck:
                        data.CheckingType = LayerCheckingType.SkipLayerCheck;

                        break;
                    case TRuleLayerKind.eRoutingLayerKind_SkipNonSignalLayersCheck:
                        data.CheckingType = LayerCheckingType.SkipNonSignalLayersCheck;

                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                data.Priority = pcbData.Priority();
                data.Limit = PcbHelper.CoordToMils(pcbData.GetState_Limit()) * Length.Mil;
                data.Gap = PcbHelper.CoordToMils(pcbData.GetState_Gap()) * Length.Mil;
            });
            #endregion

            #region [ Length ]
            RegisterDataToPcbMapping<LengthData>((data, constraint, _) =>
            {
                var pcbData = (IPCB_MaxMinLengthConstraint)constraint;

                pcbData.SetState_MinLimit(PcbHelper.ToPcbCoords(data.Minimum));
                pcbData.SetState_MaxLimit(PcbHelper.ToPcbCoords(data.Maximum));

                pcbData.SetState_UseDelayUnits(data.UseDelayUnits);
                // Delays are converted to picoseconds and only the bare number is passed, so the
                // PCB side has no unit of its own; the reader rebuilds a picosecond TimeValue from
                // that number.
                pcbData.SetState_MaxDelay(data.MaximumDelay.ConvertTo(TimeUnit.Picosecond).Value);
                pcbData.SetState_MinDelay(data.MinimumDelay.ConvertTo(TimeUnit.Picosecond).Value);

                (pcbData as IPCB_Rule1)?.SetState_Priority(data.Priority);
            });

            RegisterPcbToDataMapping<LengthData>((constraint, data, _) =>
            {
                var pcbData = (IPCB_MaxMinLengthConstraint)constraint;

                data.Priority = pcbData.Priority();
                data.Minimum = PcbHelper.CoordToMils(pcbData.GetState_MinLimit()) * Length.Mil;
                data.Maximum = PcbHelper.CoordToMils(pcbData.GetState_MaxLimit()) * Length.Mil;

                data.UseDelayUnits = pcbData.GetState_UseDelayUnits();
                // The picosecond TimeValue is cast to TimePicosecondValue to match the property
                // type; the minimum delay on the next line is read the same way.
                data.MaximumDelay = (TimePicosecondValue)new TimeValue(pcbData.GetState_MaxDelay(), TimeUnit.Picosecond);
                data.MinimumDelay = (TimePicosecondValue)new TimeValue(pcbData.GetState_MinDelay(), TimeUnit.Picosecond);
            });
            #endregion

            #region [ Match Lengths ]
            RegisterDataToPcbMapping<MatchedLengthsData>((data, constraint, _) =>
            {
                var pcbData = (IPCB_MatchedNetLengthsConstraint)constraint;

                pcbData.SetState_Tolerance(PcbHelper.ToPcbCoords(data.Tolerance));

                pcbData.SetState_UseDelayUnits(data.UseDelayUnits);
                // Delay tolerance is written whether or not UseDelayUnits is set, so both the
                // length and the delay tolerances are always stored.
                pcbData.SetState_DelayTolerance(data.Delay.ConvertTo(TimeUnit.Picosecond).Value);

                pcbData.SetState_TargetSourceName(data.SourceTarget);

                pcbData.SetState_PhaseMatching(data.PhaseMatching);
                pcbData.SetState_PhaseTolerance(PcbHelper.ToPcbCoords(data.PhaseTolerance));
                pcbData.SetState_PhaseDelayTolerance(data.PhaseDelayTolerance.ConvertTo(TimeUnit.Picosecond).Value);
                pcbData.SetState_PhaseDistance(PcbHelper.ToPcbCoords(data.PhaseDistance));

                // The flag picks one of two opposite checks. True checks the nets inside each
                // differential pair, and false checks pair against pair. The reader recovers the
                // flag from CheckNetsInDiffPair alone, so it relies on the two PCB settings
                // staying opposite.
                if (data.WithinDiffPairLength)
                {
                    pcbData.Set_CheckNetsInDiffPair(true);
                    pcbData.Set_CheckDiffPairVsDiffPair(false);
                }
                else
                {
                    pcbData.Set_CheckNetsInDiffPair(false);
                    pcbData.Set_CheckDiffPairVsDiffPair(true);
                }

                (pcbData as IPCB_Rule1)?.SetState_Priority(data.Priority);
            });

            RegisterPcbToDataMapping<MatchedLengthsData>((constraint, data, _) =>
            {
                var pcbData = (IPCB_MatchedNetLengthsConstraint)constraint;

                data.Priority = pcbData.Priority();
                data.Tolerance = PcbHelper.CoordToMils(pcbData.GetState_Tolerance()) * Length.Mil;
                data.WithinDiffPairLength = pcbData.Get_CheckNetsInDiffPair();

                data.UseDelayUnits = pcbData.GetState_UseDelayUnits();
                // The delay tolerance read here maps back to Delay, the value written from
                // Delay.ConvertTo in the writer.
                data.Delay = (TimePicosecondValue)new TimeValue(pcbData.GetState_DelayTolerance(), TimeUnit.Picosecond);

                data.SourceTarget = pcbData.GetState_TargetSourceName();

                data.PhaseMatching = pcbData.GetState_PhaseMatching();
                data.PhaseTolerance = PcbHelper.CoordToMils(pcbData.GetState_PhaseTolerance()) * Length.Mil;
                data.PhaseDelayTolerance = (TimePicosecondValue)new TimeValue(pcbData.GetState_PhaseDelayTolerance(),
                    TimeUnit.Picosecond);

                data.PhaseDistance = PcbHelper.CoordToMils(pcbData.GetState_PhaseDistance()) * Length.Mil;
            });

            #endregion

            #region [ MaximumViaCount ]
            RegisterDataToPcbMapping<MaximumViaCountData>((data, constraint, _) =>
            {
                var pcbData = (IPCB_MaximumViaCountRule)constraint;

                // The via limit is a plain count, so it is copied without any unit conversion in
                // both directions.
                pcbData.SetState_Limit(data.ViaCount);

                (pcbData as IPCB_Rule1)?.SetState_Priority(data.Priority);
            });

            RegisterPcbToDataMapping<MaximumViaCountData>((constraint, data, _) =>
            {
                var pcbData = (IPCB_MaximumViaCountRule)constraint;

                data.Priority = pcbData.Priority();
                data.ViaCount = pcbData.GetState_Limit();
            });
            #endregion

            #region [ StubLength ]
            RegisterDataToPcbMapping<StubLengthData>((data, constraint, _) =>
            {
                var pcbData = (IPCB_DaisyChainStubLengthConstraint)constraint;

                // The stub length limit is the only field besides priority and goes through the
                // usual coordinate conversion.
                pcbData.SetState_Limit(PcbHelper.ToPcbCoords(data.Length));
                (pcbData as IPCB_Rule1)?.SetState_Priority(data.Priority);
            });

            RegisterPcbToDataMapping<StubLengthData>((constraint, data, _) =>
            {
                var pcbData = (IPCB_DaisyChainStubLengthConstraint)constraint;

                data.Priority = pcbData.Priority();
                data.Length = PcbHelper.CoordToMils(pcbData.GetState_Limit()) * Length.Mil;
            });
            #endregion

            #region [ ViasUnderSMD ]

            RegisterDataToPcbMapping<ViasUnderSMDData>((data, constraint, _) =>
            {
                var pcbData = (IPCB_ViasUnderSMDConstraint)constraint;

                pcbData.SetState_Allowed(data.Allow);
                (pcbData as IPCB_Rule1)?.SetState_Priority(data.Priority);
            });

            RegisterPcbToDataMapping<ViasUnderSMDData>((constraint, data, _) =>
            {
                var pcbData = (IPCB_ViasUnderSMDConstraint)constraint;

                data.Priority = pcbData.Priority();
                data.Allow = pcbData.GetState_Allowed();
            });
            #endregion

            #region [ ReturnPath ]

            RegisterDataToPcbMapping<ReturnPathData>((data, constraint, _) =>
            {
                var pcbData = (IPCB_ReturnPathRule)constraint;

                pcbData.SetState_GapLimit(PcbHelper.ToPcbCoords(data.Gap));

                pcbData.SetState_UseAntiPads(data.ExcludePadOrViasVoids);

                // When no impedance is selected, the PCB profile id is left untouched rather than
                // cleared. The Guid is turned into the PCB string form here, and the reader
                // converts it back with PcbHelper.ToGuid.
                if (data.Impedance != null)
                {
                    pcbData.SetState_ImpedanceProfileId(PcbHelper.ToPcbString(data.Impedance.Id));
                }

                pcbData.SetState_MaxStitchViaDistanceEnabled(data.MaxStitchViaDistanceEnabled);
                // The stitch-via distance is written even when the enabled flag is false, so the
                // value is kept for when the check is turned on.
                pcbData.SetState_MaxStitchViaDistance(PcbHelper.ToPcbCoords(data.MaxStitchViaDistance));

                pcbData.SetState_ReferenceNet(data.ReferenceNetName);
                pcbData.SetState_ReferenceNetKind(data.ReferenceNetKind);

                (pcbData as IPCB_Rule1)?.SetState_Priority(data.Priority);
            });

            RegisterPcbToDataMapping<ReturnPathData>((constraint, data, dataProvider) =>
            {
                var pcbData = (IPCB_ReturnPathRule)constraint;

                data.Gap = PcbHelper.CoordToMils(pcbData.GetState_GapLimit()) * Length.Mil;

                data.ExcludePadOrViasVoids = pcbData.GetState_UseAntiPads();

                // The provider's impedances are appended with AddRange to whatever the list
                // already holds. The selected impedance below is looked up in this list.
                data.Impedances.AddRange(dataProvider.GetImpedances());
                var impedanceId = pcbData.GetState_ImpedanceProfileId();

                data.Priority = pcbData.Priority();

                // Impedance is assigned only when the rule has a profile id. If no impedance in
                // the list has a matching Guid, FirstOrDefault yields null and Impedance becomes
                // null.
                if (impedanceId is not null)
                {
                    data.Impedance = data.Impedances?.FirstOrDefault(x => x.Id == PcbHelper.ToGuid(impedanceId));
                }

                data.MaxStitchViaDistanceEnabled = pcbData.GetState_MaxStitchViaDistanceEnabled();
                data.MaxStitchViaDistance = PcbHelper.CoordToMils(pcbData.GetState_MaxStitchViaDistance()) * Length.Mil;

                data.ReferenceNetName = pcbData.GetState_ReferenceNet();
                data.ReferenceNetKind = pcbData.GetState_ReferenceNetKind();
            });
            #endregion
        }

        /// <summary>
        /// Prepares a new return-path rule. Stripline two-reference-plane profiles are added first
        /// and differential microstrip profiles after them. Because of that order, the first
        /// stripline profile becomes the default whenever one exists.
        /// </summary>
        private static void SetReturnPathDefaultValues(IRuleData ruleData, IBoardInformationRepository boardInformationRepository)
        {
            var returnPathData = (ReturnPathData)ruleData;

            returnPathData.Impedances.AddRange(boardInformationRepository.GetImpedances(type: ImpedanceProfileType.StriplineTwoRefPlanes));
            returnPathData.Impedances.AddRange(
                boardInformationRepository.GetImpedances(type: ImpedanceProfileType.MicrostripDiff));

            // With an empty list no impedance is chosen, and the writer then leaves the PCB
            // profile id unset.
            if (returnPathData.Impedances.Count > 0)
            {
                returnPathData.Impedance = returnPathData.Impedances.FirstOrDefault();
            }

            // The reference net starts as not defined with an empty name; the stitch-via distance
            // comes from the shared rule constants, while its enabled flag is left as it is.
            returnPathData.MaxStitchViaDistance = Contracts.Constants.Rules.ReturnPathDefaultMaxStitchViaDistance;
            returnPathData.ReferenceNetKind = TReferenceNetKind.eReferenceNetKind_NotDefined;
            returnPathData.ReferenceNetName = string.Empty;
        }

        /// <summary>
        /// Resets a matched-lengths rule to its defaults. Nets are compared pair against pair,
        /// because the writer turns a false WithinDiffPairLength into CheckDiffPairVsDiffPair.
        /// Delay units and phase matching are off, and every tolerance and distance comes from the
        /// shared constants.
        /// </summary>
        private static void SetMatchedLengthsDefaultValues(IRuleData ruleData, IBoardInformationRepository boardInformationRepository)
        {
            var matchedLengthsData = (MatchedLengthsData)ruleData;

            matchedLengthsData.Tolerance = Contracts.Constants.Rules.MatchLengthDefaultTolerance;
            matchedLengthsData.WithinDiffPairLength = false;

            matchedLengthsData.UseDelayUnits = false;
            matchedLengthsData.Delay = Contracts.Constants.Rules.MatchLengthDefaultDelayTolerance;

            matchedLengthsData.PhaseMatching = false;
            matchedLengthsData.PhaseTolerance = Contracts.Constants.Rules.MatchLengthDefaultPhaseTolerance;
            matchedLengthsData.PhaseDelayTolerance = Contracts.Constants.Rules.MatchLengthDefaultPhaseDelayTolerance;
            matchedLengthsData.PhaseDistance = Contracts.Constants.Rules.MatchLengthDefaultPhaseDistance;
        }

        /// <summary>
        /// Adds any missing entries to the board-outline clearance matrix for every pair of an
        /// allowed "from" id and an allowed "to" id. A pair and its mirror share one
        /// ClearanceByTypeData instance. For example, creating (A,B) also stores the instance under
        /// (B,A) in newClearances. When the loop later reaches (B,A), it finds that instance and
        /// adds it to the matrix.
        /// </summary>
        private static void SetBoardOutlineClearanceDefaultValues(IRuleData ruleData)
        {
            var boardOutlineClearance = (BoardOutlineClearanceData)ruleData;

            var newClearances = new Dictionary<ClearanceKey, ClearanceByTypeData>();
            // The ids come from EnumHelper for TObjectClearanceId and are then filtered by the two
            // allowed sets in the loops below.
            var values = EnumHelper<TObjectClearanceId>.GetValues(TObjectClearanceId.eObjectId_Undefined).ToList();

            foreach (var clearanceFrom in values.Where(x => AvailableBoardOutlineClearanceFrom.Contains(x)))
            {
                foreach (var clearanceTo in values.Where(x => AvailableBoardOutlineClearanceTo.Contains(x)))

                {
                    var clearanceKey = new ClearanceKey(clearanceFrom, clearanceTo);
                    var clearanceKeyInversed = new ClearanceKey(clearanceTo, clearanceFrom);

                    // Keys already present in the matrix are kept as they are, so existing
                    // minimums are not overwritten.
                    if (!boardOutlineClearance.ClearanceByObjectTypeMatrix.ContainsKey(clearanceKey))
                    {
                        ClearanceByTypeData data;

                        if (newClearances.TryGetValue(clearanceKey, out var existedData))
                        {
                            data = existedData;
                        }
                        else
                        {
                            data = new ClearanceByTypeData(clearanceKey, boardOutlineClearance);

                            // A 10 mil minimum is set only when both clearance types are defined;
                            // otherwise the instance keeps whatever minimum its constructor gives
                            // it.
                            if (clearanceKey.ClearanceType1 != ObjectClearanceType.Undefined &&
                                clearanceKey.ClearanceType2 != ObjectClearanceType.Undefined)
                            {
                                data.Minimum = new LengthValue(10, LengthUnit.Mils);
                            }

                            // The instance is stored under the inverse key so that the mirrored
                            // pair reuses it. For a pair whose from and to are the same id, the
                            // key and its inverse are equal, so it is stored once and never looked
                            // up again.
                            newClearances.Add(clearanceKeyInversed, data);
                        }

                        boardOutlineClearance.ClearanceByObjectTypeMatrix.Add(clearanceKey, data);
                    }
                }
            }
        }
    }
}
