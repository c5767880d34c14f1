using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Sdk.DxpAppServer;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Utils
{
    /// <summary>
    /// The server's field names of component parameters: a system field is written with the text
    /// postfix, a parameter with the parameter postfix (and its type's GUID unless it is text), any
    /// special character hex-encoded; and the names the search shows for them.
    /// </summary>
    public static class ParameterUtils
    {
        private const string ParameterPostfix = "DD420E8DDD8B445E911A0601BB2B6D53";
        private const string TextFieldPostfix = "C623975962814A5FAAD7FA1CD85DA0DB";
        private const string TextParameterTypeGuid = "4884412E-AAD1-4E69-922A-23C1C75250B1";
        private const string ComponentTypeName = "ComponentType";
        private const string ComponentTypeDisplayName = "Component Type";

        private static readonly HashSet<string> SystemFields = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "Id", "HRID", "Text", "Description", "DynamicData", "ReleaseNote", "Comment", "Updated", "FolderFullPath",
            "FolderGUID", "SourceGUID", "RevisionId", "LifeCycleStateGUID", "ItemGUID", "SourceVaultGUID", "ContentTypeGUID",
            "ItemDescription", "NamingSchemeGuid", "CreatedAt", "CreatedByGUID", "UpdatedByGUID", "AncestorRevisionGUID",
        };

        // Fields of the search's own that the results do not show as parameters.
        private static readonly HashSet<string> HiddenFields = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "Id", "HRID", "Text", "DynamicData", "FolderGUID", "SourceGUID", "LifeCycleStateGUID", "ItemGUID", "SourceVaultGUID",
            "ContentType", "ContentTypeGUID", "NamingSchemeGuid", "CreatedByGUID", "UpdatedByGUID", "AncestorRevisionGUID",
            "LatestRevision", "AppType", "Language",
        };

        public static string EncodeVaultParamName(this string parameterName, string parameterType)
        {
            if (parameterName.EndsWith(ParameterPostfix) || parameterName.EndsWith(TextFieldPostfix))
                return parameterName;
            if (SystemFields.Contains(parameterName))
                return parameterName + TextFieldPostfix;
            return string.IsNullOrEmpty(parameterType) || parameterType == TextParameterTypeGuid
                ? (parameterName + ParameterPostfix).ToHexEncodedSpecialChars()
                : (parameterName + "_" + parameterType + ParameterPostfix).ToHexEncodedSpecialChars();
        }

        public static string DecodeVaultParamName(string parameterName)
        {
            parameterName = parameterName.FromHexEncodedSpecialChars();
            if (parameterName.EndsWith(ParameterPostfix))
                return parameterName.Substring(0, parameterName.Length - ParameterPostfix.Length);
            if (parameterName.EndsWith(TextFieldPostfix))
                return parameterName.Substring(0, parameterName.Length - TextFieldPostfix.Length);
            return parameterName;
        }

        /// <summary>Makes the parameter tables on the thread that starts the search, before its sources use them.</summary>
        public static void InitParameterUtils() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ParameterUtils).TypeHandle);

        public static bool IsDisplayed(this string parameterName) =>
            !string.IsNullOrEmpty(parameterName) && !HiddenFields.Contains(parameterName);

        public static string GetDisplayName(string parameterName) =>
            string.Equals(parameterName, ComponentTypeName, StringComparison.OrdinalIgnoreCase) ? ComponentTypeDisplayName : parameterName;

        public static ComponentParameter GetDisplayName(this ComponentParameter parameter) =>
            new ComponentParameter(GetDisplayName(parameter.Name), parameter.TypedName, parameter.Value, parameter.Unit);

        /// <summary>The server's field of a shown parameter name.</summary>
        public static string GetFieldNameByDisplayName(string displayName) =>
            EncodeVaultParamName(string.Equals(displayName, ComponentTypeDisplayName, StringComparison.OrdinalIgnoreCase) ? ComponentTypeName : displayName, string.Empty);
    }
}
