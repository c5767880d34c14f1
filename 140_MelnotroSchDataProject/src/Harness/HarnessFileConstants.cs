/*
 * Holds the "LOCKED;" prefix that marks a locked line in a harness file.
 */
namespace Melnotro.Sch.Data.Project.Harness
{
    public static class HarnessFileConstants
    {
        public const string LockedKeyword = "LOCKED;";
    }
}
