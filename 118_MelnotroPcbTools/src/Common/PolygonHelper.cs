/*
 * Moves polygons between the clipper library's IPolygon/IContour form and the PCB's geometric
 * polygon and PolygonalShape types, and runs a few edits on them. The constructor binds an object
 * factory, a clipper service and a contour maker. Conversions into PCB form build objects through
 * the factory, and results coming back are wrapped by the clipper service. Expand chains both
 * directions through the contour maker. Coordinates are truncated to int whenever they move into a
 * PCB type.
 */
using Melnotro.Pcb.DataModel.Wrappers;
using Basic;
using PCBDataModel.Interfaces.ObjectFactory;
using PolygonClipper_intf;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Pcb.DataModel.Wrappers.Common;
using Melnotro.Pcb.Common;
using static Melnotro.Pcb.DataModel.ProductFeatures.PCB;
using TPoint2D = Melnotro.Pcb.Common.RT_Geometry.TPoint2D;

namespace Melnotro.Pcb.Tools.Common
{
    public class PolygonHelper
    {
        private IPCBDM_ObjectFactory objectFactory;
        private IPolygonClipperService clipperService;
        private RT_PCB.IPCB_ContourMaker contourMaker;

        public PolygonHelper()
        {
            objectFactory = Melnotro.Pcb.DataModel.Wrappers.EntryPoint.Instance.GetGlobalVariables().GetIPCBDMObjectFactory();
            clipperService = NativeServices.Instance.CreatePolygonClipperService();
            contourMaker = global::PCB.GlobalVars.PCBServer.PCBContourMaker();
        }

        public PolygonalShape IContourToPolygonalShape(IContour contour)
        {
            PolygonalShape shape = new PolygonalShape();
            IContourToPolygonalShape(contour, shape);
            return shape;
        }

        /// <summary>
        /// The loop runs one step past the last vertex. At i == count the modulo wraps back to
        /// vertex 0, so the shape ends on its starting point. For example, 4 vertices give segments
        /// 0–4, with segment 4 at vertex 0. Every segment is written as a straight line.
        /// </summary>
        public void IContourToPolygonalShape(IContour sourceContour, PolygonalShape destShape)
        {
            destShape.SetState_PointCount(sourceContour.Count());

            int SourceContour_Count = sourceContour.Count();

            for (int i = 0; i <= SourceContour_Count; i++)
            {
                TPoint2D point = sourceContour.GetVertex(i % SourceContour_Count);
                destShape.SetSegmentXY(i, (int)point.x, (int)point.y);
                destShape.SetSegmentKind(i, RT_PCB.TPolySegmentType.ePolySegmentLine);
            }
        }

        public RT_PCB.IPCB_GeometricPolygon IPolygonToGeometricPolygon(IPolygon poly)
        {
            RT_PCB.IPCB_GeometricPolygon geometryPoly = objectFactory.CreateGeometricPolygon();
            IContour contour;

            int PolyCount = poly.Count();

            for (int i = 0; i < PolyCount; i++)
            {
                contour = poly.GetContour(i);
                RT_PCB.IPCB_Contour pcbContour = objectFactory.CreateContour();

                int ContourCount = contour.Count();

                for (int j = 0; j < ContourCount; j++)
                {
                    TPoint2D vertex = contour.GetVertex(j);
                    pcbContour.AddPoint((int)vertex.x, (int)vertex.y);
                }
                // The clipper hole flag is turned into a bool, so each contour is added as an
                // outline or a hole in its original order.
                geometryPoly.AddContourIsHole(pcbContour, Convert.ToBoolean(contour.GetHole()));
            }
            return geometryPoly;
        }

        public IPolygon Expand(IPolygon poly, int expandValue)
        {
            // The input is converted to geometric form and expanded by expandValue. The result's
            // native polygon handle is then wrapped back into a clipper polygon.
            RT_PCB.IPCB_GeometricPolygon expandedPoly = contourMaker.ExpandPolygon(IPolygonToGeometricPolygon(poly), expandValue);
            return clipperService.CreatePolygon(expandedPoly.GetState_Polygon());
        }

        private TPoint2D[] ToRTGeometryPoints(IContour contour)
        {
            List<TPoint2D> points = new List<TPoint2D>(contour.Count());

            int ContourCount = contour.Count();

            for (int j = 0; j < ContourCount; j++)
            {
                TPoint2D vertex = contour.GetVertex(j);
                points.Add(new TPoint2D { x = vertex.x, y = vertex.y });
            }
            return points.ToArray();
        }

        /// <summary>
        /// Builds a new polygon and leaves poly untouched. Each contour is copied into a point
        /// array, filtered by RT_Geometry at the given accuracy, and rebuilt with its original hole
        /// flag.
        /// </summary>
        public IPolygon FilterOutCollinearPoints(IPolygon poly, double accuracy)
        {
            IPolygon newPoly = clipperService.CreatePolygon(IntPtr.Zero);

            int PolyCount = poly.Count();

            for (int i = 0; i < PolyCount; i++) 
            {
                var filteredPoints = RT_Geometry.FilterOutCollinearPoints(ToRTGeometryPoints(poly.GetContour(i)), accuracy);
                IContour newContour = clipperService.CreateContour(IntPtr.Zero);
                newContour.SetHole(poly.GetContour(i).GetHole());
                
                foreach (var point in filteredPoints)
                {
                    newContour.AddVertex(new TPoint2D { x = point.x, y = point.y }, false);
                }
                newPoly.AddContour(newContour);
            }
            return newPoly;
        }

        /// <summary>
        /// Edits poly in place. Any contour that Utils does not report as closed gets its first
        /// vertex appended again.
        /// </summary>
        public void CloseContours(IPolygon poly)
        {
            int PolyCount = poly.Count();

            for (int i = 0; i < PolyCount; i++)
            {
                IContour contour = poly.GetContour(i);
                if (!Utils.IsClosedContour(contour))
                {
                    contour.AddVertex(contour.GetVertex(0), false);
                }
            }
        }

        public RT_PCB.IPCB_ContourMaker GetContourMaker()
        {
            return contourMaker;
        }

        /// <summary>
        /// Passing IntPtr.Zero to the clipper service yields a new empty polygon, the same way
        /// FilterOutCollinearPoints starts its result.
        /// </summary>
        public IPolygon CreateEmptyPolygon()
        {
            return clipperService.CreatePolygon(IntPtr.Zero);
        }
    }
}
