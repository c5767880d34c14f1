/*
 * Flags a view model exposes for choosing which parameter sources to include, plus read-only
 * values saying whether some choices are available or enabled.
 */
namespace Melnotro.BOM.Common.UI.BomParametersSelectorPanel;

public interface IBomParameterSourcesSelectionViewModel
{
    bool IncludePcbParameters { get; set; }
    bool IncludeDatabaseParameters { get; set; }
    bool IncludeDocumentParameters { get; set; }
    bool IncludeCloudParameters { get; set; }
    bool IncludeCloudParametersAvailable { get; }
    bool IncludeVaultParameters { get; }
    bool IncludeVaultParametersAvailable { get; }

    bool IsIncludePcbParametersEnabled { get; }
    bool IsIncludeDocumentParametersEnabled { get; }
}
