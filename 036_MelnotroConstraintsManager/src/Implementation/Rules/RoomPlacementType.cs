/*
 * Side used for room placement: Top layer (0) or Bottom layer (1).
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public enum RoomPlacementType
    {
        [Display(Name = "Top Layer")]
        Top,
        [Display(Name = "Bottom Layer")]
        Bottom
    }
}
