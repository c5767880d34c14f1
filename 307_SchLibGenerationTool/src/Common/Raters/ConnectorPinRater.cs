/*
 * Puts designators up to half the pin count, rounded up, on the left and all higher ones on the
 * right.
 */
using System;
using SchLibGenerationTool.Model;

namespace SchLibGenerationTool.Common.Raters;

public class ConnectorPinRater : PinRaterBase
{
    private readonly int half;

    public ConnectorPinRater(int pinNumber)
        : base(pinNumber)
    {
        // For 7 pins, half is 4, so pins 5 to 7 go Right.
        half = (int)Math.Ceiling((decimal)pinNumber / 2);
    }

    protected override Sides ComputePinSide(int designator)
    {
        if (half < designator)
            return Sides.Right;
        return Sides.Left;
    }
}
