/*
 * Declares one integer constant, SVK_FIT, with the value 31.
 */
namespace RT_SpaceBall
{
    public class Consts
    {
        public const int SVK_FIT = 31;
    }
}
