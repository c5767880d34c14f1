/*
 * Owns the document's data context and its change tracking. The base class runs scopes,
 * transactions and undo steps, and this class supplies the context type and the parts of the
 * object graph to track. It also adds two document hooks: one while a transaction is still open
 * and one after it commits. It builds the API-to-model mapper and the single StackupDataModel over
 * the context's stackup. It exposes the data through IStackupDocumentData, whose vault ids live on
 * the document itself.
 */
using System.Transactions;
using AutoMapper;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Features;
using Melnotro.Infrastructure.Mapping.AutoMapper;
using Melnotro.Infrastructure.Messaging;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Implementation.DataSource.Configuration;
using Melnotro.LayerStackManager.Implementation.Document;
using Melnotro.LayerStackManager.LayerSchema;
using IMapper = Melnotro.Infrastructure.Mapping.IMapper;

namespace Melnotro.LayerStackManager.Implementation.DataSource
{
    /// <summary>
    /// The transactional data source of a stackup document: it tracks the document data (its
    /// identity, feature set, layer type extensions and the whole stackup graph), records each
    /// committed transaction as an undo step, and hands each commit to the document for
    /// post-processing (<see cref="StackupDocument.AfterCompleteDocumentChanges"/>).
    /// </summary>
    internal class DocumentDataSource : TransactionalDataSourceBase, IStackupDocumentData
    {
        /// <summary>
        /// Scope item that marks a transaction opened while the base class is replaying undo or
        /// redo. StackupDocumentDataTransactionContext reads it back as IsUndoRedo.
        /// </summary>
        internal const string UndoRedoItem = "DocumentDataSource.UndoRedo";

        public DocumentDataSource(StackupDocument document)
            : base(document.DocumentContainer.TryResolve<IMessenger>(), true)
        {
            Document = document;
            ApiToModelMapper = new AutoMapperWrapper(new MapperConfiguration(config => config.AddProfile(new ApiToModelMappingProfile())));
            // The data model is built after Initialize, over the stackup that DocumentDataContext
            // then holds, and it is kept for the data source's lifetime.
            Initialize();
            StackupDataModel = new StackupDataModel(document, DocumentDataContext.Stackup);
        }

        public StackupDocument Document { get; }

        public IMapper ApiToModelMapper { get; }

        public DocumentDataContext DocumentDataContext => (DocumentDataContext)DataContext;

        public StackupDataModel StackupDataModel { get; }

        public Stackup Stackup => DocumentDataContext.Stackup;

        public Stackup CloneStackup() => Stackup.Clone(Document);

        public DocumentEditorScope BeginDocumentEditorScope(object context = null, TransactionScopeOption options = TransactionScopeOption.Required)
        {
            // Joins or starts a transaction as the options say. During a replay the scope is
            // tagged, so post-processing can tell replayed steps from edits.
            var scope = BeginScope(context, options);
            if (IsReplaying)
                scope.Items[UndoRedoItem] = true;
            return new DocumentEditorScope(this, scope, context);
        }

        /// <summary>
        /// Uses the default Required option, so a plain editor scope joins a transaction that is
        /// already open.
        /// </summary>
        public IEditorScope BeginEditorScope(object context) => BeginDocumentEditorScope(context);

        internal ObjectStateTracker GetTransactionStateTracker(IDataTransactionScope scope) => GetScopeDataStateTracker(scope);

        /// <summary>
        /// DocumentDataContext casts DataContext back to this type, so the context must come from
        /// here.
        /// </summary>
        protected override object CreateDataContext() => new DocumentDataContext();

        /// <summary>
        /// Each selector names a part of the graph whose changes are recorded: a part left out here
        /// is neither undone nor post-processed.
        /// </summary>
        protected override ObjectGraphTracker CreateDataContextTracker()
        {
            // Nested selectors reach into collections. For example, layer properties are tracked
            // per layer of every stack and of every stack template, and branch section stacks are
            // tracked per section of every branch.
            return ObjectGraphTracker.Create(DocumentDataContext,
                dc => dc.FeatureSet,
                dc => dc.TypeExtensions.Select(te => te.Properties),
                dc => dc.Stackup,
                dc => dc.Stackup.Stacks.Select(s => s.Layers.Select(l => l.Properties)),
                dc => dc.Stackup.Stacks.Select(s => s.ViaSpans),
                dc => dc.Stackup.Stacks.Select(s => s.DrillSpans),
                dc => dc.Stackup.StackTemplates.Select(s => s.Layers.Select(l => l.Properties)),
                dc => dc.Stackup.StackTemplates.Select(s => s.ViaSpans),
                dc => dc.Stackup.StackTemplates.Select(s => s.DrillSpans),
                dc => dc.Stackup.ImpedanceProfiles,
                dc => dc.Stackup.TransmissionLines,
                dc => dc.Stackup.Branches.Select(b => b.BranchSections.Select(s => s.Stacks)));
        }

        protected override void ValidateDataContext(IDataTransactionScope scope)
        {
            // The base validation runs first. The document then sees the scope's state tracker
            // while the transaction is still open.
            base.ValidateDataContext(scope);
            Document.BeforeCommitDocumentChanges(scope, DocumentDataContext, GetScopeDataStateTracker(scope));
        }

        protected override void OnAfterCommit(IDataTransactionScope scope)
        {
            base.OnAfterCommit(scope);
            // Runs after the base commit step. The document gets the same data context and the
            // scope's tracker for post-processing.
            Document.AfterCompleteDocumentChanges(scope, DocumentDataContext, GetScopeDataStateTracker(scope));
        }

        #region IStackupDocumentData
        /// <summary>
        /// Vault ids are stored on the document, outside the tracked graph, so setting them here is
        /// not recorded by the tracker.
        /// </summary>
        string IStackupDocumentData.VaultGuid { get => Document.VaultGuid; set => Document.VaultGuid = value; }
        string IStackupDocumentData.VaultItemGuid { get => Document.VaultItemGuid; set => Document.VaultItemGuid = value; }
        string IStackupDocumentData.VaultRevisionGuid { get => Document.VaultRevisionGuid; set => Document.VaultRevisionGuid = value; }
        Version IStackupDocumentData.Version => DocumentDataContext.Version;
        Guid IStackupDocumentData.DocumentId => DocumentDataContext.DocumentId;
        Guid IStackupDocumentData.RevisionId => DocumentDataContext.RevisionId;
        DateTime IStackupDocumentData.RevisionDate => DocumentDataContext.RevisionDate;
        IEnumerable<IFeatureDescriptor> IStackupDocumentData.FeatureSet => DocumentDataContext.FeatureSet;
        /// <summary>
        /// Each enumeration wraps every type extension in a new view, and each view reads that
        /// extension's current metadata.
        /// </summary>
        IEnumerable<ITypeExtensionMetadata> IStackupDocumentData.LayerTypeExtensions =>
            DocumentDataContext.TypeExtensions.Select(te => (ITypeExtensionMetadata)new TypeExtensionMetadataView(te));
        IStackupData IStackupDocumentData.Stackup => Stackup;
        #endregion
    }
}
