/*
 * Parameter name keys for harness ECO data: design item id, source library name, vault GUID and
 * system design unique id.
 */
namespace Melnotro.Sch.Base;

public static class HarnessECOParametersNames
{
    public const string DesignItemId = "DesignItemId";
    public const string SourceLibraryName = "SourceLibraryName";
    public const string VaultGUID = "VaultGUID";
    public const string SystemDesignUniqueId = "SystemDesignUniqueId";
}
