using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    /// <summary>
    /// Fanout pattern. Auto is value 0 and the default.
    /// </summary>
    public enum FanoutStyle
    {
        [Display(Name = "Auto")]
        Auto,
        [Display(Name = "Inline Rows")]
        Rows,
        [Display(Name = "Staggered Rows")]
        Staggered,
        [Display(Name = "BGA")]
        BGA,
        [Display(Name = "Under Pads")]
        UnderPads,

        // Another version's names that 038 reads: aliases of the kinds they name, and kinds this enum lacked.
        FanoutNone,
        FanoutUnknown,
        FanoutInvertedVia,
        FanoutInvertedNoVia,
        FanoutAuto = Auto
    }
}
