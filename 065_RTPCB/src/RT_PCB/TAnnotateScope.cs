/*
 * Defines a byte enum of five annotation scopes, numbered 0 to 4, with range constants.
 */
namespace RT_PCB
{
    public enum TAnnotateScope : byte
    {
        eAllComponents = 0,
        eTopOnly = 1,
        eBottomOnly = 2,
        eSelectedComponents = 3,
        eFreePads = 4
    }

    public static class TAnnotateScopeConsts
    {
        public const TAnnotateScope First = TAnnotateScope.eAllComponents;
        public const TAnnotateScope Last = TAnnotateScope.eFreePads;
    }
}
