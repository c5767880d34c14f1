using System.Collections.Generic;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure
{
    /// <summary>
    /// A section of a settings dialog: a named group of settings blocks, shown when available.
    /// </summary>
    public interface IConfigurableSection
    {
        string Name { get; }

        bool IsAvailable { get; }

        IList<IConfigurableSectionBlock> SettingsBlocks { get; }
    }
}
