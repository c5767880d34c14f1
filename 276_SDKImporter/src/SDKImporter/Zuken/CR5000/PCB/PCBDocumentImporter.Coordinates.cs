/*
 * Converts the source PCB document's layers, coordinates and shapes into objects on the target
 * board. SetupLayers maps every source layer to a target layer, groups source layers that share
 * one target ID, then inserts the target layers into the stack one below another, naming them and
 * marking them used and displayed. Every position goes through MelnotroCoord, which scales by the
 * document unit, and MelnotroCoordX/Y, which add the offset on top of primitivesOffsetStack; sizes
 * skip the offset. The offset overload of ImportPrimitives pushes an offset, imports, and pops it
 * in a finally block. Lines and oblongs become tracks, teardrops and arcs through
 * CreateVerticesPCBPrimitives, circles and donuts become closed arcs handed to
 * CreateSurfacePCBPrimitives, and holes become multilayer pads.
 */
using System.Collections.Generic;
using System.Linq;
using CRLib;
using CRLib.PCB;
using EDP;
using PCB;
using SDKImporter.Common;
using SDKImporter.Common.Geometry;
using SDKImporter.Common.Intf;
using Rectangle = CRLib.PCB.Rectangle;
using TObjectId = RT_PCB.TObjectId;
using TObjectCreationMode = RT_PCB.TObjectCreationMode;
using TUnit = RT_PCB.TUnit;
using Utils = EDP.Utils;

namespace SDKImporter.Zuken.CR5000.PCB;

internal abstract partial class PCBDocumentImporter : DocumentImporter
{
    /// <summary>
    /// Runs in two passes: the first groups source layers by target layer ID, the second adds each
    /// target layer to the stack and sets its name and visibility.
    /// </summary>
    protected void SetupLayers()
    {
        // Keyed by target layer ID; several source layers can map to one target layer, and the set
        // drops repeats of the same source layer.
        Dictionary<uint, HashSet<PCBLayer>> zukenLayersOrderedByID = new();
        // Holds one target layer per ID; a later source layer with the same ID overwrites the
        // entry.
        Dictionary<uint, V7_Layer> melnotroLayersWithZukenLayersOrderedByID = new();
        foreach (PCBLayer zukenLayer in LayerUtilites.GetAllLayersFromDocument(Document))
        {
            // Unmapped layers are skipped here, so they never reach the stack
            // (MelnotroLayerByZukenLayer returns false for a null layer, a null mapping or ID 0).
            if (!MelnotroLayerByZukenLayer(zukenLayer, out V7_Layer melnotroLayer))
                continue;
            V7_Layer syncMelnotroLayer = new(melnotroLayer);
            if (!zukenLayersOrderedByID.TryGetValue(syncMelnotroLayer.ID, out HashSet<PCBLayer> zukenLayers))
            {
                zukenLayers = new HashSet<PCBLayer>();
                zukenLayersOrderedByID.Add(syncMelnotroLayer.ID, zukenLayers);
            }
            zukenLayers.Add(zukenLayer);
            melnotroLayersWithZukenLayersOrderedByID[syncMelnotroLayer.ID] = syncMelnotroLayer;
        }

        // this is needed to put layers in order
        IPCB_LayerObject_V7 prevMelnotroLayerObject = null;
        // The first layer enumerated becomes the anchor, and each later one is placed below the
        // one before it, so stack order follows the order the dictionary enumerates its keys.
        foreach (var item in zukenLayersOrderedByID)
        {
            V7_Layer melnotroLayer = melnotroLayersWithZukenLayersOrderedByID[item.Key];
            HashSet<PCBLayer> zukenLayers = item.Value;
            IPCB_LayerObject_V7 layerObject = LayerStack.GetState_LayerObject_V7(melnotroLayer);
            if (prevMelnotroLayerObject == null)
            {
                // There is no earlier layer to sit under, so the first one is inserted by its ID
                // alone.
                LayerStack.InsertLayer((TV6_Layer)melnotroLayer.ID);
            }
            else
            {
                LayerStack.InsertInStackBelow(prevMelnotroLayerObject, layerObject);
            }

            prevMelnotroLayerObject = layerObject;

            // A non-signal layer is renamed only when exactly one source layer maps to it, using
            // that layer's Name; when two or more share it, the existing name stays.
            if (!melnotroLayer.IsSignalLayer() && zukenLayers.Count == 1)
            {
                var zukenLayer = zukenLayers.Single();
                layerObject.SetState_LayerName(zukenLayer.Name);
            }
            if (melnotroLayer.IsSignalLayer())
            {
                // First() takes whichever source layer the set enumerates first, and its Caption
                // becomes the signal layer's name.
                var zukenLayer = zukenLayers.First();
                layerObject.SetState_LayerName(zukenLayer.Caption);
            }
            MelnotroBoard.SetState_LayerIsUsed(melnotroLayer, true);
            MelnotroBoard.SetState_LayerIsDisplayed(melnotroLayer, true);
            // The first mechanical layer seen is stored as is; for a later one with a higher N,
            // the stored value becomes the result of IncLastMechanicalLayer rather than this
            // layer.
            if (melnotroLayer.IsMechanicalLayer())
            {
                if (lastMechanicalLayer == null)
                {
                    lastMechanicalLayer = melnotroLayer;
                }
                else
                {
                    if (melnotroLayer.N > lastMechanicalLayer.N)
                        lastMechanicalLayer = IncLastMechanicalLayer();
                }
            }
        }
    }

    /// <summary>
    /// Nested calls stack their offsets, and only the innermost one applies; they are not summed.
    /// Example: an outer call with (100, 0) and an inner call with (5, 5) make MelnotroCoordX add
    /// 5, not 105. The finally block pops the offset even when the import throws.
    /// </summary>
    protected bool ImportPrimitives(IPCB_Primitive pcbContainer, IEnumerable<PCBPrimitive> primitives, int offsetX, int offsetY, ILogSection logSection)
    {
        SetPrimitivesOffset(offsetX, offsetY);
        try
        {
            return ImportPrimitives(pcbContainer, primitives, logSection);
        }
        finally
        {
            RevokeLastPrimitivesOffset();
        }
    }

    /// <summary>
    /// Hook for subclasses. With this default, ImportPrimitives skips every primitive on a
    /// restricted-area non-conductive layer.
    /// </summary>
    protected virtual bool CreatePolygonRoom(IPCB_Primitive pcbContainer, PCBPrimitive primitive)
    {
        return false;
    }

    /// <summary>
    /// Hook for subclasses; the default creates no drill pair and returns null.
    /// </summary>
    protected virtual IPCB_DrillLayerPair AddLayerPair(V7_Layer lowLayer, V7_Layer highLayer)
    {
        return null;
    }

    /// <summary>
    /// Returns false only when the hole's geometry is neither a circle nor an oval; that case is
    /// already logged by CreateHolePCBPrimitive.
    /// </summary>
    protected bool ImportHole(IPCB_Primitive pcbContainer, PCBHole hole)
    {
        IPCB_Pad UnnusedPad = CreateHolePCBPrimitive(hole);
        if (UnnusedPad != null)
        {
            UnnusedPad.SetState_Name("0");
            AddPrimitiveToContainer(pcbContainer, UnnusedPad, hole);
            return true;
        } 
        return false;
    }

    /// <summary>
    /// Builds a simple pad on the multilayer. A circle sets the hole and all four pad sizes to the
    /// diameter. An oval makes a slot hole, and both the hole and the pad take its angle. Any other
    /// geometry is logged and null is returned.
    /// </summary>
    protected IPCB_Pad CreateHolePCBPrimitive(PCBHole hole)
    {
        Condition.Check(hole != null, "hole not assigned.");
        IPCB_Pad pad = (IPCB_Pad)CreatePCBObject(TObjectId.ePadObject);
        pad.SetState_Mode(TPadMode.ePadMode_Simple);
        SetLayer(pad, TV6_Layer.eMultiLayer);
        if (hole.Geometry is Circle)
        {
            Circle circle = hole.Geometry as Circle;
            Condition.Check(circle.Pt != null, "Center of circle is undefined.");
            Condition.Check(circle.R.HasValue, "Radius of circle is undefined.");
            // Positions use the X/Y variants so the current offset applies; the sizes below use
            // MelnotroCoord with no offset.
            pad.SetState_XLocation(MelnotroCoordX(circle.Pt.X));
            pad.SetState_YLocation(MelnotroCoordY(circle.Pt.Y));
            // Diameter is twice the radius before unit conversion. Example: R = 0.5 mil gives 1
            // mil for the hole and for both pad sizes on each side.
            pad.SetState_HoleSize(MelnotroCoord(circle.R.Value * 2));
            pad.SetState_TopXSize(MelnotroCoord(circle.R.Value * 2));
            pad.SetState_TopYSize(MelnotroCoord(circle.R.Value * 2));
            pad.SetState_BotXSize(MelnotroCoord(circle.R.Value * 2));
            pad.SetState_BotYSize(MelnotroCoord(circle.R.Value * 2));
        } 
        else if (hole.Geometry is Oval)
        {
            Oval oval = hole.Geometry as Oval;
            Condition.Check(oval.Pt != null, "Center of circle is undefined.");
            Condition.Check(oval.Width.HasValue, "Oval width is undefined.");
            Condition.Check(oval.Height.HasValue, "Oval height is undefined.");
            pad.SetState_XLocation(MelnotroCoordX(oval.Pt.X));
            pad.SetState_YLocation(MelnotroCoordY(oval.Pt.Y));
            // Slot holes take their length from HoleSize and their width from HoleWidth, fed here
            // from the oval's Width and Height.
            pad.SetState_HoleType(TExtendedHoleType.eSlotHole);
            pad.SetState_HoleSize(MelnotroCoord(oval.Width.Value));
            pad.SetState_HoleWidth(MelnotroCoord(oval.Height.Value));
            pad.SetState_HoleRotation(oval.Angle.Value);
            // The oval's Width feeds the pad's Y size and its Height the X size; the pad is then
            // rotated by the same angle as the hole.
            pad.SetState_TopYSize(MelnotroCoord(oval.Width.Value));
            pad.SetState_TopXSize(MelnotroCoord(oval.Height.Value));
            pad.SetState_BotYSize(MelnotroCoord(oval.Width.Value));
            pad.SetState_BotXSize(MelnotroCoord(oval.Height.Value));
            pad.SetState_Rotation(oval.Angle.Value);
        } 
        else
        {
            // Returning null makes ImportHole report false without adding anything to the
            // container.
            Document.LogError(string.Format("Hole at {0} geometry not assigned!", hole.Tag));
            return null;
        }
        return pad;
    }

    /// <summary>
    /// Results are ANDed, so one failed primitive makes the result false while the loop carries on.
    /// An ImporterException instead logs, stops at once and returns false, leaving the remaining
    /// primitives unimported.
    /// </summary>
    protected bool ImportPrimitives(IPCB_Primitive pcbContainer, IEnumerable<PCBPrimitive> primitives, ILogSection logSection)
    {
        bool result = true;
        foreach (PCBPrimitive primitive in primitives)
        {
            try
            {
                // A restricted-area primitive is dropped when CreatePolygonRoom returns false.
                // When it returns true, the primitive is still passed to ImportPrimitive below.
                if (primitive.Layer is PCBNonConductiveLayer layer && layer.IsRestrictedArea() && !CreatePolygonRoom(pcbContainer, primitive))
                    continue;
                // The non-short-circuit &= makes ImportPrimitive run for every primitive even
                // after an earlier failure.
                result &= ImportPrimitive(pcbContainer, primitive, logSection);
                PrimitiveProcessed(primitive);
            }
            catch (ImporterException e)
            {
                Document.LogError(string.Format("Unexpected error during import of primitive {0}: {1}.", (object)primitive, (object)e.Message));
                return false;
            }
        }
        return result;
    }

    /// <summary>
    /// Only MIL selects imperial display; DBUNIT, or any other unit, falls to metric.
    /// </summary>
    protected void SetBoardDisplayUnits()
    {
        if (Document.Unit == CRUnit.MIL)
        {
            IPCB_BoardHelper.SetState_DisplayUnit(MelnotroBoard, TUnit.eImperial);
        }
        else
        {
            IPCB_BoardHelper.SetState_DisplayUnit(MelnotroBoard, TUnit.eMetric);
        }
    }

    /// <summary>
    /// Callers cast the result to the concrete interface matching objectId, such as IPCB_Pad for
    /// ePadObject.
    /// </summary>
    protected IPCB_Primitive CreatePCBObject(TObjectId objectId, TDimensionKind dimensionKind = TDimensionKind.eNoDimension)
    {
        return IPCB_ServerInterfaceHelper.PCBObjectFactory(GlobalVars.PCBServer, objectId, dimensionKind, TObjectCreationMode.eCreate_Default);
    }

    /// <summary>
    /// DBUNIT values are divided by 100000 and then converted as millimetres; example: 250000
    /// becomes 2.5 mm before MMsToCoord. MIL values go straight to MilsToCoord, and any other unit
    /// throws.
    /// </summary>
    protected int ZukenCoordToMelnotroCoord(double coord, CRUnit unit)
    {
        switch (unit)
        {
            case CRUnit.DBUNIT:
                return Utils.MMsToCoord(coord / 100000.0);
            case CRUnit.MIL:
                return Utils.MilsToCoord(coord);
            default:
                throw new ZukenException("Unknown Units: " + unit);
        }
    }

    /// <summary>
    /// Uses the same scale factor and unit cases as ZukenCoordToMelnotroCoord, in reverse.
    /// </summary>
    protected double MelnotroCoordToZukenCoord(int coord, CRUnit unit)
    {
        switch (unit)
        {
            case CRUnit.DBUNIT:
                // This is the inverse of ZukenCoordToMelnotroCoord, so a round trip is exact only up
                // to the rounding into integer coordinates.
                return Utils.CoordToMMs(coord) * 100000;
            case CRUnit.MIL:
                return Utils.CoordToMils(coord);
            default:
                throw new ZukenException("Unknown Units: " + unit);
        }
    }

    /// <summary>
    /// Converts with the same scaling as ZukenCoordToMelnotroCoord but into a floating value. It
    /// adds the offset and returns whether the sum stays below int.MaxValue, the range an int
    /// coordinate can hold.
    /// </summary>
    protected bool IsMelnotroCoordCorrect(double coord, int offset = 0)
    {
        double realCoord;

        switch (Document.Unit)
        {
            case CRUnit.DBUNIT:
                realCoord = Utils.MMsToRealCoord(coord / 100000.0);
                break;
            case CRUnit.MIL:
                realCoord = Utils.MilsToRealCoord(coord);
                break;
            default:
                throw new ZukenException("Unknown Units: " + Document.Unit);
        }


        // The offset is already in board units, so it is added after conversion, just as
        // MelnotroCoordX/Y add it to the converted int.
        realCoord += offset;
        return realCoord < int.MaxValue;
    }

    /// <summary>
    /// Passes the current innermost X offset, so the check matches what MelnotroCoordX would
    /// produce for the same value.
    /// </summary>
    protected bool IsMelnotroCoordXCorrect(double coord)
    {
        return IsMelnotroCoordCorrect(coord, PrimitivesOffsetX());
    }

    protected bool IsMelnotroCoordYCorrect(double coord)
    {
        return IsMelnotroCoordCorrect(coord, PrimitivesOffsetY());
    }

    protected int MelnotroCoord(double coord)
    {
        return ZukenCoordToMelnotroCoord(coord, Document.Unit);
    }

    protected double ZukenCoord(int coord)
    {
        return MelnotroCoordToZukenCoord(coord, Document.Unit);
    }

    /// <summary>
    /// Absolute positions get the innermost offset added; sizes such as widths and radii use
    /// MelnotroCoord and are never offset.
    /// </summary>
    protected int MelnotroCoordX(double coord)
    {
        return MelnotroCoord(coord) + PrimitivesOffsetX();
    }

    protected int MelnotroCoordY(double coord)
    {
        return MelnotroCoord(coord) + PrimitivesOffsetY();
    }

    /// <summary>
    /// A null value leaves the property untouched. No offset is added, so the setter receives a
    /// size rather than a position.
    /// </summary>
    protected void SetMelnotroCoord(SetIntDelegate setter, double? value)
    {
        if (value.HasValue)
        {
            setter(MelnotroCoord(value.Value));
        }
    }

    /// <summary>
    /// The list works as a stack with its end as the top. With nothing pushed, the offset is 0 and
    /// top-level coordinates are not shifted.
    /// </summary>
    protected int PrimitivesOffsetX()
    {
        if (primitivesOffsetStack.Count > 0)
        {
            return primitivesOffsetStack.Last().X;
        }
        return 0;
    }

    protected int PrimitivesOffsetY()
    {
        if (primitivesOffsetStack.Count > 0)
        {
            return primitivesOffsetStack.Last().Y;
        }
        return 0;
    }

    /// <summary>
    /// While on top of the stack, this offset replaces any outer offset rather than adding to it.
    /// </summary>
    protected void SetPrimitivesOffset(int x, int y)
    {
        // global:: makes PCB name the top-level namespace; inside SDKImporter.Zuken.CR5000.PCB, a
        // bare PCB would resolve to this enclosing namespace instead.
        global::PCB.CoordPoint point = new global::PCB.CoordPoint();
        point.X = x;
        point.Y = y;
        primitivesOffsetStack.Add(point);
    }

    protected void RevokeLastPrimitivesOffset()
    {
        // Throws if the stack is empty, so every call has to pair with an earlier
        // SetPrimitivesOffset.
        primitivesOffsetStack.RemoveAt(primitivesOffsetStack.Count - 1);
    }

    /// <summary>
    /// The result may be null or carry ID 0, which MelnotroLayerByZukenLayer treats as unmapped.
    /// </summary>
    protected V7_Layer MelnotroLayerByBoardLayer(PCBBoardLayer boardLayer)
    {
        return Project.BoardLayerMap.MelnotroLayerByBoardLayer(boardLayer);
    }

    protected V7_Layer MelnotroLayerByFootprintLayer(PCBFootprintLayer footprintLayer)
    {
        return Project.FootprintLayerMap.MelnotroLayerByFootprintLayer(footprintLayer);
    }

    /// <summary>
    /// Hook for subclasses; returning true makes MelnotroLayerByZukenLayer move signal layers onto
    /// mechanical documentation layers.
    /// </summary>
    protected virtual bool ForceReplaceByMechanical()
    {
        return false;
    }

    /// <summary>
    /// Returns false for a null layer, a null mapping or ID 0, and throws for layer types other
    /// than board and footprint layers. When ForceReplaceByMechanical is on and the mapped layer is
    /// a signal layer, it is swapped for a mechanical layer keyed by "[doc]" plus the caption.
    /// </summary>
    protected virtual bool MelnotroLayerByZukenLayer(PCBLayer zukenLayer, out V7_Layer melnotroLayer)
    {
        if (zukenLayer == null)
        {
            melnotroLayer = null;
            return false;
        }

        if (zukenLayer is PCBBoardLayer)
        {
            melnotroLayer = MelnotroLayerByBoardLayer((PCBBoardLayer)zukenLayer);
        }
        else if (zukenLayer is PCBFootprintLayer)
        {
            melnotroLayer = MelnotroLayerByFootprintLayer((PCBFootprintLayer)zukenLayer);
        }
        else
        {
            throw new ZukenException("Unknown Layer Type: " + zukenLayer.GetType());
        }
        if (melnotroLayer == null || melnotroLayer.ID == 0)
            return false;
        if (ForceReplaceByMechanical() && new V7_Layer(melnotroLayer).IsSignalLayer())
        {
            string name = "[doc]" + zukenLayer.Caption;
            // The key is built from the caption, so source layers with the same caption share one
            // mechanical layer. Example: two signal layers captioned L1 both map to the single
            // entry "[doc]L1", allocated once through IncLastMechanicalLayer.
            if (!docLayersList.ContainsKey(name)) docLayersList.Add(name, IncLastMechanicalLayer());
            melnotroLayer = docLayersList[name];
            LayerStack.GetState_LayerObject_V7(new V7_Layer(melnotroLayer)).SetState_LayerName(name);
            MelnotroBoard.SetState_LayerIsUsed(melnotroLayer, true);
            MelnotroBoard.SetState_LayerIsDisplayed(melnotroLayer, true);
        }
        return true;
    }

    protected void SetLayer(IPCB_Primitive pcbPrimitive, V7_Layer layer)
    {
        pcbPrimitive.SetState_V7Layer(layer);
    }

    /// <summary>
    /// This TV6_Layer overload lets holes target the multilayer, which has no V7_Layer mapping
    /// here.
    /// </summary>
    protected void SetLayer(IPCB_Primitive pcbPrimitive, TV6_Layer layer)
    {
        IPCB_PrimitiveHelper.SetState_Layer(pcbPrimitive, layer);
    }

    /// <summary>
    /// Always emits the full begin-to-end track first. A fillet still UNKNOWN is set FORWARD on the
    /// line's first point and BACKWARD on its last; this changes the Pt objects themselves. A
    /// FORWARD begin or BACKWARD end adds a teardrop from that end. When both ends have one, a
    /// shorter track between the fillet ends is added too.
    /// </summary>
    List<IPCB_Primitive> CreatePrimitivesFromSegment(Pt pointBegin, Pt pointEnd, double? width, V7_Layer melnotroLayer, bool beginIsFirstPointInLine, bool endIsLastPointInLine)
    {
        var result = new List<IPCB_Primitive>();

        // track part
        IPCB_Track track = CreateTrackPCBPrimitive(pointBegin, pointEnd, width, melnotroLayer);
        result.Add(track);

        //fillets
        if (
            (pointBegin.Fillet != null && pointBegin.Fillet.Dir == FilletDir.UNKNOWN) &
            beginIsFirstPointInLine
         )
        {
            pointBegin.Fillet.Dir = FilletDir.FORWARD;
        }
        if (
            (pointEnd.Fillet != null && pointEnd.Fillet.Dir == FilletDir.UNKNOWN) &
            endIsLastPointInLine
         )
        {
            pointEnd.Fillet.Dir = FilletDir.BACKWARD;
        }
        if (
            pointBegin.Fillet != null && 
            pointBegin.Fillet.Dir == FilletDir.FORWARD
         )
        {
            var teardrop = CreateTeardropPCBRegion(pointBegin, pointEnd, width, melnotroLayer);
            result.AddRange(teardrop);
        }
        if(
            pointEnd.Fillet != null &&
            pointEnd.Fillet.Dir == FilletDir.BACKWARD 
          )
        {
            var teardrop = CreateTeardropPCBRegion(pointEnd, pointBegin, width, melnotroLayer);
            result.AddRange(teardrop);
        }

        //cut track part
        if(
            pointBegin.Fillet != null &&
            pointBegin.Fillet.Dir == FilletDir.FORWARD &&
            pointEnd.Fillet != null &&
            pointEnd.Fillet.Dir == FilletDir.BACKWARD
          )
        {
            // track part length = length -  fillet1 - fillet2
            var trackPoint1 = GeometryUtils.GetPointOnSegment(pointBegin, pointEnd, pointBegin.Fillet.Length.Value);
            var trackPoint2 = GeometryUtils.GetPointOnSegment(pointEnd, pointBegin, pointEnd.Fillet.Length.Value);
            // Example: length 10 with fillets 3 and 2 gives a short track from 3 to 8 along the
            // segment. With fillets 6 and 4, both cut points land at 6, so no track is made; a
            // zero-length track would fail CreateTrackPCBPrimitive's check.
            if (!trackPoint1.Point.Equals(trackPoint2.Point))
            {
                var smallTrack = CreateTrackPCBPrimitive(trackPoint1, trackPoint2, width, melnotroLayer);
                result.Add(smallTrack);
            }
        }
        return result;
    }

    /// <summary>
    /// Rejects zero-length tracks through Condition.Check, and offsets both endpoints by the
    /// current primitives offset.
    /// </summary>
    IPCB_Track CreateTrackPCBPrimitive(Pt pointBegin, Pt pointEnd, double? width, V7_Layer melnotroLayer)
    {
        Condition.Check(pointBegin != null, "PointBegin not assigned.");
        Condition.Check(pointEnd != null, "PointEnd not assigned.");
        Condition.Check(!pointBegin.Point.Equals(pointEnd.Point), "Can't create track with zero length.");
        IPCB_Track pcbTrack = (IPCB_Track)CreatePCBObject(TObjectId.eTrackObject);
        SetLayer(pcbTrack, melnotroLayer);

        pcbTrack.SetState_X1(MelnotroCoordX(pointBegin.X));
        pcbTrack.SetState_Y1(MelnotroCoordY(pointBegin.Y));
        pcbTrack.SetState_X2(MelnotroCoordX(pointEnd.X));
        pcbTrack.SetState_Y2(MelnotroCoordY(pointEnd.Y));
        // Width priority is the begin point's own width, then the caller's width; zero counts as
        // unset for both.
        if (pointBegin.Width.HasValue && pointBegin.Width != 0)
        {
            pcbTrack.SetState_Width(MelnotroCoord(pointBegin.Width.Value));
        }
        else if (width.HasValue && width != 0)
        {
            pcbTrack.SetState_Width(MelnotroCoord(width.Value));
        }
        else // if neither is assigned (track with zero width may appear in Zuken)
        {
            pcbTrack.SetState_Width(10000);
        }
        return pcbTrack;
    }

    /// <summary>
    /// Requires a known direction, a radius, both endpoints and at least one of the two centers.
    /// ArcCalculator supplies the center written to the board and the start and end angles.
    /// </summary>
    IPCB_Arc CreateArcPCBPrimitive(Arc arc, double? width, V7_Layer melnotroLayer)
    {
        Condition.Check(arc != null, "Arc not assigned.");
        Condition.Check(arc.Direction != ArcDirection.UNKNOWN, "Unknown arc direction.");
        Condition.Check(arc.R.HasValue, "Arc radius not assigned.");
        Condition.Check(arc.Begin != null, "Arc begin not assigned.");
        Condition.Check(arc.End != null, "Arc end not assigned.");
        Condition.Check(arc.Center != null || arc.PhysicalCenter != null, "Arc center not assigned.");
        IPCB_Arc pcbArc = (IPCB_Arc)CreatePCBObject(TObjectId.eArcObject);
        SetLayer(pcbArc, melnotroLayer);

        ArcCalculator arcCalc = new ArcCalculator(arc);
        pcbArc.SetState_CenterX(MelnotroCoordX(arcCalc.Center.X));
        pcbArc.SetState_CenterY(MelnotroCoordY(arcCalc.Center.Y));
        pcbArc.SetState_Radius(MelnotroCoord(arc.R.Value));
        pcbArc.SetState_StartAngle(arcCalc.Angle1);
        pcbArc.SetState_EndAngle(arcCalc.Angle2);

        // Unlike tracks, a zero width is taken as is here, and with no width on either source the
        // line width is left unset.
        if (arc.Begin.Width.HasValue)
        {
            pcbArc.SetState_LineWidth(MelnotroCoord(arc.Begin.Width.Value));
        }
        else if (width.HasValue)
        {
            pcbArc.SetState_LineWidth(MelnotroCoord(width.Value));
        }
        return pcbArc;
    }

    /// <summary>
    /// Produces one copper region. A zero corner radius gives a straight-vertex contour, and any
    /// other radius gives a rounded-rectangle contour.
    /// </summary>
    protected void CreateRectanglePCBPrimitives(Rectangle rect, V7_Layer melnotroLayer, List<IPCB_Primitive> primitives)
    {
        Condition.Check(rect != null, "Line not assigned.");
        Condition.Check(rect.Rect() != null, "Rect vertices not assigned.");
        IPCB_GeometricPolygon pcbGeometricPolygon = IPCB_ServerInterfaceHelper.PCBGeometricPolygonFactory(GlobalVars.PCBServer);
        IPCB_Contour pcbContour;
        if (rect.CornerRadius() == 0)
        {
            pcbContour = CreatePCBContourFromVertices(rect.ContourVertices());
        }
        else
        {
            pcbContour = CreatePCBRoundRectContour(rect);
        }
        IPCB_GeometricPolygonHelper.AddContour(pcbGeometricPolygon, pcbContour);
        IPCB_Region pcbRegion = (IPCB_Region)CreatePCBObject(TObjectId.eRegionObject);
        SetLayer(pcbRegion, melnotroLayer);
        pcbRegion.SetGeometricPolygon(pcbGeometricPolygon);
        IPCB_RegionHelper.SetState_Kind(pcbRegion, TRegionKind.eRegionKind_Copper);
        primitives.Add(pcbRegion);
    }

    /// <summary>
    /// LineUtils fills a fresh list from the line, so the line's own vertex list is not what gets
    /// drawn.
    /// </summary>
    protected void CreateLinePCBPrimitives(Line line, V7_Layer melnotroLayer, List<IPCB_Primitive> primitives)
    {
        Condition.Check(line != null, "Line not assigned.");
        Condition.Check(line.Vertices != null, "Line vertices not assigned.");
        Condition.Check(line.Vertices.Any(), "Line vertices list is empty.");
        VertexList preparedVertices = new VertexList();
        LineUtils.PrepareVerticesForDrawing(line, preparedVertices);
        CreateVerticesPCBPrimitives(preparedVertices, melnotroLayer, primitives);
    }

    /// <summary>
    /// Writes the oblong's width onto both of its points so the single track between them takes
    /// that width. If Pt1 and Pt2 coincide, CreateVerticesPCBPrimitives draws nothing, because it
    /// skips equal consecutive points.
    /// </summary>
    protected void CreateOblongPCBPrimitives(Oblong oblong, V7_Layer melnotroLayer, List<IPCB_Primitive> primitives)
    {
        Condition.Check(oblong != null, "Oblong not assigned.");
        Condition.Check(oblong.Pt1 != null, "Oblong Pt1 not assigned.");
        Condition.Check(oblong.Pt2 != null, "Oblong Pt2 not assigned.");
        oblong.Pt1.Width = oblong.Width;
        oblong.Pt2.Width = oblong.Width;
        VertexList vertices = new VertexList();
        vertices.Add(oblong.Pt1);
        vertices.Add(oblong.Pt2);
        CreateVerticesPCBPrimitives(vertices, melnotroLayer, primitives);
    }

    /// <summary>
    /// The circle becomes one full clockwise arc that starts and ends at its leftmost point.
    /// Example: center (10, 5) with R 2 gives Begin and End at (8, 5). It is filled as a region.
    /// </summary>
    void CreateCirclePCBPrimitives(Circle circle, V7_Layer melnotroLayer, List<IPCB_Primitive> primitives)
    {
        Condition.Check(circle != null, "Circle not assigned.");
        Condition.Check(circle.Pt != null, "Circle center not assigned.");
        Condition.Check(circle.R.HasValue, "Circle radius not assigned.");
        var arc = new Arc();
        arc.R = circle.R;
        arc.Direction = ArcDirection.CW;
        arc.Center = circle.Pt;
        arc.PhysicalCenter = new CRLib.CoordPoint(circle.Pt.X, circle.Pt.Y);
        arc.Begin = new Pt(circle.Pt.X - circle.R.Value, circle.Pt.Y);
        arc.End = arc.Begin;
        var surface = new Surface();
        surface.Shape.Vertices.Add(arc);
        CreateSurfacePCBPrimitives(surface, melnotroLayer, primitives, TSurfaceImportType.IMPORT_AS_REGION, false);
    }

    /// <summary>
    /// The outer circle becomes the surface outline and the inner circle is added as an open shape,
    /// both as full clockwise arcs from their leftmost points. Example: center (0, 0), In 1, Out 3
    /// gives arcs beginning at (-1, 0) and (-3, 0).
    /// </summary>
    void CreateDonutPCBPrimitives(Donut donut, V7_Layer melnotroLayer, List<IPCB_Primitive> primitives)
    {
        Condition.Check(donut != null, "Donut not assigned.");
        Condition.Check(donut.Pt != null, "Donut center not assigned.");
        Condition.Check(donut.In.HasValue, "Donut in radius not assigned.");
        Condition.Check(donut.Out.HasValue, "Donut out radius not assigned.");
        var arc1 = new Arc();
        arc1.R = donut.In;
        arc1.Direction = ArcDirection.CW;
        arc1.Center = donut.Pt;
        arc1.PhysicalCenter = new CRLib.CoordPoint(donut.Pt.X, donut.Pt.Y);
        arc1.Begin = new Pt(donut.Pt.X - donut.In.Value, donut.Pt.Y);
        arc1.End = arc1.Begin;

        var arc2 = new Arc();
        arc2.R = donut.Out;
        arc2.Direction = ArcDirection.CW;
        arc2.Center = donut.Pt;
        arc2.PhysicalCenter = new CRLib.CoordPoint(donut.Pt.X, donut.Pt.Y);
        arc2.Begin = new Pt(donut.Pt.X - donut.Out.Value, donut.Pt.Y);
        arc2.End = arc2.Begin;

        var surface = new Surface();
        surface.Shape.Vertices.Add(arc2);
        var openShape = new OpenShape();
        openShape.Vertices.Add(arc1);
        surface.OpenShapes.Add(openShape);

        CreateSurfacePCBPrimitives(surface, melnotroLayer, primitives, TSurfaceImportType.IMPORT_AS_REGION, false);
    }

    /// <summary>
    /// The default width 10000.0 is in source units and passes through MelnotroCoord when used,
    /// unlike the raw 10000 fallback in CreateTrackPCBPrimitive, which is already in board units.
    /// </summary>
    protected void CreateVerticesPCBPrimitives(VertexList vertices, V7_Layer melnotroLayer, List<IPCB_Primitive> primitives, double? width = 10000.0)
    {
        Condition.Check(vertices != null, "Vertices list not assigned.");
        Condition.Check(vertices.Any(), "Vertices list is empty.");
        // lastPoint is the pen position: a null vertex lifts it, so no segment joins across the
        // gap. lastWidth starts at the width argument and is replaced by any point or arc begin
        // that carries a width, so later segments inherit it.
        Pt lastPoint = null;
        double? lastWidth = width;
        foreach (var vertex in vertices)
        {
            if (vertex == null)
            {
                lastPoint = null;
                continue;
            }
            else if (vertex is Pt)
            {
                Pt point = (Pt)vertex;
                // Equal consecutive points draw nothing, but the repeated point still becomes
                // lastPoint.
                if (lastPoint != null && !lastPoint.Point.Equals(point.Point))
                {
                    // The first and last flags compare by reference with the list ends, so default
                    // fillet directions apply only at the line's real endpoints.
                    var pcbSegment = CreatePrimitivesFromSegment(lastPoint, point, lastWidth, melnotroLayer, lastPoint == vertices.FirstOrDefault(), point == vertices.LastOrDefault());
                    primitives.AddRange(pcbSegment);
                }
                lastPoint = point;
                if (point.Width.HasValue)
                {
                    lastWidth = point.Width;
                }
            }
            else if (vertex is Arc)
            {
                Arc arc = (Arc)vertex;
                if (lastPoint != null && !lastPoint.Point.Equals(arc.Begin.Point))
                {
                    // The end flag is false because an arc follows this connecting segment.
                    var pcbLine = CreatePrimitivesFromSegment(lastPoint, arc.Begin, lastWidth, melnotroLayer, lastPoint == vertices.FirstOrDefault(), false);
                    primitives.AddRange(pcbLine);
                }
                IPCB_Arc pcbArc = CreateArcPCBPrimitive(arc, lastWidth, melnotroLayer);
                if (pcbArc != null)
                {
                    primitives.Add(pcbArc);
                    // After the arc, the pen moves to its end, so the next segment starts there.
                    lastPoint = arc.End;
                    if (arc.Begin.Width.HasValue)
                    {
                        lastWidth = arc.Begin.Width;
                    }
                }
            }
            else
            {
                // Any other vertex type aborts with an exception; primitives already added stay in
                // the list.
                throw new ZukenException("Unknown Vertex Type: " + vertex.GetType());
            }
        }
    }

    /// <summary>
    /// Builds a straight polygon segment at the offset position; the center, radius and angles are
    /// zeroed because a line segment has no arc data.
    /// </summary>
    PolySegment ConstructPolySegmentLine(CRLib.CoordPoint point) 
    {
        Condition.Check(point != null, "Point not assigned.");
        var result = new PolySegment();
        result.Kind = TPolySegmentType.ePolySegmentLine;
        result.Vx = MelnotroCoordX(point.X);
        result.Vy = MelnotroCoordY(point.Y);
        result.Cx = 0;
        result.Cy = 0;
        result.Radius = 0;
        result.Angle1 = 0;
        result.Angle2 = 0;
        return result;
    }
}
