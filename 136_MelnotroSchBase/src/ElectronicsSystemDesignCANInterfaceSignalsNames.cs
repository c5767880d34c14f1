/*
 * Signal name strings for the CAN interface: CAN_H and CAN_L.
 */
namespace Melnotro.Sch.Base;

public static class ElectronicsSystemDesignCANInterfaceSignalsNames
{
    public const string CAN_H = "CAN_H";
    public const string CAN_L = "CAN_L";
}
