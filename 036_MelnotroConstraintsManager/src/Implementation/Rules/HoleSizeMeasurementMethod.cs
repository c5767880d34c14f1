using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    /// <summary>
    /// Whether a hole size is an absolute value or a percent.
    /// </summary>
    public enum HoleSizeMeasurementMethod
    {
        [Display(Name = "Absolute")]
        Absolute,
        [Display(Name = "Percent")]
        Percent,

        // Another version's names that 038 reads: aliases of the kinds they name.
        Percents = Percent
    }
}
