// Stands in for the native host program's board (see HostPcbBoard.cs): the members an importer calls
// while it translates a design onto a new board. The objects it makes through the server's object
// factory and adds to the board are kept on the board (its iterator hands them out after the nets,
// tracks and vias read from its file); the view manager has no view to hold back; it keeps which layers are
// used and shown; its outline is rebuilt from a layer's tracks and arcs; its sheet and drill layer pairs keep
// what is set on them. Its layer stack: HostPcbBoard.Layers.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using Basic;
using RT_PCB;

namespace Host.Pcb
{
    public sealed partial class HostPcbBoard
    {
        private readonly List<RT_PCB.IPCB_Primitive> added = new List<RT_PCB.IPCB_Primitive>();

        private Dictionary<String, Func<Object[], Object>> DesignMembers() => new Dictionary<String, Func<Object[], Object>>
        {
            ["ViewManager_Disable"] = a => null,
            ["ViewManager_Enable"] = a => null,
            ["ViewManager_GraphicallyInvalidatePrimitive"] = a => null,
            ["ViewManager_FullUpdate"] = a => null,
            // Messages to the board's views: it has none.
            ["DispatchMessage"] = a => null,
            ["Update_PCBGraphicalView"] = a => null,
            ["GraphicallyInvalidate"] = a => null,
            // A change of the board (BeginModify ... EndModify): the host keeps no undo of it.
            ["BeginModify"] = a => null,
            ["EndModify"] = a => null,
            // The host keeps no caches of pad shapes.
            ["RebuildPadCaches"] = a => null,
            ["AddPCBObject"] = a => { added.Add((RT_PCB.IPCB_Primitive)a[0]); sdkObjects = null; return null; },
            ["RemovePCBObject"] = a => { added.Remove((RT_PCB.IPCB_Primitive)a[0]); sdkObjects = null; return null; },
            ["GetState_BoardOutline"] = a => Outline,
            ["CreateBoardOutline"] = a => Outline,
            ["UpdateBoardOutline"] = a => null,
            ["RebuildBoardOutline"] = a => RebuildOutline((TV7_Layer)a[0]),
            ["GetState_LayerStack_V7"] = a => LayerStack,
            ["GetState_MasterStack"] = a => LayerStack,
            ["GetState_PCBSheet"] = a => Sheet,
            ["AddLayerPair"] = a => { LayerPairs.Add(((TV7_Layer)a[0], (TV7_Layer)a[1], NewLayerPair((TV7_Layer)a[0], (TV7_Layer)a[1]))); return null; },
            ["GetState_LayerPairByPairEx"] = a => LayerPairs.FirstOrDefault(p => p.Low.ID == ((TV7_Layer)a[0]).ID && p.High.ID == ((TV7_Layer)a[1]).ID).Pair,
            ["LayerIterator"] = a => LayerIterator(TLayerClassID.eLayerClass_All),
            ["GetState_LayerIsUsed"] = a => layersUsed.Contains(((TV7_Layer)a[0]).ID),
            ["SetState_LayerIsUsed"] = a => Mark(layersUsed, (TV7_Layer)a[0], (Boolean)a[1]),
            ["GetState_LayerIsDisplayed"] = a => layersDisplayed.Contains(((TV7_Layer)a[0]).ID),
            ["SetState_LayerIsDisplayed"] = a => Mark(layersDisplayed, (TV7_Layer)a[0], (Boolean)a[1]),
        };

        private List<(TV7_Layer Low, TV7_Layer High, IPCB_DrillLayerPair Pair)> layerPairs;

        /// <summary>The board's drill layer pairs: the pair of its top and bottom layers, then those added.</summary>
        private List<(TV7_Layer Low, TV7_Layer High, IPCB_DrillLayerPair Pair)> LayerPairs => layerPairs ??= new List<(TV7_Layer, TV7_Layer, IPCB_DrillLayerPair)>
        {
            ((TV7_LayerWrapper)TV6_Layer.eTopLayer, (TV7_LayerWrapper)TV6_Layer.eBottomLayer, NewLayerPair((TV7_LayerWrapper)TV6_Layer.eTopLayer, (TV7_LayerWrapper)TV6_Layer.eBottomLayer)),
        };

        /// <summary>A drill layer pair (RT_PCB.IPCB_DrillLayerPair) of the two layers, keeping what is set on it.</summary>
        private static IPCB_DrillLayerPair NewLayerPair(TV7_Layer low, TV7_Layer high) => (IPCB_DrillLayerPair)HostPcbDataModel.KeptState(typeof(IPCB_DrillLayerPair),
            new Dictionary<String, Func<Object[], Object>>(), new Dictionary<String, Object> { ["LowLayer"] = PCB.V7_Layer.V7ToV6(low), ["HighLayer"] = PCB.V7_Layer.V7ToV6(high) });

        private IPCB_Sheet sheet;

        /// <summary>The board's sheet (RT_PCB.IPCB_Sheet): its size and place as set; there is no view to place it in.</summary>
        private IPCB_Sheet Sheet => sheet ??= (IPCB_Sheet)HostPcbDataModel.KeptState(typeof(IPCB_Sheet),
            new Dictionary<String, Func<Object[], Object>> { ["UpdateSheetPosition"] = a => null }, new Dictionary<String, Object>());

        private IPCB_BoardOutline outline;

        /// <summary>The board's outline (RT_PCB.IPCB_BoardOutline): the points and segments set on it, none at first (HostPcbBoard.Export.cs: its polygon and area).</summary>
        private IPCB_BoardOutline Outline => outline ??= (IPCB_BoardOutline)HostPcbDataModel.KeptState(typeof(IPCB_BoardOutline),
            new Dictionary<String, Func<Object[], Object>>
            {
                ["BoardOutline_GeometricPolygon"] = a => OutlinePolygon(),
                ["GetState_AreaSize"] = a => OutlinePolygon().GetState_Contour(0).GetState_Area(),
                // Its size follows its points.
                ["SetState_XSizeYSize"] = a => true,
            },
            new Dictionary<String, Object> { ["ObjectID"] = TObjectId.eBoardOutlineObject });

        /// <summary>
        /// The outline made again from the tracks and arcs on the layer: from the first, each next one that
        /// meets the last end (either way round), until none does; an arc gives an arc segment.
        /// </summary>
        private Object RebuildOutline(TV7_Layer layer)
        {
            var pieces = added.Where(p => (p is IPCB_Track || p is IPCB_Arc) && p.GetState_V7Layer().ID == layer.ID).ToList();
            var segments = new List<TPolySegment>();
            if (pieces.Count > 0)
            {
                var (start, end) = Ends(pieces[0]);
                segments.Add(Segment(pieces[0], start));
                pieces.RemoveAt(0);
                for (var next = pieces.FindIndex(p => Meets(p, end)); next >= 0; next = pieces.FindIndex(p => Meets(p, end)))
                {
                    var (from, to) = Ends(pieces[next]);
                    var forward = from == end;
                    segments.Add(Segment(pieces[next], end));
                    end = forward ? to : from;
                    pieces.RemoveAt(next);
                }
            }
            Outline.SetState_PointCount(segments.Count);
            for (var i = 0; i < segments.Count; i++)
                Outline.SetState_Segments(i, segments[i]);
            return null;
        }

        private static (Int32, Int32) Point(Double x, Double y) => ((Int32)Math.Round(x), (Int32)Math.Round(y));

        private static ((Int32, Int32) From, (Int32, Int32) To) Ends(IPCB_Primitive piece)
        {
            if (piece is IPCB_Track track)
                return ((track.GetState_X1(), track.GetState_Y1()), (track.GetState_X2(), track.GetState_Y2()));
            var arc = (IPCB_Arc)piece;
            Double Along(Double angle, Boolean x) => (x ? arc.GetState_CenterX() : arc.GetState_CenterY())
                + arc.GetState_Radius() * (x ? Math.Cos(angle * Math.PI / 180) : Math.Sin(angle * Math.PI / 180));
            return (Point(Along(arc.GetState_StartAngle(), true), Along(arc.GetState_StartAngle(), false)),
                Point(Along(arc.GetState_EndAngle(), true), Along(arc.GetState_EndAngle(), false)));
        }

        private static Boolean Meets(IPCB_Primitive piece, (Int32, Int32) point) => Ends(piece).From == point || Ends(piece).To == point;

        /// <summary>The outline segment that starts at the point and runs along the piece.</summary>
        private static TPolySegment Segment(IPCB_Primitive piece, (Int32 X, Int32 Y) start)
        {
            var segment = new TPolySegment { Kind = TPolySegmentType.ePolySegmentLine, vx = start.X, vy = start.Y };
            if (piece is IPCB_Arc arc)
            {
                segment.Kind = TPolySegmentType.ePolySegmentArc;
                segment.cx = arc.GetState_CenterX();
                segment.cy = arc.GetState_CenterY();
                segment.Radius = arc.GetState_Radius();
                segment.Angle1 = arc.GetState_StartAngle();
                segment.Angle2 = arc.GetState_EndAngle();
            }
            return segment;
        }

        private readonly HashSet<UInt32> layersUsed = new HashSet<UInt32>();
        private readonly HashSet<UInt32> layersDisplayed = new HashSet<UInt32>();

        private static Object Mark(HashSet<UInt32> layers, TV7_Layer layer, Boolean on)
        {
            if (on)
                layers.Add(layer.ID);
            else
                layers.Remove(layer.ID);
            return null;
        }

        private static String Mils(Int32 coord) => (coord / (Double)CoordsPerMil).ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);

        private String LayerName(IPCB_Primitive primitive)
        {
            var layer = primitive.GetState_V7Layer();
            return layerObjects.TryGetValue(layer.ID, out var layerObject) && layerObject.GetState_LayerName() != null
                ? layerObject.GetState_LayerName() : PCB.V7_Layer.V7ToV6(layer).ToString();
        }

        /// <summary>
        /// Prints the board as the PCB editor would list it: its layer stack (top first), outline points and
        /// the objects added to it (coordinates in mils), the objects of a component under it.
        /// </summary>
        public void Describe(System.IO.TextWriter output)
        {
            output.WriteLine($"Host: board {FileName}");
            output.WriteLine($"Host:   layers {String.Join(", ", Layers.Select(l => l.GetState_LayerName()))}");
            var points = Enumerable.Range(0, Outline.GetState_PointCount()).Select(i => Outline.GetState_Segments(i)).Select(p => $"{Mils(p.vx)},{Mils(p.vy)}");
            output.WriteLine($"Host:   outline {String.Join(" ", points)}");
            foreach (var primitive in added)
                Describe(primitive, "  ", output);
        }

        private void Describe(IPCB_Primitive primitive, String indent, System.IO.TextWriter output)
        {
            String text;
            switch (primitive)
            {
                case IPCB_Net itself:
                    text = $"net {itself.GetState_Name()}";
                    break;
                case IPCB_Track track:
                    text = $"track {Mils(track.GetState_X1())},{Mils(track.GetState_Y1())} {Mils(track.GetState_X2())},{Mils(track.GetState_Y2())} width {Mils(track.GetState_Width())}";
                    break;
                case IPCB_Arc arc:
                    text = $"arc centre {Mils(arc.GetState_CenterX())},{Mils(arc.GetState_CenterY())} radius {Mils(arc.GetState_Radius())} from {arc.GetState_StartAngle()} to {arc.GetState_EndAngle()}";
                    break;
                case IPCB_Via via:
                    text = $"via {Mils(via.GetState_XLocation())},{Mils(via.GetState_YLocation())} hole {Mils(via.GetState_HoleSize())}";
                    break;
                case IPCB_Pad pad:
                    text = $"pad {pad.GetState_Name()} {Mils(pad.GetState_XLocation())},{Mils(pad.GetState_YLocation())}";
                    break;
                case IPCB_Text label:
                    text = $"text '{label.GetState_Text()}' {Mils(label.GetState_XLocation())},{Mils(label.GetState_YLocation())}";
                    break;
                case IPCB_Region region:
                    text = $"region {region.GetState_Kind()} area {region.GetState_Area()}";
                    break;
                case IPCB_Component component:
                    text = $"component {component.GetState_Name().GetState_Text()} {component.GetState_Pattern()} {Mils(component.GetState_XLocation())},{Mils(component.GetState_YLocation())}";
                    break;
                default:
                    text = primitive.GetState_ObjectID().ToString();
                    break;
            }
            var net = primitive is IPCB_Net ? null : primitive.GetState_Net();
            output.WriteLine($"Host: {indent}{text}" + (primitive is IPCB_Group || primitive is IPCB_Via ? "" : $" on {LayerName(primitive)}") + (net != null ? $" net {net.GetState_Name()}" : ""));
            if (primitive is IPCB_Component group)
            {
                var iterator = group.GroupIterator_Create();
                for (var member = iterator.FirstPCBObject(); member != null; member = iterator.NextPCBObject())
                    Describe(member, indent + "  ", output);
            }
        }
    }
}
