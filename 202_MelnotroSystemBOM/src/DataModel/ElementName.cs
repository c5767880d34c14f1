/*
 * Holds the upper-case XML element names used by the DTO serialization attributes and by RowDto's
 * hand-written reader and writer. They are const so they can appear in attribute arguments.
 * Changing a value changes the stored format, so files written under the old name no longer read.
 */
namespace Melnotro.SystemBOM.DataModel
{
    internal static class ElementName
    {
        public const string Grid = "GRID";
        public const string Bands = "BANDS";
        public const string Band = "BAND";
        public const string Columns = "COLUMNS";
        public const string Column = "COLUMN";
        public const string Rows = "ROWS";
        public const string Row = "ROW";
        public const string Manufacturers = "MANUFACTURERS";
        /// <summary>
        /// Must match the XmlRoot name of ManufacturerDataDto and the item name RowDto passes to
        /// ReadCollection, because each manufacturer is written and read as its own root element.
        /// </summary>
        public const string ManufacturerData = "MANUFACTURERDATA";
        public const string Suppliers = "SUPPLIERS";
        public const string SupplierData = "SUPPLIERDATA";
        public const string VisibleColumns = "VISIBLECOLUMNS";
        public const string ColumnsView = "COLUMNSVIEW";
        public const string BomSets = "BOMSETS";
        public const string BomSet = "BOMSET";
        public const string SortOrder = "SORTORDER";
        public const string SortColumn = "SORTCOLUMN";
        public const string Filters = "FILTERS";
        public const string FilterView = "FILTERVIEW";
        public const string IssueLevels = "ISSUELEVELS";
        public const string IssueLevel = "ISSUELEVEL";
        public const string ExtraParameters = "EXTRAPARAMETERS";
        public const string ExtraParameter = "EXTRAPARAMETER";
        public const string FavoriteSuppliers = "FAVORITESUPPLIERS";
        /// <summary>
        /// Pairs with SUPPLIERS in FavoriteSuppliersDto, while manufacturer data pairs the same
        /// SUPPLIERS name with SUPPLIERDATA.
        /// </summary>
        public const string FavoriteSupplier = "SUPPLIER";
        public const string PartSources = "PARTSOURCES";
        public const string PartSource = "PARTSOURCE";
        public const string Lifecycles = "LIFECYCLES";
        public const string Lifecycle = "LIFECYCLE";
        public const string ExternalHealthChecks = "EXTERNALHEALTHCHECKS";
        public const string ExternalHealthCheck = "EXTERNALHEALTHCHECK";
    }
}
