/*
 * String names of the two comparison modes: base and latest.
 */
namespace Melnotro.VersionControl.DomainServices.Constants
{
    public static class VcsCompareMode
    {
        public const string Base = "Base";
        public const string Latest ="Latest";
    }
}
