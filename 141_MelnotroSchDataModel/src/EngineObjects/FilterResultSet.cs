/*
 * Runs a filter over the server's documents and records the results. Refresh sets up the engine
 * and optionally clears earlier results. It then walks every document and passes each one that
 * IsDocumentInScope accepts to RefreshDocument; subclasses supply both checks and the per-document
 * work. The highlight set, Dim and Zoom by default, is state that subclasses read while they apply
 * the filter.
 */
using Melnotro.Sch.DataModel.Eco;
using Melnotro.Sch.Base.Utils;
using RT_ClientServerInterface;
using RT_Workspace;
using System.Collections.Generic;
using Basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public abstract class FilterResultSet : AbstractFilterResultSet<object>
    {
        protected HashSet<THighlightMethod> HighlightMethodSet { get; private set; } = new()
        {
            THighlightMethod.eHighlight_Dim,
            THighlightMethod.eHighlight_Zoom
        };

        private TLibraryScope libraryScope;
        public TLibraryScope LibraryScope
        {
            get => libraryScope;
            set
            {
                // Assigning the current value does nothing; any change triggers a full Refresh
                // with the filter applied.
                if (libraryScope == value)
                    return;
                libraryScope = value;

                Refresh(true);
            }
        }
        protected FilterResultSet(
            ComWrapper<ISchExpressionEngineWrapper> expressionEngine = null)
            : base(expressionEngine) { }

        public override void Refresh(bool doApplyFilter)
        {
            // While UpdateCount is nonzero, the refresh is skipped entirely.
            if (UpdateCount != 0)
                return;

            SetupEngine();

            if (ClearExisting)
                Clear();

            RefreshAffectedDocuments(doApplyFilter);
        }

        protected virtual void RefreshAffectedDocuments(bool doApplyFilter)
        {
            var server = IoCProvider.ResolveOptional<IServerModule>();

            // If no server module is registered, server?.GetDocumentCount() is null, so i < null
            // is false and the loop does not run.
            for (int i = 0; i < server?.GetDocumentCount(); i++)
            {
                if (Aborted)
                    break;
                var document = server.GetDocuments(i);
                if (IsDocumentInScope(document))
                    RefreshDocument(document, doApplyFilter);
            }
        }

        protected abstract void RefreshDocument(IServerDocument document, bool doApplyFilter);
        protected abstract bool IsDocumentInScope(IServerDocument document);
        public abstract void InvalidateDocument(IServerDocument document);

        public void SetState_HighlightMethod(THighlightMethodSet methodSet)
        {
            // Replaces the set with a new copy of the given values rather than merging them, so
            // any method not in methodSet is dropped.
            HighlightMethodSet = new HashSet<THighlightMethod>(methodSet.GetValues());
        }
    }
}
