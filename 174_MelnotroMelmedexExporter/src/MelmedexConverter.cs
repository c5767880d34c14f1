/*
 * Converts boards in both directions. The export sets MelmedexHelper's static units and origin and
 * writes the stackup. It then makes one pass over the board's objects and writes each one at once,
 * except tracks, which are held back and later joined into paths; vias and pads share padstack
 * definitions cached by data hash. The import sets the origin and maps the board's electrical
 * layers and nets by name. For each top circuit cell it then adds padstack instances as vias or
 * pads, paths as tracks and polygons as regions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using Melmedex.Ansoft.Edb;
using Melmedex.Ansoft.Edb.Cell;
using Melmedex.Ansoft.Edb.Cell.Primitive;
using Melmedex.Ansoft.Edb.Definition;
using Melmedex.Ansoft.Edb.Geometry;
using Melnotro.Melmedex.Exporter.Types;
using RT_PCB;
using EdbPath = Melmedex.Ansoft.Edb.Cell.Primitive.Path;

namespace Melnotro.Melmedex.Exporter
{
    /// <summary>
    /// The converter the PCB editor creates by name and calls through IMelmedexConverter (the part
    /// held the interface and its helpers, not the class; written from them): a board is written to
    /// a new Melmedex board database (its stackup's copper and dielectric layers with their materials,
    /// its nets, tracks joined into paths, arcs, fills and regions as polygons, vias and pads as
    /// padstacks), and a database is read onto a board (vias, pads, paths as tracks, polygons as
    /// regions, on the board's layers and nets of the same names).
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MelmedexConverter : IMelmedexConverter
    {
        /// <summary>
        /// The units and origin go into MelmedexHelper's static properties first, before the
        /// stackup or any object is written.
        /// </summary>
        public void SavePCBToEDB(IPCB_ServerInterface serverInterface, IPCB_Board sourceBoard, IMelmedexExportOptions exportOptions)
        {
            MelmedexHelper.Units = exportOptions.GetLengthUnits();
            MelmedexHelper.OriginX = sourceBoard.GetState_XOrigin();
            MelmedexHelper.OriginY = sourceBoard.GetState_YOrigin();

            Database database = Database.Create(exportOptions.GetOutputFileName());
            // One circuit cell holds the whole layout and is named after the board's file name
            // without its extension, so board1.pcb gives board1.
            Layout layout = Cell.Create(database, CellType.CircuitCell, System.IO.Path.GetFileNameWithoutExtension(sourceBoard.GetState_FileName())).GetLayout();
            // The stackup goes in before any object, because the objects below refer to its layers
            // by name.
            ExportStackup(database, layout, sourceBoard);

            var tracks = new List<TrackInfo>();
            // Padstack definitions keyed by the hash of their data, shared by vias and pads for
            // this export only.
            var padstackDefs = new Dictionary<int, PadstackDef>();
            // Separate counters name vias via1, via2, and so on, and pads without a component
            // pad1, pad2, and so on.
            int viaCount = 0;
            int padCount = 0;
            // All objects are read into a list first, so the board iterator is already destroyed
            // while the database is written.
            foreach (IPCB_Primitive primitive in BoardObjects(sourceBoard, TObjectId.eNetObject, TObjectId.eTrackObject, TObjectId.eArcObject,
                TObjectId.eFillObject, TObjectId.eRegionObject, TObjectId.eViaObject, TObjectId.ePadObject))
            {
                switch (primitive)
                {
                    case IPCB_Net net:
                        // Every board net gets a database net, even one that no object uses.
                        Net.Create(layout, net.GetState_Name());
                        break;
                    case IPCB_Track track:
                        // Tracks are only collected here; they are written after the loop, once
                        // they can be joined into paths.
                        tracks.Add(new TrackInfo
                        {
                            LayerName = LayerName(sourceBoard, track),
                            NetName = track.GetState_Net()?.GetState_Name(),
                            LineWidth = track.GetState_Width(),
                            P1 = new Point(track.GetState_X1(), track.GetState_Y1()),
                            P2 = new Point(track.GetState_X2(), track.GetState_Y2()),
                        });
                        break;
                    case IPCB_Arc arc:
                        // An arc becomes a path made of that one arc, as wide as its line width.
                        EdbPath.Create(layout, LayerName(sourceBoard, arc), NetOf(layout, arc), arc.GetState_LineWidth().ToCoordStr(),
                            PolygonData.CreateFromArcs(new[] { arc.ToArcData() }, false));
                        break;
                    case IPCB_Fill fill:
                        Polygon.Create(layout, LayerName(sourceBoard, fill), NetOf(layout, fill), fill.ToPolygonData());
                        break;
                    case IPCB_Region region:
                        ExportRegion(layout, LayerName(sourceBoard, region), NetOf(layout, region), region.GetGeometricPolygon());
                        break;
                    case IPCB_Via via:
                        // The barrel is plated as thick as the copper of the layer the via starts on.
                        int plating = (via.GetState_StartLayer() as IPCB_ElectricalLayer)?.GetState_CopperThickness() ?? 0;
                        // A start layer that is not electrical gives a plating of 0.
                        PadstackDef viaDef = PadstackDefinition(database, padstackDefs, MelmedexHelper.CreatePadStackDefData(database, sourceBoard, via, plating), "via");
                        PlacePadstack(layout, NetOf(layout, via), $"via{++viaCount}", viaDef, via.GetState_XLocation(), via.GetState_YLocation(), 0, false);
                        break;
                    case IPCB_Pad pad:
                        PadstackDef padDef = PadstackDefinition(database, padstackDefs,
                            MelmedexHelper.CreatePadStackDefData(database, sourceBoard, serverInterface.PCBContourMaker(), pad), "pad");
                        IPCB_Component component = pad.GetState_Component();
                        // A component's pads are named by designator and pad name, so pad 3 of U1
                        // is U1-3; a free pad takes the next padN name, and only that case
                        // increases padCount.
                        string name = component != null ? $"{component.GetState_SourceDesignator()}-{pad.GetState_Name()}" : $"pad{++padCount}";
                        // Pads of a component on the bottom layer are placed mirrored.
                        bool mirror = component != null && component.GetState_Layer() == TV6_Layer.eBottomLayer;
                        PlacePadstack(layout, NetOf(layout, pad), name, padDef, pad.GetState_XLocation(), pad.GetState_YLocation(), pad.GetState_Rotation(), mirror);
                        break;
                }
            }

            // Tracks of a layer, net and width that meet end to end are one path.
            foreach (var group in tracks.GroupBy(t => (t.LayerName, t.NetName, t.LineWidth)))
            {
                foreach (List<TrackInfo> trackPath in PathUtils.GenerateTrackPaths(group))
                {
                    // A group with no net gets a detached Net(null) rather than a net created in
                    // the layout.
                    EdbPath.Create(layout, group.Key.LayerName, group.Key.NetName == null ? new Net(null) : Net.Create(layout, group.Key.NetName),
                        group.Key.LineWidth.ToCoordStr(), new PolygonData(PathPoints(trackPath).Select(p => new PointData(p.X.ToCoordXStr(), p.Y.ToCoordYStr())), false));
                }
            }

            database.Save();
            database.Close();
        }

        public void SaveEDBToPCB(IPCB_ServerInterface serverInterface, IPCB_Board destBoard, IMelmedexImportOptions importOptions)
        {
            string fileName = importOptions.GetInputFileName();
            // A null result from Open ends the import with a FileNotFoundException before the
            // board is touched.
            Database database = Database.Open(fileName, true) ?? throw new FileNotFoundException("No Melmedex database", fileName);
            MelmedexHelper.OriginX = destBoard.GetState_XOrigin();
            MelmedexHelper.OriginY = destBoard.GetState_YOrigin();

            // Electrical layers by name; when two layers share a name, the later one in the stack
            // wins.
            var layers = new Dictionary<string, IPCB_LayerObject>();
            IPCB_LayerObjectIterator layerIterator = destBoard.GetState_LayerStack().Iterator();
            layerIterator.AddFilter_ElectricalLayers();
            layerIterator.SetBeforeFirst();
            while (layerIterator.Next())
            {
                layers[layerIterator.LayerObject().GetState_LayerName()] = layerIterator.LayerObject();
            }

            // ToDictionary throws an ArgumentException if two nets share a name, before any object
            // is added.
            var nets = BoardObjects(destBoard, TObjectId.eNetObject).Cast<IPCB_Net>().ToDictionary(n => n.GetState_Name());

            // Every top circuit cell is read into the same board; nothing separates their layouts.
            foreach (Cell cell in database.GetTopCircuitCells())
            {
                Layout layout = cell.GetLayout();
                foreach (PadstackInstance instance in layout.GetPadstackInstances())
                {
                    // The rotation is read for every instance but applied only to pads.
                    instance.GetPositionAndRotationValue(out PointData position, out global::Melmedex.Ansoft.Edb.Utility.Value rotation);
                    PadstackDefData data = instance.GetPadstackDef().GetData();
                    IPCB_Primitive primitive;
                    if (instance.IsVia())
                    {
                        var via = (IPCB_Via)NewObject(serverInterface, TObjectId.eViaObject);
                        via.SetState_XLocation(position.X.ToPcbCoordX());
                        via.SetState_YLocation(position.Y.ToPcbCoordY());
                        via.FillPCBViaFromEDBStackDefData(data, layers);
                        primitive = via;
                    }
                    else
                    {
                        var pad = (IPCB_Pad)NewObject(serverInterface, TObjectId.ePadObject);
                        pad.SetState_XLocation(position.X.ToPcbCoordX());
                        pad.SetState_YLocation(position.Y.ToPcbCoordY());
                        pad.SetState_Rotation(((double)rotation).ToDegrees());
                        pad.FillPCBPadFromEDBStackDefData(data, layers);
                        primitive = pad;
                    }
                    // Pads and vias alike get their net from the instance before they are added.
                    primitive.SetPrimitiveNetFromEDB(instance.GetNet(), nets);
                    destBoard.AddPCBObject(primitive);
                }

                foreach (Primitive edbPrimitive in layout.GetPrimitives())
                {
                    if (edbPrimitive is EdbPath path)
                    {
                        // The center line is flattened, so its arcs become straight segments. Each
                        // pair of neighbouring points becomes one track, so four points give three
                        // tracks and a path of one point gives none.
                        IList<PointData> points = path.GetCenterLine().GetPolygonWithoutArcs(0, Math.PI / 6, 8).Points;
                        for (int i = 1; i < points.Count; i++)
                        {
                            var track = (IPCB_Track)NewObject(serverInterface, TObjectId.eTrackObject);
                            track.SetState_X1(points[i - 1].X.ToPcbCoordX());
                            track.SetState_Y1(points[i - 1].Y.ToPcbCoordY());
                            track.SetState_X2(points[i].X.ToPcbCoordX());
                            track.SetState_Y2(points[i].Y.ToPcbCoordY());
                            track.SetState_Width(path.GetWidthValue().ToPcbCoord());
                            AddOnLayerAndNet(destBoard, track, path, layers, nets);
                        }
                    }
                    else if (edbPrimitive is Polygon polygon)
                    {
                        // Each polygon becomes one region built from its geometry; only paths and
                        // polygons are read, and other primitive kinds are skipped.
                        var region = (IPCB_Region)NewObject(serverInterface, TObjectId.eRegionObject);
                        IPCB_GeometricPolygon geometry = serverInterface.PCBGeometricPolygonFactory();
                        geometry.FillPCBGeometricPolygonFromEDBPolygon(polygon, serverInterface);
                        region.SetGeometricPolygon(geometry);
                        AddOnLayerAndNet(destBoard, region, polygon, layers, nets);
                    }
                }
            }

            // The database is closed without Save, because the import only reads it.
            database.Close();
        }

        /// <summary>
        /// Every imported object is made through the server's factory, with no dimension and the
        /// default creation mode; the caller then casts it to the kind it asked for.
        /// </summary>
        private static IPCB_Primitive NewObject(IPCB_ServerInterface serverInterface, TObjectId kind) =>
            serverInterface.PCBObjectFactory(kind, TDimensionKind.eNoDimension, TObjectCreationMode.eCreate_Default);

        private static void AddOnLayerAndNet(IPCB_Board board, IPCB_Primitive primitive, Primitive edbPrimitive,
            Dictionary<string, IPCB_LayerObject> layers, Dictionary<string, IPCB_Net> nets)
        {
            // The layer and net are set before the object is added to the board.
            primitive.SetPrimitiveLayerFromEDB(edbPrimitive.GetLayer(), layers);
            primitive.SetPrimitiveNetFromEDB(edbPrimitive.GetNet(), nets);
            board.AddPCBObject(primitive);
        }

        /// <summary>The board's objects of the kinds given, on all layers.</summary>
        private static List<IPCB_Primitive> BoardObjects(IPCB_Board board, params TObjectId[] kinds)
        {
            var objects = new List<IPCB_Primitive>();
            // The iterator is destroyed in finally, even when filtering or iteration throws.
            // Objects are returned as a list, so callers can change the board after iteration
            // ends.
            IPCB_BoardIterator iterator = board.BoardIterator_Create();
            try
            {
                iterator.AddFilter_ObjectSet(new TObjectSet(kinds));
                iterator.AddFilter_AllLayers();
                for (IPCB_Primitive primitive = iterator.FirstPCBObject(); primitive != null; primitive = iterator.NextPCBObject())
                {
                    objects.Add(primitive);
                }
            }
            finally
            {
                board.BoardIterator_Destroy(ref iterator);
            }
            return objects;
        }

        /// <summary>
        /// The stackup's copper and dielectric layers from top to bottom, each with its material (made
        /// where the database has none of the name) and its elevation above the bottom.
        /// </summary>
        private static void ExportStackup(Database database, Layout layout, IPCB_Board board)
        {
            // Layers are collected first because each elevation needs the total thickness of the
            // whole stack.
            var stackupLayers = new List<(IPCB_LayerObject Layer, LayerType Type, int Thickness)>();
            IPCB_LayerObjectIterator iterator = board.GetState_LayerStack().Iterator();
            iterator.SetBeforeFirst();
            while (iterator.Next())
            {
                IPCB_LayerObject layer = iterator.LayerObject();
                LayerType type = layer.GetEDBLayerType();
                // Only signal, conducting and dielectric layers are written; other layer types are
                // skipped.
                if (type == LayerType.SignalLayer || type == LayerType.ConductingLayer || type == LayerType.DielectricLayer)
                {
                    // Dielectric layers use their dielectric height and electrical layers their
                    // copper thickness; anything else counts as 0.
                    int thickness = layer is IPCB_DielectricLayer dielectric ? dielectric.GetState_DielectricHeight()
                        : (layer as IPCB_ElectricalLayer)?.GetState_CopperThickness() ?? 0;
                    stackupLayers.Add((layer, type, thickness));
                }
            }

            var collection = new LayerCollection();
            // Elevation starts at the stack's total and drops by each layer's thickness, so it
            // marks the height of that layer's bottom face. With 35, 100 and 35 from the top down,
            // the total is 170 and the elevations are 135, 35 and 0.
            int elevation = stackupLayers.Sum(l => l.Thickness);
            int precision = MelmedexHelper.GetLayerThicknessPrecision();
            foreach (var (layer, type, thickness) in stackupLayers)
            {
                elevation -= thickness;
                string material = MelmedexHelper.GetLayerMaterialName(database, layer);
                // A null material name skips creation and reaches the stackup layer as null; a
                // name already in the database is reused.
                if (material != null && MaterialDef.FindByName(database, material).IsNull())
                {
                    MelmedexHelper.CreateLayerMaterial(database, layer, material);
                }
                // Calling AddLayerBottom after each layer keeps the top-to-bottom order of the
                // board's stack.
                collection.AddLayerBottom(StackupLayer.Create(layer.GetState_LayerName(), type,
                    ((double)thickness).ToCoordStr(precision), ((double)elevation).ToCoordStr(precision), material));
            }
            layout.SetLayerCollection(collection);
        }

        /// <summary>A region's outline as a polygon, its holes cut out of it.</summary>
        private static void ExportRegion(Layout layout, string layerName, Net net, IPCB_GeometricPolygon geometry)
        {
            // The first non-hole contour becomes the outline; later non-hole contours are not
            // written.
            Polygon outline = null;
            var holes = new List<PolygonData>();
            for (int i = 0; i < geometry.GetState_Count(); i++)
            {
                PolygonData data = geometry.GetState_Contour(i).ToPolygonData();
                if (geometry.GetState_IsHole(i))
                    holes.Add(data);
                else
                    outline = outline ?? Polygon.Create(layout, layerName, net, data);
            }
            // Holes are cut only after the loop, so a hole listed before the outline is still cut;
            // with no outline, the holes are dropped.
            foreach (PolygonData hole in holes)
            {
                outline?.AddVoid(Polygon.Create(layout, layerName, net, hole));
            }
        }

        /// <summary>A padstack definition of the same data is made once (named by the prefix, made unique) and shared.</summary>
        private static PadstackDef PadstackDefinition(Database database, Dictionary<int, PadstackDef> definitions, PadstackDefData data, string prefix)
        {
            // Definitions are keyed by the data's CalculateHashCode; a repeated hash returns the
            // stored definition instead of adding another one.
            int hash = data.CalculateHashCode();
            if (!definitions.TryGetValue(hash, out PadstackDef definition))
            {
                definitions[hash] = definition = MelmedexHelper.AddPadStackDefinition(database, data, prefix);
            }
            return definition;
        }

        private static void PlacePadstack(Layout layout, Net net, string name, PadstackDef definition, int x, int y, double rotation, bool mirror)
        {
            // The rotation arrives in degrees, as the board stores it, and is converted by
            // ToRadiansNormalized.
            PadstackInstance instance = PadstackInstance.Create(layout, net, name, definition, new PointData(x.ToCoordXStr(), y.ToCoordYStr()),
                rotation.ToRadiansNormalized().ToMelmedexValue(), null, null, null, null);
            // The layer mapping is set after creation and is mirrored for bottom-side components.
            MelmedexHelper.SetLayerMapping(layout, instance, mirror);
        }

        /// <summary>
        /// Returns null when the primitive's layer is not in the stack.
        /// </summary>
        private static string LayerName(IPCB_Board board, IPCB_Primitive primitive) =>
            board.GetState_LayerStack().LayerObject(primitive.GetState_Layer())?.GetState_LayerName();

        private static Net NetOf(Layout layout, IPCB_Primitive primitive)
        {
            string name = primitive.GetState_Net()?.GetState_Name();
            // An object with no net gets a detached Net(null); a named net goes through
            // Net.Create.
            return name == null ? new Net(null) : Net.Create(layout, name);
        }

        /// <summary>The points along a path of tracks, each track's far end after the first track's free end.</summary>
        private static IEnumerable<Point> PathPoints(List<TrackInfo> trackPath)
        {
            // For the path [A (0,0)-(10,0), B (10,0)-(10,5)], the shared point is (10,0), so the
            // path starts at A's other end, (0,0). A's far end (10,0) and B's far end (10,5)
            // follow. A single track yields P1 and then P2. Each track must share an end with the
            // next one.
            Point point = trackPath.Count == 1 ? trackPath[0].P1
                : PathUtils.GetTrackOppositeEnd(PathUtils.GetTracksCommonPoint(trackPath[0], trackPath[1]), trackPath[0]);
            yield return point;
            foreach (TrackInfo track in trackPath)
            {
                point = PathUtils.GetTrackOppositeEnd(point, track);
                yield return point;
            }
        }
    }
}
