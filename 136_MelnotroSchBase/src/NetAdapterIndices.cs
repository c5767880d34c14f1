/*
 * Default net adapter index, set to -1.
 */
namespace Melnotro.Sch.Base;

public static class NetAdapterIndices
{
    public const int NetAdapterDefaultIndex = -1;
}
