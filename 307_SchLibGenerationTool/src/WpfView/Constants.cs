/*
 * Holds the module name string shared by the WPF view code.
 */
namespace SchLibGenerationTool.WpfView;

internal static class Constants
{
    public const string ModuleName = "SymbolWizard";
}
