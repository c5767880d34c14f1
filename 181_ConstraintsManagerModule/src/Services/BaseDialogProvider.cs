/*
 * Opens the constraint editor's dialogs and returns what the user accepted as plain results. Most
 * methods build a view model from the document's scopes or groups, show it through the virtual
 * ShowDialog, and copy the view model's values out only when the dialog is accepted. On cancel the
 * outputs are null, and the edit methods return the name they were given. Subclasses supply the
 * expression builder and helper and decide whether the class explorer is offered. The helpers at
 * the end turn the document's scope tables into candidate names, existing class names and class
 * members.
 */
using System.Windows;
using System.Windows.Controls;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Infrastructure;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.ViewModels.Common.DiffPairCreationTool;
using ConstraintsManager.UI.ViewModels.Common.ObjectClasses;
using Melnotro.Controls.Wpf.Dialogs;

namespace ConstraintsManager.Module.Services;

/// <summary>
/// The editor's dialogs over 182's view models: object classes and net groups (members chosen
/// among the document's scopes of the kind), the class explorer, the differential pairs tool, adding
/// selected scopes to a class, message boxes and file dialogs. The expression builder and helper
/// and whether the class explorer is offered depend on the source document kind.
/// </summary>
internal abstract class BaseDialogProvider : IDialogsProvider
{
    public abstract bool OpenExpressionBuilder(out string result);

    public abstract bool OpenExpressionHelper(string initialExpression, out string result);

    public abstract bool SupportClassExplorer();

    public bool CreateObjectClassDialog(ScopeType classType, IConstraintDocument document, out string newClassName, out string[] newClassScopes, IScopeData[] objects = null)
    {
        // Scopes passed in as initial members are reduced to their names. A null array starts the
        // class empty.
        var members = (objects ?? new IScopeData[0]).Select(scope => scope.Name).ToList();
        // Except removes the initial members from the candidates and drops duplicate names, using
        // ordinal, case-sensitive string equality.
        var viewModel = new EditClassViewModel(GetObjectNames(document, classType).Except(members), members, GetClassNames(document, classType));
        var accepted = ShowDialog(viewModel, viewModel.Title);
        // Both outputs are null on cancel, so callers must check the return value before using
        // them.
        newClassName = accepted ? viewModel.ClassName : null;
        newClassScopes = accepted ? viewModel.ClassMembers.ToArray() : null;
        return accepted;
    }

    public string EditObjectClassDialog(string className, ScopeType scopeType, IConstraintDocument document, out string[] newClassScopes)
    {
        var members = GetClassMembers(document, scopeType, className).Select(scope => scope.Name).ToList();
        // The class's own name is removed from the existing names, compared ignoring case. This
        // lets the edited class keep its name, or change only its letter case, without matching
        // itself.
        var viewModel = new EditClassViewModel(className, GetObjectNames(document, scopeType).Except(members), members,
            GetClassNames(document, scopeType).Where(name => !string.Equals(name, className, StringComparison.OrdinalIgnoreCase)));
        var accepted = ShowDialog(viewModel, viewModel.Title);
        newClassScopes = accepted ? viewModel.ClassMembers.ToArray() : null;
        // Returns the possibly renamed class on accept and the original name on cancel, so the
        // result is always a usable class name.
        return accepted ? viewModel.ClassName : className;
    }

    public bool CreateNetGroupDialog(IConstraintDocument document, out string newGroupName, out IScopeData[] newGroupScopes, IScopeData[] objects = null)
    {
        // Group members stay as scope objects, not names. Candidates are the document's nets minus
        // these members, compared as objects rather than by name.
        var members = objects ?? new IScopeData[0];
        var viewModel = new EditGroupViewModel(GetGroupCandidates(document, members), members.Select(scope => Wrap(document, scope)),
            document.Groups.Select(group => group.Name));
        var accepted = ShowDialog(viewModel, viewModel.Title);
        newGroupName = accepted ? viewModel.GroupName : null;
        newGroupScopes = accepted ? viewModel.GroupMembers.ToArray() : null;
        return accepted;
    }

    public string EditNetGroupDialog(string groupName, IConstraintDocument document, out IScopeData[] newGroupScopes)
    {
        // The group is found by name ignoring case. An unknown name starts the dialog with no
        // members rather than failing.
        var members = document.Groups.FirstOrDefault(group => string.Equals(group.Name, groupName, StringComparison.OrdinalIgnoreCase))?.Scopes
            ?? new List<IScopeData>();
        var viewModel = new EditGroupViewModel(groupName, GetGroupCandidates(document, members), members.Select(scope => Wrap(document, scope)),
            document.Groups.Select(group => group.Name).Where(name => !string.Equals(name, groupName, StringComparison.OrdinalIgnoreCase)));
        var accepted = ShowDialog(viewModel, viewModel.Title);
        newGroupScopes = accepted ? viewModel.GroupMembers.ToArray() : null;
        return accepted ? viewModel.GroupName : groupName;
    }

    public IClassExplorerDialogResult OpenClassExplorerDialog(IConstraintDocument document, IRepository repository)
    {
        var viewModel = new ClassExplorerViewModel(document, repository);
        // The four change lists are taken from the view model only when accepted; on cancel the
        // result is null.
        return ShowDialog(viewModel, viewModel.Title)
            ? new ClassExplorerDialogResult(viewModel.GetAddedItems(), viewModel.GetModifiedItems(), viewModel.GeRenamedItems(), viewModel.GetRemovedItems())
            : null;
    }

    public IDifferentialPairsToolResult OpenDifferentialPairsTool(IConstraintDocument document, IRepository repository)
    {
        var viewModel = new DiffPairCreationToolViewModel(document, repository);
        return ShowDialog(viewModel, viewModel.Title) ? viewModel.GetDiffPairsForCreation() : null;
    }

    public bool CreateAddSelectedScopesToClassDialog(IConstraintDocument document, ScopeType scopeType, List<string> scopesToAdd, out IScopeData classScope)
    {
        var viewModel = new AddSelectedScopesToClassViewModel(document, scopeType, scopesToAdd);
        // Accepting without choosing a class counts as not accepted, so classScope is null exactly
        // when false is returned.
        var accepted = ShowDialog(viewModel, viewModel.Title) && viewModel.CurrentItem != null;
        classScope = accepted ? viewModel.CurrentItem : null;
        return accepted;
    }

    /// <summary>
    /// The sets checked beforehand (the caller checks those of the kind asked for) are taken.
    /// </summary>
    public IEnumerable<IImportExportItem> SelectConstraintSetsForImportExport(IReadOnlyDictionary<ConstraintSetType, IReadOnlyList<IImportExportItem>> constraintSets, bool isImport) =>
        constraintSets.Values.SelectMany(items => items).Where(item => item.IsEnabled && item.Checked).ToList();

    public void ShowInfo(string messageBoxText, string caption = "Information") =>
        Melnotro.Controls.Wpf.MessageBox.ShowInfo(messageBoxText, caption);

    public void ShowError(string messageBoxText, string caption = "Error") =>
        Melnotro.Controls.Wpf.MessageBox.ShowError(messageBoxText, caption);

    public bool ConfirmNoYes(string message) =>
        Melnotro.Controls.Wpf.MessageBox.Show(message, string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes;

    public FileDialogResult ShowOpenDialog(FileDialogSettings settings)
    {
        // Only the open dialog requires the chosen file to exist, and only when the settings ask
        // for it.
        var dialog = new Microsoft.Win32.OpenFileDialog { CheckFileExists = settings.CheckFileExists };
        return ShowFileDialog(dialog, settings);
    }

    public FileDialogResult ShowSaveDialog(FileDialogSettings settings) =>
        ShowFileDialog(new Microsoft.Win32.SaveFileDialog(), settings);

    private static FileDialogResult ShowFileDialog(Microsoft.Win32.FileDialog dialog, FileDialogSettings settings)
    {
        dialog.Title = settings.Title;
        dialog.FileName = settings.FileName;
        dialog.InitialDirectory = settings.InitialDirectory;
        dialog.DefaultExt = settings.DefaultExt;
        dialog.Filter = settings.Filter;
        dialog.ValidateNames = settings.ValidateNames;
        dialog.CheckPathExists = settings.CheckPathExists;
        // ShowDialog returns a nullable bool that is passed on unchanged. FileName is read after
        // closing, so on cancel it still holds the name set from the settings.
        var success = dialog.ShowDialog();
        return new FileDialogResult(success, dialog.FileName);
    }

    /// <summary>
    /// The view model framed as a dialog; true when accepted.
    /// </summary>
    protected virtual bool ShowDialog(object viewModel, string title) =>
        DialogContentPresenter.Show(new ContentControl { Content = viewModel }, title);

    /// <summary>
    /// Candidates come from ScopesByType and exclude classes and deleted scopes. A scope type
    /// absent from the table gives no candidates.
    /// </summary>
    private static IEnumerable<string> GetObjectNames(IConstraintDocument document, ScopeType scopeType) =>
        document.ScopesByType.TryGetValue(scopeType, out var scopes)
            ? scopes.Where(scope => !scope.IsClass && !scope.IsDeleted).Select(scope => scope.Name)
            : Enumerable.Empty<string>();

    /// <summary>
    /// Class names come from the keys of document.Scopes, a different table from the one that
    /// supplies the candidates, filtered to classes that are not deleted.
    /// </summary>
    private static IEnumerable<string> GetClassNames(IConstraintDocument document, ScopeType scopeType) =>
        document.Scopes.TryGetValue(scopeType, out var classes)
            ? classes.Keys.Where(scope => scope.IsClass && !scope.IsDeleted).Select(scope => scope.Name)
            : Enumerable.Empty<string>();

    private static IReadOnlyList<IScopeData> GetClassMembers(IConstraintDocument document, ScopeType scopeType, string className) =>
        document.Scopes.TryGetValue(scopeType, out var classes)
            ? classes.FirstOrDefault(pair => pair.Key.IsClass && string.Equals(pair.Key.Name, className, StringComparison.OrdinalIgnoreCase)).Value ?? new List<IScopeData>()
            : new List<IScopeData>();

    private static IEnumerable<EditGroupViewModel.ScopeWrapper> GetGroupCandidates(IConstraintDocument document, IEnumerable<IScopeData> members)
    {
        // Members go into a hash set so that each net is checked against them once, using the
        // scopes' own equality.
        var memberSet = new HashSet<IScopeData>(members);
        return document.ScopesByType.TryGetValue(ScopeType.Net, out var nets)
            ? nets.Where(scope => !scope.IsClass && !scope.IsDeleted && !memberSet.Contains(scope)).Select(scope => Wrap(document, scope))
            : Enumerable.Empty<EditGroupViewModel.ScopeWrapper>();
    }

    /// <summary>
    /// Each scope is paired with whether document.ClearanceConstraints has an entry keyed by that
    /// scope.
    /// </summary>
    private static EditGroupViewModel.ScopeWrapper Wrap(IConstraintDocument document, IScopeData scope) =>
        new EditGroupViewModel.ScopeWrapper(scope, document.ClearanceConstraints.ContainsKey(scope));
}
