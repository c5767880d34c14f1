/*
 * Same split as the connector rater: designators up to the rounded-up half go Left and higher ones
 * go Right.
 */
using System;
using SchLibGenerationTool.Model;

namespace SchLibGenerationTool.Common.Raters;

public class DualInLinePinRater : PinRaterBase
{
    private readonly int half;

    public DualInLinePinRater(int pinNumber)
        : base(pinNumber)
    {
        // For 8 pins, half is 4, so pins 5 to 8 go Right.
        half = (int)Math.Ceiling((decimal)pinNumber / 2);
    }

    protected override Sides ComputePinSide(int designator)
    {
        if (half < designator)
            return Sides.Right;
        return Sides.Left;
    }
}
