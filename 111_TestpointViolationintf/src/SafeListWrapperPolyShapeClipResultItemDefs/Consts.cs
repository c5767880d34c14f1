/*
 * Declares an empty Consts class for this namespace, holding no members.
 */
namespace SafeListWrapperPolyShapeClipResultItemDefs
{
    public class Consts
    {
    }
}
