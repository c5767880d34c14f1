/*
 * Tells which differential pair value has an error: None is 0, width minimum to maximum is 1 to 3,
 * and gap minimum to maximum is 4 to 6.
 */
namespace Melnotro.ConstraintsManager.Validation.Implementation.Models
{
    public enum DiffPairsRoutingObjectHasError
    {
        None                = 0,
        MinimumWidth        = 1,
        PreferredWidth      = 2,
        MaximumWidth        = 3,
        MinimumGap          = 4,
        PreferredGap        = 5,
        MaximumGap          = 6
    }
}
