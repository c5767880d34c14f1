/*
 * String keys for vault lookups: the vault name and the parameter names for content type, latest
 * revision, and the vault, item and revision GUIDs.
 */
namespace Melnotro.Designer.Mechatronic.VaultUtils
{
    public static class Constants
    {
        public const string VaultName = "Vault";
        /// <summary>
        /// Holds the same text as ParamNameContentTypeGUID, so both constants name one parameter.
        /// </summary>
        public const string CVaultParameterContentTypeGuid = "ContentTypeGUID";
        public const string CVaultParameterLatestRevision = "LatestRevision";

    }

    public static class ParamConstants
    {
        public const string ParamNameVaultGuid = "VaultGUID";
        public const string ParamNameItemGuid = "ItemGUID";
        public const string ParamNameRevisionGuid = "RevisionGUID";
        public const string ParamNameContentTypeGUID = "ContentTypeGUID";
    }
}
