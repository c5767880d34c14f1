/*
 * Which net pairing a rule covers: different nets, same net, any net, different differential pairs
 * or the same pair. The values run 0 to 4 in that order.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public enum NetScope
    {
        [Display(Name = "Different Nets Only")]
        DifferentNetsOnly,
        [Display(Name = "Same Net Only")]
        SameNetOnly,
        [Display(Name = "Any Net")]
        AnyNet,
        [Display(Name = "Different Differential pair")]
        DifferentDiffPairsOnly,
        [Display(Name = "Same Differential Pair")]
        SameDiffPairOnly
    }
}
