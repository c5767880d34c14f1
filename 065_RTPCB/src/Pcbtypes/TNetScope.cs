/*
 * Byte enum of net scopes with values 0 to 2.
 */
namespace Pcbtypes
{
    public enum TNetScope : byte
    {
        eNetScope_DifferentNetsOnly = 0,
        eNetScope_SameNetOnly = 1,
        eNetScope_AnyNet = 2,
        /// <summary>
        /// This alias has the same value, 1, as eNetScope_SameNetOnly, so Enum.ToString on that
        /// value may print either name.
        /// </summary>
        eScope_SameNet = eNetScope_SameNetOnly,
    }

    public static class TNetScopeConsts
    {
        public const TNetScope First = TNetScope.eNetScope_DifferentNetsOnly;
        public const TNetScope Last = TNetScope.eNetScope_AnyNet;
    }
}
