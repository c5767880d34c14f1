/*
 * Declares an empty Consts class for this namespace, with no members.
 */
namespace RT_Annotation
{
    public class Consts
    {
    }
}
