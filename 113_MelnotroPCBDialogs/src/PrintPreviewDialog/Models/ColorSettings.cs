/*
 * Settings block with a name and availability fixed at construction, plus one mutable flag for net
 * override colors.
 */
namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Models;

using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;

public class ColorSettings : IConfigurableSectionBlock
{
    public ColorSettings(string name, bool isAvailable)
    {
        Name = name;
        IsAvailable = isAvailable;
    }

    public string Name { get; }
    public bool IsAvailable { get; }

    public bool UseNetOverrideColor { get; set; }
}
