/*
 * Static helpers for a stackup: finding a branch's root section and computing an integer thickness
 * ratio for a layer. The ratio is taken against the first stack's top electric layer when
 * RealisticRatio is set, otherwise scaled against the thickest layer; zero or missing data yields
 * 1.
 */
using System;
using System.Linq;

using Melnotro.Data.Dimensional;

namespace Melnotro.LayerStackManager.Implementation.DocumentServices
{
    public static class BoardBranchService
    {
        /// <summary>
        /// Upper scale for the non-realistic ratio: the thickest layer maps to 4.
        /// </summary>
        private static int maxLayerRation = 4;

        public static IBranchSection GetRootBranchSection(IStackup stackup, IBranch branch)
        {
            if (branch == null)
            {
                return null;
            }

            // A section without a parent is the root; failing that, the root is a section shared
            // with another branch, or null if none is.
            var root = branch.BranchSections.FirstOrDefault(s => !s.ParentSectionId.HasValue);
            if (root != null)
            {
                return root;
            }

            var sectionIds = stackup.Branches.Where(x => x.Id != branch.Id).SelectMany(x => x.BranchSections).Select(x => x.Id).ToList();
            root = branch.BranchSections.FirstOrDefault(s => sectionIds.Contains(s.Id));

            return root;
        }

        public static int GetLayerRatio(IStackup stackup, ILayer layer)
        {
            int ratio;
            var stack = stackup.Stacks.FirstOrDefault();
            if (stackup.RealisticRatio)
            {
                if (stack?.LayerStackInfo?.TopElectricLayer == null)
                {
                    return 1;
                }

                LengthValue diel = stack.LayerStackInfo.TopElectricLayer.Thickness;
                double dielValue = diel.ConvertTo(LengthUnit.Mil).Value;

                if (Math.Abs(dielValue) < double.Epsilon)
                {
                    return 1;
                }

                // Rounded ratio to the top electric layer, e.g. 10 mil over 5 mil gives 2; a
                // result of 0 falls back to 1.
                ratio = Convert.ToInt32(layer.Thickness.ConvertTo(LengthUnit.Mil).Value / dielValue);
                if (ratio != 0)
                {
                    return ratio;
                }
                return 1;
            }


            if (stack?.LayerStackInfo == null)
            {
                return 1;
            }
            LengthValue maxDiel = stack.LayerStackInfo.AllLayers.Max(l => l.Thickness);
            double maxDielVal = maxDiel.ConvertTo(LengthUnit.Mil).Value;
            double dielVal = layer.Thickness.ConvertTo(LengthUnit.Mil).Value;
            
            if (Math.Abs(dielVal) < double.Epsilon || Math.Abs(maxDielVal) < double.Epsilon)
            {
                return 1;
            }

            // Example: 3 mil against a 12 mil maximum gives 3/12*4 = 1; Convert.ToInt32 rounds
            // halves to even.
            ratio = Convert.ToInt32(dielVal / maxDielVal * maxLayerRation);
            if (ratio != 0)
            {
                return ratio;
            }
            return 1;
        }
    }
}
