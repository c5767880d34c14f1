using PCB;
using DXP;

namespace PatternsGen.Classes.Tools;

/// <summary>
///     A class that is responsible for creating diaelectric patterns.
/// </summary>
internal class BuildTool : BaseTool
{
    /// <summary>
    ///     A dictionary containing the crossovers that will be decorated with dielectrics.
    /// </summary>
    private readonly Dictionary<Tuple<IPCB_Primitive, IPCB_Primitive>, IPCB_GeometricPolygon> crossoverInfo = [];

    public BuildTool(ProgramData data)
        : base(data)
    {
    }

    /// <summary>
    ///     Callback that is invoked when a rule check finds a violation.
    /// </summary>
    /// <param name="rule">The rule that has been checked.</param>
    /// <param name="expansion">The expansion taken from the rule.</param>
    private delegate void CheckRuleCallback(IPCB_Rule rule, ref int expansion);

    /// <inheritdoc />
    public override void Run()
    {
        if (Data.Board == null
            || Data.PrintedElectronics == null
        )
        {
            return;
        }

        SearchForCrossoversBetweenLayers();
        AddPrimsToDielectricLayer();
    }

    /// <summary>
    ///     Determines if the two given primitives are in the same net or polygon.
    /// </summary>
    /// <param name="prim1">The first primitive to be checked.</param>
    /// <param name="prim2">The second primitive to be checked.</param>
    /// <returns>Returns true if they share the same net or polygon; otherwise, false.</returns>
    private bool IsPrimsInSameNet(
        IPCB_Primitive prim1,
        IPCB_Primitive prim2
    )
    {
        // A primitive with no net of its own takes the net of its owning polygon; with neither,
        // the pair is never treated as same-net, so it stays a crossover candidate.
        var net1 = prim1.GetState_Net() ?? (prim1.GetState_InPolygon()
            ? ((IPCB_Primitive)prim1.GetState_Polygon())
                ?.GetState_Net()
            : null);

        if (net1 == null)
        {
            return false;
        }

        var net2 = prim2.GetState_Net() ?? (prim2.GetState_InPolygon()
            ? ((IPCB_Primitive)prim2.GetState_Polygon())
                ?.GetState_Net()
            : null);

        if (net2 == null)
        {
            return false;
        }

        // Compares net object references, so two distinct net objects with the same name count as
        // different.
        return net1 == net2;
    }

    /// <summary>
    ///     Determines if the given primitive represents the board region or a cavity.
    /// </summary>
    /// <param name="testPrim">The primitive that is to be evaluated.</param>
    /// <returns>
    ///     Returns true if the primitive identifies as the board region(un-cavitied) or specified as a cavity; otherwise,
    ///     false.
    /// </returns>
    private bool IsPrimBoardRegionOrCavity(
        IPCB_Primitive testPrim
    )
    {
        // The cast to IPCB_Region is reached only for region objects, because && short-circuits on
        // the object ID test first.
        return testPrim.GetState_ObjectID()
               == TObjectId.eRegionObject
               && (testPrim.GetState_ViewableObjectID()
                       == TViewableObjectID.eViewableObject_BoardRegion
                   || ((IPCB_Region)testPrim).GetState_Kind() == TRegionKind.eRegionKind_Cavity);
    }

    /// <summary>
    ///     Determines if the given primitive meets the criteria of a copper primitive excluding
    ///     plated holes.
    /// </summary>
    /// <param name="prim">The primitive to be checked.</param>
    /// <returns>
    ///     Return true if the primitive is a copper primitive and meets the specified criterion;
    ///     otherwise, false.
    /// </returns>
    private bool VerifyPrim(
        IPCB_Primitive prim
    )
    {
        // The object ID is read before the null test below, so a null primitive fails here rather
        // than returning false.
        if (!CopperPrimsObjSet.Contains(prim.GetState_ObjectID()))
        {
            return false;
        }

        if (prim == null)
        {
            return false;
        }

        if (IsPrimBoardRegionOrCavity(prim))
        {
            return false;
        }

        if (prim.GetState_IsKeepout())
        {
            return false;
        }

        // Only simple-mode pads are kept; pads with per-layer shapes are skipped.
        if (prim.GetState_ObjectID() == TObjectId.ePadObject)
        {
            return ((IPCB_Pad)prim).GetState_Mode() == TPadMode.ePadMode_Simple;
        }

        return true;
    }

    /// <summary>
    ///     Determines if the given arc, identified by the primitive is a complete circle.
    /// </summary>
    /// <param name="testPrim">The primitive being examined.</param>
    /// <returns>Returns true if the arc is complete(360 degrees); otherwise, false.</returns>
    private bool IsPrimFullCircleArc(
        IPCB_Primitive testPrim
    )
    {
        if (testPrim.GetState_ObjectID()
            != TObjectId.eArcObject)
        {
            return false;
        }

        var arc = (IPCB_Arc)testPrim;

        if (arc != null)
        {
            // Exact comparison: an arc stored as 0 to 359.999 or starting at any other angle is
            // not treated as a full circle.
            if (arc.GetState_StartAngle()
                .Equals(0.0d))
            {
                return arc.GetState_EndAngle()
                    .Equals(360.0d);
            }
        }

        return false;
    }

    /// <summary>
    ///     Determines if the first contour is enclosed within the second by checking if all points of the first
    ///     contour are contained within the second.
    /// </summary>
    /// <param name="smallContour">The contour that is potentially being enclosed.</param>
    /// <param name="bigContour">The contour that is to act as the enclosing boundary.</param>
    /// <param name="contourUtils">Utility for operations involving contours.</param>
    /// <returns>Returns true if the first contour is enclosed by the second; otherwise, false.</returns>
    private bool IsSmallContourEnclosedInBigOne(
        IPCB_Contour smallContour,
        IPCB_Contour bigContour,
        IPCB_ContourUtilities contourUtils
    )
    {
        // Only the vertices of the small contour are tested, so a small contour whose edges leave
        // the big one between vertices still counts as enclosed.
        for (var i = 0; i < smallContour.GetState_Count(); i++)
        {
            if (!contourUtils.PointInContour(bigContour,
                    smallContour.GetState_PointX(i),
                    smallContour.GetState_PointY(i)
                ))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    ///     Creates a geometric polygon using the provided contour and hole.
    /// </summary>
    /// <param name="contour">The main contour used to create the geometric polygon.</param>
    /// <param name="hole">The hole to be added within the main contour.</param>
    /// <returns>Returns a geometric polygon with the contour and hole.</returns>
    private IPCB_GeometricPolygon GetFullCircleArcPoly(
        IPCB_Contour contour,
        IPCB_Contour hole
    )
    {
        var poly = PCB.IPCB_ServerInterfaceHelper.PCBGeometricPolygonFactory(PCB.GlobalVars.PCBServer);

        poly.AddContour(contour);
        // The smaller contour becomes the hole, so the result is a ring rather than two
        // overlapping solids.
        poly.AddContourIsHole(hole,
            true
        );

        return poly;
    }

    /// <summary>
    ///     Determines if the specified crossover involves a full circle arc by checking the topPrim and coverPrim and determine
    ///     if
    ///     intersectPoly contains two contours and the gap between them forms a full circle, in case yes, returns true and
    ///     produces polygon(arcPoly) consisting of big contour with small hole.
    /// </summary>
    /// <param name="topPrim">The first primitive.</param>
    /// <param name="coverPrim">The second primitive.</param>
    /// <param name="intersectPoly">The intersection defining the crossover.</param>
    /// <param name="arcPoly">The resultant geometric polygon representing the full circle arc if the condition is met.</param>
    /// <returns>Returns true if the crossover is a full circle arc; otherwise, false.</returns>
    private bool IsCrossoverFullCircleArc(
        IPCB_Primitive topPrim,
        IPCB_Primitive coverPrim,
        IPCB_GeometricPolygon intersectPoly,
        out IPCB_GeometricPolygon arcPoly
    )
    {
        arcPoly = null;

        // Only process two shapes. More complex ones are handled in the main code.
        if (intersectPoly.GetState_Count() != 2
            || !IsPrimFullCircleArc(topPrim) && !IsPrimFullCircleArc(coverPrim)
        )
        {
            return false;
        }

        var firstContour = intersectPoly.GetState_Contour(0);
        var secondContour = intersectPoly.GetState_Contour(1);

        var CU = PCB.IPCB_ServerInterfaceHelper.PCBContourUtilities(PCB.GlobalVars.PCBServer);

        // Works only if the gap is a circle that is not touching (smaller circle inside bigger one).
        if (CU.ContourArea(firstContour) < CU.ContourArea(secondContour))
        {
            if (IsSmallContourEnclosedInBigOne(firstContour,
                    secondContour,
                    CU
                ))
            {
                arcPoly = GetFullCircleArcPoly(secondContour,
                    firstContour
                );

                return true;
            }
        }
        else
        {
            if (IsSmallContourEnclosedInBigOne(secondContour,
                    firstContour,
                    CU
                ))
            {
                arcPoly = GetFullCircleArcPoly(firstContour,
                    secondContour
                );

                return true;
            }
        }

        return false;
    }

    /// <summary>
    ///     Traverses the pattern layers, identifies the horizontal and vertical layer pairs, and discovers any
    ///     crossover areas between them.
    /// </summary>
    private void SearchForCrossoversBetweenLayers()
    {
        // Get max clearance from electrical layer classes.

        var maxClearance = Data.PrintedElectronics.GetMaxClearance();

        // Primitives are gathered once; each then searches its own neighbourhood, so every pair is
        // met from both sides.
        var primitives = Data.PrimitiveProvider.CollectPrimitives(Data.LayerProvider.Layers());

        if (primitives.Count == 0)
        {
            return;
        }

        // Go over all primitives on top electrical layers and collect ones that intersect
        // with bottom ones.
        DXP.Utils.PercentInit("Patch Generator: Build patches",
            primitives.Count
        );

        try
        {
            foreach (var primary in primitives)
            {
                if (!VerifyPrim(primary))
                {
                    continue;
                }

                // Calculate object bounds expanded by max clearance.

                var boundsExpRect = primary.BoundingRectangle();
                // Bounds grow by the largest clearance so a neighbour that matters only through
                // clearance still enters the search area. Example: maxClearance 10 turns
                // (100,100)-(200,200) into (90,90)-(210,210).
                boundsExpRect.x1 -= maxClearance;
                boundsExpRect.y1 -= maxClearance;
                boundsExpRect.x2 += maxClearance;
                boundsExpRect.y2 += maxClearance;

                // Search for crossovers.

                var iter = Data.Board.SpatialIterator_Create();

                try
                {
                    PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(iter, CopperPrimsObjSet);
                    iter.AddFilter_IPCB_LayerSet(Data.LayerProvider.Layers());
                    iter.AddFilter_Area(boundsExpRect.x1,
                        boundsExpRect.y1,
                        boundsExpRect.x2,
                        boundsExpRect.y2
                    );

                    IPCB_Primitive firstPrim = null;
                    IPCB_Primitive secondPrim = null;

                    for (var secondary = iter.FirstPCBObject();
                         secondary != null;
                         secondary = iter.NextPCBObject()
                        )
                    {
                        // Skip secondary primitives if the main criteria are not met.

                        if (!VerifyPrim(secondary))
                        {
                            continue;
                        }

                        // The secondary primitive can be the primary one itself.
                        if (secondary == primary)
                        {
                            continue;
                        }

                        if (IsPrimsInSameNet(secondary,
                                primary
                            ))
                        {
                            continue;
                        }

                        // Check if this crossover is already created in previous loop.

                        IPCB_GeometricPolygon intersect = null;

                        // Pairs are stored in one order only, so both orders are looked up to
                        // avoid a second patch for the same crossover.
                        if (crossoverInfo.TryGetValue(new(primary,
                                    secondary
                                ),
                                out intersect
                            )
                            || crossoverInfo.TryGetValue(new(secondary,
                                    primary
                                ),
                                out intersect
                            )
                        )
                        {
                            continue;
                        }

                        // Produce two primitives to be used later in the search for intersection.

                        if (!Data.PrintedElectronics.ProducePrimitiveToCheck(primary,
                                secondary,
                                ref firstPrim,
                                ref secondPrim
                            ))
                        {
                            continue;
                        }

                        if (secondPrim == null)
                        {
                            continue;
                        }

                        // Determine area of decoration.

                        if (Data.Properties.ExpansionMode == Modes.mmAuto)
                        {
                            // MODE 1: enum_ModeAutomatic.

                            var clearance = 0;

                            if (GetPrimitiveClearance(primary,
                                    secondary,
                                    firstPrim,
                                    ref clearance
                                )
                                || GetPrimitiveShortCircuit(primary,
                                    secondary,
                                    firstPrim
                                )
                            )
                            {
                                intersect = GetPrimsIntersection(firstPrim,
                                    secondPrim,
                                    clearance
                                );

                                if (intersect != null)
                                {
                                    crossoverInfo.Add(new(primary,
                                            secondary
                                        ),
                                        intersect
                                    );
                                }

                                // secondPrim is removed after its intersection has been taken,
                                // whether or not that intersection exists.
                                Data.PrintedElectronics.RemovePrimitive(secondPrim);
                            }
                        }
                        else
                        {
                            // MODE 2: enum_ModeManual.

                            // Only explore primitives that touch on different layers.

                            // Note that the check is quite rough even in primitives are inside the
                            // same polygon they may behave as overlapped ones.
                            if ((RT_PCB.TV7_LayerWrapper)secondary.GetState_V7Layer() == firstPrim.GetState_V7Layer()
                                || !PrimitiveTouch(secondary,
                                    firstPrim
                                )
                            )
                            {
                                continue;
                            }

                            intersect = GetPrimsIntersection(firstPrim,
                                secondPrim,
                                0
                            );

                            if (intersect != null)
                            {
                                // Manual mode widens the raw overlap by the fixed user expansion
                                // instead of a rule clearance.
                                intersect = ExpandPolygon(intersect,
                                    Data.Properties.Expansion
                                );

                                crossoverInfo.Add(new(primary,
                                        secondary
                                    ),
                                    intersect
                                );
                            }

                            Data.PrintedElectronics.RemovePrimitive(secondPrim);
                        }
                    }
                }
                finally
                {
                    // Destroyed in finally so an exception in one primitive's search does not leak
                    // the iterator.
                    Data.Board.SpatialIterator_Destroy(ref iter);
                }

                DXP.Utils.PercentUpdate();
            }
        }
        finally
        {
            DXP.Utils.PercentFinish();
        }
    }

    /// <summary>
    ///     Calculates the bounding box of the geometric polygon.
    /// </summary>
    /// <param name="poly">The polygon for which the bounding box is computed.</param>
    /// <returns>Returns a bounding box</returns>
    private CoordRect PolyBoundingBox(
        IPCB_GeometricPolygon poly
    )
    {
        if (poly == null)
        {
            // A null polygon yields a zero-size box, which the caller treats as nothing to
            // truncate.
            return new() { X1 = 0, Y1 = 0, X2 = 0, Y2 = 0 };
        }

        // Starts inverted so the first point sets all four bounds; a polygon with no points keeps
        // this inverted box.
        var boundsCalc = new CoordRect { X1 = int.MaxValue, Y1 = int.MaxValue, X2 = int.MinValue, Y2 = int.MinValue };

        for (var i = 0; i < poly.GetState_Count(); i++)
        {
            for (var j = 0; j < poly.GetState_Contour(i)
               .GetState_Count(); j++)
            {
                if (poly.GetState_Contour(i)
                       .GetState_PointX(j)
                    < boundsCalc.X1)
                {
                    boundsCalc.X1 = poly.GetState_Contour(i)
                        .GetState_PointX(j);
                }

                if (poly.GetState_Contour(i)
                       .GetState_PointX(j)
                    > boundsCalc.X2)
                {
                    boundsCalc.X2 = poly.GetState_Contour(i)
                        .GetState_PointX(j);
                }

                if (poly.GetState_Contour(i)
                       .GetState_PointY(j)
                    < boundsCalc.Y1)
                {
                    boundsCalc.Y1 = poly.GetState_Contour(i)
                        .GetState_PointY(j);
                }

                if (poly.GetState_Contour(i)
                       .GetState_PointY(j)
                    > boundsCalc.Y2)
                {
                    boundsCalc.Y2 = poly.GetState_Contour(i)
                        .GetState_PointY(j);
                }
            }
        }

        return boundsCalc;
    }

    /// <summary>
    ///     Truncates the crossover polygon using existing dielectrics between same layers
    /// </summary>
    /// <param name="dielectricLayer">The dielectric layer from where the crossovers came from.</param>
    /// <param name="poly">The crossover polygon.</param>
    /// <param name="layer1">First layer.</param>
    /// <param name="layer2">Second layer.</param>
    private void TrancateWithExistsDielectrics(
        V7_Layer dielectricLayer,
        IPCB_GeometricPolygon poly,
        V7_Layer layer1,
        V7_Layer layer2
    )
    {
        // Make its bounding box.

        var polybox = PolyBoundingBox(poly);

        // A degenerate box (single point or empty) means there is no area to clip against.
        if (polybox.X1 == polybox.X2 && polybox.Y1 == polybox.Y2)
        {
            return;
        }

        // Get dielectric layers between these two layers.

        var dielectricLayers = Data.PrintedElectronics.GetDielectricBetweenTwoLayers(layer1,
            layer2
        );

        if (dielectricLayers == null)
        {
            return;
        }

        var iter = Data.Board.SpatialIterator_Create();

        try
        {
            PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(iter, CopperPrimsObjSet);
            iter.AddFilter_IPCB_LayerSet(dielectricLayers);
            iter.AddFilter_Area(polybox.X1,
                polybox.Y1,
                polybox.X2,
                polybox.Y2
            );

            for (var existPrim = iter.FirstPCBObject();
                 existPrim != null;
                 existPrim = iter.NextPCBObject()
                )
            {
                // Patches on the target dielectric layer itself are not used to cut; only other
                // dielectrics between the two layers trim the crossover.
                if (existPrim.GetState_V7Layer()
                    .ID
                    != dielectricLayer.ID
                )
                {
                    TrancatePolyByPrimitive(poly,
                        existPrim
                    );

                    // Once the crossover is fully cut away, the remaining existing patches are not
                    // examined.
                    if (poly.GetState_Count() == 0)
                    {
                        return;
                    }
                }
            }
        }
        finally
        {
            Data.Board.SpatialIterator_Destroy(ref iter);
        }
    }

    /// <summary>
    ///     Adds patches to the dielectric layer.
    /// </summary>
    private void AddPrimsToDielectricLayer()
    {
        DXP.Utils.PercentInit("Patch Generator: Add patches to board",
            crossoverInfo.Count
        );

        try
        {
            var count = 0;

            foreach (var crossover in crossoverInfo)
            {
                // Get the layer between the two layers that form the crossover.

                var dielectricLayer = Data.LayerProvider.SelectedDielectric();

                // ID 0 means no dielectric is selected, so the lowest dielectric between the two
                // conductor layers is used instead.
                if (dielectricLayer.ID == 0)
                {
                    var lowerDielectric = Data.PrintedElectronics.GetLowerDielectricBetweenTwoLayers(
                        V7_Layer.V6ToV7(crossover.Key.Item1.GetState_Layer()),
                        V7_Layer.V6ToV7(crossover.Key.Item2.GetState_Layer())
                    );

                    if (lowerDielectric != null
                        && lowerDielectric.V6_LayerID() != TV6_Layer.eV6_NoLayer
                    )
                    {
                        dielectricLayer = new(lowerDielectric.V7_LayerID());
                    }
                }
                else if (!Data.PrintedElectronics.GetDielectricBetweenTwoLayers(V7_Layer.V6ToV7(crossover.Key.Item1.GetState_Layer()),
                        V7_Layer.V6ToV7(crossover.Key.Item2.GetState_Layer())
                    )
                    .Contains(dielectricLayer)
                )
                {
                    // Potential crossovers preselected with InFrontLayer and BehindLayer should be
                    // additionally filtered by selected dielectric layer.

                    continue;
                }

                // If dielectric layer is not found, crossover becomes missing.

                if (dielectricLayer.ID != 0)
                {
                    // Trims the stored polygon in place, so the full-circle test and the patches
                    // below see the trimmed shape.
                    TrancateWithExistsDielectrics(dielectricLayer,
                        crossover.Value,
                        new(crossover.Key.Item1.GetState_Layer()),
                        new(crossover.Key.Item2.GetState_Layer())
                    );

                    IPCB_GeometricPolygon arcPoly;

                    if (IsCrossoverFullCircleArc(crossover.Key.Item1,
                            crossover.Key.Item2,
                            crossover.Value,
                            out arcPoly
                        )
                    )
                    {
                        // Special case: the gap between the arcs is nicely converted to a polygon with one hole that
                        // is the size of the arc. Handled in this way because otherwise, it may be seen as a small ring
                        // and will not be patched.
                        AddRegionToPCB(arcPoly,
                            dielectricLayer,
                            true
                        );

                        count++;
                    }
                    else
                    {
                        // Most really complex shape crossovers are split as multiple contour patches on board.
                        // More advanced timers could inspect the tail contours and make proper holes.
                        // But in the context of use, it looks very rare.

                        for (var margin = 0;
                             margin < crossover.Value.GetState_Count();
                             margin++
                            )
                        {
                            var contour = PCB.IPCB_ServerInterfaceHelper.PCBGeometricPolygonFactory(
                                PCB.GlobalVars.PCBServer
                            );

                            contour.AddContour(crossover.Value.GetState_Contour(margin));

                            AddRegionToPCB(contour,
                                dielectricLayer,
                                true
                            );

                            count++;
                        }
                    }
                }

                DXP.Utils.PercentUpdate();
            }
        }
        finally
        {
            DXP.Utils.PercentFinish();
        }
    }

    /// <summary>
    ///     Checks the Printed Electronics Rule, or PCB Rules returns true if a rule has been defined; false otherwise.
    ///     It is also possible to invoke a callback and ask for another rule which may be helpful if PCB rules are being
    ///     searched.
    /// </summary>
    /// <param name="ruleKind">Rule to check.</param>
    /// <param name="primitive1">The candidate for the check.</param>
    /// <param name="primitive2">The second candidate for the check.</param>
    /// <param name="callback">Callback function to call on rule.</param>
    /// <returns>True if a rule has been defined</returns>
    private bool CheckRule(
        TRuleKind ruleKind,
        IPCB_Primitive primitive1,
        IPCB_Primitive primitive2,
        IPCB_Primitive upperPrimitive,
        ref int expansion,
        CheckRuleCallback callback
    )
    {
        // Without a dominant rule for the pair no check runs and false is returned.
        var rule = Data.Board.FindDominantRuleForObjectPair(primitive1,
            primitive2,
            ruleKind
        );

        if (rule != null)
        {
            // To make adequate check we need to swap layers of the primitives.
            // In the Pcb it will check lower layer in regards to the upper. Seems like a
            // known Melnotro disease. And actually we need it the other way around.

            var primToChangeLayer = primitive1;

            // The primitive that is not the upper one is temporarily moved onto the upper layer,
            // so the rule is evaluated as if both shared it.
            if (primToChangeLayer == upperPrimitive)
            {
                primToChangeLayer = primitive2;
            }

            var layerStored = primToChangeLayer.GetState_Layer();

            // This changes the board object itself, hence the restore in finally even when
            // ActualCheck throws.
            primToChangeLayer.SetState_Layer(upperPrimitive.GetState_Layer());

            try
            {
                // Actual check that would create errors and view object violating rule.

                var errObj = rule.ActualCheck(primitive1,
                    primitive2
                );

                if (errObj != null)
                {
                    // Invoking callback

                    if (callback != null)
                    {
                        callback.Invoke(rule,
                            ref expansion
                        );
                    }

                    // Release fake errors-object

                    IPCB_Primitive errPrimitive = errObj;
                    PCB.GlobalVars.PCBServer.DestroyPCBObject(ref errPrimitive);

                    return true;
                }
            }
            finally
            {
                // Recover in all cases.

                primToChangeLayer.SetState_Layer(layerStored);
            }
        }

        return false;
    }

    /// <summary>
    ///     Gets the PrintedElectronics Clearance Rule, if present.  It uses CheckRule with a callback that fetches the
    ///     clearance from the rule.
    /// </summary>
    /// <param name="primitive1">The candidate for the check.</param>
    /// <param name="primitive2">The second candidate for the check.</param>
    /// <param name="expansion">Returns the clearance</param>
    /// <returns>True if a rule has been defined</returns>
    private bool GetPrimitiveClearance(
        IPCB_Primitive primitive1,
        IPCB_Primitive primitive2,
        IPCB_Primitive upperPrimitive,
        ref int expansion
    )
    {
        return CheckRule(TRuleKind.eRule_Clearance,
            primitive1,
            primitive2,
            upperPrimitive,
            ref expansion,
            delegate(IPCB_Rule rule, ref int expansion1)
            {
                // Only runs when the check reports a violation, so expansion stays at its caller's
                // value otherwise.
                expansion1 = ((IPCB_ClearanceConstraint)rule).GetClearance(primitive1,
                    primitive2
                );
            }
        );
    }

    /// <summary>
    ///     Gets the PrintedElectronics ShortCircuit Rule if present.  It uses CheckRule without a callback.
    /// </summary>
    /// <param name="primitive1">The candidate for the check.</param>
    /// <param name="primitive2">The second candidate for the check.</param>
    /// <returns>True if a rule has been defined.</returns>
    private bool GetPrimitiveShortCircuit(
        IPCB_Primitive primitive1,
        IPCB_Primitive primitive2,
        IPCB_Primitive upperPrimitive
    )
    {
        var expansion = 0;

        // No callback: only whether the rule is violated matters, and the expansion stays 0.
        return CheckRule(TRuleKind.eRule_ShortCircuit,
            primitive1,
            primitive2,
            upperPrimitive,
            ref expansion,
            null
        );
    }
}
