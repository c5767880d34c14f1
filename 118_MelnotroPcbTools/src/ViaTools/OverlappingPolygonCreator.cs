/*
 * Finds where a net's copper overlaps across layers. The net's pourable primitives are grouped by
 * layer, each layer's shapes are unioned into one geometric polygon, optionally clipped to a given
 * stitching area, and the results are kept in GeometricPolygonsByLayer. CreateOverlappingPolygon
 * then gives the area covered on at least two layers, and BuildObstacles turns every polygon edge
 * into a wide track in a spatial container. UnionedPolygonsForNetByLayer must run first for the
 * parameterless overload and BuildObstacles to have data.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Pcb.DataModel.Wrappers;
using PCB;
using PCBDataModel.Interfaces.ObjectFactory;
using RT_PCB;
using EDP;
using Melnotro.Pcb.Tools.Common;


namespace Melnotro.Pcb.Tools.ViaTools
{
    public partial class OverlappingPolygonCreator
    {
        private ViaStitchFloodOptions Options;
        private IPCB_GeometricPolygon ViaStitchingPolygon;
        private Dictionary<TV7_LayerWrapper, IPCB_GeometricPolygon> GeometricPolygonsByLayer;
        private IPCBDM_ObjectFactory ObjectFactory;
        private IPCB_ContourUtilities ContUtilities;
        private Melnotro.Pcb.DataModel.Wrappers.Board FBoard;
        private PolygonHelper PolyHelper;

        public OverlappingPolygonCreator(ViaStitchFloodOptions aOption, IPCB_GeometricPolygon aViaStitchingPolygon)
        {
            Options = aOption;
            ViaStitchingPolygon = aViaStitchingPolygon;
            GeometricPolygonsByLayer = new Dictionary<TV7_LayerWrapper, IPCB_GeometricPolygon>();
            ObjectFactory = Melnotro.Pcb.DataModel.Wrappers.EntryPoint.Instance.GetGlobalVariables().GetIPCBDMObjectFactory();
            ContUtilities = global::PCB.GlobalVars.PCBServer.PCBContourUtilities();
            PolyHelper = new PolygonHelper();
        }

        /// <summary>
        /// A PolyRegion supplies its own geometric polygon; fills, arcs and tracks are turned into
        /// a contour on their own layer; any other type adds nothing.
        /// </summary>
        void AddGeomPoly(Primitive region, ref InterfaceList geomPolyList, ContourMaker contourMaker)
        {
            if (region is PolyRegion polyRegion)
            {
                geomPolyList.Add(PolyHelper.IPolygonToGeometricPolygon(polyRegion.GeometricPolygon));
                return;
            }

            if (region is Fill || region is Arc || region is Track)
            {
                geomPolyList.Add(PolyHelper.IPolygonToGeometricPolygon(contourMaker.MakeContour(region, 0, region.Layer).Implementation));
            }
        }

        
        private Dictionary<TV7_LayerWrapper, IPCB_GeometricPolygon> UnionedPolygonsByLayer(List<Primitive> netPolygons)
        {
            var result = new Dictionary<TV7_LayerWrapper, IPCB_GeometricPolygon>();
            var unionDictionaryByLayer = new Dictionary<TV7_LayerWrapper, InterfaceList>();
            var contourMaker = new ContourMaker();

            // Collect polygons 
            foreach (var primitive in netPolygons)
            {
                var currentLayer = primitive.Layer;
                // The layer entry is created before AddGeomPoly checks the type. A layer holding
                // only unsupported primitives therefore still gets an entry, with an empty union,
                // and it counts as a layer in CreateOverlappingPolygon.
                if (!unionDictionaryByLayer.TryGetValue(currentLayer, out var polyList))
                {
                    polyList = new InterfaceList();
                    unionDictionaryByLayer.Add(currentLayer, polyList);
                }

                AddGeomPoly(primitive, ref polyList, contourMaker);
            }

            // create geometric polygon for each layer
            foreach (var layer in unionDictionaryByLayer.Keys)
            {
                var geometricPolygon = ObjectFactory.CreateGeometricPolygon();
                ContUtilities.UnionBatchSet(unionDictionaryByLayer[layer].AsInterfaceList(), geometricPolygon);

                // The intersection writes back into geometricPolygon; with no stitching polygon
                // the whole layer union is kept.
                if (ViaStitchingPolygon != null)
                {
                    // clip the unioned polygon if selection is given
                    ContUtilities.ClipSetSet(TSetOperation.eIntersection, ViaStitchingPolygon, geometricPolygon, geometricPolygon);
                }

                result.Add(layer, geometricPolygon);
            }

            return result;
        }

        public void UnionedPolygonsForNetByLayer(Net net)
        {
            var polygons = CollectPourablePolygons(net);
            // Each call replaces the stored per-layer polygons instead of adding to them.
            GeometricPolygonsByLayer = UnionedPolygonsByLayer(polygons);
        }

        /// <summary>
        /// Every layer is intersected with every later layer, and the non-empty intersections are
        /// unioned, giving the area where at least two layers overlap. With three layers A, B and C
        /// the pairs are A∩B, A∩C and B∩C. The result is null for fewer than two layers or when no
        /// pair overlaps.
        /// </summary>
        public IPCB_GeometricPolygon CreateOverlappingPolygon(Dictionary<TV7_LayerWrapper, IPCB_GeometricPolygon> geometricPolygonsByLayer)
        {
            // at least 2 layers needed.
            if (geometricPolygonsByLayer == null || geometricPolygonsByLayer.Count < 2)
            {
                return null;
            }

            var polygons = new InterfaceList();
            var geomPolygons = geometricPolygonsByLayer.Values.ToArray();
            for (var i = 0; i < geomPolygons.Count() - 1; i++)
            {
                var geomPoly = geomPolygons[i].Replicate();
                for (var j = i + 1; j < geomPolygons.Count(); j++)
                {
                    var currentPoly = ObjectFactory.CreateGeometricPolygon();

                    ContUtilities.ClipSetSet(TSetOperation.eIntersection, geomPoly, geomPolygons[j],
                        currentPoly);
                    // A pair that shares no area gives a polygon with zero contours and is left
                    // out of the union.
                    if (currentPoly.GetState_Count() > 0)
                    {
                        polygons.Add(currentPoly);
                    }
                }
            }

            IPCB_GeometricPolygon result = null;
            if (polygons.GetCount() > 0)
            {
                result = ObjectFactory.CreateGeometricPolygon();
                ContUtilities.UnionBatchSet(polygons.AsInterfaceList(), result);
            }

            return result;
        }

        public IPCB_GeometricPolygon CreateOverlappingPolygon()
        {
            if (GeometricPolygonsByLayer != null)
            {
                return CreateOverlappingPolygon(GeometricPolygonsByLayer);
            }

            return null;
        }

        /// <summary>
        /// The width is twice pullBack, so the track reaches pullBack to each side of the segment;
        /// pullBack 10 gives width 20.
        /// </summary>
        void AddTrack(int x1, int y1, int x2, int y2, int pullBack, ref STreeContainer container)
        {
            var track = new Track();
            track.x1 = x1;
            track.y1 = y1;
            track.x2 = x2;
            track.y2 = y2;
            track.Width = pullBack * 2;
            track.OwnerBoard = FBoard;

            container.Insert(track);
        }

        /// <summary>
        /// Each contour with N points gives N-1 edge tracks plus one closing track between the last
        /// point and the first. For a 4-point contour the edges are 0-1, 1-2, 2-3 and 3-0. Edges
        /// from every layer go into the same container.
        /// </summary>
        public STreeContainer BuildObstacles(int pullBack)
        {
            var result = new STreeContainer();
            foreach (var geometricPolygon in GeometricPolygonsByLayer.Values)
            {
                for (int i = 0; i < geometricPolygon.GetState_Count(); i++)
                {
                    var contour = geometricPolygon.GetState_Contour(i);
                    for (int j = 0; j < contour.GetState_Count() - 1; j++)
                    {
                        AddTrack(
                            contour.GetState_PointX(j),
                            contour.GetState_PointY(j),
                            contour.GetState_PointX(j + 1),
                            contour.GetState_PointY(j + 1),
                            pullBack,
                            ref result
                            );
                    }
                    AddTrack(
                        contour.GetState_PointX(0), 
                        contour.GetState_PointY(0), 
                        contour.GetState_PointX(contour.GetState_Count() - 1), 
                        contour.GetState_PointY(contour.GetState_Count() - 1), 
                        pullBack, 
                        ref result
                        );
                }
            }

            return result;
        }
    }
}
