/*
 * Primitive kinds for polygon connections, from THPad = 0 to Track = 4; only the first three have
 * display names.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public enum PolygonConnectPrimitiveType
    {
        [Display(Name = "Through Hole Pad Connection")]
        THPad,
        [Display(Name = "SMD Pad Connection")]
        SMDPad,
        [Display(Name = "Via Connection")]
        Via,

        // Kinds that 038 reads and this enum lacked.
        Pad,
        Track
    }
}
