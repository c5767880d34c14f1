/*
 * Holds a single small tolerance constant, 1E-05, for this namespace.
 */
namespace RT_PolyShapeUtils_Interfaces;

public class Consts
{
    public const double cEpsilon = 1E-05;
}
