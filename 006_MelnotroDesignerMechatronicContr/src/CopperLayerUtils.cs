using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public static class CopperLayerUtils
    {
        /// <summary>
        /// Each thickness defaults to 0 when no matching layer exists. Top layers take the first
        /// match and bottom layers the last match in enumeration order, so the caller's layer order
        /// decides which one is picked.
        /// </summary>
        public static void GetCollaborationLayersThickness(IEnumerable<BoardCopperLayer> copperLayers,
            out int topSolderThickness, out int topLayerThickness,
            out int bottomSolderThickness, out int bottomLayerThickness)
        {
            // Materialized once, so the input is enumerated a single time across the four searches
            // that follow.
            List<BoardCopperLayer> layers = copperLayers?.ToList() ?? new List<BoardCopperLayer>();
            topSolderThickness = layers.FirstOrDefault(l => l.IsSolder() && l.IsTopLayer())?.Thickness ?? 0;
            bottomSolderThickness = layers.LastOrDefault(l => l.IsSolder() && l.IsBottomLayer())?.Thickness ?? 0;
            topLayerThickness = layers.FirstOrDefault(l => l.IsTrueCopper() && l.IsTopLayer())?.Thickness ?? 0;
            bottomLayerThickness = layers.LastOrDefault(l => l.IsTrueCopper() && l.IsBottomLayer())?.Thickness ?? 0;
        }

        /// <summary>
        /// Returns an empty string for a null layer. Solder layers get "SolderMask" in place of the
        /// first "Solder"; every other layer keeps its own name.
        /// </summary>
        public static string GetUiFriendlyName(BoardCopperLayer layer)
        {
            if (layer == null)
            {
                return string.Empty;
            }

            if (layer.IsSolder())
            {
                // Mapping rules max layers supports to a maximum length of 20 characters.
                // This means SolderMask will exceed this length by 4 characters.
                // We therefore need to replace the first occurrence of Solder by SolderMask. 
                return layer.Name?.ReplaceFirst("Solder", "SolderMask");
            }

            return layer.Name;
        }
    }
}
