using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.UI.ViewModels.Common.SchDirectivesImportTool
{
    /// <summary>
    /// One directive of the schematic as the import dialog lists it: the scope it names, the
    /// members it adds to and removes from that scope, and the constraints it sets (as text).
    /// </summary>
    public sealed class SchDirectiveItemViewModel
    {
        public SchDirectiveItemViewModel(string scopeDescription, IReadOnlyCollection<IScopeData> subScopesToAdd,
            IReadOnlyCollection<IScopeData> subScopesToRemove, IReadOnlyList<string> constraints, ScopeType scopeType, bool isClass)
        {
            ScopeDescription = scopeDescription;
            SubScopesToAdd = subScopesToAdd?.Select(scope => scope.Name).ToList() ?? new List<string>();
            SubScopesToRemove = subScopesToRemove?.Select(scope => scope.Name).ToList() ?? new List<string>();
            Constraints = constraints ?? new List<string>();
            ScopeType = scopeType;
            IsClass = isClass;
        }

        public string ScopeDescription { get; }

        public IReadOnlyList<string> SubScopesToAdd { get; }

        public IReadOnlyList<string> SubScopesToRemove { get; }

        public IReadOnlyList<string> Constraints { get; }

        public ScopeType ScopeType { get; }

        public bool IsClass { get; }
    }
}
