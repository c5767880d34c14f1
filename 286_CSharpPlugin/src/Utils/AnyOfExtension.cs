/*
 * Tests whether a struct value equals any listed value, for example 3.AnyOf(1, 3) is true and an
 * empty list gives false.
 */
using System.Linq;

namespace CSharpPlugin.Utils
{
    public static class AnyOfExtension
    {
        public static bool AnyOf<T>(this T val, params T[] values) where T : struct
        {
            return values.Contains(val);
        }
    }
}
