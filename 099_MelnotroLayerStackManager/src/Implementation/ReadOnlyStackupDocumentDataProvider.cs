/*
 * Serves a document already held in memory that cannot be written. The base is built with no
 * serializer or dialog factory and with IsReadOnly true, so the base Save throws in
 * ThrowOnSaveReadOnly before it reaches SaveDocumentDataImpl.
 */
using System;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation
{
    /// <summary>
    /// Stackup data provider implementation for read-only documents.
    /// </summary>
    public class ReadOnlyStackupDocumentDataProvider : StackupDocumentDataProviderBase
    {
        /// <summary>
        /// <see cref="StackupDocumentData"/>.
        /// </summary>
        private readonly IStackupDocumentData documentData;

        /// <summary>
        /// <see cref="ReadOnlyStackupDocumentDataProvider"/>.
        /// </summary>
        public ReadOnlyStackupDocumentDataProvider(IStackupDocumentData documentData)
            : base(serializer: null, interactiveProcessFactory: null, isReadOnly: true, createNewDocument: false)
        {
            this.documentData = documentData;
        }

        protected override IStackupDocumentData GetDocumentDataImpl()
        {
            // Returns the instance given to the constructor; whenever the base getter reloads, it
            // gets this same object back.
            return documentData;
        }

        protected override void SaveDocumentDataImpl(IStackupDocumentData documentData)
        {
            throw new NotSupportedException();
        }
    }
}
