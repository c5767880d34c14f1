/*
 * Declares an empty Consts class for this namespace, with no members.
 */
namespace ProjectServices.Interfaces

{
    public class Consts
    {



    }
}
