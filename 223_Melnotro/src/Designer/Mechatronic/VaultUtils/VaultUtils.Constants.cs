/*
 * Holds string names for the vault and for the parameters that identify vault items.
 * ContentTypeGUID appears in both classes with the same value.
 */
namespace Melnotro.Designer.Mechatronic.VaultUtils
{
    public static class Constants
    {
        public const string VaultName = "Vault";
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
