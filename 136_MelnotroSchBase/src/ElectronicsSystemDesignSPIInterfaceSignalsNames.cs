/*
 * Signal name strings for the SPI interface: MISO, MOSI, SCK and CS.
 */
namespace Melnotro.Sch.Base;

public static class ElectronicsSystemDesignSPIInterfaceSignalsNames
{
    public const string MISO = "MISO";
    public const string MOSI = "MOSI";
    public const string SCK = "SCK";
    public const string CS = "CS";
}
