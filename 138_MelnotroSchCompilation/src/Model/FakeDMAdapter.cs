using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.SignalCreator.Model;
using RT_SchDataModel;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Model
{
    /// <summary>
    /// A data model object made for cross probing an object that has no compiled adapter of its own
    /// (ObjectsResolver's logical objects): it knows its document only by path, its kind, its source
    /// object, descriptor, cross probe key, description, image and handle, as the resolver gives them.
    /// </summary>
    public class FakeDMAdapter : BaseAdapter
    {
        private readonly string documentFullPath;
        private readonly TWorkspaceObjectId objectKind;
        private readonly ISchDataObject schData;
        private readonly string descriptor;
        private readonly string key;
        private readonly string description;
        private readonly int? imageIndex;
        private readonly string handle;

        public FakeDMAdapter(string documentFullPath, TWorkspaceObjectId objectKind, ISchDataObject schData, string descriptor,
            string key, string description, int? imageIndex, string handle)
            : base(Layer3Id.Create())
        {
            this.documentFullPath = documentFullPath;
            this.objectKind = objectKind;
            this.schData = schData;
            this.descriptor = descriptor;
            this.key = key;
            this.description = description;
            this.imageIndex = imageIndex;
            this.handle = handle;
        }

        /// <summary>
        /// No compiled kind: such objects sort after every adapter kind in object lists.
        /// </summary>
        internal override IDMObjectType ObjectType() => IDMObjectType.eLast;

        public override string DM_LongDescriptorString() => descriptor;

        /// <summary>
        /// The object stands outside the compiled documents: its document is known by path only.
        /// </summary>
        public override IDocument DM_OwnerDocument() => null;

        public override string DM_OwnerDocumentFullPath() => documentFullPath;

        public override string DM_OwnerDocumentName() => PathHelper.GetFileName(documentFullPath);

        public override TWorkspaceObjectId DM_ObjectKind() => objectKind;

        public override string DM_PrimaryCrossProbeString() => key;

        public override string DM_SecondaryCrossProbeString() => description;

        public override int DM_ImageIndex() => imageIndex ?? base.DM_ImageIndex();

        public override string DM_SchHandle() => handle;

        public override ISchDataObject GetSourceObject() => schData;
    }
}
