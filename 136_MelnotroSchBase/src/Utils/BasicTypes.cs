using System;
using System.Linq;
using Melnotro.WorkspaceManager.Core;
using RT_Workspace;

namespace Melnotro.Sch.Base.Utils
{
    /// <summary>
    /// The functions of the host's BasicTypes unit that the schematic parts call: a workspace object
    /// kind by its display name (the workspace manager's table, as cross-probe strings carry it), and
    /// an error kind set as comma text of the host's error kind names.
    /// </summary>
    public static class BasicTypes
    {
        /// <summary>
        /// Kinds past the end of the table are named by their enum name.
        /// </summary>
        public static string GetWorkspaceObjectIdEnumAsString(this TWorkspaceObjectId objectId)
        {
            int index = (int)objectId;
            return index >= 0 && index < WMBasicTypes.StringsForObjects.Length
                ? WMBasicTypes.StringsForObjects[index]
                : objectId.ToString();
        }

        /// <summary>
        /// Names are joined with "," in the enum's order.
        /// </summary>
        public static string GetStringFromErrorKindSet(TErrorKindSet set)
        {
            return string.Join(",", set.GetValues().Select(kind => Consts.cErrorKindStrings[kind]));
        }

        /// <summary>
        /// The error kind by its name, ignoring case (a net's "ErrorKindSetToSuppress" parameter names
        /// one); false for text that names none.
        /// </summary>
        public static bool TryGetErrorKind(string text, out TErrorKind errorKind)
        {
            foreach (var pair in Consts.cErrorKindStrings)
            {
                if (string.Equals(pair.Value, text, StringComparison.OrdinalIgnoreCase))
                {
                    errorKind = pair.Key;
                    return true;
                }
            }

            errorKind = default;
            return false;
        }

        /// <summary>
        /// The rule kind by its name, ignoring case (a rule parameter "RuleKind=..." names one);
        /// false for text that names none.
        /// </summary>
        public static bool TryGetRuleKind(string text, out RT_PCB.TRuleKind ruleKind)
        {
            foreach (var pair in RT_PCB.Consts.cRuleIdStrings)
            {
                if (string.Equals(pair.Value, text, StringComparison.OrdinalIgnoreCase))
                {
                    ruleKind = pair.Key;
                    return true;
                }
            }

            ruleKind = default;
            return false;
        }

        /// <summary>
        /// Each comma-separated item is matched whole against the error kind names, ignoring case;
        /// unknown names are skipped, so empty text gives the empty set.
        /// </summary>
        public static TErrorKindSet GetErrorKindSetFromString(string text)
        {
            var names = text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var kinds = Consts.cErrorKindStrings
                .Where(pair => names.Contains(pair.Value, StringComparer.OrdinalIgnoreCase))
                .Select(pair => pair.Key);
            return new TErrorKindSet(kinds.ToArray());
        }
    }
}
