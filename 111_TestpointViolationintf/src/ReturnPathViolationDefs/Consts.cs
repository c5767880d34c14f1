/*
 * Declares a Consts class for this namespace with no members.
 */
namespace ReturnPathViolationDefs
{
    public class Consts
    {
    }
}
