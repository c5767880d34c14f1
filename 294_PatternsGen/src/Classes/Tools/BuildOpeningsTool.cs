/*
 * Cuts openings into dielectric regions wherever a pad, or a multilayer via that crosses the
 * region's layer, touches them. For each collected dielectric primitive that is movable, or any
 * when IncludeNotMovable is set, the tool takes the region's polygon and finds pads and vias on
 * the multi layer inside the region's bounds. A single round probe pad is sized and placed on
 * each, and where it touches the region a slightly shrunken probe outline is cut out of the
 * polygon. The result is then written back, split into separate regions where the cuts left
 * separate islands. Progress is reported through the Utils.Percent calls.
 */
using PCB;

using DXP;

using System;
using System.Diagnostics.CodeAnalysis;

using GlobalVars = PCB.GlobalVars;

namespace PatternsGen.Classes.Tools
{
    internal class BuildOpeningsTool : BaseTool
    {
        public BuildOpeningsTool(ProgramData data) : base(data) { }

        /// <summary>
        /// Both the board and the printed-electronics settings are needed; without either the tool
        /// returns having changed nothing.
        /// </summary>
        public override void Run()
        {
            if (Data.Board == null || Data.PrintedElectronics == null)
            {
                return;
            }

            AddOpeningsToDielectricLayer();
        }

        /// <summary>
        /// The probe gets the largest of the via size on the electrical layers, the hole size and,
        /// for pads, the hole width, e.g. 30, 40 and 50 give 50, and is centred on the hole; other
        /// object types leave the probe as it was.
        /// </summary>
        private void PreparePrimitive(IPCB_Pad testPrim, IPCB_Primitive primitive)
        {
            int size;
            switch (primitive.GetState_ObjectID())
            {
                case TObjectId.ePadObject:
                    var pad = primitive as IPCB_Pad;
                    size = Math.Max(Math.Max(Data.PrintedElectronics.GetMaxViaSizeOnElectricalLayers(pad!), pad!.GetState_HoleSize()), pad!.GetState_HoleWidth());
                    testPrim.SetState_TopXSize(size);
                    testPrim.SetState_TopYSize(size);
                    testPrim.SetState_XLocation(pad.GetState_XLocation());
                    testPrim.SetState_YLocation(pad.GetState_YLocation());
                    break;
                case TObjectId.eViaObject:
                    var via = primitive as IPCB_Via;
                    size = Math.Max(Data.PrintedElectronics.GetMaxViaSizeOnElectricalLayers(primitive), via!.GetState_HoleSize());
                    testPrim.SetState_TopXSize(size);
                    testPrim.SetState_TopYSize(size);
                    testPrim.SetState_XLocation(via.GetState_XLocation());
                    testPrim.SetState_YLocation(via.GetState_YLocation());
                    break;
            }
        }

        /// <summary>
        /// Only pads and vias on the multi layer within the region's bounding rectangle are
        /// visited; pads are always tested, vias only when they cross the region's layer.
        /// </summary>
        private void ProcessHoles(IPCB_Pad testPrim, IPCB_Region region, Action callback)
        {
            if (region == null || testPrim == null)
            {
                return;
            }

            var bounding = region.BoundingRectangle();
            var iterator = PCB.IPCB_BoardHelper.SpatialIterator_Create(Data.Board);
            PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(iterator, new TObjectSet(TObjectId.ePadObject, TObjectId.eViaObject));
            iterator.AddFilter_IPCB_LayerSet(PCB.IPCB_LayerSetUtilsHelper.Factory(GlobalVars.PCBServer.LayerSet(), new V7_Layer(TV6_Layer.eV6_MultiLayer)));
            iterator.AddFilter_Area(bounding.x1, bounding.y1, bounding.x2, bounding.y2);

            var prim = PCB.IPCB_AbstractIteratorHelper.FirstPCBObject(iterator);
            while (prim != null)
            {
                // The iterator yields only pads and vias, so anything that is not a pad is taken
                // as a via.
                if (prim.GetState_ObjectID() == TObjectId.ePadObject || (prim as IPCB_Via)!.IntersectLayer(region.GetState_V7Layer()))
                {
                    PreparePrimitive(testPrim, (prim as IPCB_Primitive)!);
                    if (PrimitiveTouch(testPrim, region))
                    {
                        // Called once per touching hole, with the probe still sized and placed on
                        // that hole.
                        callback();
                    }
                }
                prim = PCB.IPCB_AbstractIteratorHelper.NextPCBObject(iterator);
            }

            PCB.IPCB_BoardHelper.SpatialIterator_Destroy(Data.Board, ref iterator);
        }

        private void AddOpeningsToDielectricLayer()
        {
            // Primitives from all dielectric layers; an empty list ends the run before progress
            // starts.
            var list = Data.PrimitiveProvider.CollectPrimitives(Data.LayerProvider.DielectricLayers());
            if (list.Count == 0)
            {
                return;
            }

            Utils.PercentInit("Patch Generator: Generate openings", list.Count);
            try
            {
                // One probe pad serves every hole of every region and is destroyed in finally.
                var testPrim = CreatePad();
                try
                {
                    var contourUtils = IPCB_ServerInterfaceHelper.PCBContourUtilities(GlobalVars.PCBServer);

                    foreach (var primitive in list)
                    {
                        if (primitive == null)
                        {
                            continue;
                        }

                        if (Data.Properties.IncludeNotMovable || primitive.GetState_Moveable())
                        {
                            var region = primitive as IPCB_Region;
                            // The callback clips the polygon returned by Replicate; the region's
                            // own geometry is set from it only afterwards.
                            var regionPoly = region != null ? PCB.IPCB_GeometricPolygonHelper.Replicate(PCB.IPCB_RegionHelper.GetGeometricPolygon(region)) : null;
                            if (region != null && regionPoly != null)
                            {
                                ProcessHoles(testPrim, region, () =>
                                {
                                    // The probe outline is shrunk by twice the arc approximation,
                                    // e.g. an approximation of 5 gives an expansion of -10, so the
                                    // opening lies 10 units inside the probe's edge.
                                    var polyForTrancate = MakeContourByPrim(testPrim, -Data.PrintedElectronics.GetState_ArcApproximation() * 2);
                                    if (polyForTrancate != null)
                                    {
                                        // The difference goes back into regionPoly, so cuts add up
                                        // over all holes of the region.
                                        IPCB_ContourUtilitiesHelper.ClipSetSet(contourUtils, TSetOperation.eSetOperation_Difference, regionPoly, polyForTrancate, regionPoly);
                                    }
                                });

                                UpdateInRegionOrSplitGeometry(region, regionPoly);
                            }
                        }

                        // Skipped for null entries, which continue before this line.
                        Utils.PercentUpdate();
                    }
                }
                finally
                {
                    var testPrimRef = testPrim as IPCB_Primitive;
                    PCB.IPCB_ServerInterfaceHelper.DestroyPCBObject(GlobalVars.PCBServer, ref testPrimRef);
                }
            }
            finally
            {
                // Progress is closed even when processing throws.
                Utils.PercentFinish();
            }
        }
    }
}
