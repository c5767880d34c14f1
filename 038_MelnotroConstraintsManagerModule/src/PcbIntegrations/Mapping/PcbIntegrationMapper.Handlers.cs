/*
 * Converts rule data objects to and from PCB rule constraints, with a ToPcb handler that writes
 * data onto a constraint and a FromPcb handler that reads it back for each rule kind. Each handler
 * casts the generic IPCB_Rule to one specific constraint interface, so the constraint passed in
 * must be of the matching kind or the cast throws. Lengths go out through PcbHelper.ToPCBCoords
 * and come back through CoordToMils multiplied by Length.Mil. Every FromPcb handler with a body
 * also copies the rule's priority into InternalPriority.
 */
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataProviders;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.ProviderConfigurations.IntegrationSettings;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Module.PcbIntegrations.Helpers;
using Melnotro.Data.Dimensional;
using Basic;
using RT_PCB;
using rt_basic;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations.Mapping;

public partial class PcbIntegrationMapper
{
    /// <summary>
    /// Writes the pad-to-pad flag, a clearance for each source/target pair in the
    /// AvailableClearance set, and the net scope.
    /// </summary>
    private static void ClearanceToPcb(ClearanceData data, IPCB_Rule constraint, IDataProvider provider)
    {
        var rule = (IPCB_ClearanceConstraint)constraint;
        // All values of TObjectClearanceId are listed, and both loops keep only those in
        // AvailableClearance, so pairs outside that set are not written here.
        var objectTypes = EnumHelper<TObjectClearanceId>.GetValues(default(TObjectClearanceId));
        rule.SetState_IgnorePadToPad(data.IgnorePadToPadClearance);

        foreach (var source in objectTypes.Where(type => RuleDataDefaultValuesProvider.AvailableClearance.Contains(type)))
        {
            foreach (var target in objectTypes.Where(type => RuleDataDefaultValuesProvider.AvailableClearance.Contains(type)))
            {
                var key = new ClearanceKey(source.ToClearanceType(), target.ToClearanceType());
                // A pair with no matrix entry falls back to the rule's general Minimum.
                if (data.ClearanceByObjectTypeMatrix.ContainsKey(key))
                {
                    rule.SetClearance(source, target, PcbHelper.ToPCBCoords(data.ClearanceByObjectTypeMatrix[key].Minimum));
                }
                else
                {
                    rule.SetClearance(source, target, PcbHelper.ToPCBCoords(data.Minimum));
                }
            }
        }

        // The scope goes through int so it can be range-checked. Only 0 to 4 are applied. A value
        // such as 5 leaves the constraint's net scope as it was.
        var netScope = (int)data.NetScope;
        if (netScope >= 0 && netScope <= 4)
        {
            rule.SetState_NetScope((TNetScope)netScope);
        }
    }

    /// <summary>
    /// Unlike ClearanceToPcb, this reads every pair of the full enum rather than only the
    /// AvailableClearance set. It updates matrix entries that exist and adds the ones that are
    /// missing.
    /// </summary>
    private static void ClearanceFromPcb(IPCB_Rule constraint, ClearanceData data, IDataProvider provider)
    {
        var rule = (IPCB_ClearanceConstraint)constraint;
        data.InternalPriority = (uint)rule.Priority();
        data.IgnorePadToPadClearance = rule.GetState_IgnorePadToPad();
        var objectTypes = EnumHelper<TObjectClearanceId>.GetValues(default(TObjectClearanceId));

        foreach (var source in objectTypes)
        {
            foreach (var target in objectTypes)
            {
                var key = new ClearanceKey(source.ToClearanceType(), target.ToClearanceType());
                // The coordinate goes to mils and then times Length.Mil becomes a length. A
                // CoordToMils result of 10 gives a 10 mil minimum.
                var minimum = CoordToMils(rule.GetClearance(source, target)) * Length.Mil;
                if (data.ClearanceByObjectTypeMatrix.ContainsKey(key))
                {
                    data.ClearanceByObjectTypeMatrix[key].Minimum = minimum;
                }
                else
                {
                    // A new entry is built with its key and the owning data, then given its
                    // minimum before it is added.
                    var byType = new ClearanceByTypeData(key, data);
                    byType.Minimum = minimum;
                    data.ClearanceByObjectTypeMatrix.Add(key, byType);
                }
            }
        }

        // This runs after the loops so that it sees the matrix values just read.
        data.IsAdvancedMode = IsClearanceInAdvancedMode(data);

        // The same 0 to 4 guard applies, and a scope outside it keeps the data's previous
        // NetScope.
        var netScope = (int)rule.GetState_NetScope();
        if (netScope >= 0 && netScope <= 4)
        {
            data.NetScope = (NetScope)netScope;
        }
    }

    /// <summary>
    /// Sources and targets are filtered by different sets. A pair is written only when its source
    /// is in AvailableBoardOutlineClearanceFrom and its target is in
    /// AvailableBoardOutlineClearanceTo. Nothing sets pad-to-pad or net scope here.
    /// </summary>
    private static void BoardOutlineClearanceToPcb(BoardOutlineClearanceData data, IPCB_Rule constraint, IDataProvider provider)
    {
        var rule = (IPCB_BoardOutlineClearanceConstraint)constraint;
        var objectTypes = EnumHelper<TObjectClearanceId>.GetValues(default(TObjectClearanceId));

        foreach (var source in objectTypes.Where(type => RuleDataDefaultValuesProvider.AvailableBoardOutlineClearanceFrom.Contains(type)))
        {
            foreach (var target in objectTypes.Where(type => RuleDataDefaultValuesProvider.AvailableBoardOutlineClearanceTo.Contains(type)))
            {
                var key = new ClearanceKey(source.ToClearanceType(), target.ToClearanceType());
                if (data.ClearanceByObjectTypeMatrix.ContainsKey(key))
                {
                    rule.SetClearance(source, target, PcbHelper.ToPCBCoords(data.ClearanceByObjectTypeMatrix[key].Minimum));
                }
                else
                {
                    rule.SetClearance(source, target, PcbHelper.ToPCBCoords(data.Minimum));
                }
            }
        }
    }

    /// <summary>
    /// This reads back exactly the filtered pairs that BoardOutlineClearanceToPcb writes and adds
    /// matrix entries for any that are missing.
    /// </summary>
    private static void BoardOutlineClearanceFromPcb(IPCB_Rule constraint, BoardOutlineClearanceData data, IDataProvider provider)
    {
        var rule = (IPCB_BoardOutlineClearanceConstraint)constraint;
        data.InternalPriority = (uint)rule.Priority();
        var objectTypes = EnumHelper<TObjectClearanceId>.GetValues(default(TObjectClearanceId));

        foreach (var source in objectTypes.Where(type => RuleDataDefaultValuesProvider.AvailableBoardOutlineClearanceFrom.Contains(type)))
        {
            foreach (var target in objectTypes.Where(type => RuleDataDefaultValuesProvider.AvailableBoardOutlineClearanceTo.Contains(type)))
            {
                var key = new ClearanceKey(source.ToClearanceType(), target.ToClearanceType());
                var minimum = CoordToMils(rule.GetClearance(source, target)) * Length.Mil;
                if (data.ClearanceByObjectTypeMatrix.ContainsKey(key))
                {
                    data.ClearanceByObjectTypeMatrix[key].Minimum = minimum;
                }
                else
                {
                    var byType = new ClearanceByTypeData(key, data);
                    byType.Minimum = minimum;
                    data.ClearanceByObjectTypeMatrix.Add(key, byType);
                }
            }
        }
    }

    /// <summary>
    /// Writes the horizontal gap, three flags and the vertical gap.
    /// </summary>
    private static void ComponentClearanceToPcb(ComponentClearanceData data, IPCB_Rule constraint, IDataProvider provider)
    {
        var rule = (IPCB_ComponentClearanceConstraint)constraint;
        rule.SetState_Gap(PcbHelper.ToPCBCoords(data.Horizontal));
        rule.SetState_ShowDistances(data.ShowActual);
        rule.SetState_DoNotCheckWithout3DBody(data.DontCheckWithout3DBody);
        rule.SetState_CheckComponentBoundary(data.CheckByBoundary);
        // Infinite mode is stored as the raw value 1000000000 and ignores data.Vertical.
        // ComponentClearanceFromPcb treats any gap at or above that value as infinite, so the mode
        // survives a round trip.
        rule.SetState_VerticalGap(data.VerticalMode == VerticalClearanceMode.Infinite
            ? 1000000000
            : PcbHelper.ToPCBCoords(data.Vertical));
    }

    private static void ComponentClearanceFromPcb(IPCB_Rule constraint, ComponentClearanceData data, IDataProvider provider)
    {
        var rule = (IPCB_ComponentClearanceConstraint)constraint;
        data.InternalPriority = (uint)rule.Priority();
        data.Horizontal = CoordToMils(rule.GetState_Gap()) * Length.Mil;
        data.ShowActual = rule.GetState_ShowDistances();
        data.DontCheckWithout3DBody = rule.GetState_DoNotCheckWithout3DBody();
        data.CheckByBoundary = rule.GetState_CheckComponentBoundary();

        // The vertical gap is checked raw, before conversion, against the same sentinel that
        // ComponentClearanceToPcb writes.
        var verticalGap = rule.GetState_VerticalGap();
        if (verticalGap >= 1000000000)
        {
            // The early return leaves data.Vertical unchanged when the gap is infinite.
            data.VerticalMode = VerticalClearanceMode.Infinite;
            return;
        }

        data.Vertical = CoordToMils(verticalGap) * Length.Mil;
        data.VerticalMode = VerticalClearanceMode.Specified;
    }

    /// <summary>
    /// Only the top and bottom layers are checked for among the values of the permitted-layer
    /// collection. Any other permitted layer has no effect on the data.
    /// </summary>
    private static void PermittedLayersFromPcb(IPCB_Rule constraint, PermittedLayersData data, IDataProvider provider)
    {
        var rule = (IPCB_PermittedLayersRule)constraint;
        var layers = rule.GetState_PermittedLayers();
        data.InternalPriority = (uint)rule.Priority();
        data.UseTopLayer = layers.ContainsValue(TV6_Layer.eV6_TopLayer);
        data.UseBottomLayer = layers.ContainsValue(TV6_Layer.eV6_BottomLayer);
    }

    /// <summary>
    /// The three heights are written independently, and nothing here checks their order.
    /// </summary>
    private static void HeightToPcb(HeightData data, IPCB_Rule constraint, IDataProvider provider)
    {
        var rule = (IPCB_MaxMinHeightConstraint)constraint;
        rule.SetState_MinHeight(PcbHelper.ToPCBCoords(data.Minimum));
        rule.SetState_PreferedHeight(PcbHelper.ToPCBCoords(data.Preferred));
        rule.SetState_MaxHeight(PcbHelper.ToPCBCoords(data.Maximum));
    }

    private static void HeightFromPcb(IPCB_Rule constraint, HeightData data, IDataProvider provider)
    {
        var rule = (IPCB_MaxMinHeightConstraint)constraint;
        data.InternalPriority = (uint)rule.Priority();
        data.Minimum = CoordToMils(rule.GetState_MinHeight()) * Length.Mil;
        data.Preferred = CoordToMils(rule.GetState_PreferedHeight()) * Length.Mil;
        data.Maximum = CoordToMils(rule.GetState_MaxHeight()) * Length.Mil;
    }

    /// <summary>
    /// RoomLocked is stored inverted as Moveable. Any placement other than Top maps to the bottom
    /// layer, and any style other than Inside maps to eConfineOut.
    /// </summary>
    private static void RoomDefinitionToPcb(RoomDefinitionData data, IPCB_Rule constraint, IDataProvider provider)
    {
        var rule = (IPCB_ConfinementConstraint)constraint;
        rule.SetState_LockComponents(data.ComponentLocked);
        rule.SetState_Moveable(!data.RoomLocked);
        rule.SetState_Layer(data.Placement == RoomPlacementType.Top ? TV6_Layer.eV6_TopLayer : TV6_Layer.eV6_BottomLayer);
        rule.SetState_Kind(data.Style == ConfinementStyle.Inside ? TConfinementStyle.eConfineIn : TConfinementStyle.eConfineOut);

        // The same constraint object is cast to two shape interfaces. Setting the segment count to
        // 0 clears the outline before the edges are inserted again at their own indexes.
        var shape = (IPCB_RegionShape)constraint;
        var shapeEdges = (IPCB_RegionShape2)constraint;
        shape.SetState_ShapeSegmentCount(0);
        var board = rule.GetState_Board();

        foreach (var edge in data.Edges)
        {
            shape.InsertSegmentAt(edge.Index);
            // Edge start points are written as raw coordinates, without ToPCBCoords or the board
            // origin, which matches how RoomDefinitionFromPcb reads them.
            shapeEdges.GetState_Edge(edge.Index)?.SetState_StartPt(new TCoordPoint { x = edge.X, y = edge.Y });
        }

        // Angles are set in a second pass, once all segments exist. An edge that is not
        // IPCB_ShapeEdge_CircleUtils is skipped. Because % keeps the sign, 450 becomes 90 and -90
        // stays -90.
        foreach (var edge in data.Edges)
        {
            (shapeEdges.GetState_Edge(edge.Index) as IPCB_ShapeEdge_CircleUtils)?.Set_CentralAngle(edge.Angle % 360d);
        }

        // The rectangle is written only when flagged. Data coordinates are relative to the board
        // origin, so the origin is added. For example, X1 of 1000 coordinates with an origin X of
        // 5000 becomes 6000. RoomDefinitionFromPcb subtracts it again.
        if (data.IsBoundingBoxChanged)
        {
            var bounds = new TCoordRect
            {
                Location1 = new TLocation
                {
                    X = PcbHelper.ToPCBCoords(data.X1) + board.GetState_XOrigin(),
                    Y = PcbHelper.ToPCBCoords(data.Y1) + board.GetState_YOrigin()
                },
                Location2 = new TLocation
                {
                    X = PcbHelper.ToPCBCoords(data.X2) + board.GetState_XOrigin(),
                    Y = PcbHelper.ToPCBCoords(data.Y2) + board.GetState_YOrigin()
                }
            };
            rule.SetState_BoundingRectangle(bounds);
        }
    }

    /// <summary>
    /// Reads lock states, the origin-relative bounding box, placement, style and each outline edge
    /// into the data.
    /// </summary>
    private static void RoomDefinitionFromPcb(IPCB_Rule constraint, RoomDefinitionData data, IDataProvider provider)
    {
        var rule = (IPCB_ConfinementConstraint)constraint;
        data.InternalPriority = (uint)rule.Priority();
        data.RoomLocked = !rule.GetState_Moveable();
        data.ComponentLocked = rule.GetState_LockComponents();

        var bounds = rule.GetState_BoundingRectangle();
        var board = rule.GetState_Board();
        data.X1 = CoordToMils(bounds.x1 - board.GetState_XOrigin()) * Length.Mil;
        data.Y1 = CoordToMils(bounds.y1 - board.GetState_YOrigin()) * Length.Mil;
        data.X2 = CoordToMils(bounds.x2 - board.GetState_XOrigin()) * Length.Mil;
        data.Y2 = CoordToMils(bounds.y2 - board.GetState_YOrigin()) * Length.Mil;
        // Any layer other than the top layer reads back as Bottom, matching the two choices that
        // RoomDefinitionToPcb writes.
        data.Placement = rule.GetState_Layer() == TV6_Layer.eV6_TopLayer ? RoomPlacementType.Top : RoomPlacementType.Bottom;
        data.Style = rule.GetState_Kind() == TConfinementStyle.eConfineIn ? ConfinementStyle.Inside : ConfinementStyle.Outside;

        var shape = (IPCB_RegionShape2)constraint;
        // Edges are appended to data.Edges in order, and the loop index becomes each edge's Index,
        // which RoomDefinitionToPcb later passes to InsertSegmentAt.
        var edgeCount = shape.GetState_EdgeCount();
        for (var index = 0; index < edgeCount; index++)
        {
            var edge = shape.GetState_Edge(index);
            var x = edge.GetState_StartPt().x;
            var y = edge.GetState_StartPt().y;
            // An edge without arc support reads back with an angle of 0.
            var angle = (edge as IPCB_ShapeEdge_CircleUtils)?.Get_CentralAngle() ?? 0d;
            data.Edges.Add(new RoomDefinitionEdge(index, x, y, angle));
        }
    }

    private static void NetsToIgnoreToPcb(NetsToIgnoreData data, IPCB_Rule constraint, IDataProvider provider)
    {
    }

    private static void NetsToIgnoreFromPcb(IPCB_Rule constraint, NetsToIgnoreData data, IDataProvider provider)
    {
    }

    /// <summary>
    /// The orientation's enum value is passed as an int and stored directly as the allowed
    /// rotations.
    /// </summary>
    private static void ComponentOrientationsToPcb(ComponentOrientationsData data, IPCB_Rule constraint, IDataProvider provider)
    {
        ((IPCB_ComponentRotationsRule)constraint).SetState_AllowedRotations((int)data.Orientation);
    }

    private static void ComponentOrientationsFromPcb(IPCB_Rule constraint, ComponentOrientationsData data, IDataProvider provider)
    {
        var rule = (IPCB_ComponentRotationsRule)constraint;
        data.InternalPriority = (uint)rule.Priority();
        // The int is narrowed to short before it is converted back to ComponentOrientationKind.
        data.Orientation = (ComponentOrientationKind)(short)rule.GetState_AllowedRotations();
    }
}
