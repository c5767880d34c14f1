/*
 * Dialog contract for expression building, creating and editing object classes and net groups, the
 * class explorer, the differential pairs tool, message boxes, file dialogs, yes or no
 * confirmation, and choosing constraint sets for import or export. Create and open dialogs mostly
 * return a bool and hand back results through out parameters. The edit dialogs return a string
 * alongside out scopes.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Infrastructure;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;
using System.Collections.Generic;

namespace ConstraintsManager.Contracts.Services
{
    public interface IDialogsProvider
    {
        bool OpenExpressionBuilder(out string result);

        bool OpenExpressionHelper(string initialExpression, out string result);

        /// <summary>
        /// objects defaults to null. The new class name and its scopes come back through the out
        /// parameters.
        /// </summary>
        bool CreateObjectClassDialog(ScopeType classType, IConstraintDocument document, out string newClassName, out string[] newClassScopes, IScopeData[] objects = null);

        string EditObjectClassDialog(string className, ScopeType scopeType, IConstraintDocument document, out string[] newClassScopes);

        /// <summary>
        /// Unlike the class dialog, the group scopes come back as IScopeData objects rather than
        /// strings.
        /// </summary>
        bool CreateNetGroupDialog(IConstraintDocument document, out string newGroupName, out IScopeData[] newGroupScopes, IScopeData[] objects = null);

        string EditNetGroupDialog(string groupName, IConstraintDocument document, out IScopeData[] newGroupScopes);

        IClassExplorerDialogResult OpenClassExplorerDialog(IConstraintDocument document, IRepository repository);

        bool SupportClassExplorer();

        IDifferentialPairsToolResult OpenDifferentialPairsTool(IConstraintDocument document, IRepository repository);

        /// <summary>
        /// Shows a message box for an informational message with an OK button (and caption). Default caption 'Information'
        /// </summary>
        void ShowInfo(string messageBoxText, string caption = "Information");

        /// <summary>
        /// Shows a message box for an error message with an OK button and caption 'Error'
        /// </summary>
        void ShowError(string messageBoxText, string caption = "Error");

        FileDialogResult ShowOpenDialog(FileDialogSettings settings);

        FileDialogResult ShowSaveDialog(FileDialogSettings settings);

        bool ConfirmNoYes(string message);

        /// <summary>
        /// The scopes to add are given as name strings, and the chosen class scope comes back
        /// through classScope.
        /// </summary>
        bool CreateAddSelectedScopesToClassDialog(IConstraintDocument document, ScopeType scopeType, List<string> scopesToAdd, out IScopeData classScope);

        /// <summary>
        /// Candidate items arrive grouped by ConstraintSetType, and the selected items are
        /// returned. isImport tells the dialog which direction it serves.
        /// </summary>
        IEnumerable<IImportExportItem> SelectConstraintSetsForImportExport(IReadOnlyDictionary<ConstraintSetType, IReadOnlyList<IImportExportItem>> constraintSets, bool isImport);
    }
}
