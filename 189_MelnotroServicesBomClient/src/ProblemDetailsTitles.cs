// @formatter:off
namespace Melnotro.Services.Bom.Client;

/// <summary>
/// Title text constants; as const fields, their values are compiled into any calling assembly, so
/// changing one requires recompiling those callers.
/// </summary>
public static class ProblemDetailsTitles
{
    public const string BomNotMapped = "Bom Not Mapped";
    public const string NotFound = "Not Found";
    public const string Forbidden = "Forbidden";
    public const string InternalServerError = "Internal Server Error";
}
