/*
 * Name string of the toolchain listed as a required capability.
 */
namespace Melnotro.Sch.Base;

#region RequiredCapabilities
public static class RequiredCapabilities
{
    public const string ToolchainName = "TASKING CHC";
}
#endregion
