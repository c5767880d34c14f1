/*
 * Declares an empty Consts class in the RT_GeometryMaker namespace.
 */
namespace RT_GeometryMaker
{
    public class Consts
    {
      
    }
}
