/*
 * Holds the data of an electronics system design document on top of the shared schematic data, and
 * adds a repository of named bus interfaces. Copies come in two forms. CreateDeepCopy builds a
 * deep-copy subclass whose constructor makes a new repository from the source's. CreateShallowCopy
 * builds a shallow-copy subclass that is attached to a given project owner and shares the source's
 * repository object. Both copy subclasses report the source's OriginalState instead of one of
 * their own.
 */
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Interfaces;
using System.Diagnostics;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Design.ElectronicsSystemDesign
{
    [DebuggerDisplay("ESD Document {GetFileName()}")]
    public class ElectronicsSystemDesignDocumentData : SchematicData
    {
        /// <summary>
        /// Casts with as, so this yields null when the base data is not an electronics system
        /// design document.
        /// </summary>
        public new ISchDataElectronicsSystemDesignDocument SchData => base.SchData as ISchDataElectronicsSystemDesignDocument;

        public ElectronicsSystemDesignInterfacesRepository EsdInterfacesRepository { get; } = new ElectronicsSystemDesignInterfacesRepository();

        public ElectronicsSystemDesignDocumentData(Layer2Id id, ISchDataElectronicsSystemDesignDocument schData, IIdGenerator idGenerator, string filePath)
            : base(id, schData, idGenerator, filePath)
        {
        }

        /// <summary>
        /// Public copy path, with state defaulting to Deep; a separate repository is built from the
        /// source's repository.
        /// </summary>
        public ElectronicsSystemDesignDocumentData(ElectronicsSystemDesignDocumentData electronicsSystemDesignDocument,
            SchematicDataState state = SchematicDataState.Deep)
            : base(electronicsSystemDesignDocument, state)
        {
            EsdInterfacesRepository = new ElectronicsSystemDesignInterfacesRepository(electronicsSystemDesignDocument.EsdInterfacesRepository);
        }

        /// <summary>
        /// Shallow copy path: the new object is bound to projectOwner and reuses the source's
        /// repository instance, so both objects work on one repository.
        /// </summary>
        protected ElectronicsSystemDesignDocumentData(ElectronicsSystemDesignDocumentData electronicsSystemDesignDocument,
            ProjectData projectOwner, SchematicDataState state)
            : base(electronicsSystemDesignDocument, projectOwner, state)
        {
            EsdInterfacesRepository = electronicsSystemDesignDocument.EsdInterfacesRepository;
        }

        public override TObjectId GetDocumentType()
        {
            return TObjectId.eElectronicsSystemDesignDocument;
        }

        public override SchematicData CreateShallowCopy(ProjectData owner)
        {
            return new ElectronicsSystemDesignDocumentDataShallowCopy(this, owner);
        }

        public override SchematicData CreateDeepCopy()
        {
            return new ElectronicsSystemDesignDocumentDataDeepCopy(this);
        }

        /// <summary>
        /// Returns one fixed tolerance for every document of this type, overriding the base value.
        /// </summary>
        public override int GetConnectivityTolerance()
        {
            return 300000;
        }
    }

    public sealed class ElectronicsSystemDesignDocumentDataDeepCopy : ElectronicsSystemDesignDocumentData
    {
        /// <summary>
        /// Captured once in the constructor from the document this copy was made from.
        /// </summary>
        public override SchematicDataState OriginalState { get; }

        public ElectronicsSystemDesignDocumentDataDeepCopy(ElectronicsSystemDesignDocumentData electronicsSystemDesignDocument) : base(electronicsSystemDesignDocument)
        {
            OriginalState = electronicsSystemDesignDocument.OriginalState;
        }
    }

    public sealed class ElectronicsSystemDesignDocumentDataShallowCopy : ElectronicsSystemDesignDocumentData
    {
        public override SchematicDataState OriginalState { get; }

        public ElectronicsSystemDesignDocumentDataShallowCopy(ElectronicsSystemDesignDocumentData electronicsSystemDesignDocument, ProjectData owner)
            : base(electronicsSystemDesignDocument, owner, SchematicDataState.Shallow)
        {
            OriginalState = electronicsSystemDesignDocument.OriginalState;
        }
    }
}
