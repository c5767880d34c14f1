/*
 * Holds the BOM repository settings as observable properties. Each setter goes through SetField
 * from the NotifyPropertyChanged base. BomRepository listens for those notifications, so changing
 * any option invalidates its cached components and variants. Only the variant options affect how
 * the variant is resolved inside the repository; the other flags are read elsewhere.
 */
namespace Melnotro.BOM.Repository;

internal sealed class BomRepositoryOptions : NotifyPropertyChanged, IBomRepositoryOptions
{
    private bool includeNotFitted;
    private bool includePcbParameters;
    private bool includeDbParameters;
    private bool includeDbParametersInVariations;
    private bool includeCloudParameters;
    private bool includeDocumentParameters;
    private bool useCurrentVariant;
    private string? variantName;

    public bool IncludeNotFitted { get => includeNotFitted; set => SetField(ref includeNotFitted, value); }

    public bool IncludePcbParameters { get => includePcbParameters; set => SetField(ref includePcbParameters, value); }

    public bool IncludeDbParameters { get => includeDbParameters; set => SetField(ref includeDbParameters, value); }

    public bool IncludeDbParametersInVariations { get => includeDbParametersInVariations; set => SetField(ref includeDbParametersInVariations, value); }

    public bool IncludeCloudParameters { get => includeCloudParameters; set => SetField(ref includeCloudParameters, value); }

    public bool IncludeDocumentParameters { get => includeDocumentParameters; set => SetField(ref includeDocumentParameters, value); }

    /// <summary>
    /// When true, BomRepository ignores VariantName and uses the project's current variant.
    /// </summary>
    public bool UseCurrentVariant { get => useCurrentVariant; set => SetField(ref useCurrentVariant, value); }

    public string? VariantName { get => variantName; set => SetField(ref variantName, value); }
}
