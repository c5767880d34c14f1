/*
 * Model of a named settings section whose availability is fixed at construction. Blocks are
 * appended through RegisterSettingsBlock, and BaseSettingsViewModel later walks them in that
 * order.
 */
using System.Collections.Generic;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Models
{
    /// <summary>The general section of the print settings: its blocks in the order registered.</summary>
    public class GeneralSettings : IConfigurableSection
    {
        public GeneralSettings(string name, bool isAvailable)
        {
            Name = name;
            IsAvailable = isAvailable;
        }

        public string Name { get; }

        public bool IsAvailable { get; }

        public IList<IConfigurableSectionBlock> SettingsBlocks { get; } = new List<IConfigurableSectionBlock>();

        /// <summary>
        /// Neither duplicates nor null blocks are rejected.
        /// </summary>
        public void RegisterSettingsBlock(IConfigurableSectionBlock block) => SettingsBlocks.Add(block);
    }
}
