/*
 * Editor for one scope expression: its text, any linked expression, the board and repository it
 * uses, and commands for detaching, clearing, cross-probing, the query tools, and library import
 * or export, plus validity and error refresh.
 */
using System.Windows.Input;

using ConstraintsManager.Contracts.Repositories;

namespace ConstraintsManager.UI.ViewModels.Common.ScopeExpressions;

public interface IRuleScopeExpressionViewModel
{
    string ScopeExpressionValue { get; set; }

    bool HasLinkedScopeExpression { get; }

    string ScopeExpressionName { get; }

    RT_PCB.IPCB_Board PcbBoard { get; }

    ICommand DetachScopeCommand { get; }

    ICommand ImportFromLibraryCommand { get; }

    ICommand OpenQueryHelperCommand { get; }

    ICommand OpenQueryBuilderCommand { get; }

    ICommand CrossProbeCommand { get; }

    ICommand ClearScopeCommand { get; }

    ICommand ExportToLibraryCommand { get; }

    IRepository Repository { get; }

    bool ExpressionValid { get; }

    void RefreshErrors();
}
