/*
 * Spreads designators over Left, Bottom, Right and Top using running totals: a quarter go Left, a
 * third of the rest go Bottom, half of what remains goes Right, and the remainder goes Top.
 */
using System;
using SchLibGenerationTool.Model;

namespace SchLibGenerationTool.Common.Raters;

public class QuadSidePinRater : PinRaterBase
{
    private readonly int left;
    private readonly int bottom;
    private readonly int right;

    public QuadSidePinRater(int pinNumber)
        : base(pinNumber)
    {
        // For 10 pins, left is 3, bottom is 6 and right is 8, so 1-3 are Left, 4-6 Bottom, 7-8
        // Right and 9-10 Top.
        left = (int)Math.Ceiling((decimal)pinNumber / 4);
        bottom = (int)Math.Ceiling((decimal)(pinNumber - left) / 3) + left;
        right = (int)Math.Ceiling((decimal)(pinNumber - bottom) / 2) + bottom;
    }

    protected override Sides ComputePinSide(int designator)
    {
        if (left >= designator)
            return Sides.Left;
        if (bottom >= designator)
            return Sides.Bottom;
        if (right < designator)
            return Sides.Top;
        return Sides.Right;
    }
}
