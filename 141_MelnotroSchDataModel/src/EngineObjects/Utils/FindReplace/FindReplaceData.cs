/*
 * Holds the settings of a schematic text find/replace and moves them between a clone, an options
 * section and a parameter string. Export writes every field except the restrict-to-net flag under
 * one section. Import reads each field with its current value as the default, so a missing key
 * leaves that field unchanged. SetStateFromParameters sets whichever named fields are present, and
 * an optional Silent flag can turn its result to false.
 */
using RT_ClientServerInterface;
using System;
using Melnotro.Edp.Interfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.FindReplace
{
    public class FindReplaceData : Melnotro.Sch.Interfaces.Editor.IFindReplaceData, ICloneable
    {
        #region Constants

        /// <summary>
        /// Section and key names used by both export and import. Changing one means stored values
        /// are no longer found.
        /// </summary>
        private const string IniSection = "Schematic Text Find/Replace";
        private const string IniSearchText = "Search text";
        private const string IniReplaceText = "Replace text";
        private const string IniCaseSensitive = "Case sensitive";
        private const string IniNavigateAfterFind = "Navigate After Find";
        private const string IniPromptOnReplace = "Prompt on replace";
        private const string IniWholeWordOnly = "Whole Word Only";
        private const string IniIdentifierScope = "Identifier Scope";
        private const string IniSheetScope = "Sheet scope";
        private const string IniSelectionCriteria = "Selection criteria";
        private const string IniIsRegularExpressions = "Regular Expressions";
        private const string IniMaskMatching = "Mask Matching";
        /// <summary>
        /// Only read, as a fallback for the identifier scope. Export never writes it.
        /// </summary>
        private const string IniRestrictToNetId = "Restrict to net Id";
        #endregion

        #region Properties

        public string SearchText { get; set; }
        public string ReplaceText { get; set; }
        public bool CaseSensitive { get; set; }
        public bool NavigateAfterFind { get; set; }
        public bool PromptOnReplace { get; set; }
        public bool WholeWordOnly { get; set; }
        public bool IsRegEx { get; set; }
        public bool MaskMatching { get; set; }
        public Rt_Schematic.TFindReplaceIdentifierScope IdentifierScope { get; set; }
        public Rt_Schematic.TFindReplaceSheetScope DocumentScope { get; set; }
        public Rt_Schematic.TFindReplaceSelectionCriteria SelectionCriteria { get; set; }

        #endregion

        #region Public methods

        public object Clone()
        {
            // Every field is a string, bool or enum, so the copy shares nothing that can change.
            return new FindReplaceData
            {
                SearchText = SearchText,
                ReplaceText = ReplaceText,
                CaseSensitive = CaseSensitive,
                NavigateAfterFind = NavigateAfterFind,
                PromptOnReplace = PromptOnReplace,
                WholeWordOnly = WholeWordOnly,
                IsRegEx = IsRegEx,
                MaskMatching = MaskMatching,
                IdentifierScope = IdentifierScope,
                DocumentScope = DocumentScope,
                SelectionCriteria = SelectionCriteria
            };
        }

        public void ExportToIniFile(IOptionsWriter optionsWriter)
        {
            optionsWriter.WriteString(IniSection, IniSearchText, SearchText);
            optionsWriter.WriteString(IniSection, IniReplaceText, ReplaceText);
            optionsWriter.WriteBoolean(IniSection, IniCaseSensitive, CaseSensitive);
            optionsWriter.WriteBoolean(IniSection, IniNavigateAfterFind, NavigateAfterFind);
            optionsWriter.WriteBoolean(IniSection, IniPromptOnReplace, PromptOnReplace);
            optionsWriter.WriteBoolean(IniSection, IniWholeWordOnly, WholeWordOnly);
            optionsWriter.WriteBoolean(IniSection, IniIsRegularExpressions, IsRegEx);
            optionsWriter.WriteBoolean(IniSection, IniMaskMatching, MaskMatching);
            // Enums are stored as their integer values, so renumbering an enum changes what stored
            // settings mean.
            optionsWriter.WriteInteger(IniSection, IniIdentifierScope, (int)IdentifierScope);
            optionsWriter.WriteInteger(IniSection, IniSheetScope, (int)DocumentScope);
            optionsWriter.WriteInteger(IniSection, IniSelectionCriteria, (int)SelectionCriteria);
        }

        public void ImportFromIniFile(IOptionsReader optionsReader)
        {
            // The current value serves as the default, so a key that is not stored keeps the field
            // as it was.
            SearchText = optionsReader.ReadString(IniSection, IniSearchText, SearchText);
            ReplaceText = optionsReader.ReadString(IniSection, IniReplaceText, ReplaceText);
            CaseSensitive = optionsReader.ReadBoolean(IniSection, IniCaseSensitive, CaseSensitive);
            NavigateAfterFind = optionsReader.ReadBoolean(IniSection, IniNavigateAfterFind, NavigateAfterFind);
            PromptOnReplace = optionsReader.ReadBoolean(IniSection, IniPromptOnReplace, PromptOnReplace);
            WholeWordOnly = optionsReader.ReadBoolean(IniSection, IniWholeWordOnly, WholeWordOnly);
            IsRegEx = optionsReader.ReadBoolean(IniSection, IniIsRegularExpressions, IsRegEx);
            MaskMatching = optionsReader.ReadBoolean(IniSection, IniMaskMatching, MaskMatching);

            // The integer key wins. If only the boolean key exists, true gives NetIdentifiersOnly
            // and false gives Global. If neither exists, the scope is unchanged.
            if (optionsReader.ValueExists(IniSection, IniIdentifierScope))
            {
                IdentifierScope = (Rt_Schematic.TFindReplaceIdentifierScope)optionsReader.ReadInteger(IniSection, IniIdentifierScope, (int)IdentifierScope);
            }
            else if (optionsReader.ValueExists(IniSection, IniRestrictToNetId))
            {
                // The default passed to the boolean read reflects the current scope, so an
                // unreadable value keeps NetIdentifiersOnly or maps any other scope to false.
                IdentifierScope = optionsReader.ReadBoolean(IniSection, IniRestrictToNetId, IdentifierScope == Rt_Schematic.TFindReplaceIdentifierScope.eFindReplace_NetIdentifiersOnly ? true : false)
                    ? Rt_Schematic.TFindReplaceIdentifierScope.eFindReplace_NetIdentifiersOnly : Rt_Schematic.TFindReplaceIdentifierScope.Global;
            }

            DocumentScope = (Rt_Schematic.TFindReplaceSheetScope)optionsReader.ReadInteger(IniSection, IniSheetScope, (int)DocumentScope);
            SelectionCriteria = (Rt_Schematic.TFindReplaceSelectionCriteria)optionsReader.ReadInteger(IniSection, IniSelectionCriteria, (int)SelectionCriteria);
        }

        /// <summary>
        /// The result is true when at least one named field is processed, since each Process result
        /// is ORed into success. Enum fields take their numeric value through int.Parse.
        /// </summary>
        public bool SetStateFromParameters(string parametersStr)
        {
            var parameters = Edp.Classes.StringParameters.ParameterUtils.ParseParametersStateString(parametersStr);
            var success = false;
            success |= Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "SearchText", v => SearchText = v);
            success |= Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "ReplaceText", v => ReplaceText = v);
            success |= Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "CaseSensitive", v => CaseSensitive = v);
            success |= Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "NavigateAfterFind", v => NavigateAfterFind = v);
            success |= Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "PromptOnReplace", v => PromptOnReplace = v);
            success |= Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "WholeWordOnly", v => WholeWordOnly = v);
            success |= Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "IsRegEx", v => IsRegEx = v);
            success |= Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "MaskMatching", v => MaskMatching = v);
            success |= Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "IdentifierScope", v => IdentifierScope = (Rt_Schematic.TFindReplaceIdentifierScope)int.Parse(v));
            success |= Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "DocumentScope", v => DocumentScope = (Rt_Schematic.TFindReplaceSheetScope)int.Parse(v));
            success |= Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "SelectionCriteria", v => SelectionCriteria = (Rt_Schematic.TFindReplaceSelectionCriteria)int.Parse(v));

            //  the optional Silent parameter is valid only if the other valid parameters are ok too
            var silent = false;
            if (Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "Silent", v => silent = v))
            {
                // With SearchText processed and Silent read as false, the result is false. If
                // Silent is absent, the result is left as it was.
                success &= silent;
            }

            return success;
        }
        #endregion

    }
}
