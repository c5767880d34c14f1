/*
 * Builds capability identifier strings for toolchains and configurators by prefixing the name and
 * replacing spaces with underscores.
 */
namespace EDP
{
  public static class RtToolchainUtils
  {
    public const string ToolchainCapabilityPrefix = "Toolchain:";

    public const string CHCToolchainName = "TASKING CHC";
    public const string ConfiguratorNameWBASP = "WB_ASP";

    public static readonly int[] DataWidths = { 32, 16, 8 };

    public static string GetToolchainCapability( string aToolchainName )
    {
      if (string.IsNullOrEmpty(aToolchainName))
        return string.Empty;

      // Example: TASKING CHC becomes Toolchain:TASKING_CHC; a null or empty name returns an empty
      // string.
      return (ToolchainCapabilityPrefix + aToolchainName).Replace(" ", "_");
    }

    public static string GetCapabilityForConfiguratorName(string aConfiguratorName)
    {
      // No empty check here: a null name yields just the prefix.
      return ("Configurator:" + aConfiguratorName).Replace(" ", "_");
    }
  }
}
