/*
 * Holds BOM repository option flags, each false by default and settable by callers; VariantName
 * starts as null despite its non-nullable type and stays null until assigned.
 */
using Melnotro.BOM.Repository;

namespace Melnotro.SystemBOM.Repository;

internal class SystemBomRepositoryOptions : IBomRepositoryOptions
{
    public bool IncludeNotFitted { get; set; } = false;

    public bool IncludePcbParameters { get; set; } = false;

    public bool IncludeDbParameters { get; set; } = false;

    public bool IncludeDbParametersInVariations { get; set; } = false;

    public bool IncludeCloudParameters { get; set; } = false;
    public bool IncludeDocumentParameters { get; set; } = false;

    public bool UseCurrentVariant { get; set; } = false;

    public string VariantName { get; set; } = null!;
}
