/*
 * Part type names for harness pin cavities; Unknown is stored as "UnknownType", not "Unknown".
 */
namespace Melnotro.Sch.Base;

public static class HarnessPinCavityPartTypeName
{
    public const string Crimp = "Crimp";
    public const string Seal = "Seal";
    public const string Plug = "Plug";
    public const string Other = "Other";
    public const string Unknown = "UnknownType";
}
