/*
 * Gives the two ends of a bus range from a WideSignalContext's Kind and Width. Undefined and
 * Generic kinds give 0 for both ends. For width 8, LowValueFirst gives 0 to 7, and any other kind
 * gives 7 to 0.
 */
using Melnotro.Sch.SignalCreator.Model;
using Rt_Util;

namespace Melnotro.Sch.Compilation.AdaptersUtils;

public static class NetBaseAdapterUtils
{
    public static int GetBusRangeValue1(WideSignalContext signalContext)
    {
        TBusKind kindOfBus = signalContext.Kind;
        switch (kindOfBus)
        {
            case TBusKind.eBusKindUndefined:
            case TBusKind.eBusKindGeneric:
                return 0;
            case TBusKind.eBusKindLowValueFirst:
                return 0;
            default:
                // A Width of 0 yields -1 here.
                return signalContext.Width - 1;
        }
    }
    
    public static int GetBusRangeValue2(WideSignalContext signalContext)
    {
        TBusKind kindOfBus = signalContext.Kind;
        switch (kindOfBus)
        {
            case TBusKind.eBusKindUndefined:
            case TBusKind.eBusKindGeneric:
                return 0;
            case TBusKind.eBusKindLowValueFirst:
                return signalContext.Width - 1;
            default:
                return 0;
        }
    }
}
