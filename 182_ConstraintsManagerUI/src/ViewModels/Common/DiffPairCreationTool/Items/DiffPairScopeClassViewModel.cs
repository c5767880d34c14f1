/*
 * Pairs a class scope with its child scopes for the tool's class pickers. The name and predefined
 * flag come from the class scope, and the children are the set searched for pairs.
 */
using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.UI.Infrastructure.ViewModels;

namespace ConstraintsManager.UI.ViewModels.Common.DiffPairCreationTool.Items
{
    public class DiffPairScopeClassViewModel : ViewModelBase
    {
        private readonly IScopeData classScope;
        private readonly IReadOnlyList<IScopeData> objectScopes;

        public DiffPairScopeClassViewModel(IScopeData classScope, IReadOnlyList<IScopeData> objectScopes) : base(default(IUndoManager))
        {
            this.classScope = classScope;
            this.objectScopes = objectScopes;
        }

        public string Name => this.classScope.Name;
        public bool IsPredefined => classScope.IsPredefined;

        /// <summary>
        /// Returning the name means any plain text rendering of the object shows the class name.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        public IScopeData GetSourceScope() => this.classScope;

        public IReadOnlyList<IScopeData> GetChildrenScopes() => this.objectScopes;
    }
}
