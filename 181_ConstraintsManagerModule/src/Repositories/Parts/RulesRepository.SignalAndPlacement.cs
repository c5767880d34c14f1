/*
 * Stores edits to signal-integrity, plane, placement, high-speed and electrical rule records in
 * the rules repository, and copies some of these rule kinds. Most setters take a rule through its
 * contract interface, cast it to the module's concrete data class, write one property, then call
 * SetSourceBoard with the same rule. Room-definition setters also raise HasChangesToSave, and the
 * four corner setters also raise IsBoundingBoxChanged. SetRoomFromPcbRule rebuilds a room from a
 * PCB rule through PcbRuleImporterService and copies its fields into an existing record. The Clone
 * helpers get a fresh rule from CreateRule and copy a fixed set of fields plus SrcBoardName.
 */
using System.Collections.Generic;

using Melnotro.Data.Dimensional;

using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.DataModels.Rules.SMT;
using ConstraintsManager.Contracts.DataModels.Rules.Unknown;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Rules.HighSpeed;
using ConstraintsManager.Module.DataModels.Rules.Placement;
using ConstraintsManager.Module.DataModels.Rules.Plane;
using ConstraintsManager.Module.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Module.DataModels.Rules.SMT;
using ConstraintsManager.Module.PcbIntegrations;

namespace ConstraintsManager.Module.Repositories.Parts;

public partial class RulesRepository : IRulesRepository
{

    #region SignalIntegrity

    /// <summary>
    /// The argument must be a MaxMinImpedanceData. For any other type, or for null, the as-cast
    /// gives null and the property write throws NullReferenceException, so SetSourceBoard is never
    /// reached. The same precondition holds for every setter in this file that uses an as-cast.
    /// </summary>
    public void SetMaxMinImpedanceMinimum(IMaxMinImpedanceData ruleData, ElectricResistanceValue value)
    {
        (ruleData as MaxMinImpedanceData).Minimum = value;
        // SetSourceBoard runs only after the new value is stored, so it sees the updated rule.
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Minimum and Maximum are written independently with no ordering check. Setting Minimum to 50
    /// ohm and then Maximum to 40 ohm stores both as given.
    /// </summary>
    public void SetMaxMinImpedanceMaximum(IMaxMinImpedanceData ruleData, ElectricResistanceValue value)
    {
        (ruleData as MaxMinImpedanceData).Maximum = value;
        SetSourceBoard(ruleData);
    }

    public void SetOvershootFallingMaximum(IOvershootFallingData ruleData, ElectricVoltageValue value)
    {
        (ruleData as OvershootFallingData).Maximum = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Both types are written with full namespaces, so they bind to exactly these declarations even
    /// though the SMT and SignalIntegrity namespaces are both imported above.
    /// </summary>
    public void SetOvershootRisingMaximum(ConstraintsManager.Contracts.DataModels.Rules.SMT.IOvershootRisingData ruleData, ElectricVoltageValue value)
    {
        (ruleData as ConstraintsManager.Module.DataModels.Rules.SignalIntegrity.OvershootRisingData).Maximum = value;
        SetSourceBoard(ruleData);
    }

    public void SetSignalBaseValueMaximum(ISignalBaseValueData ruleData, ElectricVoltageValue value)
    {
        (ruleData as SignalBaseValueData).Maximum = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Kind, StartLevel and the three times below are separate fields of the same stimulus record,
    /// and each setter changes only one of them.
    /// </summary>
    public void SetSignalStimulusKind(ISignalStimulusData ruleData, StimulusKind value)
    {
        (ruleData as SignalStimulusData).Kind = value;
        SetSourceBoard(ruleData);
    }

    public void SetSignalStimulusStartLevel(ISignalStimulusData ruleData, SignalLevelKind value)
    {
        (ruleData as SignalStimulusData).StartLevel = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Stimulus times are nanosecond values. No setter compares them, so a StartTime of 10 ns and a
    /// StopTime of 5 ns are both kept.
    /// </summary>
    public void SetSignalStimulusStartTime(ISignalStimulusData ruleData, TimeNanosecondValue value)
    {
        (ruleData as SignalStimulusData).StartTime = value;
        SetSourceBoard(ruleData);
    }

    public void SetSignalStimulusStopTime(ISignalStimulusData ruleData, TimeNanosecondValue value)
    {
        (ruleData as SignalStimulusData).StopTime = value;
        SetSourceBoard(ruleData);
    }

    public void SetSignalStimulusPeriodTime(ISignalStimulusData ruleData, TimeNanosecondValue value)
    {
        (ruleData as SignalStimulusData).PeriodTime = value;
        SetSourceBoard(ruleData);
    }

    public void SetSignalTopValueMinimum(ISignalTopValueData ruleData, ElectricVoltageValue value)
    {
        (ruleData as SignalTopValueData).Minimum = value;
        SetSourceBoard(ruleData);
    }

    public void SetSlopeFallingMaximum(ISlopeFallingData ruleData, TimeNanosecondValue value)
    {
        (ruleData as SlopeFallingData).Maximum = value;
        SetSourceBoard(ruleData);
    }

    public void SetSlopeRisingMaximum(ISlopeRisingData ruleData, TimeNanosecondValue value)
    {
        (ruleData as SlopeRisingData).Maximum = value;
        SetSourceBoard(ruleData);
    }

    public void SetSupplyNetsVoltage(ISupplyNetsData ruleData, ElectricVoltageValue value)
    {
        (ruleData as SupplyNetsData).Voltage = value;
        SetSourceBoard(ruleData);
    }

    public void SetUndershootFallingMaximum(IUndershootFallingData ruleData, ElectricVoltageValue value)
    {
        (ruleData as UndershootFallingData).Maximum = value;
        SetSourceBoard(ruleData);
    }

    public void SetUndershootRisingMaximum(IUndershootRisingData ruleData, ElectricVoltageValue value)
    {
        (ruleData as UndershootRisingData).Maximum = value;
        SetSourceBoard(ruleData);
    }

    #endregion

    #region Plane

    /// <summary>
    /// This is the only Plane setter. It replaces the whole clearance length.
    /// </summary>
    public void SetPlaneClearanceClearance(IPlaneClearanceData ruleData, LengthValue value)
    {
        (ruleData as PlaneClearanceData).Clearance = value;
        SetSourceBoard(ruleData);
    }

    #endregion

    #region Placement

    /// <summary>
    /// Vertical and horizontal clearances are separate LengthValue fields, and changing one leaves
    /// the other untouched.
    /// </summary>
    public void SetComponentClearanceVertical(IComponentClearanceData ruleData, LengthValue value)
    {
        (ruleData as ComponentClearanceData).Vertical = value;
        SetSourceBoard(ruleData);
    }

    public void SetComponentClearanceHorizontal(IComponentClearanceData ruleData, LengthValue value)
    {
        (ruleData as ComponentClearanceData).Horizontal = value;
        SetSourceBoard(ruleData);
    }

    public void SetComponentClearanceShowActual(IComponentClearanceData ruleData, bool value)
    {
        (ruleData as ComponentClearanceData).ShowActual = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// This is a plain flag on the clearance record and is stored exactly as passed.
    /// </summary>
    public void SetComponentClearanceDontCheckWithout3DBody(IComponentClearanceData ruleData, bool value)
    {
        (ruleData as ComponentClearanceData).DontCheckWithout3DBody = value;
        SetSourceBoard(ruleData);
    }

    public void SetComponentClearanceCheckByBoundary(IComponentClearanceData ruleData, bool value)
    {
        (ruleData as ComponentClearanceData).CheckByBoundary = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// VerticalMode is stored beside the Vertical length, and nothing here ties the two together.
    /// </summary>
    public void SetComponentClearanceVerticalMode(IComponentClearanceData ruleData, VerticalClearanceMode value)
    {
        (ruleData as ComponentClearanceData).VerticalMode = value;
        SetSourceBoard(ruleData);
    }

    public void SetComponentOrientation(IComponentOrientationsData ruleData, ComponentOrientationKind value)
    {
        (ruleData as ComponentOrientationsData).Orientation = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Minimum, Preferred and Maximum are three independent fields. A Preferred value outside the
    /// Minimum–Maximum range is accepted by these setters.
    /// </summary>
    public void SetHeightMinimum(IHeightData ruleData, LengthValue value)
    {
        (ruleData as HeightData).Minimum = value;
        SetSourceBoard(ruleData);
    }

    public void SetHeightPreferred(IHeightData ruleData, LengthValue value)
    {
        (ruleData as HeightData).Preferred = value;
        SetSourceBoard(ruleData);
    }

    public void SetHeightMaximum(IHeightData ruleData, LengthValue value)
    {
        (ruleData as HeightData).Maximum = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// The top and bottom layer flags are independent, so both can be false or both true through
    /// these setters.
    /// </summary>
    public void SetPermittedLayersUseTopLayer(IPermittedLayersData ruleData, bool value)
    {
        (ruleData as PermittedLayersData).UseTopLayer = value;
        SetSourceBoard(ruleData);
    }

    public void SetPermittedLayersUseBottomLayer(IPermittedLayersData ruleData, bool value)
    {
        (ruleData as PermittedLayersData).UseBottomLayer = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Room-definition setters raise HasChangesToSave in addition to the value, and it is set after
    /// the value.
    /// </summary>
    public void SetRoomDefinitionRoomLocked(IRoomDefinitionData ruleData, bool value)
    {
        (ruleData as RoomDefinitionData).RoomLocked = value;
        (ruleData as RoomDefinitionData).HasChangesToSave = true;
        SetSourceBoard(ruleData);
    }

    public void SetRoomDefinitionComponentLocked(IRoomDefinitionData ruleData, bool value)
    {
        (ruleData as RoomDefinitionData).ComponentLocked = value;
        (ruleData as RoomDefinitionData).HasChangesToSave = true;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// A corner change sets both IsBoundingBoxChanged and HasChangesToSave. X1 and X2 are not
    /// compared, so X1 may end up greater than X2.
    /// </summary>
    public void SetRoomDefinitionX1(IRoomDefinitionData ruleData, LengthValue value)
    {
        (ruleData as RoomDefinitionData).X1 = value;
        (ruleData as RoomDefinitionData).IsBoundingBoxChanged = true;
        (ruleData as RoomDefinitionData).HasChangesToSave = true;
        SetSourceBoard(ruleData);
    }

    public void SetRoomDefinitionX2(IRoomDefinitionData ruleData, LengthValue value)
    {
        (ruleData as RoomDefinitionData).X2 = value;
        (ruleData as RoomDefinitionData).IsBoundingBoxChanged = true;
        (ruleData as RoomDefinitionData).HasChangesToSave = true;
        SetSourceBoard(ruleData);
    }

    public void SetRoomDefinitionY1(IRoomDefinitionData ruleData, LengthValue value)
    {
        (ruleData as RoomDefinitionData).Y1 = value;
        (ruleData as RoomDefinitionData).IsBoundingBoxChanged = true;
        (ruleData as RoomDefinitionData).HasChangesToSave = true;
        SetSourceBoard(ruleData);
    }

    public void SetRoomDefinitionY2(IRoomDefinitionData ruleData, LengthValue value)
    {
        (ruleData as RoomDefinitionData).Y2 = value;
        (ruleData as RoomDefinitionData).IsBoundingBoxChanged = true;
        (ruleData as RoomDefinitionData).HasChangesToSave = true;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Placement and Style changes mark the room for saving but leave IsBoundingBoxChanged as it
    /// was.
    /// </summary>
    public void SetRoomDefinitionPlacement(IRoomDefinitionData ruleData, RoomPlacementType value)
    {
        (ruleData as RoomDefinitionData).Placement = value;
        (ruleData as RoomDefinitionData).HasChangesToSave = true;
        SetSourceBoard(ruleData);
    }

    public void SetRoomDefinitionStyle(IRoomDefinitionData ruleData, ConfinementStyle value)
    {
        (ruleData as RoomDefinitionData).Style = value;
        (ruleData as RoomDefinitionData).HasChangesToSave = true;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Overwrites an existing room record with the values read from a PCB rule. It returns silently
    /// when either the target or the imported rule is not a RoomDefinitionData.
    /// </summary>
    public void SetRoomFromPcbRule(IRoomDefinitionData ruleData, RT_PCB.IPCB_Rule constraint, IRepository repository)
    {
        // An as-cast is used here, so a wrong target type yields null instead of throwing. That
        // null is only checked after the import has run.
        RoomDefinitionData targetRuleData = ruleData as RoomDefinitionData;

        // creat Raw RT_PCB.RuleType data
        RoomDefinitionData room = PcbRuleImporterService.CreateRuleData(constraint, repository, null, null, null)
                                  as RoomDefinitionData;
        // The early return happens before any field is written, so a failed import leaves the
        // target completely unchanged.
        if (room == null || targetRuleData == null)
            return;

        // update helper data 
        targetRuleData.RoomLocked = room.RoomLocked;
        // Each field is copied from the freshly imported room. The imported object itself is
        // discarded once its values have been taken.
        targetRuleData.ComponentLocked = room.ComponentLocked;
        targetRuleData.Placement = room.Placement;
        targetRuleData.Style = room.Style;

        // The four corners are copied directly. In this method only HasChangesToSave is raised,
        // and IsBoundingBoxChanged is not touched.
        targetRuleData.X1 = room.X1;
        targetRuleData.Y1 = room.Y1;
        targetRuleData.X2 = room.X2;
        targetRuleData.Y2 = room.Y2;
        // Clearing and refilling keeps the target's own Edges list instance, whose contents become
        // the imported room's edges in the same order.
        targetRuleData.Edges.Clear();
        targetRuleData.Edges.AddRange(room.Edges);
        // The method ends after this flag is raised, with no SetSourceBoard call.
        targetRuleData.HasChangesToSave = true;
    }
    #endregion

    #region HighSpeed
    public void SetReturnPathGap(IReturnPathData ruleData, LengthValue value)
    {
        (ruleData as ReturnPathData).Gap = value;
        SetSourceBoard(ruleData);
    }

    public void SetReturnPathExcludePadOrViasVoids(IReturnPathData ruleData, bool value)
    {
        (ruleData as ReturnPathData).ExcludePadOrViasVoids = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// The impedance profile is held by interface, so the rule keeps the very reference passed in,
    /// and later changes to that object show through the rule.
    /// </summary>
    public void SetReturnPathImpedance(IReturnPathData ruleData, IImpedanceProfileData value)
    {
        (ruleData as ReturnPathData).Impedance = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// The enable flag and the distance below are stored separately. Switching the flag off keeps
    /// the last distance value.
    /// </summary>
    public void SetReturnPathMaxStitchViaDistanceEnabled(IReturnPathData ruleData, bool value)
    {
        (ruleData as ReturnPathData).MaxStitchViaDistanceEnabled = value;
        SetSourceBoard(ruleData);
    }

    public void SetReturnPathMaxStitchViaDistance(IReturnPathData ruleData, LengthValue value)
    {
        (ruleData as ReturnPathData).MaxStitchViaDistance = value;
        SetSourceBoard(ruleData);
    }

    public void SetReturnPathReferenceNetName(IReturnPathData ruleData, string value)
    {
        // The pattern match makes a null or wrongly typed argument a silent no-op, so
        // SetSourceBoard is skipped in that case instead of an exception being raised.
        if (ruleData is not ReturnPathData targetRuleData)
            return;
        targetRuleData.ReferenceNetName = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// The kind comes from the RT_PCB enumeration and is stored unchanged.
    /// </summary>
    public void SetReturnPathReferenceNetKind(IReturnPathData ruleData, RT_PCB.TReferenceNetKind value)
    {
        (ruleData as ReturnPathData).ReferenceNetKind = value;
        SetSourceBoard(ruleData);
    }

    #endregion

    #region Electrical

    /// <summary>
    /// This is a private helper with no access modifier. The explicit cast throws
    /// InvalidCastException if the argument is not a CreepageData.
    /// </summary>
    IRuleData CloneCreepageRule(IRuleData ruleData)
    {
        CreepageData sourceRuleData = (CreepageData)ruleData;

        // CreateRule supplies the new instance, and only the fields assigned below are copied from
        // the source.
        CreepageData creepageRule = (CreepageData)CreateRule(RuleType.Creepage);
        creepageRule.ApplyToPolygonPour = sourceRuleData.ApplyToPolygonPour;
        creepageRule.Distance = sourceRuleData.Distance;
        creepageRule.IgnoreInternalLayers = sourceRuleData.IgnoreInternalLayers;
        // The board name is read through the interface and copied directly. The clone is built
        // without any SetSourceBoard call.
        creepageRule.SrcBoardName = ruleData.SrcBoardName;

        return creepageRule;
    }

    public void SetCreepageDistance(ICreepageData ruleData, LengthValue value)
    {
        (ruleData as CreepageData).Distance = value;
        SetSourceBoard(ruleData);
    }

    public void SetCreepageIgnoreInternalLayers(ICreepageData ruleData, bool value)
    {
        (ruleData as CreepageData).IgnoreInternalLayers = value;
        SetSourceBoard(ruleData);
    }

    public void SetCreepageApplyToPolygonPour(ICreepageData ruleData, bool value)
    {
        (ruleData as CreepageData).ApplyToPolygonPour = value;
        SetSourceBoard(ruleData);
    }


    /// <summary>
    /// This is the only public clone helper in this part. It copies just Distance and SrcBoardName
    /// into a fresh ZAxisClearance rule.
    /// </summary>
    public IRuleData CloneZAxisClearanceRule(IRuleData ruleData)
    {
        ZAxisClearanceData sourceRuleData = (ZAxisClearanceData)ruleData;

        ZAxisClearanceData creepageRule = (ZAxisClearanceData)CreateRule(RuleType.ZAxisClearance);
        creepageRule.Distance = sourceRuleData.Distance;
        creepageRule.SrcBoardName = ruleData.SrcBoardName;

        return creepageRule;
    }

    public void SetZAxisClearanceDistance(IZAxisClearanceData ruleData, LengthValue value)
    {
        (ruleData as ZAxisClearanceData).Distance = value;
        SetSourceBoard(ruleData);
    }



    #endregion // Electrical

    #region HightSpeed

    /// <summary>
    /// Builds a new BackDrilling rule with the source's stub length, oversize, both tolerances,
    /// both layer flags and board name.
    /// </summary>
    private IRuleData CloneBackDrilling(IRuleData ruleData)
    {
        BackDrillingData sourceRuleData = (BackDrillingData)ruleData;

        BackDrillingData backDrillRule = (BackDrillingData)CreateRule(RuleType.BackDrilling);
        backDrillRule.StubLength = sourceRuleData.StubLength;
        backDrillRule.OverSize = sourceRuleData.OverSize;
        backDrillRule.TolerancePlus = sourceRuleData.TolerancePlus;
        backDrillRule.ToleranceMinus = sourceRuleData.ToleranceMinus;

        backDrillRule.UseTopLayer = sourceRuleData.UseTopLayer;
        backDrillRule.UseBottomLayer = sourceRuleData.UseBottomLayer;
        
        backDrillRule.SrcBoardName = ruleData.SrcBoardName;

        return backDrillRule;
    }

    /// <summary>
    /// StubLength, OverSize and the two tolerances are independent lengths. No setter here checks
    /// them against each other.
    /// </summary>
    public void SetBackDrillingStubLength(IBackDrillingData ruleData, LengthValue value)
    {
        (ruleData as BackDrillingData).StubLength = value;
        SetSourceBoard(ruleData);
    } 
    public void SetBackDrillingOverSize(IBackDrillingData ruleData, LengthValue value)
    {
        (ruleData as BackDrillingData).OverSize = value;
        SetSourceBoard(ruleData);       
    }
    public void SetBackDrillingTolerancePlus(IBackDrillingData ruleData, LengthValue value)
    {
        (ruleData as BackDrillingData).TolerancePlus = value;
        SetSourceBoard(ruleData);         
    }
    public void SetBackDrillingToleranceMinus(IBackDrillingData ruleData, LengthValue value)
    {
        (ruleData as BackDrillingData).ToleranceMinus = value;
        SetSourceBoard(ruleData);         
    }


    /// <summary>
    /// The top and bottom flags mirror the pair copied by CloneBackDrilling.
    /// </summary>
    public void SetBackDrillingUseTopLayer(IBackDrillingData ruleData, bool value)
    {
        (ruleData as BackDrillingData).UseTopLayer = value;
        SetSourceBoard(ruleData);
    }

    public void SetBackDrillingUseBottomLayer(IBackDrillingData ruleData, bool value)
    {
        (ruleData as BackDrillingData).UseBottomLayer = value;
        SetSourceBoard(ruleData);
    }


    /// <summary>
    /// The clone carries both the length bounds and the delay bounds together with UseDelayUnits,
    /// so it keeps the same unit mode as the source.
    /// </summary>
    private IRuleData CloneMaxMinLength(IRuleData ruleData)
    {
        LengthData sourceRuleData = (LengthData)ruleData;

        LengthData lengthRule = (LengthData)CreateRule(RuleType.Length);
        lengthRule.Minimum = sourceRuleData.Minimum;
        lengthRule.Maximum = sourceRuleData.Maximum;
        lengthRule.UseDelayUnits = sourceRuleData.UseDelayUnits;
        lengthRule.MinimumDelay = sourceRuleData.MinimumDelay;
        lengthRule.MaximumDelay = sourceRuleData.MaximumDelay;
        lengthRule.SrcBoardName = ruleData.SrcBoardName;

        return lengthRule;
    }

    public void SetLengthMinimum(ILengthData ruleData, LengthValue value)
    {
        (ruleData as LengthData).Minimum = value;
        SetSourceBoard(ruleData);
    }
    public void SetLengthMaximum(ILengthData ruleData, LengthValue value)
    {
        (ruleData as LengthData).Maximum = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Delay bounds are picosecond values, unlike the nanosecond stimulus times above.
    /// </summary>
    public void SetLengthMaximumDelay(ILengthData ruleData, TimePicosecondValue value)
    {
        (ruleData as LengthData).MaximumDelay = value;
        SetSourceBoard(ruleData);
    }

    public void SetLengthMinimumDelay(ILengthData ruleData, TimePicosecondValue value)
    {
        (ruleData as LengthData).MinimumDelay = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Toggling the unit mode does not clear either pair of bounds. Both the length and the delay
    /// values stay stored.
    /// </summary>
    public void SetLengthUseDelayUnits(ILengthData ruleData, bool value)
    {
        (ruleData as LengthData).UseDelayUnits = value;
        SetSourceBoard(ruleData);
    }



    /// <summary>
    /// Copies the tolerance, delay, unit mode, diff-pair and source-target settings, plus the four
    /// phase settings, into a new MatchedLengths rule.
    /// </summary>
    private IRuleData CloneMatchedLengths(IRuleData ruleData)
    {
        MatchedLengthsData sourceRuleData = (MatchedLengthsData)ruleData;

        MatchedLengthsData lengthRule = (MatchedLengthsData)CreateRule(RuleType.MatchedLengths);
        lengthRule.Tolerance = sourceRuleData.Tolerance;
        lengthRule.WithinDiffPairLength = sourceRuleData.WithinDiffPairLength;
        lengthRule.UseDelayUnits = sourceRuleData.UseDelayUnits;
        lengthRule.Delay = sourceRuleData.Delay;
        lengthRule.SourceTarget = sourceRuleData.SourceTarget;

        lengthRule.PhaseMatching = sourceRuleData.PhaseMatching;
        lengthRule.PhaseTolerance = sourceRuleData.PhaseTolerance;
        lengthRule.PhaseDelayTolerance = sourceRuleData.PhaseDelayTolerance;
        lengthRule.PhaseDistance = sourceRuleData.PhaseDistance;

        lengthRule.SrcBoardName = ruleData.SrcBoardName;

        return lengthRule;
    } 

    /// <summary>
    /// Tolerance is a length and Delay is a picosecond value. Both are kept, and UseDelayUnits only
    /// records which one is in use.
    /// </summary>
    public void SetMatchedLengthsTolerance(IMatchedLengthsData ruleData, LengthValue value)
    {
        (ruleData as MatchedLengthsData).Tolerance = value;
        SetSourceBoard(ruleData);
    }
    public void SetMatchedLengthsDelay(IMatchedLengthsData ruleData, TimePicosecondValue value)
    {
        (ruleData as MatchedLengthsData).Delay = value;
        SetSourceBoard(ruleData); 
    }
    public void SetMatchedLengthsWithinDiffPairLength(IMatchedLengthsData ruleData, bool value)
    {
        (ruleData as MatchedLengthsData).WithinDiffPairLength = value;
        SetSourceBoard(ruleData); 
    }
    /// <summary>
    /// Like SetLengthUseDelayUnits, changing the mode leaves the stored Tolerance and Delay as they
    /// were.
    /// </summary>
    public void SetMatchedLengthsUseDelayUnits(IMatchedLengthsData ruleData, bool value)
    {
        (ruleData as MatchedLengthsData).UseDelayUnits = value;
        SetSourceBoard(ruleData); 
    }

    #endregion // HighSpeed
}
