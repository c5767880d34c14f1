// Stand-in for the Melmedex EDB library: how a database is kept on disk. The real library keeps a
// binary database folder; this stand-in writes plain text, one object a line, fields separated by
// tabs, values as their text:
//   material <name> <property>=<value>...
//   padstack <name> <material> <hole plating> <hole range> <hole>
//   pad <layer> <pad type> <pad>                          (a pad of the padstack above)
//   cell <name>
//   layer <name> <type> <thickness> <elevation> <material> <negative>
//   net <name>
//   path <layer> <net> <width> <centre line>
//   polygon <layer> <net> <outline>
//   void <outline>                                         (cut out of the polygon above)
//   padstack-instance <name> <net> <padstack> <x> <y> <rotation> <top layer> <bottom layer>
// A pad or hole is <shape>|<parameters, comma separated>|<offset x>|<offset y>|<rotation>|<outline>;
// an outline is <closed 0/1>:<edges, ';' separated>, an edge <x>,<y>[,<centre x>,<centre y>,<CW/CCW>].
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melmedex.Ansoft.Edb.Cell;
using Melmedex.Ansoft.Edb.Cell.Primitive;
using Melmedex.Ansoft.Edb.Definition;
using Melmedex.Ansoft.Edb.Geometry;
using Melmedex.Ansoft.Edb.Utility;
using Path = Melmedex.Ansoft.Edb.Cell.Primitive.Path;

namespace Melmedex.Ansoft.Edb
{
    internal static class DatabaseFile
    {
        private const string Header = "melmedex-edb-stand-in 1";

        public static void Write(Database database, string path)
        {
            var lines = new List<string> { Header };
            foreach (var material in database.MaterialDefs)
                lines.Add(Line(new[] { "material", material.Key }.Concat(material.Value.Properties.Select(p => p.Key + "=" + p.Value))));
            foreach (var padstack in database.PadstackDefs)
            {
                var data = padstack.Value.GetData();
                data.GetHoleParametersValue(out var holeType, out var holeParameters, out var hx, out var hy, out var hr);
                lines.Add(Line("padstack", padstack.Key, data.GetMaterial(), data.HolePlating, data.HoleRange,
                    Pad(holeType, holeParameters, hx, hy, hr, data.HolePolygon)));
                foreach (var layer in data.GetLayerNames())
                {
                    foreach (PadType padType in Enum.GetValues(typeof(PadType)))
                    {
                        if (data.GetPadParametersValue(layer, padType, out var type, out var parameters, out var x, out var y, out var r))
                            lines.Add(Line("pad", layer, padType, Pad(type, parameters, x, y, r, null)));
                        else if (data.GetPolygonalPadParametersValue(layer, padType, out var polygon, out x, out y, out r))
                            lines.Add(Line("pad", layer, padType, Pad(PadGeometryType.Polygon, new List<Value>(), x, y, r, polygon)));
                    }
                }
            }
            foreach (var cell in database.Cells)
            {
                var layout = cell.GetLayout();
                lines.Add(Line("cell", cell.GetName()));
                foreach (var layer in layout.GetLayerCollection().Layers(LayerTypeSet.AllLayerSet))
                {
                    var stackup = layer as StackupLayer;
                    lines.Add(Line("layer", layer.GetName(), layer.GetLayerType(), stackup?.Thickness, stackup?.Elevation, stackup?.Material,
                        (layer as IStackupLayerReadOnly)?.GetNegative() ?? false));
                }
                foreach (var net in layout.GetNets())
                    lines.Add(Line("net", net.GetName()));
                foreach (var primitive in layout.GetPrimitives())
                {
                    if (primitive is Path trace)
                    {
                        lines.Add(Line("path", trace.LayerName, trace.GetNet().GetName(), trace.GetWidthValue(), Outline(trace.GetCenterLine())));
                    }
                    else if (primitive is Polygon polygon)
                    {
                        lines.Add(Line("polygon", polygon.LayerName, polygon.GetNet().GetName(), Outline(polygon.GetPolygonData())));
                        foreach (var hole in polygon.Voids.OfType<Polygon>())
                            lines.Add(Line("void", Outline(hole.GetPolygonData())));
                    }
                }
                foreach (var instance in layout.GetPadstackInstances())
                {
                    instance.GetLayerRange(out var top, out var bottom);
                    lines.Add(Line("padstack-instance", instance.GetName(), instance.GetNet().GetName(), NameOf(database, instance.GetPadstackDef()),
                        instance.Position?.X, instance.Position?.Y, instance.Rotation, top?.GetName(), bottom?.GetName()));
                }
            }
            File.WriteAllLines(path, lines);
        }

        public static void Read(Database database, string path)
        {
            var lines = File.ReadAllLines(path);
            if (lines.Length == 0 || lines[0] != Header)
                throw new InvalidDataException($"{path} is no database");
            PadstackDefData padstack = null;
            Layout layout = null;
            Polygon polygon = null;
            var layers = new LayerCollection();
            foreach (var line in lines.Skip(1))
            {
                var f = line.Split('\t');
                switch (f[0])
                {
                    case "material":
                        var material = MaterialDef.Create(database, f[1]);
                        foreach (var property in f.Skip(2).Select(p => p.Split(new[] { '=' }, 2)))
                            material.SetProperty((MaterialPropertyId)Enum.Parse(typeof(MaterialPropertyId), property[0]), property[1]);
                        break;
                    case "padstack":
                        padstack = PadstackDefData.Create();
                        padstack.SetMaterial(Text(f[2]));
                        padstack.SetHolePlatingPercentage(f[3]);
                        padstack.SetHoleRange((PadstackHoleRange)Enum.Parse(typeof(PadstackHoleRange), f[4]));
                        var hole = ReadPad(f[5]);
                        if (hole.polygon != null)
                            padstack.SetPolygonalHoleParameters(hole.polygon, hole.x, hole.y, hole.rotation);
                        else if (hole.type != PadGeometryType.NoGeometry)
                            padstack.SetHoleParameters(hole.type, hole.parameters, hole.x, hole.y, hole.rotation);
                        PadstackDef.Create(database, f[1]).SetData(padstack);
                        break;
                    case "pad":
                        var padType = (PadType)Enum.Parse(typeof(PadType), f[2]);
                        var pad = ReadPad(f[3]);
                        if (pad.polygon != null)
                            padstack.SetPolygonalPadParameters(f[1], padType, pad.polygon, pad.x, pad.y, pad.rotation);
                        else
                            padstack.SetPadParameters(f[1], padType, pad.type, pad.parameters, pad.x, pad.y, pad.rotation);
                        break;
                    case "cell":
                        layout = Cell.Cell.Create(database, CellType.CircuitCell, f[1]).GetLayout();
                        layers = new LayerCollection();
                        layout.SetLayerCollection(layers);
                        break;
                    case "layer":
                        var layer = StackupLayer.Create(f[1], (LayerType)Enum.Parse(typeof(LayerType), f[2]), Value(f[3]), Value(f[4]), Text(f[5]));
                        layer.Negative = bool.Parse(f[6]);
                        layers.AddLayerBottom(layer);
                        break;
                    case "net":
                        Net.Create(layout, f[1]);
                        break;
                    case "path":
                        Path.Create(layout, f[1], NetOf(layout, f[2]), f[3], ReadOutline(f[4]));
                        break;
                    case "polygon":
                        polygon = Polygon.Create(layout, f[1], NetOf(layout, f[2]), ReadOutline(f[3]));
                        break;
                    case "void":
                        polygon.AddVoid(new Polygon(ReadOutline(f[1])));
                        break;
                    case "padstack-instance":
                        var collection = layout.GetLayerCollection();
                        PadstackInstance.Create(layout, NetOf(layout, f[2]), f[1], PadstackDef.FindByName(database, f[3]),
                            new PointData(f[4], f[5]), Value(f[6]), Layer.FindByName(collection, f[7]), Layer.FindByName(collection, f[8]), null, null);
                        break;
                    default:
                        throw new InvalidDataException($"{path}: unknown object {f[0]}");
                }
            }
        }

        private static string Line(IEnumerable<object> fields) => string.Join("\t", fields.Select(f => f?.ToString() ?? ""));

        private static string Line(params object[] fields) => Line((IEnumerable<object>)fields);

        private static string Text(string field) => field.Length == 0 ? null : field;

        private static Value Value(string field) => field.Length == 0 ? null : new Value(field);

        private static Net NetOf(Layout layout, string name) => name.Length == 0 ? new Net(null) : Net.FindByName(layout, name);

        private static string NameOf(Database database, PadstackDef definition) =>
            database.PadstackDefs.FirstOrDefault(d => ReferenceEquals(d.Value, definition)).Key;

        private static string Pad(PadGeometryType type, IList<Value> parameters, Value x, Value y, Value rotation, PolygonData polygon) =>
            string.Join("|", type, string.Join(",", parameters.Select(p => p.ToString())), x, y, rotation, polygon == null ? "" : Outline(polygon));

        private static (PadGeometryType type, IList<Value> parameters, Value x, Value y, Value rotation, PolygonData polygon) ReadPad(string text)
        {
            var f = text.Split('|');
            var parameters = f[1].Length == 0 ? new List<Value>() : f[1].Split(',').Select(p => new Value(p)).ToList();
            return ((PadGeometryType)Enum.Parse(typeof(PadGeometryType), f[0]), parameters, f[2], f[3], f[4], f[5].Length == 0 ? null : ReadOutline(f[5]));
        }

        private static string Outline(PolygonData polygon) =>
            (polygon.Closed ? "1" : "0") + ":" + string.Join(";", polygon.Points.Select((p, i) => polygon.EdgeFrom(i)?.Center is PointData c
                ? $"{p.X},{p.Y},{c.X},{c.Y},{polygon.EdgeFrom(i).Direction}"
                : $"{p.X},{p.Y}"));

        private static PolygonData ReadOutline(string text)
        {
            var parts = text.Split(new[] { ':' }, 2);
            bool closed = parts[0] == "1";
            var fields = (parts[1].Length == 0 ? new string[0] : parts[1].Split(';')).Select(e => e.Split(',')).ToList();
            var points = fields.Select(e => new PointData(e[0], e[1])).ToList();
            if (fields.All(e => e.Length == 2))
                return new PolygonData(points, closed);
            var arcs = new List<ArcData>();
            for (int i = 0; i < (closed ? points.Count : points.Count - 1); i++)
            {
                var e = fields[i];
                var end = points[(i + 1) % points.Count];
                arcs.Add(e.Length == 2 ? new ArcData(points[i], end)
                    : new ArcData(points[i], end, (RotationDirection)Enum.Parse(typeof(RotationDirection), e[4]), new PointData(e[2], e[3])));
            }
            return PolygonData.CreateFromArcs(arcs, closed);
        }
    }
}
