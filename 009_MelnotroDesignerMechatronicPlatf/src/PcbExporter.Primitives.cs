/*
 * Turns primitives from a PCB board into the exporter's own board objects: holes, cutouts, keepout
 * areas, rooms, copper regions and vias. It also resolves board regions, picks the folder for
 * exported 3D models and exports copper-layer models in parallel. SortComponents first splits the
 * source primitives into keepouts, rules and per-object-ID buckets. The Get* converters then map
 * single primitives to board objects and return null for anything they skip. GetHole and GetCutout
 * register results in a designators dictionary owned by the caller and record name or ID clashes.
 * WriteMissingCutoutRegionNamesToBoard later uses that dictionary to pick free cutout names and
 * writes them onto the board.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Issues;
using static Melnotro.Designer.Mechatronic.Contracts.LogEntry;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using Melnotro.Designer.Mechatronic.Contracts.Utilities.Export;
using Melnotro.Designer.Mechatronic.Platform.Adapters;
using Melnotro.Designer.Mechatronic.Platform.CommandHandlers;
using Melnotro.Designer.Mechatronic.Platform.Properties;
using Melnotro.SDK.Contracts.Interfaces.Mechatronic.Messages;
using Melnotro.Utilities;
using PCB;
using PCBMech;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using System.Numerics;

namespace Melnotro.Designer.Mechatronic.Platform
{
    internal partial class PcbExporter
    {
        /// <summary>
        /// Splits the source primitives into three caller-owned collections. Only object IDs
        /// already present as keys in sortedPrimitives are collected, so the caller chooses which
        /// kinds are kept by pre-seeding those keys. A primitive that throws adds a warning issue,
        /// is logged, and does not stop the loop.
        /// </summary>
        private void SortComponents(
            Dictionary<TObjectId, List<IPCB_Primitive>> sortedPrimitives,
            List<IPCB_Primitive> keepOuts,
            IEnumerable<IPCB_Primitive> sourcePrimitives,
            List<IPCB_Primitive> rulePrimitives,
            List<IssueDescriptor> issues)
        {
            // Convert board primitives to our board objects
            foreach (IPCB_Primitive primitive in sourcePrimitives)
            {
                try
                {
                    TV6_Layer PrimitiveLayer = primitive.GetState_Layer();
                    // The keepout test runs before the rule test, so a rule object that is flagged
                    // as keepout, or lies on the keepout layer, goes to keepOuts rather than
                    // rulePrimitives.
                    if (primitive.GetState_IsKeepout() || PrimitiveLayer == TV6_Layer.eKeepOutLayer)
                    {
                        // Keepouts will be handled separately
                        keepOuts.Add(primitive);
                    }
                    else if (primitive.GetState_ObjectID() == TObjectId.eRuleObject)
                    {
                        // Rule to be processed later
                        rulePrimitives.Add(primitive);
                    }
                    else // for other objects
                    {
                        TObjectId uniqueCode = primitive.GetState_ObjectID();
                        // Unlisted object IDs are dropped silently: if only eTrackObject was
                        // seeded as a key, for example, pads and vias from this pass are
                        // discarded.
                        if (sortedPrimitives.ContainsKey(uniqueCode))
                        {
                            // Filter the ObjectIds we do not care about
                            sortedPrimitives[uniqueCode].Add(primitive);
                        }
                    }
                }
                catch (Exception error)
                {
                    // The failure is both added to the issue list for the caller and logged, so it
                    // reaches the output and the log alike.
                    string message = string.Format(LocalizedStrings.Unable_sort_board_primitive, primitive.GetState_ObjectIDString(), error.Message);
                    issues.Add(new IssueDescriptor
                    {
                        Level = Status.Warning,
                        Message = message,
                        LogType = LogType.Normal,
                        ObjectType = BoardObjectType.Unknown
                    });

                    errorHandlingService.LogError(message, error, LogType.Normal, Status.Warning);
                }
            }
        }

        /// <summary>
        /// Converts a through-hole pad into a BoardHole, or returns null for surface pads and
        /// unsupported hole shapes. After sizing the hole, it registers the hole in the shared
        /// designators dictionary, first under its UniqueID and then under its designator. Clashes
        /// go to duplicateDesignators, and duplicatePadUniqueID records clashes with a flag: false
        /// when two pads share a UniqueID, true when pads without a UniqueID share a designator.
        /// The hole is returned even when it is a duplicate.
        /// </summary>
        private BoardHole GetHole(
            IPCB_Pad pad,
            Dictionary<string, BoardObject> designators,
            Dictionary<string, List<BoardHole>> duplicateDesignators,
            Dictionary<BoardHole, bool> duplicatePadUniqueID,
            List<IssueDescriptor> issues)
        {
            if (!pad.IsThroughHole())
            {
                return null;
            }

            HoleType holeType;
            switch (pad.GetState_HoleType())
            {
                case TExtendedHoleType.eRoundHole:
                    holeType = HoleType.Circular;
                    break;

                case TExtendedHoleType.eSquareHole:
                    holeType = HoleType.Square;
                    break;

                case TExtendedHoleType.eSlotHole:
                    holeType = HoleType.Slot;
                    break;

                default:
                    // Any hole type other than round, square or slot becomes a warning issue
                    // tagged as a hole, and no BoardHole is produced for that pad.
                    string warning = "Unsupported hole type: " + pad.GetState_HoleType().ToString();
                    issues.Add(new IssueDescriptor
                    {
                        Level = Status.Warning,
                        Message = warning,
                        LogType = LogType.Normal,
                        ObjectType = BoardObjectType.Hole
                    });

                    errorHandlingService.LogError(warning, null, LogType.Normal, Status.Warning);
                    return null;
            }
            IPCB_Component padcomponent = pad.GetState_Component() as IPCB_Component;
            string associatedComponentDesignator = padcomponent != null ? padcomponent.GetComponentDesignator() : null;
            string originalDesignator = pad.GetPadDesignator();

            // Rotation adds the hole's own rotation to the pad's rotation; for example, a slot
            // turned 30 degrees inside a pad rotated 90 degrees ends up at 120 degrees.
            BoardHole part = new BoardHole
            {
                Designator = originalDesignator,
                HoleType = holeType,
                Location = new BoardPoint(pad.GetState_XLocation(), pad.GetState_YLocation(), 0),
                Rotation = pad.GetState_HoleRotation() + pad.GetState_Rotation(), // the angle of deviation of the resulting slot from the 'X' axis - used for slots
                Pad = pad, //! Temp cache the IPCB_Pad so we can check shape in VerifyExportResult
                AssociatedComponentDesignator = associatedComponentDesignator,
                IsPlated = pad.GetState_Plated(),
                OriginalDesignator = originalDesignator,
                UniqueID = pad.GetPadUniqueID()
            };

            if (holeType == HoleType.Circular)
            {
                // A round hole is stored as a square bounding size equal to its diameter, for
                // example 300 becomes 300 x 300.
                part.Diameter = pad.GetState_HoleSize();
                part.Size = new BoardPoint(part.Diameter, part.Diameter, 0);
            }
            else if (holeType == HoleType.Square)
            {
                int width = pad.GetState_HoleWidth();
                int size = pad.GetState_HoleSize();

                // Default case when width is not set: width is the same as size
                if (width == 0)
                {
                    // A width of zero means no separate width was given; for example, size 400
                    // with width 0 becomes a 400 x 400 hole.
                    width = size;
                }

                // Forced by the configurator
                if (squareHoles)
                {
                    // When the squareHoles setting is on, any width read from the pad is replaced,
                    // so the hole is always exported with equal sides.
                    width = size;
                }

                part.Size = new BoardPoint(width, size, 0);
                // Diameter is the larger side; for example, a 300 x 500 hole gets Diameter 500.
                part.Diameter = Math.Max(width, size);
            }
            else if (holeType == HoleType.Slot)
            {
                int width = pad.GetState_HoleWidth();
                int size = pad.GetState_HoleSize();

                if (width == 0)
                {
                    // As with square holes, a zero width falls back to the hole size.
                    width = size;
                }

                part.Size = new BoardPoint(width, size, 0);
                part.Diameter = Math.Max(width, size);

                // fix for case when this is a SLOT hole but the geometry looks like ROUND
                if (Math.Abs(width - size) < 10)
                {
                    // Only the stored type changes: Size keeps both sides and Diameter keeps the
                    // larger one. For example, width 505 and size 500 differ by 5, so the hole
                    // becomes Circular with Diameter 505.
                    part.HoleType = HoleType.Circular;
                }
            }

            // Keep the original UniqueID
            if (!string.IsNullOrEmpty(part.UniqueID))
            {
                // Verify the uniqueness here
                if (designators.ContainsKey(part.UniqueID))
                {
                    // There are pads with the same UniqueID
                    duplicatePadUniqueID.Add(part, false);
                }
                else
                {
                    // The first pad with a given UniqueID owns the dictionary entry. Any later pad
                    // with the same ID is recorded in duplicatePadUniqueID with false and is not
                    // added again.
                    designators.Add(part.UniqueID, part);
                }
            }

            // This is Original Designator generated by Melnotro unless it has been customized
            if (designators.TryGetValue(part.Designator, out BoardObject existingPart))
            {
                List<BoardHole> list;
                // Add to a duplicates list
                if (!duplicateDesignators.TryGetValue(part.Designator, out list))
                {
                    // The duplicates list for a designator is created on its first clash and
                    // reused for later clashes.
                    list = new List<BoardHole>();
                    duplicateDesignators.Add(part.Designator, list);
                }
                list.Add(part);
                // The earlier holder is added only once. For example, with three pads named 1, the
                // second pad builds the list [second, first], and the third appends itself to give
                // [second, first, third].
                if (existingPart is BoardHole existing && !list.Contains(existing))
                {
                    // Also add the existing part to the duplicate. That's only
                    // possible now when the UniqueID is known.
                    list.Add(existing);
                }

                // Remember we have duplicate underwent the uniqueId remedial action.
                // Mark it somehow for later in the VerifyExportPath
                if (string.IsNullOrEmpty(part.UniqueID))
                {
                    // Update the existing
                    if ((existingPart is BoardHole existingPart1) && string.IsNullOrEmpty(existingPart1.UniqueID) && !duplicatePadUniqueID.ContainsKey(existingPart1))
                    {
                        // The ContainsKey guard is needed because an earlier clash may already
                        // have flagged the existing pad. The current pad has no UniqueID and so
                        // was not added above, which lets the next Add succeed.
                        duplicatePadUniqueID.Add(existingPart1, true);
                    }
                    // Update the current the existing
                    duplicatePadUniqueID.Add(part, true);
                }
            }
            else
            {
                // If pad has the same Unique ID as another pad, it won't be added to this dictionary.
                // Designators are only part of the key, the pad does not need to have any name at all.
                // This will happen in test boards. Designator_UniqueID is unique and should be used instead.
                designators.Add(part.Designator, part);
            }

            return part;
        }

        /// <summary>
        /// Converts a board-cutout region into a BoardCutout. Any other region kind, or any region
        /// that is not a simple region, returns null. The geometry is held entirely in Shape, so
        /// Location is left as a default point.
        /// </summary>
        private Contracts.BoardCutout GetCutout(
            IPCB_Region region,
            Dictionary<string, BoardObject> designators,
            HashSet<string> duplicateDesignators)
        {
            if (region.GetState_Kind() != TRegionKind.eRegionKind_BoardCutout)
            {
                return null;
            }

            if (!region.IsSimpleRegion())
            {
                return null;
            }

            IPCB_Component component = region.GetState_Component() as IPCB_Component;
            string associatedComponentDesignator = component != null ? component.GetComponentDesignator() : null;

            BoardCutout part = new BoardCutout
            {
                Shape = PcbToShapeFactory.GetGeometricShape(region),
                Location = new BoardPoint(), // Currently the range is described in terms of location, dimensions and rotation.
                AssociatedComponentDesignator = associatedComponentDesignator
            };

            // An unnamed region keeps a null Designator, which
            // WriteMissingCutoutRegionNamesToBoard fills in later. A repeated name is recorded in
            // the hash set, but the cutout still takes that name, and the first object keeps the
            // dictionary entry.
            string regionName = region.GetState_Name();
            if (regionName != null)
            {
                if (designators.ContainsKey(regionName))
                {
                    duplicateDesignators.Add(regionName);
                }
                else
                {
                    designators.Add(regionName, part);
                }

                part.Designator = regionName;
            }

            return part;
        }

        /// <summary>
        /// Produces a keepout area from a primitive, or null. It needs a region object that also
        /// exposes keepout restrictions, is simple, is of copper kind and does not report
        /// GetState_Enabled_vComponent as true.
        /// </summary>
        private BoardArea GetKeepout(IPCB_Primitive primitive)
        {
            if (primitive.GetState_ObjectID() != TObjectId.eRegionObject)
            {
                return null;
            }

            if (!(primitive is IPCB_Region region))
            {
                return null;
            }

            if (!(primitive is IPCB_KeepoutRestrictions restrictions))
            {
                return null;
            }

            if (!region.IsSimpleRegion())
            {
                return null;
            }

            if (region.GetState_Kind() != TRegionKind.eRegionKind_Copper)
            {
                return null;
            }

            if (primitive.GetState_Enabled_vComponent())
            {
                return null;
            }

            ComplexShape shape = PcbToShapeFactory.GetGeometricShape(region);
            TV6_Layer layer = region.GetState_Layer();
            // The top layer maps to Top and the keepout layer to Both. Every other layer,
            // including inner ones, maps to Bottom.
            BoardComponentPlacement placement = (layer == TV6_Layer.eTopLayer) ? BoardComponentPlacement.Top : BoardComponentPlacement.Bottom;
            if (layer == TV6_Layer.eKeepOutLayer)
            {
                placement = BoardComponentPlacement.Both;
            }

            BoardArea part = new BoardArea
            {
                Shape = shape,
                Designator = AdBoardUtil.GetKeepoutId(primitive),
                Placement = placement,
                RestrictsVia = restrictions.GetState_IsKeepoutForVia(),
                RestrictsTrack = restrictions.GetState_IsKeepoutForTrack(),
                RestrictsCopper = restrictions.GetState_IsKeepoutForCopper(),
                RestrictsSMDPad = restrictions.GetState_IsKeepoutForSMDPad(),
                RestrictsTHPad = restrictions.GetState_IsKeepoutForTHPad(),
                IsLocked = !region.GetState_Moveable()
            };

            // Leave in exports only region keepouts, and skip others (in order to not write empty keepout records)
            if (!part.IsRestriction)
            {
                // The area is dropped whenever the BoardArea reports that it carries no
                // restriction.
                return null;
            }
            return part;
        }

        /// <summary>
        /// Builds a room area from a confinement-constraint rule that is also a region. It returns
        /// null for any other primitive, rule kind or layer, and for a complex shape with no
        /// sub-shapes.
        /// </summary>
        private BoardArea GetRoomWithComment(IPCB_Primitive primitive)
        {
            if (primitive.GetState_ObjectID() != TObjectId.eRuleObject)
            {
                return null;
            }

            if (!(primitive is IPCB_Region region))
            {
                return null;
            }

            if (!(primitive is IPCB_Rule rule))
            {
                return null;
            }

            // Both layer rules are handled
            if (rule.GetState_RuleKind() != TRuleKind.eRule_ConfinementConstraint)
            {
                return null;
            }

            // If rule object contains a region with unknown layer, it won't be exported - it will be deleted.
            // If this region with unknown layer is a single top-layered region that will be deleted on export, we can do a little trick,
            // and mark this region with eTopLayer, then it will be successfully cleared on export.
            // It does not change anything on board - those regions with unknown layers are still deleted, but we successfully cleared
            // the source board during export,
            //
            // That's why code in the next if condition, useless without this trick, exists.
            TV6_Layer layer = region.GetState_Layer();
            if ((TV6_Layer.eTopLayer != layer) && (TV6_Layer.eBottomLayer != layer))
            {
                // Only top and bottom regions become rooms; a region on any other layer yields
                // null.
                return null;
            }

            ComplexShape shape = PcbToShapeFactory.GetGeometricShape(region);
            if ((shape.ShapeType == GeometricShapeType.Complex) && !shape.Shapes.Any())
            {
                // A complex shape with no child shapes has no geometry to export, so it is
                // skipped.
                return null;
            }

            BoardComponentPlacement placement = (layer == TV6_Layer.eTopLayer) ? BoardComponentPlacement.Top : BoardComponentPlacement.Bottom;
            BoardArea part = new BoardArea
            {
                Shape = shape,
                Designator = rule.GetState_Name(),
                UniqueID = rule.GetState_UniqueId(),
                Placement = placement,
                Comment = rule.GetState_Comment() ?? string.Empty,
                IsLocked = !region.GetState_Moveable()
            };
            return part;
        }

        /// <summary>
        /// Builds a copper outline for tracks, vias, copper regions, fills and pads, and returns
        /// null for every other primitive. Vias, and pads whose shape on the layer is round, become
        /// a single circle. Every other accepted primitive is traced with the PCB contour maker
        /// into outline polylines and hole polylines.
        /// </summary>
        private BoardCopperRegion GetCopperRegion(IPCB_Primitive primitive)
        {
            TObjectId primitiveId = primitive.GetState_ObjectID();

            if (primitiveId != TObjectId.eTrackObject &&
                primitiveId != TObjectId.eViaObject && // via pad can be exported as copper
                primitiveId != TObjectId.eRegionObject && // region have common part here at least
                primitiveId != TObjectId.eFillObject &&
                primitiveId != TObjectId.ePadObject)
            {
                return null;
            }

            if (primitiveId == TObjectId.eRegionObject &&
                   ((IPCB_Region)primitive).GetState_Kind() != TRegionKind.eRegionKind_Copper)
            {
                // Regions other than copper kind, such as cutouts or keepout regions handled
                // elsewhere, are rejected here.
                return null;
            }

            IPCB_LayerStack layerStack = board.GetState_LayerStack();
            TV6_Layer layer = primitive.GetState_Layer();
            IPCB_LayerObject layerObject = layerStack?.LayerObject(layer);
            // When there is no layer stack, or the layer has no layer object, the region is
            // labelled "No Layer" instead of failing.
            string layerName = layerObject == null ? "No Layer" : layerObject.GetState_LayerName();

            if (primitiveId == TObjectId.eViaObject)
            {
                IPCB_Via via = (IPCB_Via)primitive;

                CircleShape shape = new CircleShape()
                {
                    Center = new BoardPoint(via.GetState_XLocation(), via.GetState_YLocation(), 0),
                    Diameter = via.GetState_Size()
                };

                // A via is reduced to its copper circle; its drill hole is not subtracted here.
                return new BoardCopperRegion(layerName, shape, null);
            }

            if (primitiveId == TObjectId.ePadObject)
            {
                IPCB_Pad pad = (IPCB_Pad)primitive;
                V7_LayerBase layerBase = layerObject?.V7_LayerID();
                TShape shape = pad.GetState_ShapeOnLayer(layerBase);
                int size1 = pad.GetState_XSizeOnLayer(layerBase);
                int size2 = pad.GetState_YSizeOnLayer(layerBase);

                // A rounded pad counts as a circle only when its X and Y sizes are equal; for
                // example, 60 x 60 becomes a circle of diameter 60, while 60 x 80 falls through to
                // contour tracing.
                if (shape == TShape.eCircleShape || ((shape == TShape.eRounded) && (size1 == size2)))
                {
                    CircleShape shape1 = new CircleShape()
                    {
                        Center = new BoardPoint(pad.GetState_XLocation(), pad.GetState_YLocation(), 0),
                        Diameter = size1
                    };

                    return new BoardCopperRegion(layerName, shape1, null);
                }
            }

            IPCB_ContourMaker contourMaker = PCB.GlobalVars.PCBServer.PCBContourMaker();
            List<GeometricShape> outlineShapes = new List<GeometricShape>();
            List<GeometricShape> holeShapes = new List<GeometricShape>();
            // The contour is made with zero expansion on the primitive's own layer, so the traced
            // outline follows the copper edge exactly.
            var contour = contourMaker.MakeContour(primitive, 0, layer);
            for (int i = 0; i < contour.GetState_Count(); i++)
            {
                IPCB_Contour contour2 = contour.GetState_Contour(i);
                bool isHole = contour.GetState_IsHole(i);

                int count = contour2.GetState_Count();
                // Contours without points are skipped, so no empty polylines reach either list.
                if (count != 0)
                {
                    List<BoardPoint> points = new List<BoardPoint>(count);

                    for (int j = 0; j < count; j++)
                    {
                        BoardPoint point = new BoardPoint
                        {
                            X = contour2.GetState_PointX(j),
                            Y = contour2.GetState_PointY(j)
                        };

                        points.Add(point);
                    }

                    PolylineShape shape = new PolylineShape
                    {
                        Points = [.. points]
                    };

                    if (isHole)
                    {
                        holeShapes.Add(shape);
                    }
                    else
                    {
                        outlineShapes.Add(shape);
                    }
                }
            }

            // The single-shape argument is null here, so contour-traced regions carry their
            // geometry only in OutlineShapes and the hole list.
            return new BoardCopperRegion(layerName, null, holeShapes)
            {
                OutlineShapes = outlineShapes
            };
        }

        /// <summary>
        /// Copies a via's location, copper and drill diameters and the names of its start and stop
        /// layers into a BoardVia.
        /// </summary>
        private BoardVia GetVia(IPCB_Via via)
        {
            BoardVia part = new BoardVia
            {
                Location = new BoardPoint(via.GetState_XLocation(), via.GetState_YLocation(), 0),
                CopperDiameter = via.GetState_Size(),
                HoleDiameter = via.GetState_HoleSize(),
                StartLayerName = via.GetState_StartLayer().GetState_LayerName(),
                EndLayerName = via.GetState_StopLayer().GetState_LayerName()
            };

            return part;
        }

        /// <summary>
        /// Gives every cutout without a designator a name of the form "Cutout N" that is not yet in
        /// use, and writes that name onto the board region. The counter is shared across all
        /// cutouts, so names keep rising. For example, if "Cutout 1" is taken, the first unnamed
        /// cutout gets "Cutout 2" and the next tries "Cutout 3". This changes the source board
        /// itself.
        /// </summary>
        private void WriteMissingCutoutRegionNamesToBoard(
            Dictionary<IPCB_Region, BoardCutout> cutoutsByRegions,
            Dictionary<string, BoardObject> allDesignators)
        {
            int i = 1;
            foreach (var kvp in cutoutsByRegions)
            {
                var boardCutout = kvp.Value;
                var cutoutRegion = kvp.Key;
                if (boardCutout.Designator == null)
                {
                    string cutoutName;
                    do
                    {
                        cutoutName = $"Cutout {i++}";
                    }
                    while (allDesignators.ContainsKey(cutoutName));

                    // The name is set between BeginModify and EndModify, so the change is made as
                    // a board modification.
                    cutoutRegion.BeginModify();
                    cutoutRegion.SetState_Name(cutoutName);
                    cutoutRegion.EndModify();

                    boardCutout.Designator = cutoutName;
                    // Registering the new name makes the do-while loop skip it for the remaining
                    // cutouts.
                    allDesignators.Add(cutoutName, boardCutout);
                }
            }
        }

        /// <summary>
        /// Finds the board region a component belongs to; it returns null unless the board is
        /// multi-region. It first collects the regions whose polyline contains the centre of the
        /// component's bounds, or, if there are none, its origin. It then returns the first of them
        /// that has a layer matching the component's layer. If none matches, it asks the board for
        /// the region at the centre, then at the origin, and matches the result to a key by region
        /// name.
        /// </summary>
        private BoardRegion GetBoardRegionForComponentByLocationAndLayer(
            IPCB_Component component,
            Dictionary<BoardRegion, PolylineShape> boardRegionsPolylines)
        {
            if (!isMultiRegion)
            {
                return null;
            }

            BoardPoint midPoint = AdBoardUtil.GetBoundsCenterPointForComponent(component);
            // The Where query is lazy and is evaluated again by Any and by foreach, so the
            // containment tests run more than once.
            var regions = boardRegionsPolylines.Where(pair => TopologyHelper.IsPointInShape(pair.Value, midPoint));
            if (!regions.Any())
            {
                var boardPoint = new BoardPoint(component.GetState_XLocation(), component.GetState_YLocation(), 0);
                regions = boardRegionsPolylines.Where(pair => TopologyHelper.IsPointInShape(pair.Value, boardPoint));
            }

            foreach (var region in regions)
            {
                // Region layers are compared by their numeric platform layer ID against the
                // component's layer cast to int.
                if (region.Key.Layers.FirstOrDefault(layer => layer.PlatformLayerID == (int)component.GetState_Layer()) != null)
                {
                    return region.Key;
                }
            }

            errorHandlingService.Logger.Trace("Could not find region containing the same layer where component " +
                $"{component.GetComponentDesignator()} is placed. Fallback to resolving region by component coordinate only.");

            if (!(board is IPCB_BoardEx2 board2))
            {
                return null;
            }

            IPCB_BoardRegion boardRegion = board2.GetBoardRegionAtPoint(midPoint.X, midPoint.Y) ??
                board2.GetBoardRegionAtPoint(component.GetState_XLocation(), component.GetState_YLocation());

            // The board's region is mapped back by name, so when several keys share a name the
            // first one wins.
            return boardRegion is null ? null : boardRegionsPolylines.Keys.FirstOrDefault(keyRegion => keyRegion.Name == ((IPCB_Region)boardRegion).GetState_Name());
        }

        /// <summary>
        /// Returns the board region at a point, or null when multi-region mode is off or the board
        /// lacks the extended board interface.
        /// </summary>
        private IPCB_BoardRegion GetBoardRegion(int x, int y)
        {
            if (!isMultiRegion || !(board is IPCB_BoardEx2 board2))
            {
                return null;
            }

            return board2.GetBoardRegionAtPoint(x, y);
        }

        /// <summary>
        /// Returns the folder for exported 3D body models, creating it if needed, or null when
        /// model export to a folder is disabled. The base is the board file's folder; if no folder
        /// can be found, an information exception is thrown. Test mode replaces the result with a
        /// configured folder. Otherwise the result is the base folder plus the board name and
        /// "-EDM".
        /// </summary>
        private string GetExportModelsPath()
        {
            string modelExportPath = null;

            if (configuration.Export3DBodyModelsToFolder)
            {
                string boardFilePath = board.GetState_FileName();
                string folderPath = Path.GetDirectoryName(boardFilePath);
                string boardFileName = Path.GetFileNameWithoutExtension(boardFilePath);

                if (string.IsNullOrEmpty(folderPath))
                {
                    throw new InformationMessageException(LocalizedStrings.MessageCantLocateBoardFilePath);
                }

                var modelFolderPath = folderPath;

                // For one host product, a board folder whose last two segments are hyphenated
                // GUIDs is mapped to the same two segments under the user's roaming application
                // data folder. Any other folder layout is only warned about, and the board folder
                // is kept.
                if (hostingEnvironmentService.HostProduct == HostProduct.CoDesigner)
                {
                    // Assuming path will be according to ACD ADC DM specification
                    // currentPath E:\Vault\Designer\3a42ce13-f504-404e-bc4f-2eeccbc3c1f8\23c1f0bc-9e2e-4b9a-b42f-f753f67fb09d
                    // replaced   C:\Users\<user>\AppData\Roaming\CoDesigner\3a42ce13-f504-404e-bc4f-2eeccbc3c1f8\23c1f0bc-9e2e-4b9a-b42f-f753f67fb09d
                    if (!(Guid.TryParseExact(Path.GetFileName(folderPath), "D", out Guid _) &&
                        Guid.TryParseExact(Path.GetFileName(Path.GetDirectoryName(folderPath)), "D", out Guid _)))
                    {
                        errorHandlingService.Logger.Warn($"Folder '{Path.GetFileName(folderPath)}' or '{Path.GetFileName(Path.GetDirectoryName(folderPath))}' (or both) is not in Guid format. Using fallback path for model export {modelFolderPath}");
                    }
                    else
                        modelFolderPath = Path.Combine(
                            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                            "CoDesigner",
                            Path.GetFileName(Path.GetDirectoryName(folderPath)),
                            Path.GetFileName(folderPath));

                }

                if (configuration.LocalFilesTestMode)
                {
                    modelExportPath = applicationSpecificConfiguration.LocalTestModelsFolderPath;
                }
                else
                {
                    modelExportPath = Path.Combine(modelFolderPath, boardFileName + "-EDM");
                    // If the path reaches 128 characters, the board name is cut to its first 10
                    // characters; for example, MotorControllerMainBoard gives MotorContr-EDM.
                    if (modelExportPath.Length >= 128)
                    {
                        // Avoid 'Unable to export body with ID .... (Could not load file or assembly '....step-Designator.stp_GA34gfZyjWU7WBM7rnmWId4Q3SQ=.dll' or one of its dependencies. Operation did not complete successfully because the file contains a virus or potentially unwanted software. (Exception from HRESULT: 0x800700E1))' error

                        int boardFileNameLength = Math.Min(10, boardFileName.Length);
                        modelExportPath = Path.Combine(modelFolderPath, boardFileName.Substring(0, boardFileNameLength) + "-EDM");
                    }
                }

                // CreateDirectory also builds any missing parent folders, so the redirected
                // application data path works even on first use.
                if (!Directory.Exists(modelExportPath))
                {
                    Directory.CreateDirectory(modelExportPath);
                }
            }

            return modelExportPath;
        }

        /// <summary>
        /// Exports the 3D models of each copper layer and reports failures as issues. Layers run in
        /// parallel, while the models within one layer run one after another. Parallel.ForEach
        /// blocks until every layer is done, so the scoped logger is disposed only after all
        /// exports have finished.
        /// </summary>
        private void ExportCopperLayersModels(List<BoardCopperLayer> copperLayers, List<IssueDescriptor> issues)
        {
            using ScopesLogger log = new ScopesLogger(errorHandlingService, false);

            // How many threads should be used at max.
            // -1 => As many as the system sees fit.
            int processorCount = -1;
            // A corrupted model must not stop the export of the remaining models of the copper layers,
            // so each model export is wrapped in its own try-catch.
            var parallelOptions = new ParallelOptions { MaxDegreeOfParallelism = processorCount };
            Parallel.ForEach(copperLayers, parallelOptions, layer =>
            {
                foreach (Board3dBodyModelData model in layer.Models)
                {
                    try
                    {
                        log.Debug("Exporting " + model.ModelDisplayName);
                        Model3dBodyExporter exporter = new Model3dBodyExporter(
                            hashingService,
                            errorHandlingService,
                            model.ModelFilePath,
                            hash: model.ModelFileHash);

                        exporter.Export(model.ModelSaveMethod);
                    }
                    catch (Exception error)
                    {
                        // A failed model is reported with its display name and its layer, and the
                        // loop carries on with the layer's next model.
                        string warning = $"Unable to export model '{model.ModelDisplayName}' for copper layer '{layer.Name}' due to error: {error.Message}";
                        errorHandlingService.LogWarning(warning);

                        // This information must be surfaced in the output window.
                        lock (issues)
                        {
                            // The issue uses the copper layer's name as its ObjectId, so the
                            // output can point to the layer whose model failed.
                            issues.Add(new IssueDescriptor
                            {
                                Level = Status.Unknown,
                                LogType = LogType.Normal,
                                Message = warning,
                                ObjectType = BoardObjectType.CopperLayer,
                                ObjectId = layer.Name
                            });
                        }
                    }
                }
            });
        }
    }
}
