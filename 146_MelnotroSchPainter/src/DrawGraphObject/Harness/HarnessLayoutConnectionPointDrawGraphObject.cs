/*
 * Paints a harness layout connection point and reports which bundles must be painted behind it.
 * DoDraw first draws the body. If the point has a main physical model that is not hidden, the body
 * is that model. Otherwise it is the shape chosen by the point's style: a filled circle, a filled
 * square or insulator strokes. DoDraw then ends with dashed lines from the point to each of its
 * connectors. Insulator strokes follow each connected bundle away from the point, so they rely on
 * bundle vertices matching the point's location exactly. GetOwnBoundingRectangle mirrors DoDraw's
 * model-or-shape choice, so bounds and painting agree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using SCHInterfaces;
using TLocation = rt_basic.TLocation;
using ISch_ImageParameter = Rt_Schematic.ISch_ImageParameter;
using ISch_BasicContainer = Rt_Schematic.ISch_BasicContainer;
using THarnessLayoutConnectionPointStyle = Rt_Schematic.THarnessLayoutConnectionPointStyle;

namespace Melnotro.Sch.Painter.DrawGraphObject.Harness
{
    public class HarnessLayoutConnectionPointDrawGraphObject : LabelDrawGraphObject
    {
        /// <summary>
        /// Added to the base line width of insulator strokes, whether connected or not; e.g. an
        /// unconnected stroke is LineWidth[eMedium] + 300000 wide before any border adjustment.
        /// </summary>
        private static readonly int AdditionalWidth = 300000;
        /// <summary>
        /// Length of every insulator stroke, whether drawn along a bundle direction or, for an
        /// unconnected point, horizontally to the right of the location.
        /// </summary>
        private static readonly int ConnectionPointInsulationLineLength = 700000;

        /// <summary>
        /// Determine if the object should be drawn before any other object
        /// </summary>
        /// <param name="graphicalObject"></param>
        /// <param name="objectsToBeDrawnBeforeUniqueIds">Unique Id of the object that should be displayed behind this one</param>
        /// <returns></returns>
        public static bool TryGetObjectsToBeDrawnBeforeUniqueIds(IGraphicalObject graphicalObject, out List<string> objectsToBeDrawnBeforeUniqueIds)
        {
            // The out list stays null whenever false is returned, so callers must check the result
            // before using the list.
            objectsToBeDrawnBeforeUniqueIds = null;
            if (!(graphicalObject is ISchHarnessLayoutConnectionPoint connectionPoint))
            {
                return false;
            }

            // Only unique ids are gathered, not the bundles themselves; a point with no bundles
            // yields false rather than an empty list.
            int connectedBundlesCount = connectionPoint.GetState_ConnectedBundlesUniqueIdsCount();
            if (connectedBundlesCount == 0)
            {
                return false;
            }

            objectsToBeDrawnBeforeUniqueIds = new List<string>();
            for (int i = 0; i < connectedBundlesCount; i++)
            {
                objectsToBeDrawnBeforeUniqueIds.Add(connectionPoint.GetState_ConnectedBundleUniqueId(i));
            }

            return true;
        }

        /// <summary>
        /// Exactly one body rendering is chosen: the physical model replaces the style shape
        /// entirely. A style outside the three handled cases draws no body but still gets connector
        /// lines.
        /// </summary>
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (!(graphicalObject.DrawObj is ISchHarnessLayoutConnectionPoint connectionPoint))
            {
                return;
            }

            THarnessLayoutConnectionPointStyle style = connectionPoint.GetState_Style();

            TLocation pos = connectionPoint.GetState_Location();
            int x = pos.X;
            int y = pos.Y;

            // HasVisiblePhysicalModel already requires a non-hidden main model; the type test here
            // supplies the owner reference used to fetch it.
            if (HasVisiblePhysicalModel(connectionPoint) && connectionPoint is ISchPhysicalModelsOwner physicalModelsOwner)
            {
                ISch_ImageParameter logicalPartModel = physicalModelsOwner.GetMainPhysicalModel();
                DrawObjectInfo drawObjectInfo = DrawObjectInfo.GetObjectInfo(context, logicalPartModel as IGraphicalObject);
                // The model is painted as its own draw object with handles and guide lines off and
                // ignoreEnableDraw passed as true.
                DrawGraphics(context, new List<DrawObjectInfo>() { drawObjectInfo }, false, false, true);
            }
            else
            {
                switch (style)
                {
                    case THarnessLayoutConnectionPointStyle.eHLCCircle:
                    {
                        DrawCircleConnectionPoint(context, connectionPoint, x, y);
                        break;
                    }
                    case THarnessLayoutConnectionPointStyle.eHLCSquare:
                    {
                        DrawSquareConnectionPoint(context, connectionPoint, x, y);
                        break;
                    }
                    case THarnessLayoutConnectionPointStyle.eHLInsulator:
                    {
                        DrawInsulatorConnectionPoint(context, connectionPoint, x, y);
                        break;
                    }
                }
            }

            // Connector lines are drawn after the body so they lie over it.
            DrawConnectorSignalLine(context, connectionPoint, x, y);
        }

        public override void Draw(DrawObjectInfo graphObject, ISchPainterContext context, bool allowHandles, bool allowGuideLines, bool ignoreEnableDraw)
        {
            DrawWithChildren(graphObject, context, allowHandles, allowGuideLines, ignoreEnableDraw);
        }

        protected override Basic.TCoordRect GetOwnBoundingRectangle(DrawObjectInfo graphicalObject)
        {
            if (graphicalObject.DrawObj is ISchHarnessLayoutConnectionPoint connectionPoint && HasVisiblePhysicalModel(connectionPoint))
            {
                if (connectionPoint is ISchPhysicalModelsOwner physicalModelsOwner)
                {
                    ISch_ImageParameter logicalPartModel = physicalModelsOwner.GetMainPhysicalModel();
                    return logicalPartModel.BoundingRectangle();
                }
            }

            // Reached when the object is not a connection point or its model is absent or hidden,
            // matching the cases where DoDraw draws a style shape.
            return base.GetOwnBoundingRectangle(graphicalObject);
        }

        /// <summary>
        /// Each object goes through Export_ToScreen_Show in list order; ownerDocOverride is
        /// forwarded unchanged and defaults to null.
        /// </summary>
        private void DrawGraphics(ISchPainterContext context, List<DrawObjectInfo> objects, bool allowHandles, bool allowGuideLines, bool ignoreEnableDraw, ISchDocument ownerDocOverride = null)
        {
            for (int i = 0; i < objects.Count; i++)
            {
                Export_ToScreen_Show(context, objects[i], allowHandles, allowGuideLines, ignoreEnableDraw, false, ownerDocOverride);
            }
        }

        /// <summary>
        /// Fills a circle of size 400000 centred on the location. A 100000-wide outline is stroked
        /// only when the border colour differs from the fill, so equal colours skip the second
        /// pass.
        /// </summary>
        private void DrawCircleConnectionPoint(ISchPainterContext context, ISchHarnessLayoutConnectionPoint connectionPoint, int x, int y)
        {
            uint areaColor = connectionPoint.GetState_AreaColor();
            BrushInfo circleBrush = GetBrushInfo(context, areaColor);
            FillCircle(context, circleBrush, x, y, 400000);

            uint borderColor = connectionPoint.GetState_BorderColor();
            if (borderColor != areaColor)
            {
                PenInfo circlePen = GetPenInfo(context, borderColor, 100000, DashStyleInfo.Solid);
                DrawCircle(context, circlePen, x, y, 400000);
            }
        }

        private void DrawSquareConnectionPoint(ISchPainterContext context, ISchHarnessLayoutConnectionPoint connectionPoint, int x, int y)
        {
            uint areaColor = connectionPoint.GetState_AreaColor();
            BrushInfo squareBrush = GetBrushInfo(context, areaColor);
            // The square spans 400000 either side of the location; e.g. a point at (1000000, 0)
            // fills from (600000, -400000) to (1400000, 400000).
            FillRectangle(context, squareBrush, x - 400000, y - 400000, x + 400000, y + 400000);

            uint borderColor = connectionPoint.GetState_BorderColor();
            // As for the circle, the outline pass runs only for a distinct border colour.
            if (borderColor != areaColor)
            {
                PenInfo squarePen = GetPenInfo(context, borderColor, 100000, DashStyleInfo.Solid);
                DrawRectangle(context, squarePen, x - 400000, y - 400000, x + 400000, y + 400000);
            }
        }

        /// <summary>
        /// With differing colours the insulator takes two passes: a wider stroke in the border
        /// colour, then a narrower one in the area colour on top. This leaves a border-coloured rim
        /// on each side.
        /// </summary>
        private void DrawInsulatorConnectionPoint(ISchPainterContext context, ISchHarnessLayoutConnectionPoint connectionPoint, int x, int y)
        {
            uint areaColor = connectionPoint.GetState_AreaColor();
            uint borderColor = connectionPoint.GetState_BorderColor();

            if (connectionPoint.GetState_IsConnectedToAnyBundle())
            {
                Point connectionPointPos = new Point(x, y);

                // With distinct colours the border stroke is 100000 wider and the area stroke
                // 100000 narrower than the bundle-based width, giving a 100000 rim per side. With
                // equal colours the offset is zero and only one pass runs.
                int extraWidth = areaColor == borderColor ? 0 : 100000;
                int count = connectionPoint.GetState_ConnectedBundlesCount();

                // The border pass must come first; drawn afterwards it would cover the area
                // stroke.
                if (borderColor != areaColor)
                {
                    DrawInsulatorLines(context, connectionPoint, count, connectionPointPos, borderColor, extraWidth);
                }

                DrawInsulatorLines(context, connectionPoint, count, connectionPointPos, areaColor, -extraWidth);
            }
            else
            {
                // Without bundles there is no direction to follow, so a single horizontal stroke
                // with a fixed medium-based width is drawn from the location.
                int extraWidth = SchematicConstants.LineWidth[Rt_Schematic.TSize.eMedium] + AdditionalWidth;

                TLocation pos = connectionPoint.GetState_Location();

                if (borderColor != areaColor)
                {
                    PenInfo borderPen = GetPenInfo(context, ColorManager.FromDelphiColor(borderColor), extraWidth, DashStyleInfo.Solid, 0f);
                    DrawLine(context, borderPen, pos.X, pos.Y, pos.X + ConnectionPointInsulationLineLength, pos.Y);

                    // The area stroke is 200000 narrower than the border stroke, the same
                    // 100000-per-side rim as the connected case.
                    extraWidth -= 200000;
                }

                PenInfo areaPen = GetPenInfo(context, ColorManager.FromDelphiColor(areaColor), extraWidth, DashStyleInfo.Solid, 0f);
                DrawLine(context, areaPen, pos.X, pos.Y, pos.X + ConnectionPointInsulationLineLength, pos.Y);
            }
        }

        /// <summary>
        /// Vertex indices are 1-based: j runs from 1 to vertexCount inclusive. Every vertex lying
        /// exactly on the point yields a stroke, so a bundle touching the point at both ends gets
        /// one stroke per end.
        /// </summary>
        private void DrawInsulatorLines(ISchPainterContext context, ISchHarnessLayoutConnectionPoint connectionPoint, int count, Point connectionPointPos, uint color, int extraWidth = 0)
        {
            for (int i = 0; i < count; i++)
            {
                ISchHarnessBundle schHarnessBundle = connectionPoint.GetState_ConnectedBundle(i);
                int vertexCount = schHarnessBundle.GetState_VerticesCount();
                for (int j = 1; j <= vertexCount; j++)
                {
                    Point vertexPos = schHarnessBundle.GetState_Vertex(j).ToPoint();
                    if (vertexPos == connectionPointPos)
                    {
                        // A bundle whose drawing is disabled gets a filled dot at the point
                        // instead of a stroke.
                        bool drawShort = !schHarnessBundle.GetState_EnableDraw();

                        DrawInsulatorLine(context, color, j, vertexCount, schHarnessBundle, connectionPointPos, drawShort, extraWidth);
                    }
                }
            }
        }

        /// <summary>
        /// Draws one stroke of fixed length ConnectionPointInsulationLineLength, whatever the
        /// segment length. It runs from the point toward the nearest bundle vertex at a different
        /// location.
        /// </summary>
        private void DrawInsulatorLine(ISchPainterContext context, uint color, int vertexIndex, int vertexCount, ISchHarnessBundle schHarnessBundle, Point connectionPointPos, bool drawShort, int extraWidth = 0)
        {
            // A single-vertex bundle has no neighbour to give a direction.
            if (vertexCount < 2)
            {
                return;
            }

            // Choose the vertex that has different location. Prefer the first one coming.
            Point vertexPos;
            int currentIndex = vertexIndex;
            // From the first vertex the walk goes forward; from any other vertex it goes backward,
            // toward the start.
            int indexOffset = vertexIndex == 1 ? 1 : -1;
            do
            {
                currentIndex += indexOffset;
                vertexPos = schHarnessBundle.GetState_Vertex(currentIndex).ToPoint();
            }
            // Keeps stepping past vertices that coincide with the point, stopping at either end of
            // the bundle. Example: vertices (0,0),(0,0),(5,0) with the point at (0,0) and
            // vertexIndex 1 visit index 2 (same place), then index 3, giving direction (5,0).
            while (
                (vertexPos.X == connectionPointPos.X && vertexPos.Y == connectionPointPos.Y) &&
                currentIndex > 1 && currentIndex < vertexCount);

            float numerator = vertexPos.X - connectionPointPos.X;
            float denominator = vertexPos.Y - connectionPointPos.Y;
            // Reached when every vertex in the walked direction sits on the point. E.g.
            // vertexIndex 2 in the example above steps back to index 1 at (0,0) and draws nothing,
            // so a duplicated start vertex yields one stroke.
            if (numerator == 0 && denominator == 0)
            {
                return;
            }

            // Normalising to unit length makes the stroke length independent of the segment; e.g.
            // direction (3,4) becomes (0.6,0.8), and the stroke ends 420000 and 560000 from the
            // point.
            float magnitude = (float)Math.Sqrt(numerator * numerator + denominator * denominator);
            numerator /= magnitude;
            denominator /= magnitude;

            // Width grows with the bundle's own width, plus AdditionalWidth and the rim offset;
            // the offset is negative for the area pass.
            int lineWidth = SchematicConstants.LineWidth[schHarnessBundle.GetState_LineWidth()] + AdditionalWidth + extraWidth;
            PenInfo penInfo = GetPenInfo(context, ColorManager.FromDelphiColor(color), lineWidth, DashStyleInfo.Solid, 0f);

            if (drawShort)
            {
                BrushInfo brush = GetBrushInfo(context, color);
                // The dot size is twice the bundle width plus the rim offset, so the two-pass
                // border/area scheme also leaves a rim on dots.
                FillCircle(context, brush, connectionPointPos.X, connectionPointPos.Y, SchematicConstants.LineWidth[schHarnessBundle.GetState_LineWidth()] * 2 + extraWidth);
            }
            else
            {
                DrawLine(
                    context,
                    penInfo,
                    connectionPointPos.X,
                    connectionPointPos.Y,
                    connectionPointPos.X + ConnectionPointInsulationLineLength * numerator,
                    connectionPointPos.Y + ConnectionPointInsulationLineLength * denominator);
            }
        }

        private void DrawConnectorSignalLine(ISchPainterContext context, ISchHarnessLayoutConnectionPoint connectionPoint, int x, int y)
        {
            int connectorsCount = connectionPoint.GetState_ConnectorsCount();
            if (connectorsCount == 0)
            {
                return;
            }

            // Builds a unique-id lookup of every component in the owning document, so each
            // connector is matched to the document's own component object. Dictionary.Add throws
            // if two components share a unique id.
            Dictionary<string, ISchComponent> connectors = new Dictionary<string, ISchComponent>();
            IterateContainer(connectionPoint.GetOwnerDocumentExt() as ISch_BasicContainer,
                container =>
                {
                    if (container is ISchComponent component)
                    {
                        connectors.Add(component.GetState_UniqueId(), component);
                    }
                }, new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.eSchComponent));

            // One dashed pen in the point's colour is shared by all connector lines.
            PenInfo penInfo = GetPenInfo(context, connectionPoint.GetState_Color().FromDelphiColor(), 100000, DashStyleInfo.Dash, 0f);
            for (int i = 0; i < connectorsCount; i++)
            {
                string uniqueId = connectionPoint.GetState_Connector(i).GetState_UniqueId();
                // Connectors with no matching component in the document are skipped without
                // drawing.
                if (connectors.TryGetValue(uniqueId, out ISchComponent connector))
                {
                    Rectangle rect = DrawObjectInfo.GetObjectInfo(context, connector).NonAccessibleChildrenBounds;
                    // Ends at the centre of the component's NonAccessibleChildrenBounds; e.g. Left
                    // 100, Top 200, Width 50, Height 30 gives (125, 215). Integer division
                    // truncates odd sizes.
                    DrawLine(context, penInfo, x, y, rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
                }
            }
        }

        private bool HasVisiblePhysicalModel(ISchHarnessLayoutConnectionPoint connectionPoint)
        {
            // True only when a main physical model exists and reports not hidden; a null model
            // makes the null-conditional comparison false.
            return ((connectionPoint as ISchPhysicalModelsOwner).GetMainPhysicalModel()?.GetState_IsHidden() == false);
        }
    }
}
