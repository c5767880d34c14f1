using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    /// <summary>
    /// Logic level of a signal.
    /// </summary>
    public enum SignalLevelKind
    {
        [Display(Name = "Low Level")]
        LowLevel,
        [Display(Name = "High Level")]
        HighLevel,

        // Another version's names that 038 reads: aliases of the kinds they name.
        Low = LowLevel,
        High = HighLevel
    }
}
