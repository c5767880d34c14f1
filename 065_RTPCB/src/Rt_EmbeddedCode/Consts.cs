/*
 * Declares an empty Consts class in the Rt_EmbeddedCode namespace.
 */
namespace Rt_EmbeddedCode
{
    public class Consts
    {
    }
}
