/*
 * Settings block with a fixed name and availability set at construction, and one mutable flag for
 * printing keepout objects.
 */
namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Models;

using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;

public class AdvancedPageOptionsSettings : IConfigurableSectionBlock
{
    public AdvancedPageOptionsSettings(string name, bool isAvailable)
    {
        Name = name;
        IsAvailable = isAvailable;
    }

    public string Name { get; }
    public bool IsAvailable { get; }

    public bool PrintKeepoutObjects { get; set; }
}
