/*
 * Declares the settable general options of a BOM output. They cover what happens after export,
 * which data sources to include, the template file name and its vault, item and revision GUIDs,
 * batch mode, form size, supplier pricing settings, the ActiveBOM view type and the BOM set name.
 * It holds no behavior of its own.
 */
namespace Melnotro.BOM.Output.Config;

using ActiveBOM;
using BOM;

/// <summary>
/// The general options of a BOM output.
/// </summary>
public interface IGeneralConfiguration
{
    bool OpenExported { get; set; }
    bool AddToProject { get; set; }
    bool ReportBOMViolationsInMessages { get; set; }
    bool ForceFit { get; set; }
    bool NotFitted { get; set; }
    bool Database { get; set; }
    bool DatabasePriority { get; set; }
    bool IncludePcbData { get; set; }
    bool IncludeVaultData { get; set; }
    bool IncludeCloudData { get; set; }
    bool IncludeDocumentData { get; set; }
    bool IncludeAlternatives { get; set; }
    bool ShowExportOptions { get; set; }
    /// <summary>
    /// The string options are nullable, so an implementer may leave a template, a currency or a set
    /// name unset.
    /// </summary>
    string? TemplateFilename { get; set; }
    string? TemplateVaultGuid { get; set; }
    string? TemplateItemGuid { get; set; }
    string? TemplateRevisionGuid { get; set; }
    BomReportMode BatchMode { get; set; }
    int FormWidth { get; set; }
    int FormHeight { get; set; }
    int SupplierProdQty { get; set; }
    bool SupplierAutoQty { get; set; }
    bool SupplierUseCachedPricing { get; set; }
    string? SupplierCurrency { get; set; }
    int SolutionsPerItem { get; set; }
    int SuppliersPerSolution { get; set; }
    ActiveBomViewMode ViewType { get; set; }
    string? BomSetName { get; set; }
}
