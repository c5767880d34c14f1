/*
 * Declares an empty Consts class for this namespace; it defines no members.
 */
namespace RT_PerformanceMonitor
{
    public class Consts
    {
    }
}
