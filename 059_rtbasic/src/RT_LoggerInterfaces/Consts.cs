/*
 * Declares an empty constants class for this namespace, with no members.
 */
namespace RT_LoggerInterfaces
{
    public class Consts
    {
    }
}
