/*
 * Copies a board's objects into the object model, one Import method per kind of object. Each
 * method creates the matching object through Factory, converts host coordinates and sizes to mils
 * with MathHelper, and ends with SetPrimitiveProps. All of them except ImportNets take their
 * objects from GetFreePrimitives, so anything inside a component or a polygon is skipped. Nets are
 * keyed by name in loadedNets. Component pads are built the same way as free pads. Their entry
 * keyed by the pad's local unique ID is then removed from loadedPrimitives, and they are
 * reparented and moved into the component's local frame. CreatePad and SetStackProps are shared by
 * pads and vias.
 */
using TeldeZa.Helpers;
using Melnotro.Implementation.PcbObjectModel;
using Melnotro.Importer.PcbObjectModel.Helpers;
using PCBInterfaces;
using RT_Comparison.Interfaces;
using RT_PCB;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Importer.PcbObjectModel
{
    /// <summary>
    /// The board's nets, its free primitives (those of no component or polygon pour) and its
    /// components with their pads, read into the object model; coordinates in mils on the board.
    /// </summary>
    public partial class PCBObjectModelImporter
    {
        /// <summary>
        /// Keeps objects that need loading and lie in neither a component nor a polygon; OfType
        /// then drops any object that is not a T, without throwing.
        /// </summary>
        IEnumerable<T> GetFreePrimitives<T>(IPCB_Board sourceBoard, TObjectId objectId) where T : class =>
            sourceBoard.GetBoardObjects(null, p => p.NeedToLoad() && !p.GetState_InComponent() && !p.GetState_InPolygon(), objectId).OfType<T>();

        void ImportNets(IPCB_Board sourceBoard)
        {
            // Only the first net of a name creates an object-model net; later nets with the same
            // name are skipped, so they all map to that one entry.
            foreach (IPCB_Net srcNet in sourceBoard.GetBoardObjects(null, null, TObjectId.eNetObject).OfType<IPCB_Net>())
            {
                string name = srcNet.GetState_Name();
                if (!loadedNets.ContainsKey(name))
                {
                    ICMP_Net destNet = Factory.CreateNet();
                    destNet.SetName(name);
                    loadedNets.Add(name, destNet);
                }
            }
        }

        void ImportTracks(IPCB_Board sourceBoard)
        {
            // Both endpoints go through the point conversion and the width goes through the length
            // conversion, so all three end up in mils.
            foreach (IPCB_Track srcTrack in GetFreePrimitives<IPCB_Track>(sourceBoard, TObjectId.eTrackObject))
            {
                ICMP_Track destTrack = Factory.CreateTrack();
                ICMP_SegmentGeometry geometry = destTrack.GetGeometry();
                geometry.SetStartPoint(MathHelper.CoordsToPointInMil(srcTrack.GetState_X1(), srcTrack.GetState_Y1()));
                geometry.SetEndPoint(MathHelper.CoordsToPointInMil(srcTrack.GetState_X2(), srcTrack.GetState_Y2()));
                geometry.SetLineWidth(MathHelper.CoordToMil(srcTrack.GetState_Width()));
                SetPrimitiveProps(srcTrack, destTrack);
            }
        }

        void ImportArcs(IPCB_Board sourceBoard)
        {
            foreach (IPCB_Arc srcArc in GetFreePrimitives<IPCB_Arc>(sourceBoard, TObjectId.eArcObject))
            {
                ICMP_Arc destArc = Factory.CreateArc();
                ICMP_ArcGeometry geometry = destArc.GetGeometry();
                // The host's arcs run counterclockwise from the start angle to the end angle.
                geometry.SetCenterPoint(MathHelper.CoordsToPointInMil(srcArc.GetState_CenterX(), srcArc.GetState_CenterY()));
                geometry.SetStartPoint(MathHelper.CoordsToPointInMil(srcArc.GetState_StartX(), srcArc.GetState_StartY()));
                geometry.SetEndPoint(MathHelper.CoordsToPointInMil(srcArc.GetState_EndX(), srcArc.GetState_EndY()));
                geometry.SetIsClockwise(false);
                geometry.SetLineWidth(MathHelper.CoordToMil(srcArc.GetState_LineWidth()));
                SetPrimitiveProps(srcArc, destArc);
            }
        }

        void ImportFills(IPCB_Board sourceBoard)
        {
            foreach (IPCB_Fill srcFill in GetFreePrimitives<IPCB_Fill>(sourceBoard, TObjectId.eFillObject))
            {
                // The two corners can come in either order. The centre is their integer average,
                // for example x1 = 100 and x2 = 301 give 200, with the remainder dropped. The size
                // is the absolute difference, so swapped corners give the same rectangle.
                int x1 = srcFill.GetState_X1Location(), y1 = srcFill.GetState_Y1Location();
                int x2 = srcFill.GetState_X2Location(), y2 = srcFill.GetState_Y2Location();
                // The fill is placed at its centre and turned by its rotation; its rectangle lies
                // around the location.
                ICMP_Fill destFill = Factory.CreateFill();
                destFill.SetLocation(MathHelper.CoordsToPointInMil((x1 + x2) / 2, (y1 + y2) / 2));
                destFill.SetRotation(srcFill.GetState_Rotation());
                ICMP_RectGeometry geometry = destFill.GetGeometry();
                geometry.SetCenterPoint(MathHelper.GetZeroPoint());
                geometry.SetSizeX(MathHelper.CoordToMil(System.Math.Abs(x2 - x1)));
                geometry.SetSizeY(MathHelper.CoordToMil(System.Math.Abs(y2 - y1)));
                SetPrimitiveProps(srcFill, destFill);
            }
        }

        void ImportVias(IPCB_Board sourceBoard)
        {
            foreach (IPCB_Via srcVia in GetFreePrimitives<IPCB_Via>(sourceBoard, TObjectId.eViaObject))
            {
                ICMP_Via destVia = Factory.CreateVia();
                destVia.SetLocation(MathHelper.CoordsToPointInMil(srcVia.GetState_XLocation(), srcVia.GetState_YLocation()));
                ICMP_StackGeometry geometry = destVia.GetGeometry();
                // A via gets one round shape of its size and one round hole of its hole size, with
                // no separate sizes per layer or axis.
                geometry.SetShape(CreateGeometry(TShape.eRounded, srcVia.GetState_Size()));
                geometry.SetHole(CreateGeometry(TShape.eRounded, srcVia.GetState_HoleSize()));
                SetStackProps(srcVia, destVia);
                SetPrimitiveProps(srcVia, destVia);
            }
        }

        void ImportPads(IPCB_Board sourceBoard)
        {
            foreach (IPCB_Pad srcPad in GetFreePrimitives<IPCB_Pad>(sourceBoard, TObjectId.ePadObject))
            {
                ICMP_Pad destPad = CreatePad(srcPad);
                SetPrimitiveProps(srcPad, destPad);
            }
        }

        void ImportRegions(IPCB_Board sourceBoard)
        {
            foreach (IPCB_Region srcRegion in GetFreePrimitives<IPCB_Region>(sourceBoard, TObjectId.eRegionObject))
            {
                IPCB_GeometricPolygon geomPoly = srcRegion.GetGeometricPolygon();
                // The region is placed at its first point; its contours lie relative to it.
                TCMP_Point origin = GetOriginFromFirstPoint(geomPoly);
                ICMP_Region destRegion = Factory.CreateRegion();
                destRegion.SetLocation(origin);
                SetPolygonGeometry(geomPoly, destRegion.GetGeometry(), origin);
                SetPrimitiveProps(srcRegion, destRegion);
            }
        }

        void ImportPolygonPours(IPCB_Board sourceBoard)
        {
            // One converter, created with the client, serves every pour on the board.
            ICMP_PCBGeometryConverter converter = Factory.CreateGeometryConverter(client);
            foreach (IPCB_Polygon srcPolygon in GetFreePrimitives<IPCB_Polygon>(sourceBoard, TObjectId.ePolyObject))
            {
                ICMP_PolygonPour destPour = Factory.CreatePolygonPour();
                destPour.SetName(srcPolygon.GetState_Name());
                ICMP_CurvedPolygonGeometry outline = converter.GetPCBPolygonGeometry(srcPolygon);
                ICMP_CurvedPolygonGeometry geometry = destPour.GetGeometry();
                // The new pour's geometry is cleared first, so it ends up with exactly the
                // converted outline's contours, in their order.
                geometry.ClearAll();
                for (int i = 0; i < outline.GetContourCount(); i++)
                {
                    geometry.AddContour(outline.GetContour(i));
                }
                SetPrimitiveProps(srcPolygon, destPour);
            }
        }

        void ImportComponents(IPCB_Board sourceBoard)
        {
            foreach (IPCB_Component srcComp in GetFreePrimitives<IPCB_Component>(sourceBoard, TObjectId.eComponentObject))
            {
                ICMP_Component destComp = Factory.CreateComponent();
                destComp.SetLocation(MathHelper.CoordsToPointInMil(srcComp.GetState_XLocation(), srcComp.GetState_YLocation()));
                destComp.SetRotation(srcComp.GetState_Rotation());
                // A component without a name object passes null as its designator text; the
                // comment below is handled the same way.
                destComp.GetDesignator().SetStr(srcComp.GetState_Name()?.GetState_Text());
                destComp.GetDesignator().SetVisible(srcComp.GetState_NameOn());
                destComp.GetComment().SetStr(srcComp.GetState_Comment()?.GetState_Text());
                destComp.GetComment().SetVisible(srcComp.GetState_CommentOn());

                ICMP_ParameterList parameters = destComp.GetParameters();
                RLC rlc = srcComp.GetRLC();
                // The RLC values, the footprint name and the source identifiers are stored as
                // parameters under these fixed names.
                parameters.AddIfNotEmpty("Resistance", rlc.R);
                parameters.AddIfNotEmpty("Inductance", rlc.L);
                parameters.AddIfNotEmpty("Capacitance", rlc.C);
                parameters.AddIfNotEmpty("FootprintName", srcComp.GetState_Pattern());
                parameters.AddIfNotEmpty("SourceComponentDesignItemId", srcComp.GetState_SourceCompDesignItemID());
                parameters.AddIfNotEmpty("SourceUniqueId", srcComp.GetState_SourceUniqueId());
                SetPrimitiveProps(srcComp, destComp);

                // The component's pads belong to it, not to the board: placed relative to it.
                foreach (IPCB_Pad srcPad in srcComp.GetGroupObjects(p => p.NeedToLoad(), TObjectId.ePadObject).OfType<IPCB_Pad>())
                {
                    // The pad is first built with board coordinates; the local conversion below
                    // relies on the component's location and rotation, which were already set at
                    // the top of this loop.
                    ICMP_Pad destPad = CreatePad(srcPad);
                    SetPrimitiveProps(srcPad, destPad);
                    // Drops the loadedPrimitives entry keyed by the pad's local unique ID; the
                    // cast throws InvalidCastException for a pad that is not an IPCB_Primitive3.
                    loadedPrimitives.Remove(((IPCB_Primitive3)srcPad).GetLocalUniqueID());
                    destPad.SetParentObject(destComp);
                    // Replaces the board location and rotation set by CreatePad with values
                    // relative to the component, so this must come after CreatePad and before the
                    // pad joins the component's primitives.
                    destPad.SetLocation(destComp.GetLocalPoint(destPad.GetLocation()));
                    destPad.SetRotation(destComp.GetLocalRotation(destPad.GetRotation()));
                    destComp.GetPrimitives().Add(destPad);
                }
            }
        }

        ICMP_Pad CreatePad(IPCB_Pad srcPad)
        {
            ICMP_Pad destPad = Factory.CreatePad();
            destPad.SetName(srcPad.GetState_Name());
            destPad.SetIsPlated(srcPad.GetState_Plated());
            destPad.SetLocation(MathHelper.CoordsToPointInMil(srcPad.GetState_XLocation(), srcPad.GetState_YLocation()));
            destPad.SetRotation(srcPad.GetState_Rotation());
            // The corner radius percentage is read only from an IPCB_Pad2, on the pad's V7 layer;
            // any other pad gets 0.
            int cornerRadiusPercent = srcPad is IPCB_Pad2 pad2 ? pad2.GetState_CRPercentageOnLayer(srcPad.GetState_V7Layer()) : 0;
            ICMP_StackGeometry geometry = destPad.GetGeometry();
            // Only the top layer's shape and X and Y sizes are used, as the one shape of the whole
            // stack.
            geometry.SetShape(CreateGeometry(srcPad.GetState_TopShape(), srcPad.GetState_TopXSize(), srcPad.GetState_TopYSize(), cornerRadiusPercent));
            // The hole is always round and sized by the hole size; its rotation is copied
            // separately.
            geometry.SetHole(CreateGeometry(TShape.eRounded, srcPad.GetState_HoleSize()));
            geometry.SetHoleRotation(srcPad.GetState_HoleRotation());
            SetStackProps(srcPad, destPad);
            return destPad;
        }

        static void SetStackProps(IPCB_Primitive srcPrim, ICMP_StackPrimitive destPrim)
        {
            // The one solder mask expansion of the source is applied to both the top and the
            // bottom side.
            double expansion = MathHelper.CoordToMil(srcPrim.GetState_SolderMaskExpansion());
            destPrim.SetSolderMaskExpansionTop(expansion);
            destPrim.SetSolderMaskExpansionBottom(expansion);
            destPrim.SetIsTentedTop(srcPrim.GetState_IsTenting_Top());
            destPrim.SetIsTentedBottom(srcPrim.GetState_IsTenting_Bottom());
        }

        IPCB_GeometricPolygon GetBoardShapePolygon(IPCB_Board sourceBoard) =>
            sourceBoard.GetState_BoardOutline().BoardOutline_GeometricPolygon();
    }
}
