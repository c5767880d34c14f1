/*
 * Three library scopes as bytes 0 to 2. The last member has a different prefix but is still the
 * Last bound.
 */
namespace rt_basic
{
    public enum TLibraryScope : byte
    {
        lsCurrentComponnet,
        lsAllComponents,
        cLibraryScope_ProjectAndAllInstalled
    }
    public static class TLibraryScopeConsts
    {
        public const TLibraryScope First = TLibraryScope.lsCurrentComponnet;
        public const TLibraryScope Last = TLibraryScope.cLibraryScope_ProjectAndAllInstalled;
    }
}
