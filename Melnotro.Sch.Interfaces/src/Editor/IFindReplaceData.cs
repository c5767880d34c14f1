using RT_ClientServerInterface;

namespace Melnotro.Sch.Interfaces.Editor
{
    /// <summary>
    /// What a schematic find or replace looks for, where, and how; kept in the options between
    /// sessions.
    /// </summary>
    public interface IFindReplaceData
    {
        string SearchText { get; set; }
        string ReplaceText { get; set; }
        bool CaseSensitive { get; set; }
        bool NavigateAfterFind { get; set; }
        bool PromptOnReplace { get; set; }
        bool WholeWordOnly { get; set; }
        bool IsRegEx { get; set; }
        bool MaskMatching { get; set; }
        Rt_Schematic.TFindReplaceIdentifierScope IdentifierScope { get; set; }
        Rt_Schematic.TFindReplaceSheetScope DocumentScope { get; set; }
        Rt_Schematic.TFindReplaceSelectionCriteria SelectionCriteria { get; set; }

        void ExportToIniFile(IOptionsWriter optionsWriter);

        void ImportFromIniFile(IOptionsReader optionsReader);

        bool SetStateFromParameters(string parametersStr);
    }
}
