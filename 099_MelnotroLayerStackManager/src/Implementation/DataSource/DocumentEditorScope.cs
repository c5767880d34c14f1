/*
 * Wraps a data-transaction scope from DocumentDataSource and keeps two entries in the scope's item
 * bag: the context object and one EditorSettings instance. Complete and Dispose pass straight to
 * the wrapped scope. The static getters let code that holds only the raw scope, such as
 * StackupDocumentDataTransactionContext, read the same entries.
 */
using Melnotro.Infrastructure.Data;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.DataSource
{
    /// <summary>
    /// A scope of a transaction of the document's data source. Nested scopes join the transaction
    /// of the outermost one and share its context and editor settings; the changes stay when every
    /// scope of the transaction completed.
    /// </summary>
    internal sealed class DocumentEditorScope : IDocumentEditorScope
    {
        private const string ContextItem = "DocumentEditorScope.Context";
        private const string EditorSettingsItem = "DocumentEditorScope.EditorSettings";

        private readonly DocumentDataSource dataSource;
        private readonly IDataTransactionScope scope;

        public DocumentEditorScope(DocumentDataSource dataSource, IDataTransactionScope scope, object context)
        {
            this.dataSource = dataSource;
            this.scope = scope;
            // Only the outer scope stores the context, so the context argument of an inner scope
            // is dropped.
            if (scope.IsOuter)
                scope.Items[ContextItem] = context;
            // Created once for the transaction and reused by later scopes, so a setting changed in
            // an inner scope is seen by the outer one.
            if (!scope.Items.ContainsKey(EditorSettingsItem))
                scope.Items[EditorSettingsItem] = new EditorSettings();
        }

        public DocumentDataContext DocumentDataContext => dataSource.DocumentDataContext;

        public IStackupDocumentInternal Document => dataSource.Document;

        public StackupDataModel StackupDataModel => dataSource.StackupDataModel;

        public IStackup Stackup => DocumentDataContext.Stackup;

        public ObjectStateTracker TransactionStateTracker => dataSource.GetTransactionStateTracker(scope);

        public object TransactionScopeContext => GetContext(scope);

        public EditorSettings EditorSettings => (EditorSettings)scope.Items[EditorSettingsItem];

        public void Complete() => scope.Complete();

        public void Dispose() => scope.Dispose();

        /// <summary>
        /// Gives null when no context was stored, for example when the outer scope was given none.
        /// </summary>
        internal static object GetContext(IDataTransactionScope scope) =>
            scope.Items.TryGetValue(ContextItem, out object context) ? context : null;

        /// <summary>
        /// With no stored item, a new default EditorSettings is returned but not stored, so changes
        /// made to it are lost.
        /// </summary>
        internal static EditorSettings GetEditorSettings(IDataTransactionScope scope) =>
            scope.Items.TryGetValue(EditorSettingsItem, out object settings) ? (EditorSettings)settings : new EditorSettings();
    }
}
