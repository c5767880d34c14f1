/*
 * Compares a new design snapshot with an old one and produces DesignChangeItem records for copper
 * layers and their models, layer stack offsets, vias, board outline thickness, shape and colour,
 * board regions and split lines. DetectCopperChanges pairs copper layers by name, reports offset,
 * added and removed layers, and hands each matched pair to DetectCopperLayerChanges, which pairs
 * models by display name and compatibility. DetectBoardOutlineChanges builds a list, or null, from
 * the policy flags in designChangesPolicy and the host reported by hostingEnvironmentService.
 * Region and split-line collections are matched through
 * ChangeDetectionHelper.DetectCollectionChanges, with per-pair checks in DetectBoardRegionChanges
 * and DetectSplitLineChanges. The yield-based methods are lazy iterators, so none of their checks
 * run until the caller enumerates the result.
 */
namespace Melnotro.Designer.Mechatronic;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Data.SchematicSdo;
using Melnotro.Designer.Mechatronic.Core.Utils;
using Melnotro.Designer.Mechatronic.Design;
using Melnotro.Designer.Mechatronic.Properties;

internal partial class DesignChangeDetectionService : IDesignChangeDetectionService
{
    /// <summary>
    /// Yields model-level changes for one pair of same-named copper layers: first added or changed
    /// models, then removed models, then a thickness change. With decalsOnly set, the added and
    /// changed paths emit only DECAL items, but the removed-model loop and the thickness check
    /// still emit pad and layer items.
    /// </summary>
    private IEnumerable<DesignChangeItem> DetectCopperLayerChanges(BoardCopperLayer newLayer, BoardCopperLayer oldLayer, bool decalsOnly)
    {
        // Detect new models
        foreach (var newModel in newLayer.Models)
        {
            // Candidate counterparts share the display name and pass newModel.CompatibleWith; the
            // list can hold several models, such as a footprint model and a copper body.
            var oldModels = oldLayer.Models
                .Where(m => m.ModelDisplayName == newModel.ModelDisplayName && newModel.CompatibleWith(m)).ToList();

            // A copper body counts as new unless at least two counterparts match, so a single
            // match (for example, one footprint model) still takes the new-model path, where that
            // match can mark the item as a Change.
            if (oldModels.Count < 1 || (newModel.ModelType() == BoardBodyModelType.COPPER_BODY && oldModels.Count < 2))
            {
                // new model

                // decal on Top/Bottom layer
                if (newLayer.IsTopLayer() || newLayer.IsBottomLayer())
                {
                    // Decal items come only from decal models on the top or bottom layer in this
                    // branch.
                    if (newModel.IsDecalModel())
                    {
                        // A footprint model among the counterparts turns this into a Change;
                        // without one, the decal is reported as Added.
                        var footprintModel = oldModels.FirstOrDefault(x => x.ModelType() == BoardBodyModelType.FOOTPRINT_MODEL);

                        var noFootprint = false;
                        var colorDifferent = false;

                        if (footprintModel == null)
                        {
                            // new decal.
                            noFootprint = true;
                        }
                        else
                        {
                            // change decal
                            Color oldBarrelColor = newLayer.GetColorForModel(footprintModel, this.errorHandlingService);
                            // Both colours are resolved through newLayer, including the colour of
                            // the old footprint model.
                            Color newBarrelColor = newLayer.GetColorForModel(newModel, this.errorHandlingService);

                            // A Change is reported only if the file hash differs or the ARGB
                            // colours are not close; otherwise nothing is emitted.
                            colorDifferent = footprintModel.ModelFileHash != newModel.ModelFileHash ||
                                                  !ColorUtils.AreArgbColorsClose(oldBarrelColor, newBarrelColor);
                        }

                        if (noFootprint || colorDifferent)
                        {
                            // Decal items carry both layer objects as OldObject and NewObject; the
                            // copper pad items below carry neither.
                            yield return new DesignChangeItem
                            {
                                ObjectType = DataChangeObjectType.DECAL,
                                ChangeType = noFootprint ? DataChangeType.Added : DataChangeType.Change,
                                ObjectDesignator = newModel.ModelDisplayName,
                                HRID = newLayer.Name,
                                OldObject = oldLayer,
                                NewObject = newLayer
                            };
                        }
                    }
                }

                // Pad detection is skipped entirely when only decals are requested.
                if (!decalsOnly)
                {
                    // pad on copper layer
                    if (newLayer.IsCopperCollaborationLayer() && newModel.IsCopperModel())
                    {
                        var oldCopperBody = oldModels.FirstOrDefault(x => x.ModelType() == BoardBodyModelType.COPPER_BODY);
                        var noCopperFound = oldCopperBody == null;
                        // A body that exists with the same hash produces no item; one with a
                        // different hash produces a Change.
                        var copperChanged = !noCopperFound && oldCopperBody.ModelFileHash != newModel.ModelFileHash;

                        if (noCopperFound || copperChanged)
                        {
                            yield return new DesignChangeItem
                            {
                                ObjectType = DataChangeObjectType.COPPER_PAD,
                                ChangeType = noCopperFound ? DataChangeType.Added : DataChangeType.Change,
                                ObjectDesignator = newModel.ModelDisplayName,
                                HRID = newLayer.Name
                            };
                        }
                    }
                }
            }
            else
            {
                // Every matched counterpart is compared on its own, so one new model can yield
                // several items, one per differing old model.
                foreach (var oldModel in oldModels)
                {
                    // Detect model property changes

                    var oldBarrelColor = newLayer.GetColorForModel(oldModel, this.errorHandlingService);
                    var newBarrelColor = newLayer.GetColorForModel(newModel, this.errorHandlingService);
                    // Colour is compared with ARGB closeness, so an alpha difference alone can
                    // count as a change here.
                    var colorChanged = !ColorUtils.AreArgbColorsClose(oldBarrelColor, newBarrelColor);
                    if (oldModel.ModelFileHash != newModel.ModelFileHash || colorChanged)
                    {
                        // PAD

                        // model copper body might be changed to Copper.Pad layer always
                        if (!decalsOnly && oldModel.ModelType() == BoardBodyModelType.COPPER_BODY)
                        {
                            yield return new DesignChangeItem
                            {
                                ObjectType = DataChangeObjectType.COPPER_PAD,
                                ChangeType = DataChangeType.Change,
                                ObjectDesignator = newModel.ModelDisplayName,
                                HRID = newLayer.Name
                            };
                        }

                        // DECAL

                        // decal could be located either on top or bottom copper layer
                        if (oldModel.ModelType() == BoardBodyModelType.FOOTPRINT_MODEL)
                        {
                            yield return new DesignChangeItem
                            {
                                ObjectType = DataChangeObjectType.DECAL,
                                ChangeType = DataChangeType.Change,
                                ObjectDesignator = newModel.ModelDisplayName,
                                HRID = newLayer.Name,
                                OldObject = oldLayer,
                                NewObject = newLayer
                            };
                        }
                    }
                }
            }
        }

        // Detect deleted models
        foreach (var oldModel in oldLayer.Models)
        {
            // A model counts as deleted when no new model has its name and passes
            // oldModel.CompatibleWith. The call here runs on the old model, while the added-model
            // search calls CompatibleWith on the new model.
            if (!newLayer.Models.Where(m => m.ModelDisplayName == oldModel.ModelDisplayName && oldModel.CompatibleWith(m)).Any())
            {
                // model removed

                // decal on Top/Bottom layer
                if (oldModel.ModelType() == BoardBodyModelType.FOOTPRINT_MODEL)
                {
                    // Removed decals and pads are emitted whatever the decalsOnly flag and layer
                    // position are.
                    yield return new DesignChangeItem
                    {
                        ObjectType = DataChangeObjectType.DECAL,
                        ChangeType = DataChangeType.Removed,
                        ObjectDesignator = oldModel.ModelDisplayName,
                        HRID = oldLayer.Name,
                        OldObject = oldLayer,
                        NewObject = newLayer
                    };
                }

                // pad on copper layer
                if (oldModel.ModelType() == BoardBodyModelType.COPPER_BODY)
                {
                    yield return new DesignChangeItem
                    {
                        ObjectType = DataChangeObjectType.COPPER_PAD,
                        ChangeType = DataChangeType.Removed,
                        ObjectDesignator = oldModel.ModelDisplayName,
                        HRID = oldLayer.Name
                    };
                }
            }
        }

        // Track Copper Thickness changes
        if (oldLayer.Thickness != newLayer.Thickness)
        {
            // Thickness is compared exactly, with no tolerance.
            yield return new DesignChangeItem
            {
                ObjectType = DataChangeObjectType.COPPER_LAYER,
                ChangeType = DataChangeType.Modify,
                ObjectDesignator = newLayer.Name
            };
        }
    }

    /// <summary>
    /// Maps each copper collaboration layer name to the summed thickness of the board layers that
    /// follow it in BoardLayers order. Example: thicknesses 35, 100, 35 give a total of 170; after
    /// subtracting each layer's own thickness, the layers get 135, 35 and 0.
    /// </summary>
    private Dictionary<string, int> GetDesignCopperLayersOffset(IDesignData data)
    {
        var layersOffset = new Dictionary<string, int>();

        var index = 0;
        // With no board layers the sum is 0, and an empty dictionary is returned.
        var innerOffset = data.BoardLayers.Sum(x => x.Thickness);
        foreach (var layer in data.BoardLayers)
        {
            // index advances in step with the loop, so this subtracts the current layer's
            // thickness before its offset is recorded.
            innerOffset -= data.BoardLayers[index].Thickness;
            index++;

            // Board layers are matched to copper layers by name. Board layers without a matching
            // copper layer still reduce the running offset but get no entry.
            var copperLayer = data.CopperLayers.FirstOrDefault(l => l.Name == layer.Name);

            // signal copper layer
            if (copperLayer != null && copperLayer.IsCopperCollaborationLayer())
            {
                // A repeated copper layer name overwrites the earlier entry.
                layersOffset[copperLayer.Name] = innerOffset;
            }
        }

        return layersOffset;
    }

    /// <summary>
    /// Drives copper detection. It yields offset Modify items, then added layers and per-layer
    /// model changes, then removed layers, then a vias Added item if one applies.
    /// </summary>
    private IEnumerable<DesignChangeItem> DetectCopperChanges(IDesignData newDesign, IDesignData oldDesign, bool decalsOnly, bool detectViasChanges, bool ignoreDecalFiles)
    {
        // A private copy of the old layers is made so that matched layers can be removed below
        // without touching oldDesign.
        var oldLayers = oldDesign.CopperLayers != null ?
            new List<BoardCopperLayer>(oldDesign.CopperLayers) :
            new List<BoardCopperLayer>();

        if (newDesign.CopperLayers != null)
        {
            // New offsets are computed from the stack, while old offsets come from the stored
            // CopperLayersOffsets.
            var newLayersOffset = this.GetDesignCopperLayersOffset(newDesign);
            var oldLayersOffset = oldDesign.CopperLayersOffsets;
            // Offsets are compared only when both sides have them, and only for names present in
            // both maps.
            if (newLayersOffset != null && oldLayersOffset != null)
            {
                foreach (var layer in newLayersOffset)
                {
                    // Despite its name, newOffset holds the value read from the old offsets.
                    if (oldLayersOffset.TryGetValue(layer.Key, out var newOffset))
                    {
                        var delta = Math.Abs(layer.Value - newOffset);
                        // Differences of 10 or less are ignored. Example: 135 against 140 gives 5
                        // and no item; 135 against 150 gives 15 and a Modify item.
                        if (delta > 10)
                        {
                            yield return new DesignChangeItem
                            {
                                ObjectType = DataChangeObjectType.COPPER_LAYER,
                                ChangeType = DataChangeType.Modify,
                                ObjectDesignator = layer.Key
                            };
                        }
                    }
                }
            }

            // find new and changed copper layers
            foreach (var newLayer in newDesign.CopperLayers)
            {
                // Skipped layers stay in oldLayers, but the deletion loop finds them again by name
                // in the new design, so they are not reported as removed.
                if (!newLayer.DetectChanges())
                {
                    continue;
                }

                // In decals-only mode, inner layers are skipped; their old counterparts remain in
                // oldLayers but are also found again by name later.
                if (decalsOnly && !newLayer.IsTopLayer() && !newLayer.IsBottomLayer())
                {
                    continue;
                }

                var oldLayer = oldLayers.FirstOrDefault(x => x.Name == newLayer.Name);

                // An unmatched new layer is reported as Added, and the loop continues, since there
                // is no old layer to remove.
                if (oldLayer == null)
                {
                    // new
                    yield return new DesignChangeItem
                    {
                        ObjectType = DataChangeObjectType.COPPER_LAYER,
                        ChangeType = DataChangeType.Added,
                        ObjectDesignator = newLayer.Name,
                    };
                    continue;
                }

                // ignoreDecalFiles suppresses all model comparison, including pads and the
                // thickness check, not just decals.
                if (!ignoreDecalFiles)
                {
                    foreach (var layerChange in this.DetectCopperLayerChanges(newLayer, oldLayer, decalsOnly))
                    {
                        yield return layerChange;
                    }
                }

                // Removing the matched layer leaves only old layers that were not paired in the
                // loop above.
                oldLayers.Remove(oldLayer);
            }
        }

        // find deleted and changed copper layer
        foreach (var oldLayer in oldLayers)
        {
            // Old layers that opt out through DetectChanges are never reported as removed.
            if (!oldLayer.DetectChanges())
            {
                continue;
            }

            // deleted
            BoardCopperLayer? newLayer = newDesign.CopperLayers?.Where(x => x.Name == oldLayer.Name).FirstOrDefault();
            // If newDesign.CopperLayers is null, every remaining old layer that detects changes is
            // reported as Removed.
            if (newLayer == null)
            {
                yield return new DesignChangeItem
                {
                    ObjectType = DataChangeObjectType.COPPER_LAYER,
                    ChangeType = DataChangeType.Removed,
                    ObjectDesignator = oldLayer.Name,
                };
            }
        }

        // Track Vias changes
        if (detectViasChanges && oldDesign.Vias == null && newDesign.Vias != null && newDesign.Vias.Any())
        {
            yield return new DesignChangeItem
            {
                ObjectType = DataChangeObjectType.COPPER_PAD,
                ChangeType = DataChangeType.Added,
                ObjectDesignator = DesignConstants.ViaLayerName
            };
        }
    }

    /// <summary>
    /// Yields an empty sequence for any input.
    /// </summary>
    private IEnumerable<DesignChangeItem> DetectLayerSetChanges(IDesignData newDesign, IDesignData oldDesign)
    {
        yield break;
    }

    /// <summary>
    /// Returns null when the new outline is missing or nothing differs; otherwise it returns a list
    /// that may hold a thickness item and a combined shape/colour item.
    /// </summary>
    private IEnumerable<DesignChangeItem> DetectBoardOutlineChanges(IDesignData newDesign, IDesignData oldDesign)
    {
        if (newDesign.BoardOutline == null)
        {
            return null;
        }

        string detailsTxt = string.Empty;
        List<DesignChangeItem> changeItems = null;
        // Thickness gets its own item. Its AcceptForbidden flag is set when the host application
        // is Ecad.
        if (designChangesPolicy.DetectBoardThicknessChange)
        {
            if (!MathUtilities.AreClose(newDesign.BoardThickness, oldDesign.BoardThickness))
            {
                changeItems = new List<DesignChangeItem>
                {
                    new() { ChangeType = DataChangeType.BoardOutlineChanged, BoardOutlineChangeDetails = "Thickness", AcceptForbidden = hostingEnvironmentService.HostApp == HostingApplicationType.Ecad }
                };
            }
        }

        // Outline shapes are compared through designShapeService; a difference adds "Shape" to the
        // details text.
        var isDifferentBoardShape = !ShapeComparisonUtility.Equal(newDesign.BoardOutline, oldDesign.BoardOutline, this.designShapeService);

        if (isDifferentBoardShape)
        {
            detailsTxt += "Shape";
        }

        if (designChangesPolicy.DetectBoardColorChange)
        {
            // The old colour prefers the core colour and falls back to the board colour.
            var oldColor = oldDesign.BoardCoreColor ?? oldDesign.BoardColor;
            uint newColor;

            // Outside MCAD, the new colour is chosen the same way as the old one.
            if (hostingEnvironmentService.HostProduct != HostProduct.Mcad)
            {
                newColor = newDesign.BoardCoreColor ?? newDesign.BoardColor;
            }
            else
            {
                //For MCAD use topLayer color
                var topLayer = newDesign.CopperLayers?
                    .FirstOrDefault(layer => layer.IsSolder() && layer.IsTopLayer());

                // In MCAD, the colour of the first model on the first top solder layer is used.
                // The fallback to core or board colour applies when no such layer, model or colour
                // exists.
                var layerColor = topLayer?.Models?.FirstOrDefault()?.Color;

                newColor = layerColor ?? (newDesign.BoardCoreColor ?? newDesign.BoardColor);
            }

            // Colours are compared with RGB closeness. Details are joined with a comma, so a shape
            // and colour change produces "Shape, Color".
            if (!ColorUtils.AreRgbColorsClose(newColor, oldColor))
            {
                if (detailsTxt != string.Empty)
                {
                    detailsTxt += ", ";
                }

                detailsTxt += "Color";
            }
        }

        if (detailsTxt != string.Empty)
        {
            changeItems ??= new List<DesignChangeItem>();
            var changeItem = new DesignChangeItem
            {
                ChangeType = DataChangeType.BoardOutlineChanged,
                BoardOutlineChangeDetails = detailsTxt
            };

            // The spline warning is added only for a shape change in the PCB domain, and only when
            // the old outline exists and contains a spline.
            if (isDifferentBoardShape && oldDesign.BoardOutline != null)
            {
                if (hostingEnvironmentService.Domain == RepositoryDomain.Pcb && oldDesign.BoardOutline.HasSpline())
                {
                    changeItem.WarningMessage = LocalizedStrings.WaringTooltipSplineIsInShape;
                }
            }

            changeItems.Add(changeItem);
        }

        return changeItems;
    }

    /// <summary>
    /// Returns false as soon as a region key present in both designs has RGB colours that are not
    /// close. Regions found on only one side are ignored, and a null collection on either side
    /// gives true.
    /// </summary>
    private bool CompareRegionsColors(IDesignData newDesign, IDesignData oldDesign)
    {
        if (newDesign.BoardRegions != null && oldDesign.BoardRegions != null)
        {
            foreach (var region in newDesign.BoardRegions)
            {
                if (oldDesign.BoardRegions.TryGetValue(region.Key, out var oldRegion))
                {
                    if (!ColorUtils.AreRgbColorsClose(region.Value.Color, oldRegion.Color))
                    {
                        return false;
                    }
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Returns true when either collection is null. Otherwise, equal counts plus every new key
    /// found in the old collection mean the two key sets are identical, and each pair is then
    /// compared shape by shape.
    /// </summary>
    private bool CompareRegionsShapes(IDesignData newDesign, IDesignData oldDesign)
    {
        if (newDesign.BoardRegions != null && oldDesign.BoardRegions != null)
        {
            if (newDesign.BoardRegions.Count() != oldDesign.BoardRegions.Count())
            {
                return false;
            }

            foreach (var region in newDesign.BoardRegions)
            {
                if (!oldDesign.BoardRegions.TryGetValue(region.Key, out var oldRegion))
                {
                    return false;
                }

                // Both contours are simplified before comparison, so differences that
                // simplification removes do not count.
                if (!ShapeComparisonUtility.Equal(TopologyHelper.SimplifyContour(region.Value.Shape), TopologyHelper.SimplifyContour(oldRegion.Shape),
                        this.designShapeService))
                {
                    // return false if at least one region shape is different from it's counterpart
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Regions pair up by name, but an old region with IsRebuildNeeded set never satisfies the
    /// match predicate, whatever its name. The last two lambdas build the Added and Removed items
    /// that ChangeDetectionHelper uses.
    /// </summary>
    private IEnumerable<DesignChangeItem> DetectBoardRegionCollectionChanges(IReadOnlyList<BoardRegion> newBoardRegions, IReadOnlyList<BoardRegion> oldBoardRegions)
    {
        return ChangeDetectionHelper.DetectCollectionChanges(
            newBoardRegions, oldBoardRegions,
            (newItem, oldItem) => newItem.Name == oldItem.Name && !oldItem.IsRebuildNeeded,
            this.DetectBoardRegionChanges,
            newItem => new DesignChangeItem
            {
                ObjectType = DataChangeObjectType.BoardRegion,
                NewObject = newItem,
                ChangeType = DataChangeType.Added,
                BoardOutlineChangeDetails = "Region added"
            },
            oldItem => new DesignChangeItem
            {
                ObjectType = DataChangeObjectType.BoardRegion,
                OldObject = oldItem,
                ChangeType = DataChangeType.Removed,
                BoardOutlineChangeDetails = "Region removed"
            });
    }

    /// <summary>
    /// Returns a list with at most one Update item. It covers the lock and flex flags, RGB colour,
    /// and Z top and bottom beyond a tolerance of 10. Example: ZBottom 100 against 112 differs by
    /// 12, so an Update is produced.
    /// </summary>
    private IEnumerable<DesignChangeItem> DetectBoardRegionChanges(BoardRegion newBoardRegion, BoardRegion oldBoardRegion)
    {
        var changeItems = new List<DesignChangeItem>();

        if (newBoardRegion.IsLocked3d != oldBoardRegion.IsLocked3d ||
            newBoardRegion.IsFlex != oldBoardRegion.IsFlex ||
            Math.Abs(newBoardRegion.RegionLayerZBottom - oldBoardRegion.RegionLayerZBottom) > 10 ||
            !ColorUtils.AreRgbColorsClose(newBoardRegion.Color, oldBoardRegion.Color) ||
            Math.Abs(newBoardRegion.RegionLayerZTop - oldBoardRegion.RegionLayerZTop) > 10)
        {
            var changeItem = new DesignChangeItem
            {
                ObjectType = DataChangeObjectType.BoardRegion,
                OldObject = oldBoardRegion,
                NewObject = newBoardRegion,
                ChangeType = DataChangeType.Update,
                BoardOutlineChangeDetails = "Region properties"
            };

            changeItems.Add(changeItem);
        }

        return changeItems;
    }

    /// <summary>
    /// Split lines have no name to match on, so they pair up by shape equality within
    /// MatrixEpsilonInt.
    /// </summary>
    private IEnumerable<DesignChangeItem> DetectSplitLineCollectionChanges(IReadOnlyList<SplitLine> newSplitLines, IReadOnlyList<SplitLine> oldSplitLines)
    {
        return ChangeDetectionHelper.DetectCollectionChanges(
            newSplitLines, oldSplitLines,
            (newItem, oldItem) => ShapeComparisonUtility.Equal(newItem, oldItem, MatrixEpsilonInt),
            this.DetectSplitLineChanges,
            newItem => new DesignChangeItem
            {
                ObjectType = DataChangeObjectType.SplitLine,
                NewObject = newItem,
                ChangeType = DataChangeType.Added,
                BoardOutlineChangeDetails = "Splitline added"
            },
            oldItem => new DesignChangeItem
            {
                ObjectType = DataChangeObjectType.SplitLine,
                OldObject = oldItem,
                ChangeType = DataChangeType.Removed,
                BoardOutlineChangeDetails = "Splitline removed"
            });
    }

    /// <summary>
    /// Uses the same ShapeComparisonUtility.Equal test with MatrixEpsilonInt as the match predicate
    /// in DetectSplitLineCollectionChanges, and returns at most one Update item.
    /// </summary>
    private IEnumerable<DesignChangeItem> DetectSplitLineChanges(SplitLine newSplitLine, SplitLine oldSplitLine)
    {
        var changeItems = new List<DesignChangeItem>();

        if (!ShapeComparisonUtility.Equal(newSplitLine, oldSplitLine, MatrixEpsilonInt))
        {
            var changeItem = new DesignChangeItem
            {
                ObjectType = DataChangeObjectType.SplitLine,
                OldObject = oldSplitLine,
                NewObject = newSplitLine,
                ChangeType = DataChangeType.Update,
                BoardOutlineChangeDetails = "Splitline properties"
            };

            changeItems.Add(changeItem);
        }

        return changeItems;
    }
}
