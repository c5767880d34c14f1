/*
 * Translates between parameter names used in the application and the field names used by the vault
 * search service. EncodeVaultParamName gives built-in names a text-field postfix and other names a
 * postfix, optionally preceded by an underscore and the type GUID, then hex-encodes special
 * characters. DecodeVaultParamName undoes the hex encoding and strips either postfix. The Is...
 * methods then split a decoded name into its HRID and a marker or type GUID, IsDisplayed filters
 * out system names, and DecodeUnitByParameterTypeId maps a type GUID to a ParameterType.
 */
using Melnotro.Sdk.DxpAppServer;
using System.Collections.Generic;
using System.Linq;
using VaultExplorer.Common.Constants;

namespace VaultExplorer.Datalayer.Services.ItemsSearch
{
    public static class VaultServiceRuleDecoder
    {
        private const string postfixGUID = "DD420E8DDD8B445E911A0601BB2B6D53";
        private const string textFieldPostfix = "C623975962814A5FAAD7FA1CD85DA0DB";
        private const string textNamePostfix = "_T@x^";
        private const string dynamicFieldPostfix = "D^n@m1c";

        /// <summary>
        /// Names that already end in either postfix are returned unchanged, so encoding an encoded
        /// name is harmless. "Folder" maps to "&lt;score&gt;", and built-in names get the text
        /// postfix without hex encoding.
        /// </summary>
        public static string EncodeVaultParamName(string parameterName, string parameterType = "")
        {
            if (parameterName.EndsWith(postfixGUID) || parameterName.EndsWith(textFieldPostfix))
            {
                return parameterName;
            }
            switch (parameterName)
            {
                case "Folder":
                    return "<score>";
                case "Id":
                case "HRID":
                case "Text":
                case "Description":
                case "DynamicData":
                case "ReleaseNote":
                case "Comment":
                case "Updated":
                case "FolderFullPath":
                case "FolderGUID":
                case "SourceGUID":
                case "RevisionId":
                case "LifeCycleStateGUID":
                case "ItemGUID":
                case "SourceVaultGUID":
                case "ContentTypeGUID":
                case "ItemDescription":
                case "NamingSchemeGuid":
                case "CreatedAt":
                case "CreatedByGUID":
                case "UpdatedByGUID":
                case "AncestorRevisionGUID":
                    return parameterName + textFieldPostfix;
            }
            // An empty type, or the type GUID that DecodeUnitByParameterTypeId maps to PASSWORD,
            // is left out of the name. Any other type is inserted as "_" plus the type GUID before
            // the postfix, which is the form IsTyped recognises after decoding.
            if (string.IsNullOrEmpty(parameterType) || parameterType == "4884412E-AAD1-4E69-922A-23C1C75250B1")
                return (parameterName + postfixGUID).ToHexEncodedSpecialChars();
            else
                return (parameterName + "_" + parameterType + postfixGUID).ToHexEncodedSpecialChars();
        }

        /// <summary>
        /// Hex decoding runs first so the postfix can be matched on the plain name. Only one
        /// postfix is stripped, and names with neither postfix are returned as decoded.
        /// </summary>
        public static string DecodeVaultParamName(string parameterName)
        {
            parameterName = parameterName.FromHexEncodedSpecialChars();
            if (parameterName.EndsWith(postfixGUID))
            {
                return parameterName.Substring(0, parameterName.Length - postfixGUID.Length);
            }
            if (parameterName.EndsWith(textFieldPostfix))
            {
                return parameterName.Substring(0, parameterName.Length - textFieldPostfix.Length);
            }
            return parameterName;
        }

        /// <summary>
        /// True only when the decoded name ends with the text-name marker; hrid is then the part
        /// before it, and otherwise null.
        /// </summary>
        public static bool IsText(string decodedFieldName, out string hrid)
        {
            hrid = null;
            if (!decodedFieldName.EndsWith(textNamePostfix)) return false;

            hrid = decodedFieldName.Substring(0, decodedFieldName.Length - textNamePostfix.Length);
            return true;
        }

        /// <summary>
        /// Keys are "_" plus each available type GUID, so a name's trailing suffix can be looked up
        /// directly to find its type.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, string> TypedParameterSuffixes
            = Constants.CAvailableParameterTypeGUIDs.ToDictionary(guid => $"_{guid}", guid => guid);

        /// <summary>
        /// One underscore plus a 36-character hyphenated GUID, like those in
        /// DecodeUnitByParameterTypeId.
        /// </summary>
        private const int ParameterTypeSuffixLength = 37;

        /// <summary>
        /// Requires the name to be longer than the suffix, which leaves at least one character for
        /// the HRID. For "Width_" followed by a known type GUID, typeGuid is that GUID and hrid is
        /// "Width". An unknown GUID or a shorter name returns false with both outputs null.
        /// </summary>
        public static bool IsTyped(string decodedFieldName, out string hrid, out string typeGuid)
        {
            hrid = typeGuid = null;

            if (decodedFieldName.Length > ParameterTypeSuffixLength)
            {
                var posibleTypeSuffix = decodedFieldName.Substring(decodedFieldName.Length - ParameterTypeSuffixLength, ParameterTypeSuffixLength);
                if (TypedParameterSuffixes.TryGetValue(posibleTypeSuffix, out typeGuid))
                {
                    // it's a typed parameter
                    decodedFieldName = decodedFieldName.Replace("D^n@m1c", string.Empty);
                    hrid = decodedFieldName.Substring(0, decodedFieldName.Length - ParameterTypeSuffixLength);
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// System and built-in names that IsDisplayed hides. The default string comparer makes the
        /// lookup case-sensitive.
        /// </summary>
        private static readonly HashSet<string> ExcludedNames = new HashSet<string>
        {
            "AccessRights",
            "AncestorItemRevisionGUID",
            "AncestorRevisionGUID",
            "Cat",
            "ContentType",
            "ContentTypeGUID",
            "CreatedAt",
            "CreatedBy",
            "CreatedByGUID",
            "DynamicData",
            "FolderGUID",
            "HRID",
            "Id",
            "ItemDescription",
            "ItemGUID",
            "LatestRevision",
            "LifeCycleStateGUID",
            "ModifiedBy",
            "NamingSchemeGuid",
            "ReleaseDateNum",
            "RevisionNamingSchemeGUID",
            "RP_COUNT",
            "SourceGUID",
            "SourceVaultGUID",
            "Text",
            "Updated",
            "UpdatedByGUID",
            "ACL",
            "Url",
            "AppType",
            "Language",
            "SubmitDate",
            "FolderFullPath",
        };

        /// <summary>
        /// Null, empty or whitespace names are never displayed.
        /// </summary>
        public static bool IsDisplayed(string parameterName)
        {
            if (string.IsNullOrWhiteSpace(parameterName))
                return false;
            return !ExcludedNames.Contains(parameterName);
        }

        /// <summary>
        /// Works like IsText for the dynamic-field marker: hrid is the name without the marker, or
        /// null when the marker is absent.
        /// </summary>
        public static bool IsDynamic(string decodedFieldName, out string hrid)
        {
            hrid = null;
            if (decodedFieldName.EndsWith(dynamicFieldPostfix))
            {
                hrid = decodedFieldName.Substring(0, decodedFieldName.Length - dynamicFieldPostfix.Length);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Any GUID not listed, including null or a lower-case spelling, falls back to PASSWORD,
        /// the same value as the first case.
        /// </summary>
        public static ParameterType DecodeUnitByParameterTypeId(string typeGuid)
        {
            var parameterType = ParameterType.PASSWORD;
            switch (typeGuid)
            {
                case "4884412E-AAD1-4E69-922A-23C1C75250B1": parameterType = ParameterType.PASSWORD; break;
                case "28379228-D94F-4F3B-8038-3FE85C36E292": parameterType = ParameterType.BYTES; break;
                case "BC2897DA-2143-4E76-8318-50A159276C56": parameterType = ParameterType.DATE; break;
                case "B90F0DAE-B695-41F5-BCB0-0DE5F75C9E50": parameterType = ParameterType.LOGIC; break;
                case "082973D3-88CB-4C6D-8CC2-0F859D1DFF8C": parameterType = ParameterType.LONG; break;
                case "0629FA77-BB3E-4045-91F0-CC1164D3D0AA": parameterType = ParameterType.INTEGER; break;
                case "DE23CE7F-95E4-475E-85A6-1F1B632FCE41": parameterType = ParameterType.FLOAT; break;
                case "DDF49AC0-734C-4C3E-82A9-0D5109AF02FB": parameterType = ParameterType.DOUBLE; break;
                case "A40E567D-1324-4823-8379-FB7E896E18B9": parameterType = ParameterType.MEATRIC; break;
                case "E8BEA88F-C77E-4170-AA20-C18311195A8F": parameterType = ParameterType.FREQUENCY; break;
                case "F4CAEC49-EE33-46C9-AF4A-260721F7AA26": parameterType = ParameterType.INDUCTANCE; break;
                case "AB1C0C5E-0234-4A88-9ADD-184638343C79": parameterType = ParameterType.VOLTAGE; break;
                case "5A9430B6-0CEE-4421-9B4D-C4D85138E548": parameterType = ParameterType.ELECTRICCURRENT; break;
                case "935791AE-95D8-4D5E-B810-E9B66A56E5A5": parameterType = ParameterType.RESISTANCE; break;
                case "B0C104C5-1A99-4DE5-A539-D5FC817D4B3E": parameterType = ParameterType.POWER; break;
                case "53176ED9-426D-47B6-A321-17B6CBE8A274": parameterType = ParameterType.CAPACITANCE; break;
                case "9235072D-7541-4D79-BF65-C15ECBB62700": parameterType = ParameterType.TIME; break;
            }

            return parameterType;
        }
    }
}
