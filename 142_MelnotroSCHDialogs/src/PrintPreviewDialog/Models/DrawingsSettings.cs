/*
 * Represents a drawings section whose name and availability are set at construction and whose
 * blocks go into a list that starts empty.
 */
using System.Collections.Generic;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;

namespace Melnotro.SCH.Dialogs.PrintPreviewDialog.Models;

public class DrawingsSettings : IConfigurableSection
{
    public DrawingsSettings(string name, bool isAvailable)
    {
        Name = name;
        IsAvailable = isAvailable;
        SettingsBlocks = new List<IConfigurableSectionBlock>();
    }

    #region IConfigurableSection

    public string Name { get; }
    public bool IsAvailable { get; }
    public IList<IConfigurableSectionBlock> SettingsBlocks { get; }

    public void RegisterSettingsBlock(IConfigurableSectionBlock sectionBlock)
    {
        // Adds the block with no null or duplicate check, so registering a block twice lists it
        // twice.
        SettingsBlocks.Add(sectionBlock);
    }
    #endregion
}
