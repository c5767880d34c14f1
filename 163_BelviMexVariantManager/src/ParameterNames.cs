/*
 * Collects fixed name strings in one place. The values are case-sensitive string literals, so
 * whether case matters depends on how each caller compares them.
 */
namespace BelviMex.VariantManager;

public static class ParameterNames
{
    /// <summary>
    /// The AltLibLink_ group has thirteen names whose suffixes match the thirteen library-link
    /// fields that VariantsUtils.ComponentLibraryLinkCopyTo copies, from LibIdentifierKind to
    /// IsSameFootprint.
    /// </summary>
    public const string AltLibLinkLibraryIdentifier = "AltLibLink_LibraryIdentifier";
    public const string AltLibLinkSymbolReference = "AltLibLink_SymbolReference";
    public const string AltLibLinkDesignItemId = "AltLibLink_DesignItemID";
    public const string AltLibLinkUseLibraryName = "AltLibLink_UseLibraryName";
    public const string AltLibLinkSourceLibraryName = "AltLibLink_SourceLibraryName";
    public const string AltLibLinkUseDbTableName = "AltLibLink_UseDBTableName";
    public const string AltLibLinkDatabaseTableName = "AltLibLink_DatabaseTableName";
    public const string AltLibLinkLibIdentifierKind = "AltLibLink_LibIdentifierKind";
    public const string AltLibLinkVaultGuid = "AltLibLink_VaultGUID";
    public const string AltLibLinkItemGuid = "AltLibLink_ItemGUID";
    public const string AltLibLinkRevisionGuid = "AltLibLink_RevisionGUID";
    public const string AltLibLinkFootprint = "AltLibLink_Footprint";
    public const string AltLibLinkIsSameFootprint = "AltLibLink_IsSameFootprint";

    /// <summary>
    /// Designator and Description have the same values as the VariantsUtils constants of those
    /// names.
    /// </summary>
    public const string Designator = "Designator";
    public const string UniqueId = "UniqueId";
    public const string Kind = "Kind";
    public const string ReferenceGroupOption = "ReferenceGroupOption";
    public const string AlternatePart = "AlternatePart";
    public const string Parameter = "Parameter";
    public const string ParameterName = "ParameterName";
    public const string VariantValue = "VariantValue";
    /// <summary>
    /// ProjectVariantSection and VariantGroupSection differ from their identifiers: their values
    /// are "ProjectVariant" and "VariantGroup", without the Section suffix.
    /// </summary>
    public const string ProjectVariantSection = "ProjectVariant";
    public const string VariantGroupSection = "VariantGroup";
    public const string Name = "Name";
    public const string Value = "Value";
    public const string Option = "Option";
    public const string Description = "Description";
    /// <summary>
    /// Several names pair with a matching count name: Parameter with ParameterCount, Variation with
    /// VariationCount, Option with OptionCount and ParamVariation with ParamVariationCount.
    /// </summary>
    public const string ParameterCount = "ParameterCount";
    public const string Variation = "Variation";
    public const string VariationCount = "VariationCount";
    public const string DocumentVariant = "DocumentVariant";
    public const string OptionCount = "OptionCount";
    public const string ReferenceId = "ReferenceId";
    public const string ReferenceType = "ReferenceType";
    public const string OverwriteSchematicSymbol = "OverwriteSchematicSymbol";
    public const string OverwritePCBFootprint = "OverwritePCBFootprint";
    public const string AllowFabrication = "AllowFabrication";
    public const string AllowVariationPastMask = "AllowVariationPastMask";
    public const string ParamVariationCount = "ParamVariationCount";
    public const string ParamVariation = "ParamVariation";
    public const string ParamDesignator = "ParamDesignator";
}
