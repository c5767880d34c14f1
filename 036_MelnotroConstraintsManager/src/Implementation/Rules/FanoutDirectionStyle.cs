using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    /// <summary>
    /// Order in which fanout directions are used. None, listed first, is the default and disables
    /// direction.
    /// </summary>
    public enum FanoutDirectionStyle
    {
        [Display(Name = "Disable")]
        None,
        [Display(Name = "In Only")]
        InOnly,
        [Display(Name = "Out Only")]
        OutOnly,
        [Display(Name = "In Then Out")]
        InThenOut,
        [Display(Name = "Out Then In")]
        OutThenIn,
        [Display(Name = "Alternating In and Out")]
        Alternating,

        // Another version's names that 038 reads: aliases of the kinds they name, and kinds this enum lacked.
        FanoutDirectionUnknown,
        FanoutDirectionInbound,
        FanoutDirectionApexToBase,
        FanoutDirectionBaseToApex,
        FanoutDirectionComponentSide,
        FanoutDirectionNone = None
    }
}
