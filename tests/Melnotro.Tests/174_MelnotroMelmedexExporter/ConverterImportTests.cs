/*
 * Builds a small Melmedex database on disk, runs MelmedexConverter.SaveEDBToPCB on it, and checks
 * the objects the converter adds to the board. Host assembles a PCB server and board with a layer
 * iterator over the given layers and a board iterator that yields one net. The board's
 * AddPCBObject records each object together with its kept state. The server's factories make vias,
 * tracks and regions (through Kept), plus contours and polygons. Kept links each object it makes
 * to that object's state dictionary in states, so AddPCBObject can find the state by the object.
 * The database is written in mil, and the board coordinates come out at 10000 units per mil.
 */
extern alias melmedexexporter;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Basic;
using Host;
using Host.Pcb;
using melmedexexporter::Melnotro.Melmedex.Exporter;
using Melmedex.Ansoft.Edb;
using Melmedex.Ansoft.Edb.Cell;
using Melmedex.Ansoft.Edb.Cell.Primitive;
using Melmedex.Ansoft.Edb.Definition;
using Melmedex.Ansoft.Edb.Geometry;
using Melmedex.Ansoft.Edb.Utility;
using RT_PCB;
using Xunit;
using EdbPath = Melmedex.Ansoft.Edb.Cell.Primitive.Path;

namespace Melnotro.Tests.MelmedexExporter
{
    /// <summary>
    /// A Melmedex board database read onto a board through the converter (174): the host's board
    /// objects are made by its PCB server and keep what the import sets on them.
    /// </summary>
    [Collection("MelmedexHelper")]
    public class ConverterImportTests : IDisposable
    {
        /// <summary>
        /// A unique temp folder, which Dispose deletes together with its contents.
        /// </summary>
        private readonly string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "melmedex-import-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Objects in the order the converter added them, each with the state it kept.
        /// </summary>
        private readonly List<(IPCB_Primitive Object, Dictionary<string, object> State)> added = new List<(IPCB_Primitive, Dictionary<string, object>)>();
        /// <summary>
        /// Maps each object made by Kept to its state, keyed by object identity. An object not made
        /// by Kept has no entry and is recorded with a null state.
        /// </summary>
        private readonly System.Runtime.CompilerServices.ConditionalWeakTable<object, Dictionary<string, object>> states = new System.Runtime.CompilerServices.ConditionalWeakTable<object, Dictionary<string, object>>();

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        /// <summary>
        /// Converts through TV7_LayerWrapper so that V6 layers can be compared by V7 ID.
        /// </summary>
        private static TV7_Layer V7(TV6_Layer layer) => (TV7_LayerWrapper)layer;

        /// <summary>
        /// Answers a name and both layer IDs. The tests pass the same names as the database's
        /// stackup layers.
        /// </summary>
        private static IPCB_LayerObject Layer(string name, TV6_Layer layer) => HostObject.Of<IPCB_LayerObject>(new Dictionary<string, Func<object[], object>>
        {
            ["GetState_LayerName"] = a => name,
            ["V7_LayerID"] = a => V7(layer),
            ["V6_LayerID"] = a => layer,
        });

        /// <summary>A board object of the kind, keeping what is set on it.</summary>
        private object Kept(Type kind, Dictionary<string, Func<object[], object>> members = null)
        {
            var state = new Dictionary<string, object>();
            // Builds an object of the given kind that also has the IPCB_Primitive type. Members
            // are answered from the table, and what is set on the object ends up in state.
            var made = HostPcbDataModel.KeptState(kind, members ?? new Dictionary<string, Func<object[], object>>(), state, typeof(IPCB_Primitive));
            states.Add(made, state);
            return made;
        }

        private (IPCB_ServerInterface Server, IPCB_Board Board) Host(IPCB_Net net, params IPCB_LayerObject[] layers)
        {
            // A cursor shared by the layer iterator. SetBeforeFirst resets it to -1 and Next
            // advances before testing, so LayerObject is valid only after Next has returned true.
            int index = -1;
            var layerIterator = HostObject.Of<IPCB_LayerObjectIterator>(new Dictionary<string, Func<object[], object>>
            {
                ["AddFilter_ElectricalLayers"] = a => null,
                ["SetBeforeFirst"] = a => { index = -1; return null; },
                ["Next"] = a => ++index < layers.Length,
                ["LayerObject"] = a => layers[index],
            });
            var stack = HostObject.Of<IPCB_LayerStack>(new Dictionary<string, Func<object[], object>> { ["Iterator"] = a => layerIterator });
            // The board iterator yields only the given net and then null, so the board holds just
            // that one net.
            var boardIterator = HostObject.Of<IPCB_BoardIterator>(new Dictionary<string, Func<object[], object>>
            {
                ["AddFilter_ObjectSet"] = a => null,
                ["AddFilter_AllLayers"] = a => null,
                ["FirstPCBObject"] = a => net,
                ["NextPCBObject"] = a => null,
            });
            var board = HostObject.Of<IPCB_Board>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_XOrigin"] = a => 0,
                ["GetState_YOrigin"] = a => 0,
                ["GetState_LayerStack"] = a => stack,
                ["BoardIterator_Create"] = a => boardIterator,
                ["BoardIterator_Destroy"] = a => null,
                ["AddPCBObject"] = a => { states.TryGetValue(a[0], out var state); added.Add(((IPCB_Primitive)a[0], state)); return null; },
            });
            var contours = new List<(List<(int, int)> Points, bool Hole)>();
            var server = HostObject.Of<IPCB_ServerInterface>(new Dictionary<string, Func<object[], object>>
            {
                ["PCBObjectFactory"] = a => Kept((TObjectId)a[0] == TObjectId.eViaObject ? typeof(IPCB_Via)
                    : (TObjectId)a[0] == TObjectId.eTrackObject ? typeof(IPCB_Track) : typeof(IPCB_Region)),
                ["PCBContourFactory"] = a =>
                {
                    // Each contour keeps its own point list, which Clear empties.
                    var points = new List<(int, int)>();
                    return HostObject.Of<IPCB_Contour>(new Dictionary<string, Func<object[], object>>
                    {
                        ["Clear"] = b => { points.Clear(); return null; },
                        ["AddPoint"] = b => { points.Add(((int)b[0], (int)b[1])); return null; },
                        ["GetState_Count"] = b => points.Count,
                        ["GetState_PointX"] = b => points[(int)b[0]].Item1,
                        ["GetState_PointY"] = b => points[(int)b[0]].Item2,
                    });
                },
                ["PCBGeometricPolygonFactory"] = a =>
                {
                    // Each polygon keeps its contours in order, each with its hole flag.
                    var polygon = new List<(IPCB_Contour Contour, bool Hole)>();
                    return HostObject.Of<IPCB_GeometricPolygon>(new Dictionary<string, Func<object[], object>>
                    {
                        ["GetState_Count"] = b => polygon.Count,
                        ["GetState_Contour"] = b => polygon[(int)b[0]].Contour,
                        ["GetState_IsHole"] = b => polygon[(int)b[0]].Hole,
                        ["AddContourIsHole"] = b => { polygon.Add(((IPCB_Contour)b[0], (bool)b[1])); return b[0]; },
                    });
                },
            });
            return (server, board);
        }

        [Fact]
        public void ADatabaseIsReadOntoTheBoardAsViasTracksAndRegionsOnItsLayersAndNets()
        {
            string file = System.IO.Path.Combine(dir, "Board.aedb");
            // Created at the file path and saved below, so the converter reads it from disk.
            Database database = Database.Create(file);
            Layout layout = Cell.Create(database, CellType.CircuitCell, "Board").GetLayout();
            var layers = new LayerCollection();
            // Layers are added toward the bottom: Top Layer first, then Bottom Layer.
            layers.AddLayerBottom(StackupLayer.Create("Top Layer", LayerType.SignalLayer, "1.4mil", "1.4mil", "copper"));
            layers.AddLayerBottom(StackupLayer.Create("Bottom Layer", LayerType.SignalLayer, "1.4mil", "0mil", "copper"));
            layout.SetLayerCollection(layers);
            Net vcc = Net.Create(layout, "VCC");
            var via = PadstackDefData.Create();
            // The via has a 12 mil hole and 30 mil pads on both signal layers.
            via.SetHoleParameters(PadGeometryType.Circle, new List<Value> { "12mil" }, "0", "0", "0");
            via.SetPadParameters("Top Layer", PadType.RegularPad, PadGeometryType.Circle, new List<Value> { "30mil" }, "0", "0", "0");
            via.SetPadParameters("Bottom Layer", PadType.RegularPad, PadGeometryType.Circle, new List<Value> { "30mil" }, "0", "0", "0");
            PadstackDef viaDef = PadstackDef.Create(database, "via");
            viaDef.SetData(via);
            // A via named via1 on net VCC at (100 mil, 50 mil).
            PadstackInstance.Create(layout, vcc, "via1", viaDef, new PointData("100mil", "50mil"), "0", null, null, null, null);
            // A three-point open path, 10 mil wide, on the top layer. Each of its two segments
            // becomes one track.
            EdbPath.Create(layout, "Top Layer", vcc, "10mil", new PolygonData(new[] { new PointData("0mil", "0mil"), new PointData("100mil", "0mil"), new PointData("100mil", "50mil") }, false));
            // A bottom-layer plane 200 mil square at the origin with a 50 mil void at (50, 50).
            // Both have a net with no name.
            Polygon plane = Polygon.Create(layout, "Bottom Layer", new Net(null), Square(0, 200));
            plane.AddVoid(Polygon.Create(layout, "Bottom Layer", new Net(null), Square(50, 50)));
            // The save must succeed before the converter reads the file.
            Assert.True(database.Save());

            var options = new MelmedexImportOptions();
            options.SetInputFileName(file);
            // The board's only net, named VCC like the database net.
            var net = HostObject.Of<IPCB_Net>(new Dictionary<string, Func<object[], object>> { ["GetState_Name"] = a => "VCC" });
            var (server, board) = Host(net, Layer("Top Layer", TV6_Layer.eTopLayer), Layer("Bottom Layer", TV6_Layer.eBottomLayer));

            new MelmedexConverter().SaveEDBToPCB(server, board, options);

            var viaState = added.Single(o => o.Object is IPCB_Via).State;
            // Worked values: 100 mil gives 1000000, 50 mil gives 500000, a 12 mil hole gives
            // 120000 and a 30 mil pad gives 300000. The board origin at (0, 0) adds nothing.
            Assert.Equal((1000000, 500000, 120000, 300000), ((int)viaState["XLocation"], (int)viaState["YLocation"], (int)viaState["HoleSize"], (int)viaState["Size"]));
            Assert.Same(net, viaState["Net"]);
            var tracks = added.Where(o => o.Object is IPCB_Track).Select(o => o.State).ToList();
            // Tracks follow the path's order: (0, 0)–(100, 0) mil, then (100, 0)–(100, 50) mil.
            Assert.Equal(new[] { "0,0-1000000,0", "1000000,0-1000000,500000" }, tracks.Select(t => $"{t["X1"]},{t["Y1"]}-{t["X2"]},{t["Y2"]}"));
            // Width 10 mil gives 100000, and both tracks are on the top layer.
            Assert.All(tracks, t => Assert.Equal((100000, V7(TV6_Layer.eTopLayer).ID), ((int)t["Width"], ((TV7_Layer)t["V7Layer"]).ID)));
            Assert.All(tracks, t => Assert.Same(net, t["Net"]));
            var region = added.Single(o => o.Object is IPCB_Region).State;
            var geometry = (IPCB_GeometricPolygon)region["GeometricPolygon"];
            // The outline comes first and is not a hole, then the void follows as a hole.
            Assert.Equal(new[] { false, true }, Enumerable.Range(0, geometry.GetState_Count()).Select(geometry.GetState_IsHole));
            // The void's contour holds its four corners.
            Assert.Equal(4, geometry.GetState_Contour(1).GetState_Count());
            Assert.Equal(V7(TV6_Layer.eBottomLayer).ID, ((TV7_Layer)region["V7Layer"]).ID);
            // The plane's net has no name, so no Net is ever set on the region.
            Assert.False(region.ContainsKey("Net"));
        }

        /// <summary>
        /// A square in mil with its corner at (at, at) and the given side, listed
        /// counter-clockwise.
        /// </summary>
        private static PolygonData Square(int at, int size) => new PolygonData(new[]
        {
            new PointData($"{at}mil", $"{at}mil"), new PointData($"{at + size}mil", $"{at}mil"),
            new PointData($"{at + size}mil", $"{at + size}mil"), new PointData($"{at}mil", $"{at + size}mil"),
        }, true);
    }
}
