/*
 * Gives every object an extension that casts it to IComparableBom.
 */
using JetBrains.Annotations;

namespace Melnotro.BOM
{
    [PublicAPI]
    public static class ComparableHelper
    {
        /// <summary>
        /// A plain cast: an object that does not implement the interface throws
        /// InvalidCastException, and null comes back as null.
        /// </summary>
        public static IComparableBom AsComparableBom(this object obj) => (IComparableBom)obj;
    }
}
