/*
 * Flag set of sides. eHorizontal is eLeft|eRight (0x3), eVertical is eTop|eBottom (0xC), and eAny
 * is all four (0xF).
 */
using System;

namespace Melnotro.Sch.Base.Geometry
{
    #region namespace enums

    [Flags]
    public enum Orientations
    {
        eNone = 0x0,
        eLeft = 0x1,
        eRight = 0x2,
        eTop = 0x4,
        eBottom = 0x8,
        eHorizontal = 0x3,
        eVertical = 0xC,

        eAny = 0xF
    }

    #endregion
}
