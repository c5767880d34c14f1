using System;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Core
{
    public static partial class WMBasicUtils
    {
        // Harness entry names and net item ids (the same rules as the schematic data model's
        // RtWorkspaceExt in 141): an entry naming a nested harness is "main.{instance:HarnessId}".

        /// <summary>Whether the text names a harness: it holds a '{' and ends with '}'.</summary>
        public static bool IsHarnessIdString(string s) =>
            !string.IsNullOrEmpty(s) && s.IndexOf('{') != -1 && s[s.Length - 1] == '}';

        /// <summary>Joins two parts with '.', leaving the dot out when either part is empty.</summary>
        public static string ChainHarnessStrings(string s1, string s2)
        {
            if (s1.Length != 0 && s2.Length != 0)
                return s1 + "." + s2;
            return s1.Length != 0 ? s1 : s2;
        }

        /// <summary>
        /// Splits "main.{extra:id}" into the harness id ("id") and the instance name ("main.extra");
        /// "A.{Y}" gives "Y" and "A"; without '{' the whole name is the id and the instance is empty.
        /// </summary>
        public static void ExtractHarnessIdAndInstanceName(string entryName, ref string harnessId, ref string harnessInstanceName)
        {
            harnessId = entryName;
            harnessInstanceName = string.Empty;
            int bracesIndex = entryName.IndexOf('{');
            if (bracesIndex == -1)
                return;

            string item = entryName.Substring(bracesIndex);
            item = item.Substring(item[0] == '{' ? 1 : 0);
            if (item.Length > 0 && item[item.Length - 1] == '}')
                item = item.Substring(0, item.Length - 1);
            harnessId = item;
            string additionalNamePart = string.Empty;
            int colonIndex = item.IndexOf(':');
            if (colonIndex != -1)
            {
                additionalNamePart = item.Substring(0, colonIndex);
                harnessId = item.Substring(colonIndex + 1);
            }

            string mainNamePart = entryName.Substring(0, bracesIndex);
            if (mainNamePart.Length > 0 && mainNamePart[mainNamePart.Length - 1] == '.')
                mainNamePart = mainNamePart.Substring(0, mainNamePart.Length - 1);

            harnessInstanceName = ChainHarnessStrings(mainNamePart, additionalNamePart);
        }

        // Parameters and variations.

        /// <summary>Whether the name is one of the system parameters' names (any case).</summary>
        public static bool IsStringSystemParameter(string s)
        {
            for (var kind = WMBasicTypes.FirstSystemParameter; kind <= WMBasicTypes.LastSystemParameter; kind++)
            {
                if (RT_Workspace.Consts.cSystemParameterNames.TryGetValue(kind, out string name) && s.SameText(name))
                    return true;
            }
            return false;
        }

        /// <summary>Comment, Description and Footprint can be varied; no other system parameter can.</summary>
        public static bool CanParameterBeVaried(string parameterName) =>
            !IsStringSystemParameter(parameterName)
            || parameterName.SameText("Comment")
            || parameterName.SameText("Description")
            || parameterName.SameText("Footprint");

        /// <summary>
        /// Whether the variation keeps the component: it varies no part, or it puts in an alternate
        /// that keeps the footprint.
        /// </summary>
        public static bool IsVariationSameComponent(IComponentVariation variation, string footprint) =>
            variation.DM_VariationKind() == TVariationKind.eVariation_None
            || variation.DM_VariationKind() == TVariationKind.eVariation_Alternate
               && Functions.IsVariationSameComponentFootprint(variation.DM_AlternateLibraryLink(), footprint);
    }
}
