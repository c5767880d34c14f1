// Stand-in for the DXF reader and writer of Teigha.DatabaseServices (ODA's Teigha .NET): the
// drawing's header values (measurement, extents, limits), its layers and text styles, its blocks
// and the entities of model space, as DXF group codes and values. Entities read and written:
// lines, arcs, circles, ellipses, light polylines, texts, points, solids and block references;
// multiline texts and traces are read too. Other entities stay in the drawing in memory only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Teigha.Colors;
using Teigha.Geometry;
using Teigha.GraphicsInterface;

namespace Teigha.DatabaseServices
{
    internal static class DxfFile
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        private sealed class Group
        {
            public Group(int code, string value)
            {
                Code = code;
                Value = value;
            }

            public int Code { get; }

            public string Value { get; }
        }

        /// <summary>
        /// The codes and values of one record (from its 0 code to the next).
        /// </summary>
        private sealed class Record
        {
            public Record(string kind)
            {
                Kind = kind;
            }

            public string Kind { get; }

            public List<Group> Groups { get; } = new List<Group>();

            public string Text(int code, string fallback = "") => Groups.FirstOrDefault(g => g.Code == code)?.Value ?? fallback;

            public double Number(int code, double fallback = 0) =>
                Groups.FirstOrDefault(g => g.Code == code) is Group g ? double.Parse(g.Value, Invariant) : fallback;

            public IEnumerable<double> Numbers(int code) => Groups.Where(g => g.Code == code).Select(g => double.Parse(g.Value, Invariant));

            public Point3d Point(int code) => new Point3d(Number(code), Number(code + 10), Number(code + 20));
        }

        public static void Read(Database database, string fileName)
        {
            var records = Parse(File.ReadAllLines(fileName));
            var tx = database.TransactionManager;
            var blocks = (BlockTable)database.BlockTableId.GetObject(OpenMode.ForRead);
            var layers = (LayerTable)database.LayerTableId.GetObject(OpenMode.ForRead);
            var styles = (TextStyleTable)database.TextStyleTableId.GetObject(OpenMode.ForRead);
            var owner = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForRead);
            string section = null;
            foreach (var record in records)
            {
                switch (record.Kind)
                {
                    case "SECTION":
                        section = record.Text(2);
                        if (section == "HEADER")
                            ReadHeader(database, record);
                        break;
                    case "ENDSEC":
                        section = null;
                        break;
                    case "EOF":
                    case "TABLE":
                    case "ENDTAB":
                        break;
                    case "LAYER":
                        int color = (int)record.Number(62, 7);
                        layers.Add(new LayerTableRecord
                        {
                            Name = record.Text(2),
                            Color = Color.FromColorIndex(ColorMethod.ByAci, (short)Math.Abs(color)),
                            IsFrozen = ((int)record.Number(70) & 1) != 0,
                            IsOff = color < 0
                        });
                        break;
                    case "STYLE":
                        styles.Add(new TextStyleTableRecord
                        {
                            Name = record.Text(2),
                            Font = new FontDescriptor(record.Text(3), false, false, 0, 0),
                            TextSize = record.Number(40)
                        });
                        break;
                    case "BLOCK":
                        string name = record.Text(2);
                        owner = blocks.Has(name)
                            ? (BlockTableRecord)blocks[name].GetObject(OpenMode.ForRead)
                            : (BlockTableRecord)blocks.Add(new BlockTableRecord { Name = name, Origin = record.Point(10) }).GetObject(OpenMode.ForRead);
                        break;
                    case "ENDBLK":
                        owner = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForRead);
                        break;
                    default:
                        if (section != "BLOCKS" && section != "ENTITIES")
                            break;
                        var entity = ReadEntity(record, blocks, styles);
                        if (entity != null)
                        {
                            entity.Layer = record.Text(8, "0");
                            if (record.Groups.Any(g => g.Code == 62))
                                entity.Color = Color.FromColorIndex(ColorMethod.ByColor, (short)record.Number(62));
                            owner.AppendEntity(entity);
                        }
                        break;
                }
            }
        }

        private static List<Record> Parse(string[] lines)
        {
            if (lines.Length % 2 != 0 && lines[lines.Length - 1].Trim().Length != 0)
                throw new InvalidDataException("A DXF file holds pairs of a group code and a value");
            var records = new List<Record>();
            Record current = null;
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                if (!int.TryParse(lines[i].Trim(), NumberStyles.Integer, Invariant, out int code))
                    throw new InvalidDataException($"Line {i + 1}: '{lines[i]}' is no group code");
                string value = lines[i + 1].Trim();
                if (code == 0)
                    records.Add(current = new Record(value));
                else if (current == null)
                    throw new InvalidDataException("A DXF file starts with a 0 group");
                else
                    current.Groups.Add(new Group(code, value));
            }
            if (records.Count == 0 || records[records.Count - 1].Kind != "EOF")
                throw new InvalidDataException("The DXF file has no EOF");
            return records;
        }

        private static void ReadHeader(Database database, Record header)
        {
            for (int i = 0; i < header.Groups.Count; i++)
            {
                if (header.Groups[i].Code != 9)
                    continue;
                var variable = new Record(header.Groups[i].Value);
                for (int j = i + 1; j < header.Groups.Count && header.Groups[j].Code != 9; j++)
                    variable.Groups.Add(header.Groups[j]);
                switch (variable.Kind)
                {
                    case "$MEASUREMENT":
                        database.Measurement = (MeasurementValue)(int)variable.Number(70);
                        break;
                    case "$INSUNITS":
                        database.Insunits = (UnitsValue)(int)variable.Number(70);
                        break;
                    case "$EXTMIN":
                        database.Extmin = variable.Point(10);
                        break;
                    case "$EXTMAX":
                        database.Extmax = variable.Point(10);
                        break;
                    case "$LIMMIN":
                        database.Limmin = new Point2d(variable.Number(10), variable.Number(20));
                        break;
                    case "$LIMMAX":
                        database.Limmax = new Point2d(variable.Number(10), variable.Number(20));
                        break;
                }
            }
        }

        private static double Radians(double degrees) => degrees * Math.PI / 180;

        private static double Degrees(double radians) => radians * 180 / Math.PI;

        /// <summary>
        /// Entities of other kinds give null here and are dropped while reading. Linetype (6) and
        /// lineweight (370) are not read for any kind, and neither is extended data, whereas Teigha
        /// keeps all of them.
        /// </summary>
        private static Entity ReadEntity(Record r, BlockTable blocks, TextStyleTable styles)
        {
            switch (r.Kind)
            {
                case "LINE":
                    return new Line(r.Point(10), r.Point(11)) { Thickness = r.Number(39) };
                case "ARC":
                    return new Arc(r.Point(10), r.Number(40), Radians(r.Number(50)), Radians(r.Number(51)))
                    {
                        Thickness = r.Number(39),
                        Normal = new Vector3d(r.Number(210), r.Number(220), r.Number(230, 1))
                    };
                case "CIRCLE":
                    return new Circle { Center = r.Point(10), Radius = r.Number(40), Thickness = r.Number(39) };
                case "ELLIPSE":
                    double ratio = r.Number(40, 1);
                    return new Ellipse(r.Point(10), new Vector3d(r.Number(210), r.Number(220), r.Number(230, 1)),
                        new Vector3d(r.Number(11), r.Number(21), r.Number(31)), ratio,
                        Math.Atan2(ratio * Math.Sin(r.Number(41)), Math.Cos(r.Number(41))),
                        Math.Atan2(ratio * Math.Sin(r.Number(42, 2 * Math.PI)), Math.Cos(r.Number(42, 2 * Math.PI))));
                case "LWPOLYLINE":
                    return ReadPolyline(r);
                // The TEXT alignment point (11), width factor (41) and oblique angle (51) are
                // neither read nor written, so aligned or fitted text keeps only its first point,
                // unlike Teigha, which keeps all of them.
                case "TEXT":
                    return new DBText
                    {
                        Position = r.Point(10),
                        Height = r.Number(40),
                        TextString = r.Text(1),
                        Rotation = Radians(r.Number(50)),
                        IsMirroredInX = ((int)r.Number(71) & 2) != 0,
                        TextStyleId = styles.Has(r.Text(7)) ? styles[r.Text(7)] : default,
                        HorizontalMode = (TextHorizontalMode)(int)r.Number(72),
                        VerticalMode = (TextVerticalMode)(int)r.Number(73)
                    };
                case "MTEXT":
                    return new MText
                    {
                        Location = r.Point(10),
                        TextHeight = r.Number(40),
                        ActualWidth = r.Number(41),
                        Attachment = (AttachmentPoint)(int)r.Number(71, 1),
                        Contents = string.Concat(r.Groups.Where(g => g.Code == 3).Select(g => g.Value)) + r.Text(1),
                        Rotation = r.Number(50)
                    };
                case "POINT":
                    return new DBPoint(r.Point(10));
                case "SOLID":
                case "TRACE":
                    var corners = Enumerable.Range(0, 4).Select(i => r.Point(10 + i)).ToArray();
                    if (r.Kind == "SOLID")
                        return new Solid(corners[0], corners[1], corners[2], corners[3]);
                    var trace = new Trace();
                    corners.CopyTo(trace.Points, 0);
                    return trace;
                case "INSERT":
                    string name = r.Text(2);
                    if (!blocks.Has(name))
                        throw new InvalidDataException($"The block '{name}' is inserted but not defined");
                    return new BlockReference(r.Point(10), blocks[name])
                    {
                        Rotation = Radians(r.Number(50)),
                        ScaleFactors = new Scale3d(r.Number(41, 1), r.Number(42, 1), r.Number(43, 1))
                    };
                default:
                    return null;
            }
        }

        /// <summary>
        /// A light polyline's elevation (38) and extrusion normal (210 to 230) are ignored in this
        /// stub. Teigha's reader keeps both on the polyline.
        /// </summary>
        private static Polyline ReadPolyline(Record r)
        {
            var polyline = new Polyline { Closed = ((int)r.Number(70) & 1) != 0, ConstantWidth = r.Number(43) };
            int index = -1;
            double x = 0, startWidth = 0, endWidth = 0, bulge = 0;
            Point2d? pending = null;
            void Flush()
            {
                if (pending.HasValue)
                    polyline.AddVertexAt(polyline.NumberOfVertices, pending.Value, bulge, startWidth, endWidth);
                startWidth = endWidth = bulge = 0;
                pending = null;
            }
            foreach (var g in r.Groups)
            {
                double value = g.Code == 10 || g.Code == 20 || g.Code == 40 || g.Code == 41 || g.Code == 42 ? double.Parse(g.Value, Invariant) : 0;
                switch (g.Code)
                {
                    case 10:
                        Flush();
                        x = value;
                        index++;
                        break;
                    case 20:
                        pending = new Point2d(x, value);
                        break;
                    case 40:
                        startWidth = value;
                        break;
                    case 41:
                        endWidth = value;
                        break;
                    case 42:
                        bulge = value;
                        break;
                }
            }
            Flush();
            return polyline;
        }

        /// <summary>
        /// Writes a header with six variables and only the LAYER and STYLE tables, with no version,
        /// handles, classes or OBJECTS section. Teigha's DxfOut writes a complete drawing of the
        /// requested version.
        /// </summary>
        public static void Write(Database database, string fileName, int precision)
        {
            var w = new Writer(precision);
            w.Pair(0, "SECTION").Pair(2, "HEADER");
            w.Pair(9, "$MEASUREMENT").Pair(70, (int)database.Measurement);
            w.Pair(9, "$INSUNITS").Pair(70, (int)database.Insunits);
            w.Pair(9, "$EXTMIN").Point(10, database.Extmin);
            w.Pair(9, "$EXTMAX").Point(10, database.Extmax);
            w.Pair(9, "$LIMMIN").Number(10, database.Limmin.X).Number(20, database.Limmin.Y);
            w.Pair(9, "$LIMMAX").Number(10, database.Limmax.X).Number(20, database.Limmax.Y);
            w.Pair(0, "ENDSEC");

            w.Pair(0, "SECTION").Pair(2, "TABLES");
            w.Pair(0, "TABLE").Pair(2, "LAYER");
            foreach (var layer in Records<LayerTableRecord>(database.LayerTableId))
                w.Pair(0, "LAYER").Pair(2, layer.Name).Pair(70, layer.IsFrozen ? 1 : 0).Pair(62, layer.IsOff ? -layer.Color.ColorIndex : layer.Color.ColorIndex);
            w.Pair(0, "ENDTAB");
            w.Pair(0, "TABLE").Pair(2, "STYLE");
            foreach (var style in Records<TextStyleTableRecord>(database.TextStyleTableId))
                w.Pair(0, "STYLE").Pair(2, style.Name).Number(40, style.TextSize).Pair(3, style.Font.TypeFace ?? "");
            w.Pair(0, "ENDTAB");
            w.Pair(0, "ENDSEC");

            var blocks = Records<BlockTableRecord>(database.BlockTableId).ToList();
            var modelSpace = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForRead);
            w.Pair(0, "SECTION").Pair(2, "BLOCKS");
            foreach (var block in blocks.Where(b => b != modelSpace))
            {
                w.Pair(0, "BLOCK").Pair(2, block.Name).Point(10, block.Origin);
                WriteEntities(w, block);
                w.Pair(0, "ENDBLK");
            }
            w.Pair(0, "ENDSEC");
            w.Pair(0, "SECTION").Pair(2, "ENTITIES");
            WriteEntities(w, modelSpace);
            w.Pair(0, "ENDSEC");
            w.Pair(0, "EOF");
            File.WriteAllText(fileName, w.ToString());
        }

        private static IEnumerable<T> Records<T>(ObjectId tableId) where T : SymbolTableRecord =>
            ((IEnumerable<ObjectId>)tableId.GetObject(OpenMode.ForRead)).Select(id => (T)id.GetObject(OpenMode.ForRead));

        /// <summary>
        /// Entities whose Kind is null are skipped, so multiline texts and traces are read but
        /// never written back. Teigha writes every entity of the block.
        /// </summary>
        private static void WriteEntities(Writer w, BlockTableRecord block)
        {
            foreach (var id in block)
            {
                var entity = (Entity)id.GetObject(OpenMode.ForRead);
                string kind = Kind(entity);
                if (kind == null)
                    continue;
                w.Pair(0, kind).Pair(8, entity.Layer);
                if (entity.Color.ColorMethod == ColorMethod.ByColor)
                    w.Pair(62, entity.Color.ColorIndex);
                switch (entity)
                {
                    case Line line:
                        w.Point(10, line.StartPoint).Point(11, line.EndPoint).Number(39, line.Thickness);
                        break;
                    case Arc arc:
                        w.Point(10, arc.Center).Number(40, arc.Radius).Number(50, Degrees(arc.StartAngle)).Number(51, Degrees(arc.EndAngle))
                         .Number(39, arc.Thickness).Number(210, arc.Normal.X).Number(220, arc.Normal.Y).Number(230, arc.Normal.Z);
                        break;
                    case Circle circle:
                        w.Point(10, circle.Center).Number(40, circle.Radius).Number(39, circle.Thickness);
                        break;
                    case Ellipse ellipse:
                        w.Point(10, ellipse.Center).Number(11, ellipse.MajorAxis.X).Number(21, ellipse.MajorAxis.Y).Number(31, ellipse.MajorAxis.Z)
                         .Number(210, ellipse.Normal.X).Number(220, ellipse.Normal.Y).Number(230, ellipse.Normal.Z)
                         .Number(40, ellipse.RadiusRatio).Number(41, ellipse.StartParam)
                         .Number(42, ellipse.EndParam == ellipse.StartParam ? ellipse.StartParam + 2 * Math.PI : ellipse.EndParam);
                        break;
                    case Polyline polyline:
                        w.Pair(90, polyline.NumberOfVertices).Pair(70, polyline.Closed ? 1 : 0).Number(43, polyline.ConstantWidth);
                        for (int i = 0; i < polyline.NumberOfVertices; i++)
                        {
                            w.Number(10, polyline.GetPoint2dAt(i).X).Number(20, polyline.GetPoint2dAt(i).Y)
                             .Number(40, polyline.GetStartWidthAt(i)).Number(41, polyline.GetEndWidthAt(i)).Number(42, polyline.GetBulgeAt(i));
                        }
                        break;
                    case DBText text:
                        w.Point(10, text.Position).Number(40, text.Height).Pair(1, text.TextString).Number(50, Degrees(text.Rotation))
                         .Pair(71, text.IsMirroredInX ? 2 : 0).Pair(72, (int)text.HorizontalMode).Pair(73, (int)text.VerticalMode);
                        if (!text.TextStyleId.IsNull)
                            w.Pair(7, ((TextStyleTableRecord)text.TextStyleId.GetObject(OpenMode.ForRead)).Name);
                        break;
                    case DBPoint point:
                        w.Point(10, point.Position);
                        break;
                    case Solid solid:
                        for (short i = 0; i < 4; i++)
                            w.Point(10 + i, solid.GetPointAt(i));
                        break;
                    // Attributes of the reference are not written (no ATTRIB or SEQEND records),
                    // unlike Teigha, which writes them after the INSERT.
                    case BlockReference reference:
                        w.Pair(2, reference.Name).Point(10, reference.Position).Number(41, reference.ScaleFactors.X)
                         .Number(42, reference.ScaleFactors.Y).Number(43, reference.ScaleFactors.Z).Number(50, Degrees(reference.Rotation));
                        break;
                }
            }
        }

        internal static string Kind(Entity entity) => entity switch
        {
            Line _ => "LINE",
            Arc _ => "ARC",
            Circle _ => "CIRCLE",
            Ellipse _ => "ELLIPSE",
            Polyline _ => "LWPOLYLINE",
            DBText _ => "TEXT",
            DBPoint _ => "POINT",
            Solid _ => "SOLID",
            BlockReference _ => "INSERT",
            _ => null
        };

        private sealed class Writer
        {
            private readonly StringBuilder text = new StringBuilder();
            private readonly string format;

            public Writer(int precision)
            {
                format = "0." + new string('#', Math.Max(1, Math.Min(precision, 16)));
            }

            public Writer Pair(int code, object value)
            {
                text.Append(code.ToString(Invariant).PadLeft(3)).Append('\n').Append(Convert.ToString(value, Invariant)).Append('\n');
                return this;
            }

            public Writer Number(int code, double value) => Pair(code, value.ToString(format, Invariant));

            public Writer Point(int code, Point3d point) => Number(code, point.X).Number(code + 10, point.Y).Number(code + 20, point.Z);

            public override string ToString() => text.ToString();
        }
    }
}
