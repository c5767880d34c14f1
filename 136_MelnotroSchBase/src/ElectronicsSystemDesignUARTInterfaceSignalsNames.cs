/*
 * Signal name strings for the UART interface: TX and RX.
 */
namespace Melnotro.Sch.Base;

public static class ElectronicsSystemDesignUARTInterfaceSignalsNames
{
    public const string TX = "TX";
    public const string RX = "RX";
}
