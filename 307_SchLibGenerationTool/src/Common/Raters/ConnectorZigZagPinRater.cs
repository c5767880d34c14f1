/*
 * Alternates sides by designator parity: odd designators go Left and even ones go Right, so 1 is
 * Left and 2 is Right.
 */
using SchLibGenerationTool.Model;

namespace SchLibGenerationTool.Common.Raters;

public class ConnectorZigZagPinRater : PinRaterBase
{
    public ConnectorZigZagPinRater(int pinNumber)
        : base(pinNumber)
    {
    }

    protected override Sides ComputePinSide(int designator)
    {
        if (designator % 2 != 0)
            return Sides.Left;
        return Sides.Right;
    }
}
