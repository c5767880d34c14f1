/*
 * Settings block with a name and availability fixed at construction, plus one mutable flag for
 * printing physical designators.
 */
namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Models;

using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;

public class DesignatorPrintSettings : IConfigurableSectionBlock
{
    public DesignatorPrintSettings(string name, bool isAvailable)
    {
        Name = name;
        IsAvailable = isAvailable;
    }

    public string Name { get; }
    public bool IsAvailable { get; }

    public bool PrintPhysicalDesignators { get; set; }
}
