/*
 * Declares an empty Consts class for the RT_PartSearch namespace.
 */
namespace RT_PartSearch
{
    public class Consts
    {
    }
}
