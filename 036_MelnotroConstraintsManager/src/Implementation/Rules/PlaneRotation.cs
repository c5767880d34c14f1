using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    /// <summary>
    /// Each step is 45 degrees, so the numeric value × 45 gives the angle:
    /// OneHundredThirtyFiveDegrees = 3, and 3 × 45 = 135.
    /// </summary>
    public enum PlaneRotation
    {
        [Display(Name = "0 Degrees")]
        ZeroDegrees = 0,
        [Display(Name = "45 Degrees")]
        FortyFiveDegrees,
        [Display(Name = "90 Degrees")]
        NinetyDegrees,
        [Display(Name = "135 Degrees")]
        OneHundredThirtyFiveDegrees,

        // Another version's names that 038 reads: aliases of the kinds they name, and kinds this enum lacked.
        _5Degrees,
        _0Degrees = ZeroDegrees,
        _45Degrees = FortyFiveDegrees,
        _90Degrees = NinetyDegrees
    }
}
