/*
 * Names of the reserved Vault parameters, each of which EncodingUtils passes through with only the
 * non-facet marker added. Id, Text and DynamicData are compile-time constants usable in switch
 * labels and attributes; the rest are static readonly fields.
 */
using System.Collections.Concurrent;

namespace Melnotro.Designer.Mechatronic.VaultUtils
{
    public static class Helpers
    {
        public const string CParamNameId = "Id";
        public const string CParamNameText = "Text";
        public const string CParamNameDynamicData = "DynamicData";
        /// <summary>
        /// Mind the exact casing, as in HRID and LifeCycleStateGUID; reserved-name matching is
        /// case-sensitive, so these spellings must be used exactly.
        /// </summary>
        public static readonly string CParamNameHrid = "HRID";
        public static readonly string CParamNameDescription = "Description";
        public static readonly string CParamNameComment = "Comment";
        public static readonly string CParamNameFolderFullPath = "FolderFullPath";
        public static readonly string CParamNameFolderGuid = "FolderGUID";
        public static readonly string CParamNameUpdated = "Updated";
        public static readonly string CParamNameLifecycleStateGUID = "LifeCycleStateGUID";
        public static readonly string CParamNameSourceVaultGUID = "SourceVaultGUID";
        public static readonly string CParamNameSourceGUID = "SourceGUID";
        public static readonly string CParamNameItemGUID = "ItemGUID";
    }
}
