namespace Melnotro.Dxf
{
    using Melnotro.Dxf.EntityWrappers;
    using Melnotro.Dxf.Fonts;
    using Melnotro.Dxf.Tools;
    using RT_ExpImpDxf;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DB = Teigha.DatabaseServices;
    using GE = Teigha.Geometry;
    using GI = Teigha.GraphicsInterface;

    /// <summary>
    /// The acad exporter.
    /// </summary>
    public class AcadExporter : IAcadExporter, IDisposable
    {
        /// <summary>
        /// The data base.
        /// </summary>
        private DB.Database dataBase;

        /// <summary>
        /// The tran.
        /// </summary>
        private DB.Transaction tran;

        /// <summary>
        /// The current block record.
        /// </summary>
        private DB.BlockTableRecord currentBlockRecord;

        /// <summary>
        /// The main block record.
        /// </summary>
        private DB.BlockTableRecord mainBlockRecord;

        /// <summary>
        /// The text style.
        /// </summary>
        private DB.TextStyleTable textStyle;

        /// <summary>
        /// The layer table.
        /// </summary>
        private DB.LayerTable layerTable;

        /// <summary>
        /// The block table.
        /// </summary>
        private DB.BlockTable blockTable;

        /// <summary>
        /// Gets the BlockRecord.
        /// </summary>
        private DB.BlockTableRecord BlockRecord
        {
            get
            {
                // Entities go to the block opened by WriteBlock until WriteInsert clears it, then
                // back to the current space.
                return this.currentBlockRecord ?? this.mainBlockRecord;
            }
        }

        /// <summary>
        /// The fonts.
        /// </summary>
        private readonly Dictionary<FontProperties, DB.ObjectId> fonts = new Dictionary<FontProperties, DB.ObjectId>(new FontComparer());

        /// <summary>
        /// The entities.
        /// </summary>
        private List<DB.Entity> entities = new List<DB.Entity>();

        /// <summary>
        /// The layer names.
        /// </summary>
        private HashSet<string> layerNames = new HashSet<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="AcadExporter"/> class.
        /// </summary>
        public AcadExporter()
        {
            // One database and one transaction live for the whole exporter; every write happens
            // inside that transaction until Save commits it.
            this.dataBase = new DB.Database();
            this.tran = this.dataBase.TransactionManager.StartTransaction();
            // The tables are opened for write once here so later writes can add records without
            // reopening them.
            this.blockTable = (DB.BlockTable)this.dataBase.BlockTableId.GetObject(DB.OpenMode.ForWrite);
            this.mainBlockRecord = (DB.BlockTableRecord)this.dataBase.CurrentSpaceId.GetObject(DB.OpenMode.ForWrite);
            this.textStyle = (DB.TextStyleTable)this.dataBase.TextStyleTableId.GetObject(DB.OpenMode.ForWrite);
            this.layerTable = (DB.LayerTable)this.dataBase.LayerTableId.GetObject(DB.OpenMode.ForWrite);
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        public void Dispose()
        {
            // Every entity created, including those not appended to a block, is disposed here.
            if (this.entities != null)
            {
                foreach (var entity in this.entities)
                {
                    entity.Dispose();
                }

                this.entities = null;
            }

            this.layerTable?.Dispose();
            this.layerTable = null;

            this.textStyle?.Dispose();
            this.textStyle = null;

            this.blockTable?.Dispose();
            this.blockTable = null;

            // The current block record is disposed before the main record and the transaction,
            // which is the reverse of the order they were opened in.
            this.DisposeCurrentBlockRecord();

            this.mainBlockRecord?.Dispose();
            this.mainBlockRecord = null;

            this.tran?.Dispose();
            this.tran = null;

            this.dataBase?.Dispose();
            this.dataBase = null;

            // There is no finalizer, so this only keeps the call pattern consistent for derived
            // types.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The save.
        /// </summary>
        /// <param name="argFileName">The arg file name.</param>
        /// <param name="argFileType">The arg file type.</param>
        public void Save(string argFileName, int argFileType)
        {
            // Commit must come before writing the file so all pending records are part of the
            // saved database; the exporter is unusable afterwards because Save also disposes it.
            this.tran.Commit();

            var format = ConstToEnumConverter.ToSaveFormat(argFileType);
            var version = ConstToEnumConverter.ToDwgVersion(argFileType);

            if (format == SaveFormat.Dxf)
            {
                // The value 16 is the decimal precision written to the DXF output.
                this.dataBase.DxfOut(argFileName, 16, version);
            }
            else
            {
                this.dataBase.SaveAs(argFileName, version);
            }

            this.Dispose();
        }

        /// <summary>
        /// The write arc.
        /// </summary>
        /// <param name="argx">The argx.</param>
        /// <param name="argy">The argy.</param>
        /// <param name="argZ">The arg z.</param>
        /// <param name="argR">The arg r.</param>
        /// <param name="argSA">The arg sa.</param>
        /// <param name="argEA">The arg ea.</param>
        /// <param name="argW">The arg w.</param>
        /// <param name="argLayer">The arg layer.</param>
        /// <param name="argIncludeToExport">The arg include to export.</param>
        /// <returns>The <see cref="IAcadArc"/>.</returns>
        public IAcadArc WriteArc(double argx, double argy, double argZ, double argR, double argSA, double argEA, double argW, string argLayer, bool argIncludeToExport)
        {
            // Angles are passed to the arc unchanged; the argument named W becomes thickness
            // (extrusion), not line width.
            var arc = new DB.Arc(new GE.Point3d(argx, argy, argZ), argR, argSA, argEA);
            arc.Thickness = argW;

            // When not exported, the arc still exists and is tracked for disposal, so it can serve
            // as a contour for a hatch or region.
            if (argIncludeToExport)
            {
                this.AddDBObject(arc, argLayer);
            }

            this.entities.Add(arc);
            return arc.WrapArc();
        }

        /// <summary>
        /// The write block.
        /// </summary>
        /// <param name="argBlockName">The arg block name.</param>
        public void WriteBlock(string argBlockName)
        {
            // Starting a new block releases the previous block record; entities written after this
            // land in the new block.
            this.DisposeCurrentBlockRecord();
            this.currentBlockRecord = new DB.BlockTableRecord();

            this.currentBlockRecord.Name = argBlockName;
            // The block origin is fixed at 0,0,0, so insert positions map directly to block
            // coordinates.
            this.currentBlockRecord.Origin = new GE.Point3d(0, 0, 0);

            this.blockTable.Add(this.currentBlockRecord);
        }

        /// <summary>
        /// The write circle.
        /// </summary>
        /// <param name="argx">The argx.</param>
        /// <param name="argy">The argy.</param>
        /// <param name="argZ">The arg z.</param>
        /// <param name="argR">The arg r.</param>
        /// <param name="argW">The arg w.</param>
        /// <param name="argLayer">The arg layer.</param>
        /// <param name="argIncludeToExport">The arg include to export.</param>
        /// <returns>The <see cref="IAcadEntity"/>.</returns>
        public IAcadEntity WriteCircle(double argx, double argy, double argZ, double argR, double argW, string argLayer, bool argIncludeToExport)
        {
            var circle = new DB.Circle();

            circle.Center = new GE.Point3d(argx, argy, argZ);
            circle.Thickness = argW;
            circle.Radius = argR;

            if (argIncludeToExport)
            {
                this.AddDBObject(circle, argLayer);
            }

            this.entities.Add(circle);
            return circle.WrapEntity();
        }

        /// <summary>
        /// The write ellipse.
        /// </summary>
        /// <param name="argx">The argx.</param>
        /// <param name="argy">The argy.</param>
        /// <param name="argZ">The arg z.</param>
        /// <param name="argMX">The arg mx.</param>
        /// <param name="argMY">The arg my.</param>
        /// <param name="argMZ">The arg mz.</param>
        /// <param name="argRatio">The arg ratio.</param>
        /// <param name="argLayer">The arg layer.</param>
        /// <returns>The <see cref="IAcadEntity"/>.</returns>
        public IAcadEntity WriteEllipse(double argx, double argy, double argZ, double argMX, double argMY, double argMZ, double argRatio, string argLayer)
        {
            // Start and end angles of 0 and 0 make the elliptical arc a full ellipse.
            return this.WriteEllipticalArc(argx, argy, argZ, argMX, argMY, argMZ, argRatio, 0, 0, argLayer);
        }

        /// <summary>
        /// The write elliptical arc.
        /// </summary>
        /// <param name="argx">The argx.</param>
        /// <param name="argy">The argy.</param>
        /// <param name="argZ">The arg z.</param>
        /// <param name="argMX">The arg mx.</param>
        /// <param name="argMY">The arg my.</param>
        /// <param name="argMZ">The arg mz.</param>
        /// <param name="argRatio">The arg ratio.</param>
        /// <param name="argSA">The arg sa.</param>
        /// <param name="argEA">The arg ea.</param>
        /// <param name="argLayer">The arg layer.</param>
        /// <returns>The <see cref="IAcadEntity"/>.</returns>
        public IAcadEntity WriteEllipticalArc(double argx, double argy, double argZ, double argMX, double argMY, double argMZ, double argRatio, double argSA, double argEA, string argLayer)
        {
            var center = new GE.Point3d(argx, argy, argZ);
            // The normal is always +Z, so the ellipse lies in a plane parallel to XY.
            var normal = new GE.Vector3d(0, 0, 1);
            var majorAxis = new GE.Vector3d(argMX, argMY, argMZ);
            var ellipse = new DB.Ellipse(center, normal, majorAxis, argRatio, argSA, argEA);

            this.AddDBObject(ellipse, argLayer);
            this.entities.Add(ellipse);
            return ellipse.WrapEntity();
        }

        /// <summary>
        /// The write extent.
        /// </summary>
        /// <param name="argLx">The arg lx.</param>
        /// <param name="argLy">The arg ly.</param>
        /// <param name="argHx">The arg hx.</param>
        /// <param name="argHy">The arg hy.</param>
        public void WriteExtent(double argLx, double argLy, double argHx, double argHy)
        {
            // Despite the method name, this sets the drawing limits, not the extents.
            this.dataBase.Limmin = new GE.Point2d(argLx, argLy);
            this.dataBase.Limmax = new GE.Point2d(argHx, argHy);
        }

        /// <summary>
        /// This is a solid hatch (opaque).
        /// </summary>
        /// <param name="argInnerContour">The arg inner contour.</param>
        /// <param name="argOuterContour">The arg outer contour.</param>
        /// <param name="argLayer">The arg layer.</param>
        /// <param name="argHatchColor">The arg hatch color.</param>
        /// <returns>The <see cref="IAcadEntity"/>.</returns>
        public IAcadEntity WriteHatch(IAcadEntity argInnerContour, IAcadEntity argOuterContour, string argLayer, uint argHatchColor)
        {
            // Without an outer boundary there is nothing to fill, so no hatch is created and null
            // is returned.
            if (argOuterContour == null)
            {
                return null;
            }

            var hatch = new DB.Hatch();
            this.AddDBObject(hatch, argLayer);
            hatch.SetHatchPattern(DB.HatchPatternType.PreDefined, "SOLID");
            // Associative loops refer to the contour entities by ObjectId, so the contours must
            // already be appended to a block; a contour written with include-to-export false has
            // no valid id here.
            hatch.Associative = true;
            hatch.HatchObjectType = DB.HatchObjectType.HatchObject;
            hatch.Visible = true;
            hatch.Color = argHatchColor.ToEntityColor();

            using (var oldObjectIds = new DB.ObjectIdCollection())
            {
                // Only exporter wrappers deriving from BaseEntityWrapper are accepted; any other
                // implementation throws an invalid cast.
                oldObjectIds.Add(((BaseEntityWrapper)argOuterContour).Unwrap().ObjectId);
                hatch.AppendLoop(DB.HatchLoopTypes.External, oldObjectIds);
            }

            if (argInnerContour != null)
            {
                using (var oldObjectIds = new DB.ObjectIdCollection())
                {
                    oldObjectIds.Add(((BaseEntityWrapper)argInnerContour).Unwrap().ObjectId);
                    // The inner contour is added as a derived loop, inside the external loop.
                    hatch.AppendLoop(DB.HatchLoopTypes.Derived, oldObjectIds);
                }
            }

            hatch.EvaluateHatch(true);
            this.entities.Add(hatch);
            return hatch.WrapEntity();
        }

        /// <summary>
        /// The write hatch.
        /// </summary>
        /// <param name="argInnerContourList">The arg inner contour list.</param>
        /// <param name="argOuterContourList">The arg outer contour list.</param>
        /// <param name="argLayer">The arg layer.</param>
        /// <param name="argHatchColor">The arg hatch color.</param>
        /// <returns>The <see cref="IAcadEntity"/>.</returns>
        public IAcadEntity WriteHatch(IRegionEntityList argInnerContourList, IRegionEntityList argOuterContourList, string argLayer, uint argHatchColor)
        {
            // A null or empty outer list yields null instead of an unbounded hatch.
            if (argOuterContourList == null || argOuterContourList.GetCount() <= 0)
            {
                return null;
            }

            var hatch = new DB.Hatch();
            this.AddDBObject(hatch, argLayer);
            hatch.SetHatchPattern(DB.HatchPatternType.PreDefined, "SOLID");
            hatch.Associative = true;
            hatch.HatchObjectType = DB.HatchObjectType.HatchObject;
            hatch.Visible = true;
            hatch.Color = argHatchColor.ToEntityColor();

            // Each outer contour becomes its own external loop, so several disjoint areas can be
            // filled by one hatch.
            for (int i = 0; i < argOuterContourList.GetCount(); i++)
            {
                using (var oldObjectIds = new DB.ObjectIdCollection())
                {
                    oldObjectIds.Add(((BaseEntityWrapper)argOuterContourList.Get(i)).Unwrap().ObjectId);
                    hatch.AppendLoop(DB.HatchLoopTypes.External, oldObjectIds);
                }
            }

            if (argInnerContourList != null && argInnerContourList.GetCount() > 0)
            {
                for (int i = 0; i < argInnerContourList.GetCount(); i++)
                {
                    using (var oldObjectIds = new DB.ObjectIdCollection())
                    {
                        oldObjectIds.Add(((BaseEntityWrapper)argInnerContourList.Get(i)).Unwrap().ObjectId);
                        hatch.AppendLoop(DB.HatchLoopTypes.Derived, oldObjectIds);
                    }
                }
            }

            hatch.EvaluateHatch(true);
            this.entities.Add(hatch);
            return hatch.WrapEntity();
        }

        /// <summary>
        /// The write insert.
        /// </summary>
        /// <param name="argx">The argx.</param>
        /// <param name="argy">The argy.</param>
        /// <param name="argZ">The arg z.</param>
        /// <param name="argName">The arg name.</param>
        /// <param name="argR">The arg r.</param>
        public void WriteInsert(double argx, double argy, double argZ, string argName, double argR)
        {
            // Block names are matched case-insensitively and only the first match is used; an
            // unknown name inserts nothing.
            foreach (DB.ObjectId blockId in this.blockTable)
            {
                using (DB.BlockTableRecord block = (DB.BlockTableRecord)blockId.GetObject(DB.OpenMode.ForWrite))
                {
                    if (block.Name.Equals(argName, StringComparison.OrdinalIgnoreCase))
                    {
                        using (DB.BlockReference blockReference = new DB.BlockReference(new GE.Point3d(argx, argy, argZ), block.Id))
                        {
                            blockReference.Rotation = argR;
                            // References always go to model space, not to the current block
                            // record.
                            DB.ObjectId spaceId = DB.SymbolUtilityServices.GetBlockModelSpaceId(this.dataBase);
                            using (DB.BlockTableRecord blockRecord = (DB.BlockTableRecord)spaceId.GetObject(DB.OpenMode.ForWrite))
                            {
                                blockRecord.AppendEntity(blockReference);
                                this.tran.AddNewlyCreatedDBObject(blockReference, true);
                                break;
                            }
                        }
                    }
                }
            }

            // Inserting ends the block definition; later entities go back to the main record.
            this.DisposeCurrentBlockRecord();
        }

        /// <summary>
        /// The write layer.
        /// </summary>
        /// <param name="argName">The arg name.</param>
        /// <param name="argColor">The arg color.</param>
        public void WriteLayer(string argName, uint argColor)
        {
            using (DB.LayerTableRecord layer = new DB.LayerTableRecord())
            {
                layer.Name = argName;
                layer.Color = argColor.ToLayerColor();
                this.layerTable.Add(layer);
                // Only layers registered here can be assigned to entities; AddDBObject ignores
                // other names.
                this.layerNames.Add(argName);
            }
        }

        /// <summary>
        /// The write line.
        /// </summary>
        /// <param name="argX1">The arg x1.</param>
        /// <param name="argY1">The arg y1.</param>
        /// <param name="argX2">The arg x2.</param>
        /// <param name="argY2">The arg y2.</param>
        /// <param name="argW">The arg w.</param>
        /// <param name="argLayer">The arg layer.</param>
        /// <param name="argIncludeToExport">The arg include to export.</param>
        /// <returns>The <see cref="IAcadLine"/>.</returns>
        public IAcadLine WriteLine(double argX1, double argY1, double argX2, double argY2, double argW, string argLayer, bool argIncludeToExport)
        {
            var pt1 = new GE.Point3d(argX1, argY1, 0);
            var pt2 = new GE.Point3d(argX2, argY2, 0);
            var line = new DB.Line(pt1, pt2);
            line.Thickness = argW;

            if (argIncludeToExport)
            {
                this.AddDBObject(line, argLayer);
            }

            this.entities.Add(line);
            return line.WrapLine();
        }

        /// <summary>
        /// The write lwpolyline.
        /// </summary>
        /// <param name="argrr">The argrr.</param>
        /// <param name="argBulges">The arg bulges.</param>
        /// <param name="argWidth">The arg width.</param>
        /// <param name="argClosed">The arg closed.</param>
        /// <param name="argLayer">The arg layer.</param>
        /// <returns>The <see cref="IAcadEntity"/>.</returns>
        public IAcadEntity WriteLWPolyline(IDoubleListNet argrr, IDoubleListNet argBulges, double argWidth, bool argClosed, string argLayer)
        {
            // The coordinate list is flat X,Y pairs, so 6 values give 3 vertices; an odd trailing
            // value is ignored.
            var polyLine = new DB.Polyline(argrr.GetCount() / 2);
            polyLine.ConstantWidth = argWidth;

            var bulgeCount = argBulges.GetCount();

            for (int i = 0; i < argrr.GetCount() / 2; i++)
            {
                // Missing bulges default to 0, a straight segment, so a shorter bulge list is
                // allowed.
                double bulge = i < bulgeCount ? argBulges.Get(i) : 0;

                // Each vertex gets the same start and end width as the constant width.
                polyLine.AddVertexAt(i, new GE.Point2d(argrr.Get(i * 2), argrr.Get((i * 2) + 1)), bulge, argWidth, argWidth);
            }

            polyLine.Closed = argClosed;

            this.AddDBObject(polyLine, argLayer);
            this.entities.Add(polyLine);
            return polyLine.WrapEntity();
        }

        /// <summary>
        /// The write measurement.
        /// </summary>
        /// <param name="argM">The arg m.</param>
        public void WriteMeasurement(int argM)
        {
            // An integer with no matching enum member falls back to the first enum value.
            var measurementValue = Enum.GetValues(typeof(DB.MeasurementValue))
                                       .Cast<DB.MeasurementValue>()
                                       .FirstOrDefault(x => (int)x == argM);
            this.dataBase.Measurement = measurementValue;
        }

        /// <summary>
        /// The write point.
        /// </summary>
        /// <param name="argx">The argx.</param>
        /// <param name="argy">The argy.</param>
        /// <param name="argZ">The arg z.</param>
        public void WritePoint(double argx, double argy, double argZ)
        {
            // The point is disposed right after being appended and is not tracked in the entity
            // list.
            using (DB.DBPoint point = new DB.DBPoint(new GE.Point3d(argx, argy, argZ)))
            {
                // The point gets no layer, so it keeps the database default layer.
                this.AddDBObject(point, null);
            }
        }

        /// <summary>
        /// The write region.
        /// </summary>
        /// <param name="argPrimList">The arg prim list.</param>
        /// <param name="argLayer">The arg layer.</param>
        /// <param name="argRegionColor">The arg region color.</param>
        /// <param name="argSuppressDrawingErrors">The arg suppress drawing errors.</param>
        /// <returns>The <see cref="IAcadEntity"/>.</returns>
        public IAcadEntity WriteRegion(IRegionEntityList argPrimList, string argLayer, uint argRegionColor, bool argSuppressDrawingErrors)
        {
            using (DB.DBObjectCollection objCollection = new DB.DBObjectCollection())
            {
                for (int i = 0; i < argPrimList.GetCount(); i++)
                {
                    var primWrapper = (BaseEntityWrapper)argPrimList.Get(i);
                    objCollection.Add(primWrapper.Unwrap());
                }

                // The curves must form exactly one closed region; zero or several results return
                // null and nothing is added.
                DB.DBObjectCollection regions;
                try
                {
                    regions = DB.Region.CreateFromCurves(objCollection);
                }
                catch (Exception) when (argSuppressDrawingErrors)
                {
                    return null;
                }

                using (var resultCollection = regions)
                {
                    if (resultCollection.Count != 1 || resultCollection[0] == null)
                    {
                        return null;
                    }

                    var resultRegion = (DB.Region)resultCollection[0];
                    resultRegion.Color = argRegionColor.ToEntityColor();

                    this.AddDBObject(resultRegion, argLayer);
                    this.entities.Add(resultRegion);
                    return resultRegion.WrapEntity();
                }
            }
        }

        /// <summary>
        /// The write solid.
        /// </summary>
        /// <param name="argX1">The arg x1.</param>
        /// <param name="argY1">The arg y1.</param>
        /// <param name="argZ1">The arg z1.</param>
        /// <param name="argX2">The arg x2.</param>
        /// <param name="argY2">The arg y2.</param>
        /// <param name="argZ2">The arg z2.</param>
        /// <param name="argX3">The arg x3.</param>
        /// <param name="argY3">The arg y3.</param>
        /// <param name="argZ3">The arg z3.</param>
        /// <param name="argX4">The arg x4.</param>
        /// <param name="argY4">The arg y4.</param>
        /// <param name="argZ4">The arg z4.</param>
        /// <param name="argLayer">The arg layer.</param>
        public void WriteSolid(double argX1, double argY1, double argZ1, double argX2, double argY2, double argZ2, double argX3, double argY3, double argZ3, double argX4, double argY4, double argZ4, string argLayer)
        {
            using (DB.Solid solid = new DB.Solid(new GE.Point3d(argX1, argY1, argZ1), new GE.Point3d(argX2, argY2, argZ2), new GE.Point3d(argX3, argY3, argZ3), new GE.Point3d(argX4, argY4, argZ4)))
            {
                this.AddDBObject(solid, argLayer);
            }
        }

        /// <summary>
        /// The write text.
        /// </summary>
        /// <param name="argText">The arg text.</param>
        /// <param name="argInsX">The arg ins x.</param>
        /// <param name="argInsY">The arg ins y.</param>
        /// <param name="argInsZ">The arg ins z.</param>
        /// <param name="argH">The arg h.</param>
        /// <param name="argR">The arg r.</param>
        /// <param name="argMirror">The arg mirror.</param>
        /// <param name="argBold">The arg bold.</param>
        /// <param name="argItalic">The arg italic.</param>
        /// <param name="argLayer">The arg layer.</param>
        /// <param name="argFontName">The arg font name.</param>
        public void WriteText(string argText, double argInsX, double argInsY, double argInsZ, double argH, double argR, bool argMirror, bool argBold, bool argItalic, string argLayer, string argFontName)
        {
            // Text with zero or negative height is skipped silently.
            if (argH <= 0)
            {
                return;
            }

            using (DB.DBText text = new DB.DBText())
            {
                text.TextString = argText;
                text.Position = new GE.Point3d(argInsX, argInsY, argInsZ);
                text.Rotation = argR;
                text.Height = argH;
                text.IsMirroredInX = argMirror;
                // Without a font name the text keeps the default style, and bold and italic are
                // ignored.
                if (!string.IsNullOrEmpty(argFontName))
                {
                    FontProperties fontProperties = new FontProperties { Name = argFontName, IsBold = argBold, IsItalic = argItalic };
                    text.TextStyleId = this.GetFontStyle(fontProperties);
                }

                this.AddDBObject(text, argLayer);
            }
        }

        /// <summary>
        /// The create new double list.
        /// </summary>
        /// <returns>The <see cref="IDoubleListNet"/>.</returns>
        public IDoubleListNet CreateNewDoubleList()
        {
            return new DoubleList();
        }

        /// <summary>
        /// The create new region entity list.
        /// </summary>
        /// <returns>The <see cref="IRegionEntityList"/>.</returns>
        public IRegionEntityList CreateNewRegionEntityList()
        {
            return new RegionEntityList();
        }

        /// <summary>
        /// The add db object.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <param name="layer">The layer of the entity.</param>
        private void AddDBObject(DB.Entity obj, string layer = null)
        {
            // The entity is appended before the layer is set, so the layer is assigned on an
            // entity already owned by the database.
            this.BlockRecord.AppendEntity(obj);
            this.tran.AddNewlyCreatedDBObject(obj, true);
            // An unregistered or null layer name leaves the default layer, instead of failing.
            if (layer != null && this.layerNames.Contains(layer))
            {
                obj.Layer = layer;
            }
        }

        /// <summary>
        /// Metod provides existing or generate new text style.
        /// </summary>
        /// <param name="fontProperties">The font properties.</param>
        /// <returns>Style object Id.</returns>
        private DB.ObjectId GetFontStyle(FontProperties fontProperties)
        {
            // Styles are cached per font, bold and italic, so repeated text reuses one style
            // record.
            if (!this.fonts.ContainsKey(fontProperties))
            {
                GI.FontDescriptor fontDescriptor = new GI.FontDescriptor(fontProperties.Name, fontProperties.IsBold, fontProperties.IsItalic, 0, 0);
                using (DB.TextStyleTableRecord record = new DB.TextStyleTableRecord { Name = this.GetFontStyleName(fontProperties), Font = fontDescriptor })
                {
                    this.textStyle.Add(record);
                    this.fonts.Add(fontProperties, record.ObjectId);
                }
            }

            return this.fonts[fontProperties];
        }

        /// <summary>
        /// Method generates style name.
        /// </summary>
        /// <param name="fontProperties">Font properties.</param>
        /// <returns>Style name.</returns>
        private string GetFontStyleName(FontProperties fontProperties)
        {
            // Example: Arial, bold and italic becomes Arial_Bold_Italic, unique per cached
            // combination.
            string name = fontProperties.Name;
            if (fontProperties.IsBold)
            {
                name += "_Bold";
            }

            if (fontProperties.IsItalic)
            {
                name += "_Italic";
            }

            return name;
        }

        /// <summary>
        /// The dispose current block record.
        /// </summary>
        private void DisposeCurrentBlockRecord()
        {
            this.currentBlockRecord?.Dispose();
            this.currentBlockRecord = null;
        }
    }
}
