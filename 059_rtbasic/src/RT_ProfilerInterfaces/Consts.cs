/*
 * Declares an empty constants class for this namespace, with no members.
 */
namespace RT_ProfilerInterfaces
{
    public class Consts
    {
    }
}
