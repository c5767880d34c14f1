/*
 * Direction of a compatibility entry, which decides its report section.
 */
namespace Melnotro.Sch.HTMLReports.FileVersionInfo
{
    public enum CompatibilityType
    {
        BackwardCompatibility,
        ForwardCompatibility,
    }
}
