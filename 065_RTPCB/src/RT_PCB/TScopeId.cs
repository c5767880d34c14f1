/*
 * Two scope slots, first 0 and second 1, bracketed by First and Last.
 */
namespace RT_PCB
{
    public enum TScopeId : byte
    {
        eScope1,
        eScope2,
    }

    public static class TScopeIdConsts
    {
        public const TScopeId First = TScopeId.eScope1;
        public const TScopeId Last = TScopeId.eScope2;
    }
}
