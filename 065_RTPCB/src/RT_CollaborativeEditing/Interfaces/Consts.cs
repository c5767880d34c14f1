/*
 * Declares a Consts class with no members, so it supplies no values.
 */
namespace RT_CollaborativeEditing.Interfaces
{
    public class Consts
    {

    }
}
