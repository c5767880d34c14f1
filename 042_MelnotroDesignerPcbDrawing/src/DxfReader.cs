/*
 * Reads a DXF file through the Teigha database API and turns its model-space drawing into native
 * drawing document items. ReadDocument loads the file into the shared database field.
 * ReadAndTranslateToNativeObjects then opens a transaction, collects the text styles and every
 * model-space object with block references expanded recursively, keeps only lines, text, circles,
 * arcs, polylines, multiline text and splines, and converts each through a type-specific method
 * that scales DXF units to points and adds a block offset. Every converter lowers the shared
 * minXCoord and minYCoord fields, and if either ends negative all finished items are shifted so
 * none lies below zero. Splines are rebuilt as OCC NURBS curves and flattened into straight line
 * pieces.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.PcbDrawing.Contracts;
using Melnotro.Designer.PcbDrawing.Implementation.Editing.Items.Geometry.Region;
using Melnotro.Designer.PcbDrawing.Implementation.Extensions;
using System.Runtime.InteropServices;
using System.ComponentModel.Composition;
using System;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using OccProxy;
using FontStyle = Melnotro.Designer.PcbDrawing.Contracts.FontStyle;
using VerticalAlignment = Melnotro.Designer.PcbDrawing.Contracts.VerticalAlignment;
using HorizontalAlignment = Melnotro.Designer.PcbDrawing.Contracts.HorizontalAlignment;

namespace Melnotro.Designer.PcbDrawing
{
    public partial class DxfReader : IDisposable
    {
        /// <summary>
        /// Stored by ReadAndTranslateToNativeObjects; the converters take the document as a
        /// parameter and do not read this field.
        /// </summary>
        private DrawingDocument document;

        /// <summary>
        /// Starts at the default 0.0 and is only ever lowered with Math.Min, so after conversion it
        /// holds either 0 or the most negative X reached, in points after scaling and block offset.
        /// </summary>
        private double minXCoord; // Uninitialized minimum coordinate of all dxf graphical elements. It is used to move all translated document items to be on the sheet.
        /// <summary>
        /// Tracked the same way for Y; circles, arcs and texts add their lowest extent (center
        /// minus radius, or rect top) rather than a single point.
        /// </summary>
        private double minYCoord; // Uninitialized minimum coordinate of all dxf graphical elements. It is used to move all translated document items to be on the sheet.

        /// <summary>
        /// Filled by MEF composition through the Import attribute; read only by
        /// DxfHeightToFontSize.
        /// </summary>
        [Import]
        private IMeasurementUnitsService measurementUnitsService;
        /// <summary>
        /// Replaced on each ReadAndTranslateToNativeObjects call; every unit, line width and font
        /// conversion reads it, so the converters require that call to have happened first.
        /// </summary>
        private DxfImportSettings importSettings;
        /// <summary>
        /// Also composed by MEF; it receives the progress reports during conversion and fitting.
        /// </summary>
        [Import]
        private IUiService uiService;

        /// <summary>
        /// Compared against in CompleteArcInitialization, so that a zero-length vector, whose
        /// normalization would divide by a zero length, is never normalized.
        /// </summary>
        private readonly Vector zeroVector = new Vector(0, 0);

        /// <summary>
        /// Start reading DXF object
        /// </summary>
        public bool ReadDocument(string dxfFileName)
        {
            // Any exception from creating the database or reading the file is caught, so a bad
            // path or malformed file yields false instead of throwing.
            try
            {
                // The database is created empty and filled from the file below.
                // GetDatabaseSettings and ReadAndTranslateToNativeObjects use it, so
                // they need a successful ReadDocument first.
                database = new Database(false, false);
                database.DxfIn(dxfFileName, "");
                return true;
            }
            catch
            {
                // Clearing the field leaves no partly read database behind for the later calls or
                // for Dispose.
                database = null;
                return false;
            }
        }

        /// <summary>
        /// Exposes only the drawing's insertion units value; it does not touch importSettings, and
        /// conversion later scales solely by importSettings.PointsPerUnit.
        /// </summary>
        public DxfDatabaseSettings GetDatabaseSettings()
        {
            return new DxfDatabaseSettings()
            {
                Units = database.Insunits
            };
        }

        /// <summary>
        /// Begin conversion from DXF notation to Native drafting entities
        /// </summary>
        public IEnumerable<DrawingDocumentItem> ReadAndTranslateToNativeObjects(DrawingDocument document, DxfImportSettings importSettings, UiProgressData progressData)
        {
            // Both fields are overwritten on each call and read by the converters below.
            this.document = document;
            this.importSettings = importSettings;

            TransactionManager tm = database.TransactionManager;
            // The transaction spans all opening and conversion; every object is obtained through
            // tm.GetObject in read mode.
            using (Transaction t = tm.StartTransaction())
            using (SymbolTable symbolTable = tm.GetObject(database.TextStyleTableId, OpenMode.ForRead) as SymbolTable)
            {
                // Keyed by ObjectId so DxfFontStyleToNative can look up each text's TextStyleId
                // directly.
                Dictionary<ObjectId, DBObject> symbolStyles = new Dictionary<ObjectId, DBObject>();

                DxfStylesToDictionary(tm, symbolTable, symbolStyles);

                IEnumerable<DrawingDocumentItem> documentItems = null;

                // A list of every model-space object, block contents included; being a list, it
                // can be enumerated again for disposal in the finally block.
                var dxfObjects = GetAllDxfObjects();

                try
                {
                    // Only the seven supported entity types reach conversion.
                    // DxfObjectsToNativeObjects returns an already built list, which matters
                    // because every source object is disposed right afterwards.
                    documentItems = DxfObjectsToNativeObjects(dxfObjects.Where(IsAppropriateObject), document, symbolStyles, progressData);
                }
                finally
                {
                    // Runs even if conversion throws, and disposes all gathered objects, including
                    // those the filter skipped, then the style records.
                    dxfObjects.ToList().ForEach(o => o.Dispose());
                    symbolStyles.Values.ToList().ForEach(s => s.Dispose());
                }

                return documentItems;
            }
        }

        /// <summary>
        /// Drops Z; the native geometry is two-dimensional.
        /// </summary>
        private static Point DxfPointToNative(Point3d dxfPoint)
        {
            return new Point(dxfPoint.X, dxfPoint.Y);
        }

        /// <summary>
        /// Keeps Z so control points keep their full position on the OCC curve.
        /// </summary>
        private static global::OccProxy.Point3D DxfPointToOcc(Point3d dxfPoint3d)
        {
            return new global::OccProxy.Point3D(dxfPoint3d.X, dxfPoint3d.Y, dxfPoint3d.Z);
        }

        private static Point3d OccPointToDxf(global::OccProxy.Point3D occPoint3D)
        {
            return new Point3d(occPoint3D.X(), occPoint3D.Y(), occPoint3D.Z());
        }

        /// <summary>
        /// Bisects the parameter range until each piece is short enough. A piece stops when its
        /// chord and the distance from its start to its middle are both below 10^-precision, or
        /// its parameter span is under 0.05. With precision 3, both under 0.001 end the split.
        /// </summary>
        private static Point3d[] GetSplinePoints(CSpline splineCurve, double domainStart, double domainEnd, int precision)
        {
            var evalStart = GetSplinePointFromDomainParameter(splineCurve, domainStart);
            var evalEnd = GetSplinePointFromDomainParameter(splineCurve, domainEnd);
            var distStartEnd = evalStart.DistanceTo(evalEnd);
            // With precision 2 this is 0.01; a larger document precision means a smaller tolerance
            // and more pieces.
            var requiredPrecision = Math.Pow(10, -precision);

            var domainMiddle = (domainStart + domainEnd) / 2;
            var evalMiddle = GetSplinePointFromDomainParameter(splineCurve, domainMiddle);

            // Both distances must be small, so a closed loop whose ends meet still splits because
            // its middle lies far away. The span test bounds recursion: on a domain of length 1
            // the pieces shrink to 0.5, 0.25, 0.125, 0.0625 and 0.03125, so at most 32 pieces and
            // 33 points return even for a curve that never passes the distance test.
            if ((distStartEnd < requiredPrecision && evalStart.DistanceTo(evalMiddle) < requiredPrecision) || (domainEnd - domainStart) < 0.05)
                return [evalStart, evalEnd];
            var firstHalf = GetSplinePoints(splineCurve, domainStart, domainMiddle, precision);
            var secondHalf = GetSplinePoints(splineCurve, domainMiddle, domainEnd, precision);
            // The shared middle point ends one half and starts the next; Distinct removes such
            // repeats so consecutive points form the pieces.
            return firstHalf.Concat(secondHalf).Distinct().ToArray();
        }

        private static Point3d GetSplinePointFromDomainParameter(CSpline splineGenerated, double domainStart)
        {
            var points = new Point3D();
            // Evaluate writes the curve point for the given parameter into the passed Point3D,
            // which is then turned into a Teigha point.
            splineGenerated.Evaluate(domainStart, points);

            return OccPointToDxf(points);
        }

        /// <summary>
        /// Copy all DXF styles to dictionary where key is an Id and value is DBObject
        /// </summary>
        private void DxfStylesToDictionary(TransactionManager tm, SymbolTable symbolTable, Dictionary<ObjectId, DBObject> symbolStyles)
        {
            // Iterating the text style table yields record ids; each record is opened for read and
            // stays open until ReadAndTranslateToNativeObjects disposes it.
            foreach (ObjectId styleId in symbolTable)
            {
                // Skips an id already stored, so a repeated id does not make Add throw.
                if (!symbolStyles.ContainsKey(styleId))
                    symbolStyles.Add(styleId, tm.GetObject(styleId, OpenMode.ForRead));
            }
        }

        /// <summary>
        /// Starts from the model space record only; other block records are reached just through
        /// references found inside it.
        /// </summary>
        private IEnumerable<DBObject> GetAllDxfObjects()
        {
            var transactionManager = database.TransactionManager;
            var result = new List<DBObject>();

            // The table and model space record are disposed after the walk, while the collected
            // objects stay open for the caller.
            using (var table = (BlockTable)transactionManager.GetObject(database.BlockTableId, OpenMode.ForRead))
            using (var record = transactionManager.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
            {
                result.AddRange(ExplodeBlock(record, transactionManager));
            }

            return result;
        }

        private List<DBObject> ExplodeBlock(BlockTableRecord record, TransactionManager tm)
        {
            var result = new List<DBObject>();

            // Each INSERT is replaced by the contents of the record it references, recursively, so
            // nested references flatten to their leaf entities and the reference object itself is
            // not added.
            foreach (var objectId in record)
            {
                if (IsBlockReferenceObject(objectId))
                {
                    using (var blockReference = (BlockReference)tm.GetObject(objectId, OpenMode.ForRead))
                    using (var blockRecord = tm.GetObject(blockReference.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord)
                    {
                        result.AddRange(ExplodeBlock(blockRecord, tm));
                        // Skips the Add below so the reference gives way to its block's contents.
                        continue;
                    }
                }

                result.Add(tm.GetObject(objectId, OpenMode.ForRead));
            }

            return result;
        }

        /// <summary>
        /// Returns the first reference id the record reports, opened for read, or null when it
        /// reports none; the caller disposes it.
        /// </summary>
        private BlockReference GetBlockReference(BlockTableRecord record)
        {
            var blockReferences = record.GetBlockReferenceIds(true, false);
            if (blockReferences.Count > 0)
            {
                var dBObject = database.TransactionManager.GetObject(blockReferences[0], OpenMode.ForRead);

                return (BlockReference)dBObject;
            }
            else return null;
        }
        private bool IsAppropriateObject(DBObject obj)
        {
            // Block references never reach this test because ExplodeBlock already replaced them;
            // every other type is dropped from conversion.
            if (obj is Line ||
                obj is DBText ||
                obj is Circle ||
                obj is Polyline ||
                obj is MText ||
                obj is Arc ||
                obj is Spline)
                return true;
            else return false;
        }

        private bool IsBlockReferenceObject(ObjectId objId)
        {
            // INSERT is the DXF entity name for a block reference.
            return objId.ObjectClass.DxfName == "INSERT";
        }

        /// <summary>
        /// Mass conversion from dxf thing to native drafting entities
        /// </summary>
        private IEnumerable<DrawingDocumentItem> DxfObjectsToNativeObjects(IEnumerable<DBObject> dxfObjects, DrawingDocument document, Dictionary<ObjectId, DBObject> symbolStyles, UiProgressData progressData)
        {
            List<DrawingDocumentItem> result = new List<DrawingDocumentItem>();

            var i = 0;
            // Count enumerates the filtered sequence once more to get the total used in progress
            // reports.
            var dxfObjectCount = dxfObjects.Count();

            foreach (DBObject dbObj in dxfObjects)
            {
                // Non-entity objects and invisible entities are skipped without a progress report,
                // so the reported index can end below the total.
                if (dbObj is Entity entity)
                {
                    if (!entity.Visible)
                        continue;

                    //Get offset from block
                    Vector blockOffs = GetBlockOffset(entity);

                    // Try to cast it to appropriate classes and perform the appropriate actions
                    switch (entity)
                    {
                        case Line line:
                            result.Add(DxfLineToNative(line, document, blockOffs));
                            break;
                        case DBText dbText:
                            result.Add(DxfTextToNative(dbText, document, symbolStyles, blockOffs));
                            break;
                        case Circle circle:
                            result.Add(DxfCircleToNative(circle, document, blockOffs));
                            break;
                        case Arc arc:
                            result.Add(DxfArcToNative(arc, document, blockOffs));
                            break;
                        case Polyline polyline:
                            // Closed polylines become one region built from line and arc segments;
                            // open ones become separate straight lines between consecutive
                            // vertices.
                            if (polyline.Closed)
                                result.Add(DxfPolylineToNativeRegion(polyline, document, blockOffs));
                            else
                            {
                                result.AddRange(DxfPolylineToNativeLines(polyline, document, blockOffs));
                            }
                            break;
                        case MText mText:
                            result.Add(DxfMTextToNative(mText, document, symbolStyles, blockOffs));
                            break;
                        case Spline spline:
                            result.AddRange(DxfSplineToNative(document, spline, blockOffs));
                            break;
                    }

                    uiService.ReportProgress(progressData, "Processing entities... ", dxfObjectCount, ++i);
                }
            }

            //If there are elements located with negative coordinates we may fix it by some offset
            if (minXCoord < 0.0 || minYCoord < 0.0)
            {
                var offs = new Vector(System.Math.Abs(System.Math.Min(minXCoord, 0.0)), System.Math.Abs(System.Math.Min(minYCoord, 0.0)));
                i = 0;
                dxfObjectCount = result.Count;
                foreach (var item in result)
                {
                    uiService.ReportProgress(progressData, "Fitting graphical objects... ", dxfObjectCount, ++i);
                    // Shifts each item in place; the min fields are not updated afterwards.
                    FitDrawingItem(item, offs);
                }
            }

            return result;
        }

        private IEnumerable<LineDocumentItem> DxfSplineToNative(DrawingDocument document, Spline spline, Vector blockOffs)
        {
            // Control points are taken as given, repeats included; the distinct count only chooses
            // which path builds the lines.
            var splinePoints = spline.NurbsData.GetControlPoints().Cast<Point3d>();
            var splineDistinctPoints = splinePoints.Distinct().ToArray();

            // More than two distinct control points build a real curve; with two or fewer, one
            // straight line from the first to the last distinct point replaces the spline.
            return splineDistinctPoints.Length > 2
                ? GetSplineLines(spline, splinePoints, document, blockOffs)
                : [GetSingleLine(document, spline, blockOffs, splineDistinctPoints)];
        }

        private List<LineDocumentItem> GetSplineLines(Spline spline, IEnumerable<Point3d> controlPoints,
            DrawingDocument document, Vector blockOffs)
        {
            NurbsData nurbsData = spline.NurbsData;
            Teigha.Geometry.DoubleCollection dblCol = nurbsData.GetWeights();
            // An empty weight collection is passed on as null instead of an empty list.
            OccProxy.DoubleList weights = dblCol.Count > 0 ? new OccProxy.DoubleList(dblCol.Cast<double>().ToList()) : null;
            IEnumerable<double> knots = nurbsData.GetKnots().Cast<double>();
            // Splits the knot vector into distinct values and their multiplicities. Example: knots
            // 0,0,0,1,2,2,2 give values 0,1,2 and multiplicities 3,1,3.
            var knotGroups = knots.GroupBy(x => x);
            OccProxy.DoubleList knotValues = new OccProxy.DoubleList(knotGroups.Select(g => g.Key).ToList());
            OccProxy.LongList multiplicites = new OccProxy.LongList(knotGroups.Select(g => g.Count()).ToList());
            OccProxy.PointList occControlPoints = new OccProxy.PointList(controlPoints.Select(DxfPointToOcc).ToList());

            Point3d[] splinePoints;
            using (var splineGenerated = new CSpline())
            {
                // The OCC curve is rebuilt from the same rationality, degree, control points,
                // weights and knots.
                splineGenerated.NewNurbsCurve(2, nurbsData.Rational, nurbsData.Degree, occControlPoints, weights, knotValues, 
                    multiplicites);
                // The evaluated range runs from the knot at index Degree to the knot at index
                // Count - Degree - 1. For degree 2 and knots 0,0,0,1,2,2,2 that is index 2 (value
                // 0) to index 4 (value 2).
                var domainStart = knots.ElementAt(nurbsData.Degree);
                var domainEnd = knots.ElementAt(knots.Count() - nurbsData.Degree - 1);
                splinePoints = GetSplinePoints(splineGenerated, domainStart, domainEnd,
                    document.DocumentOptions.PrimaryNominalPrecision);
            }

            var splineLines = new List<LineDocumentItem>();
            // Each consecutive pair of flattened points becomes one line, so n points give n - 1
            // lines.
            for (var i = 1; i < splinePoints.Length; i++)
            {
                // A temporary Line, never added to the database, lets DxfLineToNative apply unit
                // scaling, block offset and min tracking exactly as for real lines.
                Line line = new Line()
                {
                    Color = spline.Color,
                    StartPoint = splinePoints[i - 1],
                    EndPoint = splinePoints[i]
                };
                splineLines.Add(DxfLineToNative(line, document, blockOffs));
            }

            return splineLines;
        }

        private LineDocumentItem GetSingleLine(DrawingDocument document, Spline spline, Vector blockOffs, Point3d[] splineDistinctPoints)
        {
            // With a single distinct point both ends coincide and the line has zero length.
            Line line = new Line()
            {
                Color = spline.Color,
                StartPoint = splineDistinctPoints[0],
                EndPoint = splineDistinctPoints[splineDistinctPoints.Length - 1]
            };

            return DxfLineToNative(line, document, blockOffs);
        }

        /// <summary>
        /// Get summary block offs for the entity
        /// </summary>
        private Vector GetBlockOffset(Entity entity)
        {
            // BlockId is the record that owns the entity: model space for top-level entities, or
            // the block definition for entities reached through a reference.
            ObjectId blockId = entity.BlockId;

            using (var dBObject = database.TransactionManager.GetObject(blockId, OpenMode.ForRead))
            {
                if (dBObject!=null && dBObject is BlockTableRecord blockRecord)
                {
                    using (var refBlock = GetBlockReference(blockRecord))
                    {
                        // Recursion adds the position of each enclosing reference, so an entity in
                        // a block placed at (5, 3) inside a block placed at (100, 0) gets (105, 3)
                        // plus whatever the outermost record returns.
                        if (refBlock != null)
                            // If block has a reference to position, simply get the entity offset at position, which defined via block reference point
                            return (Vector)DxfPointToNative(refBlock.Position) + GetBlockOffset(refBlock);
                        else
                            // If block doesn't have a reference to position, so get the block's minimum point
                            return (Vector)DxfPointToNative(blockRecord.Bounds.Value.MinPoint);
                    }
                }
            }

            // Reached when the owner cannot be opened as a block table record; the offset is then
            // zero.
            return new Vector();
        }

        /// <summary>
        /// Convert DXF size ammount to points
        /// </summary>
        private double DxfUnitsToPoints(double source)
        {
            // Example: with PointsPerUnit 2.5, a length of 4 becomes 10 points. The overloads
            // below apply the same factor to each coordinate separately.
            return source * importSettings.PointsPerUnit;
        }

        /// <summary>
        /// Convert DXF size ammount to points
        /// </summary>
        private Vector DxfUnitsToPoints(Vector source)
        {
            return new Vector(DxfUnitsToPoints(source.X), DxfUnitsToPoints(source.Y));
        }

        /// <summary>
        /// Convert DXF size ammount to points
        /// </summary>
        private Point DxfUnitsToPoints(Point source)
        {
            return new Point(DxfUnitsToPoints(source.X), DxfUnitsToPoints(source.Y));
        }

        /// <summary>
        /// Convert dxf LINE properties
        /// </summary>
        private LineDocumentItem DxfLineToNative(Line dxfLine, DrawingDocument document, Vector blockOffs)
        {
            LineDocumentItem prlLine = new LineDocumentItem(document);

            prlLine.LineStyle = new LineStyle();
            prlLine.LineStyle.Thickness = importSettings.DefaultLineWidth;
            prlLine.LineStyle.Color = dxfLine.Color.ColorValue.ToWpfColor();
            // Start and end are scaled first and the scaled block offset is then added; Z is
            // ignored.
            prlLine.StartPoint = DxfUnitsToPoints(new Point(dxfLine.StartPoint.X, dxfLine.StartPoint.Y)) + DxfUnitsToPoints(blockOffs);
            prlLine.EndPoint = DxfUnitsToPoints(new Point(dxfLine.EndPoint.X, dxfLine.EndPoint.Y)) + DxfUnitsToPoints(blockOffs);

            // Min tracking uses the final coordinates, so the block offset is already included.
            minXCoord = Math.Min(prlLine.StartPoint.X, minXCoord);
            minYCoord = Math.Min(prlLine.StartPoint.Y, minYCoord);

            minXCoord = Math.Min(prlLine.EndPoint.X, minXCoord);
            minYCoord = Math.Min(prlLine.EndPoint.Y, minYCoord);

            return prlLine;
        }

        /// <summary>
        /// Unlike DxfLineToNative, it expects points and offset already in points; it only adds
        /// them, colors the line and tracks the minimum.
        /// </summary>
        private LineDocumentItem CreateNativeLineFromPolySegment(Polyline dxfPoly, DrawingDocument document, Vector blockOffs, Point startPoint, Point endPoint)
        {
            LineDocumentItem prlLine = new LineDocumentItem(document);

            prlLine.LineStyle = new LineStyle();
            prlLine.LineStyle.Thickness = importSettings.DefaultLineWidth;
            prlLine.LineStyle.Color = dxfPoly.Color.ColorValue.ToWpfColor();
            prlLine.StartPoint = startPoint + blockOffs;
            prlLine.EndPoint = endPoint + blockOffs;

            minXCoord = Math.Min(prlLine.StartPoint.X, minXCoord);
            minYCoord = Math.Min(prlLine.StartPoint.Y, minYCoord);

            minXCoord = Math.Min(prlLine.EndPoint.X, minXCoord);
            minYCoord = Math.Min(prlLine.EndPoint.Y, minYCoord);

            return prlLine;
        }

        private IEnumerable<LineDocumentItem> DxfPolylineToNativeLines(Polyline dxfPoly, DrawingDocument document, Vector blockOffs)
        {
            var lines = new List<LineDocumentItem>();
            var vertexCount = dxfPoly.NumberOfVertices;
            Point? startPoint = null;
            Point? endPoint = null;
            // Each vertex after the first closes a segment with the previous one, so three
            // vertices give two lines.
            for (int i = 0; i <= vertexCount - 1; i++)
            {
                //Segment type is line
                Point pt = DxfUnitsToPoints(DxfPointToNative(dxfPoly.GetPoint3dAt(i)));

                // Remembers the first vertex, which is only used for a closing segment.
                if (startPoint == null)
                    startPoint = pt;

                if (endPoint != null)
                {
                    lines.Add(CreateNativeLineFromPolySegment(dxfPoly, document, DxfUnitsToPoints(blockOffs), endPoint.Value, pt));
                }

                endPoint = pt;
            }

            if (endPoint != null && startPoint != null && dxfPoly.Closed)
            {
                lines.Add(CreateNativeLineFromPolySegment(dxfPoly, document, DxfUnitsToPoints(blockOffs), startPoint.Value, endPoint.Value));
            }

            return lines;
        }

        private DrawingDocumentItem DxfPolylineToNativeRegion(Polyline dxfPoly, DrawingDocument document, Vector blockOffs)
        {
            RegionDocumentItem prlRegion = new RegionDocumentItem(document);
            // A transparent fill leaves only the outline visible.
            prlRegion.FillStyle = new FillStyle() { Color = Colors.Transparent };
            prlRegion.LineStyle = new LineStyle() { Thickness = importSettings.DefaultLineWidth, Color = dxfPoly.Color.ColorValue.ToWpfColor() };
            var vertexCount = dxfPoly.NumberOfVertices;
            // Scaled once here because both segment helpers add it as an offset that is already in
            // points.
            var blkOffs = DxfUnitsToPoints(blockOffs);
            for (int i = 0; i < vertexCount; i++)
            {
                // One segment per vertex: an arc segment that starts at that vertex, or a line
                // segment whose point is that vertex.
                var poly = dxfPoly.GetSegmentType(i) == SegmentType.Arc ? AddRegionArcSegmentFromPolySegment(dxfPoly, i, blkOffs) : AddRegionLineSegmentFromPolySegment(dxfPoly, i, blkOffs);

                //Add segment to the region document item
                prlRegion.AddSegment(poly);
            }

            return prlRegion;
        }

        private DrawingPolySegment AddRegionArcSegmentFromPolySegment(Polyline dxfPoly, int index, Vector blockOffs)
        {
            // The Teigha arc segment supplies center, ends, radius and angles; the angles pass
            // through ToDegrees.
            var arc = dxfPoly.GetArcSegmentAt(index);

            ArcFigure arcDrawingObj = new ArcFigure()
            {
                CenterPoint = DxfUnitsToPoints(DxfPointToNative(arc.Center)) + blockOffs,
                ExtremePoint1 = DxfUnitsToPoints(DxfPointToNative(arc.StartPoint)) + blockOffs,
                ExtremePoint2 = DxfUnitsToPoints(DxfPointToNative(arc.EndPoint)) + blockOffs,
                Radius = DxfUnitsToPoints(arc.Radius),
                StartAngle = arc.StartAngle.ToDegrees(),
                EndAngle = arc.EndAngle.ToDegrees()
            };

            // Supplies MiddlePoint and also updates minXCoord and minYCoord, which this arc path
            // does nowhere else.
            CompleteArcInitialization(arcDrawingObj);

            var poly = new DrawingPolySegment()
            {
                Kind = PolySegmentKind.Arc
            };

            SegmentWrapper segWrapper = new SegmentWrapper(poly);
            // The wrapper gets both ends, the center and the computed middle; UpdateTargetArc runs
            // before the segment point is set below.
            segWrapper.InitArcByAllArcPoints(arcDrawingObj.ExtremePoint1, arcDrawingObj.ExtremePoint2,
                arcDrawingObj.CenterPoint, arcDrawingObj.MiddlePoint);
            segWrapper.UpdateTargetArc();
            // A region segment's Point is where it starts, so an arc segment starts at
            // ExtremePoint1.
            poly.Point = arcDrawingObj.ExtremePoint1;

            return poly;
        }

        private DrawingPolySegment AddRegionLineSegmentFromPolySegment(Polyline dxfPoly, int index, Vector blockOffs)
        {
            //Segment type is line
            Point pt = DxfUnitsToPoints(DxfPointToNative(dxfPoly.GetPoint3dAt(index)));

            var poly = new DrawingPolySegment()
            {
                Kind = PolySegmentKind.Line,
                Point = pt + blockOffs
            };

            // Line segment vertices feed the min tracking here; arc segments feed it through
            // CompleteArcInitialization.
            minXCoord = Math.Min(poly.Point.X, minXCoord);
            minYCoord = Math.Min(poly.Point.Y, minYCoord);

            return poly;
        }

        /// <summary>
        /// Convert dxf CIRCLE properties
        /// </summary>
        private CircleDocumentItem DxfCircleToNative(Circle dxfCircle, DrawingDocument document, Vector blockOffs)
        {
            CircleDocumentItem prlCircle = new CircleDocumentItem(document);

            prlCircle.LineStyle = new LineStyle();
            prlCircle.LineStyle.Thickness = importSettings.DefaultLineWidth;
            prlCircle.LineStyle.Color = dxfCircle.Color.ColorValue.ToWpfColor();
            prlCircle.Center = DxfUnitsToPoints(new Point(dxfCircle.Center.X, dxfCircle.Center.Y)) + DxfUnitsToPoints(blockOffs);
            prlCircle.Radius = DxfUnitsToPoints(dxfCircle.Radius);

            // The lowest extent is center minus radius. Example: center (3, 8) with radius 5 can
            // lower minXCoord to -2, while minYCoord stays at 0 or below because 3 is positive.
            minXCoord = Math.Min(prlCircle.Center.X - prlCircle.Radius, minXCoord);
            minYCoord = Math.Min(prlCircle.Center.Y - prlCircle.Radius, minYCoord);

            return prlCircle;
        }

        /// <summary>
        /// Convert dxf ARC properties
        /// </summary>
        private ArcDocumentItem DxfArcToNative(Arc dxfArc, DrawingDocument document, Vector blockOffs)
        {
            // Scaled once and added to the center and both ends.
            var blkOffs = DxfUnitsToPoints(blockOffs);
            ArcDocumentItem arc = new ArcDocumentItem(document)
            {
                LineStyle = new LineStyle() { Thickness = importSettings.DefaultLineWidth, Color = dxfArc.Color.ColorValue.ToWpfColor() },
                CenterPoint = DxfUnitsToPoints(DxfPointToNative(dxfArc.Center)) + blkOffs,
                ExtremePoint1 = DxfUnitsToPoints(DxfPointToNative(dxfArc.StartPoint)) + blkOffs,
                ExtremePoint2 = DxfUnitsToPoints(DxfPointToNative(dxfArc.EndPoint)) + blkOffs,
                Radius = DxfUnitsToPoints(dxfArc.Radius),
                StartAngle = dxfArc.StartAngle.ToDegrees(),
                EndAngle = dxfArc.EndAngle.ToDegrees()
            };

            CompleteArcInitialization(arc);

            return arc;
        }

        /// <summary>
        /// Places MiddlePoint on the arc halfway between its ends by pointing the sum of both
        /// center-to-end vectors out by one radius, flipping it when it would land outside the arc.
        /// When the ends are exactly opposite, as for a 180 degree arc, the sum is zero and the
        /// middle point falls on the center. Then ArcGeometryHelper is called with the finished
        /// points, and the minimum is tracked with the full circle's extent.
        /// </summary>
        private void CompleteArcInitialization(IArcFigure arc)
        {
            Vector v1 = (arc.ExtremePoint1 - arc.CenterPoint) + (arc.ExtremePoint2 - arc.CenterPoint); // diagonal of the square
            // Example with center (0, 0) and radius 1: start 0 and end 90 give ends (1, 0) and (0,
            // 1), sum (1, 1), no flip, middle about (0.707, 0.707).
            double arcCentralAngle = arc.EndAngle - arc.StartAngle;

            //If arc's central angle is greater than 180 degrees (or negative above -180), we need to use a reverse MiddlePoint
            if (arcCentralAngle > 180.0 || (arcCentralAngle < 0.0 && arcCentralAngle > -180.0))
            {
                // Example: start 0 and end 270 give sum (1, -1), pointing at 315 degrees outside
                // the arc, so it becomes (-1, 1) and the middle lands at 135 degrees. Start 200
                // and end 30 give an angle of -170, so the bisector at 115 degrees is flipped to
                // 295.
                v1 *= -1;
            }

            //Only normalize non-zero vectors
            if (!Vector.Equals(v1, zeroVector))
                v1.Normalize();

            //Define arc middle point
            arc.MiddlePoint = arc.CenterPoint + v1 * arc.Radius;

            ArcGeometryHelper.DetermineAnglesByArcPoints(arc);

            // The whole circle's extent is used, so an arc lying entirely right of its center can
            // still lower minXCoord by up to one radius.
            minXCoord = Math.Min(arc.CenterPoint.X - arc.Radius, minXCoord);
            minYCoord = Math.Min(arc.CenterPoint.Y - arc.Radius, minYCoord);
        }

        /// <summary>
        /// Convert dxf TEXT properties
        /// </summary>
        private TextDocumentItem DxfTextToNative(DBText dxfText, DrawingDocument document, Dictionary<ObjectId, DBObject> symbolStyles, Vector blockOffs)
        {
            TextDocumentItem prlText = new TextDocumentItem(document);
            // Special strings are replaced before the leading-n rule, in the order PreprocessText
            // sets.
            prlText.Text = PreprocessText(dxfText.TextString);

            // Bounds give the text's extent in DXF units; without them a fixed 100 by 100 point
            // box at the insertion position is used, its size not scaled by PointsPerUnit.
            if (dxfText.Bounds.HasValue)
            {
                prlText.Rect = new Rect(
                    DxfUnitsToPoints(DxfPointToNative(dxfText.Bounds.Value.MinPoint)) + DxfUnitsToPoints(blockOffs),
                    DxfUnitsToPoints(DxfPointToNative(dxfText.Bounds.Value.MaxPoint)) + DxfUnitsToPoints(blockOffs));
            }
            else
            {
                prlText.Rect = new Rect(DxfUnitsToPoints(DxfPointToNative(dxfText.Position)) + DxfUnitsToPoints(blockOffs), new Size(100, 100));
            }

            // The rect's left and top, after offset, feed the min tracking.
            minXCoord = Math.Min(prlText.Rect.Left, minXCoord);
            minYCoord = Math.Min(prlText.Rect.Top, minYCoord);

            //Text's font and alignment
            prlText.Font = DxfFontStyleToNative(symbolStyles, dxfText.TextStyleId, dxfText.Height);
            prlText.VerticalAlignment = DxfVerticalAlignmentToNative(dxfText.VerticalMode);
            prlText.HorizontalAlignment = DxfHorizontalAlignmentToNative(dxfText.HorizontalMode);
            // Single-line text may extend past its rect, whereas multiline text below is clipped.
            prlText.ClipToBounds = false;
            return prlText;
        }

        private string PreprocessMultilineContent(string content)
        {
            //In dxf files new line notion is \P, that's what we need to replace to appropriate notion of multiple lines text
            return content.Replace(@"\P", "\n");
        }

        /// <summary>
        /// Convert dxf MTEXT properties
        /// </summary>
        private TextDocumentItem DxfMTextToNative(MText dxfText, DrawingDocument document, Dictionary<ObjectId, DBObject> symbolStyles, Vector blockOffs)
        {
            TextDocumentItem prlText = new TextDocumentItem(document);
            // \P is turned into newlines first, then special strings and the leading-n rule are
            // applied.
            prlText.Text = PreprocessText(PreprocessMultilineContent(dxfText.Contents));

            if (dxfText.Bounds.HasValue)
            {
                prlText.Rect = new Rect(
                    DxfUnitsToPoints(DxfPointToNative(dxfText.Bounds.Value.MinPoint)) + DxfUnitsToPoints(blockOffs),
                    DxfUnitsToPoints(DxfPointToNative(dxfText.Bounds.Value.MaxPoint)) + DxfUnitsToPoints(blockOffs));
            }
            else
            {
                // The fallback box uses Location with Width and Height scaled to points, unlike
                // the fixed size used for DBText.
                prlText.Rect = new Rect(DxfUnitsToPoints(DxfPointToNative(dxfText.Location)) + DxfUnitsToPoints(blockOffs),
                    new Size(DxfUnitsToPoints(dxfText.Width), DxfUnitsToPoints(dxfText.Height)));
            }

            minXCoord = Math.Min(prlText.Rect.Left, minXCoord);
            minYCoord = Math.Min(prlText.Rect.Top, minYCoord);

            prlText.Font = DxfFontStyleToNative(symbolStyles, dxfText.TextStyleId, dxfText.TextHeight);
            prlText.ClipToBounds = true;

            return prlText;
        }

        /// <summary>
        /// Example: n10 becomes \U+2205 followed by 10; text not starting with n, including text
        /// with n further in, is returned unchanged.
        /// </summary>
        private string ReplaceNToDiameter(string source)
        {
            //The diameter symbol starts with n
            if (source.IndexOf("n") == 0)
            {
                // Once the text starts with "n", only that leading "n" is replaced.
                return @"\U+2205" + source.Substring(1);
            }

            return source;
        }

        private string ReplaceSpecialStrings(string source)
        {
            // Replace is case-sensitive, so only the lower-case codes match. Both %%c here and the
            // leading-n rule produce the same \U+2205 escape.
            return source.Replace(@"%%d", "°")
                .Replace(@"%%p", "±")
                .Replace(@"%%u", @"\L")
                .Replace(@"%%127", "∆")
                .Replace(@"%%128", "ˆ")
                .Replace(@"%%176", "°")
                .Replace(@"%%179", "³")
                .Replace(@"%%c", @"\U+2205")
                .Replace(@"%%o", "");
        }

        /// <summary>
        /// Example: %%c10 becomes \U+2205 followed by 10 in the first step and is then left alone
        /// because it no longer starts with n; %%on5 loses %%o and then has its leading n replaced.
        /// </summary>
        private string PreprocessText(string source)
        {
            var result = ReplaceSpecialStrings(source);
            result = ReplaceNToDiameter(result);
            return result;
        }

        /// <summary>
        /// Convert DXF height to font size
        /// </summary>
        private double DxfHeightToFontSize(double height)
        {
            // Example: height 2 with PointsPerUnit 1 gives 5.66928 divided by MmsToPoints(1.0);
            // the size grows linearly with both height and PointsPerUnit.
            return height * 2.83464 * importSettings.PointsPerUnit / measurementUnitsService.MmsToPoints(1.0);
        }

        /// <summary>
        /// Convert DXF Style name to native object
        /// </summary>
        /// <param name="styles">DWG styles table</param>
        /// <param name="styleId">Name of DWG font style</param>
        /// <param name="height">Height of DWG font style</param>
        private FontStyle DxfFontStyleToNative(Dictionary<ObjectId, DBObject> symbolStyles, ObjectId styleId, double height)
        {
            FontDecorationFlags fontStyle = FontDecorationFlags.None;
            // Styles missing from the dictionary or not of type TextStyleTableRecord give the same
            // family and size with no decorations.
            if (symbolStyles.ContainsKey(styleId))
            {
                var style = symbolStyles[styleId] as TextStyleTableRecord;
                if (style != null)
                {
                    // The flags are OR-ed, so a bold italic style yields both.
                    if (style.Font.Bold)
                        fontStyle |= FontDecorationFlags.Bold;
                    if (style.Font.Italic)
                        fontStyle |= FontDecorationFlags.Italic;

                    return new FontStyle()
                    {
                        FamilyName = importSettings.FontFamily,
                        Size = DxfHeightToFontSize(height),
                        Decorations = fontStyle
                    };
                }
            }

            return new FontStyle()
            {
                FamilyName = importSettings.FontFamily,
                Size = DxfHeightToFontSize(height),
            };
        }

        /// <summary>
        /// Convert DXF Font pitch to PLR font size
        /// </summary>
        /// <param name="pitch">Font pitch</param>
        private double DxfFontPitchToNativeSize(double pitch)
        {
            // Example: pitch 0 gives 12, pitch 5 gives 10.
            if (pitch == 0)
                return 12;
            return pitch * 2;
        }

        /// <summary>
        /// Convert AutoCAD alignment -> PLR notion
        /// </summary>
        /// <param name="alignment">Text alignment</param>
        private VerticalAlignment DxfVerticalAlignmentToNative(TextVerticalMode alignment)
        {
            // Base and top alignment both map to Top; a mode not listed throws a plain Exception,
            // which propagates out of the whole conversion.
            switch (alignment)
            {
                case TextVerticalMode.TextBase:
                case TextVerticalMode.TextTop:
                    return VerticalAlignment.Top;
                case TextVerticalMode.TextVerticalMid:
                    return VerticalAlignment.Middle;
                case TextVerticalMode.TextBottom:
                    return VerticalAlignment.Bottom;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Convert AutoCAD alignment -> PLR notion
        /// </summary>
        /// <param name="alignment">Text alignment</param>
        private HorizontalAlignment DxfHorizontalAlignmentToNative(TextHorizontalMode alignment)
        {
            switch (alignment)
            {
                case TextHorizontalMode.TextLeft:
                    return HorizontalAlignment.Left;
                case TextHorizontalMode.TextRight:
                    return HorizontalAlignment.Right;
                case TextHorizontalMode.TextCenter:
                case TextHorizontalMode.TextMid:
                // Center, Mid, Fit and Align all map to centered text. Any mode not listed throws below.
                case TextHorizontalMode.TextFit:
                case TextHorizontalMode.TextAlign:
                    return HorizontalAlignment.Center;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Moves only the five listed item types by adding offs to their positions; sizes and radii
        /// stay, and any other type is left as it is.
        /// </summary>
        private void FitDrawingItem(DrawingDocumentItem item, Vector offs)
        {
            switch (item.ItemType)
            {
                case DrawingDocumentItemType.LineDocumentItem:
                    var line = (LineDocumentItem)item;
                    line.StartPoint = line.StartPoint + offs;
                    line.EndPoint = line.EndPoint + offs;
                    break;
                case DrawingDocumentItemType.CircleDocumentItem:
                    var circle = (CircleDocumentItem)item;
                    circle.Center += offs;
                    break;
                case DrawingDocumentItemType.TextDocumentItem:
                    var text = (TextDocumentItem)item;
                    text.Rect = new Rect(text.Rect.TopLeft + offs, text.Rect.Size);
                    break;
                case DrawingDocumentItemType.ArcDocumentItem:
                    var arc = (ArcDocumentItem)item;
                    arc.CenterPoint = arc.CenterPoint + offs;
                    // MiddlePoint must move too, because it was computed from the unshifted
                    // center.
                    arc.MiddlePoint = arc.MiddlePoint + offs;
                    arc.ExtremePoint1 = arc.ExtremePoint1 + offs;
                    arc.ExtremePoint2 = arc.ExtremePoint2 + offs;
                    break;
                case DrawingDocumentItemType.RegionDocumentItem:
                    var reg = (RegionDocumentItem)item;
                    foreach (var segment in reg.Segments)
                    {
                        // Region arc segments also carry a Center, which moves together with their
                        // start point.
                        segment.Point = segment.Point + offs;
                        if (segment.Kind == PolySegmentKind.Arc)
                        {
                            segment.Center = segment.Center + offs;
                        }
                    }

                    break;
            }
        }

        public void Dispose()
        {
            // A failed read leaves the database null, so there is nothing to release then.
            database?.Dispose();
        }
    }
}
