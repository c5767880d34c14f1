/*
 * Kinds of connection object, with eNoObject as the zero value.
 */
namespace Melnotro.Sch.Core.Design;

public enum ConnectionType
{
    eNoObject,
    eNet,
    eBus,
    eSignalHarness,
    eFunctionalConnectionLine
}
