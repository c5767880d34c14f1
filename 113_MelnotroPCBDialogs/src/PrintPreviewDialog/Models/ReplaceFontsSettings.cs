/*
 * Font replacement settings: a name and availability fixed at construction, a master enable flag,
 * and for each of the default, serif and sans-serif fonts a replace flag paired with a font name
 * string.
 */
namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Models;

using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;

public class ReplaceFontsSettings : IConfigurableSectionBlock
{
    public ReplaceFontsSettings(string name, bool isAvailable)
    {
        Name = name;
        IsAvailable = isAvailable;
    }

    public string Name { get; }
    public bool IsAvailable { get; }

    public bool EnableFontReplacement { get; set; }
        
    public bool ReplaceDefaultFont { get; set; }
    public string DefaultFont { get; set; }
        
    public bool ReplaceSerifFont { get; set; }
    public string SerifFont { get; set; }

    public bool ReplaceSansSerifFont { get; set; }
    public string SansSerifFont { get; set; }
}
