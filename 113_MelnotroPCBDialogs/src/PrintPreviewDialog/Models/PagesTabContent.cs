/*
 * Settings block whose name and availability are fixed at construction, holding a settable Pages
 * array that stays null until assigned.
 */
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Models.PagesAndLayers;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Models;

using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;

public class PagesTabContent : IConfigurableSectionBlock
{
    public PagesTabContent(string name, bool isAvailable)
    {
        Name = name;
        IsAvailable = isAvailable;
    }

    public string Name { get; }
    public bool IsAvailable { get; }

    public Page[] Pages { get; set; }
}
