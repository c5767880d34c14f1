namespace Melnotro.ActiveBOM.Document
{
    /// <summary> Enum to keep the identifier of each .ini file section of .BomDoc document. </summary>
    internal enum BomRecordKind
    {
        /// <summary> Undefined part of the .ini file. </summary>
        Unknown = 0,

        /// <summary> Common data about Designators, Groups, Lines etc. </summary>
        BOM = 1,

        /// <summary> Part of Options stored in the .BomDoc document </summary>
        GeneralOptions = 2,

        /// <summary> Part of Options stored in the .BomDoc document </summary>
        SortOrderOptions = 3,

        /// <summary> Part of Options stored in the .BomDoc document </summary>
        GroupOrderOptions = 4,

        /// <summary> Part of Options stored in the .BomDoc document </summary>
        VisibleOrderOptions = 5,

        /// <summary> Part of Options stored in the .BomDoc document </summary>
        FilterOptions = 6,

        /// <summary> Catalog section stored in the .BomDoc document </summary>
        Catalog = 7,

        /// <summary> Catalog Item section stored in the .BomDoc document </summary>
        CatalogItem = 8,

        /// <summary> Catalog Item groups section stored in the .BomDoc document </summary>
        CatalogItemGroups = 9,

        /// <summary> Catalog Item group section stored in the .BomDoc document </summary>
        CatalogItemGroup = 10,

        /// <summary> Item section stored in the .BomDoc document </summary>
        Item = 11,

        /// <summary> Part choice section stored in the .BomDoc document </summary>
        PartChoice = 12,

        /// <summary> Part choice groups section stored in the .BomDoc document </summary>
        PartChoiceGroups = 13,

        /// <summary> Part choice group section stored in the .BomDoc document </summary>
        PartChoiceGroup = 14,

        /// <summary> Part of Options stored in the .BomDoc document </summary>
        CheckGroupCompParamsOptions = 15,

        /// <summary> Alternate item section stored in the .BomDoc document </summary>
        AlternateItem = 16,

        /// <summary> Custom columns section stored in the .BomDoc document </summary>
        CustomColumns = 17,

        /// <summary> Solution section stored in the .BomDoc document </summary>
        Solution = 18,

        /// <summary> Part of Options stored in the .BomDoc document </summary>
        VisibleOrderOptions2 = 19,

        /// <summary> Columns aliases section stored in the .BomDoc document </summary>
        ColumnsAliases = 20,

        /// <summary> Part of Options stored in the .BomDoc document </summary>
        ManufacturerLinkOptions = 21,

        /// <summary> Favorite suppliers. </summary>
        FavoriteSuppliers = 22,

        /// <summary> Part of Options stored in the .BomDoc document </summary>
        CheckOptions = 23,

        /// <summary> Part of Options stored in the .BomDoc document </summary>
        ExternalCheckOptions = 24,

        /// <summary> Part of Options stored in the .BomDoc document </summary>
        LineNumberingOptions = 25,

        /// <summary> Defines the Bill of Materials Sets that are available in the Document. </summary>
        BOMSet = 26,

        /// <summary> A Manufacturer Link. It contains several parameters that define data about individual Manufacturer Link like a manufacturer name, the manufacturer part number, etc. </summary>
        ManufacturerLink = 27,

        /// <summary>
        /// Part extra data provider section stored in the .BomDoc document.
        /// </summary>
        PartExtraDataProviders = 28,
        /// <summary>
        /// Part extra parameter definitions section stored in the .BomDoc document.
        /// </summary>
        PartExtraParameterDefinitions = 29,
        /// <summary>
        /// Manufacturer part extra parameters section stored in the .BomDoc document.
        /// </summary>
        ManufacturerPartExtraParameters = 30,
        /// <summary>
        /// Extra parameter references section stored in the .BomDoc document.
        /// </summary>
        ExtraParameterReferences = 31,
        /// <summary>
        /// Part lifecycle provider section stored in the .BomDoc document.
        /// </summary>
        PartLifecycleProvider = 32,
        /// <summary>
        /// Part lifecycle section stored in the .BomDoc document.
        /// </summary>
        PartLifecycle = 33,
    }
}
