/*
 * Settings section with a fixed name and availability whose blocks are collected by
 * RegisterSettingsBlock in call order.
 */
namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Models;

using System.Collections.Generic;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;

public class AdvancedSettings : IConfigurableSection
{
    public AdvancedSettings(string name, bool isAvailable)
    {
        Name = name;
        IsAvailable = isAvailable;
        SettingsBlocks = new List<IConfigurableSectionBlock>();
    }
        
    public string Name { get; }
    public bool IsAvailable { get; }
    public IList<IConfigurableSectionBlock> SettingsBlocks { get; }

    /// <summary>
    /// Appends without any check, so null entries and duplicates both end up in SettingsBlocks.
    /// </summary>
    public void RegisterSettingsBlock(IConfigurableSectionBlock sectionBlock)
    {
        SettingsBlocks.Add(sectionBlock);
    }
}
