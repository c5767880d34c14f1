/*
 * Declares one write-only setter for each boolean print-preview option, and the names match the
 * flags on DrawingsBlockSettings and ExpansionBlockSettings. The interface offers no getters.
 */
namespace Melnotro.SCH.Dialogs.PrintPreviewDialog.Infrastructure;

public interface ISHCPrintPreviewRepository
{
    void SetShowNoERCMarkers(bool value);
    void SetThinCross(bool value);
    void SetThickCross(bool value);
    void SetSmallCross(bool value);
    void SetCheckbox(bool value);
    void SetTriangle(bool value);
    void SetShowParameterSets(bool value);
    void SetShowProbes(bool value);
    void SetShowBlankets(bool value);
    void SetShowNotes(bool value);
    void SetIncludeCollapsedNotes(bool value);
    void SetExpandDesignator(bool value);
    void SetExpandNetLabel(bool value);
    void SetExpandPort(bool value);
    void SetExpandSheetNum(bool value);
    void SetExpandDocNum(bool value);
}
