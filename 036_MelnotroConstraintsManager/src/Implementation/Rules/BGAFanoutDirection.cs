/*
 * Lists BGA fanout directions, numbered in declared order from Out = 0 to
 * FanoutBgaDirectionWindmill = 11. Only the first six have display names.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public enum BGAFanoutDirection
    {
        [Display(Name = "Away from center")]
        Out,
        [Display(Name = "North-East")]
        NE,
        [Display(Name = "South-East")]
        SE,
        [Display(Name = "South-West")]
        SW,
        [Display(Name = "North-West")]
        NW,
        [Display(Name = "Towards Between Pads")]
        In,

        // Kinds that 038 reads and this enum lacked.
        FanoutBgaDirectionUnknown,
        FanoutBgaDirectionHorizontal,
        FanoutBgaDirectionVertical,
        FanoutBgaDirectionClockWise,
        FanoutBgaDirectionCounterClockWise,
        FanoutBgaDirectionWindmill
    }
}
