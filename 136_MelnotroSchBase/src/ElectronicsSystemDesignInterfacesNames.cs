/*
 * Names of the four interface kinds: SPI, I2C, CAN and UART.
 */
namespace Melnotro.Sch.Base;

public static class ElectronicsSystemDesignInterfacesNames
{
    public const string SPI = "SPI";
    public const string I2C = "I2C";
    public const string CAN = "CAN";
    public const string UART = "UART";
}
