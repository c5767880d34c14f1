/*
 * Wraps one candidate differential pair, holding its own scope and its positive and negative net
 * scopes. It exposes their names for display and a Create flag that decides whether the pair goes
 * into the tool's result.
 */
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.DataModels;
using System.Runtime.CompilerServices;

namespace ConstraintsManager.UI.ViewModels.Common.DiffPairCreationTool.Items
{
    public class DiffPairObjectViewModel : ViewModelBase
    {
        private readonly IScopeData diffPairScope;
        private readonly IScopeData positiveScope;
        private readonly IScopeData negativeScope;
        /// <summary>
        /// Starts true so every found candidate is selected until the user unchecks it.
        /// </summary>
        private bool create = true;

        public DiffPairObjectViewModel(IScopeData diffPairScope, IScopeData positiveScope, IScopeData negativeScope) : base(default(IUndoManager))
        {
            this.diffPairScope = diffPairScope;
            this.positiveScope = positiveScope;
            this.negativeScope = negativeScope;
        }

        /// <summary>
        /// Names are read from the scopes on each access rather than cached.
        /// </summary>
        public string Name => this.diffPairScope.Name;
        public string PositiveScope => this.positiveScope.Name;
        public string NegativeScope => this.negativeScope.Name;

        public bool Create
        {
            get => this.create;
            set => Set(ref this.create, value);
        }

        public IScopeData GetSourceScope() => this.diffPairScope;
        public IScopeData GetPositiveScope() => this.positiveScope;
        public IScopeData GetNegativeScope() => this.negativeScope;
    }
}
