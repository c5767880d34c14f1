/*
 * Declares an empty Consts class for the RT_Mesh3D namespace.
 */
namespace RT_Mesh3D
{
    public class Consts
    {
    }
}
