using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    /// <summary>
    /// Kind of stimulus signal. The default is ConstantLevel.
    /// </summary>
    public enum StimulusKind
    {
        [Display(Name = "Constant Level")]
        ConstantLevel,
        [Display(Name = "Single Pulse")]
        SinglePulse,
        [Display(Name = "Periodic Pulse")]
        PeriodicPulse,

        // Another version's names that 038 reads: aliases of the kinds they name, and kinds this enum lacked.
        NotDriven,
        Pulse = SinglePulse,
        Periodic = PeriodicPulse
    }
}
