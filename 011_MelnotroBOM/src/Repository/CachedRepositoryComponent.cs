/*
 * Takes a snapshot of another repository component: the constructor reads each property of the
 * given IBomRepositoryComponent once and stores it in a get-only auto-property, so later reads
 * never go back to the source. Strings pass through the Intern() extension as they are copied.
 * Reference-typed values such as Repository, Parent, Parameters and AlternateItems are stored as
 * the same objects the source returned. Index is handed to BaseRepositoryComponent, which owns the
 * variations dictionary. The source's variations are not copied, so a new snapshot has none until
 * AddVariation is called on it.
 */
using System.Collections.Generic;
using RT_Workspace;

namespace Melnotro.BOM.Repository
{
    /// <summary>
    /// Represents a basic component in the repository, suitable for caching (unlike LiveRepositoryComponent).
    /// </summary>
    public sealed class CachedRepositoryComponent : BaseRepositoryComponent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CachedRepositoryComponent"/> class.
        /// </summary>
        /// <param name="component">The repository component to copy.</param>
        public CachedRepositoryComponent(IBomRepositoryComponent component)
            : base(component.Index)
        {
            // A null component fails earlier, at component.Index in the base call. From here each
            // getter of the source is read exactly once, and because every property is get-only,
            // the stored values cannot change afterwards even if the source component does.
            Repository = component.Repository;
            // Each string is stored as whatever the Intern() extension returns for it, not as the
            // raw value read from the source.
            ItemType = component.ItemType.Intern();
            LogicalDesignator = component.LogicalDesignator.Intern();
            PhysicalDesignator = component.PhysicalDesignator.Intern();
            PhysicalPath = component.PhysicalPath.Intern();
            UniqueId = component.UniqueId.Intern();
            UniqueIdName = component.UniqueIdName.Intern();
            UniqueIdPath = component.UniqueIdPath.Intern();
            PartType = component.PartType.Intern();
            LibraryReference = component.LibraryReference.Intern();
            SourceLibraryName = component.SourceLibraryName.Intern();
            Description = component.Description.Intern();
            OwnerDocumentPath = component.OwnerDocumentPath.Intern();
            OwnerProjectPath = component.OwnerProjectPath.Intern();
            Variant = component.Variant.Intern();
            Footprint = component.Footprint.Intern();
            Comment = component.Comment.Intern();
            DesignItemId = component.DesignItemId.Intern();
            LibraryIdentifier = component.LibraryIdentifier.Intern();
            IsFitted = component.IsFitted;
            // DesignatorLocation is an ICoordPoint and is kept as the same reference the source
            // returned, not cloned, so the snapshot and the source share that object.
            DesignatorLocation = component.DesignatorLocation;
            SubPartCount = component.SubPartCount;
            SubPartsUniqueIdNames = component.SubPartsUniqueIdNames;
            PinCount = component.PinCount;
            ModelCount = component.ModelCount;
            ComponentKind = component.ComponentKind;
            ObjectKind = component.ObjectKind;
            ObjectKindString = component.ObjectKindString.Intern();
            VaultGuid = component.VaultGuid.Intern();
            ItemGuid = component.ItemGuid.Intern();
            RevisionGuid = component.RevisionGuid.Intern();
            HasPcbParameters = component.HasPcbParameters;
            // PCB placement data is copied only when HasPcbParameters is true. Otherwise Height,
            // ReferenceLocation, CenterLocation, FirstPinLocation and Layer stay null and Rotation
            // stays 0, so readers should check HasPcbParameters before using them.
            if (HasPcbParameters)
            {
                Height = component.Height;
                ReferenceLocation = component.ReferenceLocation;
                CenterLocation = component.CenterLocation;
                FirstPinLocation = component.FirstPinLocation;
                Rotation = component.Rotation;
                Layer = component.Layer.Intern();
            }

            // Only the sequence references are stored. If the source handed back a lazily
            // evaluated IEnumerable, enumerating the snapshot's Parameters still runs that
            // sequence, rather than replaying values captured at construction.
            Parameters = component.Parameters;
            ComponentParameters = component.ComponentParameters;
            IsAlternateItem = component.IsAlternateItem;
            Parent = component.Parent;
            // AlternateItems is the same IList object as the source's, so items added to or
            // removed from it through either component show up in both.
            AlternateItems = component.AlternateItems;
            HarnessObjectType = component.HarnessObjectType;
        }

        #region IBomRepositoryComponent

        /// <inheritdoc />
        public override IBomRepository Repository { get; }

        /// <inheritdoc />
        public override string ItemType { get; }

        /// <inheritdoc />
        public override string LogicalDesignator { get; }

        /// <inheritdoc />
        public override string PhysicalDesignator { get; }

        /// <inheritdoc />
        public override string PhysicalPath { get; }

        /// <inheritdoc />
        public override string UniqueId { get; }

        /// <inheritdoc />
        public override string UniqueIdName { get; }

        /// <inheritdoc />
        public override string UniqueIdPath { get; }

        /// <inheritdoc />
        public override string PartType { get; }

        /// <inheritdoc />
        public override string LibraryReference { get; }

        /// <inheritdoc />
        public override string SourceLibraryName { get; }

        /// <inheritdoc />
        public override string Description { get; }

        /// <inheritdoc />
        public override string OwnerDocumentPath { get; }

        /// <inheritdoc />
        public override string OwnerProjectPath { get; }

        /// <inheritdoc />
        public override string Variant { get; }

        /// <inheritdoc />
        public override string Footprint { get; }

        /// <inheritdoc />
        public override string Comment { get; }

        /// <inheritdoc />
        public override string DesignItemId { get; }

        /// <inheritdoc />
        public override string LibraryIdentifier { get; }

        /// <inheritdoc />
        public override bool IsFitted { get; }

        /// <inheritdoc />
        public override ICoord Height { get; }

        /// <inheritdoc />
        public override ICoordPoint DesignatorLocation { get; }

        /// <inheritdoc />
        public override int SubPartCount { get; }

        /// <inheritdoc />
        public override string SubPartsUniqueIdNames { get; }

        /// <inheritdoc />
        public override int PinCount { get; }

        /// <inheritdoc />
        public override int ModelCount { get; }

        /// <inheritdoc />
        public override int ComponentKind { get; }

        /// <inheritdoc />
        public override int ObjectKind { get; }

        /// <inheritdoc />
        public override string ObjectKindString { get; }

        /// <inheritdoc />
        public override string VaultGuid { get; }

        /// <inheritdoc />
        public override string ItemGuid { get; }

        /// <inheritdoc />
        public override string RevisionGuid { get; }

        /// <inheritdoc />
        public override bool HasPcbParameters { get; }

        /// <inheritdoc />
        public override ICoordPoint ReferenceLocation { get; }

        /// <inheritdoc />
        public override ICoordPoint CenterLocation { get; }

        /// <inheritdoc />
        public override ICoordPoint FirstPinLocation { get; }

        /// <inheritdoc />
        public override double Rotation { get; }

        /// <inheritdoc />
        public override string Layer { get; }

        /// <inheritdoc />
        public override IEnumerable<IBomRepositoryParameter> Parameters { get; }

        /// <inheritdoc />
        public override IEnumerable<IBomRepositoryParameter> ComponentParameters { get; }

        /// <inheritdoc />
        public override bool IsAlternateItem { get; }

        /// <inheritdoc />
        public override IBomRepositoryComponent Parent { get; }

        /// <inheritdoc />
        public override IList<IBomRepositoryComponent> AlternateItems { get; }

        /// <inheritdoc />
        public override THarnessObjectType? HarnessObjectType { get; }

        #endregion
    }
}
