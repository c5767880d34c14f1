/*
 * Empty class with a do-nothing public constructor and no members.
 */
namespace Comparators.Interfaces
{
    public class Consts
    {
        public Consts()
        {

        }
    }
}
