/*
 * Settings that shape a BOM: variant handling, which components and parameter sources are
 * included, grouping, sorting and visible order, the document date, production quantity, currency
 * and filter. The order, group-parameter and column options are get-only properties, changed
 * through their own members. The plain values are set directly.
 */
using System;

namespace Melnotro.BOM.Options
{
    public interface IBomManagerOptions
    {
        bool MultiVariant { get; set; }
        /// <summary>
        /// IncludeNotFitted chooses among fitted, all, not fitted, replaced, or ignoring the fitted
        /// state.
        /// </summary>
        IncludeNotFitted IncludeNotFitted { get; set; }

        bool IncludeAlternatives { get; set; }
        bool IncludeManaged { get; set; }
        bool IncludePcbParameters { get; set; }
        bool IncludeVaultParameters { get; set; }
        bool IncludeDbParameters { get; set; }
        bool IncludeDbParametersInVariations { get; set; }
        bool IncludeCloudParameters { get; set; }
        bool IncludeDocumentParameters { get; set; }

        bool AutoGroup { get; set; }
        IBomGroupOrderOption GroupOrder { get; }

        bool AutoSort { get; set; }
        IBomSortOrderOption SortOrder { get; }

        IBomVisibleOrderOption VisibleOrder { get; }

        bool UseCurrentVariant { get; set; }
        string VariantName { get; set; }

        DateTime DocumentDate { get; set; }

        int ProductionQuantity { get; set; }

        string Currency { get; set; }

        bool AutoSupplierQuantity { get; set; }

        bool NoDuplicateParameterValuesInGroup { get; set; }

        string Filter { get; set; }

        IBomGroupParametersOption GroupParameters { get; }
        IColumnsAliasesOption ColumnsAliases { get; }
        IColumnsOption ColumnsOptions { get; }

        bool PartChoicesAsAlternates { get; set; }
    }
}
