/*
 * Clearance checking modes; the first two carry display names, while Connected (2) and
 * Disconnected (3) have none.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public enum ClearanceCheckingMode
    {
        [Display(Name = "Exposed Cooper")]
        ExposedCooper,
        [Display(Name = "Solder Mask Openings")]
        SolderMaskOpenings,

        // Kinds that 038 reads and this enum lacked.
        Connected,
        Disconnected
    }
}
