/*
 * Maps a pin's electrical type to a port direction, as an extension method on the pin.
 */
using RT_Workspace;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils;

public static class PinUtils
{
    public static TPortIO PinToPortIo(this ISchPin pin)
    {
        switch (pin.GetState_Electrical())
        {
            case TPinElectrical.eElectricInput:
                return TPortIO.ePortInput;
            case TPinElectrical.eElectricIO:
                return TPortIO.ePortBidirectional;
            case TPinElectrical.eElectricOutput:
                return TPortIO.ePortOutput;
            // Input, IO and output map directly; every other electrical type, such as passive or
            // power, becomes unspecified.
            default:
                return TPortIO.ePortUnspecified;
        }
    }

}
