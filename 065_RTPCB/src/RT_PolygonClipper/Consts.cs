/*
 * Holds a version string and an epsilon equal to double-precision machine epsilon, 2^-52.
 */
namespace RT_PolygonClipper;

public class Consts
{
    public const string Version = "GPC_VERSION \"2.30\"";

    public const double GPC_EPSILON = 2.220446049250313E-16;
}
