/*
 * Registers paired converters between rule data objects and PCB constraint objects for the
 * component placement rules. For each rule data type, one lambda writes the data onto a PCB
 * constraint and another reads a constraint back into the data. Each lambda casts the generic
 * constraint to its specific PCB interface, so a constraint of the wrong kind throws an invalid
 * cast. Lengths go out through PcbHelper.ToPcbCoords and come back as mils scaled by Length.Mil.
 * No mapping here uses the third argument it is given. A separate helper resets polygon connect
 * style data to the rule defaults.
 */
using Melnotro.Data.Dimensional;
using RT_PCB;
using ConstraintsManager.Contracts;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Module.DataModels.Rules.Placement;
using ConstraintsManager.Module.DataModels.Rules.Plane;

namespace ConstraintsManager.Module.PcbIntegrations.Mapping;

//Component placement rules
internal partial class PcbIntegrationMapper
{
    /// <summary>
    /// Vertical gap written when the vertical mode is Omit. The read side treats any gap at or
    /// above this value as Omit, so the mode survives a round trip without needing a real distance.
    /// </summary>
    private const int OmittedVerticalGap = 1000000000;

    /// <summary>
    /// Only registers the mappings. Nothing is converted until a registered lambda is invoked.
    /// </summary>
    private static void CreatePlacementRuleTypeMapping()
    {
        RegisterDataToPcbMapping<ComponentClearanceData>(
            (data, constraint, _) =>
            {
                var componentClearanceConstraint = (IPCB_ComponentClearanceConstraint)constraint;
                componentClearanceConstraint.SetState_Gap(PcbHelper.ToPcbCoords(data.Horizontal));
                componentClearanceConstraint.SetState_ShowDistances(data.ShowActual);
                componentClearanceConstraint.SetState_DoNotCheckWithout3DBody(data.DontCheckWithout3DBody);
                componentClearanceConstraint.SetState_CheckComponentBoundary(data.CheckByBoundary);
                // With Omit, the constant above is written and data.Vertical is ignored. Otherwise
                // the vertical distance is converted the same way as the horizontal gap.
                componentClearanceConstraint.SetState_VerticalGap(data.VerticalMode == VerticalClearanceMode.Omit ? OmittedVerticalGap : PcbHelper.ToPcbCoords(data.Vertical));
                // Priority is set only when the constraint also implements IPCB_Rule1. Otherwise
                // the constraint keeps the priority it already had.
                if (componentClearanceConstraint is IPCB_Rule1 rule)
                {
                    rule.SetState_Priority(data.Priority);
                }
            });

        RegisterPcbToDataMapping<ComponentClearanceData>(
            (constraint, data, _) =>
            {
                var componentClearanceConstraint = (IPCB_ComponentClearanceConstraint)constraint;
                data.Priority = componentClearanceConstraint.Priority();
                data.Horizontal = PcbHelper.CoordToMils(componentClearanceConstraint.GetState_Gap()) * Length.Mil;
                data.ShowActual = componentClearanceConstraint.GetState_ShowDistances();
                data.DontCheckWithout3DBody = componentClearanceConstraint.GetState_DoNotCheckWithout3DBody();
                data.CheckByBoundary = componentClearanceConstraint.GetState_CheckComponentBoundary();
                var vGap = componentClearanceConstraint.GetState_VerticalGap();
                // A gap equal to or above the constant maps back to Omit and returns early,
                // leaving data.Vertical as it was.
                if (vGap >= OmittedVerticalGap)
                {
                    data.VerticalMode = VerticalClearanceMode.Omit;
                    return;
                }

                // For example, a gap of 10 mils in PCB units becomes 10 * Length.Mil, and the mode
                // becomes Specification.
                data.Vertical = PcbHelper.CoordToMils(vGap) * Length.Mil;
                data.VerticalMode = VerticalClearanceMode.Specification;
            });
        
        // The data holds the top and bottom flags the read side below fills, so the write side
        // builds the layer set from them (another version's lines here wrote a LayerName this
        // version's data has not, through an awaited layer list).
        RegisterDataToPcbMapping<PermittedLayersData>((data, constraint, boardInfoRep) =>
        {
            var permittedLayersRule = (IPCB_PermittedLayersRule)constraint;

            // Top is added before bottom. With both flags false the set is empty, so no layer is
            // listed as permitted.
            var layers = new List<TV6_Layer>();
            if (data.UseTopLayer)
            {
                layers.Add(TV6_Layer.eTopLayer);
            }

            if (data.UseBottomLayer)
            {
                layers.Add(TV6_Layer.eBottomLayer);
            }

            var layerSet = new TV6_LayerSet(layers.ToArray());
            permittedLayersRule.SetState_PermittedLayers(ref layerSet);
        });

        RegisterPcbToDataMapping<PermittedLayersData>((constraint, data, _) =>
        {
            var permittedLayersRule = (IPCB_PermittedLayersRule)constraint;
            // Only the top and bottom layers are tested. Any other layer in the set does not show
            // up in the data.
            var layerSet = permittedLayersRule.GetState_PermittedLayers();
            data.Priority = permittedLayersRule.Priority();
            data.UseTopLayer = layerSet.ContainsValue(TV6_Layer.eTopLayer);
            data.UseBottomLayer = layerSet.ContainsValue(TV6_Layer.eBottomLayer);
        });

        RegisterDataToPcbMapping<HeightData>(
            (data, constraint, _) =>
            {
                var heightConstraint = (IPCB_MaxMinHeightConstraint)constraint;
                // Each of the three heights is converted separately, and they are not checked
                // against each other.
                heightConstraint.SetState_MinHeight(PcbHelper.ToPcbCoords(data.Minimum));
                heightConstraint.SetState_PreferedHeight(PcbHelper.ToPcbCoords(data.Preferred));
                heightConstraint.SetState_MaxHeight(PcbHelper.ToPcbCoords(data.Maximum));
                if (heightConstraint is IPCB_Rule1 rule)
                {
                    rule.SetState_Priority(data.Priority);
                }
            });

        RegisterPcbToDataMapping<HeightData>(
            (constraint, data, _) =>
            {
                var heightConstraint = (IPCB_MaxMinHeightConstraint)constraint;
                data.Priority = heightConstraint.Priority();
                data.Minimum = PcbHelper.CoordToMils(heightConstraint.GetState_MinHeight()) * Length.Mil;
                data.Preferred = PcbHelper.CoordToMils(heightConstraint.GetState_PreferedHeight()) * Length.Mil;
                data.Maximum = PcbHelper.CoordToMils(heightConstraint.GetState_MaxHeight()) * Length.Mil;
            });
        
        RegisterDataToPcbMapping<RoomDefinitionData>(
            (data, constraint, _) =>
            {
                var roomConstraint = (IPCB_ConfinementConstraint)constraint;
                roomConstraint.SetState_LockComponents(data.ComponentLocked);
                // The data stores whether the room is locked, while the constraint stores whether
                // it is moveable. The flag is therefore inverted here and again on the read side.
                roomConstraint.SetState_Moveable(!data.RoomLocked);
                // Any placement other than Top puts the room on the bottom layer.
                roomConstraint.SetState_Layer(
                    data.Placement == RoomPlacementType.Top
                        ? TV6_Layer.eTopLayer
                        : TV6_Layer.eBottomLayer);
                // Any style other than Rectange maps to custom confinement.
                roomConstraint.SetState_Kind(data.Style == ConfinementStyle.Rectange
                    ? TConfinementStyle.eConfine_Rectangle
                    : TConfinementStyle.eConfine_Custom);

                var shape = (IPCB_RegionShape)constraint;
                var shape2 = (IPCB_RegionShape2)constraint;
                // The segment count is set to zero before the edges are inserted at their own
                // indexes.
                shape.SetState_ShapeSegmentCount(0);
                foreach (var edge in data.Edges)
                {
                    shape.InsertSegmentAt(edge.Index);
                    // The start point is taken from edge.X and edge.Y as given, with no PcbHelper
                    // conversion. The null check skips an index that yields no edge.
                    shape2.GetState_Edge(edge.Index)?.SetState_StartPt(new TCoordPoint{x = edge.X, y = edge.Y});
                }
                // Angles are set in a second pass, after every segment has been inserted, and only
                // on edges that implement the circle interface. The C# remainder keeps the sign:
                // 450 becomes 90, and -450 becomes -90.
                foreach (var edges in data.Edges)
                {
                    if (shape2.GetState_Edge(edges.Index) is IPCB_ShapeEdge_CircleUtils circle)
                    {
                        circle.Set_CentralAngle(edges.Angle % 360);
                    }
                }
                
                if (roomConstraint is IPCB_Rule1 rule)
                {
                    rule.SetState_Priority(data.Priority);
                }
            });

        RegisterPcbToDataMapping<RoomDefinitionData>(
            (constraint,data, _) =>
            {
                var roomConstraint = (IPCB_ConfinementConstraint)constraint;
                data.Priority = roomConstraint.Priority();
                data.RoomLocked = !roomConstraint.GetState_Moveable();
                data.ComponentLocked = roomConstraint.GetState_LockComponents();
                // The bounding rectangle is stored relative to the board origin. For example, an
                // x1 lying 100 mils right of the origin gives X1 = 100 * Length.Mil.
                var rect = roomConstraint.GetState_BoundingRectangle();
                var board = roomConstraint.GetState_Board();
                data.X1 = PcbHelper.CoordToMils(rect.x1 - board.GetState_XOrigin()) * Length.Mil;
                data.Y1 = PcbHelper.CoordToMils(rect.y1 - board.GetState_YOrigin()) * Length.Mil;
                data.X2 = PcbHelper.CoordToMils(rect.x2 - board.GetState_XOrigin()) * Length.Mil;
                data.Y2 = PcbHelper.CoordToMils(rect.y2 - board.GetState_YOrigin()) * Length.Mil;
                data.Placement = roomConstraint.GetState_Layer() == TV6_Layer.eTopLayer
                    ? RoomPlacementType.Top
                    : RoomPlacementType.Bottom;
                data.Style = roomConstraint.GetState_Kind() == TConfinementStyle.eConfine_Rectangle
                    ? ConfinementStyle.Rectange
                    : ConfinementStyle.Custom;
                
                var shape = (IPCB_RegionShape2)constraint;
                var count = shape.GetState_EdgeCount();
             
                // Edges are appended to data.Edges in index order. Each carries its raw start
                // point and, for circle edges, the central angle; every other edge gets angle 0.
                for (var i = 0; i < count; i++)
                {
                    var edge = shape.GetState_Edge(i);
                    var x = edge.GetState_StartPt().x;
                    var y = edge.GetState_StartPt().y;
                    var angle = (edge as IPCB_ShapeEdge_CircleUtils)?.Get_CentralAngle() ?? 0;     
                    var def = new RoomDefinitionEdge(i,x,y,angle);
                    data.Edges.Add(def);
                }
            });
        
        RegisterDataToPcbMapping<NetsToIgnoreData>(
            (data, constraint, _) =>
            {
                // For this rule only the priority is mapped, and no other constraint state is
                // touched.
                if (constraint is IPCB_Rule1 rule)
                {
                    rule.SetState_Priority(data.Priority);
                }
            });

        RegisterPcbToDataMapping<NetsToIgnoreData>(
            (constraint, data, _) =>
            {
                // Priority is read from the constraint as given, without a cast to a more specific
                // interface.
                data.Priority = constraint.Priority();
            });
        
        RegisterDataToPcbMapping<ComponentOrientationsData>(
            (data, constraint, _) =>
            {
                var rotationsRule = (IPCB_ComponentRotationsRule)constraint;
                // The enum's numeric value is passed as the allowed-rotations value. The read side
                // casts the value back through short to the same enum.
                rotationsRule.SetState_AllowedRotations((int)data.Orientation);
                if (rotationsRule is IPCB_Rule1 rule)
                {
                    rule.SetState_Priority(data.Priority);
                }
            });

        RegisterPcbToDataMapping<ComponentOrientationsData>(
            (constraint, data, _) =>
            {
                var rotationsRule = (IPCB_ComponentRotationsRule)constraint;
                data.Priority = rotationsRule.Priority();
                data.Orientation = (ComponentOrientationKind)(short)rotationsRule.GetState_AllowedRotations();
            })
            ;
    }

    private static void SetPolygonConnectStyleDefaultValues(IRuleData ruleData)
    {
        // The explicit cast throws if the rule data is of any other type.
        var pcbConnectStyleData = (PolygonConnectStyleData)ruleData;
        pcbConnectStyleData.Advanced = false;
        // Every connect style in the list is reset to the defaults in Contracts.Constants.Rules.
        // With an empty list, only Advanced changes.
        foreach (var connectStyle in pcbConnectStyleData.PolygonConnectStyles)
        {
            connectStyle.AirGap = Contracts.Constants.Rules.DefaultAirGap;
            connectStyle.ConductorWidth = Contracts.Constants.Rules.DefaultConductorWidth;
            connectStyle.IsMinDistanceDefined = Contracts.Constants.Rules.DefaultIsMinDistanceDefined;
            connectStyle.MinDistance = Contracts.Constants.Rules.DefaultMinDistance;
            connectStyle.ConnectStyle = Contracts.Constants.Rules.PlaneConnectStyle;
            connectStyle.Rotation = Contracts.Constants.Rules.DefaultPlaneRotation;
            connectStyle.ConductorsCount = Contracts.Constants.Rules.DefaultConductorsCount;
        }
    }
}
