/*
 * Declares a ReuseBlockDefs Consts class that has no members at all.
 */
namespace ReuseBlockDefs
{
    public class Consts
    {
    }
}
