using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    /// <summary>
    /// Kind of object that connects to a plane.
    /// </summary>
    public enum PlaneConnectPrimitiveType
    {
        [Display(Name = "Pad Connection")]
        Pad,
        [Display(Name = "Via Connection")]
        Via,

        // Kinds that 038 reads and this enum lacked.
        Arc,
        Track
    }
}
