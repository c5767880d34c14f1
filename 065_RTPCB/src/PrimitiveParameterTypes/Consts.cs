/*
 * Declares an empty Consts class for this namespace, with no members.
 */
namespace PrimitiveParameterTypes
{
    public class Consts
    {
    }
}
