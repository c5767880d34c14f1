/*
 * Holds a named Gerber settings section that also serves as a section block. Name and availability
 * are fixed at construction. SettingsBlocks starts empty and is a mutable list that callers fill.
 * Because the class implements both interfaces, a section can be nested as a block inside another
 * section.
 */
using System.Collections.Generic;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;

namespace Melnotro.PCB.Dialogs.FabricationDialog.Models
{
    public class GerberSettingsBase
        : IConfigurableSection, IConfigurableSectionBlock
    {
        public GerberSettingsBase(string name, bool isAvailable)
        {
            Name = name;
            IsAvailable = isAvailable;
            SettingsBlocks = new List<IConfigurableSectionBlock>();
        }

        #region Implementation of IConfigurableSection

        public string Name { get;  }
        public bool IsAvailable { get; }
        public IList<IConfigurableSectionBlock> SettingsBlocks { get; }
        #endregion
    }
}
