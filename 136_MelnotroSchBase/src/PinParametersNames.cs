/*
 * Pin parameter key for the external net name.
 */
namespace Melnotro.Sch.Base;

public static class PinParametersNames
{
    public const string ExternalNetName = "ExternalNetName";
}
