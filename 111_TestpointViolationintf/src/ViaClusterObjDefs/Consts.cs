/*
 * Declares a Consts class for ViaClusterObjDefs, which has no members.
 */
namespace ViaClusterObjDefs
{
    public class Consts
    {
    }
}
