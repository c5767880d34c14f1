/*
 * Declares an empty constants class for this namespace, with no members.
 */
namespace RT_ProjectDialogs
{
    public class Consts
    {
    }
}
