/*
 * Defines a byte enum of ten change scopes, numbered 0 to 9, with range constants.
 */
namespace RT_PCB
{
    public enum TChangeScope : byte
    {
        eChangeNone = 0,
        eChangeThisItem = 1,
        eChangeAllPrimitives = 2,
        eChangeAllFreePrimitives = 3,
        eChangeComponentDesignators = 4,
        eChangeComponentComments = 5,
        eChangeLibraryAllComponents = 6,
        eChangeCancelled = 7,
        /// <summary>
        /// eBackDrill takes 8 and eChange_Minimal takes 9 implicitly, so inserting a member above
        /// them shifts both values.
        /// </summary>
        eBackDrill,
        eChange_Minimal,
    }

    public static class TChangeScopeConsts
    {
        public const TChangeScope First = TChangeScope.eChangeNone;
        public const TChangeScope Last = TChangeScope.eChange_Minimal;
    }
}
