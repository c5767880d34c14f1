/*
 * Holds the common state and save/read flow for stackup document providers; subclasses supply only
 * the raw read (GetDocumentDataImpl) and write (SaveDocumentDataImpl). DocumentData is a lazy
 * cache that loads on first access, or again after DocumentDataChangedExternally is set, and
 * clears that flag once it has loaded. DocumentFileName, DocumentName and
 * DocumentDataChangedExternally raise their events only when the value changes, the last only when
 * it becomes true. Save checks IsReadOnly, writes, then caches the saved data and resets the
 * new-document and external-change flags.
 */
using System;
using System.IO;
using Melnotro.Infrastructure.Interactivity;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation
{
    public abstract class StackupDocumentDataProviderBase : IStackupDocumentDataProvider
    {
        /// <summary>
        /// The <see cref="IStackupDocumentDataSerializer"/>.
        /// </summary>
        protected IStackupDocumentDataSerializer Serializer { get; }

        /// <summary>
        /// An interactive process factory instance.
        /// </summary>
        public IInteractiveProcessFactory InteractiveProcessFactory { get; set; }

        /// <summary>
        /// <see cref="IStackupDocumentDataProvider.IsDataOutdated"/>.
        /// </summary>
        public bool IsDataOutdated { get; set; }

        /// <summary>
        /// <see cref="IStackupDocumentDataProvider.IsFeatureSetOutdated"/>.
        /// </summary>
        public bool IsFeatureSetOutdated { get; set; }

        /// <summary>
        /// <see cref="IStackupDocumentDataProvider.IsReadOnly"/>.
        /// </summary>
        public bool IsReadOnly { get; }

        /// <summary>
        /// <see cref="IStackupDocumentDataProvider.CreateNewDocument"/>.
        /// </summary>
        public bool CreateNewDocument { get; protected set; }

        /// <inheritdoc />
        public virtual bool IsPcbLibrary { get; } = false;

        private string documentFileName;

        /// <summary>
        /// <see cref="IStackupDocumentDataProvider.DocumentFileName"/>.
        /// </summary>
        public string DocumentFileName
        {
            get => documentFileName;
            protected set
            {
                // Equal values return early so the change event fires only on a real change;
                // string equality is ordinal, so a rename that differs only in case still counts.
                if (documentFileName == value)
                {
                    return;
                }

                documentFileName = value;
                OnDocumentFileNameChangedEvent();
            }
        }

        private string documentName;

        /// <summary>
        /// <see cref="IStackupDocumentDataProvider.DocumentName"/>.
        /// </summary>
        public string DocumentName
        {
            get => documentName;
            protected set
            {
                if (documentName == value)
                {
                    return;
                }

                documentName = value;
                OnDocumentNameChangedEvent();
            }
        }

        /// <inheritdoc />
        public virtual string UnitSystemDesignator { get; protected set; }

        private IStackupDocumentData documentData;
        /// <summary>
        /// <see cref="IStackupDocumentDataProvider.DocumentData"/>.
        /// </summary>
        public IStackupDocumentData DocumentData
        {
            get
            {
                // Loads when nothing is cached for an existing document, or when the
                // external-change flag is set. A new document with nothing cached returns null
                // instead of calling GetDocumentDataImpl.
                if ((documentData == null && !CreateNewDocument) || DocumentDataChangedExternally)
                {
                    documentData = GetDocumentDataImpl();
                    // Clearing the flag after the read makes the next access use the cache; if
                    // GetDocumentDataImpl throws, the flag stays set and the next access tries
                    // again.
                    DocumentDataChangedExternally = false;
                }

                return documentData;
            }
            // Stores the value directly without touching the external-change flag; callers reset
            // that flag themselves, as Save does.
            protected set => documentData = value;
        }

        private bool documentDataChangedExternally;

        public bool DocumentDataChangedExternally
        {
            get => documentDataChangedExternally;
            set
            {
                if (documentDataChangedExternally == value)
                {
                    return;
                }
                documentDataChangedExternally = value;
                // The event fires only when the flag goes from false to true; clearing it is
                // silent.
                if (documentDataChangedExternally)
                {
                    OnDocumentDataChangedExternallyEvent();
                }
            }
        }

        /// <summary>
        /// <see cref="StackupDocumentDataProviderBase"/>.
        /// </summary>
        public StackupDocumentDataProviderBase(IStackupDocumentDataSerializer serializer, IInteractiveProcessFactory interactiveProcessFactory, bool isReadOnly, bool createNewDocument)
        {
            Serializer = serializer;
            InteractiveProcessFactory = interactiveProcessFactory;
            IsReadOnly = isReadOnly;
            CreateNewDocument = createNewDocument;

            // A new document gets the default file name and the matching display name; derived
            // constructors may replace them.
            if (CreateNewDocument)
            {
                DocumentFileName = StackupDocumentFormats.DefaultDocumentFileName;
                DocumentName = Path.GetFileName(DocumentFileName);
            }
        }

        /// <summary>
        /// <see cref="IStackupDocumentDataProvider.Save"/>.
        /// </summary>
        public virtual void Save(IStackupDocumentData documentData)
        {
            // Checked first so nothing is written for a read-only provider; it throws a plain
            // Exception.
            ThrowOnSaveReadOnly();

            // Writes first, then updates state: if SaveDocumentDataImpl throws, the cache,
            // CreateNewDocument and the external-change flag keep their old values.
            SaveDocumentDataImpl(documentData);
            DocumentData = documentData;
            CreateNewDocument = false;
            // Clearing the flag after caching keeps the next DocumentData read from reloading over
            // what was just saved.
            DocumentDataChangedExternally = false;
        }

        /// <inheritdoc />
        public virtual void SetPrecisions(IStackupDocument document)
        {
        }

        /// <inheritdoc />
        public virtual int GetMetricPrecision()
        {
            // Base decimal places for metric units; FileStackupDocumentDataProvider.SetPrecisions
            // uses this as the default for each metric auto-precision.
            return 5;
        }

        /// <inheritdoc />
        public virtual int GetImperialPrecision()
        {
            // Base decimal places for every non-metric unit system in the same precision setup.
            return 3;
        }

        public event EventHandler DocumentFileNameChangedEvent;

        /// <summary>
        /// <see cref="DocumentFileNameChangedEvent"/>.
        /// </summary>
        protected virtual void OnDocumentFileNameChangedEvent()
        {
            DocumentFileNameChangedEvent?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler DocumentNameChangedEvent;

        /// <summary>
        /// <see cref="DocumentNameChangedEvent"/>.
        /// </summary>
        protected virtual void OnDocumentNameChangedEvent()
        {
            DocumentNameChangedEvent?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler DocumentDataChangedExternallyEvent;

        public virtual bool IsStackAssigned(Guid value)
        {
            return false;
        }

        public virtual bool ContainsRigidFlexAdvancedFeatures()
        {
            return false;
        }

        /// <summary>
        /// <see cref="IStackupDocumentDataProvider.DocumentDataChangedExternally"/>.
        /// </summary>
        protected virtual void OnDocumentDataChangedExternallyEvent()
        {
           DocumentDataChangedExternallyEvent?.Invoke(this, EventArgs.Empty);
        }

        protected void ThrowOnSaveReadOnly()
        {
            if (IsReadOnly)
            {
                throw new Exception("Stackup socument is read-only");
            }
        }

        /// <summary>
        /// Reads the document from the provider's backing store; the DocumentData getter calls it
        /// when it needs to load.
        /// </summary>
        protected abstract IStackupDocumentData GetDocumentDataImpl();

        /// <summary>
        /// Writes to the backing store; Save calls it after the read-only check and before it
        /// updates any state.
        /// </summary>
        protected abstract void SaveDocumentDataImpl(IStackupDocumentData documentData);
    }
}
