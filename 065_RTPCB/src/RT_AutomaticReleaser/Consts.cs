/*
 * Declares an empty Consts class for this namespace, with no members.
 */
namespace RT_AutomaticReleaser
{
    public class Consts
    {
    }
}
