/*
 * Returns the runtime type name of an object, cut at its first dot.
 */
namespace Melnotro.HealthChecker
{
    public class ClassNameGetter
    {
        public static string Get(object obj)
        {
            return obj.GetType().Name.Split('.')[0];
        }
    }
}
