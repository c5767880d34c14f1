using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Scopes;
using RT_SchConstraintsManager;

namespace ConstraintsManager.Module.SchIntegrations
{
    /// <summary>
    /// One import of the schematic's directives: which directives the document already holds (by
    /// unique id) and the scopes this import made from directives or removed. The document's record
    /// changes only when the import completes (SetDirectivesAsImported).
    /// </summary>
    internal sealed class DirectivesImportStatus
    {
        private readonly IConstraintDocument document;
        private readonly Dictionary<IScopeData, IReadOnlyList<string>> importedByScope = new();
        private readonly Dictionary<IScopeData, IReadOnlyList<string>> removedByScope = new();

        public DirectivesImportStatus(IConstraintDocument document)
        {
            this.document = document;
        }

        /// <summary>
        /// A constraint by its own id, a directive owner (class, pair) when all its directives
        /// were imported before; an object that holds no directive id is not.
        /// </summary>
        public bool IsDirectiveAlreadyImported(object directive)
        {
            var ids = GetDirectiveUniqueIds(directive);
            var imported = document.SchConstraintDirectivesData?.ImportedDirectiveUniqueIds;
            return ids.Count > 0 && imported != null && ids.All(imported.Contains);
        }

        public void AddOrUpdateImportedDirectiveUniqueId(IScopeData scope, object directive)
        {
            removedByScope.Remove(scope);
            importedByScope[scope] = GetDirectiveUniqueIds(directive);
        }

        /// <summary>
        /// Forgets the directives the scope was imported from, so importing them again makes it anew.
        /// </summary>
        public void RemoveImportedDirectiveUniqueId(IScopeData scope)
        {
            importedByScope.Remove(scope);
            var paramsIds = document.SchConstraintDirectivesData?.ScopeToOriginDirectiveParamsIds;
            removedByScope[scope] = paramsIds != null && paramsIds.TryGetValue(scope, out var ids) ? ids.ToList() : new List<string>();
        }

        /// <summary>
        /// Writes this import into the document's record of imported directives; those the host
        /// no longer reports as imported directives of removed scopes are dropped from it.
        /// </summary>
        public void SetDirectivesAsImported(ISchConstraintsManager schConstraintsManager)
        {
            var record = document.SchConstraintDirectivesData?.ImportedDirectiveUniqueId;
            if (record == null)
            {
                return;
            }
            foreach (var id in removedByScope.Values.SelectMany(ids => ids))
            {
                if (schConstraintsManager == null || !schConstraintsManager.IsDirectiveImported(id))
                {
                    record.Remove(id);
                }
            }
            foreach (var id in importedByScope.Values.SelectMany(ids => ids))
            {
                if (!record.Contains(id))
                {
                    record.Add(id);
                }
            }
        }

        private static IReadOnlyList<string> GetDirectiveUniqueIds(object directive)
        {
            var ids = new List<string>();
            if (directive is ISchConstraint constraint)
            {
                ids.Add(constraint.GetUniqueId());
            }
            if (directive is ISchConstraintDirectiveOwner owner)
            {
                for (var i = 0; i < owner.GetDirectivesCount(); i++)
                {
                    ids.Add(owner.GetDirectiveUniqueId(i));
                }
            }
            return ids.Where(id => !string.IsNullOrEmpty(id)).ToList();
        }
    }
}
