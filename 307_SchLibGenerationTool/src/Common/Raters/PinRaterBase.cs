/*
 * Base strategy that maps a pin designator to a body side; subclasses implement ComputePinSide,
 * and PinNumber holds the total pin count.
 */
using SchLibGenerationTool.Model;

namespace SchLibGenerationTool.Common.Raters;

public abstract class PinRaterBase
{
    protected readonly int PinNumber;

    protected PinRaterBase(int pinNumber)
    {
        PinNumber = pinNumber;
    }

    protected abstract Sides ComputePinSide(int designator);
    public Sides GetPinSide(int designator)
        => ComputePinSide(designator);
}
