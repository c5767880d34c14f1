using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    /// <summary>
    /// Whether vertical clearance is unlimited or given a value.
    /// </summary>
    public enum VerticalClearanceMode
    {
        [Display(Name = "Infinity")]
        Infinity,
        [Display(Name = "Specified")]
        Specified,

        // Another version's names that 038 reads: aliases of the kinds they name.
        Infinite = Infinity
    }
}
