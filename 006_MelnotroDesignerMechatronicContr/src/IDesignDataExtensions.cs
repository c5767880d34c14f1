/*
 * Extension methods on IDesignData that work out a region's Z range without its solder layers,
 * collect 3D body models for a variant, and look up copper layers per region. IsMcadSolder
 * recognises solder layers by the copper-layer id helpers, or by name when the id is below 1. That
 * one test decides both whether a region includes a solder layer and which copper layer gives its
 * thickness. The model enumerations are iterators, so they read the design data only when
 * enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public static class IDesignDataExtensions
    {
        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this is true when the id is a solder layer on the
        /// requested side, or when the id is below 1 and the name is exactly "Top Solder" or
        /// "Bottom Solder".
        /// </summary>
        private static bool IsMcadSolder(int id, string name, bool top)
        {
            var result = BoardCopperLayer.IsSolder(id) &&
                    (top ? BoardCopperLayer.IsTopLayer(id) : BoardCopperLayer.IsBottomLayer(id)) ||
                    id < 1 && name == (top ? "Top Solder" : "Bottom Solder");
            return result;
        }

        /// <summary>
        /// The range starts as the whole board, from BoardThickness down to 0. It is replaced by
        /// the named region's layer range when that name is found, or else, on multi-region
        /// designs, by the first region locked in 3D. Solder thickness is then taken off each face
        /// that has solder, e.g. thickness 1.6 with 0.02 top and bottom solder gives 1.58 to 0.02.
        /// </summary>
        public static BoardZRange GetBoardRegionZRange(this IDesignData designData, string boardRegionName)
        {
            var zrange = new BoardZRange(designData.BoardThickness, 0);
            BoardRegion boardRegion;
            bool regionContainsTopSolder = true;
            bool regionContainsBottomSolder = true;
            // A missing name or an unknown region falls through to the multi-region branch instead
            // of keeping the board range directly.
            if (!string.IsNullOrEmpty(boardRegionName) && designData.BoardRegions != null && designData.BoardRegions.TryGetValue(boardRegionName, out boardRegion))
            {
                zrange = new BoardZRange(boardRegion.RegionLayerZTop, boardRegion.RegionLayerZBottom);
                // A region with no Layers list is treated as containing both solder layers.
                regionContainsTopSolder = boardRegion.Layers?.Any(l => IsMcadSolder(l.PlatformLayerID, l.Name, true)) ?? true;
                regionContainsBottomSolder = boardRegion.Layers?.Any(l => IsMcadSolder(l.PlatformLayerID, l.Name, false)) ?? true;
            }
            else if (MultiRegionUtilities.IsMultiRegion(designData))
            {
                var rf20LockedRegion3d = designData.BoardRegions?.Values
                    .FirstOrDefault(r => r.IsLocked3d);
                if (rf20LockedRegion3d != null)
                {
                    zrange = new BoardZRange(rf20LockedRegion3d.RegionLayerZTop, rf20LockedRegion3d.RegionLayerZBottom);
                    regionContainsTopSolder = rf20LockedRegion3d.Layers?.Any(l =>
                        IsMcadSolder(l.PlatformLayerID, l.Name, true)) ?? true;
                    regionContainsBottomSolder = rf20LockedRegion3d.Layers?.Any(l =>
                                IsMcadSolder(l.PlatformLayerID, l.Name, false)) ?? true;
                }
            }

            // When the region lacks a top solder layer the predicate never matches and the
            // thickness is 0; otherwise the first matching copper layer gives it.
            var topSolderThickness = designData.CopperLayers?.FirstOrDefault(l =>
                    regionContainsTopSolder && IsMcadSolder(l.PlatformLayerID, l.Name, true))?.Thickness ??
                0;
            var bottomSolderThickness = designData.CopperLayers
                ?.FirstOrDefault(l => regionContainsBottomSolder && IsMcadSolder(l.PlatformLayerID, l.Name, false))
                ?.Thickness ?? 0;
            var result = new BoardZRange(zrange.ZTop - topSolderThickness,
                zrange.ZBottom + bottomSolderThickness);
            return result;
        }

        /// <summary>
        /// An empty id returns every model through GetAll3dBodyModels. Otherwise each of the
        /// variant's component types with a body at least minimalHeight tall gives its model once,
        /// followed by all copper-layer models.
        /// </summary>
        public static IEnumerable<Board3dBodyModelData> GetAll3dBodyModelsForVariantId(this IDesignData designData, string variantId, double minimalHeight = 0)
        {
            if (string.IsNullOrEmpty(variantId))
            {
                foreach (var body in designData.GetAll3dBodyModels(minimalHeight, false))
                    yield return body;
            }
            else
            {
                foreach (var componentType in designData.GetComponentTypesForBoardVariant(variantId, out _).Where(ct => ct.BodyShape != null && ct.BodyShape.Height >= minimalHeight))
                {
                    // A type whose components are all free 3D bodies, or that has no components,
                    // adds nothing here.
                    var isNotFreeBody = componentType.Components.Any(c => !c.IsFree3DBody);
                    if (isNotFreeBody)
                        yield return componentType.BodyShape.ModelData;
                }

                foreach (var body in designData.GetAllCopper3dBodyModels())
                    yield return body;
            } 
        }

        public static IEnumerable<Board3dBodyModelData> GetAllCopper3dBodyModels(this IDesignData designData)
        {
            if (designData.CopperLayers != null)
            {
                // Layers without models are skipped, and a null CopperLayers yields nothing.
                foreach (var layer in designData.CopperLayers.Where(x => x.Models != null))
                {
                    foreach (var body in layer.Models)
                        yield return body;
                }
            }
        }

        public static IEnumerable<BoardComponentType> GetComponentTypesPassingByHeight(this IDesignData designData, ISettingsService settingsService,
            IMeasurementUnitsService measurementUnitsService)
        {
            // Keeps the types for which IsComponentTypeToBeHidden returns false.
            return designData.ComponentTypes.Where(type =>
                !BoardComponentTypeUtils.IsComponentTypeToBeHidden(type, settingsService, measurementUnitsService));
        }

        /// <summary>
        /// Returns copper layers for a given region by name
        /// </summary>
        public static IEnumerable<BoardCopperLayer> GetCopperLayersByRegion(this IDesignData designData, string regionName)
        {
            if (designData == null)
                yield break;

            if (designData.BoardRegions == null)
                yield break;

            // Region names match ignoring case. When none matches, FirstOrDefault returns a
            // default pair whose Value is null, and the next check turns that into an empty
            // result.
            var pair = designData.BoardRegions.FirstOrDefault(pair => pair.Key.Equals(regionName, StringComparison.OrdinalIgnoreCase));
            if (pair.Value == null || pair.Value.Layers == null || designData.CopperLayers == null)
                yield break;

            foreach (var regionBoardLayer in pair.Value.Layers)
            {
                // Each region layer must match a copper layer on both platform id and name.
                // Unmatched layers are skipped, and the output keeps the region's layer order.
                var copperLayer = designData.CopperLayers.FirstOrDefault(layer =>
                    layer.PlatformLayerID == regionBoardLayer.PlatformLayerID &&
                    layer.Name == regionBoardLayer.Name);

                if (copperLayer != null)
                {
                    yield return copperLayer;
                }
            }
        }

        /// <summary>
        /// True only for a non-null multi-region design that also has IsRF20Design set.
        /// </summary>
        public static bool IsRf20Model(this IDesignData designData)
        {
            if (designData == null || !MultiRegionUtilities.IsMultiRegion(designData))
                return false;
            return designData.IsRF20Design;
        }
    }
}
