/*
 * Applies single-field edits and copies to high-speed, electrical, manufacturing, plane and mask
 * rules held by RulesRepository. Each public setter takes a rule through its contract interface,
 * casts it with as to the module's concrete data class, writes one property and, in most cases,
 * then calls SetSourceBoard on that rule. The private Clone methods get a new rule from CreateRule
 * for the same RuleType, copy the configured values across and copy SrcBoardName last. The
 * HoleSize setters keep Minimum no greater than Maximum by rolling back a rejected write. The
 * solder-mask setters mirror Top and Bottom while the two are linked.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing.Pads;
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing.Tented;
using ConstraintsManager.Contracts.DataModels.Rules.Mask;
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Rules.HighSpeed;
using ConstraintsManager.Module.DataModels.Rules.Manufacturing;
using ConstraintsManager.Module.DataModels.Rules.Mask;
using ConstraintsManager.Module.DataModels.Rules.Plane;
using System.Reflection;

namespace ConstraintsManager.Module.Repositories.Parts;

public partial class RulesRepository : IRulesRepository
{
    #region HighSpeed

    #region MatchedLengths

    /// <summary>
    /// Sets the source/target text of a matched-lengths rule. The argument must be a
    /// MatchedLengthsData instance, because as yields null for any other implementation and the
    /// assignment then throws NullReferenceException.
    /// </summary>
    public void SetMatchedLengthsSourceTarget(IMatchedLengthsData ruleData, string value)
    {
        (ruleData as MatchedLengthsData).SourceTarget = value;
        // SetSourceBoard is called only after the new value has been stored, so it sees the
        // updated rule.
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Stores the phase-matching flag. Unlike the SourceTarget setter, this setter and the other
    /// phase setters below make no SetSourceBoard call.
    /// </summary>
    public void SetMatchedLengthsPhaseMatching(IMatchedLengthsData ruleData, bool value)
    {
        (ruleData as MatchedLengthsData).PhaseMatching = value;
    }

    /// <summary>
    /// Stores the phase length tolerance as given, with no range check against the other phase
    /// values.
    /// </summary>
    public void SetMatchedLengthsPhaseTolerance(IMatchedLengthsData ruleData, LengthValue value)
    {
        (ruleData as MatchedLengthsData).PhaseTolerance = value;
    }

    /// <summary>
    /// Stores the phase tolerance in picoseconds, alongside the length-based tolerance above.
    /// </summary>
    public void SetMatchedLengthsPhaseDelayTolerance(IMatchedLengthsData ruleData, TimePicosecondValue value)
    {
        (ruleData as MatchedLengthsData).PhaseDelayTolerance = value;
    }

    /// <summary>
    /// Stores the phase distance as given.
    /// </summary>
    public void SetMatchedLengthsPhaseDistance(IMatchedLengthsData ruleData, LengthValue value)
    {
        (ruleData as MatchedLengthsData).PhaseDistance = value;
    }

    #endregion  MatchedLengths

    #region MaximumViaCount

    /// <summary>
    /// Copies a maximum-via-count rule into a new rule of the same type that carries the same
    /// ViaCount and source board.
    /// </summary>
    private IRuleData CloneMaximumViaCount(IRuleData ruleData)
    {
        // A direct cast is used here, so a rule of any other type fails with InvalidCastException
        // instead of producing null.
        var originalRule = (MaximumViaCountData)ruleData;
        // CreateRule supplies a new MaximumViaCountData, and only ViaCount and SrcBoardName are
        // copied onto it.
        var rule = (MaximumViaCountData)CreateRule(RuleType.MaximumViaCount);

        rule.ViaCount = originalRule.ViaCount;
        // SrcBoardName is copied directly rather than through SetSourceBoard, so the clone keeps
        // the original's board.
        rule.SrcBoardName = ruleData.SrcBoardName;
        return rule;
    }

    /// <summary>
    /// Stores the allowed via count with no range check, so zero or negative values are accepted as
    /// given.
    /// </summary>
    public void SetMaximumViaCountViaCount(IMaximumViaCountData ruleData, int value)
    {
        (ruleData as MaximumViaCountData).ViaCount = value;
        SetSourceBoard(ruleData);
    }

    #endregion  MaximumViaCount

    #region ParallelSegment

    /// <summary>
    /// Sets the parallel-segment gap. This setter and the Limit and CheckingType setters below each
    /// write one field and then call SetSourceBoard on the same rule.
    /// </summary>
    public void SetParallelSegmentGap(IParallelSegmentData ruleData, LengthValue value)
    {
        (ruleData as ParallelSegmentData).Gap = value;
        SetSourceBoard(ruleData);
    }

    public void SetParallelSegmentLimit(IParallelSegmentData ruleData, LengthValue value)
    {
        (ruleData as ParallelSegmentData).Limit = value;
        SetSourceBoard(ruleData);
    }

    public void SetParallelSegmentCheckingType(IParallelSegmentData ruleData, LayerCheckingType value)
    {
        (ruleData as ParallelSegmentData).CheckingType = value;
        SetSourceBoard(ruleData);
    }

    #endregion ParallelSegment

    #region StubLength

    /// <summary>
    /// Clones a StubLengthData rule. Only Length and SrcBoardName are carried over onto the rule
    /// that CreateRule returns for RuleType.StubLength.
    /// </summary>
    private IRuleData CloneDaisyChainStubLength(IRuleData ruleData)
    {
        // A direct cast is used here, so passing a rule that is not StubLengthData throws
        // InvalidCastException.
        var originalRule = (StubLengthData)ruleData;
        var rule = (StubLengthData)CreateRule(RuleType.StubLength);

        rule.Length = originalRule.Length;
        rule.SrcBoardName = ruleData.SrcBoardName;
        return rule;
    }

    /// <summary>
    /// Stores the stub length as given, with no range check.
    /// </summary>
    public void SetStubLengthLength(IStubLengthData ruleData, LengthValue value)
    {
        (ruleData as StubLengthData).Length = value;
        SetSourceBoard(ruleData);
    }

    #endregion StubLength

    #region HighSpeedViasUnderSMD

    /// <summary>
    /// Sets whether vias are allowed under SMD pads in the high-speed rule.
    /// </summary>
    public void SetViasUnderSMDAllow(IViasUnderSMDData ruleData, bool value)
    {
        (ruleData as ViasUnderSMDData).Allow = value;
        SetSourceBoard(ruleData);
    }

    #endregion HighSpeedViasUnderSMD

    #endregion HighSpeed

    #region Electrical

    #region UnpouredPolygon

    /// <summary>
    /// This flag and AllowModified below are independent booleans of the unpoured-polygon rule, and
    /// setting one does not change the other.
    /// </summary>
    public void SetUnpouredPolygonAllowShelved(IUnpouredPolygonData ruleData, bool value)
    {
        (ruleData as UnpouredPolygonData).AllowShelved = value;
        SetSourceBoard(ruleData);
    }

    public void SetUnpouredPolygonAllowModified(IUnpouredPolygonData ruleData, bool value)
    {
        (ruleData as UnpouredPolygonData).AllowModified = value;
        SetSourceBoard(ruleData);
    }

    #endregion UnpouredPolygon

    #endregion Electrical

    #region Manufacturing

    #region AcuteAngle

    /// <summary>
    /// Stores the minimum angle as given, with no range check on the degree value.
    /// </summary>
    public void AcuteAngleSetMinimumAngle(IAcuteAngleData ruleData, AngleDegreeValue value)
    {
        (ruleData as AcuteAngleData).MinimumAngle = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Sets whether the acute-angle check applies to tracks only.
    /// </summary>
    public void AcuteAngleSetCheckTracksOnly(IAcuteAngleData ruleData, bool value)
    {
        (ruleData as AcuteAngleData).CheckTracksOnly = value;
        SetSourceBoard(ruleData);
    }

    #endregion AcuteAngle

    #region MinimumAnnularRing

    /// <summary>
    /// Stores the minimum annular ring thickness as given.
    /// </summary>
    public void AnnularRingSetThickness(IMinimumAnnularRingData ruleData, LengthValue value)
    {
        (ruleData as MinimumAnnularRingData).Thickness = value;
        SetSourceBoard(ruleData);
    }

    #endregion MinimumAnnularRing

    #region HoleSize

    /// <summary>
    /// Sets the minimum hole size, but rejects any value that would exceed the current Maximum. For
    /// example, with Minimum 0.3 and Maximum 1.0, a request for 1.2 is reverted to 0.3, while 1.0
    /// is kept because the two limits may be equal.
    /// </summary>
    public void HoleSizeSetMinimum(IHoleSizeData ruleData, LengthValue value)
    {
        var holeSize = ruleData as HoleSizeData;
        // The previous minimum is kept so that a rejected write can be undone.
        var oldMinimum = holeSize.Minimum;
        holeSize.Minimum = value;
        // The new value is written first and then compared through the rule's own properties,
        // which relies on LengthValue supporting ordering operators.
        if (holeSize.Minimum > holeSize.Maximum)
        {
            // The rollback is silent, and the caller receives no signal that the value was
            // refused.
            holeSize.Minimum = oldMinimum;
        }
        // SetSourceBoard runs whether or not the new minimum was accepted.
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Mirror of HoleSizeSetMinimum. For example, with Minimum 0.3 and Maximum 1.0, a request for
    /// 0.2 is reverted to 1.0, while 0.3 is kept.
    /// </summary>
    public void HoleSizeSetMaximum(IHoleSizeData ruleData, LengthValue value)
    {
        var holeSize = ruleData as HoleSizeData;
        var oldMaximum = holeSize.Maximum;
        holeSize.Maximum = value;
        // A strict less-than test, so setting Maximum equal to Minimum is allowed.
        if (holeSize.Maximum < holeSize.Minimum)
        {
            // A refused maximum is restored without notifying the caller.
            holeSize.Maximum = oldMaximum;
        }
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Unlike the absolute Minimum and Maximum, the percentage limits are stored with no check
    /// against each other.
    /// </summary>
    public void HoleSizeSetMinimumPercents(IHoleSizeData ruleData, RelativePercentValue value)
    {
        (ruleData as HoleSizeData).MinimumPercents = value;
        SetSourceBoard(ruleData);
    }

    public void HoleSizeSetMaximumPercents(IHoleSizeData ruleData, RelativePercentValue value)
    {
        (ruleData as HoleSizeData).MaximumPercents = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Sets the hole-size measurement method. The stored limits are not converted when the method
    /// changes.
    /// </summary>
    public void HoleSizeSetMeasurementMethod(IHoleSizeData ruleData, HoleSizeMeasurementMethod value)
    {
        (ruleData as HoleSizeData).MeasurementMethod = value;
        SetSourceBoard(ruleData);
    }

    #endregion HoleSize

    #region HoleToHoleClearance

    /// <summary>
    /// Sets whether stacked micro-vias are exempt from the hole-to-hole check.
    /// </summary>
    public void HoleToHoleClearanceSetAllowStackedMicroVia(IHoleToHoleClearanceData ruleData, bool value)
    {
        (ruleData as HoleToHoleClearanceData).AllowStackedMicroVia = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Stores the hole-to-hole clearance as given.
    /// </summary>
    public void HoleToHoleClearanceSetClearance(IHoleToHoleClearanceData ruleData, LengthValue value)
    {
        (ruleData as HoleToHoleClearanceData).Clearance = value;
        SetSourceBoard(ruleData);
    }

    #endregion HoleToHoleClearance

    #region LayerPairs

    /// <summary>
    /// Toggles enforcement of layer-pair settings for the rule.
    /// </summary>
    public void LayerPairsSetEnforceLayerPairSettings(ILayerPairsData ruleData, bool value)
    {
        (ruleData as LayerPairsData).EnforceLayerPairSettings = value;
        SetSourceBoard(ruleData);
    }

    #endregion LayerPairs

    #region MinimumSolderMaskSliver

    /// <summary>
    /// Stores the minimum solder-mask sliver width as given.
    /// </summary>
    public void MinimumSolderMaskSliverSetSliver(IMinimumSolderMaskSliverData ruleData, LengthValue value)
    {
        (ruleData as MinimumSolderMaskSliverData).Sliver = value;
        SetSourceBoard(ruleData);
    }

    #endregion MinimumSolderMaskSliver

    #region NetAntennae

    /// <summary>
    /// Stores the net-antennae tolerance as given.
    /// </summary>
    public void NetAntennaeSetTolerance(INetAntennaeData ruleData, LengthValue value)
    {
        (ruleData as NetAntennaeData).Tolerance = value;
        SetSourceBoard(ruleData);
    }

    #endregion NetAntennae

    #region SilkToSilkClearance

    /// <summary>
    /// Stores the silk-to-silk clearance as given.
    /// </summary>
    public void SilkToSilkClearanceSetClearance(ISilkToSilkClearanceData ruleData, LengthValue value)
    {
        (ruleData as SilkToSilkClearanceData).Clearance = value;
        SetSourceBoard(ruleData);
    }

    #endregion SilkToSilkClearance

    #region SilkToSolderMaskClearance

    /// <summary>
    /// Stores the silk-to-solder-mask clearance. The checking mode is a separate field, set through
    /// SilkToSolderMaskClearanceSetMode below.
    /// </summary>
    public void SilkToSolderMaskClearanceSetClearance(ISilkToSolderMaskClearanceData ruleData, LengthValue value)
    {
        (ruleData as SilkToSolderMaskClearanceData).Clearance = value;
        SetSourceBoard(ruleData);
    }

    public void SilkToSolderMaskClearanceSetMode(ISilkToSolderMaskClearanceData ruleData, ClearanceCheckingMode value)
    {
        (ruleData as SilkToSolderMaskClearanceData).Mode = value;
        SetSourceBoard(ruleData);
    }

    #endregion SilkToSolderMaskClearance

    #endregion Manufacturing

    #region Plane

    #region PolygonConnectStyle

    /// <summary>
    /// Clones a polygon connect style rule, including Comment, Advanced and the three per-object
    /// settings for through-hole pads, SMD pads and vias. The values are copied into the per-type
    /// objects already held by the new rule, so the original's objects are never assigned to it.
    /// Those objects must therefore exist after CreateRule, or the writes fail.
    /// </summary>
    private IRuleData ClonePolygonConnectStyleRule(IRuleData ruleData)
    {
        var originalRule = (PolygonConnectStyleData)ruleData;
        var rule = (PolygonConnectStyleData)CreateRule(RuleType.PolygonConnectStyle);

        rule.Comment = originalRule.Comment;
        rule.Advanced = originalRule.Advanced;

        // The same seven fields are copied for each of THPad, SMDPad and Via, so a field added to
        // PolygonConnectStyleByTypeData must be added to all three blocks.
        var thPad = (PolygonConnectStyleByTypeData)rule.THPad;
        var originalTHPad = (PolygonConnectStyleByTypeData)originalRule.THPad;
        thPad.AirGap = originalTHPad.AirGap;
        thPad.ConductorWidth = originalTHPad.ConductorWidth;
        // IsMinDistanceDefined and MinDistance are copied together, so the clone keeps both the
        // flag and the stored distance even when the flag is off.
        thPad.IsMinDistanceDefined = originalTHPad.IsMinDistanceDefined;
        thPad.MinDistance = originalTHPad.MinDistance;
        thPad.ConnectStyle = originalTHPad.ConnectStyle;
        thPad.Rotation = originalTHPad.Rotation;
        thPad.ConductorsCount = originalTHPad.ConductorsCount;

        var smdPad = (PolygonConnectStyleByTypeData)rule.SMDPad;
        var originalSMDPad = (PolygonConnectStyleByTypeData)originalRule.SMDPad;
        smdPad.AirGap = originalSMDPad.AirGap;
        smdPad.ConductorWidth = originalSMDPad.ConductorWidth;
        smdPad.IsMinDistanceDefined = originalSMDPad.IsMinDistanceDefined;
        smdPad.MinDistance = originalSMDPad.MinDistance;
        smdPad.ConnectStyle = originalSMDPad.ConnectStyle;
        smdPad.Rotation = originalSMDPad.Rotation;
        smdPad.ConductorsCount = originalSMDPad.ConductorsCount;

        var via = (PolygonConnectStyleByTypeData)rule.Via;
        var originalVia = (PolygonConnectStyleByTypeData)originalRule.Via;
        via.AirGap = originalVia.AirGap;
        via.ConductorWidth = originalVia.ConductorWidth;
        via.IsMinDistanceDefined = originalVia.IsMinDistanceDefined;
        via.MinDistance = originalVia.MinDistance;
        via.ConnectStyle = originalVia.ConnectStyle;
        via.Rotation = originalVia.Rotation;
        via.ConductorsCount = originalVia.ConductorsCount;

        // The source board is copied last, after all the rule settings.
        rule.SrcBoardName = ruleData.SrcBoardName;
        return rule;
    }

    /// <summary>
    /// Switches between the simple and advanced connect style settings. This setter only stores the
    /// flag and copies no values between the per-type objects.
    /// </summary>
    public void PolygonConnectStyleSetAdvanced(IPolygonConnectStyleData ruleData, bool value)
    {
        (ruleData as PolygonConnectStyleData).Advanced = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// The per-type setters write to connectTypeData but call SetSourceBoard on ruleData. Nothing
    /// checks that connectTypeData is one of ruleData's THPad, SMDPad or Via objects.
    /// </summary>
    public void PolygonConnectStyleTypeSetAirGap(IPolygonConnectStyleData ruleData, IPolygonConnectStyleByTypeData connectTypeData, LengthValue value)
    {
        (connectTypeData as PolygonConnectStyleByTypeData).AirGap = value;
        SetSourceBoard(ruleData);
    }

    public void PolygonConnectStyleTypeSetConductorWidth(IPolygonConnectStyleData ruleData, IPolygonConnectStyleByTypeData connectTypeData, LengthValue value)
    {
        (connectTypeData as PolygonConnectStyleByTypeData).ConductorWidth = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Sets only the flag. MinDistance keeps its current value whether the flag is turned on or
    /// off.
    /// </summary>
    public void PolygonConnectStyleTypeSetIsMinDistanceDefined(IPolygonConnectStyleData ruleData, IPolygonConnectStyleByTypeData connectTypeData, bool value)
    {
        (connectTypeData as PolygonConnectStyleByTypeData).IsMinDistanceDefined = value;
        SetSourceBoard(ruleData);
    }

    public void PolygonConnectStyleTypeSetMinDistance(IPolygonConnectStyleData ruleData, IPolygonConnectStyleByTypeData connectTypeData, LengthValue value)
    {
        (connectTypeData as PolygonConnectStyleByTypeData).MinDistance = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Changing the connect style does not clear the air gap, width, rotation or conductor count
    /// stored for the other styles.
    /// </summary>
    public void PolygonConnectStyleTypeSetConnectStyle(IPolygonConnectStyleData ruleData, IPolygonConnectStyleByTypeData connectTypeData, PlaneConnectStyle value)
    {
        (connectTypeData as PolygonConnectStyleByTypeData).ConnectStyle = value;
        SetSourceBoard(ruleData);
    }

    public void PolygonConnectStyleTypeSetRotation(IPolygonConnectStyleData ruleData, IPolygonConnectStyleByTypeData connectTypeData, PlaneRotation value)
    {
        (connectTypeData as PolygonConnectStyleByTypeData).Rotation = value;
        SetSourceBoard(ruleData);
    }

    public void PolygonConnectStyleTypeSetConductorsCount(IPolygonConnectStyleData ruleData, IPolygonConnectStyleByTypeData connectTypeData, ConductorsCountType value)
    {
        (connectTypeData as PolygonConnectStyleByTypeData).ConductorsCount = value;
        SetSourceBoard(ruleData);
    }

    #endregion PolygonConnectStyle

    #region PowerPlaneConnectStyle

    /// <summary>
    /// Power-plane rules hold both top-level settings (these setters) and per-type settings (the
    /// ...TypeSet... setters below). Toggling Advanced does not copy values between them.
    /// </summary>
    public void PowerPlaneConnectStyleSetAdvanced(IPowerPlaneConnectStyleData ruleData, bool value)
    {
        (ruleData as PowerPlaneConnectStyleData).Advanced = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Stores the top-level air gap, which is separate from any per-type air gap.
    /// </summary>
    public void PowerPlaneConnectStyleSetAirGap(IPowerPlaneConnectStyleData ruleData, LengthValue value)
    {
        (ruleData as PowerPlaneConnectStyleData).AirGap = value;
        SetSourceBoard(ruleData);
    }

    public void PowerPlaneConnectStyleSetExpansion(IPowerPlaneConnectStyleData ruleData, LengthValue value)
    {
        (ruleData as PowerPlaneConnectStyleData).Expansion = value;
        SetSourceBoard(ruleData);
    }

    public void PowerPlaneConnectStyleSetConductorWidth(IPowerPlaneConnectStyleData ruleData, LengthValue value)
    {
        (ruleData as PowerPlaneConnectStyleData).ConductorWidth = value;
        SetSourceBoard(ruleData);
    }

    public void PowerPlaneConnectStyleSetConnectStyle(IPowerPlaneConnectStyleData ruleData, PlaneConnectStyle value)
    {
        (ruleData as PowerPlaneConnectStyleData).ConnectStyle = value;
        SetSourceBoard(ruleData);
    }

    public void PowerPlaneConnectStyleSetConductorsCount(IPowerPlaneConnectStyleData ruleData, ConductorsCountType value)
    {
        (ruleData as PowerPlaneConnectStyleData).ConductorsCount = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Writes to a per-type power-plane object and then calls SetSourceBoard on the owning rule. As
    /// with the polygon setters, ownership is not verified.
    /// </summary>
    public void PowerPlaneConnectStyleTypeSetAirGap(IPowerPlaneConnectStyleData ruleData, IPowerPlaneConnectStyleByTypeData connectTypeData, LengthValue value)
    {
        (connectTypeData as PowerPlaneConnectStyleByTypeData).AirGap = value;
        SetSourceBoard(ruleData);
    }

    public void PowerPlaneConnectStyleTypeSetExpansion(IPowerPlaneConnectStyleData ruleData, IPowerPlaneConnectStyleByTypeData connectTypeData, LengthValue value)
    {
        (connectTypeData as PowerPlaneConnectStyleByTypeData).Expansion = value;
        SetSourceBoard(ruleData);
    }

    public void PowerPlaneConnectStyleTypeSetConductorWidth(IPowerPlaneConnectStyleData ruleData, IPowerPlaneConnectStyleByTypeData connectTypeData, LengthValue value)
    {
        (connectTypeData as PowerPlaneConnectStyleByTypeData).ConductorWidth = value;
        SetSourceBoard(ruleData);
    }

    public void PowerPlaneConnectStyleTypeSetConnectStyle(IPowerPlaneConnectStyleData ruleData, IPowerPlaneConnectStyleByTypeData connectTypeData, PlaneConnectStyle value)
    {
        (connectTypeData as PowerPlaneConnectStyleByTypeData).ConnectStyle = value;
        SetSourceBoard(ruleData);
    }

    public void PowerPlaneConnectStyleTypeSetConductorsCount(IPowerPlaneConnectStyleData ruleData, IPowerPlaneConnectStyleByTypeData connectTypeData, ConductorsCountType value)
    {
        (connectTypeData as PowerPlaneConnectStyleByTypeData).ConductorsCount = value;
        SetSourceBoard(ruleData);
    }

    #endregion PowerPlaneConnectStyle

    #endregion Plane

    #region Mask

    #region SolderMaskExpansion

    /// <summary>
    /// Sets the top solder-mask expansion and, while TopAndBottomLinked is set, writes the same
    /// value to Bottom so the two sides stay equal.
    /// </summary>
    public void SolderMaskExpansionSetTop(ISolderMaskExpansionData ruleData, LengthValue value)
    {
        var data = ruleData as SolderMaskExpansionData;
        data.Top = value;
        // The flag is read through the interface after Top has been written, so the order of the
        // two writes is not significant.
        if (ruleData.TopAndBottomLinked)
        {
            data.Bottom = value;
        }
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Mirror of SolderMaskExpansionSetTop: writes Bottom, and writes Top as well when the sides
    /// are linked.
    /// </summary>
    public void SolderMaskExpansionSetBottom(ISolderMaskExpansionData ruleData, LengthValue value)
    {
        var data = ruleData as SolderMaskExpansionData;
        data.Bottom = value;
        if (ruleData.TopAndBottomLinked)
        {
            data.Top = value;
        }
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Sets whether the expansion is measured from the hole edge. The Top and Bottom values are not
    /// recalculated.
    /// </summary>
    public void SolderMaskExpansionSetFromHoleEdge(ISolderMaskExpansionData ruleData, bool value)
    {
        (ruleData as SolderMaskExpansionData).FromHoleEdge = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Copies Top into Bottom and TentingTop into TentingBottom whether the flag is being set or
    /// cleared. For example, with Top 0.1 and Bottom 0.2, either call leaves Bottom at 0.1.
    /// </summary>
    public void SolderMaskExpansionSetTopAndBottomLinked(ISolderMaskExpansionData ruleData, bool value)
    {
        (ruleData as SolderMaskExpansionData).TopAndBottomLinked = value;
        (ruleData as SolderMaskExpansionData).Bottom = (ruleData as SolderMaskExpansionData).Top;
        (ruleData as SolderMaskExpansionData).TentingBottom = (ruleData as SolderMaskExpansionData).TentingTop;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// The tenting setters do not consult TopAndBottomLinked, so they can leave TentingTop and
    /// TentingBottom different while the sides are linked.
    /// </summary>
    public void SolderMaskExpansionSetTentingTop(ISolderMaskExpansionData ruleData, bool value)
    {
        (ruleData as SolderMaskExpansionData).TentingTop = value;
        SetSourceBoard(ruleData);
    }

    public void SolderMaskExpansionSetTentingBottom(ISolderMaskExpansionData ruleData, bool value)
    {
        (ruleData as SolderMaskExpansionData).TentingBottom = value;
        SetSourceBoard(ruleData);
    }

    #endregion SolderMaskExpansion

    #region PasteMaskExpansion

    /// <summary>
    /// Stores the absolute paste expansion. The Percents value is set separately, and the
    /// UsePercents flag is a separate field.
    /// </summary>
    public void PasteMaskExpansionSetExpansion(IPasteMaskExpansionData ruleData, LengthValue value)
    {
        (ruleData as PasteMaskExpansionData).Expansion = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Each paste flag here and below is stored independently, and none of these setters changes
    /// the other flags.
    /// </summary>
    public void PasteMaskExpansionSetUsePaste(IPasteMaskExpansionData ruleData, bool value)
    {
        (ruleData as PasteMaskExpansionData).UsePaste = value;
        SetSourceBoard(ruleData);
    }

    public void PasteMaskExpansionSetUsePercents(IPasteMaskExpansionData ruleData, bool value)
    {
        (ruleData as PasteMaskExpansionData).UsePercents = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Stores the percentage expansion as given, with no range check.
    /// </summary>
    public void PasteMaskExpansionSetPercents(IPasteMaskExpansionData ruleData, RelativePercentValue value)
    {
        (ruleData as PasteMaskExpansionData).Percents = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Sets whether paste is used on the top side, independently of UsePaste and UseBottomPaste.
    /// </summary>
    public void PasteMaskExpansionSetUseTopPaste(IPasteMaskExpansionData ruleData, bool value)
    {
        (ruleData as PasteMaskExpansionData).UseTopPaste = value;
        SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Sets whether paste is used on the bottom side, independently of UsePaste and UseTopPaste.
    /// </summary>
    public void PasteMaskExpansionSetUseBottomPaste(IPasteMaskExpansionData ruleData, bool value)
    {
        (ruleData as PasteMaskExpansionData).UseBottomPaste = value;
        SetSourceBoard(ruleData);
    }

    #endregion PasteMaskExpansion

    #endregion Mask
}
