/*
 * Puts every pin on the left side, whatever its designator or the pin count.
 */
using SchLibGenerationTool.Model;

namespace SchLibGenerationTool.Common.Raters;

public class SingleInLinePinRater : PinRaterBase
{
    public SingleInLinePinRater(int pinNumber) 
        : base(pinNumber)
    {
    }

    protected override Sides ComputePinSide(int designator) 
        => Sides.Left;
}
