/*
 * Declares a member-less Consts class inside the PinPairsDefs namespace.
 */
namespace PinPairsDefs
{
    public class Consts
    {
    }
}
