/*
 * Declares option contracts for an ActiveBOM manager and its BOM documents. The manager options
 * extend the general BOM manager options with per-view-mode columns and filters, supply-chain
 * settings, designator grouping, checks, line numbering and BOM sets, plus the active set and view
 * mode. The document options stand apart: a general block of export and supplier settings, sort,
 * group and visible orders, and several parts wrapped in IOptional that a document may lack.
 */
using Melnotro.ActiveBOM.Catalog;
using Melnotro.BOM;
using Melnotro.BOM.Options;
using Melnotro.BOM.SupplyChain;

namespace Melnotro.ActiveBOM.Options
{
    public interface IActiveBomManagerOptions : IBomManagerOptions
    {
        IViewModeColumnSet VisibleColumns { get; }

        ICustomColumnsOption CustomColumns { get; }

        int SolutionsPerItem { get; set; }

        int SuppliersPerSolution { get; set; }

        IFavoriteSuppliersOption FavoriteSuppliers { get; }

        bool FilterOutRiskySolutions { get; set; }

        bool CheckOutdatedSolutionData { get; set; }

        DesignatorGroupingType DesignatorGrouping { get; set; }

        IBomCheckOptions CheckOptions { get; }

        ILineNumberingOptions LineNumbering { get; }
        IBomSetOptions BomSets { get; }

        /// <summary>
        /// This interface does not tie the active set to a member of BomSets.Items; both are
        /// exposed separately.
        /// </summary>
        IBomSet ActiveBomSet { get; set; }

        IViewModeFilterSet Filters { get; }

        ActiveBomViewMode ViewMode { get; set; }
    }

    public interface IBomDocumentGeneralOptions
    {
        bool OpenExported { get; set; }

        bool AddToProject { get; set; }

        bool ForceFit { get; set; }

        bool NotFitted { get; set; }

        string TemplateFilename { get; set; }

        BomReportMode BatchMode { get; set; }

        int SupplierProdQty { get; set; }

        bool SupplierAutoQty { get; set; }

        bool SupplierUseCachedPricing { get; set; }

        string SupplierCurrency { get; set; }

        /// <summary>
        /// Repeats the manager options' SolutionsPerItem and SuppliersPerSolution as a document's
        /// own copy.
        /// </summary>
        int SolutionsPerItem { get; set; }

        int SuppliersPerSolution { get; set; }

        bool DisplayTotalRow { get; set; }

        bool DisplaySubtotalsForGroups { get; set; }

        bool IncludePcbParameters { get; set; }

        bool IncludeVaultParameters { get; set; }

        bool IncludeDbParameters { get; set; }

        bool IncludeCloudParameters { get; set; }

        bool IncludeDocumentParameters { get; set; }

        bool FilterOutRiskySolutions { get; set; }

        DesignatorGroupingType DesignatorGrouping { get; set; }
    }

    /// <summary>
    /// The options a BOM document keeps, declared on their own: it extends no other options
    /// interface.
    /// </summary>
    public interface IBomDocumentOptions
    {
        IBomDocumentGeneralOptions General { get; }

        IBomSortOrderOption SortOrder { get; }

        IBomGroupOrderOption GroupOrder { get; }

        IBomVisibleOrderOption VisibleOrder { get; }

        string Filter { get; set; }

        IBomGroupParametersOption GroupParameters { get; }

        /// <summary>
        /// Optional per-view-mode column set, of the same type as the manager options'
        /// VisibleColumns.
        /// </summary>
        IOptional<IViewModeColumnSet> VisibleOrder2 { get; }
        
        IOptional<IColumnsAliasesOption> ColumnsAliases { get; }
        
        IOptional<ICustomColumnsOption> CustomColumns { get; }

        IOptional<IManufacturerLinkParametersOption> ManufacturerLinkParameters { get; }

        IOptional<IFavoriteSuppliersOption> FavoriteSuppliers { get; }

        IOptional<IBomCheckOptions> CheckOptions { get; }

        IOptional<ILineNumberingOptions> LineNumbering { get; }
        IOptional<IBomSetOptions> BomSets { get; }
    }

    public interface ILineNumberingOptions
    {
        /// <summary>
        /// Null leaves the value unset; the interface fixes no default or range.
        /// </summary>
        int? StartValue { get; set; }

        int? Increment { get; set; }
    }
}
