/*
 * Two-member byte enum naming a first and a second scope, 0 and 1.
 */
namespace Pcbtypes
{
    public enum TScopeId : byte
    {
        eScope1 = 0,
        eScope2 = 1
    }

    public static class TScopeIdConsts
    {
        public const TScopeId First = TScopeId.eScope1;
        public const TScopeId Last = TScopeId.eScope2;
    }
}
