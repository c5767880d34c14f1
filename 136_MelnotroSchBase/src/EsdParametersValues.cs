/*
 * Parameter values for an undefined bus type, plus the hardware and software designator prefixes.
 */
namespace Melnotro.Sch.Base;

public static class EsdParametersValues
{
    public const string BusTypeUndefined = "@any";
    public const string HardwareComponentRefDesPrefix = "HW";
    public const string SoftwareComponentRefDesPrefix = "SW";
}
