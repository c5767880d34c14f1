/*
 * Holds a BOM document's general report and supply-chain settings and moves them into and out of a
 * parameter list. ExportTo writes every property. ImportFrom reads each property back, handing
 * over its current value as the fallback. Both enums travel as their string names, while every
 * other value keeps its own type.
 */
using Melnotro.BOM;

namespace Melnotro.ActiveBOM.Options
{
    /// <summary>
    /// The general options a BOM document keeps (its GeneralOptions record, one parameter a
    /// property under the property's name); a value the record lacks keeps its default.
    /// </summary>
    public sealed class BomDocumentGeneralOptions : IBomDocumentGeneralOptions, IExportableImportable<IParameterList>
    {
        /// <summary>
        /// Keys are taken from nameof of each property, so renaming a property changes its key, and
        /// values saved under the old name are no longer read.
        /// </summary>
        public bool OpenExported { get; set; }
        public bool AddToProject { get; set; }
        public bool ForceFit { get; set; }
        public bool NotFitted { get; set; }
        public string TemplateFilename { get; set; } = string.Empty;
        public BomReportMode BatchMode { get; set; }
        /// <summary>
        /// SupplierProdQty, SolutionsPerItem and SuppliersPerSolution start at 1. Every other value
        /// except FilterOutRiskySolutions starts at its type's default: false, zero, or the enum's
        /// zero value.
        /// </summary>
        public int SupplierProdQty { get; set; } = 1;
        public bool SupplierAutoQty { get; set; }
        public bool SupplierUseCachedPricing { get; set; }
        public string SupplierCurrency { get; set; } = string.Empty;
        public int SolutionsPerItem { get; set; } = 1;
        public int SuppliersPerSolution { get; set; } = 1;
        public bool DisplayTotalRow { get; set; }
        public bool DisplaySubtotalsForGroups { get; set; }
        public bool IncludePcbParameters { get; set; }
        public bool IncludeVaultParameters { get; set; }
        public bool IncludeDbParameters { get; set; }
        public bool IncludeCloudParameters { get; set; }
        public bool IncludeDocumentParameters { get; set; }
        /// <summary>
        /// The only flag that starts as true, so a fresh instance importing a record without this
        /// key keeps the filter on.
        /// </summary>
        public bool FilterOutRiskySolutions { get; set; } = true;
        public DesignatorGroupingType DesignatorGrouping { get; set; }

        public void ExportTo(IParameterList parameters)
        {
            parameters.Set(nameof(OpenExported), OpenExported);
            parameters.Set(nameof(AddToProject), AddToProject);
            parameters.Set(nameof(ForceFit), ForceFit);
            parameters.Set(nameof(NotFitted), NotFitted);
            parameters.Set(nameof(TemplateFilename), TemplateFilename);
            // Enums are written as text through ToEnumString so that ImportFrom can parse them
            // back with ToEnum.
            parameters.Set(nameof(BatchMode), BatchMode.ToEnumString());
            parameters.Set(nameof(SupplierProdQty), SupplierProdQty);
            parameters.Set(nameof(SupplierAutoQty), SupplierAutoQty);
            parameters.Set(nameof(SupplierUseCachedPricing), SupplierUseCachedPricing);
            parameters.Set(nameof(SupplierCurrency), SupplierCurrency);
            parameters.Set(nameof(SolutionsPerItem), SolutionsPerItem);
            parameters.Set(nameof(SuppliersPerSolution), SuppliersPerSolution);
            parameters.Set(nameof(DisplayTotalRow), DisplayTotalRow);
            parameters.Set(nameof(DisplaySubtotalsForGroups), DisplaySubtotalsForGroups);
            parameters.Set(nameof(IncludePcbParameters), IncludePcbParameters);
            parameters.Set(nameof(IncludeVaultParameters), IncludeVaultParameters);
            parameters.Set(nameof(IncludeDbParameters), IncludeDbParameters);
            parameters.Set(nameof(IncludeCloudParameters), IncludeCloudParameters);
            parameters.Set(nameof(IncludeDocumentParameters), IncludeDocumentParameters);
            parameters.Set(nameof(FilterOutRiskySolutions), FilterOutRiskySolutions);
            parameters.Set(nameof(DesignatorGrouping), DesignatorGrouping.ToEnumString());
        }

        public void ImportFrom(IParameterList parameters)
        {
            // Each value is read back with the property's current value as the fallback.
            OpenExported = parameters.Get(nameof(OpenExported), OpenExported);
            AddToProject = parameters.Get(nameof(AddToProject), AddToProject);
            ForceFit = parameters.Get(nameof(ForceFit), ForceFit);
            NotFitted = parameters.Get(nameof(NotFitted), NotFitted);
            TemplateFilename = parameters.Get(nameof(TemplateFilename), TemplateFilename);
            // Enums are read as text with an empty fallback. ToEnum then parses the text,
            // receiving the current BatchMode as its fallback.
            BatchMode = parameters.Get(nameof(BatchMode), "").ToEnum(BatchMode);
            SupplierProdQty = parameters.Get(nameof(SupplierProdQty), SupplierProdQty);
            SupplierAutoQty = parameters.Get(nameof(SupplierAutoQty), SupplierAutoQty);
            SupplierUseCachedPricing = parameters.Get(nameof(SupplierUseCachedPricing), SupplierUseCachedPricing);
            SupplierCurrency = parameters.Get(nameof(SupplierCurrency), SupplierCurrency);
            SolutionsPerItem = parameters.Get(nameof(SolutionsPerItem), SolutionsPerItem);
            SuppliersPerSolution = parameters.Get(nameof(SuppliersPerSolution), SuppliersPerSolution);
            DisplayTotalRow = parameters.Get(nameof(DisplayTotalRow), DisplayTotalRow);
            DisplaySubtotalsForGroups = parameters.Get(nameof(DisplaySubtotalsForGroups), DisplaySubtotalsForGroups);
            IncludePcbParameters = parameters.Get(nameof(IncludePcbParameters), IncludePcbParameters);
            IncludeVaultParameters = parameters.Get(nameof(IncludeVaultParameters), IncludeVaultParameters);
            IncludeDbParameters = parameters.Get(nameof(IncludeDbParameters), IncludeDbParameters);
            IncludeCloudParameters = parameters.Get(nameof(IncludeCloudParameters), IncludeCloudParameters);
            IncludeDocumentParameters = parameters.Get(nameof(IncludeDocumentParameters), IncludeDocumentParameters);
            FilterOutRiskySolutions = parameters.Get(nameof(FilterOutRiskySolutions), FilterOutRiskySolutions);
            // Same text-then-parse path as BatchMode, with the current DesignatorGrouping handed
            // to ToEnum as the fallback.
            DesignatorGrouping = parameters.Get(nameof(DesignatorGrouping), "").ToEnum(DesignatorGrouping);
        }
    }
}
