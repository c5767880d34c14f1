/*
 * Signal name strings for the I2C interface: SDA and SCL.
 */
namespace Melnotro.Sch.Base;

public static class ElectronicsSystemDesignI2CInterfaceSignalsNames
{
    public const string SDA = "SDA";
    public const string SCL = "SCL";
}
