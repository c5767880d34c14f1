/*
 * String constants naming the plugin's server, its options INI file, its two options pages and the
 * headers shown for the tree panel and global configuration pages.
 */
namespace CSharpPlugin
{
  public static class Consts
  {
    public const string ServerName = "MultiBoardAssembly";
    public const string OptionsIniFileName = "MBA.Ini";
    public const string GeneralOptionsPageName = "MultiBoardAssemblyGeneral";
    public const string ViewConfigurationOptionsPageName = "MultiBoardAssemblyViewConfiguration";
    public const string TreePanelHeader = "Multiboard Assembly";
    public const string GlobalGeneralConfigurationHeader = "General";
    public const string GlobalViewConfigurationHeader = "View Configuration";
  }
}
