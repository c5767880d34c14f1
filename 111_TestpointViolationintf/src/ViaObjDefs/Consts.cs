/*
 * Declares an empty Consts class in the ViaObjDefs namespace.
 */
namespace ViaObjDefs
{
    public class Consts
    {
    }
}
