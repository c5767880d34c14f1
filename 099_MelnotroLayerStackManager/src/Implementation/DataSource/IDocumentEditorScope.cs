using System;
using Melnotro.LayerStackManager.Services;


namespace Melnotro.LayerStackManager.Implementation.DataSource
{
    /// <summary>
    /// Adds the document data context to an editor scope for code inside this assembly.
    /// </summary>
    internal interface IDocumentEditorScope : IEditorScope, IStackupDataTransactionContext
    {
        /// <summary>
        /// Provides access for document data initialized within editor scope.
        /// </summary>
        DocumentDataContext DocumentDataContext { get; }
    }




    /// <summary>
    /// Provides access to LSM objects initialized within document editor scope.
    /// </summary>
    public interface IEditorScope : IDisposable, IStackupDataTransactionContext
    {
        /// <summary>
        /// Completes all actions performed within this scope. After this method is called,
        /// all actions are permanently performed in the underlying document.
        /// </summary>
        void Complete();
    }

}
