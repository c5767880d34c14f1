using Melnotro.ExtensibleLibraries.Service;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Features;
using Melnotro.LayerStackManager.Implementation.DataModel;

namespace Melnotro.LayerStackManager.Implementation.DataSource
{
    /// <summary>
    /// The data of a stackup document that its data source tracks: the document's identity and
    /// revision, its feature set, the layer type extensions it carries and its stackup.
    /// </summary>
    public class DocumentDataContext : ObservableObject
    {
        private Guid documentId;
        private Guid revisionId;
        private DateTime revisionDate;
        private Version version = new(1, 0, 0, 0);

        internal DocumentDataContext()
        {
        }

        public Guid DocumentId { get => documentId; set => SetAndNotify(ref documentId, value); }

        public Guid RevisionId { get => revisionId; set => SetAndNotify(ref revisionId, value); }

        public DateTime RevisionDate { get => revisionDate; set => SetAndNotify(ref revisionDate, value); }

        public Version Version { get => version; set => SetAndNotify(ref version, value); }

        public ObservableHashedCollection<Guid, IFeatureDescriptor> FeatureSet { get; } = new(fd => fd.Id);

        public ObservableHashedCollection<Guid, TypeExtensionMetadata> TypeExtensions { get; } = new(te => te.Id);

        internal Stackup Stackup { get; } = new();
    }
}
