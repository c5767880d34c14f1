/*
 * Groups overlapping or nearby patches on the dielectric layers and replaces each group of two or
 * more with one region. MergeDielectricPatterns walks the collected primitives and starts a group
 * for each one not yet grouped. It pulls in same-layer neighbours found by a spatial search and
 * grows the group's original and gap-expanded outlines by union. The patterns map and helperList
 * share the grouping state, and MergeHelpers folds one group into another while keeping both
 * consistent. Only after the walk do UnregisterRegions and RegisterMaergedRegions change the
 * board, so the searches run over unmodified patches.
 */
using PCB;
using DXP;

namespace PatternsGen.Classes.Tools;

/// <summary>
///     A class that is responsible for merging diaelectric patterns.
/// </summary>
internal class MergeTool : BaseTool
{
    /// <summary>
    /// Geometry helper shared by every touch test and union below, created once per tool instance.
    /// </summary>
    private readonly IPCB_ContourUtilities contourUtils = PCB.GlobalVars.PCBServer.PCBContourUtilities();

    /// <summary>
    /// Live groups in creation order; MergeHelpers removes an absorbed group, so
    /// RegisterMaergedRegions visits each surviving group once.
    /// </summary>
    private readonly List<MergeToolHelper> helperList = [];

    /// <summary>
    /// Maps each grouped primitive to its current group; a primitive missing here is ungrouped,
    /// which decides whether it starts a group or can be absorbed.
    /// </summary>
    private readonly Dictionary<IPCB_Primitive, MergeToolHelper> patterns = [];

    public MergeTool(ProgramData data)
        : base(data)
    {
    }

    /// <inheritdoc />
    public override void Run()
    {
        if (Data.Board == null
            || Data.PrintedElectronics == null
        )
        {
            return;
        }

        MergeDielectricPatterns();
    }

    /// <summary>
    ///     Merge two helpers of merging.
    /// </summary>
    /// <param name="mergeHelper">Helper for merge.</param>
    /// <param name="neighborHelper">Merge neighbor helper.</param>
    private void MergeHelpers(
        MergeToolHelper mergeHelper,
        MergeToolHelper neighborHelper
    )
    {
        // Moves every member of the absorbed group across and repoints its map entry, so later
        // lookups through patterns reach the surviving group.
        foreach (var neighborPrim in neighborHelper.Primitives)
        {
            mergeHelper.Primitives.Add(neighborPrim);

            MergeToolHelper helper;

            if (patterns.TryGetValue(neighborPrim,
                    out helper
                )
            )
            {
                patterns[neighborPrim] = mergeHelper;
            }
        }

        // Emptying and dropping the absorbed group keeps it out of RegisterMaergedRegions; its
        // outlines are not copied here, so the caller must union them into mergeHelper first.
        neighborHelper.Primitives.Clear();
        helperList.Remove(neighborHelper);
    }

    /// <summary>
    ///     This function removes primitives that will merge primitives.
    /// </summary>
    private void UnregisterRegions()
    {
        // Removes each primitive whose group has two or more members; single patches stay on the
        // board and get no new region.
        foreach (var onePatch in patterns)
        {
            if (onePatch.Value.Primitives.Count > 1)
            {
                Data.Board.RemovePCBObject(onePatch.Key);
            }
        }
    }

    /// <summary>
    ///     This function adds merged prims to the board.
    /// </summary>
    private void RegisterMaergedRegions()
    {
        // Outward offset for the original outline, twice the board's arc approximation; an
        // approximation of 5 gives 10.
        var arcApproximation = Data.PrintedElectronics.GetState_ArcApproximation() * 2;

        foreach (var helper in helperList)
        {
            if (helper.Primitives.Count <= 1)
            {
                continue;
            }

            // Creation a new region of merged helper.

            var region = CreateRegion(helper.PolyExpanded,
                helper.Layer
            );

            // Outline of the expanded union taken with the negated merge gap, the opposite of the
            // offset used to build PolyExpanded, so gaps bridged between members stay filled.
            var notUnfoldPoly = MakeContourByPrim(region,
                -Data.Properties.MergeGap
            );

            // The same region object is reused; swapping in the original union lets the second
            // outline be taken from it.
            region.SetGeometricPolygon(helper.PolyOriginal);

            var unfoldPoly = MakeContourByPrim(region,
                arcApproximation
            );

            // The union of both outlines, written back into notUnfoldPoly, becomes the merged
            // region's final shape.
            contourUtils.ClipSetSet(TSetOperation.eSetOperation_Union,
                notUnfoldPoly,
                unfoldPoly,
                notUnfoldPoly
            );

            region.SetGeometricPolygon(notUnfoldPoly);

            Data.Board.AddPCBObject(region);
        }
    }

    /// <summary>
    ///     Traverse dielectrics and detect overlaps. Merge them if found.
    /// </summary>
    private void MergeDielectricPatterns()
    {
        // Same provider and dielectric layer set as the delete tool, so the same patches are
        // considered.
        var primitives = Data.PrimitiveProvider.CollectPrimitives(Data.LayerProvider.DielectricLayers());

        if (primitives.Count == 0)
        {
            return;
        }

        DXP.Utils.PercentInit("Patch Generator: Merge patches",
            primitives.Count
        );

        try
        {
            foreach (var masterPrim in primitives)
            {
                // Try to find this patch.

                MergeToolHelper helper;

                // A group starts only for a primitive not already placed in one, and only if it is
                // movable or IncludeNotMovable is set; others just advance the progress bar.
                if (!patterns.TryGetValue(masterPrim,
                        out helper
                    )
                    // Skip not movable primitives unless they are included.
                    && (masterPrim.GetState_Moveable() || Data.Properties.IncludeNotMovable)
                )
                {
                    // Make new helper.

                    helper = new();
                    // Each group keeps two outlines: the plain shape used for the final region,
                    // and one offset by MergeGap used for touch tests.
                    helper.PolyOriginal = MakeContourByPrim(masterPrim,
                        0
                    );
                    helper.PolyExpanded = MakeContourByPrim(masterPrim,
                        Data.Properties.MergeGap
                    );
                    helper.Primitives.Add(masterPrim);
                    // Neighbours on other layers are skipped below, so every member of the group
                    // shares this layer.
                    helper.Layer = new(masterPrim.GetState_Layer());

                    patterns.Add(masterPrim,
                        helper
                    );

                    helperList.Add(helper);

                    // Calculate bounding box.

                    var boundsExpRect = masterPrim.BoundingRectangle();

                    // Widens the search area by the gap; with MergeGap 10, bounds of x 100..200
                    // become 90..210, and y likewise.
                    if (Data.Properties.MergeGap != 0)
                    {
                        boundsExpRect.x1 -= Data.Properties.MergeGap;
                        boundsExpRect.y1 -= Data.Properties.MergeGap;
                        boundsExpRect.x2 += Data.Properties.MergeGap;
                        boundsExpRect.y2 += Data.Properties.MergeGap;
                    }

                    // Get potential neighbours.

                    var iter = Data.Board.SpatialIterator_Create();

                    // Searches only pattern primitive kinds on dielectric layers within the area;
                    // the hits include the master itself, which the loop skips.
                    PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(iter, Providers.BasePrimitiveProvider.PatternPrimsObjSet);
                    iter.AddFilter_IPCB_LayerSet(Data.LayerProvider.DielectricLayers());
                    iter.AddFilter_Area(boundsExpRect.x1,
                        boundsExpRect.y1,
                        boundsExpRect.x2,
                        boundsExpRect.y2
                    );

                    for (var neighborPrim = iter.FirstPCBObject();
                         neighborPrim != null;
                         neighborPrim = iter.NextPCBObject()
                        )
                    {
                        // Skip primitive if it is same or is on atnother layer.
                        if (masterPrim == neighborPrim
                            || masterPrim.GetState_Layer() != neighborPrim.GetState_Layer()
                        )
                        {
                            continue;
                        }

                        // Skip not movable primitives unless they are included.
                        if (!neighborPrim.GetState_Moveable() && !Data.Properties.IncludeNotMovable)
                        {
                            continue;
                        }

                        MergeToolHelper neighborHelper;

                        if (patterns.TryGetValue(neighborPrim,
                                out neighborHelper
                            )
                        )
                        {
                            // Do not merge if neighbor merge helper has been met before.
                            // Merge it with an already existing one instead.

                            if (neighborHelper != helper
                                && contourUtils.GeometricPolygonsTouch(helper.PolyExpanded,
                                    neighborHelper.PolyExpanded
                                )
                            )
                            {
                                // A neighbour already in another group joins when the two expanded
                                // outlines touch; both outlines are unioned into this group before
                                // MergeHelpers moves the members, so the absorbed shapes are kept.
                                contourUtils.ClipSetSet(TSetOperation.eSetOperation_Union,
                                    helper.PolyExpanded,
                                    neighborHelper.PolyExpanded,
                                    helper.PolyExpanded
                                );

                                contourUtils.ClipSetSet(TSetOperation.eSetOperation_Union,
                                    helper.PolyOriginal,
                                    neighborHelper.PolyOriginal,
                                    helper.PolyOriginal
                                );

                                MergeHelpers(helper,
                                    neighborHelper
                                );
                            }
                        }
                        else
                        {
                            // An ungrouped neighbour joins when this group's expanded outline
                            // touches its plain outline, so the gap counts once: with MergeGap 10,
                            // patches 8 apart merge and patches 15 apart do not.
                            var neighborPoly = MakeContourByPrim(neighborPrim,
                                0
                            );
                            var neighborExpPoly = MakeContourByPrim(neighborPrim,
                                Data.Properties.MergeGap
                            );

                            // Check if in fact polygons are intersected.

                            if (contourUtils.GeometricPolygonsTouch(helper.PolyExpanded,
                                    neighborPoly
                                )
                            )
                            {
                                // If yes, perform merging involving adding a new neighbour and merging their areas and paddings.
                                contourUtils.ClipSetSet(TSetOperation.eSetOperation_Union,
                                    helper.PolyOriginal,
                                    neighborPoly,
                                    helper.PolyOriginal
                                );

                                contourUtils.ClipSetSet(TSetOperation.eSetOperation_Union,
                                    helper.PolyExpanded,
                                    neighborExpPoly,
                                    helper.PolyExpanded
                                );

                                // Add neighbor to the helper.

                                helper.Primitives.Add(neighborPrim);
                                // Registering the neighbour here stops it from starting its own
                                // group when the outer loop reaches it.
                                patterns.Add(neighborPrim,
                                    helper
                                );
                            }
                        }
                    }

                    // Release neighbours iterator
                    Data.Board.SpatialIterator_Destroy(ref iter);
                }

                // Progress advances once per collected primitive, whether it was grouped or not.
                DXP.Utils.PercentUpdate();
            }

            // Perform actual merging: unregist patterns, remove original ones and
            // create and register new patterns.

            UnregisterRegions();
            // Relies on helperList holding only surviving groups, each carrying its fully unioned
            // outlines.
            RegisterMaergedRegions();
        }
        finally
        {
            // The progress bar is closed even if merging throws.
            DXP.Utils.PercentFinish();
        }
    }
}
