using System;
using System.Collections.Generic;
using System.Linq;
using RT_Workspace;

namespace Melnotro.BOM.Repository
{
    /// <summary>
    /// Represents a basic component (such as a PCB design component) as it exists in the local repository (an opened document such as a PCB) or in a Vault repository.
    /// </summary>
    public abstract class BaseRepositoryComponent : IBomRepositoryComponent
    {
        private readonly int index;

        private Dictionary<string, IBomRepositoryComponent> variations;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseRepositoryComponent"/> class.
        /// </summary>
        /// <param name="index">The internal unique index of the component as it exists in the repository.</param>
        protected BaseRepositoryComponent(int index)
        {
            this.index = index;
        }

        #region IBomRepositoryComponent

        /// <inheritdoc />
        public int Index
        {
            get { return index; }
        }

        /// <inheritdoc />
        public abstract IBomRepository Repository { get; }

        /// <inheritdoc />
        public abstract string ItemType { get; }

        /// <inheritdoc />
        public abstract string LogicalDesignator { get; }

        /// <inheritdoc />
        public abstract string PhysicalDesignator { get; }

        /// <inheritdoc />
        public abstract string PhysicalPath { get; }

        /// <inheritdoc />
        public abstract string UniqueId { get; }

        /// <inheritdoc />
        public abstract string UniqueIdName { get; }

        /// <inheritdoc />
        public abstract string UniqueIdPath { get; }

        /// <inheritdoc />
        public abstract string PartType { get; }

        /// <inheritdoc />
        public abstract string LibraryReference { get; }

        /// <inheritdoc />
        public abstract string SourceLibraryName { get; }

        /// <inheritdoc />
        public abstract string Description { get; }

        /// <inheritdoc />
        public abstract string OwnerDocumentPath { get; }

        /// <inheritdoc />
        public abstract string OwnerProjectPath { get; }

        /// <inheritdoc />
        public abstract string Variant { get; }

        /// <inheritdoc />
        public abstract string Footprint { get; }

        /// <inheritdoc />
        public abstract string Comment { get; }

        /// <inheritdoc />
        public abstract string DesignItemId { get; }

        /// <inheritdoc />
        public abstract string LibraryIdentifier { get; }

        /// <inheritdoc />
        public abstract bool IsFitted { get; }

        /// <inheritdoc />
        public abstract ICoord Height { get; }

        /// <inheritdoc />
        public abstract ICoordPoint DesignatorLocation { get; }

        /// <inheritdoc />
        public abstract int SubPartCount { get; }

        /// <inheritdoc />
        public abstract string SubPartsUniqueIdNames { get; }

        /// <inheritdoc />
        public abstract int PinCount { get; }

        /// <inheritdoc />
        public abstract int ModelCount { get; }

        /// <inheritdoc />
        public abstract int ComponentKind { get; }

        /// <inheritdoc />
        public abstract int ObjectKind { get; }

        /// <inheritdoc />
        public abstract string ObjectKindString { get; }

        /// <inheritdoc />
        public abstract string VaultGuid { get; }

        /// <inheritdoc />
        public abstract string ItemGuid { get; }

        /// <inheritdoc />
        public abstract string RevisionGuid { get; }

        /// <inheritdoc />
        public abstract bool HasPcbParameters { get; }

        /// <inheritdoc />
        public abstract ICoordPoint ReferenceLocation { get; }

        /// <inheritdoc />
        public abstract ICoordPoint CenterLocation { get; }

        /// <inheritdoc />
        public abstract ICoordPoint FirstPinLocation { get; }

        /// <inheritdoc />
        public abstract double Rotation { get; }

        /// <inheritdoc />
        public abstract string Layer { get; }

        /// <inheritdoc />
        public bool HasVariations
        {
            // False both before the first AddVariation and when the dictionary exists but is
            // empty.
            get { return variations?.Any() == true; }
        }

        /// <inheritdoc />
        public IReadOnlyDictionary<string, IBomRepositoryComponent> Variations
        {
            // Stays null until a variation is added, so callers should check HasVariations first.
            get { return variations; }
        }

        /// <inheritdoc />
        public abstract IEnumerable<IBomRepositoryParameter> Parameters { get; }

        /// <inheritdoc />
        public abstract IEnumerable<IBomRepositoryParameter> ComponentParameters { get; }

        /// <inheritdoc />
        public abstract bool IsAlternateItem { get; }

        /// <inheritdoc />
        public abstract IBomRepositoryComponent Parent { get; }

        /// <inheritdoc />
        public abstract IList<IBomRepositoryComponent> AlternateItems { get; }

        /// <inheritdoc />
        public void AddVariation(string variantName, IBomRepositoryComponent varComponent)
        {
            if (variations == null)
                variations = new Dictionary<string, IBomRepositoryComponent>(StringComparer.OrdinalIgnoreCase);

            // Adding a name that already exists replaces the earlier variation.
            variations[variantName] = varComponent;
        }

        /// <inheritdoc />
        public abstract THarnessObjectType? HarnessObjectType { get; }

        #endregion
    }
}
