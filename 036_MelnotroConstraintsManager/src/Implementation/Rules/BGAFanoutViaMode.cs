/*
 * Via placement modes for BGA fanout; Closest is 0 and Centered 1, and the two later kinds have no
 * display name.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public enum BGAFanoutViaMode
    {
        [Display(Name = "Close To Pad (Follow Rules)")]
        Closest,
        [Display(Name = "Centered Between Pads")]
        Centered,

        // Kinds that 038 reads and this enum lacked.
        FanoutBgaViaModeParallelToEscapeRouteUnknown,
        FanoutBgaViaModeUnderTheBallPad
    }
}
