using ConstraintsManager.Contracts.DirectivesImporter;
using ConstraintsManager.Module.Services;
using ConstraintsManager.UI.ViewModels.Common.SchDirectivesImportTool;

namespace ConstraintsManager.Module.SchIntegrations;

/// <summary>
/// The schematic has no query language: no expression builder or helper, no class explorer. It
/// shows the directives an import would take.
/// </summary>
internal class SchDialogsProvider : BaseDialogProvider
{
    public override bool OpenExpressionBuilder(out string result)
    {
        result = string.Empty;
        return false;
    }

    public override bool OpenExpressionHelper(string initialExpression, out string result)
    {
        result = initialExpression;
        return false;
    }

    public override bool SupportClassExplorer()
    {
        return false;
    }

    /// <summary>
    /// True when the user accepts the import of the listed directives.
    /// </summary>
    public bool ShowDirectivesImportDialog(IReadOnlyCollection<IDirectiveImportAction> actions) =>
        ShowDialog(new SchDirectivesImportDialogViewModel(actions), "Import from Schematic Directives");
}
