using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.UI.Models.Constraint
{
    /// <summary>
    /// The Display names are the labels shown to the user, so renaming a member does not change its
    /// label.
    /// </summary>
    public enum ConstraintSetKind
    {
        [Display(Name = "Manufacturing")]
        Manufacturing,
        [Display(Name = "Design")]
        Design,

        // A kind its views name beside the two above.
        DesignVariants
    }
}
