/*
 * Renders a polyline object as open straight segments between consecutive vertices, once for its
 * normal look and once for its guide lines. Both paths read vertices through GetVertexPoints, so
 * they produce the same geometry. The normal path uses the object's own color, width and line
 * style, and the guide path uses the guide-line pen. For harness wires that are also basic
 * containers, the guide-line pass then walks their first-level harness connector and harness label
 * children and exports guide lines for any visible complex text among them.
 */
using System.Drawing;
using Melnotro.GeometryMaker;
using Rt_Schematic;
using SCHInterfaces;
using rt_basic;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class BasicPolyLineDrawGrpahObject : PolygonDrawGraphObject
    {
        /// <summary>
        /// Copies the vertices into a zero-based array. The object's vertex indices start at 1,
        /// hence GetState_Vertex(i + 1). A vertex count of zero gives an empty array.
        /// </summary>
        private Point[] GetVertexPoints(IBasicPolyline poly)
        {
            Point[] array = new Point[poly.GetState_VerticesCount()];
            for (int i = 0; i < array.Length; i++)
            {
                TLocation tLocation = poly.GetState_Vertex(i + 1);
                array[i].X = tLocation.X;
                array[i].Y = tLocation.Y;
            }
            return array;
        }
        /// <summary>
        /// Draw lines between the vertices
        /// </summary>
        /// <param name="graphicalObject">The Object That should be visible in the contex of the second parameter</param>
        /// <param name="context">Defines the context in which the execution takes place. This contains smaller classes. eg: IPenCache</param>
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            IBasicPolyline basicPolyline = graphicalObject.DrawObj as IBasicPolyline;
            if (basicPolyline == null)
            {
                return;
            }
            Point[] vertexPoints = GetVertexPoints(basicPolyline);
            Color color = ColorManager.FromDelphiColor(basicPolyline.GetState_Color());
            // The pen is requested solid with the width looked up by the line-width state, then
            // its DashStyle is replaced by the LineStyle table entry for the object's line style.
            PenInfo penInfo = base.GetPenInfo(context, color, SchematicConstants.LineWidth[basicPolyline.GetState_LineWidth()], DashStyleInfo.Solid);
            penInfo.DashStyle = SchematicConstants.LineStyle[basicPolyline.GetState_LineStyle()];
            // Draws n - 1 segments for n vertices, so fewer than two vertices draws nothing. With
            // 3 vertices the segments are 0-1 and 1-2, and the last vertex is never joined back to
            // the first.
            for (int i = 0; i < vertexPoints.Length - 1; i++)
            {
                base.DrawLine(context, penInfo, vertexPoints[i].X, vertexPoints[i].Y, vertexPoints[i + 1].X, vertexPoints[i + 1].Y);
            }
        }
        /// <summary>
        /// Draw the GuideLines for objects implementing the IBasicPolyline Interface
        /// </summary>
        /// <param name="graphicalObject">The Object we need the GuideLines for</param>
        /// <param name="context">Defines the context in which the execution takes place. This contains smaller classes. eg: IPenCache</param>
        public override void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            IBasicPolyline basicPolyline = graphicalObject.DrawObj as IBasicPolyline;
            if (basicPolyline == null)
            {
                return;
            }
            Point[] vertexPoints = GetVertexPoints(basicPolyline);
            PenInfo guideLinePenInfo = GetGuideLinePenInfo(context, graphicalObject);
            for (int i = 0; i < vertexPoints.Length - 1; i++)
            {
                base.DrawLine(context, guideLinePenInfo, vertexPoints[i].X, vertexPoints[i].Y, vertexPoints[i + 1].X, vertexPoints[i + 1].Y);
            }
            // Only harness wires go on past the guide lines, and a harness wire that is not also a
            // basic container stops here.
            ISchHarnessWire schHarnessWire = graphicalObject.DrawObj as ISchHarnessWire;
            if (schHarnessWire == null)
            {
                return;
            }
            ISch_BasicContainer iSch_BasicContainer = schHarnessWire as ISch_BasicContainer;
            if (iSch_BasicContainer == null)
            {
                return;
            }
            TObjectSet targetObjIdSet = new TObjectSet(TObjectId.eHarnessConnector, TObjectId.eSchHarnessLabel);
            // The delegate casts each visited child to IComplexText. A child that is not text
            // becomes null, and ExportGuideLineForText ignores it.
            IterateContainer(iSch_BasicContainer, delegate(ISch_BasicContainer container)
            {
                ExportGuideLineForText(context, container as IComplexText);
            }, targetObjIdSet, TIterationDepth.eIterateFirstLevel, false);
        }
        private void ExportGuideLineForText(ISchPainterContext context, IComplexText text)
        {
            // Hidden text gets no guide lines. Visible text gets a DrawObjectInfo built from the
            // context and goes through Export_ToScreen_GuideLines.
            if (text != null && !text.GetState_IsHidden())
            {
                Export_ToScreen_GuideLines(context, DrawObjectInfo.GetObjectInfo(context, text));
            }
        }
    }
}
