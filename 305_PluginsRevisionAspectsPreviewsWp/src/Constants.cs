/*
 * Display names for the five output mediums, held as string constants.
 */
namespace Plugins.RevisionAspects.Previews.Wpf;

public static class Constants
{
    // Output Mediums
    public const String OutputMediumGenerateFiles = "Generate Files";
    public const String OutputMediumMultiMedia    = "Multimedia";
    public const String OutputMediumWeb           = "Web";
    public const String OutputMediumPdf           = "PDF";
    public const String OutputMediumPrint         = "Print";
}
