/*
 * Chooses whether confined objects are kept inside (0) or outside (1).
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public enum ConfinementStyle
    {
        [Display(Name = "Keep Objects Inside")]
        Inside,
        [Display(Name = "Keep Objects Outside")]
        Outside
    }
}
