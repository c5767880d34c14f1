/*
 * Kinds of connections array, wire or bus, with eUnknown as zero.
 */
namespace Melnotro.Sch.Core.DesignUtils.ConnectionsArrays;

public enum ConnectionsArrayType
{
    eUnknown,
    eWire,
    eBus
}
