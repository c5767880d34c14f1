/*
 * Classifies a part's source library name into a TLibIdentifierKind. The checks run in a fixed
 * order: no identifier, vault name, rooted path, unsupported extension, then relative path.
 */
namespace Melnotro.Sch.Base.UDM.AdaptersHelpers;

using Melnotro.Sch.Base.EdpUtils;
using Melnotro.Sch.Base.Utils;
using RT_Library;

public static class PartAdapterHelper
{
    public static TLibIdentifierKind GetLibIdentifierKind(bool useLibraryName, string sourceLibraryName, string vaultGUID)
    {
        if (!useLibraryName || string.IsNullOrEmpty(sourceLibraryName) || sourceLibraryName.IsAsterisk())
        {
            return TLibIdentifierKind.eLibIdentifierKind_HasNoLibIdentifier;
        }

        // Only the text before the first '/' is classified. For example, "Lib.ext/x" becomes
        // "Lib.ext", while "/x" becomes empty and is treated as having no identifier.
        int idx = sourceLibraryName.IndexOf('/');
        if (idx != -1)
        {
            sourceLibraryName = sourceLibraryName.Substring(0, idx);
        }

        if (sourceLibraryName.Length == 0)
        {
            return TLibIdentifierKind.eLibIdentifierKind_HasNoLibIdentifier;
        }

        if (sourceLibraryName.IsVaultIdentifier(vaultGUID))
        {
            return TLibIdentifierKind.eLibIdentifierKind_VaultName;
        }

        if (sourceLibraryName.IsPathRooted())
        {
            return TLibIdentifierKind.eLibIdentifierKind_FullPath;
        }

        // A name whose extension is not a supported library type is taken as a bare name.
        if (!FileExtensionsHelper.IsSupportedFileExtension(sourceLibraryName.GetExtension()))
        {
            return TLibIdentifierKind.eLibIdentifierKind_NameNoType;
        }

        return TLibIdentifierKind.eLibIdentifierKind_RelPath;
    }
}
