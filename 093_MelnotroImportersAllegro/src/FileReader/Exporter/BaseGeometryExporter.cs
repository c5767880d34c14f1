/*
 * Writes the board's geometry as text records, one line per primitive, with fields ended by '!'.
 * WriteEverything drives the export. It writes every net's objects first, then the board-level
 * graphics, the mechanical pads and the footprint graphics. A single State value is passed by ref
 * through every writer. It carries the current footprint, reference designator, net, pin, pad and
 * transform data, plus the running record-tag counter, so the order of calls decides both the
 * context and the numbering of each record. Pads are expanded from their pad-stack mask and design
 * layers, with top and bottom swapped for mirrored components. Rotated or rounded pad shapes are
 * traced as chains of line and arc records. Subclasses choose which tags are written and can add
 * fields through the virtual hooks.
 */
#nullable enable

using Melnotro.Importers.Allegro.FileReader.BoardData;
using PointD = Melnotro.Importers.Allegro.FileReader.BoardData.PointD;
using Melnotro.Importers.Allegro.FileReader.Common;
using Clipper2Lib;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using static Melnotro.Importers.Allegro.FileReader.BoardData.Arc;
using static Melnotro.Importers.Allegro.FileReader.BoardData.CLine;
using static Melnotro.Importers.Allegro.FileReader.BoardData.DrawObject;
using static Melnotro.Importers.Allegro.FileReader.BoardData.FilledRect;
using static Melnotro.Importers.Allegro.FileReader.BoardData.GraphicSymbol;
using static Melnotro.Importers.Allegro.FileReader.BoardData.Line;
using static Melnotro.Importers.Allegro.FileReader.BoardData.Net;
using static Melnotro.Importers.Allegro.FileReader.BoardData.NetPin;
using static Melnotro.Importers.Allegro.FileReader.BoardData.PlacedPin;
using static Melnotro.Importers.Allegro.FileReader.BoardData.PlacedVia;
using static Melnotro.Importers.Allegro.FileReader.BoardData.Rect;
using static Melnotro.Importers.Allegro.FileReader.BoardData.Shape;
using static Melnotro.Importers.Allegro.FileReader.BoardData.Text;

namespace Melnotro.Importers.Allegro.FileReader.Exporter
{
    /// <summary>
    /// Abstract exporter. A subclass must implement CanWriteTag and calls WriteEverything to
    /// produce its output. The virtual Write* members are hooks that a subclass may override to add
    /// or change fields, while the private writers fix the record layout.
    /// </summary>
    public abstract class BaseGeometryExporter : BaseExporter
    {
        /// <summary>
        /// A struct, so every writer takes it by ref to make its changes visible to the caller. The
        /// few methods that take it by value (WriteSymDefHeader, WriteAlternateSymInfo,
        /// GetPadAngle, WriteOblong) work on a copy; WriteOblong returns its copy so the caller can
        /// assign it back. Most writers clear the fields they set once their records are out, so
        /// later records do not inherit pin, via or pad data.
        /// </summary>
        protected struct State
        {
            public Footprint? Footprint;
            public RefDes? RefDes;
            public string? NetName;
            /// <summary>
            /// Major part of every record tag. WriteEverything starts it at 1, and it is only ever
            /// increased, once per top-level object, pad layer or skipped block, so the traversal
            /// order fixes each record's number.
            /// </summary>
            public int RecordTagMajor;
            public string? ClassName;
            public string? SubClassName;
            /// <summary>
            /// Origin used when pad and drill points are rotated into board space. Null is treated
            /// as the point zero by RotateAndOffsetPoint.
            /// </summary>
            public Point? ObjectLocation;
            /// <summary>
            /// Component angle. The pin or via angle in SubObjectAngle is added to it to get the
            /// pad angle, and both are passed separately to the rotation helpers.
            /// </summary>
            public int ObjectAngle;
            public bool ObjectMirrored;
            public int SubObjectAngle;
            public string? PinNumber;
            public string? PinName;
            public string? PinType;
            public string? PadStackName;
            public string? PadShapeName;
            public string? PadType;
            public string? FlashName;
            public Point? PinLocation;
            public string? DrillHoleX;
            public string? DrillHoleY;
            public string? ViaX;
            public string? ViaY;
            /// <summary>
            /// Added to every bounding-box coordinate after rotation. It is non-zero only while
            /// WritePadLayer writes the shapes of a symbol or flash pad, and is subtracted back
            /// afterwards.
            /// </summary>
            public Point GeometryOffset;
            /// <summary>
            /// The same pad-symbol offset before rotation. WriteArcInner adds it to arc centres
            /// before they are rotated. WritePadLayer sets it back to zero once the symbol's shapes
            /// are written.
            /// </summary>
            public Point UnrotatedGeometryOffset;
            public string? PackageHeightMax;
            public string? PackageHeightMin;
            /// <summary>
            /// Written as the last field of every footer. ExportNet, WriteTexts and WriteDrawObject
            /// set it, and SetNext overwrites it with the id of the object just passed to it.
            /// </summary>
            public uint? ObjectId;
        }
        /// <summary>
        /// Optional table that shapes the output. When null, no point indices are remapped, no
        /// rounded-rectangle segments are reversed, and the plan counters add zero.
        /// </summary>
        private readonly OutputFixup? outputFixup;

        /// <summary>
        /// Filter asked for each object's tag before it is written; returning false skips that
        /// object's records. Several callers still advance their record counters for skipped
        /// objects, so numbering does not depend on this filter everywhere.
        /// </summary>
        protected abstract bool CanWriteTag(ref State state, uint tagData);

        /// <summary>
        /// The output adjustment table is optional; everything else is handed to BaseExporter.
        /// </summary>
        public BaseGeometryExporter(Board board, string keyword, string fileName, OutputFixup? outputFixup = null)
            : base(board, keyword, fileName)
        {
            this.outputFixup = outputFixup;
        }

        /// <summary>
        /// Writes four '!'-terminated fields: footprint name, footprint type name, device type and
        /// reference designator name. A missing footprint or RefDes leaves an empty field, because
        /// concatenating null with "!" yields just "!". A missing footprint type is written as
        /// FootprintType.None.
        /// </summary>
        protected virtual void WriteSymInfo(StreamWriter writer, ref State state)
        {
            writer.Write(state.Footprint?.Name + "!");
            writer.Write(GetFootprintTypeName(state.Footprint?.Type ?? FootprintType.None));
            writer.Write('!');
            var type = state.RefDes?.Component?.DeviceType;
            if (type == null && state.Footprint != null)
            {
                // The RefDes is not available during the footprint symbol generation, so search in the texts directly
                writer.Write(GetDeviceTypeText(state.Footprint.Texts));
            }
            else
            {
                // Writes the component's device type. Null writes nothing, which leaves an empty
                // field.
                writer.Write(type);
            }
            writer.Write('!');
            writer.Write(state.RefDes?.Name + "!");
        }

        /// <summary>
        /// Virtual so that a subclass can change these two fields. Null pin name or type values
        /// produce empty fields.
        /// </summary>
        protected virtual void WritePinNameAndType(StreamWriter writer, ref State state)
        {
            writer.Write(state.PinName);
            writer.Write('!');
            writer.Write(state.PinType);
            writer.Write('!');
        }

        /// <summary>
        /// Hook for extra via fields. It writes nothing here; the footer calls it just before the
        /// object id.
        /// </summary>
        protected virtual void WriteViaInfo(StreamWriter writer, ref State state)
        {
        }

        /// <summary>
        /// Makes the footprint visible to the symbol header while its component pads are written,
        /// then clears it so that later records carry no symbol info.
        /// </summary>
        protected virtual void WriteFootprintPads(StreamWriter writer, ref State state, Footprint footprint)
        {
            state.Footprint = footprint;
            WritePlaceComponentsPads(writer, ref state, footprint);
            state.Footprint = null;
        }

        /// <summary>
        /// Writes the pin only when its net's type differs from that fixed code and the placed pin
        /// has no name. Otherwise nothing is written and no counter moves.
        /// </summary>
        protected virtual void WriteMechanicalPlacedPin(StreamWriter writer, ref State state, NetPin netPin)
        {
            if (netPin.Parent?.Net?.NetType != 590336u && string.IsNullOrEmpty(netPin.PlacedPin?.Name))
            {
                WriteNetPinCore(writer, ref state, netPin);
            }
        }

        /// <summary>
        /// Same bracketing as WriteFootprintPads: the footprint is set only for the duration of its
        /// components' graphics.
        /// </summary>
        protected virtual void WriteFootprintGraphics(StreamWriter writer, ref State state, Footprint footprint)
        {
            state.Footprint = footprint;
            WritePlaceComponentsGraphics(writer, ref state, footprint);
            state.Footprint = null;
        }

        /// <summary>
        /// The component's draw objects come first, then its polygons, shapes and texts. Each of
        /// these advances RecordTagMajor per object.
        /// </summary>
        protected virtual void WritePlacedComponentExtraGraphics(StreamWriter writer, ref State state, PlacedComponent placedComponent)
        {
            WriteDrawObjects(writer, ref state, placedComponent.DrawObject);
            WritePlaceComponentGraphicsExtra(writer, ref state, placedComponent);
        }

        /// <summary>
        /// Footprint and RefDes come from the pin's placed component. They are cleared afterwards,
        /// so records of the next net object start without symbol info.
        /// </summary>
        protected virtual void WriteNetPin(StreamWriter writer, ref State state, NetPin netPin)
        {
            SetFootprintAndResDes(ref state, netPin.PlacedComponent);
            WriteNetPinCore(writer, ref state, netPin);
            ResetFootprintAndResDes(ref state);
        }

        /// <summary>
        /// Uses the shape writer with ObjTypeShape as the shape name, inside the same footprint and
        /// RefDes bracket.
        /// </summary>
        protected virtual void WriteNetShape(StreamWriter writer, ref State state, Shape shape)
        {
            SetFootprintAndResDes(ref state, shape.PlacedComponent);
            WriteShape(writer, ref state, shape, ObjTypeShape);
            ResetFootprintAndResDes(ref state);
        }

        /// <summary>
        /// Connect lines of a net are written inside the same footprint and RefDes bracket as pins
        /// and shapes.
        /// </summary>
        protected virtual void WriteNetCLine(StreamWriter writer, ref State state, CLine cmpLine)
        {
            SetFootprintAndResDes(ref state, cmpLine.PlacedComponent);
            WriteCLine(writer, ref state, cmpLine);
            ResetFootprintAndResDes(ref state);
        }

        /// <summary>
        /// A free graph object in a net gets its own minor counter starting at 1, the third tag
        /// part -1 and ObjTypeVoid as its shape name. The object's own tag drives class and
        /// sub-class.
        /// </summary>
        protected virtual void WriteNetGraphObject(StreamWriter writer, ref State state, GraphObject graphObject)
        {
            var i = 1;
            WriteGraphObject(writer, ref state, graphObject, graphObject.TagData, ref i, -1, ObjTypeVoid);
        }

        /// <summary>
        /// Fills State with the via's class, location, angle, pad stack and coordinates, then
        /// writes all mask layers followed by all design layers. It advances RecordTagMajor only
        /// through the pad-layer writers, not per via.
        /// </summary>
        protected virtual void WritePlacedVia(StreamWriter writer, ref State state, PlacedVia placedVia)
        {
            if (placedVia == null)
            {
                return;
            }
            SetFootprintAndResDes(ref state, placedVia.PlacedComponent);
            var padstack = placedVia.PadStack;
            state.ClassName = GetClassName(placedVia.TagData);
            state.ObjectLocation = placedVia.Location;
            state.SubObjectAngle = placedVia.Angle;
            state.PadStackName = padstack?.Name;
            state.PadType = "REGULAR";
            // The drill fields are copied straight from the via location, not from a drill offset
            // as for pins, and only when this test holds.
            if (padstack?.DrillInfo.DrillShape != 0)
            {
                state.DrillHoleX = FormatCoord(placedVia.Location.X);
                state.DrillHoleY = FormatCoord(placedVia.Location.Y);
            }
            state.ViaX = FormatCoord(placedVia.Location.X);
            state.ViaY = FormatCoord(placedVia.Location.Y);
            WritePadStack(writer, ref state, placedVia, placedVia.Connections, padstack, WriteMaskLayer, WriteDesignLayer);
            // Reset after pin done
            state.ClassName = null;
            state.ObjectLocation = null;
            state.SubObjectAngle = 0;
            state.PadStackName = null;
            state.PadType = null;
            state.PinType = null;
            state.DrillHoleX = null;
            state.DrillHoleY = null;
            state.ViaX = null;
            state.ViaY = null;
            ResetFootprintAndResDes(ref state);
        }

        /// <summary>
        /// Board-level graphics in a fixed order. The plan-shape step writes no records and only
        /// advances the record counter by the count from outputFixup.
        /// </summary>
        protected virtual void WriteExtraGraphics(StreamWriter writer, ref State state)
        {
            WriteDrawObjects(writer, ref state, Board.DefaultDrawObject);
            WriteTexts(writer, ref state, Board.DefaultText);
            WriteShapes(writer, ref state, Board.CutoutObjects, ObjTypePolygon);
            WritePlanShape(writer, ref state);
            WriteShapes(writer, ref state, Board.Manufacturing, ObjTypeShape);
            WriteGraphicSymbols(writer, ref state, Board.DrawOrigin);
            WriteGraphicSymbols(writer, ref state, Board.GraphicSymbols);
        }
        /// <summary>
        /// Entry point for subclasses. A fresh State starts the major counter at 1. Nets are
        /// exported before footprints and both share that counter, so footprint record numbers
        /// depend on how many net records came first.
        /// </summary>
        protected void WriteEverything(StreamWriter writer)
        {
            var state = new State { RecordTagMajor = 1 };
            ExportNets(writer, ref state);
            WriteFootprints(writer, ref state);
        }

        /// <summary>
        /// Hook for extra symbol fields in each header. It receives a copy of State, so changes
        /// made inside are lost.
        /// </summary>
        protected virtual void WriteAlternateSymInfo(StreamWriter writer, State state)
        {
        }

        /// <summary>
        /// Writes the six standard mask types in a fixed order, then every custom mask layer. For a
        /// mirrored object each bottom type precedes its top type. A null pad stack writes nothing,
        /// because both loops then run over an empty list.
        /// </summary>
        static private void WriteMaskLayers(StreamWriter writer, ref State state, object obj,
            IConnection? connections, PadStack? padStack, WriteMaskLayerDelegate writeMaskLayer)
        {
            if (state.ObjectMirrored)
            {
                WriteMaskLayer(writer, ref state, MaskLayerType.SolderMaskBottom, obj, connections, padStack, writeMaskLayer);
                WriteMaskLayer(writer, ref state, MaskLayerType.SolderMaskTop, obj, connections, padStack, writeMaskLayer);
                WriteMaskLayer(writer, ref state, MaskLayerType.PasteMaskBottom, obj, connections, padStack, writeMaskLayer);
                WriteMaskLayer(writer, ref state, MaskLayerType.PasteMaskTop, obj, connections, padStack, writeMaskLayer);
                WriteMaskLayer(writer, ref state, MaskLayerType.FilmMaskBottom, obj, connections, padStack, writeMaskLayer);
                WriteMaskLayer(writer, ref state, MaskLayerType.FilmMaskTop, obj, connections, padStack, writeMaskLayer);
            }
            else
            {
                WriteMaskLayer(writer, ref state, MaskLayerType.SolderMaskTop, obj, connections, padStack, writeMaskLayer);
                WriteMaskLayer(writer, ref state, MaskLayerType.SolderMaskBottom, obj, connections, padStack, writeMaskLayer);
                WriteMaskLayer(writer, ref state, MaskLayerType.PasteMaskTop, obj, connections, padStack, writeMaskLayer);
                WriteMaskLayer(writer, ref state, MaskLayerType.PasteMaskBottom, obj, connections, padStack, writeMaskLayer);
                WriteMaskLayer(writer, ref state, MaskLayerType.FilmMaskTop, obj, connections, padStack, writeMaskLayer);
                WriteMaskLayer(writer, ref state, MaskLayerType.FilmMaskBottom, obj, connections, padStack, writeMaskLayer);
            }
            // Custom layers always come after all standard ones, whether or not the object is
            // mirrored.
            foreach (var maskLayer in padStack?.MaskLayers ?? new List<PadMaskLayer>())
            {
                if (maskLayer.LayerType == MaskLayerType.Custom)
                {
                    writeMaskLayer(writer, ref state, obj, connections, padStack, maskLayer);
                }
            }
        }

        /// <summary>
        /// Calls the delegate for every mask layer of the pad stack whose type matches. Duplicates
        /// of one type are each written, in list order.
        /// </summary>
        static private void WriteMaskLayer(StreamWriter writer, ref State state, MaskLayerType layerType, object obj,
            IConnection? connections, PadStack? padStack, WriteMaskLayerDelegate writeMaskLayer)
        {
            foreach (var maskLayer in padStack?.MaskLayers ?? new List<PadMaskLayer>())
            {
                if (maskLayer.LayerType == layerType)
                {
                    writeMaskLayer(writer, ref state, obj, connections, padStack, maskLayer);
                }
            }
        }

        /// <summary>
        /// Clears the per-pad-layer overrides that PrepareMechanicalOverrides and the design-layer
        /// loop set, so the next pad layer starts from the tag-derived names.
        /// </summary>
        static private void ResetOverrides(ref State state)
        {
            state.SubClassName = null;
            state.FlashName = null;
            state.PadShapeName = null;
        }

        /// <summary>
        /// An anti-pad is used only on a plane layer with negative artwork, and only when the
        /// design layer defines one.
        /// </summary>
        static private bool ShouldUseAntiPad(PadDesignLayer designLayer, Layer layer)
        {
            return IsPlaneWithNegativeArtwork(layer) && designLayer.AntiPad != null;
        }

        /// <summary>
        /// True for plane layers whose artwork is not positive; WriteDesignLayer and the
        /// thermal-pad test both use this check.
        /// </summary>
        static private bool IsPlaneWithNegativeArtwork(Layer layer)
        {
            return layer.LayerType == LayerType.Plane && !layer.IsArtWorkPositive;
        }

        /// <summary>
        /// Walks the text chain and returns the value of the first text whose class id equals that
        /// constant, or null when none does. Each Next is cast to Text, so the chain must contain
        /// only texts.
        /// </summary>
        static string? GetDeviceTypeText(Text? texts)
        {
            while (texts != null)
            {
                if (ClassIds.GetClassId(texts.TagData) == 3u)
                {
                    return texts.Value;
                }
                texts = (Text)texts.Next;
            }
            return null;
        }

        /// <summary>
        /// Returns the object's successor and stores the id of the object passed in, not of the one
        /// returned, into State.ObjectId. A null object yields null and clears ObjectId.
        /// </summary>
        static private T? SetNext<T>(T? baseObject, ref State state) where T : BaseObject, INext<T>
        {
            var ret = (baseObject as INext<T>)?.Next;
            state.ObjectId = (baseObject as BaseObject)?.ObjectId;
            return ret;
        }

        /// <summary>
        /// Every record begins with "S!". Symbol info follows only while a footprint is set. State
        /// arrives as a copy, so the hook cannot change the caller's state.
        /// </summary>
        private void WriteSymDefHeader(StreamWriter writer, State state)
        {
            writer.Write("S!");
            if (state.Footprint != null)
            {
                WriteSymInfo(writer, ref state);
            }
        }

        /// <summary>
        /// Class and sub-class from State win over the names derived from the tag. That lets pads
        /// pass tag 0 and rely entirely on the names set in State.
        /// </summary>
        private void WriteObjectHeader(StreamWriter writer, ref State state, uint tagData, int recordTagMinor, int recordTagThrid)
        {
            WriteSymDefHeader(writer, state);
            writer.Write(state.ClassName ?? GetClassName(tagData));
            writer.Write('!');
            writer.Write(state.SubClassName ?? GetSubClassName(tagData));
            writer.Write('!');
            WriteAlternateSymInfo(writer, state);
            WriteRecordTag(writer, state.RecordTagMajor, recordTagMinor, recordTagThrid);
        }

        /// <summary>
        /// Closes each record: pin number, pin name and type, pad stack, pad shape, pad type,
        /// flash, drill X/Y, net name, pin X/Y, via hook, object id, then the newline. Null values
        /// leave empty fields.
        /// </summary>
        private void WriteGraphObjectFooter(StreamWriter writer, ref State state)
        {
            writer.Write(state.PinNumber);
            writer.Write('!');
            WritePinNameAndType(writer, ref state);
            writer.Write(state.PadStackName);
            writer.Write('!');
            writer.Write(state.PadShapeName);
            writer.Write('!');
            writer.Write(state.PadType);
            writer.Write('!');
            writer.Write(state.FlashName);
            writer.Write('!');
            writer.Write(state.DrillHoleX);
            writer.Write('!');
            writer.Write(state.DrillHoleY);
            writer.Write('!');
            writer.Write(state.NetName);
            writer.Write('!');
            writer.Write(FormatCoord(state.PinLocation?.X));
            writer.Write('!');
            writer.Write(FormatCoord(state.PinLocation?.Y));
            writer.Write('!');
            WriteViaInfo(writer, ref state);
            writer.Write(state.ObjectId);
            writer.Write('!');
            writer.WriteLine();
        }

        /// <summary>
        /// Both corners are rotated and mirrored around the origin, because zero is passed as the
        /// location. Translation is added afterwards from GeometryOffset.
        /// </summary>
        private void RotateBouningBoxAroundZero(ref State state,
            ref Point lowerPoint, ref Point upperPoint)
        {
            RotateAndOffsetPoint(ref lowerPoint.X, ref lowerPoint.Y, state.ObjectAngle, state.SubObjectAngle, state.ObjectMirrored, 0, 0);
            RotateAndOffsetPoint(ref upperPoint.X, ref upperPoint.Y, state.ObjectAngle, state.SubObjectAngle, state.ObjectMirrored, 0, 0);
        }

        /// <summary>
        /// Rotation is skipped when the points are already in board space, as for pad outlines
        /// built with RotateAndOffsetPoint. GeometryOffset is still added to all four values.
        /// </summary>
        private void WriteBoundingBox(StreamWriter writer, ref State state,
            Point lowerPoint, Point upperPoint, bool rotateBoundingBox)
        {
            if (rotateBoundingBox)
            {
                RotateBouningBoxAroundZero(ref state, ref lowerPoint, ref upperPoint);
            }
            writer.Write(FormatCoord(lowerPoint.X + state.GeometryOffset.X));
            writer.Write('!');
            writer.Write(FormatCoord(lowerPoint.Y + state.GeometryOffset.Y));
            writer.Write('!');
            writer.Write(FormatCoord(upperPoint.X + state.GeometryOffset.X));
            writer.Write('!');
            writer.Write(FormatCoord(upperPoint.Y + state.GeometryOffset.Y));
            writer.Write('!');
        }
        /// <summary>
        /// One LINE record with its fixed type code. The bounding box holds the two end points,
        /// followed by the width and four empty fields before graphicData10.
        /// </summary>
        private void WriteLineInner(StreamWriter writer, ref State state,
            Point lowerPoint, Point upperPoint, int lineWidth, uint tagData,
            int recordTagMinor, int recordTagThrid, string graphicData10, bool rotateBoundingBox)
        {
            WriteObjectHeader(writer, ref state, tagData, recordTagMinor, recordTagThrid);
            writer.Write("LINE");
            writer.Write('!');
            writer.Write("257");
            writer.Write('!');
            WriteBoundingBox(writer, ref state, lowerPoint, upperPoint, rotateBoundingBox);
            writer.Write(FormatCoord(lineWidth));
            writer.Write('!');
            writer.Write('!'); // DBID_TimeStamp
            writer.Write('!'); // DBID_PkgRef
            writer.Write('!'); // DBID_ElementParent
            writer.Write('!'); // DBID_PackageLocation
            writer.Write(graphicData10);
            writer.Write('!'); // DBID_GraphicDataName10
            WriteGraphObjectFooter(writer, ref state);
        }

        /// <summary>
        /// Ordinary lines are rotated with the object, because their points are stored relative to
        /// it.
        /// </summary>
        private void WriteLine(StreamWriter writer, ref State state,
            Line line, uint tagData, int recordTagMinor, int recordTagThrid, string graphicData10)
        {
            WriteLineInner(writer, ref state, line.LowerPoint, line.UpperPoint, line.LineWidth, tagData, recordTagMinor, recordTagThrid, graphicData10, true);
        }

        /// <summary>
        /// One ARC record: start and end points as the bounding box, then centre, radius, width and
        /// direction. The centre is not part of WriteBoundingBox and gets its own transform below.
        /// </summary>
        private void WriteArcInner(StreamWriter writer, ref State state,
            Point lowerPoint, Point upperPoint, double centerX, double centerY, double radius,
            int lineWidth, bool clockWise, uint tagData,
            int recordTagMinor, int recordTagThrid, string graphicData10, bool rotateBoundingBox)
        {
            WriteObjectHeader(writer, ref state, tagData, recordTagMinor, recordTagThrid);
            writer.Write("ARC");
            writer.Write('!');
            writer.Write("256");
            writer.Write('!');
            WriteBoundingBox(writer, ref state, lowerPoint, upperPoint, rotateBoundingBox);
            // For example, a centre at (5,0) with an unrotated offset of (10,0) becomes (15,0)
            // before any rotation.
            var centerPoint = new PointD(centerX + state.UnrotatedGeometryOffset.X, centerY + state.UnrotatedGeometryOffset.Y);
            // Without rotation the centre keeps only the unrotated offset, matching outline points
            // that the caller has already transformed.
            if (rotateBoundingBox)
            {
                RotateAndOffsetPoint(ref state, ref centerPoint);
            }
            writer.Write(FormatDouble(centerPoint.X)); //DBID_CenterX
            writer.Write('!');
            writer.Write(FormatDouble(centerPoint.Y)); //DBID_CenterY
            writer.Write('!');
            writer.Write(FormatDouble(radius)); //DBID_Radius
            writer.Write('!');
            writer.Write(FormatCoord(lineWidth)); //DBID_LINEWIDTH7
            writer.Write('!');
            writer.Write(clockWise ? "CLOCKWISE" : "COUNTERCLOCKWISE"); //DBID_Direction
            writer.Write('!');
            writer.Write(graphicData10);
            writer.Write('!');
            WriteGraphObjectFooter(writer, ref state);
        }

        /// <summary>
        /// Arcs use their start and end points, not a bounding rectangle, as the first coordinate
        /// pair.
        /// </summary>
        private void WriteArc(StreamWriter writer, ref State state,
            Arc arc, uint tagData, int recordTagMinor, int recordTagThrid, string graphicData10)
        {
            WriteArcInner(writer, ref state, arc.StartPoint, arc.EndPoint, arc.CenterX, arc.CenterY, arc.Radius, arc.LineWidth, arc.ClockWise, tagData, recordTagMinor, recordTagThrid, graphicData10, true);
        }

        /// <summary>
        /// Builds the four corners counter-clockwise from the lower point, then turns the other
        /// three around the lower point by the rectangle's angle. For example, (0,0)-(10,5) gives
        /// (0,0), (10,0), (10,5), (0,5) before the turn.
        /// </summary>
        private void CalculateRectPoints(BaseRect rect, out Point pt1, out Point pt2, out Point pt3, out Point pt4)
        {
            var lower = rect.LowerPoint;
            var upper = rect.UpperPoint;
            pt1 = lower;
            pt2 = new Point { X = upper.X, Y = lower.Y };
            pt3 = upper;
            pt4 = new Point { X = lower.X, Y = upper.Y };
            Utils.Rotate(lower.X, lower.Y, ref pt2.X, ref pt2.Y, rect.Angle, false); // Melnotro rotate the shape, not the coordinates
            Utils.Rotate(lower.X, lower.Y, ref pt3.X, ref pt3.Y, rect.Angle, false);
            Utils.Rotate(lower.X, lower.Y, ref pt4.X, ref pt4.Y, rect.Angle, false);
        }
        /// <summary>
        /// A rotated rectangle becomes four zero-width lines pt1→pt2→pt3→pt4→pt1, with one minor
        /// number per edge. Class and sub-class come from the rectangle's own tag.
        /// </summary>
        private void WriteRectAsPoly(StreamWriter writer, ref State state,
            BaseRect rect, uint tagData, ref int recordTagMinor, int recordTagThrid, string graphicData10)
        {
            CalculateRectPoints(rect,
                out Point pt1,
                out Point pt2,
                out Point pt3,
                out Point pt4);
            WriteLineInner(writer, ref state, pt1, pt2, 0, rect.TagData, recordTagMinor, recordTagThrid, graphicData10, true);
            recordTagMinor++;
            WriteLineInner(writer, ref state, pt2, pt3, 0, rect.TagData, recordTagMinor, recordTagThrid, graphicData10, true);
            recordTagMinor++;
            WriteLineInner(writer, ref state, pt3, pt4, 0, rect.TagData, recordTagMinor, recordTagThrid, graphicData10, true);
            recordTagMinor++;
            WriteLineInner(writer, ref state, pt4, pt1, 0, rect.TagData, recordTagMinor, recordTagThrid, graphicData10, true);
            // After the four edges the minor counter is set back to 1. WriteGraphObject then
            // increments it, so the next record in the same object gets minor 2.
            recordTagMinor = 1;
        }

        /// <summary>
        /// An unrotated rectangle is one RECTANGLE record with its fixed type code and a fill flag.
        /// A rotated one is delegated to the polygon path.
        /// </summary>
        private void WriteRect(StreamWriter writer, ref State state,
            BaseRect rect, bool filled, uint tagData, ref int recordTagMinor, int recordTagThrid, string graphicData10)
        {
            if (rect.Angle != 0)
            {
                WriteRectAsPoly(writer, ref state, rect, tagData, ref recordTagMinor, recordTagThrid, graphicData10);
                return;
            }
            // The third tag part is always -1 for a rectangle record, whatever the caller passed.
            WriteObjectHeader(writer, ref state, tagData, recordTagMinor, -1);
            writer.Write("RECTANGLE");
            writer.Write('!');
            writer.Write("259");
            writer.Write('!');
            WriteBoundingBox(writer, ref state, rect.LowerPoint, rect.UpperPoint, true);
            // '1' marks the filled variant from WriteGraphObject, '0' the outline-only one.
            writer.Write(filled ? '1' : '0');
            writer.Write('!');
            writer.Write('!'); // DBID_TimeStamp9
            writer.Write('!'); // DBID_PkgRef9
            WriteEmptyGraphic8910AndFooter(writer, ref state);
        }

        /// <summary>
        /// Dispatches one graph object to its writer and advances the caller's minor counter once
        /// per object. A rejected tag writes nothing and leaves the counter unchanged.
        /// </summary>
        private void WriteGraphObject(StreamWriter writer, ref State state,
            GraphObject graphObject, uint tagData, ref int recordTagMinor, int recordTagThrid, string shapeName)
        {
            if (!CanWriteTag(ref state, tagData))
            {
                return;
            }
            if (graphObject is Shape shape)
            {
                WriteShape(writer, ref state, shape, shapeName);
                recordTagMinor++;
            }
            else if (graphObject is Line line)
            {
                WriteLine(writer, ref state, line, tagData, recordTagMinor, recordTagThrid, shapeName);
                recordTagMinor++;
            }
            else if (graphObject is Arc arc)
            {
                WriteArc(writer, ref state, arc, tagData, recordTagMinor, recordTagThrid, shapeName);
                recordTagMinor++;
            }
            else if (graphObject is FilledRect filledRect)
            {
                WriteRect(writer, ref state, filledRect, true, tagData, ref recordTagMinor, recordTagThrid, shapeName);
                recordTagMinor++;
                // Texts attached to a rectangle continue the same minor numbering, with -1 as the
                // third tag part.
                WriteTextsMinor(writer, ref state, graphObject.Texts, ref recordTagMinor, -1);
            }
            else if (graphObject is Rect rect)
            {
                WriteRect(writer, ref state, rect, false, tagData, ref recordTagMinor, recordTagThrid, shapeName);
                recordTagMinor++;
                WriteTextsMinor(writer, ref state, graphObject.Texts, ref recordTagMinor, -1);
            }
            else
            {
                // An unsupported or null object only logs a warning; the minor counter stays as it
                // was.
                BinaryFileReaderLogger.LogWarn("Not implemented `" + (graphObject?.GetType().Name ?? "<NULL>") + "`");
            }
        }

        /// <summary>
        /// Each void of the shape gets the next third-part number, starting at 1; the shape's own
        /// outline uses 0. The minor counter keeps running across all voids.
        /// </summary>
        private void WriteShapeVoids(StreamWriter writer, ref State state, Shape shape, ref int recordTagMinor)
        {
            var voidObj = shape.VoidObject;
            int recordTagThird = 1;
            while (voidObj != null)
            {
                WriteShapeVoids(writer, ref state, shape, voidObj, ref recordTagMinor, recordTagThird);
                voidObj = SetNext(voidObj, ref state);
                recordTagThird++;
            }
        }

        /// <summary>
        /// The do/while writes at least once, so a void without graph objects passes null to
        /// WriteGraphObject, which only logs. Void objects carry the shape's tag and the
        /// ObjTypeVoid name.
        /// </summary>
        private void WriteShapeVoids(StreamWriter writer, ref State state,
            Shape shape, BoardData.Void voidObj, ref int recordTagMinor, int recordTagThird)
        {
            var graphObject = voidObj.GraphObject;
            do
            {
                WriteGraphObject(writer, ref state, graphObject, shape.TagData, ref recordTagMinor, recordTagThird, ObjTypeVoid);
                graphObject = SetNext(graphObject, ref state);
            } while (graphObject != null);
        }

        /// <summary>
        /// The minor counter starts at 1 per shape and is shared by the outline, the voids and the
        /// texts.
        /// </summary>
        private void WriteShape(StreamWriter writer, ref State state, Shape shape, string shapeName)
        {
            var recordTagMinor = 1;

            if (!CanWriteTag(ref state, shape.TagData))
            {
                return;
            }

            // A solid-filled shape is written only as the inflated outline of its path. Any voids
            // it holds are reported but not written.
            if (shape.Fill == 2) // Solid fill
            {
                if (shape.VoidObject != null)
                {
                    BinaryFileReaderLogger.LogWarn("Invalid VoidObject");
                }
                WriteFilledShapes(writer, ref state, shape, shapeName);
            }
            else
            {
                // The outline objects use third part 0, then voids and texts follow under the same
                // running minor counter.
                var graphObject = shape.GraphObject;
                do
                {
                    WriteGraphObject(writer, ref state, graphObject, shape.TagData, ref recordTagMinor, 0, shapeName);
                    graphObject = SetNext(graphObject, ref state);
                } while (graphObject != null);
                WriteShapeVoids(writer, ref state, shape, ref recordTagMinor);
                WriteTextsMinor(writer, ref state, shape.Texts, ref recordTagMinor, 0);
            }
        }

        /// <summary>
        /// Converts the shape's chain into one closed path, widens it by half the line width with
        /// Clipper2 and writes the first resulting polygon as line records.
        /// </summary>
        private void WriteFilledShapes(StreamWriter writer, ref State state, Shape shape, string shapeName)
        {
            if (shape.GraphObject == null)
            {
                return;
            }
            GetPathAndLineWidth(shape, out Path64 path, out int lineWidth);
            var paths = new Paths64 { path };
            // The delta uses integer division, so a width of 25 inflates by 12. Miter joins with
            // limit 2 keep corners square, and EndType.Polygon treats the path as closed.
            var result = Clipper.InflatePaths(paths, lineWidth / 2, JoinType.Miter, EndType.Polygon, 2);
            if (result.Count == 0)
            {
                BinaryFileReaderLogger.LogWarn("Result is empty");
                return;
            }
            // Only the first resulting polygon is written; any further pieces Clipper produces are
            // dropped.
            WriteLines(writer, ref state, result[0], shape.TagData, shapeName);
        }

        /// <summary>
        /// The first line or arc gives both of its points and sets the width for the whole path.
        /// Each later object gives a single end point. Width mismatches are only logged, and any
        /// other object type throws.
        /// </summary>
        private void GetPathAndLineWidth(Shape shape, out Path64 path, out int lineWidth)
        {
            lineWidth = 0;
            path = new Path64();
            var graphObject = shape.GraphObject;
            if (graphObject is Line line)
            {
                path.Add(new Point64 { X = line.LowerPoint.X, Y = line.LowerPoint.Y });
                path.Add(new Point64 { X = line.UpperPoint.X, Y = line.UpperPoint.Y });
                lineWidth = line.LineWidth;
            }
            else if (graphObject is Arc arc)
            {
                path.Add(new Point64 { X = arc.LowerPoint.X, Y = arc.LowerPoint.Y });
                path.Add(new Point64 { X = arc.UpperPoint.X, Y = arc.UpperPoint.Y });
                lineWidth = arc.LineWidth;
            }
            else
            {
                throw new NotImplementedException("Unexpected object type " + graphObject?.GetType().Name + " in GetPathAndLineWidth");
            }
            // A chain of one object ends here with a two-point path.
            graphObject = graphObject.Next;
            if (graphObject == null)
            {
                return;
            }
            // The loop visits each object that still has a successor and appends that object's far
            // end point.
            while (true)
            {
                var nextObject = graphObject.Next;
                if (nextObject == null)
                {
                    break;
                }
                if (graphObject is Line nextLine)
                {
                    if (nextLine.LineWidth != lineWidth)
                    {
                        BinaryFileReaderLogger.LogWarn($"Invalid LineWidth {nextLine.LineWidth} != {lineWidth}");
                    }
                    path.Add(new Point64 { X = nextLine.UpperPoint.X, Y = nextLine.UpperPoint.Y });
                }
                else if (graphObject is Arc nextArc)
                {
                    if (nextArc.LineWidth != lineWidth)
                    {
                        BinaryFileReaderLogger.LogWarn($"Invalid LineWidth {nextArc.LineWidth} != {lineWidth}");
                    }
                    path.Add(new Point64 { X = nextArc.EndPoint.X, Y = nextArc.EndPoint.Y });
                }
                else
                {
                    throw new NotImplementedException("Unexpected object type " + nextObject.GetType().Name + " in GetPathAndLineWidth");
                }
                graphObject = nextObject;
            }
        }

        /// <summary>
        /// Without outputFixup the index passes through unchanged. Otherwise the first item whose
        /// major number matches and that has a mapping replaces it. For example, a mapping [2,0,1]
        /// sends index 0 to 2.
        /// </summary>
        private int GetMappedPointIndex(int recordTagMajor, int i)
        {
            if (outputFixup == null)
            {
                return i;
            }
            foreach (var item in outputFixup.Items ?? Array.Empty<OutputFixup.Item>())
            {
                if (recordTagMajor == item.RecordNumberMajor && item.MappedLineNumbers != null)
                {
                    return item.MappedLineNumbers[i];
                }
            }
            return i;
        }
        /// <summary>
        /// Writes one zero-width line per polygon edge, closing the ring with (i + 1) % cnt. With
        /// four points the edges are 0-1, 1-2, 2-3 and 3-0 before any index mapping. Coordinates
        /// are narrowed from long to int.
        /// </summary>
        private void WriteLines(StreamWriter writer, ref State state, Path64 result, uint tagData, string shapeName)
        {
            var recordTagMinor = 1;
            var cnt = result.Count;
            for (var i = 0; i < cnt; i++)
            {
                var pt1 = result[GetMappedPointIndex(state.RecordTagMajor, i)];
                var lowerPoint = new Point((int)pt1.X, (int)pt1.Y);
                var pt2 = result[GetMappedPointIndex(state.RecordTagMajor, (i + 1) % cnt)];
                var upperPoint = new Point((int)pt2.X, (int)pt2.Y);
                WriteLineInner(writer, ref state, lowerPoint, upperPoint, 0, tagData, recordTagMinor, 0, shapeName, true);
                recordTagMinor++;
            }
        }

        /// <summary>
        /// Every segment of a connect line shares the line's tag, the name "CONNECT" and third part
        /// -1, with minor numbers counting from 1.
        /// </summary>
        private void WriteCLine(StreamWriter writer, ref State state, CLine cline)
        {
            var recordTagMinor = 1;
            var graphObject = cline.GraphObject;
            do
            {
                WriteGraphObject(writer, ref state, graphObject, cline.TagData, ref recordTagMinor, -1, "CONNECT");
                graphObject = SetNext(graphObject, ref state);
            } while (graphObject != null);
        }

        /// <summary>
        /// The whole draw object is filtered by its own tag. ObjectId is set from each graph object
        /// before it is written, replacing the value SetNext left behind.
        /// </summary>
        private void WriteDrawObject(StreamWriter writer, ref State state, DrawObject? drawObject)
        {
            var recordTagMinor = 1;
            if (drawObject == null || !CanWriteTag(ref state, drawObject.TagData))
            {
                return;
            }
            var graphObject = drawObject.GraphObject;
            do
            {
                state.ObjectId = graphObject?.ObjectId;
                WriteGraphObject(writer, ref state, graphObject, drawObject.TagData, ref recordTagMinor, -1, "NOTCONNECT");
                graphObject = SetNext(graphObject, ref state);
            } while (graphObject != null);
        }

        /// <summary>
        /// RecordTagMajor advances once per draw object, even when CanWriteTag rejected it.
        /// </summary>
        private void WriteDrawObjects(StreamWriter writer, ref State state, DrawObject? drawObject)
        {
            while (drawObject != null)
            {
                WriteDrawObject(writer, ref state, drawObject);
                state.RecordTagMajor++;
                drawObject = SetNext(drawObject, ref state);
            }
        }

        /// <summary>
        /// The header mirrors WriteObjectHeader, but class and sub-class always come from the
        /// text's own tag and ignore the names set in State. The record holds position, angle,
        /// mirror flag, alignment, text block metrics and the text value.
        /// </summary>
        private void WriteTextObject(StreamWriter writer, ref State state, Text text, int recordTagMinor, int recordTagThrid)
        {
            WriteSymDefHeader(writer, state);
            writer.Write(GetClassName(text.TagData));
            writer.Write('!');
            writer.Write(GetSubClassName(text.TagData));
            writer.Write('!');
            WriteAlternateSymInfo(writer, state);
            WriteRecordTag(writer, state.RecordTagMajor, recordTagMinor, recordTagThrid);
            writer.Write("TEXT");
            writer.Write('!');
            writer.Write("260");
            writer.Write('!');
            writer.Write(FormatCoord(text.X));
            writer.Write('!');
            writer.Write(FormatCoord(text.Y));
            writer.Write('!');
            writer.Write(FormatAngle(text.Angle));
            writer.Write('!');
            writer.Write(text.Mirrored ? "YES" : "NO");
            writer.Write('!');
            writer.Write(GetAlign(text.Align));
            writer.Write('!');
            // The text block field packs the size index, a zero mirror value and five metrics from
            // the board's text-size table, separated by spaces.
            writer.Write(text.TextSizeIndex); // DBID_TextBlock
            writer.Write(' ');
            writer.Write('0'); // DBID_TextBlockMirror
            writer.Write(' ');
            // Size indexes are 1-based. Index 1 reads TextSizes[0], and an index of 0 falls
            // outside the list.
            var textSize = Board.TextSizes[text.TextSizeIndex - 1];
            writer.Write(FormatCoord(textSize.Height)); // DBID_TextBlockCharInfo1
            writer.Write(' ');
            writer.Write(FormatCoord(textSize.Width)); // DBID_TextBlockCharInfo2
            writer.Write(' ');
            writer.Write("0.000"); // DBID_TextBlockCharInfo3
            writer.Write(' ');
            writer.Write(FormatCoord(textSize.CharSpace)); // DBID_TextBlockCharInfo4
            writer.Write(' ');
            writer.Write(FormatCoord(textSize.LineSpace)); // DBID_TextBlockCharInfo5
            writer.Write(' ');
            writer.Write(FormatCoord(textSize.PhotoWidth)); // DBID_TextBlockCharInfo6
            writer.Write('!');
            writer.Write(text.Value);
            writer.Write('!'); // DBID_Text7
        }

        /// <summary>
        /// Board and component texts: each text gets its own major number, which advances even when
        /// CanWriteTag skips the text. Every text record uses minor 1.
        /// </summary>
        private void WriteTexts(StreamWriter writer, ref State state, Text? textObject)
        {
            while (textObject != null)
            {
                state.ObjectId = textObject.ObjectId;
                if (CanWriteTag(ref state, textObject.TagData))
                {
                    WriteTextObject(writer, ref state, textObject, 1, -1);
                    WriteEmptyGraphic8910AndFooter(writer, ref state);
                }
                textObject = (Text)textObject.Next;
                state.RecordTagMajor++;
            }
        }

        /// <summary>
        /// Texts inside another object share that object's major number. The minor number advances
        /// only for texts actually written.
        /// </summary>
        private void WriteTextsMinor(StreamWriter writer, ref State state, Text? textObject, ref int recordTagMinor, int recordTagThird)
        {
            while (textObject != null)
            {
                if (CanWriteTag(ref state, textObject.TagData))
                {
                    WriteTextObject(writer, ref state, textObject, recordTagMinor, recordTagThird);
                    WriteEmptyGraphic8910AndFooter(writer, ref state);
                    recordTagMinor++;
                }
                // SetNext works on the GraphObject chain here; the cast back requires every
                // successor to be a Text or null.
                textObject = (Text?)SetNext<GraphObject>(textObject, ref state);
            }
        }

        /// <summary>
        /// Each object gets a fresh minor counter and its own major number. The package height
        /// fields are set for the object's records and cleared before the next object.
        /// </summary>
        private void WriteShapes(StreamWriter writer, ref State state, GraphObject? graphObject, string shapeName)
        {
            while (graphObject != null)
            {
                SetPackageHeight(ref state, graphObject);
                var recordTagMinor = 1;
                WriteGraphObject(writer, ref state, graphObject, graphObject.TagData, ref recordTagMinor, 0, shapeName);
                graphObject = SetNext(graphObject, ref state);
                state.RecordTagMajor++;
                ResetPackageHeight(ref state);
            }
        }

        /// <summary>
        /// The mechanical pads are the pins written from the footprint walk.
        /// </summary>
        private void WriteMechanicalFootprintPads(StreamWriter writer, ref State state)
        {
            WriteFootprintsPads(writer, ref state);
        }

        /// <summary>
        /// Walks the board's footprint list in order; each footprint's placed components supply the
        /// pins.
        /// </summary>
        private void WriteFootprintsPads(StreamWriter writer, ref State state)
        {
            var footprint = Board.Footprints;
            while (footprint != null)
            {
                WriteFootprintPads(writer, ref state, footprint);

                footprint = SetNext(footprint, ref state);
            }
        }

        /// <summary>
        /// A null footprint or one without placed components writes nothing.
        /// </summary>
        private void WritePlaceComponentsPads(StreamWriter writer, ref State state, Footprint? footprint)
        {
            var placedComponent = footprint?.PlacedComponent;
            while (placedComponent != null)
            {
                WritePlaceComponentPads(writer, ref state, placedComponent);

                placedComponent = SetNext(placedComponent, ref state);
            }
        }

        /// <summary>
        /// Only pins without a pin number take the mechanical path. Numbered pins are written with
        /// their nets by ExportNets.
        /// </summary>
        private void WritePlaceComponentPads(StreamWriter writer, ref State state, PlacedComponent placedComponent)
        {
            var netPin = placedComponent.NetPin;
            while (netPin != null)
            {
                if (netPin.PinNumber == null)
                {
                    // Normally the mechanic pins are not included in the footprint, so write out here
                    WriteMechanicalPlacedPin(writer, ref state, netPin);
                }

                netPin = SetNext(netPin, ref state);
            }
        }

        /// <summary>
        /// Three empty fields, then the common footer; rectangles, texts, pads and graphic symbols
        /// end this way.
        /// </summary>
        private void WriteEmptyGraphic8910AndFooter(StreamWriter w, ref State state)
        {
            w.Write('!'); // DBID_TimeStamp10
            w.Write('!'); // DBID_PkgRef10
            w.Write('!'); // DBID_ElementParent10
            WriteGraphObjectFooter(w, ref state);
        }

        /// <summary>
        /// A PinType already in State wins. Otherwise a pin without a pin-number name is "UNSPEC",
        /// and the rest map through the enum overload below.
        /// </summary>
        private string GetPinType(ref State state, NetPin? netPin)
        {
            if (state.PinType != null)
            {
                return state.PinType;
            }
            if (netPin?.PinNumber?.Name == null)
            {
                return "UNSPEC";
            }
            return GetPinType(netPin.PinNumber.Name.PinType);
        }

        /// <summary>
        /// Writes the texts attached to a pin under the pin's current state, with pad type
        /// "COMPOSITE" and the pad stack's summary shape name. One major number covers all of these
        /// texts, while the minor number counts every text, including skipped ones.
        /// </summary>
        private void WriteNetPinTextObject(StreamWriter writer, ref State state, NetPin netPin)
        {
            var text = netPin?.Text;
            if (text == null)
            {
                return;
            }
            var textRecordTagMinor = 1;
            state.PadType = "COMPOSITE";
            if (netPin?.PlacedPin?.PadStack != null)
            {
                // A null summary gives a null geometry, which GetGraphicDataName turns into an
                // empty shape name.
                state.PadShapeName = GetGraphicDataName(ref state, netPin.PlacedPin.PadStack.Summary?.Geometry);
            }
            while (text != null)
            {
                if (CanWriteTag(ref state, text.TagData))
                {
                    WriteTextObject(writer, ref state, text, textRecordTagMinor, -1);
                    WriteEmptyGraphic8910AndFooter(writer, ref state);
                }
                text = (Text?)SetNext<GraphObject>(text, ref state);
                textRecordTagMinor++;
            }
            state.PadShapeName = null;
            state.PadType = null;
            state.RecordTagMajor++;
        }

        /// <summary>
        /// A pin without a placed pin writes nothing. Otherwise its pad stack and then its texts
        /// are written with the component's footprint set.
        /// </summary>
        private void WriteNetPinInner(StreamWriter writer, ref State state, NetPin netPin,
            WriteMaskLayerDelegate writeMaskLayer,
            WriteDesignLayerDelegate writeDesignLayer)
        {
            if (netPin?.PlacedPin == null)
            {
                return;
            }
            state.Footprint = netPin.PlacedComponent?.Footprint;
            var padStack = netPin.PlacedPin.PadStack;
            WritePadStack(writer, ref state, netPin, netPin.Connections, padStack, writeMaskLayer, writeDesignLayer);
            WriteNetPinTextObject(writer, ref state, netPin);
            state.Footprint = null;
        }

        /// <summary>
        /// Mask layers always precede design layers, so the mask records come first in each pad's
        /// block.
        /// </summary>
        private void WritePadStack(StreamWriter writer, ref State state, object obj,
            IConnection? connections, PadStack? padStack, WriteMaskLayerDelegate writeMaskLayer,
            WriteDesignLayerDelegate writeDesignLayer)
        {
            WriteMaskLayers(writer, ref state, obj, connections, padStack, writeMaskLayer);
            WriteDesignLayers(writer, ref state, obj, connections, padStack, writeDesignLayer);
        }

        /// <summary>
        /// Writes one design layer per pad-stack entry. The sub-class is the board layer's name,
        /// and for mirrored objects the outer layers are swapped so that a top pad lands on the
        /// bottom.
        /// </summary>
        private void WriteDesignLayers(StreamWriter writer, ref State state, object obj,
            IConnection? connections, PadStack? padStack, WriteDesignLayerDelegate writeDesignLayer)
        {
            if (padStack == null)
            {
                return;
            }
            for (var i = 0; i < padStack.DesignLayers.Count; i++)
            {
                var designLayer = padStack.DesignLayers[i];
                // Pad-stack layer ids are relative to the stack's StartLayer.
                var layer = Board.Layers.GetLayerById(designLayer.Id + padStack.StartLayer);
                state.SubClassName = layer.Name;
                // For mirrored component, use design layers that is swapped
                if (state.ObjectMirrored)
                {
                    // A single-layer stack may have no entry for the opposite side. In that case
                    // its own pad is reused, with the sub-class renamed to the board's opposite
                    // outer layer.
                    if (padStack.NumLayers == 1)
                    {
                        if (layer.IsFirst)
                        {
                            // Those footprints doesn't have a top layer mask, see Footprints2.asc
                            designLayer = GetLastDesignLayer(padStack);
                            if (designLayer == null)
                            {
                                designLayer = padStack.DesignLayers[i];
                                state.SubClassName = Board.Layers.GetLastLayer().Name;
                            }
                        }
                        else if (layer.IsLast)
                        {
                            designLayer = GetFirstDesignLayer(padStack);
                            if (designLayer == null)
                            {
                                designLayer = padStack.DesignLayers[i];
                                state.SubClassName = Board.Layers.GetFirstLayer().Name;
                            }
                        }
                    }
                    else
                    {
                        // With several layers the first and last entries trade places. Inner
                        // layers keep their own pads, and a missing opposite entry passes null,
                        // which WriteDesignLayer ignores.
                        if (layer.IsFirst)
                        {
                            designLayer = GetLastDesignLayer(padStack);
                        }
                        else if (layer.IsLast)
                        {
                            designLayer = GetFirstDesignLayer(padStack);
                        }
                    }
                }
                writeDesignLayer(writer, ref state, obj, connections, padStack, designLayer);
            }
        }

        /// <summary>
        /// Returns the first pad-stack entry that maps to the board's first layer, or null.
        /// </summary>
        private PadDesignLayer? GetFirstDesignLayer(PadStack padStack)
        {
            for (var i = 0; i < padStack.DesignLayers.Count; i++)
            {
                var designLayer = padStack.DesignLayers[i];
                var layer = Board.Layers.GetLayerById(designLayer.Id + padStack.StartLayer);
                if (layer.IsFirst)
                {
                    return designLayer;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first pad-stack entry that maps to the board's last layer, or null.
        /// </summary>
        private PadDesignLayer? GetLastDesignLayer(PadStack padStack)
        {
            for (var i = 0; i < padStack.DesignLayers.Count; i++)
            {
                var designLayer = padStack.DesignLayers[i];
                var layer = Board.Layers.GetLayerById(designLayer.Id + padStack.StartLayer);
                if (layer.IsLast)
                {
                    return designLayer;
                }
            }
            return null;
        }

        /// <summary>
        /// Symbol and flash pads take their names from the referenced footprint and flash symbol;
        /// other geometries take the plain geometry name. Null layer info leaves State untouched.
        /// </summary>
        private void PrepareMechanicalOverrides(ref State state, PadLayerInfo? layerInfo)
        {
            if (layerInfo == null)
            {
                return;
            }
            switch (layerInfo.Geometry)
            {
                case SymbolType.Symbol:
                    state.FlashName = layerInfo.FlashSymbolName;
                    state.PadShapeName = "FIG_SHAPE " + layerInfo.Footprint?.Name;
                    break;

                case SymbolType.Flash:
                    state.FlashName = layerInfo.FlashSymbolName;
                    state.PadShapeName = "FIG_FLASH " + layerInfo.Footprint?.Name;
                    break;

                default:
                    state.PadShapeName = GetGeometryName(layerInfo.Geometry);
                    break;
            }
        }

        /// <summary>
        /// Symbol and flash pads are written as the referenced footprint's shapes, moved to the pad
        /// offset. Other geometries go through the simple pad writer, which gets its own major
        /// number. The overrides are cleared at the end in every case.
        /// </summary>
        private void WritePadLayer(StreamWriter writer, ref State state, PadLayerInfo? layerInfo)
        {
            if (layerInfo == null)
            {
                return;
            }
            switch (layerInfo.Geometry)
            {
                case SymbolType.Symbol:
                    // The pad offset is rotated with the object and moved to its location. The
                    // result is added to GeometryOffset, while the raw offset goes to
                    // UnrotatedGeometryOffset for arc centres.
                    var point = new Point(layerInfo.OffsetX, layerInfo.OffsetY);
                    state.UnrotatedGeometryOffset = point;
                    RotateAndOffsetPoint(ref state, ref point);
                    state.GeometryOffset.X += point.X;
                    state.GeometryOffset.Y += point.Y;
                    WriteShapes(writer, ref state, layerInfo.Footprint?.Shape, ObjTypeShape);
                    // Undoing both offsets keeps later pads at the object origin. WriteShapes has
                    // already advanced the major number per shape.
                    state.UnrotatedGeometryOffset = Point.Zero;
                    state.GeometryOffset.X -= point.X;
                    state.GeometryOffset.Y -= point.Y;
                    break;

                // Same handling as the symbol case; the two branches differ only in the names
                // PrepareMechanicalOverrides wrote earlier.
                case SymbolType.Flash:
                    var point2 = new Point(layerInfo.OffsetX, layerInfo.OffsetY);
                    state.UnrotatedGeometryOffset = point2;
                    RotateAndOffsetPoint(ref state, ref point2);
                    state.GeometryOffset.X += point2.X;
                    state.GeometryOffset.Y += point2.Y;
                    WriteShapes(writer, ref state, layerInfo.Footprint?.Shape, ObjTypeShape);
                    state.UnrotatedGeometryOffset = Point.Zero;
                    state.GeometryOffset.X -= point2.X;
                    state.GeometryOffset.Y -= point2.Y;
                    break;

                // The simple writer uses minor numbers within this pad, so the major number is
                // advanced once for the pad as a whole.
                default:
                    WriteMechanicalPadLayerSimple(writer, ref state, layerInfo);
                    state.RecordTagMajor++;
                    break;

            }
            // Runs after every branch, including the null-free ones, so a design layer's sub-class
            // name never leaks into the next layer.
            ResetOverrides(ref state);
        }

        /// <summary>
        /// The combined component and pin angle, passed through FixAngle before use.
        /// </summary>
        private int GetPadAngle(State state)
        {
            return FixAngle(state.ObjectAngle + state.SubObjectAngle);
        }

        /// <summary>
        /// Writes the numeric symbol code. Oblong X and Y are exchanged at 90000 and 270000, in
        /// step with the swapped width and height in WritePadInfo.
        /// </summary>
        private void WriteGraphicDataNumber(StreamWriter writer, ref State state, SymbolType geometry)
        {
            switch (geometry)
            {
                case SymbolType.OblongX:
                    {
                        var angle = GetPadAngle(state);
                        if (angle == 90000 || angle == 270000)
                        {
                            writer.Write((int)SymbolType.OblongY);
                        }
                        else
                        {
                            writer.Write((int)SymbolType.OblongX);
                        }
                        break;
                    }
                case SymbolType.OblongY:
                    {
                        var angle = GetPadAngle(state);
                        if (angle == 90000 || angle == 270000)
                        {
                            writer.Write((int)SymbolType.OblongX);
                        }
                        else
                        {
                            writer.Write((int)SymbolType.OblongY);
                        }
                        break;
                    }
                default:
                    writer.Write((int)geometry);
                    break;
            }
            writer.Write('!'); // DBID_GraphicDataNamePad
        }

        /// <summary>
        /// Width and height are exchanged for every normalized angle other than 0 and 180000. For
        /// example, width 100 and height 40 at 90000 become 40 and 100, and a 45000 angle swaps as
        /// well.
        /// </summary>
        private void FixWidthHeight(ref int width, ref int height, int angle)
        {
            FixAngle(ref angle);
            if (angle == 0 || angle == 180000)
            {
                return;
            }
            var tmp = width;
            width = height;
            height = tmp;
        }

        /// <summary>
        /// One pad record: shape name and number, offset position in board space, oriented width
        /// and height, and three empty fields. The shape name is also placed in State just for the
        /// footer. layerInfo is dereferenced, so it must not be null here.
        /// </summary>
        private void WritePadInfo(StreamWriter writer, ref State state,
            PadLayerInfo? layerInfo, int recordTagMinor)
        {
            WriteObjectHeader(writer, ref state, 0, recordTagMinor, -1);
            writer.Write(GetGraphicDataName(ref state, layerInfo.Geometry));
            writer.Write('!'); // DBID_GraphicDataNamePad
            WriteGraphicDataNumber(writer, ref state, layerInfo.Geometry);
            var position = ApplyPadOffset(ref state, layerInfo);
            writer.Write(FormatCoord(position.X));
            writer.Write('!'); // DBID_GraphicDataPosX1
            writer.Write(FormatCoord(position.Y));
            writer.Write('!'); // DBID_GraphicDataPosY1
            var width = layerInfo.Width;
            var height = layerInfo.Height;
            FixWidthHeight(ref width, ref height, state.ObjectAngle + state.SubObjectAngle);
            writer.Write(FormatCoord(width));
            writer.Write('!'); // DBID_GraphicDataPosX2
            writer.Write(FormatCoord(height));
            writer.Write('!'); // DBID_GraphicDataPosY2
            writer.Write('!'); // DBID_TimeStamp8
            writer.Write('!'); // DBID_PkgRef8
            writer.Write('!'); // DBID_ElementParent8
            state.PadShapeName = GetGraphicDataName(ref state, layerInfo.Geometry);
            WriteEmptyGraphic8910AndFooter(writer, ref state);
            state.PadShapeName = null;
        }

        /// <summary>
        /// Chooses between a single pad record and a traced outline by geometry. Octagon, cross and
        /// any other geometry only log a warning and write nothing.
        /// </summary>
        private void WriteMechanicalPadLayerSimple(StreamWriter writer, ref State state, PadLayerInfo layerInfo)
        {
            switch (layerInfo.Geometry)
            {
                case SymbolType.Circle:
                case SymbolType.Square:
                    WritePadInfo(writer, ref state, layerInfo, 1);
                    break;

                case SymbolType.Rectangle:
                    // The combined component and pin angle is tested here. A rectangle whose pad
                    // angle is a right angle is written as one pad record. At any other angle, it
                    // is written as a rectangular outline with no rounded corners.
                    if ((GetPadAngle(state) % 90000) == 0)
                    {
                        WritePadInfo(writer, ref state, layerInfo, 1);
                    }
                    else
                    {
                        WriteRoundedRect(writer, ref state, layerInfo, ShapeNameRectangle);
                    }
                    break;

                case SymbolType.OblongX:
                case SymbolType.OblongY:
                    // WriteOblong takes State by value and returns it, so the assignment carries
                    // the PadShapeName it set back to the caller.
                    state = WriteOblong(writer, state, layerInfo);
                    break;

                case SymbolType.RoundedRect:
                    WriteRoundedRect(writer, ref state, layerInfo, ShapeNameShape);
                    break;

                case SymbolType.ChamferedRect:
                    WriteChamferedRect(writer, ref state, layerInfo, ShapeNameShape);
                    break;

                case SymbolType.Donut:
                    WriteDonut(writer, ref state, layerInfo);
                    break;

                case SymbolType.Octagon:
                case SymbolType.Cross:
                default:
                    BinaryFileReaderLogger.LogWarn($"Unknown geometry `{layerInfo.Geometry}` in {nameof(WriteMechanicalPadLayerSimple)}");
                    break;
            }
        }

        /// <summary>
        /// Uses the angle from GetFixedAngle, which also takes the mirror flag. At a multiple of
        /// 90000 one pad record is enough; otherwise the oblong is traced as lines and arcs.
        /// </summary>
        private State WriteOblong(StreamWriter writer, State state, PadLayerInfo layerInfo)
        {
            var angle = GetFixedAngle(state.ObjectAngle, state.SubObjectAngle, state.ObjectMirrored);
            if (angle % 90000 == 0)
            {
                WritePadInfo(writer, ref state, layerInfo, 1);
            }
            else if (layerInfo.FileGeometry == SymbolType.OblongX)
            {
                // The shape name follows the quadrant. For example, 135000 lies in [90000, 180000]
                // and is named "OBLONG_Y", while 45000 keeps "OBLONG_X".
                if ((angle >= 90000 && angle <= 180000) || (angle >= 270000 && angle <= 360000))
                {
                    WriteOblongX(writer, ref state, layerInfo, "OBLONG_Y");
                }
                else
                {
                    WriteOblongX(writer, ref state, layerInfo, "OBLONG_X");
                }
            }
            else
            {
                WriteOblongY(writer, ref state, layerInfo, "OBLONG_Y");
            }
            return state;
        }

        /// <summary>
        /// When outputFixup lists the current (angle, mirrored) pair and marks this segment index,
        /// the end points are exchanged and the arc direction flipped. Otherwise nothing changes.
        /// </summary>
        void InvertDirection(ref State state, ref Point lowerPoint, ref Point upperPoint,
                             ref bool closeWise, int index)
        {
            var angle = GetFixedAngle(state.ObjectAngle, state.SubObjectAngle, state.ObjectMirrored);
            if (outputFixup?.RoundRectInversion?.TryGetValue((angle, state.ObjectMirrored), out var inversion) == true
                && inversion[index])
            {
                var tmp = upperPoint;
                upperPoint = lowerPoint;
                lowerPoint = tmp;
                closeWise = !closeWise;
            }
        }
        /// <summary>
        /// The direction flag is discarded after InvertDirection, since only the end-point swap
        /// matters for a line. Tag 0 makes the header use the names from State, and points are
        /// already in board space, so rotation is off.
        /// </summary>
        void WriteRoundedRectLine(StreamWriter writer, ref State state, Point lowerPoint, Point upperPoint,
            ref int recordTagMinor)
        {
            var close = false;
            InvertDirection(ref state, ref lowerPoint, ref upperPoint, ref close, recordTagMinor - 1);
            WriteLineInner(writer, ref state, lowerPoint, upperPoint, 0, 0, recordTagMinor, 0, ObjTypePolygon, false);
            recordTagMinor++;
        }

        /// <summary>
        /// The index passed to InvertDirection is the segment's position in the outline, counted
        /// from 0.
        /// </summary>
        void WriteRoundedRectLineArc(StreamWriter writer, ref State state, Point lowerPoint, Point upperPoint,
            double centerX, double centerY, double radius, bool clockWise,
            ref int recordTagMinor)
        {
            InvertDirection(ref state, ref lowerPoint, ref upperPoint, ref clockWise, recordTagMinor - 1);
            WriteArcInner(writer, ref state, lowerPoint, upperPoint, centerX, centerY, radius, 0, clockWise, 0, recordTagMinor, 0, ObjTypePolygon, false);
            recordTagMinor++;
        }

        /// <summary>
        /// Traces the outline in local coordinates, top edge right to left, then the left, bottom
        /// and right edges. A flagged corner shortens its neighbouring edges by Radius and adds an
        /// arc. With width 100, height 60, radius 10 and all corners flagged, the path runs
        /// (40,30)→(-40,30), arcs to (-50,20), runs down to (-50,-20), arcs to (-40,-30), and so on
        /// back to (40,30).
        /// </summary>
        private void WriteRoundedRect(StreamWriter writer, ref State state, PadLayerInfo layerInfo,
            string padShapeName)
        {
            var recordTagMinor = 1;
            state.PadShapeName = padShapeName;

            // End points use integer halves while arc centres use exact halves. A width of 101
            // gives 50 for points but 50.5 for centres.
            var halfWidth = (int)layerInfo.Width / 2;
            var halfHeight = (int)layerInfo.Height / 2;
            var halfWidthD = layerInfo.Width / 2.0;
            var halfHeightD = layerInfo.Height / 2.0;
            var lowerPoint = new Point { X = halfWidth, Y = halfHeight };
            // The upper-right corner shortens the start of the top edge, and the closing arc at
            // the end returns to this point.
            if (layerInfo.Corners.HasFlag(Corners.UpperRight))
            {
                lowerPoint.X = lowerPoint.X - layerInfo.Radius;
            }
            RotateAndOffsetPoint(ref state, ref lowerPoint);
            var upperPoint = new Point { X = -halfWidth, Y = halfHeight };
            if (layerInfo.Corners.HasFlag(Corners.UpperLeft))
            {
                upperPoint.X = upperPoint.X + layerInfo.Radius;
            }
            RotateAndOffsetPoint(ref state, ref upperPoint);
            WriteRoundedRectLine(writer, ref state, lowerPoint, upperPoint, ref recordTagMinor);

            // Each segment starts where the previous one ended. Arcs run clockwise only for
            // mirrored objects, before InvertDirection may flip them.
            lowerPoint = upperPoint;
            PointD centerPoint;
            if (layerInfo.Corners.HasFlag(Corners.UpperLeft))
            {
                upperPoint.X = -halfWidth;
                upperPoint.Y = halfHeight - layerInfo.Radius;
                RotateAndOffsetPoint(ref state, ref upperPoint);
                centerPoint.X = -halfWidthD + layerInfo.Radius;
                centerPoint.Y = halfHeightD - layerInfo.Radius;
                RotateAndOffsetPoint(ref state, ref centerPoint);
                WriteRoundedRectLineArc(writer, ref state, lowerPoint, upperPoint, centerPoint.X, centerPoint.Y, layerInfo.Radius, state.ObjectMirrored, ref recordTagMinor);
                lowerPoint = upperPoint;
            }

            // Without a lower-left rounding this edge reaches the true corner (-halfWidth,
            // -halfHeight).
            upperPoint.X = -halfWidth;
            upperPoint.Y = -halfHeight;
            if (layerInfo.Corners.HasFlag(Corners.LowerLeft))
            {
                upperPoint.Y = upperPoint.Y + layerInfo.Radius;
            }
            RotateAndOffsetPoint(ref state, ref upperPoint);
            WriteRoundedRectLine(writer, ref state, lowerPoint, upperPoint, ref recordTagMinor);
            lowerPoint = upperPoint;

            if (layerInfo.Corners.HasFlag(Corners.LowerLeft))
            {
                upperPoint.X = -halfWidth + layerInfo.Radius;
                upperPoint.Y = -halfHeight;
                RotateAndOffsetPoint(ref state, ref upperPoint);
                centerPoint.X = -halfWidthD + layerInfo.Radius;
                centerPoint.Y = -halfHeightD + layerInfo.Radius;
                RotateAndOffsetPoint(ref state, ref centerPoint);
                WriteRoundedRectLineArc(writer, ref state, lowerPoint, upperPoint, centerPoint.X, centerPoint.Y, layerInfo.Radius, state.ObjectMirrored, ref recordTagMinor);
                lowerPoint = upperPoint;
            }

            upperPoint.X = halfWidth;
            upperPoint.Y = -halfHeight;
            if (layerInfo.Corners.HasFlag(Corners.LowerRight))
            {
                upperPoint.X = upperPoint.X - layerInfo.Radius;
            }
            RotateAndOffsetPoint(ref state, ref upperPoint);
            WriteRoundedRectLine(writer, ref state, lowerPoint, upperPoint, ref recordTagMinor);
            lowerPoint = upperPoint;
            if (layerInfo.Corners.HasFlag(Corners.LowerRight))
            {
                upperPoint.X = halfWidth;
                upperPoint.Y = -halfHeight + layerInfo.Radius;
                RotateAndOffsetPoint(ref state, ref upperPoint);
                centerPoint.X = halfWidthD - layerInfo.Radius;
                centerPoint.Y = -halfHeightD + layerInfo.Radius;
                RotateAndOffsetPoint(ref state, ref centerPoint);
                WriteRoundedRectLineArc(writer, ref state, lowerPoint, upperPoint, centerPoint.X, centerPoint.Y, layerInfo.Radius, state.ObjectMirrored, ref recordTagMinor);
                lowerPoint = upperPoint;
            }

            upperPoint.X = halfWidth;
            upperPoint.Y = halfHeight;
            if (layerInfo.Corners.HasFlag(Corners.UpperRight))
            {
                upperPoint.Y = upperPoint.Y - layerInfo.Radius;
            }
            RotateAndOffsetPoint(ref state, ref upperPoint);
            WriteRoundedRectLine(writer, ref state, lowerPoint, upperPoint, ref recordTagMinor);
            lowerPoint = upperPoint;

            if (layerInfo.Corners.HasFlag(Corners.UpperRight))
            {
                upperPoint.X = halfWidth - layerInfo.Radius;
                upperPoint.Y = halfHeight;
                RotateAndOffsetPoint(ref state, ref upperPoint);
                centerPoint.X = halfWidthD - layerInfo.Radius;
                centerPoint.Y = halfHeightD - layerInfo.Radius;
                RotateAndOffsetPoint(ref state, ref centerPoint);
                WriteRoundedRectLineArc(writer, ref state, lowerPoint, upperPoint, centerPoint.X, centerPoint.Y, layerInfo.Radius, state.ObjectMirrored, ref recordTagMinor);
                lowerPoint = upperPoint;
            }
        }

        /// <summary>
        /// Same outline walk as WriteRoundedRect, but each flagged corner is cut by a straight line
        /// instead of an arc, so every segment is a line record.
        /// </summary>
        private void WriteChamferedRect(StreamWriter writer, ref State state, PadLayerInfo layerInfo,
            string padShapeName)
        {
            var recordTagMinor = 1;
            state.PadShapeName = padShapeName;

            var halfWidth = (int)layerInfo.Width / 2;
            var halfHeight = (int)layerInfo.Height / 2;
            var lowerPoint = new Point { X = halfWidth, Y = halfHeight };
            if (layerInfo.Corners.HasFlag(Corners.UpperRight))
            {
                lowerPoint.X -= layerInfo.Radius;
            }
            RotateAndOffsetPoint(ref state, ref lowerPoint);
            var upperPoint = new Point { X = -halfWidth, Y = halfHeight };
            if (layerInfo.Corners.HasFlag(Corners.UpperLeft))
            {
                upperPoint.X += layerInfo.Radius;
            }
            RotateAndOffsetPoint(ref state, ref upperPoint);
            WriteRoundedRectLine(writer, ref state, lowerPoint, upperPoint, ref recordTagMinor);

            lowerPoint = upperPoint;
            if (layerInfo.Corners.HasFlag(Corners.UpperLeft))
            {
                upperPoint.X = -halfWidth;
                upperPoint.Y = halfHeight - layerInfo.Radius;
                RotateAndOffsetPoint(ref state, ref upperPoint);
                WriteRoundedRectLine(writer, ref state, lowerPoint, upperPoint, ref recordTagMinor);
                lowerPoint = upperPoint;
            }
            upperPoint.X = -halfWidth;
            upperPoint.Y = -halfHeight;
            if (layerInfo.Corners.HasFlag(Corners.LowerLeft))
            {
                upperPoint.Y += layerInfo.Radius;
            }
            RotateAndOffsetPoint(ref state, ref upperPoint);
            WriteRoundedRectLine(writer, ref state, lowerPoint, upperPoint, ref recordTagMinor);
            lowerPoint = upperPoint;
            if (layerInfo.Corners.HasFlag(Corners.LowerLeft))
            {
                upperPoint.X = -halfWidth + layerInfo.Radius;
                upperPoint.Y = -halfHeight;
                RotateAndOffsetPoint(ref state, ref upperPoint);
                WriteRoundedRectLine(writer, ref state, lowerPoint, upperPoint, ref recordTagMinor);
                lowerPoint = upperPoint;
            }

            upperPoint.X = halfWidth;
            upperPoint.Y = -halfHeight;
            if (layerInfo.Corners.HasFlag(Corners.LowerRight))
            {
                upperPoint.X -= layerInfo.Radius;
            }
            RotateAndOffsetPoint(ref state, ref upperPoint);
            WriteRoundedRectLine(writer, ref state, lowerPoint, upperPoint, ref recordTagMinor);
            lowerPoint = upperPoint;
            if (layerInfo.Corners.HasFlag(Corners.LowerRight))
            {
                upperPoint.X = halfWidth;
                upperPoint.Y = -halfHeight + layerInfo.Radius;
                RotateAndOffsetPoint(ref state, ref upperPoint);
                WriteRoundedRectLine(writer, ref state, lowerPoint, upperPoint, ref recordTagMinor);
                lowerPoint = upperPoint;
            }

            upperPoint.X = halfWidth;
            upperPoint.Y = halfHeight;
            if (layerInfo.Corners.HasFlag(Corners.UpperRight))
            {
                upperPoint.Y -= layerInfo.Radius;
            }
            RotateAndOffsetPoint(ref state, ref upperPoint);
            WriteRoundedRectLine(writer, ref state, lowerPoint, upperPoint, ref recordTagMinor);
            lowerPoint = upperPoint;
            if (layerInfo.Corners.HasFlag(Corners.UpperRight))
            {
                upperPoint.X = halfWidth - layerInfo.Radius;
                upperPoint.Y = halfHeight;
                RotateAndOffsetPoint(ref state, ref upperPoint);
                WriteRoundedRectLine(writer, ref state, lowerPoint, upperPoint, ref recordTagMinor);
                lowerPoint = upperPoint;
            }
        }

        /// <summary>
        /// Traces a horizontal oblong whose end radius is half the height: top line right to left,
        /// left arc, bottom line, right arc. The pad offset is added before rotation. With width
        /// 100 and height 40 the points are (30,20)→(-30,20), an arc about (-30,0) to (-30,-20), a
        /// line to (30,-20), and an arc about (30,0) back to (30,20).
        /// </summary>
        private void WriteOblongX(StreamWriter writer, ref State state,
            PadLayerInfo layerInfo, string padShapeName)
        {
            var recordTagMinor = 1;
            state.PadShapeName = padShapeName;

            var halfWidth = (int)layerInfo.Width / 2;
            var halfHeight = (int)layerInfo.Height / 2;
            var halfRadius = halfHeight;
            var halfWidthD = layerInfo.Width / 2.0;
            var halfHeightD = layerInfo.Height / 2.0;
            var halfRadiusD = halfHeightD;
            var lowerPoint = new Point { X = halfWidth - halfHeight + layerInfo.OffsetX, Y = halfHeight + layerInfo.OffsetY };
            RotateAndOffsetPoint(ref state, ref lowerPoint);
            var upperPoint = new Point { X = -halfWidth + halfRadius + layerInfo.OffsetX, Y = halfHeight + layerInfo.OffsetY };
            RotateAndOffsetPoint(ref state, ref upperPoint);
            WriteRoundedRectLine(writer, ref state, lowerPoint, upperPoint, ref recordTagMinor);

            lowerPoint = upperPoint;
            upperPoint.X = -halfWidth + halfRadius + layerInfo.OffsetX;
            upperPoint.Y = -halfHeight + layerInfo.OffsetY;
            RotateAndOffsetPoint(ref state, ref upperPoint);
            var centerPoint = new PointD { X = -halfWidthD + halfRadiusD + layerInfo.OffsetX, Y = layerInfo.OffsetY };
            RotateAndOffsetPoint(ref state, ref centerPoint);
            WriteRoundedRectLineArc(writer, ref state, lowerPoint, upperPoint, centerPoint.X, centerPoint.Y, halfRadiusD, state.ObjectMirrored, ref recordTagMinor);

            lowerPoint = upperPoint;
            upperPoint.X = halfWidth - halfRadius + layerInfo.OffsetX;
            upperPoint.Y = -halfHeight + layerInfo.OffsetY;
            RotateAndOffsetPoint(ref state, ref upperPoint);
            WriteRoundedRectLine(writer, ref state, lowerPoint, upperPoint, ref recordTagMinor);
            lowerPoint = upperPoint;
            upperPoint.X = halfWidth - halfRadius + layerInfo.OffsetX;
            upperPoint.Y = halfHeight + layerInfo.OffsetY;
            RotateAndOffsetPoint(ref state, ref upperPoint);
            centerPoint.X = halfWidthD - halfRadiusD + layerInfo.OffsetX;
            centerPoint.Y = layerInfo.OffsetY;
            RotateAndOffsetPoint(ref state, ref centerPoint);
            WriteRoundedRectLineArc(writer, ref state, lowerPoint, upperPoint, centerPoint.X, centerPoint.Y, halfRadiusD, state.ObjectMirrored, ref recordTagMinor);
            lowerPoint = upperPoint;
        }

        /// <summary>
        /// Traces a vertical oblong whose end radius is half the width: top arc, left line, bottom
        /// arc, right line. With width 40 and height 100 the points are (20,30)→(-20,30) about
        /// (0,30), a line to (-20,-30), an arc about (0,-30) to (20,-30), and a line back to
        /// (20,30).
        /// </summary>
        private void WriteOblongY(StreamWriter writer, ref State state,
            PadLayerInfo layerInfo, string padShapeName)
        {
            var recordTagMinor = 1;
            state.PadShapeName = padShapeName;

            var halfWidth = (int)layerInfo.Width / 2;
            var halfHeight = (int)layerInfo.Height / 2;
            var halfRadius = halfWidth;
            var halfWidthD = layerInfo.Width / 2.0;
            var halfHeightD = layerInfo.Height / 2.0;
            var halfRadiusD = halfWidthD;
            var lowerPoint = new Point { X = halfWidth + layerInfo.OffsetX, Y = halfHeight - halfRadius + layerInfo.OffsetY };
            RotateAndOffsetPoint(ref state, ref lowerPoint);
            var upperPoint = new Point { X = -halfWidth + layerInfo.OffsetX, Y = halfHeight - halfRadius + layerInfo.OffsetY };
            RotateAndOffsetPoint(ref state, ref upperPoint);
            var centerPoint = new PointD { X = layerInfo.OffsetX, Y = halfHeightD - halfRadiusD + layerInfo.OffsetY };
            RotateAndOffsetPoint(ref state, ref centerPoint);
            WriteRoundedRectLineArc(writer, ref state, lowerPoint, upperPoint, centerPoint.X, centerPoint.Y, halfRadiusD, state.ObjectMirrored, ref recordTagMinor);

            lowerPoint = upperPoint;
            upperPoint.X = -halfWidth + layerInfo.OffsetX;
            upperPoint.Y = -halfHeight + halfRadius + layerInfo.OffsetY;
            RotateAndOffsetPoint(ref state, ref upperPoint);
            WriteRoundedRectLine(writer, ref state, lowerPoint, upperPoint, ref recordTagMinor);
            lowerPoint = upperPoint;
            upperPoint.X = halfWidth + layerInfo.OffsetX;
            upperPoint.Y = -halfHeight + halfRadius + layerInfo.OffsetY;
            RotateAndOffsetPoint(ref state, ref upperPoint);
            centerPoint.X = layerInfo.OffsetX;
            centerPoint.Y = -halfHeightD + halfRadiusD + layerInfo.OffsetY;
            RotateAndOffsetPoint(ref state, ref centerPoint);
            WriteRoundedRectLineArc(writer, ref state, lowerPoint, upperPoint, centerPoint.X, centerPoint.Y, halfRadiusD, state.ObjectMirrored, ref recordTagMinor);

            lowerPoint = upperPoint;
            upperPoint.X = halfWidth + layerInfo.OffsetX;
            upperPoint.Y = halfHeight - halfRadius + layerInfo.OffsetY;
            RotateAndOffsetPoint(ref state, ref upperPoint);
            WriteRoundedRectLine(writer, ref state, lowerPoint, upperPoint, ref recordTagMinor);
            lowerPoint = upperPoint;
        }

        /// <summary>
        /// Draws the donut as two full circles, written as arcs whose start and end are the same
        /// point, centred on the pin location, or on zero without one, and not rotated. The outer
        /// circle is the polygon with radius Width/2. The inner one, radius Radius/2.0, is a void
        /// with minor 2 and third part 1.
        /// </summary>
        private void WriteDonut(StreamWriter writer, ref State state,
            PadLayerInfo layerInfo)
        {
            state.PadShapeName = ShapeNameShape;
            var x = state.PinLocation?.X ?? 0;
            var y = state.PinLocation?.Y ?? 0;
            var radius = (int)layerInfo.Width / 2;

            var point = new Point(x + radius, y);
            WriteArcInner(writer, ref state, point, point, x, y, radius, 0, state.ObjectMirrored, 0, 1, 0, ObjTypePolygon, false);

            var innerRadius = layerInfo.Radius / 2.0;
            point.X = x + (int)innerRadius; point.Y = y;
            WriteArcInner(writer, ref state, point, point, x, y, innerRadius, 0, state.ObjectMirrored, 0, 2, 1, ObjTypeVoid, false);
        }

        /// <summary>
        /// Transforms in doubles and rounds back with Utils.ToInteger, so integer points pick up no
        /// truncation drift.
        /// </summary>
        private void RotateAndOffsetPoint(ref State state, ref Point point)
        {
            double pointX = point.X;
            double pointY = point.Y;
            RotateAndOffsetPoint(ref state, ref pointX, ref pointY);
            point.X = Utils.ToInteger(pointX);
            point.Y = Utils.ToInteger(pointY);
        }

        private void RotateAndOffsetPoint(ref State state, ref BoardData.PointD point)
        {
            RotateAndOffsetPoint(ref state, ref point.X, ref point.Y);
        }

        /// <summary>
        /// The object location stands in as zero when none is set, as for board-level graphics.
        /// </summary>
        private void RotateAndOffsetPoint(ref State state, ref double pointX, ref double pointY)
        {
            Point objectLocation = state.ObjectLocation ?? Point.Zero;
            RotateAndOffsetPoint(ref pointX, ref pointY, state.ObjectAngle, state.SubObjectAngle, state.ObjectMirrored, objectLocation.X, objectLocation.Y);
        }

        /// <summary>
        /// Adapter matching WriteMaskLayerDelegate; mask layers do not depend on the object or its
        /// connections.
        /// </summary>
        private void WriteMaskLayer(StreamWriter writer, ref State state, object obj, IConnection? connections, PadStack? padStack, PadMaskLayer maskLayer)
        {
            WriteMaskLayer(writer, ref state, padStack, maskLayer);
        }

        /// <summary>
        /// Mask layers without layer info write nothing. The sub-class is set after the mechanical
        /// overrides, from the mask type with top and bottom swapped for mirrored objects.
        /// </summary>
        private void WriteMaskLayer(StreamWriter writer, ref State state, PadStack? padStack, PadMaskLayer maskLayer)
        {
            if (maskLayer.LayerInfo == null)
            {
                return;
            }

            PrepareMechanicalOverrides(ref state, maskLayer.LayerInfo);
            state.SubClassName = GetSubClassNameFromMaskLayerType(ref state, padStack, maskLayer);
            WritePadLayer(writer, ref state, maskLayer.LayerInfo);
        }

        /// <summary>
        /// Takes the sub-class id of a shape's tag as a layer id. It is true only for shapes on a
        /// known plane layer with negative artwork.
        /// </summary>
        private bool IsShapeOnPlaneLayer(object? source)
        {
            if (source is not Shape shape)
            {
                return false;
            }
            var layerId = ClassIds.GetSubClassId(shape.TagData);
            var layer = Board.Layers.TryGetLayerById((int)layerId);
            return layer != null && IsPlaneWithNegativeArtwork(layer);
        }
        /// <summary>
        /// Walks the connection chain of one object, following SourceNext when the object is the
        /// source and DestinationNext when it is the destination. The first other end that is a
        /// shape on a negative plane means a thermal pad. A link that names neither end logs and
        /// stops with false.
        /// </summary>
        private bool ShouldUseThremalPad(object connectedObject, IConnection? connection)
        {
            while (connection != null)
            {
                if (connection.Source == connectedObject)
                {
                    if (IsShapeOnPlaneLayer(connection.Destination))
                    {
                        return true;
                    }
                    connection = connection.SourceNext;
                }
                else if (connection.Destination == connectedObject)
                {
                    if (IsShapeOnPlaneLayer(connection.Source))
                    {
                        return true;
                    }
                    connection = connection.DestinationNext;
                }
                else
                {
                    BinaryFileReaderLogger.LogWarn("Unconnected object");
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// A null connection counts as not connected. Otherwise the connection's sub-class id must
        /// resolve to the same layer, compared with ==.
        /// </summary>
        private bool IsLayerConnected(IConnection? connection, Layer objLayer)
        {
            if (connection == null)
            {
                return false;
            }
            // Sub-layers are used mostly for track/track connection
            var layerId = ClassIds.GetSubClassId(connection.TagData);
            return Board.Layers.TryGetLayerById((int)layerId) == objLayer;
        }

        private bool IsLayerConnected(object connectedObject, IConnection? connection, Layer layer)
        {
            // This uses the same source/destination walk as ShouldUseThremalPad. A connection
            // that matches neither end ends the walk with false.
            while (connection != null)
            {
                // The layer is checked before the walk direction is chosen, so even the link that
                // ends the walk can report a connection.
                if (IsLayerConnected(connection, layer))
                {
                    return true;
                }
                if (connection.Source == connectedObject)
                {
                    connection = connection.SourceNext;
                }
                else if (connection.Destination == connectedObject)
                {
                    connection = connection.DestinationNext;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        // Execute the suppression of the unconnected layers
        private bool IsUnusedObjectSuppression(object obj, IConnection? connections, Layer layer)
        {
            // Pins are dropped on a layer with pin suppression when none of their connections lies
            // on that layer.
            if (layer.UnusedPinSuppression && obj is NetPin && !IsLayerConnected(obj, connections, layer))
            {
                return true;
            }
            // Vias follow the same rule under the layer's via suppression flag; other object types
            // are never suppressed here.
            if (layer.UnusedViaSuppression && obj is PlacedVia && !IsLayerConnected(obj, connections, layer))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Picks the pad to write on one design layer: thermal or anti on negative planes, regular
        /// elsewhere. Missing pads, missing stacks and suppressed layers write nothing. The
        /// caller's pad type is restored at the end.
        /// </summary>
        private void WriteDesignLayer(StreamWriter writer, ref State state, object obj, IConnection? connections, PadStack? padStack, PadDesignLayer? designLayer)
        {
            if (designLayer == null || padStack == null)
            {
                return;
            }
            var oldPadType = state.PadType;
            var layer = Board.Layers.GetLayerById(designLayer.Id + padStack.StartLayer);
            PadLayerInfo? layerInfo;
            // The thermal pad is used only when one exists and the object touches a negative plane
            // shape. Otherwise the anti-pad is used.
            if (ShouldUseAntiPad(designLayer, layer))
            {
                if (designLayer.ThermalPad != null && obj != null && ShouldUseThremalPad(obj, connections))
                {
                    state.PadType = "THERMAL";
                    layerInfo = designLayer.ThermalPad;
                }
                else
                {
                    state.PadType = "ANTI";
                    layerInfo = designLayer.AntiPad;
                }
            }
            else
            {
                layerInfo = designLayer.RegularPad;
                if (layerInfo == null)
                {
                    return;
                }
                // Suppression is checked only for regular pads and only when the pad stack enables
                // it.
                if (padStack.SuppressUnConnectedInternalPads && IsUnusedObjectSuppression(obj, connections, layer))
                {
                    return;
                }
            }

            PrepareMechanicalOverrides(ref state, layerInfo);
            // Sets the flash name for every geometry, not only the symbol and flash cases that
            // PrepareMechanicalOverrides handles.
            state.FlashName = layerInfo?.FlashSymbolName;
            WritePadLayer(writer, ref state, layerInfo);
            state.FlashName = null;
            // Restoring the pad type keeps "THERMAL" or "ANTI" from leaking into the next design
            // layer of the same pin.
            state.PadType = oldPadType;
        }

        /// <summary>
        /// Footprint graphics belong to no net, so the net field is cleared before the walk.
        /// </summary>
        private void WriteFootprintGraphics(StreamWriter writer, ref State state)
        {
            state.NetName = null;
            var footprint = Board.Footprints;
            while (footprint != null)
            {
                WriteFootprintGraphics(writer, ref state, footprint);

                footprint = SetNext(footprint, ref state);
            }
        }

        /// <summary>
        /// Walks the placed components of one footprint in list order.
        /// </summary>
        private void WritePlaceComponentsGraphics(StreamWriter writer, ref State state, Footprint? footprint)
        {
            var placedComponent = footprint?.PlacedComponent;
            while (placedComponent != null)
            {
                WritePlaceComponentGraphics(writer, ref state, placedComponent);
                placedComponent = SetNext(placedComponent, ref state);
            }
        }

        /// <summary>
        /// Polygons, shapes and texts each advance the major number per object.
        /// </summary>
        private void WritePlaceComponentGraphicsExtra(StreamWriter writer, ref State state, PlacedComponent placedComponent)
        {
            WritePlaceComponentPolygons(writer, ref state, placedComponent);
            WriteShapes(writer, ref state, placedComponent.ShapeObject, ObjTypeShape);
            WriteTexts(writer, ref state, placedComponent.TextObject);
        }

        /// <summary>
        /// The reference designator is set only while this component's graphics are written, so the
        /// symbol header names it.
        /// </summary>
        private void WritePlaceComponentGraphics(StreamWriter writer, ref State state, PlacedComponent placedComponent)
        {
            state.RefDes = placedComponent.RefDes;
            WritePlacedComponentExtraGraphics(writer, ref state, placedComponent);
            state.RefDes = null;
        }

        /// <summary>
        /// Each polygon object gets its own major number and a minor counter starting at 1, with
        /// the name ObjTypePolygon.
        /// </summary>
        private void WritePlaceComponentPolygons(StreamWriter writer, ref State state, PlacedComponent placedComponent)
        {
            var graphObject = placedComponent.GraphObject;
            while (graphObject != null)
            {
                var recordTagMinor = 1;
                WriteGraphObject(writer, ref state, graphObject, graphObject.TagData, ref recordTagMinor, 0, ObjTypePolygon);
                graphObject = SetNext(graphObject, ref state);
                state.RecordTagMajor++;
            }
        }

        /// <summary>
        /// Loads the pin's location, angles, mirroring, pad stack and drill into State, writes the
        /// pad stack and texts, then resets every field it set. The pad type is restored rather
        /// than cleared.
        /// </summary>
        private void WriteNetPinCore(StreamWriter writer, ref State state, NetPin netPin)
        {
            var oldPadType = state.PadType;
            state.PadType = "REGULAR";
            var placedPin = netPin.PlacedPin;
            if (placedPin != null)
            {
                state.RefDes = netPin.PlacedComponent?.RefDes;
                // The pin location is both the transform origin for pad geometry and the pin X/Y
                // written in the footer.
                var pinLocation = CalcPinLocation(netPin);
                state.ObjectLocation = pinLocation;
                state.PinLocation = pinLocation;
                state.ObjectAngle = netPin.PlacedComponent?.Angle ?? 0;
                state.SubObjectAngle = placedPin.Angle;
                state.ObjectMirrored = netPin.PlacedComponent?.Mirrored ?? false;
                state.PadStackName = placedPin.PadStack?.Name;
                // The drill offset is rotated with the component and pin angles and moved to the
                // pin location, so the drill fields are board coordinates.
                if (placedPin.PadStack != null && placedPin.PadStack.DrillInfo.DrillShape != 0)
                {
                    var drilInfoOffset = new Point(placedPin.PadStack.DrillInfo.DrillOffsetX, placedPin.PadStack.DrillInfo.DrillOffsetY);
                    RotateAndOffsetPoint(ref state, ref drilInfoOffset);
                    state.DrillHoleX = FormatCoord(drilInfoOffset.X);
                    state.DrillHoleY = FormatCoord(drilInfoOffset.Y);
                }
            }
            state.ClassName = GetClassName(netPin.TagData);
            state.PinNumber = GetPinNumber(netPin);
            state.PinName = GetPinName(netPin);
            // PinType was cleared by the previous pin, so the value normally comes from the pin's
            // own name.
            state.PinType = GetPinType(ref state, netPin);
            WriteNetPinInner(writer, ref state, netPin, WriteMaskLayer, WriteDesignLayer);
            state.PadType = oldPadType;
            state.RefDes = null;
            state.ObjectLocation = null;
            state.PinLocation = null;
            state.ObjectAngle = 0;
            state.SubObjectAngle = 0;
            state.ObjectMirrored = false;
            state.PadStackName = null;
            state.DrillHoleX = null;
            state.DrillHoleY = null;
            state.ClassName = null;
            state.SubClassName = null;
            state.PinNumber = null;
            state.PinName = null;
            state.PinType = null;
        }

        /// <summary>
        /// A null component clears both fields.
        /// </summary>
        private void SetFootprintAndResDes(ref State state, PlacedComponent? placedComponent)
        {
            state.Footprint = placedComponent?.Footprint;
            state.RefDes = placedComponent?.RefDes;
        }
        private void ResetFootprintAndResDes(ref State state)
        {
            state.Footprint = null;
            state.RefDes = null;
        }

        /// <summary>
        /// Objects that do not implement IPackageHeight get null heights, which write nothing.
        /// </summary>
        private void SetPackageHeight(ref State state, GraphObject graphObject)
        {
            state.PackageHeightMin = FormatPackageHeight((graphObject as IPackageHeight)?.PackageHeightMin);
            state.PackageHeightMax = FormatPackageHeight((graphObject as IPackageHeight)?.PackageHeightMax);
        }

        private void ResetPackageHeight(ref State state)
        {
            state.PackageHeightMin = null;
            state.PackageHeightMax = null;
        }

        /// <summary>
        /// Writes a non-pin net object. Shapes, connect lines and other graph objects each take one
        /// major number. The tests run in this order, so Shape and CLine reach their own writers
        /// first.
        /// </summary>
        private void WriteNetObject(StreamWriter writer, ref State state, BaseObject netObj)
        {
            if (netObj is Shape shape)
            {
                WriteNetShape(writer, ref state, shape);
                state.RecordTagMajor += 1;
                return; //continue
            }

            if (netObj is CLine cLine)
            {
                WriteNetCLine(writer, ref state, cLine);
                state.RecordTagMajor += 1;
                return; //continue
            }

            if (netObj is GraphObject graphObject)
            {
                WriteNetGraphObject(writer, ref state, graphObject);
                state.RecordTagMajor += 1;
                return; //continue
            }

            if (netObj is PlacedVia placedVia)
            {
                // Vias advance the major number only through their pad layers, not here.
                WritePlacedVia(writer, ref state, placedVia);
                return; //continue
            }

            // Any other object type throws and ends the export.
            throw new NotImplementedException($"WriteNetObject object is not implemented for {netObj}");
        }

        /// <summary>
        /// Exports every net in board order, then the default net last.
        /// </summary>
        private void ExportNets(StreamWriter writer, ref State state)
        {
            foreach (var net in Board.Nets)
            {
                ExportNet(writer, ref state, net);
            }
            ExportNet(writer, ref state, Board.DefaultNet);
        }

        /// <summary>
        /// A null object list is treated as empty. ObjectId is set per object before it is written,
        /// and both net fields are cleared afterwards.
        /// </summary>
        private void ExportNet(StreamWriter writer, ref State state, Net net)
        {
            state.NetName = net.Name;
            foreach (var netObj in net.NetObjects ?? new List<BaseObject?>())
            {
                state.ObjectId = netObj?.ObjectId ?? null;
                if (netObj is NetPin netPin)
                {
                    // NetPoint objects fall through without output or any change to the counters.
                    WriteNetPin(writer, ref state, netPin);
                }
                else if (netObj is NetPoint)
                {
                    // Net points produce no output
                }
                else
                {
                    WriteNetObject(writer, ref state, netObj);
                }
            }
            state.ObjectId = null;
            state.NetName = null;
        }

        /// <summary>
        /// Writes one graphic symbol record with its name, code, location and size, then advances
        /// the major number. Null writes nothing.
        /// </summary>
        private void WriteGraphicSymbol(StreamWriter writer, ref State state, GraphicSymbol? symbol)
        {
            if (symbol == null)
            {
                return;
            }
            WriteObjectHeader(writer, ref state, symbol.TagData, 1, -1);
            writer.Write(GetGraphicDataName(ref state, symbol.Symbol));
            writer.Write('!'); // DBID_GraphicDataNamePad
            writer.Write((int)symbol.Symbol);
            writer.Write('!'); // DBID_GraphicDataNamePad
            writer.Write(FormatCoord(symbol.Location.X));
            writer.Write('!'); // DBID_GraphicDataPosX1
            writer.Write(FormatCoord(symbol.Location.Y));
            writer.Write('!'); // DBID_GraphicDataPosY1
            writer.Write(FormatCoord(symbol.Width));
            writer.Write('!'); // DBID_GraphicDataPosX2
            writer.Write(FormatCoord(symbol.Height));
            writer.Write('!'); // DBID_GraphicDataPosY2
            writer.Write("0");
            writer.Write('!'); // DBID_TimeStamp8
            writer.Write('!'); // DBID_PkgRef8
            writer.Write('!'); // DBID_ElementParent8
            WriteEmptyGraphic8910AndFooter(writer, ref state);
            state.RecordTagMajor++;
        }

        /// <summary>
        /// Walks a graphic symbol chain; each symbol advances the major number inside
        /// WriteGraphicSymbol.
        /// </summary>
        private void WriteGraphicSymbols(StreamWriter writer, ref State state, GraphicSymbol? symbol)
        {
            while (symbol != null)
            {
                WriteGraphicSymbol(writer, ref state, symbol);
                symbol = SetNext(symbol, ref state);
            }
        }

        /// <summary>
        /// Writes no records. It only advances the major counter by the plan line count from
        /// outputFixup, or by zero without one.
        /// </summary>
        private void WritePlan(StreamWriter writer, ref State state)
        {
            state.RecordTagMajor += outputFixup?.PlanLineCount ?? 0;
        }
        /// <summary>
        /// Like WritePlan, this moves only the counter, by the plan shape count.
        /// </summary>
        private void WritePlanShape(StreamWriter writer, ref State state)
        {
            state.RecordTagMajor += outputFixup?.PlanShapeCount ?? 0;
        }

        /// <summary>
        /// The order here fixes the numbering after the nets: plan counter, board extras,
        /// mechanical pads, then footprint graphics.
        /// </summary>
        private void WriteFootprints(StreamWriter writer, ref State state)
        {
            state.NetName = null;
            WritePlan(writer, ref state); // To make compatible with Melnotro
            WriteExtraGraphics(writer, ref state);
            WriteMechanicalFootprintPads(writer, ref state);
            WriteFootprintGraphics(writer, ref state);
        }

        /// <summary>
        /// The pad offset is rotated and mirrored with the object and moved to its location.
        /// </summary>
        private Point ApplyPadOffset(ref State state, PadLayerInfo layerInfo)
        {
            var point = new Point(layerInfo.OffsetX, layerInfo.OffsetY);
            RotateAndOffsetPoint(ref state, ref point);
            return point;
        }

        /// <summary>
        /// Maps a geometry to its text name; null yields null. Oblong names are swapped at 90000
        /// and 270000 in step with WriteGraphicDataNumber, and an unlisted geometry throws.
        /// </summary>
        private string? GetGraphicDataName(ref State state, SymbolType? geometry)
        {
            if (!geometry.HasValue)
            {
                return null;
            }

            switch (geometry)
            {
                case SymbolType.None:
                    return "NULL";
                case SymbolType.Circle:
                    return "CIRCLE";
                case SymbolType.Square:
                    return "SQUARE";
                case SymbolType.Rectangle:
                    return ShapeNameRectangle;
                case SymbolType.OblongX:
                    {
                        var angle = GetPadAngle(state);
                        if (angle == 90000 || angle == 270000)
                        {
                            return "OBLONG_Y";
                        }
                        else
                        {
                            return "OBLONG_X";
                        }
                    }
                case SymbolType.OblongY:
                    {
                        var angle = GetPadAngle(state);
                        if (angle == 90000 || angle == 270000)
                        {
                            return "OBLONG_X";
                        }
                        else
                        {
                            return "OBLONG_Y";
                        }
                    }
                case SymbolType.Diamond:
                    return "DIAMOND";
                case SymbolType.Triangle:
                    return "TRIANGLE_1";
                case SymbolType.HexagonX:
                    return "HEXAGON_X";
                case SymbolType.HexagonY:
                    return "HEXAGON_Y";
                case SymbolType.Octagon:
                    return "OCTAGON";
                case SymbolType.Cross:
                    return "CROSS";
                case SymbolType.RoundedRect:
                    return "ROUNDED_RECT";
                case SymbolType.ChamferedRect:
                    return "CHAMFERED_RECT";
                default:
                    throw new NotImplementedException($"Unknown symbol {geometry} in {nameof(GetGraphicDataName)}");
            }
        }

        /// <summary>
        /// Mask types map to fixed sub-class names, with top and bottom exchanged for mirrored
        /// objects. Custom layers use their own name, and an unknown type throws.
        /// </summary>
        private string? GetSubClassNameFromMaskLayerType(ref State state, PadStack? padStack, PadMaskLayer layer)
        {
            switch (layer.LayerType)
            {
                case MaskLayerType.SolderMaskTop:
                    if (state.ObjectMirrored)
                    {
                        return "SOLDERMASK_BOTTOM";
                    }
                    return "SOLDERMASK_TOP";

                case MaskLayerType.SolderMaskBottom:
                    if (state.ObjectMirrored)
                    {
                        return "SOLDERMASK_TOP";
                    }
                    return "SOLDERMASK_BOTTOM";

                case MaskLayerType.PasteMaskTop:
                    if (state.ObjectMirrored)
                    {
                        return "PASTEMASK_BOTTOM";
                    }
                    return "PASTEMASK_TOP";

                case MaskLayerType.PasteMaskBottom:
                    if (state.ObjectMirrored)
                    {
                        return "PASTEMASK_TOP";
                    }
                    return "PASTEMASK_BOTTOM";

                case MaskLayerType.FilmMaskTop:
                    if (state.ObjectMirrored)
                    {
                        return "FILMMASKBOTTOM";
                    }
                    return "FILMMASKTOP";

                case MaskLayerType.FilmMaskBottom:
                    if (state.ObjectMirrored)
                    {
                        return "FILMMASKTOP";
                    }
                    return "FILMMASKBOTTOM";

                case MaskLayerType.CoverlayTop:
                    if (state.ObjectMirrored)
                    {
                        return "COVERLAY_BOTTOM";
                    }
                    return "COVERLAY_TOP";

                case MaskLayerType.CoverlayBottom:
                    if (state.ObjectMirrored)
                    {
                        return "COVERLAY_TOP";
                    }
                    return "COVERLAY_BOTTOM";

                case MaskLayerType.Custom:
                    return layer.Name;

                default:
                    throw new NotImplementedException($"Unknown layerType {layer.LayerType}");
            }
        }


        /// <summary>
        /// Maps each pin type to its text value; an unlisted value throws.
        /// </summary>
        private string GetPinType(PinType pinType)
        {
            switch (pinType)
            {
                case PinType.Unspec:
                    return "UNSPEC";

                case PinType.Power:
                    return "POWER";

                case PinType.Ground:
                    return "GROUND";

                case PinType.In:
                    return "IN";

                case PinType.Out:
                    return "OUT";

                case PinType.BI:
                    return "BI";

                case PinType.NC:
                    return "NC";

                case PinType.Tri:
                    return "TRI";

                case PinType.Oca:
                    return "OCA";

                case PinType.Ocl:
                    return "OCL";

                default:
                    throw new NotImplementedException($"Unknown pinType {pinType}");
            };
        }

        /// <summary>
        /// Null stays null. Otherwise the value is divided by Scale, formatted with the invariant
        /// culture so the decimal point is always '.', and given the unit suffix.
        /// </summary>
        private string? FormatPackageHeight(int? packageHeight)
        {
            if (!packageHeight.HasValue)
            {
                return null;
            }
            return AddUnitSuffix(((double)packageHeight.Value / Scale).ToString(CultureInfo.InvariantCulture));
        }

        // Delegates are used to simplify the output comparers between Allegro and Melnotro
        protected delegate void WriteDesignLayerDelegate(StreamWriter writer, ref State state, object obj,
            IConnection? connections, PadStack? padStack, PadDesignLayer? designLayer);
        /// <summary>
        /// Passing the mask writer as a delegate lets the static mask-layer walkers call the
        /// instance writer chosen by the caller.
        /// </summary>
        protected delegate void WriteMaskLayerDelegate(StreamWriter writer, ref State state, object obj,
            IConnection? connections, PadStack? padStack, PadMaskLayer maskLayer);
    }
}
