/*
 * Holds one expansion block: a name and availability set at construction, plus settable flags for
 * designators, net labels, ports and sheet entries, and sheet and document number parameters. The
 * SHC factory wraps it in an ExpansionBlockViewModel.
 */
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;

namespace Melnotro.SCH.Dialogs.PrintPreviewDialog.Models;

public class ExpansionBlockSettings : IConfigurableSectionBlock
{
    public ExpansionBlockSettings(string name, bool isAvailable)
    {
        Name = name;
        IsAvailable = isAvailable;
    }

    #region IConfigurableSectionBlock

    public string Name { get; }
    public bool IsAvailable { get; }

    #endregion

    public bool ExpandDesignators { get; set; }
    public bool ExpandNetLabels { get; set; }
    public bool ExpandPortsAndSheetEntries { get; set; }
    public bool ExpandSheetNumberParams { get; set; }
    public bool ExpandDocumentNumberParams { get; set; }
}
