/*
 * Flags of allowed component rotations, stored in a short, one bit per rotation (1, 2, 8, 16). Bit
 * 4 is unused, and Rotation0 | Rotation90 gives 3.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    [Flags]
    public enum ComponentOrientationKind : short
    {
        [Display(Name = "None")]
        RotationNone = 0,
        [Display(Name = "0 degrees")]
        Rotation0 = 0b1,
        [Display(Name = "90 degrees")]
        Rotation90 = 0b10,
        [Display(Name = "180 degrees")]
        Rotation180 = 0b1000,
        [Display(Name = "270 degrees")]
        Rotation270 = 0b10000,
        /// <summary>
        /// RotationsAll is a bit of its own (32), not the union of the four rotations, which is 27.
        /// </summary>
        [Display(Name = "All")]
        RotationsAll = 0b100000
    }
}
