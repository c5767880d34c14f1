using System;
using System.Collections.Generic;
using Melnotro.VariantManager.Contracts.DataModel.Objects;

namespace Melnotro.VariantManager.Contracts.DataModel
{
    /// <summary>
    /// Object containing built data model - groups, variants, components.
    /// </summary>
    public interface IVariantManagerDocument
    {
        string DocumentName { get; }

        string DocumentFileName { get; }

        /// <summary>
        /// Sets up the document for the given project file; call this before loading data.
        /// </summary>
        void Initialize(string projectFileName);

        void SetDocumentFileName(string projectFileName);

        IReadOnlyCollection<IGroupType> AvailableGroupTypes { get;  }

        IReadOnlyCollection<IGroup> Groups { get; }

        IReadOnlyCollection<IVariant> Variants { get; }

        IReadOnlyCollection<IVariant> RemovedVariants { get; }

        IReadOnlyCollection<IGroup> RemovedGroups { get; }

        IReadOnlyCollection<IVariantComponent> Components { get; }

        IReadOnlyCollection<IParameter> ProjectParameters { get; }

        void AddVariant(IVariant variant);

        /// <summary>
        /// Returns false when the variant was not removed.
        /// </summary>
        bool RemoveVariant(IVariant variant);

        void AddGroup(IGroup group);

        /// <summary>
        /// Call after adding, renaming or cloning variants so that no two variants share an
        /// identity.
        /// </summary>
        void FixVariantIdentities();

        void ClearRemovedVariants();

        void ClearRemovedGroups();

        /// <summary>
        /// Drops the loaded model so the document can be loaded again or released.
        /// </summary>
        void UnloadData();
    }
}
