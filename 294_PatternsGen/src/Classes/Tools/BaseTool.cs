/*
 * Geometry helpers shared by the tools, all working on the board and settings held in ProgramData.
 * Outlines are built from primitives by the PCB contour maker, grown or shrunk by an expansion,
 * and combined by set operations (difference, intersection) of the contour utilities. New copper
 * regions and probe pads are made through the object factory. Contact is tested as a
 * primitive-to-primitive distance of zero. A region whose outline came apart after clipping is
 * split into one region per outer contour.
 */
using PatternsGen.Classes.Interfaces;
using PatternsGen.Classes.Providers;

using PCB;


using System.Diagnostics.CodeAnalysis;

namespace PatternsGen.Classes.Tools
{
    internal class BaseTool : AbstractTool
    {
        /// <summary>
        /// Source of the board, the printed-electronics settings, the providers and the Properties
        /// used by every helper.
        /// </summary>
        protected ProgramData Data { get; }

        public static readonly TObjectSet CopperPrimsObjSet = new(TObjectId.eViaObject, TObjectId.ePadObject);

        public BaseTool(ProgramData data)
        {
            Data = data;
        }

        /// <summary>
        /// The outline is taken on the primitive's own layer; a positive expansion grows it and a
        /// negative one shrinks it.
        /// </summary>
        public IPCB_GeometricPolygon MakeContourByPrim(IPCB_Primitive prim, int expansion)
        {
            return PCB.IPCB_ContourMakerHelper.MakeContour(
                PCB.IPCB_ServerInterfaceHelper.PCBContourMaker(GlobalVars.PCBServer),
                prim, expansion, prim.GetState_Layer());
        }

        /// <summary>
        /// The difference is written back into poly itself; if the primitive's outline is null or
        /// has no contours, poly is left unchanged.
        /// </summary>
        public void TrancatePolyByPrimitive(IPCB_GeometricPolygon poly, IPCB_Primitive prim)
        {
            var geomPoly = MakeContourByPrim(prim, 0);

            if (geomPoly == null || geomPoly.GetState_Count() <= 0)
            {
                return;
            }

            var contourUtilities = IPCB_ServerInterfaceHelper.PCBContourUtilities(GlobalVars.PCBServer);
            var polyRes = IPCB_ServerInterfaceHelper.PCBGeometricPolygonFactory(GlobalVars.PCBServer);
            IPCB_ContourUtilitiesHelper.ClipSetSet(contourUtilities, TSetOperation.eSetOperation_Difference, poly, geomPoly, poly);
        }

        /// <summary>
        /// The distance is measured with both primitives on one layer, so prim2 is moved to prim1's
        /// layer for the test and put back in finally, even if the distance call throws.
        /// </summary>
        public bool PrimitiveTouch(IPCB_Primitive prim1, IPCB_Primitive prim2)
        {
            var layerToRestore = prim2.GetState_Layer();
            try
            {
                prim2.SetState_Layer(prim1.GetState_Layer());
                return Data.Board.PrimPrimDistance(prim1, prim2) == 0;
            }
            finally
            {
                prim2.SetState_Layer(layerToRestore);
            }
        }

        /// <summary>
        /// Both outlines are grown by the same expansion; the result is null, not an empty polygon,
        /// when either outline is empty or they do not overlap.
        /// </summary>
        public IPCB_GeometricPolygon GetPrimsIntersection(IPCB_Primitive topLPrim, IPCB_Primitive coverLPrim, int expansion)
        {
            var topLPoly = MakeContourByPrim(topLPrim, expansion);
            var coverLPoly = MakeContourByPrim(coverLPrim, expansion);

            if (topLPoly == null || topLPoly.GetState_Count() <= 0)
            {
                return null;
            }

            if (coverLPoly == null || coverLPoly.GetState_Count() <= 0)
            {
                return null;
            }

            var contourUtilities = IPCB_ServerInterfaceHelper.PCBContourUtilities(GlobalVars.PCBServer);
            var polyRes = IPCB_ServerInterfaceHelper.PCBGeometricPolygonFactory(GlobalVars.PCBServer);
            IPCB_ContourUtilitiesHelper.ClipSetSet(contourUtilities, TSetOperation.eSetOperation_Intersection, topLPoly, coverLPoly, polyRes);
            if (polyRes.GetState_Count() > 0)
            {
                return polyRes;
            }

            return null;
        }

        /// <summary>
        /// The contour maker takes a primitive, so the polygon is wrapped in a temporary region on
        /// no layer, which is destroyed in finally even if building the contour fails.
        /// </summary>
        public IPCB_GeometricPolygon ExpandPolygon(IPCB_GeometricPolygon polygon, int expansion)
        {
            var regionForPoly = CreateRegion(polygon, new V7_Layer(TV6_Layer.eV6_NoLayer));
            try
            {
                return MakeContourByPrim(regionForPoly, expansion);
            }
            finally
            {
                IPCB_Primitive regionRef = regionForPoly;
                PCB.IPCB_ServerInterfaceHelper.DestroyPCBObject(GlobalVars.PCBServer, ref regionRef);
            }
        }

        /// <summary>
        /// With checkToTouch set, the region goes onto the board only if it touches an existing
        /// pattern primitive on an electrical layer; otherwise it is not added.
        /// </summary>
        public void AddRegionToPCB(IPCB_GeometricPolygon polyForRegion, V7_Layer dielectricLayer, bool checkToTouch)
        {
            var regionInPCB = CreateRegion(polyForRegion, dielectricLayer);

            if (checkToTouch && !HasAnyTouches(regionInPCB))
            {
                Data.Board.RemovePCBObject(regionInPCB);
                return;
            }

            Data.Board.AddPCBObject(regionInPCB);
        }

        /// <summary>
        /// Makes a copper region with the given outline and layer; it is not put on the board here.
        /// </summary>
        public IPCB_Region CreateRegion(IPCB_GeometricPolygon polyForRegion, V7_Layer layer)
        {
            var region = (IPCB_Region)PCB.IPCB_ServerInterfaceHelper.PCBObjectFactory(GlobalVars.PCBServer, TObjectId.eRegionObject, TDimensionKind.eOriginalDimension, TObjectCreationMode.eCreate_Default);
            region.SetState_V7Layer(layer);
            region.SetGeometricPolygon(polyForRegion);
            PCB.IPCB_RegionHelper.SetState_Kind(region, TRegionKind.eRegionKind_Copper);
            return region;
        }

        /// <summary>
        /// Probe pad with no hole and a rounded top-layer shape; callers set its size and position
        /// before each test.
        /// </summary>
        public IPCB_Pad CreatePad()
        {
            var pad = (IPCB_Pad)PCB.IPCB_ServerInterfaceHelper.PCBObjectFactory(GlobalVars.PCBServer, TObjectId.ePadObject, TDimensionKind.eOriginalDimension, TObjectCreationMode.eCreate_Default);
            pad.SetState_HoleSize(0);
            pad.SetState_Board(Data.Board);
            var layer = new V7_Layer(TV6_Layer.eV6_TopLayer);
            pad.SetState_V7Layer(layer);
            PCB.IPCB_PadHelper.SetState_StackShapeOnLayer(pad, layer, TShape.eRounded);
            return pad;
        }

        /// <summary>
        /// Each outer contour i becomes its own polygon, then is intersected with the whole
        /// regionPoly so the holes inside that outline remain. E.g. outlines A and B with hole h in
        /// A: the first pass gives A minus h and replaces pcbRegion's geometry, the second gives B
        /// and is added as a new region on the same layer without a touch check. If regionPoly has
        /// no outer contour, pcbRegion is left unchanged.
        /// </summary>
        public void UpdateInRegionOrSplitGeometry(IPCB_Region pcbRegion, IPCB_GeometricPolygon regionPoly)
        {
            var contourUtilities = IPCB_ServerInterfaceHelper.PCBContourUtilities(GlobalVars.PCBServer);
            var count = 0;
            for (var i = 0; i < regionPoly.GetState_Count(); i++)
            {
                if (!PCB.IPCB_GeometricPolygonHelper.GetState_IsHole(regionPoly, i))
                {
                    var newPoly = PCB.IPCB_ServerInterfaceHelper.PCBGeometricPolygonFactory(GlobalVars.PCBServer);
                    newPoly.AddContour(PCB.IPCB_GeometricPolygonHelper.GetState_Contour(regionPoly, i));
                    PCB.IPCB_ContourUtilitiesHelper.ClipSetSet(contourUtilities, TSetOperation.eSetOperation_Intersection, newPoly, regionPoly, newPoly);

                    count++;
                    if (count == 1)
                    {
                        pcbRegion.SetGeometricPolygon(newPoly);
                    }
                    else
                    {
                        AddRegionToPCB(newPoly, new V7_Layer(PCB.IPCB_PrimitiveHelper.GetState_V7Layer(pcbRegion)), false);
                    }
                }
            }
        }

        /// <summary>
        /// Search is limited to the pattern's bounding rectangle, the pattern object set and the
        /// electrical layers, and stops at the first primitive that touches.
        /// </summary>
        private bool HasAnyTouches(IPCB_Primitive pattern)
        {
            var iterator = PCB.IPCB_BoardHelper.SpatialIterator_Create(Data.Board);
            try
            {
                var bounding = pattern.BoundingRectangle();
                PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(iterator, BasePrimitiveProvider.PatternPrimsObjSet);
                iterator.AddFilter_IPCB_LayerSet(Data.PrintedElectronics.GetElectricalLayers());
                iterator.AddFilter_Area(bounding.x1, bounding.y1, bounding.x2, bounding.y2);
                var prim = PCB.IPCB_AbstractIteratorHelper.FirstPCBObject(iterator);
                while (prim != null)
                {
                    // A region from CreateRegion has no board yet, so it takes the found
                    // primitive's board before the distance test.
                    pattern.SetState_Board(PCB.IPCB_PrimitiveHelper.GetState_Board(prim));
                    if (PrimitiveTouch(prim, pattern))
                    {
                        return true;
                    }
                    prim = PCB.IPCB_AbstractIteratorHelper.NextPCBObject(iterator);
                }
            }
            finally
            {
                // Runs in finally, so the iterator is freed on the early return as well.
                PCB.IPCB_BoardHelper.SpatialIterator_Destroy(Data.Board, ref iterator);
            }
            return false;
        }
    }
}
