/*
 * Declares an empty Consts class within the PrimitiveCounterDefs namespace.
 */
namespace PrimitiveCounterDefs
{
    public class Consts
    {
    }
}
