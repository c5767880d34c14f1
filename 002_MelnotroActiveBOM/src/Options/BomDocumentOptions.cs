/*
 * Gathers every option section of a BOM document into one object that lives as long as the
 * document. The fixed sections are built when this object is constructed. The later sections sit
 * behind IOptional wrappers, each holding a factory that builds the section when it is first
 * needed.
 */
using Melnotro.BOM;
using Melnotro.BOM.Options;

namespace Melnotro.ActiveBOM.Options
{
    /// <summary>
    /// The options a BOM document keeps: general ones, sort, group and visible order, filter and
    /// group parameters; the sections a document may lack (older files) are optional and made on
    /// first use.
    /// </summary>
    public sealed class BomDocumentOptions : IBomDocumentOptions
    {
        public IBomDocumentGeneralOptions General { get; } = new BomDocumentGeneralOptions();
        /// <summary>
        /// SortOrder starts out empty through its factory method, while the other fixed sections
        /// use their constructors.
        /// </summary>
        public IBomSortOrderOption SortOrder { get; } = SortOrderOption.CreateEmpty();
        public IBomGroupOrderOption GroupOrder { get; } = new GroupOrderOption();
        public IBomVisibleOrderOption VisibleOrder { get; } = new VisibleOrderOption();
        /// <summary>
        /// The filter is a plain string, empty until it is set.
        /// </summary>
        public string Filter { get; set; } = string.Empty;
        public IBomGroupParametersOption GroupParameters { get; } = new GroupParametersOption();
        /// <summary>
        /// VisibleOrder2 holds a GroupedColumnSet, which keeps the visible columns per view mode,
        /// next to the single VisibleOrder above.
        /// </summary>
        public IOptional<IViewModeColumnSet> VisibleOrder2 { get; } = new Optional<IViewModeColumnSet>(() => new GroupedColumnSet());
        public IOptional<IColumnsAliasesOption> ColumnsAliases { get; } = new Optional<IColumnsAliasesOption>(() => new ColumnsAliasesOption());
        public IOptional<ICustomColumnsOption> CustomColumns { get; } = new Optional<ICustomColumnsOption>(() => new CustomColumnsOption());
        public IOptional<IManufacturerLinkParametersOption> ManufacturerLinkParameters { get; } = new Optional<IManufacturerLinkParametersOption>(() => new ManufacturerLinkParametersOption());
        public IOptional<IFavoriteSuppliersOption> FavoriteSuppliers { get; } = new Optional<IFavoriteSuppliersOption>(() => new FavoriteSuppliersOption());
        public IOptional<IBomCheckOptions> CheckOptions { get; } = new Optional<IBomCheckOptions>(() => new BomCheckOptions());
        public IOptional<ILineNumberingOptions> LineNumbering { get; } = new Optional<ILineNumberingOptions>(() => new LineNumberingOptions());
        public IOptional<IBomSetOptions> BomSets { get; } = new Optional<IBomSetOptions>(() => new BomSetOptions());
    }
}
