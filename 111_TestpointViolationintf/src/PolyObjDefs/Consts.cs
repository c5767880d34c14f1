/*
 * Declares a Consts class for PolyObjDefs that contains no members.
 */
namespace PolyObjDefs
{
    public class Consts
    {
    }
}
