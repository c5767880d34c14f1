/*
 * Declares an empty public class that has no members or state.
 */
namespace RT_ComponentSearch
{
    public class Consts
    {
    }
}
