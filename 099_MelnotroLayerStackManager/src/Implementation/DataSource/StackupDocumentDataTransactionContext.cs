/*
 * Gives the document's post-processing a read view of one transaction: the document, its data
 * context, the scope's state tracker, and the scope items written by DocumentEditorScope and
 * DocumentDataSource. The change checks ask the tracker for an object's state and count the object
 * as changed when it was modified, added or removed.
 */
using Melnotro.Infrastructure.Data;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Implementation.Document;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.DataSource
{
    /// <summary>
    /// A transaction of the document's data as the document post-processes it once it commits (or
    /// rolled back): what it changed in the feature set and the layer type extensions, and whether
    /// it replayed an undo or redo.
    /// </summary>
    internal sealed class StackupDocumentDataTransactionContext : IStackupDocumentDataTransactionContext
    {
        private readonly IDataTransactionScope scope;

        public StackupDocumentDataTransactionContext(IStackupDocumentInternal document, DocumentDataContext dataContext,
            IDataTransactionScope scope, ObjectStateTracker transactionStateTracker)
        {
            Document = document;
            DocumentDataContext = dataContext;
            this.scope = scope;
            TransactionStateTracker = transactionStateTracker;
        }

        public IStackupDocumentInternal Document { get; }

        public DocumentDataContext DocumentDataContext { get; }

        /// <summary>
        /// Requires Document to be a StackupDocument; the cast throws for any other type.
        /// </summary>
        public StackupDataModel StackupDataModel => ((StackupDocument)Document).DataSource.StackupDataModel;

        public IStackup Stackup => DocumentDataContext.Stackup;

        public ObjectStateTracker TransactionStateTracker { get; }

        public object TransactionScopeContext => DocumentEditorScope.GetContext(scope);

        public EditorSettings EditorSettings => DocumentEditorScope.GetEditorSettings(scope);

        public bool IsFeatureSetChanged => IsChanged(DocumentDataContext.FeatureSet);

        /// <summary>
        /// True when the list itself changed, any extension object changed, or any extension's
        /// property collection changed.
        /// </summary>
        public bool IsTypeExtensionsChanged =>
            IsChanged(DocumentDataContext.TypeExtensions) ||
            DocumentDataContext.TypeExtensions.Any(IsChanged) ||
            DocumentDataContext.TypeExtensions.Any(te => IsChanged(te.Properties));

        /// <summary>
        /// Only an item holding a boxed true counts; a missing item or any other value gives false.
        /// </summary>
        public bool IsUndoRedo => scope.Items.TryGetValue(DocumentDataSource.UndoRedoItem, out object undoRedo) && undoRedo is true;

        private bool IsChanged(object target)
        {
            var state = TransactionStateTracker.GetState(target);
            // An object the tracker holds no state for counts as unchanged.
            return state != null && (state.IsModified || state.IsAdded || state.IsRemoved);
        }
    }
}
