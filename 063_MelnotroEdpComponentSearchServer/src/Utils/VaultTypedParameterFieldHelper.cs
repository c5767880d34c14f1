/*
 * Splits a decoded field name into a parameter name and a kind, judged by its ending. The typed
 * check accepts only GUIDs that appear as parameter type constants, which are gathered once by
 * reflection from the public fields of Consts whose names start with cParameterTypeGUID_, and
 * compared ignoring case.
 */
using EDMS_ConstantGUIDs;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Utils
{
    /// <summary>
    /// Reads a decoded field name of the server: a text field ends in "_T@x^", a dynamic one in
    /// "D^n@m1c", a typed one in "_" and its parameter type's GUID; each gives the parameter's name.
    /// </summary>
    internal static class VaultTypedParameterFieldHelper
    {
        private const string TextPostfix = "_T@x^";
        private const string DynamicPostfix = "D^n@m1c";

        private static readonly HashSet<string> ParameterTypeGuids = new HashSet<string>(
            typeof(Consts).GetFields().Where(f => f.Name.StartsWith("cParameterTypeGUID_")).Select(f => (string)f.GetValue(null)),
            StringComparer.OrdinalIgnoreCase);

        public static bool IsText(string decodedFieldName, out string hrid) => HasPostfix(decodedFieldName, TextPostfix, out hrid);

        public static bool IsDynamic(string decodedFieldName, out string hrid) => HasPostfix(decodedFieldName, DynamicPostfix, out hrid);

        public static bool IsTyped(string decodedFieldName, out string hrid, out string typeGuid)
        {
            hrid = typeGuid = null;
            // 37 counts the underscore plus a GUID of 36 characters in hyphenated form; the name
            // must be longer than that. For "Height_" followed by a listed GUID, typeGuid is that
            // GUID and hrid is "Height".
            const int suffixLength = 37;
            if (decodedFieldName.Length <= suffixLength || decodedFieldName[decodedFieldName.Length - suffixLength] != '_')
                return false;
            var guid = decodedFieldName.Substring(decodedFieldName.Length - suffixLength + 1);
            if (!ParameterTypeGuids.Contains(guid))
                return false;
            typeGuid = guid;
            // Any dynamic postfix is also removed from the name wherever it occurs, so a typed
            // dynamic field gives the bare parameter name.
            hrid = decodedFieldName.Substring(0, decodedFieldName.Length - suffixLength).Replace(DynamicPostfix, string.Empty);
            return true;
        }

        private static bool HasPostfix(string decodedFieldName, string postfix, out string hrid)
        {
            // EndsWith with a single string argument compares using the current culture.
            hrid = decodedFieldName.EndsWith(postfix) ? decodedFieldName.Substring(0, decodedFieldName.Length - postfix.Length) : null;
            return hrid != null;
        }
    }
}
