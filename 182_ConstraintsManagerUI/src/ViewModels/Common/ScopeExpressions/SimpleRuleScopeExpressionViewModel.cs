/*
 * Implements the same interface as the full rule scope view model, but for a fixed text query. It
 * reports a linked, always-valid expression with an empty name, and its text is a plain property
 * that makes no repository write, opens no undo transaction and raises no change notification.
 * None of the command properties is ever assigned, so each reads as null.
 */
using Melnotro.Controls.Wpf;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Models;
using RT_PCB;
using System.Windows.Input;

namespace ConstraintsManager.UI.ViewModels.Common.ScopeExpressions
{
    public sealed class SimpleRuleScopeExpressionViewModel : ViewModelBase, IRuleScopeExpressionViewModel
    {
        private readonly IViewModelBaseServices services;
        public IRepository Repository => services.Repository;

        public bool HasLinkedScopeExpression => true;

        public string ScopeExpressionName { get; } = string.Empty;

        /// <summary>
        /// The text is stored before services, which is harmless because the text setter does not
        /// use them.
        /// </summary>
        public SimpleRuleScopeExpressionViewModel(string scopeExpressionValue, IViewModelBaseServices services) : base(services.Messenger, services.UndoManager)
        {
            ScopeExpressionValue = scopeExpressionValue;
            this.services = services;
        }

        public void RefreshErrors()
        {
            // nothing to do
        }

        public bool ExpressionValid => true;

        public string ScopeExpressionValue { get; set; }

        /// <summary>
        /// Null when the source board is not an IPCB_Board, because of the as cast.
        /// </summary>
        public IPCB_Board PcbBoard => services.Repository.DataProvider.GetSourceBoard() as IPCB_Board;

        public ICommand DetachScopeCommand { get; }

        public ICommand ImportFromLibraryCommand { get; }

        public ICommand OpenQueryHelperCommand { get; }

        public ICommand OpenQueryBuilderCommand { get; }

        public ICommand CrossProbeCommand { get; }

        public ICommand ClearScopeCommand { get; }

        public ICommand ExportToLibraryCommand { get; }
    }
}
